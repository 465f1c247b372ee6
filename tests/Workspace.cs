/*
 * Gives each test a private temporary folder as the current directory and starts the main window
 * in it. Reflection helpers read private fields and call private handlers, pumping the message
 * queue after each call so queued UI work finishes before the test asserts. Answer arms a timer
 * that clicks a button in whichever dialog opens next; a modal dialog's message loop still fires
 * WinForms timer ticks. Dispose closes the window, restores the previous directory and deletes the
 * folder, so both exist only for the life of one Workspace.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SQLEditor;
using WeifenLuo.WinFormsUI.Docking;

namespace Tests
{
    /// <summary>
    /// Runs the program in a new empty working folder, as its start command does, and reaches
    /// its private parts the way the user would reach them (menu items, handlers).
    /// </summary>
    public sealed class Workspace : IDisposable
    {
        /// <summary>
        /// The old directory is saved so Dispose can restore the process-wide current directory.
        /// </summary>
        private readonly string previous = Directory.GetCurrentDirectory();
        /// <summary>
        /// A random name under the temp path means each workspace starts empty.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        public MainWindow Main;

        public Workspace()
        {
            Directory.CreateDirectory(Folder);
            // The program is started relative to the current directory, and the first editor test
            // finds Settings.xml and the data folders here.
            Directory.SetCurrentDirectory(Folder);
        }

        public MainWindow Start()
        {
            Main = new MainWindow();
            Main.Show();
            // This lets the shown window handle its start-up messages before tests look at its
            // controls.
            Application.DoEvents();
            return Main;
        }

        public void Write(string path, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(Folder, path)));
            // The default encoding is the same one tests use when reading saved files back.
            File.WriteAllText(Path.Combine(Folder, path), text, System.Text.Encoding.Default);
        }

        public DockContent[] Documents(object owner, string panel = "dockPanel1")
        {
            return Get<DockPanel>(owner, panel).Contents.Cast<DockContent>().ToArray();
        }

        public Form1 Editor(int index)
        {
            // Only editor tabs are counted, so index 0 is the first Form1 among the docked
            // contents.
            return Documents(Main).OfType<Form1>().ElementAt(index);
        }

        public string Log
        {
            get { return Get<TextBox>(Main, "textBox1").Text; }
        }

        public static T Get<T>(object owner, string field)
        {
            // Only non-public instance fields of the owner's type are searched. A wrong name makes
            // GetField return null, and GetValue then throws NullReferenceException.
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static object Call(object owner, string method, params object[] args)
        {
            object result = owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
            Application.DoEvents();
            return result;
        }

        public static void Click(object owner, string item)
        {
            Get<ToolStripItem>(owner, item).PerformClick();
            Application.DoEvents();
        }

        public static void Press(Form1 editor, Keys keys)
        {
            // The keys go straight to the editor's key-down handler, with the editor as sender.
            Call(editor, "azukiControl1_KeyDown", editor, new KeyEventArgs(keys));
        }

        /// <summary>
        /// Answers the next message box or file dialog with the button of the given text.
        /// </summary>
        public static void Answer(string button)
        {
            // The timer checks every 50 ms until a matching button appears.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    Button found = Buttons(form).FirstOrDefault(b => b.Text == button);
                    // CanSelect skips buttons that are hidden or disabled, so a dialog still being
                    // shown is tried again on the next tick.
                    if (found != null && found.CanSelect)
                    {
                        // Disposing first stops further ticks, so one call answers at most one
                        // dialog.
                        timer.Dispose();
                        found.PerformClick();
                        return;
                    }
                }
            };
            timer.Start();
        }

        private static System.Collections.Generic.IEnumerable<Button> Buttons(Control parent)
        {
            // Walks the whole control tree, because dialog buttons may sit inside panels or other
            // containers.
            return parent.Controls.OfType<Button>().Concat(parent.Controls.Cast<Control>().SelectMany(Buttons));
        }

        /// <summary>
        /// What the action prints to standard output, where the Excel stand-in shows its sheet.
        /// </summary>
        public static string Printed(Action action)
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            // Carriage returns are dropped so expected output can use LF alone.
            return output.ToString().Replace("\r", "");
        }

        public static Sgry.Azuki.WinForms.AzukiControl Azuki(Form1 editor)
        {
            return Get<Sgry.Azuki.WinForms.AzukiControl>(editor, "azukiControl1");
        }

        public void Dispose()
        {
            if (Main != null)
            {
                Main.Dispose();
            }
            Directory.SetCurrentDirectory(previous);
            // The recursive delete removes everything the program wrote under the folder.
            Directory.Delete(Folder, true);
        }
    }
}
