/*
 * Checks, through the running main form, that importing logs and analysing criteria fill the right
 * buckets, matrix cells and bar totals. Each test imports sample logs through TestApp and reads
 * results from the shared Criteria objects and the static counters of ChartView.CVValue and
 * AssoziativeMap.AMValue. The tests share the "App" collection, which xUnit runs one test at a
 * time, because that state is static.
 */
using System;
using System.Collections;
using AssociativeLogview;
using GarroBex;
using Xunit;

namespace AssociativeLogview.Tests
{
	[Collection("App")]
	public class AnalyseTests
	{
		/// <summary>
		/// Turns a criterion's sorted unique values into "name=count" strings so that whole bucket
		/// lists compare with one assertion.
		/// </summary>
		static string[] Names(string Name, SubjectType Subject)
		{
			ArrayList l = new ArrayList();
			foreach (UniqueItemValue v in Criteria.GetByName(Name, Subject).UniqueItemValuesSorted)
				l.Add(v.m_Name + "=" + v.m_Items.Count);
			return (string[])l.ToArray(typeof(string));
		}

		/// <summary>
		/// Reads one matrix cell's count from the map's m_Values array, indexed column first, then
		/// row.
		/// </summary>
		static int Cell(MainForm f, int Col, int Row)
		{
			return ((AssoziativeMap.AMValue[,])TestApp.Field(f.AssocMap, "m_Values"))[Col, Row].Value;
		}

		[Fact]
		public void AutoFixAndDaysListsAndTheMainHitsFilter()
		{
			MainForm f = TestApp.Import(TestApp.Combined, TestApp.Common, new string[] {
				"10.0.0.6 - - [10/Oct/2004:15:00:00 -0700] \"GET /index.html HTTP/1.0\" 200 10 \"-\" \"Opera/9.0\"" });
			Criteria.GetByName("Hits", SubjectType.Hit).GetUniqueItemValues(f.m_Data);
			// With the main-page filter on, /logo.gif has no bucket; it appears once the filter is
			// switched off below.
			Assert.Equal(new string[] { "/index.html=4", "/products.html=1" }, Names("Hits", SubjectType.Hit));
			Criteria.GetByName("Days", SubjectType.Hit).GetUniqueItemValues(f.m_Data);
			Assert.Equal(3, Names("Days", SubjectType.Hit).Length);
			Criteria.GetByName("Day of the Week", SubjectType.Hit).GetUniqueItemValues(f.m_Data);
			// Every weekday is listed even with no hits, so the list always has seven entries in
			// weekday order.
			Assert.Equal(new string[] { "Monday=1", "Tuesday=1", "Wednesday=0", "Thursday=0", "Friday=0", "Saturday=0", "Sunday=3" }, Names("Day of the Week", SubjectType.Hit));

			f.checkBoxOnlyMainPages.Checked = false;
			// Changing Checked alone does not rebuild the data; the click handler has to run
			// before the criteria are read again.
			TestApp.Click(f, "checkBoxOnlyMainPages_Click");
			Criteria.GetByName("Hits", SubjectType.Hit).GetUniqueItemValues(f.m_Data);
			Assert.Equal(new string[] { "/index.html=4", "/logo.gif=1", "/products.html=1" }, Names("Hits", SubjectType.Hit));
		}

		[Fact]
		public void AHitAssociationCountsCellsAndBars()
		{
			MainForm f = TestApp.Import(TestApp.Combined, TestApp.W3C);
			TestApp.Analyse(f, SubjectType.Hit, "Hits", "Browsers");
			Assert.Equal(new string[] { "/index.html=3", "/products.html=1" }, Names("Hits", SubjectType.Hit));
			Assert.Equal(new string[] { "MSIE 6.0=2", "Others=1" }, Names("Browsers", SubjectType.Hit));
			Assert.Equal(1, Cell(f, 0, 0));
			Assert.Equal(1, Cell(f, 0, 1));
			Assert.Equal(1, Cell(f, 1, 0));
			Assert.Equal(0, Cell(f, 1, 1));
			Assert.Equal(1, AssoziativeMap.AMValue.MaxValue);
			Assert.Equal(4, ChartView.CVValue.TotalHits);
			Assert.Equal(3, ChartView.CVValue.MaxHits);
			// After an analysis with two criteria the matrix view is the active one.
			Assert.Same(f.AssocMap, TestApp.Field(f, "m_ActView"));
		}

		[Fact]
		public void HitAndSessionCriteriaOfOneNameKeepTheirOwnBuckets()
		{
			MainForm f = TestApp.Import(TestApp.Combined);
			TestApp.Analyse(f, SubjectType.Hit, "Hour of the Day", null);
			string[] Hits = Names("Hour of the Day", SubjectType.Hit);
			// A session criterion with the same name must not overwrite the hit buckets: the
			// session run totals 2, and analysing the hits again gives the same buckets and a
			// total of 3.
			TestApp.Analyse(f, SubjectType.Session, "Hour of the Day", null);
			Assert.Equal(2, ChartView.CVValue.TotalHits);
			TestApp.Analyse(f, SubjectType.Hit, "Hour of the Day", null);
			Assert.Equal(Hits, Names("Hour of the Day", SubjectType.Hit));
			Assert.Equal(3, ChartView.CVValue.TotalHits);
		}

		[Fact]
		public void ASessionAssociationCountsSessions()
		{
			MainForm f = TestApp.Import(TestApp.Combined, TestApp.W3C);
			TestApp.Analyse(f, SubjectType.Session, "Entry Page", "Search Engines");
			Assert.Equal(new string[] { "/index.html=3" }, Names("Entry Page", SubjectType.Session));
			Assert.Equal(new string[] { "Google=1", "Yahoo=1" }, Names("Search Engines", SubjectType.Session));
			Assert.Equal(1, Cell(f, 0, 0));
			Assert.Equal(1, Cell(f, 0, 1));
			// For sessions, TotalHits counts sessions, here the three entry-page sessions.
			Assert.Equal(3, ChartView.CVValue.TotalHits);
		}
	}
}
