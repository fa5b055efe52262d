/*
 * Runs the program's real entry point and checks from inside the shown main window that it starts
 * unlicensed, with both save buttons and the Save Session menu item disabled.
 */
using System.Windows.Forms;
using wsdlIT.Registered;
using Xunit;

namespace wsdlIT.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartLeavesTheProgramUnlicensedWithSavingDisabled()
        {
            bool saveSession = true, saveAs = true, menuSave = true;
            // Invoke(null, null) fits a static entry point that takes no arguments.
            Ui.Run(() => typeof(WSDLInspector).Assembly.EntryPoint.Invoke(null, null), Ui.On<WSDLInspector>(win =>
            {
                saveSession = Ui.Get<ToolStripButton>(win, "toolStripButtonSaveSession").Enabled;
                saveAs = Ui.Get<ToolStripButton>(win, "toolStripButtonSaveAs").Enabled;
                menuSave = Ui.Get<ToolStripMenuItem>(win, "saveSessionToolStripMenuItem").Enabled;
            }));
            Assert.False(KeyCheck.Licensed);
            Assert.False(saveSession);
            Assert.False(saveAs);
            Assert.False(menuSave);
        }
    }
}
