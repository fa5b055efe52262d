/*
 * Dialog that shows the message name with the destination URL and SOAP action filled in for
 * editing. On OK it copies both boxes into the public fields and closes with DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace wsdlIT.SOAP
{
	/// <summary>
	/// Asks where a request's SOAP message goes: the destination URL and the SOAP action, both
	/// filled from the description and both editable.
	/// </summary>
	public class SendSOAPMessage : System.Windows.Forms.Form
	{
		/// <summary>
		/// Both fields stay null unless OK is clicked; Cancel or closing the window leaves them
		/// unset.
		/// </summary>
		public string Destination_url;
		public string SOAP_ACTION;

		private System.Windows.Forms.Label labelMessage;
		private System.Windows.Forms.Label labelUrl;
		private System.Windows.Forms.TextBox urlTextBox;
		private System.Windows.Forms.Label labelAction;
		private System.Windows.Forms.TextBox actionTextBox;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button buttonCancel;

		private void InitializeComponent()
		{
			this.labelMessage = new System.Windows.Forms.Label();
			this.labelUrl = new System.Windows.Forms.Label();
			this.urlTextBox = new System.Windows.Forms.TextBox();
			this.labelAction = new System.Windows.Forms.Label();
			this.actionTextBox = new System.Windows.Forms.TextBox();
			this.okButton = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelMessage
			// 
			this.labelMessage.AutoSize = true;
			this.labelMessage.Location = new System.Drawing.Point(12, 15);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.TabIndex = 0;
			// 
			// labelUrl
			// 
			this.labelUrl.AutoSize = true;
			this.labelUrl.Location = new System.Drawing.Point(12, 45);
			this.labelUrl.Name = "labelUrl";
			this.labelUrl.TabIndex = 1;
			this.labelUrl.Text = "Destination URL";
			// 
			// urlTextBox
			// 
			this.urlTextBox.Location = new System.Drawing.Point(15, 61);
			this.urlTextBox.Name = "urlTextBox";
			this.urlTextBox.Size = new System.Drawing.Size(430, 20);
			this.urlTextBox.TabIndex = 2;
			// 
			// labelAction
			// 
			this.labelAction.AutoSize = true;
			this.labelAction.Location = new System.Drawing.Point(12, 92);
			this.labelAction.Name = "labelAction";
			this.labelAction.TabIndex = 3;
			this.labelAction.Text = "SOAP Action";
			// 
			// actionTextBox
			// 
			this.actionTextBox.Location = new System.Drawing.Point(15, 108);
			this.actionTextBox.Name = "actionTextBox";
			this.actionTextBox.Size = new System.Drawing.Size(430, 20);
			this.actionTextBox.TabIndex = 4;
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(370, 144);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 5;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(280, 144);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 6;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// SendSOAPMessage
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(460, 180);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.actionTextBox);
			this.Controls.Add(this.labelAction);
			this.Controls.Add(this.urlTextBox);
			this.Controls.Add(this.labelUrl);
			this.Controls.Add(this.labelMessage);
			this.MaximizeBox = false;
			this.Name = "SendSOAPMessage";
			this.Text = "Send SOAP Message";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public SendSOAPMessage(string messageName, string serviceHostAddress, string soapAction)
		{
			InitializeComponent();
			labelMessage.Text = "Message: " + messageName;
			urlTextBox.Text = serviceHostAddress;
			actionTextBox.Text = soapAction;
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			Destination_url = urlTextBox.Text;
			SOAP_ACTION = actionTextBox.Text;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
