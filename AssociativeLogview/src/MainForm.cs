/*
 * Hosts the application's main window: at startup it reads the saved application settings and the
 * configuration tables, then lets the user import, load, save or clear log data and keep a list of
 * favourite associations built from one or two criteria. Analyse turns the active association into
 * counts of hits or sessions for each value of the first criterion, and for each pair of first and
 * second values when a second criterion exists. It feeds those counts to the matrix, bar-chart and
 * list views. Only the view referenced by m_ActView is visible in the right-hand area. The data
 * buttons and Analyse pause the background IpResolver and resume it in a finally block.
 * m_AppSettings stays null when the license check fails, and the load and closing handlers skip
 * their work on that null.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;

namespace AssociativeLogview
{
    /// <summary>
    /// Summary description for MainForm.
    /// </summary>
    public class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set to the instance by the constructor before anything else, so other classes can reach
        /// the form's data and settings while it is being built.
        /// </summary>
        internal static MainForm TheMainForm = null;
        
        /// <summary>
        /// Matrix view; it is only filled by Analyse when the active association has a second
        /// criterion.
        /// </summary>
        internal GarroBex.AssoziativeMap AssocMap;
		private System.Windows.Forms.OpenFileDialog openFileDialogLogfiles;
        private System.ComponentModel.IContainer components;
		/// <summary>
		/// Bar-chart view, filled on every analysis with one bar per value of the first criterion.
		/// </summary>
		internal GarroBex.ChartView chartView1;
		/// <summary>
		/// List view, filled with the same columns and bar values as chartView1.
		/// </summary>
		internal GarroBex.ListView listView1;
		internal Configuration configuration1;
		private System.Windows.Forms.OpenFileDialog openFileDialogData;
		private System.Windows.Forms.SaveFileDialog saveFileDialogData;
		private System.Windows.Forms.ImageList imageListButtonFaces;
		private System.Windows.Forms.ImageList imageListTabControl;
		private System.Windows.Forms.TextBox textBoxStatus;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Button buttonViewBarGraph;
		private System.Windows.Forms.Button buttonViewMatrix;
		private System.Windows.Forms.Button buttonViewOverview;
		private System.Windows.Forms.Button buttonViewList;
		private System.Windows.Forms.Label label47;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ImageList imageListAssociations;
		private System.Windows.Forms.TabPage tabPageDataAnalysis;
		internal System.Windows.Forms.CheckBox checkBoxOnlyMainPages;
		private System.Windows.Forms.CheckBox checkBoxKeepData;
		private System.Windows.Forms.Button buttonAssocAnalyse;
		private System.Windows.Forms.ListView listViewAssociations;
		private System.Windows.Forms.ColumnHeader columnHeadersubject;
		private System.Windows.Forms.ColumnHeader columnHeaderX;
		private System.Windows.Forms.ColumnHeader columnHeaderY;
		private System.Windows.Forms.Button buttonDeleteAssociation;
		private System.Windows.Forms.Button buttonEditAssociation;
		private System.Windows.Forms.Button buttonAddAssociation;
		private System.Windows.Forms.Label label54;
		private System.Windows.Forms.Label label53;
		private System.Windows.Forms.Button buttonDataMore;
		private System.Windows.Forms.Label labelLastDay;
		private System.Windows.Forms.Label label52;
		private System.Windows.Forms.Label labelFirstDay;
		private System.Windows.Forms.Label label50;
		private System.Windows.Forms.Label label48;
		private System.Windows.Forms.Label label49;
		private System.Windows.Forms.Button buttonDataSave;
		private System.Windows.Forms.Button buttonDataLoad;
		private System.Windows.Forms.Button buttonDataDeleteAllData;
		private System.Windows.Forms.Button buttonDataImportLogfile;
		private System.Windows.Forms.TabPage tabPagesettings;
		private System.Windows.Forms.TextBox textBoxDomain;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Button buttonApplySettings;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox textBoxColumnHeaderHeight;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox textBoxRowHeaderWidth;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox textBoxColumnWidth;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox textBoxRowHeight;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.TabPage tabPageInfo;
		private System.Windows.Forms.Label labelCompanyName;
		private System.Windows.Forms.Label labelUserName;
		private System.Windows.Forms.Label labelVersion;
		private System.Windows.Forms.Label label44;
		private System.Windows.Forms.Label label43;
		private System.Windows.Forms.Label label42;
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button buttonHelp;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.LinkLabel linkLabelWeb;
		private System.Windows.Forms.TabControl Selector;
		private System.Windows.Forms.Button buttonOnceAssociation;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox checkBoxReverseDNSLookup;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.LinkLabel linkLabelHelp;
		/// <summary>
		/// Summary view; the constructor makes it the initial m_ActView, and it is refreshed
		/// through UpdateData after each data change.
		/// </summary>
		internal CtlOverview ctlOverview1;
        
        /// <summary>
        /// Maps a referrer token to its search-engine row; rebuilt from configuration1 by
        /// ConfigApply.
        /// </summary>
        internal Hashtable m_CfgReferrerTokenToSearchEngine = new Hashtable();
        /// <summary>
        /// Maps a file extension to its file-type row; rebuilt by ConfigApply.
        /// </summary>
        internal Hashtable m_CfgExtensionToFileType = new Hashtable();
        /// <summary>
        /// Operating-system search-string rows copied out of configuration1 by ConfigApply.
        /// </summary>
        internal ArrayList m_CfgOSSearchStrings = new ArrayList();
        /// <summary>
        /// Robot search-string rows copied out of configuration1 by ConfigApply.
        /// </summary>
        internal ArrayList m_CfgRobotSearchStrings = new ArrayList();
        
		/// <summary>
		/// Association that Analyse works on and that the double-click handlers read; null until
		/// the user analyses, adds or edits one with auto-analyse on, or runs a one-time analysis.
		/// </summary>
		Association m_ActAssoc = null;	// Aktiver Assoziator

		// Hier fangen die ganzen Member für die Lizenzcodierung an

		public string m_UserName = "";
        public string m_CompanyName = "";

		/// <summary>
		/// All imported log data; Analyse and the overview read it, and the data buttons replace or
		/// clear it.
		/// </summary>
		internal Data m_Data = new Data();
		/// <summary>
		/// Stays null if the constructor returns after a failed license check; MainForm_Load and
		/// MainForm_Closing test for null to detect that case.
		/// </summary>
		internal AppSettings m_AppSettings = null;

		/// <summary>
		/// The constructor runs the license check first, then loads the settings, loads and applies
		/// the configuration, copies the sizes into both views and the settings page, and fills the
		/// favourites list. The background resolver is started last.
		/// </summary>
		public MainForm() 
        {
			// The Main Interface
			TheMainForm = this;
			
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Must be set before any view button or Analyse runs, since they all read
			// m_ActView.Visible.
			m_ActView = ctlOverview1;

			// Alles, was nun kommt, sind Vorbereitungen für die Lizenzcodierung

			LicenseManager mng = new LicenseManager();
			
			// On failure the form ends without reading settings, which leaves m_AppSettings null;
			// MainForm_Load then closes again and MainForm_Closing skips saving.
			if ( mng.CheckLicense() == false )
			{
				Application.Exit();		// Programm beenden
				Close();				// und auch diese Form Instanz
				
				return;
			}
			
			// Registered licenses show m_UserName and m_CompanyName; otherwise a demo notice is
			// shown and the company line is blank.
			if ( mng.m_Registered == true )
			{
				labelUserName.Text = m_UserName;
				labelCompanyName.Text = m_CompanyName;
			}
			else
			{
				labelUserName.Text = "This is a demo license";
				labelCompanyName.Text = "";
			}

			// Hier hört der Code für die Lizenz auf.
			
			labelVersion.Text = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
			
			// When no settings file exists, a fresh AppSettings with its standard attributes is
			// used instead, so every later step can rely on m_AppSettings being non-null.
			if ( File.Exists(AppSettings.Filepath) )
			{
				XmlSerializer	s = new XmlSerializer(typeof(AppSettings));	
				FileStream		fs = new FileStream(AppSettings.Filepath, System.IO.FileMode.Open);

				StreamReader	reader = new StreamReader(fs);
				
				try
				{
					// The stream is closed in the finally block even if deserialization throws;
					// the exception itself still leaves the constructor.
					m_AppSettings = (AppSettings)s.Deserialize(reader);
				}
				finally
				{
					fs.Close();
				}
				
				// Each deserialized association calls CriteriasFromString before the list below
				// shows its criteria with ToString.
				foreach( Association assoc in m_AppSettings.Associations )
				{
					assoc.CriteriasFromString();
				}
			}
			else
			{
				m_AppSettings = new AppSettings();
				
				m_AppSettings.CreateStandardAttributes();	// Dafür sorgen, dass Standardattribute drin sind
			}
			
			// If this assignment changes the box, it raises checkBoxKeepData_CheckedChanged, which
			// writes back into m_AppSettings, so the settings must already be assigned here.
			checkBoxKeepData.Checked = m_AppSettings.KeepData;
			
			// ConfigLoad must run before ConfigApply, because ConfigApply builds its lookup tables
			// from the rows that ConfigLoad reads into configuration1.
			ConfigLoad();
			ConfigApply();

			// Hier müssen wir die gespeicherten Werte setzen

			AssocMap.ColWidth = m_AppSettings.ColWidth;
			AssocMap.RowHeight = m_AppSettings.RowHeight;
			AssocMap.WidthRowHeaders = m_AppSettings.WidthRowHeaders;
			AssocMap.HeightColHeaders = m_AppSettings.HeightColHeaders;

			chartView1.ColWidth = m_AppSettings.ColWidth;
			chartView1.RowHeight = m_AppSettings.RowHeight;
			chartView1.WidthRowHeaders = m_AppSettings.WidthRowHeaders;
			chartView1.HeightColHeaders = m_AppSettings.HeightColHeaders;
			
			// Jetzt die Einstellungsdialoge vorbelegen
			textBoxDomain.Text = m_AppSettings.Domain;

			// These assignments only fill the text boxes; their Validating handlers run when the
			// user leaves a box, not here.
			textBoxColumnWidth.Text = m_AppSettings.ColWidth.ToString();
			textBoxRowHeight.Text = m_AppSettings.RowHeight.ToString();
			textBoxColumnHeaderHeight.Text = m_AppSettings.HeightColHeaders.ToString();
			textBoxRowHeaderWidth.Text = m_AppSettings.WidthRowHeaders.ToString();
			
			checkBoxReverseDNSLookup.Checked = m_AppSettings.ReverseDNSLookup;
			
			// Datenanalysedialoge initial laden
			foreach( Association assoc in m_AppSettings.Associations )
			{
				// Image 0 marks a Hit association and image 1 every other subject. A missing
				// criterion is shown as "-". The Tag keeps the same Association object that sits
				// in m_AppSettings.Associations, so edits through the list change the stored
				// settings directly.
				ListViewItem item = new ListViewItem("",(assoc.m_Subject == SubjectType.Hit)?0:1);
				
				item.SubItems.Add((assoc.CriteriaX==null)?"-":assoc.CriteriaX.ToString());
				item.SubItems.Add((assoc.CriteriaY==null)?"-":assoc.CriteriaY.ToString());
				
				item.Tag = assoc;
				listViewAssociations.Items.Add(item);
			}
			
			IpResolver.Start();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
			this.AssocMap = new GarroBex.AssoziativeMap();
			this.imageListAssociations = new System.Windows.Forms.ImageList(this.components);
			this.imageListButtonFaces = new System.Windows.Forms.ImageList(this.components);
			this.imageListTabControl = new System.Windows.Forms.ImageList(this.components);
			this.openFileDialogLogfiles = new System.Windows.Forms.OpenFileDialog();
			this.chartView1 = new GarroBex.ChartView();
			this.listView1 = new GarroBex.ListView();
			this.configuration1 = new AssociativeLogview.Configuration();
			this.openFileDialogData = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialogData = new System.Windows.Forms.SaveFileDialog();
			this.textBoxStatus = new System.Windows.Forms.TextBox();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.checkBoxOnlyMainPages = new System.Windows.Forms.CheckBox();
			this.buttonDataSave = new System.Windows.Forms.Button();
			this.buttonDataLoad = new System.Windows.Forms.Button();
			this.buttonDataDeleteAllData = new System.Windows.Forms.Button();
			this.buttonDataImportLogfile = new System.Windows.Forms.Button();
			this.textBoxDomain = new System.Windows.Forms.TextBox();
			this.buttonApplySettings = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.buttonHelp = new System.Windows.Forms.Button();
			this.buttonViewBarGraph = new System.Windows.Forms.Button();
			this.buttonViewMatrix = new System.Windows.Forms.Button();
			this.buttonViewOverview = new System.Windows.Forms.Button();
			this.buttonViewList = new System.Windows.Forms.Button();
			this.buttonOnceAssociation = new System.Windows.Forms.Button();
			this.checkBoxKeepData = new System.Windows.Forms.CheckBox();
			this.buttonAssocAnalyse = new System.Windows.Forms.Button();
			this.buttonDeleteAssociation = new System.Windows.Forms.Button();
			this.buttonEditAssociation = new System.Windows.Forms.Button();
			this.buttonAddAssociation = new System.Windows.Forms.Button();
			this.buttonDataMore = new System.Windows.Forms.Button();
			this.labelLastDay = new System.Windows.Forms.Label();
			this.labelFirstDay = new System.Windows.Forms.Label();
			this.checkBoxReverseDNSLookup = new System.Windows.Forms.CheckBox();
			this.textBoxColumnHeaderHeight = new System.Windows.Forms.TextBox();
			this.textBoxRowHeaderWidth = new System.Windows.Forms.TextBox();
			this.textBoxColumnWidth = new System.Windows.Forms.TextBox();
			this.textBoxRowHeight = new System.Windows.Forms.TextBox();
			this.listViewAssociations = new System.Windows.Forms.ListView();
			this.columnHeadersubject = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderX = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderY = new System.Windows.Forms.ColumnHeader();
			this.label47 = new System.Windows.Forms.Label();
			this.ctlOverview1 = new AssociativeLogview.CtlOverview();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.tabPageDataAnalysis = new System.Windows.Forms.TabPage();
			this.linkLabelHelp = new System.Windows.Forms.LinkLabel();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label54 = new System.Windows.Forms.Label();
			this.label53 = new System.Windows.Forms.Label();
			this.label52 = new System.Windows.Forms.Label();
			this.label50 = new System.Windows.Forms.Label();
			this.label48 = new System.Windows.Forms.Label();
			this.label49 = new System.Windows.Forms.Label();
			this.tabPagesettings = new System.Windows.Forms.TabPage();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.tabPageInfo = new System.Windows.Forms.TabPage();
			this.labelCompanyName = new System.Windows.Forms.Label();
			this.labelUserName = new System.Windows.Forms.Label();
			this.labelVersion = new System.Windows.Forms.Label();
			this.label44 = new System.Windows.Forms.Label();
			this.label43 = new System.Windows.Forms.Label();
			this.label42 = new System.Windows.Forms.Label();
			this.label41 = new System.Windows.Forms.Label();
			this.label40 = new System.Windows.Forms.Label();
			this.label39 = new System.Windows.Forms.Label();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.label38 = new System.Windows.Forms.Label();
			this.label37 = new System.Windows.Forms.Label();
			this.label36 = new System.Windows.Forms.Label();
			this.label35 = new System.Windows.Forms.Label();
			this.label34 = new System.Windows.Forms.Label();
			this.label33 = new System.Windows.Forms.Label();
			this.label32 = new System.Windows.Forms.Label();
			this.label30 = new System.Windows.Forms.Label();
			this.label31 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.linkLabelWeb = new System.Windows.Forms.LinkLabel();
			this.Selector = new System.Windows.Forms.TabControl();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			((System.ComponentModel.ISupportInitialize)(this.configuration1)).BeginInit();
			this.tabPageDataAnalysis.SuspendLayout();
			this.tabPagesettings.SuspendLayout();
			this.tabPageInfo.SuspendLayout();
			this.Selector.SuspendLayout();
			this.SuspendLayout();
			// 
			// AssocMap
			// 
			this.AssocMap.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.AssocMap.BackColor = System.Drawing.Color.Ivory;
			this.AssocMap.Location = new System.Drawing.Point(264, 8);
			this.AssocMap.Name = "AssocMap";
			this.AssocMap.Size = new System.Drawing.Size(552, 560);
			this.AssocMap.TabIndex = 0;
			this.AssocMap.Visible = false;
			this.AssocMap.DoubleClick += new System.EventHandler(this.AssocMap_DoubleClick);
			this.AssocMap.MouseMove += new System.Windows.Forms.MouseEventHandler(this.AssocMap_MouseMove);
			// 
			// imageListAssociations
			// 
			this.imageListAssociations.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListAssociations.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListAssociations.ImageStream")));
			this.imageListAssociations.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// imageListButtonFaces
			// 
			this.imageListButtonFaces.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListButtonFaces.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListButtonFaces.ImageStream")));
			this.imageListButtonFaces.TransparentColor = System.Drawing.Color.White;
			// 
			// imageListTabControl
			// 
			this.imageListTabControl.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imageListTabControl.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListTabControl.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTabControl.ImageStream")));
			this.imageListTabControl.TransparentColor = System.Drawing.Color.White;
			// 
			// openFileDialogLogfiles
			// 
			this.openFileDialogLogfiles.DefaultExt = "log";
			this.openFileDialogLogfiles.Multiselect = true;
			this.openFileDialogLogfiles.Title = "Select Logfile";
			// 
			// chartView1
			// 
			this.chartView1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.chartView1.Location = new System.Drawing.Point(264, 8);
			this.chartView1.Name = "chartView1";
			this.chartView1.Size = new System.Drawing.Size(552, 560);
			this.chartView1.TabIndex = 4;
			this.chartView1.Visible = false;
			this.chartView1.DoubleClick += new System.EventHandler(this.chartView1_DoubleClick);
			this.chartView1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chartView1_MouseMove);
			// 
			// listView1
			// 
			this.listView1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.listView1.Location = new System.Drawing.Point(256, -8);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(568, 576);
			this.listView1.TabIndex = 5;
			this.listView1.Visible = false;
			// 
			// configuration1
			// 
			this.configuration1.DataSetName = "Configuration";
			this.configuration1.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// openFileDialogData
			// 
			this.openFileDialogData.DefaultExt = "ald";
			this.openFileDialogData.Filter = "Data Files (*.ald)|*.ald";
			// 
			// saveFileDialogData
			// 
			this.saveFileDialogData.DefaultExt = "ald";
			this.saveFileDialogData.Filter = "Data Files (*.ald)|*.ald";
			// 
			// textBoxStatus
			// 
			this.textBoxStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxStatus.BackColor = System.Drawing.Color.Ivory;
			this.textBoxStatus.Location = new System.Drawing.Point(416, 592);
			this.textBoxStatus.Multiline = true;
			this.textBoxStatus.Name = "textBoxStatus";
			this.textBoxStatus.ReadOnly = true;
			this.textBoxStatus.Size = new System.Drawing.Size(400, 32);
			this.textBoxStatus.TabIndex = 12;
			this.textBoxStatus.Text = "";
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Tag";
			this.columnHeader2.Width = 108;
			// 
			// checkBoxOnlyMainPages
			// 
			this.checkBoxOnlyMainPages.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxOnlyMainPages.Checked = true;
			this.checkBoxOnlyMainPages.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxOnlyMainPages.Location = new System.Drawing.Point(136, 520);
			this.checkBoxOnlyMainPages.Name = "checkBoxOnlyMainPages";
			this.checkBoxOnlyMainPages.Size = new System.Drawing.Size(104, 19);
			this.checkBoxOnlyMainPages.TabIndex = 47;
			this.checkBoxOnlyMainPages.Text = "Only Main Hits";
			this.toolTip1.SetToolTip(this.checkBoxOnlyMainPages, "Examine only hits  that are marked as Main Hits in your configuration");
			this.checkBoxOnlyMainPages.Click += new System.EventHandler(this.checkBoxOnlyMainPages_Click);
			// 
			// buttonDataSave
			// 
			this.buttonDataSave.BackColor = System.Drawing.Color.Transparent;
			this.buttonDataSave.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.buttonDataSave.ImageIndex = 0;
			this.buttonDataSave.Location = new System.Drawing.Point(128, 112);
			this.buttonDataSave.Name = "buttonDataSave";
			this.buttonDataSave.Size = new System.Drawing.Size(104, 24);
			this.buttonDataSave.TabIndex = 24;
			this.buttonDataSave.Text = "Save...";
			this.toolTip1.SetToolTip(this.buttonDataSave, "Store actual data to your database");
			this.buttonDataSave.Click += new System.EventHandler(this.buttonDataSave_Click);
			// 
			// buttonDataLoad
			// 
			this.buttonDataLoad.BackColor = System.Drawing.Color.Transparent;
			this.buttonDataLoad.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.buttonDataLoad.ImageIndex = 0;
			this.buttonDataLoad.Location = new System.Drawing.Point(128, 80);
			this.buttonDataLoad.Name = "buttonDataLoad";
			this.buttonDataLoad.Size = new System.Drawing.Size(104, 24);
			this.buttonDataLoad.TabIndex = 23;
			this.buttonDataLoad.Text = "Load...";
			this.toolTip1.SetToolTip(this.buttonDataLoad, "Load back your previously stored data from database");
			this.buttonDataLoad.Click += new System.EventHandler(this.buttonDataLoad_Click);
			// 
			// buttonDataDeleteAllData
			// 
			this.buttonDataDeleteAllData.BackColor = System.Drawing.Color.Transparent;
			this.buttonDataDeleteAllData.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.buttonDataDeleteAllData.ImageIndex = 0;
			this.buttonDataDeleteAllData.Location = new System.Drawing.Point(8, 112);
			this.buttonDataDeleteAllData.Name = "buttonDataDeleteAllData";
			this.buttonDataDeleteAllData.Size = new System.Drawing.Size(104, 24);
			this.buttonDataDeleteAllData.TabIndex = 22;
			this.buttonDataDeleteAllData.Text = "Delete All Data";
			this.toolTip1.SetToolTip(this.buttonDataDeleteAllData, "Delete all actual data");
			this.buttonDataDeleteAllData.Click += new System.EventHandler(this.buttonDataDeleteAllData_Click);
			// 
			// buttonDataImportLogfile
			// 
			this.buttonDataImportLogfile.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.buttonDataImportLogfile.ImageIndex = 0;
			this.buttonDataImportLogfile.Location = new System.Drawing.Point(8, 80);
			this.buttonDataImportLogfile.Name = "buttonDataImportLogfile";
			this.buttonDataImportLogfile.Size = new System.Drawing.Size(104, 24);
			this.buttonDataImportLogfile.TabIndex = 21;
			this.buttonDataImportLogfile.Text = "Import Logfile(s)...";
			this.toolTip1.SetToolTip(this.buttonDataImportLogfile, "Import a log file and add it to your data set");
			this.buttonDataImportLogfile.Click += new System.EventHandler(this.buttonDataImportLogfile_Click);
			// 
			// textBoxDomain
			// 
			this.textBoxDomain.Location = new System.Drawing.Point(8, 56);
			this.textBoxDomain.Name = "textBoxDomain";
			this.textBoxDomain.Size = new System.Drawing.Size(192, 20);
			this.textBoxDomain.TabIndex = 0;
			this.textBoxDomain.Text = "";
			this.toolTip1.SetToolTip(this.textBoxDomain, "Your domain name ( e.g. \"mydomain.com\" )");
			this.textBoxDomain.TextChanged += new System.EventHandler(this.textBoxDomain_TextChanged);
			// 
			// buttonApplySettings
			// 
			this.buttonApplySettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonApplySettings.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.buttonApplySettings.ImageIndex = 0;
			this.buttonApplySettings.ImageList = imageListButtonFaces;
			this.buttonApplySettings.Location = new System.Drawing.Point(8, 264);
			this.buttonApplySettings.Name = "buttonApplySettings";
			this.buttonApplySettings.Size = new System.Drawing.Size(232, 40);
			this.buttonApplySettings.TabIndex = 12;
			this.buttonApplySettings.Text = "Apply";
			this.toolTip1.SetToolTip(this.buttonApplySettings, "Save and apply the settings above");
			this.buttonApplySettings.Click += new System.EventHandler(this.buttonApplySettings_Click);
			// 
			// button1
			// 
			this.button1.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.button1.ImageIndex = 0;
			this.button1.ImageList = imageListButtonFaces;
			this.button1.Location = new System.Drawing.Point(8, 344);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(232, 32);
			this.button1.TabIndex = 4;
			this.button1.Text = "Edit Configuration Tables...";
			this.toolTip1.SetToolTip(this.button1, "Edit tables for e.g. file types, search machine definitions, etc.");
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// buttonHelp
			// 
			this.buttonHelp.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.buttonHelp.ImageIndex = 0;
			this.buttonHelp.ImageList = imageListButtonFaces;
			this.buttonHelp.Location = new System.Drawing.Point(16, 248);
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Size = new System.Drawing.Size(224, 32);
			this.buttonHelp.TabIndex = 2;
			this.buttonHelp.Text = "Help";
			this.toolTip1.SetToolTip(this.buttonHelp, "Show help");
			this.buttonHelp.Visible = false;
			this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
			// 
			// buttonViewBarGraph
			// 
			this.buttonViewBarGraph.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonViewBarGraph.BackColor = System.Drawing.Color.White;
			this.buttonViewBarGraph.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonViewBarGraph.Image = ((System.Drawing.Image)(resources.GetObject("buttonViewBarGraph.Image")));
			this.buttonViewBarGraph.Location = new System.Drawing.Point(328, 600);
			this.buttonViewBarGraph.Name = "buttonViewBarGraph";
			this.buttonViewBarGraph.Size = new System.Drawing.Size(24, 24);
			this.buttonViewBarGraph.TabIndex = 16;
			this.toolTip1.SetToolTip(this.buttonViewBarGraph, "Show bar graph");
			this.buttonViewBarGraph.Click += new System.EventHandler(this.buttonViewBarGraph_Click);
			// 
			// buttonViewMatrix
			// 
			this.buttonViewMatrix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonViewMatrix.BackColor = System.Drawing.Color.White;
			this.buttonViewMatrix.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonViewMatrix.Image = ((System.Drawing.Image)(resources.GetObject("buttonViewMatrix.Image")));
			this.buttonViewMatrix.Location = new System.Drawing.Point(296, 600);
			this.buttonViewMatrix.Name = "buttonViewMatrix";
			this.buttonViewMatrix.Size = new System.Drawing.Size(24, 24);
			this.buttonViewMatrix.TabIndex = 17;
			this.toolTip1.SetToolTip(this.buttonViewMatrix, "Show associative map");
			this.buttonViewMatrix.Click += new System.EventHandler(this.buttonViewMatrix_Click);
			// 
			// buttonViewOverview
			// 
			this.buttonViewOverview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonViewOverview.BackColor = System.Drawing.Color.White;
			this.buttonViewOverview.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonViewOverview.Image = ((System.Drawing.Image)(resources.GetObject("buttonViewOverview.Image")));
			this.buttonViewOverview.Location = new System.Drawing.Point(264, 600);
			this.buttonViewOverview.Name = "buttonViewOverview";
			this.buttonViewOverview.Size = new System.Drawing.Size(24, 24);
			this.buttonViewOverview.TabIndex = 18;
			this.toolTip1.SetToolTip(this.buttonViewOverview, "Show summary");
			this.buttonViewOverview.Click += new System.EventHandler(this.buttonViewOverview_Click);
			// 
			// buttonViewList
			// 
			this.buttonViewList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonViewList.BackColor = System.Drawing.Color.White;
			this.buttonViewList.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonViewList.Image = ((System.Drawing.Image)(resources.GetObject("buttonViewList.Image")));
			this.buttonViewList.Location = new System.Drawing.Point(360, 600);
			this.buttonViewList.Name = "buttonViewList";
			this.buttonViewList.Size = new System.Drawing.Size(24, 24);
			this.buttonViewList.TabIndex = 19;
			this.toolTip1.SetToolTip(this.buttonViewList, "Show list");
			this.buttonViewList.Click += new System.EventHandler(this.buttonViewList_Click);
			// 
			// buttonOnceAssociation
			// 
			this.buttonOnceAssociation.Location = new System.Drawing.Point(8, 520);
			this.buttonOnceAssociation.Name = "buttonOnceAssociation";
			this.buttonOnceAssociation.Size = new System.Drawing.Size(120, 23);
			this.buttonOnceAssociation.TabIndex = 48;
			this.buttonOnceAssociation.Text = "One Time Analyse...";
			this.toolTip1.SetToolTip(this.buttonOnceAssociation, "Define an association and start the analysis without adding it to your favorites");
			this.buttonOnceAssociation.Click += new System.EventHandler(this.buttonOnceAssociation_Click);
			// 
			// checkBoxKeepData
			// 
			this.checkBoxKeepData.Location = new System.Drawing.Point(8, 144);
			this.checkBoxKeepData.Name = "checkBoxKeepData";
			this.checkBoxKeepData.TabIndex = 46;
			this.checkBoxKeepData.Text = "Keep data";
			this.toolTip1.SetToolTip(this.checkBoxKeepData, "Keep data in yur database and reload it on next start");
			this.checkBoxKeepData.CheckedChanged += new System.EventHandler(this.checkBoxKeepData_CheckedChanged);
			// 
			// buttonAssocAnalyse
			// 
			this.buttonAssocAnalyse.BackColor = System.Drawing.SystemColors.Control;
			this.buttonAssocAnalyse.Location = new System.Drawing.Point(176, 488);
			this.buttonAssocAnalyse.Name = "buttonAssocAnalyse";
			this.buttonAssocAnalyse.Size = new System.Drawing.Size(56, 23);
			this.buttonAssocAnalyse.TabIndex = 43;
			this.buttonAssocAnalyse.Text = "Analyse";
			this.toolTip1.SetToolTip(this.buttonAssocAnalyse, "Start analyse of selected association ( you can also doubleclick on an association )");
			this.buttonAssocAnalyse.Click += new System.EventHandler(this.buttonAssocAnalyse_Click);
			// 
			// buttonDeleteAssociation
			// 
			this.buttonDeleteAssociation.Location = new System.Drawing.Point(120, 488);
			this.buttonDeleteAssociation.Name = "buttonDeleteAssociation";
			this.buttonDeleteAssociation.Size = new System.Drawing.Size(48, 23);
			this.buttonDeleteAssociation.TabIndex = 38;
			this.buttonDeleteAssociation.Text = "Delete";
			this.toolTip1.SetToolTip(this.buttonDeleteAssociation, "Delete selected association");
			this.buttonDeleteAssociation.Click += new System.EventHandler(this.buttonDeleteAssociation_Click);
			// 
			// buttonEditAssociation
			// 
			this.buttonEditAssociation.Location = new System.Drawing.Point(64, 488);
			this.buttonEditAssociation.Name = "buttonEditAssociation";
			this.buttonEditAssociation.Size = new System.Drawing.Size(48, 23);
			this.buttonEditAssociation.TabIndex = 37;
			this.buttonEditAssociation.Text = "Edit...";
			this.toolTip1.SetToolTip(this.buttonEditAssociation, "Edit selected association");
			this.buttonEditAssociation.Click += new System.EventHandler(this.buttonEditAssociation_Click);
			// 
			// buttonAddAssociation
			// 
			this.buttonAddAssociation.Location = new System.Drawing.Point(8, 488);
			this.buttonAddAssociation.Name = "buttonAddAssociation";
			this.buttonAddAssociation.Size = new System.Drawing.Size(48, 23);
			this.buttonAddAssociation.TabIndex = 36;
			this.buttonAddAssociation.Text = "Add...";
			this.toolTip1.SetToolTip(this.buttonAddAssociation, "Add an association");
			this.buttonAddAssociation.Click += new System.EventHandler(this.buttonAddAssociation_Click);
			// 
			// buttonDataMore
			// 
			this.buttonDataMore.Location = new System.Drawing.Point(128, 144);
			this.buttonDataMore.Name = "buttonDataMore";
			this.buttonDataMore.Size = new System.Drawing.Size(104, 23);
			this.buttonDataMore.TabIndex = 31;
			this.buttonDataMore.Text = "More...";
			this.toolTip1.SetToolTip(this.buttonDataMore, "More options e.g. exporting data");
			this.buttonDataMore.Click += new System.EventHandler(this.buttonDataMore_Click);
			// 
			// labelLastDay
			// 
			this.labelLastDay.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelLastDay.Location = new System.Drawing.Point(128, 48);
			this.labelLastDay.Name = "labelLastDay";
			this.labelLastDay.Size = new System.Drawing.Size(104, 24);
			this.labelLastDay.TabIndex = 30;
			this.toolTip1.SetToolTip(this.labelLastDay, "The last day for which data is present");
			// 
			// labelFirstDay
			// 
			this.labelFirstDay.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelFirstDay.Location = new System.Drawing.Point(8, 48);
			this.labelFirstDay.Name = "labelFirstDay";
			this.labelFirstDay.Size = new System.Drawing.Size(104, 24);
			this.labelFirstDay.TabIndex = 28;
			this.toolTip1.SetToolTip(this.labelFirstDay, "The first day for which data is present");
			// 
			// checkBoxReverseDNSLookup
			// 
			this.checkBoxReverseDNSLookup.Location = new System.Drawing.Point(8, 232);
			this.checkBoxReverseDNSLookup.Name = "checkBoxReverseDNSLookup";
			this.checkBoxReverseDNSLookup.Size = new System.Drawing.Size(176, 24);
			this.checkBoxReverseDNSLookup.TabIndex = 19;
			this.checkBoxReverseDNSLookup.Text = "Enable Reverse DNS Lookup";
			this.toolTip1.SetToolTip(this.checkBoxReverseDNSLookup, "Enable reverse DNS lookup in background job");
			// 
			// textBoxColumnHeaderHeight
			// 
			this.textBoxColumnHeaderHeight.Location = new System.Drawing.Point(80, 176);
			this.textBoxColumnHeaderHeight.Name = "textBoxColumnHeaderHeight";
			this.textBoxColumnHeaderHeight.Size = new System.Drawing.Size(64, 20);
			this.textBoxColumnHeaderHeight.TabIndex = 10;
			this.textBoxColumnHeaderHeight.Text = "";
			this.toolTip1.SetToolTip(this.textBoxColumnHeaderHeight, "Height of column header in an associative map or a bar graph");
			this.textBoxColumnHeaderHeight.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxColumnHeaderHeight_Validating);
			this.textBoxColumnHeaderHeight.Validated += new System.EventHandler(this.textBoxColumnHeaderHeight_Validated);
			// 
			// textBoxRowHeaderWidth
			// 
			this.textBoxRowHeaderWidth.Location = new System.Drawing.Point(80, 128);
			this.textBoxRowHeaderWidth.Name = "textBoxRowHeaderWidth";
			this.textBoxRowHeaderWidth.Size = new System.Drawing.Size(64, 20);
			this.textBoxRowHeaderWidth.TabIndex = 8;
			this.textBoxRowHeaderWidth.Text = "";
			this.toolTip1.SetToolTip(this.textBoxRowHeaderWidth, "Width of row header in an associative map");
			this.textBoxRowHeaderWidth.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxRowHeaderWidth_Validating);
			this.textBoxRowHeaderWidth.Validated += new System.EventHandler(this.textBoxRowHeaderWidth_Validated);
			// 
			// textBoxColumnWidth
			// 
			this.textBoxColumnWidth.Location = new System.Drawing.Point(8, 176);
			this.textBoxColumnWidth.Name = "textBoxColumnWidth";
			this.textBoxColumnWidth.Size = new System.Drawing.Size(64, 20);
			this.textBoxColumnWidth.TabIndex = 6;
			this.textBoxColumnWidth.Text = "";
			this.toolTip1.SetToolTip(this.textBoxColumnWidth, "Column width in an associatiove map or a bar graph");
			this.textBoxColumnWidth.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxColumnWidth_Validating);
			this.textBoxColumnWidth.Validated += new System.EventHandler(this.textBoxColumnWidth_Validated);
			// 
			// textBoxRowHeight
			// 
			this.textBoxRowHeight.Location = new System.Drawing.Point(8, 128);
			this.textBoxRowHeight.Name = "textBoxRowHeight";
			this.textBoxRowHeight.Size = new System.Drawing.Size(64, 20);
			this.textBoxRowHeight.TabIndex = 4;
			this.textBoxRowHeight.Text = "";
			this.toolTip1.SetToolTip(this.textBoxRowHeight, "Row height in the associative map");
			this.textBoxRowHeight.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxRowHeight_Validating);
			this.textBoxRowHeight.Validated += new System.EventHandler(this.textBoxRowHeight_Validated);
			// 
			// listViewAssociations
			// 
			this.listViewAssociations.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								   this.columnHeadersubject,
																								   this.columnHeaderX,
																								   this.columnHeaderY});
			this.listViewAssociations.FullRowSelect = true;
			this.listViewAssociations.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewAssociations.HideSelection = false;
			this.listViewAssociations.Location = new System.Drawing.Point(8, 200);
			this.listViewAssociations.MultiSelect = false;
			this.listViewAssociations.Name = "listViewAssociations";
			this.listViewAssociations.Size = new System.Drawing.Size(224, 280);
			this.listViewAssociations.SmallImageList = imageListAssociations;
			this.listViewAssociations.TabIndex = 40;
			this.listViewAssociations.View = System.Windows.Forms.View.Details;
			this.listViewAssociations.DoubleClick += new System.EventHandler(this.listViewAssociations_DoubleClick);
			// 
			// columnHeadersubject
			// 
			this.columnHeadersubject.Text = "";
			this.columnHeadersubject.Width = 21;
			// 
			// columnHeaderX
			// 
			this.columnHeaderX.Text = "1. Criterion";
			this.columnHeaderX.Width = 100;
			// 
			// columnHeaderY
			// 
			this.columnHeaderY.Text = "2. Criterion";
			this.columnHeaderY.Width = 100;
			// 
			// label47
			// 
			this.label47.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label47.ForeColor = System.Drawing.Color.Blue;
			this.label47.Location = new System.Drawing.Point(264, 584);
			this.label47.Name = "label47";
			this.label47.Size = new System.Drawing.Size(100, 16);
			this.label47.TabIndex = 20;
			this.label47.Text = "Select View";
			// 
			// ctlOverview1
			// 
			this.ctlOverview1.Location = new System.Drawing.Point(264, 0);
			this.ctlOverview1.Name = "ctlOverview1";
			this.ctlOverview1.Size = new System.Drawing.Size(552, 560);
			this.ctlOverview1.TabIndex = 21;
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Tag";
			this.columnHeader3.Width = 108;
			// 
			// tabPageDataAnalysis
			// 
			this.tabPageDataAnalysis.Controls.Add(this.linkLabelHelp);
			this.tabPageDataAnalysis.Controls.Add(this.label3);
			this.tabPageDataAnalysis.Controls.Add(this.label4);
			this.tabPageDataAnalysis.Controls.Add(this.buttonOnceAssociation);
			this.tabPageDataAnalysis.Controls.Add(this.checkBoxOnlyMainPages);
			this.tabPageDataAnalysis.Controls.Add(this.checkBoxKeepData);
			this.tabPageDataAnalysis.Controls.Add(this.buttonAssocAnalyse);
			this.tabPageDataAnalysis.Controls.Add(this.listViewAssociations);
			this.tabPageDataAnalysis.Controls.Add(this.buttonDeleteAssociation);
			this.tabPageDataAnalysis.Controls.Add(this.buttonEditAssociation);
			this.tabPageDataAnalysis.Controls.Add(this.buttonAddAssociation);
			this.tabPageDataAnalysis.Controls.Add(this.label54);
			this.tabPageDataAnalysis.Controls.Add(this.label53);
			this.tabPageDataAnalysis.Controls.Add(this.buttonDataMore);
			this.tabPageDataAnalysis.Controls.Add(this.labelLastDay);
			this.tabPageDataAnalysis.Controls.Add(this.label52);
			this.tabPageDataAnalysis.Controls.Add(this.labelFirstDay);
			this.tabPageDataAnalysis.Controls.Add(this.label50);
			this.tabPageDataAnalysis.Controls.Add(this.label48);
			this.tabPageDataAnalysis.Controls.Add(this.label49);
			this.tabPageDataAnalysis.Controls.Add(this.buttonDataSave);
			this.tabPageDataAnalysis.Controls.Add(this.buttonDataLoad);
			this.tabPageDataAnalysis.Controls.Add(this.buttonDataDeleteAllData);
			this.tabPageDataAnalysis.Controls.Add(this.buttonDataImportLogfile);
			this.tabPageDataAnalysis.ImageIndex = 1;
			this.tabPageDataAnalysis.Location = new System.Drawing.Point(4, 23);
			this.tabPageDataAnalysis.Name = "tabPageDataAnalysis";
			this.tabPageDataAnalysis.Size = new System.Drawing.Size(248, 605);
			this.tabPageDataAnalysis.TabIndex = 4;
			this.tabPageDataAnalysis.Text = "Data & Analysis";
			// 
			// linkLabelHelp
			// 
			this.linkLabelHelp.Location = new System.Drawing.Point(8, 576);
			this.linkLabelHelp.Name = "linkLabelHelp";
			this.linkLabelHelp.Size = new System.Drawing.Size(152, 23);
			this.linkLabelHelp.TabIndex = 51;
			this.linkLabelHelp.TabStop = true;
			this.linkLabelHelp.Text = "Click here for online help";
			this.linkLabelHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelHelp_LinkClicked);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 552);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(32, 23);
			this.label3.TabIndex = 50;
			this.label3.Text = "Help";
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Yellow;
			this.label4.ForeColor = System.Drawing.Color.Yellow;
			this.label4.Location = new System.Drawing.Point(40, 560);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(192, 1);
			this.label4.TabIndex = 49;
			// 
			// label54
			// 
			this.label54.Location = new System.Drawing.Point(8, 176);
			this.label54.Name = "label54";
			this.label54.Size = new System.Drawing.Size(112, 23);
			this.label54.TabIndex = 35;
			this.label54.Text = "Favorite Associations";
			// 
			// label53
			// 
			this.label53.BackColor = System.Drawing.Color.Yellow;
			this.label53.ForeColor = System.Drawing.Color.Yellow;
			this.label53.Location = new System.Drawing.Point(128, 184);
			this.label53.Name = "label53";
			this.label53.Size = new System.Drawing.Size(112, 1);
			this.label53.TabIndex = 32;
			// 
			// label52
			// 
			this.label52.Location = new System.Drawing.Point(128, 32);
			this.label52.Name = "label52";
			this.label52.Size = new System.Drawing.Size(64, 16);
			this.label52.TabIndex = 29;
			this.label52.Text = "Last Day";
			// 
			// label50
			// 
			this.label50.Location = new System.Drawing.Point(8, 32);
			this.label50.Name = "label50";
			this.label50.Size = new System.Drawing.Size(64, 16);
			this.label50.TabIndex = 27;
			this.label50.Text = "First Day";
			// 
			// label48
			// 
			this.label48.Location = new System.Drawing.Point(8, 8);
			this.label48.Name = "label48";
			this.label48.Size = new System.Drawing.Size(40, 23);
			this.label48.TabIndex = 26;
			this.label48.Text = "Data";
			// 
			// label49
			// 
			this.label49.BackColor = System.Drawing.Color.Yellow;
			this.label49.ForeColor = System.Drawing.Color.Yellow;
			this.label49.Location = new System.Drawing.Point(56, 16);
			this.label49.Name = "label49";
			this.label49.Size = new System.Drawing.Size(184, 1);
			this.label49.TabIndex = 25;
			// 
			// tabPagesettings
			// 
			this.tabPagesettings.Controls.Add(this.checkBoxReverseDNSLookup);
			this.tabPagesettings.Controls.Add(this.label1);
			this.tabPagesettings.Controls.Add(this.label2);
			this.tabPagesettings.Controls.Add(this.textBoxDomain);
			this.tabPagesettings.Controls.Add(this.label21);
			this.tabPagesettings.Controls.Add(this.label20);
			this.tabPagesettings.Controls.Add(this.label19);
			this.tabPagesettings.Controls.Add(this.label18);
			this.tabPagesettings.Controls.Add(this.buttonApplySettings);
			this.tabPagesettings.Controls.Add(this.label12);
			this.tabPagesettings.Controls.Add(this.textBoxColumnHeaderHeight);
			this.tabPagesettings.Controls.Add(this.label11);
			this.tabPagesettings.Controls.Add(this.textBoxRowHeaderWidth);
			this.tabPagesettings.Controls.Add(this.label10);
			this.tabPagesettings.Controls.Add(this.textBoxColumnWidth);
			this.tabPagesettings.Controls.Add(this.label9);
			this.tabPagesettings.Controls.Add(this.textBoxRowHeight);
			this.tabPagesettings.Controls.Add(this.label8);
			this.tabPagesettings.Controls.Add(this.label7);
			this.tabPagesettings.Controls.Add(this.label6);
			this.tabPagesettings.Controls.Add(this.button1);
			this.tabPagesettings.ImageIndex = 2;
			this.tabPagesettings.Location = new System.Drawing.Point(4, 23);
			this.tabPagesettings.Name = "tabPagesettings";
			this.tabPagesettings.Size = new System.Drawing.Size(248, 605);
			this.tabPagesettings.TabIndex = 2;
			this.tabPagesettings.Text = "Settings";
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label1.BackColor = System.Drawing.Color.Yellow;
			this.label1.Location = new System.Drawing.Point(136, 224);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(104, 1);
			this.label1.TabIndex = 18;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 216);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(120, 23);
			this.label2.TabIndex = 17;
			this.label2.Text = "Reverse DNS Lookup";
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(8, 32);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(56, 16);
			this.label21.TabIndex = 16;
			this.label21.Text = "Domain";
			// 
			// label20
			// 
			this.label20.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label20.BackColor = System.Drawing.Color.Yellow;
			this.label20.Location = new System.Drawing.Point(64, 16);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(176, 1);
			this.label20.TabIndex = 15;
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(8, 8);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(48, 23);
			this.label19.TabIndex = 14;
			this.label19.Text = "General";
			// 
			// label18
			// 
			this.label18.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label18.BackColor = System.Drawing.Color.Yellow;
			this.label18.Location = new System.Drawing.Point(64, 96);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(176, 1);
			this.label18.TabIndex = 13;
			// 
			// label12
			// 
			this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label12.BackColor = System.Drawing.Color.Yellow;
			this.label12.Location = new System.Drawing.Point(88, 328);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(152, 1);
			this.label12.TabIndex = 11;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(80, 160);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(120, 16);
			this.label11.TabIndex = 9;
			this.label11.Text = "Column Header Height";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(80, 112);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(100, 16);
			this.label10.TabIndex = 7;
			this.label10.Text = "Row Header Width";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 160);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(100, 16);
			this.label9.TabIndex = 5;
			this.label9.Text = "Column Width";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 112);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(64, 16);
			this.label8.TabIndex = 3;
			this.label8.Text = "Row Height";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 88);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(48, 23);
			this.label7.TabIndex = 2;
			this.label7.Text = "Graphic";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 320);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(72, 16);
			this.label6.TabIndex = 1;
			this.label6.Text = "Configuration";
			// 
			// tabPageInfo
			// 
			this.tabPageInfo.Controls.Add(this.labelCompanyName);
			this.tabPageInfo.Controls.Add(this.labelUserName);
			this.tabPageInfo.Controls.Add(this.labelVersion);
			this.tabPageInfo.Controls.Add(this.label44);
			this.tabPageInfo.Controls.Add(this.label43);
			this.tabPageInfo.Controls.Add(this.label42);
			this.tabPageInfo.Controls.Add(this.label41);
			this.tabPageInfo.Controls.Add(this.label40);
			this.tabPageInfo.Controls.Add(this.label39);
			this.tabPageInfo.Controls.Add(this.linkLabel1);
			this.tabPageInfo.Controls.Add(this.label38);
			this.tabPageInfo.Controls.Add(this.label37);
			this.tabPageInfo.Controls.Add(this.label36);
			this.tabPageInfo.Controls.Add(this.label35);
			this.tabPageInfo.Controls.Add(this.label34);
			this.tabPageInfo.Controls.Add(this.label33);
			this.tabPageInfo.Controls.Add(this.label32);
			this.tabPageInfo.Controls.Add(this.label30);
			this.tabPageInfo.Controls.Add(this.label31);
			this.tabPageInfo.Controls.Add(this.label16);
			this.tabPageInfo.Controls.Add(this.label5);
			this.tabPageInfo.Controls.Add(this.buttonHelp);
			this.tabPageInfo.Controls.Add(this.label17);
			this.tabPageInfo.Controls.Add(this.linkLabelWeb);
			this.tabPageInfo.ImageIndex = 3;
			this.tabPageInfo.Location = new System.Drawing.Point(4, 23);
			this.tabPageInfo.Name = "tabPageInfo";
			this.tabPageInfo.Size = new System.Drawing.Size(248, 605);
			this.tabPageInfo.TabIndex = 3;
			this.tabPageInfo.Text = "Info";
			// 
			// labelCompanyName
			// 
			this.labelCompanyName.Location = new System.Drawing.Point(16, 136);
			this.labelCompanyName.Name = "labelCompanyName";
			this.labelCompanyName.Size = new System.Drawing.Size(224, 23);
			this.labelCompanyName.TabIndex = 35;
			this.labelCompanyName.Text = "---";
			// 
			// labelUserName
			// 
			this.labelUserName.Location = new System.Drawing.Point(16, 112);
			this.labelUserName.Name = "labelUserName";
			this.labelUserName.Size = new System.Drawing.Size(224, 23);
			this.labelUserName.TabIndex = 34;
			this.labelUserName.Text = "---";
			// 
			// labelVersion
			// 
			this.labelVersion.Location = new System.Drawing.Point(16, 56);
			this.labelVersion.Name = "labelVersion";
			this.labelVersion.Size = new System.Drawing.Size(200, 23);
			this.labelVersion.TabIndex = 33;
			this.labelVersion.Text = "---";
			// 
			// label44
			// 
			this.label44.Location = new System.Drawing.Point(16, 192);
			this.label44.Name = "label44";
			this.label44.Size = new System.Drawing.Size(208, 23);
			this.label44.TabIndex = 32;
			this.label44.Text = "Example Software Ltd.";
			// 
			// label43
			// 
			this.label43.Location = new System.Drawing.Point(16, 176);
			this.label43.Name = "label43";
			this.label43.Size = new System.Drawing.Size(192, 16);
			this.label43.TabIndex = 31;
			this.label43.Text = "Copyright (C) 2005";
			// 
			// label42
			// 
			this.label42.Location = new System.Drawing.Point(16, 88);
			this.label42.Name = "label42";
			this.label42.Size = new System.Drawing.Size(152, 16);
			this.label42.TabIndex = 30;
			this.label42.Text = "This product is licensed to";
			// 
			// label41
			// 
			this.label41.Location = new System.Drawing.Point(16, 40);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(152, 16);
			this.label41.TabIndex = 29;
			this.label41.Text = "AccociativeLogview - Version";
			// 
			// label40
			// 
			this.label40.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label40.BackColor = System.Drawing.Color.Yellow;
			this.label40.Location = new System.Drawing.Point(64, 24);
			this.label40.Name = "label40";
			this.label40.Size = new System.Drawing.Size(176, 1);
			this.label40.TabIndex = 28;
			// 
			// label39
			// 
			this.label39.Location = new System.Drawing.Point(16, 16);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(48, 16);
			this.label39.TabIndex = 27;
			this.label39.Text = "Version";
			// 
			// linkLabel1
			// 
			this.linkLabel1.Location = new System.Drawing.Point(56, 480);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(152, 23);
			this.linkLabel1.TabIndex = 26;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "info@associative-logview.example";
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// label38
			// 
			this.label38.Location = new System.Drawing.Point(16, 480);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(40, 23);
			this.label38.TabIndex = 25;
			this.label38.Text = "EMail:";
			// 
			// label37
			// 
			this.label37.Location = new System.Drawing.Point(16, 456);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(144, 23);
			this.label37.TabIndex = 24;
			this.label37.Text = "Fax:     +49-000-0000001";
			// 
			// label36
			// 
			this.label36.Location = new System.Drawing.Point(16, 432);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(144, 23);
			this.label36.TabIndex = 23;
			this.label36.Text = "Phone: +49-000-0000000";
			// 
			// label35
			// 
			this.label35.Location = new System.Drawing.Point(16, 392);
			this.label35.Name = "label35";
			this.label35.TabIndex = 22;
			this.label35.Text = "Germany";
			// 
			// label34
			// 
			this.label34.Location = new System.Drawing.Point(16, 368);
			this.label34.Name = "label34";
			this.label34.TabIndex = 21;
			this.label34.Text = "12345 Exampletown";
			// 
			// label33
			// 
			this.label33.Location = new System.Drawing.Point(16, 344);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(100, 16);
			this.label33.TabIndex = 20;
			this.label33.Text = "Example Street 1";
			// 
			// label32
			// 
			this.label32.Location = new System.Drawing.Point(16, 328);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(144, 16);
			this.label32.TabIndex = 19;
			this.label32.Text = "John Example";
			// 
			// label30
			// 
			this.label30.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label30.BackColor = System.Drawing.Color.Yellow;
			this.label30.Location = new System.Drawing.Point(64, 312);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(176, 1);
			this.label30.TabIndex = 18;
			// 
			// label31
			// 
			this.label31.Location = new System.Drawing.Point(16, 304);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(48, 23);
			this.label31.TabIndex = 17;
			this.label31.Text = "Contact";
			// 
			// label16
			// 
			this.label16.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label16.BackColor = System.Drawing.Color.Yellow;
			this.label16.Location = new System.Drawing.Point(64, 232);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(176, 1);
			this.label16.TabIndex = 16;
			this.label16.Visible = false;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 224);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(40, 23);
			this.label5.TabIndex = 3;
			this.label5.Text = "Help";
			this.label5.Visible = false;
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(16, 504);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(32, 23);
			this.label17.TabIndex = 1;
			this.label17.Text = "Web:";
			// 
			// linkLabelWeb
			// 
			this.linkLabelWeb.Location = new System.Drawing.Point(56, 504);
			this.linkLabelWeb.Name = "linkLabelWeb";
			this.linkLabelWeb.Size = new System.Drawing.Size(168, 23);
			this.linkLabelWeb.TabIndex = 0;
			this.linkLabelWeb.TabStop = true;
			this.linkLabelWeb.Text = "www.associative-logview.example";
			this.linkLabelWeb.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelWeb_LinkClicked);
			// 
			// Selector
			// 
			this.Selector.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.Selector.Controls.Add(this.tabPageDataAnalysis);
			this.Selector.Controls.Add(this.tabPagesettings);
			this.Selector.Controls.Add(this.tabPageInfo);
			this.Selector.ImageList = this.imageListTabControl;
			this.Selector.ItemSize = new System.Drawing.Size(107, 19);
			this.Selector.Location = new System.Drawing.Point(0, 0);
			this.Selector.Name = "Selector";
			this.Selector.SelectedIndex = 0;
			this.Selector.Size = new System.Drawing.Size(256, 632);
			this.Selector.TabIndex = 1;
			this.Selector.SelectedIndexChanged += new System.EventHandler(this.Selector_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "";
			this.columnHeader1.Width = 21;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "1. Criterion";
			this.columnHeader4.Width = 100;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "2. Criterion";
			this.columnHeader5.Width = 100;
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Ivory;
			this.ClientSize = new System.Drawing.Size(824, 630);
			this.Controls.Add(this.ctlOverview1);
			this.Controls.Add(this.label47);
			this.Controls.Add(this.buttonViewList);
			this.Controls.Add(this.buttonViewOverview);
			this.Controls.Add(this.buttonViewMatrix);
			this.Controls.Add(this.buttonViewBarGraph);
			this.Controls.Add(this.textBoxStatus);
			this.Controls.Add(this.Selector);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.chartView1);
			this.Controls.Add(this.AssocMap);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(350, 640);
			this.Name = "MainForm";
			this.Text = "AssociativeLogview";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
			this.Load += new System.EventHandler(this.MainForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.configuration1)).EndInit();
			this.tabPageDataAnalysis.ResumeLayout(false);
			this.tabPagesettings.ResumeLayout(false);
			this.tabPageInfo.ResumeLayout(false);
			this.Selector.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
        
		/// <summary>
		/// Windows Forms needs a single-threaded apartment for the dialogs and controls used here.
		/// </summary>
		[STAThread]
		static void Main() 
        {
			Application.Run(new MainForm());
		}
        
        #region "#_--Extended analyse section --#"
        
        /// <summary>
        /// Returns the keys found both in the item table of column ColIdx (first criterion) and in
        /// the table of row RowIdx (second criterion). An index out of range on either axis gives
        /// an empty list. Keys are compared with == on object, so they match only when they are the
        /// same instance. For example, column items {a, b, c} and row items {b, c, d} give [b, c],
        /// in hashtable enumeration order. m_ActAssoc and its CriteriaY must both be set, which is
        /// the case when the matrix view was filled.
        /// </summary>
        private ArrayList AccessesFromIndex(int ColIdx, int RowIdx)
        {
            ArrayList l = new ArrayList();
            
            if ((ColIdx < 0) || (ColIdx >= m_ActAssoc.CriteriaX.UniqueItemValuesSorted.Count))
                return l;
            if ((RowIdx < 0) || (RowIdx >= m_ActAssoc.CriteriaY.UniqueItemValuesSorted.Count))
                return l;
                
            Hashtable h = ((UniqueItemValue)m_ActAssoc.CriteriaX.UniqueItemValuesSorted[ColIdx]).m_Items;
            Hashtable k = ((UniqueItemValue)m_ActAssoc.CriteriaY.UniqueItemValuesSorted[RowIdx]).m_Items;
            
            foreach (DictionaryEntry de in h)
			{
                foreach (DictionaryEntry de2 in k)
				{
                    if (de.Key == de2.Key)
						l.Add(de.Key);
				}
			}
            return l;
        }
        
        /// <summary>
        /// Returns every key of the item table for column ColIdx of the first criterion, or an
        /// empty list when ColIdx is out of range; used for a double-click on a bar.
        /// </summary>
        private ArrayList AccessesFromIndex(int ColIdx)
        {
            ArrayList l = new ArrayList();
            
            if ((ColIdx < 0) || (ColIdx >= m_ActAssoc.CriteriaX.UniqueItemValuesSorted.Count))
                return l;
            
            Hashtable h = ((UniqueItemValue)m_ActAssoc.CriteriaX.UniqueItemValuesSorted[ColIdx]).m_Items;

            foreach (DictionaryEntry de in h)
				l.Add(de.Key);

            return l;
        }

		/// <summary>
		/// Builds the headers and counts for the active association and hands them to the views.
		/// The resolver is paused for the whole run and resumed in the finally block, including on
		/// the early return when no association is active.
		/// </summary>
		private void Analyse() 
        {
            try
            {
				int 							i;
				GarroBex.ScrollMap.AMRowColHeader[] Columns = null;
				
				GarroBex.ChartView.CVValue[] BarValues = null;

				GarroBex.ScrollMap.AMRowColHeader[] Rows = null;
				GarroBex.AssoziativeMap.AMValue[,] Values = null;
                
                IpResolver.Pause();

                if (m_ActAssoc == null)
				{
					MessageBox.Show("You must select an association for the analysis !");
					return;
				}

				Cursor.Current = Cursors.WaitCursor;

				// Both criteria recompute their unique values from m_Data before the header and
				// value arrays are sized from UniqueItemValuesSorted.
				m_ActAssoc.CriteriaX.GetUniqueItemValues(m_Data);

				if (m_ActAssoc.CriteriaY != null)
					m_ActAssoc.CriteriaY.GetUniqueItemValues(m_Data);

				Columns = new GarroBex.ScrollMap.AMRowColHeader[m_ActAssoc.CriteriaX.UniqueItemValuesSorted.Count];
				BarValues = new GarroBex.ChartView.CVValue[Columns.Length];
				
				// Rows and Values are only allocated when there is a second criterion, and every
				// later use of them sits behind the same null check.
				if (m_ActAssoc.CriteriaY != null)
				{
					Rows = new GarroBex.ScrollMap.AMRowColHeader[m_ActAssoc.CriteriaY.UniqueItemValuesSorted.Count];
					Values = new GarroBex.AssoziativeMap.AMValue[Columns.Length, Rows.Length]; 
				}

				i = 0;
				
				foreach ( UniqueItemValue val in m_ActAssoc.CriteriaX.UniqueItemValuesSorted )
				{
					Columns[i] = new GarroBex.ScrollMap.AMRowColHeader();
					Columns[i].Text = val.m_Name;

					i++;
				}

				if (m_ActAssoc.CriteriaY != null)
				{
					i = 0;
					
					foreach ( UniqueItemValue val in m_ActAssoc.CriteriaY.UniqueItemValuesSorted )
					{
						Rows[i] = new GarroBex.ScrollMap.AMRowColHeader();
						Rows[i].Text = val.m_Name;

						i++;
					}
				}
				
				// Jetzt zählen

				GarroBex.AssoziativeMap.AMValue.MaxValue = 0;
				// These maxima and totals are static, so they are reset here; otherwise they would
				// carry over from the previous analysis.
				GarroBex.ChartView.CVValue.MaxHits = 0;
				GarroBex.ChartView.CVValue.TotalHits = 0;

				// Alle Werte ermitteln

				for ( int Col = 0; Col < Columns.Length; Col++ )
				{
					Hashtable Items = ((UniqueItemValue)m_ActAssoc.CriteriaX.UniqueItemValuesSorted[Col]).m_Items;

					if (m_ActAssoc.CriteriaY != null)
					{
						for ( i = 0; i < Rows.Length; i++ )
						{
							Hashtable Items2 = ((UniqueItemValue)m_ActAssoc.CriteriaY.UniqueItemValuesSorted[i]).m_Items;
							int		  Value = 0;

							// A cell's count is the number of ids present in both item tables.
							// Each id marks a flag in a bool array sized to the total hit count,
							// and the loop counts the positions where both arrays are true. For
							// example, ids {1, 3, 4} and {3, 4, 7} with 8 total hits give Value 2.
							// Every m_Id must lie between 0 and m_TotalHits - 1, or the indexing
							// throws.
							if (m_ActAssoc.CriteriaX.Subject == SubjectType.Hit)
							{
								if (m_Data.m_TotalHits > 0)
								{
									bool[] TmpArray1 = new bool[m_Data.m_TotalHits];
									bool[] TmpArray2 = new bool[m_Data.m_TotalHits];
					                
									foreach(DictionaryEntry o in Items)
										TmpArray1[((Access)o.Key).m_Id] = true;

									foreach(DictionaryEntry z in Items2)
										TmpArray2[((Access)z.Key).m_Id] = true;
				
									for ( int ii = 0; ii < m_Data.m_TotalHits; ii++ )
										if ((TmpArray1[ii] == true) && (TmpArray2[ii] == true))
											Value++;
								}
							}
							else if ((m_ActAssoc.CriteriaX.Subject == SubjectType.Session) && (m_Data.m_TotalSessions > 0))
							{
								bool[] TmpArray1 = new bool[m_Data.m_TotalSessions];
								bool[] TmpArray2 = new bool[m_Data.m_TotalSessions];

								foreach(DictionaryEntry o in Items)
									TmpArray1[((Session)o.Key).m_Id] = true;

								foreach(DictionaryEntry z in Items2)
									TmpArray2[((Session)z.Key).m_Id] = true;
				
								for ( int ii = 0; ii < m_Data.m_TotalSessions; ii++ )
									if ((TmpArray1[ii] == true) && (TmpArray2[ii] == true))
										Value++;
							}
                           
							// MaxValue ends as the largest cell count of this run.
							if (Value > GarroBex.AssoziativeMap.AMValue.MaxValue)
								GarroBex.AssoziativeMap.AMValue.MaxValue = Value;

							GarroBex.AssoziativeMap.AMValue mapvalue = new GarroBex.AssoziativeMap.AMValue();

							mapvalue.ColIdx = Col;
							mapvalue.RowIdx = i;
							mapvalue.Value = Value;

							Values[Col, i] = mapvalue;
						}
					}

					// Each bar's height is simply the number of items under that first-criterion
					// value. For example, columns with 5, 3 and 2 items give MaxHits 5 and
					// TotalHits 10.
					GarroBex.ChartView.CVValue bar = new GarroBex.ChartView.CVValue();

					bar.Hits = Items.Count;
					bar.ColIdx = Col;

					if (bar.Hits > GarroBex.ChartView.CVValue.MaxHits)
						GarroBex.ChartView.CVValue.MaxHits = bar.Hits;

					GarroBex.ChartView.CVValue.TotalHits += Items.Count;
					
					BarValues[Col] = bar;
				}

				// Werte in AssocMap darstellen

				if (m_ActAssoc.CriteriaY != null)
					AssocMap.Init(Rows, Columns, Values, (m_ActAssoc.m_Subject == SubjectType.Session)?"Session":"Hit", m_ActAssoc.CriteriaX.Name, m_ActAssoc.CriteriaY.Name);
					
				// The chart and list views are filled on every run, even when the matrix is the
				// view shown.
				chartView1.Init(Columns, BarValues, (m_ActAssoc.m_Subject == SubjectType.Session)?"Session":"Hit", m_ActAssoc.CriteriaX.Name);
				listView1.Init(Columns, BarValues, (m_ActAssoc.m_Subject == SubjectType.Session)?"Session":"Hit", m_ActAssoc.CriteriaX.Name);

				Cursor.Current = Cursors.Default;

				// Je nach Existenz von Associate Y die aktuellen View umsetzen

				if (m_ActAssoc.CriteriaY != null)
				{
					// With a second criterion the matrix becomes the visible view and its button
					// is enabled. Without one, a chart or list that is already showing stays, any
					// other view is replaced by the chart, and the matrix button is disabled.
					if (m_ActView != AssocMap)
					{
						m_ActView.Visible = false;

						m_ActView = AssocMap;
						m_ActView.Visible = true;
					}
					
					buttonViewMatrix.Enabled = true;
				}
				else
				{
					if ((m_ActView != chartView1) && (m_ActView != listView1))
					{
						m_ActView.Visible = false;

						m_ActView = chartView1;
						m_ActView.Visible = true;
					}

					buttonViewMatrix.Enabled = false;
				}

				m_ActView.Invalidate();
			}
			finally
			{
				IpResolver.Resume();
			}
		}
        
        #endregion

		#region "#_--Extended numeric validator --#"

		/// <summary>
		/// Sets e.Cancel and an error mark when the text is not an integer in MinValue..MaxValue
		/// inclusive. Parse failures, empty text included, are caught and treated the same way.
		/// With range 5 to 30, "4" and "abc" are both rejected and "30" passes. The error mark is
		/// only cleared by the matching Validated handler.
		/// </summary>
		private void NumericValidator( TextBox ctl, CancelEventArgs e, int MinValue, int MaxValue )
		{
			String ErrString = String.Format("Please enter a value between {0} and {1}.", MinValue, MaxValue );
			
			try
			{
				int i = int.Parse(ctl.Text);
				
				if ((i < MinValue) || (i > MaxValue))
				{
					e.Cancel = true;
					errorProvider1.SetError(ctl, ErrString);
				}
			}
			catch( Exception )
			{
				e.Cancel = true;
				errorProvider1.SetError(ctl, ErrString);
			}
		}

		#endregion
        
        #region "#_-- Mainform events --#"

		public void SetStatusText( string Text )
		{
			textBoxStatus.Text = Text;
		}
        
		/// <summary>
		/// Reads Config.xml from the program folder into configuration1, or leaves it empty when
		/// the file is missing. AcceptChanges marks the loaded rows as unchanged in both cases.
		/// </summary>
		internal void ConfigLoad()
		{
			if (File.Exists(Application.StartupPath + "\\Config.xml"))
			{
				configuration1.Clear();
				
				configuration1.ReadXml(Application.StartupPath + "\\Config.xml");
				configuration1.AcceptChanges();
			}
			else
			{
				configuration1.Clear();
				configuration1.AcceptChanges();
			}
		}

		/// <summary>
		/// Writes the current configuration tables back to Config.xml in the program folder,
		/// overwriting it.
		/// </summary>
		internal void ConfigSave()
		{
			configuration1.WriteXml(Application.StartupPath + "\\Config.xml");
		}

		/// <summary>
		/// Each lookup is cleared and rebuilt from the dataset rows. For the two hashtables a later
		/// row with the same token or extension replaces an earlier one, because the indexer
		/// overwrites.
		/// </summary>
		internal void ConfigApply()
		{
			m_CfgReferrerTokenToSearchEngine.Clear();

			foreach ( Configuration.SearchEngineAddressesRow row in configuration1.SearchEngineAddresses )
				m_CfgReferrerTokenToSearchEngine[row.ReferrerToken] = row.SearchEnginesRow;

			m_CfgExtensionToFileType.Clear();

			foreach ( Configuration.FileTypeExtensionsRow row in configuration1.FileTypeExtensions )
				m_CfgExtensionToFileType[row.Extension] = row.FileTypesRow;

			m_CfgOSSearchStrings.Clear();

			foreach ( Configuration.OSSearchStringsRow row in configuration1.OSSearchStrings )
				m_CfgOSSearchStrings.Add(row);

			m_CfgRobotSearchStrings.Clear();

			foreach ( Configuration.RobotsSearchStringsRow row in configuration1.RobotsSearchStrings )
				m_CfgRobotSearchStrings.Add(row);
		}

		private void MainForm_Load(object sender, System.EventArgs e)
		{
			// A null here means the constructor stopped after the license check, so the form
			// closes at once.
			if (m_AppSettings == null)
			{
				Close();
				return;
			}
				
			// Loaded decides below whether the day labels and views are refreshed; a failed load
			// leaves them as the designer set them.
			bool Loaded = m_Data.Load();

			// Erster Lauf

			if (m_AppSettings.Domain.Length == 0)
			{
				// An empty domain is treated as the first run. The form is shown first so it is
				// visible behind the modal settings dialog, and the domain is kept only if that
				// dialog returns OK.
				Show();
				
				DlgSettings Dlg = new DlgSettings();

				if (Dlg.ShowDialog() == DialogResult.OK)
				{
					m_AppSettings.Domain = Dlg.textBoxDomain.Text;
					
					// Setting the text raises textBoxDomain_TextChanged, which writes the same
					// value into m_AppSettings again.
					textBoxDomain.Text = m_AppSettings.Domain;
				}
			}

			if (Loaded)
			{
				if (m_Data.DayAccesses.Count > 0)
				{
					// The first and last entries of DayAccesses fill the first-day and last-day
					// labels; this same block repeats in every data handler.
					labelFirstDay.Text = ((DayData)m_Data.DayAccesses.GetByIndex(0)).Date.Date.ToShortDateString();
					labelLastDay.Text = ((DayData)m_Data.DayAccesses.GetByIndex(m_Data.DayAccesses.Count-1)).Date.Date.ToShortDateString();
				}
                ctlOverview1.UpdateData();
				if (m_ActAssoc != null)
					Analyse();
			}
			
			CenterToScreen();
		}
        
		private void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
            // Nothing is saved when the license check failed, because there are no settings to
            // write.
            if (m_AppSettings == null)
                return;

            e.Cancel = false;

            // Passes true when the user chose not to keep data, so SaveOrClean receives the
            // inverse of the checkbox.
            m_Data.SaveOrClean(!checkBoxKeepData.Checked);

            m_AppSettings.KeepData = checkBoxKeepData.Checked;

            XmlSerializer s = new XmlSerializer(typeof(AppSettings));
            // FileMode.Create replaces any existing settings file. The hint flags, associations,
            // sizes and domain changed during the session reach disk only here.
            FileStream fs = new FileStream(AppSettings.Filepath, FileMode.Create);

            StreamWriter writer = new StreamWriter(fs);

            s.Serialize(writer, m_AppSettings);
            fs.Close();

            // The resolver is stopped only after the settings are written.
            IpResolver.Stop();
		}

        #endregion

        #region "#_--Views events --#"

        /// <summary>
        /// Tooltip for the views, set on whichever control m_ActView points to rather than on the
        /// sender.
        /// </summary>
        private ToolTip m_ToolTip = new ToolTip();

		/// <summary>
		/// Shows the text of the item under the mouse, or an empty tooltip when HitTest finds
		/// nothing. The double-click hint is added to cells until HintShownClickInCell has been set
		/// by a double-click.
		/// </summary>
		private void AssocMap_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			object o = ((GarroBex.ScrollMap)sender).HitTest();

			string Str = (o != null)?o.ToString():"";

			if ((m_AppSettings.HintShownClickInCell == false) && (o is GarroBex.AssoziativeMap.AMValue))
                Str += " ( Double click in cell to show details ! )";

			m_ToolTip.SetToolTip(m_ActView, Str);
		}

		/// <summary>
		/// Same as the matrix handler but for bars, using the HintShownClickOnBar flag.
		/// </summary>
		private void chartView1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			object o = ((GarroBex.ScrollMap)sender).HitTest();

			string Str = (o != null)?o.ToString():"";

			if ((m_AppSettings.HintShownClickOnBar == false) && (o is GarroBex.ChartView.CVValue))
                Str += " ( Double click in bar to show details ! )";

			m_ToolTip.SetToolTip(m_ActView, Str);
		}
        
		/// <summary>
		/// Ignores anything but a matrix cell and clears the tooltip so it does not sit over the
		/// dialog. It then opens the items common to that cell's column and row, as hits or as
		/// sessions depending on the association's subject. The hint flag is set once a dialog has
		/// been shown.
		/// </summary>
		private void AssocMap_DoubleClick(object sender, System.EventArgs e)
		{
			object o = ((GarroBex.ScrollMap)sender).HitTest();

			if (!(o is GarroBex.AssoziativeMap.AMValue))
				return;

            GarroBex.AssoziativeMap.AMValue valu = (GarroBex.AssoziativeMap.AMValue)o;
        
            if (valu == null)
                return;
            
			m_ToolTip.SetToolTip(m_ActView, "");

            if (m_ActAssoc.m_Subject == SubjectType.Hit)
            {
               DlgAccesses Dlg = new DlgAccesses(AccessesFromIndex(valu.ColIdx, valu.RowIdx));

               Dlg.ShowDialog();
            }
            else
            {
               DlgSessions Dlg = new DlgSessions(AccessesFromIndex(valu.ColIdx, valu.RowIdx));

               Dlg.ShowDialog();
            }

			m_AppSettings.HintShownClickInCell = true;
		}

		/// <summary>
		/// Works like the matrix double-click, but passes all items of the bar's column.
		/// </summary>
		private void chartView1_DoubleClick(object sender, System.EventArgs e)
		{
			object o = ((GarroBex.ScrollMap)sender).HitTest();

			if (!(o is GarroBex.ChartView.CVValue))
				return;

            GarroBex.ChartView.CVValue valu = (GarroBex.ChartView.CVValue)o;
        
            if (valu == null)
                return;
            
			m_ToolTip.SetToolTip(m_ActView, "");

            if (m_ActAssoc.m_Subject == SubjectType.Hit)
            {
               DlgAccesses Dlg = new DlgAccesses(AccessesFromIndex(valu.ColIdx));

               Dlg.ShowDialog();
            }
            else
            {
               DlgSessions Dlg = new DlgSessions(AccessesFromIndex(valu.ColIdx));

               Dlg.ShowDialog();
            }
            
			m_AppSettings.HintShownClickOnBar = true;
		}

		#endregion

		#region "#_--Views--#"

        /// <summary>
        /// Invariant: of the four views, only the one referenced here is visible. Every switch
        /// hides it first, then points it at the new view and shows that.
        /// </summary>
        private System.Windows.Forms.Control m_ActView = null;

		/// <summary>
		/// Does nothing when the overview is already active; otherwise it hides the current view,
		/// shows the overview and repaints it.
		/// </summary>
		private void buttonViewOverview_Click(object sender, System.EventArgs e)
		{
			if (m_ActView != ctlOverview1)
			{
				m_ActView.Visible = false;

				if (m_ActView != ctlOverview1)
				{
					m_ActView = ctlOverview1;
					m_ActView.Visible = true;
				}

				m_ActView.Invalidate();
			}
		}

		private void buttonViewMatrix_Click(object sender, System.EventArgs e)
		{
			if (m_ActView != AssocMap)
			{
				m_ActView.Visible = false;

				if (m_ActView != AssocMap)
				{
					m_ActView = AssocMap;
					m_ActView.Visible = true;
				}

				m_ActView.Invalidate();
			}
		}

		private void buttonViewBarGraph_Click(object sender, System.EventArgs e)
		{
			if (m_ActView !=  chartView1)
			{
				m_ActView.Visible = false;

				if (m_ActView != chartView1)
				{
					m_ActView = chartView1;
					m_ActView.Visible = true;
				}
				
				m_ActView.Invalidate();
			}
		}

		private void buttonViewList_Click(object sender, System.EventArgs e)
		{
			if (m_ActView !=  listView1)
			{
				m_ActView.Visible = false;

				if (m_ActView != listView1)
				{
					m_ActView = listView1;
					m_ActView.Visible = true;
				}
				
				m_ActView.Invalidate();
			}
		}

		private void radioButtonViewList_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Tab index 1 is the Settings page. Opening it while the overview is shown, the only case
		/// left by the three checks, switches the display to the matrix view.
		/// </summary>
		private void Selector_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if ((Selector.SelectedIndex == 1) &&
				(m_ActView != chartView1) &&
				(m_ActView != listView1) &&
				(m_ActView != AssocMap))
			{
				buttonViewMatrix_Click(null, null);				
			}
		}
		#endregion
        
        #region "#_--Data events --#"

		/// <summary>
		/// Reads every selected log file in turn while a modeless wait dialog shows the current
		/// name. DoEvents lets that dialog repaint between files. A file that throws is reported
		/// and skipped, and the rest still load. Ids, criteria, labels, the overview and the
		/// analysis are refreshed once after the last file.
		/// </summary>
		private void buttonDataImportLogfile_Click(object sender, System.EventArgs e)
		{
			try
			{
                IpResolver.Pause();

				if (openFileDialogLogfiles.ShowDialog() == DialogResult.OK)
				{
					DlgWait dlg = new DlgWait();
					
					dlg.Show();

					foreach( string f in openFileDialogLogfiles.FileNames )
					{
						dlg.labelText.Text = "Loading file: " + f;
					
						System.Windows.Forms.Application.DoEvents();

						// Jetzt laden der Datei
							
						try
						{
							m_Data.ReadLogFile(f);
						}
						catch( System.Exception ex )
						{
							MessageBox.Show(ex.Message);
						}
					}
				
					// MakeIds runs after all files are read, before the dirty criteria are
					// recomputed by the Analyse below.
					m_Data.MakeIds();
					Criteria.SetDirty();
				
					if (m_Data.DayAccesses.Count > 0)
					{
						labelFirstDay.Text = ((DayData)m_Data.DayAccesses.GetByIndex(0)).Date.Date.ToShortDateString();
						labelLastDay.Text = ((DayData)m_Data.DayAccesses.GetByIndex(m_Data.DayAccesses.Count-1)).Date.Date.ToShortDateString();
					}

                    ctlOverview1.UpdateData();
					if (m_ActAssoc != null)
						Analyse();
				
					dlg.Close();

	                // Starts the resolver if it is not running, so newly imported data gets
	                // resolved; the finally block then resumes it.
	                if (!IpResolver.Running)
		                IpResolver.Start();
				}
			}
			finally
			{
                IpResolver.Resume();
			}
		}

		/// <summary>
		/// Empties DayAccesses, rebuilds ids over the now-empty data and re-runs the active
		/// analysis, so the views show empty results instead of stale counts.
		/// </summary>
		private void buttonDataDeleteAllData_Click(object sender, System.EventArgs e)
		{
			try
			{
   	            IpResolver.Pause();

				m_Data.DayAccesses.Clear();
				m_Data.MakeIds();
				Criteria.SetDirty();
			
				labelFirstDay.Text = "";
				labelLastDay.Text = "";
		
                ctlOverview1.UpdateData();
				if (m_ActAssoc != null)
					Analyse();
			}
			finally
			{
                IpResolver.Resume();
			}
		}

		/// <summary>
		/// Loads a data file chosen by the user, then refreshes the labels, overview and analysis
		/// as after an import. Cancelling the dialog only resumes the resolver.
		/// </summary>
		private void buttonDataLoad_Click(object sender, System.EventArgs e)
		{
			try
			{
                IpResolver.Pause();

				if (openFileDialogData.ShowDialog() == DialogResult.OK)
				{
					Cursor.Current = Cursors.WaitCursor;

					m_Data.LoadData(openFileDialogData.FileName);
					Criteria.SetDirty();
				
					Cursor.Current = Cursors.Default;
				
					if (m_Data.DayAccesses.Count > 0)
					{
						labelFirstDay.Text = ((DayData)m_Data.DayAccesses.GetByIndex(0)).Date.Date.ToShortDateString();
						labelLastDay.Text = ((DayData)m_Data.DayAccesses.GetByIndex(m_Data.DayAccesses.Count-1)).Date.Date.ToShortDateString();
					}

                    ctlOverview1.UpdateData();
					if (m_ActAssoc != null)
						Analyse();

	                if (!IpResolver.Running)
		                IpResolver.Start();
				}
			}
			finally
			{
                IpResolver.Resume();
			}
		}

		/// <summary>
		/// Writes the current data to the chosen file; the views are left unchanged.
		/// </summary>
		private void buttonDataSave_Click(object sender, System.EventArgs e)
		{
			try
			{
                IpResolver.Pause();

				if (saveFileDialogData.ShowDialog() == DialogResult.OK)
				{
					Cursor.Current = Cursors.WaitCursor;

					m_Data.SaveData(saveFileDialogData.FileName);
				
					Cursor.Current = Cursors.Default;
				}
			}
			finally
			{
                IpResolver.Resume();
			}
		}
		
		/// <summary>
		/// Shows the details dialog modally and refreshes the labels, overview and analysis only
		/// when the dialog reports that it changed the data.
		/// </summary>
		private void buttonDataMore_Click(object sender, System.EventArgs e)
		{
			try
			{
                IpResolver.Pause();

				DlgDataDetails dlg = new DlgDataDetails();

				dlg.ShowDialog();

				if (dlg.m_DataDirty)
				{
					Criteria.SetDirty();
			
					if (m_Data.DayAccesses.Count > 0)
					{
						labelFirstDay.Text = ((DayData)m_Data.DayAccesses.GetByIndex(0)).Date.Date.ToShortDateString();
						labelLastDay.Text = ((DayData)m_Data.DayAccesses.GetByIndex(m_Data.DayAccesses.Count-1)).Date.Date.ToShortDateString();
					}

                    ctlOverview1.UpdateData();
					if (m_ActAssoc != null)
						Analyse();
				}
			}
			finally
			{
                IpResolver.Resume();
			}
		}

		private void checkBoxKeepData_CheckedChanged(object sender, System.EventArgs e)
		{
			m_AppSettings.KeepData = checkBoxKeepData.Checked;
		}

		/// <summary>
		/// Double-clicking a favourite behaves exactly like pressing Analyse.
		/// </summary>
		private void listViewAssociations_DoubleClick(object sender, System.EventArgs e)
		{
			this.buttonAssocAnalyse_Click(null, null);
		}

		/// <summary>
		/// MultiSelect is off, so SelectedItems[0] is the only selection; its Tag becomes the
		/// active association before Analyse runs.
		/// </summary>
		private void buttonAssocAnalyse_Click(object sender, System.EventArgs e)
		{
			if (listViewAssociations.SelectedItems.Count == 0)
			{
				MessageBox.Show("You must select an association to analyse.");
				return;
			}

			m_ActAssoc = (Association)listViewAssociations.SelectedItems[0].Tag;
			
			Analyse();
		}

		/// <summary>
		/// A confirmed dialog appends the new association to the settings and to the list and
		/// selects it. The static m_AutoAnalyse of the dialog decides whether it is analysed at
		/// once.
		/// </summary>
		private void buttonAddAssociation_Click(object sender, System.EventArgs e)
		{
			DlgAssociations dlg = new DlgAssociations();
            
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				m_AppSettings.Associations.Add(dlg.m_Association);

				ListViewItem item = new ListViewItem("", (dlg.m_Association.m_Subject == SubjectType.Hit)?0:1);
				
				item.SubItems.Add((dlg.m_Association.CriteriaX==null)?"-":dlg.m_Association.CriteriaX.ToString());
				item.SubItems.Add((dlg.m_Association.CriteriaY==null)?"-":dlg.m_Association.CriteriaY.ToString());
				
				item.Tag = dlg.m_Association;
				
				listViewAssociations.Items.Add(item);
				item.Selected = true;

				if (DlgAssociations.m_AutoAnalyse)
				{
					m_ActAssoc = dlg.m_Association;
					Analyse();
				}
			}
		}

		private void buttonEditAssociation_Click(object sender, System.EventArgs e)
		{
			if (listViewAssociations.SelectedItems.Count == 0)
			{
				MessageBox.Show("You must select an association to edit.");
				return;
			}
			
			// The dialog starts from copies of the selected association's subject and criteria
			// references. On OK they are written back into that same Association object, so the
			// settings list needs no separate update, and the list row's icon and texts are
			// refreshed.
			DlgAssociations dlg = new DlgAssociations();

			ListViewItem item = listViewAssociations.SelectedItems[0];
			
			dlg.m_Association.m_Subject = ((Association)item.Tag).m_Subject;
			dlg.m_Association.CriteriaX = ((Association)item.Tag).CriteriaX;
			dlg.m_Association.CriteriaY = ((Association)item.Tag).CriteriaY;

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				Association assoc = (Association)item.Tag;

				assoc.m_Subject = dlg.m_Association.m_Subject;
				assoc.CriteriaX = dlg.m_Association.CriteriaX;
				assoc.CriteriaY = dlg.m_Association.CriteriaY;
				
				item.ImageIndex = (assoc.m_Subject == SubjectType.Hit)?0:1;
				item.SubItems[1].Text = (assoc.CriteriaX==null)?"-":assoc.CriteriaX.ToString();
				item.SubItems[2].Text = (assoc.CriteriaY==null)?"-":assoc.CriteriaY.ToString();

				if (DlgAssociations.m_AutoAnalyse)
				{
					m_ActAssoc = assoc;
					Analyse();
				}
			}
		}

		/// <summary>
		/// The settings entry is matched to the selected row by reference. The loop breaks right
		/// after the removal so enumeration does not continue over the changed collection.
		/// </summary>
		private void buttonDeleteAssociation_Click(object sender, System.EventArgs e)
		{
			if (listViewAssociations.SelectedItems.Count == 0)
			{
				MessageBox.Show("You must select an association to delete.");
				return;
			}
			
			foreach ( Association assoc in m_AppSettings.Associations )
			{
				if (assoc == (Association)listViewAssociations.SelectedItems[0].Tag)
				{
					m_AppSettings.Associations.Remove(assoc);
					listViewAssociations.Items.Remove(listViewAssociations.SelectedItems[0]);
					break;
				}
			}
		}

		/// <summary>
		/// The auto-analyse box is forced on and locked. The association becomes active and is
		/// analysed, but it is added neither to the settings nor to the favourites list.
		/// </summary>
		private void buttonOnceAssociation_Click(object sender, System.EventArgs e)
		{
            DlgAssociations dlg = new DlgAssociations();

			dlg.checkBoxAutoAnalyse.Checked = true;
			dlg.checkBoxAutoAnalyse.Enabled = false;
            
			if (dlg.ShowDialog() == DialogResult.OK)
			{
                m_ActAssoc = dlg.m_Association;
                Analyse();
			}
		}

        #endregion
        
        #region "#_--Settings events --#"

		/// <summary>
		/// Opens the online help page with the system's default handler.
		/// </summary>
		private void linkLabelHelp_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.associative-logview.example/help/onlinehelp.htm");
		}

		/// <summary>
		/// Copies the four size boxes and the DNS option into the settings, pushes the sizes into
		/// both scrolling views and recalculates their scrollbars. The resolver is then started or
		/// stopped to match the option. The values reach disk only when the form closes. int.Parse
		/// relies on the text having passed the Validating checks.
		/// </summary>
		private void buttonApplySettings_Click(object sender, System.EventArgs e)
		{
			m_AppSettings.ColWidth = int.Parse(textBoxColumnWidth.Text);
			m_AppSettings.RowHeight = int.Parse(textBoxRowHeight.Text);
			m_AppSettings.HeightColHeaders = int.Parse(textBoxColumnHeaderHeight.Text);
			m_AppSettings.WidthRowHeaders = int.Parse(textBoxRowHeaderWidth.Text);

			m_AppSettings.ReverseDNSLookup = checkBoxReverseDNSLookup.Checked;
			
			AssocMap.ColWidth = m_AppSettings.ColWidth;
			AssocMap.RowHeight = m_AppSettings.RowHeight;
			AssocMap.WidthRowHeaders = m_AppSettings.WidthRowHeaders;
			AssocMap.HeightColHeaders = m_AppSettings.HeightColHeaders;
			AssocMap.AdjustScrollbars();

			chartView1.ColWidth = m_AppSettings.ColWidth;
			chartView1.RowHeight = m_AppSettings.RowHeight;
			chartView1.WidthRowHeaders = m_AppSettings.WidthRowHeaders;
			chartView1.HeightColHeaders = m_AppSettings.HeightColHeaders;
			chartView1.AdjustScrollbars();

			m_ActView.Invalidate();

			if (m_AppSettings.ReverseDNSLookup)
				IpResolver.Start();
			else
				IpResolver.Stop();				// Falls gestartet
			
		}

		/// <summary>
		/// The domain is copied on every keystroke, so the settings always hold the current text.
		/// </summary>
		private void textBoxDomain_TextChanged(object sender, System.EventArgs e)
		{
			m_AppSettings.Domain = textBoxDomain.Text;
		}

		/// <summary>
		/// Opens the configuration-table editor modally; this handler itself does not call
		/// ConfigApply afterwards.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			DlgConfiguration dlg = new DlgConfiguration();
			
			dlg.ShowDialog();			
		}

		#endregion

		#region  "#_-- Einstellungen Validations --#"

        /// <summary>
        /// Row height must be 5 to 30.
        /// </summary>
        private void textBoxRowHeight_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
			NumericValidator(textBoxRowHeight, e, 5, 30);
        }

        /// <summary>
        /// Clears the error mark once the value has passed validation.
        /// </summary>
        private void textBoxRowHeight_Validated(object sender, System.EventArgs e)
        {
			errorProvider1.SetError(textBoxRowHeight, "");
        }
		
        /// <summary>
        /// Row header width must be 0 to 300.
        /// </summary>
        private void textBoxRowHeaderWidth_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
			NumericValidator(textBoxRowHeaderWidth, e, 0, 300);
        }

        private void textBoxRowHeaderWidth_Validated(object sender, System.EventArgs e)
        {
			errorProvider1.SetError(textBoxRowHeaderWidth, "");
        }

        /// <summary>
        /// Column width must be 5 to 30, the same range as row height.
        /// </summary>
        private void textBoxColumnWidth_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
			NumericValidator(textBoxColumnWidth, e, 5, 30);
        }

        private void textBoxColumnWidth_Validated(object sender, System.EventArgs e)
        {
			errorProvider1.SetError(textBoxColumnWidth, "");
        }

        /// <summary>
        /// Column header height must be 0 to 300.
        /// </summary>
        private void textBoxColumnHeaderHeight_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
			NumericValidator(textBoxColumnHeaderHeight, e, 0, 300);
        }

        private void textBoxColumnHeaderHeight_Validated(object sender, System.EventArgs e)
        {
			errorProvider1.SetError(textBoxColumnHeaderHeight, "");
        }

		private void linkLabelWeb_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.associative-logview.example");
		}

		/// <summary>
		/// Opens the default mail program addressed to the shown contact.
		/// </summary>
		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("mailto:info@associative-logview.example");
		}

		/// <summary>
		/// Opens Help.htm from the program folder; the designer hides this button.
		/// </summary>
		private void buttonHelp_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start(Application.StartupPath + "\\Help.htm");
		}

		/// <summary>
		/// Calls Criteria.SetDirty, as the data handlers do after a change, but does not re-run
		/// Analyse itself.
		/// </summary>
		private void checkBoxOnlyMainPages_Click(object sender, System.EventArgs e)
		{
			Criteria.SetDirty();
		}

		#endregion
    }
}
