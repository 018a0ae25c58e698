using System;
using System.Collections;
using System.Linq;

namespace AssociativeLogview
{
	/// <summary>
	/// The hits of one day and the sessions that start on it.
	/// </summary>
	[Serializable]
	public class DayData
	{
		public DateTime Date;
		public ArrayList Accesses = new ArrayList();
		public ArrayList Sessions = new ArrayList();
		/// <summary>
		/// Set by IpResolver when it changes an access of this day.
		/// </summary>
		public bool Dirty = false;

		public DayData( DateTime Day )
		{
			Date = Day.Date;
		}

		/// <summary>
		/// Rebuilds the sessions from the accesses: the hits of one visitor in time order form a
		/// session until a gap longer than Session.m_MaxPageLingerTime starts a new one.
		/// </summary>
		internal void MakeSessions()
		{
			Sessions.Clear();
			Hashtable open = new Hashtable();
			// OrderBy keeps hits of the same second in file order.
			foreach( Access a in Accesses.Cast<Access>().OrderBy( x => x.m_DateTime ) )
			{
				string visitor = a.m_IpDNS ?? "";
				Session s = (Session)open[visitor];
				if( s == null || a.m_DateTime - ((Access)s.m_Accesses[s.m_Accesses.Count-1]).m_DateTime > Session.m_MaxPageLingerTime )
				{
					s = new Session();
					open[visitor] = s;
					Sessions.Add( s );
				}
				s.m_Accesses.Add( a );
			}
			foreach( Session s in Sessions )
				FillSession( s );
		}

		static void FillSession( Session s )
		{
			Access first = (Access)s.m_Accesses[0];
			Access last = (Access)s.m_Accesses[s.m_Accesses.Count-1];
			s.m_Visitor = first.m_IpDNS;
			s.m_DateTime = first.m_DateTime;
			s.m_DayOfWeek = first.m_DayOfWeek;
			s.m_HourOfDay = first.m_HourOfDay;
			s.m_NumHits = s.m_Accesses.Count;
			s.m_LingerTime = last.m_DateTime - first.m_DateTime;
			foreach( Access a in s.m_Accesses )
			{
				s.m_Bandwidth += a.m_Size;
				if( a.m_IsPage )
				{
					s.m_NumPages++;
					if( s.m_EntryPageName == null )
						s.m_EntryPageName = a.m_Page;
					s.m_ExitPageName = a.m_Page;
				}
				// Each criterion takes the first hit of the session that has it.
				if( s.m_SearchEngine == null ) s.m_SearchEngine = a.m_SearchEngine;
				if( s.m_SearchPhrase == null ) s.m_SearchPhrase = a.m_SearchPhrase;
				if( s.m_SearchKeywords == null ) s.m_SearchKeywords = a.m_SearchKeywords;
				if( s.m_ExternalReferrer == null ) s.m_ExternalReferrer = a.m_ExternalReferrer;
				if( s.m_ExternalReferrerSite == null ) s.m_ExternalReferrerSite = a.m_ExternalReferrerSite;
				if( s.m_Browser == null ) s.m_Browser = a.m_Browser;
				if( s.m_Robot == null ) s.m_Robot = a.m_Robot;
				if( s.m_Os == null ) s.m_Os = a.m_Os;
			}
			if( s.m_NumPages > 0 )
				s.m_MeanPageLingerTime = TimeSpan.FromTicks( s.m_LingerTime.Ticks / s.m_NumPages );
		}
	}
}
