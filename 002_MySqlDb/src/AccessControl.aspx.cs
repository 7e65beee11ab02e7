/*
 * Lets an administrator set add, edit, view and delete rights for a role across a grid of pages.
 * On first load the role list is filled, and the grid fetches its rows through NeedDataSource
 * whenever it binds or is rebound. As each row binds, it is pre-selected and its four checkboxes
 * are ticked by checking pipe-delimited role lists for the chosen role id. The toolbar save
 * handler then reads the selected rows back into an N×5 array and sends it with the role id to the
 * update. When that update reports a positive count, a change-tracking record is written.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Security ;

using System.Xml.Serialization;
using System.Xml.XPath;
using System.Xml.Xsl;
using Telerik.Web.UI;
using Conversion;
using ViewStateToFS;

public partial class AccessControl : BasePageViewState
{
    
    protected void Page_Load(object sender,EventArgs e)
    {
        // Roles are bound only on the first request, so postbacks keep the user's current role
        // selection.
        if (!Page.IsPostBack)
        {
            BindList();
        }
    }
    protected void dgData_ItemDataBound(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridHeaderItem)
        {
            GridHeaderItem item = (GridHeaderItem)e.Item;
            // Each header checkbox gets a client-side select-all handler for its column; the
            // handler's return value decides whether the click proceeds.
            CheckBox chkadd = (CheckBox)item.FindControl("chkaddALL");
            CheckBox chkedit = (CheckBox)item.FindControl("chkeditALL");
            CheckBox chkdelete = (CheckBox)item.FindControl("chkdeleteALL");
            chkadd.Attributes.Add("onclick","return SelectAllRows('chkaddAll',this)");
            chkedit.Attributes.Add("onclick", "return SelectAllRows('chkeditAll',this)");
            chkdelete.Attributes.Add("onclick", "return SelectAllRows('chkdeleteAll',this)");
        }
        if (e.Item.ItemType == GridItemType.Item || e.Item.ItemType == GridItemType.AlternatingItem)
        {
        if (e.Item is GridDataItem)
        {
            // The row's item index is built into the client script so that Enablethis can address
            // this particular row.
            int index = e.Item.ItemIndex;
            GridDataItem item = (GridDataItem)e.Item;
            CheckBox chkbox =  (CheckBox)((GridEditableItem) item)["Selectcolumn"].Controls[0];
            chkbox.Attributes.Add("onclick", "return Enablethis(this," + index + ")");
            // The usertype cell text is treated as a pipe-delimited list of role ids, and each
            // hidden field holds the same kind of list for one right.
            string add = ((GridEditableItem)item)["usertype"].Text.ToString();
            HiddenField hdfadd = (HiddenField)item.FindControl("hdfadd");
            HiddenField hdfedit = (HiddenField)item.FindControl("hdfedit");
            HiddenField hdfview = (HiddenField)item.FindControl("hdfview");
            HiddenField hdfdelete = (HiddenField)item.FindControl("hdfdelete");
            string hdfaddval = hdfadd.Value;
            string hdfeditval = hdfedit.Value;
            string hdfviewval = hdfview.Value;
            string hdfdeleteval = hdfdelete.Value;
            CheckBox chkadd = (CheckBox)item.FindControl("chkadd");
            CheckBox chkedit = (CheckBox)item.FindControl("chkedit");
            CheckBox chkview = (CheckBox)item.FindControl("chkview");
            CheckBox chkdelete = (CheckBox)item.FindControl("chkdelete");
            // Wrapping the selected id in pipes makes the match exact: for id 2, "|2|5|" matches
            // but "|12|" does not.
            if (add.Contains( "|" + ddlRoles.SelectedValue +"|"))
            {
                // Marking the row selected is what puts it into dgData.SelectedItems, which the
                // save handler iterates.
                item.Selected = true;
                if (hdfaddval.Contains("|"+ddlRoles.SelectedValue+"|"))
                {
                    chkadd.Checked =true;
                }
                else
                {
                    chkadd.Checked= false;
                }
                if (hdfeditval.Contains("|" + ddlRoles.SelectedValue + "|"))
                {
                    chkedit.Checked = true;
                    
                }
                else
                {
                    chkedit.Checked= false;
                    
                }
                if (hdfviewval.Contains("|" + ddlRoles.SelectedValue + "|"))
                {
                    chkview.Checked =true;
                    
                }
                else
                {
                    chkview.Checked  = false;
                    
                }
                if (hdfdeleteval.Contains("|" + ddlRoles.SelectedValue + "|"))
                {
                    chkdelete.Checked = true;
                    
                }
                else
                {
                    chkdelete.Checked= false;
                    
                }
            }

        }
        }

    }
    protected void dgData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        // Index 0 counts as no role chosen; BindGrid("0") then binds an empty table, so the grid
        // shows no rows.
        if (ddlRoles.SelectedIndex > 0)
        {
            string ids = ddlRoles.SelectedItem.Value;
            BindGrid(ids);
        }
        else
        {
            BindGrid("0");
        }

    }
    public void BindList()
    {
        FamsData famsData = (FamsData)GetInstance.GetClass("LoadDdl");
        DataTable dt = famsData.SelectData("Roles");
        ddlRoles.DataSource = dt;
        ddlRoles.DataTextField = "usertype";
        ddlRoles.DataValueField = "usertype_id_pk";
        ddlRoles.DataBind();
    }

    protected void ddlRoles_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (ddlRoles.SelectedIndex > 0)
        {
            string ids = ddlRoles.SelectedItem.Value;
            // Rebind raises NeedDataSource again, and that handler reads the newly selected role.
            dgData.Rebind();
        }
    }
    public void BindGrid(string ids)
    {
        FamsData famsData = (FamsData)GetInstance.GetClass("Pages");
        DataTable dt = new DataTable();
        // Only a non-"0" id loads rows; for "0" the grid is bound to the new, column-less
        // DataTable.
        if (ids != "0")
        {
            dt = famsData.SelectData("a");
        }
        dgData.DataSource = dt;
    }
    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
       
        if (((RadToolBarButton)e.Item).CommandName == "S")
        {
            if (ddlRoles.SelectedIndex > 0)
            {
                // Column 0 holds the row's data key and columns 1–4 hold add, edit, view and
                // delete as "1" or "0". With no selected rows the array is 0×5.
                string[,] arr = new string[dgData.SelectedItems.Count, 5];
                for (int i = 0; i < dgData.SelectedItems.Count; i++)
                {
                    // The key comes from DataKeyValues at the row's ItemIndex, under the first
                    // client data key name.
                    int value = Conversion.C.Int(dgData.MasterTableView.DataKeyValues[dgData.SelectedItems[i].ItemIndex][dgData.MasterTableView.ClientDataKeyNames[0]]);
                    arr[i, 0] = value.ToString();
                    GridItem item = dgData.SelectedItems[i];
                    // Cells 7 to 10 are fixed column positions. If grid columns are reordered,
                    // FindControl can return null and the Checked reads below throw.
                    CheckBox chkadd = (CheckBox)item.Cells[7].FindControl("chkadd");
                    CheckBox chkedit = (CheckBox)item.Cells[8].FindControl("chkedit");
                    CheckBox chkview = (CheckBox)item.Cells[9].FindControl("chkview");
                    CheckBox chkdelete = (CheckBox)item.Cells[10].FindControl("chkdelete");
                    if (chkadd.Checked)
                    {
                        arr[i, 1] = "1";
                    }
                    else
                    {
                        arr[i, 1] = "0";
                    }
                    if (chkedit.Checked)
                    {
                        arr[i, 2] = "1";
                    }
                    else
                    {
                        arr[i, 2] = "0";
                    }
                    if (chkview.Checked)
                    {
                        arr[i, 3] = "1";
                    }
                    else
                    {
                        arr[i, 3] = "0";
                    }
                    if (chkdelete.Checked)
                    {
                        arr[i, 4] = "1";
                    }
                    else
                    {
                        arr[i, 4] = "0";
                    }
                   
                }
                Hashtable ht = new Hashtable();
                // The update receives the whole array under "pageId" and the role id under
                // "userid".
                ht["pageId"] = arr;
                ht["userid"] = ddlRoles.SelectedItem.Value;
                FamsData famsData = (FamsData)GetInstance.GetClass("Pages");
                // The tracking record is built up front but written only after a successful
                // update. Single quotes in the role name are doubled before it is wrapped in
                // quotes.
                Hashtable ht1 = new Hashtable();
                ht1["parenttype"] = "Options";
                ht1["typem"] = "Acess Control";
                ht1["modnum"] = "07";
                ht1["typename"] = "' Role " + ddlRoles.SelectedItem.Text.Replace("'", "''") + "'";
                ht1["modtype"] = "Access rigthts are defined";

                int flag = famsData.UpdateData(ht);
                // A count of zero or less skips the change-tracking insert.
                if (flag > 0)
                {
                    FamsData famsData1 = (FamsData)GetInstance.GetClass("TrackChanges");
                    famsData1.InsertData(ht1);
                }
            }
               
        }
       
       
    }
}
