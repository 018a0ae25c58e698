/*
 * Represents one parsed log-file hit and turns a raw line into its derived fields. GetActLogFormat
 * must run first: it tries each known format on the stream and stores the first whose Check
 * succeeds in shared static state. Parse then hands each line to that format's ParseLine and, on
 * success, derives the timestamp, file type, internal or external referrer, search engine and
 * keywords, and robot, browser and OS. These use configuration tables on MainForm.TheMainForm.
 * Parse returns null when no format is set or the line is rejected.
 */
using System;
using System.Collections;
using System.IO;

namespace AssociativeLogview
{
	/// <summary>
	/// Summary description for Access.
	/// </summary>
	[Serializable]
	public class Access
	{
		/// <summary>
		/// The array order sets precedence, because the first format whose Check accepts the stream
		/// becomes the active one.
		/// </summary>
		static LogFormat[] m_LogFileFormats =
			{ new LogFormatCombinedLogfile(), 
			  new LogFormatCommonLogfile(),
			  new LogFormatMicrosoft(),
			  new LogFormatW3CExtended() };
		static LogFormat m_LogFormatAct = null;

		public static bool GetActLogFormat( Stream stream )
		{
			m_LogFormatAct = null;
			foreach( LogFormat lfmt in m_LogFileFormats )
			{
				// Check reads lines through a StreamReader and moves the stream, so every
				// candidate must start again from the beginning.
				stream.Seek( 0, SeekOrigin.Begin );
				if( lfmt.Check( stream ) )
				{
					m_LogFormatAct = lfmt;
					// Rewinds so the caller reads the log from its first line.
					stream.Seek( 0, SeekOrigin.Begin );
					return true;
				}
			}
			stream.Seek( 0, SeekOrigin.Begin );
			return false;
		}

