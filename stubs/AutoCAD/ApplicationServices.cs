// Stand-in of AutoCAD's application services (the host program is not rebuilt): the documents,
// modal and modeless dialogs, the version and system variables the plug-in reads.
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using HostStubs;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public static class Application
    {
        public static DocumentCollection DocumentManager => Core.Application.DocumentManager;
        public static object AcadApplication { get; } = new Interop.AcadApplication();
        public static Version Version => Core.Application.Version;
        public static event EventHandler Idle;
        /// <summary>The host raises Idle when it waits for input.</summary>
        public static void RaiseIdle() => Idle?.Invoke(null, EventArgs.Empty);
        public static DialogResult ShowModalDialog(Form form) => Session.ShowModal(form);
        public static void ShowModelessDialog(Form form) => form.Show();
        public static void ShowAlertDialog(string message) => MessageBox.Show(message, "AutoCAD");
        public static object GetSystemVariable(string name) => Core.Application.GetSystemVariable(name);
    }

    public class DocumentCollection : IEnumerable<Document>
    {
        readonly List<Document> documents = new List<Document>();
        public Document MdiActiveDocument { get; set; }
        public int Count => documents.Count;

        /// <summary>
        /// forReadOnly is ignored here, unlike AutoCAD: the file is always read for write, and Add
        /// then makes it the active document.
        /// </summary>
        public Document Open(string fileName, bool forReadOnly)
        {
            var db = new Database(false, true);
            db.ReadDwgFile(fileName, FileOpenMode.OpenForReadAndWriteNoShare, false, null);
            return Add(db);
        }

        public Document Add(Database database)
        {
            var document = new Document(database);
            documents.Add(document);
            MdiActiveDocument = document;
            HostApplicationServices.WorkingDatabase = database;
            Store.Active = database.Store;
            return document;
        }

        public IEnumerator<Document> GetEnumerator() => documents.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Document
    {
        internal Document(Database database)
        {
            Database = database;
            Editor = new Editor(this);
        }
        public Database Database { get; }
        public Editor Editor { get; }
        public string Name => Database.Filename;
        public DatabaseServices.TransactionManager TransactionManager => Database.TransactionManager;
        /// <summary>
        /// This takes no real lock, unlike AutoCAD. It only raises DocumentLock.Held until it is
        /// disposed.
        /// </summary>
        public DocumentLock LockDocument() => new DocumentLock();
        /// <summary>
        /// The three flags are ignored in this stub.
        /// </summary>
        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand) => Session.Execute(command);
    }

    public class DocumentLock : IDisposable
    {
        /// <summary>Locks taken and not yet disposed.</summary>
        public static int Held;
        bool released;
        public DocumentLock() => Held++;
        public void Dispose() { if (!released) { released = true; Held--; } }
    }
}

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static class Application
    {
        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();
        /// <summary>The host's version: 25.0 is the 2025 release.</summary>
        public static Version Version { get; set; } = new Version(25, 0);
        public static readonly Dictionary<string, object> SystemVariables = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase) { ["INSUNITS"] = (short)4 };
        /// <summary>
        /// An unknown name gives null in this stub, unlike AutoCAD, which throws. Only INSUNITS is
        /// preset.
        /// </summary>
        public static object GetSystemVariable(string name) => SystemVariables.TryGetValue(name, out var v) ? v : null;
        public static void SetSystemVariable(string name, object value) => SystemVariables[name] = value;
    }
}
