/*
 * Builds the detail dialogs from imported or hand-made hits. DlgAccesses and DlgSessions list what
 * they are given, and double-clicking a session opens DlgPageWalk on that session's pages.
 * DlgPageWalk places each distinct page on a circle, joins consecutive pages, and maps points on a
 * page or its label back to the page name.
 */
using System;
using System.Collections;
using System.Drawing;
using AssociativeLogview;
using Xunit;

namespace AssociativeLogview.Tests
{
	[Collection("App")]
	public class DetailTests
	{
		/// <summary>
		/// A bare Access with only the page name set, which is all the page walk reads in these
		/// tests.
		/// </summary>
		static Access Page(string Name)
		{
			Access a = new Access();
			a.m_Page = Name;
			return a;
		}

		[Fact]
		public void TheHitsDialogListsTheHitsItIsGiven()
		{
			MainForm f = TestApp.Import(TestApp.Combined);
			ArrayList Hits = ((DayData)f.m_Data.DayAccesses.GetByIndex(0)).Accesses;
			DlgAccesses dlg = new DlgAccesses(Hits);
			Assert.Equal(3, dlg.listViewAccesses.Items.Count);
			// Column 2 holds the page; row 1 is the second Combined hit.
			Assert.Equal("/logo.gif", dlg.listViewAccesses.Items[1].SubItems[2].Text);
		}

		[Fact]
		public void TheSessionsDialogListsSessionsAndOpensAPageWalk()
		{
			MainForm f = TestApp.Import(TestApp.Combined);
			ArrayList Sessions = ((DayData)f.m_Data.DayAccesses.GetByIndex(0)).Sessions;
			DlgSessions dlg = new DlgSessions(Sessions);
			Assert.Equal(1, dlg.listViewSessions.Items.Count);
			ArrayList Walk = null;
			TestApp.WhenShown<DlgSessions>(d =>
			{
				TestApp.WhenShown<DlgPageWalk>(w => { Walk = w.m_PageList; w.Close(); });
				d.listViewSessions.Items[0].Selected = true;
				TestApp.Click(d, "listViewSessions_DoubleClick");
				d.Close();
			});
			dlg.ShowDialog();
			// The walk should start with /index.html and then /products.html, with no /logo.gif
			// between them.
			Assert.Equal(new string[] { "/index.html", "/products.html" }, new string[] { ((Access)Walk[0]).m_Page, ((Access)Walk[1]).m_Page });
		}

		[Fact]
		public void ThePageWalkPlacesPagesClockwiseAndConnectsThem()
		{
			// Four visits to three pages, A B A C: each page gets one location in first-seen
			// order, and B's arc is 120 degrees (360 / 3) below A's.
			DlgPageWalk dlg = new DlgPageWalk(new ArrayList { Page("A"), Page("B"), Page("A"), Page("C") });
			dlg.Show();
			Assert.Equal(3, dlg.m_PageLocations.Count);
			Assert.Equal(new string[] { "A", "B", "C" }, new string[] { ((PageLocation)dlg.m_PageLocations[0]).Page, ((PageLocation)dlg.m_PageLocations[1]).Page, ((PageLocation)dlg.m_PageLocations[2]).Page });
			PageLocation A = (PageLocation)dlg.m_PageLocations[0], B = (PageLocation)dlg.m_PageLocations[1];
			Assert.Equal(A.ArcOnCircle - 120, B.ArcOnCircle, 3);
			// Clockwise from 12 o'clock: the second page lies right of and below the first.
			Assert.True(B.PointOnCircle.X > A.PointOnCircle.X && B.PointOnCircle.Y > A.PointOnCircle.Y);
			// A point just below A on the vertical centre line is inside the circle, so A sits at
			// the top; its label box lies wholly outside the circle.
			Assert.True(dlg.CircleRect.Contains(new Point(dlg.CircleRect.Left + dlg.CircleRect.Width / 2, A.PointOnCircle.Y + 1)));
			Assert.False(dlg.CircleRect.IntersectsWith(A.TextBox));
			// The steps A to B, B to A and A to C make 3 connections, and exactly one of them is
			// drawn as an arc.
			Assert.Equal(3, dlg.m_PageConnections.Count);
			int Arcs = 0;
			foreach (ConnectionInfo c in dlg.m_PageConnections)
				if ((bool)TestApp.Field(c, "m_IsArc"))
					Arcs++;
			Assert.Equal(1, Arcs);
			// HitTest gives the page name both for its point on the circle and for a point inside
			// its label box.
			Assert.Equal("B", dlg.HitTest(B.PointOnCircle));
			Assert.Equal("C", dlg.HitTest(new Point(((PageLocation)dlg.m_PageLocations[2]).TextBox.Left + 2, ((PageLocation)dlg.m_PageLocations[2]).TextBox.Top + 2)));
			dlg.Close();
		}
	}
}
