/*
 * Entry point the host calls when it loads and unloads the plugin. On load it hooks
 * dependency-assembly resolution and palette recovery, logs runtime, build and host details, then
 * prepares settings and database paths and schedules licence notifications. On unload it only
 * writes a log line.
 */
using Autodesk.AdvanceSteel.Runtime;
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Allano
{    /// <summary>
    /// Main plugin entry point. Sets up assembly resolution, palette recovery,
    /// diagnostics, settings and licence notifications.
    /// </summary>
    public sealed class Plugin : IExtensionApplication
    {
        void IExtensionApplication.Initialize()
        {
            // Both setup calls run outside the try block, so an exception from either one reaches
            // the host instead of the catch below.
            TitanAssemblyResolver.Initialize();
            TitanPaletteRecovery.Initialize(Titan.acadVer, Titan.asVer, Path.GetDirectoryName(typeof(Plugin).Assembly.Location));
            try
            {
                var assembly = typeof(Plugin).Assembly;
                TitanLog.Info(
                    $"Plugin initialization started. Version={assembly.GetName().Version}; DLL={assembly.Location}; " +
                    $"Runtime={Environment.Version}; Process64Bit={Environment.Is64BitProcess}; " +
                    $"Culture={System.Globalization.CultureInfo.CurrentCulture.Name}; UICulture={System.Globalization.CultureInfo.CurrentUICulture.Name}");
                // Only assembly metadata whose key starts with "Titan." is logged, as one line per
                // entry.
                foreach (var metadata in assembly.GetCustomAttributes<AssemblyMetadataAttribute>().Where(item => item.Key.StartsWith("Titan.")))
                    TitanLog.Info($"Build configuration: {metadata.Key}={metadata.Value}");
                TitanLog.Info(
                    $"Host configuration: AutoCAD={Autodesk.AutoCAD.ApplicationServices.Core.Application.Version}; " +
                    $"AdvanceSteel={Titan.asVer}; HostLanguageId={Titan.acadLang}; LocalDB={Titan.localDBname}");

                // These steps run in this order: settings files, options, database paths, then
                // licence notifications. A throw at any step skips the steps after it and goes
                // straight to the catch.
                Titan.InitializeSettingsFiles();

                // A false result does not stop loading. The completion log then reports "Partial".
                bool read_ini = Titan.ReadOptions();
                Titan.InitializeDatabasePaths();
                TitanLicenseNotifications.Schedule();
                TitanLog.Info("Plugin initialization completed. Settings=" + (read_ini ? "Complete" : "Partial; retained values are in use"));
            }
            catch (Exception ex)
            {
                TitanLog.Error("Plugin initialization failed.", ex);
                // Every failure in the try block shows this same ini message, whichever step
                // threw. It also gives the log folder.
                System.Windows.Forms.MessageBox.Show("TITAN: Can't read ini settings. See log file:\n" + TitanLog.DirectoryPath, "TITAN");
            }
        }

        void IExtensionApplication.Terminate()
        {
            TitanLog.Info("Plugin terminated.");
        }
    }
}
