/*
 * Holds one WSDL operation: its name, input and output messages, namespace, namespace prefix and
 * SOAP action. These are plain get/set properties with no checks.
 */
using System;
using wsdlIT;

namespace wsdlIT
{
    /// <summary>
    /// Serializable so that saved sessions can include operations. Message must be
    /// serializable as well.
    /// </summary>
    [Serializable]
    public class WSDLOperations
    {
        private string name;
        

        // not construction parameters
        private   Message inMessage;
        /// <summary>
        /// No constructor sets either message, so both are null until assigned, and readers of
        /// InMessage or OutMessage must allow for that.
        /// </summary>
        private   Message outMessage;

        private   string operationNS;
        private   string operationNSPrefix;
        private   string soapAction;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public Message InMessage
        {
            get { return inMessage; }
            set { inMessage = value; }
        }
        public Message OutMessage
        {
            get { return outMessage; }
            set { outMessage = value; }
        }
        public string OperationNS
        {
            get { return operationNS; }
            set { operationNS = value; }
        }
        /// <summary>
        /// Reads and writes operationNSPrefix, but callers must use the property name as spelled
        /// here.
        /// </summary>
        public string OperationNSPefix
        {
            get { return operationNSPrefix; }
            set { operationNSPrefix = value; }
        }
        public string SoapAction
        {
            get { return soapAction; }
            set { soapAction = value; }
        }


    }
}
