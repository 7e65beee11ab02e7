/*
 * A Windows Forms wizard that imports spreadsheet rows into the database, one category at a time:
 * masters, user-defined fields, assets, vouchers, cost breakups, work in progress or depreciation.
 * The tabs must be passed in order: Settings builds the connection and loads the companies and
 * field definitions, Type picks the category and company, the XLS step picks the file and sheet,
 * Match Fields maps each field definition to a sheet column, and Import Data shows the rows for
 * validating and inserting. Field definitions are pipe-separated strings held in the SheetNames
 * arrays, and many methods index into them by position. The mapping grid dgMapFields and the data
 * grid dgData are shared state read by nearly every step. Validation records its verdict only as
 * cell back colours and tooltips, and Finish is enabled only when every cell is White or has no
 * colour.
 */
using System;
using System.Collections;
using System.Net.Mail;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Drawing;


namespace Fams_Control_Panel
{
    /// <summary>
    /// Wizard form whose tab pages are walked forwards and backwards with SelectTab on the current
    /// index plus or minus one, so the order of pages in tabMain must match the step order the
    /// buttons assume.
    /// </summary>
    public class Linking : System.Windows.Forms.Form
    {
        /// <summary>
        /// Container for designer components, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds the five wizard pages; each Next and Back handler moves by one index relative to
        /// the selected page.
        /// </summary>
        private System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.TabPage tbType;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rdoUdf;
        private System.Windows.Forms.Panel pnlMasters;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cboMasters;
        private System.Windows.Forms.RadioButton rdoMasters;
        private System.Windows.Forms.Button btnNextType;
        private System.Windows.Forms.TabPage tbXls;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cboSheets;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.TextBox txtFilePath;
        private System.Windows.Forms.Button btnBackXls;
        private System.Windows.Forms.Button btnNextXls;
        private System.Windows.Forms.TabPage tbMatch;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox chkMap;
        /// <summary>
        /// Mapping grid with one row per field definition: column 0 shows the field label, column 1
        /// is a combo of sheet column names, hidden column 2 holds the compulsory flag ("C" or "N")
        /// and hidden column 3 holds a master-kind flag.
        /// </summary>
        private System.Windows.Forms.DataGridView dgMapFields;
        private System.Windows.Forms.Button btnBackMatch;
        private System.Windows.Forms.Button btnNextMatch;
        private System.Windows.Forms.TabPage tbImport;
        private System.Windows.Forms.GroupBox groupBox4;
        /// <summary>
        /// Grid of sheet rows to import; validators colour its cells and tooltips, and the Finish,
        /// Next Error and insert checks read those colours back.
        /// </summary>
        private System.Windows.Forms.DataGridView dgData;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TabPage tpSettings;
        private System.Windows.Forms.Button btnNextSettings;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.ComboBox cboDBType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.TextBox txtServerName;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox cboCompanyName;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Button btnBackType;
        private System.Windows.Forms.RadioButton rdoVoucher;
        private System.Windows.Forms.RadioButton rdoAssets;
        private System.Windows.Forms.OpenFileDialog openFile;
        private System.Windows.Forms.CheckBox chkAssetCode;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button btnFinish;
        private System.Windows.Forms.Button btnValidate;
        private System.Windows.Forms.Button btnBackImport;
        private System.Windows.Forms.Label lblStatusTab1;
        private System.Windows.Forms.Label lblStatusTab3;
        private System.Windows.Forms.Label lblStatusTab4;
        private System.Windows.Forms.Label lblStatusTab5;
        private System.Windows.Forms.Label lblStatusTab2;
        private System.Windows.Forms.Label lblStatusTab6;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.ComboBox cboDBName;
        private System.Windows.Forms.Label lblPresentStatus;
        /// <summary>
        /// Read-only field label column of dgMapFields; SheetLoad appends " *" to it for compulsory
        /// fields.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        /// <summary>
        /// Combo column whose cell value names the sheet column mapped to the field; its list is
        /// replaced per cell by SheetLoad.
        /// </summary>
        private System.Windows.Forms.DataGridViewComboBoxColumn Column3;
        /// <summary>
        /// Hidden column holding "C" for compulsory and "N" otherwise; BindGrid copies it into each
        /// data column's Tag, which CheckValidations reads to enforce required values.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Compulsory;
        /// <summary>
        /// Hidden column that, for masters, carries the master-kind flag used to choose between
        /// single-column and detail imports.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Detail;
        private System.Windows.Forms.Label lblHelp;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Button btnShowNextError;
        /// <summary>
        /// Progress bar reused by every long loop; each loop resets Minimum, Maximum and Value
        /// before it starts.
        /// </summary>
        private System.Windows.Forms.ProgressBar PB;
        private System.Windows.Forms.Label lbl_pb;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.RadioButton rdoAssetBreakup;
        private System.Windows.Forms.CheckBox chkAssetBrk;
        private System.Windows.Forms.RadioButton rdoWip;
        private System.Windows.Forms.CheckBox chkwip;
        private System.Windows.Forms.Panel pnlMode;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ComboBox cboMode;
        private System.Windows.Forms.Label lblmode;
        private System.Windows.Forms.RadioButton rdoAssetDepreciation;
        private System.Windows.Forms.Panel pnlDepreciation;
        private System.Windows.Forms.ComboBox cboBook;
        private System.Windows.Forms.Label Book;
        private System.Windows.Forms.ComboBox cboSubperiod;
        private System.Windows.Forms.ComboBox cboDepYear;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        /// <summary>
        /// Public static so other classes can read them; Connect fills both, connection with the
        /// full connection string and db with the selected database type text.
        /// </summary>
        public static string connection, db;
        private DataRow[] drBrk;
        /// <summary>
        /// Row cursor for btnShowNextError, kept between clicks so each click resumes after the
        /// last error found.
        /// </summary>
        private int rowindex;
        /// <summary>
        /// Column cursor paired with rowindex; both start at 0 when the form is created.
        /// </summary>
        private int columnindex;
        private SheetNames.names settype;
        DAL.DataTier dtr = new DAL.DataTier();

        /// <summary>
        /// InitializeComponent must run first because SetConnectionParameters writes into the
        /// settings controls it creates.
        /// </summary>
        public Linking()
        {
            InitializeComponent();
            SetConnectionParameters();
        }

