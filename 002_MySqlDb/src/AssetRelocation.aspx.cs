/*
 * Lists asset relocation records in a grid and lets the user search, sort, page, delete, or open
 * add, edit and view windows on the client. Each grid action ends in BindGrid, which builds a
 * filter Hashtable from the search box and fetches rows through the "AssetRelocation" data class.
 * When hdnSubFilter holds "1", BindGrid uses the Hashtable stored in Session["Reports"] instead of
 * the search filter. The sort expression lives in ViewState["sort"] so it survives postbacks, and
 * a successful delete is followed by a rebind and a change-tracking insert.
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
using System.Data.OleDb;
using FieldNames;
using Conversion;
using RightsControl;
using ViewStateToFS;

public partial class AssetRelocation : BasePageViewState 
{
    protected void Page_Load(object sender, EventArgs e)
    {
        btnAdd.Attributes.Add("onclick", "return OpenIntermediate(0);");
        btnAdd.Attributes.Add("onclick", "return OpenWindow('A');");
        btnEdit.Attributes.Add("onclick", "return OpenWindow('E');");
        btnView.Attributes.Add("onclick", "return OpenWindow('V');");

        btnFilter.Attributes.Add("onclick", "return CallFilter();");
        btnCancel.Attributes.Add("onclick", "return closeRoot();");

        // On postbacks the grid is rebound by the event handlers that change the search, sort,
        // page or data.
        if (!IsPostBack)
        {
            BindGrid();

            ViewState["sort"] = "";            
        }
    }

    public void BindGrid()
    {
        GridExtender1.Grids["dgData"].AddToToolBar(btnCancel);
        GridExtender1.Grids["dgData"].AddToToolBar(btnDelete);
        GridExtender1.Grids["dgData"].AddToToolBar(btnView);
        GridExtender1.Grids["dgData"].AddToToolBar(btnEdit);
        GridExtender1.Grids["dgData"].AddToToolBar(btnAdd);

        string subparams = "";
        string strCode = "";
        // The search text is split on ';' into several terms, and each non-empty term is quoted
        // and given wildcards by ddlSearch: "0" exact, "1" starts with, "2" contains, "3" ends
        // with. Other values add nothing. For "AB;;CD" with "1", the loop builds "'AB%';'CD%';".
        if (txtSearch.Text != "")
        {
            strCode = C.StrDBSafe(txtSearch.Text);

            string ddlSrchItem = ddlSearch.SelectedValue;
            string[] arr = strCode.Split(';');
            strCode = "";
            for (int i = 0; i < arr.GetLength(0); i++)
            {
                if (arr[i] != "")
                {
                    if (ddlSrchItem == "0")
                    {
                        strCode += "'" + arr[i] + "';";
                    }
                    else if (ddlSrchItem == "1")
                    {
                        strCode += "'" + arr[i] + "%';";
                    }
                    else if (ddlSrchItem == "2")
                    {
                        strCode += "'%" + arr[i] + "%';";
                    }
                    else if (ddlSrchItem == "3")
                    {
                        strCode += "'%" + arr[i] + "';";
                    }
                }
            }

            // Drops the trailing ';', so the example becomes "'AB%';'CD%'". If every term was
            // empty, strCode stays "" and the filter ends in "codefilter|".
            if (strCode.Length > 0)
            {
                strCode = strCode.Substring(0, strCode.Length - 1);
            }
            
            subparams = "AssetRelocation|codefilter|" + strCode;
        }
        else
        {
            subparams = "AssetRelocation|all";
        }

        Hashtable hshIn = new Hashtable();
        hshIn["type"] = "AssetRelocationFilter";
        hshIn["filter"] = subparams;

        FamsData famsdata = (FamsData)GetInstance.GetClass("AssetRelocation");
        FieldNames.AssetRelocation ar = new FieldNames.AssetRelocation();
        ar.AssetRelocation_Pid = 0;
        DataTable dt = new DataTable();
       // When the value is "1", the Hashtable already kept in Session["Reports"] is the filter and
       // the search box is ignored. btnSearch_Click resets the value to "" before rebinding.
       if (hdnSubFilter.Value == "1")
        {
            dt = famsdata.SelectData((Hashtable)Session["Reports"]);
        }
        else
        {
            dt = famsdata.SelectData(hshIn);
        }
            

        DataView dv = dt.DefaultView;
        // With no rows, the delete button returns false on the client, so no postback reaches
        // btnDelete_Click. Otherwise the user must confirm first.
        if (dv.Count > 0)
        {
            btnDelete.Attributes.Add("onclick", "if(confirm('Are you sure to delete')) return true; else return false;");
        }
        else
        {
            btnDelete.Attributes.Add("onclick", "return false;");
        }

        // Reapplies the sort kept in ViewState, so paging and deleting keep the user's column
        // order.
        dv.Sort = C.Str(ViewState["sort"]);

        GridExtender1.Grids["dgData"].BindGrid(dv);
    }

    public DataTable PopulateDdl(string type)
    {
        FamsData famsdata = (FamsData)GetInstance.GetClass("LoadDdl");
        return famsdata.SelectData(type);
    }

    protected void btnReload_Click(object sender, EventArgs e)
    {
        BindGrid();
    }

    #region GridExtender Events

    protected void btnSearch_Click(object sender, EventArgs e)
    {
        hdnSubFilter.Value = "";
        BindGrid();
    }

    protected void GridExtender1_PageIndexChanged(SuperGrid.GridProps sender, SuperGrid.GridExtender.PageIndexChangedEventArgs e)
    {
        if (e.GridId == "dgData")
        {
            // The new page index is set before BindGrid binds the data view to the grid.
            dgData.CurrentPageIndex = e.NewPageIndex;
            BindGrid();
        }
    }

    #endregion

    protected void btnDelete_Click(object sender, EventArgs e)
    {
        FamsData famsdata = (FamsData)GetInstance.GetClass("AssetRelocation");
        FieldNames.AssetRelocation ar = new FieldNames.AssetRelocation();
        ar.AssetRelocation_Pid = C.Int(GridExtender1.Grids["dgData"].ActiveDataKey);

        // The active row is read before DeleteData and BindGrid run. Its third cell's text goes
        // into the tracking entry with single quotes doubled, so A'1 becomes 'Challan no A''1'.
        DataGridItem dgi= GridExtender1.Grids["dgData"].GetActiveRow(GridExtender1.Grids["dgData"].ActiveDataKey);

        Hashtable hshIn = new Hashtable();
        hshIn["parenttype"] = "Asset";
        hshIn["typem"] = "Relocation";
        hshIn["modnum"] = "03";
        hshIn["typename"] = "'Challan no " + dgi.Cells[2].Text.Replace("'", "''") +"'";

        int retu = famsdata.DeleteData(ar);

        // A rebind and a tracking record follow only a positive count from DeleteData; zero leaves
        // the grid as it was.
        if (retu > 0)
        {
            BindGrid();

            //track changes
            FamsData famsdata1 = (FamsData)GetInstance.GetClass("TrackChanges");
            famsdata1.InsertData(hshIn);
        }
    }

    protected void GridExtender1_SortColumn(SuperGrid.GridProps sender, SuperGrid.GridExtender.SortColumnEventArgs e)
    {
        if (e.GridId == "dgData")
        {
            // Stored in ViewState so that BindGrid and later paging postbacks apply the same sort.
            ViewState["sort"] = e.SortExpression;
            BindGrid();
        }
    }
}
