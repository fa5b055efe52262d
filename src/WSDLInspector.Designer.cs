namespace wsdlIT
{
    /// <summary>
    /// This part of the main window creates the UI controls and lays them out.
    /// </summary>
    partial class WSDLInspector : System.Windows.Forms.Form
    {
        #region Designer generated member  definitions

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion // Designer generated member definitions 
        
        #region User interface layout--initialize controls, position them, define behavior

        /// <summary>
        /// Method for creating the UI components and positioning them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WSDLInspector));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openWSDLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.generateSOAPXMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveSessionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openSessionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendSoapMessageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.namespaceSchemasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportColumnsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.knownTypesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.logTextBox = new System.Windows.Forms.RichTextBox();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonNewSession = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonOpenSession = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSaveSession = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSaveAs = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonAddParam = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDeleteParam = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRemoveOccurences = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonExport = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonExportSettings = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonNamespcaeToSchema = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonManageKnown = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonGenerateXML = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSendMessage = new System.Windows.Forms.ToolStripButton();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.WSDLtreeView = new System.Windows.Forms.TreeView();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.outputTabControl = new System.Windows.Forms.TabControl();
            this.loggingTab = new System.Windows.Forms.TabPage();
            this.xMLTab = new System.Windows.Forms.TabPage();
            this.MessagesWebBrowser = new System.Windows.Forms.WebBrowser();
            this.xMLResponseTab = new System.Windows.Forms.TabPage();
            this.webBrowserSoapResponse = new System.Windows.Forms.WebBrowser();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.outputTabControl.SuspendLayout();
            this.loggingTab.SuspendLayout();
            this.xMLTab.SuspendLayout();
            this.xMLResponseTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.settingsToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(988, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openWSDLToolStripMenuItem,
            this.exportToolStripMenuItem1,
            this.generateSOAPXMLToolStripMenuItem,
            this.saveSessionToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.openSessionToolStripMenuItem,
            this.sendSoapMessageToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // openWSDLToolStripMenuItem
            // 
            this.openWSDLToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openWSDLToolStripMenuItem.Image")));
            this.openWSDLToolStripMenuItem.Name = "openWSDLToolStripMenuItem";
            this.openWSDLToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.openWSDLToolStripMenuItem.Text = "New WsdlIT Session";
            this.openWSDLToolStripMenuItem.Click += new System.EventHandler(this.openWSDLToolStripMenuItem_Click);
            // 
            // exportToolStripMenuItem1
            // 
            this.exportToolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("exportToolStripMenuItem1.Image")));
            this.exportToolStripMenuItem1.Name = "exportToolStripMenuItem1";
            this.exportToolStripMenuItem1.Size = new System.Drawing.Size(184, 22);
            this.exportToolStripMenuItem1.Text = "Export";
            this.exportToolStripMenuItem1.Click += new System.EventHandler(this.exportToolStripMenuItem1_Click);
            // 
            // generateSOAPXMLToolStripMenuItem
            // 
            this.generateSOAPXMLToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("generateSOAPXMLToolStripMenuItem.Image")));
            this.generateSOAPXMLToolStripMenuItem.Name = "generateSOAPXMLToolStripMenuItem";
            this.generateSOAPXMLToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.generateSOAPXMLToolStripMenuItem.Text = "Generate SOAP XML";
            this.generateSOAPXMLToolStripMenuItem.Click += new System.EventHandler(this.generateSOAPXMLToolStripMenuItem_Click);
            // 
            // saveSessionToolStripMenuItem
            // 
            this.saveSessionToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveSessionToolStripMenuItem.Image")));
            this.saveSessionToolStripMenuItem.Name = "saveSessionToolStripMenuItem";
            this.saveSessionToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.saveSessionToolStripMenuItem.Text = "Save Session";
            this.saveSessionToolStripMenuItem.Click += new System.EventHandler(this.saveSessionToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Image = global::wsdlIT.Properties.Resources.save_as;
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.saveAsToolStripMenuItem.Text = "Save Session As";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // openSessionToolStripMenuItem
            // 
            this.openSessionToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openSessionToolStripMenuItem.Image")));
            this.openSessionToolStripMenuItem.Name = "openSessionToolStripMenuItem";
            this.openSessionToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.openSessionToolStripMenuItem.Text = "Open Session";
            this.openSessionToolStripMenuItem.Click += new System.EventHandler(this.openSessionToolStripMenuItem_Click);
            // 
            // sendSoapMessageToolStripMenuItem
            // 
            this.sendSoapMessageToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("sendSoapMessageToolStripMenuItem.Image")));
            this.sendSoapMessageToolStripMenuItem.Name = "sendSoapMessageToolStripMenuItem";
            this.sendSoapMessageToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.sendSoapMessageToolStripMenuItem.Text = "Send SOAP Message";
            this.sendSoapMessageToolStripMenuItem.Click += new System.EventHandler(this.sendSoapMessageToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.namespaceSchemasToolStripMenuItem,
            this.exportColumnsToolStripMenuItem,
            this.knownTypesToolStripMenuItem});
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(58, 20);
            this.settingsToolStripMenuItem.Text = "Settings";
            // 
            // namespaceSchemasToolStripMenuItem
            // 
            this.namespaceSchemasToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("namespaceSchemasToolStripMenuItem.Image")));
            this.namespaceSchemasToolStripMenuItem.Name = "namespaceSchemasToolStripMenuItem";
            this.namespaceSchemasToolStripMenuItem.Size = new System.Drawing.Size(241, 22);
            this.namespaceSchemasToolStripMenuItem.Text = "Namespace to Schema Locations";
            this.namespaceSchemasToolStripMenuItem.Click += new System.EventHandler(this.namespaceSchemasToolStripMenuItem_Click);
            // 
            // exportColumnsToolStripMenuItem
            // 
            this.exportColumnsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("exportColumnsToolStripMenuItem.Image")));
            this.exportColumnsToolStripMenuItem.Name = "exportColumnsToolStripMenuItem";
            this.exportColumnsToolStripMenuItem.Size = new System.Drawing.Size(241, 22);
            this.exportColumnsToolStripMenuItem.Text = "Manage Export Columns";
            this.exportColumnsToolStripMenuItem.Click += new System.EventHandler(this.exportColumnsToolStripMenuItem_Click);
            // 
            // knownTypesToolStripMenuItem
            // 
            this.knownTypesToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("knownTypesToolStripMenuItem.Image")));
            this.knownTypesToolStripMenuItem.Name = "knownTypesToolStripMenuItem";
            this.knownTypesToolStripMenuItem.Size = new System.Drawing.Size(241, 22);
            this.knownTypesToolStripMenuItem.Text = "Mange Known Types";
            this.knownTypesToolStripMenuItem.Visible = false;
            this.knownTypesToolStripMenuItem.Click += new System.EventHandler(this.knownTypesToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem1});
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.aboutToolStripMenuItem.Text = "Help";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem1
            // 
            this.aboutToolStripMenuItem1.Name = "aboutToolStripMenuItem1";
            this.aboutToolStripMenuItem1.Size = new System.Drawing.Size(114, 22);
            this.aboutToolStripMenuItem1.Text = "About";
            this.aboutToolStripMenuItem1.Click += new System.EventHandler(this.aboutToolStripMenuItem1_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            // 
            // logTextBox
            // 
            this.logTextBox.ContextMenuStrip = this.contextMenuStrip2;
            this.logTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logTextBox.Location = new System.Drawing.Point(3, 3);
            this.logTextBox.Name = "logTextBox";
            this.logTextBox.Size = new System.Drawing.Size(974, 69);
            this.logTextBox.TabIndex = 0;
            this.logTextBox.Text = "";
            this.logTextBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnLogWindowMouseClick);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(61, 4);
            this.contextMenuStrip2.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip2_Opening);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonNewSession,
            this.toolStripButtonOpenSession,
            this.toolStripButtonSaveSession,
            this.toolStripButtonSaveAs,
            this.toolStripSeparator1,
            this.toolStripButtonAddParam,
            this.toolStripButtonDeleteParam,
            this.toolStripButtonRemoveOccurences,
            this.toolStripSeparator2,
            this.toolStripButtonExport,
            this.toolStripButtonExportSettings,
            this.toolStripSeparator3,
            this.toolStripButtonNamespcaeToSchema,
            this.toolStripButtonManageKnown,
            this.toolStripSeparator4,
            this.toolStripButtonGenerateXML,
            this.toolStripButtonSendMessage});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(988, 25);
            this.toolStrip1.TabIndex = 14;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonNewSession
            // 
            this.toolStripButtonNewSession.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonNewSession.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonNewSession.Image")));
            this.toolStripButtonNewSession.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNewSession.Name = "toolStripButtonNewSession";
            this.toolStripButtonNewSession.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonNewSession.Text = "toolStripButtonNewSession";
            this.toolStripButtonNewSession.ToolTipText = "New WsdIT Session";
            this.toolStripButtonNewSession.Click += new System.EventHandler(this.toolStripButtonNewSession_Click);
            // 
            // toolStripButtonOpenSession
            // 
            this.toolStripButtonOpenSession.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonOpenSession.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonOpenSession.Image")));
            this.toolStripButtonOpenSession.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonOpenSession.Name = "toolStripButtonOpenSession";
            this.toolStripButtonOpenSession.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonOpenSession.Text = "toolStripButtonOpenSession";
            this.toolStripButtonOpenSession.ToolTipText = "Open Session";
            this.toolStripButtonOpenSession.Click += new System.EventHandler(this.toolStripButtonOpenSession_Click);
            // 
            // toolStripButtonSaveSession
            // 
            this.toolStripButtonSaveSession.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSaveSession.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSaveSession.Image")));
            this.toolStripButtonSaveSession.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSaveSession.Name = "toolStripButtonSaveSession";
            this.toolStripButtonSaveSession.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSaveSession.Text = "Save Session";
            this.toolStripButtonSaveSession.Click += new System.EventHandler(this.toolStripButtonSaveSession_Click);
            // 
            // toolStripButtonSaveAs
            // 
            this.toolStripButtonSaveAs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSaveAs.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSaveAs.Image")));
            this.toolStripButtonSaveAs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSaveAs.Name = "toolStripButtonSaveAs";
            this.toolStripButtonSaveAs.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSaveAs.Text = "Save Session As";
            this.toolStripButtonSaveAs.Click += new System.EventHandler(this.toolStripButtonSaveAs_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonAddParam
            // 
            this.toolStripButtonAddParam.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAddParam.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonAddParam.Image")));
            this.toolStripButtonAddParam.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAddParam.Name = "toolStripButtonAddParam";
            this.toolStripButtonAddParam.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonAddParam.Text = "Add Paramater Occurence";
            this.toolStripButtonAddParam.Click += new System.EventHandler(this.toolStripButtonAddParam_Click);
            // 
            // toolStripButtonDeleteParam
            // 
            this.toolStripButtonDeleteParam.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDeleteParam.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonDeleteParam.Image")));
            this.toolStripButtonDeleteParam.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDeleteParam.Name = "toolStripButtonDeleteParam";
            this.toolStripButtonDeleteParam.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonDeleteParam.Text = "Delete Parameter Occurence";
            this.toolStripButtonDeleteParam.Click += new System.EventHandler(this.toolStripButtonDeleteParam_Click);
            // 
            // toolStripButtonRemoveOccurences
            // 
            this.toolStripButtonRemoveOccurences.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonRemoveOccurences.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonRemoveOccurences.Image")));
            this.toolStripButtonRemoveOccurences.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonRemoveOccurences.Name = "toolStripButtonRemoveOccurences";
            this.toolStripButtonRemoveOccurences.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonRemoveOccurences.Text = "Remove All Occurences";
            this.toolStripButtonRemoveOccurences.Click += new System.EventHandler(this.toolStripButtonRemoveOccurences_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonExport
            // 
            this.toolStripButtonExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonExport.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonExport.Image")));
            this.toolStripButtonExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonExport.Name = "toolStripButtonExport";
            this.toolStripButtonExport.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonExport.Text = "Export Message to CSV";
            this.toolStripButtonExport.Click += new System.EventHandler(this.toolStripButtonExport_Click);
            // 
            // toolStripButtonExportSettings
            // 
            this.toolStripButtonExportSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonExportSettings.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonExportSettings.Image")));
            this.toolStripButtonExportSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonExportSettings.Name = "toolStripButtonExportSettings";
            this.toolStripButtonExportSettings.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonExportSettings.Text = "Manage CSV Export Columns";
            this.toolStripButtonExportSettings.Click += new System.EventHandler(this.toolStripButtonExportSettings_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonNamespcaeToSchema
            // 
            this.toolStripButtonNamespcaeToSchema.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonNamespcaeToSchema.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonNamespcaeToSchema.Image")));
            this.toolStripButtonNamespcaeToSchema.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNamespcaeToSchema.Name = "toolStripButtonNamespcaeToSchema";
            this.toolStripButtonNamespcaeToSchema.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonNamespcaeToSchema.Text = "Manage NameSpace To Schema";
            this.toolStripButtonNamespcaeToSchema.Click += new System.EventHandler(this.toolStripButtonNamespcaeToSchema_Click);
            // 
            // toolStripButtonManageKnown
            // 
            this.toolStripButtonManageKnown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonManageKnown.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonManageKnown.Image")));
            this.toolStripButtonManageKnown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonManageKnown.Name = "toolStripButtonManageKnown";
            this.toolStripButtonManageKnown.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonManageKnown.Text = "Mange Known Types";
            this.toolStripButtonManageKnown.Visible = false;
            this.toolStripButtonManageKnown.Click += new System.EventHandler(this.toolStripButtonManageKnown_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonGenerateXML
            // 
            this.toolStripButtonGenerateXML.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonGenerateXML.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonGenerateXML.Image")));
            this.toolStripButtonGenerateXML.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonGenerateXML.Name = "toolStripButtonGenerateXML";
            this.toolStripButtonGenerateXML.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonGenerateXML.Text = "Generate XML Soap Message";
            this.toolStripButtonGenerateXML.Click += new System.EventHandler(this.toolStripButtonGenerateXML_Click);
            // 
            // toolStripButtonSendMessage
            // 
            this.toolStripButtonSendMessage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSendMessage.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSendMessage.Image")));
            this.toolStripButtonSendMessage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSendMessage.Name = "toolStripButtonSendMessage";
            this.toolStripButtonSendMessage.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSendMessage.Text = "Send SOAP Message";
            this.toolStripButtonSendMessage.Click += new System.EventHandler(this.toolStripButtonSendMessage_Click);
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.propertyGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid1.Location = new System.Drawing.Point(0, 0);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.Size = new System.Drawing.Size(315, 319);
            this.propertyGrid1.TabIndex = 0;
            this.propertyGrid1.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.PropertyGrid1_PropertyValueChanged);
            // 
            // WSDLtreeView
            // 
            this.WSDLtreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WSDLtreeView.Location = new System.Drawing.Point(0, 0);
            this.WSDLtreeView.Name = "wSDLtreeView";
            this.WSDLtreeView.Size = new System.Drawing.Size(672, 319);
            this.WSDLtreeView.TabIndex = 1;
            this.WSDLtreeView.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.OnNodeMouseDoubleClick);
            this.WSDLtreeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.OnNodeMouseClick);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 49);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.outputTabControl);
            this.splitContainer1.Size = new System.Drawing.Size(988, 421);
            this.splitContainer1.SplitterDistance = 319;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 15;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.WSDLtreeView);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.propertyGrid1);
            this.splitContainer2.Size = new System.Drawing.Size(988, 319);
            this.splitContainer2.SplitterDistance = 672;
            this.splitContainer2.SplitterWidth = 1;
            this.splitContainer2.TabIndex = 0;
            // 
            // outputTabControl
            // 
            this.outputTabControl.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.outputTabControl.Controls.Add(this.loggingTab);
            this.outputTabControl.Controls.Add(this.xMLTab);
            this.outputTabControl.Controls.Add(this.xMLResponseTab);
            this.outputTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.outputTabControl.Location = new System.Drawing.Point(0, 0);
            this.outputTabControl.Name = "outputTabControl";
            this.outputTabControl.SelectedIndex = 0;
            this.outputTabControl.Size = new System.Drawing.Size(988, 101);
            this.outputTabControl.TabIndex = 0;
            this.outputTabControl.SelectedIndexChanged += new System.EventHandler(this.outputTabControl_SelectedIndexChanged);
            // 
            // loggingTab
            // 
            this.loggingTab.Controls.Add(this.logTextBox);
            this.loggingTab.Location = new System.Drawing.Point(4, 4);
            this.loggingTab.Name = "loggingTab";
            this.loggingTab.Padding = new System.Windows.Forms.Padding(3);
            this.loggingTab.Size = new System.Drawing.Size(980, 75);
            this.loggingTab.TabIndex = 0;
            this.loggingTab.Text = "wsdlIT Log";
            this.loggingTab.UseVisualStyleBackColor = true;
            // 
            // xMLTab
            // 
            this.xMLTab.Controls.Add(this.MessagesWebBrowser);
            this.xMLTab.Location = new System.Drawing.Point(4, 4);
            this.xMLTab.Name = "xMLTab";
            this.xMLTab.Padding = new System.Windows.Forms.Padding(3);
            this.xMLTab.Size = new System.Drawing.Size(980, 75);
            this.xMLTab.TabIndex = 1;
            this.xMLTab.Text = "XML SOAP Request";
            this.xMLTab.UseVisualStyleBackColor = true;
            // 
            // MessagesWebBrowser
            // 
            this.MessagesWebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MessagesWebBrowser.Location = new System.Drawing.Point(3, 3);
            this.MessagesWebBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.MessagesWebBrowser.Name = "MessagesWebBrowser";
            this.MessagesWebBrowser.Size = new System.Drawing.Size(974, 69);
            this.MessagesWebBrowser.TabIndex = 0;
            // 
            // xMLResponseTab
            // 
            this.xMLResponseTab.Controls.Add(this.webBrowserSoapResponse);
            this.xMLResponseTab.Location = new System.Drawing.Point(4, 4);
            this.xMLResponseTab.Name = "xMLResponseTab";
            this.xMLResponseTab.Size = new System.Drawing.Size(980, 75);
            this.xMLResponseTab.TabIndex = 2;
            this.xMLResponseTab.Text = "SOAP Response";
            this.xMLResponseTab.UseVisualStyleBackColor = true;
            // 
            // webBrowserSoapResponse
            // 
            this.webBrowserSoapResponse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowserSoapResponse.Location = new System.Drawing.Point(0, 0);
            this.webBrowserSoapResponse.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserSoapResponse.Name = "webBrowserSoapResponse";
            this.webBrowserSoapResponse.Size = new System.Drawing.Size(980, 75);
            this.webBrowserSoapResponse.TabIndex = 1;
            // 
            // WSDLInspector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(988, 470);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.ForeColor = System.Drawing.SystemColors.ActiveBorder;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "WSDLInspector";
            this.Text = "wsdlIT";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.outputTabControl.ResumeLayout(false);
            this.loggingTab.ResumeLayout(false);
            this.xMLTab.ResumeLayout(false);
            this.xMLResponseTab.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion // User interface layout--initialize controls, position them, define behavior
    }
}
