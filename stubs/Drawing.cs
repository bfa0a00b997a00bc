// Stand-in: the drawing store behind the AutoCAD and Advance Steel stand-ins. It is not part of
// either product. A drawing is a plain text file, one object a line:
//   ClassName Handle=1A Prop=value Prop="two words" ...
// Objects refer to each other by handle. Database.ReadDwgFile reads this format, SaveAs and the
// host's LIST write it.
using System.Globalization;
using System.Text;

namespace HostStubs
{
    /// <summary>An object of a drawing: its class, its handle and its property values.</summary>
    public abstract class Record
    {
        public readonly Dictionary<string, string> Values = new Dictionary<string, string>(StringComparer.Ordinal);
        public string RecordHandle = "";
        public Store Store;

        public string Get(string key, string fallback = "") => Values.TryGetValue(key, out var v) ? v : fallback;
        public void Set(string key, object value)
        {
            string text = value is double d ? d.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(value, CultureInfo.InvariantCulture);
            if (value is bool b) text = b ? "1" : "0";
            if (text == null) Values.Remove(key); else Values[key] = text;
        }
        public double GetDouble(string key, double fallback = 0) =>
            double.TryParse(Get(key), NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : fallback;
        public int GetInt(string key, int fallback = 0) =>
            int.TryParse(Get(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out var v) ? v : fallback;
        public bool GetBool(string key) => Get(key) == "1" || Get(key).Equals("true", StringComparison.OrdinalIgnoreCase);
        public List<string> GetList(string key) => Get(key).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        public void SetList(string key, IEnumerable<string> items) => Set(key, string.Join(" ", items));
        public T GetEnum<T>(string key, T fallback) where T : struct => Enum.TryParse(Get(key), out T v) ? v : fallback;

        /// <summary>A point or vector as the drawing writes it: "x,y,z".</summary>
        public static string FormatPoint(double x, double y, double z) => string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", x, y, z);
        /// <summary>Reads "x,y" or "x,y,z" (z is 0 when missing).</summary>
        public static double[] ParsePoint(string text)
        {
            var v = text.Split(',').Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            return new[] { v[0], v[1], v.Length > 2 ? v[2] : 0 };
        }

        public virtual void Erase() => Store?.Remove(this);
    }

    /// <summary>The objects of one drawing, in the order they were read or added.</summary>
    public class Store
    {
        public readonly List<Record> Records = new List<Record>();
        readonly Dictionary<string, Record> byHandle = new Dictionary<string, Record>(StringComparer.OrdinalIgnoreCase);
        long next = 1;
        public string FileName = "";

        public static Store Active = new Store();

        public T Add<T>(T record) where T : Record
        {
            if (record.Store == this) return record;
            if (string.IsNullOrEmpty(record.RecordHandle) || byHandle.ContainsKey(record.RecordHandle))
            {
                while (byHandle.ContainsKey(next.ToString("X"))) next++;
                record.RecordHandle = next.ToString("X");
            }
            record.Store = this;
            byHandle[record.RecordHandle] = record;
            Records.Add(record);
            if (long.TryParse(record.RecordHandle, NumberStyles.HexNumber, null, out long h) && h >= next) next = h + 1;
            return record;
        }

        public void Remove(Record record)
        {
            Records.Remove(record);
            byHandle.Remove(record.RecordHandle);
            record.Store = null;
        }

        public Record Find(string handle) => handle != null && byHandle.TryGetValue(handle, out var r) ? r : null;
        public IEnumerable<T> All<T>() => Records.OfType<T>().ToList();

        static Dictionary<string, Type> classes;
        static Type ClassOf(string name)
        {
            classes ??= typeof(Record).Assembly.GetTypes().Where(t => typeof(Record).IsAssignableFrom(t) && !t.IsAbstract)
                .GroupBy(t => t.Name).ToDictionary(g => g.Key, g => g.First());
            return classes.TryGetValue(name, out var t) ? t : null;
        }

        public static Store Read(string path)
        {
            var store = new Store { FileName = path };
            int number = 0;
            foreach (string line in File.ReadAllLines(path))
            {
                number++;
                var words = Split(line);
                if (words.Count == 0 || words[0].StartsWith("#")) continue;
                var type = ClassOf(words[0]) ?? throw new InvalidDataException($"{path}:{number}: unknown class {words[0]}");
                var record = (Record)Activator.CreateInstance(type, true);
                foreach (string word in words.Skip(1))
                {
                    int eq = word.IndexOf('=');
                    if (eq <= 0) throw new InvalidDataException($"{path}:{number}: expected Prop=value, got {word}");
                    string key = word.Substring(0, eq), value = word.Substring(eq + 1);
                    if (key == "Handle") record.RecordHandle = value; else record.Values[key] = value;
                }
                store.Add(record);
            }
            return store;
        }

        public void Write(string path)
        {
            File.WriteAllText(path, Format());
            FileName = path;
        }

        public string Format()
        {
            var text = new StringBuilder();
            foreach (var record in Records)
            {
                text.Append(record.GetType().Name).Append(" Handle=").Append(record.RecordHandle);
                foreach (var pair in record.Values) text.Append(' ').Append(pair.Key).Append('=').Append(Quote(pair.Value));
                text.AppendLine();
            }
            return text.ToString();
        }

        static string Quote(string value) =>
            value.Length > 0 && value.All(c => c > ' ' && c != '"' && c != '\\') ? value
            : "\"" + value.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n") + "\"";

        static List<string> Split(string line)
        {
            var words = new List<string>();
            var word = new StringBuilder();
            bool quoted = false, any = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (quoted && c == '\\' && i + 1 < line.Length)
                {
                    char n = line[++i];
                    word.Append(n == 'n' ? '\n' : n == 'r' ? '\r' : n);
                }
                else if (c == '"') { quoted = !quoted; any = true; }
                else if (char.IsWhiteSpace(c) && !quoted)
                {
                    if (word.Length > 0 || any) words.Add(word.ToString());
                    word.Clear(); any = false;
                }
                else word.Append(c);
            }
            if (word.Length > 0 || any) words.Add(word.ToString());
            return words;
        }
    }
}
