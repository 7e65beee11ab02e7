/*
 * Lists asset market valuations in a Telerik grid, with a code search and a single-row delete. The
 * grid asks for rows through NeedDataSource, and BindGrid builds its filter in one of two ways.
 * Normally it uses the search box and match mode; when hdnSubFilter is 1, it uses the hashtable
 * stored in Session["Reports"] instead. Search clears that flag and rebinds. Delete removes the
 * first selected row by its data key and logs the change.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Telerik.Web.UI;
using Conversion;
using msg;
using FieldNames;
public class AssetMarketValuation : ViewStateToFS.BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The filter button runs the client CallFilter function and posts back only if that
        // returns true.
        btnFilter.Attributes.Add("onclick", "return CallFilter();");
        if (!IsPostBack)
        {
        }
    }
    #region Grid
    /// <summary>
    /// RadGrid raises this whenever it needs rows, including after every Rebind call.
    /// </summary>
    protected void dgData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        BindGrid();
    }

    public void BindGrid()
    {
        string codecheck = "";
        string searchText = "";
        if (txtSearch.Text != "")
        {
            searchText = C.StrDBSafe(txtSearch.Text);
            string searchBy = ddlSearch.SelectedValue;
            // Terms are split on semicolons, and empty terms from doubled or trailing semicolons
            // are skipped. ddlSearch decides how each kept term is quoted: 0 exact, 1 begins with
            // (term%), 2 contains (%term%), 3 ends with (%term). Any other value adds nothing.
            string[] s = searchText.Split(';');
            searchText = "";
            for (int i = 0; i < s.GetLength(0); i++)
            {
                if (s[i] != "")
                {
                    if (searchBy == "0")
                    {
                        searchText = searchText + "'" + s[i] + "';";
                    }
                    else if (searchBy == "1")
                    {
                        searchText = searchText + "'" + s[i] + "%';";
                    }
                    else if (searchBy == "2")
                    {
                        searchText = searchText + "'%" + s[i] + "%';";
                    }
                    else if (searchBy == "3")
                    {
                        searchText = searchText + "'%" + s[i] + "';";
                    }
                }
            }
            // This drops the final semicolon. Example: "AB;;CD" in mode 1 builds 'AB%';'CD%'; and
            // ends as 'AB%';'CD%', giving the filter codefilter|'AB%';'CD%'. If every term was
            // empty, the filter is just codefilter|.
            if (searchText.Length > 0)
            {
                searchText = searchText.Substring(0, (searchText.Length - 1));
            }
            codecheck = "codefilter|" + searchText;
        }
        else
        {
            // An empty search box requests all rows.
            codecheck = "all";
        }
        Hashtable ht = new Hashtable();
        ht["type"] = "AssetMarketValuationFilter";
        ht["filter"] = codecheck;
        FamsData objData = (FamsData)GetInstance.GetClass("AssetMarketValuation");
        FieldNames.AssetMarketValuation obj = new FieldNames.AssetMarketValuation();
        DataTable dt = new DataTable();
        // When hdnSubFilter is 1, the hashtable in Session["Reports"] replaces the search-box
        // filter built above.
        if (hdnSubFilter.Value == "1")
        {
            dt = objData.SelectData((Hashtable)Session["Reports"]);
        }
        else
        {
            dt = objData.SelectData(ht);
        }
        dgData.DataSource = dt;
    }
    #endregion
    #region Search
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        // Clearing the flag makes the BindGrid call triggered by Rebind use the search box rather
        // than the session filter.
        hdnSubFilter.Value = "";
        dgData.Rebind();
    }
    #endregion
    #region Delete
    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        if (e.Item.CommandName == "D")
        {
            Hashtable htTrack = new Hashtable();
            htTrack["parenttype"] = "Asset";
            htTrack["typem"] = "Market Valuation";
            htTrack["modnum"] = "03";
            // Only the first selected row is deleted; with no selection the handler returns
            // without doing anything.
            if (dgData.SelectedItems.Count == 0)
            {
                return;
            }
            GridItem gi = dgData.SelectedItems[0];
            // The tracking name is taken from the grid's third cell in the form ' Date <cell
            // text>'.
            htTrack["typename"] =  "' Date " +  gi.Cells[2].Text + "'";

            FamsData objData = (FamsData)GetInstance.GetClass("AssetMarketValuation");
            FieldNames.AssetMarketValuation obj = new FieldNames.AssetMarketValuation();
            // The key comes from RadGrid data keys: the selected item's ItemIndex picks that row's
            // key hashtable, and the first client key name picks the value.
            obj.AssetMarketValuation_Pid =
                Conversion.C.Int(((Hashtable)dgData.MasterTableView.DataKeyValues[dgData.SelectedItems[0].ItemIndex])
                [dgData.MasterTableView.ClientDataKeyNames[0]]);
            int ret = objData.DeleteData(obj);
            // The grid is refreshed and the delete logged with modnum 03 only when DeleteData
            // returns a positive count.
            if (ret > 0)
            {
                dgData.Rebind();
                FamsData objTData = (FamsData)GetInstance.GetClass("TrackChanges");
                objTData.InsertData(htTrack);
            }

        }
    }
    #endregion


    protected Label lblSearch;
    protected RadTextBox txtSearch;
    protected Label Label7;
    protected DropDownList ddlSearch;
    protected Button btnSearch;
    protected Button btnFilter;
    protected RadGrid dgData;
    protected HtmlInputHidden hdnId;
    protected HtmlInputHidden hdnIdD;
    protected HtmlInputHidden hdnSubFilter;
    protected Global Global1;
    protected msg.ActionMessage ActionMessage1;
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;
    protected global::System.Web.UI.WebControls.Panel pnlPanelContent;
    protected new global::System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    protected new global::ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}
