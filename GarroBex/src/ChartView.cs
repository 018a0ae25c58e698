/*
 * Draws a horizontally scrollable bar chart: one column per header, each with a blue bar rising
 * from the bottom in proportion to its Hits against the static CVValue.MaxHits. Scale labels on
 * the left give counts and shares of CVValue.TotalHits. Init stores the headers and values and
 * fits the horizontal scrollbar inherited from ScrollMap. Painting passes the scroll offset and
 * the count of fully visible columns to Draw. HitTest returns the header or value under the mouse,
 * and Export writes every column to a JPEG through the same Draw.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;

namespace GarroBex
{
	/// <summary>
	/// Summary description for ChartView.
	/// </summary>
	public class ChartView : ScrollMap
	{
	    private System.ComponentModel.Container components = null;
		private CVValue[] m_Values = null;
		/// <summary>
		/// Static, so every ChartView and the nested CVValue.ToString share one unit name, replaced
		/// by each Init.
		/// </summary>
		private static string m_UnitTypeSingular = "";

		public class CVValue
		{
			public int ColIdx;
			public int Hits;
			/// <summary>
			/// Static and shared by all values: MaxHits sets the bar scale and top label, and
			/// TotalHits is the base of every percentage.
			/// </summary>
			public static int MaxHits;
			public static int TotalHits;
			
			public override string ToString()
			{
				// Example: 3 hits out of a TotalHits of 40 prints 3, the plural unit and (7.5 %).
				if (Hits == 1)
					return string.Format("{0} {1} ({2:F1}%)", Hits, m_UnitTypeSingular, Hits * 100.0 / TotalHits);
				else
					return string.Format("{0} {1}s ({2:F1} %)", Hits, m_UnitTypeSingular, Hits * 100.0 / TotalHits);
			}
		}


		protected int DisplayColumns
		{
			get 
			{ 
				if (m_ColHeaders == null)
					return 0; 
				else
				{
					// There is no vertical scrollbar here, so columns fill the width right of the
					// row-header area: (608 - 130) / 17 = 28 with the base control's size.
					int cols = (Width - m_WidthRowHeaders) / m_ColWidth;
					return Math.Min(m_ColHeaders.Length, cols);
				}
			}
		}
		protected Rectangle DisplayRect
		{
			// Reduces to 10 pixels above the horizontal scrollbar's top: 416 - 10 = 406 by
			// default.
			get { return new Rectangle(0, 0, m_WidthRowHeaders + DisplayColumns * m_ColWidth, Height - (Height - hScrollBar1.Top + 10)); }
		}

		private string m_TextXAxis;


		public ChartView()
		{
			m_HeightColHeaders = 130;
			m_WidthRowHeaders = 130;
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

		}

		public void Init(AMRowColHeader[] colheaders, CVValue[] values, string UnitTypeSingular, string TextXAxis)
		{
			m_ColHeaders = colheaders;
			m_Values = values;
			m_UnitTypeSingular = UnitTypeSingular;
			m_TextXAxis = TextXAxis;
			AdjustScrollbars();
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

		public override void AdjustScrollbars()
		{
			if (m_ColHeaders != null)
			{
				bool	visible = (DisplayColumns < m_ColHeaders.Length);
				if (visible)
				{
					hScrollBar1.Minimum = 0;
					// Example: 40 columns with 28 shown gives Maximum 12 and both changes 1,
					// leaving Maximum 12, so the largest reachable value, 12, puts the last column
					// at the right edge.
					hScrollBar1.Maximum = m_ColHeaders.Length - DisplayColumns;			// first visible value can only be the last of control
					hScrollBar1.LargeChange = Math.Max(hScrollBar1.Maximum / 10, 1);
					hScrollBar1.SmallChange = Math.Max(hScrollBar1.Maximum / 20, 1);
					hScrollBar1.Maximum += hScrollBar1.LargeChange -1;					// because if value == Maximum(as last visible), the user can can not drag the thumb
				}
				else
				{
					m_iOffsetCol = 0;
					hScrollBar1.Value = 0;
				}
				hScrollBar1.Visible = visible;
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// ChartView
			// 
			this.Name = "ChartView";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ChartView_Paint);

		}
		#endregion


		public override object HitTest()
		{
			if (m_ColHeaders == null || m_Values == null)
				return null;
				
			int x;
			Point	pt = PointToClient(MousePosition);
			x = (pt.X - m_WidthRowHeaders) / m_ColWidth + m_iOffsetCol;
			// The header band returns a column header; below it, any point inside DisplayRect
			// right of the row-header area returns that column's CVValue, on or off its bar.
			if (pt.Y < m_HeightColHeaders && pt.X > m_WidthRowHeaders)
			{
				// Hit over the column headers
				if (x >= 0 && x < m_ColHeaders.Length)
				{
					return m_ColHeaders[x];
				}
			}
			else
				if (DisplayRect.Contains(pt) && pt.X >= m_WidthRowHeaders && x >= 0 && x < m_Values.GetLength(0))
			{
				return m_Values[x];
			}

			return null;
		}

		private void ChartView_Paint(object sender, PaintEventArgs e)
		{
			Draw(e.Graphics, m_iOffsetCol, DisplayColumns, DisplayRect);
		}

		private void Draw(Graphics g, int OffsetCol, int Columns, Rectangle DispRect)
		{
			Pen outlinePen = new Pen(Color.Black);
			Font hcFont = null;
			Font	tFont = new Font("Arial", 10);
			SolidBrush tBrush = new SolidBrush(Color.Black);

			if (m_ColWidth > 8)
				hcFont = new Font("Arial", Math.Min(m_ColWidth - 4, 15), GraphicsUnit.Pixel);

			StringFormat	sFmt = (StringFormat)StringFormat.GenericDefault.Clone();
			sFmt.FormatFlags |= StringFormatFlags.NoWrap;
			sFmt.FormatFlags |= StringFormatFlags.LineLimit;
			sFmt.Alignment = StringAlignment.Center;
			sFmt.Trimming = StringTrimming.EllipsisCharacter;
			g.DrawString(m_TextXAxis, new Font("Arial", 10), Brushes.Blue, new Rectangle(0, 0, Width, 50), sFmt);

			StringFormat	ColHdrSFmt = (StringFormat)StringFormat.GenericDefault.Clone();
			ColHdrSFmt.FormatFlags |= StringFormatFlags.NoWrap;
			ColHdrSFmt.FormatFlags |= StringFormatFlags.LineLimit;
			ColHdrSFmt.FormatFlags |= StringFormatFlags.DirectionVertical;
			ColHdrSFmt.Trimming = StringTrimming.EllipsisCharacter;
            

			// Draw grid
			int	xLeft = 0;
			int	xRight = m_WidthRowHeaders;
			// Bar area height runs from the header bottom to DispRect.Bottom, less 10 pixels, e.g.
			// 406 - 130 - 10 = 266.
			int	ContentHeight = DispRect.Height - m_HeightColHeaders - 10;

			g.DrawLine(outlinePen, xLeft, m_HeightColHeaders, DispRect.Right, m_HeightColHeaders);

			string		strTypes = m_UnitTypeSingular + "s";
			g.DrawString(String.Format("{0} {1} ({2:F1} %)", CVValue.MaxHits, strTypes,
					CVValue.MaxHits * 100.0 / CVValue.TotalHits), 
				tFont, tBrush,	0, m_HeightColHeaders + 10);
			// The middle label halves MaxHits with integer division but computes its percentage
			// exactly, so MaxHits 7 and TotalHits 20 show 3 beside 17.5 %.
			g.DrawString(String.Format("{0} {1} ({2:F1} %)", CVValue.MaxHits / 2, strTypes,
					CVValue.MaxHits * 50.0 / CVValue.TotalHits), 
				tFont, tBrush,	0, m_HeightColHeaders + (DispRect.Bottom - m_HeightColHeaders) / 2);
			g.DrawString(String.Format("{0} {1} ({2:F1} %)", 0, strTypes, 0), 
				tFont, tBrush,	0, DispRect.Bottom - 10);

			int	y = 20;
			for(int x = 0; x <= Columns; x++)
			{
				// The x = 0 pass only draws the plot's left border at m_WidthRowHeaders; each
				// later pass draws its column's right edge and contents.
				g.DrawLine(outlinePen, xRight, y, xRight, DispRect.Bottom);
				if (x > 0)
				{
					if (hcFont != null)
					{
						RectangleF	r = new RectangleF(xLeft, y, m_ColWidth, m_HeightColHeaders - y);
						r.X = xRight - r.Width;
						g.DrawString(m_ColHeaders[x-1+OffsetCol].Text, hcFont, tBrush, r, ColHdrSFmt);
					}
					// Bars are skipped while MaxHits is 0, which keeps the division below finite.
					if (CVValue.MaxHits > 0)
					{
						// Example: 10 hits of MaxHits 40 with ContentHeight 266 gives a 66-pixel
						// bar; a non-zero count gets at least 2 pixels, and the bar is inset 2
						// pixels on each side.
						double	percent = (double)m_Values[x-1+OffsetCol].Hits / CVValue.MaxHits;
						int	height = (int)(percent * ContentHeight);
						if (m_Values[x-1+OffsetCol].Hits > 0)
						{
							if (height < 2)
								height = 2;
						}
						Rectangle	r = new Rectangle(xLeft+2, DispRect.Bottom - height, xRight-xLeft-4, height);
						g.FillRectangle(new SolidBrush(Color.Blue), r);
					
					}
				}
				xLeft = xRight;
				xRight = m_WidthRowHeaders + (x+1) * m_ColWidth;
			}
		}

		public void Export()
		{
			try 
			{
				SaveFileDialog sfd = new SaveFileDialog();
				sfd.Title = "Save Graph as Image";
				sfd.DefaultExt = "jpg";
				sfd.Filter = "JPEG Files (*.jpg)|*.jpg";
				sfd.FilterIndex = 0;
				sfd.CheckFileExists = false;
				if (m_ColHeaders == null || m_ColHeaders.Length == 0)
				{
					MessageBox.Show("You must analyze the data and so produce an output, before you can export the image.");
					return;
				}
				if (sfd.ShowDialog() != DialogResult.OK)
					return;

				ExportTo(sfd.FileName);
		}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		internal void ExportTo(string file)
		{
			// Every column is included, but the height matches the on-screen plot area taken from
			// the scrollbar position, so only the width grows with the data.
			Rectangle	r = new Rectangle(0,0, m_WidthRowHeaders + m_ColHeaders.Length * m_ColWidth,	Height - (Height - hScrollBar1.Top + 10));
			Bitmap bmp = new Bitmap(r.Width, r.Height);
			Graphics g = Graphics.FromImage(bmp);
			g.Clear(Color.White);
			Draw(g, 0, m_ColHeaders.Length, r);

			g.Flush();
			g.Dispose();
			bmp.Save(file, System.Drawing.Imaging.ImageFormat.Jpeg);
			bmp.Dispose();
		}
	}

}