        /// <summary>
        /// Releases the component container when disposing, then lets the base Form release its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Builds the five tab pages (Settings, Type, Browse for XLS, Match Fields, Import Data),
        /// wires every button, radio and combo event used below, and lays out the colour legend on
        /// the import page, where each small panel's colour is paired with a label such as
        /// duplicate, datatype error, required field, already exists, does not exist, exceed length
        /// or various errors.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Linking));
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tpSettings = new System.Windows.Forms.TabPage();
            this.btnNextSettings = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.cboDBName = new System.Windows.Forms.ComboBox();
            this.cboDBType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.txtServerName = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.tbType = new System.Windows.Forms.TabPage();
            this.btnBackType = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pnlDepreciation = new System.Windows.Forms.Panel();
            this.cboSubperiod = new System.Windows.Forms.ComboBox();
            this.cboDepYear = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.cboBook = new System.Windows.Forms.ComboBox();
            this.Book = new System.Windows.Forms.Label();
            this.rdoAssetDepreciation = new System.Windows.Forms.RadioButton();
            this.pnlMode = new System.Windows.Forms.Panel();
            this.label19 = new System.Windows.Forms.Label();
            this.cboMode = new System.Windows.Forms.ComboBox();
            this.chkwip = new System.Windows.Forms.CheckBox();
            this.rdoWip = new System.Windows.Forms.RadioButton();
            this.chkAssetBrk = new System.Windows.Forms.CheckBox();
            this.rdoAssetBreakup = new System.Windows.Forms.RadioButton();
            this.rdoVoucher = new System.Windows.Forms.RadioButton();
            this.rdoAssets = new System.Windows.Forms.RadioButton();
            this.cboCompanyName = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.rdoUdf = new System.Windows.Forms.RadioButton();
            this.pnlMasters = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.cboMasters = new System.Windows.Forms.ComboBox();
            this.rdoMasters = new System.Windows.Forms.RadioButton();
            this.btnNextType = new System.Windows.Forms.Button();
            this.tbXls = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cboSheets = new System.Windows.Forms.ComboBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.txtFilePath = new System.Windows.Forms.TextBox();
            this.btnBackXls = new System.Windows.Forms.Button();
            this.btnNextXls = new System.Windows.Forms.Button();
            this.tbMatch = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chkAssetCode = new System.Windows.Forms.CheckBox();
            this.chkMap = new System.Windows.Forms.CheckBox();
            this.dgMapFields = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Compulsory = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Detail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnBackMatch = new System.Windows.Forms.Button();
            this.btnNextMatch = new System.Windows.Forms.Button();
            this.tbImport = new System.Windows.Forms.TabPage();
            this.lbl_pb = new System.Windows.Forms.Label();
            this.PB = new System.Windows.Forms.ProgressBar();
            this.btnShowNextError = new System.Windows.Forms.Button();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnFinish = new System.Windows.Forms.Button();
            this.btnValidate = new System.Windows.Forms.Button();
            this.btnBackImport = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label18 = new System.Windows.Forms.Label();
            this.panel8 = new System.Windows.Forms.Panel();
            this.label17 = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label11 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.btnDelete = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lblmode = new System.Windows.Forms.Label();
            this.dgData = new System.Windows.Forms.DataGridView();
            this.lblPresentStatus = new System.Windows.Forms.Label();
            this.openFile = new System.Windows.Forms.OpenFileDialog();
            this.lblStatusTab1 = new System.Windows.Forms.Label();
            this.lblStatusTab2 = new System.Windows.Forms.Label();
            this.lblStatusTab3 = new System.Windows.Forms.Label();
            this.lblStatusTab4 = new System.Windows.Forms.Label();
            this.lblStatusTab5 = new System.Windows.Forms.Label();
            this.lblStatusTab6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblHelp = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tabMain.SuspendLayout();
            this.tpSettings.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.tbType.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.pnlDepreciation.SuspendLayout();
            this.pnlMode.SuspendLayout();
            this.pnlMasters.SuspendLayout();
            this.tbXls.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tbMatch.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgMapFields)).BeginInit();
            this.tbImport.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tpSettings);
            this.tabMain.Controls.Add(this.tbType);
            this.tabMain.Controls.Add(this.tbXls);
            this.tabMain.Controls.Add(this.tbMatch);
            this.tabMain.Controls.Add(this.tbImport);
            this.tabMain.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabMain.HotTrack = true;
            this.tabMain.ItemSize = new System.Drawing.Size(10, 18);
            this.tabMain.Location = new System.Drawing.Point(-1, 0);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(947, 438);
            this.tabMain.TabIndex = 1;
            // 
            // tpSettings
            // 
            this.tpSettings.Controls.Add(this.btnNextSettings);
            this.tpSettings.Controls.Add(this.groupBox5);
            this.tpSettings.Location = new System.Drawing.Point(4, 22);
            this.tpSettings.Name = "tpSettings";
            this.tpSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tpSettings.Size = new System.Drawing.Size(939, 412);
            this.tpSettings.TabIndex = 4;
            this.tpSettings.Text = "Settings";
            this.tpSettings.UseVisualStyleBackColor = true;
            // 
            // btnNextSettings
            // 
            this.btnNextSettings.Location = new System.Drawing.Point(861, 386);
            this.btnNextSettings.Name = "btnNextSettings";
            this.btnNextSettings.Size = new System.Drawing.Size(75, 23);
            this.btnNextSettings.TabIndex = 10;
            this.btnNextSettings.Text = "&Next";
            this.btnNextSettings.UseVisualStyleBackColor = true;
            this.btnNextSettings.Click += new System.EventHandler(this.btnNextSettings_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox5.Controls.Add(this.cboDBName);
            this.groupBox5.Controls.Add(this.cboDBType);
            this.groupBox5.Controls.Add(this.label1);
            this.groupBox5.Controls.Add(this.txtPassword);
            this.groupBox5.Controls.Add(this.txtUserName);
            this.groupBox5.Controls.Add(this.txtServerName);
            this.groupBox5.Controls.Add(this.label12);
            this.groupBox5.Controls.Add(this.label13);
            this.groupBox5.Controls.Add(this.label14);
            this.groupBox5.Controls.Add(this.label15);
            this.groupBox5.Location = new System.Drawing.Point(6, 6);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(927, 374);
            this.groupBox5.TabIndex = 1;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Choose Database";
            // 
            // cboDBName
            // 
            this.cboDBName.FormattingEnabled = true;
            this.cboDBName.Location = new System.Drawing.Point(391, 199);
            this.cboDBName.Name = "cboDBName";
            this.cboDBName.Size = new System.Drawing.Size(207, 21);
            this.cboDBName.TabIndex = 4;
            // 
            // cboDBType
            // 
            this.cboDBType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDBType.FormattingEnabled = true;
            this.cboDBType.Items.AddRange(new object[] {
            "<-- Please Select -->",
            "MySql",
            "MSSql",
            "Oracle"});
            this.cboDBType.Location = new System.Drawing.Point(391, 113);
            this.cboDBType.Name = "cboDBType";
            this.cboDBType.Size = new System.Drawing.Size(207, 21);
            this.cboDBType.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(294, 121);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Database Type";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(391, 171);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(207, 20);
            this.txtPassword.TabIndex = 3;
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(391, 141);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(207, 20);
            this.txtUserName.TabIndex = 2;
            // 
            // txtServerName
            // 
            this.txtServerName.Location = new System.Drawing.Point(391, 85);
            this.txtServerName.Name = "txtServerName";
            this.txtServerName.Size = new System.Drawing.Size(207, 20);
            this.txtServerName.TabIndex = 0;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(294, 208);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(84, 13);
            this.label12.TabIndex = 3;
            this.label12.Text = "Database Name";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(294, 179);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 13);
            this.label13.TabIndex = 2;
            this.label13.Text = "Password";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(294, 150);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(60, 13);
            this.label14.TabIndex = 1;
            this.label14.Text = "User Name";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(294, 92);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(69, 13);
            this.label15.TabIndex = 0;
            this.label15.Text = "Server Name";
            // 
            // tbType
            // 
            this.tbType.BackColor = System.Drawing.SystemColors.Control;
            this.tbType.Controls.Add(this.btnBackType);
            this.tbType.Controls.Add(this.groupBox1);
            this.tbType.Controls.Add(this.btnNextType);
            this.tbType.Location = new System.Drawing.Point(4, 22);
            this.tbType.Name = "tbType";
            this.tbType.Padding = new System.Windows.Forms.Padding(3);
            this.tbType.Size = new System.Drawing.Size(939, 412);
            this.tbType.TabIndex = 0;
            this.tbType.Text = "Type  ";
            // 
            // btnBackType
            // 
            this.btnBackType.Location = new System.Drawing.Point(778, 383);
            this.btnBackType.Name = "btnBackType";
            this.btnBackType.Size = new System.Drawing.Size(75, 23);
            this.btnBackType.TabIndex = 23;
            this.btnBackType.Text = "&Back";
            this.btnBackType.UseVisualStyleBackColor = true;
            this.btnBackType.Click += new System.EventHandler(this.btnBackType_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pnlDepreciation);
            this.groupBox1.Controls.Add(this.rdoAssetDepreciation);
            this.groupBox1.Controls.Add(this.pnlMode);
            this.groupBox1.Controls.Add(this.chkwip);
            this.groupBox1.Controls.Add(this.rdoWip);
            this.groupBox1.Controls.Add(this.chkAssetBrk);
            this.groupBox1.Controls.Add(this.rdoAssetBreakup);
            this.groupBox1.Controls.Add(this.rdoVoucher);
            this.groupBox1.Controls.Add(this.rdoAssets);
            this.groupBox1.Controls.Add(this.cboCompanyName);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.rdoUdf);
            this.groupBox1.Controls.Add(this.pnlMasters);
            this.groupBox1.Controls.Add(this.rdoMasters);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(927, 371);
            this.groupBox1.TabIndex = 22;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Choose for which you want to import data from";
            // 
            // pnlDepreciation
            // 
            this.pnlDepreciation.Controls.Add(this.cboSubperiod);
            this.pnlDepreciation.Controls.Add(this.cboDepYear);
            this.pnlDepreciation.Controls.Add(this.label21);
            this.pnlDepreciation.Controls.Add(this.label20);
            this.pnlDepreciation.Controls.Add(this.cboBook);
            this.pnlDepreciation.Controls.Add(this.Book);
            this.pnlDepreciation.Location = new System.Drawing.Point(296, 261);
            this.pnlDepreciation.Name = "pnlDepreciation";
            this.pnlDepreciation.Size = new System.Drawing.Size(306, 100);
            this.pnlDepreciation.TabIndex = 29;
            // 
            // cboSubperiod
            // 
            this.cboSubperiod.FormattingEnabled = true;
            this.cboSubperiod.Location = new System.Drawing.Point(112, 65);
            this.cboSubperiod.Name = "cboSubperiod";
            this.cboSubperiod.Size = new System.Drawing.Size(159, 21);
            this.cboSubperiod.TabIndex = 32;
            // 
            // cboDepYear
            // 
            this.cboDepYear.FormattingEnabled = true;
            this.cboDepYear.Location = new System.Drawing.Point(112, 36);
            this.cboDepYear.Name = "cboDepYear";
            this.cboDepYear.Size = new System.Drawing.Size(159, 21);
            this.cboDepYear.TabIndex = 31;
            this.cboDepYear.SelectedIndexChanged += new System.EventHandler(this.cboDepYear_SelectedIndexChanged);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(13, 73);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(59, 13);
            this.label21.TabIndex = 30;
            this.label21.Text = "Sub Period";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(13, 44);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(92, 13);
            this.label20.TabIndex = 29;
            this.label20.Text = "Depreciation Year";
            // 
            // cboBook
            // 
            this.cboBook.FormattingEnabled = true;
            this.cboBook.Location = new System.Drawing.Point(111, 3);
            this.cboBook.Name = "cboBook";
            this.cboBook.Size = new System.Drawing.Size(159, 21);
            this.cboBook.TabIndex = 28;
            this.cboBook.SelectedIndexChanged += new System.EventHandler(this.cboBook_SelectedIndexChanged);
            // 
            // Book
            // 
            this.Book.AutoSize = true;
            this.Book.Location = new System.Drawing.Point(13, 11);
            this.Book.Name = "Book";
            this.Book.Size = new System.Drawing.Size(32, 13);
            this.Book.TabIndex = 27;
            this.Book.Text = "Book";
            // 
            // rdoAssetDepreciation
            // 
            this.rdoAssetDepreciation.AutoSize = true;
            this.rdoAssetDepreciation.Location = new System.Drawing.Point(186, 261);
            this.rdoAssetDepreciation.Name = "rdoAssetDepreciation";
            this.rdoAssetDepreciation.Size = new System.Drawing.Size(85, 17);
            this.rdoAssetDepreciation.TabIndex = 26;
            this.rdoAssetDepreciation.TabStop = true;
            this.rdoAssetDepreciation.Text = "Depreciation";
            this.rdoAssetDepreciation.UseVisualStyleBackColor = true;
            this.rdoAssetDepreciation.CheckedChanged += new System.EventHandler(this.rdoAssetDepreciation_CheckedChanged);
            // 
            // pnlMode
            // 
            this.pnlMode.Controls.Add(this.label19);
            this.pnlMode.Controls.Add(this.cboMode);
            this.pnlMode.Location = new System.Drawing.Point(285, 160);
            this.pnlMode.Name = "pnlMode";
            this.pnlMode.Size = new System.Drawing.Size(302, 29);
            this.pnlMode.TabIndex = 25;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(8, 8);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(105, 13);
            this.label19.TabIndex = 15;
            this.label19.Text = "Please  Select Mode";
            // 
            // cboMode
            // 
            this.cboMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMode.FormattingEnabled = true;
            this.cboMode.Items.AddRange(new object[] {
            "<-- Please Select -->",
            "Add",
            "Edit"});
            this.cboMode.Location = new System.Drawing.Point(133, 3);
            this.cboMode.Name = "cboMode";
            this.cboMode.Size = new System.Drawing.Size(159, 21);
            this.cboMode.TabIndex = 8;
            // 
            // chkwip
            // 
            this.chkwip.AutoSize = true;
            this.chkwip.Checked = true;
            this.chkwip.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkwip.Location = new System.Drawing.Point(327, 240);
            this.chkwip.Name = "chkwip";
            this.chkwip.Size = new System.Drawing.Size(275, 17);
            this.chkwip.TabIndex = 24;
            this.chkwip.Text = "Do you wish to copy masters fields from parent asset.";
            this.chkwip.UseVisualStyleBackColor = true;
            // 
            // rdoWip
            // 
            this.rdoWip.AutoSize = true;
            this.rdoWip.Location = new System.Drawing.Point(186, 237);
            this.rdoWip.Name = "rdoWip";
            this.rdoWip.Size = new System.Drawing.Size(135, 17);
            this.rdoWip.TabIndex = 23;
            this.rdoWip.TabStop = true;
            this.rdoWip.Text = "Work in progress (WIP)";
            this.rdoWip.UseVisualStyleBackColor = true;
            this.rdoWip.CheckedChanged += new System.EventHandler(this.rdoWip_CheckedChanged);
            // 
            // chkAssetBrk
            // 
            this.chkAssetBrk.AutoSize = true;
            this.chkAssetBrk.Location = new System.Drawing.Point(285, 215);
            this.chkAssetBrk.Name = "chkAssetBrk";
            this.chkAssetBrk.Size = new System.Drawing.Size(260, 17);
            this.chkAssetBrk.TabIndex = 22;
            this.chkAssetBrk.Text = "Delete existing cost breakup record before import.";
            this.chkAssetBrk.UseVisualStyleBackColor = true;
            // 
            // rdoAssetBreakup
            // 
            this.rdoAssetBreakup.AutoSize = true;
            this.rdoAssetBreakup.Location = new System.Drawing.Point(185, 214);
            this.rdoAssetBreakup.Name = "rdoAssetBreakup";
            this.rdoAssetBreakup.Size = new System.Drawing.Size(94, 17);
            this.rdoAssetBreakup.TabIndex = 21;
            this.rdoAssetBreakup.TabStop = true;
            this.rdoAssetBreakup.Text = "Asset Breakup";
            this.rdoAssetBreakup.UseVisualStyleBackColor = true;
            this.rdoAssetBreakup.CheckedChanged += new System.EventHandler(this.rdoAssetBreakup_CheckedChanged);
            // 
            // rdoVoucher
            // 
            this.rdoVoucher.AutoSize = true;
            this.rdoVoucher.Location = new System.Drawing.Point(185, 191);
            this.rdoVoucher.Name = "rdoVoucher";
            this.rdoVoucher.Size = new System.Drawing.Size(65, 17);
            this.rdoVoucher.TabIndex = 20;
            this.rdoVoucher.TabStop = true;
            this.rdoVoucher.Text = "Voucher";
            this.rdoVoucher.UseVisualStyleBackColor = true;
            this.rdoVoucher.CheckedChanged += new System.EventHandler(this.rdoVoucher_CheckedChanged);
            // 
            // rdoAssets
            // 
            this.rdoAssets.AutoSize = true;
            this.rdoAssets.Location = new System.Drawing.Point(185, 168);
            this.rdoAssets.Name = "rdoAssets";
            this.rdoAssets.Size = new System.Drawing.Size(56, 17);
            this.rdoAssets.TabIndex = 19;
            this.rdoAssets.TabStop = true;
            this.rdoAssets.Text = "Assets";
            this.rdoAssets.UseVisualStyleBackColor = true;
            this.rdoAssets.CheckedChanged += new System.EventHandler(this.rdoAssets_CheckedChanged);
            // 
            // cboCompanyName
            // 
            this.cboCompanyName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCompanyName.FormattingEnabled = true;
            this.cboCompanyName.Location = new System.Drawing.Point(293, 85);
            this.cboCompanyName.Name = "cboCompanyName";
            this.cboCompanyName.Size = new System.Drawing.Size(188, 21);
            this.cboCompanyName.TabIndex = 18;
            this.cboCompanyName.SelectedIndexChanged += new System.EventHandler(this.cboCompanyName_SelectedIndexChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(183, 88);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(82, 13);
            this.label16.TabIndex = 18;
            this.label16.Text = "Company Name";
            // 
            // rdoUdf
            // 
            this.rdoUdf.AutoSize = true;
            this.rdoUdf.Location = new System.Drawing.Point(186, 145);
            this.rdoUdf.Name = "rdoUdf";
            this.rdoUdf.Size = new System.Drawing.Size(42, 17);
            this.rdoUdf.TabIndex = 15;
            this.rdoUdf.TabStop = true;
            this.rdoUdf.Text = "Udf";
            this.rdoUdf.UseVisualStyleBackColor = true;
            this.rdoUdf.CheckedChanged += new System.EventHandler(this.rdoUdf_CheckedChanged);
            // 
            // pnlMasters
            // 
            this.pnlMasters.Controls.Add(this.label4);
            this.pnlMasters.Controls.Add(this.cboMasters);
            this.pnlMasters.Location = new System.Drawing.Point(285, 122);
            this.pnlMasters.Name = "pnlMasters";
            this.pnlMasters.Size = new System.Drawing.Size(339, 29);
            this.pnlMasters.TabIndex = 14;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(70, 13);
            this.label4.TabIndex = 15;
            this.label4.Text = "Choose Type";
            // 
            // cboMasters
            // 
            this.cboMasters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMasters.FormattingEnabled = true;
            this.cboMasters.Location = new System.Drawing.Point(81, 3);
            this.cboMasters.Name = "cboMasters";
            this.cboMasters.Size = new System.Drawing.Size(250, 21);
            this.cboMasters.TabIndex = 8;
            this.cboMasters.SelectedIndexChanged += new System.EventHandler(this.cboMasters_SelectedIndexChanged);
            // 
            // rdoMasters
            // 
            this.rdoMasters.AutoSize = true;
            this.rdoMasters.Location = new System.Drawing.Point(185, 122);
            this.rdoMasters.Name = "rdoMasters";
            this.rdoMasters.Size = new System.Drawing.Size(62, 17);
            this.rdoMasters.TabIndex = 13;
            this.rdoMasters.TabStop = true;
            this.rdoMasters.Text = "Masters";
            this.rdoMasters.UseVisualStyleBackColor = true;
            this.rdoMasters.CheckedChanged += new System.EventHandler(this.rdoMasters_CheckedChanged);
            // 
            // btnNextType
            // 
            this.btnNextType.Location = new System.Drawing.Point(858, 383);
            this.btnNextType.Name = "btnNextType";
            this.btnNextType.Size = new System.Drawing.Size(75, 23);
            this.btnNextType.TabIndex = 0;
            this.btnNextType.Text = "&Next";
            this.btnNextType.UseVisualStyleBackColor = true;
            this.btnNextType.Click += new System.EventHandler(this.btnNextType_Click);
            // 
            // tbXls
            // 
            this.tbXls.BackColor = System.Drawing.SystemColors.Control;
            this.tbXls.Controls.Add(this.groupBox2);
            this.tbXls.Controls.Add(this.btnBackXls);
            this.tbXls.Controls.Add(this.btnNextXls);
            this.tbXls.Location = new System.Drawing.Point(4, 22);
            this.tbXls.Name = "tbXls";
            this.tbXls.Padding = new System.Windows.Forms.Padding(3);
            this.tbXls.Size = new System.Drawing.Size(939, 412);
            this.tbXls.TabIndex = 1;
            this.tbXls.Text = "Browse for XLS";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.cboSheets);
            this.groupBox2.Controls.Add(this.btnBrowse);
            this.groupBox2.Controls.Add(this.txtFilePath);
            this.groupBox2.Location = new System.Drawing.Point(6, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(927, 371);
            this.groupBox2.TabIndex = 23;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Browse to the XLS sheet";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(84, 126);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(105, 13);
            this.label6.TabIndex = 22;
            this.label6.Text = "Choose Sheet Name";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(84, 90);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(139, 13);
            this.label5.TabIndex = 21;
            this.label5.Text = "Browse XLS Sheet to import";
            // 
            // cboSheets
            // 
            this.cboSheets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSheets.FormattingEnabled = true;
            this.cboSheets.Location = new System.Drawing.Point(229, 118);
            this.cboSheets.Name = "cboSheets";
            this.cboSheets.Size = new System.Drawing.Size(206, 21);
            this.cboSheets.TabIndex = 20;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(582, 82);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 21);
            this.btnBrowse.TabIndex = 19;
            this.btnBrowse.Text = "B&rowse...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtFilePath
            // 
            this.txtFilePath.Location = new System.Drawing.Point(229, 83);
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.Size = new System.Drawing.Size(347, 20);
            this.txtFilePath.TabIndex = 18;
            this.txtFilePath.Tag = "File Path";
            // 
            // btnBackXls
            // 
            this.btnBackXls.Location = new System.Drawing.Point(779, 383);
            this.btnBackXls.Name = "btnBackXls";
            this.btnBackXls.Size = new System.Drawing.Size(75, 23);
            this.btnBackXls.TabIndex = 2;
            this.btnBackXls.Text = "&Back";
            this.btnBackXls.UseVisualStyleBackColor = true;
            this.btnBackXls.Click += new System.EventHandler(this.btnBackXls_Click);
            // 
            // btnNextXls
            // 
            this.btnNextXls.Location = new System.Drawing.Point(857, 383);
            this.btnNextXls.Name = "btnNextXls";
            this.btnNextXls.Size = new System.Drawing.Size(75, 23);
            this.btnNextXls.TabIndex = 1;
            this.btnNextXls.Text = "&Next";
            this.btnNextXls.UseVisualStyleBackColor = true;
            this.btnNextXls.Click += new System.EventHandler(this.btnNextXls_Click);
            // 
            // tbMatch
            // 
            this.tbMatch.BackColor = System.Drawing.SystemColors.Control;
            this.tbMatch.Controls.Add(this.groupBox3);
            this.tbMatch.Controls.Add(this.btnBackMatch);
            this.tbMatch.Controls.Add(this.btnNextMatch);
            this.tbMatch.Location = new System.Drawing.Point(4, 22);
            this.tbMatch.Name = "tbMatch";
            this.tbMatch.Size = new System.Drawing.Size(939, 412);
            this.tbMatch.TabIndex = 2;
            this.tbMatch.Text = "Match Fields";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chkAssetCode);
            this.groupBox3.Controls.Add(this.chkMap);
            this.groupBox3.Controls.Add(this.dgMapFields);
            this.groupBox3.Location = new System.Drawing.Point(3, 1);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(933, 379);
            this.groupBox3.TabIndex = 24;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Map required  fields";
            // 
            // chkAssetCode
            // 
            this.chkAssetCode.AutoSize = true;
            this.chkAssetCode.Checked = true;
            this.chkAssetCode.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAssetCode.Location = new System.Drawing.Point(273, 42);
            this.chkAssetCode.Name = "chkAssetCode";
            this.chkAssetCode.Size = new System.Drawing.Size(127, 17);
            this.chkAssetCode.TabIndex = 25;
            this.chkAssetCode.Text = "Generate Asset Code";
            this.chkAssetCode.UseVisualStyleBackColor = true;
            this.chkAssetCode.CheckedChanged += new System.EventHandler(this.chkAssetCode_CheckedChanged);
            // 
            // chkMap
            // 
            this.chkMap.AutoSize = true;
            this.chkMap.Checked = true;
            this.chkMap.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMap.Location = new System.Drawing.Point(273, 19);
            this.chkMap.Name = "chkMap";
            this.chkMap.Size = new System.Drawing.Size(227, 17);
            this.chkMap.TabIndex = 24;
            this.chkMap.Text = "Map fields on basis of name automatically?";
            this.chkMap.UseVisualStyleBackColor = true;
            this.chkMap.CheckedChanged += new System.EventHandler(this.chkMap_CheckedChanged);
            // 
            // dgMapFields
            // 
            this.dgMapFields.AllowUserToAddRows = false;
            this.dgMapFields.AllowUserToDeleteRows = false;
            this.dgMapFields.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgMapFields.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column3,
            this.Compulsory,
            this.Detail});
            this.dgMapFields.Location = new System.Drawing.Point(265, 65);
            this.dgMapFields.Name = "dgMapFields";
            this.dgMapFields.RowHeadersVisible = false;
            this.dgMapFields.Size = new System.Drawing.Size(437, 308);
            this.dgMapFields.TabIndex = 3;
            this.dgMapFields.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgMapFields_DataError);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Name";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 210;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "Map Names";
            this.Column3.Items.AddRange(new object[] {
            "<Please Select>"});
            this.Column3.Name = "Column3";
            this.Column3.Width = 195;
            // 
            // Compulsory
            // 
            this.Compulsory.HeaderText = "Compulsory";
            this.Compulsory.Name = "Compulsory";
            this.Compulsory.Visible = false;
            // 
            // Detail
            // 
            this.Detail.HeaderText = "Detail";
            this.Detail.Name = "Detail";
            this.Detail.Visible = false;
            // 
            // btnBackMatch
            // 
            this.btnBackMatch.Location = new System.Drawing.Point(780, 386);
            this.btnBackMatch.Name = "btnBackMatch";
            this.btnBackMatch.Size = new System.Drawing.Size(75, 23);
            this.btnBackMatch.TabIndex = 4;
            this.btnBackMatch.Text = "&Back";
            this.btnBackMatch.UseVisualStyleBackColor = true;
            this.btnBackMatch.Click += new System.EventHandler(this.btnBackMatch_Click);
            // 
            // btnNextMatch
            // 
            this.btnNextMatch.Location = new System.Drawing.Point(861, 386);
            this.btnNextMatch.Name = "btnNextMatch";
            this.btnNextMatch.Size = new System.Drawing.Size(75, 23);
            this.btnNextMatch.TabIndex = 3;
            this.btnNextMatch.Text = "&Next";
            this.btnNextMatch.UseVisualStyleBackColor = true;
            this.btnNextMatch.Click += new System.EventHandler(this.btnNextMatch_Click);
            // 
            // tbImport
            // 
            this.tbImport.BackColor = System.Drawing.SystemColors.Control;
            this.tbImport.Controls.Add(this.lbl_pb);
            this.tbImport.Controls.Add(this.PB);
            this.tbImport.Controls.Add(this.btnShowNextError);
            this.tbImport.Controls.Add(this.flowLayoutPanel1);
            this.tbImport.Controls.Add(this.groupBox6);
            this.tbImport.Controls.Add(this.groupBox4);
            this.tbImport.Controls.Add(this.lblPresentStatus);
            this.tbImport.Location = new System.Drawing.Point(4, 22);
            this.tbImport.Name = "tbImport";
            this.tbImport.Size = new System.Drawing.Size(939, 412);
            this.tbImport.TabIndex = 3;
            this.tbImport.Text = "Import Data";
            // 
            // lbl_pb
            // 
            this.lbl_pb.BackColor = System.Drawing.Color.Transparent;
            this.lbl_pb.Location = new System.Drawing.Point(172, 390);
            this.lbl_pb.Name = "lbl_pb";
            this.lbl_pb.Size = new System.Drawing.Size(498, 16);
            this.lbl_pb.TabIndex = 32;
            this.lbl_pb.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // PB
            // 
            this.PB.Location = new System.Drawing.Point(532, 375);
            this.PB.Name = "PB";
            this.PB.Size = new System.Drawing.Size(138, 11);
            this.PB.TabIndex = 31;
            this.PB.Visible = false;
            // 
            // btnShowNextError
            // 
            this.btnShowNextError.Location = new System.Drawing.Point(864, 329);
            this.btnShowNextError.Name = "btnShowNextError";
            this.btnShowNextError.Size = new System.Drawing.Size(69, 23);
            this.btnShowNextError.TabIndex = 30;
            this.btnShowNextError.Text = "Next Error";
            this.btnShowNextError.UseVisualStyleBackColor = true;
            this.btnShowNextError.Click += new System.EventHandler(this.btnShowNextError_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.btnFinish);
            this.flowLayoutPanel1.Controls.Add(this.btnValidate);
            this.flowLayoutPanel1.Controls.Add(this.btnBackImport);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(691, 379);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(245, 27);
            this.flowLayoutPanel1.TabIndex = 21;
            // 
            // btnFinish
            // 
            this.btnFinish.Location = new System.Drawing.Point(167, 3);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(75, 23);
            this.btnFinish.TabIndex = 22;
            this.btnFinish.Text = "&Finish";
            this.btnFinish.UseVisualStyleBackColor = true;
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            // 
            // btnValidate
            // 
            this.btnValidate.Location = new System.Drawing.Point(86, 3);
            this.btnValidate.Name = "btnValidate";
            this.btnValidate.Size = new System.Drawing.Size(75, 23);
            this.btnValidate.TabIndex = 23;
            this.btnValidate.Text = "&Validate";
            this.btnValidate.UseVisualStyleBackColor = true;
            this.btnValidate.Click += new System.EventHandler(this.btnValidate_Click);
            // 
            // btnBackImport
            // 
            this.btnBackImport.Location = new System.Drawing.Point(5, 3);
            this.btnBackImport.Name = "btnBackImport";
            this.btnBackImport.Size = new System.Drawing.Size(75, 23);
            this.btnBackImport.TabIndex = 21;
            this.btnBackImport.Text = "&Back";
            this.btnBackImport.UseVisualStyleBackColor = true;
            this.btnBackImport.Click += new System.EventHandler(this.btnBackImport_Click);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label18);
            this.groupBox6.Controls.Add(this.panel8);
            this.groupBox6.Controls.Add(this.label17);
            this.groupBox6.Controls.Add(this.panel7);
            this.groupBox6.Controls.Add(this.label3);
            this.groupBox6.Controls.Add(this.panel6);
            this.groupBox6.Controls.Add(this.label8);
            this.groupBox6.Controls.Add(this.panel3);
            this.groupBox6.Controls.Add(this.label11);
            this.groupBox6.Controls.Add(this.panel5);
            this.groupBox6.Controls.Add(this.label10);
            this.groupBox6.Controls.Add(this.label9);
            this.groupBox6.Controls.Add(this.btnDelete);
            this.groupBox6.Controls.Add(this.label7);
            this.groupBox6.Controls.Add(this.panel4);
            this.groupBox6.Controls.Add(this.panel2);
            this.groupBox6.Controls.Add(this.panel1);
            this.groupBox6.Location = new System.Drawing.Point(7, 306);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(848, 63);
            this.groupBox6.TabIndex = 7;
            this.groupBox6.TabStop = false;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(692, 13);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(73, 42);
            this.label18.TabIndex = 37;
            this.label18.Text = "Various Errors. See Tooltip of Cell";
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.Orange;
            this.panel8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel8.Location = new System.Drawing.Point(675, 13);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(15, 15);
            this.panel8.TabIndex = 36;
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(624, 13);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(47, 42);
            this.label17.TabIndex = 34;
            this.label17.Text = "Exceed Length";
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel7.Location = new System.Drawing.Point(607, 13);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(15, 15);
            this.panel7.TabIndex = 28;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(555, 13);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 42);
            this.label3.TabIndex = 33;
            this.label3.Text = "Does not exist";
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel6.Location = new System.Drawing.Point(538, 13);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(15, 15);
            this.panel6.TabIndex = 27;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(237, 13);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 45);
            this.label8.TabIndex = 28;
            this.label8.Text = "Duplicate entry in Grid";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Green;
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Location = new System.Drawing.Point(221, 13);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(15, 15);
            this.panel3.TabIndex = 26;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(393, 13);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(52, 42);
            this.label11.TabIndex = 32;
            this.label11.Text = "Required field";
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.Yellow;
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel5.Location = new System.Drawing.Point(378, 13);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(15, 15);
            this.panel5.TabIndex = 31;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(165, 13);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(42, 30);
            this.label10.TabIndex = 30;
            this.label10.Text = "Proper Data";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(472, 13);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(63, 42);
            this.label9.TabIndex = 29;
            this.label9.Text = "Data already exists in DB";
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(6, 9);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(122, 23);
            this.btnDelete.TabIndex = 21;
            this.btnDelete.Text = "Delete Record";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(311, 13);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(55, 34);
            this.label7.TabIndex = 27;
            this.label7.Text = "Datatype error";
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Wheat;
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Location = new System.Drawing.Point(455, 13);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(15, 15);
            this.panel4.TabIndex = 26;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Location = new System.Drawing.Point(149, 13);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(15, 15);
            this.panel2.TabIndex = 26;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Red;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Location = new System.Drawing.Point(296, 13);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(15, 15);
            this.panel1.TabIndex = 25;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.lblmode);
            this.groupBox4.Controls.Add(this.dgData);
            this.groupBox4.Location = new System.Drawing.Point(3, 1);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(933, 301);
            this.groupBox4.TabIndex = 8;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Records display";
            // 
            // lblmode
            // 
            this.lblmode.AutoSize = true;
            this.lblmode.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblmode.Location = new System.Drawing.Point(9, 16);
            this.lblmode.Name = "lblmode";
            this.lblmode.Size = new System.Drawing.Size(133, 13);
            this.lblmode.TabIndex = 6;
            this.lblmode.Text = "Currently Importing Mode :-";
            // 
            // dgData
            // 
            this.dgData.AllowUserToAddRows = false;
            this.dgData.AllowUserToDeleteRows = false;
            this.dgData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Verdana", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgData.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgData.Location = new System.Drawing.Point(4, 34);
            this.dgData.Name = "dgData";
            this.dgData.ShowCellErrors = false;
            this.dgData.ShowRowErrors = false;
            this.dgData.Size = new System.Drawing.Size(923, 267);
            this.dgData.TabIndex = 5;
            this.dgData.Tag = "ignore";
            this.dgData.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgData_DataError);
            this.dgData.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgData_DataBindingComplete);
            // 
            // lblPresentStatus
            // 
            this.lblPresentStatus.AutoSize = true;
            this.lblPresentStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblPresentStatus.Location = new System.Drawing.Point(12, 375);
            this.lblPresentStatus.Name = "lblPresentStatus";
            this.lblPresentStatus.Size = new System.Drawing.Size(78, 13);
            this.lblPresentStatus.TabIndex = 29;
            this.lblPresentStatus.Text = "Duplicate entry";
            // 
            // openFile
            // 
            this.openFile.Filter = "Backup|*.xls|All files|*.*";
            // 
            // lblStatusTab1
            // 
            this.lblStatusTab1.AutoSize = true;
            this.lblStatusTab1.Location = new System.Drawing.Point(10, 450);
            this.lblStatusTab1.Name = "lblStatusTab1";
            this.lblStatusTab1.Size = new System.Drawing.Size(0, 13);
            this.lblStatusTab1.TabIndex = 2;
            // 
            // lblStatusTab2
            // 
            this.lblStatusTab2.AutoSize = true;
            this.lblStatusTab2.Location = new System.Drawing.Point(10, 472);
            this.lblStatusTab2.Name = "lblStatusTab2";
            this.lblStatusTab2.Size = new System.Drawing.Size(0, 13);
            this.lblStatusTab2.TabIndex = 3;
            // 
            // lblStatusTab3
            // 
            this.lblStatusTab3.AutoSize = true;
            this.lblStatusTab3.Location = new System.Drawing.Point(10, 494);
            this.lblStatusTab3.Name = "lblStatusTab3";
            this.lblStatusTab3.Size = new System.Drawing.Size(0, 13);
            this.lblStatusTab3.TabIndex = 4;
            // 
            // lblStatusTab4
            // 
            this.lblStatusTab4.AutoSize = true;
            this.lblStatusTab4.Location = new System.Drawing.Point(10, 516);
            this.lblStatusTab4.Name = "lblStatusTab4";
            this.lblStatusTab4.Size = new System.Drawing.Size(0, 13);
            this.lblStatusTab4.TabIndex = 5;
            // 
            // lblStatusTab5
            // 
            this.lblStatusTab5.AutoSize = true;
            this.lblStatusTab5.Location = new System.Drawing.Point(10, 538);
            this.lblStatusTab5.Name = "lblStatusTab5";
            this.lblStatusTab5.Size = new System.Drawing.Size(0, 13);
            this.lblStatusTab5.TabIndex = 6;
            // 
            // lblStatusTab6
            // 
            this.lblStatusTab6.AutoSize = true;
            this.lblStatusTab6.Location = new System.Drawing.Point(10, 571);
            this.lblStatusTab6.Name = "lblStatusTab6";
            this.lblStatusTab6.Size = new System.Drawing.Size(0, 13);
            this.lblStatusTab6.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.label2.Location = new System.Drawing.Point(2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(911, 24);
            this.label2.TabIndex = 9;
            // 
            // lblHelp
            // 
            this.lblHelp.BackColor = System.Drawing.Color.White;
            this.lblHelp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblHelp.Location = new System.Drawing.Point(474, 24);
            this.lblHelp.Name = "lblHelp";
            this.lblHelp.Size = new System.Drawing.Size(468, 187);
            this.lblHelp.TabIndex = 14;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(923, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(21, 20);
            this.pictureBox1.TabIndex = 8;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // Linking
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(946, 593);
            this.Controls.Add(this.lblHelp);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblStatusTab6);
            this.Controls.Add(this.lblStatusTab5);
            this.Controls.Add(this.lblStatusTab4);
            this.Controls.Add(this.lblStatusTab3);
            this.Controls.Add(this.lblStatusTab2);
            this.Controls.Add(this.lblStatusTab1);
            this.Controls.Add(this.tabMain);
            this.MaximizeBox = false;
            this.Name = "Linking";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Evnolix AssetExpert Data Import ";
            this.Load += new System.EventHandler(this.Linking_Load);
            this.tabMain.ResumeLayout(false);
            this.tpSettings.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.tbType.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.pnlDepreciation.ResumeLayout(false);
            this.pnlDepreciation.PerformLayout();
            this.pnlMode.ResumeLayout(false);
            this.pnlMode.PerformLayout();
            this.pnlMasters.ResumeLayout(false);
            this.pnlMasters.PerformLayout();
            this.tbXls.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tbMatch.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgMapFields)).EndInit();
            this.tbImport.ResumeLayout(false);
            this.tbImport.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Source of field definitions, sheet names, sheet columns and sheet data; shared by every
        /// step.
        /// </summary>
        SheetNames sn = new SheetNames();
        /// <summary>
        /// Last data set read from the sheet by btnNextMatch_Click; BindGrid binds its first table
        /// to dgData.
        /// </summary>
        DataSet dtset = new DataSet();
        /// <summary>
        /// Field definition arrays for each import category, filled by LoadRestColnames after
        /// connecting. Each entry is a pipe-separated string; code here reads part 0 as the field
        /// name, part 2 as the data type, part 3 as the compulsory flag, part 4 as the control kind
        /// and part 5 as a length rule.
        /// </summary>
        string[] assetnames = new string[] { };
        string[] udfnames = new string[] { };
        string[] vouchernames = new string[] { };
        string[] assetbreakup = new string[] { };
        string[] wip = new string[] { };
        string[] depreciation = new string[] { };
        /// <summary>
        /// Master definitions; part 6 is "N" for single-column masters and "M" for masters that use
        /// the detailnames fields.
        /// </summary>
        string[] masternames = new string[] { };
        /// <summary>
        /// Fields of a detail master; the entry named "Name" stands for the master's own name
        /// column.
        /// </summary>
        string[] detailnames = new string[] { };
        /// <summary>
        /// Connection string read from the CS setting; when not empty it replaces the one Connect
        /// builds from the form fields.
        /// </summary>
        string backupString = "";
        /// <summary>
        /// WIP grid column header names, found by columnName and used by the WIP checks in
        /// CheckValidations and ChecckBookId.
        /// </summary>
        string colwipParent = string.Empty;
        string colwipCodeName = string.Empty;
        string colwipTypeName = string.Empty;
        string colwipUseDate = string.Empty;
        string colwipBookName = string.Empty;
        /// <summary>
        /// Ids taken from the depreciation combos when InsertData runs.
        /// </summary>
        string bookid = string.Empty;
        string periodid = string.Empty;
        string subperiodid = string.Empty;
        /// <summary>
        /// Set to false by btnNextMatch_Click when the depreciation opening or closing field is
        /// left unmapped, then passed to the depreciation insert; nothing shown here sets them back
        /// to true.
        /// </summary>
        bool isOpeningBal = true;
        bool isClosingBal = true;

        #region Connect --  This method is used to connect to database with the parameters entered via this form.

        /// <summary>
        /// Builds the connection string, then loads the company list and the field definitions;
        /// every later step depends on what this fills in.
        /// </summary>
        public void Connect()
        {

            string server = txtServerName.Text;
            string db = Conversion.C.Str(cboDBType.SelectedItem);
            Linking.db = db;
            string username = txtUserName.Text;
            string password = txtPassword.Text;
            string database = cboDBName.Text;
            // Allow Zero Datetime is a MySql.Data option that lets zero dates be read instead of
            // raising an error. SqlConnection rejects it, so it is added for MySql only.
            connection = "server=" + server + ";database=" + database + ";uid=" + username + ";pwd=" + password + ";" + (db == "MySql" ? "Allow Zero Datetime=true;" : "");
            // The stored CS string, when present, overrides everything typed on the settings page.
            if (backupString != "") { connection = backupString; }
            // The first data call after the connection is set; "Company" selects the company list.
            FamsData FData = (FamsData)GetInstance.GetClass("LoadDdl", dgData, PB, lbl_pb, dgMapFields);
            DataTable dt = FData.SelectData("Company");

            // A placeholder row with id "0" is inserted at the top so index 0 means nothing
            // chosen; btnNextType_Click rejects index 0 and rdoAssetDepreciation_CheckedChanged
            // rejects value "0".
            DataRow dr = dt.NewRow();
            dr[0] = "0";
            dr[1] = "<-- Please Select -->";
            dt.Rows.InsertAt(dr, 0);
            // Each company row also carries an autoasset column, which btnNextMatch_Click checks
            // before allowing generated asset codes.
            cboCompanyName.DataSource = dt;
            cboCompanyName.DisplayMember = Conversion.C.Str(dt.Columns["companyname"]);
            cboCompanyName.ValueMember = Conversion.C.Str(dt.Columns["company_pid"]);

            // Defaults the mode to "Add" (index 1); index 0 is the placeholder that
            // btnNextType_Click rejects.
            cboMode.SelectedIndex = 1;
            // Master names must be loaded before the Type page is shown because the masters radio
            // is checked by default and reads this list.
            LoadMasterDdl();

            // Caches every other category's definitions; LoadDGFirCol, SheetLoad, BindGrid and
            // CheckValidations index these arrays.
            LoadRestColnames();
        }
        #endregion

        /// <summary>
        /// Moves from the file step to field mapping: builds the mapping rows for the chosen
        /// category, fills each row's sheet-column list, then adjusts the asset-code option.
        /// </summary>
        private void btnNextXls_Click(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            if (txtFilePath.Text == "")
            {
                MessageBox.Show("Please select the XLS sheet you require to import data from!", BootUp.Title,
                    MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                this.Cursor = Cursors.Default;
                return;
            }
            // The tab changes before the grid is filled, so the mapping page is visible while
            // LoadDGFirCol and SheetLoad run.
            tabMain.SelectTab(tabMain.SelectedIndex + 1);
            lblStatusTab3.Text = "STEP 3 - Selected sheet name '" + cboSheets.Text + "'.";

            // LoadDGFirCol must run before SheetLoad: it creates the rows that SheetLoad fills
            // with column lists, default mappings and star markers.
            LoadDGFirCol();
            SheetLoad();
            this.Cursor = Cursors.Default;

            // For assets the handler is called directly so the field at index 10 gets its
            // compulsory flag and label set for the current check state.
            if (rdoAssets.Checked)
            {
                chkAssetCode_CheckedChanged(chkAssetCode, new EventArgs());
            }
            // Both branches clear the check box, which raises CheckedChanged again and marks the
            // index-10 field compulsory; in Edit mode the box is also disabled so generation
            // cannot be turned on.
            if (Users.Mode == "Edit")
            {
                chkAssetCode.Checked = false;
                chkAssetCode.Enabled = false;
            }
            else
            {
                chkAssetCode.Checked = false;
                chkAssetCode.Enabled = true;
            }
        }

        /// <summary>
        /// Validates the settings page in field order, showing the first problem only, then
        /// connects and advances; the database name is not checked here.
        /// </summary>
        private void btnNextSettings_Click(object sender, System.EventArgs e)
        {
            if (txtServerName.Text == "")
            {
                MessageBox.Show("Please enter Server Name (eg. localhost or 127.0.0.1)", BootUp.Title,
                    MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                return;
            }
            // Index 0 is the "<-- Please Select -->" entry, so any index at or below 0 means no
            // type chosen.
            if (cboDBType.SelectedIndex <= 0)
            {
                MessageBox.Show("Please select Database Type", BootUp.Title,
                    MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                return;
            }

            if (txtUserName.Text == "")
            {
                MessageBox.Show("Please enter Database User Name", BootUp.Title,
                    MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                return;
            }
            if (txtPassword.Text == "")
            {
                MessageBox.Show("Please enter Database Password", BootUp.Title,
                    MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                return;
            }

            // Any exception from Connect, including a failed company query, leaves the wizard on
            // the settings page with a failure status.
            try
            {
                Connect();
            }
            catch (Exception)
            {
                MessageBox.Show("Unable to Connect database. Please check the parameters");
                lblStatusTab1.Text = "STEP 1 - Connection Unsuccessful.";
                return;

            }
            // Reached only after Connect succeeded; the status line names the database combo's
            // text.
            tabMain.SelectTab(tabMain.SelectedIndex + 1);
            lblStatusTab1.Text = "STEP 1 - Connected to database '" + cboDBName.Text + "'.";

        }
        #region Step 1 || Type of Data

        /// <summary>
        /// Appends the version to the title and checks the masters radio, which runs
        /// rdoMasters_CheckedChanged to set up the Type page; the help label starts hidden and
        /// pictureBox1 toggles it.
        /// </summary>
        private void Linking_Load(object sender, System.EventArgs e)
        {
            this.Text = this.Text + "(v " + BootUp.VersionNo + ")";
            // Checking this radio raises its CheckedChanged, which shows the masters panel and
            // hides the options belonging to other categories.
            rdoMasters.Checked = true;
            lblHelp.Visible = false;
            lblHelp.Text = "Steps to be taken before importing data.\n\n • For importing Assets : \n      • It is compulsory to define Blocks, Periods, Books and Categories before importing assets.\n      • Please import all masters before importing Assets.\n\n• For importing Voucher : \n      • Please import masters of voucher before importing Vouchers.\n\n• For importing Udf.\n      • Please import masters of udf before importing Udf.";
        }


        /// <summary>
        /// Runs on both check and uncheck, so it acts only when the radio becomes checked; the
        /// other category radios hide or show panels on either event.
        /// </summary>
        private void rdoMasters_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rdoMasters.Checked == true)
            {
                pnlMasters.Visible = true;
                // Selecting index 0 only when there are items avoids an out-of-range index before
                // LoadMasterDdl has filled the combo.
                if (cboMasters.Items.Count > 0)
                {
                    cboMasters.SelectedIndex = 0;
                }

                // Hides the options that belong to other categories: the asset-code box, breakup
                // and WIP check boxes, mode panel and depreciation panel.
                chkAssetCode.Visible = false;
                btnValidate.Visible = true;
                chkAssetBrk.Visible = false;
                chkwip.Visible = false;
                pnlMode.Visible = false;
                pnlDepreciation.Visible = false;

            }
        }

        private void cboMasters_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Shows the settings for the UDF category; it runs on uncheck as well because it never
        /// tests Checked.
        /// </summary>
        private void rdoUdf_CheckedChanged(object sender, System.EventArgs e)
        {
            pnlMasters.Visible = false;
            chkAssetCode.Visible = false;
            btnValidate.Visible = true;
            chkAssetBrk.Visible = false;
            chkwip.Visible = false;
            pnlMode.Visible = false;
            pnlDepreciation.Visible = false;
        }

        /// <summary>
        /// Assets are the only category here that shows both the asset-code option and the Add/Edit
        /// mode panel.
        /// </summary>
        private void rdoAssets_CheckedChanged(object sender, System.EventArgs e)
        {
            pnlMasters.Visible = false;
            chkAssetCode.Visible = true;
            btnValidate.Visible = true;
            chkAssetBrk.Visible = false;
            chkwip.Visible = false;
            // The mode chosen here becomes Users.Mode on Next, which switches asset validation
            // between new-record and existing-record rules.
            pnlMode.Visible = true;
            pnlDepreciation.Visible = false;
        }

        /// <summary>
        /// Voucher import uses no extra options, so every optional panel is hidden.
        /// </summary>
        private void rdoVoucher_CheckedChanged(object sender, System.EventArgs e)
        {
            pnlMasters.Visible = false;
            chkAssetCode.Visible = false;
            btnValidate.Visible = true;
            chkAssetBrk.Visible = false;
            chkwip.Visible = false;
            pnlMode.Visible = false;
            pnlDepreciation.Visible = false;
        }

        #region LoadDDLMaster -- This method is used to bind the columns from the 'Masters' ArrayList to the combo box 'Masters'.
        /// <summary>
        /// Fills cboMasters with one row per master definition, showing part 0 as the name and
        /// using part 3, the compulsory flag, as the value. Example: an entry "A|b|c|C" shows "A"
        /// with value "C".
        /// </summary>
        public void LoadMasterDdl()
        {
            // Each entry must have at least four pipe-separated parts, or GetValue(3) throws.
            masternames = sn.colnames(SheetNames.names.masters);

            DataTable dtt = new DataTable();
            dtt.Columns.Add("Name");
            dtt.Columns.Add("IsCompulsory");
            // Order is kept, so the combo index matches the position in masternames.
            for (int i = 0; i < masternames.Length; i++)
            {
                DataRow dr = dtt.NewRow();
                dr["Name"] = Conversion.C.Str(masternames[i].Split('|').GetValue(0));
                dr["IsCompulsory"] = Conversion.C.Str(masternames[i].Split('|').GetValue(3));
                dtt.Rows.Add(dr);
            }

            // The DataSource assignment raises cboMasters_SelectedIndexChanged, whose body is
            // empty.
            cboMasters.DataSource = dtt;
            cboMasters.DisplayMember = Conversion.C.Str(dtt.Columns["Name"]);
            cboMasters.ValueMember = Conversion.C.Str(dtt.Columns["IsCompulsory"]);

        }
        #endregion
        #endregion

        #region LoadRestColnames
        /// <summary>
        /// Caches the definitions of every non-master category once per connection; the arrays keep
        /// the order SheetNames returns, which the mapping rows and data columns then follow.
        /// </summary>
        public void LoadRestColnames()
        {
            assetnames = sn.colnames(SheetNames.names.assets);
            udfnames = sn.colnames(SheetNames.names.udf);
            vouchernames = sn.colnames(SheetNames.names.voucher);
            detailnames = sn.colnames(SheetNames.names.details);
            assetbreakup = sn.colnames(SheetNames.names.assetbreakup);
            wip = sn.colnames(SheetNames.names.wip);
            depreciation = sn.colnames(SheetNames.names.depreciation);
        }
        #endregion

        #region Step1 Next and Back buttons

        #region btnBackType_Click
        /// <summary>
        /// Goes back to the settings page and clears the step-1 status line.
        /// </summary>
        private void btnBackType_Click(object sender, System.EventArgs e)
        {
            tabMain.SelectTab(tabMain.SelectedIndex - 1);
            lblStatusTab1.Text = "";
        }
        #endregion

        #region btnNextType_Click
        /// <summary>
        /// Checks the Type page choices, copies them into the shared Users fields used by later
        /// steps, and advances.
        /// </summary>
        private void btnNextType_Click(object sender, System.EventArgs e)
        {
            // Clears previously imported rows so a new category never shows stale data.
            dgData.DataSource = null;
            if (cboCompanyName.SelectedIndex <= 0)
            {
                MessageBox.Show("Please select Company Name", BootUp.Title, MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                return;
            }
            if (cboMode.SelectedIndex <= 0)
            {
                MessageBox.Show("Please select Mode", BootUp.Title, MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                return;
            }
            // Depreciation also needs a book, period and sub-period; each combo's index 0 is a
            // placeholder row.
            if (rdoAssetDepreciation.Checked == true)
            {
                if (cboBook.SelectedIndex <= 0)
                {
                    MessageBox.Show("Please select book", BootUp.Title, MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    return;
                }
                if (cboDepYear.SelectedIndex <= 0)
                {
                    MessageBox.Show("Please select Period", BootUp.Title, MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    return;
                }
                if (cboSubperiod.SelectedIndex <= 0)
                {
                    MessageBox.Show("Please select Sub Period", BootUp.Title, MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    return;
                }
            }
            // These static values are read later: Mode drives the Edit-mode rules in SheetLoad,
            // btnNextXls_Click, CheckValidations and CheckValidPurchaseDate.
            Users.CompanyName = cboCompanyName.Text;
            Users.Mode = cboMode.Text;
            Users.DBName = cboDBName.Text;
            Users.ServerName = txtServerName.Text;
            Users.DBType = cboDBType.Text;
            // Advances before writing the status line; the status text depends only on which radio
            // is checked.
            tabMain.SelectTab(tabMain.SelectedIndex + 1);

            // The if-else chain follows the radio order; exactly one radio in the group is checked
            // after Linking_Load.
            if (rdoMasters.Checked == true) { lblStatusTab2.Text = "STEP 2 - Selected to import 'Masters (" + cboMasters.Text + ")' for '" + cboCompanyName.Text + "'."; }
            else if (rdoAssets.Checked == true) { lblStatusTab2.Text = "STEP 2 - Selected to import 'Assets' for '" + cboCompanyName.Text + "'."; }
            else if (rdoUdf.Checked == true) { lblStatusTab2.Text = "STEP 2 - Selected to import 'Udf' for '" + cboCompanyName.Text + "'."; }
            else if (rdoVoucher.Checked == true) { lblStatusTab2.Text = "STEP 2 - Selected to import 'Voucher' for '" + cboCompanyName.Text + "'."; }
            else if (rdoAssetBreakup.Checked == true) { lblStatusTab2.Text = "STEP 2 - Selected to import 'Asset breakup' for '" + cboCompanyName.Text + "'."; }
            else if (rdoWip.Checked == true) { lblStatusTab2.Text = "STEP 2 - Selected to import 'Work in progress' for '" + cboCompanyName.Text + "'."; }
            else if (rdoAssetDepreciation.Checked == true) { lblStatusTab2.Text = "STEP 2 - Selected to import 'Asset Depreciation' for '" + cboCompanyName.Text + "'."; }

        }
        #endregion

        #endregion

        #region Step2 || Select the XLS sheet and Next and back buttons

        #region btnBackXls_Click
        /// <summary>
        /// Returns to the Type page and clears its status line.
        /// </summary>
        private void btnBackXls_Click(object sender, System.EventArgs e)
        {
            tabMain.SelectTab(tabMain.SelectedIndex - 1);
            lblStatusTab2.Text = "";
        }
        #endregion

        #endregion

        #region Step3 || Match Field


        /// <summary>
        /// Returns to the file page and clears the step-3 status; the mapping rows stay until
        /// LoadDGFirCol runs again.
        /// </summary>
        private void btnBackMatch_Click(object sender, System.EventArgs e)
        {
            tabMain.SelectTab(tabMain.SelectedIndex - 1);
            lblStatusTab3.Text = "";
        }
        #region btnBackImport_Click
        /// <summary>
        /// Unbinds the data grid before going back so a later mapping change rebinds from scratch,
        /// and clears the status lines for steps 4 to 6.
        /// </summary>
        private void btnBackImport_Click(object sender, System.EventArgs e)
        {
            dgData.DataSource = null;
            tabMain.SelectTab(tabMain.SelectedIndex - 1);
            lblStatusTab4.Text = "";
            lblStatusTab5.Text = "";
            lblStatusTab6.Text = "";
        }
        #endregion
        #region btnNextMatch_Click
        /// <summary>
        /// Turns the mapping into a sheet query: chooses per category which columns to pass to
        /// getData, checks compulsory mappings, confirms the asset-code mode against the company,
        /// then reads the sheet and binds the results into dgData.
        /// </summary>
        private void btnNextMatch_Click(object sender, System.EventArgs e)
        {
            string mastername = cboMasters.Text;
            string colnames = "";
            this.Cursor = Cursors.WaitCursor;
            btnFinish.Enabled = false;
            // Stored for the data layer before any validation query runs.
            Users.CompanyId = Conversion.C.Str(cboCompanyName.SelectedValue);
            // The sheet's column list; its first row is the default mapping SheetLoad gives to
            // unmatched fields, so this code treats a compulsory field still mapped to it as
            // unmapped.
            DataTable dtxlscolname = sn.columnNames(txtFilePath.Text, Conversion.C.Str(cboSheets.SelectedItem));
            int nooffields = 0;
            string xlscolname = "";
            string comparevalue = "";
            string comparename = "";
            dgData.ReadOnly = false;
            // Default category passed to getData; each branch below overwrites it.
            SheetNames.names values = SheetNames.names.masters;
            btnFinish.Enabled = false;
            // Only masters build an explicit column list; the other categories leave colnames
            // empty so getData receives "*".
            if (rdoMasters.Checked == true)
            {
                if (dgMapFields.RowCount > 0)
                {
                    nooffields = 2;
                    // Row 0 holds the master name; it is selected with the other mapped rows and is
                    // also passed as comparevalue, which drops sheet rows without a name. Example:
                    // the name mapped to Name, rows mapped to City and State plus one row left on
                    // "Please Select" give "[Name],[City],[State]" once the trailing comma is
                    // trimmed.
                    for (int i = 0; i < dgMapFields.Rows.Count; i++)
                    {
                        if (Conversion.C.Str(dgMapFields.Rows[i].Cells[1].Value) != "Please Select") { colnames = colnames + "[" + Conversion.C.Str(dgMapFields.Rows[i].Cells[1].Value) + "],"; }
                    }
                    colnames = colnames.Trim(',');
                }
                else
                {
                    // A masters mapping grid with no rows leaves colnames empty, so the call below
                    // passes "*".
                    nooffields = 1;
                }
                xlscolname = "";
                // Row 0's mapped sheet column and its master-kind flag are handed to getData as
                // the compare value and compare name.
                comparevalue = Conversion.C.Str(dgMapFields.Rows[0].Cells[1].Value);
                comparename = Conversion.C.Str(dgMapFields.Rows[0].Cells[3].Value);
                values = SheetNames.names.masters;
            }
            else if (rdoAssets.Checked == true)
            {
                // For assets the first mapped sheet column is passed in brackets, and the column
                // mapped to the field at index 10 is the compare value.
                nooffields = assetnames.Length;
                xlscolname = "[" + Conversion.C.Str(dgMapFields.Rows[0].Cells[1].Value) + "]";
                comparevalue = Conversion.C.Str(dgMapFields.Rows[10].Cells[1].Value);
                comparename = "";
                values = SheetNames.names.assets;
            }
            else if (rdoUdf.Checked == true)
            {
                nooffields = udfnames.Length;
                xlscolname = "";
                comparevalue = "";
                comparename = "";
                values = SheetNames.names.udf;
            }
            else if (rdoVoucher.Checked == true)
            {
                nooffields = vouchernames.Length;
                xlscolname = "";
                comparevalue = "";
                comparename = "";
                values = SheetNames.names.voucher;
            }
            else if (rdoAssetBreakup.Checked == true)
            {
                nooffields = assetbreakup.Length;
                xlscolname = "";
                comparevalue = "";
                comparename = "";
                values = SheetNames.names.assetbreakup;
            }
            else if (rdoWip.Checked == true)
            {
                // The WIP branch sizes nooffields from the depreciation list; arrcolnames is
                // reassigned from wip below, so that size is not used for the rows.
                nooffields = depreciation.Length;
                xlscolname = "";
                comparevalue = "";
                comparename = "";
                values = SheetNames.names.wip;
            }
            else if (rdoAssetDepreciation.Checked == true)
            {
                // For depreciation, rows 2 and 12 of the mapping are checked; leaving either on
                // "Please Select" clears the matching opening or closing flag passed to the
                // insert.
                nooffields = depreciation.Length;
                if (Conversion.C.Str(dgMapFields.Rows[2].Cells[1].Value) == "Please Select") { isOpeningBal = false; }
                if (Conversion.C.Str(dgMapFields.Rows[12].Cells[1].Value) == "Please Select") { isClosingBal = false; }
                xlscolname = "";
                comparevalue = "";
                comparename = "";
                values = SheetNames.names.depreciation;
            }

            // The array is replaced below by the category's definition array, so it ends up the
            // same length as the mapping grid.
            string[] arrcolnames = new string[nooffields];

            if (rdoMasters.Checked == true)
            { arrcolnames = masternames; }
            else if (rdoAssets.Checked == true)
            { arrcolnames = assetnames; }
            else if (rdoUdf.Checked == true)
            { arrcolnames = udfnames; }
            else if (rdoVoucher.Checked == true)
            { arrcolnames = vouchernames; }
            else if (rdoAssetBreakup.Checked == true)
            { arrcolnames = assetbreakup; }
            else if (rdoWip.Checked == true)
            { arrcolnames = wip; }
            else if (rdoAssetDepreciation.Checked == true)
            { arrcolnames = depreciation; }
            // Non-master categories check every definition row; a compulsory row ("C" in column 2)
            // whose mapping equals the sheet's first column name fails. The error is raised unless
            // that mapping reads "Please Select" in Edit mode.
            if (rdoMasters.Checked == false)
            {
                for (int i = 0; i < arrcolnames.Length; i++)
                {
                    // Case-insensitive compare against the first sheet column; the cast to
                    // DataGridViewComboBoxCell holds because column 1 is the combo column.
                    if (Conversion.C.Str(((DataGridViewComboBoxCell)dgMapFields.Rows[i].Cells[1]).Value).ToLower() == Conversion.C.Str(dtxlscolname.Rows[0]["ColumnName"]).ToLower() && Conversion.C.Str(dgMapFields.Rows[i].Cells[2].Value) == "C")
                    {
                        if (Conversion.C.Str(dgMapFields.Rows[i].Cells[1].Value) != "Please Select" || Users.Mode != "Edit")
                        { MessageBox.Show("Please map the fields properly"); dgMapFields.Rows[i].Cells[1].Style.BackColor = Color.Silver; dgMapFields.Rows[i].Cells[1].ToolTipText = "This is compulsory field"; this.Cursor = Cursors.Default; return; }
                    }
                }
            }
            else
            {
                // Masters check every mapping row when there are several, otherwise only row 0,
                // with the same first-column rule.
                if (dgMapFields.Rows.Count > 1)
                {
                    for (int i = 0; i < dgMapFields.Rows.Count; i++)
                    {
                        if (Conversion.C.Str(((DataGridViewComboBoxCell)dgMapFields.Rows[i].Cells[1]).Value).ToLower() == Conversion.C.Str(dtxlscolname.Rows[0]["ColumnName"]).ToLower() && Conversion.C.Str(dgMapFields.Rows[i].Cells[2].Value) == "C")
                        { MessageBox.Show("Please map the fields properly"); dgMapFields.Rows[i].Cells[1].Style.BackColor = Color.Silver; dgMapFields.Rows[i].Cells[1].ToolTipText = "This is compulsory field"; this.Cursor = Cursors.Default; return; }
                    }
                }
                else
                {
                    if (Conversion.C.Str(((DataGridViewComboBoxCell)dgMapFields.Rows[0].Cells[1]).Value).ToLower() == Conversion.C.Str(dtxlscolname.Rows[0]["ColumnName"]).ToLower() && Conversion.C.Str(dgMapFields.Rows[0].Cells[2].Value) == "C")
                    { MessageBox.Show("Please map the fields properly"); dgMapFields.Rows[0].Cells[1].Style.BackColor = Color.Silver; dgMapFields.Rows[0].Cells[1].ToolTipText = "This is compulsory field"; this.Cursor = Cursors.Default; return; }
                }
            }

            // The selected company row carries the autoasset column loaded by Connect.
            DataRowView dr = (DataRowView)cboCompanyName.SelectedItem;
            if (rdoAssets.Checked == true)
            {
                // An autoasset value of "n" (any case) forbids automatic codes, so the mapping is
                // rejected while generation is checked.
                if (Conversion.C.Str(dr["autoasset"]).ToLower() == "n" && chkAssetCode.Checked == true)
                {
                    MessageBox.Show("Automatic asset code generation is not enabled for this company. Please uncheck \"" + chkAssetCode.Text + "\" before continuing.", BootUp.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    this.Cursor = Cursors.Default; return;
                }
                else if (chkAssetCode.Checked == true)
                {
                    lblStatusTab4.Text = "STEP 4 - Fields mapped successfully (Asset code generation mode : 'Automatic'). NOTE - If asset code provided in xls then asset code will not be generated.";
                }
                else
                {
                    lblStatusTab4.Text = "STEP 4 - Fields mapped successfully (Asset code generation mode : 'Manual').";
                }
            }
            else
            {
                lblStatusTab4.Text = "STEP 4 - Fields mapped successfully.";
            }

            // In manual mode the user is told that rows without an asset code are left out.
            if (rdoAssets.Checked == true && chkAssetCode.Checked != true)
            { MessageBox.Show("Only those records will be picked up where asset code is available.", BootUp.Title, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1); }
            // getData selects the columns it is given; the types other than masters read every
            // sheet column, bound by name in BindGrid.
            dtset = sn.getData(txtFilePath.Text, Conversion.C.Str(cboSheets.SelectedItem), xlscolname, mastername, comparevalue, colnames == "" ? "*" : colnames, values, comparename, chkAssetCode.Checked);


            if (dtset != null)
            {
                if (dtset.Tables.Count > 0)
                {
                    tabMain.SelectTab(tabMain.SelectedIndex + 1);

                    // BindGrid receives the category's definitions so it can build one grid column
                    // per field in definition order.
                    BindGrid(dtset, arrcolnames);
                }
                else
                {
                    MessageBox.Show("The selected sheet has no relevant data to import.", BootUp.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
            }
            else
            {
                MessageBox.Show("The selected sheet has no relevant data to import.", BootUp.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }

            this.Cursor = Cursors.Default;
        }
        #endregion

        /// <summary>
        /// Wraps a single table into a new DataSet and clears dtset; the table must not already
        /// belong to another DataSet, since a DataTable can sit in only one.
        /// </summary>
        private DataSet ConvertDataset(DataTable dtMode)
        {
            dtset = null;
            DataSet ds = new DataSet();
            ds.Tables.Add(dtMode);
            return ds;
        }
        #endregion

        #region btnBrowse_Click
        /// <summary>
        /// Lets the user pick a workbook, stores its path and fills cboSheets with its sheet names,
        /// selecting the first one.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            if (openFile.ShowDialog() == DialogResult.OK)
            {
                // CheckFileExists is the dialog's option flag, so this branch depends on that
                // setting as well as on the dialog result.
                if (openFile.CheckFileExists)
                {
                    try
                    {
                        // Fetch All The ExcelSheets
                        cboSheets.Items.Clear();
                        txtFilePath.Text = openFile.FileName;
                        // Any exception from reading the workbook is shown as a message and leaves
                        // the sheet list empty.
                        ListItem[] exlsheetnames = sn.ExcelSheetNames(openFile.FileName);
                        int sheetlen = exlsheetnames.Length;
                        for (int i = 0; i < sheetlen; i++)
                        {
                            cboSheets.Items.Add(exlsheetnames[i]);
                            cboSheets.ValueMember = Conversion.C.Str(exlsheetnames[i]);
                            cboSheets.DisplayMember = Conversion.C.Str(exlsheetnames[i]);
                        }
                        // Selecting index 0 keeps cboSheets.SelectedItem set, which SheetLoad and
                        // btnNextMatch_Click pass to SheetNames.
                        if (cboSheets.Items.Count > 0)
                        {
                            cboSheets.SelectedIndex = 0;
                        }

                    }
                    catch (Exception ex)
                    { MessageBox.Show(ex.Message); }
                }
            }
        }
        #endregion

        #region LoadDGFirCol -- This methods loads the 1st column of the datagrid 'dgMapFields' depending on selection done in the radio button section ( Masters or Assets ), combobox ( cboMasters ) and the array lists.
        /// <summary>
        /// Rebuilds dgMapFields with one row per field of the chosen category: label in column 0,
        /// compulsory flag in column 2 and, for masters, the master-kind flag in column 3.
        /// </summary>
        public void LoadDGFirCol()
        {
            // Clearing first means every call starts clean, so chkMap_CheckedChanged can rebuild
            // the grid safely.
            dgMapFields.Rows.Clear();
            string name;
            string value;

            // Masters produce either one row for a single-column master, two for Asset Sub
            // Category, or one row per detail field for a detail master.
            if (rdoMasters.Checked == true)
            {
                for (int i = 0; i < masternames.Length; i++)
                {
                    // Part 6 "N" marks a single-column master; only the entry whose name matches
                    // the combo text adds rows.
                    if (Conversion.C.Str(masternames[i].Split('|').GetValue(6)) == "N")
                    {
                        if (Conversion.C.Str(masternames[i].Split('|').GetValue(0)) == Conversion.C.Str(cboMasters.Text))
                        {
                            // Asset Sub Category needs a second row for its parent category name,
                            // which CheckMasters and InsertData read from grid column 1.
                            if (Conversion.C.Str(cboMasters.Text) == "Asset Sub Category")
                            {
                                dgMapFields.Rows.Add(2);
                            }
                            else
                            {
                                dgMapFields.Rows.Add(1);
                            }
                            name = Conversion.C.Str(cboMasters.Text);
                            value = Conversion.C.Str(cboMasters.SelectedValue);

                            dgMapFields.Rows[0].Cells[0].Value = name;
                            // Column 2 gets the combo's value, which LoadMasterDdl set to part 3
                            // of the definition, the compulsory flag.
                            dgMapFields.Rows[0].Cells[2].Value = value;
                            // Column 3 gets "N" here; InsertData and btnValidate_Click read it to
                            // choose the single-column path.
                            dgMapFields.Rows[0].Cells[3].Value = Conversion.C.Str(masternames[i].Split('|').GetValue(6));

                            if (Conversion.C.Str(cboMasters.Text) == "Asset Sub Category")
                            {

                                name = Conversion.C.Str(cboMasters.Text);
                                value = Conversion.C.Str(cboMasters.SelectedValue);

                                dgMapFields.Rows[1].Cells[0].Value = "Parent Category";
                                dgMapFields.Rows[1].Cells[2].Value = value;
                                dgMapFields.Rows[1].Cells[3].Value = Conversion.C.Str(masternames[i].Split('|').GetValue(6));
                            }
                            // Skips the detail-master check below for the entry just handled.
                            continue;
                        }
                    }

                    // Part 6 "M" marks a detail master; its rows come from detailnames instead of
                    // the master definition.
                    if (Conversion.C.Str(masternames[i].Split('|').GetValue(6)) == "M")
                    {
                        if (Conversion.C.Str(masternames[i].Split('|').GetValue(0)) == Conversion.C.Str(cboMasters.Text))
                        {
                            // One row per detail field; the "Name" entry shows the master's own
                            // name, takes the master's compulsory value and its "M" flag.
                            dgMapFields.Rows.Add(detailnames.Length);
                            for (int j = 0; j < detailnames.Length; j++)
                            {
                                // Other detail rows get their own name and compulsory flag, and an
                                // empty master-kind value.
                                if (Conversion.C.Str(detailnames[j].Split('|').GetValue(0)) == "Name")
                                {
                                    name = Conversion.C.Str(cboMasters.Text);
                                    value = Conversion.C.Str(cboMasters.SelectedValue);
                                    dgMapFields.Rows[j].Cells[0].Value = name;
                                    dgMapFields.Rows[j].Cells[2].Value = value;
                                    dgMapFields.Rows[j].Cells[3].Value = Conversion.C.Str(masternames[i].Split('|').GetValue(6));
                                }
                                else
                                {
                                    dgMapFields.Rows[j].Cells[0].Value = Conversion.C.Str(detailnames[j].Split('|').GetValue(0));
                                    dgMapFields.Rows[j].Cells[2].Value = Conversion.C.Str(detailnames[j].Split('|').GetValue(3));
                                    dgMapFields.Rows[j].Cells[3].Value = Conversion.C.Str("");
                                }

                            }
                        }
                    }
                }
            }
            else if (rdoAssets.Checked == true)
            {
                // Asset rows follow assetnames order, so mapping row i always describes
                // assetnames[i]; SheetLoad, CheckValidations and chkAssetCode_CheckedChanged rely
                // on that.
                dgMapFields.Rows.Add(assetnames.Length);
                for (int i = 0; i < assetnames.Length; i++)
                {
                    dgMapFields.Rows[i].Cells[0].Value = Conversion.C.Str(assetnames[i].Split('|').GetValue(0));
                    dgMapFields.Rows[i].Cells[2].Value = Conversion.C.Str(assetnames[i].Split('|').GetValue(3));
                    // The compulsory cell is locked so only chkAssetCode_CheckedChanged changes it
                    // for assets.
                    dgMapFields.Rows[i].Cells[2].ReadOnly = true;
                }
            }
            else if (rdoUdf.Checked == true)
            {
                dgMapFields.Rows.Add(udfnames.Length);
                for (int i = 0; i < udfnames.Length; i++)
                {
                    dgMapFields.Rows[i].Cells[0].Value = Conversion.C.Str(udfnames[i].Split('|').GetValue(0));
                    dgMapFields.Rows[i].Cells[2].Value = Conversion.C.Str(udfnames[i].Split('|').GetValue(3));
                }
            }
            else if (rdoVoucher.Checked == true)
            {
                dgMapFields.Rows.Add(vouchernames.Length);
                for (int i = 0; i < vouchernames.Length; i++)
                {
                    dgMapFields.Rows[i].Cells[0].Value = Conversion.C.Str(vouchernames[i].Split('|').GetValue(0));
                    dgMapFields.Rows[i].Cells[2].Value = Conversion.C.Str(vouchernames[i].Split('|').GetValue(3));
                }
            }
            else if (rdoAssetBreakup.Checked == true)
            {
                dgMapFields.Rows.Add(assetbreakup.Length);
                for (int i = 0; i < assetbreakup.Length; i++)
                {
                    dgMapFields.Rows[i].Cells[0].Value = Conversion.C.Str(assetbreakup[i].Split('|').GetValue(0));
                    dgMapFields.Rows[i].Cells[2].Value = Conversion.C.Str(assetbreakup[i].Split('|').GetValue(3));
                }
            }
            else if (rdoWip.Checked == true)
            {
                dgMapFields.Rows.Add(wip.Length);
                for (int i = 0; i < wip.Length; i++)
                {
                    dgMapFields.Rows[i].Cells[0].Value = Conversion.C.Str(wip[i].Split('|').GetValue(0));
                    dgMapFields.Rows[i].Cells[2].Value = Conversion.C.Str(wip[i].Split('|').GetValue(3));
                }
            }
            else if (rdoAssetDepreciation.Checked == true)
            {
                dgMapFields.Rows.Add(depreciation.Length);
                for (int i = 0; i < depreciation.Length; i++)
                {
                    dgMapFields.Rows[i].Cells[0].Value = Conversion.C.Str(depreciation[i].Split('|').GetValue(0));
                    dgMapFields.Rows[i].Cells[2].Value = Conversion.C.Str(depreciation[i].Split('|').GetValue(3));
                    // Depreciation compulsory flags are locked the same way as for assets.
                    dgMapFields.Rows[i].Cells[2].ReadOnly = true;
                }
            }
        }
        #endregion

        #region SheetLoad -- This function sets the 2nd of the datagrid 'dgMapFields' depending on value selected in the 1st column of this data grid.
        /// <summary>
        /// Gives each mapping row a combo of the sheet's column names and a default choice, then
        /// marks compulsory field labels with " *".
        /// </summary>
        public void SheetLoad()
        {
            // Reads the sheet's columns; the defaults below use its first row, so a sheet with no
            // columns makes Rows[0] fail.
            DataTable dtcolnames = sn.columnNames(txtFilePath.Text, Conversion.C.Str(cboSheets.SelectedItem));
            if (dgMapFields.Rows.Count > 0)
            {
                for (int i = 0; i < dgMapFields.Rows.Count; i++)
                {
                    ((DataGridViewComboBoxCell)dgMapFields.Rows[i].Cells[1]).DataSource = dtcolnames;
                    ((DataGridViewComboBoxCell)dgMapFields.Rows[i].Cells[1]).DisplayMember = Conversion.C.Str(dtcolnames.Columns["ColumnName"]);
                    ((DataGridViewComboBoxCell)dgMapFields.Rows[i].Cells[1]).ValueMember = Conversion.C.Str(dtcolnames.Columns["ColumnName"]);

                    #region if chkMap fields is checked then fields to be mapped automatically else no mapping.
                    // With automatic mapping on, a field is matched to the sheet column whose name
                    // equals its label, ignoring case.
                    if (chkMap.Checked == true)
                    {
                        // The label is read before the " *" marker is added further down, so the
                        // names can still match.
                        string name = Conversion.C.Str(dgMapFields.Rows[i].Cells[0].Value).ToLower();
                        for (int j = 0; j < dtcolnames.Rows.Count; j++)
                        {
                            // Each non-matching column resets the value to the first sheet column,
                            // and a match overwrites it and stops the scan. Example: label "city"
                            // with columns "Code", "City" gives "Code", then "city".
                            if (Conversion.C.Str(dtcolnames.Rows[j]["ColumnName"]).ToLower() == name)
                            {
                                ((DataGridViewComboBoxCell)dgMapFields.Rows[i].Cells[1]).Value = name;
                                break;
                            }
                            else { ((DataGridViewComboBoxCell)dgMapFields.Rows[i].Cells[1]).Value = Conversion.C.Str(dtcolnames.Rows[0]["ColumnName"]); }
                        }
                    }
                    else
                    {
                        ((DataGridViewComboBoxCell)dgMapFields.Rows[i].Cells[1]).Value = Conversion.C.Str(dtcolnames.Rows[0]["ColumnName"]);
                    }
                    #endregion

                    // The star marker follows each definition's part 3 flag, using the same index
                    // as the row.
                    if (rdoAssets.Checked == true)
                    {
                        if (Conversion.C.Str(assetnames[i].Split('|').GetValue(3)) == "C")
                        {
                           // In Edit mode only the asset code field is starred, since edits look
                           // rows up by code; in Add mode every compulsory asset field is starred.
                           if (Users.Mode == "Edit")
                            {
                                if (Conversion.C.Str(dgMapFields.Rows[i].Cells[0].Value).ToLower() == "asset code")
                                {
                                    dgMapFields.Rows[i].Cells[0].Value = dgMapFields.Rows[i].Cells[0].Value + " *";
                                }
                            }
                            else
                            {
                                dgMapFields.Rows[i].Cells[0].Value = dgMapFields.Rows[i].Cells[0].Value + " *";
                            }
                        }

                    }
                    else if (rdoUdf.Checked == true)
                    {
                        if (Conversion.C.Str(udfnames[i].Split('|').GetValue(3)) == "C")
                        {
                            dgMapFields.Rows[i].Cells[0].Value = dgMapFields.Rows[i].Cells[0].Value + " *";
                        }
                    }
                    else if (rdoVoucher.Checked == true)
                    {
                        if (Conversion.C.Str(vouchernames[i].Split('|').GetValue(3)) == "C")
                        {
                            dgMapFields.Rows[i].Cells[0].Value = dgMapFields.Rows[i].Cells[0].Value + " *";
                        }
                    }
                    else if (rdoAssetBreakup.Checked == true)
                    {
                        if (Conversion.C.Str(assetbreakup[i].Split('|').GetValue(3)) == "C")
                        {
                            dgMapFields.Rows[i].Cells[0].Value = dgMapFields.Rows[i].Cells[0].Value + " *";
                        }
                    }
                    else if (rdoWip.Checked == true)
                    {
                        if (Conversion.C.Str(wip[i].Split('|').GetValue(3)) == "C")
                        {
                            dgMapFields.Rows[i].Cells[0].Value = dgMapFields.Rows[i].Cells[0].Value + " *";
                        }
                    }
                    else if (rdoAssetDepreciation.Checked == true)
                    {
                        if (Conversion.C.Str(depreciation[i].Split('|').GetValue(3)) == "C")
                        {
                            dgMapFields.Rows[i].Cells[0].Value = dgMapFields.Rows[i].Cells[0].Value + " *";
                        }
                    }
                }
                // Masters always star row 0, and row 1 when it exists (the parent category or the
                // next detail field).
                if (rdoMasters.Checked == true)
                {
                    dgMapFields.Rows[0].Cells[0].Value = dgMapFields.Rows[0].Cells[0].Value + " *";
                    if (dgMapFields.RowCount > 1)
                    {
                        dgMapFields.Rows[1].Cells[0].Value = dgMapFields.Rows[1].Cells[0].Value + " *";
                    }
                }

            }

        }
        #endregion

        #region chkAssetCode_CheckedChanged
        /// <summary>
        /// Switches the asset field at index 10 between optional and compulsory: checked sets "N"
        /// and the plain label, unchecked sets "C" and appends " *".
        /// </summary>
        private void chkAssetCode_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoAssets.Checked == true)
            {
                if (chkAssetCode.Checked == true)
                {
                    // Assumes the asset mapping grid has at least eleven rows, which holds only
                    // when assetnames has eleven or more entries.
                    dgMapFields.Rows[10].Cells[2].Value = "N";
                    dgMapFields.Rows[10].Cells[0].Value = Conversion.C.Str(assetnames[10].Split('|').GetValue(0));
                }
                else
                {
                    // The label is rebuilt from the definition rather than edited, so repeated
                    // toggles never stack " *" markers.
                    dgMapFields.Rows[10].Cells[2].Value = "C";
                    dgMapFields.Rows[10].Cells[0].Value = Conversion.C.Str(assetnames[10].Split('|').GetValue(0)) + " *";
                }
            }
        }
        #endregion

        #region Step 6 || Button Next - This method checks whether the data in the datagrid 'dgData' is valid or not and then sends the imported data to scripts depending on the data user wished to import.

        #region btnDataChk_Click_1
        /// <summary>
        /// Runs the insert with both action buttons disabled, so the DoEvents calls inside
        /// InsertData cannot start a second import or validation.
        /// </summary>
        private void btnFinish_Click(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            lblStatusTab6.Text = "STEP 6 - Importing...";
            // Finish is disabled before the insert and turned back on afterwards whether it
            // succeeded or threw.
            btnFinish.Enabled = false;
            btnValidate.Enabled = false;
            // Exceptions from InsertData are shown and mark step 6 as unsuccessful; the form stays
            // on the import page.
            try { InsertData(); }
            catch (Exception ex) { MessageBox.Show(ex.Message, BootUp.Title, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1); lblStatusTab6.Text = "STEP 6 - Importing Unsuccessful"; }
            // Re-enabled in every case so the user can retry after a failure.
            btnValidate.Enabled = true;
            btnFinish.Enabled = true;
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Builds the insert input for the checked category, obtains the matching FamsData through
        /// GetInstance.GetClass and calls its InsertData, then scans dgData for Red cells to decide
        /// whether the import failed.
        /// </summary>
        public void InsertData()
        {
            // A default instance so the error display in the catch block has an object even if
            // GetClass was never reached.
            FamsData set = new FamsData();
            PB.Visible = true;
            lbl_pb.Visible = true;
            // These five categories share one try block whose catch shows the message and the
            // error list; assets and depreciation run outside it, so their exceptions reach
            // btnFinish_Click instead.
            if (rdoMasters.Checked == true || rdoUdf.Checked == true || rdoVoucher.Checked == true || rdoAssetBreakup.Checked == true || rdoWip.Checked == true)
            {
                try
                {
                    if (rdoMasters.Checked == true)
                    {
                        FieldNames.Masters[] mast;
                        // Sized to the grid's row count; rows skipped below leave null entries in
                        // the array.
                        mast = new FieldNames.Masters[dgData.Rows.Count];

                        string tblname, fieldname;
                        int i;
                        string actname;
                        // Table and field names for the selected master come from SheetNames by
                        // master name.
                        tblname = sn.getvalues(SheetNames.names.masters, Conversion.C.Str(cboMasters.Text), SheetNames.val.tblname);
                        fieldname = sn.getvalues(SheetNames.names.masters, Conversion.C.Str(cboMasters.Text), SheetNames.val.fieldname);
                        actname = Conversion.C.Str(cboMasters.Text);
                        PB.Maximum = dgData.Rows.Count;
                        PB.Minimum = 0;
                        PB.Value = 0;
                        // The bar runs from 0 to Count, so Value ends at Count - 1 and never fills
                        // completely.
                        for (i = 0; i < dgData.Rows.Count; i++)
                        {
                            PB.Value = i;
                            // Every 500th row updates the label and pumps messages; the modulo
                            // keeps the repaint cost low on large sheets.
                            if (i % 500 == 0)
                            {
                                lbl_pb.Text = "Creating Record for Row " + i;
                                lbl_pb.Refresh();
                                Application.DoEvents();
                            }
                            // Rows whose first cell CheckMasters coloured Wheat (name already in
                            // the database) are left out of the array.
                            if (dgData.Rows[i].Cells[0].Style.BackColor != Color.Wheat)
                            {
                                mast[i] = new FieldNames.Masters();
                                // Row 0's column 3 flag "N" means a single-column master; any
                                // other value takes the detail path that reads the fixed detail
                                // columns by name.
                                if (Conversion.C.Str(dgMapFields.Rows[0].Cells[3].Value) == "N")
                                {
                                    mast[i].Type = "single";
                                    mast[i].TblName = tblname;
                                    mast[i].FieldName = fieldname;
                                    mast[i].ActName = Conversion.C.Str(dgData.Rows[i].Cells[actname].Value);

                                    // For Asset Sub Category the parent name is taken from grid
                                    // column 1, the second column BindGrid adds.
                                    if (actname == "Asset Sub Category")
                                    {
                                        mast[i].ParentCategoryName = Conversion.C.Str(dgData.Rows[i].Cells[1].Value);
                                    }
                                }
                                else
                                {
                                    // Detail masters read Address, City, contact numbers and the
                                    // rest by column name; these names must match the detail
                                    // definitions BindGrid used as column names.
                                    mast[i].Type = "detail";
                                    mast[i].TblName = tblname;
                                    mast[i].FieldName = fieldname;
                                    mast[i].ActName = Conversion.C.Str(dgData.Rows[i].Cells[actname].Value);
                                    mast[i].Address = Conversion.C.Str(dgData.Rows[i].Cells["Address"].Value);
                                    mast[i].City = Conversion.C.Str(dgData.Rows[i].Cells["City"].Value);
                                    mast[i].ContactNo1 = Conversion.C.Str(dgData.Rows[i].Cells["ContactNo1"].Value);
                                    mast[i].ContactNo2 = Conversion.C.Str(dgData.Rows[i].Cells["ContactNo2"].Value);
                                    mast[i].Country = Conversion.C.Str(dgData.Rows[i].Cells["Country"].Value);
                                    mast[i].Email = Conversion.C.Str(dgData.Rows[i].Cells["Email"].Value);
                                    mast[i].Fax = Conversion.C.Str(dgData.Rows[i].Cells["Fax"].Value);
                                    mast[i].MobileNo = Conversion.C.Str(dgData.Rows[i].Cells["MobileNo"].Value);
                                    mast[i].Pincode = Conversion.C.Str(dgData.Rows[i].Cells["Pincode"].Value);
                                    mast[i].State = Conversion.C.Str(dgData.Rows[i].Cells["State"].Value);
                                    mast[i].WebSite = Conversion.C.Str(dgData.Rows[i].Cells["WebSite"].Value);
                                }

                            }
                        }
                        // The insert receives the row array and the master's display name in a
                        // Hashtable.
                        Hashtable Imp = new Hashtable();
                        Imp["Masters"] = mast;
                        Imp["actname"] = actname;

                        // The class is chosen by name; StringErr collects error text that
                        // ShowError displays on failure.
                        set = (FamsData)GetInstance.GetClass("Masters", dgData, PB, lbl_pb, dgMapFields);
                        set.InsertData(Imp, out set.StringErr);
                    }
                    else if (rdoUdf.Checked == true)
                    {
                        set = (FamsData)GetInstance.GetClass("Udfdetails", dgData, PB, lbl_pb, dgMapFields);
                        set.InsertData(dgData, out set.StringErr);
                    }
                    else if (rdoVoucher.Checked == true)
                    {
                        set = (FamsData)GetInstance.GetClass("Voucher", dgData, PB, lbl_pb, dgMapFields);
                        set.InsertData(dgData, out set.StringErr);
                    }
                    else if (rdoAssetBreakup.Checked == true)
                    {
                        // The breakup insert receives the delete-existing option under the key
                        // "AssetBreakup".
                        Hashtable AssetBreakup = new Hashtable();
                        AssetBreakup["AssetBreakup"] = chkAssetBrk.Checked;
                        set = (FamsData)GetInstance.GetClass("AssetBreakup", dgData, PB, lbl_pb, dgMapFields);
                        set.InsertData(AssetBreakup, out set.StringErr);
                    }
                    else if (rdoWip.Checked == true)
                    {
                        // The WIP insert receives the copy-masters-from-parent option under the
                        // key "wip".
                        Hashtable WIP = new Hashtable();
                        WIP["wip"] = chkwip.Checked;
                        set = (FamsData)GetInstance.GetClass("WorkInProgress", dgData, PB, lbl_pb, dgMapFields);
                        set.InsertData(WIP, out set.StringErr);
                    }
                }
                catch (Exception ex) { MessageBox.Show(ex.Message, BootUp.Title, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1); lblStatusTab6.Text = "STEP 6 - Importing Unsuccessful"; ShowError ser = new ShowError(); ser.errorlist = set.StringErr; ser.ShowDialog(); }
            }
            else if (rdoAssets.Checked == true)
            {
                // Assets, UDFs and vouchers pass the grid itself, so those inserts read dgData
                // directly.
                set = (FamsData)GetInstance.GetClass("Asset", dgData, PB, lbl_pb, dgMapFields);
                set.InsertData(dgData, out set.StringErr);
            }
            else if (rdoAssetDepreciation.Checked == true)
            {
                // Depreciation needs the book, period and sub-period ids plus the previous period
                // and sub-period, looked up from the date ranges shown in the combos.
                set = (FamsData)GetInstance.GetClass("AssetDepreciation", dgData, PB, lbl_pb, dgMapFields);
                bookid = Conversion.C.Str(cboBook.SelectedValue);
                periodid = Conversion.C.Str(cboDepYear.SelectedValue);
                subperiodid = Conversion.C.Str(cboSubperiod.SelectedValue);
                // This section found the first and the last date from the selected period
                string[] dates = Conversion.C.Str(cboDepYear.Text).Replace("To", ",").Split(',');
                // The combo text is expected as "start To end"; replacing "To" with a comma and
                // splitting gives the two ends, and a text without "To" makes dates[1] throw.
                string dtFrom = Conversion.C.FormatDate(dates[0]);
                string dtTo = Conversion.C.FormatDate(dates[1]);

                // This section found the first and the last date from the selected subperiod
                string[] subdates = Conversion.C.Str(cboSubperiod.Text).Replace("To", ",").Split(',');
                // The sub-period range is split the same way from cboSubperiod's text.
                string subdtFrom = Conversion.C.FormatDate(subdates[0]);
                string subdtTo = Conversion.C.FormatDate(subdates[1]);

                // This section found the prev period from the selcted period
                Hashtable prevPeriod = new Hashtable();
                // The same Hashtable is reused for both lookups; the sub-period call adds its own
                // keys and keeps BookId.
                prevPeriod["Type"] = "PervPeriodID";
                prevPeriod["BookId"] = bookid;
                prevPeriod["DtFrom"] = dtFrom;
                prevPeriod["DtTo"] = dtTo;
                // Returns the previous period for this book before dtFrom to dtTo.
                string prev = set.GetStringData(prevPeriod);

                // This section found the prev Subperiod from the selcted subperiod
                prevPeriod["Type"] = "PervSubPeriodID";
                // The sub-period lookup reuses the table, so it still carries the DtFrom and DtTo
                // keys from the period lookup.
                prevPeriod["BookId"] = bookid;
                prevPeriod["subDtFrom"] = subdtFrom;
                prevPeriod["SubDtTo"] = subdtTo;
                // The result feeds the prevsubperiodid key of the insert input.
                string prevSub = set.GetStringData(prevPeriod);

                // This section found the sum of cost, accdep, and impairment from the selcted subperiod
                Hashtable subPeriod = new Hashtable();
                // Everything the depreciation insert needs travels in this Hashtable.
                subPeriod["bookid"] = bookid;
                subPeriod["periodid"] = periodid;
                subPeriod["subperiodid"] = subperiodid;
                subPeriod["prevperiodid"] = prev;
                subPeriod["prevsubperiodid"] = prevSub;
                subPeriod["DtFrom"] = subdtFrom;
                subPeriod["DtTo"] = subdtTo;
                // The flags set by btnNextMatch_Click tell the insert whether opening and closing
                // balances were mapped.
                subPeriod["IsOpening"] = isOpeningBal;
                subPeriod["IsClosing"] = isClosingBal;
                subPeriod["DbName"] = cboDBName.Text;

                // Errors are collected in set.StringErr, which the Red-cell scan below shows if
                // any cell ended up Red.
                set.InsertData(subPeriod, out set.StringErr);
            }
            // After the insert, any Red cell in the grid is taken to mean the import failed; this
            // scan is how failures reach the user.
            PB.Maximum = dgData.Rows.Count;
            PB.Minimum = 0;
            PB.Value = 0;
            for (int i = 0; i < dgData.Rows.Count; i++)
            {
                PB.Value = i;
                if (i % 500 == 0)
                {
                    lbl_pb.Text = "Checking Row " + i;
                    Application.DoEvents();
                }
                for (int j = 0; j < dgData.Columns.Count; j++)
                {
                    // The first Red cell shows the error list and returns before the success
                    // prompt.
                    if (dgData.Rows[i].Cells[j].Style.BackColor == Color.Red)
                    {
                        MessageBox.Show("There was an error while importing the data.", BootUp.Title, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        lblStatusTab6.Text = "STEP 6 - Importing Unsuccessful";
                        ShowError ser = new ShowError();
                        ser.errorlist = set.StringErr;
                        ser.ShowDialog();

                        PB.Visible = false;
                        lbl_pb.Visible = false;
                        return;
                    }
                }
            }

            // On success, Yes returns to the Type page (tab 1) with later status lines cleared; No
            // closes the form.
            if (MessageBox.Show("The XLS sheet data was successfully imported.Do you wish to import other data?", BootUp.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                // Finish stays disabled until the next validation succeeds.
                tabMain.SelectTab(1);
                btnFinish.Enabled = false;
                lblStatusTab2.Text = "";
                lblStatusTab3.Text = "";
                lblStatusTab4.Text = "";
                lblStatusTab5.Text = "";
                lblStatusTab6.Text = "";
            }
            else
            {
                this.Close();
            }


            // Hides the progress controls after the prompt; the early return above hides them
            // before returning.
            PB.Visible = false;
            lbl_pb.Visible = false;
        }
        #endregion
        #endregion
        #region Check Data

        /// <summary>
        /// Validates single-column masters: Asset Sub Category checks parent and child names
        /// against the category tables, other masters check names against the existing master list,
        /// and then a pass counts rows with no coloured cell.
        /// </summary>
        public void CheckMasters()
        {
            btnFinish.Enabled = false;
            // Captured once; the loops below assume the row count does not change while they run.
            int rowcount = dgData.Rows.Count;
            string tblname, fieldname;
            tblname = sn.getvalues(SheetNames.names.masters, Conversion.C.Str(cboMasters.Text), SheetNames.val.tblname);
            fieldname = sn.getvalues(SheetNames.names.masters, Conversion.C.Str(cboMasters.Text), SheetNames.val.fieldname);
            string mastersname = Conversion.C.Str(cboMasters.Text);
            int existstatus = 0;
            // customized section
            if (mastersname == "Asset Sub Category")
            {

                // The validation data object is obtained by the name "CheckValidation".
                FamsData FData = (FamsData)GetInstance.GetClass("CheckValidation", dgData, PB, lbl_pb, dgMapFields);

                // The data set is expected to hold two tables, existing child categories first and
                // categories second; they are renamed so the lookups below can use the names.
                DataSet ds = FData.SelectDataSet("AssetSubCategory");
                // When the query returns no tables the renames are skipped, and the row filters
                // below then fail on the missing tables.
                if (ds.Tables.Count > 0)
                {
                    ds.Tables[0].TableName = "childrenCategory";
                    ds.Tables[1].TableName = "assetcategory";
                }

                #region These are customized for Subcategory masters

                PB.Minimum = 0;
                PB.Maximum = dgData.Rows.Count;
                PB.Value = 0;
                lbl_pb.Text = "";
                for (int i = 0; i < dgData.Rows.Count; i++)
                {
                    PB.Value = i;
                    if (i % 500 == 0)
                    {
                        lbl_pb.Text = "Checking Row " + i;
                        Application.DoEvents();
                    }

                    // The parent name in grid column 1 must exist as a category; an unknown parent
                    // colours the cell Orange.
                    ds.Tables["assetcategory"].DefaultView.RowFilter = "assetcategoryname='" + Conversion.C.Str(dgData.Rows[i].Cells[1].Value).ToLower() + "'";
                    // A zero count on the filtered view means no category has that name.
                    if (ds.Tables["assetcategory"].DefaultView.Count == 0)
                    {
                        dgData.Rows[i].Cells[1].Style.BackColor = Color.Orange;
                        dgData.Rows[i].Cells[1].ToolTipText = " Parent category with name " + Conversion.C.Str(dgData.Rows[i].Cells[1].Value) + " does not exists ";

                    }
                    else
                    {
                        dgData.Rows[i].Cells[1].Style.BackColor = Color.White;
                        dgData.Rows[i].Cells[1].ToolTipText = " ";
                    }

                    // A child already filed under the same parent is Orange too, and any other
                    // case resets the cell to White.
                    ds.Tables["childrenCategory"].DefaultView.RowFilter = "assetcategoryname='" + Conversion.C.Str(dgData.Rows[i].Cells[0].Value).ToLower() + "' and assetcategorynameparent='" + Conversion.C.Str(dgData.Rows[i].Cells[1].Value).ToLower() + "'";
                    if (ds.Tables["childrenCategory"].DefaultView.Count > 0)
                    {
                        dgData.Rows[i].Cells[0].Style.BackColor = Color.Orange;
                        dgData.Rows[i].Cells[0].ToolTipText = " children category with name " + Conversion.C.Str(dgData.Rows[i].Cells[0].Value) + " already exists in parent category " + Conversion.C.Str(dgData.Rows[i].Cells[1].Value).ToLower();
                    }
                    else
                    {
                        dgData.Rows[i].Cells[0].Style.BackColor = Color.White;
                        dgData.Rows[i].Cells[0].ToolTipText = " ";
                    }
                }
                #endregion
            }
            else
            {
                // Other masters fetch the existing names from the master's own table and field.
                FamsData FData = (FamsData)GetInstance.GetClass("CheckValidation", dgData, PB, lbl_pb, dgMapFields);
                // The query text is "master|field|table"; its first column holds the names
                // compared below.
                DataTable dt = FData.SelectData("master|" + fieldname + "|" + tblname);

                // Shared across rows and reset to false after each hit, so one match never carries
                // into the next row.
                bool found = false;
                lblPresentStatus.Text = "Record Status : 0 of " + dgData.Rows.Count + " records validated.";
                #region These are used for masters keepin gone column and detail table.
                PB.Minimum = 0;
                PB.Maximum = dgData.Rows.Count;
                PB.Value = 0;
                lbl_pb.Text = "";
                // Each row is compared case-insensitively against every existing name; a hit
                // colours cell 0 Wheat, which InsertData skips.
                for (int i = 0; i < rowcount; i++)
                {
                    PB.Value = i;
                    if (i % 500 == 0)
                    {
                        lbl_pb.Text = "Checking Row " + i;
                        Application.DoEvents();
                    }
                    //Checking existence of the master name in the database
                    for (int j = 0; j < (dt.Rows.Count); j++)
                    {
                        if (Conversion.C.Str(dgData.Rows[i].Cells[0].Value).ToLower() == Conversion.C.Str(dt.Rows[j][0]).ToLower())
                        {
                            found = true;
                            break;
                        }
                    }
                    // A miss counts the row as valid and resets its colour; the status label shows
                    // the running count.
                    if (found == true)
                    {
                        // Reset at once so the next row starts unfound.
                        found = false;
                        dgData.Rows[i].Cells[0].Style.BackColor = Color.Wheat;
                        dgData.Rows[i].Cells[0].ToolTipText = fieldname + " with name " + dgData.Rows[i].Cells[0].Value + "already exist";
                    }
                    else
                    {
                        existstatus++;
                        lblPresentStatus.Text = "Record Status : " + existstatus + " of " + dgData.Rows.Count + " records validated.";
                        dgData.Rows[i].Cells[0].Style.BackColor = Color.White;
                        dgData.Rows[i].Cells[0].ToolTipText = "";
                    }

                    // An empty name overrides the colours above with Yellow when the column is a
                    // text column.
                    if (dgData.Rows[i].Cells[0].Value == null || Conversion.C.Str(dgData.Rows[i].Cells[0].Value) == "")
                    {
                        if (dgData.Columns[0].CellType.Name == "DataGridViewTextBoxCell")
                        {
                            dgData.Rows[i].Cells[0].Style.BackColor = Color.Yellow;
                            dgData.Rows[i].Cells[0].ToolTipText = "This is a required field.";
                        }
                    }
                }
                #endregion
            }


            // Second pass: a row with every cell White adds one to existstatus, on top of the
            // count from the first pass.
            PB.Minimum = 0;
            PB.Maximum = dgData.Rows.Count;
            PB.Value = 0;
            lbl_pb.Text = "";
            for (int i = 0; i < rowcount; i++)
            {
                PB.Value = i;
                if (i % 500 == 0)
                {
                    lbl_pb.Text = "Checking Status of Row " + i;
                    Application.DoEvents();
                }
                // A cell with no explicit colour is not White, so it counts as coloured here.
                bool checkcolor = false;

                for (int j = 0; j < dgData.Columns.Count; j++)
                {
                    if (dgData.Rows[i].Cells[j].Style.BackColor != Color.White)
                    {
                        checkcolor = true;
                    }
                }

                if (checkcolor == false)
                {
                    existstatus++;
                }
                lblPresentStatus.Text = "Record Status : " + existstatus + " of " + dgData.Rows.Count + " records validated.";
            }

            // Finish stays off after checking; btnValidate_Click turns it on only if no coloured
            // cell remains.
            btnFinish.Enabled = false;
        }
        /// <summary>
        /// Formatting and preferred-size errors from the mapping combos are suppressed, which
        /// happens when a cell's value is missing from its list; other contexts keep the default
        /// handling.
        /// </summary>
        private void dgMapFields_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Context == DataGridViewDataErrorContexts.Formatting || e.Context == DataGridViewDataErrorContexts.PreferredSize)
            { e.ThrowException = false; }
        }
        /// <summary>
        /// Stops the data grid from throwing for display-only errors; every data error is also
        /// cancelled so the bad edit is kept out of the cell.
        /// </summary>
        private void dgData_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Context == DataGridViewDataErrorContexts.Formatting
             || e.Context == DataGridViewDataErrorContexts.PreferredSize)
                e.ThrowException = false;
            e.Cancel = true;//we can see which cell contains incorrect data. it won't let us finalize it unless we enter it properly.
        }
        #endregion

        #region BindGrid
        /// <summary>
        /// Rebuilds dgData's columns from the field definitions, binds the sheet table, then copies
        /// sheet values into the combo columns, which are not bound to the table.
        /// </summary>
        public void BindGrid(DataSet dtset, string[] colnames)
        {
            dgData.AutoGenerateColumns = true;
            dgData.Columns.Clear();
            dgData.AutoGenerateColumns = false;
            lblmode.Text = "Currently Importing Mode :- " + Users.Mode;
            // Lookup tables for every definition are fetched up front, named after each field;
            // only the "D" fields use them.
            DataSet dsddl = DdlData(colnames);
            DataTable dt = new DataTable();
            lblPresentStatus.Text = "";
            int j;

            DataGridViewTextBoxColumn col1, col2;
            DataGridViewTextBoxColumn txtboxcol;
            //Add Columns
            int k;
            // Masters build text columns only: one for a single-column master (two for Asset Sub
            // Category), or one per detail field.
            if (rdoMasters.Checked == true)
            {
                // The master's position in masternames comes from SheetNames; colnames here is
                // masternames, so colnames[k] is the selected master.
                k = Conversion.C.Int(sn.getvalues(SheetNames.names.masters, cboMasters.Text, SheetNames.val.pos));
                if (Conversion.C.Str(colnames[k].Split('|').GetValue(6)) == "N")
                {
                    col1 = new DataGridViewTextBoxColumn();
                    col1.Name = Conversion.C.Str(colnames[k].Split('|').GetValue(0));
                    col1.HeaderText = Conversion.C.Str(colnames[k].Split('|').GetValue(0));
                    // Bound through DataPropertyName to the sheet column mapped in row 0, and
                    // tagged with the master's compulsory flag.
                    col1.DataPropertyName = Conversion.C.Str(((DataGridViewComboBoxCell)dgMapFields.Rows[0].Cells[1]).Value);
                    col1.Tag = colnames[k].Split('|').GetValue(3).ToString();
                    col1.SortMode = DataGridViewColumnSortMode.NotSortable;
                    dgData.Columns.Add(col1);

                    //customized section for subcategory masters.
                    if (Conversion.C.Str(colnames[k].Split('|').GetValue(0)) == "Asset Sub Category")
                    {
                        // Asset Sub Category's second column is named after the mapped sheet
                        // column, tagged compulsory, and its header is the mapping label without
                        // the star.
                        col2 = new DataGridViewTextBoxColumn();
                        col2.Name = Conversion.C.Str(((DataGridViewComboBoxCell)dgMapFields.Rows[1].Cells[1]).Value);
                        col2.HeaderText = Conversion.C.Str(dgMapFields.Rows[1].Cells[0].Value).Replace("*", "").Trim();
                        col2.DataPropertyName = Conversion.C.Str(((DataGridViewComboBoxCell)dgMapFields.Rows[1].Cells[1]).Value);
                        col2.Tag = "C";
                        col2.SortMode = DataGridViewColumnSortMode.NotSortable;
                        dgData.Columns.Add(col2);
                    }

                }
                else
                {
                    // Detail masters get one text column per detail field, each bound to the sheet
                    // column mapped in the same row.
                    for (j = 0; j < detailnames.Length; j++)
                    {

                        // The "Name" detail field takes the master's own name and compulsory flag;
                        // InsertData finds it by that name.
                        if (Conversion.C.Str(detailnames[j].Split('|').GetValue(0)) == "Name")
                        {
                            txtboxcol = new DataGridViewTextBoxColumn();
                            txtboxcol.Name = Conversion.C.Str(colnames[k].Split('|').GetValue(0));
                            txtboxcol.HeaderText = Conversion.C.Str(colnames[k].Split('|').GetValue(0));
                            txtboxcol.DataPropertyName = Conversion.C.Str(((DataGridViewComboBoxCell)dgMapFields.Rows[j].Cells[1]).Value);
                            txtboxcol.Tag = colnames[k].Split('|').GetValue(3).ToString();
                            txtboxcol.SortMode = DataGridViewColumnSortMode.NotSortable;
                            dgData.Columns.Add(txtboxcol);
                        }
                        else
                        {
                            txtboxcol = new DataGridViewTextBoxColumn();
                            txtboxcol.Name = Conversion.C.Str(detailnames[j].Split('|').GetValue(0));
                            txtboxcol.HeaderText = Conversion.C.Str(detailnames[j].Split('|').GetValue(0));
                            txtboxcol.DataPropertyName = Conversion.C.Str(((DataGridViewComboBoxCell)dgMapFields.Rows[j].Cells[1]).Value);
                            txtboxcol.Tag = detailnames[j].Split('|').GetValue(3).ToString();
                            txtboxcol.SortMode = DataGridViewColumnSortMode.NotSortable;
                            dgData.Columns.Add(txtboxcol);
                        }
                    }
                }
            }
            else
            {
                // Other categories get one column per definition in order, so column i matches
                // mapping row i and colnames[i].
                for (int i = 0; i < colnames.Length; i++)
                {
                    // Part 4 "D" makes a combo column whose list is the field's lookup table, with
                    // compulsory flag from the mapping grid in the Tag.
                    if (Conversion.C.Str(colnames[i].Split('|').GetValue(4)) == "D")
                    {
                        DataGridViewComboBoxColumn ddlcol = new DataGridViewComboBoxColumn();
                        ddlcol.Name = Conversion.C.Str(colnames[i].Split('|').GetValue(0));
                        ddlcol.HeaderText = Conversion.C.Str(colnames[i].Split('|').GetValue(0));
                        ddlcol.Tag = Conversion.C.Str(dgMapFields.Rows[i].Cells[2].Value);
                        ddlcol.SortMode = DataGridViewColumnSortMode.NotSortable;
                        dgData.Columns.Add(ddlcol);
                        #region DataSource and ddls' values bind
                        // A placeholder row (id 0, "Please Select") is inserted at the top of the
                        // lookup list so unmatched sheet values have something to show.
                        DataRow dr = dsddl.Tables[Conversion.C.Str(colnames[i].Split('|').GetValue(0))].NewRow();
                        dr[0] = 0;
                        dr[1] = "Please Select";
                        dsddl.Tables[Conversion.C.Str(colnames[i].Split('|').GetValue(0))].Rows.InsertAt(dr, 0);
                        // The column has no DataPropertyName, so its cells are filled by the copy
                        // loop after binding.
                        ddlcol.DataSource = dsddl.Tables[Conversion.C.Str(colnames[i].Split('|').GetValue(0))];
                        // Value and display both use the second lookup column, so a cell's value
                        // is the display text itself.
                        ddlcol.ValueMember = Conversion.C.Str(dsddl.Tables[Conversion.C.Str(colnames[i].Split('|').GetValue(0))].Columns[1]);
                        ddlcol.DisplayMember = Conversion.C.Str(dsddl.Tables[Conversion.C.Str(colnames[i].Split('|').GetValue(0))].Columns[1]);
                        #endregion
                    }
                    else if (Conversion.C.Str(colnames[i].Split('|').GetValue(4)) == "S")
                    {
                        // Part 4 "S" makes a combo with the fixed choices "Please Select", "Short"
                        // and "Long".
                        DataGridViewComboBoxColumn ddlcol = new DataGridViewComboBoxColumn();
                        ddlcol.SortMode = DataGridViewColumnSortMode.NotSortable;
                        ddlcol.Name = Conversion.C.Str(colnames[i].Split('|').GetValue(0));
                        ddlcol.HeaderText = Conversion.C.Str(colnames[i].Split('|').GetValue(0));
                        ddlcol.Tag = Conversion.C.Str(dgMapFields.Rows[i].Cells[2].Value);
                        dgData.Columns.Add(ddlcol);

                        #region Create dt tpo bind the ddl shifting
                        // The shared dt gets its two columns here, so it is built only once per
                        // BindGrid call.
                        DataColumn textColumn = new DataColumn("text", typeof(string));
                        DataColumn valueColumn = new DataColumn("val", typeof(string));
                        dt.Columns.Add(textColumn);
                        dt.Columns.Add(valueColumn);
                        // Text and value are the same string, so the cell holds the word shown.
                        string[] str = { "Please Select", "Short", "Long" };

                        for (int s = 0; s <= 2; s++)
                        {
                            DataRow dr = dt.NewRow();
                            dr[0] = str[s];
                            dr[1] = str[s];
                            dt.Rows.Add(dr);
                        }
                        ddlcol.DataSource = dt;
                        ddlcol.ValueMember = Conversion.C.Str(dt.Columns[1]);
                        ddlcol.DisplayMember = Conversion.C.Str(dt.Columns[1]);
                        #endregion
                    }
                    else
                    {
                        // Any other part 4 value makes a read-only text column bound to the mapped
                        // sheet column and tagged with the compulsory flag.
                        DataGridViewTextBoxColumn txtcol = new DataGridViewTextBoxColumn();
                        txtcol.SortMode = DataGridViewColumnSortMode.NotSortable;
                        txtcol.Name = Conversion.C.Str(colnames[i].Split('|').GetValue(0));
                        txtcol.HeaderText = Conversion.C.Str(colnames[i].Split('|').GetValue(0));
                        // Read-only because validation rewrites values itself, for example blank
                        // numbers to "0" and yes/no flags to "yes" or "no".
                        txtcol.ReadOnly = true;
                        if (i <= colnames.Length - 1)
                        {
                            // Binding by the mapped sheet column name means an unmapped field
                            // looks for a column named "Please Select" and shows nothing.
                            txtcol.DataPropertyName = Conversion.C.Str(((DataGridViewComboBoxCell)dgMapFields.Rows[i].Cells[1]).Value);
                            txtcol.Tag = Conversion.C.Str(dgMapFields.Rows[i].Cells[2].Value);
                        }
                        dgData.Columns.Add(txtcol);
                    }
                }
            }

            // With an empty sheet table nothing is bound and the grid keeps only its headers.
            if (dtset.Tables[0].Rows.Count > 0)
            {
                lblPresentStatus.Text = "Record Status : " + dtset.Tables[0].Rows.Count + " records for import.";
                // Binding fills the text columns and raises DataBindingComplete, which numbers the
                // row headers.
                dgData.DataSource = dtset.Tables[0];
                for (int i = 0; i < dtset.Tables[0].Rows.Count; i++)
                {
                    for (j = 0; j < colnames.Length; j++)
                    {
                        // The column is found by field name; names with no grid column are
                        // skipped.
                        DataGridViewColumn col = dgData.Columns[colnames[j].Split('|').GetValue(0).ToString()];
                        if (col != null)
                        {
                            string value = "";
                            // For masters every field reads the sheet column mapped in row 0;
                            // other categories read the column mapped in their own row.
                            if (rdoMasters.Checked == true)
                            {
                                value = Conversion.C.Str(dgMapFields.Rows[0].Cells[1].Value).Trim();
                            }
                            else { value = Conversion.C.Str(dgMapFields.Rows[j].Cells[1].Value).Trim(); }

                            // Skips fields whose mapped sheet column is not in the data table.
                            if (dtset.Tables[0].Columns.Contains(value))
                            {
                                string gridcol = Conversion.C.Str(colnames[j].Split('|').GetValue(0));
                                // A "D" value is kept only if it matches a lookup entry ignoring
                                // case. Example: sheet "pune" with list entry "Pune" stores
                                // "pune"; with no match the cell shows "Please Select".
                                if (Conversion.C.Str(colnames[j].Split('|').GetValue(4)) == "D")
                                {
                                    DataTable dtddl = dsddl.Tables[gridcol];
                                    int flag = 0;
                                    // Linear search over the lookup rows; it stops at the first
                                    // match.
                                    for (int n = 0, m = dtddl.Rows.Count; n < m; n++)
                                    {
                                        if (Conversion.C.Str(dtddl.Rows[n][1]).ToLower() == Conversion.C.Str(dtset.Tables[0].Rows[i][value]).ToLower())
                                        {
                                            flag = 1;
                                            break;
                                        }
                                    }
                                    // Sets the cell value directly, since the combo columns are
                                    // not bound.
                                    if (flag == 1)
                                    { ((DataGridViewComboBoxCell)dgData.Rows[i].Cells[gridcol]).Value = Conversion.C.Str(dtset.Tables[0].Rows[i][value]); }
                                    else
                                    { ((DataGridViewComboBoxCell)dgData.Rows[i].Cells[gridcol]).Value = "Please Select"; }
                                }
                                else if (Conversion.C.Str(colnames[j].Split('|').GetValue(4)) == "S")
                                {
                                    // "S" values are matched against the three fixed choices the
                                    // same way; any other text becomes "Please Select".
                                    int flag = 0;
                                    for (int n = 0; n < dt.Rows.Count; n++)
                                    {
                                        if (Conversion.C.Str(dt.Rows[n][1]).ToLower() == Conversion.C.Str(dtset.Tables[0].Rows[i][value]).ToLower())
                                        {
                                            ((DataGridViewComboBoxCell)dgData.Rows[i].Cells[gridcol]).Value = Conversion.C.Str(dtset.Tables[0].Rows[i][value]);
                                            flag = 1;
                                            break;
                                        }
                                    }
                                    if (flag == 1)
                                    { ((DataGridViewComboBoxCell)dgData.Rows[i].Cells[gridcol]).Value = Conversion.C.Str(dtset.Tables[0].Rows[i][value]); }
                                    else
                                    { ((DataGridViewComboBoxCell)dgData.Rows[i].Cells[gridcol]).Value = "Please Select"; }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Add String To Array
        /// <summary>
        /// Returns a copy of the array with the entry "Mode|string|N|D|M" inserted at index 0,
        /// shifting the originals up by one; with x fixed at 0 only the first slot gets it.
        /// </summary>
        private string[] AddStringToArray(string[] colnames)
        {
            int x = 0;
            int y = 0;
            int lenght = colnames.Length;
            // One slot longer than the input; y walks the input while tmp walks the output.
            string[] new_array = new string[lenght + 1];
            for (int tmp = 0; tmp < (lenght + 1); tmp++)
            {
                if (tmp == x)
                {
                    // Slot 0 gets the fixed Mode definition and every later slot takes the next
                    // original entry. Example: {"A","B"} becomes {"Mode|string|N|D|M","A","B"}.
                    new_array[tmp] = "Mode|string|N|D|M";
                }
                else
                {
                    new_array[tmp] = colnames[y];
                    y++;
                }
            }
            return new_array;
        }
        #endregion

        #region DdlData
        /// <summary>
        /// Returns one lookup table per field definition, in definition order and named after the
        /// field, so BindGrid can reach them by name.
        /// </summary>
        public DataSet DdlData(string[] colnames)
        {
            DataSet dds = new DataSet();
            FamsData FData = (FamsData)GetInstance.GetClass("LoadDdl", dgData, PB, lbl_pb, dgMapFields);
            for (int i = 0; i < colnames.Length; i++)
            {
                // The field name itself is the query key; every definition gets a table, including
                // fields that are not combos.
                DataTable dt = FData.SelectData(Conversion.C.Str(colnames[i].Split('|').GetValue(0)));
                dds.Tables.Add(dt);
                dds.Tables[i].TableName = Conversion.C.Str(colnames[i].Split('|').GetValue(0));
            }
            return dds;
        }
        #endregion

        #region btnValidate_Click
        /// <summary>
        /// Runs the checks for the chosen category, then scans dgData: Finish is enabled only when
        /// every cell is White or has no colour, otherwise the first coloured cell stops the scan
        /// with a warning.
        /// </summary>
        private void btnValidate_Click(object sender, EventArgs e)
        {

            // An empty grid gets a message and no validation.
            if (dgData.Rows.Count > 0)
            {
                PB.Visible = true;
                lbl_pb.Visible = true;
                string strrow = "";
                lblStatusTab5.Text = "STEP 5 - Validating records...";
                this.Cursor = Cursors.WaitCursor;
                btnValidate.Enabled = false;
                try
                {
                    // Single-column masters use CheckMasters; every other case, detail masters
                    // included, uses CheckValidations and the follow-up checks.
                    if (rdoMasters.Checked == true && Conversion.C.Str(dgMapFields.Rows[0].Cells[3].Value) == "N")
                    {
                        CheckMasters();
                        strrow = "Please delete the highlighted records before proceeding.";

                    }
                    else
                    {
                        // CheckValidations colours cells per field; the asset checks after it add
                        // their own colours without clearing earlier ones.
                        CheckValidations();
                        if (rdoAssets.Checked == true)
                        {
                            // Assets also get the purchase-date check, and the parent check when a
                            // "Parent Asset Code" column exists.
                            CheckValidPurchaseDate();
                            if (dgData.Columns.Contains("Parent Asset Code") == true)
                            { CheckParentId(); }
                        }
                        // The in-grid duplicate check runs after the field checks, so Green can
                        // replace a colour set earlier.
                        datagridcheck();
                        // Categories that refer to existing assets get the resolved asset id
                        // stored in cell 0's Tag.
                        if (rdoVoucher.Checked == true || rdoUdf.Checked == true || rdoAssetBreakup.Checked == true || rdoWip.Checked == true)
                        {
                            SetAssetId();
                        }
                        strrow = "Please rectify the errors before proceeding.";
                    }

                    PB.Minimum = 0;
                    PB.Maximum = dgData.Rows.Count;
                    PB.Value = 0;
                    lbl_pb.Text = "";
                    // Set at the first coloured cell; the outer loop stops on the next row.
                    bool rowerroexist = false;
                    for (int j = 0; j < dgData.Rows.Count; j++)
                    {
                        PB.Value = j;
                        if (j % 500 == 0)
                        {
                            lbl_pb.Text = "Checking for any error in Row " + j;
                            Application.DoEvents();
                        }
                        // Checked at the top of each row so the inner break also ends the row
                        // loop.
                        if (rowerroexist == true)
                        { break; }
                        for (int i = 0; i < dgData.Columns.Count; i++)
                        {
                            // A coloured cell is one whose colour is neither White nor unset;
                            // "Color [Empty]" is the text of an unset Color, which is not counted
                            // as an error.
                            if (dgData.Rows[j].Cells[i].Style.BackColor != Color.White)
                            {
                                // Cells never touched by a validator have an empty colour, so
                                // unchecked columns do not block Finish.
                                if (dgData.Rows[j].Cells[i].Style.BackColor.ToString() != "Color [Empty]")
                                {
                                    btnFinish.Enabled = false;
                                    MessageBox.Show(strrow, BootUp.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                    lblStatusTab5.Text = "STEP 5 - Validation Unsuccessful.";
                                    rowerroexist = true;
                                    break;

                                }
                            }
                        }
                    }
                    // Finish is enabled only when the scan found no coloured cell; the checks
                    // above disable it on their way.
                    if (rowerroexist == false)
                    {
                        btnFinish.Enabled = true;
                    }
                    // The success message keys off the button state just set.
                    if (btnFinish.Enabled == true)
                    {
                        MessageBox.Show("Records validated successfully.", BootUp.Title, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        lblStatusTab5.Text = "STEP 5 - Records validated successfully.";
                    }
                }
                catch (Exception ex) { MessageBox.Show(ex.Message, BootUp.Title, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1); lblStatusTab5.Text = ""; }
                finally
                {
                    btnValidate.Enabled = true;
                    this.Cursor = Cursors.Default;
                    PB.Visible = false;
                    lbl_pb.Visible = false;
                }
            }
            else
            {
                MessageBox.Show("There is no relevant data to validate.", BootUp.Title, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion

        #region remove duplicate entries
        /// <summary>
        /// Removes every row whose first cell is Green. Example: rows 1 and 2 Green; removing row 1
        /// shifts row 2 into index 1, and stepping i back one makes that shifted row the next one
        /// checked.
        /// </summary>
        public void DeleteDuplicates()
        {
            for (int i = 0; i < dgData.RowCount; i++)
            {
                // Only column 0 is inspected, so duplicates marked in other columns stay.
                if (dgData[0, i].Style.BackColor == Color.Green)
                {
                    dgData.Rows.RemoveAt(i);
                    // Steps back one so the loop's increment lands on the row that moved into
                    // index i.
                    i = i - 1;
                }
            }
        }
        #endregion

        #region CheckValidations
        /// <summary>
        /// Field-by-field checks for every category except single-column masters: required values,
        /// number, yes/no, residual type and date formats, length limits, Edit-mode locks after
        /// depreciation, database existence or duplication, and WIP parent rules. Each failure
        /// colours the cell and sets a tooltip.
        /// </summary>
        public void CheckValidations()
        {

            // Ends up as the checked category's definition array; its index i also selects mapping
            // row i.
            string[] strarr =new string[] {};
            FamsData FData = (FamsData)GetInstance.GetClass("CheckValidation", dgData, PB, lbl_pb, dgMapFields);
            DataTable dt = new DataTable();
            DataTable dtasset = new DataTable();
            DataTable dtassetbalance = new DataTable();
            string table = "";
            string tblname = "";
            string fldname = "";
            string mode = "";
            // Assets use the asset table for code lookups and the asset balance table, sorted by
            // assetdetail_fid, to find assets that already have balances.
            if (rdoAssets.Checked == true)
            {
                strarr = assetnames;
                table = "asset";
                mode = Users.Mode;
                dt = FData.SelectData(table);
                table = "assetbalance";
                dtassetbalance = FData.SelectData(table);
                // Sorting enables DefaultView.Find by asset id in the Edit-mode number and date
                // checks.
                if (dtassetbalance != null)
                {
                    dtassetbalance.DefaultView.Sort = "assetdetail_fid";
                }
            }
            else if (rdoUdf.Checked == true)
            {
                table = "asset";
                dtasset = FData.SelectData(table);
                strarr = udfnames;
                table = "udf";
                dt = FData.SelectData(table);
            }
            else if (rdoVoucher.Checked == true)
            {
                table = "asset";
                dtasset = FData.SelectData(table);
                strarr = vouchernames;
                table = "voucher";
                dt = FData.SelectData(table);
            }
            else if (rdoAssetBreakup.Checked == true)
            {
                table = "asset";
                dtasset = FData.SelectData(table);
                strarr = assetbreakup;
                table = "assetbreakup";
                dt = FData.SelectData(table);
            }
            else if (rdoWip.Checked == true)
            {
                table = "asset";
                dtasset = FData.SelectData(table);
                // WIP looks up its grid columns by header text first, since the WIP checks address
                // cells through the colwip fields.
                columnName();
                strarr = wip;
                table = "wip_bk2";
                dt = FData.SelectData(table);
            }
            else if (rdoMasters.Checked == true)
            {
                // Detail masters check against existing master names, found through the master's
                // table and field.
                tblname = sn.getvalues(SheetNames.names.masters, Conversion.C.Str(cboMasters.Text), SheetNames.val.tblname);
                fldname = sn.getvalues(SheetNames.names.masters, Conversion.C.Str(cboMasters.Text), SheetNames.val.fieldname);
                strarr = detailnames;
                table = "master";
                dt = FData.SelectData("master|" + fldname + "|" + tblname);
            }
            else if (rdoAssetDepreciation.Checked == true)
            {
                // Depreciation resolves asset codes to ids but loads no comparison table, so its
                // duplicate step has no branch.
                table = "asset";
                dtasset = FData.SelectData(table);
                strarr = depreciation;
                mode = Users.Mode;
            }
            lblPresentStatus.Text = "Record status : 0 of " + dgData.Rows.Count + " records validated.";
            PB.Minimum = 0;
            PB.Maximum = dgData.Rows.Count;
            PB.Value = 0;
            lbl_pb.Text = "";
            int noOfrows = 0;
            // Rows are checked in grid order; for each row every definition is checked in
            // definition order.
            for (int p = 0; p < dgData.Rows.Count; p++)
            {
                if (p % 500 == 0)
                {
                    lbl_pb.Text = "Checking Row No. " + p;
                    Application.DoEvents();
                }
                PB.Value = p;
                string colname = "";
                string ownerType = "";
                string assetType = "";
                // Per-row state filled by the asset code lookup and by the Ownership Type and
                // Asset Type fields; fields later in definition order read it, so those fields
                // must come first.
                int assetid = 0;
                string purchasedate = "";
                string usedate = "";
                int cost = 0;//cenvat exclude
                int accdep = 0;//accr dep for opening period
                // Index i walks both strarr and the mapping rows, so the two must be in the same
                // order and the same length.
                for (int i = 0; i < strarr.Length; i++)
                {
                    // In Edit mode unmapped fields are skipped; in Add mode every field is
                    // checked.
                    if (Conversion.C.Str(dgMapFields.Rows[i].Cells[1].Value) != "Please Select" || Users.Mode != "Edit")
                    {
                        // The field name is also the grid column name, except for "name", which is
                        // resolved below.
                        colname = strarr[i].Split('|')[0];
                        // A field named "name" (any case) maps to the first grid column whose name
                        // contains "Name", which is how detail masters reach their master-named
                        // column.
                        if (colname.ToLower() == "name") { for (int x = 0; x < dgData.Columns.Count; x++) { if (dgData.Columns[x].Name.Contains("Name")) { colname = dgData.Columns[x].Name; break; } } }
                        #region condition for Asset code
                        // The asset code field does database lookups before the generic checks.
                        if (colname.ToLower() == "asset code")
                        {
                            // In Edit mode the code must exist: its id and purchase date are
                            // loaded, and the use date, cost and accrued depreciation come from a
                            // second lookup.
                            if (mode == "Edit")
                            {
                                DataTable dtdetail = new DataTable();
                                DataTable dtbalance = new DataTable();
                                string asscode = Conversion.C.Str(dgData.Rows[p].Cells[colname].Value);
                                string selcmd = "assetdetailsid|" + asscode;
                                // The lookup key has the form "assetdetailsid|code".
                                dtdetail = FData.SelectData(selcmd);
                                if (dtdetail != null)
                                {
                                    if (dtdetail.Rows.Count > 0)
                                    {
                                        assetid = Conversion.C.Int(dtdetail.Rows[0]["assetdetail_pid"]);
                                        DateTime tempdt = Conversion.C.Date(dtdetail.Rows[0]["purchasedate"]);
                                        purchasedate = tempdt.ToString("yyyy-MM-dd");
                                    }
                                    else
                                    {
                                        // A code not found colours the cell Cyan and skips the
                                        // rest of this field's checks.
                                        dgData.Rows[p].Cells[colname].Style.BackColor = Color.Cyan;
                                        dgData.Rows[p].Cells[colname].ToolTipText = "Asset code not found in database."; continue;
                                    }
                                }
                                // Loaded only after the code was found; a null table leaves use
                                // date, cost and accdep at their defaults.
                                selcmd = "assetusepurchasedate|" + asscode;
                                dtbalance = FData.SelectData(selcmd);
                                if (dtbalance != null)
                                {
                                    // Assumes the balance lookup returns at least one row when it
                                    // returns a table.
                                    usedate = Conversion.C.Date(dtbalance.Rows[0]["usedate"]).ToString("yyyy-MM-dd");
                                    cost = Conversion.C.Int(dtbalance.Rows[0]["cost"]);
                                    accdep = Conversion.C.Int(dtbalance.Rows[0]["accdep"]);
                                }
                            }
                            else if (mode == "Add" && rdoAssetDepreciation.Checked == true)
                            {
                                // Depreciation in Add mode only needs the asset id; an unknown
                                // code is Cyan as above.
                                DataTable dtAssetDetail = new DataTable();
                                string code = Conversion.C.Str(dgData.Rows[p].Cells[colname].Value);
                                string selcmd = "assetdetailsid|" + code;
                                dtAssetDetail = FData.SelectData(selcmd);
                                if (dtAssetDetail != null)
                                {
                                    if (dtAssetDetail.Rows.Count > 0)
                                    {
                                        assetid = Conversion.C.Int(dtAssetDetail.Rows[0]["assetdetail_pid"]);
                                    }
                                    else
                                    {
                                        dgData.Rows[p].Cells[colname].Style.BackColor = Color.Cyan;
                                        dgData.Rows[p].Cells[colname].ToolTipText = "Asset code not found in database."; continue;
                                    }
                                }
                            }
                           
                        }
                        #endregion
                        // Fields without a grid column are skipped entirely.
                        if (dgData.Columns.Contains(colname) == true)
                        {
                          
                            string strTag = Conversion.C.Str(dgData.Columns[colname].Tag);
                            string strtype = Conversion.C.Str(strarr[i].Split('|').GetValue(2));
                            // The lower-cased name of the grid column at the same index as the
                            // definition.
                            string strColumnName = dgData.Columns[i].Name.ToLower();
                            // The cell is reset to White first, so a cell that passes every check
                            // below ends White and counts as valid.
                            dgData.Rows[p].Cells[colname].Style.BackColor = Color.White;
                            dgData.Rows[p].Cells[colname].ToolTipText = "";
                            // A part 5 such as "Y-50" turns on the length check with a limit of
                            // 50; without part 5 no limit applies.
                            string allowlen = "N"; int noofchr = 0;
                            // More than five parts means part 5 exists.
                            if ((strarr[i].Split('|').Length) > 5)
                            {
                                allowlen = strarr[i].Split('|')[5].Split('-')[0];
                                noofchr = Conversion.C.Int(strarr[i].Split('|')[5].Split('-')[1]);
                            }
                            // Compulsory columns (Tag "C") must not be empty: a blank text cell or
                            // a combo left on "Please Select" is Yellow.
                            if (strTag == "C" && strColumnName != "use date")
                            {
                                // Text columns test for a null or empty value.
                                if (dgData.Rows[p].Cells[colname].Value == null || Conversion.C.Str(dgData.Rows[p].Cells[colname].Value) == "")
                                {
                                    if (dgData.Columns[colname].CellType.Name == "DataGridViewTextBoxCell")
                                    {
                                        dgData.Rows[p].Cells[colname].Style.BackColor = Color.Yellow;
                                        dgData.Rows[p].Cells[colname].ToolTipText = "This is a required field.";
                                        continue;
                                    }
                                }
                                // Combo columns test for the placeholder or null.
                                if (Conversion.C.Str(dgData.Rows[p].Cells[colname].Value) == "Please Select" || dgData.Rows[p].Cells[colname].Value == null)
                                {
                                    if (dgData.Columns[colname].CellType.Name == "DataGridViewComboBoxCell")
                                    {
                                        dgData.Rows[p].Cells[colname].Style.BackColor = Color.Yellow;
                                        dgData.Rows[p].Cells[colname].ToolTipText = "This is a required field.";
                                        continue;
                                    }
                                }
                            }
                            #region Data type Checking
                            // Number fields: a blank value becomes "0" before parsing, so empty
                            // optional numbers pass.
                            if (strtype == "number")
                            {
                                // The rewrite changes the grid value, which InsertData later
                                // reads.
                                if (Conversion.C.Str(dgData.Rows[p].Cells[colname].Value) == "")
                                {
                                    dgData.Rows[p].Cells[colname].Value = "0";
                                }
                                double d = 0;
                                // Anything Double.TryParse rejects is Red.
                                if (!(Double.TryParse(Conversion.C.Str(dgData.Rows[p].Cells[colname].Value), out d)))
                                {
                                    dgData.Rows[p].Cells[colname].Style.BackColor = Color.Red;
                                    dgData.Rows[p].Cells[colname].ToolTipText = "The value should be a valid number.";
                                    continue;
                                }
                                else
                                {
                                    // In Edit mode, an asset that already has balance rows cannot
                                    // change its cost or opening accrued depreciation.
                                    string tempMode = Users.Mode;
                                    int index = -1;
                                    if (tempMode == "Edit")
                                    {
                                        // Find uses the sort set on assetdetail_fid; a negative
                                        // index means no balance rows, so no lock applies.
                                        index = dtassetbalance.DefaultView.Find(assetid);
                                        if (index >= 0)
                                        {
                                            if (colname.ToLower() == "cenvat exclude")
                                            {
                                                double value = Conversion.C.Dbl(dgData.Rows[p].Cells[colname].Value);
                                                // The new value must equal the stored cost; any
                                                // difference is Orange.
                                                if (value != cost)
                                                {
                                                    dgData.Rows[p].Cells[colname].Style.BackColor = Color.Orange;
                                                    dgData.Rows[p].Cells[colname].ToolTipText = "Depreciation already calculated for this asset.Cenvat Exclude cannot be modified.."; continue;
                                                }
                                            }
                                            else if (colname.ToLower() == "accr dep for opening peiod")
                                            {
                                                double value = Conversion.C.Dbl(dgData.Rows[p].Cells[colname].Value);
                                                if (value != accdep)
                                                {
                                                    dgData.Rows[p].Cells[colname].Style.BackColor = Color.Orange;
                                                    dgData.Rows[p].Cells[colname].ToolTipText = "Depreciation already calculated for this asset.Accr dep for opening peiod cannot be modified."; continue;
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                            if (strtype == "string"&& rdoAssets.Checked==true)
                            {
                                // Yes/No flags accept yes, y, no or n in any case and are
                                // rewritten as "yes" or "no". A blank or "&nbsp;" becomes empty,
                                // and anything else is Red.
                                if (colname == "Is Not on Prorata basis" || colname == "Consider Parent Assets Capitalisation Date For Dep" || colname == "Dep For Useful Life" || colname == "Override Lease Method" || colname == "Quantity Wise Depr")
                                {
                                    string bstr = Conversion.C.Str(dgData.Rows[p].Cells[colname].Value);
                                    if (bstr == "" || bstr == "&nbsp;")
                                    {
                                        dgData.Rows[p].Cells[colname].Value = "";
                                    }
                                    else if (bstr.ToLower() == "yes" || bstr.ToLower() == "y")
                                    {
                                            dgData.Rows[p].Cells[colname].Value = "yes";
                                            if (colname == "Dep For Useful Life")
                                            {
                                                string strexp = Conversion.C.Str(dgData.Rows[p].Cells[colname].Value);
                                                if (strexp.ToLower() == "yes")
                                                {
                                                    if (Conversion.C.IsEmpty(Conversion.C.Str(dgData.Rows[p].Cells["Expiry Date"].Value)))
                                                    {
                                                        dgData.Rows[p].Cells["Expiry Date"].Style.BackColor = Color.Orange;
                                                        dgData.Rows[p].Cells["Expiry Date"].ToolTipText = "The Expiry Date must be Present.";
                                                        continue;
                                                    }
                                                }
                                            }
                                    }
                                    else if (bstr.ToLower() == "no" || bstr.ToLower() == "n")
                                    {
                                            dgData.Rows[p].Cells[colname].Value = "no";
                                    }
                                    else
                                    {
                                        dgData.Rows[p].Cells[colname].Style.BackColor = Color.Red;
                                        dgData.Rows[p].Cells[colname].ToolTipText = "The value should be either Yes or No.";
                                        continue;
                                    }
                                }
                                else if (colname == "Residual Type")
                                {
                                    // Residual Type accepts only "=" or "%"; blank or "&nbsp;"
                                    // becomes empty, and anything else is Red.
                                    string bstr = Conversion.C.Str(dgData.Rows[p].Cells[colname].Value);
                                    if (bstr == "" || bstr == "&nbsp;")
                                    {
                                        dgData.Rows[p].Cells[colname].Value = "";
                                    }
                                    else if ((bstr == "=") || (bstr == "%"))
                                    {
                                        dgData.Rows[p].Cells[colname].Value = bstr;
                                    }
                                    else
                                    {
                                        dgData.Rows[p].Cells[colname].Style.BackColor = Color.Red;
                                        dgData.Rows[p].Cells[colname].ToolTipText = "The value should be a valid Residual Type.";
                                        continue;
                                    }

                                }
                                else if (colname == "Asset Description")
                                {
                                    // An empty Asset Description is Red.
                                    string bstr = Conversion.C.Str(dgData.Rows[p].Cells[colname].Value);
                                    if (bstr == "")
                                    {
                                        dgData.Rows[p].Cells[colname].Style.BackColor = Color.Red;
                                        dgData.Rows[p].Cells[colname].ToolTipText = "The Asset Description should not be blank.";
                                        continue;
                                    }
                                }
                                else if (colname == "Ownership Type")
                                {
                                    // Kept for the Lease End Date check later in the same row.
                                    ownerType = Conversion.C.Str(dgData.Rows[p].Cells[colname].Value);
                                }
                                else if (colname == "Asset Type")
                                {
                                    assetType = Conversion.C.Str(dgData.Rows[p].Cells[colname].Value);
                                }
                            }
                            // Date fields: a filled value must pass the day-month-year check;
                            // empty values only fail for Use Date and Lease End Date under the
                            // conditions below.
                            if (strtype == "datetime")
                            {
                                if (dgData.Rows[p].Cells[colname].Value != null)
                                {
                                    if ((dgData.Rows[p].Cells[colname].Value.ToString().Length) > 0)
                                    {
                                        // A failed date check is Red and ends this field's checks.
                                        if (sn.CheckDate(Conversion.C.Str(dgData.Rows[p].Cells[colname].Value), "dmy") == false)
                                        {
                                            dgData.Rows[p].Cells[colname].Style.BackColor = Color.Red;
                                            dgData.Rows[p].Cells[colname].ToolTipText = "The value should be a valid date in format dd/MM/yyyy (e.g. 31/08/2000).";
                                            continue;
                                        }
                                        else
                                        {
                                            // An Expiry Date before the Purchase Date is Orange;
                                            // the tooltip appends the purchase date.
                                            if (colname == "Expiry Date")
                                            {
                                                if (Conversion.C.Date(dgData.Rows[p].Cells["Expiry Date"].Value) < Conversion.C.Date(dgData.Rows[p].Cells["Purchase Date"].Value))
                                                {
                                                    dgData.Rows[p].Cells["Expiry Date"].Style.BackColor = Color.Orange;
                                                    dgData.Rows[p].Cells["Expiry Date"].ToolTipText = "Expiry date cannot be less than Purchase date." + Conversion.C.Date(dgData.Rows[p].Cells["Purchase Date"].Value) + "";
                                                }
                                            }
                                        }
                                        string tempMode = Users.Mode;
                                        int index = -1;
                                        // In Edit mode, once balances exist, purchase and use
                                        // dates must equal the stored ones, compared as yyyy-MM-dd
                                        // text.
                                        if (tempMode == "Edit")
                                        {
                                            index = dtassetbalance.DefaultView.Find(assetid);
                                            if (index >= 0)
                                            {
                                                if (colname.ToLower() == "purchase date")
                                                {
                                                    DateTime date = Conversion.C.Date(dgData.Rows[p].Cells[colname].Value);
                                                    string value = date.ToString("yyyy-MM-dd");
                                                    // The stored purchase date was formatted the same
                                                    // way during the asset code lookup.
                                                    if (value != purchasedate)
                                                    {
                                                        dgData.Rows[p].Cells[colname].Style.BackColor = Color.Orange;
                                                        dgData.Rows[p].Cells[colname].ToolTipText = "Depreciation already calculated for this asset.Purchase Date cannot be modified."; continue;
                                                    }
                                                }
                                                else if (colname.ToLower() == "use date")
                                                {
                                                    DateTime date = Conversion.C.Date(dgData.Rows[p].Cells[colname].Value);
                                                    string value = date.ToString("yyyy-MM-dd");
                                                    // An empty stored use date turns the use-date
                                                    // comparison off.
                                                    if (usedate != "" && value != usedate)
                                                    {
                                                        dgData.Rows[p].Cells[colname].Style.BackColor = Color.Orange;
                                                        dgData.Rows[p].Cells[colname].ToolTipText = "Depreciation already calculated for this asset.Use Date cannot be modified.."; continue;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // An empty Use Date is Orange unless the asset type read
                                        // earlier in the row is "work in progress".
                                        if (colname == "Use Date")
                                        {
                                            string val = Conversion.C.Str(dgData.Rows[p].Cells[colname].Value);
                                            // assetType is empty when the Asset Type field comes
                                            // later in definition order, so the exemption would
                                            // not apply then.
                                            if (assetType.ToLower() != "work in progress" && val == "")
                                            {
                                                dgData.Rows[p].Cells[colname].Style.BackColor = Color.Orange;
                                                dgData.Rows[p].Cells[colname].ToolTipText = "The Asset USE Date must be Present.";
                                                continue;
                                            }
                                        }
                                        else if (colname == "Lease End Date")
                                        {
                                            string val = Conversion.C.Str(dgData.Rows[p].Cells[colname].Value);
                                            // An empty Lease End Date is Orange when the ownership
                                            // type is "lease".
                                            if (ownerType.ToLower() == "lease" && val == "")
                                            {
                                                dgData.Rows[p].Cells[colname].Style.BackColor = Color.Orange;
                                                dgData.Rows[p].Cells[colname].ToolTipText = "The Lease End Date must be Present.";
                                                continue;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // A null date value gets the same lease check; other null
                                    // dates pass.
                                    if (colname == "Lease End Date")
                                    {
                                        string val = Conversion.C.Str(dgData.Rows[p].Cells[colname].Value);
                                        if (ownerType.ToLower() == "lease" && val == "")
                                        {
                                            dgData.Rows[p].Cells[colname].Style.BackColor = Color.Orange;
                                            dgData.Rows[p].Cells[colname].ToolTipText = "The Lease End Date must be Present.";
                                            continue;
                                        }
                                    }
                                }

                            }
                            #endregion
                            #region Length Checking
                            // A value longer than the limit from part 5 is LightSteelBlue.
                            if (allowlen == "Y")
                            {
                                if (Conversion.C.Str(dgData.Rows[p].Cells[colname].Value).Length > noofchr)
                                {
                                    dgData.Rows[p].Cells[colname].Style.BackColor = Color.LightSteelBlue;
                                    dgData.Rows[p].Cells[colname].ToolTipText = "Length of data should be less than " + noofchr + " chars.";
                                    continue;
                                }
                            }
                            #endregion

                            #region Check For duplicates
                            // Assets: the code is looked up in the asset table to decide whether
                            // the row is new or an edit.
                            if (rdoAssets.Checked == true)
                            {
                                if (strColumnName == "asset code")
                                {
                                    // Select returns the matching rows; GetUpperBound(0) is the
                                    // count minus one, so -1 means none and 0 means exactly one.
                                    DataRow[] dr1 = dt.Select("assetcode = '" + dgData.Rows[p].Cells["Asset Code"].Value + "'");
                                    // In Edit mode anything other than exactly one match (none or
                                    // several) is Aqua.
                                    if (mode == "Edit")
                                    {
                                        // Example: zero matches gives -1, two matches give 1, both
                                        // not 0, so Aqua.
                                        if (dr1.GetUpperBound(0) != 0)
                                        {
                                            dgData.Rows[p].Cells["Asset Code"].Style.BackColor = Color.Aqua;
                                            dgData.Rows[p].Cells["Asset Code"].ToolTipText = "Data not exist in database";
                                        }
                                    }
                                    else if (dr1.GetUpperBound(0) > -1)
                                    {
                                        dgData.Rows[p].Cells["Asset Code"].Style.BackColor = Color.Wheat;
                                        dgData.Rows[p].Cells["Asset Code"].ToolTipText = "Already exist in database";
                                    }
                                }
                            }
                            else if (rdoUdf.Checked == true)
                            {
                                // UDFs need an existing asset; a known asset that already has the
                                // same UDF name is Wheat on both cells, and an unknown asset is
                                // Aqua.
                                dtasset.DefaultView.RowFilter = "assetcode = '" + dgData.Rows[p].Cells["Asset Code"].Value + "'";
                                if (dtasset.DefaultView.Count > 0)
                                {
                                    // Queries the UDF table on asset code and field name together.
                                    DataRow[] dr1 = dt.Select("assetcode = '" + dgData.Rows[p].Cells["Asset Code"].Value + "' and fieldname = '" + dgData.Rows[p].Cells["Udf Name"].Value + "'");
                                    if (dr1.GetUpperBound(0) > -1)
                                    {
                                        dgData.Rows[p].Cells["Asset Code"].Style.BackColor = Color.Wheat;
                                        dgData.Rows[p].Cells["Asset Code"].ToolTipText = "The combination for Asset Code and Udf name already exists in the database.";
                                        dgData.Rows[p].Cells["Udf Name"].Style.BackColor = Color.Wheat;
                                        dgData.Rows[p].Cells["Udf Name"].ToolTipText = "The combination for Asset Code and Udf name already exists in the database.";
                                    }
                                }
                                else
                                {
                                    dgData.Rows[p].Cells["Asset Code"].Style.BackColor = Color.Aqua;
                                    dgData.Rows[p].Cells["Asset Code"].ToolTipText = "Asset does not exist.";
                                }
                            }
                            else if (rdoVoucher.Checked == true)
                            {
                                // Vouchers follow the same pattern with asset code and bill
                                // number.
                                dtasset.DefaultView.RowFilter = "assetcode = '" + dgData.Rows[p].Cells["Asset Code"].Value + "'";
                                if (dtasset.DefaultView.Count > 0)
                                {

                                    // The filter is left on dt; nothing later in this method reads
                                    // dt's view for vouchers.
                                    dt.DefaultView.RowFilter = "assetcode = '" + dgData.Rows[p].Cells["Asset Code"].Value + "' and voucherbillno = '" + dgData.Rows[p].Cells["Bill No."].Value + "'";
                                    if (dt.DefaultView.Count > 0)
                                    {
                                        dgData.Rows[p].Cells["Asset Code"].Style.BackColor = Color.Wheat;
                                        dgData.Rows[p].Cells["Asset Code"].ToolTipText = "The combination for Asset Code and Voucher Bill No. already exists in the database.";
                                        dgData.Rows[p].Cells["Bill No."].Style.BackColor = Color.Wheat;
                                        dgData.Rows[p].Cells["Bill No."].ToolTipText = "The combination for Asset Code and Voucher Bill No. already exists in the database.";
                                    }
                                }
                                else
                                {
                                    dgData.Rows[p].Cells["Asset Code"].Style.BackColor = Color.Aqua;
                                    dgData.Rows[p].Cells["Asset Code"].ToolTipText = "Asset does not exist";
                                }
                            }
                            else if (rdoMasters.Checked == true)
                            {
                                // Masters: a value already present in the master field is Wheat.
                                dt.DefaultView.RowFilter = fldname + " = '" + dgData.Rows[p].Cells[colname].Value + "'";
                                if (dt.DefaultView.Count > 0)
                                {
                                    dgData.Rows[p].Cells[colname].Style.BackColor = Color.Wheat;
                                    dgData.Rows[p].Cells[colname].ToolTipText = "Already exist in database";
                                }
                            }
                            else if (rdoAssetBreakup.Checked == true)
                            {
                                // Breakups only require the asset to exist when existing breakups
                                // are not being deleted first.
                                if (chkAssetBrk.Checked == false)
                                {
                                    dtasset.DefaultView.RowFilter = "assetcode = '" + dgData.Rows[p].Cells["Asset Code"].Value + "'";
                                    if (dtasset.DefaultView.Count <= 0)
                                    {
                                        dgData.Rows[p].Cells[strColumnName].Style.BackColor = Color.Aqua;
                                        dgData.Rows[p].Cells[strColumnName].ToolTipText = "Asset Code does not exist";
                                    }
                                }
                            }
                            else if (rdoWip.Checked == true)
                            {
                                // Re-checks every row's book column on each field pass, colouring
                                // unknown books Aqua.
                                ChecckBookId();
                                // The WIP code must be in the WIP table; then the asset table
                                // decides whether the parent and date rules apply or the parent
                                // cell is Aqua.
                                dt.DefaultView.RowFilter = "assetcode = '" + dgData.Rows[p].Cells[colwipCodeName].Value + "'";
                                if (dt.DefaultView.Count > 0)
                                {
                                    dtasset.DefaultView.RowFilter = "assetcode = '" + dgData.Rows[p].Cells[colwipCodeName].Value + "'";
                                    if (dtasset.DefaultView.Count > 0)
                                    {
                                        string assetTypeName = "";
                                        assetTypeName = dgData.Rows[p].Cells[colwipTypeName].Value.ToString();
                                        // Dependent or other-cost types need a parent code that
                                        // belongs to a head or independent asset.
                                        if (assetTypeName.ToLower().StartsWith("dependent") || assetTypeName.ToLower().Contains("other"))
                                        {
                                            if (Conversion.C.IsEmpty(dgData.Rows[p].Cells[colwipParent].Value))
                                            {
                                                dgData.Rows[p].Cells[colwipParent].Style.BackColor = Color.Yellow;
                                                dgData.Rows[p].Cells[colwipParent].ToolTipText = "Parent Asset code required for Dependent Component / Other Costs Asset Type.";
                                                continue;
                                            }
                                            // The type filter is applied to dt and copied to a new
                                            // table, so the code filter below searches only head
                                            // and independent rows.
                                            dt.DefaultView.RowFilter = "assettype_fid ='head' or assettype_fid ='independent'";
                                            DataTable dtsfilter = dt.DefaultView.ToTable();
                                            // Not found among head and independent assets is
                                            // Orange; not found at all is Aqua.
                                            dtsfilter.DefaultView.RowFilter = "assetcode = '" + dgData.Rows[p].Cells[colwipParent].Value + "'";
                                            if (dtsfilter.DefaultView.Count <= 0)
                                            {
                                                dgData.Rows[p].Cells[colwipParent].Style.BackColor = Color.Orange;
                                                dgData.Rows[p].Cells[colwipParent].ToolTipText = "Parent asset code not valid. Those Asset Type are Dependent Compondend or Other Cost.";
                                                // This resets dt's filter to the parent code, so the
                                                // view no longer holds the type filter.
                                                dt.DefaultView.RowFilter = "assetcode = '" + dgData.Rows[p].Cells[colwipParent].Value + "'";
                                                if (dt.DefaultView.Count <= 0)
                                                {
                                                    dgData.Rows[p].Cells[colwipParent].Style.BackColor = Color.Aqua;
                                                    dgData.Rows[p].Cells[colwipParent].ToolTipText = "Asset Code does not exist in Database.";
                                                }
                                            }
                                        }
                                        // Head and independent types must not carry a parent code;
                                        // one present is Orange.
                                        if (assetTypeName.ToLower().StartsWith("head") || assetTypeName.ToLower().StartsWith("independent"))
                                        {
                                            if (!Conversion.C.IsEmpty(dgData.Rows[p].Cells[colwipParent].Value))
                                            {
                                                dgData.Rows[p].Cells[colwipParent].Style.BackColor = Color.Orange;
                                                dgData.Rows[p].Cells[colwipParent].ToolTipText = "Asset type Head Component / Independent does not required parent asset code.";
                                            }
                                        }
                                        // A use date earlier than the purchase date of the first
                                        // WIP row with this code is Orange; the tooltip appends
                                        // that purchase date.
                                        if (Conversion.C.Date(dgData.Rows[p].Cells[colwipUseDate].Value) < Conversion.C.Date(dt.Select("assetcode = '" + dgData.Rows[p].Cells[colwipCodeName].Value + "'")[0]["purchasedate"]))
                                        {
                                            dgData.Rows[p].Cells[colwipUseDate].Style.BackColor = Color.Orange;
                                            dgData.Rows[p].Cells[colwipUseDate].ToolTipText = "Use date cannot be less than Purchase date." + Conversion.C.Date(dt.Select("assetcode = '" + dgData.Rows[p].Cells[colwipCodeName].Value + "'")[0]["purchasedate"]) + "";
                                        }
                                    }
                                    else
                                    {
                                        // A WIP code missing from the asset table colours the
                                        // parent column Aqua.
                                        dgData.Rows[p].Cells[colwipParent].Style.BackColor = Color.Aqua;
                                        dgData.Rows[p].Cells[colwipParent].ToolTipText = "Asset Code does not exist in Database.";
                                    }
                                }
                                else
                                {
                                    // A code missing from the WIP table colours the cell at
                                    // strColumnName Aqua.
                                    dgData.Rows[p].Cells[strColumnName].Style.BackColor = Color.Aqua;
                                    dgData.Rows[p].Cells[strColumnName].ToolTipText = "Asset Code does not exist";
                                }
                            }
                            #endregion
                            #region for current phycisal status
                            // Recounts after each checked field: rows whose cells are all White
                            // add one to noOfrows, which the status label shows.
                            bool checkcolor = false;

                            for (int j = 0; j < dgData.Columns.Count; j++)
                            {
                                lbl_pb.Text = "Checking Status of Row " + p;
                                PB.Value = p;
                                if (dgData.Rows[p].Cells[j].Style.BackColor != Color.White)
                                {
                                    checkcolor = true;
                                }
                            }

                            // A row with no coloured cell counts as validated.
                            if (checkcolor == false)
                            {
                                noOfrows++;
                            }
                            lblPresentStatus.Text = "Record Status : " + noOfrows + " of " + dgData.Rows.Count + " records validated.";
                            #endregion
                        }
                    }
                }
            }

            // Finish stays off here; btnValidate_Click decides after its scan.
            btnFinish.Enabled = false;
        }

        #endregion

        #region Check Valid Purchase Date
        /// <summary>
        /// Asks the database, for each asset row, whether its purchase date is consistent with any
        /// accrued opening depreciation entered, and colours the date Orange when the query returns
        /// something.
        /// </summary>
        public void CheckValidPurchaseDate()
        {

            PB.Minimum = 0;
            PB.Maximum = dgData.Rows.Count;
            PB.Value = 0;
            lbl_pb.Text = "";

            // In Edit mode with Purchase Date unmapped the whole check is skipped, since the grid
            // column would be empty.
            for (int j = 0; j < assetnames.Length; j++)
            {
                if (Conversion.C.Str(assetnames[j].Split('|')[0]) == "Purchase Date" && (Conversion.C.Str(dgMapFields.Rows[j].Cells[1].Value) == "Please Select" && Users.Mode == "Edit"))
                {
                    return;
                }
            }

            // Reads the "Purchase Date" and "Accr Dep for opening Peiod" columns by name, so both
            // must exist in the grid.
            for (int i = 0; i < dgData.Rows.Count; i++)
            {
                PB.Value = i;
                if (i % 500 == 0)
                {
                    lbl_pb.Text = "Checking PO Date in Row " + i;
                    Application.DoEvents();
                }
                // A fresh data object is obtained for every row.
                FamsData FData = (FamsData)GetInstance.GetClass("CheckValidation", dgData, PB, lbl_pb, dgMapFields);
                // The key is "purchasedate|date|accrued depreciation", built from the two cells.
                string selcmd = "purchasedate|" + Conversion.C.Str(dgData.Rows[i].Cells["Purchase Date"].Value + "|" + Conversion.C.Str(dgData.Rows[i].Cells["Accr Dep for opening Peiod"].Value));
                object retval = FData.SelectObject(selcmd);
                // Any result other than the text "null" is treated as a mismatch.
                if (Conversion.C.Str(retval) != "null")
                {
                    dgData.Rows[i].Cells["Purchase Date"].Style.BackColor = Color.Orange;
                    dgData.Rows[i].Cells["Purchase Date"].ToolTipText = "Please check the purchase date. Have you put accrued depreciation for this record, inspite this date not being in the opening period."; 
                }
            }
            // Finish stays disabled until btnValidate_Click's scan.
            btnFinish.Enabled = false;
        }
        #endregion
        /// <summary>
        /// Checks parent codes: only Dependent Component and Other Costs may have one and must have
        /// one, and the parent must appear in an earlier row or in the database.
        /// </summary>
        public void CheckParentId()
        {
            PB.Minimum = 0;
            PB.Maximum = dgData.Rows.Count;
            PB.Value = 0;
            lbl_pb.Text = "";
            for (int i = 0; i < dgData.Rows.Count; i++)
            {
                PB.Value = i;
                if (i % 500 == 0)
                {
                    lbl_pb.Text = "Checking Parent Id in Row " + i;
                    Application.DoEvents();
                }
                // foundinGrid tracks whether the parent was seen; foundinDB starts true and is not
                // changed, so the database lookup always runs when the grid search fails.
                bool foundinGrid = false;
                bool foundinDB = true;
                string tempParentAssetCode = Conversion.C.Str(dgData.Rows[i].Cells["Parent Asset Code"].Value);
                // Rows with a parent code must have one of the two dependent types; any other type
                // is Orange.
                if (Conversion.C.Str(dgData.Rows[i].Cells["Parent Asset Code"].Value) != "")
                {
                    // Type names are compared exactly, so case and spacing must match.
                    if (Conversion.C.Str(dgData.Rows[i].Cells["Asset Type"].Value) != "Dependent Component" && Conversion.C.Str(dgData.Rows[i].Cells["Asset Type"].Value) != "Other Costs")
                    {
                        dgData.Rows[i].Cells["Parent Asset Code"].Style.BackColor = Color.Orange;
                        dgData.Rows[i].Cells["Parent Asset Code"].ToolTipText = "Asset Type is not Dependent Component or Other Costs. Parent Asset Code must not be present.";
                    }
                    else
                    {
                        // Only earlier rows are searched. Example: a parent in row 5 for a child
                        // in row 2 is not found in the grid and falls back to the database lookup.
                        for (int j = 0; j < i; j++)
                        {
                            if (tempParentAssetCode == Conversion.C.Str(dgData.Rows[j].Cells["Asset Code"].Value))
                            {
                                if (i == j) { dgData.Rows[i].Cells["Parent Asset Code"].Style.BackColor = Color.Orange; dgData.Rows[i].Cells["Parent Asset Code"].ToolTipText = "Parent Asset Code same as Asset Code."; break; }
                                foundinGrid = true;
                                break;
                            }
                        }
                        if (foundinGrid == false)
                        {
                            if (foundinDB == true)
                            {
                                // The lookup key is "ParentAssetCode|code"; a result other than
                                // the text "null" counts as found.
                                FamsData FData = (FamsData)GetInstance.GetClass("CheckValidation", dgData, PB, lbl_pb, dgMapFields);
                                string selcmd = "ParentAssetCode|" + tempParentAssetCode;
                                object retval = FData.SelectObject(selcmd);
                                // A found parent reuses foundinGrid, so the check below skips the
                                // Orange marking.
                                if (Conversion.C.Str(retval) != "null")
                                {
                                    foundinGrid = true;
                                }
                            }
                        }
                        if (foundinGrid == false)
                        {
                            if (foundinDB == true)
                            {
                                dgData.Rows[i].Cells["Parent Asset Code"].Style.BackColor = Color.Orange;
                                dgData.Rows[i].Cells["Parent Asset Code"].ToolTipText = "Parent Asset Code Could not found in this grid and database.";
                            }
                        }
                    }
                }
                else
                {
                    // Rows without a parent code are Orange when their type needs one.
                    if (Conversion.C.Str(dgData.Rows[i].Cells["Asset Type"].Value) == "Dependent Component" || Conversion.C.Str(dgData.Rows[i].Cells["Asset Type"].Value) == "Other Costs")
                    {
                        if (Conversion.C.Str(dgData.Rows[i].Cells["Parent Asset Code"].Value) == "")
                        {
                            dgData.Rows[i].Cells["Parent Asset Code"].Style.BackColor = Color.Orange;
                            dgData.Rows[i].Cells["Parent Asset Code"].ToolTipText = "Parent Asset must be available if Asset Type is dependent Component or Other Costs.";
                        }
                    }
                }
            }

            btnFinish.Enabled = false;
        }
        /// <summary>
        /// Loads the book table and colours Aqua every row whose book column value matches no
        /// book_pid; colwipBookName must already be set by columnName.
        /// </summary>
        public void ChecckBookId()
        {
            FamsData FData = (FamsData)GetInstance.GetClass("CheckValidation", dgData, PB, lbl_pb, dgMapFields);
            DataTable dtBook = new DataTable();
            string table = "Book";
            dtBook = FData.SelectData(table);
            for (int i = 0; i < dgData.Rows.Count; i++)
            {
                // Matches on book_pid, so the cell must hold the book id, not its name.
                dtBook.DefaultView.RowFilter = "book_pid = '" + dgData.Rows[i].Cells[colwipBookName].Value + "'";
                if (dtBook.DefaultView.Count <= 0)
                {
                    dgData.Rows[i].Cells[colwipBookName].Style.BackColor = Color.Aqua;
                    dgData.Rows[i].Cells[colwipBookName].ToolTipText = "Book Name does not exist.";
                }
            }
        }
        #region GRID CHECK - This method checks for any duplicate entry in the datagrid 'dgData'

        #region datagridcheck
        /// <summary>
        /// Marks duplicates within the grid itself, using Green: asset codes for assets, code plus
        /// UDF name for UDFs, code plus bill number for vouchers, and code for WIP, with WIP also
        /// flagging a parent equal to the row's own code.
        /// </summary>
        public void datagridcheck()
        {
            if (rdoAssets.Checked == true)
            {
                PB.Minimum = 0;
                PB.Maximum = dgData.Rows.Count;
                PB.Value = 0;
                lbl_pb.Text = "";
                // Codes are lowered once up front, so the pairwise loop compares
                // case-insensitively.
                string[] code = new string[dgData.RowCount];
                for (int j = 0; j < dgData.RowCount; j++)
                {
                    code[j] = Conversion.C.Str(dgData.Rows[j].Cells["Asset code"].Value).ToLower();
                }
                // Every pair is compared both ways, so every copy of a duplicated code is Green.
                // Example: codes "A", "B", "a" colour rows 0 and 2.
                for (int i = 0; i < dgData.RowCount; i++)
                {
                    PB.Value = i;
                    if (i % 100 == 0)
                    {
                        lbl_pb.Text = "Checking any duplicate of Row " + i;
                        Application.DoEvents();
                    }
                    for (int j = 0; j < dgData.RowCount; j++)
                    {
                        // Blank codes are never flagged, so manual-mode rows without a code are
                        // left alone.
                        if (code[i] == code[j] && code[i] != "" && j != i)
                        {
                            dgData.Rows[j].Cells["Asset code"].Style.BackColor = Color.Green;
                            dgData.Rows[j].Cells["Asset code"].ToolTipText = "This is a duplicate entry.";
                        }
                    }
                }
            }
            else if (rdoUdf.Checked == true)
            {
                PB.Minimum = 0;
                PB.Maximum = dgData.Rows.Count;
                PB.Value = 0;
                lbl_pb.Text = "";
                // UDF rows with equal asset code and UDF name, ignoring case, are both Green.
                for (int i = 0; i < dgData.RowCount; i++)
                {
                    PB.Value = i;
                    {
                        lbl_pb.Text = "Checking any duplicate of Row " + i;
                    }
                    for (int j = 0; j < dgData.Rows.Count; j++)
                    {
                        // Unlike the asset branch, blank values are compared too, so two rows with
                        // both cells blank also match.
                        if (Conversion.C.Str(dgData.Rows[i].Cells["Asset code"].Value).ToLower() == Conversion.C.Str(dgData.Rows[j].Cells["Asset code"].Value).ToLower()
                            && Conversion.C.Str(dgData.Rows[i].Cells["Udf Name"].Value).ToLower() == Conversion.C.Str(dgData.Rows[j].Cells["Udf Name"].Value).ToLower()
                            && j != i)
                        {

                            dgData.Rows[j].Cells["Asset code"].Style.BackColor = Color.Green;
                            dgData.Rows[j].Cells["Asset code"].ToolTipText = "There is a duplicate entry for the combination of Asset code and Udf Name.";
                            dgData.Rows[j].Cells["Udf Name"].Style.BackColor = Color.Green;
                            dgData.Rows[j].Cells["Udf Name"].ToolTipText = "There is a duplicate entry for the combination of Asset code and Udf Name.";
                        }
                    }
                }
            }
            else if (rdoVoucher.Checked == true)
            {
                // Voucher rows with equal asset code and bill number, ignoring case, are Green.
                for (int i = 0; i < dgData.RowCount; i++)
                {
                    for (int j = 0; j < dgData.Rows.Count; j++)
                    {
                        if (Conversion.C.Str(dgData.Rows[i].Cells["Asset code"].Value).ToLower() == Conversion.C.Str(dgData.Rows[j].Cells["Asset code"].Value).ToLower()
                            && Conversion.C.Str(dgData.Rows[i].Cells["Bill No."].Value).ToLower() == Conversion.C.Str(dgData.Rows[j].Cells["Bill No."].Value).ToLower()
                            && j != i)
                        {
                            dgData.Rows[j].Cells["Asset code"].Style.BackColor = Color.Green;
                            dgData.Rows[j].Cells["Asset code"].ToolTipText = "There is a duplicate entry for the combination of Asset code and Bill Number.";
                            dgData.Rows[j].Cells["Bill No."].Style.BackColor = Color.Green;
                            dgData.Rows[j].Cells["Bill No."].ToolTipText = "There is a duplicate entry for the combination of Asset code and Bill Number.";
                        }
                    }
                }
            }
            else if (rdoWip.Checked == true)
            {
                // The first column whose header contains "parent" is taken as the parent code
                // column.
                string parentColNames = string.Empty;
                for (int i = 0; i <= dgData.Columns.Count; i++)
                {
                    if (dgData.Columns[i].HeaderText.ToLower().Contains("parent"))
                    {
                        {
                            parentColNames = dgData.Columns[i].HeaderText.ToString();
                            break;
                        }
                    }
                }
                // Equal codes in different rows are Green; in the same row a parent equal to the
                // code is Aqua.
                for (int i = 0; i < dgData.RowCount; i++)
                {
                    for (int j = 0; j < dgData.Rows.Count; j++)
                    {
                        if (Conversion.C.Str(dgData.Rows[i].Cells["Asset code"].Value).ToLower() == Conversion.C.Str(dgData.Rows[j].Cells["Asset code"].Value).ToLower())
                        {
                            // j equal to i is the row itself, used for the self-parent check.
                            if (j == i)
                            {
                                // A row whose parent code equals its own asset code, ignoring
                                // case, is Aqua.
                                if (Conversion.C.Str(dgData.Rows[i].Cells["Asset code"].Value).ToLower() == Conversion.C.Str(dgData.Rows[j].Cells[parentColNames].Value).ToLower())
                                {
                                    dgData.Rows[j].Cells[parentColNames].Style.BackColor = Color.Aqua;
                                    dgData.Rows[j].Cells[parentColNames].ToolTipText = "Asset code and parent asset code does not same.";
                                }
                            }
                            else
                            {
                                dgData.Rows[j].Cells["Asset code"].Style.BackColor = Color.Green;
                                dgData.Rows[j].Cells["Asset code"].ToolTipText = "There is a duplicate entry for the combination of Asset code.";
                            }
                        }
                    }
                }
            }
            // Finish is enabled here, but btnValidate_Click's colour scan sets the final state.
            btnFinish.Enabled = true;
        }
        #endregion
        /// <summary>
        /// Finds the WIP columns by header text, ignoring case and spaces; when several headers
        /// match one rule, the last one found wins.
        /// </summary>
        private void columnName()
        {
            for (int i = 0; i < dgData.Columns.Count; i++)
            {
                //ColwipParent
                if (dgData.Columns[i].HeaderText.ToLower().Contains("parent"))
                {
                    // Any header containing "parent" becomes the parent column.
                    colwipParent = dgData.Columns[i].HeaderText.ToString();
                }
                //ColwipCodeName
                if (dgData.Columns[i].HeaderText.ToLower().Replace(" ", "").StartsWith("assetcode") == true)
                {
                    // Headers starting with "assetcode" once spaces are removed become the code
                    // column; "Parent Asset Code" does not start that way.
                    colwipCodeName = dgData.Columns[i].HeaderText.ToString();
                }
                //ColwipTypeName
                if (dgData.Columns[i].HeaderText.ToLower().Replace(" ", "").Contains("assettype") == true)
                {
                    colwipTypeName = dgData.Columns[i].HeaderText.ToString();
                }
                //ColwipUseDate
                if (dgData.Columns[i].HeaderText.ToLower().Replace(" ", "").Contains("use") == true)
                {
                    // Any header containing "use" becomes the use-date column, so a later header
                    // containing "use" would replace it.
                    colwipUseDate = dgData.Columns[i].HeaderText.ToString();
                }
                if (dgData.Columns[i].HeaderText.ToLower().Replace(" ", "").Contains("book") == true)
                {
                    colwipBookName = dgData.Columns[i].HeaderText.ToString();
                }
            }
        }
        #endregion

        #region btnDelete_Click
        /// <summary>
        /// Removes the selected rows from dgData after confirmation; No leaves the grid as it was.
        /// </summary>
        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            if (MessageBox.Show("Are you sure want to delete the selected record(s)?", BootUp.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                return;
            }
            // Rows are removed one at a time from the selection; validation colours must be
            // rechecked afterwards with Validate.
            foreach (DataGridViewRow dr in dgData.SelectedRows)
            {
                dgData.Rows.Remove(dr);
            }
        }

        /// <summary>
        /// For UDF, voucher, breakup and WIP imports, looks up each row's first-cell value and
        /// stores the result as text in that cell's Tag, where the insert can find the asset id.
        /// </summary>
        public void SetAssetId()
        {
            FamsData FData = (FamsData)GetInstance.GetClass("AssetCode", dgData, PB, lbl_pb, dgMapFields);
            if (rdoUdf.Checked == true || rdoVoucher.Checked == true || rdoAssetBreakup.Checked == true || rdoWip.Checked == true)
            {
                PB.Minimum = 0;
                PB.Maximum = dgData.Rows.Count;
                PB.Value = 0;
                lbl_pb.Text = "";
                for (int i = 0; i < dgData.Rows.Count; i++)
                {
                    PB.Value = i;
                    if (i % 500 == 0)
                    {
                        lbl_pb.Text = "Setting AssetId for Row " + i;
                        Application.DoEvents();
                    }
                    // The lookup key is cell 0's raw value, so the asset code must be the first
                    // grid column for these categories.
                    object retval = FData.SelectObject(dgData.Rows[i].Cells[0].Value);
                    dgData.Rows[i].Cells[0].Tag = Conversion.C.Str(retval);
                }
            }
        }

        /// <summary>
        /// Toggles the help text on and off.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            if (lblHelp.Visible == true)
            {
                lblHelp.Visible = false;
            }
            else { lblHelp.Visible = true; }
        }

        /// <summary>
        /// Pre-fills the settings page from the app settings when a file named data.config exists
        /// in the working directory; otherwise the fields stay blank.
        /// </summary>
        public void SetConnectionParameters()
        {
            if (File.Exists("data.config") == true)
            {
                // Server and database come from plain settings.
                string server = Conversion.C.Str(System.Configuration.ConfigurationSettings.AppSettings["server"]);
                string database = Conversion.C.Str(System.Configuration.ConfigurationSettings.AppSettings["database"]);
                // User name and password are read under keys passed through RegisterSoft.Encrypt,
                // and the stored values are passed through RegisterSoft.Decrypt.
                string username = RegisterSoft.Decrypt(Conversion.C.Str(System.Configuration.ConfigurationSettings.AppSettings[RegisterSoft.Encrypt("uid")]));
                string password = RegisterSoft.Decrypt(Conversion.C.Str(System.Configuration.ConfigurationSettings.AppSettings[RegisterSoft.Encrypt("pwd")]));
                string dbtype = Conversion.C.Str(System.Configuration.ConfigurationSettings.AppSettings["DB"]);
                // The CS setting is kept for Connect, which uses it in place of the typed values
                // when not empty.
                this.backupString = Conversion.C.Str(System.Configuration.ConfigurationSettings.AppSettings["CS"]);


                int i;
                // Selects the database type whose text matches the DB setting ignoring case; no
                // match leaves the combo unselected.
                for (i = 0; i < cboDBType.Items.Count; i++)
                {
                    if (Conversion.C.Str(cboDBType.Items[i]).ToLower() == dbtype.ToLower())
                    {
                        cboDBType.SelectedIndex = i;
                        break;
                    }
                }

                DataTable dt = new DataTable();
                // The comma-separated databaselist setting fills the database combo, after a
                // "Please select" first row.
                string[] dbnames = Conversion.C.Str(System.Configuration.ConfigurationSettings.AppSettings["databaselist"]).Split(',');
                int j = dbnames.Length;
                dt.Columns.Add("dbase");
                // The placeholder row sits at index 0, ahead of the listed names.
                DataRow row = dt.NewRow();
                row["dbase"] = "Please select";
                dt.Rows.Add(row);
                for (int k = 0; k < j; k++)
                {
                    DataRow row1 = dt.NewRow();
                    row1["dbase"] = dbnames[k];
                    dt.Rows.Add(row1);
                }
                // Name and value are the same column, so SelectedValue can be set by name below.
                cboDBName.DataSource = dt;
                cboDBName.DisplayMember = Conversion.C.Str(dt.Columns["dbase"]);
                cboDBName.ValueMember = Conversion.C.Str(dt.Columns["dbase"]);

                // Selects the configured database when it appears in the list; otherwise the
                // selection stays on the placeholder row.
                cboDBName.SelectedValue = database;
                txtUserName.Text = username;
                txtPassword.Text = password;

                txtUserName.Text = username;
                txtServerName.Text = server;
            }
        }

        /// <summary>
        /// Turning automatic mapping on or off rebuilds the mapping rows and defaults, which drops
        /// manual mapping choices.
        /// </summary>
        private void chkMap_CheckedChanged(object sender, EventArgs e)
        {
            LoadDGFirCol();
            SheetLoad();
        }

        private void chkMap_Click(object sender, EventArgs e)
        {
        }

       
        /// <summary>
        /// Scrolls to the next coloured cell after the last one shown, wrapping to the start of the
        /// grid when the end is passed. Cells that are White or have no colour are skipped.
        /// </summary>
        private void btnShowNextError_Click(object sender, EventArgs e)
        {
            // First advances the cursor by one cell. Example: 3 columns, cursor at row 0 column 2
            // moves to row 1 column 0.
            if (columnindex > dgData.Columns.Count - 1)
            {
                columnindex = 0;
            }
            else
            {
                columnindex++;
                if (columnindex > dgData.Columns.Count - 1)
                {
                    columnindex = 0;
                    rowindex++;
                }
            }
            // A row cursor past the end wraps to row 0, which also happens on the click after a
            // search found nothing more.
            if (rowindex > dgData.Rows.Count - 1)
            {
                rowindex = 0;
            }
            // Resumes the scan from the cursor; columnindex is reset to 0 at the end of each row.
            for (; rowindex < dgData.Rows.Count; rowindex++)
            {
                // The inner loop continues from the current column only in the first row scanned.
                for (; columnindex < dgData.Columns.Count; columnindex++)
                {
                    // Stops at a cell that is neither White nor unset.
                    if (dgData.Rows[rowindex].Cells[columnindex].Style.BackColor != Color.White)
                    {
                        // "Color [Empty]" is the text of an unset colour, so untouched cells are
                        // passed over.
                        if (dgData.Rows[rowindex].Cells[columnindex].Style.BackColor.ToString() != "Color [Empty]")
                        {
                            // Hidden columns stop the search but are not scrolled to, since a
                            // hidden column cannot be shown first.
                            if (dgData.Columns[columnindex].Visible == true)
                            {
                                dgData.FirstDisplayedScrollingColumnIndex = columnindex;
                                dgData.FirstDisplayedScrollingRowIndex = rowindex;
                            }
                            // Returns with the cursor on the found cell; the next click starts one
                            // cell further on.
                            return;
                        }
                    }

                }
                // Each later row starts at column 0.
                columnindex = 0;
            }
        }

        /// <summary>
        /// Numbers each row header from 1 after every binding, bottom-right aligned, so rows keep a
        /// visible number after deletions and rebinding.
        /// </summary>
        private void dgData_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            for (int i = 0; i < dgData.Rows.Count; i++)
            {
                DataGridViewRowHeaderCell cell = new DataGridViewRowHeaderCell();
                // One-based. Example: the first grid row shows "1".
                cell.Value = (i + 1).ToString();
                cell.Style.Alignment = DataGridViewContentAlignment.BottomRight;
                dgData.Rows[i].HeaderCell = cell;
            }
        }
        #endregion  
        
        #region Next Step
        /// <summary>
        /// Same confirm-and-remove behaviour as btnDelete_Click for the selected rows.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure want to delete the selected record(s)?", BootUp.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                return;
            }
            foreach (DataGridViewRow dr in dgData.SelectedRows)
            {
                dgData.Rows.Remove(dr);
            }
        }

        /// <summary>
        /// Shows the delete-existing-breakup option and hides the other category options; the mode
        /// panel is left as it was.
        /// </summary>
        private void rdoAssetBreakup_CheckedChanged(object sender, EventArgs e)
        {
            pnlMasters.Visible = false;
            chkAssetCode.Visible = false;
            btnValidate.Visible = true;
            chkAssetBrk.Visible = true;
            chkwip.Visible = false;
            pnlDepreciation.Visible = false;
        }

        /// <summary>
        /// Shows the copy-masters-from-parent option for WIP; the mode panel is left as it was.
        /// </summary>
        private void rdoWip_CheckedChanged(object sender, EventArgs e)
        {
            pnlMasters.Visible = false;
            chkAssetCode.Visible = false;
            btnValidate.Visible = true;
            chkAssetBrk.Visible = false;
            chkwip.Visible = true;
            pnlDepreciation.Visible = false;
        }

        /// <summary>
        /// Needs a chosen company, since the book list is loaded for Users.CompanyId; without one
        /// it warns and leaves the panels alone. It runs on uncheck as well.
        /// </summary>
        private void rdoAssetDepreciation_CheckedChanged(object sender, EventArgs e)
        {
            // "0" is the value of the placeholder company row that Connect inserts.
            if (Conversion.C.Str(cboCompanyName.SelectedValue) != "0")
            { Users.CompanyId = Conversion.C.Str(cboCompanyName.SelectedValue); }
            else
            {
                MessageBox.Show("Please select Company Name", BootUp.Title, MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                return;
            }
            pnlMasters.Visible = false;
            chkAssetCode.Visible = false;
            btnValidate.Visible = true;
            chkAssetBrk.Visible = false;
            chkwip.Visible = false;
            pnlDepreciation.Visible = true;
            cboDepYear.Enabled = false;
            cboSubperiod.Enabled = false;
            // Depreciation always imports in Add mode, overriding what was set before.
            Users.Mode = "Add";

            // Loads the books; the year and sub-period combos stay disabled until a book and a
            // year are chosen.
            LoadDllBook();
        }

        /// <summary>
        /// Fills cboBook with the company's books after a placeholder row whose id is "0".
        /// </summary>
        private void LoadDllBook()
        {
            FamsData FData = (FamsData)GetInstance.GetClass("LoadDdl", dgData, PB, lbl_pb, dgMapFields);
            DataTable dt = FData.SelectData("CompanyBook");
            DataRow dr = dt.NewRow();
            dr["book_pid"] = "0";
            dr["book_name"] = "<-- Please Select -->";
            dt.Rows.InsertAt(dr, 0);
            // The members are set before DataSource, so the SelectedIndexChanged raised by binding
            // reads book_pid "0" from the placeholder and does nothing.
            cboBook.DisplayMember = Conversion.C.Str(dt.Columns["book_name"]);
            cboBook.ValueMember = Conversion.C.Str(dt.Columns["book_pid"]);
            // Binding selects the placeholder row and raises cboBook_SelectedIndexChanged.
            cboBook.DataSource = dt;
        }

        /// <summary>
        /// For a real book, loads its periods into cboDepYear with a placeholder row "0" and
        /// enables it; a book with no periods leaves the combo as it was.
        /// </summary>
        private void cboBook_SelectedIndexChanged(object sender, EventArgs e)
        {
            // "0" is the placeholder, so choosing it changes nothing.
            if (cboBook.SelectedValue.ToString() != "0")
            {
                string bookId = cboBook.SelectedValue.ToString();
                FamsData FData = (FamsData)GetInstance.GetClass("LoadDdl", dgData, PB, lbl_pb, dgMapFields);
                DataTable dt = FData.SelectData("PeriodForCompanyBook|" + bookId);
                // Only a non-empty period list enables the year combo.
                if (dt.Rows.Count > 0)
                {
                    cboDepYear.Enabled = true;
                    DataRow dr = dt.NewRow();
                    dr["period_pid"] = "0";
                    dr["period"] = "<-- Please Select -->";
                    dt.Rows.InsertAt(dr, 0);
                    cboDepYear.DisplayMember = Conversion.C.Str(dt.Columns["period"]);
                    cboDepYear.ValueMember = Conversion.C.Str(dt.Columns["period_pid"]);
                    cboDepYear.DataSource = dt;
                }
            }
        }

        /// <summary>
        /// For a real period, loads its sub-periods into cboSubperiod with a placeholder row "0"
        /// and enables it.
        /// </summary>
        private void cboDepYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips the placeholder period; members are set before DataSource as in LoadDllBook.
            if (cboDepYear.SelectedValue.ToString() != "0")
            {
                string periodid = cboDepYear.SelectedValue.ToString();
                FamsData FData = (FamsData)GetInstance.GetClass("LoadDdl", dgData, PB, lbl_pb, dgMapFields);
                DataTable dt = FData.SelectData("SubPeriod|" + periodid);
                if (dt.Rows.Count > 0)
                {
                    cboSubperiod.Enabled = true;
                    DataRow dr = dt.NewRow();
                    dr["subperiod_pid"] = "0";
                    dr["subperiod"] = "<-- Please Select -->";
                    dt.Rows.InsertAt(dr, 0);
                    cboSubperiod.DisplayMember = Conversion.C.Str(dt.Columns["subperiod"]);
                    cboSubperiod.ValueMember = Conversion.C.Str(dt.Columns["subperiod_pid"]);
                    cboSubperiod.DataSource = dt;
                }
            }
        }

        /// <summary>
        /// When depreciation is selected, a company change resets the depreciation panel, forces
        /// Add mode and reloads that company's books.
        /// </summary>
        private void cboCompanyName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Other categories ignore company changes here; btnNextType_Click and
            // btnNextMatch_Click read the company later.
            if (rdoAssetDepreciation.Checked == true)
            {
                Users.CompanyId = Conversion.C.Str(cboCompanyName.SelectedValue);
                pnlMasters.Visible = false;
                chkAssetCode.Visible = false;
                btnValidate.Visible = true;
                chkAssetBrk.Visible = false;
                chkwip.Visible = false;
                pnlDepreciation.Visible = true;
                cboDepYear.Enabled = false;
                cboSubperiod.Enabled = false;
                // Add mode is forced because depreciation imports run in Add mode.
                Users.Mode = "Add";

                LoadDllBook();
            }
        }        
        #endregion    
    }
}
