// Stand-in of the rest of AutoCAD's .NET surface that the plug-in uses (the CAD system is not
// rebuilt): geometry, the editor and its prompts, runtime attributes and the feet-inch
// converter, colours, pick-first selection, and the application object of the COM interop
// (plain .NET types here: there is no COM).
using System.Globalization;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using HostStubs;

namespace Autodesk.AutoCAD.Geometry
{
    public struct Vector3d
    {
        public Vector3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
    }

    public struct Point3d
    {
        public Point3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
        public Vector3d GetAsVector() => new Vector3d(X, Y, Z);
        /// <summary>
        /// Only the matrix offset is added, because this Matrix3d holds nothing else. AutoCAD's
        /// Point3d.TransformBy applies the full 4x4 transform, rotation and scale included.
        /// </summary>
        public Point3d TransformBy(Matrix3d m) => new Point3d(X + m.Offset.X, Y + m.Offset.Y, Z + m.Offset.Z);
        public double DistanceTo(Point3d p) => Math.Sqrt((X - p.X) * (X - p.X) + (Y - p.Y) * (Y - p.Y) + (Z - p.Z) * (Z - p.Z));
        public override string ToString() => Record.FormatPoint(X, Y, Z);
        public static Point3d Parse(string text)
        {
            var v = Record.ParsePoint(text);
            return new Point3d(v[0], v[1], v[2]);
        }
    }

    /// <summary>Only translations are needed by the plug-in's block insertions.</summary>
    public struct Matrix3d
    {
        public Vector3d Offset { get; private set; }
        public static Matrix3d Displacement(Vector3d v) => new Matrix3d { Offset = v };
    }

    public class Point3dCollection : List<Point3d> { }
}

namespace Autodesk.AutoCAD.EditorInput
{
    public enum PromptStatus { None = 5000, OK = 5100, Keyword = -5005, Cancel = -5002, Error = -5001 }

    public class PointMonitorEventArgs : EventArgs
    {
        public PointMonitorEventArgs(Point3d point) => Context = new InputPointContext(point);
        public InputPointContext Context { get; }
    }

    public class InputPointContext
    {
        internal InputPointContext(Point3d point) => RawPoint = point;
        public Point3d RawPoint { get; }
    }

    public delegate void PointMonitorEventHandler(object sender, PointMonitorEventArgs e);

    public class PromptPointOptions
    {
        public PromptPointOptions(string message) => Message = message;
        public string Message { get; set; }
    }

    public class PromptResult
    {
        public PromptStatus Status { get; internal set; }
    }

    public class PromptPointResult : PromptResult
    {
        public Point3d Value { get; internal set; }
    }

    public class SelectionSet
    {
        readonly ObjectId[] ids;
        internal SelectionSet(ObjectId[] ids) => this.ids = ids;
        public int Count => ids.Length;
        public ObjectId[] GetObjectIds() => ids;
    }

    public class PromptSelectionResult
    {
        public PromptStatus Status { get; internal set; }
        public SelectionSet Value { get; internal set; }
    }

    public class Editor
    {
        readonly Document document;
        internal Editor(Document document) => this.document = document;
        public Document Document => document;

        public void WriteMessage(string message) => Session.Write(message);
        public void WriteMessage(string message, params object[] parameter) => Session.Write(string.Format(message, parameter));

        public event PointMonitorEventHandler PointMonitor;
        /// <summary>The host calls this when the pointer moves: a point typed after a command stands for it.</summary>
        public bool RaisePointMonitor(Point3d point)
        {
            if (PointMonitor == null) return false;
            PointMonitor(this, new PointMonitorEventArgs(point));
            return true;
        }

        public PromptSelectionResult SelectImplied()
        {
            var ids = Session.PickFirst.Select(h => new ObjectId(document.Database, h)).Where(id => id.IsValid).ToArray();
            return ids.Length == 0
                ? new PromptSelectionResult { Status = PromptStatus.Error }
                : new PromptSelectionResult { Status = PromptStatus.OK, Value = new SelectionSet(ids) };
        }

