/*
 * Shows the sub-periods of the book chosen in a drop-down and lets the user lock or unlock one of
 * them. The grid binds through NeedDataSource with the selected book, and both a book change and a
 * successful lock update trigger a Rebind. The lock change sends the book, the row's key and a
 * lock action to the MstSubPeriods data class.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using msg;
using Conversion;
using System.Collections;

public partial class LockPeriod : ViewStateToFS.BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            LoadBook();
        }
    }

    
    private void LoadBook()
    {
        FamsData obje = (FamsData)GetInstance.GetClass("LoadDdl");
        // The drop-down is filled with the "Book" list, keyed by book_fid.
        string strKey = "Book";
        DataTable dt;
        dt = obje.SelectData(strKey);
        ddlBook.DataSource = dt;
        ddlBook.DataTextField = "book_name";
        ddlBook.DataValueField = "book_fid";
        ddlBook.DataBind();
    }

    protected void dgData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        BindGrid();
    }

    public void BindGrid()
    {
        FamsData obj = (FamsData)GetInstance.GetClass("MstSubPeriods");
        Hashtable hstVal = new Hashtable();
        hstVal["type"]="ShowSubPeriods";
        // The grid shows the "ShowSubPeriods" result for the currently selected book only.
        hstVal["Book"] = ddlBook.SelectedValue.ToString();
        DataTable dt = obj.SelectData(hstVal);
        dgData.DataSource = dt;
    }

    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        // Toggles the lock on the first selected sub-period; with no row selected,
        // the click is ignored.
        if (((RadToolBarButton)e.Item).CommandName == "L" && dgData.SelectedItems.Count > 0)
        {
            FamsData obj;
            obj = (FamsData)GetInstance.GetClass("MstSubPeriods");
            Hashtable hstVal = new Hashtable();
            hstVal["type"]="LockSubPeriod";
            hstVal["BookID"] = ddlBook.SelectedValue.ToString();
            // The sub-period id comes from the grid's data keys under the first client data key
            // name.
            hstVal["pid"] = C.Int(((Hashtable)dgData.MasterTableView.DataKeyValues[
                dgData.SelectedItems[0].ItemIndex])[dgData.MasterTableView.ClientDataKeyNames[0]]); ;
            int i = 0;
            GridItem gi = dgData.SelectedItems[0];
            // The chkLocked box in cell 5 shows the row's current state. A checked row sends 0 and
            // an unchecked row sends 1.
            if (((CheckBox)gi.Cells[5].FindControl("chkLocked")).Checked == true)
            {
                i = 0;
            }
            else
            {
                i = 1;
            }
            hstVal["lockaction"] = i;
            int cnt = obj.UpdateData(hstVal);
            // The grid is refreshed only when the update reports at least one changed row.
            if (cnt > 0)
            {
                dgData.Rebind();
            }
        }
    }
    protected void ddlBook_SelectedIndexChanged(object sender, EventArgs e)
    {
        dgData.Rebind();
    }
}
