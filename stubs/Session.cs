// Stand-in: what the host program (Host.exe) or a test hands to the AutoCAD stand-in: where
// prompts read their answers, where messages go, and what happens to a dialog and to command
// strings sent to the host. Not part of either product.
using System.Windows.Forms;

namespace HostStubs
{
    public static class Session
    {
        /// <summary>The next line of input; null at the end of the input.</summary>
        public static Func<string> ReadAnswer = () => null;
        /// <summary>Editor messages.</summary>
        public static Action<string> Write = Console.Write;
        /// <summary>Shows a modal dialog; a test replaces it to drive the dialog.</summary>
        public static Func<Form, DialogResult> ShowModal = form => form.ShowDialog();
        /// <summary>Command strings sent to the host (SendStringToExecute, SendCommand, Editor.Command).</summary>
        public static Action<string> Execute = text => Dispatcher.ExecuteHostCommand(text);
        /// <summary>The pick-first set: handles.</summary>
        public static List<string> PickFirst = new List<string>();
        /// <summary>The marked objects (._AstM4CommMark... strings): handles.</summary>
        public static List<string> Marked = new List<string>();

        public static string Ask(string prompt)
        {
            Write(prompt);
            string answer = ReadAnswer();
            Write((answer ?? "") + "\n");
            return answer;
        }
    }
}
