using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Runs the 020 dialogs on one UI thread (Xvfb display), points the engine at the test
    /// database, and answers the modal dialogs the code opens.
    /// </summary>
    internal static class Ui
    {
        private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();
        private static readonly List<KeyValuePair<Type, Action<Form>>> Handlers = new List<KeyValuePair<Type, Action<Form>>>();
        public static readonly List<string> Messages = new List<string>();

        static Ui()
        {
            // The host's set-up: the engine's database settings and the installer's registry migration flags.
            CadHost.Program.SetDatabaseFromSettings();
            JalviNor.MyRegistry.SetDatabaseQueryTimeout(30, false);
            var thread = new Thread(() =>
            {
                Application.ThreadException += (s, e) => Messages.Add("exception: " + e.Exception);
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) => AnswerDialogs();
                timer.Start();
                foreach (Action action in Work.GetConsumingEnumerable())
                    action();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// Runs the action on the UI thread; a dialog of type T opened meanwhile is handed to its
        /// handler. Exceptions, message boxes (the engine's error boxes among them) and dialogs left
        /// open fail the test, unless allowedFaults names them (known dead ends, such as a
        /// hidden-string accessor).
        /// </summary>
        public static void Run(Action action, params string[] allowedFaults)
        {
            Exception error = null;
            Messages.Clear();
            using (var done = new ManualResetEventSlim())
            {
                Work.Add(() =>
                {
                    try { action(); } catch (Exception ex) { error = ex; }
                    finally { done.Set(); }
                });
                if (!done.Wait(TimeSpan.FromSeconds(60)))
                    throw new TimeoutException("UI action did not finish");
            }
            Handlers.Clear();
            if (error != null)
                throw new Exception(error.Message + "\n" + string.Join("\n", Messages), error);
            var faults = Messages.Where(m => !allowedFaults.Any(m.Contains)).ToList();
            if (faults.Count > 0)
                throw new Exception(string.Join("\n", Messages));
        }

        public static void OnDialog<T>(Action<T> handler) where T : Form
        {
            Handlers.Add(new KeyValuePair<Type, Action<Form>>(typeof(T), f => handler((T)f)));
        }

        private static void AnswerDialogs()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!form.Visible || !form.Modal)
                    continue;
                if (form.Tag is int ticks)
                {
                    // A dialog still open well after its handler ran would block the test.
                    if (ticks > 5)
                    {
                        Messages.Add("left open: " + form.Text);
                        form.Close();
                    }
                    form.Tag = ticks + 1;
                    continue;
                }
                var handler = Handlers.FirstOrDefault(h => h.Key.IsInstanceOfType(form));
                if (handler.Value != null)
                {
                    form.Tag = 0;
                    form.BeginInvoke((Action)(() =>
                    {
                        try { handler.Value(form); }
                        catch (Exception ex) { Messages.Add("handler: " + ex); }
                    }));
                }
                else if (form.GetType().Name.Contains("MessageBox"))
                {
                    var text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(form);
                    Messages.Add(form.Text + ": " + text);
                    form.DialogResult = DialogResult.Cancel;
                    form.Close();
                }
            }
        }

        /// <summary>Shows a form without blocking and lets its Load run.</summary>
        public static T Show<T>(T form) where T : Form
        {
            // At the screen's corner: a form that finds itself off the Xvfb screen shrinks to its saved size, 0 x 0 on a fresh machine.
            form.StartPosition = FormStartPosition.Manual;
            form.Location = System.Drawing.Point.Empty;
            form.Show();
            Pump();
            return form;
        }

        public static void Pump(int milliseconds = 100)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            do { Application.DoEvents(); Thread.Sleep(5); } while (DateTime.Now < end);
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, args);
        }

        public static void Click(object owner, string handler)
        {
            Call(owner, handler, owner, EventArgs.Empty);
        }

        /// <summary>Presses the mouse on a grid row and lets go on a row (the same: a click; another: a drag), as a user does.</summary>
        public static void Drag(DevComponents.DotNetBar.SuperGrid.SuperGridControl grid, int fromRow, int toRow)
        {
            var view = Field<DataGridView>(grid, "view");
            foreach (var (press, row) in new[] { ("OnMouseDown", fromRow), ("OnMouseUp", toRow) })
            {
                var bounds = view.GetRowDisplayRectangle(row, false);
                Call(view, press, new MouseEventArgs(MouseButtons.Left, 1, view.RowHeadersWidth + 5, bounds.Y + bounds.Height / 2, 0));
                Pump();
            }
        }

        /// <summary>Types the text into the control as the keyboard does: each character's key down, the character, key up.</summary>
        public static void Type(Control control, string text)
        {
            var wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (char c in text)
                foreach (int msg in new[] { 0x100, 0x102, 0x101 }) // WM_KEYDOWN, WM_CHAR, WM_KEYUP
                    wndProc.Invoke(control, new object[] { Message.Create(control.Handle, msg, (IntPtr)(msg == 0x102 ? c : char.ToUpper(c)), IntPtr.Zero) });
        }

        /// <summary>Shows the browser panel's A-Z list and selects the named item in it.</summary>
        public static RaldaRa.DatabaseSelectTree PickAlphabetic(RaldaRa.DatabaseSelectPanel panel, string item)
        {
            Click(panel, "checkGroupAlphabetic_Click");
            var tree = Field<RaldaRa.DatabaseSelectTree>(panel, "databaseSelectTree1");
            Field<DevComponents.AdvTree.AdvTree>(tree, "advTree1").SelectedNode = tree.Nodes.Cast<DevComponents.AdvTree.Node>().Single(n => n.Text == item);
            return tree;
        }

        /// <summary>Ctrl+clicks the named item of the browser's list: Ctrl held in Mono's keyboard state, a left click on the node in the inner tree view.</summary>
        public static void CtrlClick(RaldaRa.DatabaseSelectTree tree, string item)
        {
            var advTree = Field<DevComponents.AdvTree.AdvTree>(tree, "advTree1");
            var bounds = advTree.Nodes.Single(n => n.Text == item).Bounds;
            var keyboard = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11").GetField("Keyboard", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            var keys = Field<byte[]>(keyboard, "key_state_table");
            keys[(int)Keys.ControlKey] = 0x80;
            var click = new MouseEventArgs(MouseButtons.Left, 1, bounds.X + 2, bounds.Y + 2, 0);
            Call(Field<TreeView>(advTree, "view"), "OnMouseDown", click);
            Call(Field<TreeView>(advTree, "view"), "OnMouseUp", click);
            keys[(int)Keys.ControlKey] = 0;
        }

        // The database helpers of the API tests: the same connection, with @p0, @p1, ... parameters.
        public static void Exec(string sql, params object[] values) => Api.ApiHost.Sql(sql, values);

        public static object Scalar(string sql, params object[] values) => Api.ApiHost.Scalar(sql, values);
    }
}
