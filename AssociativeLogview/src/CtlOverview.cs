using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace AssociativeLogview
{
	/// <summary>
	/// The summary view: first and last day, days, hits, page hits, sessions, visitors and bytes
	/// of the loaded data.
	/// </summary>
	public class CtlOverview : System.Windows.Forms.UserControl
	{
		internal System.Windows.Forms.Label labelSummary;
		/// <summary> Required designer variable. </summary>
		private System.ComponentModel.Container components = null;

		public CtlOverview()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelSummary = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelSummary
			// 
			this.labelSummary.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelSummary.Font = new System.Drawing.Font("Arial", 10F);
			this.labelSummary.Name = "labelSummary";
			this.labelSummary.TabIndex = 0;
			this.labelSummary.Text = "No data loaded.";
			// 
			// CtlOverview
			// 
			this.BackColor = System.Drawing.Color.Ivory;
			this.Controls.Add(this.labelSummary);
			this.Name = "CtlOverview";
			this.Size = new System.Drawing.Size(552, 560);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Computes the summary of MainForm's data anew; null when no data is loaded.
		/// </summary>
		string Summary()
		{
			SortedList days = MainForm.TheMainForm.m_Data.DayAccesses;
			if( days.Count == 0 )
				return null;
			int hits = 0, pages = 0, sessions = 0;
			long bytes = 0;
			Hashtable visitors = new Hashtable();
			foreach( DayData d in days.Values )
			{
				hits += d.Accesses.Count;
				sessions += d.Sessions.Count;
				foreach( Access a in d.Accesses )
				{
					if( a.m_IsPage )
						pages++;
					bytes += a.m_Size;
					visitors[ a.m_IpDNS ?? "" ] = "";
				}
			}
			return "Summary\r\n\r\n" +
				"First day:\t" + ((DateTime)days.GetKey( 0 )).ToShortDateString() + "\r\n" +
				"Last day:\t" + ((DateTime)days.GetKey( days.Count-1 )).ToShortDateString() + "\r\n" +
				"Days:\t" + days.Count + "\r\n" +
				"Hits:\t" + hits + "\r\n" +
				"Page hits:\t" + pages + "\r\n" +
				"Sessions:\t" + sessions + "\r\n" +
				"Visitors:\t" + visitors.Count + "\r\n" +
				"Bytes:\t" + bytes + "\r\n";
		}

		/// <summary>
		/// Called after every change of the data.
		/// </summary>
		public void UpdateData()
		{
			string s = Summary();
			labelSummary.Text = ( s == null ) ? "No data loaded." : s.Replace( "\t", " " );
		}

		/// <summary>
		/// Saves the summary as a text file chosen by the user.
		/// </summary>
		public void Export()
		{
			if( MainForm.TheMainForm.m_Data.DayAccesses.Count == 0 )
			{
				MessageBox.Show( "There is no data to export. You must import log files before you can export the overview." );
				return;
			}
			SaveFileDialog sfd = new SaveFileDialog();
			sfd.Title = "Save Overview as Text File";
			sfd.DefaultExt = "txt";
			sfd.Filter = "Text Files (*.txt)|*.txt";
			if( sfd.ShowDialog() == DialogResult.OK )
				ExportTo( sfd.FileName );
		}

		internal void ExportTo( string file )
		{
			File.WriteAllText( file, Summary() );
		}
	}
}
