/*
 * Holds one message: its name, namespace, namespace prefix, the path of a SOAP XML file, its list
 * of subparam parameters and whether it is an In or Out message. It is a serializable data holder
 * with no logic of its own.
 */
namespace wsdlIT
{
    using System;
    using System.Collections.Generic;
    using wsdlIT.GLOBILIZATION;
    using System.Xml.XPath;
    using System.Windows.Forms;
    using System.Resources;
    using System.Runtime;
    using wsdlIT.Exports;
    /// <summary>
    /// class holding a message, its namespace and its parameters
    /// </summary>
    [Serializable]
    public class Message
    {
        //Contains all message name running with soap request
        private string messageName;
        /// <summary>
        /// Stays null until Params is set, because the constructor creates no list.
        /// </summary>
        List<subparam> parameters;

        private string messageNS;

        private string messageNSPrefix;
        private string xmlSoapFile;



        public string MessageName
        {
            get { return messageName; }
            set { messageName = value; }
        }
        public List<subparam> Params
        {
            get { return parameters; }
            set { parameters = value; }
        }
        public string MessageNS
        {
            get { return messageNS; }
            set { messageNS = value; }
        }
        public string MessageNSPrefix
        {
            get { return messageNSPrefix; }
            set { messageNSPrefix = value; }
        }
        public string XMLSoapFile
        {
            get { return xmlSoapFile; }
            set { xmlSoapFile = value; }
        }
       
        /// <summary>
        /// This is a public field, not a property. Until it is assigned it holds In, the enum's
        /// first member.
        /// </summary>
        public MessageType messageType;
        public enum MessageType
        {
            In,
            Out
        }
        public Message()
        { 
        
        }

    }
}