        public void Command(params object[] parameter) =>
            Session.Execute(string.Join(" ", parameter.Select(p => Convert.ToString(p, CultureInfo.InvariantCulture))));

        /// <summary>Reads "x,y[,z]" from the input; an empty or missing answer cancels.</summary>
        public PromptPointResult GetPoint(PromptPointOptions options)
        {
            string answer = Session.Ask(options.Message + " ");
            try
            {
                return string.IsNullOrWhiteSpace(answer)
                    ? new PromptPointResult { Status = PromptStatus.Cancel }
                    : new PromptPointResult { Status = PromptStatus.OK, Value = Point3d.Parse(answer.Trim()) };
            }
            catch (FormatException)
            {
                return new PromptPointResult { Status = PromptStatus.Error };
            }
        }
    }
}

namespace Autodesk.AutoCAD.Runtime
{
    public enum ErrorStatus { OK = 0, InvalidInput = 5, KeyNotFound = 14, NullObjectId = 91, FileNotFound = 85, NotApplicable = 3, OnLockedLayer = 61 }

    public class Exception : System.Exception
    {
        public Exception(ErrorStatus status, string message) : base(message) => ErrorStatus = status;
        public ErrorStatus ErrorStatus { get; }
    }

    [Flags]
    public enum CommandFlags { Modal = 0, Transparent = 1, UsePickSet = 2, Redraw = 4, NoPerspective = 8, NoMultiple = 16, NoTileMode = 32, NoPaperSpace = 64, Session = 0x200000 }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class CommandMethodAttribute : Attribute
    {
        public CommandMethodAttribute(string globalName) => GlobalName = globalName;
        public CommandMethodAttribute(string groupName, string globalName, string localizedNameId, CommandFlags flags)
        {
            GroupName = groupName; GlobalName = globalName; LocalizedNameId = localizedNameId; Flags = flags;
        }
        public string GroupName { get; }
        public string GlobalName { get; }
        public string LocalizedNameId { get; }
        public CommandFlags Flags { get; }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class CommandClassAttribute : Attribute
    {
        public CommandClassAttribute(Type type) => Type = type;
        public Type Type { get; }
    }

    [AttributeUsage(AttributeTargets.Assembly)]
    public class ExtensionApplicationAttribute : Attribute
    {
        public ExtensionApplicationAttribute(Type type) => Type = type;
        public Type Type { get; }
    }

    public interface IExtensionApplication
    {
        void Initialize();
        void Terminate();
    }

    public static class SystemObjects
    {
        public static DynamicLinker DynamicLinker { get; } = new DynamicLinker();
    }

    public class DynamicLinker
    {
        /// <summary>The product language: 1033 English.</summary>
        public int ProductLcid { get; set; } = 1033;
    }

    public enum DistanceUnitFormat { Current = -1, Scientific = 1, Decimal = 2, Engineering = 3, Architectural = 4, Fractional = 5 }

    /// <summary>Distances in drawing units (inches for the feet-inch formats).</summary>
    public static class Converter
    {
        public static string DistanceToString(double value, DistanceUnitFormat format, int precision)
        {
            // Scientific, Fractional and Current also come out here, as a plain decimal with 0 to
            // 8 places. AutoCAD instead writes an exponent, a fraction or the current units format
            // for those.
            if (format != DistanceUnitFormat.Architectural && format != DistanceUnitFormat.Engineering)
                return value.ToString("F" + Math.Max(0, Math.Min(8, precision)), CultureInfo.InvariantCulture);
            // Engineering takes this feet-inch path as well, so it gets fractional inches. AutoCAD
            // writes engineering distances as feet and decimal inches, such as 1'-3.50".
            string sign = value < 0 ? "-" : "";
            value = Math.Abs(value);
            int denominator = 1 << Math.Max(0, Math.Min(8, precision));
            long units = (long)Math.Round(value * denominator, MidpointRounding.AwayFromZero);
            long feet = units / (12 * denominator);
            long rest = units % (12 * denominator);
            long inches = rest / denominator, numerator = rest % denominator;
            int d = denominator;
            while (numerator > 0 && numerator % 2 == 0) { numerator /= 2; d /= 2; }
            string fraction = numerator > 0 ? (inches > 0 ? " " : "") + numerator + "/" + d : "";
            string inchText = (inches > 0 || numerator == 0 ? inches.ToString() : "") + fraction;
            return sign + feet + "'-" + inchText + "\"";
        }

