/*
 * Fills a details list with one row per given hit and puts the count in the window title; the
 * close button is also the cancel button, so Esc closes the window.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace AssociativeLogview
{
	/// <summary>
	/// Lists the hits behind a matrix cell or a bar.
	/// </summary>
	public class DlgAccesses : System.Windows.Forms.Form
	{
		internal System.Windows.Forms.ListView listViewAccesses;
		private System.Windows.Forms.Button buttonClose;
		/// <summary> Required designer variable. </summary>
		private System.ComponentModel.Container components = null;

		public DlgAccesses(ArrayList accesses)
		{
			// Required for Windows Form Designer support
			InitializeComponent();

			// The header order must match the order in which the subitems are added below: time,
			// then visitor, page and so on.
			foreach (string c in new string[] { "Time", "Visitor", "Page", "Status", "Size", "Referrer", "Browser / Robot", "OS" })
				listViewAccesses.Columns.Add(c, 100, HorizontalAlignment.Left);
			// BeginUpdate and EndUpdate stop the list from redrawing once for every added item.
			listViewAccesses.BeginUpdate();
			foreach (Access a in accesses)
			{
				ListViewItem item = new ListViewItem(a.m_DateTime.ToString());
				item.SubItems.Add(a.m_IpDNS);
				item.SubItems.Add(a.m_Page);
				item.SubItems.Add(a.m_Status.ToString());
				item.SubItems.Add(a.m_Size.ToString());
				item.SubItems.Add(a.m_Referrer);
				// When a robot name is set, it fills this column in place of the browser.
				item.SubItems.Add(a.m_Robot ?? a.m_Browser);
				item.SubItems.Add(a.m_Os);
				listViewAccesses.Items.Add(item);
			}
			listViewAccesses.EndUpdate();
			// E.g. a list of 42 hits gives the title "42 Hits".
			Text = accesses.Count + " Hits";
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
			this.listViewAccesses = new System.Windows.Forms.ListView();
			this.buttonClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// listViewAccesses
			// 
			this.listViewAccesses.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.listViewAccesses.FullRowSelect = true;
			this.listViewAccesses.Location = new System.Drawing.Point(8, 8);
			this.listViewAccesses.Name = "listViewAccesses";
			this.listViewAccesses.Size = new System.Drawing.Size(784, 424);
			this.listViewAccesses.TabIndex = 0;
			this.listViewAccesses.View = System.Windows.Forms.View.Details;
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Location = new System.Drawing.Point(717, 440);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.TabIndex = 1;
			this.buttonClose.Text = "Close";
			// 
			// DlgAccesses
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(800, 472);
			this.Controls.Add(this.listViewAccesses);
			this.Controls.Add(this.buttonClose);
			this.Name = "DlgAccesses";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Hits";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
