/*
 * Checks what Data builds from the logs fed in by TestApp.Import: one DayData per date in date
 * order, the hits and sessions of each day, the running totals, and the ids MakeIds hands out in
 * day order. It also covers the session split at the linger gap and the session fields taken from
 * its hits. Further tests cover a save and load that relinks sessions to their hits, keeping or
 * cleaning data, deleting all data or one day, and the background reverse DNS resolver.
 */
using System;
using System.Collections;
using System.IO;
using AssociativeLogview;
using Xunit;

namespace AssociativeLogview.Tests
{
	[Collection("App")]
	public class DataTests
	{
		static DayData Day(MainForm f, int i)
		{
			return (DayData)f.m_Data.DayAccesses.GetByIndex(i);
		}

		[Fact]
		public void ImportReadsEveryFormatIntoDaysSessionsAndIds()
		{
			MainForm f = TestApp.Import(TestApp.Combined, TestApp.Common, TestApp.Microsoft, TestApp.W3C);
			Assert.Equal(new DateTime[] { new DateTime(2004, 10, 10), new DateTime(2004, 10, 11), new DateTime(2004, 10, 12), new DateTime(2004, 10, 13), new DateTime(2004, 10, 14) },
				new ArrayList(f.m_Data.DayAccesses.GetKeyList()).ToArray(typeof(DateTime)));
			// Combined covers 10 and 11 October with three hits and then one, and each other
			// sample adds one hit on a day of its own, giving 7 hits and 5 sessions.
			Assert.Equal(new int[] { 3, 1, 1, 1, 1 }, new int[] { Day(f, 0).Accesses.Count, Day(f, 1).Accesses.Count, Day(f, 2).Accesses.Count, Day(f, 3).Accesses.Count, Day(f, 4).Accesses.Count });
			Assert.Equal(7, f.m_Data.m_TotalHits);
			Assert.Equal(5, f.m_Data.m_TotalSessions);
			ArrayList Ids = new ArrayList();
			foreach (DayData d in f.m_Data.DayAccesses.Values)
				foreach (Access a in d.Accesses)
					Ids.Add(a.m_Id);
			// Ids count 0 to 6 through the days in key order, so the W3C session on the last day
			// gets id 4.
			Assert.Equal(new ArrayList { 0L, 1L, 2L, 3L, 4L, 5L, 6L }, Ids);
			Assert.Equal("/index.htm", ((Access)Day(f, 3).Accesses[0]).m_Page);
			Assert.Equal(4, ((Session)Day(f, 4).Sessions[0]).m_Id);
		}

		[Fact]
		public void AFileOfUnknownFormatThrowsAndAddsNothing()
		{
			MainForm f = TestApp.Start();
			// The five lines match no format; the message must contain "not known" and no day may
			// be added.
			Exception e = Assert.Throws<Exception>(() => f.m_Data.ReadLogFile(TestApp.WriteLog("no log", "at all")));
			Assert.Contains("not known", e.Message);
			Assert.Equal(0, f.m_Data.DayAccesses.Count);
		}

		[Fact]
		public void ASessionEndsAfterTheLingerGapAndTakesItsFieldsFromItsHits()
		{
			// 14:27:36 comes 30 minutes after the last hit and stays in its session; 14:57:37
			// comes 30 minutes and a second later and starts a new one.
			MainForm f = TestApp.Import(TestApp.Combined, new string[] {
				"10.0.0.1 - - [10/Oct/2004:14:27:36 -0700] \"GET /a.html HTTP/1.0\" 200 10 \"-\" \"Opera/9.0 (Linux)\"",
				"10.0.0.1 - - [10/Oct/2004:14:57:37 -0700] \"GET /b.html HTTP/1.0\" 200 10 \"-\" \"Opera/9.0 (Linux)\"" });
			ArrayList Sessions = Day(f, 0).Sessions;
			Assert.Equal(2, Sessions.Count);
			Session s = (Session)Sessions[0];
			Assert.Equal(4, s.m_NumHits);
			Assert.Equal(3, s.m_NumPages);
			// Linger runs from the first hit at 13:55:36 to the last at 14:27:36, which is 32
			// minutes; over the 3 pages that gives 1920 / 3 = 640 seconds.
			Assert.Equal(TimeSpan.FromMinutes(32), s.m_LingerTime);
			Assert.Equal(TimeSpan.FromSeconds(640), s.m_MeanPageLingerTime);
			// The bytes of the four hits: 2000 + 500 + 1000 + 10.
			Assert.Equal(3510, s.m_Bandwidth);
			Assert.Equal("/index.html", s.m_EntryPageName);
			Assert.Equal("/a.html", s.m_ExitPageName);
			Assert.Equal("10.0.0.1", s.m_Visitor);
			// Hour, weekday, search and browser fields follow the Google-referred MSIE hits at
			// 13:55 on Sunday, not the later Opera hit.
			Assert.Equal(13, s.m_HourOfDay);
			Assert.Equal(DayOfWeek.Sunday, s.m_DayOfWeek);
			Assert.Equal("Google", s.m_SearchEngine);
			Assert.Equal("log analyser", s.m_SearchPhrase);
			Assert.Equal("www.google.com", s.m_ExternalReferrerSite);
			Assert.Equal("MSIE 6.0", s.m_Browser);
			Assert.Equal("Windows", s.m_Os);
			// The second session starts at its one hit and takes Opera from it.
			Assert.Equal(new DateTime(2004, 10, 10, 14, 57, 37), ((Session)Sessions[1]).m_DateTime);
			Assert.Equal("Opera", ((Session)Sessions[1]).m_Browser);
		}

