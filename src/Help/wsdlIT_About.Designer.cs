namespace wsdlIT.Help
{
    partial class wsdlIT_About
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(wsdlIT_About));
            this.pictureBoxAboutBanner = new System.Windows.Forms.PictureBox();
            this.labelSoftwareInfo = new System.Windows.Forms.Label();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.labelManufacturer = new System.Windows.Forms.Label();
            this.labelSoftwareInfo2 = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.labelRegisteredStatus = new System.Windows.Forms.Label();
            this.labelRegisterLink = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAboutBanner)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxAboutBanner
            // 
            this.pictureBoxAboutBanner.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxAboutBanner.Image")));
            this.pictureBoxAboutBanner.Location = new System.Drawing.Point(0, -1);
            this.pictureBoxAboutBanner.Name = "pictureBoxAboutBanner";
            this.pictureBoxAboutBanner.Size = new System.Drawing.Size(503, 73);
            this.pictureBoxAboutBanner.TabIndex = 0;
            this.pictureBoxAboutBanner.TabStop = false;
            // 
            // labelSoftwareInfo
            // 
            this.labelSoftwareInfo.AutoSize = true;
            this.labelSoftwareInfo.BackColor = System.Drawing.SystemColors.Window;
            this.labelSoftwareInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSoftwareInfo.Location = new System.Drawing.Point(255, 26);
            this.labelSoftwareInfo.Name = "labelSoftwareInfo";
            this.labelSoftwareInfo.Size = new System.Drawing.Size(64, 25);
            this.labelSoftwareInfo.TabIndex = 1;
            this.labelSoftwareInfo.Text = "label1";
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.SystemColors.Control;
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Location = new System.Drawing.Point(35, 136);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(424, 103);
            this.richTextBox1.TabIndex = 2;
            this.richTextBox1.Text = resources.GetString("richTextBox1.Text");
            // 
            // labelManufacturer
            // 
            this.labelManufacturer.AutoSize = true;
            this.labelManufacturer.Location = new System.Drawing.Point(32, 111);
            this.labelManufacturer.Name = "labelManufacturer";
            this.labelManufacturer.Size = new System.Drawing.Size(35, 13);
            this.labelManufacturer.TabIndex = 3;
            this.labelManufacturer.Text = "label1";
            // 
            // labelSoftwareInfo2
            // 
            this.labelSoftwareInfo2.AutoSize = true;
            this.labelSoftwareInfo2.Location = new System.Drawing.Point(32, 90);
            this.labelSoftwareInfo2.Name = "labelSoftwareInfo2";
            this.labelSoftwareInfo2.Size = new System.Drawing.Size(35, 13);
            this.labelSoftwareInfo2.TabIndex = 4;
            this.labelSoftwareInfo2.Text = "label1";
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(349, 259);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(100, 23);
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // labelRegisteredStatus
            // 
            this.labelRegisteredStatus.AutoSize = true;
            this.labelRegisteredStatus.Location = new System.Drawing.Point(32, 259);
            this.labelRegisteredStatus.Name = "labelRegisteredStatus";
            this.labelRegisteredStatus.Size = new System.Drawing.Size(35, 13);
            this.labelRegisteredStatus.TabIndex = 6;
            this.labelRegisteredStatus.Text = "label1";
            // 
            // labelRegisterLink
            // 
            this.labelRegisterLink.AutoSize = true;
            this.labelRegisterLink.LinkColor = System.Drawing.Color.CornflowerBlue;
            this.labelRegisterLink.Location = new System.Drawing.Point(32, 283);
            this.labelRegisterLink.Name = "labelRegisterLink";
            this.labelRegisterLink.Size = new System.Drawing.Size(55, 13);
            this.labelRegisterLink.TabIndex = 7;
            this.labelRegisterLink.TabStop = true;
            this.labelRegisterLink.Text = "linkLabel1";
            this.labelRegisterLink.VisitedLinkColor = System.Drawing.Color.CornflowerBlue;
            // 
            // wsdlIT_About
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(504, 315);
            this.Controls.Add(this.labelRegisterLink);
            this.Controls.Add(this.labelRegisteredStatus);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.labelSoftwareInfo2);
            this.Controls.Add(this.labelManufacturer);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.labelSoftwareInfo);
            this.Controls.Add(this.pictureBoxAboutBanner);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "wsdlIT_About";
            this.Text = "About wsdlIT";
            this.Load += new System.EventHandler(this.wsdlIT_About_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAboutBanner)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBoxAboutBanner;
        private System.Windows.Forms.Label labelSoftwareInfo;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Label labelManufacturer;
        private System.Windows.Forms.Label labelSoftwareInfo2;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Label labelRegisteredStatus;
        private System.Windows.Forms.LinkLabel labelRegisterLink;
    }
}
