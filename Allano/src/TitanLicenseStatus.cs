/*
 * Reads two license entries from key.lic beside the assembly for the lower-cased current user
 * name: a version-specific permanent entry and a subscription entry. It exposes their flags and
 * dates, plus a localized status text. Expiring and Text are recomputed against DateTime.Today on
 * every access.
 */
using System;
using System.IO;

namespace Allano
{
    internal sealed class TitanLicenseStatus
    {
        public bool Permanent { get; private set; }
        public bool Subscription { get; private set; }
        public DateTime Expiry { get; private set; }
        public bool HasLicense { get; private set; }
        public DateTime LicenseExpiry { get; private set; }
        /// <summary>
        /// True only when the subscription is licensed, no permanent license exists, and the
        /// reminder policy gives a stage above zero.
        /// </summary>
        public bool Expiring { get { return Subscription && !Permanent && LicenseReminderPolicy.Stage(Expiry, DateTime.Today) > 0; } }
        public static TitanLicenseStatus Read()
        {
            string licensePath = Path.Combine(Path.GetDirectoryName(typeof(TitanLicenseStatus).Assembly.Location), "key.lic");
            string user = Environment.UserName.ToLower();
            var permanent = new EvvarixToolLic.License("TitanPro" + Titan.asVer, licensePath, user);
            var subscription = new EvvarixToolLic.License("TitanProAll", licensePath, user);
            return new TitanLicenseStatus
            {
                Permanent = permanent.IsLicensed,
                Subscription = subscription.IsLicensed,
                Expiry = subscription.LicenseDate.Date,
                HasLicense = permanent.LicenseDate != DateTime.MinValue || subscription.LicenseDate != DateTime.MinValue,
                LicenseExpiry = permanent.LicenseDate > subscription.LicenseDate
                    ? permanent.LicenseDate.Date
                    : subscription.LicenseDate.Date
            };
        }
        public string Text
        {
            get
            {
                // A permanent license takes precedence, then the free version; otherwise the text
                // shows the subscription date with an optional warning.
                if (Permanent) return Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Titan Pro license") + " " + Titan.asVer;
                if (!Subscription) return Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Free version");
                return Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Subscription until") + " " + Expiry.ToString("dd.MM.yyyy") +
                    (Expiring ? " - " + Titan.ReadINI(Titan.ini_TransPath, "Dialogs", "Expires soon") : "");
            }
        }
    }
}
