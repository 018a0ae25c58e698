/*
 * Drives DlgAssociations through TestApp.WhenShown. Each callback is queued before the blocking
 * ShowDialog call and runs on the dialog once it is visible. The tests check that OK without a
 * first criterion keeps the dialog open, that a chosen pair lands in m_Association, and that an
 * edited association preselects its criteria. They also check that a favourite added from MainForm
 * is analysed, saved on closing and read back by a fresh start.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using AssociativeLogview;
using Xunit;

namespace AssociativeLogview.Tests
{
	[Collection("App")]
	public class AssociationTests
	{
		/// <summary>
		/// Sets the Hits subject before picking the criteria, which are looked up for
		/// SubjectType.Hit; the tests compare them by reference with Assert.Same.
		/// </summary>
		static void Choose(DlgAssociations d, string X, string Y)
		{
			d.radioButtonHits.Checked = true;
			d.comboBoxX.SelectedItem = Criteria.GetByName(X, SubjectType.Hit);
			d.comboBoxY.SelectedItem = Criteria.GetByName(Y, SubjectType.Hit);
			d.buttonOK.PerformClick();
		}

		[Fact]
		public void OkGivesTheChosenAssociationAndNeedsAFirstCriterion()
		{
			DlgAssociations dlg = new DlgAssociations();
			bool StillOpen = false;
			TestApp.WhenShown<DlgAssociations>(d =>
			{
				d.buttonOK.PerformClick();
				// Read straight after the first click: OK with no criterion chosen should leave
				// the dialog visible with a message in labelMessage.
				StillOpen = d.Visible && d.labelMessage.Text.Length > 0;
				Choose(d, "Browsers", "Day of the Week");
			});
			Assert.Equal(DialogResult.OK, dlg.ShowDialog());
			Assert.True(StillOpen);
			Assert.Equal(SubjectType.Hit, dlg.m_Association.m_Subject);
			Assert.Same(Criteria.GetByName("Browsers", SubjectType.Hit), dlg.m_Association.CriteriaX);
			Assert.Same(Criteria.GetByName("Day of the Week", SubjectType.Hit), dlg.m_Association.CriteriaY);
		}

		[Fact]
		public void AnEditedAssociationShowsItsCriteria()
		{
			DlgAssociations dlg = new DlgAssociations();
			dlg.m_Association.m_Subject = SubjectType.Session;
			dlg.m_Association.CriteriaX = Criteria.GetByName("Entry Page", SubjectType.Session);
			object X = null, Y = null;
			TestApp.WhenShown<DlgAssociations>(d => { X = d.comboBoxX.SelectedItem; Y = d.comboBoxY.SelectedItem; d.Close(); });
			dlg.ShowDialog();
			Assert.True(dlg.radioButtonSessions.Checked);
			Assert.Same(Criteria.GetByName("Entry Page", SubjectType.Session), X);
			// With no second criterion set, comboBoxY should hold the plain string "(none)" rather
			// than a Criteria object.
			Assert.Equal("(none)", Y);
		}

		[Fact]
		public void AnAddedFavouriteIsAnalysedAndKeptInTheSettings()
		{
			MainForm f = TestApp.Import(TestApp.Combined);
			int Count = f.m_AppSettings.Associations.Count;
			DlgAssociations.m_AutoAnalyse = true;
			TestApp.WhenShown<DlgAssociations>(d => Choose(d, "Browsers", "Day of the Week"));
			TestApp.Click(f, "buttonAddAssociation_Click");
			Assert.Equal(Count + 1, f.m_AppSettings.Associations.Count);
			Assert.Same(f.AssocMap, TestApp.Field(f, "m_ActView"));
			// The closing handler is expected to write Settings.xml beside the exe, and a new
			// MainForm reads the favourite back from it.
			TestApp.Call(f, "MainForm_Closing", f, new CancelEventArgs());
			try
			{
				MainForm g = TestApp.Start();
				Association a = (Association)g.m_AppSettings.Associations[Count];
				Assert.Same(Criteria.GetByName("Browsers", SubjectType.Hit), a.CriteriaX);
				Assert.Same(Criteria.GetByName("Day of the Week", SubjectType.Hit), a.CriteriaY);
				Assert.Equal(Count + 1, ((System.Windows.Forms.ListView)TestApp.Field(g, "listViewAssociations")).Items.Count);
			}
			finally
			{
				// Settings.xml and the kept data are removed so the later tests do not see this
				// favourite.
				File.Delete(TestApp.Beside("Settings.xml"));
				f.m_Data.SaveOrClean(true);
			}
		}
	}
}
