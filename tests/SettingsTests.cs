/*
 * Drives the main window and its dialogs through the same buttons a user clicks, to check which
 * settings and sessions last. Known types chosen in the Known_Types dialog are kept only when it
 * closes with OK, and they change how the sample is built into the tree the next time it loads.
 * Sessions written by doSaveAs or doSaveSession reopen into the same outline and parameter values.
 * A file that is not a session is refused and leaves the loaded tree as it was. The known-types
 * file and the session files in the temp folder stay on disk, so each test deletes or overwrites
 * what it writes.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace wsdlIT.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void KnownTypesSavedByTheDialogShapeTheNextTree()
        {
            // The known-types file is deleted in finally, so the types added here do not reach
            // later tests even when an assertion fails.
            try
            {
                WSDLInspector win = Ui.OpenSample();
                bool cancelled = false;
                // In the first pass Order is added and the dialog is then cancelled; the asserts
                // that follow show that cancelling keeps nothing.
                Ui.Run(() => Ui.Get<ToolStripButton>(win, "toolStripButtonManageKnown").PerformClick(), Ui.On<Known_Types>(f =>
                {
                    f.Controls.Find("typeTextBox", true)[0].Text = "Order";
                    Ui.Click(f, "addButton");
                    Ui.Click(f, "buttonCancel");
                    cancelled = f.DialogResult == DialogResult.Cancel;
                }));
                Assert.True(cancelled);
                Assert.False(Known_Types.isKnownType("Order"));
                // The second pass adds Party, ticks the simple-type box and closes with OK, which
                // is the path that stores the list.
                Ui.Run(() => Ui.Get<ToolStripButton>(win, "toolStripButtonManageKnown").PerformClick(), Ui.On<Known_Types>(f =>
                {
                    f.Controls.Find("typeTextBox", true)[0].Text = "Party";
                    Ui.Click(f, "addButton");
                    ((CheckBox)f.Controls.Find("simpleTypeCheckBox", true)[0]).Checked = true;
                    Ui.Click(f, "okButton");
                }));
                win.Close();

                // A fresh load of the sample reads the stored list back, so Party is known and the
                // cancelled Order is not.
                win = Ui.OpenSample();
                Assert.True(Known_Types.isKnownType("Party"));
                Assert.False(Known_Types.isKnownType("Order"));
                TreeView tree = Ui.Get<TreeView>(win, "WSDLtreeView");
                // Once Party is known, customer gets no child nodes, and code stays a leaf that
                // the grid edits as a stringSubParam.
                Assert.Empty(Ui.All(tree.Nodes).First(n => n.Text == "customer").Nodes);
                TreeNode code = Ui.All(tree.Nodes).First(n => n.Text == "code");
                Assert.Empty(code.Nodes);
                Ui.Select(win, code);
                Assert.IsType<stringSubParam>(Ui.Get<PropertyGrid>(win, "propertyGrid1").SelectedObject);
                win.Close();
            }
            finally
            {
                // Backslashes become '/' before the delete, so the same path value also works
                // where '/' is the separator.
                File.Delete(Known_Types.KNOWN_TYPES.Replace('\\', '/'));
            }
        }

        [Fact]
        public void ASavedSessionOpensIntoTheSameTree()
        {
            WSDLInspector win = Ui.OpenSample();
            // Save As is disabled in the unlicensed state, so the test calls doSaveAs directly to
            // write the session.
            Assert.False(Ui.Get<ToolStripButton>(win, "toolStripButtonSaveAs").Enabled);
            TreeView tree = Ui.Get<TreeView>(win, "WSDLtreeView");
            Ui.Select(win, Ui.All(tree.Nodes).First(n => n.Text == "OrderCode"));
            // OrderCode is given a value that the reopened session must carry back.
            Ui.Run(() => Ui.SetInGrid(win, "Paramvalue", "XYZ-9999"));
            string session = Path.Combine(Path.GetTempPath(), "orders.sess");
            // Any earlier session file is removed first, so a stale file cannot pass for this
            // save.
            File.Delete(session);
            Ui.Run(() => Ui.Call(win, "doSaveAs"), Ui.PickFile(session));

            // A second window opens the file, so both the outline and the value can only come from
            // what was saved.
            WSDLInspector reopened = new WSDLInspector();
            reopened.Show();
            Ui.Run(() => Ui.Get<ToolStripButton>(reopened, "toolStripButtonOpenSession").PerformClick(), Ui.PickFile(session));
            TreeView tree2 = Ui.Get<TreeView>(reopened, "WSDLtreeView");
            Assert.Equal(Ui.Outline(tree.Nodes), Ui.Outline(tree2.Nodes));
            Assert.Equal("XYZ-9999", ((subparam)Ui.All(tree2.Nodes).First(n => n.Text == "OrderCode").Tag).ValueStr);
            win.Close();
            reopened.Close();
        }

        [Fact]
        public void SaveWritesTheWsdlNowLoaded()
        {
            string session = Path.Combine(Path.GetTempPath(), "orders.sess");
            File.Delete(session);
            WSDLInspector win = Ui.OpenSample();
            // Save As ties the window to the session path; books.wsdl then replaces the loaded
            // WSDL, and doSaveSession writes to that same path.
            Ui.Run(() => Ui.Call(win, "doSaveAs"), Ui.PickFile(session));
            Ui.Run(win.startNewSession, Ui.PickFile(Path.Combine(Ui.Data, "books.wsdl")));
            Ui.Call(win, "doSaveSession");
            WSDLInspector reopened = new WSDLInspector();
            reopened.Show();
            Ui.Run(() => Ui.Get<ToolStripButton>(reopened, "toolStripButtonOpenSession").PerformClick(), Ui.PickFile(session));
            // The reopened outline must match books.wsdl, the WSDL loaded when doSaveSession ran,
            // not the sample saved first.
            Assert.Equal(Ui.Outline(Ui.Get<TreeView>(win, "WSDLtreeView").Nodes), Ui.Outline(Ui.Get<TreeView>(reopened, "WSDLtreeView").Nodes));
            reopened.Close();

            // Licensed, answering OK when asked to save before another session opens saves first.
            Ui.Run(win.startNewSession, Ui.PickFile(Path.Combine(Ui.Data, "library.wsdl")));
            string library = Ui.Outline(Ui.Get<TreeView>(win, "WSDLtreeView").Nodes);
            // Licensed is turned on only around this open and reset in finally, because StartTests
            // expects the program to begin unlicensed.
            Registered.KeyCheck.Licensed = true;
            try
            {
                Ui.Run(() => Ui.Get<ToolStripButton>(win, "toolStripButtonOpenSession").PerformClick(),
                    Ui.Answer("Do you want to save", DialogResult.OK), Ui.PickFile(session));
            }
            finally
            {
                Registered.KeyCheck.Licensed = false;
            }
            // The tree still shows library.wsdl: answering OK saved library into the session
            // before it was opened, so the session read back holds the same outline.
            Assert.Equal(library, Ui.Outline(Ui.Get<TreeView>(win, "WSDLtreeView").Nodes));
            win.Close();
        }

        [Fact]
        public void AFileThatIsNotASavedSessionIsRefusedAndReleased()
        {
            WSDLInspector win = Ui.OpenSample();
            string tree = Ui.Outline(Ui.Get<TreeView>(win, "WSDLtreeView").Nodes);
            string other = Path.Combine(Path.GetTempPath(), "notes.sess");
            // One file holds a binary-serialized StringBuilder and the other plain text, so both a
            // wrong type and an unreadable stream are tried.
            using (FileStream stream = File.Create(other))
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(stream, new System.Text.StringBuilder("notes"));
            string corrupt = Path.Combine(Path.GetTempPath(), "corrupt.sess");
            File.WriteAllText(corrupt, "not a session");
            foreach (string file in new[] { other, corrupt })
            {
                Ui.Run(() => Ui.Get<ToolStripButton>(win, "toolStripButtonOpenSession").PerformClick(), Ui.PickFile(file));
                // Each failure is logged with the file's path, and the tree loaded earlier stays
                // unchanged.
                Assert.Contains("Failed to open the existing session " + file, Ui.Get<RichTextBox>(win, "logTextBox").Text);
                Assert.Equal(tree, Ui.Outline(Ui.Get<TreeView>(win, "WSDLtreeView").Nodes));
                // Writing to the file right after the failed open shows that the file was
                // released.
                File.WriteAllText(file, "");
            }
            // The StringBuilder file is refused by its type name.
            Assert.Contains("The type System.Text.StringBuilder is not allowed in a session", Ui.Get<RichTextBox>(win, "logTextBox").Text);
            win.Close();
        }

        [Fact]
        public void AboutBoxShowsUnlicensedAndTheLogClears()
        {
            // A bare window with no WSDL loaded is enough for the about box and the log.
            WSDLInspector win = new WSDLInspector();
            win.Show();
            string status = null;
            Ui.Run(() => Ui.Get<ToolStripMenuItem>(win, "aboutToolStripMenuItem1").PerformClick(),
                Ui.On<Help.wsdlIT_About>(f => status = f.Controls.Find("labelRegisteredStatus", true)[0].Text));
            Assert.StartsWith("Unlicensed version", status);

            wsdlIT.Logging.Logger.Instance.LogInfo("something to clear");
            RichTextBox log = Ui.Get<RichTextBox>(win, "logTextBox");
            Assert.Contains("something to clear", log.Text);
            // The right click is delivered by calling the mouse handler with a right-button event
            // at (5, 5); the Clear item of contextMenuStrip2 must then empty the log.
            Ui.Call(win, "OnLogWindowMouseClick", log, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
            ContextMenuStrip menu = Ui.Get<ContextMenuStrip>(win, "contextMenuStrip2");
            menu.Items.Cast<ToolStripItem>().Single(i => i.Text == "Clear").PerformClick();
            menu.Close();
            Assert.Equal("", log.Text);
            win.Close();
        }

        [Fact]
        public void PasswordDialogTakesOnlyANonEmptyPassword()
        {
            Protection_Password dialog = new Protection_Password("");
            Ui.Run(() => dialog.ShowDialog(), Ui.On<Protection_Password>(f =>
            {
                // OK with an empty password box shows exactly one message and leaves the dialog
                // open.
                Ui.Run(() => ((Button)f.Controls.Find("okButton", true)[0]).PerformClick());
                Assert.Equal(new[] { "Passsword Field Empty" }, Ui.Messages);
                Assert.True(f.Visible);
                // A non-empty password then lets OK close the dialog and exposes it through
                // Password.
                f.Controls.Find("passwordTextBox", true)[0].Text = "secret";
                ((Button)f.Controls.Find("okButton", true)[0]).PerformClick();
            }));
            Assert.Equal("secret", dialog.Password);
            Assert.False(dialog.Visible);
        }
    }
}
