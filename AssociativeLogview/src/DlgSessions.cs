/*
 * Lists sessions in a ten-column details view, one row per Session with the Session itself kept in
 * the row's Tag. A double click takes the selected row's Session, keeps only its page accesses and
 * opens a modal DlgPageWalk on them.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace AssociativeLogview
{
	/// <summary>
	/// Lists the sessions behind a matrix cell or a bar; a double click on a session shows its
	/// page walk.
	/// </summary>
	public class DlgSessions : System.Windows.Forms.Form
	{
		internal System.Windows.Forms.ListView listViewSessions;
		private System.Windows.Forms.Button buttonClose;
		/// <summary> Required designer variable. </summary>
		private System.ComponentModel.Container components = null;

		public DlgSessions(ArrayList sessions)
		{
			// Required for Windows Form Designer support
			InitializeComponent();

			// Column order must match the order in which the subitems are added below.
			foreach (string c in new string[] { "Start", "Visitor", "Pages", "Hits", "Linger Time", "Entry Page", "Exit Page", "Referrer", "Browser / Robot", "OS" })
				listViewSessions.Columns.Add(c, 100, HorizontalAlignment.Left);
			// BeginUpdate and EndUpdate keep the list from redrawing after each added row.
			listViewSessions.BeginUpdate();
			foreach (Session s in sessions)
			{
				ListViewItem item = new ListViewItem(s.m_DateTime.ToString());
				item.SubItems.Add(s.m_Visitor);
				item.SubItems.Add(s.m_NumPages.ToString());
				item.SubItems.Add(s.m_NumHits.ToString());
				item.SubItems.Add(s.m_LingerTime.ToString());
				item.SubItems.Add(s.m_EntryPageName);
				item.SubItems.Add(s.m_ExitPageName);
				item.SubItems.Add(s.m_ExternalReferrer);
				// Shows the robot name when it is set, otherwise the browser.
				item.SubItems.Add(s.m_Robot ?? s.m_Browser);
				item.SubItems.Add(s.m_Os);
				item.Tag = s;
				listViewSessions.Items.Add(item);
			}
			listViewSessions.EndUpdate();
			Text = sessions.Count + " Sessions (double click a session to see its page walk)";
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
			this.listViewSessions = new System.Windows.Forms.ListView();
			this.buttonClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// listViewSessions
			// 
			this.listViewSessions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.listViewSessions.FullRowSelect = true;
			this.listViewSessions.Location = new System.Drawing.Point(8, 8);
			this.listViewSessions.MultiSelect = false;
			this.listViewSessions.Name = "listViewSessions";
			this.listViewSessions.Size = new System.Drawing.Size(784, 424);
			this.listViewSessions.TabIndex = 0;
			this.listViewSessions.View = System.Windows.Forms.View.Details;
			this.listViewSessions.DoubleClick += new System.EventHandler(this.listViewSessions_DoubleClick);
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
			// DlgSessions
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(800, 472);
			this.Controls.Add(this.listViewSessions);
			this.Controls.Add(this.buttonClose);
			this.Name = "DlgSessions";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Sessions";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The page walk of a session: its page hits in time order.
		/// </summary>
		internal static ArrayList PageAccesses(Session s)
		{
			// Keeps only accesses flagged m_IsPage, in the order they have in m_Accesses; a
			// session with no page access gives an empty list.
			ArrayList Pages = new ArrayList();
			foreach (Access a in s.m_Accesses)
				if (a.m_IsPage)
					Pages.Add(a);
			return Pages;
		}

		private void listViewSessions_DoubleClick(object sender, System.EventArgs e)
		{
			// A double click can arrive with no row selected, and then nothing opens.
			if (listViewSessions.SelectedItems.Count == 0)
				return;
			new DlgPageWalk(PageAccesses((Session)listViewSessions.SelectedItems[0].Tag)).ShowDialog();
		}
	}
}
