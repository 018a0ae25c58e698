using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace AssociativeLogview
{
	/// <summary>
	/// Dialog to show details about the loaded data
	/// </summary>
	public class DlgDataDetails : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Button buttonExport;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button buttonDeleteDayData;
		private System.Windows.Forms.ListView listViewDataDays;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button buttonExportMatrix;
		private System.Windows.Forms.Button buttonExportBarGraph;
		private System.Windows.Forms.Button buttonExportList;
		private System.Windows.Forms.Button buttonClose;
		/// <summary> Required designer variable. </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// True if data dirty, i.e. need to ask user to save when closing
		/// </summary>
		public bool m_DataDirty = false;

		/// <summary>
		/// Constructor
		/// </summary>
		public DlgDataDetails()
		{
			// Required for Windows Form Designer support
			InitializeComponent();

			UpdateDayDataList();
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
			this.label28 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.buttonExport = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.buttonDeleteDayData = new System.Windows.Forms.Button();
			this.listViewDataDays = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.label22 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.buttonExportMatrix = new System.Windows.Forms.Button();
			this.buttonExportBarGraph = new System.Windows.Forms.Button();
			this.buttonExportList = new System.Windows.Forms.Button();
			this.buttonClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label28
			// 
			this.label28.Location = new System.Drawing.Point(136, 112);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(40, 16);
			this.label28.TabIndex = 31;
			this.label28.Text = "Export";
			// 
			// label26
			// 
			this.label26.Location = new System.Drawing.Point(136, 40);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(40, 16);
			this.label26.TabIndex = 30;
			this.label26.Text = "Modify";
			// 
			// buttonExport
			// 
			this.buttonExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonExport.ImageIndex = 0;
			this.buttonExport.Location = new System.Drawing.Point(136, 136);
			this.buttonExport.Name = "buttonExport";
			this.buttonExport.Size = new System.Drawing.Size(176, 24);
			this.buttonExport.TabIndex = 29;
			this.buttonExport.Text = "Export overview as text file ...";
			this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(8, 8);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(88, 32);
			this.label4.TabIndex = 28;
			this.label4.Text = "For these Days Data is loaded";
			// 
			// buttonDeleteDayData
			// 
			this.buttonDeleteDayData.BackColor = System.Drawing.Color.Transparent;
			this.buttonDeleteDayData.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonDeleteDayData.ImageIndex = 0;
			this.buttonDeleteDayData.Location = new System.Drawing.Point(136, 64);
			this.buttonDeleteDayData.Name = "buttonDeleteDayData";
			this.buttonDeleteDayData.Size = new System.Drawing.Size(176, 24);
			this.buttonDeleteDayData.TabIndex = 27;
			this.buttonDeleteDayData.Text = "Delete data for selected days";
			this.buttonDeleteDayData.Click += new System.EventHandler(this.buttonDeleteDayData_Click);
			// 
			// listViewDataDays
			// 
			this.listViewDataDays.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.listViewDataDays.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								this.columnHeader1});
			this.listViewDataDays.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.listViewDataDays.Location = new System.Drawing.Point(8, 40);
			this.listViewDataDays.Name = "listViewDataDays";
			this.listViewDataDays.Size = new System.Drawing.Size(112, 464);
			this.listViewDataDays.TabIndex = 26;
			this.listViewDataDays.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Tag";
			this.columnHeader1.Width = 108;
			// 
			// label22
			// 
			this.label22.BackColor = System.Drawing.Color.Yellow;
			this.label22.ForeColor = System.Drawing.Color.Yellow;
			this.label22.Location = new System.Drawing.Point(176, 48);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(128, 1);
			this.label22.TabIndex = 32;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Yellow;
			this.label1.ForeColor = System.Drawing.Color.Yellow;
			this.label1.Location = new System.Drawing.Point(176, 120);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(128, 1);
			this.label1.TabIndex = 33;
			// 
			// buttonExportMatrix
			// 
			this.buttonExportMatrix.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonExportMatrix.ImageIndex = 0;
			this.buttonExportMatrix.Location = new System.Drawing.Point(136, 168);
			this.buttonExportMatrix.Name = "buttonExportMatrix";
			this.buttonExportMatrix.Size = new System.Drawing.Size(176, 24);
			this.buttonExportMatrix.TabIndex = 34;
			this.buttonExportMatrix.Text = "Export matrix as image file...";
			this.buttonExportMatrix.Click += new System.EventHandler(this.buttonExportMatrix_Click);
			// 
			// buttonExportBarGraph
			// 
			this.buttonExportBarGraph.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonExportBarGraph.ImageIndex = 0;
			this.buttonExportBarGraph.Location = new System.Drawing.Point(136, 200);
			this.buttonExportBarGraph.Name = "buttonExportBarGraph";
			this.buttonExportBarGraph.Size = new System.Drawing.Size(176, 24);
			this.buttonExportBarGraph.TabIndex = 35;
			this.buttonExportBarGraph.Text = "Export bar graph as image file...";
			this.buttonExportBarGraph.Click += new System.EventHandler(this.buttonExportBarGraph_Click);
			// 
			// buttonExportList
			// 
			this.buttonExportList.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonExportList.ImageIndex = 0;
			this.buttonExportList.Location = new System.Drawing.Point(136, 232);
			this.buttonExportList.Name = "buttonExportList";
			this.buttonExportList.Size = new System.Drawing.Size(176, 24);
			this.buttonExportList.TabIndex = 36;
			this.buttonExportList.Text = "Export list as text file...";
			this.buttonExportList.Click += new System.EventHandler(this.buttonExportList_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Location = new System.Drawing.Point(240, 480);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.TabIndex = 37;
			this.buttonClose.Text = "Close";
			// 
			// DlgDataDetails
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(320, 510);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.buttonExportList);
			this.Controls.Add(this.buttonExportBarGraph);
			this.Controls.Add(this.buttonExportMatrix);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label22);
			this.Controls.Add(this.label28);
			this.Controls.Add(this.label26);
			this.Controls.Add(this.buttonExport);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.buttonDeleteDayData);
			this.Controls.Add(this.listViewDataDays);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "DlgDataDetails";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Data Details";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Fill dialog with existing data
		/// </summary>
		private void UpdateDayDataList()
		{
			listViewDataDays.Items.Clear();
			IList DaysArray = MainForm.TheMainForm.m_Data.DayAccesses.GetKeyList();
			for (int i = DaysArray.Count-1; i >= 0; i--)
			{
				DateTime Day = (DateTime) DaysArray[i];
				ListViewItem NewListViewItem = new ListViewItem(Day.ToString("dd.MM.yy (ddd)"));
				NewListViewItem.Tag = Day;
				listViewDataDays.Items.Add(NewListViewItem);
			}
		}

		/// <summary>
		/// Delete data for selected days
		/// </summary>
		private void buttonDeleteDayData_Click(object sender, System.EventArgs e)
		{
			if (listViewDataDays.SelectedItems.Count == 0)
			{
				MessageBox.Show("Please select at least one day");
				return;
			}
			foreach (ListViewItem LI in listViewDataDays.SelectedItems)
			{
				MainForm.TheMainForm.m_Data.DayAccesses.Remove((DateTime) LI.Tag);
			}
			UpdateDayDataList();
			m_DataDirty = true;
		}
		
		/// <summary>
		/// Export
		/// </summary>
		private void buttonExport_Click(object sender, System.EventArgs e)
		{
			MainForm.TheMainForm.ctlOverview1.Export();
		}

		/// <summary>
		/// Export as picture
		/// </summary>
		private void buttonExportMatrix_Click(object sender, System.EventArgs e)
		{
			MainForm.TheMainForm.AssocMap.Export();		
		}

		/// <summary>
		/// Export as picture
		/// </summary>
		private void buttonExportBarGraph_Click(object sender, System.EventArgs e)
		{
			MainForm.TheMainForm.chartView1.Export();		
		}

		/// <summary>
		/// Export a list view
		/// </summary>
		private void buttonExportList_Click(object sender, System.EventArgs e)
		{
			MainForm.TheMainForm.listView1.Export();		
		}
	}
}
