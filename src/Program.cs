/*
 * Calls the registration check, then runs the WSDLInspector window as the application's main form.
 */
using System;
using System.Windows.Forms;

namespace wsdlIT
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            wsdlIT.Registered.KeyCheck.registeredCheck();
            Application.Run(new WSDLInspector());
        }
    }
}
