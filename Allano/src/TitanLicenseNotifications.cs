/*
 * Shows a license expiry reminder once, on the first AutoCAD idle after Schedule is called. The
 * idle handler unhooks itself, reads the license status and, for an expiring subscription,
 * compares the current reminder stage with the stage stored in a per-expiry marker file under
 * LocalAppData, so a stage already recorded is not shown again. Message texts come from translated
 * INI entries, and any failure is logged rather than thrown.
 */
using System;
using System.Globalization;
using System.IO;
using Autodesk.AutoCAD.ApplicationServices;

namespace Allano
{
    internal static class TitanLicenseNotifications
    {
        public static void Schedule()
        {
            // Removing before adding means repeated Schedule calls still attach the handler only
            // once.
            Application.Idle -= OnIdle;
            Application.Idle += OnIdle;
        }

        private static void OnIdle(object sender, EventArgs args)
        {
            // Unhooking first makes the check run once per Schedule, even if a later step throws.
            Application.Idle -= OnIdle;
            try
            {
                var status = TitanLicenseStatus.Read();
                if (!status.Expiring) return;
                int days = (status.Expiry - DateTime.Today).Days;
                int stage = LicenseReminderPolicy.Stage(status.Expiry, DateTime.Today);
                string markerFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RentaRen", "Titan", "LicenseReminders");
                Directory.CreateDirectory(markerFolder);
                string marker = Path.Combine(markerFolder, "remind-" + status.Expiry.ToString("yyyyMMdd") + ".txt");
                int previousStage = 0;
                // A missing or unparsable marker leaves previousStage at 0, because TryParse sets
                // 0 on failure.
                if (File.Exists(marker)) int.TryParse(File.ReadAllText(marker), out previousStage);
                // If the marker holds 1, a stage of 1 returns here, while a stage of 2 shows the
                // notice and rewrites the marker.
                if (previousStage >= stage) return;
                string message = string.Format(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Titan subscription expires on {0}."), status.Expiry.ToString("dd.MM.yyyy")) + " " +
                    (days == 0 ? Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "The subscription expires today.")
                               : string.Format(Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Days remaining: {0}."), days));
                titanOptions.ShowLicenseExpiryNotice(message);
                // The marker is written only after the notice has been shown, so an exception
                // while showing it leaves the stage unrecorded.
                File.WriteAllText(marker, stage.ToString(CultureInfo.InvariantCulture));
                TitanLog.Info("License expiry reminder displayed. Expiry=" + status.Expiry.ToString("yyyy-MM-dd") + "; DaysRemaining=" + days + "; Stage=" + stage);
            }
            catch (Exception error)
            {
                TitanLog.Error("License expiry notification failed.", error);
            }
        }
    }
}
