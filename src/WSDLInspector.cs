/*
 * Loads a WSDL file into a wsdlIT.WSDL model and mirrors its service, operations, messages and
 * parameters as a TreeView whose node Tags hold the model objects, with the PropertyGrid editing
 * the selected one. Menus, toolbar buttons and context menus all funnel into a few do* methods:
 * CSV export, SOAP XML generation and sending, adding and removing wrapper occurrences, and saving
 * or opening sessions. Most handlers share two pieces of state: ig_current_wsdl, set by
 * startNewSession or doOpenSession, and ig_current_Node, set by a tree click and required to equal
 * the tree's SelectedNode. Node text prefixes and Tag types decide which actions setToolBarIcons
 * enables.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using System.Xml;

namespace wsdlIT
{
    /// <summary>
    /// This class contains the main application window and most of the UI's
    /// event-handling code.
    /// </summary>
    public partial class WSDLInspector : System.Windows.Forms.Form
    {
        /// <summary>
        /// Parsed model of the open WSDL. startNewSession or doOpenSession replace it, and the tree
        /// builder, save, Save As, base-type lookup and send paths all read it, so most actions
        /// assume a WSDL has been loaded first.
        /// </summary>
        private wsdlIT.WSDL ig_current_wsdl = null;
        /// <summary>
        /// Maps a choice parameter's name to its full list of options. setupchoicenode fills it and
        /// replaces the entry when another choice with the same name is built, so the choice built
        /// last wins.
        /// </summary>
        private Dictionary<String, List<wsdlIT.subparam>> parammtonodes = null;
        /// <summary>
        /// Node picked by the last tree click. The action methods act only while it is still the
        /// tree's SelectedNode, the property-grid handler rebuilds its children, and its gray
        /// highlight is cleared on the next click.
        /// </summary>
        private TreeNode ig_current_Node = null;
        /// <summary>
        /// Last base parameter matched directly by findbaseorderivedParam; a match found through a
        /// derived type leaves it unchanged.
        /// </summary>
        private subparam ig_current_BaseParam = new subparam();
        /// <summary>
        /// Signature of OutputLogMessage, used to queue that method onto the log box's UI thread
        /// through BeginInvoke.
        /// </summary>
        public delegate void OutputLogMessageCallBack();

        /// <summary>
        /// Most recent log text, shared between WSDL_LogMessageSet, which writes it together with
        /// TypeofLog, and OutputLogMessage, which reads it again later.
        /// </summary>
        private string currentLogMessage = null;
        private wsdlIT.Logging.Logger.LogType TypeofLog;

        /// <summary>
        /// Roaming application data folder. Its application root holds the configuration folder
        /// with the namespace-to-schema file that startNewSession deletes.
        /// </summary>
        private string appdataFolder = "";
        /// <summary>
        /// The user's Documents folder; the export and session folders are built beneath its
        /// application root.
        /// </summary>
        private string appuserFolder = "";
        /// <summary>
        /// Folder for CSV exports, with the SOAP XML messages folder beneath it. doExport and
        /// doSOAPXML create it when missing.
        /// </summary>
        private string exportFolder = "";
        /// <summary>
        /// Default folder for .sess files. doSaveAs and doOpenSession create it when missing.
        /// </summary>
        private string sessionFolder = "";

        /// <summary>
        /// Read only by OutputLog, which checks that it is alive, and OutputLogMessage, which
        /// aborts it after writing.
        /// </summary>
        private System.Threading.Thread logThread = null; //for service client thread

        /// <summary>
        /// Holds the session file name and is handed ig_current_wsdl just before each save. A null
        /// FileName routes a plain save to Save As.
        /// </summary>
        private wsdlIT.Sessions.SessionsManager ThisSession = null;

        /// <summary>
        /// Owns the two context menus created in InitializeComponent and is disposed by the form's
        /// Dispose override.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Controls below are created, wired to their handlers and laid out by InitializeComponent,
        /// so a renamed field must also be renamed there.
        /// </summary>
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openWSDLToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem namespaceSchemasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem knownTypesToolStripMenuItem;
        private BackgroundWorker backgroundWorker1;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem exportToolStripMenuItem1;
        private RichTextBox logTextBox;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStrip toolStrip1;
        private PropertyGrid propertyGrid1;
        private TreeView WSDLtreeView;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private TabControl outputTabControl;
        private TabPage loggingTab;
        private TabPage xMLTab;
        private WebBrowser MessagesWebBrowser;
        private ToolStripMenuItem exportColumnsToolStripMenuItem;
        private ToolStripMenuItem saveSessionToolStripMenuItem;
        private ToolStripMenuItem openSessionToolStripMenuItem;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripButton toolStripButtonOpenSession;
        private ToolStripButton toolStripButtonSaveSession;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripButtonAddParam;
        private ToolStripButton toolStripButtonDeleteParam;
        private ToolStripButton toolStripButtonRemoveOccurences;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolStripButtonExport;
        private ToolStripButton toolStripButtonExportSettings;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolStripButtonNamespcaeToSchema;
        private ToolStripButton toolStripButtonManageKnown;
        private ToolStripButton toolStripButtonSaveAs;
        private ToolStripMenuItem saveAsToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton toolStripButtonNewSession;
        private ToolStripButton toolStripButtonSendMessage;
        private ToolStripButton toolStripButtonGenerateXML;
        private ToolStripMenuItem generateSOAPXMLToolStripMenuItem;
        private ToolStripMenuItem sendSoapMessageToolStripMenuItem;
        private TabPage xMLResponseTab;
        private WebBrowser webBrowserSoapResponse;

        /// <summary>
        /// Application states used to enable the tool bar and menu items
        /// </summary>
        private enum appStates
        {
            /// <summary>
            /// start disables everything but New Session and is used by the constructor before any
            /// WSDL is loaded. The other values pick an enable pattern in setToolBarIcons, and
            /// values that have no case there fall to its default branch.
            /// </summary>
            start,
            canSave,
            canSaveAs,
            newlyOpened,
            dfault,
            wrapperWithSubsNoMaxSelected,
            wrapperWithSubsMaxSelected,
            wrapperWithNoSubsSelected,
            operationSelected,
            messageRequestWithSoapSelected,
            messageRequestWithNoSoapSelected,
            messageResponseSelected,
            serviceSelected,
            paramterCanMoreInstances,
            paramterCanNotMoreInstances
        }

        /// <summary>
        /// Win32 GetShortPathName. It writes the short form of path into the StringBuilder, whose
        /// capacity is passed as shortPathLength, and returns the length written, the required size
        /// when the buffer is too small, or zero on failure.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetShortPathName", CharSet = CharSet.Auto)]
        public static extern int GetShortPathName([MarshalAs(UnmanagedType.LPTStr)] string path, [MarshalAs(UnmanagedType.LPTStr)] StringBuilder shortPath, int shortPathLength);

        /// <summary>
        /// This contructor is in charge of populating the main window, and adding the
        /// UI control elements it manages.  See the InitializeComponent method that
        /// is defined in other partial classes.
        /// </summary>
        public WSDLInspector()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();

            // Starts the log empty, whatever text the designer gave the box.
            logTextBox.Clear();

            // Session holder created once and reused for every later save made from this window.
            ThisSession = new Sessions.SessionsManager();

            //TreeView Icons
            WSDLtreeView.ImageList = new ImageList();
            // Images are added in this order so that their indexes, 0 to 6, match the ImageIndex
            // values assigned by setNodeImage. Inserting or reordering an image here shifts every
            // node icon.
            WSDLtreeView.ImageList.Images.Add("Web Service Image", wsdlIT.Properties.Resources.web_service);
            WSDLtreeView.ImageList.Images.Add("Operation Image", wsdlIT.Properties.Resources.operation);
            WSDLtreeView.ImageList.Images.Add("Request Image", wsdlIT.Properties.Resources.message_request);
            WSDLtreeView.ImageList.Images.Add("Response Image", wsdlIT.Properties.Resources.message_response);
            WSDLtreeView.ImageList.Images.Add("Parameter Image", wsdlIT.Properties.Resources.parameter);
            WSDLtreeView.ImageList.Images.Add("Parameter Wrapper Image", wsdlIT.Properties.Resources.parameter_wrapper);
            WSDLtreeView.ImageList.Images.Add("Parameter Extern or Choice", wsdlIT.Properties.Resources.parameter_ext_choice);

            //Environment Appdata roaming folder
            appdataFolder = Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            // Personal is the Documents folder. With root folder resource R and export resource E,
            // exports go to Documents\R\E and sessions to Documents\R plus the session folder
            // resource.
            appuserFolder = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            exportFolder = appuserFolder + "\\" + wsdlIT.GLOBILIZATION.Resource1.APPLICATION_SESSION_ROOT_FOLDER + "\\" + wsdlIT.GLOBILIZATION.Resource1.EXPORT_FOLDER_NAME; ;
            sessionFolder = appuserFolder + "\\" + wsdlIT.GLOBILIZATION.Resource1.APPLICATION_SESSION_ROOT_FOLDER + "\\" + wsdlIT.GLOBILIZATION.Resource1.SESSION_FOLDER;

            // Creates the application root under roaming data, where the configuration folder for
            // the namespace-to-schema file lives. A failure is only shown in a message box, and
            // construction carries on.
            if (!Directory.Exists(appdataFolder + "\\" + wsdlIT.GLOBILIZATION.Resource1.APPLICATION_SESSION_ROOT_FOLDER))
            {
                try
                {
                    Directory.CreateDirectory(appdataFolder + "\\" + wsdlIT.GLOBILIZATION.Resource1.APPLICATION_SESSION_ROOT_FOLDER);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            // Creates the root under Documents. Its export and session subfolders are made later,
            // the first time each is needed.
            if (!Directory.Exists(appuserFolder + "\\" + wsdlIT.GLOBILIZATION.Resource1.APPLICATION_SESSION_ROOT_FOLDER))
            {
                try
                {
                    Directory.CreateDirectory(appuserFolder + "\\" + wsdlIT.GLOBILIZATION.Resource1.APPLICATION_SESSION_ROOT_FOLDER);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }

            //Register to show log messages
            wsdlIT.Logging.Logger.Instance.LogMessageSet += new wsdlIT.Logging.Logger.showLogMessage(WSDL_LogMessageSet);

            // Starts with no known choice lists; setupchoicenode fills this as trees are built.
            parammtonodes = new Dictionary<String, List<wsdlIT.subparam>>();
            // Replaces the value set at declaration, so the field holds an empty subparam until a
            // base match sets it.
            ig_current_BaseParam = new subparam();

            // Disables every action that needs a loaded WSDL until startNewSession runs or a tree
            // click sets a new state.
            setToolBarIcons(appStates.start);
        }

        /// <summary>
        /// This method handles action events for the "Open WSDL" File menu option.
        /// </summary>
        private void openWSDLToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // The File menu item and the New Session toolbar button share this path.
            startNewSession();
        }

        /// <summary>
        /// Start new Wsdl IT Session
        /// </summary>
        public void startNewSession()
        {
            //Open a standard open file dialog
            OpenFileDialog dlg = new OpenFileDialog();
            // The first filter entry limits the dialog to .wsdl files, and the second lets the
            // user pick any file.
            dlg.Filter = "WSDL files (*.wsdl)|*.wsdl|All files (*.*)|*.*";
            dlg.Title = "New WsdlIT Session";
            // The dialog blocks until it is closed. On Cancel, FileName is empty and only the
            // warning at the end of this method is shown.
            DialogResult result = dlg.ShowDialog();
            // Forward slashes become backslashes so that the later LastIndexOf("\\") finds the
            // folder part of the path.
            string fileName = dlg.FileName.Replace("/", "\\");

            // All parsing below runs synchronously on the UI thread, and the progress windows are
            // its only feedback while the loops run.
            if (result == DialogResult.OK)
            {
                //Clear File Contents
                logTextBox.Clear();

                //refresh view
                this.Refresh();

                //Open and parse the new wsdl
                System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(fileName);

                // Any exception from reading or parsing is shown in a message box. The finally
                // block closes the reader either way, and the toolbar moves to the default state
                // after success or failure alike.
                try
                {
                    //Deserialize Wsdl from stream or File
                    System.Web.Services.Description.ServiceDescription wsdl = System.Web.Services.Description.ServiceDescription.Read(reader);

                    //Create new wsdl structure
                    ig_current_wsdl = new wsdlIT.WSDL(wsdl, fileName);

                    //Delete any existing Ns to Schema files
                    string ns2schemafile = appdataFolder + "\\" + wsdlIT.GLOBILIZATION.Resource1.APPLICATION_SESSION_ROOT_FOLDER + "\\" + wsdlIT.GLOBILIZATION.Resource1.CONFIG_FOLDER + "\\" + wsdlIT.GLOBILIZATION.Resource1.NSTOSCHEMAFILE;
                    // Deletes the namespace-to-schema mapping file so that schema locations
                    // recorded for a previous WSDL do not carry over into this one.
                    if (System.IO.File.Exists(ns2schemafile))
                    {
                        System.IO.File.Delete(ns2schemafile);
                    }

                    //set for relative paths default
                    int lastFileSlash = ig_current_wsdl.FileLocation.LastIndexOf("\\");
                    // Keeps everything up to and including the last backslash. For C:\svc\a.wsdl,
                    // LastIndexOf gives 6 and the substring of length 7 is C:\svc\. Making this
                    // the current directory lets relative schema locations resolve against the
                    // WSDL's own folder.
                    string filepathonly = ig_current_wsdl.FileLocation.Substring(0, lastFileSlash + 1);
                    Environment.CurrentDirectory = filepathonly;

                    // New - looks for all schemas in Wsdl import them in 
                    if (wsdl.Types.Schemas.Count > 0)
                    {
                        // Only the first schema of the types section is handed to getAllSchemas,
                        // with the WSDL location passed for both path arguments. A WSDL without
                        // inline schemas skips this step.
                        ig_current_wsdl.WsdlSchemas.getAllSchemas(wsdl.Types.Schemas[0], ig_current_wsdl.FileLocation, ig_current_wsdl.FileLocation);
                    }

                    //iterate the operations and parameters in the Wsdl and add
                    //it to the wsdlParsedStructure
                    WSDL_Progress progress = null;
                    // Two progress layouts are used. With several ports, one window counts ports
                    // and is sized by OperationsCnt.Length. With one port, a window sized by that
                    // port's operation count is made inside the loop. For example, three ports
                    // give a single three-step bar, while one port with twelve operations gives a
                    // twelve-step bar.
                    if (ig_current_wsdl.PortsCnt > 1)
                    {
                        //Progress Thread
                        progress = new WSDL_Progress();
                        progress.initprogress(ig_current_wsdl.OperationsCnt.Length);
                        progress.Text = "Parsing Wsdl...";
                        progress.Show();
                        Cursor.Current = Cursors.WaitCursor;
                    }

                    for (int j = 0; j < ig_current_wsdl.PortsCnt; j++)
                    {
                        // Single-port layout: the window is created here so that it can be sized
                        // by this port's own operation count.
                        if (ig_current_wsdl.PortsCnt < 2)
                        {
                            //Progress Thread
                            progress = new WSDL_Progress();
                            progress.initprogress(ig_current_wsdl.OperationsCnt[j]);
                            progress.Text = "Parsing Wsdl...";
                            progress.Show();
                            Cursor.Current = Cursors.WaitCursor;
                        }
                        for (int i = 0; i < ig_current_wsdl.OperationsCnt[j]; i++)
                        {
                            // OperationsIndex is stored on the model before parseOperation and
                            // passed back into it, so the model and the call agree on which
                            // operation is being parsed.
                            ig_current_wsdl.OperationsIndex = i;
                            ig_current_wsdl.parseOperation(wsdl, j, ig_current_wsdl.OperationsIndex);
                            
                            //Ups the progress display by one
                            //Look for new schemas
                            if (ig_current_wsdl.WsdlSchemas.Fullschemaurls.Count > 0 && ig_current_wsdl.PortsCnt < 2)
                            {
                                // Advances per operation only in the single-port layout. The
                                // second argument reports whether any full schema URLs have been
                                // collected so far.
                                progress.updateprog(i, true);
                            }
                            else if (ig_current_wsdl.PortsCnt < 2)
                            {
                                progress.updateprog(i, false);
                            }
                        }

                        // In the multi-port layout the bar advances once per finished port, with
                        // the same schema-URL flag.
                        if (ig_current_wsdl.WsdlSchemas.Fullschemaurls.Count > 0 && ig_current_wsdl.PortsCnt > 1)
                        {
                            progress.updateprog(j, true);
                        }else if (ig_current_wsdl.PortsCnt > 1)
                        {
                            progress.updateprog(j, false);
                        }
                        // Restored after every port. The wait cursor comes back only when a new
                        // progress window is created for the next port.
                        Cursor.Current = Cursors.Default;
                    }

                    //Do we have additional schemas to evaluate
                    if (ig_current_wsdl.WsdlSchemas.Fullschemaurls.Count > 0)
                    {
                        // Second pass, run only after every port's operations are parsed. It looks
                        // up derived types once per collected schema URL, with its own progress
                        // window counting one step per URL.
                        int i = 0;
                        //Progress Thread
                        WSDL_Progress derivedBaseprogress = new WSDL_Progress();
                        derivedBaseprogress.initprogress(ig_current_wsdl.WsdlSchemas.Fullschemaurls.Count);
                        derivedBaseprogress.Text = "Loading Base Paramters...";
                        derivedBaseprogress.Show();
                        Cursor.Current = Cursors.WaitCursor;
                        // Each URL is handed to findderivedtypes on the model, which is what fills
                        // the base and derived lists that findbaseorderivedParam later searches.
                        foreach (string url in ig_current_wsdl.WsdlSchemas.Fullschemaurls)
                        {
                            // Find derived types
                            ig_current_wsdl.findderivedtypes(url);
                            derivedBaseprogress.updateprog(i++, false);
                        }
                        Cursor.Current = Cursors.Default;
                    }

                    // Rebuilds the tree from the freshly parsed model. It is reached only if every
                    // step above completed without throwing.
                    StartSettingTreeView();
                }
                catch(Exception ex)
                {
                    MessageBox.Show(ex.Message.ToString());
                }
                finally
                {
                    reader.Close();
                }
                // Runs after success and failure alike, because the catch does not return.
                setToolBarIcons(appStates.dfault);
            }
            else
            {
                // Reached whenever the dialog result is not OK, including Cancel.
                MessageBox.Show("Must Select a valid WSDL File to be parsed", "Parsing Issue", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
       
        /// <summary>
        /// This fills the tree view from the current wsdl
        /// </summary>
        public void StartSettingTreeView()
        {
            //This allows you to reset and load up new Wsdl afterwards
            WSDLtreeView.Nodes.Clear();
            // Blanks the SOAP request view so that no output from a previous WSDL stays visible.
            MessagesWebBrowser.Navigate("");
            // Brings the log tab to the front for the same reason.
            outputTabControl.SelectTab(loggingTab.Name);

            //add service now
            TreeNode tn = WSDLtreeView.Nodes.Add(ig_current_wsdl.ServiceName, ig_current_wsdl.ServiceName);
            // The root node is keyed and labelled by the service name, which setAppState compares
            // against to recognise the service node.
            setNodeImage(ref tn, nodeType.Webservice);
            foreach (WSDLOperations wo in ig_current_wsdl.Operations)
            {
                // Tags carry the model: operation nodes hold WSDLOperations, which doSendSoapXML
                // reads from a request node's parent to get the SOAP action.
                TreeNode tn1 = tn.Nodes.Add(wo.Name, wo.Name);
                tn1.Tag = wo;
                setNodeImage(ref tn1, nodeType.Operation);
                //Add request & Responses
                TreeNode tn2 = tn1.Nodes.Add(wo.InMessage.MessageName, "Request: " + wo.InMessage.MessageName);
                // The "Request: " and "Response: " prefixes work as a contract. setAppState, the
                // context menu, doExport, doSOAPXML and doSendSoapXML decide what to offer by
                // searching node text for them, while the Tag holds the Message.
                tn2.Tag = wo.InMessage;
                setNodeImage(ref tn2, nodeType.Request);
                // Starts as an unattached placeholder. When the operation has no output message
                // name it stays unattached, so output parameters added under it below do not
                // appear in the tree.
                TreeNode tn3 = new TreeNode();
                // A one-way operation has no response.
                if (wo.OutMessage.MessageName != null)
                {
                    tn3 = tn1.Nodes.Add(wo.OutMessage.MessageName, "Response: " + wo.OutMessage.MessageName);
                    tn3.Tag = wo.OutMessage;
                    setNodeImage(ref tn3, nodeType.Response);
                }

                //Add Input-parameters
                foreach (wsdlIT.subparam it in wo.InMessage.Params)
                {
                    // Each top-level parameter gets a node and its direct members are always
                    // listed. Only UNKNOWN, ABSTRACT, BASE and WRAPPER members are expanded
                    // further through setuptreenodes.
                    TreeNode tn4 = tn2.Nodes.Add(it.Name, it.Name);
                    tn4.Tag = it;
                    setNodeImage(ref tn4, nodeType.Parameter);
                    if (it.Subsubparams != null)
                    {
                        foreach (subparam st in it.Subsubparams)
                        {
                            formatNodeString(st);
                            TreeNode tn5 = tn4.Nodes.Add(st.Name, st.Name);
                            tn5.Tag = st;
                            setNodeImage(ref tn5, nodeType.Parameter);
                            bool moresubs = true;
                            // Any other Ptype, for example NATIVE or CHOICE, stays a leaf at this
                            // level.
                            if (st.Ptype == paramtype.UNKNOWN || st.Ptype == paramtype.ABSTRACT || st.Ptype == paramtype.BASE || st.Ptype == paramtype.WRAPPER)
                            {
                                setuptreenodes(ref tn5, st, ref moresubs);
                            }
                            else
                            {
                                moresubs = false;
                            }
                        }
                    }
                }

                //Add Output-parameters
                foreach (wsdlIT.subparam ot in wo.OutMessage.Params)
                {
                    // Output parameters are built the same way as the inputs, under the response
                    // node.
                    TreeNode tn4 = tn3.Nodes.Add(ot.Name, ot.Name);
                    tn4.Tag = ot;
                    setNodeImage(ref tn4, nodeType.Parameter);
                    if (ot.Subsubparams != null)
                    {
                        foreach (subparam st in ot.Subsubparams)
                        {
                            TreeNode tn5 = tn4.Nodes.Add(st.Name, st.Name);
                            tn5.Tag = st;
                            setNodeImage(ref tn5, nodeType.Parameter);
                            bool moresubs = true;
                            if (st.Ptype == paramtype.UNKNOWN || st.Ptype == paramtype.ABSTRACT || st.Ptype == paramtype.BASE || st.Ptype == paramtype.WRAPPER)
                            {
                                setuptreenodes(ref tn5, st, ref moresubs);
                            }
                            else
                            {
                                moresubs = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method is our loging callback from the logger
        /// </summary>
        /// <param name="logmessage"></param>
        /// <param name="type"></param>
        public void WSDL_LogMessageSet(string logmessage, wsdlIT.Logging.Logger.LogType type)
        {
            //save my current message for thread it will pick up over time
            currentLogMessage = logmessage;
            // Stores the text and its type in the shared fields before drawing, so
            // OutputLogMessage can read the text later.
            TypeofLog = type;

            // A zero-length selection at position 0 makes the SelectedText assignment below insert
            // text at the top of the box rather than replace any, so the newest message appears
            // first.
            logTextBox.SelectionStart = 0;
            logTextBox.SelectionLength = 0;
            // SelectionColor must be set before SelectedText so that the inserted text takes the
            // colour: green for information, red for errors, blue for warnings and black for any
            // other type.
            switch (TypeofLog)
            {
                case wsdlIT.Logging.Logger.LogType.information:
                    logTextBox.SelectionColor = System.Drawing.Color.Green;
                    break;
                case wsdlIT.Logging.Logger.LogType.error:
                    logTextBox.SelectionColor = System.Drawing.Color.Red;
                    break;
                case wsdlIT.Logging.Logger.LogType.warning:
                    logTextBox.SelectionColor = System.Drawing.Color.Blue;
                    break;
                default:
                    logTextBox.SelectionColor = System.Drawing.Color.Black;
                    break;
            }
            logTextBox.SelectedText = currentLogMessage;
            // Forces an immediate repaint rather than waiting for the next paint message.
            logTextBox.Refresh();
        }

        /// <summary>
        /// handles outputting our log
        /// </summary>
        public void OutputLog()
        {
            // Queues OutputLogMessage onto the log box's thread with BeginInvoke only while
            // logThread is alive, and returns without waiting for it to run.
            if (this.logThread.IsAlive == true)
            {
                //Initiate out thread Log to Screen
                logTextBox.BeginInvoke(new OutputLogMessageCallBack(OutputLogMessage));
            }
        }

        /// <summary>
        /// Our output function and abort our thread
        /// </summary>
        public void OutputLogMessage()
        {
            //short wait
            System.Threading.Thread.Sleep(100);

            // Runs on the UI thread after a 100 ms pause. It appends the stored message in green,
            // whatever its log type was, and then aborts logThread.
            logTextBox.SelectionColor = System.Drawing.Color.Green;
            logTextBox.AppendText(currentLogMessage);
            logTextBox.Refresh();
            this.logThread.Abort();
        }

        /// <summary>
        /// This will handle prompting the user for schema location
        /// </summary>
        /// <param name="ns"></param>
        /// <returns></returns>
        public string promptForSchema(string ns)
        {
            // Returns an empty string when the namespace is empty, when the user cancels the
            // warning, or when the file dialog is cancelled. Otherwise it returns the chosen .xsd
            // path with backslashes.
            string schemaLocationURI = "";
                if (ns.Length > 0)
                {
                    DialogResult wedropit = MessageBox.Show("Unable to locate the schema associated with the namespace " + ns + " please browse for the schema manually", "Schema Location Issue", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                    if (wedropit == DialogResult.OK)
                    {
                        // The filter is set on the shared openFileDialog1 and stays set for any
                        // later use of that dialog.
                        openFileDialog1.Filter = "XML Schema (*.xsd)|*.xsd|All files (*.*)|*.*";
                        DialogResult result = openFileDialog1.ShowDialog();
                        if (result == DialogResult.OK)
                        {
                            schemaLocationURI = openFileDialog1.FileName.Replace("/", "\\");
                        }
                    }
                }

            return schemaLocationURI;
        }

        /// <summary>
        /// Setup Namespace Schema Location
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void namespaceSchemasToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Static helper on Schemas; the namespace-to-schema toolbar button calls the same
            // method.
            wsdlIT.Schemas.doManageKnownSchemaLocattions();
        }

        /// <summary>
        /// This function is designed to allow for dynamic setup of Treenodes for
        /// complex types.  Only works for base types not derived ones
        /// </summary>
        /// <param name="sparamnodes"></param>
        /// <param name="spar"></param>
        /// <param name="moresubs"></param>
        private void setuptreenodes(ref TreeNode sparamnodes, subparam spar, ref bool moresubs)
        {
            // Clears the caller's flag first. The caller recurses again only if a branch below
            // sets it back to true.
            moresubs = false;
            // A complex type whose schema could not be parsed has no members to add.
            if (spar.Subsubparams == null) return;

            //Loop through each member of referenced custom complex type
            foreach (subparam its in spar.Subsubparams)
            {
                // Plain members get a node of their own. CHOICE and WRAPPER members go to their
                // dedicated builders below, and ABSTRACT members match none of the branches and
                // get no node.
                if (its.Ptype != paramtype.CHOICE && its.Ptype != paramtype.ABSTRACT && its.Ptype != paramtype.WRAPPER)
                {
                    //Create TreeNode as Child of the Parent
                    TreeNode tnss = new TreeNode();
                    // A member with no name or no type gets no node. tnss then stays an unattached
                    // TreeNode, and any children added to it below do not show.
                    if (its.Name != null && its.Type != null)
                    {
                        formatNodeString(its);
                        tnss = sparamnodes.Nodes.Add(its.Name, its.Name);
                        tnss.Tag = its;
                        setNodeImage(ref tnss, nodeType.Parameter);
                        subparam baseParams;
                        // May replace tnss.Tag with an extBaseParam when the member's type and
                        // namespace match a known base or derived type. A non-null Name on the
                        // returned entry marks such a match, and the node then gets the choice
                        // icon; the grid handler rebuilds its children when another type is
                        // picked.
                        findbaseorderivedParam(tnss, out baseParams);
                        if (baseParams.Name != null)
                        {
                            setNodeImage(ref tnss, nodeType.ParamaterChoice);
                        }
                    }

                    // Decides whether to descend into this member. For example, a BASE member with
                    // Subsubparams whose type Known_Types does not know sets the flag and is
                    // expanded, while the same member with a known type becomes NATIVE and stays a
                    // leaf.
                    switch (its.Ptype)
                    {
                        case paramtype.UNKNOWN:
                        case paramtype.BASE:
                        case paramtype.CHOICEELEMENTCOMPLEX:
                            if (its.Subsubparams != null && !Known_Types.isKnownType(its.Type))
                            {
                                moresubs = true;
                            }
                            else if (its.Ptype == paramtype.UNKNOWN || its.Ptype == paramtype.BASE && Known_Types.isKnownType(its.Type) == true)
                            {
                                // Because && binds tighter than ||, an UNKNOWN member that reaches
                                // this line always becomes NATIVE, while a BASE member does so
                                // only when its type is known.
                                its.Ptype = paramtype.NATIVE;
                                moresubs = false;
                            }
                            else if (its.Ptype == paramtype.CHOICEELEMENTCOMPLEX)
                            {
                                // A complex choice option whose type turns out to be known becomes
                                // CHOICEELEMENTNATIVE and is not expanded. An unknown one keeps
                                // its Ptype and leaves the flag as it was.
                                if (Known_Types.isKnownType(its.Type))
                                {
                                    its.Ptype = paramtype.CHOICEELEMENTNATIVE;
                                    moresubs = false;
                                }
                            }
                            break;
                        default:
                            // Simple-type collapse. When Known_Types.ignoreSimpleTypeId() is on
                            // and the parent has exactly one member, the parent adopts that
                            // member's type, becomes NATIVE, loses all its child nodes including
                            // the one just added, and shows only its name. With two or more
                            // members nothing changes.
                            if (its.Ptype == paramtype.SIMPLE)
                            {
                                //See if I should ignore simple Type Id on export
                                if (Known_Types.ignoreSimpleTypeId() && spar.Subsubparams.Count == 1)
                                {
                                    //Simple Type swap for better exports
                                    spar.Type = its.Type;
                                    spar.Ptype = paramtype.NATIVE;
                                    formatNodeString(spar);
                                    sparamnodes.Nodes.Clear();
                                    sparamnodes.Text = spar.Name;
                                    sparamnodes.Tag = spar;
                                    moresubs = false;
                                }

                            }else if(its.Ptype == paramtype.CHOICEELEMENTSIMPLE)
                            {
                                        //See if I should ignore simple Type Id on export
                                        if (Known_Types.ignoreSimpleTypeId() && spar.Subsubparams.Count == 1)
                                        {
                                            //Simple Type swap for better exports
                                            spar.Type = its.Type;
                                            // Same collapse for a simple choice option, except
                                            // that the parent becomes CHOICEELEMENTNATIVE.
                                            spar.Ptype = paramtype.CHOICEELEMENTNATIVE;
                                            formatNodeString(spar);
                                            sparamnodes.Nodes.Clear();
                                            sparamnodes.Text = spar.Name;
                                            sparamnodes.Tag = spar;
                                            moresubs = false;
                                        }
                            }
                            break;
                    }

                    // The flag is not reset per member. A member whose branch leaves it untouched
                    // acts on the value left by the previous member or by the last recursive call,
                    // and each call clears it on entry.
                    if(moresubs)
                    {
                        setuptreenodes(ref tnss, its, ref moresubs);
                    }
                }
                else if(its.Ptype == paramtype.CHOICE)
                {
                    // The as cast yields null for a member that is marked CHOICE but is not a
                    // choiceParam object, and such a member is skipped.
                    choiceParam cp = its as choiceParam;
                    if (cp != null)
                    {
                        setupchoicenode(ref sparamnodes, ref cp,ref moresubs);
                    }
                }
                else if (its.Ptype == paramtype.WRAPPER)
                {
                    // Likewise, only real wrapperParam objects are built. The wrapper's own node
                    // is created by setupwrappernode directly under sparamnodes.
                    wsdlIT.derivedParams.wrapperParam wp = its as wsdlIT.derivedParams.wrapperParam;
                    if (wp != null)
                    {
                        setupwrappernode(ref sparamnodes, ref wp, ref moresubs);
                    }
                }
            }
        }

        /// <summary>
        /// Builds one node for a choice parameter. The node takes the choice's name and the
        /// choiceParam as its Tag, and only the first option becomes the current choice and is
        /// expanded. Every option's Ptype is remapped to its CHOICEELEMENT form so that
        /// setuptreenodes later treats it as a choice member.
        /// </summary>
        private void setupchoicenode(ref TreeNode sparamnodes, ref choiceParam spar, ref bool moresubs)
        {
            //Create TreeNode as Child of the Parent
            TreeNode tndx = new TreeNode();
            if (spar.ChoicesList.Count > 0)
            {
                int cnt = 0;
                bool choicemoresubs;
                foreach (subparam its in spar.ChoicesList)
                {
                    cnt++;
                    choicemoresubs = false;
                       // cnt counts options from 1. Only option 1 creates the node and becomes
                       // CurrentChoice; the rest are only remapped. Picking another option in the
                       // property grid later rebuilds the children from that option.
                       if (cnt == 1) //for now we only show one and allow users to swap it out as we need a good way to do this with treeview
                       {
                           formatNodeString(its);
                           tndx = sparamnodes.Nodes.Add(spar.Name, spar.Name);
                            setNodeImage(ref tndx, nodeType.ParamaterChoice);
                            switch (its.Ptype)
                            {
                                // UNKNOWN maps to CHOICEELEMENTCOMPLEX, SIMPLE to
                                // CHOICEELEMENTSIMPLE and NATIVE to CHOICEELEMENTNATIVE. Any other
                                // Ptype is left as it is.
                                case paramtype.UNKNOWN:
                                    its.Ptype = paramtype.CHOICEELEMENTCOMPLEX;
                                    break;
                                case paramtype.SIMPLE:
                                    its.Ptype = paramtype.CHOICEELEMENTSIMPLE;
                                    break;
                                case paramtype.NATIVE:
                                    its.Ptype = paramtype.CHOICEELEMENTNATIVE;
                                    break;
                            }
                        //Add selected to Choice Object
                        if(its != null)
                        {
                            spar.CurrentChoice = its;
                            spar.CurrentType = its.Type;
                            // The selection string joins name, type and namespace with "::". For
                            // example, an option card of type CardType in namespace urn:pay gives
                            // card::CardType::urn:pay.
                            spar.CurrentChoiceStr = its.Name + "::" + its.Type + "::" + its.Nspace;
                        }
                        
                        tndx.Tag = spar;

                        // Expansion uses the option's members, and the children are hung under the
                        // choice node itself.
                        if (its.Subsubparams != null && its.Subsubparams.Count > 0)
                        {
                            choicemoresubs = true;
                            setuptreenodes(ref tndx, its, ref choicemoresubs);
                        }
                        
                    }else
                    {
                        switch (its.Ptype)
                        {
                            case paramtype.UNKNOWN:
                                its.Ptype = paramtype.CHOICEELEMENTCOMPLEX;
                                break;
                            case paramtype.SIMPLE:
                                its.Ptype = paramtype.CHOICEELEMENTSIMPLE;
                                break;
                            case paramtype.NATIVE:
                                its.Ptype = paramtype.CHOICEELEMENTNATIVE;
                                break;
                        }
                    }
                }

                //Add us to the Key List
                if (!parammtonodes.ContainsKey(spar.Name))
                {
                    // Registers the full option list under the choice's name. An existing entry
                    // for that name is removed and replaced, so lists built later overwrite
                    // earlier ones.
                    parammtonodes.Add(spar.Name, spar.ChoicesList);
                }
                else
                {
                    //here we clear out the list we got from the wrapper;
                    if (parammtonodes.Remove(spar.Name))
                    {
                        //now add with updated 
                        parammtonodes.Add(spar.Name, spar.ChoicesList);
                    }
                }
            }else
            {
                // A choice with no options still gets a node with the choice icon and the
                // choiceParam as its Tag, but no current choice is set and the map is left
                // untouched.
                formatNodeString(spar);
                tndx = sparamnodes.Nodes.Add(spar.Name, spar.Name);
                setNodeImage(ref tndx, nodeType.ParamaterChoice);
                tndx.Tag = spar;
            }
        }

        /// <summary>
        /// Adds the wrapper node under sparamnodes and one child per entry of
        /// IndexToSubparamInstance, numbering each child's Occurance 0, 1, 2 in enumeration order.
        /// doRemoveOccurance later passes that number to removeOccurance. A wrapper with a null or
        /// empty dictionary gets a childless node.
        /// </summary>
        private void setupwrappernode(ref TreeNode sparamnodes, ref wsdlIT.derivedParams.wrapperParam spar, ref bool moresubs)
        {
            //Create TreeNode as Child of the Parent
            formatNodeString(spar);
            TreeNode tndx = sparamnodes.Nodes.Add(spar.Name, spar.Name);
            tndx.Tag = spar;
            setNodeImage(ref tndx, nodeType.ParameterWrapper);
            bool choicemoresubs = false;
            int cnt = 0;
            if (spar.IndexToSubparamInstance != null && spar.IndexToSubparamInstance.Count > 0)
            {
                foreach (KeyValuePair<int, subparam> subparam in spar.IndexToSubparamInstance)
                {
                    TreeNode tndxsubnode = tndx.Nodes.Add(subparam.Value.Name, subparam.Value.Name);
                    setNodeImage(ref tndxsubnode, nodeType.Parameter);
                    //capture order here as well
                    subparam.Value.Occurance = cnt;
                    tndxsubnode.Tag = subparam.Value;
                    // Count is read directly, so each instance must carry a non-null Subsubparams
                    // list. Instances that have members are expanded like any complex type.
                    if (subparam.Value.Subsubparams.Count > 0)
                    {
                        choicemoresubs = true;
                        setuptreenodes(ref tndxsubnode, subparam.Value, ref choicemoresubs);
                    }
                    cnt++;
                }
            }
        }

        /// <summary>
        /// This method will update the subparams of the wrapper node but will do so 
        /// with the list of IDS to modify
        /// </summary>
        /// <param name="ssparamnodes"></param>
        /// <param name="spar"></param>
        /// <param name="moresubs"></param>
        /// <param name="paramkeys"></param>
        private void updatewrappernode(ref TreeNode ssparamnodes, ref wsdlIT.derivedParams.wrapperParam spar, ref bool moresubs, List<int> paramkeys)
        {
            bool choicemoresubs = false;
            // The existing child count picks the mode. Zero means the wrapper node is empty, for
            // example after Clear Occurences, so every instance is rebuilt with Occurance numbered
            // from 0. Otherwise only the ids in paramkeys, those just created by checkOccurences,
            // get new nodes appended after the existing ones.
            int index = ssparamnodes.GetNodeCount(false);
            if (spar.IndexToSubparamInstance != null && spar.IndexToSubparamInstance.Count > 0)
            {
                subparam p;
                    if (index == 0)
                    {
                        //do everything as you would when first opening
                        foreach (KeyValuePair<int, subparam> subparam in spar.IndexToSubparamInstance)
                        {
                            TreeNode tndxsubnode = ssparamnodes.Nodes.Add(subparam.Value.Name, subparam.Value.Name);
                            setNodeImage(ref tndxsubnode, nodeType.Parameter);
                            //capture order here as well
                            subparam.Value.Occurance = index;
                            tndxsubnode.Tag = subparam.Value;
                            if (subparam.Value.Subsubparams.Count > 0)
                            {
                                choicemoresubs = true;
                                setuptreenodes(ref tndxsubnode, subparam.Value, ref choicemoresubs);
                            }
                            index++;
                        }
                    }
                    else if (index > 0)
                    {
                        //Based on the collected indexes only update the nodes with the new subparams
                        //in the wrapperparam using the list of IDS
                        int cnt = spar.IndexToSubparamInstance.Count - index;
                        if (paramkeys != null && paramkeys.Count > 0)
                        {
                            foreach (int pkid in paramkeys)
                            {
                                // Ids missing from the dictionary are skipped; each id that is
                                // found becomes one appended node, tagged with its instance.
                                p = null;
                                if (spar.IndexToSubparamInstance.TryGetValue(pkid, out p))
                                {
                                    TreeNode tndxsubnode = ssparamnodes.Nodes.Add(p.Name, p.Name);
                                    setNodeImage(ref tndxsubnode, nodeType.Parameter);
                                    tndxsubnode.Tag = p;
                                    if (p.Subsubparams.Count > 0)
                                    {
                                        choicemoresubs = true;
                                        setuptreenodes(ref tndxsubnode, p, ref choicemoresubs);
                                    }
                                }
                            }
                        }
                    }
                }
        }

        /// <summary>
        /// Handles the management of known types
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void knownTypesToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Opens the known-types manager. Both this menu item and its toolbar button are set
            // invisible in the designer.
            Parameter.doManageKnownTypes();
        }

        /// <summary>
        /// Event handler for the Treeview when a click happens
        /// </summary>
        private void OnNodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            //retrigger able to redo click of same element
            if (ig_current_Node != null && ig_current_Node.BackColor == Color.LightGray)
            {
                // Clears the highlight of the previously clicked node only if it is still gray, so
                // the same node can be clicked again and highlighted again.
                ig_current_Node.BackColor = Color.White;
            }

            
            //set our selected node
            if (e.Node != null)
            {
                // The click also forces the tree selection to this node, which is what lets the
                // later SelectedNode == ig_current_Node checks pass.
                ig_current_Node = e.Node;
                WSDLtreeView.SelectedNode = e.Node;
                ig_current_Node.BackColor = Color.LightGray;
            }
           
            
            //Now go assign properties and if we did Choices or Derived pop a form
            //first pop the property grid with our current info
            showNodeProperties(e.Node);
            //need current state
            setAppState(e.Node);

            // The context menu is offered only on a right click and only for three kinds of node:
            // a wrapper with a Subparameter, a subparam whose parent is a wrapper, or a request or
            // response Message. Its items are built in contextMenuStrip1_Opening.
            if (WSDLtreeView.SelectedNode != null && ig_current_Node != null && WSDLtreeView.SelectedNode == ig_current_Node)
            {
                if (ig_current_Node.Tag != null)
                {
                    wsdlIT.derivedParams.wrapperParam w = ig_current_Node.Tag as wsdlIT.derivedParams.wrapperParam;
                    subparam s = ig_current_Node.Tag as subparam;
                    wsdlIT.derivedParams.wrapperParam pw = null;
                    Message m = ig_current_Node.Tag as Message;
                    if (ig_current_Node.Parent != null)
                    {
                        pw = ig_current_Node.Parent.Tag as wsdlIT.derivedParams.wrapperParam;
                    }

                    if ((w != null && w.Subparameter != null) ||
                        (s != null && pw != null) || (m != null))
                    {
                        if (e.Button == MouseButtons.Right)
                        {
                            // Shown at the mouse position; the strip's Opening event fills its
                            // items before it appears.
                            contextMenuStrip1.Show(Cursor.Position);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// On a basic left DoubleClick of the Node
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A double-click on any node tries to generate SOAP XML into the messages folder under
            // exportFolder, but doSOAPXML does nothing unless the selected node is a request.
            string FullDirPath = this.exportFolder + "\\" + wsdlIT.GLOBILIZATION.Resource1.XML_MESSAGES;

            doSOAPXML(FullDirPath);
        }

        /// <summary>
        /// On Right Click in Log Window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLogWindowMouseClick(object sender, MouseEventArgs e)
        {
            // this provides a right click menu on the logtext area so we can call
            // our context menus and or clears etc and so on. and so forth

            if (e.Button == MouseButtons.Right)
            {
                // Shown at the cursor; the menu's single Clear item is built in
                // contextMenuStrip2_Opening.
                contextMenuStrip2.Show(Cursor.Position);
            }
        }

        /// <summary>
        /// show Node Properties to be displayed
        /// </summary>
        /// <param name="Node"></param>
        private void showNodeProperties(TreeNode Node)
        {
            // Cleared first, so a node without a subparam tag, such as the service, operation or
            // message nodes, leaves the grid empty.
            propertyGrid1.SelectedObject = null;
            if (Node.Tag != null)
            {
                //we show only basic params and derived params
                //change diff in pgrid will update our property
                subparam sp = Node.Tag as subparam;
                if (sp != null)
                {
                    // A NATIVE parameter with exactly one member shows that member instead, so
                    // grid edits land on the member object. With zero or several members the
                    // parameter itself is shown.
                    if (sp.Ptype == paramtype.NATIVE && sp.Subsubparams != null && sp.Subsubparams.Count == 1)
                    {
                        subparam s = sp.Subsubparams[0];
                        propertyGrid1.SelectedObject = s;
                    }
                    else
                    {
                        propertyGrid1.SelectedObject = sp;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the top Application buttons up based on the current state
        /// </summary>
        private void setAppState(TreeNode selNode)
        {
            // Chooses the toolbar state from the current node's Tag. Message is tested first, then
            // wrapperParam before subparam, because a wrapper is also a subparam and would
            // otherwise take the plain-parameter path. Any exception is shown in a message box.
            try
            {
                if (WSDLtreeView.SelectedNode != null && ig_current_Node != null && WSDLtreeView.SelectedNode == ig_current_Node)
                {
                    if (ig_current_Node.Tag != null)
                    {
                        Message m = ig_current_Node.Tag as Message; //request and responses
                        wsdlIT.derivedParams.wrapperParam w = ig_current_Node.Tag as wsdlIT.derivedParams.wrapperParam;
                        subparam s = ig_current_Node.Tag as subparam;

                        if (m != null)
                        {
                            // Request and response nodes are told apart only by the text prefix
                            // set in StartSettingTreeView.
                            if (ig_current_Node.Text.Contains("Request:"))
                            {
                                // A request whose saved SOAP file still exists is shown in the
                                // request browser and enables Send. If the path is null or the
                                // file is gone, only Generate and Export are offered.
                                if (m.XMLSoapFile != null && System.IO.File.Exists(m.XMLSoapFile))
                                {
                                    //Show SOAP Message
                                        string shortpath = RawFuncs.GetShortPath(m.XMLSoapFile);
                                        MessagesWebBrowser.Navigate(shortpath);
                                    setToolBarIcons(appStates.messageRequestWithSoapSelected);
                                }
                                else
                                {
                                    setToolBarIcons(appStates.messageRequestWithNoSoapSelected);
                                }
                            }
                            else if (ig_current_Node.Text.Contains("Response:"))
                            {
                                //up export only
                                setToolBarIcons(appStates.messageResponseSelected);
                            }
                        }
                        else if (w != null && w.Subparameter != null)
                        {
                            //This is where we handle the wrapper options
                            Occurence o = new Occurence();
                            // Wrapper nodes adjust just two buttons here instead of calling
                            // setToolBarIcons. Add follows checkMaxOccurences and Remove All
                            // follows checkMinOccurences, and every other control keeps the state
                            // left by the previous selection.
                            if (o.checkMaxOccurences(w.Subparameter, w.Ocurrences))
                            {
                                toolStripButtonAddParam.Enabled = true;
                            }
                            else
                            {
                                toolStripButtonAddParam.Enabled = false;
                            }

                            if (o.checkMinOccurences(w.Subparameter, w.Ocurrences))
                            {
                                toolStripButtonRemoveOccurences.Enabled = true;
                            }
                            else
                            {
                                toolStripButtonRemoveOccurences.Enabled = false;
                            }
                        }else if(s != null && ig_current_Node.Parent != null)
                        {
                            //handle remove state
                            Occurence o = new Occurence();
                            // A parameter under a wrapper enables Delete through
                            // paramterCanNotMoreInstances when checkMinOccurences allows removal;
                            // when it does not, the toolbar is left unchanged. A parameter whose
                            // parent is not a wrapper gets the default state.
                            wsdlIT.derivedParams.wrapperParam pw = ig_current_Node.Parent.Tag as wsdlIT.derivedParams.wrapperParam;
                            if (pw != null)
                            {
                                bool canDelete = o.checkMinOccurences(pw.Subparameter, pw.Ocurrences);
                                if(canDelete)
                                {
                                    setToolBarIcons(appStates.paramterCanNotMoreInstances);
                                }
                            }else
                            {
                                setToolBarIcons(appStates.dfault);
                            }
                        }
                        else 
                        {
                            // Any other tag type, for example the WSDLOperations on an operation
                            // node, gets the default state.
                            setToolBarIcons(appStates.dfault);
                            return;
                        }
                    }
                    else
                    {
                        setToolBarIcons(appStates.dfault);
                    }
                }
                else if (ig_current_Node.Name == ig_current_wsdl.ServiceName)
                {
                    // Reached only when the clicked node is not the tree's selection. It compares
                    // the node's name with the service name that keys the root node.
                    setToolBarIcons(appStates.serviceSelected);
                }else
                {
                    setToolBarIcons(appStates.dfault);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// finds base or derived Param for processing
        /// </summary>
        /// <param name="sel_Node"></param>
        /// <param name="baseparam"></param>
        private void findbaseorderivedParam(TreeNode sel_Node, out subparam baseparam)
        {
            //Parse Formated Node String into Name Type NS
            breakUpNodeString(sel_Node.Text);
            // Two-stage search over ig_current_wsdl.BaseParams: first for a BASE entry with the
            // same Type and Nspace as the node's subparam, then for any entry whose DerivedList
            // holds a matching type. On a match the node's Tag is replaced by an extBaseParam that
            // wraps the base, its current selection is set to the matched entry, and baseparam
            // returns the base.
            bool isfound = false;
            // Returned when nothing matches; callers test its Name for null to tell.
            baseparam = new subparam();

            if (sel_Node.Tag != null)
            {
                // Hard cast, so the Tag must be a subparam or this throws. setuptreenodes sets it
                // to the member just before calling.
                subparam sp = (subparam)sel_Node.Tag;


                //Find Base types matching our selection
                foreach (subparam bp in ig_current_wsdl.BaseParams)
                {
                    if (bp.Ptype == paramtype.BASE && sp.Type == bp.Type && sp.Nspace == bp.Nspace)
                    {
                        extBaseParam exbp = new extBaseParam();
                        exbp.setBaseExtParam(bp);
                        exbp.DeriveParamsList = bp.DerivedList;

                        exbp.CurrentSelection = bp;
                        exbp.CurrentType = bp.Type;
                        // The current selection starts at the base itself, formatted as
                        // name::type::namespace. FillFormatedOptionsListStr is called only after
                        // DeriveParamsList and the selection have been assigned.
                        exbp.CurrentSelectionStr = bp.Name + "::" + bp.Type + "::" + bp.Nspace;
                        exbp.FillFormatedOptionsListStr();

                        sel_Node.Tag = exbp;
                        baseparam = bp;
                        isfound = true;
                        // Only a direct base match updates ig_current_BaseParam.
                        ig_current_BaseParam = bp;
                        break;
                    }
                }

                //if not found Check Derived based on given selection
                if (isfound == false)
                {
                    foreach (subparam dbp in ig_current_wsdl.BaseParams)
                    {
                        // Derived search: the first derived entry in any base's list that has the
                        // node's Type and Nspace wins, and the inner break together with the
                        // isfound check stops both loops there.
                        if (dbp.DerivedList != null && dbp.DerivedList.Count > 0)
                        {
                            foreach (subparam ds in dbp.DerivedList)
                            {
                                if (sp.Type == ds.Type && sp.Nspace == ds.Nspace)
                                {
                                    extBaseParam exbp = new extBaseParam();
                                    exbp.setBaseExtParam(dbp);
                                    exbp.DeriveParamsList = dbp.DerivedList;

                                    exbp.CurrentSelection = ds;
                                    exbp.CurrentType = ds.Type;
                                    exbp.CurrentSelectionStr = ds.Name + "::" + ds.Type + "::" + ds.Nspace;
                                    exbp.FillFormatedOptionsListStr();
                                    sel_Node.Tag = exbp;
                                    baseparam = dbp;
                                    isfound = true;
                                    break;
                                }
                            }
                            if (isfound == true)
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles formating to our node string
        /// </summary>
        /// <param name="spar"></param>
        /// <returns></returns>
        private string formatNodeString(subparam spar)
        {
            // Builds a "name: Type=type ns=namespace" label, with placeholders for a null name or
            // type and no ns part for a null namespace. For example, name id, type int and
            // namespace urn:x give "id:  Type=int ns=urn:x", with two spaces after the colon
            // because both pieces add one.
            string stringNode = "";
            if (spar.Name != null)
            {
                stringNode = spar.Name + ": ";
            }
            else
            {
                stringNode = "Name Uknown: ";
            }

            if (spar.Type != null)
            {
                stringNode = stringNode + " Type=" + spar.Type;

            }
            else
            {
                stringNode += " Type=Unkown";
            }

            if (spar.Nspace != null)
            {
                stringNode = stringNode + " ns=" + spar.Nspace;
            }

            return stringNode;
        }

        /// <summary>
        /// This function is used by several functions to break up 
        /// the node string into its component parts
        /// </summary>
        /// <param name="formatted"></param>
        /// <returns></returns>
        private string[] breakUpNodeString(string formatted)
        {
            // Inverse of formatNodeString, returning name, type and namespace in slots 0 to 2. A
            // slot stays null when its marker is missing or when the name would be empty.
            string[] stepup = new string[3];
            //get Name
            int nm = formatted.IndexOf(":");
            string fname;
            if (nm > 0)
            {
                fname = formatted.Substring(0, nm);
                stepup[0] = fname;
            }
            int typ = formatted.IndexOf("Type=");
            int nsp = formatted.IndexOf("ns=");

            if (typ > 0 && nsp > 0)
            {
                // The type runs from just after "Type=" up to the space before "ns=". For "id:
                // Type=int ns=urn:x", typ is 5 and nsp is 14, so the substring starts at 10 with
                // length 14 - 11 = 3, giving int, and the namespace is everything from 17, urn:x.
                string ftype = formatted.Substring(typ + 5, nsp - (typ + 6)); //6 because of emdedded white space
                stepup[1] = ftype;
                string fnsp = formatted.Substring(nsp + 3);
                stepup[2] = fnsp;
            }
            else if (typ > 0)
            {
                // Without an ns part, the type is the rest of the string.
                string ftype = formatted.Substring(typ + 5);
                stepup[1] = ftype;
            }

            return stepup;
        }
        #region UI Control Event Handling

        /// <summary>
        /// Label click handler
        /// </summary>
        private void label2_Click(object sender, System.EventArgs e)
        {

        }
        
        /// <summary>
        /// Combo box selection handler
        /// </summary>
        private void sheetNameComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Event handler for the Help menu
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Event handler for Property Change
        /// </summary>
        private void PropertyGrid1_PropertyValueChanged(object sender, PropertyValueChangedEventArgs e)
        {
            // Only choiceParam and extBaseParam edits change the tree's shape. The changed label
            // and value go to the object's updateProprtyViaGrid, and then the children of
            // ig_current_Node are cleared and rebuilt from the new CurrentChoice or
            // CurrentSelection. Edits to other objects are applied by the grid alone.
            PropertyGrid pg = sender as PropertyGrid;
            if (pg != null)
            {
                wsdlIT.choiceParam cp = pg.SelectedObject as wsdlIT.choiceParam;
                wsdlIT.extBaseParam ep = pg.SelectedObject as wsdlIT.extBaseParam;

                if (cp != null)
                {
                    cp.updateProprtyViaGrid(e.ChangedItem.Label, e.ChangedItem.Value);
                    //Rebuild the sub nodes of the newly selected choice
                    ig_current_Node.Nodes.Clear();
                    // ig_current_Node is taken to be the node whose object is in the grid;
                    // OnNodeMouseClick and doRemoveOccurance fill the grid from that node.
                    bool choicemoresubs = false;
                    if (cp.CurrentChoice != null && cp.CurrentChoice.Subsubparams != null && cp.CurrentChoice.Subsubparams.Count > 0)
                    {
                        choicemoresubs = true;
                    }

                    if (cp.CurrentChoice != null)
                    {
                        setuptreenodes(ref ig_current_Node, cp.CurrentChoice, ref choicemoresubs);
                    }
                }
                else if (ep != null)
                {
                    // Same rebuild for a base or derived switch. The grid change is applied first,
                    // so CurrentSelection already holds the newly picked type.
                    ep.updateProprtyViaGrid(e.ChangedItem.Label, e.ChangedItem.Value);
                    ig_current_Node.Nodes.Clear();
                    bool derivedmoresubs = false;
                    if (ep.CurrentSelection != null && ep.CurrentSelection.Subsubparams != null && ep.CurrentSelection.Subsubparams.Count > 0)
                    {
                        derivedmoresubs = true;
                    }

                    if(ep.CurrentSelection != null)
                    {
                        setuptreenodes(ref ig_current_Node, ep.CurrentSelection, ref derivedmoresubs);
                    }
                }
            }
            
        }

        #endregion

        /// <summary>
        /// Handler for the Export menu item
        /// </summary>
        private void exportToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The menu, the context menu and the toolbar Export all share doExport.
            doExport();
        }

        /// <summary>
        /// A new context menu is about to display. Based on the
        /// current tree state show only valid options
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Items are rebuilt on every opening so that they match the current node.
                contextMenuStrip1.Items.Clear();
                if (WSDLtreeView.SelectedNode != null && ig_current_Node != null && WSDLtreeView.SelectedNode == ig_current_Node)
                {
                    if (ig_current_Node.Tag != null)
                    {
                        Message m = ig_current_Node.Tag as Message; //request and responses
                        wsdlIT.derivedParams.wrapperParam w = ig_current_Node.Tag as wsdlIT.derivedParams.wrapperParam; //supports wrapping the wrapperParam Type
                        subparam s = ig_current_Node.Tag as subparam; //Basic Param Type for remove occurence

                        if (m != null)
                        {
                            // Messages always get Export. Generate is added only for request text,
                            // and Send only when the message has a saved SOAP file that still
                            // exists.
                            contextMenuStrip1.Items.Add("Export to CSV", wsdlIT.Properties.Resources.export, Export_OnClick);

                            if (ig_current_Node.Text.Contains("Request:"))
                            {
                                contextMenuStrip1.Items.Add("Generate XML SOAP Message", wsdlIT.Properties.Resources.generate_xml, GenerateXML_OnClick);
                            }
                            //if Soap state exists then lets go again to generate yet another


                            if (m.XMLSoapFile != null && File.Exists(m.XMLSoapFile) == true)
                            {
                                contextMenuStrip1.Items.Add("Send SOAP Message", wsdlIT.Properties.Resources.send_soap, SendMessage_OnClick);
                            }

                            if (wsdlIT.Registered.KeyCheck.Licensed == true)
                            {
                                e.Cancel = false;
                            }
                            else
                            {
                                e.Cancel = false;
                            }

                        }
                        else if (w != null && w.Subparameter != null)
                        {
                            //This is where we handle the wrapper options
                            Occurence o = new Occurence();
                            // Wrapper items follow the same checks as the toolbar in setAppState:
                            // Add while below the maximum, Clear when checkMinOccurences allows
                            // removal.
                            if (o.checkMaxOccurences(w.Subparameter, w.Ocurrences))
                            {
                                contextMenuStrip1.Items.Add("Add Occurence", wsdlIT.Properties.Resources.parameter_add, AddOccurence_OnClick);
                            }

                            if (o.checkMinOccurences(w.Subparameter, w.Ocurrences))
                            {
                                contextMenuStrip1.Items.Add("Clear Occurences", wsdlIT.Properties.Resources.parameters_clear, ClearOccurences_OnClick);
                            }
                            
                            e.Cancel = false;

                        }
                        else if ( s != null && ig_current_Node.Parent != null)
                        {
                            
                            // A parameter under a wrapper gets Remove only when its parent's
                            // minimum-occurrence check passes. Cancel is cleared even when no item
                            // was added.
                            Occurence o = new Occurence();
                            wsdlIT.derivedParams.wrapperParam pw = ig_current_Node.Parent.Tag as wsdlIT.derivedParams.wrapperParam;
                            if (pw != null)
                            {
                                bool canDelete = o.checkMinOccurences(pw.Subparameter, pw.Ocurrences);
                                if (canDelete)
                                {
                                    contextMenuStrip1.Items.Add("Remove Occurence", wsdlIT.Properties.Resources.parameter_delete, RemoveOccurence_OnClick);
                                }
                            }
                            e.Cancel = false;
                        }
                        else
                        {
                            // Any other tag leaves e.Cancel as it was.
                            return;
                        }
                    }
                }
            }catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The log context menu is about to display
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contextMenuStrip2_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The log menu holds a single Clear item, rebuilt each time it opens.
            contextMenuStrip2.Items.Clear();
            contextMenuStrip2.Items.Add("Clear", wsdlIT.Properties.Resources.clear_log, ClearLog_OnClick);

            e.Cancel = false;
        }

        /// <summary>
        /// Clear Log Contextmenu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ClearLog_OnClick(Object sender, EventArgs e)
        {
            try
            {
                logTextBox.Clear();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Export Contextmenu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Export_OnClick (Object sender, EventArgs e)
        {
            doExport();
        }

        /// <summary>
        /// AddOcuurence Contextmenu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void AddOccurence_OnClick(Object sender, EventArgs e)
        {
            doAddOccurance();
        }
        /// <summary>
        /// RmoveOcuurence Contextmenu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void RemoveOccurence_OnClick(Object sender, EventArgs e)
        {
            doRemoveOccurance();
        }
        /// <summary>
        /// Clear Occurences Contextmenu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ClearOccurences_OnClick(Object sender, EventArgs e)
        {
            doRemoveAllOccurances();
        }
        /// <summary>
        /// Send Message Contextmenu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SendMessage_OnClick(Object sender, EventArgs e)
        {
            doSendSoapXML();
        }

        /// <summary>
        /// Generate XML Contextmenu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GenerateXML_OnClick(Object sender, EventArgs e)
        {
            // Same target folder as the toolbar, menu and double-click paths: the XML messages
            // folder under exportFolder.
            string FullDirPath = this.exportFolder + "\\" + wsdlIT.GLOBILIZATION.Resource1.XML_MESSAGES;

            doSOAPXML(FullDirPath);
        }

        /// <summary>
        /// This method handles pulling up which columns are to
        /// be included in export and their order and longnames
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void exportColumnsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shared with the toolbar's export-settings button.
            wsdlIT.Exports.ExportDataRow.doManageExportColumns();
        }

        /// <summary>
        /// Saving Out Wsdl IT Session
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveSessionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            doSaveSession();     
        }

        /// <summary>
        /// Perform Actual Save
        /// </summary>
        private void doSaveSession()
        {
            // A session that was never saved has no file name yet, so Save falls back to Save As.
            // After that, each save rewrites the same file with the current model.
            if (ThisSession.FileName == null)
            {
                //call save as
                doSaveAs();
            }
            else
            {
                // The model is attached right before saving, so the WSDL loaded at that moment is
                // the one written.
                ThisSession.ThisWsdl = ig_current_wsdl;
                ThisSession.saveSession();
            }
        }

        /// <summary>
        /// Do the Save As process
        /// </summary>
        private void doSaveAs()
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "WSDLIT Session (*.sess)|*.sess";
            dlg.DefaultExt = "sess";
            dlg.Title = "Wsdl Session Save";

            // Starts the dialog in the session folder and creates the folder first when missing.
            // If creation fails, the error is shown and the dialog opens at its own default
            // location.
            if (Directory.Exists(sessionFolder))
            {
                dlg.InitialDirectory = sessionFolder;
            }
            else
            {
                //Create directory if missing
                try
                {
                    Directory.CreateDirectory(sessionFolder);
                    dlg.InitialDirectory = sessionFolder;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }

            //get filename
            dlg.FileName = ig_current_wsdl.ServiceName;
            // The suggested file name is the service name, and DefaultExt adds .sess. Cancel
            // leaves the session's file name unchanged.
            DialogResult result = dlg.ShowDialog();

            if (result == DialogResult.OK)
            {

                // Stores the chosen file so that later plain saves go straight to it.
                ThisSession.FileName = dlg.FileName;

                ThisSession.ThisWsdl = ig_current_wsdl;
                ThisSession.saveSession();
            }
        }

        /// <summary>
        /// Open Wsdl IT Session
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void openSessionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            doOpenSession();
        }

        /// <summary>
        /// This will open an existing session
        /// </summary>
        private void doOpenSession()
        {
            // Offers to save only when a WSDL is loaded and the tree has nodes. The save runs only
            // if the user picks OK and Registered.KeyCheck.Licensed is true.
            if (ig_current_wsdl != null && WSDLtreeView.Nodes.Count > 0)
            {
                DialogResult wedropit = MessageBox.Show("Do you want to save the currently loaded WSDLIT Session", "WSDLIT Session", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                if (wedropit == DialogResult.OK && wsdlIT.Registered.KeyCheck.Licensed == true)
                {
                    doSaveSession();
                }
            }
            //Open a standard open file dialog
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "WSDLIT Session (*.sess)|*.sess|All files (*.*)|*.*";
            dlg.Title = "Open WSDLIT Session";

            if (Directory.Exists(sessionFolder))
            {
                dlg.InitialDirectory = sessionFolder;
            }
            else
            {
                //Create directory if missing
                try
                {
                    Directory.CreateDirectory(sessionFolder);
                    dlg.InitialDirectory = sessionFolder;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }

            DialogResult result = dlg.ShowDialog();

            String fileName;
            if (result == DialogResult.OK)
            {
                fileName = dlg.FileName;
                // Deserializes with BinaryFormatter, resolving types through
                // Sessions.SessionBinder. The file must hold a WSDL object at its root, not the
                // session manager.
                System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                formatter.Binder = new Sessions.SessionBinder();
                System.IO.Stream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                object sess = null;
                try
                {
                    // A read failure is logged and leaves sess null, so the type test below also
                    // fails and a second error is logged for the same file.
                    sess = formatter.Deserialize(stream);
                }
                catch (Exception ex)
                {
                    wsdlIT.Logging.Logger.Instance.LogError(string.Format("Failed to read the session {0}: {1} '{2}'", fileName, ex.Message, this.GetType().Name));
                }
        
                if (sess is WSDL)
                {
                    // On success the loaded model replaces the current one and the tree is
                    // rebuilt; the toolbar state is not touched here.
                    ig_current_wsdl = sess as WSDL;
                    if (ig_current_wsdl != null)
                    {
                        //we are good
                        StartSettingTreeView();
                    }
                }
                else
                {
                    wsdlIT.Logging.Logger.Instance.LogError(string.Format("Failed to open the existing session {0} '{1}'", fileName, this.GetType().Name));
                }

                // Closed once the result has been used, whichever way deserialization went.
                stream.Close();
            }
        }

        /// <summary>
        /// Common Export function
        /// </summary>
        private void doExport()
        { 
            try
            {
                // Only request and response nodes export. The default file name is the node's key,
                // which StartSettingTreeView set to the message name without the prefix.
                if (this.WSDLtreeView.SelectedNode != null)
                {
                    if (this.WSDLtreeView.SelectedNode.Text.Contains("Request:") ||
                        this.WSDLtreeView.SelectedNode.Text.Contains("Response:"))
                    {
                        SaveFileDialog dlg = new SaveFileDialog();
                        dlg.Filter = "Comma Seperated Variable (*.csv)|*.csv|All files (*.*)|*.*";
                        dlg.DefaultExt = "csv";
                        dlg.Title = "Wsdl Message Export";

                        if (Directory.Exists(exportFolder))
                        {
                            dlg.InitialDirectory = exportFolder;
                        }
                        else
                        {
                            //Create directory if missing
                            try
                            {
                                Directory.CreateDirectory(exportFolder);
                                dlg.InitialDirectory = exportFolder;
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message);
                            }
                        }
                        dlg.FileName = WSDLtreeView.SelectedNode.Name;
                        DialogResult result = dlg.ShowDialog();

                        if (result == DialogResult.OK)
                        {
                            String FileName = dlg.FileName;
                            wsdlIT.Exports.CSVExport exportIt = new wsdlIT.Exports.CSVExport();
                            exportIt.SelectedNode = WSDLtreeView.SelectedNode;
                            // CSVExport is handed the selected tree node and writes to the chosen
                            // path.
                            exportIt.exportmessagefromview(FileName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions anywhere in the export are logged to the log pane rather than shown
                // in a message box.
                wsdlIT.Logging.Logger.Instance.LogError(string.Format("Export Issue {0} '{1}'", ex.Message, this.GetType().Name));
            }
        }

        /// <summary>
        /// Common SOAP XML generation function
        /// </summary>
        private void doSOAPXML(string FullDirPath)
        {
            try
            {
                //Write out our soap document based on the location given
                if (this.WSDLtreeView.SelectedNode != null)
                {
                    // Only request nodes generate SOAP XML. exportFolder is created if missing,
                    // while FullDirPath, a subfolder of it, is passed to the generator as it is.
                    if (this.WSDLtreeView.SelectedNode.Text.Contains("Request:"))
                    {
                        //make sure folder exists
                        if (!Directory.Exists(exportFolder))
                        {
                            //Create directory if missing
                            try
                            {
                                Directory.CreateDirectory(exportFolder);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message);
                            }
                        }

                        wsdlIT.SOAP.XML soapxml = new wsdlIT.SOAP.XML();
                        soapxml.FolderLocation = FullDirPath;
                        soapxml.SelectedNode = WSDLtreeView.SelectedNode;
                        //send back location of file to sent out and pop in the web browser
                        soapxml.Generate_SOAP_XML();
                        // The result is shown only when the generator reports a path that exists.
                        // The browser is given the RawFuncs.GetShortPath form of that path, the
                        // request tab comes to the front, and the toolbar enables Send.
                        if (soapxml.FullPath != null && File.Exists(soapxml.FullPath) == true)
                        {
                            //Populate WebBrowser here 
                            MessagesWebBrowser.AllowWebBrowserDrop = false;
                            string shortpath = RawFuncs.GetShortPath(soapxml.FullPath);
                            MessagesWebBrowser.Navigate(shortpath);
                            outputTabControl.SelectTab(xMLTab.Name);
                            setToolBarIcons(appStates.messageRequestWithSoapSelected);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged to the log pane with the class name appended.
                wsdlIT.Logging.Logger.Instance.LogError(string.Format("SOAP Issue " + ex.Message + " '{0}'", this.GetType().Name));
            }
        }

        /// <summary>
        /// Send out SOAP XML
        /// </summary>
        private void doSendSoapXML()
        {
            
            // The SOAP action defaults to empty and is taken from the parent operation's
            // WSDLOperations tag when there is one. The send dialog shows it, and the value used
            // is whatever the dialog returns.
            string SoapAction = string.Empty;
            //get the soap action from the treenode if their
            TreeNode atn = WSDLtreeView.SelectedNode;
            // Expects a selected node. The Send toolbar button and menu item are enabled only in
            // the state set for a request with an existing SOAP file.
            if (atn.Parent != null)
            {
                WSDLOperations op = atn.Parent.Tag as WSDLOperations;
                if (op != null)
                {
                    SoapAction = op.SoapAction;
                }
            }

            if (atn.Text.Contains("Request:") )
            {
                Message m = atn.Tag as Message;
                // File.Exists returns false for a null path, so a request that was never generated
                // is ignored without a message.
                if(m != null && File.Exists(m.XMLSoapFile))
                {
                    wsdlIT.SOAP.XMLSend soapsend = new wsdlIT.SOAP.XMLSend();
                    // The dialog is prefilled with the message name, the service's host address
                    // and the action, and the URL and action it returns are used for the actual
                    // send.
                    wsdlIT.SOAP.SendSOAPMessage sendmsg = new wsdlIT.SOAP.SendSOAPMessage(m.MessageName, this.ig_current_wsdl.ServiceHostAddresss, SoapAction);
                    DialogResult res = sendmsg.ShowDialog();

                    if (res == DialogResult.OK)
                    {
                        //grab the URL asnd action and destination url
                        soapsend.DestinationUrl = sendmsg.Destination_url;
                        soapsend.ActionUrl = sendmsg.SOAP_ACTION;
                        soapsend.RequestMessageName = m.MessageName;

                        // An empty destination URL ends the send without a message.
                        if (soapsend.DestinationUrl != null && soapsend.DestinationUrl.Length > 0)
                        {
                            soapsend.SoapXMLFile = m.XMLSoapFile;
                            // On success the response file is opened in the response browser and
                            // that tab is selected; on failure nothing in the UI changes here.
                            if (soapsend.PushSoapRequestXML() == true)
                            {
                                //populate the response web browser
                                webBrowserSoapResponse.Navigate(soapsend.SoapResponseFile);
                                outputTabControl.SelectTab(xMLResponseTab.Name);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Common Add Occurance function
        /// </summary>
        private void doAddOccurance()
        {
            //We should always be adding to wrapper and here only
            try
            {
                // Acts only when the clicked node is still selected. The Tag must be a
                // wrapperParam, because the hard cast throws for any other type and the catch then
                // just shows the error.
                if (WSDLtreeView.SelectedNode != null && ig_current_Node != null && WSDLtreeView.SelectedNode == ig_current_Node)
                {
                    // Closes the context menu in case the action came from it.
                    contextMenuStrip1.Close();
                    wsdlIT.derivedParams.wrapperParam w = (wsdlIT.derivedParams.wrapperParam)ig_current_Node.Tag;
                    Occurence o = new Occurence();

                    List<int> idlist = new List<int>();
                    // checkOccurences adds one occurrence when the maximum allows it and fills
                    // idlist with the new instance keys. updatewrappernode looks these keys up in
                    // IndexToSubparamInstance to append just those nodes.
                    if (w != null && w.Subparameter != null && o.checkOccurences(w.Subparameter, ref w, 1, wsdlIT.Occurence.action.Add, ref idlist) == true)
                    {
                        //reset tag
                        ig_current_Node.Tag = w;
                        bool moresubs = true;
                        updatewrappernode(ref ig_current_Node, ref w, ref moresubs, idlist);
                        
                    }

                }
                // Redraws the grid so that any occurrence count it shows is current.
                propertyGrid1.Refresh();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Common Remove Occurance function
        /// </summary>
        private void doRemoveOccurance()
        {
            try
            {
                if (WSDLtreeView.SelectedNode != null && ig_current_Node != null && WSDLtreeView.SelectedNode == ig_current_Node)
                {
                    contextMenuStrip1.Close();
                    // Removal needs a plain parameter whose parent node is a wrapper. The
                    // parameter's Occurance, set when its node was built, tells removeOccurance
                    // which instance to drop.
                    wsdlIT.subparam s = ig_current_Node.Tag as wsdlIT.subparam ;
                    if (s != null && ig_current_Node.Parent != null)
                    {
                        wsdlIT.derivedParams.wrapperParam w = ig_current_Node.Parent.Tag as wsdlIT.derivedParams.wrapperParam;

                        wsdlIT.Occurence o = new wsdlIT.Occurence();
                        if (w != null)
                        {
                            o.removeOccurance(ref w, s.Occurance);
                            //update the parent tag and the remove the Node
                            ig_current_Node.Parent.Tag = w;
                            // The wrapper is written back to the parent's Tag before the node
                            // leaves the tree, so the model and the tree change together.
                            ig_current_Node.Remove();
                        }

                        if (WSDLtreeView.SelectedNode != null)
                        {
                            // Whatever node the tree reports as selected after the removal becomes
                            // the current node, and its properties are shown.
                            ig_current_Node = WSDLtreeView.SelectedNode;
                            //Refresh Custom property window
                            showNodeProperties(ig_current_Node);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Common Remove ALL Occurances function
        /// </summary>
        private void doRemoveAllOccurances()
        {
            try
            {
                if (WSDLtreeView.SelectedNode != null && ig_current_Node != null && WSDLtreeView.SelectedNode == ig_current_Node)
                {
                    contextMenuStrip1.Close();
                    // Same precondition as adding: the selected node's Tag must be a wrapperParam.
                    wsdlIT.derivedParams.wrapperParam w = (wsdlIT.derivedParams.wrapperParam)ig_current_Node.Tag;

                    wsdlIT.Occurence o = new wsdlIT.Occurence();
                    // When checkOccurences allows removal, the wrapper's count goes to zero, its
                    // instance dictionary is emptied and all child nodes are removed. A later Add
                    // then rebuilds from an empty node through updatewrappernode's first mode.
                    if (w != null && w.Subparameter != null && o.checkOccurences(w.Subparameter, w, wsdlIT.Occurence.action.remove) == true)
                    {
                        //clear up wrappers IDS
                        w.Ocurrences = 0;
                        w.IndexToSubparamInstance.Clear();

                        ig_current_Node.Tag = w;
                        ig_current_Node.Nodes.Clear();
                    }
                    propertyGrid1.Refresh();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Fills in node image
        /// </summary>
        /// <param name="node"></param>
        /// <param name="type"></param>
        private void setNodeImage(ref TreeNode node, nodeType type)
        {
            // Indexes refer to the image list built in the constructor: 0 service, 1 operation, 2
            // request, 3 response, 4 parameter, 5 wrapper, and 6 the extension or choice image
            // shared by ParamterExtension and ParamaterChoice. Any other nodeType leaves the
            // node's indexes unchanged.
            switch (type)
            {
                case nodeType.Webservice:
                    node.ImageIndex = 0;
                    node.SelectedImageIndex = 0;
                    break;
                case nodeType.Operation:
                    node.ImageIndex = 1;
                    node.SelectedImageIndex = 1;
                    break;
                case nodeType.Request:
                    node.ImageIndex = 2;
                    node.SelectedImageIndex = 2;
                    break;
                case nodeType.Response:
                    node.ImageIndex = 3;
                    node.SelectedImageIndex = 3;
                    break;
                case nodeType.Parameter:
                    node.ImageIndex = 4;
                    node.SelectedImageIndex = 4;
                    break;
                case nodeType.ParameterWrapper:
                    node.ImageIndex = 5;
                    node.SelectedImageIndex = 5;
                    break;
                case nodeType.ParamterExtension:
                    node.ImageIndex = 6;
                    node.SelectedImageIndex = 6;
                    break;
                case nodeType.ParamaterChoice:
                    node.ImageIndex = 6;
                    node.SelectedImageIndex = 6;
                    break;

            }
        }

        /// <summary>
        /// This method hanldes creating a new session of the WsdlIT
        /// application
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButtonNewSession_Click(object sender, EventArgs e)
        {
            startNewSession();
        }//end function toolStripButtonNewSession_Click

        /// <summary>
        /// handles opening of same Wsdl IT Session
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButtonOpenSession_Click(object sender, EventArgs e)
        {
            // Same path as the Open Session menu item, including the offer to save the current
            // session first.
            doOpenSession();
        }//end function toolStripButtonOpenSession_Click

        /// <summary>
        /// This method handles saving the session
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButtonSaveSession_Click(object sender, EventArgs e)
        {
            // Falls back to Save As when the session has never been saved.
            doSaveSession();
        }//end function toolStripButtonSaveSession_Click

        /// <summary>
        /// This handles addint to parameters occurance count
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButtonAddParam_Click(object sender, EventArgs e)
        {
            // Toolbar twin of the Add Occurence context item; setAppState enables it only while
            // the wrapper is below its maximum.
            doAddOccurance();
        }//end function toolStripButtonAddParam_Click

        /// <summary>
        /// This handles removing an occurance to our wrapper parameter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButtonDeleteParam_Click(object sender, EventArgs e)
        {
            // Deletes the selected occurrence. It is enabled by the paramterCanNotMoreInstances
            // state, set for a parameter inside a wrapper that may lose one.
            doRemoveOccurance();
        }//end function toolStripButtonDeleteParam_Click

        /// <summary>
        /// This handles removing all occurances of our wrapper parameter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButtonRemoveOccurences_Click(object sender, EventArgs e)
        {
            // Clears every occurrence of the selected wrapper, with the same precondition as the
            // context menu's Clear Occurences.
            doRemoveAllOccurances();
        }//end function toolStripButtonRemoveOccurences_Click

        /// <summary>
        /// This exports the selected message
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButtonExport_Click(object sender, EventArgs e)
        {
            doExport();
        }//end function toolStripButtonExport_Click
        
        /// <summary>
        /// This handles managing which fields to export
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButtonExportSettings_Click(object sender, EventArgs e)
        {
            // Same column manager as the Settings menu entry.
            wsdlIT.Exports.ExportDataRow.doManageExportColumns();
        }//end function toolStripButtonExportSettings_Click

        /// <summary>
        /// This handles managing the namespace to schema locations
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButtonNamespcaeToSchema_Click(object sender, EventArgs e)
        {
            // Same manager as the Settings menu's namespace entry.
            wsdlIT.Schemas.doManageKnownSchemaLocattions();
        }//end function toolStripButtonNamespcaeToSchema_Click

        /// <summary>
        /// This method handles managing the known types of the current
        /// Wsdl IT session
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButtonManageKnown_Click(object sender, EventArgs e)
        {
            // Hidden by the designer, like the matching menu item.
            wsdlIT.Parameter.doManageKnownTypes();
        }//end function toolStripButtonManageKnown_Click
        /// <summary>
        /// This handles enabling the tool bar icons and menu items
        /// for the given application state
        /// </summary>
        /// <param name="state"></param>
        private void setToolBarIcons(appStates state)
        {
            // Each state sets every action it covers explicitly, except the four save controls.
            // Those are switched off only by start and switched on only when
            // Registered.KeyCheck.Licensed is true, so without a licence they keep their previous,
            // disabled value.
            switch (state)
            {
                case appStates.start:
                    toolStripButtonSaveSession.Enabled = false;
                    toolStripButtonRemoveOccurences.Enabled = false;
                    toolStripButtonNewSession.Enabled = true;
                    toolStripButtonNamespcaeToSchema.Enabled = false;
                    toolStripButtonExport.Enabled = false;
                    toolStripButtonDeleteParam.Enabled = false;
                    toolStripButtonAddParam.Enabled = false;
                    toolStripButtonSaveAs.Enabled = false;
                    saveAsToolStripMenuItem.Enabled = false;
                    saveSessionToolStripMenuItem.Enabled = false;
                    exportToolStripMenuItem1.Enabled = false;
                    namespaceSchemasToolStripMenuItem.Enabled = false;
                    toolStripButtonGenerateXML.Enabled = false;
                    generateSOAPXMLToolStripMenuItem.Enabled = false;
                    toolStripButtonSendMessage.Enabled = false;
                    sendSoapMessageToolStripMenuItem.Enabled = false;
                    break;
                case appStates.dfault:
                    // After a load, New Session and the namespace-to-schema actions are on, and
                    // all message and occurrence actions are off.
                    if (wsdlIT.Registered.KeyCheck.Licensed == true)
                    {
                        toolStripButtonSaveSession.Enabled = true;
                        toolStripButtonSaveAs.Enabled = true;
                        saveAsToolStripMenuItem.Enabled = true;
                        saveSessionToolStripMenuItem.Enabled = true;
                    }
                    toolStripButtonRemoveOccurences.Enabled = false;
                    toolStripButtonNewSession.Enabled = true;
                    toolStripButtonNamespcaeToSchema.Enabled = true;
                    toolStripButtonExport.Enabled = false;
                    toolStripButtonDeleteParam.Enabled = false;
                    toolStripButtonAddParam.Enabled = false;
                    exportToolStripMenuItem1.Enabled = false;
                    namespaceSchemasToolStripMenuItem.Enabled = true;
                    toolStripButtonGenerateXML.Enabled = false;
                    generateSOAPXMLToolStripMenuItem.Enabled = false;
                    toolStripButtonSendMessage.Enabled = false;
                    sendSoapMessageToolStripMenuItem.Enabled = false;
                    break;
                // A request with an existing SOAP file enables Export, Generate and Send.
                case appStates.messageRequestWithSoapSelected:
                    if (wsdlIT.Registered.KeyCheck.Licensed == true)
                    {
                        toolStripButtonSaveSession.Enabled = true;
                        toolStripButtonSaveAs.Enabled = true;
                        saveAsToolStripMenuItem.Enabled = true;
                        saveSessionToolStripMenuItem.Enabled = true;
                    }
                    toolStripButtonExport.Enabled = true;
                    exportToolStripMenuItem1.Enabled = true;
                    toolStripButtonGenerateXML.Enabled = true;
                    generateSOAPXMLToolStripMenuItem.Enabled = true;
                    toolStripButtonSendMessage.Enabled = true;
                    sendSoapMessageToolStripMenuItem.Enabled = true;

                    toolStripButtonRemoveOccurences.Enabled = false;
                    toolStripButtonNewSession.Enabled = true;
                    toolStripButtonNamespcaeToSchema.Enabled = true;
                    toolStripButtonDeleteParam.Enabled = false;
                    toolStripButtonAddParam.Enabled = false;
                    namespaceSchemasToolStripMenuItem.Enabled = true;
                    break;
                // Without a SOAP file, Send stays off until Generate has produced one.
                case appStates.messageRequestWithNoSoapSelected:
                    if (wsdlIT.Registered.KeyCheck.Licensed == true)
                    {
                        toolStripButtonSaveSession.Enabled = true;
                        toolStripButtonSaveAs.Enabled = true;
                        saveAsToolStripMenuItem.Enabled = true;
                        saveSessionToolStripMenuItem.Enabled = true;
                    }
                    toolStripButtonExport.Enabled = true;
                    exportToolStripMenuItem1.Enabled = true;
                    toolStripButtonGenerateXML.Enabled = true;
                    generateSOAPXMLToolStripMenuItem.Enabled = true;
                    toolStripButtonSendMessage.Enabled = false;
                    sendSoapMessageToolStripMenuItem.Enabled = false;


                    toolStripButtonRemoveOccurences.Enabled = false;
                    toolStripButtonNewSession.Enabled = true;
                    toolStripButtonNamespcaeToSchema.Enabled = true;
                    toolStripButtonDeleteParam.Enabled = false;
                    toolStripButtonAddParam.Enabled = false;
                    namespaceSchemasToolStripMenuItem.Enabled = true;
                    break;
                // Responses can be exported but not generated or sent.
                case appStates.messageResponseSelected:
                    if (wsdlIT.Registered.KeyCheck.Licensed == true)
                    {
                        toolStripButtonSaveSession.Enabled = true;
                        toolStripButtonSaveAs.Enabled = true;
                        saveAsToolStripMenuItem.Enabled = true;
                        saveSessionToolStripMenuItem.Enabled = true;
                    }
                    toolStripButtonExport.Enabled = true;
                    exportToolStripMenuItem1.Enabled = true;
                    toolStripButtonGenerateXML.Enabled = false;
                    generateSOAPXMLToolStripMenuItem.Enabled = false;
                    toolStripButtonSendMessage.Enabled = false;
                    sendSoapMessageToolStripMenuItem.Enabled = false;

                    toolStripButtonRemoveOccurences.Enabled = false;
                    toolStripButtonNewSession.Enabled = true;
                    toolStripButtonNamespcaeToSchema.Enabled = true;
                    toolStripButtonDeleteParam.Enabled = false;
                    toolStripButtonAddParam.Enabled = false;
                    namespaceSchemasToolStripMenuItem.Enabled = true;
                    break;
                case appStates.operationSelected:
                    if (wsdlIT.Registered.KeyCheck.Licensed == true)
                    {
                        toolStripButtonSaveSession.Enabled = true;
                        toolStripButtonSaveAs.Enabled = true;
                        saveAsToolStripMenuItem.Enabled = true;
                        saveSessionToolStripMenuItem.Enabled = true;
                    }
                    toolStripButtonRemoveOccurences.Enabled = false;
                    toolStripButtonNewSession.Enabled = true;
                    toolStripButtonNamespcaeToSchema.Enabled = true;
                    toolStripButtonExport.Enabled = false;
                    toolStripButtonDeleteParam.Enabled = false;
                    toolStripButtonAddParam.Enabled = false;
                    exportToolStripMenuItem1.Enabled = false;
                    namespaceSchemasToolStripMenuItem.Enabled = true;
                    toolStripButtonGenerateXML.Enabled = false;
                    generateSOAPXMLToolStripMenuItem.Enabled = false;
                    toolStripButtonSendMessage.Enabled = false;
                    sendSoapMessageToolStripMenuItem.Enabled = false;
                    break;
                case appStates.serviceSelected:
                    if (wsdlIT.Registered.KeyCheck.Licensed == true)
                    {
                        toolStripButtonSaveSession.Enabled = true;
                        toolStripButtonSaveAs.Enabled = true;
                        saveAsToolStripMenuItem.Enabled = true;
                        saveSessionToolStripMenuItem.Enabled = true;
                    }
                    toolStripButtonRemoveOccurences.Enabled = false;
                    toolStripButtonNewSession.Enabled = true;
                    toolStripButtonNamespcaeToSchema.Enabled = true;
                    toolStripButtonExport.Enabled = false;
                    toolStripButtonDeleteParam.Enabled = false;
                    toolStripButtonAddParam.Enabled = false;
                    exportToolStripMenuItem1.Enabled = false;
                    namespaceSchemasToolStripMenuItem.Enabled = true;
                    toolStripButtonGenerateXML.Enabled = false;
                    generateSOAPXMLToolStripMenuItem.Enabled = false;
                    toolStripButtonSendMessage.Enabled = false;
                    sendSoapMessageToolStripMenuItem.Enabled = false;
                    break;
                // paramterCanMoreInstances and paramterCanNotMoreInstances set identical flags:
                // Delete is the only occurrence action enabled.
                case appStates.paramterCanMoreInstances:
                    if (wsdlIT.Registered.KeyCheck.Licensed == true)
                    {
                        toolStripButtonSaveSession.Enabled = true;
                        toolStripButtonSaveAs.Enabled = true;
                        saveAsToolStripMenuItem.Enabled = true;
                        saveSessionToolStripMenuItem.Enabled = true;
                    }
                    toolStripButtonRemoveOccurences.Enabled = false;
                    toolStripButtonNewSession.Enabled = true;
                    toolStripButtonNamespcaeToSchema.Enabled = true;
                    toolStripButtonExport.Enabled = false;
                    toolStripButtonDeleteParam.Enabled = true;
                    toolStripButtonAddParam.Enabled = false;
                    exportToolStripMenuItem1.Enabled = false;
                    namespaceSchemasToolStripMenuItem.Enabled = true;
                    toolStripButtonGenerateXML.Enabled = false;
                    generateSOAPXMLToolStripMenuItem.Enabled = false;
                    toolStripButtonSendMessage.Enabled = false;
                    sendSoapMessageToolStripMenuItem.Enabled = false;
                    break;
                case appStates.paramterCanNotMoreInstances:
                    if (wsdlIT.Registered.KeyCheck.Licensed == true)
                    {
                        toolStripButtonSaveSession.Enabled = true;
                        toolStripButtonSaveAs.Enabled = true;
                        saveAsToolStripMenuItem.Enabled = true;
                        saveSessionToolStripMenuItem.Enabled = true;
                    }
                    toolStripButtonRemoveOccurences.Enabled = false;
                    toolStripButtonNewSession.Enabled = true;
                    toolStripButtonNamespcaeToSchema.Enabled = true;
                    toolStripButtonExport.Enabled = false;
                    toolStripButtonDeleteParam.Enabled = true;
                    toolStripButtonAddParam.Enabled = false;
                    exportToolStripMenuItem1.Enabled = false;
                    namespaceSchemasToolStripMenuItem.Enabled = true;
                    toolStripButtonGenerateXML.Enabled = false;
                    generateSOAPXMLToolStripMenuItem.Enabled = false;
                    toolStripButtonSendMessage.Enabled = false;
                    sendSoapMessageToolStripMenuItem.Enabled = false;
                    break;
                // Wrapper states: with no instances only Add is on; at the maximum only Remove
                // All; below the maximum with instances, Add, Delete and Remove All.
                case appStates.wrapperWithNoSubsSelected:
                    if (wsdlIT.Registered.KeyCheck.Licensed == true)
                    {
                        toolStripButtonSaveSession.Enabled = true;
                        toolStripButtonSaveAs.Enabled = true;
                        saveAsToolStripMenuItem.Enabled = true;
                        saveSessionToolStripMenuItem.Enabled = true;
                    }
                    toolStripButtonRemoveOccurences.Enabled = false;
                    toolStripButtonNewSession.Enabled = true;
                    toolStripButtonNamespcaeToSchema.Enabled = true;
                    toolStripButtonExport.Enabled = false;
                    toolStripButtonDeleteParam.Enabled = false;
                    toolStripButtonAddParam.Enabled = true;
                    exportToolStripMenuItem1.Enabled = false;
                    namespaceSchemasToolStripMenuItem.Enabled = true;
                    toolStripButtonGenerateXML.Enabled = false;
                    generateSOAPXMLToolStripMenuItem.Enabled = false;
                    toolStripButtonSendMessage.Enabled = false;
                    sendSoapMessageToolStripMenuItem.Enabled = false;
                    break;
                case appStates.wrapperWithSubsMaxSelected:
                    if (wsdlIT.Registered.KeyCheck.Licensed == true)
                    {
                        toolStripButtonSaveSession.Enabled = true;
                        toolStripButtonSaveAs.Enabled = true;
                        saveAsToolStripMenuItem.Enabled = true;
                        saveSessionToolStripMenuItem.Enabled = true;
                    }
                    toolStripButtonRemoveOccurences.Enabled = true;
                    toolStripButtonNewSession.Enabled = true;
                    toolStripButtonNamespcaeToSchema.Enabled = true;
                    toolStripButtonExport.Enabled = false;
                    toolStripButtonDeleteParam.Enabled = false;
                    toolStripButtonAddParam.Enabled = false;
                    exportToolStripMenuItem1.Enabled = false;
                    namespaceSchemasToolStripMenuItem.Enabled = true;
                    toolStripButtonGenerateXML.Enabled = false;
                    generateSOAPXMLToolStripMenuItem.Enabled = false;
                    toolStripButtonSendMessage.Enabled = false;
                    sendSoapMessageToolStripMenuItem.Enabled = false;
                    break;
                case appStates.wrapperWithSubsNoMaxSelected:
                    if (wsdlIT.Registered.KeyCheck.Licensed == true)
                    {
                        toolStripButtonSaveSession.Enabled = true;
                        toolStripButtonSaveAs.Enabled = true;
                        saveAsToolStripMenuItem.Enabled = true;
                        saveSessionToolStripMenuItem.Enabled = true;
                    }
                    toolStripButtonRemoveOccurences.Enabled = true;
                    toolStripButtonNewSession.Enabled = true;
                    toolStripButtonNamespcaeToSchema.Enabled = true;
                    toolStripButtonExport.Enabled = false;
                    toolStripButtonDeleteParam.Enabled = true;
                    toolStripButtonAddParam.Enabled = true;
                    exportToolStripMenuItem1.Enabled = false;
                    namespaceSchemasToolStripMenuItem.Enabled = true;
                    toolStripButtonGenerateXML.Enabled = false;
                    generateSOAPXMLToolStripMenuItem.Enabled = false;
                    toolStripButtonSendMessage.Enabled = false;
                    sendSoapMessageToolStripMenuItem.Enabled = false;
                    break;
                // States without a case, such as canSave, canSaveAs and newlyOpened, get the same
                // pattern as dfault.
                default:
                    if (wsdlIT.Registered.KeyCheck.Licensed == true)
                    {
                        toolStripButtonSaveSession.Enabled = true;
                        toolStripButtonSaveAs.Enabled = true;
                        saveAsToolStripMenuItem.Enabled = true;
                        saveSessionToolStripMenuItem.Enabled = true;
                    }
                    toolStripButtonRemoveOccurences.Enabled = false;
                    toolStripButtonNewSession.Enabled = true;
                    toolStripButtonNamespcaeToSchema.Enabled = true;
                    toolStripButtonExport.Enabled = false;
                    toolStripButtonDeleteParam.Enabled = false;
                    toolStripButtonAddParam.Enabled = false;
                    exportToolStripMenuItem1.Enabled = false;
                    namespaceSchemasToolStripMenuItem.Enabled = true;
                    toolStripButtonGenerateXML.Enabled = false;
                    generateSOAPXMLToolStripMenuItem.Enabled = false;
                    toolStripButtonSendMessage.Enabled = false;
                    sendSoapMessageToolStripMenuItem.Enabled = false;
                    break;
            }
        }//end function setToolBarIcons

        /// <summary>
        /// This method handles Save As
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButtonSaveAs_Click(object sender, EventArgs e)
        {
            // The wait cursor covers the whole Save As, dialog and save included, and is restored
            // when doSaveAs returns.
            Cursor.Current = Cursors.WaitCursor;
            doSaveAs();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Invoke Save As
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            doSaveAs();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Called On About Invokation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void aboutToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // About is shown modally, and the cursor is reset once it closes.
            wsdlIT.Help.wsdlIT_About about = new wsdlIT.Help.wsdlIT_About();
           
            about.ShowDialog();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// This handles sending the SOAP message from the tool bar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButtonSendMessage_Click(object sender, EventArgs e)
        {
            // The wait cursor covers the send dialog and the request, and is restored when
            // doSendSoapXML returns.
            Cursor.Current = Cursors.WaitCursor;
            doSendSoapXML();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// This handles the Export of Messages as XML Soap Messages
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButtonGenerateXML_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Same target folder as every other Generate path.
            string FullDirPath = this.exportFolder + "\\" + wsdlIT.GLOBILIZATION.Resource1.XML_MESSAGES;

            doSOAPXML(FullDirPath);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// This menu item invokes the Generate SOAP XML Method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void generateSOAPXMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            string FullDirPath = this.exportFolder + "\\" + wsdlIT.GLOBILIZATION.Resource1.XML_MESSAGES;

            doSOAPXML(FullDirPath);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// This method invokes the  Send SOAP XML menu item 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sendSoapMessageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            doSendSoapXML();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Actions on Output Tab Change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void outputTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }
}
