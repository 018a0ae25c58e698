using System;
using System.Drawing;
using System.Windows.Forms;

namespace AssociativeLogview
{
	/// <summary>
	/// Lets the user choose an association: the subject (hits or sessions), a first criterion and
	/// an optional second one.
	/// </summary>
	public class DlgAssociations : System.Windows.Forms.Form
	{
		/// <summary>
		/// Whether MainForm analyses right after OK; kept between dialogs.
		/// </summary>
		public static bool m_AutoAnalyse = true;

		/// <summary>
		/// The chosen association; a caller may set it before ShowDialog, the dialog shows it on
		/// Load.
		/// </summary>
		public Association m_Association = new Association();

		private const string m_NoCriteria = "(none)";

		private System.Windows.Forms.Label labelSubject;
		internal System.Windows.Forms.RadioButton radioButtonHits;
		internal System.Windows.Forms.RadioButton radioButtonSessions;
		private System.Windows.Forms.Label labelX;
		internal System.Windows.Forms.ComboBox comboBoxX;
		private System.Windows.Forms.Label labelY;
		internal System.Windows.Forms.ComboBox comboBoxY;
		public System.Windows.Forms.CheckBox checkBoxAutoAnalyse;
		internal System.Windows.Forms.Label labelMessage;
		internal System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		/// <summary> Required designer variable. </summary>
		private System.ComponentModel.Container components = null;

