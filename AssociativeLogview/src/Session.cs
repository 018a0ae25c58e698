/*
 * Holds one visit as a serializable record: the accesses it groups, page, hit and bandwidth
 * totals, linger times, entry and exit pages, and the visitor, time, search, referrer, browser and
 * system values it can be grouped by.
 */
namespace AssociativeLogview
{
/// <summary>
/// Summary description for Session.
/// </summary>
[System.Serializable]
public class Session
{
	public long m_Id = -1;

	internal System.Collections.ArrayList m_Accesses = new System.Collections.ArrayList();

	/// Numbers and other data
	internal static System.TimeSpan m_MaxPageLingerTime = System.TimeSpan.FromMinutes( 30 );

	internal int m_NumPages, m_NumHits;
	internal System.TimeSpan m_LingerTime;
	internal System.TimeSpan m_MeanPageLingerTime;
	internal long m_Bandwidth;

	internal string m_EntryPageName, m_ExitPageName;

	// Main Criteria
	public string m_Visitor;
	public System.DateTime m_DateTime;
	public System.DayOfWeek m_DayOfWeek;
	public int m_HourOfDay;

	/// <summary>
	/// Starts as null rather than an empty list, so code reading keywords must check for null
	/// first.
	/// </summary>
	public System.Collections.ArrayList m_SearchKeywords = null;
	public string m_SearchEngine, m_SearchPhrase;
	public string m_ExternalReferrerSite, m_ExternalReferrer;
	public string m_Browser, m_Robot;
	public string m_Os;
	public string m_Coutry;
}
}
