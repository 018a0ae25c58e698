/*
 * Imports the sample logs and checks that the configuration tables reach each parsed Access: file
 * type, the main-hit and page flags, search engine and keywords, referrers, operating system and
 * robot. The second test checks DlgConfiguration itself. An edit kept by OK is saved, so
 * ConfigLoad and ConfigApply bring it into the next import, while an edit followed by Close is
 * dropped.
 */
using System;
using System.Collections;
using AssociativeLogview;
using Xunit;

namespace AssociativeLogview.Tests
{
	[Collection("App")]
	public class ConfigTests
	{
		[Fact]
		public void TheConfigurationTablesReachTheParse()
		{
			MainForm f = TestApp.Import(TestApp.Combined);
			ArrayList Hits = ((DayData)f.m_Data.DayAccesses.GetByIndex(0)).Accesses;
			Access Page = (Access)Hits[0], Image = (Access)Hits[1];
			Assert.Equal("HTML Pages", Page.m_Filetype);
			Assert.True(Page.m_IsMainHit && Page.m_IsPage);
			Assert.Equal("Images", Image.m_Filetype);
			Assert.False(Image.m_IsMainHit || Image.m_IsPage);
			Assert.Equal("Google", Page.m_SearchEngine);
			Assert.Equal(new ArrayList { "log", "analyser" }, Page.m_SearchKeywords);
			Assert.Equal("http://www.google.com/search?q=log+analyser&hl=en", Page.m_ExternalReferrer);
			Assert.Null(Page.m_InternalReferrer);
			// The logo hit's referrer is on TestApp.Domain, so it is expected as the bare page
			// name "index.html" with no external referrer.
			Assert.Equal("index.html", Image.m_InternalReferrer);
			Assert.Null(Image.m_ExternalReferrer);
			Assert.Equal("Windows", Page.m_Os);
			Access Robot = (Access)((DayData)f.m_Data.DayAccesses.GetByIndex(1)).Accesses[0];
			Assert.Equal("Googlebot", Robot.m_Robot);
			// A hit recognised as a robot is expected to have no browser set.
			Assert.Null(Robot.m_Browser);
		}

		[Fact]
		public void AnEditKeptByOkIsSavedAndUsedByTheNextImportAndCancelDropsOne()
		{
			MainForm f = TestApp.Start();
			TestApp.WhenShown<DlgConfiguration>(d =>
			{
				d.comboBoxTable.SelectedIndex = 1;
				// Type id 0 with extension "txt" makes the later import of /readme.txt report the
				// file type as HTML Pages and count it as a main hit.
				f.configuration1.FileTypeExtensions.Rows.Add(0, "txt");
				d.buttonOK.PerformClick();
			});
			new DlgConfiguration().ShowDialog();
			TestApp.WhenShown<DlgConfiguration>(d =>
			{
				f.configuration1.FileTypeExtensions.Rows.Add(1, "bmp");
				d.Close();
			});
			new DlgConfiguration().ShowDialog();
			try
			{
				f.ConfigLoad();
				f.ConfigApply();
				Assert.Equal(0, f.configuration1.FileTypeExtensions.Select("Extension = 'bmp'").Length);
				f.m_Data.ReadLogFile(TestApp.WriteLog("10.0.0.9 - - [12/Oct/2004:10:00:00 -0700] \"GET /readme.txt HTTP/1.0\" 200 5"));
				Access a = (Access)((DayData)f.m_Data.DayAccesses.GetByIndex(0)).Accesses[0];
				Assert.Equal("HTML Pages", a.m_Filetype);
				Assert.True(a.m_IsMainHit);
			}
			finally
			{
				// The added row is deleted and saved again, so Config.xml returns to what the
				// other tests expect.
				f.configuration1.FileTypeExtensions.Select("Extension = 'txt'")[0].Delete();
				f.configuration1.AcceptChanges();
				f.ConfigSave();
			}
		}
	}
}
