/*
 * Pairs an X and an optional Y criterion under one subject type. Only the subject and the
 * criterion names are stored in XML, so after loading, CriteriasFromString must be called to
 * rebuild the Criteria objects from those names.
 */
using System;
using System.Xml.Serialization; 

namespace AssociativeLogview
{
	[Serializable]
	public class Association
	{
		public SubjectType m_Subject;
		[XmlIgnore]
		private Criteria m_CriteriaX;
		[XmlIgnore]
		public Criteria CriteriaX
		{
			get{ return m_CriteriaX; }
			set
			{
				// The setter keeps the stored name in step with the object, so the name that gets
				// saved always matches the current criterion.
				m_CriteriaX = value;
				if( m_CriteriaX == null )
					m_TextCriteriaX = "";
				else
					m_TextCriteriaX = m_CriteriaX.ToString();
			}
		}
		[XmlIgnore]
		private Criteria m_CriteriaY;
		[XmlIgnore]
		public Criteria CriteriaY
		{
			get{ return m_CriteriaY; }
			set
			{
				m_CriteriaY = value;
				if( m_CriteriaY == null )
					m_TextCriteriaY = "";
				else
					m_TextCriteriaY = m_CriteriaY.ToString();
			}
		}

		public string m_TextCriteriaX = "";
		public string m_TextCriteriaY = "";

		public Association()
		{
			m_CriteriaX = null;
			m_CriteriaY = null;
			m_Subject = SubjectType.Session;
		}

		public Association( Criteria CriteriaX, Criteria CriteriaY )
		{
			// The subject comes from the X criterion, so CriteriaX must not be null here.
			m_Subject = CriteriaX.Subject;
			m_CriteriaX = CriteriaX;
			m_CriteriaY = CriteriaY;
			m_TextCriteriaX = CriteriaX.ToString();
			m_TextCriteriaY = CriteriaY==null ? "" : CriteriaY.ToString();
		}

		public void CriteriasFromString()
		{
			m_CriteriaX = Criteria.GetByName( m_TextCriteriaX, m_Subject );
			// An empty Y name restores a null Y criterion, the same case the setter writes as "".
			m_CriteriaY = ( m_TextCriteriaY.Length == 0) ? null : Criteria.GetByName( m_TextCriteriaY, m_Subject );
		}	
	}
}
