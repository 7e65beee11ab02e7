/*
 * Lists assets in a Telerik grid: in view mode (type=V) it shows the rows for the single asset
 * given by the pid query value, after a postback it shows a searched and filtered asset list, and
 * on first load it binds an empty table shaped like the grid. The grid's NeedDataSource event
 * calls BindGrid, which builds a pipe-delimited request string and passes it to the data object's
 * SelectData. The search button clears the hidden filter ids before rebinding, so a text search
 * runs without an earlier filter. View mode also hides the filter button and the search panel.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


using Telerik.Web.UI;
using msg;


using FieldNames;

public partial class AssetSplit : ViewStateToFS.BasePageViewState
{
    /// <summary>
    /// Returns false only in view mode (Type=V), and true in every other case, including when the
    /// query value is missing.
    /// </summary>
    public bool VisibleControl()
    {
        if (Request.QueryString["Type"] == "V")
            return false;

        return true;
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // The button posts back only when the client-side OpenFilter returns true, because
        // returning false from onclick cancels the submit.
        btnFilter.Attributes.Add("onclick", "return OpenFilter();");

        if (Request.QueryString["type"] == "V")
        {
            btnFilter.Visible = false;
            pnlSearch.Visible = false; 
        }            
    }

    # region Grid Events

    protected void dgData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        BindGrid();
    }

    #endregion End Grid Events

    # region Search
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        // An empty filter value makes BindGrid send filter id 0.
        hdnFilterIds.Value = "";
        dgData.Rebind();
    }
    # endregion Search

    /// <summary>
    /// Builds a row-less table with one column for each bound column's DataField, plus each
    /// non-empty client data key name, so the grid can bind on first load before any query runs.
    /// </summary>
    private DataTable GetEmptyDT()
    {
        DataTable dt = new DataTable();
        for (int i = 0; i < dgData.Columns.Count; i++)
        {
            if (dgData.Columns[i] is GridBoundColumn)
            {
                dt.Columns.Add(((GridBoundColumn)dgData.Columns[i]).DataField); 
            }
        }
        for (int j = 0, jlimit = Conversion.C.Int(dgData.MasterTableView.ClientDataKeyNames.Length); j < jlimit; j++)
        {
            if (!Conversion.C.IsEmpty(dgData.MasterTableView.ClientDataKeyNames[j]))
            {
                // Skips key names that are already bound fields, because adding the same column
                // name twice would throw.
                if(!dt.Columns.Contains(Conversion.C.Str(dgData.MasterTableView.ClientDataKeyNames[j])))
                dt.Columns.Add(Conversion.C.Str(dgData.MasterTableView.ClientDataKeyNames[j]));
            }
        }

        
        return dt;
    }

    # region BindGrid
    public void BindGrid()
    {
        DataTable dtbl = null;
        FamsData oData = (FamsData)GetInstance.GetClass("AssetSplit");
        string strSql = "";

        if (Request.QueryString["type"] == "V")
        {
            strSql = "AssetId|" + Request.QueryString["pid"];
            dtbl = oData.SelectData(strSql);  
        }
        else if (IsPostBack)
        {
            bool iSearch = false;
            string strSearch = "";
            if (txtSearch.Text != "")
            {
                iSearch = true;
                // Splits the search text on ';' and wraps each non-empty piece by match mode; for
                // example "AB;;CD" in mode "1" gives "'AB%';'CD%';", and the trailing ';' is cut
                // below. A mode outside 0 to 3 leaves the string empty while iSearch stays true.
                strSearch = Conversion.C.StrDBSafe(txtSearch.Text);
                string sSearch = ddlSearch.SelectedValue;
                string[] sTemp = strSearch.Split(';');
                strSearch = "";
                for (int i = 0; i < sTemp.GetLength(0); i++)
                {
                    if (sTemp[i] != "")
                    {
                        if (sSearch == "0")
                            strSearch = strSearch + "'" + sTemp[i] + "';";
                        else if (sSearch == "1")
                            strSearch = strSearch + "'" + sTemp[i] + "%';";
                        else if (sSearch == "2")
                            strSearch = strSearch + "'%" + sTemp[i] + "%';";
                        else if (sSearch == "3")
                            strSearch = strSearch + "'%" + sTemp[i] + "';";
                    }
                }
                if (strSearch.Length > 0)
                    strSearch = strSearch.Substring(0, strSearch.Length - 1);
            }
            // The bool is concatenated as "True" or "False", so with no filter this sends
            // "AssetsList|0|True|'AB%';'CD%'".
            if (hdnFilterIds.Value == "" || hdnFilterIds.Value == "0")
                strSql = "AssetsList|0|" + iSearch + "|" + strSearch;
            else
                strSql = "AssetsList|" + hdnFilterIds.Value + "|" + iSearch + "|" + strSearch;

            dtbl = oData.SelectData(strSql);            

        }
        else
        {
            // The first load, which is not view mode, binds an empty table, so no asset query runs
            // until a postback.
            dtbl = GetEmptyDT();
        }
        
        dgData.DataSource = dtbl; 
    }
    # endregion BindGrid
}
