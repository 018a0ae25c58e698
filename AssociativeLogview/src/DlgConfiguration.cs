/*
 * Shows one configuration table at a time in a grid bound straight to MainForm's DataSet, so edits
 * change it at once. OK commits the pending grid edit, accepts all changes and has MainForm save
 * and apply them. Closing then rejects whatever was not accepted: nothing after OK, and every edit
 * since the last accept after Cancel.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace AssociativeLogview
{
	/// <summary>
	/// Edits the configuration tables one at a time. OK saves them to Config.xml and applies
	/// them to the next import; Cancel drops the edits.
	/// </summary>
	public class DlgConfiguration : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		internal System.Windows.Forms.ComboBox comboBoxTable;
		internal System.Windows.Forms.DataGridView dataGridView1;
		internal System.Windows.Forms.Button buttonAddRow;
		internal System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		/// <summary> Required designer variable. </summary>
		private System.ComponentModel.Container components = null;

		public DlgConfiguration()
		{
			// Required for Windows Form Designer support
			InitializeComponent();

			// Items go in Tables order, so a combo index is also a table index.
			foreach (DataTable t in MainForm.TheMainForm.configuration1.Tables)
				comboBoxTable.Items.Add(t.TableName);
			// This fires SelectedIndexChanged, already wired by InitializeComponent, and binds the
			// grid to the first table.
			comboBoxTable.SelectedIndex = 0;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.comboBoxTable = new System.Windows.Forms.ComboBox();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.buttonAddRow = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Table";
			// 
			// comboBoxTable
			// 
			this.comboBoxTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTable.Location = new System.Drawing.Point(64, 8);
			this.comboBoxTable.Name = "comboBoxTable";
			this.comboBoxTable.Size = new System.Drawing.Size(240, 21);
			this.comboBoxTable.TabIndex = 1;
			this.comboBoxTable.SelectedIndexChanged += new System.EventHandler(this.comboBoxTable_SelectedIndexChanged);
			// 
			// dataGridView1
			// 
			this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			// Rows are added with buttonAddRow: Mono's grid fails on its own new-row line.
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.Location = new System.Drawing.Point(8, 40);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.Size = new System.Drawing.Size(584, 392);
			this.dataGridView1.TabIndex = 2;
			// 
			// buttonAddRow
			// 
			this.buttonAddRow.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.buttonAddRow.Location = new System.Drawing.Point(8, 440);
			this.buttonAddRow.Name = "buttonAddRow";
			this.buttonAddRow.TabIndex = 5;
			this.buttonAddRow.Text = "Add Row";
			this.buttonAddRow.Click += new System.EventHandler(this.buttonAddRow_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.buttonOK.Location = new System.Drawing.Point(436, 440);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 3;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(517, 440);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.Text = "Cancel";
			// 
			// DlgConfiguration
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(600, 472);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboBoxTable);
			this.Controls.Add(this.dataGridView1);
			this.Controls.Add(this.buttonAddRow);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Name = "DlgConfiguration";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Configuration Tables";
			this.Closed += new System.EventHandler(this.DlgConfiguration_Closed);
			this.ResumeLayout(false);

		}
		#endregion

		private void comboBoxTable_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			dataGridView1.DataSource = MainForm.TheMainForm.configuration1.Tables[comboBoxTable.SelectedIndex];
		}

		private void buttonAddRow_Click(object sender, System.EventArgs e)
		{
			DataTable t = MainForm.TheMainForm.configuration1.Tables[comboBoxTable.SelectedIndex];
			// The new row is typed, has the column defaults and, in keyed tables, the next key
			// number.
			t.Rows.Add(t.NewRow());
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Both steps must run before AcceptChanges; otherwise the cell still being edited is
			// not yet in the table and is left out of the save.
			dataGridView1.EndEdit();
			BindingContext[dataGridView1.DataSource].EndCurrentEdit();
			MainForm.TheMainForm.configuration1.AcceptChanges();
			MainForm.TheMainForm.ConfigSave();
			MainForm.TheMainForm.ConfigApply();
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Whatever was not accepted by OK is dropped.
		/// </summary>
		private void DlgConfiguration_Closed(object sender, System.EventArgs e)
		{
			MainForm.TheMainForm.configuration1.RejectChanges();
		}
	}
}
