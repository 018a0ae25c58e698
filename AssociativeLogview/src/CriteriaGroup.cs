namespace AssociativeLogview
{
	/// <summary>
	/// Summary description for CriteriaGroup.
	/// </summary>
	public enum CriteriaGroup
	{
		/// <summary>
		/// Msc collects criteria that fit no other group.
		/// </summary>
		PagesVisitors, DateTime, Referrers, SearchEngines, 
			BrowsersRobots, OperatingSystems, Msc
	}
}
