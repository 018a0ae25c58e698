/*
 * Holds the application settings that are stored as XML in Settings.xml in the program's startup
 * folder. The public fields hold display sizes, the site's own domain for sorting referrers, the
 * reverse-DNS switch, the hint flags and a list of Association objects. CreateStandardAttributes
 * appends the default set of associations and does not clear the list first.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace AssociativeLogview
{
	/// <summary>
	/// Summary description for AppSettings.
	/// </summary>
	[Serializable]
	public class AppSettings
	{
		public static string Filepath
		{
			get{ return Application.StartupPath + "\\Settings.xml"; }
		}

		public bool KeepData = true;
		public int RowHeight = 17;
		public int ColWidth = 17;
		public int WidthRowHeaders = 130;
		public int HeightColHeaders = 130;
		public string Domain = "";
		public bool ReverseDNSLookup = true;
		public bool HintShownClickInCell = false;
		public bool HintShownClickOnBar = false;

		/// <summary>
		/// The ArrayList is untyped, so this attribute tells the XML serializer to read and write
		/// its items as Association elements.
		/// </summary>
		[XmlElement(Type=typeof(Association))]
		public ArrayList Associations = new ArrayList();

		public AppSettings()
		{

		}

		public void CreateStandardAttributes()
		{
			Associations.Add( new Association( Criteria.GetByName("Days", SubjectType.Hit), Criteria.GetByName( "Hits", SubjectType.Hit ) ) );
			Associations.Add( new Association( Criteria.GetByName("Search Phrases", SubjectType.Session), Criteria.GetByName( "Entry Page", SubjectType.Session ) ) );
			Associations.Add( new Association( Criteria.GetByName("Search Engines", SubjectType.Session), Criteria.GetByName( "Entry Page", SubjectType.Session ) ) );
			Associations.Add( new Association( Criteria.GetByName("External Referrer URLs", SubjectType.Session), Criteria.GetByName( "Entry Page", SubjectType.Session ) ) );
			Associations.Add( new Association( Criteria.GetByName("Internal Referrer URLs", SubjectType.Hit), Criteria.GetByName( "Pages", SubjectType.Hit ) ) );
			Associations.Add( new Association( Criteria.GetByName("Hour of the Day", SubjectType.Hit), Criteria.GetByName( "Pages", SubjectType.Hit ) ) );
			Associations.Add( new Association( Criteria.GetByName("Day of the Week", SubjectType.Hit), Criteria.GetByName( "Pages", SubjectType.Hit ) ) );
			Associations.Add( new Association( Criteria.GetByName("Hour of the Day", SubjectType.Hit), Criteria.GetByName( "Day of the Week", SubjectType.Hit ) ) );
			// A null second criterion makes a one-criterion association, and its stored Y text
			// becomes empty.
			Associations.Add( new Association( Criteria.GetByName("Browsers", SubjectType.Hit), null ) );
		}
	}
}
