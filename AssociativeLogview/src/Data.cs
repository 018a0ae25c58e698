using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;

namespace AssociativeLogview
{
	/// <summary>
	/// All loaded hits and sessions, one DayData a day.
	/// </summary>
	public class Data
	{
		/// <summary>
		/// Keyed by the day (DateTime, date only), sorted, holding DayData.
		/// </summary>
		public SortedList DayAccesses = new SortedList();
		public int m_TotalHits = 0;
		public int m_TotalSessions = 0;

		/// <summary>
		/// The kept data lives next to the executable, like Settings.xml and Config.xml.
		/// </summary>
		static string Filepath
		{
			get{ return Application.StartupPath + "\\Data.ald"; }
		}

		/// <summary>
		/// Adds the hits of a log file to the data; throws when the file's format is not known.
		/// </summary>
		public void ReadLogFile( string file )
		{
			Hashtable changed = new Hashtable();
			FileStream fs = new FileStream( file, FileMode.Open, FileAccess.Read );
			try
			{
				if( !Access.GetActLogFormat( fs ) )
					throw new Exception( "The format of the log file " + file + " is not known." );
				StreamReader sr = new StreamReader( fs );
				string line;
				while( ( line = sr.ReadLine() ) != null )
				{
					Access a = Access.Parse( line );
					if( a == null )
						continue;
					DayData d = (DayData)DayAccesses[ a.m_DateTime.Date ];
					if( d == null )
					{
						d = new DayData( a.m_DateTime );
						DayAccesses.Add( d.Date, d );
					}
					d.Accesses.Add( a );
					changed[ d ] = d;
				}
			}
			finally
			{
				fs.Close();
				foreach( DayData d in changed.Keys )
					d.MakeSessions();
			}
		}

		/// <summary>
		/// Numbers all hits and sessions from 0 across the days; Analyse indexes its arrays by
		/// these ids.
		/// </summary>
		public void MakeIds()
		{
			m_TotalHits = 0;
			m_TotalSessions = 0;
			foreach( DayData d in DayAccesses.Values )
			{
				foreach( Access a in d.Accesses )
					a.m_Id = m_TotalHits++;
				foreach( Session s in d.Sessions )
					s.m_Id = m_TotalSessions++;
			}
		}

		/// <summary>
		/// Writes the days with their hits and sessions as one zipped entry.
		/// </summary>
		public void SaveData( string file )
		{
			ZipOutputStream zip = new ZipOutputStream( File.Create( file ) );
			try
			{
				zip.PutNextEntry( new ZipEntry( "Data" ) );
				new BinaryFormatter().Serialize( zip, DayAccesses );
				zip.CloseEntry();
			}
			finally
			{
				zip.Close();
			}
		}

		/// <summary>
		/// Replaces the data with the file's and numbers it again.
		/// </summary>
		public void LoadData( string file )
		{
			ZipInputStream zip = new ZipInputStream( File.OpenRead( file ) );
			try
			{
				zip.GetNextEntry();
				SortedList days = (SortedList)new BinaryFormatter().Deserialize( zip );
				DayAccesses.Clear();
				foreach( DictionaryEntry de in days )
					DayAccesses.Add( de.Key, de.Value );
			}
			finally
			{
				zip.Close();
			}
			MakeIds();
		}

		/// <summary>
		/// On closing: keeps the data for the next start, or deletes the kept data when clean.
		/// </summary>
		public void SaveOrClean( bool clean )
		{
			if( clean )
			{
				if( File.Exists( Filepath ) )
					File.Delete( Filepath );
			}
			else
				SaveData( Filepath );
		}

		/// <summary>
		/// Reads the kept data at start; returns whether any was loaded.
		/// </summary>
		public bool Load()
		{
			if( !File.Exists( Filepath ) )
				return false;
			LoadData( Filepath );
			return DayAccesses.Count > 0;
		}
	}
}
