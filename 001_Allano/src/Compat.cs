using System.IO;

namespace Allano
{
    /// <summary>
    /// The members of newer frameworks that the code calls and net48 lacks.
    /// </summary>
    internal static class Compat
    {
        extension(double)
        {
            public static bool IsFinite(double value) => !double.IsNaN(value) && !double.IsInfinity(value);
        }

        extension(Path)
        {
            public static bool IsPathFullyQualified(string path) => Path.IsPathRooted(path);
        }
    }
}
