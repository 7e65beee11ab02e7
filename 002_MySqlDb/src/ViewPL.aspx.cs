/*
 * Shows a profit-and-loss summary of depreciation for the assets chosen by the query string,
 * grouped under their top-level parent assets. The depreciation table is worked out once per book
 * selection and cached in Session["DepData"]. BindGrid and btnPrint_Click both regroup that cache
 * instead of recalculating it. The sort expression lives in ViewState and is applied on each bind,
 * and printing leaves a filled report dataset in Session["Reports"].
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using FieldNames;
using Conversion;
using System.Collections;
using RightsControl;
using System.Data;
using ViewStateToFS;


public partial class ViewPL : BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        btnCancel.Attributes.Add("onclick", "MDI.Close();return false;");
        if (!IsPostBack)
            LoadDdl();
    }
    /// <summary>
    /// The book list is bound first because its selected value, the first book after binding,
    /// decides which book the depreciation is calculated for.
    /// </summary>
    public void LoadDdl()
    {
        FamsData vDb = (FamsData)GetInstance.GetClass("LoadDdl");
        ddlBook.DataSource = vDb.SelectData("NonITBook");
        ddlBook.DataValueField = "book_fid";
        ddlBook.DataTextField = "book_name";
        ddlBook.DataBind();

        vDb = (FamsData)GetInstance.GetClass("DepAsOn");
        Hashtable htDep = new Hashtable();
        htDep["Type"] = Request.QueryString["mode"];
        htDep["ID"] = C.Int(Request.QueryString["id"]);
        // The mode and id query values choose which asset ids DepAsOn returns; mode Discard also
        // switches the calculation to as-on-date, and any other mode uses book closing.
        string assetIds = vDb.GetStringData(htDep);
        // The sort is cleared on every recalculation, so an old sort expression is not applied to
        // the new result.
        ViewState["sort"] = "";
        Session["DepData"] = DepCalc.CalculateDep(ddlBook.SelectedValue, assetIds, Request.QueryString["date"], (Request.QueryString["mode"] == "Discard" ? DepCalc.DepCalcType.AsOnDate : DepCalc.DepCalcType.BookClosing), null, false, false, "");
        BindGrid();
    }
    protected void ddlBook_SelectedIndexChanged(object sender, EventArgs e)
    {
        FamsData vDb = (FamsData)GetInstance.GetClass("DepAsOn");
        Hashtable htDep = new Hashtable();
        htDep["Type"] = Request.QueryString["mode"];
        htDep["ID"] = C.Int(Request.QueryString["id"]);
        string assetIds = vDb.GetStringData(htDep);
        ViewState["sort"] = "";
        Session["DepData"] = DepCalc.CalculateDep(ddlBook.SelectedValue, assetIds, Request.QueryString["date"], (Request.QueryString["mode"] == "Discard" ? DepCalc.DepCalcType.AsOnDate : DepCalc.DepCalcType.BookClosing), null, false, false, "");
        BindGrid();
    }
    public void BindGrid()
    {
        GridExtender1.Grids["dgIntermediate"].AddToToolBar(btnCancel);
        GridExtender1.Grids["dgIntermediate"].AddToToolBar(btnPrint);
        DataTable dtPL = (DataTable)Session["DepData"];
        DataView dvPL = GroupByParentAsset(dtPL);
        dvPL.Sort = C.Str(ViewState["sort"]);

        if (C.Str(Request.QueryString["mode"]) == "Discard")
        {
            // Column 5 is relabelled only in Discard mode.
            dgIntermediate.Columns[5].HeaderText = "Discard Value";
        }

        GridExtender1.Grids["dgIntermediate"].BindGrid(dvPL);
        dgIntermediate.Visible = true;
    }


    /// <summary>
    /// Adds each child row's values into its parent and returns a view of the top-level rows only.
    /// ToTable works on a copy, so the cached Session table stays unchanged and repeated binds
    /// never add children twice. Example: a parent with assetdetail_pid 5 and actopn 100, plus a
    /// row with parentid 5 and actopn 40, gives a parent showing 140, and the child is filtered
    /// out. Only direct children are summed.
    /// </summary>
    public DataView GroupByParentAsset(DataTable dt)
    {
        dt = dt.DefaultView.ToTable();
        if (dt != null)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];

                if (C.Int(dr["parentid"]) == 0)
                {
                    for (int j = 0; j < dt.Rows.Count; j++)
                    {
                        if (i != j && C.Int(dt.Rows[j]["parentid"]) == C.Int(dr["assetdetail_pid"]))
                        {
                            dr["actopn"] = C.Dbl(dr["actopn"]) + C.Dbl(dt.Rows[j]["actopn"]); 
                            dr["totaldep"] = C.Dbl(dr["totaldep"]) + C.Dbl(dt.Rows[j]["totaldep"]);
                            dr["actualval"] = C.Dbl(dr["actualval"]) + C.Dbl(dt.Rows[j]["actualval"]);
                            dr["assetsalevalue"] = C.Dbl(dr["assetsalevalue"]) + C.Dbl(dt.Rows[j]["assetsalevalue"]);
                            dr["pl"] = C.Dbl(dr["pl"]) + C.Dbl(dt.Rows[j]["pl"]);
                        }
                    }
                    dr["parentid"] = 0;
                }
            }
            dt.DefaultView.RowFilter = "parentid=0";
            return dt.DefaultView;
        }

        return dt.DefaultView;
    }

    protected void GridExtender1_PageIndexChanged(SuperGrid.GridProps sender, SuperGrid.GridExtender.PageIndexChangedEventArgs e)
    {
    }
    /// <summary>
    /// Only sort events for dgIntermediate are handled; BindGrid applies the stored expression.
    /// </summary>
    protected void GridExtender1_SortColumn(SuperGrid.GridProps sender, SuperGrid.GridExtender.SortColumnEventArgs e)
    {
        if (e.GridId == "dgIntermediate")
        {
            ViewState["sort"] = e.SortExpression;
            BindGrid();
        }
    }
    protected void btnPrint_Click(object sender, EventArgs e)
    {
        // Regrouping makes the printout hold the same top-level rows as the grid, though without
        // the grid's sort.
        DataTable dtPL = GroupByParentAsset((DataTable)Session["DepData"]).ToTable();
        dsReports ds = new dsReports();
        int i;
        for (i = 0; i < dtPL.Rows.Count; i++)
        {
            DataRow dr = ds.Tables["dtPL"].NewRow();

            dr["assetdetaildescription"] = dtPL.Rows[i]["assetdetaildescription"];
            dr["assetcode"] = dtPL.Rows[i]["assetcode"];
            dr["actopn"] = dtPL.Rows[i]["actopn"];
            dr["totaldep"] = dtPL.Rows[i]["totaldep"];
            dr["actualval"] = dtPL.Rows[i]["actualval"];
            dr["assetsalevalue"] = dtPL.Rows[i]["assetsalevalue"];
            dr["pl"] = dtPL.Rows[i]["pl"];

            ds.Tables["dtPL"].Rows.Add(dr);
        }


        DataRow drCommon = ds.Tables["dtCommon"].NewRow();
        drCommon["companyname"] = Users.CompanyName;
        ds.Tables["dtCommon"].Rows.Add(drCommon);

        if (ds.Tables["dtPL"].Rows.Count > 0)
        {
            Hashtable htReport = new Hashtable();
            // An existing report table in Session is reused, so its other keys are kept and only
            // Mode, type and ds are replaced.
            if (Session["Reports"] != null)
            {
                htReport = (Hashtable)Session["Reports"];
            }

            htReport.Remove("type");
            htReport["Mode"] = Request.QueryString["mode"];
            htReport["type"] = "pl";
            htReport["ds"] = ds;
            Session["Reports"] = htReport;
            // The print flag is 1 only when the report has at least one row.
            hdnPrint.Value = "1";
        }
        else
            hdnPrint.Value = "0";
    }


}
