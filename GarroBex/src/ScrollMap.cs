/*
 * Base control for the grid views: it owns the horizontal scrollbar, the cell and header sizes,
 * and the row and column scroll offsets that subclasses read when drawing and hit-testing.
 * Resizing re-fits the scrollbars through the virtual AdjustScrollbars and repaints, and moving
 * the horizontal scrollbar copies its value into m_iOffsetCol and repaints.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GarroBex
{
	/// <summary>
	/// Summary description for ScrollMap.
	/// </summary>
	public class ScrollMap : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components = null;
		protected int m_RowHeight = 17;
		protected int m_ColWidth = 17;
		private static Size OffsetDataTip = new Size(10,10);
		protected AMRowColHeader[] m_ColHeaders = null;
		protected int m_iOffsetRow = 0;
		protected int m_iOffsetCol = 0;
		protected int m_WidthRowHeaders;
		protected int m_HeightColHeaders;
		protected System.Windows.Forms.HScrollBar hScrollBar1;

		/// <summary>
		/// These setters neither re-fit the scrollbars nor repaint, so a new size takes effect only
		/// on the next AdjustScrollbars and paint.
		/// </summary>
		public int RowHeight
		{
			set { m_RowHeight = value; }
		}

		public int ColWidth
		{
			set { m_ColWidth = value; }
		}

		public int WidthRowHeaders
		{
			set { m_WidthRowHeaders = value; }
		}
		
		public int HeightColHeaders
		{
			set { m_HeightColHeaders = value; }
		}

		public ScrollMap()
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
			this.components = new System.ComponentModel.Container();
			this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
			this.SuspendLayout();
			// 
			// hScrollBar1
			// 
			this.hScrollBar1.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.hScrollBar1.Location = new System.Drawing.Point(8, 416);
			this.hScrollBar1.Name = "hScrollBar1";
			this.hScrollBar1.Size = new System.Drawing.Size(592, 17);
			this.hScrollBar1.TabIndex = 0;
			this.hScrollBar1.ValueChanged += new System.EventHandler(this.hScrollBar1_ValueChanged);
			// 
			// ScrollMap
			// 
			this.Controls.Add(this.hScrollBar1);
			this.Name = "ScrollMap";
			this.Size = new System.Drawing.Size(608, 448);
			this.Resize += new System.EventHandler(this.ScrollMap_Resize);
			this.ResumeLayout(false);

		}
		#endregion


		public class AMRowColHeader
		{
			public string Text;

			public override string ToString()
			{
				return Text;
			}
		}

		public virtual void AdjustScrollbars()
		{
		}

		public virtual object HitTest()
		{
			return null;
		}

		private void ScrollMap_Resize(object sender, System.EventArgs e)
		{
			// Scrollbars are fitted before repainting because the visible row and column counts
			// depend on the new size.
			AdjustScrollbars();
			Invalidate();
		}

		private void hScrollBar1_ValueChanged(object sender, System.EventArgs e)
		{
			m_iOffsetCol = hScrollBar1.Value;
			Invalidate();
		}
	}
}
