/*
 * Shows asset categories in a Telerik grid. The Mode query-string value chooses the main, retro or
 * sub-category list and, through the public flag methods, which buttons show.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using msg;
using ViewStateToFS;
using Telerik.Web.UI;

public partial class TelerikMasterAssetCategory : BasePageViewState
{


    #region Events Handlers


    /// <summary>
    /// False only for Mode Sub; every other value, including none, gives true.
    /// </summary>
    public bool Mode()
    {
        if (Conversion.C.Str(Request.QueryString["Mode"]) == "Sub")
        {
            return false;
        }
        return true;
    }

    public bool ShowButton()
    {
        if (Conversion.C.Str(Request.QueryString["Mode"]) == "Retro")
        {
            return false;
        }
        return true;
    }


    /// <summary>
    /// Exact inverse of ShowButton: true only for Mode Retro.
    /// </summary>
    public bool ShowButton1()
    {
        if (Conversion.C.Str(Request.QueryString["Mode"]) == "Retro")
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// True only for Mode Main.
    /// </summary>
    public bool ShowButton2()
    {
        if (Conversion.C.Str(Request.QueryString["Mode"]) == "Main")
        {
            return true;
        }
        return false;
    }
    protected void Page_Load(object sender, EventArgs e)
    {
    }

    protected void dgData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {

        BindGrid();

    }
    #endregion



    #region Functions
    public void BindGrid()
    {
        // The Main and Retro lists relabel the parent column as Head Category.
        if (Conversion.C.Str(Request.QueryString["Mode"]) == "Main" || Conversion.C.Str(Request.QueryString["Mode"]) == "Retro")
        {
            dgData.Columns.FindByUniqueName("parentassetcategoryname").HeaderText = "Head Category";            
        }
        FamsData ac = (FamsData)GetInstance.GetClass("MstAssetCategory");

        String queryType = "";
        if (Conversion.C.Str(Request.QueryString["Mode"]) == "Main")
        {
            queryType = "MainCategory";
        }
        else if (Conversion.C.Str(Request.QueryString["Mode"]) == "Retro")
        {
            // Retro passes the RID query-string value after a | in the selector; any mode other
            // than Main or Retro, including none, loads sub-categories.
            queryType = "RetroCategory|" + Request.QueryString["RID"];
        }
        else
        {
            queryType = "SubCategory";
        }
        DataTable dt = ac.SelectData(queryType);

        dgData.DataSource = dt;
    }

    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
    }
    #endregion


}
