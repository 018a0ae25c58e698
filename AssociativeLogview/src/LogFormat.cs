using System;
using System.IO;
using System.Text.RegularExpressions;

namespace AssociativeLogview
{
	/// <summary>
	/// Abstract class for accessing logfile formats
	/// </summary>
	public abstract class LogFormat
	{
		/// <summary>
		/// Name of the format
		/// </summary>
		public string m_Format;


		/// <summary>
		/// Abstract method for parsing a line
		/// </summary>
		/// <param name="Acc"></param>
		/// <param name="Line"></param>
		/// <returns></returns>
		public abstract bool ParseLine( Access Acc, string Line );
			
		/// <summary>
		/// Abstract method for checking the format
		/// </summary>
		/// <param name="file"></param>
		/// <returns></returns>
		public abstract bool Check( Stream file );

		/// <summary>
		/// The compiled regex
		/// </summary>
		protected Regex m_Regex;
	}


	/// <summary>
	/// Summary description for Common Logfile access.
	/// </summary>
	public class LogFormatCommonLogfile : LogFormat
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public LogFormatCommonLogfile()
		{
			// The regex is unanchored at the start, so leading text before the host field is
			// skipped; the trailing \s*$ rejects lines with extra fields, which keeps
			// combined-format lines from matching here.
			m_Format = "Common Logfile";
			// regex: ipdns, identifier, username, datetime_date, datetime_time, datetime_addition, request_method,
			//        request_resource, request_protocol, status, bytes
			m_Regex = new Regex(  @"(?<ipdns>[^\s]+)\s+(?<identifier>[^\s]+)\s+(?<username>[^\s]+)\s+\[(?<datetime_date>[^:]+):(?<datetime_time>[^\s]+)\s+(?<datetime_addition>[^\s]+)\]\s+""(?<request_method>[^\s]+)\s+(?<request_resource>[^\s]+)\s+(?<request_protocol>[^\s]+)""\s+(?<status>[^\s]+)\s+(?<bytes>[^\s]+)\s*$" );
		}

		/// <summary>
		/// Parse a log line
		/// </summary>
		/// <param name="Acc"></param>
		/// <param name="Line"></param>
		/// <returns></returns>
		public override bool ParseLine( Access Acc, string Line )
		{
			Match m = m_Regex.Match( Line );
			if( m.Success )
			{
				Acc.m_IpDNS = m.Groups["ipdns"].Value;
				Acc.m_Username = m.Groups["username"].Value;
				// The date part keeps its slash-separated form, e.g. "10/Oct/2000"; only the
				// calendar day is kept, the clock time comes from the next field.
				Acc.m_Date = DateTime.Parse( m.Groups["datetime_date"].Value ).Date;
				// Only TimeOfDay of this value is used later; its date part is whatever
				// DateTime.Parse fills in and is discarded in Access.Parse.
				Acc.m_Time = DateTime.Parse( m.Groups["datetime_time"].Value );
				Acc.m_Method = m.Groups["request_method"].Value;
				Acc.m_Page = m.Groups["request_resource"].Value;
				Acc.m_Protocol = m.Groups["request_protocol"].Value;
				if( ( Acc.m_Protocol.Length > 0 ) && ( Acc.m_Protocol[0] == '"' ) )
					Acc.m_Protocol = Acc.m_Protocol.Substring( 1 );
				// A non-numeric status such as "-" becomes 0 instead of rejecting the line.
				try
				{
					Acc.m_Status = int.Parse( m.Groups["status"].Value );
				}
				catch( Exception )
				{
					Acc.m_Status = 0;
				}
				// Size "-" (no body sent) becomes 0 the same way.
				try
				{
					Acc.m_Size = int.Parse( m.Groups["bytes"].Value );
				}
				catch( Exception )
				{
					Acc.m_Size = 0;
				}
				return true;
			}
			return false;
		}


