// Stand-in: the host start. Host.exe <drawing> [plug-in dll] opens the drawing as the active
// document, loads the plug-in (Allano.dll beside Host.exe by default), calls its Initialize, and
// runs the lines of standard input through the dispatcher while a WinForms message loop keeps
// modeless dialogs live. A command's prompts read the following lines. End of input calls
// Terminate and exits.
using System.Collections.Concurrent;
using System.Reflection;
using System.Windows.Forms;
using HostStubs;

static class Program
{
    [STAThread]
    static int Main(string[] args)
    {
        if (args.Length < 1)
        {
            Console.Error.WriteLine("Usage: Host.exe <drawing file> [plug-in dll]");
            return 2;
        }
        string pluginPath = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Allano.dll");
        var lines = new BlockingCollection<string>();
        var reader = new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) lines.Add(line);
            lines.CompleteAdding();
        }) { IsBackground = true };
        reader.Start();
        Session.ReadAnswer = () =>
        {
            try { return lines.Take(); }
            catch (InvalidOperationException) { return null; }
        };

        char last = '\n';
        Session.Write = text =>
        {
            Console.Write(text);
            if (text.Length > 0) last = text[text.Length - 1];
        };
        Action prompt = () => Session.Write((last == '\n' ? "" : "\n") + "Command: ");

        Dispatcher.OpenDrawing(args[0]);
        var dispatcher = new Dispatcher(Assembly.LoadFrom(pluginPath));
        dispatcher.Initialize();
        Session.Write("Drawing: " + Path.GetFullPath(args[0]) + "\n");
        prompt();

        var timer = new System.Windows.Forms.Timer { Interval = 20 };
        timer.Tick += (sender, e) =>
        {
            if (lines.TryTake(out string line))
            {
                timer.Stop();
                Session.Write(line + "\n");
                try { dispatcher.Run(line); }
                catch (Exception ex) { Session.Write(ex + "\n"); }
                prompt();
                timer.Start();
            }
            else if (lines.IsCompleted)
            {
                timer.Stop();
                Session.Write("\n");
                dispatcher.Terminate();
                Application.ExitThread();
            }
            else
                Autodesk.AutoCAD.ApplicationServices.Application.RaiseIdle();
        };
        timer.Start();
        Application.Run();
        return 0;
    }
}
