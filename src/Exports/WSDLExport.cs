/*
 * Declares an export class whose only member is an empty constructor.
 */
using System.Windows.Forms;

namespace wsdlIT.Exports
{
    class WSDLExport
    {
        public WSDLExport()
        {

        }
    }
}
