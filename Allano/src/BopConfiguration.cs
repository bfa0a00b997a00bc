/*
 * Supports BOP export by copying embedded default files into a folder beside a model, resolving
 * %-prefixed tokens against project values, shortening section and material names, and loading
 * coating consumption rates from XML. The static helpers share no state and can be called in any
 * order. The records and the options class carry the items, coatings and sheet settings that the
 * exporter reads.
 */
using System.Globalization;
using System.IO;
using System.Xml;

namespace Allano;

internal static class BopConfiguration
{
   /// <summary>
   /// Returns a folder named after the model file without its extension, next to it; for example
   /// "C:\m\Bridge.mdl" gives "C:\m\Bridge". Existing files are never overwritten, and copiedFiles
   /// receives only the names this call itself placed.
   /// </summary>
   internal static string EnsureModelFiles(string modelPath, System.Collections.Generic.ICollection<string>? copiedFiles = null)
   {
      var directory = Path.Combine(Path.GetDirectoryName(modelPath)!, Path.GetFileNameWithoutExtension(modelPath));
      Directory.CreateDirectory(directory);
      foreach (var name in new[] { "TTN_BOP_Titles.ini", "TTN_BOP_Coatings.xml" })
      {
         var path = Path.Combine(directory, name);
         if (!File.Exists(path))
         {
            // The copy goes to a uniquely named temporary file and is then moved into place, so
            // the target name never shows a half-written file even when several callers run at
            // once.
            var temporary = path + "." + Guid.NewGuid().ToString("N") + ".tmp";
            try
            {
               using (var source = typeof(BopConfiguration).Assembly.GetManifestResourceStream(
                         "Titan.Defaults." + name)
                      ?? throw new InvalidOperationException("BOP resource missing: " + name))
               using (var destination = File.Create(temporary))
                  source.CopyTo(destination);
               try
               {
                  File.Move(temporary, path);
                  copiedFiles?.Add(name);
               }
               catch (IOException)
               {
                  // File.Move throws if the target appeared meanwhile; a file placed by another
                  // caller counts as success, and any other failure is rethrown.
                  if (!File.Exists(path))
                     throw;
               }
            }
            finally
            {
               // Removes the temporary copy after a failed copy or a lost race; after a successful
               // move it no longer exists.
               if (File.Exists(temporary))
                  File.Delete(temporary);
            }
         }
      }
      return directory;
   }

   /// <summary>
   /// Only values starting with "%" are tokens, and each is looked up whole, including the "%". A
   /// known token with an empty value logs a warning and yields "". An unknown token logs a warning
   /// and is returned unchanged.
   /// </summary>
   internal static string Resolve(string value, System.Collections.Generic.IReadOnlyDictionary<string, string> project)
   {
      value ??= "";
      if (!value.StartsWith("%", StringComparison.Ordinal))
         return value;
      if (project.TryGetValue(value, out var result))
      {
         if (string.IsNullOrWhiteSpace(result))
            TitanLog.Warning("BOP project attribute is empty. Token=" + value);
         return result ?? "";
      }
      TitanLog.Warning("BOP project token was not recognized. Token=" + value);
      return value;
   }

   internal static string SectionName(string section, Func<string, string> lookup)
   {
      if (string.IsNullOrWhiteSpace(section))
         return section ?? "";
      // The prefix is everything before the first digit, for example "HEB" in "HEB200". Only the
      // prefix goes through lookup, and the digits are appended unchanged. A name with no digit is
      // looked up whole, and an empty translation keeps the original prefix.
      var index = 0; while (index < section.Length && !char.IsNumber(section[index])) index++;
      var prefix = section[..index];
      var translated = lookup(prefix);
      return (string.IsNullOrEmpty(translated) ? prefix : translated) + section[index..];
   }

   internal static string MaterialName(string material)
   {
      material ??= "";
      // Cuts at the first occurrence, ignoring case, so "С245 ГОСТ 27772" becomes "С245".
      const string marker = " ГОСТ";
      var index = material.IndexOf(marker, StringComparison.OrdinalIgnoreCase);
      return index < 0 ? material : material[..index];
   }

   internal static System.Collections.Generic.IReadOnlyList<BopCoating> LoadCoatings(string path)
   {
      if (!File.Exists(path))
         throw new FileNotFoundException("Файл покрытий не найден: " + path);
      // DTDs are rejected and no external resources are resolved while parsing.
      using var reader = XmlReader.Create(path, new XmlReaderSettings
      { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null });
      var document = System.Xml.Linq.XDocument.Load(reader);
      if (document.Root?.Name != "Coatings")
         throw new InvalidDataException("Ожидается корневой элемент Coatings: " + path);
      var result = new System.Collections.Generic.List<BopCoating>();
      foreach (var element in document.Root.Elements("Coating"))
      {
         var name = (string?)element.Element("Name");
         var rawConsumption = (string?)element.Element("Consumption");
         // The invariant culture is tried first so "12.5" parses anywhere; the current culture is
         // the fallback, which accepts "12,5" where the comma is the decimal separator.
         var valid = double.TryParse(rawConsumption, NumberStyles.Float,
                                     CultureInfo.InvariantCulture, out var consumption)
                     || double.TryParse(rawConsumption, NumberStyles.Float,
                                        CultureInfo.CurrentCulture, out consumption);
         // A missing name, an unparsable, infinite or negative rate aborts the whole load, so
         // callers never get a partial list.
         if (string.IsNullOrWhiteSpace(name) || !valid || !double.IsFinite(consumption) || consumption < 0)
            throw new InvalidDataException("Некорректное покрытие или расход Consumption (г/м²): " + name);
         result.Add(new BopCoating(name, consumption));
      }
      TitanLog.Info("BOP coatings loaded. File=" + path
                    + "; Count=" + result.Count
                    + "; ConsumptionUnit=g/m2; OutputUnit=kg");
      return result;
   }
}

/// <summary>
/// Items are grouped into chapters by Group. Weight is written as given, with the unit label chosen
/// by the exporter. Paint is an area summed into the square-metre anti-corrosion row.
/// </summary>
internal sealed record BopItem(string Group, string Section, string Standard, string Material,
                               double Weight, double Paint = 0);

/// <summary>
/// The rate is in grams per square metre; the exporter divides by 1000 to give kilograms.
/// </summary>
internal sealed record BopCoating(string Name, double ConsumptionGramsPerSquareMetre);

/// <summary>
/// ProjectCells keys are cell addresses written verbatim. RoundWeight and RoundPaint must stay
/// within 0–15, and StartChapter must be at least 1, or the export is rejected. The Coat properties
/// fill coating rows, the others fill weight rows, and File goes to both.
/// </summary>
internal sealed class BopOptions
{
   public string Document { get; set; } = "";
   public string Version { get; set; } = "";
   public System.Collections.Generic.Dictionary<string, string> ProjectCells { get; set; } = new();
   public string ChapterTitle { get; set; } = "";
   public int RoundWeight { get; set; } = 2;
   public int RoundPaint { get; set; } = 2;
   public string FormulaCoat { get; set; } = "";
   public string LinkCoat { get; set; } = "";
   public string SheetNumberCoat { get; set; } = "";
   public System.Collections.Generic.IReadOnlyList<BopCoating> Coatings { get; set; } = [];
   public int StartChapter { get; set; } = 1;
   public string Formula { get; set; } = "";
   public string Link { get; set; } = "";
   public string File { get; set; } = "";
   public string SheetNumber { get; set; } = "";
}
