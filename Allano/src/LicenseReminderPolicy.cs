namespace Allano;

/// <summary>
/// Определяет стадию напоминания о скором окончании лицензии:
/// 0 — не напоминать, 1 — последний месяц, 2 — последние две недели, 3 — последняя неделя.
/// </summary>
internal static class LicenseReminderPolicy
{
    public static int Stage(DateTime expiry, DateTime today)
    {
        // Both dates are truncated so the time of day cannot change the day count.
        expiry = expiry.Date;
        today = today.Date;

        // MinValue is treated as no expiry. Reminders start one calendar month before expiry and
        // stop after the expiry day.
        if (expiry == DateTime.MinValue ||
            today > expiry ||
            today < expiry.AddMonths(-1))
        {
            return 0;
        }

        // On the expiry day itself this is 0, which gives stage 3.
        int daysRemaining = (expiry - today).Days;
        if (daysRemaining <= 7)
            return 3;
        if (daysRemaining <= 14)
            return 2;

        return 1;
    }
}
