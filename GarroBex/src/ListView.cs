/*
 * Fills a details list from parallel arrays of column headers and values, one row per header with
 * the header text and its value, and can write the same rows as a tab-separated text file. Init
 * stores the arrays so that Export and ExportTo can later write what is shown.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace GarroBex
{
	/// <summary>
	/// Shows the bar graph's data as a list: one row per column header with its count and share.
	/// </summary>
	public class ListView : System.Windows.Forms.ListView
	{
		private ScrollMap.AMRowColHeader[] m_ColHeaders = null;
		private ChartView.CVValue[] m_Values = null;
		private string m_TextXAxis;
		private string m_UnitTypeSingular;

		public ListView()
		{
			View = System.Windows.Forms.View.Details;
			FullRowSelect = true;
		}

		/// <summary>
		/// values must have at least as many entries as colheaders, because row i reads values[i];
		/// the second column heading is UnitTypeSingular with an "s" appended.
		/// </summary>
		public void Init(ScrollMap.AMRowColHeader[] colheaders, ChartView.CVValue[] values, string UnitTypeSingular, string TextXAxis)
		{
			m_ColHeaders = colheaders;
			m_Values = values;
			m_UnitTypeSingular = UnitTypeSingular;
			m_TextXAxis = TextXAxis;

			BeginUpdate();
			Columns.Clear();
			Items.Clear();
			Columns.Add(TextXAxis, 300, HorizontalAlignment.Left);
			Columns.Add(UnitTypeSingular + "s", 200, HorizontalAlignment.Right);
			for (int i = 0; i < colheaders.Length; i++)
			{
				ListViewItem item = new ListViewItem(colheaders[i].Text);
				item.SubItems.Add(values[i].ToString());
				Items.Add(item);
			}
			EndUpdate();
		}

		/// <summary>
		/// Saves the rows as a text file chosen by the user.
		/// </summary>
		public void Export()
		{
			// Before Init, or with no headers, there are no rows to write, so only a message is
			// shown.
			if (m_ColHeaders == null || m_ColHeaders.Length == 0)
			{
				MessageBox.Show("You must analyze the data and so produce an output, before you can export the list.");
				return;
			}
			SaveFileDialog sfd = new SaveFileDialog();
			sfd.Title = "Save List as Text File";
			sfd.DefaultExt = "txt";
			sfd.Filter = "Text Files (*.txt)|*.txt";
			if (sfd.ShowDialog() == DialogResult.OK)
				ExportTo(sfd.FileName);
		}

		/// <summary>
		/// Writes a header line and then one line per row, each with the text and the value
		/// separated by a tab, matching the two list columns.
		/// </summary>
		internal void ExportTo(string file)
		{
			StreamWriter sw = new StreamWriter(file);
			sw.WriteLine(m_TextXAxis + "\t" + m_UnitTypeSingular + "s");
			for (int i = 0; i < m_ColHeaders.Length; i++)
				sw.WriteLine(m_ColHeaders[i].Text + "\t" + m_Values[i].ToString());
			sw.Close();
		}
	}
}
