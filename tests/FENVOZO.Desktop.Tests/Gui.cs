using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using FENVOZO.UI;
using Xunit;

// every test of a window runs on the one UI thread: none may run beside another
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FENVOZO.Desktop.Tests
{
    /// <summary>
    /// Runs the tests' Windows Forms work on one UI thread, answers dialogs as a user would once they
    /// show, types file names into file dialogs and closes the message boxes, keeping their texts.
    /// </summary>
    public static class Gui
    {
        private static Form host;
        private static readonly Dictionary<Form, Queue<Action>> answers = new Dictionary<Form, Queue<Action>>();
        private static Exception answerError;

        /// <summary>File names to type into the next file dialogs, each followed by Open or Save; null presses Cancel.</summary>
        public static readonly Queue<string> FileNames = new Queue<string>();

        /// <summary>Texts of the message boxes shown since the last Clear.</summary>
        public static readonly List<string> Messages = new List<string>();

        /// <summary>
        /// One background STA thread runs a message loop for the whole test run. The ready event
        /// holds the caller until the host handle and the timer exist. Being a background thread,
        /// it never keeps the process alive.
        /// </summary>
        static Gui()
        {
            ManualResetEvent ready = new ManualResetEvent(false);
            Form window = null;
            Thread thread = new Thread(() =>
            {
                window = new Form();
                // Reading Handle creates the window handle. Invoke needs a handle, and without
                // this Run would fail before the loop starts.
                IntPtr handle = window.Handle;
                // A modal dialog blocks the action inside Run. This timer still ticks in the
                // dialog's own message loop on this thread, so every 50 ms it can fill file
                // dialogs and close message boxes.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer() { Interval = 50 };
                timer.Tick += (sender, e) => answerWindows();
                timer.Start();
                ready.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
            host = window;
        }

        public static void Run(Action action)
        {
            Exception error = null;
            host.Invoke(new Action(() =>
            {
                try { action(); }
                catch (Exception ex) { error = ex; }
            }));
            // The action's own exception takes precedence over one raised while answering a
            // dialog. answerError is cleared so it cannot fail the next Run.
            error = error ?? answerError;
            answerError = null;
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>A shown window holding a UCMain with a new document, or the given file.</summary>
        public static UCMain Editor(string fullFilename = null)
        {
            UCMain editor = new UCMain() { Dock = DockStyle.Fill };
            Form window = new Form() { Width = 1200, Height = 800 };
            window.Controls.Add(editor);
            window.Show();
            if (fullFilename == null)
                editor.newDocument();
            else
                editor.loadData(fullFilename);
            return editor;
        }

        public static T Field<T>(object owner, string name)
        {
            // The field must be declared on the owner's own runtime type. A wrong name ends in a
            // NullReferenceException.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>Raise a control's event through its protected On... method.</summary>
        public static void Raise(Control control, string method, EventArgs e)
        {
            Type type = control.GetType();
            // Walks up the base types until the protected method taking exactly this argument type
            // is found.
            while (type.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null) == null)
                type = type.BaseType;
            type.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }

        /// <summary>When the dialog next shows, set its values, then press OK or Cancel.</summary>
        public static void Answer<T>(T dialog, Action<T> set, bool ok = true) where T : Form
        {
            if (!answers.ContainsKey(dialog))
            {
                answers[dialog] = new Queue<Action>();
                // Mono raises Shown at a form's first showing only: answer each time the dialog becomes visible
                dialog.VisibleChanged += (sender, e) => { if (dialog.Visible) dialog.BeginInvoke(answers[dialog].Dequeue()); };
            }
            answers[dialog].Enqueue(() =>
            {
                // a value the dialog throws on is the test's failure: the dialog is cancelled, not left open
                try { set(dialog); }
                catch (Exception ex) { answerError = ex; ok = false; }
                ((Button)dialog.Controls.Find(ok ? "btnOK" : "btnCancel", true).Single()).PerformClick();
            });
        }

        private static void answerWindows()
        {
            // Forms are matched by runtime type name. A file dialog is answered only while a name
            // is queued, one name per dialog. ToList copies the forms because pressing a button or
            // closing a form changes OpenForms.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(T => T.GetType().Name == "DialogForm" && FileNames.Count > 0).ToList())
            {
                string name = FileNames.Dequeue();
                // The name goes into the last ComboBox of exactly that type. A null name leaves
                // the box empty and presses Cancel.
                form.Controls.OfType<ComboBox>().Last(T => T.GetType() == typeof(ComboBox)).Text = name ?? "";
                form.Controls.OfType<Button>().Single(T => name == null ? T.Text == "Cancel" : T.Text == "Open" || T.Text == "Save").PerformClick();
            }
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(T => T.GetType().Name == "MessageBoxForm").ToList())
            {
                Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                form.Close();
            }
        }
    }
}
