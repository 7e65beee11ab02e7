/*
 * Checks whether a chosen book and period are ready for depreciation and lists any problems in a
 * Telerik grid. The page has two modes, picked by the query string value PageCall. In "process"
 * mode the selection panel is hidden and the book and period ids come from the query string, with
 * validation run when the grid asks for data. Otherwise the user picks a book and period from
 * dropdowns and clicks validate, which fills the per-request dtValidator table before the grid
 * rebinds. When nothing fails in process mode, a startup script calls the client function
 * process().
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using Conversion;

public partial class DepreciationValidator : ViewStateToFS.BasePageViewState
{
    public DepreciationValidator()
    {

    }
    string mode = "";
    string id = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        // Returning the result of CloseWindow() means a false result stops the button from posting
        // back.
        btnCancel.Attributes.Add("onclick", "return CloseWindow();");
        // Setup runs only on the first request; on postbacks the dropdowns keep their own state.
        if (!IsPostBack)
        {
            // In process mode the caller already supplies bookid and periodid, so the selection
            // panel is hidden and only the submit button is offered.
            if (Request.QueryString["PageCall"] == "process")
            {
                pnl1.Visible = false;
                btnSubmit.Visible = true;
            }
            else
            {
                pnl1.Visible = true;
                btnSubmit.Visible = false;
                // The period list is filled for the preselected book here, and refilled by
                // ddlbook_SelectedIndexChanged when another book is chosen.
                loadbook();
                // Periods are loaded only when at least one book exists to select.
                if (ddlbook.Items.Count > 0)
                {
                    ddlbook_SelectedIndexChanged(ddlbook, EventArgs.Empty);
                }
            }
        }
    }
    /// <summary>
    /// The grid raises this on its first bind and on every Rebind. In process mode validation runs
    /// here because no button click happens. In normal mode it relies on btnValidate_Click having
    /// filled dtValidator earlier in the same request. On any other postback dtValidator is a fresh
    /// empty table, so the grid is hidden.
    /// </summary>
    protected void dgData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {

        if (Request.QueryString["PageCall"] == "process")
        {
            Loadvalidation();
        }
        if (dtValidator.Rows.Count > 0)
        {
            dgData.Visible = true;
            dgData.DataSource = dtValidator;
        }
        else
        {
            dgData.Visible = false;
        }
    }
    protected void btnValidate_Click(object sender, EventArgs e)
    {
        // Loadvalidation must run before Rebind, because Rebind raises dgData_NeedDataSource,
        // which reads dtValidator.
        Loadvalidation();
        dgData.Rebind();
    }
    protected void ddlbook_SelectedIndexChanged(object sender, EventArgs e)
    {
        FamsData fObj = (FamsData)GetInstance.GetClass("LoadDdl");
        // The lookup key joins "Period" and the book id with a pipe, so book value 3 becomes
        // "Period|3".
        DataTable dt = fObj.SelectData("Period" + "|" + ddlbook.SelectedValue);
        // The list is cleared first so periods of the previously selected book do not remain.
        ddlperiod.Items.Clear();
        ddlperiod.DataSource = dt;
        ddlperiod.DataTextField = "period";
        ddlperiod.DataValueField = "period_pid";
        ddlperiod.DataBind();
    }
    private void loadbook()
    {
        FamsData fObj = (FamsData)GetInstance.GetClass("LoadDdl");
        DataTable dt = fObj.SelectData("Book");
        ddlbook.DataSource = dt;
        // book_fid becomes the item value that Loadvalidation later sends as bookid.
        ddlbook.DataTextField = "book_name";
        ddlbook.DataValueField = "book_fid";
        ddlbook.DataBind();
    }
    /// <summary>
    /// Builds one bound grid column. The int width converts to a pixel unit for the header.
    /// </summary>
    GridBoundColumn returnDC(string df, string un, string ht, string type, int width)
    {
        GridBoundColumn dc = new GridBoundColumn();
        dc.DataField = df;
        dc.UniqueName = un;
        dc.HeaderText = ht;
        dc.HeaderStyle.Width = width;
        return dc;
    }
    /// <summary>
    /// Created with each page instance, so every request starts with an empty table.
    /// </summary>
    DataTable dtValidator = new DataTable();
    /// <summary>
    /// Sends Type=GetValidation with the book and period ids to the "Depreciation" data object and
    /// expects a DataSet of at least five tables. The tables are checked in a fixed priority order,
    /// and only the first non-empty one is turned into rows in dtValidator.
    /// </summary>
    private void Loadvalidation()
    {
        FamsData fObj = (FamsData)GetInstance.GetClass("Depreciation");
        Hashtable htTabType = new Hashtable();
        htTabType.Add("Type", "GetValidation");
        // The ids come from the query string in process mode and from the dropdown selections
        // otherwise.
        if (Request.QueryString["PageCall"] == "process")
        {
            htTabType.Add("bookid", C.Str(Request.QueryString["bookid"]));
            htTabType.Add("Periodid", C.Int(Request.QueryString["periodid"]));
        }
        else
        {
            htTabType.Add("bookid", ddlbook.SelectedItem.Value);
            htTabType.Add("Periodid", ddlperiod.SelectedItem.Value);
        }
        DataSet ds = fObj.ReturnDataSet(htTabType);
        // A null DataSet is treated the same as "no problems found", so in process mode the
        // process() script is still emitted.
        if (ds != null)
        {
            #region Initail
            // Tables are read by position. A result with fewer than five tables throws here.
            DataTable dtCategoriesWithoutRate = ds.Tables[0];
            DataTable dtZeroRates = ds.Tables[1];
            DataTable dtDepreciationRate1 = ds.Tables[2];
            DataTable dtAssetDetails = ds.Tables[3];
            DataTable dtAssetDetailsDD = ds.Tables[4];
            
            // The grid columns are rebuilt on each run because the branch below decides which
            // subset to show. dtValidator always holds all seven columns, and the grid binds only
            // the ones added.
            dgData.MasterTableView.Columns.Clear();
            dtValidator.Columns.Clear();
            dtValidator.Columns.Add("Category");
            dtValidator.Columns.Add("Book");
            dtValidator.Columns.Add("Period From");
            dtValidator.Columns.Add("Period To");
            dtValidator.Columns.Add("Asset Code");
            dtValidator.Columns.Add("Asset Description");
            dtValidator.Columns.Add("Validation");
            #endregion
            // This is an else-if chain. If, say, two categories lack a rate and five assets lack
            // an expiry date, only the two category rows are shown, and the asset problems appear
            // only after the category ones are gone.
            if (dtCategoriesWithoutRate.Rows.Count > 0)
            {
                dgData.MasterTableView.Columns.Add(returnDC("Category", "Category", "Category", "", 100));
                dgData.MasterTableView.Columns.Add(returnDC("Book", "Book", "Book", "", 100));
                dgData.MasterTableView.Columns.Add(returnDC("Period From", "Period From", "Period From", "", 100));
                dgData.MasterTableView.Columns.Add(returnDC("Period To", "Period To", "Period To", "", 100));
                dgData.MasterTableView.Columns.Add(returnDC("Validation", "Validation", "Validation", "", 300));
                for (int i = 0; i < dtCategoriesWithoutRate.Rows.Count; i++)
                {
                    DataRow drValidator = dtValidator.NewRow();
                    drValidator["Category"] = C.Str(dtCategoriesWithoutRate.Rows[i]["assetcategoryname"]);
                    drValidator["Book"] = C.Str(dtCategoriesWithoutRate.Rows[i]["book_name"]);
                    // Dates are shown as day-month-year separated by dashes.
                    drValidator["Period From"] = C.Date(dtCategoriesWithoutRate.Rows[i]["periodfrom"]).ToString("dd-MM-yyyy");
                    drValidator["Period To"] = C.Date(dtCategoriesWithoutRate.Rows[i]["periodto"]).ToString("dd-MM-yyyy");
                    drValidator["Validation"] = "No corresponding record for selected book, for selected period in asset category depreciation rate master";
                    dtValidator.Rows.Add(drValidator);
                }
            }
            else if (dtZeroRates.Rows.Count > 0)
            {
                dgData.MasterTableView.Columns.Add(returnDC("Category", "Category", "Category", "", 100));
                dgData.MasterTableView.Columns.Add(returnDC("Book", "Book", "Book", "", 100));
                dgData.MasterTableView.Columns.Add(returnDC("Period From", "Period From", "Period From", "", 100));
                dgData.MasterTableView.Columns.Add(returnDC("Period To", "Period To", "Period To", "", 100));
                dgData.MasterTableView.Columns.Add(returnDC("Validation", "Validation", "Validation", "", 300));
                for (int i = 0; i < dtZeroRates.Rows.Count; i++)
                {
                    DataRow drValidator = dtValidator.NewRow();
                    drValidator["Category"] = C.Str(dtZeroRates.Rows[i]["assetcategoryname"]);
                    drValidator["Book"] = C.Str(dtZeroRates.Rows[i]["book_name"]);
                    drValidator["Period From"] = C.Date(dtZeroRates.Rows[i]["periodfrom"]).ToString("dd-MM-yyyy");
                    drValidator["Period To"] = C.Date(dtZeroRates.Rows[i]["periodto"]).ToString("dd-MM-yyyy");
                    drValidator["Validation"] = "No corresponding record for selected book, for selected period in asset category depreciation rate master";
                    dtValidator.Rows.Add(drValidator);
                }
            }
            else if (dtDepreciationRate1.Rows.Count > 0)
            {
                dgData.MasterTableView.Columns.Add(returnDC("Category", "Category", "Category", "", 100));
                dgData.MasterTableView.Columns.Add(returnDC("Book", "Book", "Book", "", 100));
                dgData.MasterTableView.Columns.Add(returnDC("Period From", "Period From", "Period From", "", 100));
                dgData.MasterTableView.Columns.Add(returnDC("Period To", "Period To", "Period To", "", 100));
                dgData.MasterTableView.Columns.Add(returnDC("Validation", "Validation", "Validation", "", 300));
                for (int i = 0; i < dtDepreciationRate1.Rows.Count; i++)
                {
                    DataRow drValidator = dtValidator.NewRow();
                    drValidator["Category"] = C.Str(dtDepreciationRate1.Rows[i]["assetcategoryname"]);
                    drValidator["Book"] = C.Str(dtDepreciationRate1.Rows[i]["book_name"]);
                    drValidator["Period From"] = C.Date(dtDepreciationRate1.Rows[i]["periodfrom"]).ToString("dd-MM-yyyy");
                    drValidator["Period To"] = C.Date(dtDepreciationRate1.Rows[i]["periodto"]).ToString("dd-MM-yyyy");
                    drValidator["Validation"] = "Calculate depreciation based on expiry date of Asset is not applicable found for selected book, for selected period in asset category depreciation rate master";
                    dtValidator.Rows.Add(drValidator);
                }
            }
            else if (dtAssetDetails.Rows.Count > 0)
            {
                dgData.MasterTableView.Columns.Add(returnDC("Asset Code", "Asset Code", "Asset Code", "", 100));
                dgData.MasterTableView.Columns.Add(returnDC("Asset Description", "Asset Description", "Asset Description", "", 100));
                dgData.MasterTableView.Columns.Add(returnDC("Validation", "Validation", "Validation", "", 300));
                for (int i = 0; i < dtAssetDetails.Rows.Count; i++)
                {
                    DataRow drValidator = dtValidator.NewRow();
                    drValidator["Asset Code"] = C.Str(dtAssetDetails.Rows[i]["assetcode"]);
                    drValidator["Asset Description"] = C.Str(dtAssetDetails.Rows[i]["assetdetaildescription"]);
                    drValidator["Validation"] = "Expiry date is not available";
                    dtValidator.Rows.Add(drValidator);
                }
            }
            else if (dtAssetDetailsDD.Rows.Count > 0)
            {
                dgData.MasterTableView.Columns.Add(returnDC("Asset Code", "Asset Code", "Asset Code", "", 100));
                dgData.MasterTableView.Columns.Add(returnDC("Asset Description", "Asset Description", "Asset Description", "", 100));
                dgData.MasterTableView.Columns.Add(returnDC("Validation", "Validation", "Validation", "", 300));
                for (int i = 0; i < dtAssetDetailsDD.Rows.Count; i++)
                {
                    DataRow drValidator = dtValidator.NewRow();
                    drValidator["Asset Code"] = C.Str(dtAssetDetailsDD.Rows[i]["assetcode"]);
                    drValidator["Asset Description"] = C.Str(dtAssetDetailsDD.Rows[i]["assetdetaildescription"]);
                    drValidator["Validation"] = "Default Depreciation rate is false";
                    dtValidator.Rows.Add(drValidator);
                }
            }
            else
            {
                if (Request.QueryString["PageCall"] == "process")
                {
                    // The type and key "myScript" identify this script, so only one process() call
                    // is registered per page.
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "myScript", "process();", true);
                }
            }
        }
        else
        {
            if (Request.QueryString["PageCall"] == "process")
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "myScript", "process();", true);
            }
        }
    }
}