        public static double StringToDistance(string value, DistanceUnitFormat format)
        {
            var match = System.Text.RegularExpressions.Regex.Match(value ?? "",
                @"^\s*(-)?\s*(?:(\d+(?:\.\d+)?)')?\s*-?\s*(?:(\d+(?:\.\d+)?)(?:\s+(\d+)/(\d+))?|(\d+)/(\d+))?\s*""?\s*$");
            if (!match.Success || string.IsNullOrWhiteSpace(value) || value.Trim() == "\"" || value.Trim() == "-")
                throw new Exception(ErrorStatus.InvalidInput, "Invalid distance: " + value);
            double Number(System.Text.RegularExpressions.Group g) => g.Success ? double.Parse(g.Value, CultureInfo.InvariantCulture) : 0;
            double inches = Number(match.Groups[2]) * 12 + Number(match.Groups[3]);
            if (match.Groups[4].Success) inches += Number(match.Groups[4]) / Number(match.Groups[5]);
            if (match.Groups[6].Success) inches += Number(match.Groups[6]) / Number(match.Groups[7]);
            return match.Groups[1].Success ? -inches : inches;
        }
    }
}

namespace Autodesk.AutoCAD.Colors
{
    public enum ColorMethod { ByLayer = 192, ByBlock = 193, ByColor = 194, ByAci = 195, ByPen = 196, Foreground = 197, None = 200 }

    public sealed class Color
    {
        Color(ColorMethod method, short index) { ColorMethod = method; ColorIndex = index; }
        public static Color FromColorIndex(ColorMethod colorMethod, short colorIndex) => new Color(colorMethod, colorIndex);
        public ColorMethod ColorMethod { get; }
        public short ColorIndex { get; }
    }
}

namespace Autodesk.AutoCAD.Internal
{
    public static class Utils
    {
        /// <summary>Sets the pick-first set; null ids are left out.</summary>
        public static void SelectObjects(ObjectId[] ids)
        {
            Session.PickFirst.Clear();
            foreach (var id in ids ?? new ObjectId[0])
                if (!id.IsNull) Session.PickFirst.Add(id.Handle);
        }
    }
}

namespace Autodesk.AutoCAD.Interop
{
    public class AcadApplication
    {
        public AcadDocument ActiveDocument => new AcadDocument();
    }

    public class AcadDocument
    {
        public void SendCommand(string command) => Session.Execute(command);
    }
}

// Namespaces that the plug-in imports and uses nothing from.
namespace Autodesk.AutoCAD.Interop.Common { public class Placeholder { } }
namespace Autodesk.AutoCAD.Internal.DatabaseServices { public class Placeholder { } }
namespace Autodesk.AutoCAD.Internal.Utility { public class Placeholder { } }
namespace Autodesk.AutoCAD.Windows { public class Placeholder { } }
namespace Autodesk.AutoCAD.PlottingServices { public class Placeholder { } }
namespace Autodesk.AutoCAD.GraphicsInterface { public class Placeholder { } }
namespace Autodesk.AutoCAD.GraphicsSystem { public class Placeholder { } }
namespace Autodesk.AutoCAD.BoundaryRepresentation { public class Placeholder { } }
namespace Autodesk.AutoCAD.DatabaseServices.Filters { public class Placeholder { } }
