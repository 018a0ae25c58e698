/*
 * Tests Access.GetActLogFormat, which picks a log format from a stream, and Access.Parse, which
 * reads one line under that format. Detect writes the lines to a temp file and runs the detection.
 * It checks that the stream is back at 0 and reads the chosen LogFormat from a private static
 * field. Each Parse call therefore depends on the Detect before it.
 */
using System;
using System.IO;
using System.Reflection;
using AssociativeLogview;
using Xunit;

namespace AssociativeLogview.Tests
{
	[Collection("App")]
	public class FormatTests
	{
		static string Detect(params string[] Lines)
		{
			using (FileStream fs = File.OpenRead(TestApp.WriteLog(Lines)))
			{
				if (!Access.GetActLogFormat(fs))
					return null;
				Assert.Equal(0, fs.Position);
			}
			return ((LogFormat)typeof(Access).GetField("m_LogFormatAct", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).m_Format;
		}

		[Fact]
		public void TheFirstMatchingFormatWinsWithinFiveLines()
		{
			Assert.Equal("NCSA Combined Logfile", Detect(TestApp.Combined));
			Assert.Equal("Common Logfile", Detect(TestApp.Common));
			Assert.Equal("Microsoft Logfile", Detect(TestApp.Microsoft));
			Assert.Equal("W3C Extended Logfile Format", Detect(TestApp.W3C));
			// A matching line in fifth place is still found, but in sixth place it is not, so
			// detection reads at most five lines.
			Assert.Equal("Common Logfile", Detect("a", "b", "c", "d", TestApp.Common[0]));
			Assert.Null(Detect("a", "b", "c", "d", "e", TestApp.Common[0]));
		}

		[Fact]
		public void EachFormatFillsItsFields()
		{
			TestApp.Start();
			Detect(TestApp.Common);
			Access a = Access.Parse(TestApp.Common[0]);
			Assert.Equal("frank", a.m_Username);
			Assert.Equal(new DateTime(2004, 10, 12, 10, 0, 0), a.m_DateTime);
			Assert.Equal("GET", a.m_Method);
			Assert.Equal("HTTP/1.0", a.m_Protocol);
			// A "-" size in the Common line reads as 0; a Combined line does not parse under the
			// Common format and gives null.
			Assert.Equal(0, a.m_Size);
			Assert.Null(Access.Parse(TestApp.Combined[0]));

			Detect(TestApp.Microsoft);
			a = Access.Parse("192.168.114.201, -, 03/20/98, 7:55:20, W3SVC2, SALES1, 172.21.13.45, 4502, 163, 3223, 200, 0, GET, /DeptLogo.gif, -,");
			Assert.Equal("192.168.114.201", a.m_IpDNS);
			Assert.Equal(new DateTime(1998, 3, 20, 7, 55, 20), a.m_DateTime);
			Assert.Equal("GET", a.m_Method);
			Assert.Equal(200, a.m_Status);
			Assert.Equal(3223, a.m_Size);
			Assert.Equal("/DeptLogo.gif", a.m_Page);
			Assert.Equal("Images", a.m_Filetype);
			// A "-" status in a Microsoft line throws FormatException instead of yielding null.
			Assert.Throws<FormatException>(() => Access.Parse(TestApp.Microsoft[0].Replace(" 200,", " -,")));

			Detect(TestApp.W3C);
			// The #Fields directive and an empty line both give null. The data line is read in the
			// #Fields order, with "+" in the agent turned into spaces.
			Assert.Null(Access.Parse(TestApp.W3C[2]));
			Assert.Null(Access.Parse(""));
			a = Access.Parse(TestApp.W3C[3]);
			Assert.Equal("10.0.0.5", a.m_IpDNS);
			Assert.Equal(1234, a.m_Size);
			Assert.Equal("Mozilla/5.0 (X11; Linux i686)", a.m_RawBrowser);
			Assert.Equal("Yahoo", a.m_SearchEngine);
			Assert.Equal("web logs", a.m_SearchPhrase);
			Assert.Equal("Linux", a.m_Os);
		}
	}
}
