using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Allano;
using HostStubs;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Allano.Tests
{
    /// <summary>
    /// Runs the plug-in the way Host.exe does: a drawing from data/ (copied with the other files of
    /// data/) as the active document, the
    /// settings in a fresh folder, commands through the host's dispatcher, prompts answered from
    /// Answers. Message boxes are answered with BoxAnswer and recorded in Boxes; a modal dialog
    /// goes to OnModal.
    /// </summary>
    public sealed class TestHost : IDisposable
    {
        public readonly StringBuilder Output = new StringBuilder();
        public readonly Queue<string> Answers = new Queue<string>();
        public readonly List<string> Boxes = new List<string>();
        public DialogResult BoxAnswer = DialogResult.OK;
        public Func<Form, DialogResult> OnModal;
        /// <summary>Drives a dialog that the code shows with ShowDialog (other than a message box).</summary>
        public Action<Form> OnDialog;
        readonly HashSet<Form> driven = new HashSet<Form>();
        public readonly Dispatcher Dispatcher;
        public readonly string Folder;
        readonly System.Windows.Forms.Timer boxTimer = new System.Windows.Forms.Timer { Interval = 50 };

        /// <summary>With settings, the settings files are made from the embedded default and read, as start-up does.</summary>
        public TestHost(string drawing = "example.dwg", bool settings = true)
        {
            Folder = Path.Combine(Path.GetTempPath(), "titan-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            Titan.settingsDirectory = Folder;
            Titan.iniOptionsPath = Path.Combine(Folder, "TTN_Options.ini");
            Titan.iniDbPathsPath = Path.Combine(Folder, "TTN_DbPaths.ini");
            if (settings)
            {
                Titan.InitializeSettingsFiles();
                Titan.ReadOptions();
            }
            Session.Write = text => Output.Append(text);
            Session.ReadAnswer = () => Answers.Count > 0 ? Answers.Dequeue() : null;
            Session.ShowModal = form => OnModal != null ? OnModal(form) : throw new InvalidOperationException("Unexpected modal dialog: " + form.GetType().Name);
            Session.PickFirst.Clear();
            Session.Marked.Clear();
            Autodesk.AdvanceSteel.DocumentManagement.DocumentManager.Locks = 0;
            Autodesk.AdvanceSteel.CADAccess.Transaction.Open = 0;
            Autodesk.AutoCAD.ApplicationServices.DocumentLock.Held = 0;
            foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data")))
                File.Copy(file, Path.Combine(Folder, Path.GetFileName(file)));
            Dispatcher.OpenDrawing(Path.Combine(Folder, drawing));
            Dispatcher = new Dispatcher(typeof(Titan).Assembly);
            boxTimer.Tick += (sender, e) => AnswerBoxes();
            boxTimer.Start();
        }

        void AnswerBoxes()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                if (form.GetType().Name == "MessageBoxForm")
                {
                    var text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form);
                    Boxes.Add(form.Text + ": " + text);
                    form.DialogResult = BoxAnswer;
                    form.Close();
                }
                else if (form.Modal && OnDialog != null && driven.Add(form))
                    OnDialog(form);
        }

        /// <summary>Document locks and Advance Steel transactions still held: (0, 0, 0) once the code released them all.</summary>
        public static (int, int, int) Held => (Autodesk.AdvanceSteel.DocumentManagement.DocumentManager.Locks,
            Autodesk.AdvanceSteel.CADAccess.Transaction.Open, Autodesk.AutoCAD.ApplicationServices.DocumentLock.Held);

        public string Run(string line)
        {
            Dispatcher.Run(line);
            return Output.ToString();
        }

        public void Dispose()
        {
            boxTimer.Dispose();
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }

    /// <summary>Drives a form through its own controls, as a person would.</summary>
    public static class Ui
    {
        public static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        /// <summary>Clicks a button of the form, showing its tab first.</summary>
        public static void Click(Form form, string name)
        {
            var button = Find<Button>(form, name);
            for (Control c = button; c != null; c = c.Parent)
                if (c is TabPage page) ((TabControl)page.Parent).SelectedTab = page;
            button.PerformClick();
        }

        /// <summary>Clicks a grid cell (CellClick, or CellContentClick with content).</summary>
        public static void ClickCell(DataGridView grid, int column, int row, bool content = false) =>
            typeof(DataGridView).GetMethod(content ? "OnCellContentClick" : "OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(column, row) });
    }
}
