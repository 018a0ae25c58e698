/*
 * Shows either the demo days left or an expired notice, and collects a name, company and license
 * key in public text boxes that can still be read after the dialog closes. Demo and Exit close the
 * form through their preset DialogResult values, while Register closes it only after the key check
 * in its click handler and otherwise keeps it open with a red message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AssociativeLogview
{
	/// <summary>
	/// Asks at start whether to go on in demo mode, to register, or to leave. Closes with OK for
	/// the demo, Yes for a registration with a valid key, Cancel to leave.
	/// </summary>
	public class DlgRegister : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelDemo;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.Label labelCompany;
		private System.Windows.Forms.Label labelKey;
		public System.Windows.Forms.TextBox textBoxName;
		public System.Windows.Forms.TextBox textBoxCompany;
		public System.Windows.Forms.TextBox textBoxKey;
		internal System.Windows.Forms.Label labelMessage;
		internal System.Windows.Forms.Button buttonDemo;
		internal System.Windows.Forms.Button buttonRegister;
		internal System.Windows.Forms.Button buttonExit;
		/// <summary> Required designer variable. </summary>
		private System.ComponentModel.Container components = null;

		public DlgRegister(bool DemoExpired, int RemainingDays)
		{
			// Required for Windows Form Designer support
			InitializeComponent();

			// An expired demo can only be registered or left.
			buttonDemo.Enabled = !DemoExpired;
			// RemainingDays appears only while the demo still runs; for an expired demo it is not
			// used.
			if (DemoExpired)
				labelDemo.Text = "Your 30-day demo has expired. Please register to go on using AssociativeLogview.";
			else
				labelDemo.Text = String.Format("You have {0} days left in your 30-day demo.", RemainingDays);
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
			this.labelDemo = new System.Windows.Forms.Label();
			this.labelName = new System.Windows.Forms.Label();
			this.labelCompany = new System.Windows.Forms.Label();
			this.labelKey = new System.Windows.Forms.Label();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.textBoxCompany = new System.Windows.Forms.TextBox();
			this.textBoxKey = new System.Windows.Forms.TextBox();
			this.labelMessage = new System.Windows.Forms.Label();
			this.buttonDemo = new System.Windows.Forms.Button();
			this.buttonRegister = new System.Windows.Forms.Button();
			this.buttonExit = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelDemo
			// 
			this.labelDemo.Location = new System.Drawing.Point(8, 8);
			this.labelDemo.Name = "labelDemo";
			this.labelDemo.Size = new System.Drawing.Size(320, 32);
			this.labelDemo.TabIndex = 0;
			// 
			// labelName
			// 
			this.labelName.Location = new System.Drawing.Point(8, 48);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(80, 16);
			this.labelName.TabIndex = 1;
			this.labelName.Text = "Name";
			// 
			// textBoxName
			// 
			this.textBoxName.Location = new System.Drawing.Point(96, 48);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(232, 20);
			this.textBoxName.TabIndex = 2;
			// 
			// labelCompany
			// 
			this.labelCompany.Location = new System.Drawing.Point(8, 76);
			this.labelCompany.Name = "labelCompany";
			this.labelCompany.Size = new System.Drawing.Size(80, 16);
			this.labelCompany.TabIndex = 3;
			this.labelCompany.Text = "Company";
			// 
			// textBoxCompany
			// 
			this.textBoxCompany.Location = new System.Drawing.Point(96, 76);
			this.textBoxCompany.Name = "textBoxCompany";
			this.textBoxCompany.Size = new System.Drawing.Size(232, 20);
			this.textBoxCompany.TabIndex = 4;
			// 
			// labelKey
			// 
			this.labelKey.Location = new System.Drawing.Point(8, 104);
			this.labelKey.Name = "labelKey";
			this.labelKey.Size = new System.Drawing.Size(80, 16);
			this.labelKey.TabIndex = 5;
			this.labelKey.Text = "License key";
			// 
			// textBoxKey
			// 
			this.textBoxKey.Location = new System.Drawing.Point(96, 104);
			this.textBoxKey.Name = "textBoxKey";
			this.textBoxKey.Size = new System.Drawing.Size(232, 20);
			this.textBoxKey.TabIndex = 6;
			// 
			// labelMessage
			// 
			this.labelMessage.ForeColor = System.Drawing.Color.Red;
			this.labelMessage.Location = new System.Drawing.Point(96, 128);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Size = new System.Drawing.Size(232, 16);
			this.labelMessage.TabIndex = 7;
			// 
			// buttonDemo
			// 
			this.buttonDemo.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonDemo.Location = new System.Drawing.Point(8, 152);
			this.buttonDemo.Name = "buttonDemo";
			this.buttonDemo.Size = new System.Drawing.Size(100, 24);
			this.buttonDemo.TabIndex = 8;
			this.buttonDemo.Text = "Demo";
			// 
			// buttonRegister
			// 
			this.buttonRegister.Location = new System.Drawing.Point(118, 152);
			this.buttonRegister.Name = "buttonRegister";
			this.buttonRegister.Size = new System.Drawing.Size(100, 24);
			this.buttonRegister.TabIndex = 9;
			this.buttonRegister.Text = "Register";
			this.buttonRegister.Click += new System.EventHandler(this.buttonRegister_Click);
			// 
			// buttonExit
			// 
			this.buttonExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonExit.Location = new System.Drawing.Point(228, 152);
			this.buttonExit.Name = "buttonExit";
			this.buttonExit.Size = new System.Drawing.Size(100, 24);
			this.buttonExit.TabIndex = 10;
			this.buttonExit.Text = "Exit";
			// 
			// DlgRegister
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonExit;
			this.ClientSize = new System.Drawing.Size(336, 184);
			this.Controls.Add(this.labelDemo);
			this.Controls.Add(this.labelName);
			this.Controls.Add(this.textBoxName);
			this.Controls.Add(this.labelCompany);
			this.Controls.Add(this.textBoxCompany);
			this.Controls.Add(this.labelKey);
			this.Controls.Add(this.textBoxKey);
			this.Controls.Add(this.labelMessage);
			this.Controls.Add(this.buttonDemo);
			this.Controls.Add(this.buttonRegister);
			this.Controls.Add(this.buttonExit);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgRegister";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "AssociativeLogview Registration";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Closes with Yes only for a key that LicenseManager accepts.
		/// </summary>
		private void buttonRegister_Click(object sender, System.EventArgs e)
		{
			// Assigning DialogResult closes the modal form; for a rejected key the form stays open
			// so the key can be corrected or another button chosen.
			if (LicenseManager.IsValidLicenseKey(textBoxKey.Text))
				DialogResult = DialogResult.Yes;
			else
				labelMessage.Text = "This license key is not valid.";
		}
	}
}
