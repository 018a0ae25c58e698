/*
 * Defines a fixed catalogue of grouping criteria for single hits (Access records) and visitor
 * sessions. Each criteria pairs a display name, a subject and a group with a getter that turns one
 * record into zero or more value strings. The static Criterias property builds the whole catalogue
 * on first use, along with the preset value lists for weekdays, hours, linger times and counted
 * ranges. GetUniqueItemValues walks every loaded day's hits or sessions, files each record under
 * the strings its getter returns, and attaches those buckets to this criteria's value list. A
 * per-instance dirty flag skips that work until SetDirty or SetIpCritDirty marks criteria for
 * recomputing.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using GarroBex;

namespace AssociativeLogview
{
/// <summary>
/// A Criteria object determines unique item values for one type of property, such as Browsers, set by
/// a function getting an Access as param and returning a string array.
/// </summary>
[System.Serializable]
public class Criteria
{
	#region Name/Subject/Grp
	/// <summary>
	/// Display name, shown by ToString. The same name can occur once per subject, so lookups must
	/// pair it with m_Subject.
	/// </summary>
	protected string m_Name;
	/// <summary>
	/// Selects whether GetUniqueItemValues reads Access records (Hit) or Session records from each
	/// day.
	/// </summary>
	protected SubjectType m_Subject;
	
	/// <summary>
	/// Group the criteria is listed under; it is only stored and exposed here, and nothing in this
	/// class branches on it.
	/// </summary>
	protected CriteriaGroup m_Grp;

	public string Name { get { return m_Name;} }
	public CriteriaGroup Grp { get{ return m_Grp;} }
	public SubjectType Subject { get{ return m_Subject;} }
	#endregion
	
	#region Getter functions (m_GetItemValue)
	/// <summary>
	/// Every getter below casts its argument without checking its type. A hit getter must only
	/// receive Access objects and a session getter only Session objects, which GetUniqueItemValues
	/// ensures by choosing the loop from m_Subject.
	/// </summary>
	protected static string[] PageGetItemValues( Object o )
	{ Access a = (Access) o;
		// A null return means the record has no value for this criteria. GetUniqueItemValues then
		// leaves it out of every bucket rather than filing it under an empty name.
		if( a.m_Page == null )
			return null;
		return new string[]{ a.m_Page };
	}

	protected static string[] IpDNSGetItemValues( Object o )
	{ Access a = (Access) o;
		if( a.m_IpDNS == null )
			return null;
		return new string[]{ a.m_IpDNS };
	}

	/// <summary>
	/// Never returns null, so every hit lands in exactly one weekday bucket. The name must match
	/// one of the seven DowItems names built in Criterias.
	/// </summary>
	protected static string[] DOWGetItemValues( Object o )
	{ Access a = (Access) o;
		return new string[]{ a.m_DayOfWeek.ToString() };
	}

	/// <summary>
	/// Names the one-hour slot that starts at the hit's hour, e.g. hour 9 gives "9-10" and hour 23
	/// gives "23-24". These names match the 24 HodItems built in Criterias.
	/// </summary>
	protected static string[] HODGetItemValues( Object o )
	{ Access a = (Access) o;
		return new string[]{ a.m_HourOfDay.ToString() + "-" + (a.m_HourOfDay+1).ToString() };
	}

	protected static string[] InternalReferrerGetItemValues( Object o )
	{ Access a = (Access) o;
		if( a.m_InternalReferrer == null )
			return null;
		return new string[]{ a.m_InternalReferrer };
	}

	protected static string[] ExternalReferrerGetItemValues( Object o )
	{ Access a = (Access) o;
		if( a.m_ExternalReferrer == null )
			return null;
		return new string[]{ a.m_ExternalReferrer };
	}

	protected static string[] ExternalReferrerSitesGetItemValues( Object o )
	{ Access a = (Access) o;
		if( a.m_ExternalReferrerSite == null )
			return null;
		return new string[]{ a.m_ExternalReferrerSite };
	}

	protected static string[] SearchEnginesGetItemValues( Object o )
	{ Access a = (Access) o;
		if( a.m_SearchEngine == null )
			return null;
		return new string[]{ a.m_SearchEngine };
	}

	protected static string[] SearchPhrasesGetItemValues( Object o )
	{ Access a = (Access) o;
		if( a.m_SearchPhrase == null )
			return null;
		return new string[]{ a.m_SearchPhrase };
	}

	/// <summary>
	/// Each keyword in the list becomes its own value, so one access can sit in several buckets at
	/// once. An empty list returns an empty array and files the access nowhere. Because the buckets
	/// are sets, a keyword repeated in the list still counts the access only once.
	/// </summary>
	protected static string[] SearchKeywordsGetItemValues( Object o )
	{ Access a = (Access) o;
		if( a.m_SearchKeywords == null )
			return null;
		string[] s = new string[ a.m_SearchKeywords.Count ];
		for( int i = 0; i < a.m_SearchKeywords.Count; i++ )
			s[i] = (String) a.m_SearchKeywords[i];
		return s;
	}
		
	protected static string[] FiletypeGetItemValues( Object o )
	{ Access a = (Access) o;
		if( a.m_Filetype == null )
			return null;
		return new string[]{ a.m_Filetype };
	}

	/// <summary>
	/// DateTime.MinValue counts as no timestamp. The name joins the abbreviated weekday with the
	/// short date, both formatted from the current culture. It has to match the names
	/// GetUniqueItemValues builds for Days criteria character for character, or the bucket stays
	/// empty.
	/// </summary>
	protected static string[] DaysGetItemValues( Object o )
	{ Access a = (Access) o;
		if( a.m_DateTime == DateTime.MinValue )
			return null;
		return new string[]{ a.m_DateTime.Date.ToString( "ddd, " ) + a.m_DateTime.Date.ToString( "d" ) };
	}
		
	protected static string[] BrowserGetItemValues( Object o )
	{ Access a = (Access) o;
		if( a.m_Browser == null )
			return null;
		return new string[]{ a.m_Browser };
	}
		
	protected static string[] RobotGetItemValues( Object o )
	{ Access a = (Access) o;
		if( a.m_Robot == null )
			return null;
		return new string[]{ a.m_Robot };
	}
		
	protected static string[] OSGetItemValues( Object o )
	{ Access a = (Access) o;
		if( a.m_Os == null )
			return null;
		return new string[]{ a.m_Os };
	}
	
	/// <summary>
	/// A status of 0 is treated as absent, so such hits appear under no status value.
	/// </summary>
	protected static string[] StatusCodeGetItemValues( Object o )
	{ Access a = (Access) o;
		if( a.m_Status == 0 )
			return null;
		return new string[]{ a.m_Status.ToString() };
	}
	#endregion
	#region Unique Item Getter functions
	#region Session
	/// <summary>
	/// Session counterpart of IpDNSGetItemValues, reading the visitor field instead. Both
	/// "Visitors" criteria are re-marked dirty together by SetIpCritDirty.
	/// </summary>
	protected static string[] SessionIpDNSGetItemValues( Object o )
	{ Session s = (Session) o;
		if( s.m_Visitor == null )
			return null;
		return new string[]{ s.m_Visitor };
	}		
	
	protected static string[] SessionDaysGetItemValues( Object o )
	{ Session s = (Session) o;
		if( s.m_DateTime == DateTime.MinValue )
			return null;
		return new string[]{ s.m_DateTime.Date.ToString( "ddd, " ) + s.m_DateTime.Date.ToString( "d" ) };
	}
		
	/// <summary>
	/// Like the hit version, it never returns null, so each session falls into one of the shared
	/// DowItems names.
	/// </summary>
	protected static string[] SessionDOWGetItemValues( Object o )
	{ Session s = (Session) o;
		return new string[]{ s.m_DayOfWeek.ToString() };
	}

	protected static string[] SessionHODGetItemValues( Object o )
	{ Session s = (Session) o;
		return new string[]{ s.m_HourOfDay.ToString() + "-" + (s.m_HourOfDay+1).ToString() };
	}

	protected static string[] SessionSearchEnginesGetItemValues( Object o )
	{ Session s = (Session) o;
		if( s.m_SearchEngine == null )
			return null;
		return new string[]{ s.m_SearchEngine };
	}

	protected static string[] SessionSearchPhrasesGetItemValues( Object o )
	{ Session s = (Session) o;
		if( s.m_SearchPhrase == null )
			return null;
		return new string[]{ s.m_SearchPhrase };
	}

	protected static string[] SessionSearchKeywordsGetItemValues( Object o )
	{ Session s = (Session) o;
		if( s.m_SearchKeywords == null )
			return null;
		string[] strings = new string[ s.m_SearchKeywords.Count ];
		for( int i = 0; i < s.m_SearchKeywords.Count; i++ )
			strings[i] = (String) s.m_SearchKeywords[i];
		return strings;
	}
		
	protected static string[] SessionExternalReferrerGetItemValues( Object o )
	{ Session s = (Session) o;
		if( s.m_ExternalReferrer == null )
			return null;
		return new string[]{ s.m_ExternalReferrer };
	}

	protected static string[] SessionExternalReferrerSitesGetItemValues( Object o )
	{ Session s = (Session) o;
		if( s.m_ExternalReferrerSite == null )
			return null;
		return new string[]{ s.m_ExternalReferrerSite }; 
	}
		
	protected static string[] SessionBrowserGetItemValues( Object o )
	{ Session s = (Session) o;
		if( s.m_Browser == null )
			return null;
		return new string[]{ s.m_Browser };
	}
		
	protected static string[] SessionRobotGetItemValues( Object o )
	{ Session s = (Session) o;
		if( s.m_Robot == null )
			return null;
		return new string[]{ s.m_Robot };
	}
		
	protected static string[] SessionOSGetItemValues( Object o )
	{ Session s = (Session) o;
		if( s.m_Os == null ) 
			return null;
		return new string[]{ s.m_Os };
	}

	/// <summary>
	/// The arguments here (range 0 to 20, step 1, no suffix) repeat those of the NumPagesItems
	/// MakeItemList call in Criterias. Keep the two calls in step, otherwise the names this returns
	/// won't match any preset value and the sessions are dropped.
	/// </summary>
	protected static string[] SessionNumPagesGetItemValues( Object o )
	{ Session s = (Session) o;
		return new string[]{ UniqueItemValueManager.MakeIdentString( s.m_NumPages, 0, 20, 1, "" ) };
	}

	/// <summary>
	/// Must use the same range 0 to 300, step 10, as the NumHitsItems list so the produced name is
	/// one of the preset Fix values.
	/// </summary>
	protected static string[] SessionNumHitsGetItemValues( Object o )
	{ Session s = (Session) o;
		return new string[]{ UniqueItemValueManager.MakeIdentString( s.m_NumHits, 0, 300, 10, "" ) };
	}

	/// <summary>
	/// Picks the first upper bound the total time falls under. The bounds are 10s and 30s, then
	/// 30-second steps up to 10 minutes. For example 95 seconds fails every check up to 90 and
	/// passes "&lt; 120", giving "&lt;2Min". Each label must exist in LingerTimeItems.
	/// </summary>
	protected static string[] SessionLingerTimeGetItemValues( Object o )
	{ Session s = (Session) o;
	if( s.m_LingerTime.TotalSeconds < 10 )
		return new string[]{ "<10s" };
	if( s.m_LingerTime.TotalSeconds < 30 )
		return new string[]{ "<30s" };
	if( s.m_LingerTime.TotalSeconds < 60 )
		return new string[]{ "<1Min" };
	if( s.m_LingerTime.TotalSeconds < 90 )
		return new string[]{ "<1.5Min" };
	if( s.m_LingerTime.TotalSeconds < 120 )
		return new string[]{ "<2Min" };
	if( s.m_LingerTime.TotalSeconds < 150 )
		return new string[]{ "<2.5Min" };
	if( s.m_LingerTime.TotalSeconds < 180 )
		return new string[]{ "<3Min" };
	if( s.m_LingerTime.TotalSeconds < 210 )
		return new string[]{ "<3.5Min" };
	if( s.m_LingerTime.TotalSeconds < 240 )
		return new string[]{ "<4Min" };
	if( s.m_LingerTime.TotalSeconds < 270 )
		return new string[]{ "<4.5Min" };
	if( s.m_LingerTime.TotalSeconds < 300 )
		return new string[]{ "<5Min" };
	if( s.m_LingerTime.TotalSeconds < 330 )
		return new string[]{ "<5.5Min" };
	if( s.m_LingerTime.TotalSeconds < 360 )
		return new string[]{ "<6Min" };
	if( s.m_LingerTime.TotalSeconds < 390 )
		return new string[]{ "<6.5Min" };
	if( s.m_LingerTime.TotalSeconds < 420 )
		return new string[]{ "<7Min" };
	if( s.m_LingerTime.TotalSeconds < 450 )
		return new string[]{ "<7.5Min" };
	if( s.m_LingerTime.TotalSeconds < 480 )
		return new string[]{ "<8Min" };
	if( s.m_LingerTime.TotalSeconds < 510 )
		return new string[]{ "<8.5Min" };
	if( s.m_LingerTime.TotalSeconds < 540 )
		return new string[]{ "<9Min" };
	if( s.m_LingerTime.TotalSeconds < 570 )
		return new string[]{ "<9.5Min" };
	if( s.m_LingerTime.TotalSeconds < 600 )
		return new string[]{ "<10Min" };
	return new string[]{ ">=10Min" };
	}

	/// <summary>
	/// Same first-match scheme with different bounds: 45 seconds gives "&lt;50s", and 55 seconds
	/// fails every seconds check but has TotalMinutes of about 0.92, giving "&lt;1Min". Labels must
	/// match MeanLingerTimeItems.
	/// </summary>
	protected static string[] SessionMeanPageLingerTimeGetItemValues( Object o )
	{ Session s = (Session) o;
		if( s.m_MeanPageLingerTime.TotalSeconds < 5 )
			return new string[]{ "<5s" };
		if( s.m_MeanPageLingerTime.TotalSeconds < 10 )
			return new string[]{ "<10s" };
		if( s.m_MeanPageLingerTime.TotalSeconds < 20 )
			return new string[]{ "<20s" };
		if( s.m_MeanPageLingerTime.TotalSeconds < 30 )
			return new string[]{ "<30s" };
		if( s.m_MeanPageLingerTime.TotalSeconds < 40 )
			return new string[]{ "<40s" };
		if( s.m_MeanPageLingerTime.TotalSeconds < 50 )
			return new string[]{ "<50s" };
		if( s.m_MeanPageLingerTime.TotalSeconds < 50 )
			return new string[]{ "<50s" };
		if( s.m_MeanPageLingerTime.TotalMinutes < 1 )
			return new string[]{ "<1Min" };
		if( s.m_MeanPageLingerTime.TotalMinutes < 2 )
			return new string[]{ "<2Min" };
		return new string[]{ ">=2Min" };
	}

	/// <summary>
	/// Bandwidth is divided by 1000 and cast to int, which drops the remainder, so 2500 becomes 2
	/// before bucketing. The range 0 to 3000, step 100 and the "KB" suffix mirror the
	/// BandwidthItems list.
	/// </summary>
	protected static string[] SessionBandwidthGetItemValues( Object o )
	{ Session s = (Session) o;
		return new string[]{ UniqueItemValueManager.MakeIdentString( (int)(s.m_Bandwidth/1000), 0, 3000, 100, "KB" ) };
	}
	
	/// <summary>
	/// Entry and exit page getters return null when the session has no page name, so such sessions
	/// are counted under no page.
	/// </summary>
	protected static string[] SessionEntryPageGetItemValues( Object o )
	{ Session s = (Session) o;
		if( s.m_EntryPageName == null )
			return null;
		return new string[]{ s.m_EntryPageName };
	}
	
	protected static string[] SessionExitPageGetItemValues( Object o )
	{ Session s = (Session) o;
		if( s.m_ExitPageName == null )
			return null;
		return new string[]{ s.m_ExitPageName };
	}
	#endregion
	#endregion
	#region Criterias
	// list of all criterias
	protected static ArrayList m_Criterias = null;
		
	// Sorted list of unique values for this criteria
	[ System.NonSerialized ]
	protected ArrayList m_UniqueItemValuesSorted;
	/// <summary>
	/// Holds the values with their hit or session sets once GetUniqueItemValues has run. The field
	/// is marked NonSerialized, so it is not written when a Criteria is serialized.
	/// </summary>
	public ArrayList UniqueItemValuesSorted { get{ return this.m_UniqueItemValuesSorted; } }

	/// <summary>
	/// Built lazily on the first read and cached in the static field, so every caller shares the
	/// same Criteria instances and their dirty flags. All hit criteria come first in the list, then
	/// all session criteria.
	/// </summary>
	public static ArrayList Criterias { get
	{
		if( m_Criterias == null )
		{
			// Seven consecutive days from any start date give each weekday exactly once. The names
			// therefore come from DayOfWeek.ToString, the same call DOWGetItemValues uses.
			DateTime Dummy = new DateTime( 2004, 9, 20 );
			ArrayList DowItems = new ArrayList();
			DowItems.Add( new UniqueItemValue( Dummy.AddDays( 0 ).DayOfWeek.ToString() ) );
			DowItems.Add( new UniqueItemValue( Dummy.AddDays( 1 ).DayOfWeek.ToString() ) );
			DowItems.Add( new UniqueItemValue( Dummy.AddDays( 2 ).DayOfWeek.ToString() ) );
			DowItems.Add( new UniqueItemValue( Dummy.AddDays( 3 ).DayOfWeek.ToString() ) );
			DowItems.Add( new UniqueItemValue( Dummy.AddDays( 4 ).DayOfWeek.ToString() ) );
			DowItems.Add( new UniqueItemValue( Dummy.AddDays( 5 ).DayOfWeek.ToString() ) );
			DowItems.Add( new UniqueItemValue( Dummy.AddDays( 6 ).DayOfWeek.ToString() ) );
			// Produces "0-1" through "23-24", the same strings HODGetItemValues builds from an
			// hour of 0 to 23.
			ArrayList HodItems = new ArrayList();
			for( int i = 0; i < 24; i++ )
				HodItems.Add( new UniqueItemValue( i.ToString() + "-" + (i+1).ToString() ) );
			ArrayList LingerTimeItems = new ArrayList();
			LingerTimeItems.Add( new UniqueItemValue( "<10s" ) );
			LingerTimeItems.Add( new UniqueItemValue( "<30s" ) );
			LingerTimeItems.Add( new UniqueItemValue( "<1Min" ) );
			LingerTimeItems.Add( new UniqueItemValue( "<1.5Min" ) );
			LingerTimeItems.Add( new UniqueItemValue( "<2Min" ) );
			LingerTimeItems.Add( new UniqueItemValue( "<2.5Min" ) );
			LingerTimeItems.Add( new UniqueItemValue( "<3Min" ) );
			LingerTimeItems.Add( new UniqueItemValue( "<3.5Min" ) );
			LingerTimeItems.Add( new UniqueItemValue( "<4Min" ) );
			LingerTimeItems.Add( new UniqueItemValue( "<4.5Min" ) );
			LingerTimeItems.Add( new UniqueItemValue( "<5Min" ) );
			LingerTimeItems.Add( new UniqueItemValue( "<5.5Min" ) );
			LingerTimeItems.Add( new UniqueItemValue( "<6Min" ) );
			LingerTimeItems.Add( new UniqueItemValue( "<6.5Min" ) );
			LingerTimeItems.Add( new UniqueItemValue( "<7Min" ) );
			LingerTimeItems.Add( new UniqueItemValue( "<7.5Min" ) );
			LingerTimeItems.Add( new UniqueItemValue( "<8Min" ) );
			LingerTimeItems.Add( new UniqueItemValue( "<8.5Min" ) );
			LingerTimeItems.Add( new UniqueItemValue( "<9Min" ) );
			LingerTimeItems.Add( new UniqueItemValue( "<9.5Min" ) );
			LingerTimeItems.Add( new UniqueItemValue( "<10Min" ) );
			LingerTimeItems.Add( new UniqueItemValue( ">=10Min" ) );
			ArrayList MeanLingerTimeItems = new ArrayList();
			MeanLingerTimeItems.Add( new UniqueItemValue( "<5s" ) );
			MeanLingerTimeItems.Add( new UniqueItemValue( "<10s" ) );
			MeanLingerTimeItems.Add( new UniqueItemValue( "<20s" ) );
			MeanLingerTimeItems.Add( new UniqueItemValue( "<30s" ) );
			MeanLingerTimeItems.Add( new UniqueItemValue( "<40s" ) );
			MeanLingerTimeItems.Add( new UniqueItemValue( "<50s" ) );
			MeanLingerTimeItems.Add( new UniqueItemValue( "<1Min" ) );
			MeanLingerTimeItems.Add( new UniqueItemValue( "<2Min" ) );
			MeanLingerTimeItems.Add( new UniqueItemValue( ">=2Min" ) );
			
			// These three lists hold the preset names for the count and bandwidth criteria. Their
			// arguments must stay identical to the MakeIdentString calls in the matching session
			// getters.
			ArrayList NumPagesItems = UniqueItemValueManager.MakeItemList( 0, 20, 1, "" );
			ArrayList NumHitsItems = UniqueItemValueManager.MakeItemList( 0, 300, 10, "" );
			ArrayList BandwidthItems = UniqueItemValueManager.MakeItemList( 0, 3000, 100, "KB" );
			m_Criterias = new ArrayList();
			// The hit "Hits" criteria groups hits by their page field through PageGetItemValues.
			m_Criterias.Add( new Criteria( "Hits",
				SubjectType.Hit, CriteriaGroup.PagesVisitors,
					new DelegateGetItemValues( Criteria.PageGetItemValues ), null, CriteriaType.Auto ) );
			m_Criterias.Add( new Criteria( "Visitors",
				SubjectType.Hit, CriteriaGroup.PagesVisitors,
					new DelegateGetItemValues( Criteria.IpDNSGetItemValues ),
					null , CriteriaType.Auto ) );
			m_Criterias.Add( new Criteria( "Days",
				SubjectType.Hit, CriteriaGroup.DateTime,
					new DelegateGetItemValues( Criteria.DaysGetItemValues ), null, CriteriaType.Days ) );
			// DowItems is also passed to the session weekday criteria. The constructor copies only
			// the names, so the two criteria keep separate buckets.
			m_Criterias.Add( new Criteria( "Day of the Week",
				SubjectType.Hit, CriteriaGroup.DateTime,
					new DelegateGetItemValues( Criteria.DOWGetItemValues ), DowItems/*FIXED*/, CriteriaType.Fix ) );
			m_Criterias.Add( new Criteria( "Hour of the Day",
				SubjectType.Hit, CriteriaGroup.DateTime,
					new DelegateGetItemValues( Criteria.HODGetItemValues ), HodItems/*FIXED*/, CriteriaType.Fix ) );
			m_Criterias.Add( new Criteria( "Internal Referrer URLs",
				SubjectType.Hit, CriteriaGroup.Referrers,
					new DelegateGetItemValues( Criteria.InternalReferrerGetItemValues ),
					null, CriteriaType.Auto ) );
			m_Criterias.Add( new Criteria( "External Referrer URLs",
				SubjectType.Hit, CriteriaGroup.Referrers,
					new DelegateGetItemValues( Criteria.ExternalReferrerGetItemValues ),
					null, CriteriaType.Auto ) );
			m_Criterias.Add( new Criteria( "External Referrer Sites",
				SubjectType.Hit, CriteriaGroup.Referrers,
					new DelegateGetItemValues( Criteria.ExternalReferrerSitesGetItemValues ),
					null, CriteriaType.Auto ) );
			m_Criterias.Add( new Criteria( "Search Engines",
				SubjectType.Hit, CriteriaGroup.SearchEngines,
					new DelegateGetItemValues( Criteria.SearchEnginesGetItemValues ),
					null, CriteriaType.Auto ) );					
			m_Criterias.Add( new Criteria( "Search Phrases",
				SubjectType.Hit, CriteriaGroup.SearchEngines,
					new DelegateGetItemValues( Criteria.SearchPhrasesGetItemValues ),
					null, CriteriaType.Auto ) );					
			m_Criterias.Add( new Criteria( "Search Keywords",
				SubjectType.Hit, CriteriaGroup.SearchEngines,
					new DelegateGetItemValues( Criteria.SearchKeywordsGetItemValues ),
					null, CriteriaType.Auto ) );					
			m_Criterias.Add( new Criteria( "Browsers",
				SubjectType.Hit, CriteriaGroup.BrowsersRobots,
					new DelegateGetItemValues( Criteria.BrowserGetItemValues ),
					null, CriteriaType.Auto ) );					
			m_Criterias.Add( new Criteria( "Robots",
				SubjectType.Hit, CriteriaGroup.BrowsersRobots,
					new DelegateGetItemValues( Criteria.RobotGetItemValues ),
					null, CriteriaType.Auto ) );					
			m_Criterias.Add( new Criteria( "Operating Systems",
				SubjectType.Hit, CriteriaGroup.OperatingSystems,
					new DelegateGetItemValues( Criteria.OSGetItemValues ),
					null, CriteriaType.Auto ) );									
			m_Criterias.Add( new Criteria( "Filetypes",
				SubjectType.Hit, CriteriaGroup.Msc,
					new DelegateGetItemValues( Criteria.FiletypeGetItemValues ),
					null, CriteriaType.Auto ) );									
			m_Criterias.Add( new Criteria( "Status Code",
				SubjectType.Hit, CriteriaGroup.Msc,
					new DelegateGetItemValues( Criteria.StatusCodeGetItemValues ),
					null, CriteriaType.Auto ) );				
			
			// Session
			m_Criterias.Add( new Criteria( "Visitors",
				SubjectType.Session, CriteriaGroup.PagesVisitors,
					new DelegateGetItemValues( Criteria.SessionIpDNSGetItemValues ),
					null , CriteriaType.Auto ) );
			m_Criterias.Add( new Criteria( "Entry Page",
				SubjectType.Session, CriteriaGroup.PagesVisitors,
					new DelegateGetItemValues( Criteria.SessionEntryPageGetItemValues ),
					null, CriteriaType.Auto ) );									
			m_Criterias.Add( new Criteria( "Exit Page",
				SubjectType.Session, CriteriaGroup.PagesVisitors,
					new DelegateGetItemValues( Criteria.SessionExitPageGetItemValues ),
					null, CriteriaType.Auto ) );				
			// Fix criteria keep this preset order in their value list. GetUniqueItemValues only
			// refills the buckets and never adds names that are missing from the list.
			m_Criterias.Add( new Criteria( "Count Pages",
				SubjectType.Session, CriteriaGroup.PagesVisitors,
					new DelegateGetItemValues( Criteria.SessionNumPagesGetItemValues ),
					NumPagesItems /*FIXED*/, CriteriaType.Fix ) );
			m_Criterias.Add( new Criteria( "Count Hits",
				SubjectType.Session, CriteriaGroup.PagesVisitors,
					new DelegateGetItemValues( Criteria.SessionNumHitsGetItemValues ),
					NumHitsItems /*FIXED*/, CriteriaType.Fix ) );
			m_Criterias.Add( new Criteria( "Bandwidth",
				SubjectType.Session, CriteriaGroup.PagesVisitors,
					new DelegateGetItemValues( Criteria.SessionBandwidthGetItemValues ),
					BandwidthItems, CriteriaType.Fix ) );
			// Days criteria start with an empty list, and GetUniqueItemValues builds one value per
			// calendar day of the loaded range.
			m_Criterias.Add( new Criteria( "Days",
				SubjectType.Session, CriteriaGroup.DateTime,
					new DelegateGetItemValues( Criteria.SessionDaysGetItemValues ), null, CriteriaType.Days ) );
			m_Criterias.Add( new Criteria( "Day of the Week",
				SubjectType.Session, CriteriaGroup.DateTime,
					new DelegateGetItemValues( Criteria.SessionDOWGetItemValues ), DowItems/*FIXED*/, CriteriaType.Fix ) );
			m_Criterias.Add( new Criteria( "Hour of the Day",
				SubjectType.Session, CriteriaGroup.DateTime,
					new DelegateGetItemValues( Criteria.SessionHODGetItemValues ), HodItems/*FIXED*/, CriteriaType.Fix ) );
			m_Criterias.Add( new Criteria( "Total Page Linger Time",
				SubjectType.Session, CriteriaGroup.DateTime,
					new DelegateGetItemValues( Criteria.SessionLingerTimeGetItemValues ),
					LingerTimeItems/*FIXED*/, CriteriaType.Fix ) );
			m_Criterias.Add( new Criteria( "Mean Page Linger Time",
				SubjectType.Session, CriteriaGroup.DateTime,
					new DelegateGetItemValues( Criteria.SessionMeanPageLingerTimeGetItemValues ),
					MeanLingerTimeItems/*FIXED*/, CriteriaType.Fix ) );
			m_Criterias.Add( new Criteria( "External Referrer URLs",
				SubjectType.Session, CriteriaGroup.Referrers,
					new DelegateGetItemValues( Criteria.SessionExternalReferrerGetItemValues ),
					null, CriteriaType.Auto ) );
			m_Criterias.Add( new Criteria( "External Referrer Sites",
				SubjectType.Session, CriteriaGroup.Referrers,
					new DelegateGetItemValues( Criteria.SessionExternalReferrerSitesGetItemValues ),
					null, CriteriaType.Auto ) );
			m_Criterias.Add( new Criteria( "Search Engines",
				SubjectType.Session, CriteriaGroup.SearchEngines,
					new DelegateGetItemValues( Criteria.SessionSearchEnginesGetItemValues ),
					null, CriteriaType.Auto ) );					
			m_Criterias.Add( new Criteria( "Search Phrases",
				SubjectType.Session, CriteriaGroup.SearchEngines,
					new DelegateGetItemValues( Criteria.SessionSearchPhrasesGetItemValues ),
					null, CriteriaType.Auto ) );					
			m_Criterias.Add( new Criteria( "Search Keywords",
				SubjectType.Session, CriteriaGroup.SearchEngines,
					new DelegateGetItemValues( Criteria.SessionSearchKeywordsGetItemValues ),
					null, CriteriaType.Auto ) );					
			m_Criterias.Add( new Criteria( "Browsers",
				SubjectType.Session, CriteriaGroup.BrowsersRobots,
					new DelegateGetItemValues( Criteria.SessionBrowserGetItemValues ),
					null, CriteriaType.Auto ) );					
			m_Criterias.Add( new Criteria( "Robots",
				SubjectType.Session, CriteriaGroup.BrowsersRobots,
					new DelegateGetItemValues( Criteria.SessionRobotGetItemValues ),
					null, CriteriaType.Auto ) );					
			m_Criterias.Add( new Criteria( "Operating Systems",
				SubjectType.Session, CriteriaGroup.OperatingSystems,
					new DelegateGetItemValues( Criteria.SessionOSGetItemValues ),
					null, CriteriaType.Auto ) );									
		}
		return m_Criterias;
	} }
	#endregion
	
	/// <summary>
	/// Getter chosen when the criteria is built; GetUniqueItemValues calls it once for each hit or
	/// session.
	/// </summary>
	protected DelegateGetItemValues m_GetItemValue;
	public enum CriteriaType
	{ Auto=0,		  // Take values from analysis
		Fix=1,		  // Fix values, given in m_UniqueItemValuesSorted
		/// <summary>
		/// Days: one value for each day from the first to the last loaded day, including days that
		/// have no records.
		/// </summary>
		Days=2 };
	protected CriteriaType m_CriteriaType = CriteriaType.Auto;
	/// <summary>
	/// The constructor is private, so the only instances are the ones the Criterias property
	/// creates.
	/// </summary>
	private Criteria( string Name, SubjectType Subject, CriteriaGroup Grp,
		DelegateGetItemValues GetItemValue, ArrayList UniqueItemValues, CriteriaType CritType )
	{ m_Name = Name; m_Subject = Subject; m_Grp = Grp; m_CriteriaType = CritType;
		m_GetItemValue = GetItemValue;
		// A null list starts an empty one, which Auto and Days criteria fill later. A list that is
		// passed in gives the names of this criteria's own values, so criteria given the same
		// list don't share their hits.
		this.m_UniqueItemValuesSorted = new ArrayList();
		if( UniqueItemValues != null )
			foreach( UniqueItemValue v in UniqueItemValues )
				this.m_UniqueItemValuesSorted.Add( new UniqueItemValue( v.m_Name ) );
	}
	
	/// <summary>
	/// Returning the name lets UI lists and controls display a Criteria object directly.
	/// </summary>
	public override string ToString()
	{	return m_Name;
	}

	// One has been changed... update!
	bool m_Dirty = true;
	
	/// <summary>
	/// Both name and subject must match, because names such as "Visitors" or "Days" exist once for
	/// hits and once for sessions. Returns the first match in catalogue order, or null if none
	/// matches.
	/// </summary>
	public static Criteria GetByName( string s, SubjectType Type )
	{ foreach( Criteria c in Criteria.Criterias)
			if( (Type == c.m_Subject) && (c.m_Name == s) )
				return c;
		return null;
	}

	// Collects the unique item values from the loaded data.
	// To be called after add and delete...
	public void GetUniqueItemValues( Data AllData )
	{
		// Skips all work while nothing has been marked changed, so the buckets from the last run
		// stay in use.
		if( m_Dirty == false )
			return;
		// Used only by the Auto branch for the final sort of the value list.
		IComparer c = new HitComparer();
		// Maps each value string to a Hashtable whose keys are the records carrying that value.
		// Being a SortedList, it keeps the strings in sorted key order.
		SortedList l = new SortedList();
		foreach( DayData d in AllData.DayAccesses.Values )
		{
			if( this.m_Subject == SubjectType.Hit ) // take hit data
			{
				// When the main-pages checkbox on the main form is ticked, hits not flagged as
				// main hits are skipped for every hit criteria. Session criteria ignore this
				// setting.
				foreach( Access a in d.Accesses )
				{	if( MainForm.TheMainForm.checkBoxOnlyMainPages.Checked == true &&
						false == a.m_IsMainHit )
					continue;
					string[] s = m_GetItemValue( a );
					// A null result files the record under no value. An empty array has the same
					// effect.
					if( s != null )
						foreach( string Name in s )
						{ Hashtable t = (Hashtable) l[ Name ];
							// The first record seen with a given value creates that value's
							// bucket.
							if( t == null )
							{	t = new Hashtable();
								l[ Name ] = t;
							}
							// The Hashtable serves as a set: storing the record as a key again
							// changes nothing, so each record is counted at most once per value.
							t[a]=""; // Set empty string in order to have no value in hashtable
						}
				}
			}
			else if( this.m_Subject == SubjectType.Session ) // take session data
				foreach( Session session in d.Sessions )
				{	string[] s = m_GetItemValue( session );
					if( s != null )
						foreach( string Name in s )
						{ Hashtable t = (Hashtable) l[ Name ];
							if( t == null )
							{	t = new Hashtable();
								l[ Name ] = t;
							}
							// Same set insert for sessions, so one session appears at most once
							// under each value.
							t[session]="";
						}
				}
		}
		// Update the unique values
		if( m_CriteriaType == CriteriaType.Fix )
		{
			// The preset UniqueItemValue objects and their order are kept, and only their buckets
			// are replaced. A preset with no matching records gets an empty table, so m_Items is
			// never left null. Values the getter produced that are not in the preset list are
			// ignored.
			foreach( UniqueItemValue v in m_UniqueItemValuesSorted )
			{ v.m_Items = (Hashtable) l[ v.m_Name ];
				if( v.m_Items == null )
					v.m_Items = new Hashtable();
			}
		}
		else if( m_CriteriaType == CriteriaType.Auto )
		{
			// Auto lists are rebuilt from scratch on each recomputation, so values that no longer
			// occur disappear.
			m_UniqueItemValuesSorted.Clear();
			// Every value found becomes an entry, in the SortedList's key order, before the
			// HitComparer sort reorders them.
			foreach( string Name in l.Keys )
			{	UniqueItemValue v = new UniqueItemValue( Name );
				v.m_Items = (Hashtable) l[ v.m_Name ];
				m_UniqueItemValuesSorted.Add( v );
			}
			m_UniqueItemValuesSorted.Sort( c );
		}
		else if( m_CriteriaType == CriteriaType.Days )
		{
			// Values with no records are kept as well, so the day list has no gaps.
			m_UniqueItemValuesSorted.Clear();
			// With no loaded days the list stays empty. The final loop then has nothing to fill.
			if( AllData.DayAccesses.Keys.Count > 0 )
			{	DateTime From = (DateTime) AllData.DayAccesses.GetKeyList()[ 0 ];
				DateTime To = (DateTime) AllData.DayAccesses.GetKeyList()[ AllData.DayAccesses.Keys.Count-1];
				// Inclusive walk: if the last loaded day is two days after the first, three values
				// are made. The middle one gets an empty table if no record falls on it.
				for( DateTime i = From; i <= To; i = i.AddDays( 1 )  )
				{	UniqueItemValue v = new UniqueItemValue( i.ToString( "ddd, " ) + i.ToString( "d" ) );
					m_UniqueItemValuesSorted.Add( v );
				}
			}
			foreach( UniqueItemValue v in m_UniqueItemValuesSorted )
			{ v.m_Items = (Hashtable) l[ v.m_Name ];
				if( v.m_Items == null )
					v.m_Items = new Hashtable();
			}
		
		}
		// Cleared only after the value list is fully rebuilt. The next call returns at once unless
		// SetDirty or SetIpCritDirty is called first.
		m_Dirty = false;
	}
	
	/// <summary>
	/// Marks every criteria in the catalogue for recomputing, e.g. after data is added or removed.
	/// Reading Criterias here also builds the catalogue if it does not exist yet.
	/// </summary>
	public static void SetDirty()
	{	foreach( Criteria c in Criterias )
			c.m_Dirty = true;
	}

	/// <summary>
	/// Marks only the criteria named "Visitors", which are the hit and the session visitor
	/// criteria. All others keep their cached values.
	/// </summary>
	public static void SetIpCritDirty()
	{	foreach( Criteria c in Criterias )
			if( c.m_Name == "Visitors" )
				c.m_Dirty = true;
	}
}
}