		public static Access Parse( string s )
		{
			if( m_LogFormatAct == null )
				return null;
			Access ac = new Access();
			if( m_LogFormatAct.ParseLine( ac, s ) )
			{
				// The formats keep the date and the time of day in separate fields; they are
				// joined here. A time of 14:05 gives m_HourOfDay 14.
				ac.m_DateTime = ac.m_Date.Date;
				ac.m_DateTime = ac.m_DateTime.Add( ac.m_Time.TimeOfDay );
				ac.m_DayOfWeek = ac.m_DateTime.DayOfWeek;
				ac.m_HourOfDay = ac.m_DateTime.Hour;
				// Clears the m_IsPage default of true, so only "/" or a configured extension marks
				// a hit as a page.
				ac.m_Filetype = null;
				ac.m_IsMainHit = false;
				ac.m_IsPage = false;
				if( ac.m_Page != null )
				{
					if( ac.m_Page == "/" )
					{
						ac.m_IsMainHit = true;
						ac.m_IsPage = true;
					}
					else
					{
						int idxDot = ac.m_Page.LastIndexOf( '.' );
						// A dot in the last position gives no extension. For "/img/logo.GIF " the
						// extension is "gif".
						if( ( idxDot != -1 ) && ( idxDot < ac.m_Page.Length - 1 ) )
						{
							string ext = ac.m_Page.Substring(idxDot+1);
							ext = ext.TrimEnd();
							ext = ext.ToLower();
							// Extensions are compared without regard to case, and the first
							// matching key wins; with no match, m_Filetype stays null.
							foreach( string x in MainForm.TheMainForm.m_CfgExtensionToFileType.Keys )
							{
								if( ext == x.ToLower() )
								{
									Configuration.FileTypesRow ftr = (Configuration.FileTypesRow)MainForm.TheMainForm.m_CfgExtensionToFileType[x];
									ac.m_Filetype = ftr.Name;
									ac.m_IsMainHit = ftr.IsMainHit;
									ac.m_IsPage = ftr.IsPage;
									break;
								}
							}
						}
					}
				}
				if( ac.m_Referrer != null )
				{
					// The domain may appear anywhere in the referrer, in any case.
					int idxOwnServer = ac.m_Referrer.ToLower().IndexOf( MainForm.TheMainForm.m_AppSettings.Domain.ToLower() );
					if( idxOwnServer >= 0 )
					{
						// Skips the domain and one more character, the separator. If the domain
						// has length 11 and is found at index 7, the path starts at index 19. If
						// nothing follows the domain, m_InternalReferrer stays null.
						int startidx = idxOwnServer + MainForm.TheMainForm.m_AppSettings.Domain.Length+1;
						if( ( startidx >= 0 ) && ( startidx < ac.m_Referrer.Length ) )
							ac.m_InternalReferrer = ac.m_Referrer.Substring( startidx );
					}
					else
					{
						ac.m_ExternalReferrer = ac.m_Referrer;
						// The site is the text between "//" and the next '/'.
						int idxExtSite = ac.m_Referrer.IndexOf( "//" );
						if( idxExtSite != -1 )
						{
							ac.m_ExternalReferrerSite = ac.m_Referrer.Substring( idxExtSite+2 );
							int idx2 = ac.m_ExternalReferrerSite.IndexOf( '/' );
							if( idx2 != -1 )
								ac.m_ExternalReferrerSite = ac.m_ExternalReferrerSite.Substring( 0, idx2 );
						}
					}
				}

				if( ac.m_Referrer != null )
				{
					// The first configured token found in the referrer, in any case, sets the
					// engine, and the break below stops the search there.
					foreach( string searchengine in MainForm.TheMainForm.m_CfgReferrerTokenToSearchEngine.Keys )
					{
						if( ac.m_Referrer.ToLower().IndexOf( searchengine.ToLower() ) != -1 )
						{
							Configuration.SearchEnginesRow ser = (Configuration.SearchEnginesRow)MainForm.TheMainForm.m_CfgReferrerTokenToSearchEngine[searchengine];
							ac.m_SearchEngine = ser.Name;
							// Several parameter names can be given, separated by commas or spaces.
							// They are tried in order, and the first one found as "name="
							// (case-sensitive) supplies the phrase.
							string[] keywordsSearches = ser.SearchStringStart.Split( new char[] {',', ' '} );
							foreach( string keywordActSearch in keywordsSearches )
							{
								int idxOwnParameter = ac.m_Referrer.IndexOf( keywordActSearch + '=' );
								if( idxOwnParameter == -1 )
									continue;
								ac.m_SearchKeywords = new ArrayList();
								// The phrase runs up to the next '&'. For "q=cheap+Flights&x",
								// SearchPhrase is "cheap Flights" and the keywords are "cheap" and
								// "flights".
								string phrase = ac.m_Referrer.Substring( idxOwnParameter+keywordActSearch.Length+1);
								int idxAmp = phrase.IndexOf( '&' );
								if( idxAmp != -1 )
									phrase = phrase.Substring( 0, idxAmp );
								ac.m_SearchPhrase = phrase.Replace( '+', ' ' );
								string[] _phrases = phrase.Split( '+' );
								foreach( string _phrase in _phrases )
									ac.m_SearchKeywords.Add( _phrase.ToLower() );
								break;
							}
							break;
						}
					}
				}
				if( ac.m_RawBrowser != null )
				{
					bool browserset = false;
					string rawbrowser = ac.m_RawBrowser.ToLower();
					// A robot match wins over browser detection, and m_Browser then stays null.
					foreach( Configuration.RobotsSearchStringsRow rb in MainForm.TheMainForm.m_CfgRobotSearchStrings )
					{
						if( rawbrowser.IndexOf( rb.SearchString.ToLower() ) >= 0 )
						{
							ac.m_Robot = rb.RobotsName;
							browserset = true;
							break;
						}
					}
					if( !browserset )
					{
						int idxBrowserName;
						// The checks run in order, so a string that contains both "opera" and
						// "msie" is recorded as Opera.
						if( ( idxBrowserName = rawbrowser.IndexOf( "netscape" ) ) != -1 )
						{
							ac.m_Browser = "Netscape";
							string s2 = rawbrowser.Substring(idxBrowserName);
							// For "netscape6/6.2" the split gives "netscape6" and "6.2", so the
							// browser becomes "Netscape 6.2".
							string[] splttxt = s2.Split( new char[] {'/', ' ', '\t', ';', ','} );
							if( splttxt.Length > 1 )
								ac.m_Browser = ac.m_Browser + " " + splttxt[1];
						}
						else if( ( idxBrowserName = rawbrowser.IndexOf( "opera" ) ) != -1 )
						{
							ac.m_Browser = "Opera";
						}
						else if( ( idxBrowserName = rawbrowser.IndexOf( "omniweb" ) ) != -1 )
						{
							ac.m_Browser = "Omniweb";
						}
						else if( ( idxBrowserName = rawbrowser.IndexOf( "webtv" ) ) != -1 )
						{
							ac.m_Browser = "WebTv";
						}
						else if( ( idxBrowserName = rawbrowser.IndexOf( "msie" ) ) != -1 )
						{
							ac.m_Browser = "MSIE";
							string s2 = rawbrowser.Substring(idxBrowserName);
							// For "msie 6.0; windows" the second token is "6.0", so the browser
							// becomes "MSIE 6.0".
							string[] splttxt = s2.Split( new char[] {' ', '\t', ';', ','} );
							if( splttxt.Length > 1 )
								ac.m_Browser = ac.m_Browser + " " + splttxt[1];
						}
						else ac.m_Browser = "Others";
					}
					// The OS is detected for robots and browsers alike, and the first matching row
					// wins.
					foreach( Configuration.OSSearchStringsRow os in MainForm.TheMainForm.m_CfgOSSearchStrings )
					{
						if( rawbrowser.IndexOf( os.SearchString.ToLower() ) >= 0 )
						{
							ac.m_Os = os.OSName;
							browserset = true;
							break;
						}
					}
				}
				return ac;
			}
			return null;
		}

		public long m_Id = -1;
		public string m_IpDNS;
		public string m_Username;
		public System.DateTime m_Date;
		public System.DateTime m_Time;
		public string m_Method;
		public string m_Page;
		public string m_Protocol;
		public string m_RawBrowser;
		/// <summary>
		/// Stays 0 when the format supplies no status.
		/// </summary>
		public int m_Status = 0;
		public int m_Size = 0;

		public string m_Referrer;
		public DateTime m_DateTime;
		public DayOfWeek m_DayOfWeek;
		public int m_HourOfDay;
		public string m_SearchEngine;
		public string m_SearchPhrase;
		public ArrayList m_SearchKeywords = null;
		public string m_InternalReferrer;
		public string m_ExternalReferrerSite;
		public string m_ExternalReferrer;

		public string m_Filetype;
		public bool m_IsPage = true;
		public bool m_IsMainHit = false;
		public bool m_ReverseDNSLookupDone = false;
		public string m_Browser;
		public string m_Robot;
		public string m_Os;
		public string m_Coutry;
	}
}
