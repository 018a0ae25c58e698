/*
 * Orders UniqueItemValue objects by m_Items count, largest first, for sorts that take a
 * non-generic IComparer.
 */
#region Using Directives

using System;
using System.Collections;

#endregion

namespace AssociativeLogview
{
    public class HitComparer : IComparer
    {
        int IComparer.Compare(object x, object y)
        {
            UniqueItemValue xx = (UniqueItemValue)x;
            UniqueItemValue yy = (UniqueItemValue)y;

            // Both m_Items tables must be assigned before sorting, since the constructor leaves
            // them null.
            if (xx.m_Items.Count < yy.m_Items.Count)
                return 1;
            if (xx.m_Items.Count > yy.m_Items.Count)
                return -1;

            return 0;
        }
    }
}
