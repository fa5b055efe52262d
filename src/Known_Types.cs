/*
 * Edits a list of known parameter type names plus an ignore-simple-type-identifiers flag, stored
 * as XML under the config folder. The constructor fills the list view and checkbox from the file,
 * Add and Remove change only the list view, and OK rewrites the whole file from the current state.
 * The file is a KNOWN_TYPES root holding KNOWN_TYPE/NAME entries followed by one
 * IGNORESIMPLETYPEID element, an order the loader relies on.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Xml.XPath;

namespace wsdlIT
{
	public class Known_Types : System.Windows.Forms.Form
	{

		/// <summary>
		/// Full path of the settings file, read or written by the loader, the OK handler and both
		/// static queries.
		/// </summary>
		public static readonly string KNOWN_TYPES = Schema_Locations.CONFIG_FOLDER + @"\known_types.xml";

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListView dataTypesListView;
		private System.Windows.Forms.ColumnHeader TypeName;
		private System.Windows.Forms.Button addButton;
		private System.Windows.Forms.TextBox typeTextBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button removeButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.CheckBox simpleTypeCheckBox;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.GroupBox groupBox1;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Known_Types));
			this.dataTypesListView = new System.Windows.Forms.ListView();
			this.TypeName = new System.Windows.Forms.ColumnHeader();
			this.addButton = new System.Windows.Forms.Button();
			this.typeTextBox = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.removeButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.simpleTypeCheckBox = new System.Windows.Forms.CheckBox();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dataTypesListView
			// 
			this.dataTypesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								 this.TypeName});
			this.dataTypesListView.FullRowSelect = true;
			this.dataTypesListView.GridLines = true;
			this.dataTypesListView.Location = new System.Drawing.Point(24, 19);
			this.dataTypesListView.Name = "dataTypesListView";
			this.dataTypesListView.Size = new System.Drawing.Size(188, 351);
			this.dataTypesListView.TabIndex = 0;
			this.dataTypesListView.UseCompatibleStateImageBehavior = false;
			this.dataTypesListView.View = System.Windows.Forms.View.Details;
			// 
			// TypeName
			// 
			this.TypeName.Text = "Type Name";
			this.TypeName.Width = 310;
			// 
			// addButton
			// 
			this.addButton.Location = new System.Drawing.Point(280, 127);
			this.addButton.Name = "addButton";
			this.addButton.Size = new System.Drawing.Size(75, 23);
			this.addButton.TabIndex = 1;
			this.addButton.Text = "Add";
			this.addButton.UseVisualStyleBackColor = true;
			this.addButton.Click += new System.EventHandler(this.addButton_Click);
			// 
			// typeTextBox
			// 
			this.typeTextBox.Location = new System.Drawing.Point(280, 92);
			this.typeTextBox.Name = "typeTextBox";
			this.typeTextBox.Size = new System.Drawing.Size(200, 20);
			this.typeTextBox.TabIndex = 2;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(277, 76);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(65, 13);
			this.label1.TabIndex = 3;
			this.label1.Text = "Type to Add";
			// 
			// removeButton
			// 
			this.removeButton.Location = new System.Drawing.Point(280, 165);
			this.removeButton.Name = "removeButton";
			this.removeButton.Size = new System.Drawing.Size(75, 23);
			this.removeButton.TabIndex = 4;
			this.removeButton.Text = "Remove";
			this.removeButton.UseVisualStyleBackColor = true;
			this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(370, 364);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 5;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// simpleTypeCheckBox
			// 
			this.simpleTypeCheckBox.AutoSize = true;
			this.simpleTypeCheckBox.Location = new System.Drawing.Point(280, 220);
			this.simpleTypeCheckBox.Name = "simpleTypeCheckBox";
			this.simpleTypeCheckBox.Size = new System.Drawing.Size(165, 17);
			this.simpleTypeCheckBox.TabIndex = 6;
			this.simpleTypeCheckBox.Text = "Ignore Simple Type Identifiers";
			this.simpleTypeCheckBox.UseVisualStyleBackColor = true;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(280, 364);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 7;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.dataTypesListView);
			this.groupBox1.Location = new System.Drawing.Point(13, 13);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(240, 389);
			this.groupBox1.TabIndex = 8;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Known Parameter Types";
			// 
			// Known_Types
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(495, 406);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.simpleTypeCheckBox);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.removeButton);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.typeTextBox);
			this.Controls.Add(this.addButton);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "Known_Types";
			this.Text = "Manage Known Types";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		public Known_Types()
		{
			//
			// Required for Win Form Designer support
			//
			InitializeComponent();
			// Must follow InitializeComponent, since it fills the list view and checkbox.
			Load_known_types();
		}

		/// <summary>
		/// Reads each KNOWN_TYPE's NAME text into a list view row and sets the checkbox from
		/// IGNORESIMPLETYPEID. A missing file leaves the form empty, and a load error is shown in a
		/// message box while any rows already added stay.
		/// </summary>
		public void Load_known_types()
		{
			if(File.Exists(KNOWN_TYPES))
			{ 
				XmlDocument xDoc = new XmlDocument();
				xDoc.XmlResolver = null;
				try
				{
					xDoc.Load(KNOWN_TYPES);
					XPathNavigator nav = xDoc.CreateNavigator();
					nav.MoveToFirstChild();
					string ns = xDoc.NamespaceURI;
					// Descends to the first KNOWN_TYPE and then to its NAME child, so
					// <NAME>MyType</NAME> gives a row reading MyType.
					if(nav.MoveToFirstChild() && nav.Name == "KNOWN_TYPE" && nav.MoveToFirstChild())
					{
						ListViewItem item = new ListViewItem();
						item.SubItems[0].Text = nav.Value;
						item.SubItems.Add(nav.Value);
						nav.MoveToParent();
						dataTypesListView.Items.Add(item); 
					}
					// Walks the following siblings and stops at the first one not named
					// KNOWN_TYPE, which in a file written by okButton_Click is the trailing
					// IGNORESIMPLETYPEID.
					while(nav.MoveToNext() && nav.Name == "KNOWN_TYPE")
					{
						if(nav.MoveToFirstChild())
						{
							ListViewItem item = new ListViewItem();
							item.SubItems[0].Text = nav.Value;
							item.SubItems.Add(nav.Value);
							nav.MoveToParent();
							dataTypesListView.Items.Add(item); 
						}
					}
					nav.MoveToRoot();
					nav.MoveToFirstChild();
					nav.MoveToFirstChild();
					// With no entries the flag is the root's first child; otherwise it is searched
					// for forward in document order. Only the exact texts True and False, as
					// written by bool.ToString, change the checkbox.
					if(nav.Name == "IGNORESIMPLETYPEID")
					{
						if(nav.Value.ToString() == "True")
						{
							simpleTypeCheckBox.Checked = true;
						}
						else if(nav.Value.ToString() == "False")
						{
							simpleTypeCheckBox.Checked = false;
						}
					}
					else if(nav.MoveToFollowing("IGNORESIMPLETYPEID", ns))
					{
						if(nav.Value.ToString() == "True")
						{
							simpleTypeCheckBox.Checked = true;
						}
						else if(nav.Value.ToString() == "False")
						{
							simpleTypeCheckBox.Checked = false;
						}
					}
				}
				catch(System.Exception e)
				{
					MessageBox.Show(e.Message.ToString());
				}
			}
		}

		private void addButton_Click(object sender, System.EventArgs e)
		{
			// The text is added unchecked, so empty or duplicate names are kept and later saved.
			ListViewItem item = new ListViewItem(typeTextBox.Text);
			dataTypesListView.Items.Add(item);
		}

		private void removeButton_Click(object sender, System.EventArgs e)
		{
			foreach(ListViewItem j in dataTypesListView.Items)
			{
				if(j.Selected)
				{
					j.Remove();
				}
			} 
		}

		/// <summary>
		/// Builds a fresh document rather than editing the existing file, saves it over the file,
		/// then closes the form.
		/// </summary>
		private void okButton_Click(object sender, System.EventArgs e)
		{
			if (!Directory.Exists(Schema_Locations.CONFIG_FOLDER))
			{
				Directory.CreateDirectory(Schema_Locations.CONFIG_FOLDER);
			} 
			StreamWriter sw = File.CreateText(KNOWN_TYPES);
			//release the file.
			sw.Close();
			XmlDocument doc = new XmlDocument();
			XmlNode xmlDeclaration = doc.CreateNode(XmlNodeType.XmlDeclaration,"","" );
			doc.AppendChild(xmlDeclaration);
			XmlNode rootNode = doc.CreateNode(XmlNodeType.Element,"KNOWN_TYPES","" );
			doc.AppendChild(rootNode);
			foreach(ListViewItem item in dataTypesListView.Items)
			{
				XmlNode valueNode = doc.CreateNode(XmlNodeType.Element,"KNOWN_TYPE","" );
				rootNode.AppendChild(valueNode);
				XmlElement elementName = doc.CreateElement("NAME");
				XmlText headerNameText = doc.CreateTextNode(item.SubItems[0].Text);
				elementName.AppendChild(headerNameText);
				valueNode.AppendChild(elementName);
			}
			// Written after every KNOWN_TYPE so that the loader's sibling loop ends on it.
			XmlElement simpleTypeName = doc.CreateElement("IGNORESIMPLETYPEID");
			{
				XmlText simpleTypeIgnore = doc.CreateTextNode(simpleTypeCheckBox.Checked.ToString());
				simpleTypeName.AppendChild(simpleTypeIgnore);
				rootNode.AppendChild(simpleTypeName);
				doc.Save(KNOWN_TYPES);
				this.Close();
			}
		}

		/// <summary>
		/// Returns false when the file is missing or fails to load; otherwise it positions the
		/// navigator on the root element and leaves the lookup to Schema_Locations.entryexists.
		/// </summary>
		public static bool isKnownType(string type)
		{
			bool hasType = false;
			if(File.Exists(KNOWN_TYPES))
			{
				XmlDocument xDoc = new XmlDocument();
				xDoc.XmlResolver = null;
				try
				{
					xDoc.Load(KNOWN_TYPES);
					XPathNavigator nav = xDoc.CreateNavigator();
					if(nav.MoveToFirstChild())
					{
						hasType = Schema_Locations.entryexists(type, ref nav);
					}
				}
				catch(System.Exception e)
				{
					MessageBox.Show(e.Message.ToString());
				}

			}
			return hasType;
		}

		/// <summary>
		/// Uses the same flag lookup as Load_known_types but returns the result; a missing file, a
		/// load error, or text other than True yields false.
		/// </summary>
		public static bool ignoreSimpleTypeId()
		{
			bool returnBool = false;
			if(File.Exists(KNOWN_TYPES))
			{
				XmlDocument xDoc = new XmlDocument();
				xDoc.XmlResolver = null;
				try
				{
					xDoc.Load(KNOWN_TYPES);
					XPathNavigator nav = xDoc.CreateNavigator();
					string ns = xDoc.NamespaceURI;
					nav.MoveToRoot();
					nav.MoveToFirstChild();
					nav.MoveToFirstChild();
					if(nav.Name == "IGNORESIMPLETYPEID")
					{
						if(nav.Value.ToString() == "True")
						{
							returnBool = true;
						}
						else if(nav.Value.ToString() == "False")
						{
							returnBool = false;
						}
					}
					else if(nav.MoveToFollowing("IGNORESIMPLETYPEID", ns))
					{
						if(nav.Value.ToString() == "True")
						{
							returnBool = true;
						}
						else if(nav.Value.ToString() == "False")
						{
							returnBool = false;
						}
					}
				}
				catch(System.Exception e)
				{
					MessageBox.Show(e.Message.ToString());
				}

			}
			return returnBool;
		}
	}

}
