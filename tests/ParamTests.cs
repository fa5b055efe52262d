/*
 * UI tests of parameter editing in the main window, using sample descriptions. They cover pattern,
 * range and enumeration restrictions that refuse bad values and keep the previous one, choices and
 * derived types that rebuild child nodes, occurrence limits through the toolbar and context menu,
 * and decimal bounds under a culture that uses a comma as the decimal separator. Edit is the
 * shared step for most of them.
 */
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace wsdlIT.Tests
{
    public class ParamTests
    {
        /// <summary>
        /// Selects the first node anywhere in the tree with that text, sets Paramvalue in the
        /// property grid, and returns the object the grid shows for that node.
        /// </summary>
        static object Edit(WSDLInspector win, string node, string text)
        {
            Ui.Select(win, Ui.All(Ui.Get<TreeView>(win, "WSDLtreeView").Nodes).First(n => n.Text == node));
            Ui.Run(() => Ui.SetInGrid(win, "Paramvalue", text));
            return Ui.Get<PropertyGrid>(win, "propertyGrid1").SelectedObject;
        }

        [Fact]
        public void StringParameterTakesOnlyValuesMeetingItsPattern()
        {
            WSDLInspector win = Ui.OpenSample();
            stringSubParam code = (stringSubParam)Edit(win, "OrderCode", "ABC-1234");
            Assert.Equal("ABC-1234", code.ValueStr);
            Assert.Empty(Ui.Messages);
            // "abc" breaks the pattern, so both Paramvalue and ValueStr are expected to keep the
            // earlier accepted value, with a single message naming Pattern.
            Edit(win, "OrderCode", "abc");
            Assert.Equal("ABC-1234", code.Paramvalue);
            Assert.Equal("ABC-1234", code.ValueStr);
            Assert.Equal(new[] { "Invalid value, it breaks the restriction: Pattern" }, Ui.Messages);
            win.Close();
        }

        [Fact]
        public void GridEditsEachTypeAndRefusesValuesBreakingTheirRestriction()
        {
            WSDLInspector win = Ui.OpenSample();
            Assert.Equal("5", ((subparam)Edit(win, "Quantity", "5")).ValueStr);
            // 101 is refused by the upper bound and, below, 0 by the lower bound; each time the
            // value stays 5 and the message names that facet.
            Assert.Equal("5", ((subparam)Edit(win, "Quantity", "101")).ValueStr);
            Assert.Equal(new[] { "Invalid value, it breaks the restriction: MaxInclusiveValue" }, Ui.Messages);
            Assert.Equal("5", ((subparam)Edit(win, "Quantity", "0")).ValueStr);
            Assert.Equal(new[] { "Invalid value, it breaks the restriction: MinInclusiveValue" }, Ui.Messages);

            Assert.Equal("HIGH", ((subparam)Edit(win, "Priority", "HIGH")).ValueStr);
            GridItem priority = null;
            // The grid is set directly to keep the GridItem, whose value and accepted values are
            // checked afterwards.
            Ui.Run(() => priority = Ui.SetInGrid(win, "Paramvalue", "URGENT"));
            Assert.Equal(new[] { "Invalid value, it breaks the restriction: Enumeration" }, Ui.Messages);
            Assert.Equal("HIGH", priority.Value);
            // AcceptedValues is read by reflection on the grid item's runtime type, public or not,
            // and is expected in enumeration order.
            Assert.Equal(new[] { "LOW", "NORMAL", "HIGH" }, ((IEnumerable)priority.GetType()
                .GetProperty("AcceptedValues", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(priority)).Cast<string>());

            Assert.Equal("12345678901", ((subparam)Edit(win, "customerNumber", "12345678901")).ValueStr);
            Assert.Equal("2.5", ((subparam)Edit(win, "weight", "2.5")).ValueStr);
            Assert.Equal("0.25", ((subparam)Edit(win, "discount", "0.25")).ValueStr);
            Assert.Equal("9.99", ((subparam)Edit(win, "unitPrice", "9.99")).ValueStr);
            Assert.Equal("True", ((subparam)Edit(win, "giftWrap", "True")).ValueStr);
            Assert.Equal(new System.DateTime(2026, 12, 1), ((datetimeParam)Edit(win, "orderDate", "2026-12-01")).Paramvalue);
            win.Close();
        }

        [Fact]
        public void PickingAnotherChoiceOrDerivedTypeRebuildsTheChildren()
        {
            WSDLInspector win = Ui.OpenSample();
            TreeNode choice = Ui.All(Ui.Get<TreeView>(win, "WSDLtreeView").Nodes).First(n => n.Text == "payment CHOICE1");
            Assert.Equal("cardNumber\nexpiry\n", Ui.Outline(choice.Nodes));
            Ui.Select(win, choice);
            // Choosing another option is expected to replace cardNumber and expiry with the other
            // option's children. Outline indents two spaces per level.
            Ui.SetInGrid(win, "CurrentChoiceStr", "invoice::Invoice::http://example.org/orders");
            Assert.Equal("reference\namount\n  value\n    Money\n  currency\n", Ui.Outline(choice.Nodes));

            TreeNode customer = Ui.All(Ui.Get<TreeView>(win, "WSDLtreeView").Nodes).First(n => n.Text == "customer");
            Ui.Select(win, customer);
            // Picking another derived type for customer is expected to rebuild its children to
            // that type's fields.
            Ui.SetInGrid(win, "CurrentSelectionStr", "Company::Company::http://example.org/orders");
            Assert.Equal("name\nemail\nvatNumber\n", Ui.Outline(customer.Nodes));
            win.Close();
        }

        [Fact]
        public void OccurrencesStayWithinMinAndMaxOccurs()
        {
            WSDLInspector win = Ui.OpenSample();
            // The parent check picks the line node under Order rather than any other node named
            // line.
            TreeNode line = Ui.All(Ui.Get<TreeView>(win, "WSDLtreeView").Nodes).First(n => n.Text == "line" && n.Parent.Text == "Order");
            ToolStripButton add = Ui.Get<ToolStripButton>(win, "toolStripButtonAddParam");
            // Three toolbar adds plus one menu add give five occurrences. After that, Add is
            // expected disabled and the menu to offer only Clear Occurences.
            for (int i = 0; i < 3; i++)
            {
                Ui.Select(win, line);
                add.PerformClick();
            }
            Ui.Select(win, line, MouseButtons.Right);
            ContextMenuStrip menu = Ui.Get<ContextMenuStrip>(win, "contextMenuStrip1");
            menu.Items.Cast<ToolStripItem>().First(i => i.Text == "Add Occurence").PerformClick();
            Assert.Equal(5, line.Nodes.Count);
            Ui.Select(win, line);
            Assert.False(add.Enabled);
            Ui.Select(win, line, MouseButtons.Right);
            Assert.Equal(new[] { "Clear Occurences" }, menu.Items.Cast<ToolStripItem>().Select(i => i.Text));
            menu.Close();

            // One removal through the menu and one through Delete take five occurrences down to
            // three, which must match the wrapper's Ocurrences.
            Ui.Select(win, line.Nodes[1], MouseButtons.Right);
            menu.Items.Cast<ToolStripItem>().First(i => i.Text == "Remove Occurence").PerformClick();
            Ui.Select(win, line.Nodes[1]);
            Ui.Get<ToolStripButton>(win, "toolStripButtonDeleteParam").PerformClick();
            Assert.Equal(3, line.Nodes.Count);
            Assert.Equal(3, ((derivedParams.wrapperParam)line.Tag).Ocurrences);

            // Delete, still enabled from the occurrence selected before, leaves the wrapper alone.
            Ui.Select(win, line.Nodes[0]);
            Ui.Select(win, line);
            Ui.Get<ToolStripButton>(win, "toolStripButtonDeleteParam").PerformClick();
            // The same line node is still in the tree, and its parent still holds a subparam.
            Assert.Same(line, Ui.Find(win, "line"));
            Assert.IsType<subparam>(line.Parent.Tag);

            Ui.Select(win, line);
            // Clearing removes every occurrence, which is expected to disable Clear again and
            // re-enable Add.
            Ui.Get<ToolStripButton>(win, "toolStripButtonRemoveOccurences").PerformClick();
            Assert.Empty(line.Nodes);
            Ui.Select(win, line);
            Assert.False(Ui.Get<ToolStripButton>(win, "toolStripButtonRemoveOccurences").Enabled);
            Assert.True(add.Enabled);
            win.Close();
        }

        [Fact]
        public void AnOccurrenceHoldingARestrictedDecimalAndNestedChoicesIsAdded()
        {
            WSDLInspector win = new WSDLInspector();
            win.Show();
            // This test loads books.wsdl through startNewSession and the file picker instead of
            // the usual sample.
            Ui.Run(win.startNewSession, Ui.PickFile(System.IO.Path.Combine(Ui.Data, "books.wsdl")));
            TreeNode book = Ui.Find(win, "book");
            Ui.Select(win, book, MouseButtons.Right);
            ContextMenuStrip menu = Ui.Get<ContextMenuStrip>(win, "contextMenuStrip1");
            // Adding a second book occurrence should raise no message and copy the nested
            // structure, including the decimal Amount under fee and the choice under source.
            Ui.Run(() => menu.Items.Cast<ToolStripItem>().First(i => i.Text == "Add Occurence").PerformClick());
            Assert.Empty(Ui.Messages);
            Assert.Equal(2, book.Nodes.Count);
            Assert.Equal("title\nfee\n  Amount\nsource\n  source CHOICE1\n", Ui.Outline(book.Nodes[1].Nodes));
            Assert.IsType<decimalParam>(book.Nodes[1].Nodes[1].Nodes[0].Tag);
            win.Close();
        }

        [Fact]
        public void DecimalFacetsAreBoundsInAnyCulture()
        {
            WSDLInspector win = new WSDLInspector();
            win.Show();
            Ui.Run(win.startNewSession, Ui.PickFile(System.IO.Path.Combine(Ui.Data, "books.wsdl")));
            Assert.Equal("12.5", ((subparam)Edit(win, "Amount", "12.5")).ValueStr);
            // 100 is refused by the upper bound on Amount.
            Edit(win, "Amount", "100");
            Assert.Equal(new[] { "Invalid value, it breaks the restriction: MaxInclusiveValue" }, Ui.Messages);
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // de-DE uses a comma as the decimal separator, so "0,75" and "12,34" must parse as
            // 0.75 and 12.34 and pass the same bounds.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(0.75m, ((decimalParam)Edit(win, "Amount", "0,75")).Paramvalue);
                Assert.Equal(12.34m, ((decimalParam)Edit(win, "Amount", "12,34")).Paramvalue);
                Assert.Empty(Ui.Messages);
            }
            finally
            {
                // Restoring the culture in finally keeps a failed assertion from leaving de-DE set
                // for later tests.
                Thread.CurrentThread.CurrentCulture = culture;
            }
            win.Close();
        }
    }
}
