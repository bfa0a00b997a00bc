/*
 * Reads typed settings through a caller-supplied lookup that takes a section and a key. It falls
 * back to a caller-supplied previous value whenever the raw text is blank, fails to parse or fails
 * an optional check. Get does the work and logs each outcome, while Text, Integer, Boolean and
 * Number only choose a parser and a range check. Applied and Failed count the outcomes across all
 * calls made on one instance.
 */
using System;
using System.Globalization;

namespace Allano;

/// <summary>
/// Reads optional settings. Missing or invalid values are reported and the previous value is retained.
/// </summary>
internal sealed class TitanOptionsReader
{
    private readonly Func<string, string, string> read;

    /// <summary>
    /// Applied grows once for each Get call that returns a parsed value, and Failed once for each
    /// call that falls back to previous.
    /// </summary>
    public int Applied { get; private set; }
    public int Failed { get; private set; }

    public TitanOptionsReader(Func<string, string, string> read)
    {
        this.read = read;
    }

    /// <summary>
    /// Any exception thrown by read, parse or valid is caught, so even a failing lookup returns
    /// previous. Blank text is turned into a FormatException so that it takes the same path and is
    /// logged the same way.
    /// </summary>
    public T Get<T>(string section, string key, T previous, Func<string, T> parse, Func<T, bool> valid = null)
    {
        T parsed;
        try
        {
            string raw = read(section, key);
            if (String.IsNullOrWhiteSpace(raw))
                throw new FormatException();
            parsed = parse(raw);
            if (valid != null && !valid(parsed))
                throw new ArgumentOutOfRangeException(key);
        }
        catch (Exception ex)
        {
            Failed++;
            TitanLog.Warning(
                $"Setting [{section}] {key}: missing, invalid or unreadable; previous value retained. " +
                $"Reason={ex.GetType().Name}; Effective={Format(previous)}"
            );
            return previous;
        }
        Applied++;
        TitanLog.Info($"Setting [{section}] {key}: Effective={Format(parsed)}");
        return parsed;
    }

    public string Text(string section, string key, string previous)
    {
        return Get(section, key, previous, value => value);
    }

    public int Integer(string section, string key, int previous, int min, int max)
    {
        // Bounds are inclusive. With min 1 and max 10, "10" returns 10, while "11" fails the check
        // and returns previous.
        return Get(
            section, key, previous,
            value => Int32.Parse(value, NumberStyles.Integer | NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture),
            value => value >= min && value <= max
        );
    }

    public bool Boolean(string section, string key, bool previous)
    {
        return Get(section, key, previous, bool.Parse);
    }

    public double Number(string section, string key, double previous, double min, bool exclusive = false)
    {
        // With min 0 and exclusive true, "0" is rejected and "0.5" passes. NaN and infinities
        // always fail the check.
        return Get(
            section, key, previous, ParseNumber,
            value => Double.IsFinite(value) && (exclusive ? value > min : value >= min)
        );
    }

    private static double ParseNumber(string value)
    {
        double parsed;
        // The current culture is tried first. In a culture that uses comma decimals, "1,5" reads
        // as 1.5, and "1.5" fails there but then succeeds through invariant parsing. When both
        // attempts fail, the invariant exception reaches Get.
        if (Double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out parsed))
            return parsed;
        return Double.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture);
    }

    private static string Format<T>(T value)
    {
        // Invariant formatting keeps logged values culture-neutral, so 1.5 is logged as "1.5".
        return Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}
