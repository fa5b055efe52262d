/*
 * Holds three values with no logic of their own: an object for the core type, an object for the
 * actual value, and a string representation, each read and written through a plain property.
 */
namespace wsdlIT
{
    public class parameterValue
    {
        private object coreType;
        private object actualVal;
        private string valueRepresentation;

        public object CoreType
        {
            get { return coreType; }
            set { coreType = value; }
        }

        public object ActualVal
        {
            get { return actualVal; }
            set { actualVal = value; }
        }

        public string ValueRepresentation
        {
            get { return valueRepresentation; }
            set { valueRepresentation = value; }
        }

    }
}
