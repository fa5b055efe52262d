/*
 * Password prompt form: the constructor prefills a masked text box, and OK copies any non-empty
 * text into the public Password field and closes the form, while empty text only shows a message.
 * Password stays null unless OK accepted text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace wsdlIT
{
    public class Protection_Password : Form
    {
        public string Password;
        private IContainer components;
        private TextBox passwordTextBox;
        private Button okButton;

        public Protection_Password(string pass)
        {
          
            InitializeComponent();
            // Must follow InitializeComponent, which creates the text box.
            passwordTextBox.Text = pass;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if ( passwordTextBox.Text.Length > 0 )
            {
            Password = passwordTextBox.Text;
            this.Close();
            }
            else
            {
                MessageBox.Show("Passsword Field Empty");
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.passwordTextBox = new TextBox();
            this.okButton = new Button();
            this.SuspendLayout();
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.Location = new Point(30, 26);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.PasswordChar = '*';
            this.passwordTextBox.Size = new Size(258, 20);
            this.passwordTextBox.TabIndex = 0;
            // 
            // okButton
            // 
            this.okButton.Location = new Point(213, 52);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // Protection_Password
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(316, 82);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.passwordTextBox);
            this.Name = "Protection_Password";
            this.Text = "Protection_Password";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
