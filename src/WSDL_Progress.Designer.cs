namespace wsdlIT {
    partial class WSDL_Progress {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WSDL_Progress));
            this.wsdlProgressBar = new System.Windows.Forms.ProgressBar();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // wsdlProgressBar
            // 
            this.wsdlProgressBar.Location = new System.Drawing.Point(12, 25);
            this.wsdlProgressBar.Name = "wsdlProgressBar";
            this.wsdlProgressBar.Size = new System.Drawing.Size(420, 23);
            this.wsdlProgressBar.TabIndex = 0;
            // 
            // WSDL_Progress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(453, 73);
            this.Controls.Add(this.wsdlProgressBar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "WSDL_Progress";
            this.Text = "WSDL Progress";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ProgressBar wsdlProgressBar;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
    }
}