		[Fact]
		public void SaveThenLoadGivesTheSameData()
		{
			MainForm f = TestApp.Import(TestApp.Combined, TestApp.W3C);
			string file = Path.GetTempFileName();
			f.m_Data.SaveData(file);
			Data Loaded = new Data();
			Loaded.LoadData(file);
			Assert.Equal(f.m_Data.DayAccesses.GetKeyList(), Loaded.DayAccesses.GetKeyList());
			Assert.Equal(5, Loaded.m_TotalHits);
			// Combined gives 4 hits in 2 sessions and W3C gives 1 in 1, so the reloaded totals are
			// 5 and 3.
			Assert.Equal(3, Loaded.m_TotalSessions);
			Session s = (Session)((DayData)Loaded.DayAccesses.GetByIndex(0)).Sessions[0];
			// After loading, the session's hit list must hold the same Access object as the day's
			// list, not a second copy.
			Assert.Same(((DayData)Loaded.DayAccesses.GetByIndex(0)).Accesses[0], s.m_Accesses[0]);
			Assert.Equal("log analyser", s.m_SearchPhrase);
		}

		[Fact]
		public void KeptDataComesBackAndCleanedDataDoesNot()
		{
			MainForm f = TestApp.Import(TestApp.Combined);
			// SaveOrClean(false) keeps the data so a fresh Data can Load it; SaveOrClean(true)
			// cleans it, and Load then returns false.
			f.m_Data.SaveOrClean(false);
			Data Kept = new Data();
			Assert.True(Kept.Load());
			Assert.Equal(4, Kept.m_TotalHits);
			f.m_Data.SaveOrClean(true);
			Assert.False(new Data().Load());
		}

		[Fact]
		public void DeleteAllDataEmptiesTheSummaryAndTheAnalysis()
		{
			MainForm f = TestApp.Import(TestApp.Combined);
			TestApp.Analyse(f, SubjectType.Hit, "Browsers", null);
			TestApp.Click(f, "buttonDataDeleteAllData_Click");
			Assert.Equal(0, f.m_Data.DayAccesses.Count);
			Assert.Equal(0, f.m_Data.m_TotalHits);
			Assert.Equal("No data loaded.", f.ctlOverview1.labelSummary.Text);
			Assert.Equal(0, f.listView1.Items.Count);
		}

		[Fact]
		public void AfterDeletingADayTheNextAnalysisRuns()
		{
			MainForm f = TestApp.Import(TestApp.Combined, TestApp.Common);
			DlgDataDetails dlg = new DlgDataDetails();
			System.Windows.Forms.ListView Days = (System.Windows.Forms.ListView)TestApp.Field(dlg, "listViewDataDays");
			// The Combined and Common samples give 3 days; deleting row 2 is expected to remove 10
			// October.
			Assert.Equal(3, Days.Items.Count);
			TestApp.WhenShown<DlgDataDetails>(d =>
			{
				Days.Items[2].Selected = true;
				TestApp.Click(d, "buttonDeleteDayData_Click");
				d.Close();
			});
			dlg.ShowDialog();
			Assert.Equal(2, Days.Items.Count);
			Assert.True(dlg.m_DataDirty);
			Assert.Equal(2, f.m_Data.DayAccesses.Count);
			Assert.False(f.m_Data.DayAccesses.ContainsKey(new DateTime(2004, 10, 10)));
			// With only-main-pages off, every hit counts. The two remaining days hold one hit
			// each, so Days has 2 values and the chart totals 2 hits. SetDirty makes the criteria
			// read the changed data.
			f.checkBoxOnlyMainPages.Checked = false;
			Criteria.SetDirty();
			TestApp.Analyse(f, SubjectType.Hit, "Days", "Hits");
			Assert.Equal(2, Criteria.GetByName("Days", SubjectType.Hit).UniqueItemValuesSorted.Count);
			Assert.Equal(2, GarroBex.ChartView.CVValue.TotalHits);
		}

		[Fact]
		public void TheResolverGoesThroughTheHitsInTheBackground()
		{
			MainForm f = TestApp.Import(new string[] { TestApp.Common[0].Replace("10.0.0.3", "client.example") });
			f.m_AppSettings.ReverseDNSLookup = true;
			IpResolver.Start();
			// Polls up to 100 times at 100 ms each, about ten seconds, until the resolver stops
			// running.
			for (int i = 0; i < 100 && IpResolver.Running; i++)
				System.Threading.Thread.Sleep(100);
			f.m_AppSettings.ReverseDNSLookup = false;
			Assert.False(IpResolver.Running);
			Assert.True(((Access)Day(f, 0).Accesses[0]).m_ReverseDNSLookupDone);
			// The resolved hit is flagged as done, and its day is expected to be marked Dirty.
			Assert.True(Day(f, 0).Dirty);
			Assert.Equal("Reverse DNS Lookup finished", ((System.Windows.Forms.TextBox)TestApp.Field(f, "textBoxStatus")).Text);
		}
	}
}
