/*
 * Test helpers that open the inspector on a sample description, answer its dialogs and reach
 * private members by reflection. Run is the core: the action may show modal forms whose message
 * loop lets the timer tick, and each tick offers new forms to the queued handlers. PickFile,
 * Answer and On build those handlers, and Select, SetInGrid, Find and Outline act on a
 * WSDLInspector's tree view and property grid. Messages and depth are shared static state, so
 * parallel test runs are switched off.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace wsdlIT.Tests
{
    /// <summary>
    /// Drives the program as a user does: while an action runs, a WinForms timer on the test's
    /// thread hands each form that opens to the next handler, and closes message boxes with OK,
    /// keeping their text.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// Resolved from the test output folder, four levels up to the stubs folder.
        /// </summary>
        public static readonly string Sample = Path.GetFullPath(Path.Combine(
            AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/sample/wsdl/orders.wsdl"));

        public static readonly string Data = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../data"));

        /// <summary>
        /// Cleared at the start of each Run; it collects message box text and an "unexpected" note
        /// for every modal form that no handler took.
        /// </summary>
        public static List<string> Messages = new List<string>();
        static int depth;

        public static void Run(Action action, params Func<Form, bool>[] handlers)
        {
            Queue<Func<Form, bool>> queue = new Queue<Func<Form, bool>>(handlers);
            // Forms already open before the action are marked seen, so they are never offered to
            // handlers.
            HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            Timer timer = new Timer { Interval = 100 };
            // Records this call's nesting level. When a handler calls Run again, depth becomes 2,
            // so the outer timer's ticks return early until the inner call ends.
            int mine = ++depth;
            timer.Tick += (s, e) =>
            {
                if (mine != depth) return;
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    // Add returns false for a form already seen, so each form is offered once,
                    // even if the handler declined it.
                    if (!f.Visible || !seen.Add(f)) continue;
                    string text = (string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(f);
                    if (text != null) Messages.Add(text);
                    // Only the head of the queue is tried. If it declines, the form gets the
                    // default: a message box is answered OK, and any other modal form is cancelled
                    // and noted.
                    if (queue.Count > 0 && queue.Peek()(f)) queue.Dequeue();
                    else if (text != null) f.DialogResult = DialogResult.OK;
                    else if (f.Modal) { Messages.Add("unexpected " + f.Text); f.DialogResult = DialogResult.Cancel; }
                }
            };
            Messages.Clear();
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); depth--; }
        }

        /// <summary>Answers a file dialog with the path typed in its file name box.</summary>
        public static Func<Form, bool> PickFile(string path)
        {
            return f =>
            {
                // Forms whose runtime type is not the file dialog's form are declined.
                if (f.GetType().FullName != "System.Windows.Forms.CommonDialog+DialogForm") return false;
                // The editable drop-down that is not the directory list is the file name box.
                ComboBox name = f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown && !(c.GetType().Name == "DirComboBox"));
                name.Text = path;
                f.Controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
                return true;
            };
        }

        /// <summary>Answers a message box holding the given text with the given result.</summary>
        public static Func<Form, bool> Answer(string textPart, DialogResult result)
        {
            return f =>
            {
                string text = (string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(f);
                // A substring match is enough, so a handler can key on part of the message.
                if (text == null || !text.Contains(textPart)) return false;
                f.DialogResult = result;
                return true;
            };
        }

        /// <summary>Runs work on a form of type T once it shows, then closes it unless work did.</summary>
        public static Func<Form, bool> On<T>(Action<T> work) where T : Form
        {
            return f =>
            {
                if (!(f is T)) return false;
                work((T)f);
                if (f.Visible) f.Close();
                return true;
            };
        }

        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        public static object Call(object owner, string method, params object[] args)
        {
            return owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, args);
        }

        public static void Click(Control form, string name)
        {
            ((Button)form.Controls.Find(name, true)[0]).PerformClick();
        }

        /// <summary>Opens the sample description in a new main window, as File > Open WSDL does.</summary>
        public static WSDLInspector OpenSample()
        {
            WSDLInspector win = new WSDLInspector();
            win.Show();
            Run(win.startNewSession, PickFile(Sample));
            return win;
        }

        /// <summary>Clicks a tree node, as the user selects it.</summary>
        public static void Select(WSDLInspector win, TreeNode node, MouseButtons button = MouseButtons.Left)
        {
            // Calls the handler directly with one click at 0,0, so no real mouse input is needed.
            Call(win, "OnNodeMouseClick", win, new TreeNodeMouseClickEventArgs(node, button, 1, 0, 0));
        }

        /// <summary>Types text into the property grid's row with the given label, as the user edits it.</summary>
        public static GridItem SetInGrid(WSDLInspector win, string label, string text)
        {
            PropertyGrid grid = Get<PropertyGrid>(win, "propertyGrid1");
            // Climbing from the selected item reaches the grid's root, so every row can be
            // searched. With nothing selected, root is null and this throws.
            GridItem root = grid.SelectedGridItem;
            while (root.Parent != null) root = root.Parent;
            GridItem item = Items(root).First(g => g.Label == label);
            object[] args = { text, null };
            // Uses the overload taking an object and a by-reference string. Any error text it
            // writes lands in args[1], which is not read here.
            item.GetType().GetMethod("SetValue", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null,
                new[] { typeof(object), typeof(string).MakeByRefType() }, null).Invoke(item, args);
            return item;
        }

        static IEnumerable<GridItem> Items(GridItem item)
        {
            yield return item;
            foreach (GridItem c in item.GridItems)
                foreach (GridItem d in Items(c)) yield return d;
        }

        public static TreeNode Find(WSDLInspector win, string text)
        {
            // Returns the first pre-order match and throws InvalidOperationException when none
            // matches.
            return All(Get<TreeView>(win, "WSDLtreeView").Nodes).First(n => n.Text == text);
        }

        public static IEnumerable<TreeNode> All(TreeNodeCollection nodes)
        {
            foreach (TreeNode n in nodes)
            {
                yield return n;
                foreach (TreeNode c in All(n.Nodes)) yield return c;
            }
        }

        public static string Outline(TreeNodeCollection nodes, string indent = "")
        {
            // Each level is indented two more spaces, and every node ends with a newline. For
            // example, root A with child B gives "A\n  B\n".
            return string.Concat(nodes.Cast<TreeNode>().Select(n => indent + n.Text + "\n" + Outline(n.Nodes, indent + "  ")));
        }
    }
}
