/*
 * Covers start-up behind the licence check. Choosing Demo in DlgRegister opens MainForm and sets
 * TheMainForm, while Exit makes CheckLicense fail. A refused key keeps the dialog open, and the
 * Demo button depends on the values DlgRegister is built with. An empty domain makes MainForm ask
 * for one on first show. The row height is validated before Apply stores it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using AssociativeLogview;
using Xunit;

namespace AssociativeLogview.Tests
{
	[Collection("App")]
	public class StartTests
	{
		[Fact]
		public void DemoOpensTheMainFormWithItsInfo()
		{
			MainForm f = TestApp.Start();
			Assert.Same(f, MainForm.TheMainForm);
			// A demo start shows the demo text, the assembly version and three tabs.
			Assert.Equal("This is a demo license", ((Label)TestApp.Field(f, "labelUserName")).Text);
			Assert.Equal(typeof(MainForm).Assembly.GetName().Version.ToString(), ((Label)TestApp.Field(f, "labelVersion")).Text);
			Assert.Equal(3, ((TabControl)TestApp.Field(f, "Selector")).TabPages.Count);
		}

		[Fact]
		public void ExitEndsTheLicenceCheck()
		{
			TestApp.WhenShown<DlgRegister>(d => d.buttonExit.PerformClick());
			Assert.False(new AssociativeLogview.LicenseManager().CheckLicense());
		}

		[Fact]
		public void AWrongKeyIsRefusedAndTheDialogStaysOpen()
		{
			DlgRegister dlg = new DlgRegister(false, 30);
			bool StillOpen = false;
			TestApp.WhenShown<DlgRegister>(d =>
			{
				// A key that Register refuses must leave the dialog visible with a message, and
				// Exit afterwards gives Cancel.
				d.textBoxKey.Text = "1234-12345-12345";
				d.buttonRegister.PerformClick();
				StillOpen = d.Visible && d.labelMessage.Text.Length > 0;
				d.buttonExit.PerformClick();
			});
			Assert.Equal(DialogResult.Cancel, dlg.ShowDialog());
			Assert.True(StillOpen);
		}

		[Fact]
		public void AnExpiredDemoCannotGoOn()
		{
			Assert.False(new DlgRegister(true, 0).buttonDemo.Enabled);
			Assert.True(new DlgRegister(false, 12).buttonDemo.Enabled);
		}

		[Fact]
		public void TheFirstRunAsksForTheDomain()
		{
			MainForm f = TestApp.Start();
			// An empty domain makes showing MainForm open DlgSettings; the entered domain goes
			// into both the settings and textBoxDomain.
			f.m_AppSettings.Domain = "";
			TestApp.WhenShown<DlgSettings>(d => { d.textBoxDomain.Text = "www.example.org"; d.buttonOK.PerformClick(); });
			f.Show();
			Assert.Equal("www.example.org", f.m_AppSettings.Domain);
			Assert.Equal("www.example.org", ((TextBox)TestApp.Field(f, "textBoxDomain")).Text);
			f.Dispose();
		}

		[Fact]
		public void ApplyTakesValidatedSettingsAndClosingWorksWithoutReverseDns()
		{
			MainForm f = TestApp.Start();
			TextBox RowHeight = (TextBox)TestApp.Field(f, "textBoxRowHeight");
			CancelEventArgs e = new CancelEventArgs();
			RowHeight.Text = "31";
			TestApp.Call(f, "textBoxRowHeight_Validating", RowHeight, e);
			// Validation cancels on 31 and on non-numeric text but accepts 30, which marks 30 as
			// within range and 31 as beyond it.
			Assert.True(e.Cancel);
			e = new CancelEventArgs();
			RowHeight.Text = "x";
			TestApp.Call(f, "textBoxRowHeight_Validating", RowHeight, e);
			Assert.True(e.Cancel);
			e = new CancelEventArgs();
			RowHeight.Text = "30";
			TestApp.Call(f, "textBoxRowHeight_Validating", RowHeight, e);
			Assert.False(e.Cancel);

			((CheckBox)TestApp.Field(f, "checkBoxReverseDNSLookup")).Checked = false;
			TestApp.Click(f, "buttonApplySettings_Click");
			Assert.Equal(30, f.m_AppSettings.RowHeight);
			Assert.False(IpResolver.Running);
			// Reverse DNS was unchecked before Apply, so the resolver is stopped and closing runs
			// without it.
			TestApp.Call(f, "MainForm_Closing", f, new CancelEventArgs());
		}
	}
}
