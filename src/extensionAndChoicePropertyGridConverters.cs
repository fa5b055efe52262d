/*
 * Supplies drop-down value lists for the property grid. Each converter reads the edited object
 * from the context and offers that object's own option list: extension options for an
 * extBaseParam, and choices for a choiceParam.
 */
namespace wsdlIT {
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Xml.Xsl;
    using System.Xml.XPath;
    using static Restrictions;
    using System.Xml.Schema;
    using System.Drawing.Design;
    using wsdlIT.GLOBILIZATION;

    public class extensionPropertyGridConverter : StringConverter {
        List<string> possiblevals = null;
        /// <summary>
        /// Returning true makes the grid show a drop-down. GetStandardValuesExclusive is not
        /// overridden, so the inherited default still allows free text.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context) {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {

            if (context.Instance != null) {
                possiblevals = new List<string>();
                // When the instance is another type, or has no option list, the grid gets the
                // empty list created just above.
                extBaseParam EP = context.Instance as extBaseParam;
                if (EP != null && EP.AvailableOptions != null)
                {
                    possiblevals = EP.AvailableOptions;
                }

                return new StandardValuesCollection(possiblevals);
            }

            return new StandardValuesCollection(null);
        }
    }

    class choicePropertyGridConverter : StringConverter {
        List<string> possiblevals = null;
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context) {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {

            if (context.Instance != null) {
                possiblevals = new List<string>();
                // Uses the same lookup as the extension converter, but reads Availablechoices from
                // a choiceParam.
                choiceParam CP = context.Instance as choiceParam;
                if (CP != null && CP.Availablechoices != null)
                {
                    possiblevals = CP.Availablechoices;
                }

                return new StandardValuesCollection(possiblevals);
            }

            return new StandardValuesCollection(null);
        }
    }

}
