/*
 * Keeps namespace-to-schema-file pairs in one XML file (NSTOSCHEMA) under the per-user application
 * data folder, and provides a dialog for editing them. The dialog loads every pair at
 * construction. Add and Remove change only the list, OK rewrites the whole file from it, and
 * Cancel saves nothing. The static methods work on the file directly: each lookup or update reads
 * it again through readSchemaNsAssocs, and each update rewrites it whole through
 * writeSchemaNsAssocs, so nothing is cached between calls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Xml.XPath;
using wsdlIT.GLOBILIZATION;
using wsdlIT.Logging;

namespace wsdlIT
{
	/// <summary>
	/// Keeps which schema file belongs to each namespace, in one settings file, and lets the user
	/// manage those pairs.
	/// </summary>
	public class Schema_Locations : System.Windows.Forms.Form
	{
		/// <summary>
		/// Per-user folder; writeSchemaNsAssocs and Export_Columns create it before saving if it
		/// does not exist.
		/// </summary>
		public static readonly string CONFIG_FOLDER = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\" +
			Resource1.APPLICATION_SESSION_ROOT_FOLDER + @"\" + Resource1.CONFIG_FOLDER;
		public static readonly string NSTOSCHEMA = CONFIG_FOLDER + @"\" + Resource1.NSTOSCHEMAFILE;

		private System.Windows.Forms.ListView schemasListView;
		private System.Windows.Forms.ColumnHeader NamespaceName;
		private System.Windows.Forms.ColumnHeader SchemaLocation;
		private System.Windows.Forms.Button addButton;
		private System.Windows.Forms.TextBox namespaceTextBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button removeButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;

		private void InitializeComponent()
		{
			this.schemasListView = new System.Windows.Forms.ListView();
			this.NamespaceName = new System.Windows.Forms.ColumnHeader();
			this.SchemaLocation = new System.Windows.Forms.ColumnHeader();
			this.addButton = new System.Windows.Forms.Button();
			this.namespaceTextBox = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.removeButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// schemasListView
			// 
			this.schemasListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							   this.NamespaceName,
																							   this.SchemaLocation});
			this.schemasListView.FullRowSelect = true;
			this.schemasListView.GridLines = true;
			this.schemasListView.Location = new System.Drawing.Point(24, 19);
			this.schemasListView.Name = "schemasListView";
			this.schemasListView.Size = new System.Drawing.Size(440, 351);
			this.schemasListView.TabIndex = 0;
			this.schemasListView.UseCompatibleStateImageBehavior = false;
			this.schemasListView.View = System.Windows.Forms.View.Details;
			// 
			// NamespaceName
			// 
			this.NamespaceName.Text = "Namespace";
			this.NamespaceName.Width = 200;
			// 
			// SchemaLocation
			// 
			this.SchemaLocation.Text = "Schema Location";
			this.SchemaLocation.Width = 236;
			// 
			// addButton
			// 
			this.addButton.Location = new System.Drawing.Point(532, 127);
			this.addButton.Name = "addButton";
			this.addButton.Size = new System.Drawing.Size(75, 23);
			this.addButton.TabIndex = 1;
			this.addButton.Text = "Add";
			this.addButton.UseVisualStyleBackColor = true;
			this.addButton.Click += new System.EventHandler(this.addButton_Click);
			// 
			// namespaceTextBox
			// 
			this.namespaceTextBox.Location = new System.Drawing.Point(532, 92);
			this.namespaceTextBox.Name = "namespaceTextBox";
			this.namespaceTextBox.Size = new System.Drawing.Size(200, 20);
			this.namespaceTextBox.TabIndex = 2;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(529, 76);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(95, 13);
			this.label1.TabIndex = 3;
			this.label1.Text = "Namespace to Add";
			// 
			// removeButton
			// 
			this.removeButton.Location = new System.Drawing.Point(532, 165);
			this.removeButton.Name = "removeButton";
			this.removeButton.Size = new System.Drawing.Size(75, 23);
			this.removeButton.TabIndex = 4;
			this.removeButton.Text = "Remove";
			this.removeButton.UseVisualStyleBackColor = true;
			this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(622, 364);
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
			this.buttonCancel.Location = new System.Drawing.Point(532, 364);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 6;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.schemasListView);
			this.groupBox1.Location = new System.Drawing.Point(13, 13);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(490, 389);
			this.groupBox1.TabIndex = 7;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Namespace Schema Locations";
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "XML Schema (*.xsd)|*.xsd|All files (*.*)|*.*";
			// 
			// Schema_Locations
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(747, 406);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.removeButton);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.namespaceTextBox);
			this.Controls.Add(this.addButton);
			this.MaximizeBox = false;
			this.Name = "Schema_Locations";
			this.Text = "Manage Namespace Schemas";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public Schema_Locations()
		{
			InitializeComponent();
			foreach (string[] pair in readSchemaNsAssocs())
			{
				schemasListView.Items.Add(new ListViewItem(pair));
			}
		}

		private void addButton_Click(object sender, System.EventArgs e)
		{
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				// The namespace is taken as typed, even when empty, and is not checked against the
				// list. Forward slashes in the chosen path become backslashes.
				schemasListView.Items.Add(new ListViewItem(new string[] { namespaceTextBox.Text, openFileDialog1.FileName.Replace("/", @"\") }));
			}
		}

		private void removeButton_Click(object sender, System.EventArgs e)
		{
			foreach (ListViewItem j in schemasListView.SelectedItems)
			{
				j.Remove();
			}
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			List<string[]> pairs = new List<string[]>();
			foreach (ListViewItem item in schemasListView.Items)
			{
				// Pairs are saved in list order, which decides which pair setSchemaRef finds first
				// for a repeated namespace.
				pairs.Add(new string[] { item.SubItems[0].Text, item.SubItems[1].Text });
			}
			writeSchemaNsAssocs(pairs);
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Reads every NAMESPACE and SCHEMA_LOCATION pair of the store; a missing file gives none.
		/// </summary>
		private static List<string[]> readSchemaNsAssocs()
		{
			List<string[]> pairs = new List<string[]>();
			if (File.Exists(NSTOSCHEMA))
			{
				XmlDocument xDoc = new XmlDocument();
				xDoc.XmlResolver = null;
				try
				{
					xDoc.Load(NSTOSCHEMA);
					XPathNavigator nav = xDoc.CreateNavigator();
					// The first move reaches the root element and the second its first
					// NS_TO_SCHEMA entry; an empty root gives no pairs.
					if (nav.MoveToFirstChild() && nav.MoveToFirstChild())
					{
						do
						{
							// The clone steps into the entry, leaving nav on the entry so
							// MoveToNext can reach the next one.
							XPathNavigator pairnav = nav.Clone();
							if (pairnav.MoveToFirstChild())
							{
								string ns = pairnav.Value;
								// Children are read by position, not by name: the first gives the
								// namespace and the second the location, which is empty when
								// missing.
								string location = pairnav.MoveToNext() ? pairnav.Value : "";
								pairs.Add(new string[] { ns, location });
							}
						} while (nav.MoveToNext());
					}
				}
				catch (System.Exception e)
				{
					// A load or read error is logged, and the pairs gathered so far are still
					// returned.
					Logger.Instance.LogError(string.Format("Namespace Schemas " + e.Message + " '{0}'", typeof(Schema_Locations).Name));
				}
			}
			return pairs;
		}

		private static void writeSchemaNsAssocs(List<string[]> pairs)
		{
			if (!Directory.Exists(CONFIG_FOLDER))
			{
				Directory.CreateDirectory(CONFIG_FOLDER);
			}
			XmlDocument doc = new XmlDocument();
			doc.AppendChild(doc.CreateNode(XmlNodeType.XmlDeclaration, "", ""));
			XmlNode rootNode = doc.CreateNode(XmlNodeType.Element, "NS_TO_SCHEMAS", "");
			doc.AppendChild(rootNode);
			foreach (string[] pair in pairs)
			{
				XmlNode valueNode = doc.CreateNode(XmlNodeType.Element, "NS_TO_SCHEMA", "");
				rootNode.AppendChild(valueNode);
				XmlElement nsElement = doc.CreateElement("NAMESPACE");
				nsElement.AppendChild(doc.CreateTextNode(pair[0]));
				valueNode.AppendChild(nsElement);
				XmlElement locationElement = doc.CreateElement("SCHEMA_LOCATION");
				locationElement.AppendChild(doc.CreateTextNode(pair[1]));
				valueNode.AppendChild(locationElement);
			}
			// Save replaces the whole file with exactly the pairs passed in.
			doc.Save(NSTOSCHEMA);
		}

		/// <summary>
		/// True, with the location, when the store holds ns; otherwise schemaLocation is left as
		/// it was.
		/// </summary>
		public static bool setSchemaRef(string ns, ref string schemaLocation)
		{
			foreach (string[] pair in readSchemaNsAssocs())
			{
				// The match is exact and case-sensitive, and the first matching pair wins.
				if (pair[0] == ns)
				{
					schemaLocation = pair[1];
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Records the location for ns, replacing an earlier one.
		/// </summary>
		public static void updateSchemaNsAssoc(string ns, string schemaLocation)
		{
			List<string[]> pairs = readSchemaNsAssocs();
			// Every earlier pair for ns is dropped before appending, so ns ends up with one entry
			// at the end of the file. If the read failed, the file is rewritten from whatever was
			// returned plus this pair.
			pairs.RemoveAll(pair => pair[0] == ns);
			pairs.Add(new string[] { ns, schemaLocation });
			writeSchemaNsAssocs(pairs);
		}

		/// <summary>
		/// When the schema being parsed has the param's namespace as its target namespace, that
		/// file becomes the param's schema and the pair is recorded.
		/// </summary>
		public static void updateForCurrentSchemaNsAssoc(subparam param, string currentSchema, ref string schemaUrl)
		{
			// An empty or nonexistent currentSchema leaves schemaUrl and the store unchanged.
			if (currentSchema.Length > 0 && File.Exists(currentSchema))
			{
				XmlDocument xDoc = new XmlDocument();
				xDoc.XmlResolver = null;
				try
				{
					xDoc.Load(currentSchema);
					// Only the root element's targetNamespace is compared, with an exact match
					// against the param's Nspace.
					if (xDoc.DocumentElement.GetAttribute("targetNamespace") == param.Nspace)
					{
						schemaUrl = currentSchema;
						updateSchemaNsAssoc(param.Nspace, currentSchema);
					}
				}
				catch (System.Exception e)
				{
					Logger.Instance.LogError(string.Format("Namespace Schemas " + e.Message + " '{0}'", typeof(Schema_Locations).Name));
				}
			}
		}

		/// <summary>
		/// nav stands on a root element; true when one of its entries has value as its first
		/// child's text.
		/// </summary>
		public static bool entryexists(string value, ref XPathNavigator nav)
		{
			// Works on a clone, so the caller's nav keeps its position even though it is passed by
			// ref.
			XPathNavigator entry = nav.Clone();
			if (entry.MoveToFirstChild())
			{
				do
				{
					XPathNavigator first = entry.Clone();
					// Compares the text of each entry's first child; with nav on NS_TO_SCHEMAS,
					// that is each NAMESPACE value.
					if (first.MoveToFirstChild() && first.Value == value)
					{
						return true;
					}
				} while (entry.MoveToNext());
			}
			return false;
		}
	}
}
