/*
 * Attaches an AppDomain.AssemblyResolve handler that loads four named dependencies from the folder
 * holding the plugin DLL when the runtime cannot find them. Any other name is declined, so the
 * runtime's normal failure handling applies.
 */
using System.Reflection;

namespace Allano;

/// <summary>
/// Загружает сопутствующие библиотеки из папки, где лежит сам плагин.
/// </summary>
internal static class TitanAssemblyResolver
{
    /// <summary>
    /// Guards against attaching the handler twice, which would make it run twice for each failed
    /// lookup.
    /// </summary>
    private static bool _initialized;

    public static void Initialize()
    {
        if (_initialized) return;
        _initialized = true;

        AppDomain.CurrentDomain.AssemblyResolve += ResolveAssembly;
        TitanLog.Info("Titan assembly resolver initialized. Plugin folder: " + GetPluginFolder());
    }

    private static Assembly? ResolveAssembly(object sender, ResolveEventArgs args)
    {
        var assemblyName = new AssemblyName(args.Name);
        string? name = assemblyName.Name;
        // Matching uses the simple name only. Version, culture and public key token are ignored,
        // so any requested version gets whatever file is present.
        if (name != "System.Data.SqlClient"
         && name != "System.ComponentModel.Composition"
         && name != "Newtonsoft.Json"
         && name != "System.Resources.Extensions")
            return null;

        try
        {
            string path = Path.Combine(GetPluginFolder(), name + ".dll");
            TitanLog.Info("Resolving assembly: " + assemblyName.FullName + "; Candidate=" + path);
            // Returning null declines the request, and the runtime then reports the assembly as
            // not found.
            if (!File.Exists(path))
                return null;

            var assembly = Assembly.LoadFrom(path);
            TitanLog.Info("Resolved assembly: " + assembly.FullName + "; Location=" + assembly.Location);
            return assembly;
        }
        catch (Exception ex)
        {
            // Exceptions are logged and turned into null so that the handler never throws back
            // into the runtime's resolution.
            TitanLog.Error("Failed to resolve assembly " + assemblyName.FullName, ex);
            return null;
        }
    }

    private static string GetPluginFolder()
    {
        return Path.GetDirectoryName(typeof(TitanAssemblyResolver).Assembly.Location)!;
    }
}
