// Stand-in: the part of the host program that AutoCAD plays for a plug-in. It opens a drawing as
// the active document, starts the plug-in named by its ExtensionApplication attribute, runs
// typed commands (any method carrying AutoCAD's or Advance Steel's CommandMethod attribute), and
// acts on the host command strings the plug-in sends. Host.exe and the tests both run commands
// through it.
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using AcadRuntime = Autodesk.AutoCAD.Runtime;
using SteelRuntime = Autodesk.AdvanceSteel.Runtime;

namespace HostStubs
{
    public class Dispatcher
    {
        readonly Dictionary<string, MethodInfo> commands = new Dictionary<string, MethodInfo>(StringComparer.OrdinalIgnoreCase);
        readonly Assembly plugin;
        object application;

        public Dispatcher(Assembly plugin)
        {
            this.plugin = plugin;
            Type[] types;
            try { types = plugin.GetTypes(); }
            catch (ReflectionTypeLoadException ex) { types = ex.Types.Where(t => t != null).ToArray(); }
            foreach (var method in types.SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly)))
            {
                foreach (var attribute in method.GetCustomAttributes<SteelRuntime.CommandMethodAttribute>())
                    Register(method, attribute.GlobalName, attribute.LocalizedNameId);
                foreach (var attribute in method.GetCustomAttributes<AcadRuntime.CommandMethodAttribute>())
                    Register(method, attribute.GlobalName, attribute.LocalizedNameId);
            }
        }

        void Register(MethodInfo method, params string[] names)
        {
            foreach (string name in names)
                if (!string.IsNullOrWhiteSpace(name)) commands[name.Trim()] = method;
        }

        public IReadOnlyDictionary<string, MethodInfo> Commands => commands;

        /// <summary>Opens a drawing file as the active document.</summary>
        public static Document OpenDrawing(string path) => Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.Open(path, false);

        /// <summary>Creates the plug-in's extension application and calls Initialize.</summary>
        public void Initialize()
        {
            Type type = plugin.GetCustomAttribute<SteelRuntime.ExtensionApplicationAttribute>()?.Type
                ?? plugin.GetCustomAttribute<AcadRuntime.ExtensionApplicationAttribute>()?.Type;
            if (type == null) return;
            application = Activator.CreateInstance(type, true);
            if (application is SteelRuntime.IExtensionApplication steel) steel.Initialize();
            else (application as AcadRuntime.IExtensionApplication)?.Initialize();
        }

        public void Terminate()
        {
            if (application is SteelRuntime.IExtensionApplication steel) steel.Terminate();
            else (application as AcadRuntime.IExtensionApplication)?.Terminate();
        }

        static readonly Regex point = new Regex(@"^\s*(-?[\d.]+)\s*,\s*(-?[\d.]+)(?:\s*,\s*(-?[\d.]+))?\s*$");

        /// <summary>Runs one typed line: LIST, SELECT h1 h2 ..., a point (for the pointer monitor) or a command name.</summary>
        public void Run(string line)
        {
            line = line.Trim();
            if (line.Length == 0) return;
            var document = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            string word = line.Split(' ')[0];
            if (word.Equals("LIST", StringComparison.OrdinalIgnoreCase))
            {
                Session.Write(List());
                return;
            }
            if (word.Equals("SELECT", StringComparison.OrdinalIgnoreCase))
            {
                Session.PickFirst = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Skip(1).ToList();
                return;
            }
            var match = point.Match(line);
            if (match.Success && document != null)
            {
                double V(int g) => match.Groups[g].Success ? double.Parse(match.Groups[g].Value, CultureInfo.InvariantCulture) : 0;
                if (document.Editor.RaisePointMonitor(new Autodesk.AutoCAD.Geometry.Point3d(V(1), V(2), V(3)))) return;
            }
            string name = word.TrimStart('.', '_');
            if (!commands.TryGetValue(name, out var method))
            {
                Session.Write("Unknown command \"" + word.ToUpperInvariant() + "\".  Press F1 for help.\n");
                return;
            }
            try
            {
                object target = method.IsStatic ? null : Activator.CreateInstance(method.DeclaringType, true);
                method.Invoke(target, null);
            }
            catch (TargetInvocationException ex)
            {
                Session.Write("Exception in " + name.ToUpperInvariant() + ": " + ex.InnerException + "\n");
            }
        }

        /// <summary>The active drawing in the file format, then the host's marks and pick-first set.</summary>
        public static string List()
        {
            string text = Store.Active.Format();
            if (Session.Marked.Count > 0) text += "# Marked: " + string.Join(" ", Session.Marked) + "\n";
            if (Session.PickFirst.Count > 0) text += "# PickFirst: " + string.Join(" ", Session.PickFirst) + "\n";
            return text;
        }

        /// <summary>
        /// Host command strings: echoed; the marks (._AstM4CommMarkSelAdd, ._AstM4CommUnmarkObjects)
        /// and ._AstM11CommAddToGroup "name" act on the pick-first set.
        /// </summary>
        public static void ExecuteHostCommand(string text)
        {
            Session.Write("Command: " + text.TrimEnd('\n', '\r', ' ') + "\n");
            string command = text.Trim().Split(' ')[0].TrimStart('.', '_');
            if (command.StartsWith("AstM4CommMark", StringComparison.OrdinalIgnoreCase))
                Session.Marked.AddRange(Session.PickFirst.Where(h => !Session.Marked.Contains(h)));
            else if (command.Equals("AstM4CommUnmarkObjects", StringComparison.OrdinalIgnoreCase))
                Session.Marked.Clear();
            else if (command.Equals("AstM11CommAddToGroup", StringComparison.OrdinalIgnoreCase))
            {
                var name = Regex.Match(text, "\"([^\"]*)\"").Groups[1].Value;
                var group = Store.Active.All<Autodesk.AdvanceSteel.BuildingStructure.ObjectsGroup>().FirstOrDefault(g => g.Get("Name") == name);
                group?.addObjects(Session.PickFirst);
            }
        }
    }
}
