using System;
using System.Drawing;

namespace AssociativeLogview
{
	/// <summary>
	/// Places the pages of the walk on a circle.
	/// </summary>
	public partial class DlgPageWalk
	{
		private const int m_TextBoxWidth = m_LeftRightBorder - 10;
		private const int m_TextBoxHeight = 14;

		/// <summary>
		/// One PageLocation per unique page, in the same order, one m_CircleArc apart clockwise
		/// from 12 o'clock; angles count counterclockwise from 3 o'clock as ConnectionInfo.Draw
		/// reads them.
		/// </summary>
		private void MakePageLocations()
		{
			m_PageLocations.Clear();
			m_CircleRect = new Rectangle(m_LeftRightBorder, m_UpperLowerBorder,
				ClientSize.Width - 2 * m_LeftRightBorder, ClientSize.Height - 2 * m_UpperLowerBorder);
			m_CircleArc = 360.0f / m_UniquePageList.Count;
			for (int i = 0; i < m_UniquePageList.Count; i++)
			{
				double Arc = 90.0 - i * m_CircleArc;
				double Cos = Math.Cos(Arc * Math.PI / 180);
				double Sin = Math.Sin(Arc * Math.PI / 180);
				Point pt = new Point((int)((m_CircleRect.Width/2) * Cos) + m_CircleRect.Left + m_CircleRect.Width/2,
					-(int)((m_CircleRect.Height/2) * Sin) + m_CircleRect.Top + m_CircleRect.Height/2);
				// The text box sits beside the point on the side away from the circle's middle.
				bool Right = Cos >= 0;
				bool Upper = Sin >= 0;
				Rectangle TextBox = new Rectangle(Right ? pt.X + 5 : pt.X - 5 - m_TextBoxWidth,
					Upper ? pt.Y - 5 - m_TextBoxHeight : pt.Y + 5, m_TextBoxWidth, m_TextBoxHeight);
				Point Connection = new Point(Right ? TextBox.Left : TextBox.Right, Upper ? TextBox.Bottom : TextBox.Top);
				m_PageLocations.Add(new PageLocation((string)m_UniquePageList[i], pt, Arc, TextBox, Connection));
			}
			Invalidate();
		}
	}
}
