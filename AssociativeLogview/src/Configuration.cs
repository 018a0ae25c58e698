/*
 * Builds the configuration as a DataSet of six typed tables and two parent-child relations, all
 * set up in the constructor. AddTable makes each table, picks column types from the column names
 * and gives the table a row type and a row factory, so NewRow and foreach on a table yield typed
 * rows. The row classes read columns by name and find parent rows by relation name, so table,
 * column and relation names must match between the constructor and the row classes.
 */
using System;
using System.Collections;
using System.Data;

namespace AssociativeLogview
{
	/// <summary>
	/// The configuration tables, read from and written to Config.xml: file types with their
	/// extensions, search engines with their referrer tokens, and the search strings that name
	/// operating systems and robots.
	/// </summary>
	public class Configuration : DataSet
	{
		/// <summary>
		/// Tables also holds these in the order they are added below; DlgConfiguration lists and
		/// indexes the tables by that order.
		/// </summary>
		public Table FileTypes, FileTypeExtensions, SearchEngines, SearchEngineAddresses, OSSearchStrings, RobotsSearchStrings;

		public Configuration()
		{
			// The fourth argument names the auto-numbered key column; null means the table gets no
			// primary key.
			FileTypes = AddTable( "FileTypes", typeof(FileTypesRow), b => new FileTypesRow( b ), "FileTypeID", "Name", "IsMainHit", "IsPage" );
			FileTypeExtensions = AddTable( "FileTypeExtensions", typeof(FileTypeExtensionsRow), b => new FileTypeExtensionsRow( b ), null, "FileTypeID", "Extension" );
			SearchEngines = AddTable( "SearchEngines", typeof(SearchEnginesRow), b => new SearchEnginesRow( b ), "SearchEngineID", "Name", "SearchStringStart" );
			SearchEngineAddresses = AddTable( "SearchEngineAddresses", typeof(SearchEngineAddressesRow), b => new SearchEngineAddressesRow( b ), null, "SearchEngineID", "ReferrerToken" );
			OSSearchStrings = AddTable( "OSSearchStrings", typeof(OSSearchStringsRow), b => new OSSearchStringsRow( b ), null, "SearchString", "OSName" );
			RobotsSearchStrings = AddTable( "RobotsSearchStrings", typeof(RobotsSearchStringsRow), b => new RobotsSearchStringsRow( b ), null, "SearchString", "RobotsName" );
			// Both tables must exist before these relations, and the row classes look them up by
			// these exact names. By default Add also puts a unique constraint on the parent column
			// and a foreign key on the child column.
			Relations.Add( "FileTypes_FileTypeExtensions", FileTypes.Columns["FileTypeID"], FileTypeExtensions.Columns["FileTypeID"] );
			Relations.Add( "SearchEngines_SearchEngineAddresses", SearchEngines.Columns["SearchEngineID"], SearchEngineAddresses.Columns["SearchEngineID"] );
		}

		/// <summary>
		/// Adds a table whose rows are of RowType. Id is an auto-numbered key column; the columns
		/// named "Is..." are bool, "...ID" int, all others string.
		/// </summary>
		Table AddTable( string Name, Type RowType, Func<DataRowBuilder, DataRow> NewRow, string Id, params string[] Columns )
		{
			Table t = new Table( Name, RowType, NewRow );
			if( Id != null )
			{
				// AutoIncrement starts at 0 and steps by 1 by default, so the first three rows
				// added get keys 0, 1 and 2.
				DataColumn key = t.Columns.Add( Id, typeof(int) );
				key.AutoIncrement = true;
				t.PrimaryKey = new DataColumn[]{ key };
			}
			foreach( string c in Columns )
			{
				// The Is test runs first, so a name like IsID becomes bool. ID columns get no
				// default and stay DBNull until set.
				if( c.StartsWith( "Is" ) )
					t.Columns.Add( c, typeof(bool) ).DefaultValue = false;
				else if( c.EndsWith( "ID" ) )
					t.Columns.Add( c, typeof(int) );
				else
					t.Columns.Add( c, typeof(string) ).DefaultValue = "";
			}
			Tables.Add( t );
			return t;
		}

		/// <summary>
		/// A table that makes rows of its own row type and enumerates them.
		/// </summary>
		public class Table : DataTable, IEnumerable
		{
			Type m_RowType;
			Func<DataRowBuilder, DataRow> m_NewRow;

			internal Table( string Name, Type RowType, Func<DataRowBuilder, DataRow> NewRow ) : base( Name )
			{
				m_RowType = RowType;
				m_NewRow = NewRow;
			}

			protected override Type GetRowType()
			{
				return m_RowType;
			}

			/// <summary>
			/// NewRow calls this, so t.NewRow() returns the row made by the factory, e.g. a
			/// FileTypesRow.
			/// </summary>
			protected override DataRow NewRowFromBuilder( DataRowBuilder builder )
			{
				return m_NewRow( builder );
			}

			public IEnumerator GetEnumerator()
			{
				return Rows.GetEnumerator();
			}
		}

		public class FileTypesRow : DataRow
		{
			internal FileTypesRow( DataRowBuilder b ) : base( b ) {}
			/// <summary>
			/// The casts throw on DBNull; string and bool columns default to "" and false, so new
			/// rows read without error.
			/// </summary>
			public string Name { get{ return (string)this["Name"]; } }
			public bool IsMainHit { get{ return (bool)this["IsMainHit"]; } }
			public bool IsPage { get{ return (bool)this["IsPage"]; } }
		}

		public class FileTypeExtensionsRow : DataRow
		{
			internal FileTypeExtensionsRow( DataRowBuilder b ) : base( b ) {}
			public string Extension { get{ return (string)this["Extension"]; } }
			/// <summary>
			/// Null when no FileTypes row has this row's FileTypeID.
			/// </summary>
			public FileTypesRow FileTypesRow { get{ return (FileTypesRow)GetParentRow( "FileTypes_FileTypeExtensions" ); } }
		}

		public class SearchEnginesRow : DataRow
		{
			internal SearchEnginesRow( DataRowBuilder b ) : base( b ) {}
			public string Name { get{ return (string)this["Name"]; } }
			public string SearchStringStart { get{ return (string)this["SearchStringStart"]; } }
		}

		public class SearchEngineAddressesRow : DataRow
		{
			internal SearchEngineAddressesRow( DataRowBuilder b ) : base( b ) {}
			public string ReferrerToken { get{ return (string)this["ReferrerToken"]; } }
			public SearchEnginesRow SearchEnginesRow { get{ return (SearchEnginesRow)GetParentRow( "SearchEngines_SearchEngineAddresses" ); } }
		}

		public class OSSearchStringsRow : DataRow
		{
			internal OSSearchStringsRow( DataRowBuilder b ) : base( b ) {}
			public string SearchString { get{ return (string)this["SearchString"]; } }
			public string OSName { get{ return (string)this["OSName"]; } }
		}

		public class RobotsSearchStringsRow : DataRow
		{
			internal RobotsSearchStringsRow( DataRowBuilder b ) : base( b ) {}
			public string SearchString { get{ return (string)this["SearchString"]; } }
			public string RobotsName { get{ return (string)this["RobotsName"]; } }
		}
	}
}