		/// <summary>
		/// Check if a file is of this type
		/// </summary>
		/// <param name="file"></param>
		/// <returns></returns>
		public override bool Check( Stream file )
		{
			StreamReader sr = new StreamReader( file );
			string line;
			int i = 0;
			// Only the first five lines are tried; a file whose opening lines are all headers or
			// junk is not recognised.
			while( ( i < 5 ) && ( ( line = sr.ReadLine() ) != null ) )
			{
				Match m = m_Regex.Match( line );
				if( m.Success )
					return true;
				++i;
			}
			return false;
		}
	}


	/// <summary>
	/// Summary description for NCSA Combined Logfile access.
	/// </summary>
	public class LogFormatCombinedLogfile : LogFormat
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public LogFormatCombinedLogfile()
		{
			// Tried before the common format in Access, because this pattern needs the quoted
			// referrer and browser after the size and so is the stricter of the two.
			m_Format = "NCSA Combined Logfile";
			// regex: ipdns, identifier, username, datetime_date, datetime_time, datetime_addition, request_method,
			//        request_resource, request_protocol, status, bytes, referrer, browser
			m_Regex = new Regex( @"(?<ipdns>[^\s]+)\s+(?<identifier>[^\s]+)\s+(?<username>[^\s]+)\s+\[(?<datetime_date>[^:]+):(?<datetime_time>[^\s]+)\s+(?<datetime_addition>[^\s]+)\]\s+""(?<request_method>[^\s]+)\s+(?<request_resource>[^\s]+)\s+(?<request_protocol>[^\s]+)""\s+(?<status>[^\s]+)\s+(?<bytes>[^\s]+)[^""]+""(?<referrer>[^""]+)""\s+""(?<browser>[^""]+)"".*$" );


		}


		/// <summary>
		/// Parse a line
		/// </summary>
		/// <param name="Acc"></param>
		/// <param name="Line"></param>
		/// <returns></returns>
		public override bool ParseLine( Access Acc, string Line )
		{
			Match m = m_Regex.Match( Line );
			if( m.Success )
			{
				Acc.m_IpDNS = m.Groups["ipdns"].Value;
				Acc.m_Username = m.Groups["username"].Value;
				Acc.m_Date = DateTime.Parse( m.Groups["datetime_date"].Value ).Date;
				Acc.m_Time = DateTime.Parse( m.Groups["datetime_time"].Value );
				Acc.m_Method = m.Groups["request_method"].Value;
				Acc.m_Page = m.Groups["request_resource"].Value;
				Acc.m_Protocol = m.Groups["request_protocol"].Value;
				if( ( Acc.m_Protocol.Length > 0 ) && ( Acc.m_Protocol[0] == '"' ) )
					Acc.m_Protocol = Acc.m_Protocol.Substring( 1 );
				try
				{
					Acc.m_Status = int.Parse( m.Groups["status"].Value );
				}
				catch( Exception )
				{
					Acc.m_Status = 0;
				}
				try
				{
					Acc.m_Size = int.Parse( m.Groups["bytes"].Value );
				}
				catch( Exception )
				{
					Acc.m_Size = 0;
				}
				Acc.m_Referrer = m.Groups["referrer"].Value;
				Acc.m_RawBrowser = m.Groups["browser"].Value;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Check if file is this type
		/// </summary>
		/// <param name="file"></param>
		/// <returns></returns>
		public override bool Check( Stream file )
		{
			StreamReader sr = new StreamReader( file );
			string line;
			int i = 0;
			while( ( i < 5 ) && ( ( line = sr.ReadLine() ) != null ) )
			{
				Match m = m_Regex.Match( line );
				if( m.Success )
					return true;
				++i;
			}
			return false;
		}
	}

	/// <summary>
	/// Summary description for Microsoft Logfile access.
	/// </summary>
	public class LogFormatMicrosoft : LogFormat
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public LogFormatMicrosoft()
		{
			// Fields are comma separated and may be empty ([^\s]*), so a line with enough commas
			// matches even when values are blank.
			m_Format = "Microsoft Logfile";
			// regex: ipdns, username, datetime_date, datetime_time, service_number, server_name, server_ipaddress, 
			//        processing_time, bytes_received, bytes, status, windows_status, request_method, request_resource
			m_Regex = new Regex( @"(?<ipdns>[^\s]*),\s*(?<username>[^\s]*),\s*(?<datetime_date>[^\s]*),\s*(?<datetime_time>[^\s]*),\s*(?<service_number>[^\s]*),\s*(?<server_name>[^\s]*),\s*(?<server_ipaddress>[^\s]*),\s*(?<processing_time>[^\s]*),\s*(?<bytes_received>[^\s]*),\s*(?<bytes>[^\s]*),\s*(?<status>[^\s]*),\s*(?<windows_status>[^\s]*),\s*(?<request_method>[^\s]*),\s*(?<request_resource>[^\s,]*).*$" );
		}


		/// <summary>
		/// Parse line
		/// </summary>
		/// <param name="Acc"></param>
		/// <param name="Line"></param>
		/// <returns></returns>
		public override bool ParseLine( Access Acc, string Line )
		{
			Match m = m_Regex.Match( Line );
			if( m.Success )
			{
				Acc.m_IpDNS = m.Groups["ipdns"].Value;
				Acc.m_Username = m.Groups["username"].Value;
				Acc.m_Date = DateTime.Parse( m.Groups["datetime_date"].Value ).Date;
				Acc.m_Time = DateTime.Parse( m.Groups["datetime_time"].Value );
				Acc.m_Method = m.Groups["request_method"].Value;
				Acc.m_Page = m.Groups["request_resource"].Value;
				// Unlike the other formats, a non-numeric status or size throws here rather than
				// becoming 0.
				Acc.m_Status = int.Parse( m.Groups["status"].Value );
				Acc.m_Size = int.Parse( m.Groups["bytes"].Value );
				return true;
			}
			return false;
		}

		/// <summary>
		/// Check if file is of this type
		/// </summary>
		/// <param name="file"></param>
		/// <returns></returns>
		public override bool Check( Stream file )
		{
			StreamReader sr = new StreamReader( file );
			string line;
			int i = 0;
			while( ( i < 5 ) && ( ( line = sr.ReadLine() ) != null ) )
			{
					Match m = m_Regex.Match( line );
					if( m.Success )
						return true;
				++i;
			}
			return false;
		}
	}


	/// <summary>
	/// Summary description for W3C Extended Logfile access.
	/// </summary>
	public class LogFormatW3CExtended : LogFormat
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public LogFormatW3CExtended()
		{
			m_Format = "W3C Extended Logfile Format";
		}


		int m_CountFields = 0;
		/// <summary>
		/// Slots by position: 0 client ip, 2 date, 3 time, 4 method, 5 page, 7 status, 8 bytes, 9
		/// user agent, 11 referrer; other slots stay -1.
		/// </summary>
		int [] m_ItemIndexes = { -1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1 };

		
		/// <summary>
		/// Maps each name after "#Fields:" to its column; token 0 is the directive itself, so
		/// "#fields: date time" gives date column 0 and time column 1.
		/// </summary>
		void ReadFieldsDescription( string Line )
		{
			string line = Line.ToLower();
			int start = line.IndexOf( "#fields" );
			if( start < 0 )
				return;
			
			// Reset first so a later #Fields header with fewer columns leaves no stale index
			// behind.
			for( int i=0;
				i<m_ItemIndexes.Length;
				++i )
				m_ItemIndexes[i] = -1;

			string[] tokens = line.Substring( start ).Split( new char[] {' ', '\t', '\r', '\n' } );

			for( int i=0;
				i<tokens.Length;
				++i )
			{
				if( i < 1 )
					continue;
				int index = i - 1;
				switch( tokens[i] )
				{
					case "c-ip": m_ItemIndexes[0] = index; break;
					case "date": m_ItemIndexes[2] = index; break;
					case "time": m_ItemIndexes[3] = index; break;
					case "cs-method": m_ItemIndexes[4] = index; break;
					case "cs-uri-stem": m_ItemIndexes[5] = index; break;
					case "sc-status": m_ItemIndexes[7] = index; break;
					case "sc-bytes": m_ItemIndexes[8] = index; break;
					case "cs(user-agent)": m_ItemIndexes[9] = index; break;
					case "cs(referer)": m_ItemIndexes[11] = index; break;
				}
			}
			// Counts the directive token too, so this is one more than the number of data columns.
			m_CountFields = tokens.Length;
		}


		public override bool ParseLine( Access Acc, string Line )
		{
			// Any line containing '#' is treated as a directive and yields no record, even a data
			// line with '#' in a URL.
			if( Line.IndexOf( '#' ) != -1 )
			{
				ReadFieldsDescription( Line );
				return false;
			}
			string[] tokens = Line.Split( new char[] {' ', '\t', '\r', '\n' } );
			// A line with exactly as many tokens as the header line (columns plus one) is
			// rejected, and so is a blank or truncated line with fewer tokens than columns.
			if( tokens.Length == m_CountFields || tokens.Length < m_CountFields - 1 )
				return false;
			if( m_ItemIndexes[0] != -1 )
				Acc.m_IpDNS = tokens[m_ItemIndexes[0]];
			if( m_ItemIndexes[2] != -1 )
				Acc.m_Date = DateTime.Parse( tokens[m_ItemIndexes[2]] ).Date;
			if( m_ItemIndexes[3] != -1 )
				Acc.m_Time = DateTime.Parse( tokens[m_ItemIndexes[3]] );
			if( m_ItemIndexes[4] != -1 )
				Acc.m_Method = tokens[m_ItemIndexes[4]];
			if( m_ItemIndexes[5] != -1 )
				Acc.m_Page = tokens[m_ItemIndexes[5]];
			if( m_ItemIndexes[7] != -1 )
				Acc.m_Status = int.Parse( tokens[m_ItemIndexes[7]] );
			if( m_ItemIndexes[8] != -1 )
				Acc.m_Size = int.Parse( tokens[m_ItemIndexes[8]] );
			if( m_ItemIndexes[11] != -1 )
				Acc.m_Referrer = tokens[m_ItemIndexes[11]];
			if( m_ItemIndexes[9] != -1 )
			{
				Acc.m_RawBrowser = tokens[m_ItemIndexes[9]];
				// User-agent strings in this format use '+' in place of spaces.
				Acc.m_RawBrowser = Acc.m_RawBrowser.Replace( '+', ' ' );
			}
			return true;
		}
		
		
		public override bool Check( Stream file )
		{
			bool hasversion = false;
			bool hasfields = false;
			StreamReader sr = new StreamReader( file );
			string line;
			int i = 0;
			// Both #Version and #Fields must appear within the first five lines, in either order.
			while( ( i < 5 ) && ( ( line = sr.ReadLine() ) != null ) )
			{
				string lowline = line.ToLower();
				if( lowline.IndexOf( "#version" ) >= 0 )
					hasversion = true;
				if( lowline.IndexOf( "#fields" ) >= 0 )
					hasfields = true;
				if( hasversion )
					if( hasfields )
						return true;
				++i;
			}
			return false;
		}
	}
}
