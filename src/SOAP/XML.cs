/*
 * Writes a SOAP 1.1 request file for the message held in the Tag of the selected tree node.
 * Generate_SOAP_XML makes a folder per message and names the file after the message and its
 * direction. It then builds the Envelope, the Body and an operation element. Finally it walks the
 * node's children through parseParamsforXML, which writes one XML element per parameter. Every
 * namespace it meets goes through addAssociatedNameSpace. That method gives the namespace a prefix
 * in prefix_to_Namespace and declares it on the shared root element, so rootelement must exist
 * before any parameter is written. Any exception is shown in a message box instead of being thrown
 * on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Xml;

namespace wsdlIT.SOAP
{
    class XML
    {
        /// <summary>
        /// Only used to create an empty file when none exists yet.
        /// </summary>
        StreamWriter sw;

        private string filename;
        private string folderLocation;
        private string fullPath;
        private TreeNode selectedNode;
        /// <summary>
        /// Keys are prefixes and values are namespaces, so a lookup by namespace has to scan the
        /// values.
        /// </summary>
        Dictionary<string, string> prefix_to_Namespace;
        XmlDocument xdoc;
        XmlElement rootelement;

        public TreeNode SelectedNode
        {
            set { this.selectedNode = value; }
            get { return selectedNode; }
        }

        public string Filename
        {
            set { this.filename = value; }
            get { return filename; }
        }

        public string FolderLocation
        {
            set { this.folderLocation = value; }
            get { return folderLocation; }
        }

        public string FullPath
        {
            set { this.fullPath = value; }
            get { return fullPath; }
        }

        //Begin the Generation of SOAP Xml file of a selected message
        public void Generate_SOAP_XML()
        {
            // A fresh map for each generation, so prefixes from an earlier message are not reused.
            prefix_to_Namespace = new Dictionary<String, String>();

            if (selectedNode != null && selectedNode.Tag != null )
            {
                try{
                    Message m = selectedNode.Tag as Message;

                    //Creating main directory
                    if(!Directory.Exists(folderLocation))
                    {
                        Directory.CreateDirectory(folderLocation);                          
                    }
                    // Each message gets its own subfolder under folderLocation.
                    if (!Directory.Exists(folderLocation + "\\" + m.MessageName))
                    {
                        Directory.CreateDirectory(folderLocation + "\\" + m.MessageName);
                    }

                    //Setting file name of SOAP test case
                    if (m.messageType == (Message.MessageType.In))
                    {
                        filename = m.MessageName + "_" + (Message.MessageType.In).ToString() + ".xml";
                    }
                    else if (m.messageType == (Message.MessageType.Out))
                    {
                        filename = m.MessageName + "_" + (Message.MessageType.Out).ToString() + ".xml";
                    }
                    fullPath = folderLocation + "\\" + m.MessageName + "\\" + filename;

                    //checking if file already exists
                    if (!System.IO.File.Exists(fullPath))
                    {
                        sw = System.IO.File.CreateText(fullPath);
                        sw.Close();
                    }

                    // Stores the file path on the message, before anything is written to the file.
                    m.XMLSoapFile = fullPath;

                    if (m != null)
                    {

                        //Creating SOAP xml file
                        xdoc = new XmlDocument();
                        // Adds an XML declaration with utf-8 encoding at the head of the document.
                        XmlNode docNode = xdoc.CreateNode(XmlNodeType.XmlDeclaration, "", "");
                        XmlDeclaration xmldecl;
                        xmldecl = (XmlDeclaration)docNode;
                        xmldecl.Encoding = "utf-8";
                        xdoc.AppendChild(docNode);

                        //Start
                        rootelement = xdoc.CreateElement("soap", "Envelope", "http://schemas.xmlsoap.org/soap/envelope/");
                        // The explicit xmlns:soap attribute declares the envelope prefix on the
                        // root element.
                        rootelement.SetAttribute("xmlns:soap", "http://schemas.xmlsoap.org/soap/envelope/");
                        xdoc.AppendChild(rootelement);
             
                        //Body
                        XmlNode bodyNode = xdoc.CreateNode(XmlNodeType.Element, "soap", "Body", "http://schemas.xmlsoap.org/soap/envelope/");
                        rootelement.AppendChild(bodyNode);

                        //Method/Operation to be invoked
                        string messageNs = m.MessageNS;
                        //Adding namespaces of message in XML file, if there is any
                        string tns = addAssociatedNameSpace(messageNs);

                        //Name of Method/Operation in message
                        XmlElement methodNode = xdoc.CreateElement(tns , m.MessageName, messageNs);
                        bodyNode.AppendChild(methodNode);

                        //Add params children of message
                        if (selectedNode.Nodes.Count > 0)
                        {
                            // parseParamsforXML uses this flag to signal whether the last child
                            // still needs descending into.
                            bool moresubs = false;
                            parseParamsforXML(selectedNode, ref moresubs, ref methodNode);
                        }

                    }
                    // Saving replaces whatever the file held before, including the empty file made
                    // above.
                    xdoc.Save(fullPath);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        //parse tree recursively according to parameters
        private void parseParamsforXML(TreeNode par, ref bool moresubs, ref XmlElement xmlNode)
        {
            // Cleared on entry. A complex child sets it so that the loop below descends into that
            // child.
            moresubs = false;
            
            foreach (TreeNode tn in par.Nodes)
            {
                if (tn.Tag != null)
                {
                    subparam p = tn.Tag as subparam;
                    string messageNs = p.Nspace;
                    string tns = addAssociatedNameSpace(messageNs);

                    XmlElement elem = null;
                    if (p != null && tn.Nodes.Count > 0 && p.Ptype == paramtype.WRAPPER)
                    {
                        foreach (TreeNode tn1 in tn.Nodes)
                        {
                            moresubs = true;
                            subparam p1 = tn1.Tag as subparam;
                            messageNs = p1.Nspace;
                            tns = addAssociatedNameSpace(messageNs);

                            if (tns != "")
                            {
                                elem = xdoc.CreateElement(tns, p.Name, messageNs);
                            }
                            else
                            {
                                elem = xdoc.CreateElement(p.Name);
                            }

                            //if simple params, like <param1>3</param1>
                            if (p1.Ptype == paramtype.SIMPLE && p1.Subsubparams.Count == 1)
                            {
                                XmlText txt = xdoc.CreateTextNode(p1.Subsubparams[0].ValueStr);
                                elem.AppendChild(txt);
                                moresubs = false;
                            }

                            xmlNode.AppendChild(elem);

                            // Fills this element from tn1's children. The loop repeats while the
                            // recursion leaves moresubs set.
                            while (moresubs && elem != null)
                            {
                                parseParamsforXML(tn1, ref moresubs, ref elem);
                            }
                        }
                    }
                    else if (p != null && tn.Nodes.Count > 0) //has subparams - type is complex like <param1><param11></param11> ...</param1>
                    {
                        moresubs = true;
                        // A choice is written as the element of its current choice.
                        choiceParam cp = p as choiceParam;
                        string name = cp != null && cp.CurrentChoice != null ? cp.CurrentChoice.Name : p.Name;

                        if (tns != "")
                        {
                            elem = xdoc.CreateElement(tns, name, messageNs);
                        }
                        else
                        {
                            elem = xdoc.CreateElement(name);
                        }

                        //if simple params, like <param1>3</param1>
                        if (p.Ptype == paramtype.SIMPLE && p.Subsubparams.Count == 1)
                        {
                            XmlText txt = xdoc.CreateTextNode(p.Subsubparams[0].ValueStr);
                            elem.AppendChild(txt);
                            moresubs = false;
                        }

                        xmlNode.AppendChild(elem);
                    }
                    //type is native or simpe but with empty value
                    else if (p != null && tn.Nodes.Count == 0 && (p.Ptype == paramtype.NATIVE || p.Ptype == paramtype.SIMPLE))
                    {
                        moresubs = false;

                        XmlText txt = xdoc.CreateTextNode(p.ValueStr);

                        if (tns != "")
                        {
                            elem = xdoc.CreateElement(tns, p.Name, messageNs);
                        }
                        else
                        {
                            elem = xdoc.CreateElement(p.Name);
                        }

                        elem.AppendChild(txt);
                        xmlNode.AppendChild(elem);
                    }

                    while (moresubs && elem != null)
                    {
                        // Descends into tn's children with elem as their parent.
                        parseParamsforXML(tn, ref moresubs, ref elem);
                    }
                }
            }
        }
           
        private bool checkNSinList(string NameSpace)
        {
            // Returns true when some prefix is already mapped to this namespace.
            bool flag = false;
            if (prefix_to_Namespace != null)
            {
                foreach (string value in prefix_to_Namespace.Values)
                {
                    if (value == NameSpace)
                    {
                        flag = true;
                        break;
                    }
                }
            }
            return flag;
        }

        //creating prefix when none is available
        private string createPrefix(string ns)
        {
            // Derives a prefix from the letters after the last slash, capped at four characters, so
            // it is a valid XML name.
            string pre = "";
            string count = "";
            string testp="";
            string existingNs = "";

            int i = ns.LastIndexOf("/");
            // Only letters are kept, so digits and punctuation are dropped. Without a slash,
            // LastIndexOf gives -1 and the whole string is used: for example, urn:abc gives
            // urnabc, which is cut to urna.
            string lastpart = new string(ns.Substring(i + 1).Where(char.IsLetter).ToArray());

            if (lastpart.Length > 4)
            {
                pre = lastpart.Substring(0, 4);
            }
            else if (lastpart.Length > 0)
            {
                pre = lastpart;
            }
            else
            {
                // With no letters after the last slash, e.g. a namespace ending in "/", a fixed
                // base is used.
                pre = "temp";
            }

            testp = pre;

            int extra = 0;
            // Adds a rising number until the prefix is free. For example, namespaces ending in
            // /Order and /Orders both give Orde, so the second becomes Orde1.
            while (prefix_to_Namespace.TryGetValue(testp, out existingNs))
            {
                extra++;
                count = extra.ToString();
                testp = pre;
                testp += count;
            }

            return testp;
        }

        private string getExistingPrefix(string ns)
        {
            // Empty when no prefix is mapped to ns. Otherwise it is the first key found with that
            // namespace.
            string existingpre = "";
            if (prefix_to_Namespace != null)
            {
                foreach (KeyValuePair<string, string> kvp in prefix_to_Namespace)
                {
                    if (kvp.Value == ns)
                    {
                        existingpre = kvp.Key;
                        break;
                    }
                }
            }
            return existingpre;
        }

        //creates prefix to ns if not already existing and return prefix for use
        private string addAssociatedNameSpace(string messageNs)
        {
            string tns = "";

            //Adding namespaces of message in XML file, if there is any
            if (messageNs != null && (!messageNs.Contains("www.w3.org")))
            {
                if (checkNSinList(messageNs))
                {
                    tns = getExistingPrefix(messageNs);
                }
                else
                {
                    tns = createPrefix(messageNs);
                    // A new pair is both recorded and declared as xmlns on the root element, so
                    // every later element in that namespace uses the same prefix.
                    prefix_to_Namespace.Add(tns, messageNs);
                    rootelement.SetAttribute("xmlns:" + tns, messageNs);
                }
            }

            return tns;
        }
    }
}
