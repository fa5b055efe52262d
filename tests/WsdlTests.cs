/*
 * Loads sample WSDL files into the main window and checks the resulting tree outlines, the logged
 * progress and the namespace-to-schema map kept by Schema_Locations. Located reads that map
 * through setSchemaRef and turns the result into a full path, so tests can compare whole paths.
 * The cases are imports found by relative path, a missing schema that the user either picks or
 * cancels, a WSDL with inline types, a one-way operation and a malformed import, and the dialog
 * that edits the map.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace wsdlIT.Tests
{
    public class WsdlTests
    {
        /// <summary>
        /// For an unknown namespace, setSchemaRef returns false and leaves location untouched, so
        /// Located returns null; a found path has its backslashes turned to '/' before GetFullPath.
        /// </summary>
        static string Located(string ns)
        {
            string location = null;
            return Schema_Locations.setSchemaRef(ns, ref location) ? Path.GetFullPath(location.Replace('\\', '/')) : null;
        }

        [Fact]
        public void OpenWsdlByTheDialogsPathShowsTheTreeAndResolvesEveryImport()
        {
            WSDLInspector win = Ui.OpenSample();
            string tree = Ui.Outline(Ui.Get<TreeView>(win, "WSDLtreeView").Nodes);
            // The expected outline runs from service to operation, to request or response, then
            // through parts and element types down to leaf fields.
            Assert.StartsWith("OrderService\n  PlaceOrder\n    Request: PlaceOrder\n      PlaceOrder\n        order\n          Order\n            code\n              OrderCode\n", tree);
            Assert.Contains("            line\n              line\n                product\n                quantity\n                  Quantity\n", tree);
            Assert.EndsWith("    Response: PlaceOrderResponse\n      PlaceOrderResponse\n        orderCode\n        lineCount\n        total\n        accepted\n", tree);
            Assert.DoesNotContain(Ui.Messages, m => m.StartsWith("Unable to find"));

            // The sample's grandparent folder is the root that imports resolve against: orders and
            // party under wsdl, common and money under common.
            string sample = Path.GetDirectoryName(Path.GetDirectoryName(Ui.Sample));
            Assert.Equal(Path.Combine(sample, "wsdl/orders.xsd"), Located("http://example.org/orders"));
            Assert.Equal(Path.Combine(sample, "wsdl/party/party.xsd"), Located("http://example.org/party"));
            Assert.Equal(Path.Combine(sample, "common/common.xsd"), Located("http://example.org/common"));
            Assert.Equal(Path.Combine(sample, "common/money.xsd"), Located("http://example.org/money"));
            string kept = "kept";
            Assert.False(Schema_Locations.setSchemaRef("http://example.org/never-seen", ref kept));
            Assert.Equal("kept", kept);

            Assert.Contains("Completed Parsing of Input Msssage PlaceOrder", Ui.Get<RichTextBox>(win, "logTextBox").Text);
            // The same progress also goes to the log file under ApplicationData, checked here for
            // the output message.
            string logFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "wsdlIT/Logs/wsdlIT.log");
            Assert.Contains("Completed Parsing of Output Msssage PlaceOrderResponse", File.ReadAllText(logFile));
            // No progress window stays visible once parsing is done.
            Assert.DoesNotContain(Application.OpenForms.OfType<WSDL_Progress>(), f => f.Visible);
            win.Close();
        }

        [Fact]
        public void AMissingSchemaIsAskedForAndRemembered()
        {
            WSDLInspector win = new WSDLInspector();
            win.Show();
            string thing = Path.Combine(Ui.Data, "thing.xsd");
            // When Thing's schema cannot be found, answering OK to the prompt leads to a file
            // choice that is stored for the namespace.
            Ui.Run(win.startNewSession, Ui.PickFile(Path.Combine(Ui.Data, "prompt.wsdl")),
                Ui.Answer("Unable to locate the schema associated with the namespace http://example.org/thing", DialogResult.OK),
                Ui.PickFile(thing));
            Assert.Equal(thing, Located("http://example.org/thing"));
            // Only one prompt appears although both request and response use Thing, because the
            // chosen path is remembered.
            Assert.Equal(1, Ui.Messages.Count(m => m.StartsWith("Unable to locate")));
            Assert.Contains("    Request: GetThing\n      Thing\n", Ui.Outline(Ui.Get<TreeView>(win, "WSDLtreeView").Nodes));
            Assert.Contains("        size\n", Ui.Outline(Ui.Get<TreeView>(win, "WSDLtreeView").Nodes));
            win.Close();
        }

        [Fact]
        public void ACancelledSchemaPromptLeavesTheTypeWithoutChildren()
        {
            WSDLInspector win = new WSDLInspector();
            win.Show();
            // cancel presses Cancel on the system file dialog and ignores all other forms; it is
            // passed twice, once for each prompt.
            Func<Form, bool> cancel = f =>
            {
                if (f.GetType().FullName != "System.Windows.Forms.CommonDialog+DialogForm") return false;
                f.Controls.OfType<Button>().First(b => b.Text == "Cancel").PerformClick();
                return true;
            };
            Ui.Run(win.startNewSession, Ui.PickFile(Path.Combine(Ui.Data, "prompt.wsdl")), cancel, cancel);
            // With no schema, each of the two uses of Thing is reported once and keeps only its
            // own node, with no child fields.
            Assert.Equal(2, Ui.Messages.Count(m => m == "Unabale to Parse complex type Thing"));
            Assert.DoesNotContain(Ui.Messages, m => m.Contains("Object reference"));
            Assert.Equal("ThingService\n  GetThing\n    Request: GetThing\n      Thing\n        Thing\n    Response: GetThingResponse\n      Thing\n        Thing\n",
                Ui.Outline(Ui.Get<TreeView>(win, "WSDLtreeView").Nodes));
            win.Close();
        }

        [Fact]
        public void InlineTypesAOneWayOperationAndAMalformedImportStillGiveTheWholeTree()
        {
            WSDLInspector win = new WSDLInspector();
            win.Show();
            Ui.Run(win.startNewSession, Ui.PickFile(Path.Combine(Ui.Data, "library.wsdl")));
            // Two warnings end in 'Will continue at risk' and the last message is Parsing
            // Complete, so the malformed import is reported and parsing still goes on.
            Assert.Equal(2, Ui.Messages.Count(m => m.EndsWith("Will continue at risk")));
            Assert.Equal("Parsing Complete", Ui.Messages.Last());
            string item = "      Item\n        Item\n          title\n          copies\n";
            // Return is one-way, so it has a Request and no Response; all three messages share the
            // Item outline.
            Assert.Equal("LibraryService\n  Borrow\n    Request: Borrow\n" + item + "    Response: BorrowResponse\n" + item +
                "  Return\n    Request: Return\n" + item, Ui.Outline(Ui.Get<TreeView>(win, "WSDLtreeView").Nodes));
            win.Close();
        }

        [Fact]
        public void NamespaceSchemasDialogAddsRemovesAndSavesOnlyOnOk()
        {
            // A second association for urn:a replaces the first, so a2.xsd is the one kept.
            Schema_Locations.updateSchemaNsAssoc("urn:a", @"\x\a.xsd");
            Schema_Locations.updateSchemaNsAssoc("urn:b", @"\x\b.xsd");
            Schema_Locations.updateSchemaNsAssoc("urn:a", @"\x\a2.xsd");
            // Located turns the backslashes into '/', giving /x/a2.xsd.
            Assert.Equal("/x/a2.xsd", Located("urn:a"));

            Action<Schema_Locations> removeA = f =>
            {
                ListView list = (ListView)f.Controls.Find("schemasListView", true)[0];
                list.Items.Cast<ListViewItem>().First(i => i.Text == "urn:a").Selected = true;
                Ui.Click(f, "removeButton");
            };
            // Removing urn:a and then pressing Cancel keeps the association.
            Ui.Run(Schemas.doManageKnownSchemaLocattions, Ui.On<Schema_Locations>(f => { removeA(f); Ui.Click(f, "buttonCancel"); }));
            Assert.Equal("/x/a2.xsd", Located("urn:a"));

            string thing = Path.Combine(Ui.Data, "thing.xsd");
            Ui.Run(Schemas.doManageKnownSchemaLocattions, Ui.On<Schema_Locations>(f =>
            {
                removeA(f);
                f.Controls.Find("namespaceTextBox", true)[0].Text = "urn:c";
                // Add asks for a schema file, and the chosen file becomes the path for urn:c.
                Ui.Run(() => Ui.Click(f, "addButton"), Ui.PickFile(thing));
                Ui.Click(f, "okButton");
            }));
            // After OK, urn:a is gone, urn:b is untouched and urn:c points at thing.xsd.
            Assert.Null(Located("urn:a"));
            Assert.Equal("/x/b.xsd", Located("urn:b"));
            Assert.Equal(thing, Located("urn:c"));
        }
    }
}
