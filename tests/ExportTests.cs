/*
 * UI test of the CSV export. It checks that cancelling the export-columns dialog writes no
 * settings file. It then sets two response values, exports with Min Occurences and Data Value
 * chosen and Data Value moved to the top, and compares the whole CSV file line by line.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace wsdlIT.Tests
{
    public class ExportTests
    {
        [Fact]
        public void ExportWritesTheChosenColumnsAndARowPerParameterInTreeOrder()
        {
            // Deleting the saved settings makes the dialog start with all four columns unchecked,
            // in their default order.
            string columns = Path.Combine(Schema_Locations.CONFIG_FOLDER.Replace('\\', '/'), "export_columns.xml");
            File.Delete(columns);
            WSDLInspector win = Ui.OpenSample();
            Ui.Run(() => Ui.Get<ToolStripButton>(win, "toolStripButtonExportSettings").PerformClick(),
                Ui.On<Exports.Export_Columns>(f => Ui.Click(f, "buttonCancel")));
            Assert.False(File.Exists(columns));

            TreeNode response = Ui.Find(win, "Response: PlaceOrderResponse");
            Ui.Select(win, response.Nodes[0].Nodes[2]);
            Ui.Run(() => Ui.SetInGrid(win, "Paramvalue", "27.5"));
            Ui.Select(win, response.Nodes[0].Nodes[0]);
            // The value holds a comma and quotes to exercise CSV quoting.
            Ui.Run(() => Ui.SetInGrid(win, "Paramvalue", "Smith, \"Jones\""));
            Ui.Select(win, response);
            string csv = Path.Combine(Path.GetTempPath(), "PlaceOrderResponse.csv");
            File.Delete(csv);
            Ui.Run(() => Ui.Get<ToolStripButton>(win, "toolStripButtonExport").PerformClick(), Ui.PickFile(csv),
                Ui.On<Exports.Export_Columns>(f =>
                {
                    CheckedListBox list = (CheckedListBox)f.Controls.Find("columnsCheckedListBox", true)[0];
                    list.SetItemChecked(list.Items.IndexOf("Min Occurences"), true);
                    list.SetItemChecked(list.Items.IndexOf("Data Value"), true);
                    // Data Value starts last (index 3). Three Move Up clicks bring it to index 0,
                    // so it comes before Min Occurences in the header.
                    list.SelectedIndex = list.Items.IndexOf("Data Value");
                    Ui.Click(f, "upButton");
                    Ui.Click(f, "upButton");
                    Ui.Click(f, "upButton");
                    Ui.Click(f, "okButton");
                }));
            Assert.Equal(new[] { "Please ensure export fields for export have been selected", "Export Complete" }, Ui.Messages);
            // Rows follow tree depth, one leading empty cell per level. The edited text is
            // expected quoted with its inner quotes doubled.
            Assert.Equal(new[]
            {
                "Message Name,,,,Core Data Type,Data Value,Min Occurences",
                "PlaceOrderResponse, , , ,,,",
                ",,PlaceOrderResponse, ,,,",
                ",,,orderCode,string,\"Smith, \"\"Jones\"\"\",",
                ",,,lineCount,integer,,",
                ",,,total,decimal,27.5,",
                ",,,accepted,boolean,,",
            }, File.ReadAllLines(csv));
            win.Close();
        }
    }
}
