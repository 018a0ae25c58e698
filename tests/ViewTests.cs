/*
 * Checks the text views of MainForm. One test checks the summary figures in ctlOverview1 and their
 * tab-separated export. The other moves from the chart that Analyse shows first to listView1, with
 * one row per browser and its export, and back to the overview, checking m_ActView at each switch.
 */
using System;
using System.IO;
using System.Windows.Forms;
using AssociativeLogview;
using Xunit;

namespace AssociativeLogview.Tests
{
	[Collection("App")]
	public class ViewTests
	{
		[Fact]
		public void TheSummaryShowsTheFiguresAndExportsThem()
		{
			MainForm f = TestApp.Import(TestApp.Combined);
			string Text = f.ctlOverview1.labelSummary.Text;
			// Combined gives 2 days, 4 hits with 3 of them pages, 2 visitors in 2 sessions, and
			// 2000 + 500 + 1000 + 300 = 3800 bytes.
			foreach (string Figure in new string[] { "Days: 2", "Hits: 4", "Page hits: 3", "Sessions: 2", "Visitors: 2", "Bytes: 3800" })
				Assert.Contains(Figure, Text);
			string file = Path.GetTempFileName();
			f.ctlOverview1.ExportTo(file);
			Assert.Contains("Page hits:\t3", File.ReadAllText(file));
		}

		[Fact]
		public void TheListShowsARowPerValueAndExportsThem()
		{
			MainForm f = TestApp.Import(TestApp.Combined, TestApp.W3C);
			TestApp.Analyse(f, SubjectType.Hit, "Browsers", null);
			Assert.Same(f.chartView1, TestApp.Field(f, "m_ActView"));
			TestApp.Click(f, "buttonViewList_Click");
			Assert.Same(f.listView1, TestApp.Field(f, "m_ActView"));
			Assert.Equal("Browsers", f.listView1.Columns[0].Text);
			Assert.Equal(2, f.listView1.Items.Count);
			Assert.Equal("MSIE 6.0", f.listView1.Items[0].Text);
			// Of the 3 hits counted, 2 are MSIE: 2 / 3 is shown as 66.7 %, and the remaining one
			// falls under Others.
			Assert.Equal("2 Hits (66.7 %)", f.listView1.Items[0].SubItems[1].Text);
			string file = Path.GetTempFileName();
			f.listView1.ExportTo(file);
			Assert.Equal(new string[] { "Browsers\tHits", "MSIE 6.0\t2 Hits (66.7 %)", "Others\t1 Hit (33.3%)" }, File.ReadAllLines(file));
			TestApp.Click(f, "buttonViewOverview_Click");
			Assert.Same(f.ctlOverview1, TestApp.Field(f, "m_ActView"));
		}
	}
}
