/*
 * Draws a scrollable grid with row labels on the left, vertical column labels on top and, in each
 * cell, a centred blue square whose sides scale with the cell's value against the static
 * AMValue.MaxValue. Init stores the headers and a value array indexed [column, row] and fits the
 * scrollbars. Each paint hands the scroll offsets and the counts of fully visible rows and columns
 * to Draw. HitTest maps the mouse to the header or value under it, and Export renders every row
 * and column to a JPEG through the same Draw.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;

namespace GarroBex
{
	/// <summary>
	/// Summary description for AssoziativeMap.
	/// </summary>
	public class AssoziativeMap : ScrollMap
	{
		private System.ComponentModel.IContainer components = null;
		private AMRowColHeader[] m_RowHeaders = null;
		/// <summary>
		/// Static, so every AssoziativeMap and the nested AMValue.ToString share one unit name;
		/// each Init call replaces it.
		/// </summary>
		private static string m_UnitTypeSingular = "";

		public class AMValue
		{
			public int Value;
			public int ColIdx;
			public int RowIdx;
			/// <summary>
			/// Static scale shared by all cells of all maps: Draw scales each square's sides by
			/// Value / MaxValue.
			/// </summary>
			public static int	MaxValue;
			
			public override string ToString()
			{
				if (Value == 1)
					return Value.ToString()+" "+m_UnitTypeSingular;
				else
					return Value.ToString()+" "+m_UnitTypeSingular+"s";
			}
		}
		private AMValue[,] m_Values = null;
		protected int DisplayRows
		{
			get 
			{ 
				if (m_RowHeaders == null) 
					return 0; 
				else
				{
					// Reduces to the pixels between the header band and the top of the horizontal
					// scrollbar, divided by the row height. The designer sizes give (416 - 130) /
					// 17 = 16 rows, which is then capped at the row count.
					int rows = (Height - m_HeightColHeaders - (Height - hScrollBar1.Top)) / m_RowHeight;
					return Math.Min(m_RowHeaders.Length, rows); 
				}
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
					// Likewise up to the vertical scrollbar's left edge: (584 - 130) / 17 = 26
					// columns with the designer sizes.
					int cols = (Width - m_WidthRowHeaders - (Width - vScrollBar1.Left)) / m_ColWidth;
					return Math.Min(m_ColHeaders.Length, cols);
				}
			}
		}
		protected Rectangle DisplayRect
		{
			get { return new Rectangle(0,0, m_WidthRowHeaders + DisplayColumns * m_ColWidth, m_HeightColHeaders + DisplayRows * m_RowHeight); }
		}

		private string		m_TextXAxis;
		private string		m_TextYAxis;
		private System.Windows.Forms.VScrollBar vScrollBar1;


		public AssoziativeMap()
		{
			m_WidthRowHeaders = 130;
			m_HeightColHeaders = 130;
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

		}

		/// <summary>
		/// values must be indexed [column, row] and cover at least the header counts, since Draw
		/// reads cells up to the last visible header index.
		/// </summary>
		public void Init(AMRowColHeader[] rowheaders, AMRowColHeader[] colheaders, AMValue[,] values, string UnitTypeSingular, string TextXAxis, string TextYAxis)
		{
			m_RowHeaders = rowheaders;
			m_ColHeaders = colheaders;
			m_Values = values;
			m_UnitTypeSingular = UnitTypeSingular;
			m_TextXAxis = TextXAxis;
			m_TextYAxis = TextYAxis;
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
			bool visible;

			if (m_ColHeaders != null)
			{
				visible = (DisplayColumns < m_ColHeaders.Length);
				if (visible)
				{
					// Example: 100 columns with 26 shown gives Maximum 74, LargeChange 7 and
					// SmallChange 3, then Maximum 80; a user can reach at most 80 - 7 + 1 = 74,
					// which puts the last column at the right edge.
					hScrollBar1.Minimum = 0;
					hScrollBar1.Maximum = m_ColHeaders.Length - DisplayColumns;			// first visible value can only be the last of control
					hScrollBar1.LargeChange = Math.Max(hScrollBar1.Maximum / 10, 1);
					hScrollBar1.SmallChange = Math.Max(hScrollBar1.Maximum / 20, 1);
					hScrollBar1.Maximum += hScrollBar1.LargeChange -1;					// because if value == Maximum(as last visible), the user can can not drag the thumb
				}
				else
				{
					// When everything fits, the offset and the thumb reset so drawing starts at
					// the first column.
					m_iOffsetCol = 0;
					hScrollBar1.Value = 0;
				}
			}
			
			if (m_RowHeaders != null)
			{
				visible = (DisplayRows < m_RowHeaders.Length);
				if (visible)
				{
					vScrollBar1.Minimum = 0;
					vScrollBar1.Maximum = m_RowHeaders.Length - DisplayRows;
					vScrollBar1.LargeChange = Math.Max(vScrollBar1.Maximum / 10, 1);
					vScrollBar1.SmallChange = Math.Max(vScrollBar1.Maximum / 20, 1);
					vScrollBar1.Maximum += vScrollBar1.LargeChange -1;					// because if value == Maximum(as last visible), the user can can not drag the thumb
				}
				else
				{
					m_iOffsetRow = 0;
					vScrollBar1.Value = 0;
				}
				vScrollBar1.Visible = visible;
			}

			// Shown or hidden only once both offsets fit the new headers, since that repaints at
			// once under Mono.
			if (m_ColHeaders != null)
				hScrollBar1.Visible = (DisplayColumns < m_ColHeaders.Length);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
			this.SuspendLayout();
			// 
			// vScrollBar1
			// 
			this.vScrollBar1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.vScrollBar1.Location = new System.Drawing.Point(584, 8);
			this.vScrollBar1.Name = "vScrollBar1";
			this.vScrollBar1.Size = new System.Drawing.Size(17, 408);
			this.vScrollBar1.TabIndex = 1;
			this.vScrollBar1.ValueChanged += new System.EventHandler(this.vScrollBar1_ValueChanged);
			// 
			// AssoziativeMap
			// 
			this.Controls.Add(this.vScrollBar1);
			this.Name = "AssoziativeMap";
			this.Size = new System.Drawing.Size(608, 448);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.AssoziativeMap_Paint);
			this.ResumeLayout(false);

		}
		#endregion

		public override object HitTest()
		{
			if (m_RowHeaders == null || m_ColHeaders == null || m_Values == null)
				return null;
				
			int x, y;
			Point	pt = PointToClient(MousePosition);
			// Integer division truncates toward zero, so a point less than one cell left of or
			// above the grid still gives index 0 (pt.X 120 yields (120 - 130) / 17 = 0); the pixel
			// comparisons below, not only the index checks, keep such points out.
			x = (pt.X - m_WidthRowHeaders) / m_ColWidth + m_iOffsetCol;
			y = (pt.Y - m_HeightColHeaders) / m_RowHeight + m_iOffsetRow;
			// The top-left corner, inside both header bands, matches no branch and returns null.
			if (pt.X < m_WidthRowHeaders && pt.Y > m_HeightColHeaders)
			{
				// Hit over the row headers
				if (y >= 0 && y < m_RowHeaders.Length)
				{
					return m_RowHeaders[y];
				}
			}
			else
			if (pt.Y < m_HeightColHeaders && pt.X > m_WidthRowHeaders)
			{
				// Hit over the column headers
				if (x >= 0 && x < m_ColHeaders.Length)
				{
					return m_ColHeaders[x];
				}
			}
			else
			if (DisplayRect.Contains(pt) && pt.X >= m_WidthRowHeaders && pt.Y >= m_HeightColHeaders && x >= 0 && x < m_Values.GetLength(0) && y >= 0 && y < m_Values.GetLength(1))
			{
				return m_Values[x, y];
			}

			return null;
		}

		private void Draw(Graphics g, int OffsetRow, int OffsetCol, int Rows, int Columns, Rectangle DispRect)
		{
			Pen outlinePen = new Pen(Color.Black);
			Font hrFont = null;
			Font hcFont = null;
			SolidBrush hrBrush = new SolidBrush(Color.Black);
			SolidBrush mBrush = new SolidBrush(Color.Blue);

			// Any missing array stops drawing before anything is painted, axis titles included;
			// the | operator evaluates all three tests.
			if(m_RowHeaders == null|m_ColHeaders==null|m_Values==null)
				return;

			StringFormat	sFmt;
			sFmt = (StringFormat)StringFormat.GenericDefault.Clone();
			sFmt.FormatFlags |= System.Drawing.StringFormatFlags.NoWrap;
			sFmt.FormatFlags |= System.Drawing.StringFormatFlags.LineLimit;
			sFmt.Alignment = StringAlignment.Center;
			sFmt.Trimming = StringTrimming.EllipsisCharacter;
			// The X-axis title is centred in a 50-pixel band across the control's width and the
			// Y-axis title runs vertically in a 50-pixel band down its height, both sized from the
			// control rather than from DispRect.
			g.DrawString(m_TextXAxis, new Font("Arial", 10), Brushes.Blue, new Rectangle(0, 0, Width, 50), sFmt);
			sFmt.FormatFlags |= StringFormatFlags.DirectionVertical;
			g.DrawString(m_TextYAxis, new Font("Arial", 10), Brushes.Blue, new Rectangle(0, 0, 50, Height), sFmt);


			// Header fonts exist only for cells over 8 pixels, at 4 pixels under the cell size and
			// capped at 15, so the default 17 gives 13 pixels; otherwise hcFont or hrFont stays
			// null and those labels are skipped.
			if (m_ColWidth > 8)
				hcFont = new Font("Arial", Math.Min(m_ColWidth - 4, 15), GraphicsUnit.Pixel);
			if (m_RowHeight > 8)
				hrFont = new Font("Arial", Math.Min(m_RowHeight - 4, 15), GraphicsUnit.Pixel);

            
			StringFormat	RowHdrSFmt;
			RowHdrSFmt = (StringFormat)StringFormat.GenericDefault.Clone();
			RowHdrSFmt.FormatFlags |= System.Drawing.StringFormatFlags.NoWrap;
			RowHdrSFmt.FormatFlags |= System.Drawing.StringFormatFlags.LineLimit;
			RowHdrSFmt.Trimming = StringTrimming.EllipsisCharacter;

            
			StringFormat	ColHdrSFmt;
			ColHdrSFmt = (StringFormat)StringFormat.GenericDefault.Clone();
			ColHdrSFmt.FormatFlags |= System.Drawing.StringFormatFlags.NoWrap;
			ColHdrSFmt.FormatFlags |= System.Drawing.StringFormatFlags.LineLimit;
			ColHdrSFmt.FormatFlags |= System.Drawing.StringFormatFlags.DirectionVertical;
			ColHdrSFmt.Trimming = StringTrimming.EllipsisCharacter;
            

			// Draw grid
			int	x1 = 20;
			// x1..x2 and y1..y2 bound the current column and row; index 0 in each direction is a
			// header band starting 20 pixels in, and grid cell x or y maps to data index x-1 or
			// y-1 plus the offset.
			int	x2 = m_WidthRowHeaders;
			
			for(int x = 0; x <= Columns; x++)
			{
				int	y1 = 20;
				int	y2 = m_HeightColHeaders;
				for(int y = 0; y <= Rows; y++)
				{
					if (x == 0)
					{
						// Horizontal lines and row labels come only from the first column pass,
						// one at each row's bottom edge.
						g.DrawLine(outlinePen, x1, y2, DispRect.Right, y2);
						if (y > 0 && hrFont != null)
						{
							Rectangle	r = new Rectangle(x1 + 1, y1 + 1, x2-x1-2, y2-y1-2);
							g.DrawString(m_RowHeaders[y-1+OffsetRow].Text, hrFont, hrBrush, r, RowHdrSFmt);
						}
					}
					if (y == 0)
						g.DrawLine(outlinePen, x2, y1, x2, DispRect.Bottom);
					if (y == 0 && x > 0 && hcFont != null)
					{
						RectangleF	r = new RectangleF(x1, y1, m_ColWidth, m_HeightColHeaders - y1);
						r.X = x2 - r.Width;
						g.DrawString(m_ColHeaders[x-1+OffsetCol].Text, hcFont, hrBrush, r, ColHdrSFmt);
					}

					if (y > 0 && x > 0)
					{
						// Example: ColWidth 17, Value 5 and MaxValue 20 give 0.25, a 4 by 4 square
						// set (17 - 4) / 2 = 6 pixels into the cell; any non-zero value gets at
						// least 2 by 2 pixels so it stays visible.
						int hits = m_Values[x-1+OffsetCol, y-1+OffsetRow].Value;
						double	percent = (double)hits / AMValue.MaxValue;
						int	w = (int)(m_ColWidth * percent);
						int	h = (int)(m_RowHeight * percent);
						if (hits > 0)
						{
							if (w < 2)
								w = 2;
							if (h < 2)
								h = 2;
						}
						Rectangle	r = new Rectangle(x1+1 + (m_ColWidth-w) / 2, 
							y1+1 + (m_RowHeight-h) / 2, w, h);
						g.FillRectangle(mBrush, r);
					}
					y1 = y2;
					// After pass y, y2 is the bottom of row y+1: 130, then 147 with the default
					// sizes.
					y2 = m_HeightColHeaders + (y+1) * m_RowHeight;
				}
				x1 = x2;
				x2 = m_WidthRowHeaders + (x+1) * m_ColWidth;
			}
		}

		private void vScrollBar1_ValueChanged(object sender, System.EventArgs e)
		{
			m_iOffsetRow = vScrollBar1.Value;
			Invalidate();
		}

		private void hScrollBar1_ValueChanged(object sender, System.EventArgs e)
		{
			m_iOffsetCol = hScrollBar1.Value;
			Invalidate();
		}

		private void AssoziativeMap_Paint(object sender, PaintEventArgs e)
		{
			Draw(e.Graphics, m_iOffsetRow, m_iOffsetCol, DisplayRows, DisplayColumns, DisplayRect);
		}

		public void Export()
		{
			try 
			{
				SaveFileDialog sfd = new SaveFileDialog();
				sfd.Title = "Save Map as Image";
				sfd.DefaultExt = "jpg";
				sfd.Filter = "JPEG Files (*.jpg)|*.jpg";
				sfd.FilterIndex = 0;
				sfd.CheckFileExists = false;
				// The dialog appears only once Init has supplied non-empty row and column headers;
				// any exception from the dialog or ExportTo ends in a message box.
				if (m_ColHeaders == null || m_ColHeaders.Length == 0 || m_RowHeaders == null || m_RowHeaders.Length == 0)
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
			// Sized for all rows and columns, with offsets 0 and the full counts passed to Draw,
			// so the image holds the whole grid whatever the scroll position or control size.
			Rectangle	r = new Rectangle(0,0, m_WidthRowHeaders + m_ColHeaders.Length * m_ColWidth, m_HeightColHeaders + m_RowHeaders.Length * m_RowHeight);
			Bitmap bmp = new Bitmap(r.Width, r.Height);
			Graphics g = Graphics.FromImage(bmp);
			g.Clear(Color.White);
			Draw(g, 0, 0, m_RowHeaders.Length, m_ColHeaders.Length, r);

			g.Flush();
			g.Dispose();
			bmp.Save(file, System.Drawing.Imaging.ImageFormat.Jpeg);
			bmp.Dispose();
		}
	}
}
