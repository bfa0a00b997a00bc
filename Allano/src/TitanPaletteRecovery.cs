/*
 * Finds the Advance Steel user palette files and makes sure each one has its Titan category under
 * one parent with a usable Id, and no palette items that run TTNCLEANDWG. Initialize collects data
 * roots from the DataPath values of AutoCAD profiles in the 64-bit registry view, falling back to
 * a ProgramData folder. It then calls Restore for each palette file found under the subfolders of
 * those roots. Restore edits the XML in memory, adds an embedded default category when none
 * exists, and writes the result through a temp file and File.Replace, keeping a .Titan.bak copy.
 * Errors are logged per registry entry and per file, so one failure does not stop the others.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using Microsoft.Win32;

namespace Allano;

/// <summary>
/// Checks and recovers the Titan category in the user palette files without
/// touching the drawing. A changed palette file is replaced with a backup kept.
/// </summary>
internal static class TitanPaletteRecovery
{
    internal static void Initialize(string acadVersion, string steelVersion, string pluginFolder)
    {
        try
        {
            // The set is case-insensitive, so profiles that share a DataPath differing only in
            // case are processed once.
            var roots = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            try
            {
                using RegistryKey local = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                using RegistryKey profiles = local.OpenSubKey($@"SOFTWARE\Autodesk\AutoCAD\R{acadVersion}");
                if (profiles != null)
                    foreach (string name in profiles.GetSubKeyNames())
                        try
                        {
                            using RegistryKey profile = profiles.OpenSubKey(name);
                            // Profiles without a string DataPath, or whose folder does not exist,
                            // are skipped.
                            string root = profile?.GetValue("DataPath") as string;
                            if (!String.IsNullOrWhiteSpace(root) && Directory.Exists(root))
                                roots.Add(root);
                        }
                        catch (Exception ex)
                        {
                            TitanLog.Error("Palette registry entry could not be read: " + name, ex);
                        }
            }
            catch (Exception ex)
            {
                TitanLog.Error("Palette registry discovery failed.", ex);
            }
            // The fallback is used only when no profile gave an existing folder, which includes
            // the case where the registry lookup failed.
            if (roots.Count == 0)
                roots.Add(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Autodesk", "Advance Steel " + steelVersion));
            foreach (string root in roots)
            {
                if (!Directory.Exists(root)) continue;
                // Each subfolder of a root is treated as a locale folder. A folder named RUS, in
                // any case, selects the Russian default palette.
                foreach (string machine in Directory.GetDirectories(root))
                {
                    string path = Path.Combine(machine, "Steel", "Support", "Toolbars", "AstPaletteData_User.xml");
                    if (!File.Exists(path)) continue;
                    try
                    {
                        bool restored = Restore(path, pluginFolder, Path.GetFileName(machine).Equals("RUS", StringComparison.OrdinalIgnoreCase));
                        TitanLog.Info("Palette checked. Restored=" + restored + "; File=" + path);
                    }
                    catch (Exception ex) { TitanLog.Error("Palette recovery failed. File=" + path, ex); }
                }
            }
        }
        catch (Exception ex) { TitanLog.Error("Palette initialization failed.", ex); }
    }

    internal static bool Restore(string path, string pluginFolder, bool russian)
    {
        // The original bytes are kept so the file can be compared again just before it is
        // replaced.
        byte[] originalBytes = File.ReadAllBytes(path);
        using var readerInput = new MemoryStream(originalBytes);
        // DTD processing is prohibited and no resolver is set, so the file cannot pull in external
        // content. Whitespace is dropped so the writer can re-indent the whole file in one uniform
        // way.
        var secureReader = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null, IgnoreWhitespace = true };
        using XmlReader reader = XmlReader.Create(readerInput, secureReader);
        XDocument document = XDocument.Load(reader);
        XElement root = document.Root ?? throw new InvalidDataException("Palette root is missing.");
        // This is null when there is no Groups element, and an empty list when groups exist but
        // none of them has Categories.
        List<XElement> groupCategories = root.Element("Groups")?.Elements("PaletteGroup").Select(g => g.Element("Categories"))
                                            .Where(c => c != null).ToList();
        var allCategories = root.Descendants("PaletteCategory").ToList();
        var existingTitan = allCategories.Where(c => String.Equals(((string)c.Element("Name"))?.Trim(), "Titan", StringComparison.OrdinalIgnoreCase)).ToList();
        // The first Categories element of a group that already holds a Titan category is
        // preferred, then the first one holding any category, then the first group. A file without
        // usable groups falls back to the root Categories element and throws if that is missing.
        XElement targetParent = groupCategories != null && groupCategories.Count > 0
            ? groupCategories.FirstOrDefault(c => existingTitan.Any(t => t.Parent == c))
               ?? groupCategories.FirstOrDefault(c => c.Elements("PaletteCategory").Any())
               ?? groupCategories[0]
            : root.Element("Categories") ?? throw new InvalidDataException("Palette Categories element is missing.");
        bool existed = existingTitan.Count > 0, changed = false;
        // Titan categories found under other parents are moved here, so all of them end up under
        // targetParent.
        foreach (XElement titan in existingTitan)
            if (titan.Parent != targetParent) { titan.Remove(); targetParent.Add(titan); changed = true; }
        bool idRepaired = false;
        foreach (XElement titan in existingTitan)
        {
            int titanId;
            // An Id is kept only when it parses as a non-negative number and no other category
            // anywhere in the file has the same Id.
            bool valid = Int32.TryParse((string)titan.Element("Id"), out titanId) && titanId >= 0;
            bool duplicate = valid && allCategories.Any(c => c != titan && Int32.TryParse((string)c.Element("Id"), out int id) && id == titanId);
            if (valid && !duplicate) continue;
            // The new Id is one above the largest non-negative Id. For example, Ids 3, 7, -1 and
            // "x" give 8. The repaired element is part of allCategories, so a second repair in the
            // same pass sees 8 and gets 9.
            int replacement = allCategories.Select(c => Int32.TryParse((string)c.Element("Id"), out int id) && id >= 0 ? id : 0).DefaultIfEmpty(0).Max() + 1;
            titan.SetElementValue("Id", replacement.ToString(CultureInfo.InvariantCulture));
            changed = idRepaired = true;
            TitanLog.Info("Palette Titan ID repaired. File=" + path + "; NewId=" + replacement);
        }
        bool removedDwgCleaner = false;
        // Only items under targetParent are scanned. The pattern matches TTNCLEANDWG in any case,
        // with an optional leading underscore and not inside a longer word, so "_ttncleandwg"
        // matches and "TTNCLEANDWG2" does not. ToList is called before removal so that removing
        // items does not disturb the enumeration.
        foreach (XElement obsolete in targetParent.Descendants("PaletteItem").Where(item =>
            Regex.IsMatch((string)item.Element("Command") ?? "", @"(?<![A-Za-z0-9])_?TTNCLEANDWG(?![A-Za-z0-9_])", RegexOptions.IgnoreCase)).ToList())
        {
            obsolete.Remove();
            removedDwgCleaner = changed = true;
        }
        // When a Titan category already existed and nothing was moved, repaired or removed, the
        // method returns false and the file is not written.
        if (existed && !removedDwgCleaner && !idRepaired && !changed)
            return false;
        if (!existed)
        {
            using Stream stream = typeof(TitanPaletteRecovery).Assembly.GetManifestResourceStream("Titan.Defaults.TitanPalette_" + (russian ? "RUS" : "INT") + ".xml")
                ?? throw new InvalidOperationException("Titan palette resource is missing.");
            XElement replacement = XElement.Load(stream);
            // Unlike the repair above, negative Ids count here, and Ids that cannot be parsed
            // count as 0. For example, Ids 4 and 9 give the new category the Id 10.
            int titanId = allCategories.Select(c => Int32.TryParse((string)c.Element("Id"), out int id) ? id : 0).DefaultIfEmpty(0).Max();
            replacement.SetElementValue("Id", (titanId + 1).ToString(CultureInfo.InvariantCulture));
            // Image paths in the default resource keep only their file name, which is placed under
            // the pic folder of pluginFolder.
            foreach (XElement image in replacement.Descendants("Images").Elements("string").Concat(replacement.Elements("Image")).Concat(replacement.Elements("ImageInactive")))
                image.Value = Path.Combine(pluginFolder, "pic", Path.GetFileName(image.Value));
            targetParent.Add(replacement);
        }
        // The GUID makes the temp file name unique, and the file is created beside the palette it
        // will replace.
        string temp = path + "." + Guid.NewGuid().ToString("N") + ".tmp";
        try
        {
            var writerSettings = new XmlWriterSettings { Indent = true, IndentChars = "  ", NewLineChars = "\r\n" };
            using (XmlWriter writer = XmlWriter.Create(temp, writerSettings))
                document.Save(writer);
            // The palette is read again just before it is replaced. If another writer changed it
            // since it was loaded, recovery is aborted and the finally block deletes the temp
            // file.
            if (!File.ReadAllBytes(path).AsSpan().SequenceEqual(originalBytes))
                throw new IOException("Palette changed during recovery; replacement cancelled.");
            File.Replace(temp, path, path + ".Titan.bak");
        }
        finally { if (File.Exists(temp)) File.Delete(temp); }
        // A return value of true means the palette file was rewritten.
        return true;
    }
}
