using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using GarroBex;
using Xunit;

namespace AssociativeLogview.Tests
{
	[Collection("App")]
	public class GarroBexTests
	{
		static ScrollMap.AMRowColHeader[] Headers(int Count)
		{
			ScrollMap.AMRowColHeader[] h = new ScrollMap.AMRowColHeader[Count];
			for (int i = 0; i < Count; i++)
			{
				h[i] = new ScrollMap.AMRowColHeader();
				h[i].Text = i.ToString();
			}
			return h;
		}

		/// <summary>
		/// Every cell holds one hit, the maximum, so each cell is drawn as a full square.
		/// </summary>
		static void Init(AssoziativeMap m, int Columns, int Rows)
		{
			AssoziativeMap.AMValue[,] Values = new AssoziativeMap.AMValue[Columns, Rows];
			for (int x = 0; x < Columns; x++)
				for (int y = 0; y < Rows; y++)
				{
					Values[x, y] = new AssoziativeMap.AMValue();
					Values[x, y].Value = 1;
				}
			AssoziativeMap.AMValue.MaxValue = 1;
			m.Init(Headers(Rows), Headers(Columns), Values, "Hit", "X", "Y");
		}

		/// <summary>
		/// Every bar holds one hit, the maximum, so each bar is drawn at full height.
		/// </summary>
		static void Init(ChartView c, int Columns)
		{
			ChartView.CVValue[] Values = new ChartView.CVValue[Columns];
			for (int x = 0; x < Columns; x++)
			{
				Values[x] = new ChartView.CVValue();
				Values[x].Hits = 1;
			}
			ChartView.CVValue.MaxHits = 1;
			ChartView.CVValue.TotalHits = Columns;
			c.Init(Headers(Columns), Values, "Hit", "X");
		}

		static void AssertJpegWithBlueAt(string File, Size Size, int X, int Y)
		{
			using (Bitmap b = new Bitmap(File))
			{
				Assert.Equal(ImageFormat.Jpeg, b.RawFormat);
				Assert.Equal(Size, b.Size);
				Color c = b.GetPixel(X, Y);
				Assert.True(c.B > 200 && c.R < 80 && c.G < 80, c.ToString());
			}
		}

		/// <summary>
		/// Shows Control in a form, runs Act and repaints; returns what a paint threw meanwhile.
		/// </summary>
		static Exception PaintError(Control Control, Action Act)
		{
			Exception Thrown = null;
			ThreadExceptionEventHandler Handler = (o, e) => Thrown = e.Exception;
			Form Host = new Form();
			Host.Controls.Add(Control);
			Host.Show();
			Application.ThreadException += Handler;
			try
			{
				Act();
				Control.Refresh();
			}
			finally
			{
				Application.ThreadException -= Handler;
				Host.Dispose();
			}
			return Thrown;
		}

		[Fact]
		public void TheMatrixExportIsAJpegOfAllItsCells()
		{
			AssoziativeMap m = new AssoziativeMap();
			Init(m, 40, 3);
			string file = Path.GetTempFileName();
			m.ExportTo(file);
			// Headers take 130 px each way and a cell 17 px; the last cell is filled.
			AssertJpegWithBlueAt(file, new Size(130 + 40 * 17, 130 + 3 * 17), 130 + 39 * 17 + 8, 130 + 2 * 17 + 8);
		}

		[Fact]
		public void TheBarGraphExportIsAJpegOfAllItsBars()
		{
			ChartView c = new ChartView();
			Init(c, 40);
			string file = Path.GetTempFileName();
			c.ExportTo(file);
			// The chart ends 10 px above the scrollbar at 416; the last bar reaches its bottom.
			AssertJpegWithBlueAt(file, new Size(130 + 40 * 17, 406), 130 + 39 * 17 + 8, 400);
		}

		[Fact]
		public void AMatrixThatFitsAfterScrollingStartsAtItsFirstCell()
		{
			AssoziativeMap m = new AssoziativeMap();
			HScrollBar h = (HScrollBar)TestApp.Field(m, "hScrollBar1");
			VScrollBar v = (VScrollBar)TestApp.Field(m, "vScrollBar1");
			Assert.Null(PaintError(m, delegate
			{
				Init(m, 40, 40);
				h.Value = h.Maximum - h.LargeChange + 1;
				v.Value = v.Maximum - v.LargeChange + 1;
				Init(m, 4, 2);
			}));
			Assert.Equal(new int[] { 0, 0, 0, 0 }, new int[] { h.Value, v.Value, (int)TestApp.Field(m, "m_iOffsetCol"), (int)TestApp.Field(m, "m_iOffsetRow") });
		}

		[Fact]
		public void ABarGraphThatFitsAfterScrollingStartsAtItsFirstBar()
		{
			ChartView c = new ChartView();
			HScrollBar h = (HScrollBar)TestApp.Field(c, "hScrollBar1");
			Assert.Null(PaintError(c, delegate
			{
				Init(c, 40);
				h.Value = h.Maximum - h.LargeChange + 1;
				Init(c, 4);
			}));
			Assert.Equal(new int[] { 0, 0 }, new int[] { h.Value, (int)TestApp.Field(c, "m_iOffsetCol") });
		}
	}
}
