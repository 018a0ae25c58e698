/*
 * Draws one session's page walk: each distinct page becomes a blue dot with a labelled box on a
 * circle, and each move from one page to the next becomes a red arrow labelled with the step
 * numbers at which that move happened. The constructor reduces the visited pages to their
 * first-visit order. On Load and on every Resize the positions are recomputed from the client size
 * and then the connections are rebuilt from them, and Paint only draws the stored PageLocation and
 * ConnectionInfo objects. Mouse moves show the name of the page under the cursor as a tool tip.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;

namespace AssociativeLogview
{
	/// <summary>
	/// Dialog that shows the sequence of visited pages
	/// </summary>
	public partial class DlgPageWalk : System.Windows.Forms.Form
	{
		/// <summary>
		/// Margins between the client area and the circle, leaving room for the page boxes; the box
		/// width is derived from the side margin.
		/// </summary>
		private const int m_LeftRightBorder = 90;
		private const int m_UpperLowerBorder = 90;

		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.ToolTip toolTip1;
		/// <summary> Required designer variable. </summary>
		private System.ComponentModel.IContainer components;

		internal System.Drawing.Rectangle CircleRect 
		{
			get
			{
				return m_CircleRect;
			}
		}
		private System.Drawing.Rectangle m_CircleRect = System.Drawing.Rectangle.Empty;
		/// <summary>
		/// Degrees between neighbouring pages on the circle, set as 360 divided by the number of
		/// distinct pages.
		/// </summary>
		private float m_CircleArc = 0.0f;

		public ArrayList m_PageLocations = new ArrayList();
		public ArrayList m_PageConnections = new ArrayList() ;
		public ArrayList m_PageList = null;
		/// <summary>
		/// Distinct page names in order of first visit; its index order is the index order of
		/// m_PageLocations.
		/// </summary>
		private ArrayList m_UniquePageList = new ArrayList();

		public DlgPageWalk(ArrayList Pages)
		{
			m_PageList = Pages;

			// Required for Windows Form Designer support
			InitializeComponent();

			// Keeps only the first occurrence of each page, so a walk A, B, A, C gives A, B, C.
			if (m_PageList != null)
			{
				foreach (Access A in m_PageList)
				{
					if (!m_UniquePageList.Contains(A.m_Page))
					{
						m_UniquePageList.Add(A.m_Page);
					}
				}
			}
		}					

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.buttonClose = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.buttonClose.BackColor = System.Drawing.SystemColors.Control;
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Location = new System.Drawing.Point(504, 504);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(48, 24);
			this.buttonClose.TabIndex = 0;
			this.buttonClose.Text = "Close";
			// 
			// DlgPageWalk
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Ivory;
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(552, 526);
			this.Controls.Add(this.buttonClose);
			this.MinimumSize = new System.Drawing.Size(200, 200);
			this.Name = "DlgPageWalk";
			this.Text = "Page Walk";
			this.Resize += new System.EventHandler(this.DlgPageWalk_Resize);
			this.Load += new System.EventHandler(this.DlgPageWalk_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.DlgPageWalk_Paint);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DlgPageWalk_MouseMove);
			this.ResumeLayout(false);

		}
		#endregion				

		/// <summary>
		/// Returns the page of the first location, in list order, whose box or dot contains the
		/// point; otherwise an empty string.
		/// </summary>
		internal string HitTest(Point pt)
		{
			foreach (PageLocation L in m_PageLocations)
			{
				if (L.TextBox.Contains(pt))
				{
					return L.Page;
				}
				// The square around the dot, m_DiameterLocPoint wide and centred on the point on
				// the circle.
				Rectangle r = new Rectangle(L.PointOnCircle.X-PageLocation.m_DiameterLocPoint/2,L.PointOnCircle.Y-PageLocation.m_DiameterLocPoint/2,PageLocation.m_DiameterLocPoint,PageLocation.m_DiameterLocPoint);
				if (r.Contains(pt))
				{
					return L.Page;
				}
			}
			return "";
		}

		private void DlgPageWalk_Load(object sender, System.EventArgs e)
		{
			MakePageLocations();
			MakeConnections();
		}

		/// <summary>
		/// The circle rectangle follows ClientSize, so locations and the connections that copy them
		/// must be rebuilt.
		/// </summary>
		private void DlgPageWalk_Resize(object sender, System.EventArgs e)
		{
			MakePageLocations();
			MakeConnections();
		}

		/// <summary>
		/// Connections are drawn after the locations so the arrows lie over the boxes and dots.
		/// </summary>
		private void DlgPageWalk_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			DrawPageLocations(e.Graphics);
			DrawConnections(e.Graphics);
		}

		/// <summary>
		/// Needs m_PageLocations built first, because it looks up locations by the index of each
		/// page in m_UniquePageList.
		/// </summary>
		private void MakeConnections()
		{
			Hashtable ConnectionInformation = new Hashtable();

			m_PageConnections.Clear();
			// Each pair of consecutive accesses is one move, numbered by the index of its later
			// access; a walk of n accesses gives n-1 moves.
			for (int i = 1; i<m_PageList.Count; i++)
			{
				int S = m_UniquePageList.IndexOf(((Access)m_PageList[i-1]).m_Page);
				int E = m_UniquePageList.IndexOf(((Access)m_PageList[i  ]).m_Page);
				// Moves between the same two pages in the same direction share one key, so A, B,
				// A, B gives A#B with stations 1 and 3 and B#A with station 2.
				string ConnectionKey = ((Access)m_PageList[i-1]).m_Page + "#" + ((Access)m_PageList[i  ]).m_Page;
				
				PageLocation LS = (PageLocation)m_PageLocations[S];
				PageLocation LE = (PageLocation)m_PageLocations[E];

				if (ConnectionInformation.ContainsKey(ConnectionKey))
				{
					((ConnectionInfo)ConnectionInformation[ConnectionKey]).AddStation(i);
				}
				else
				{
					// A move to the page that follows in first-visit order is drawn along the
					// circle instead of as a chord.
					ConnectionInfo CI = new ConnectionInfo(LS,LE,E == S+1);
					ConnectionInformation[ConnectionKey] = CI;
					CI.AddStation(i);
					m_PageConnections.Add(CI);
				}
			}
		}

		private void DrawPageLocations(Graphics g)
		{
			foreach (PageLocation L in m_PageLocations)
			{
				L.Draw(g,m_CircleRect);
			}
		}

		private void DrawConnections(Graphics g)
		{
			foreach (ConnectionInfo C in m_PageConnections)
			{
				C.Draw(g,m_CircleRect,m_CircleArc);
			}
		}

		private void DlgPageWalk_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			toolTip1.SetToolTip(this,HitTest(new Point(e.X,e.Y)));
		}
	}

	/// <summary>
	/// Helper that contains the connection informations.
	/// </summary>
	internal class ConnectionInfo
	{
		/// <summary>
		/// One arrow between two locations, with every step number at which the walk made that
		/// move.
		/// </summary>
		PageLocation m_LocStart = null;
		PageLocation m_LocEnd   = null;
		bool m_IsArc = false;
		ArrayList m_Stations = new ArrayList();

		internal ConnectionInfo(PageLocation LocStart,PageLocation LocEnd,bool IsArc)
		{
			m_LocStart = LocStart;
			m_LocEnd   = LocEnd;
			m_IsArc    = IsArc;
		}

		internal void AddStation(int Station)
		{
			m_Stations.Add(Station);
		}


		/// <summary>
		/// Builds the label from the stations, for example "1,3", then draws one of three shapes: a
		/// small loop for a move to the same page, an arc along the circle, or a shortened straight
		/// line.
		/// </summary>
		internal void Draw(Graphics g,Rectangle CircleRect,float CircleArc)
		{
			Point pt = Point.Empty;
			string s ="";
			// The stock red pen is shared and cannot be changed, so a clone takes the arrow cap.
			Pen RedPen = (Pen)Pens.Red.Clone();
			System.Drawing.Drawing2D.AdjustableArrowCap ArrowCap = new System.Drawing.Drawing2D.AdjustableArrowCap(4,4);
			RedPen.CustomEndCap = ArrowCap;
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;
			sf.LineAlignment = StringAlignment.Center;
			int i;

			for (i = 0; i< m_Stations.Count; i++)
			{
				s += m_Stations[i].ToString();
				if (i < m_Stations.Count-1)
				{
					s += ',';
				}
			}

			if (m_LocStart.Page == m_LocEnd.Page)
			{
				Point CircleMiddle = 
					new Point((int)((CircleRect.Width/2)*
					Math.Cos(m_LocStart.ArcOnCircle*Math.PI/180))+
					CircleRect.Left+CircleRect.Width/2,
					-(int)((CircleRect.Height/2)*
					Math.Sin(m_LocStart.ArcOnCircle*Math.PI/180))+
					CircleRect.Top+CircleRect.Height/2);

				// A 12 by 12 rectangle just right of the point; drawing from 180 degrees over 320
				// leaves a gap so the loop reads as open.
				Rectangle Arc = new Rectangle(CircleMiddle.X+2,CircleMiddle.Y-6,12,12);
				g.DrawArc(RedPen,Arc,180,320);
				pt = new Point(CircleMiddle.X + 14,CircleMiddle.Y);
			}
			else if (m_IsArc)
			{
				// DrawArc counts degrees clockwise from 3 o'clock, so 360 minus the stored
				// counterclockwise angle converts it; the 1.5 degree trims keep the arrow off both
				// dots. With four pages, page 0 at 90 starts at 271.5 and sweeps 87 to 358.5, just
				// short of page 1 at 3 o'clock.
				g.DrawArc(RedPen,CircleRect,
					360-(float)m_LocStart.ArcOnCircle+1.5f,
					CircleArc-3.0f);
				// The label sits half a step clockwise from the start page, at the middle of the
				// arc.
				double ArcMiddle = 
					(m_LocStart.ArcOnCircle-
					CircleArc/2)*
					Math.PI/180;
				pt = new Point((int)((CircleRect.Width/2)*
					Math.Cos(ArcMiddle))+
					CircleRect.Left+CircleRect.Width/2,
					-(int)((CircleRect.Height/2)*
					Math.Sin(ArcMiddle))+
					CircleRect.Top+CircleRect.Height/2);
			}
			else
			{
				Point S = m_LocStart.PointOnCircle;
				Point E = m_LocEnd.PointOnCircle;

				// The label goes three fifths of the way along, so the labels of A to B and B to
				// A, which share one line, do not overlap.
				pt = new Point(S.X+(E.X-S.X)*3/5,S.Y+(E.Y-S.Y)*3/5);

				// S and E are copies of the stored points; each end is pulled in about 5 pixels,
				// the dot's radius, so the line starts and ends at the dot edges.
				if (S.X == E.X)
				{
					if (S.Y > E.Y)
					{
						S.Y -= 5; E.Y += 5;
					}
					else
					{
						S.Y += 5; E.Y -= 5;
					}
				}
				else if (S.Y == E.Y)
				{
					if (S.X > E.X)
					{
						S.X -= 5; E.X += 5;
					}
					else
					{
						S.X += 5; E.X -= 5;
					}
				}
				else
				{
					// Splits the 5 pixels by slope: for dx 100 and dy 50 the slope is 0.5, giving
					// degX 3 and degY 1 after truncation.
					double deg = (double)Math.Abs(S.Y-E.Y)/Math.Abs(S.X-E.X);
					int degX = (int) (5.0/(1+deg));
					int degY = (int) (5.0/(1+1/deg));

					if (S.X > E.X)
					{
						S.X -= degX; E.X += degX;
					}
					else
					{
						S.X += degX; E.X -= degX;
					}
					if (S.Y > E.Y)
					{
						S.Y -= degY; E.Y += degY;
					}
					else
					{
						S.Y += degY; E.Y -= degY;
					}
				}

				g.DrawLine(RedPen,S,E);
			}

			// A 100 by 100 rectangle centred on the label point, with centred alignment, places
			// the text centred on that point.
			Rectangle SR = new Rectangle(pt.X-50,pt.Y-50,100,100);
			Font LabelFont = new Font("Arial",8);
			g.DrawString(s,LabelFont,Brushes.Black,SR,sf);
			LabelFont.Dispose();
			sf.Dispose();
			ArrowCap.Dispose();
			RedPen.Dispose();
		}
	}

	/// <summary>
	/// Helper that contains the location informations.
	/// </summary>
	internal class PageLocation
	{
		/// <summary>
		/// Size in pixels of the dot, used both for drawing and for HitTest.
		/// </summary>
		internal const int m_DiameterLocPoint = 10;
		private string m_Page;
		private Rectangle m_TextBox;
		private Point m_ConnectionPointTextBox;
		private double m_ArcOnCircle;
		private Point m_PointOnCircle;

		internal PageLocation(string Page, Point PointOnCircle, double ArcOnCircle, Rectangle TextBox, Point ConnectionPointTextBox)
		{
			m_Page = Page;
			m_PointOnCircle = PointOnCircle;
			m_ArcOnCircle = ArcOnCircle;
			m_TextBox = TextBox;
			m_ConnectionPointTextBox = ConnectionPointTextBox;
		}

		internal string Page
		{
			get
			{
				return m_Page;
			}
		}
		internal Rectangle TextBox
		{
			get
			{
				return m_TextBox;
			}
		}
		internal double ArcOnCircle
		{
			get
			{
				return m_ArcOnCircle;
			}
		}
		internal Point PointOnCircle
		{
			get
			{
				return m_PointOnCircle;
			}
		}
		/// <summary>
		/// Draws the outlined box with the page name cut off by an ellipsis when too long, the
		/// filled dot, and a black line from the box corner nearest the dot to the dot.
		/// </summary>
		internal void Draw(Graphics g,Rectangle CircleRect)
		{
			StringFormat sf = (StringFormat)StringFormat.GenericDefault.Clone();
			sf.Trimming = StringTrimming.EllipsisCharacter;
			g.DrawRectangle(Pens.Blue,m_TextBox);
			Font PageFont = new Font("Arial",8);
			g.DrawString(
				m_Page,
				PageFont,
				Brushes.Black,
				m_TextBox,
				sf);
			Rectangle ellUp = new Rectangle(
				PointOnCircle.X-m_DiameterLocPoint/2,
				PointOnCircle.Y-m_DiameterLocPoint/2,
				m_DiameterLocPoint,m_DiameterLocPoint);
			g.FillEllipse(Brushes.Blue,ellUp);
			g.DrawLine(Pens.Black,m_ConnectionPointTextBox,PointOnCircle);
			PageFont.Dispose();
			sf.Dispose();
		}
	}
}