		public DlgAssociations()
		{
			// Required for Windows Form Designer support
			InitializeComponent();

			checkBoxAutoAnalyse.Checked = m_AutoAnalyse;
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
			this.labelSubject = new System.Windows.Forms.Label();
			this.radioButtonHits = new System.Windows.Forms.RadioButton();
			this.radioButtonSessions = new System.Windows.Forms.RadioButton();
			this.labelX = new System.Windows.Forms.Label();
			this.comboBoxX = new System.Windows.Forms.ComboBox();
			this.labelY = new System.Windows.Forms.Label();
			this.comboBoxY = new System.Windows.Forms.ComboBox();
			this.checkBoxAutoAnalyse = new System.Windows.Forms.CheckBox();
			this.labelMessage = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelSubject
			// 
			this.labelSubject.Location = new System.Drawing.Point(8, 12);
			this.labelSubject.Name = "labelSubject";
			this.labelSubject.Size = new System.Drawing.Size(96, 16);
			this.labelSubject.TabIndex = 0;
			this.labelSubject.Text = "Count";
			// 
			// radioButtonHits
			// 
			this.radioButtonHits.Location = new System.Drawing.Point(112, 8);
			this.radioButtonHits.Name = "radioButtonHits";
			this.radioButtonHits.Size = new System.Drawing.Size(80, 24);
			this.radioButtonHits.TabIndex = 1;
			this.radioButtonHits.Text = "Hits";
			this.radioButtonHits.CheckedChanged += new System.EventHandler(this.radioButtonSubject_CheckedChanged);
			// 
			// radioButtonSessions
			// 
			this.radioButtonSessions.Location = new System.Drawing.Point(200, 8);
			this.radioButtonSessions.Name = "radioButtonSessions";
			this.radioButtonSessions.Size = new System.Drawing.Size(80, 24);
			this.radioButtonSessions.TabIndex = 2;
			this.radioButtonSessions.Text = "Sessions";
			this.radioButtonSessions.CheckedChanged += new System.EventHandler(this.radioButtonSubject_CheckedChanged);
			// 
			// labelX
			// 
			this.labelX.Location = new System.Drawing.Point(8, 44);
			this.labelX.Name = "labelX";
			this.labelX.Size = new System.Drawing.Size(96, 16);
			this.labelX.TabIndex = 3;
			this.labelX.Text = "First criterion";
			// 
			// comboBoxX
			// 
			this.comboBoxX.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxX.Location = new System.Drawing.Point(112, 40);
			this.comboBoxX.MaxDropDownItems = 20;
			this.comboBoxX.Name = "comboBoxX";
			this.comboBoxX.Size = new System.Drawing.Size(200, 21);
			this.comboBoxX.TabIndex = 4;
			// 
			// labelY
			// 
			this.labelY.Location = new System.Drawing.Point(8, 76);
			this.labelY.Name = "labelY";
			this.labelY.Size = new System.Drawing.Size(96, 16);
			this.labelY.TabIndex = 5;
			this.labelY.Text = "Second criterion";
			// 
			// comboBoxY
			// 
			this.comboBoxY.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxY.Location = new System.Drawing.Point(112, 72);
			this.comboBoxY.MaxDropDownItems = 20;
			this.comboBoxY.Name = "comboBoxY";
			this.comboBoxY.Size = new System.Drawing.Size(200, 21);
			this.comboBoxY.TabIndex = 6;
			// 
			// checkBoxAutoAnalyse
			// 
			this.checkBoxAutoAnalyse.Location = new System.Drawing.Point(112, 104);
			this.checkBoxAutoAnalyse.Name = "checkBoxAutoAnalyse";
			this.checkBoxAutoAnalyse.Size = new System.Drawing.Size(200, 24);
			this.checkBoxAutoAnalyse.TabIndex = 7;
			this.checkBoxAutoAnalyse.Text = "Analyse now";
			// 
			// labelMessage
			// 
			this.labelMessage.ForeColor = System.Drawing.Color.Red;
			this.labelMessage.Location = new System.Drawing.Point(8, 136);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Size = new System.Drawing.Size(304, 16);
			this.labelMessage.TabIndex = 8;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(156, 160);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 9;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(237, 160);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 10;
			this.buttonCancel.Text = "Cancel";
			// 
			// DlgAssociations
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(320, 192);
			this.Controls.Add(this.labelSubject);
			this.Controls.Add(this.radioButtonHits);
			this.Controls.Add(this.radioButtonSessions);
			this.Controls.Add(this.labelX);
			this.Controls.Add(this.comboBoxX);
			this.Controls.Add(this.labelY);
			this.Controls.Add(this.comboBoxY);
			this.Controls.Add(this.checkBoxAutoAnalyse);
			this.Controls.Add(this.labelMessage);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgAssociations";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Association";
			this.Load += new System.EventHandler(this.DlgAssociations_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Shows the association that the caller set after the constructor.
		/// </summary>
		private void DlgAssociations_Load(object sender, System.EventArgs e)
		{
			Criteria X = m_Association.CriteriaX;
			Criteria Y = m_Association.CriteriaY;
			radioButtonHits.Checked = (m_Association.m_Subject == SubjectType.Hit);
			// Checking a subject fills the criteria lists.
			radioButtonSessions.Checked = (m_Association.m_Subject == SubjectType.Session);
			if (X != null)
				comboBoxX.SelectedItem = X;
			if (Y != null)
				comboBoxY.SelectedItem = Y;
		}

		private void radioButtonSubject_CheckedChanged(object sender, System.EventArgs e)
		{
			if (((RadioButton)sender).Checked)
				FillCriteria();
		}

		/// <summary>
		/// Lists the criteria of the chosen subject, in the order of their groups.
		/// </summary>
		private void FillCriteria()
		{
			SubjectType Subject = radioButtonHits.Checked ? SubjectType.Hit : SubjectType.Session;
			comboBoxX.Items.Clear();
			comboBoxY.Items.Clear();
			comboBoxY.Items.Add(m_NoCriteria);
			foreach (Criteria c in Criteria.Criterias)
			{
				if (c.Subject != Subject)
					continue;
				comboBoxX.Items.Add(c);
				comboBoxY.Items.Add(c);
			}
			comboBoxY.SelectedIndex = 0;
		}

		/// <summary>
		/// Closes with OK once a first criterion is chosen; no second criterion means a bar graph
		/// and a list only.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			if (comboBoxX.SelectedItem == null)
			{
				labelMessage.Text = "Please choose the first criterion.";
				return;
			}
			m_Association.m_Subject = radioButtonHits.Checked ? SubjectType.Hit : SubjectType.Session;
			m_Association.CriteriaX = (Criteria)comboBoxX.SelectedItem;
			m_Association.CriteriaY = comboBoxY.SelectedItem as Criteria;
			// A one-time analysis locks the box; only the user's own choice is kept.
			if (checkBoxAutoAnalyse.Enabled)
				m_AutoAnalyse = checkBoxAutoAnalyse.Checked;
			DialogResult = DialogResult.OK;
		}
	}
}
