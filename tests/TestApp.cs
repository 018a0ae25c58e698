using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AssociativeLogview;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AssociativeLogview.Tests
{
	/// <summary>
	/// The program keeps Config.xml, Settings.xml and Data.ald beside the exe that started it; under
	/// the test host that is the host's folder. Config.xml is put there for the run, and what the
	/// run wrote there is removed after it.
	/// </summary>
	public class AppFiles : IDisposable
	{
		static readonly string[] m_Files = { "Settings.xml", "Data.ald", "Config.xml" };
		readonly bool m_Elsewhere = Path.GetFullPath(Application.StartupPath) != Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory);

		public AppFiles()
		{
			if (!m_Elsewhere)
				return;
			Dispose();
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.xml"), TestApp.Beside("Config.xml"));
		}

		public void Dispose()
		{
			if (m_Elsewhere)
				foreach (string f in m_Files)
					File.Delete(TestApp.Beside(f));
		}
	}

	[CollectionDefinition("App")]
	public class AppCollection : ICollectionFixture<AppFiles> {}

	/// <summary>
	/// Starts MainForm as the program does, behind the licence check, and drives its dialogs.
	/// </summary>
	static class TestApp
	{
		public const string Domain = "www.example.com";

		public static readonly string[] Combined = {
			"10.0.0.1 - - [10/Oct/2004:13:55:36 -0700] \"GET /index.html HTTP/1.0\" 200 2000 \"http://www.google.com/search?q=log+analyser&hl=en\" \"Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1)\"",
			"10.0.0.1 - - [10/Oct/2004:13:55:40 -0700] \"GET /logo.gif HTTP/1.0\" 200 500 \"http://www.example.com/index.html\" \"Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1)\"",
			"10.0.0.1 - - [10/Oct/2004:13:57:36 -0700] \"GET /products.html HTTP/1.0\" 200 1000 \"http://www.example.com/index.html\" \"Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1)\"",
			"10.0.0.2 - - [11/Oct/2004:08:00:00 -0700] \"GET /index.html HTTP/1.0\" 404 300 \"-\" \"Googlebot/2.1 (+http://www.google.com/bot.html)\"" };
		public static readonly string[] Common = {
			"10.0.0.3 - frank [12/Oct/2004:10:00:00 -0700] \"GET /index.html HTTP/1.0\" 200 -" };
		public static readonly string[] Microsoft = {
			"10.0.0.4, -, 10/13/2004, 9:00:00, W3SVC1, WEB1, 10.0.0.100, 10, 100, 3000, 200, 0, GET, /index.htm, -," };
		public static readonly string[] W3C = {
			"#Software: Microsoft Internet Information Services 6.0",
			"#Version: 1.0",
			"#Fields: date time c-ip cs-method cs-uri-stem sc-status sc-bytes cs(User-Agent) cs(Referer)",
			"2004-10-14 10:00:00 10.0.0.5 GET /index.html 200 1234 Mozilla/5.0+(X11;+Linux+i686) http://search.yahoo.com/search?p=web+logs&ei=UTF-8" };

		public static string Beside(string File)
		{
			return Application.StartupPath + "\\" + File;
		}

		/// <summary>
		/// Runs Action on the first visible form of type T once it shows.
		/// </summary>
		public static void WhenShown<T>(Action<T> Action) where T : Form
		{
			Timer t = new Timer();
			t.Interval = 50;
			t.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
					if (f is T && f.Visible)
					{
						t.Stop();
						Action((T)f);
						return;
					}
			};
			t.Start();
		}

		/// <summary>
		/// Creates MainForm, choosing Demo in the DlgRegister it shows; reverse DNS is turned off
		/// and the own domain set.
		/// </summary>
		public static MainForm Start()
		{
			WhenShown<DlgRegister>(d => d.buttonDemo.PerformClick());
			MainForm f = new MainForm();
			f.m_AppSettings.ReverseDNSLookup = false;
			f.m_AppSettings.Domain = Domain;
			IpResolver.Stop();
			return f;
		}

		public static string WriteLog(params string[] Lines)
		{
			string file = Path.GetTempFileName();
			File.WriteAllLines(file, Lines);
			return file;
		}

		/// <summary>
		/// What Import Logfile(s)... does with the chosen files.
		/// </summary>
		public static MainForm Import(params string[][] Logs)
		{
			MainForm f = Start();
			foreach (string[] Log in Logs)
				f.m_Data.ReadLogFile(WriteLog(Log));
			f.m_Data.MakeIds();
			Criteria.SetDirty();
			f.ctlOverview1.UpdateData();
			return f;
		}

		public static object Field(object o, string Name)
		{
			return o.GetType().GetField(Name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
		}

		public static object Call(object o, string Method, params object[] Args)
		{
			return o.GetType().GetMethod(Method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, Args);
		}

		public static void Click(object o, string Handler)
		{
			Call(o, Handler, null, EventArgs.Empty);
		}

		/// <summary>
		/// Analyses the association of the named criteria as the Analyse button does.
		/// </summary>
		public static void Analyse(MainForm f, SubjectType Subject, string X, string Y)
		{
			Association a = new Association(Criteria.GetByName(X, Subject), Y == null ? null : Criteria.GetByName(Y, Subject));
			typeof(MainForm).GetField("m_ActAssoc", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(f, a);
			Call(f, "Analyse");
		}
	}
}
