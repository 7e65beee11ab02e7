// This file implements the code-behind class for PLReport.aspx.
namespace FAMS
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Web;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using ViewStateToFS;
    using Conversion;

    /// <summary>
    /// Summary description for PLReport.
    /// </summary>
    public class PLReport : BasePageViewState
    {
        /// <summary>
        /// Collects options for the profit and loss report and stores them in Session["Reports"].
        /// On first load, LoadDdl fills the book list from the "NonITBook" selection. The Submit
        /// button runs client checks and opens a common filter. btnSetSession_Click then copies the
        /// book, dates, selected P&amp;L types, filter ids and display options into the session
        /// table and sets hdnClose.
        /// </summary>
        protected Label Label21;
        protected CheckBoxList clistTypes;
        protected Label Label1;
        protected DropDownList ddlBook;
        protected Label Label01;
        protected Label lblDt;
        protected TextBox txtFromDt;
        protected CheckBox chkDt;
        protected TextBox txtToDt;
        protected CheckBox chkDetails;
        protected CheckBox chkDepDetails;
        protected CheckBox chkUseActDepr;
        protected Label Label200;
        protected DropDownList ddlAmountIn;
        protected Button btnSubmit;
        protected Button btnClose;
        protected Panel pnlSubmit;
        protected Panel Panel1;
        protected HtmlInputHidden hdnClose;
        protected HtmlInputHidden hdnSubFilter;
        protected HtmlInputHidden hdnFilterIds;
        protected Button btnSetSession;
        protected UpdatePanel UpdatePanel1;
        protected Panel pnlPanelContent;

        protected DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile)this.Context.Profile;
            }
        }
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }
        #region Event Handlers declaration

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // btn Close and chkDt Attributes are used to call JS 

            this.btnClose.Attributes.Add("onclick", "return gotoroot();");
            // The check box calls enable() on the client each time it is clicked.
            this.chkDt.Attributes.Add("onclick", "return enable();");

            if (!this.IsPostBack)
            {
                //on page load

                LoadDdl();
            }

            // On submit to load common filter

            this.btnSubmit.Attributes.Add("onclick", "if(checkForm('aspnetForm','ctl00_ContentPlaceHolder1_ddlBook:Book:list:1','ctl00_ContentPlaceHolder1_txtFromDt:Period:list:1')) return OpenCommonFilter(); else return false;");
        
        }

        #endregion End of Event Handlers

        #region Methods declaration

        /// <summary>
        /// Method to Load Data in Drop Down List on load of page
        /// </summary>
        public void LoadDdl()
        {
            FamsData objDFamsSE = (FamsData)GetInstance.GetClass("LoadDdl");
            // The fetch passes "NonITBook" as its argument.
            DataTable dtData = objDFamsSE.SelectData("NonITBook");

            // Check if the datatable has rows 

            if (dtData.Rows.Count > 0)
            {
                ddlBook.DataSource = dtData;
                // The list shows book_name and posts book_pid.
                ddlBook.DataTextField = dtData.Columns["book_name"].ToString();
                ddlBook.DataValueField = dtData.Columns["book_pid"].ToString();
                ddlBook.DataBind();
                // "<Select Book>" with value "0" goes first, so no book is chosen by default.
                ListItem liData = new ListItem("<Select Book>", "0");
                ddlBook.Items.Insert(0, liData);
            }
            else
            {
                // when no book exists, a message item is shown saying no books defined so far.

                ListItem liData = new ListItem("No books defined so far.", "0");
                // With no books, this message is the only item and carries "0".
                ddlBook.Items.Insert(0, liData);
            }
        }
        #endregion End of Methods

        protected void btnSetSession_Click(object sender, EventArgs e)
        {
            Hashtable htReport = new Hashtable();
            // An existing table is reused, so keys set by an earlier report stay unless they are
            // overwritten or removed below.
            if (Session["Reports"] != null)
                htReport = (Hashtable)Session["Reports"];
            string strclientvalue = this.hdnFilterIds.Value;

            // Load report type depending on the selected report 

            htReport["type"] = "ProfitLoss";
            htReport["repname"] = "PLMain.rpt";
            htReport["BookName"] = ddlBook.SelectedItem.Text;
            htReport["BookID"] = ddlBook.SelectedValue;

            htReport["DateFrom"] = this.txtFromDt.Text;

            // DateTo is set only when the end-date box is ticked and filled; otherwise it is
            // removed, so a value left from an earlier report is not carried over.
            if (chkDt.Checked && txtToDt.Text != "")
            {
                htReport["DateTo"] = this.txtToDt.Text;
            }

            else
            {
                htReport.Remove("DateTo");
            }

            string strplTypes = "";

            // Load report type id belonging to PL report

            for (int i = 0; i < clistTypes.Items.Count; i++)
            {
                if (clistTypes.Items[i].Selected)
                {
                    // Each selected value is wrapped in commas, so values 3 and 5 give ",3,,5,";
                    // with nothing ticked the string is empty.
                    strplTypes = strplTypes + "," + clistTypes.Items[i].Value + ",";
                }
            }
            htReport["PLTypes"] = strplTypes;
            // hdnFilterIds is split on its first and last '|': the ids lie between them and the
            // display text follows the last one, so "a|1,2|Text" gives "1,2" and "Text". The value
            // needs at least two '|' characters; otherwise the length passed to Substring is
            // negative and it throws.
            string strfilter = strclientvalue.Substring(strclientvalue.IndexOf('|') + 1, strclientvalue.LastIndexOf('|') - strclientvalue.IndexOf('|') - 1);
            string strfiltertext = strclientvalue.Substring(strclientvalue.LastIndexOf('|') + 1);
            if (strfilter.Length > 0)
            {
                htReport["commonfilterids"] = strfilter;
            }
            else
            {
                // An empty id list is stored as "0".
                htReport["commonfilterids"] = "0";
            }
            htReport["ShowDetails"] = chkDetails.Checked;
            htReport["DepreciationInDetail"] = chkDepDetails.Checked;
            htReport["amountinwords"] = ddlAmountIn.SelectedItem.Text;
            // Both the label and the value of the chosen amount unit are stored.
            htReport["amount"] = ddlAmountIn.SelectedValue;
            htReport["RespectDepr"] = chkUseActDepr.Checked;
            htReport["filtertext"] = strfiltertext;
            // The sale and discard ids are fixed at 0 for this report.
            htReport["SaleID"] = 0;
            htReport["DiscardID"] = 0;
            Session["Reports"] = htReport;
            // Marks on the page that the report settings were saved.
            this.hdnClose.Value = "1";
        }
        protected void btnSubmit_Click(object sender, EventArgs e)
        {

        }

    }
}
