/*
 * Pairs a bucket label with a Hashtable of the items in that bucket; the table starts null until a
 * caller assigns it.
 */
#region Using Directives

using System.Collections;

#endregion

namespace AssociativeLogview
{
    public class UniqueItemValue
    {
        #region Define Instance Variables

        public string m_Name;
        public Hashtable m_Items;

        #endregion

        #region Constructor Area with Instance Init

        public UniqueItemValue(string Name)
        {
            m_Name = Name;
            m_Items = null;
        }

        #endregion
    }
}
