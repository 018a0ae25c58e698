/*
 * Decides at startup whether the program may run. CheckLicense first reads a license file whose
 * lines are key, user name and company, and accepts it when the key matches the fixed code,
 * ignoring case. Otherwise it counts a 30-day demo from a first-run timestamp kept under a
 * registry key. It then shows the registration dialog, whose result chooses demo, registration or
 * refusal.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AssociativeLogview
{
	public class LicenseManager
	{
		/// <summary>
		/// Relative path, so the file is looked up in the process's current directory.
		/// </summary>
		const string m_LicenseFile = "AssociativeLogview.lic";

		public bool m_Registered = false;
		public bool m_DemoExpired = false;
		public int m_DemoRemainingDays = 0;
		public string m_RegisteredUserName = "";
		public string m_RegisteredCompany = "";
		public string m_RegisteredKey = "";

		public LicenseManager()
		{
		}

		private string Crypt(string Text)
		{
			return Text;
		}
		private string Decrypt(string Text)
		{
			return Text;
		}
		const string m_RegFolder = "PwrLstDrv";
		const string m_RegValue = "Number";
		const string m_LicenseCode = "XXXX-XXXXX-XXXXX";
		public static bool IsValidLicenseKey(string LicenseKey)
		{
			// ToUpper makes the comparison case-insensitive.
			return LicenseKey.ToUpper() == m_LicenseCode;
		}

		public void ShowDialog()
		{
			// Registered users never see the dialog, and its result is ignored here.
			if (m_Registered)
				return;
			new DlgRegister(m_DemoExpired, m_DemoRemainingDays).ShowDialog();
			return;
		}

		public bool CheckLicense()
		{
			string license;
			// File Check
			if (System.IO.File.Exists(m_LicenseFile))
			{
				// Only the first line decides registration; missing later lines leave name and
				// company as empty strings.
				System.IO.StreamReader sr = new System.IO.StreamReader(m_LicenseFile);;
				if ((license = sr.ReadLine()) != null)
				{
					m_Registered = IsValidLicenseKey(license);
				}
				if ((license = sr.ReadLine()) != null)
				{
					m_RegisteredUserName = license;
				}
				if ((license = sr.ReadLine()) != null)
				{
					m_RegisteredCompany = license;
				}
				sr.Close();
			}
			if (m_Registered)
			{
				MainForm.TheMainForm.m_UserName = m_RegisteredUserName;
				MainForm.TheMainForm.m_CompanyName = m_RegisteredCompany;
				return true;
			}

			// Registry Check
			Microsoft.Win32.RegistryKey theKey = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(m_RegFolder);
			string license1 = (string)theKey.GetValue(m_RegValue);
			if (license1 == null)
			{
				// The first run stores the current time, starting a full 30-day demo.
				theKey.SetValue(m_RegValue, Crypt(System.DateTime.Now.ToString()));
				m_DemoRemainingDays = 30;
				m_DemoExpired = false;
			}
			else
			{
				DateTime registered = DateTime.Parse(Decrypt(license1));
				TimeSpan timeDiff = System.DateTime.Now - registered;
				// For example, a timestamp 12 days old gives 30 - 12 = 18 days left, and at 30 or
				// more days elapsed the demo counts as expired.
				m_DemoRemainingDays = 30-timeDiff.Days;
				m_DemoExpired = m_DemoRemainingDays <= 0;
			}
			if (m_Registered)
			{
				MainForm.TheMainForm.m_UserName = m_RegisteredUserName;
				MainForm.TheMainForm.m_CompanyName = m_RegisteredCompany;
				return true;
			}

			// Dlg Check
			DlgRegister dlg = new DlgRegister(m_DemoExpired, m_DemoRemainingDays);
			switch(dlg.ShowDialog())
			{
			// Returns true without checking m_DemoExpired.
			case DialogResult.OK: // Demo
				return true;
			case DialogResult.Yes: //Registration
				{
					// The entered key is saved without a call to IsValidLicenseKey here; the file
					// check tests it on later starts.
					MainForm.TheMainForm.m_UserName = m_RegisteredUserName = dlg.textBoxName.Text;
					MainForm.TheMainForm.m_CompanyName = m_RegisteredCompany = dlg.textBoxCompany.Text;
					m_Registered = true;
					m_RegisteredKey = dlg.textBoxKey.Text;

					// CreateNew throws if a license file already exists.
					System.IO.FileStream fs = new System.IO.FileStream(m_LicenseFile, System.IO.FileMode.CreateNew, System.IO.FileAccess.Write, System.IO.FileShare.None);
					System.IO.StreamWriter sw = new System.IO.StreamWriter(fs);
					sw.WriteLine(m_RegisteredKey);
					sw.WriteLine(m_RegisteredUserName);
					sw.WriteLine(m_RegisteredCompany);
					sw.Close();
					return true;
				}
			}
			// Any other dialog result refuses to run.
			return false;
		}
	}
}
