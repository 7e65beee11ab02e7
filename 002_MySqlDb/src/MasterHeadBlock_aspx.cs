/*
 * Shows head blocks in a RadGrid that asks for its data on demand. A toolbar "D" command deletes
 * the selected head block and, on success, rebinds the grid and writes a change-tracking entry.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using System.Collections;

public partial class MasterHeadBlock : ViewStateToFS.BasePageViewState
{
    protected RadGrid dgData;

    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
    }
    protected System.Web.UI.UpdatePanel upd1;

    protected void Page_Load(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// BindGrid only assigns DataSource here; RadGrid binds itself after NeedDataSource returns.
    /// </summary>
    protected void dgData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        BindGrid();
    }

    public void BindGrid()
    {
        FamsData obj = (FamsData)GetInstance.GetClass("MstHeadBlock");
        FieldNames.HeadBlock fh = new FieldNames.HeadBlock();

        dgData.DataSource = obj.SelectData(fh);
    }


    /// <summary>
    /// Only "D" is handled, and nothing happens without a selected row. The id is taken from the
    /// selected item's DataKeyValues under the first ClientDataKeyNames entry. typename is the
    /// third cell's text, quoted with single quotes doubled.
    /// </summary>
    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        RadToolBarButton btn = (RadToolBarButton)e.Item;
        if (btn.CommandName == "D")
        {
            Hashtable htrec = new Hashtable();
            htrec.Add("parenttype", "Master");
            htrec.Add("typem", "Head Block");
            htrec.Add("modnum", "03");

            if (dgData.SelectedItems.Count == 0)
                return;
            GridItem item = dgData.SelectedItems[0];
            htrec.Add("typename", "'" + Conversion.C.Str(item.Cells[2].Text).Replace("'", "''") + "'");

            FamsData f = (FamsData)GetInstance.GetClass("MstHeadBlock");
            FieldNames.HeadBlock ft = new FieldNames.HeadBlock();

            ft.HeadBlock_Pid = (Conversion.C.Int(((System.Collections.Hashtable)(dgData.MasterTableView.DataKeyValues[dgData.SelectedItems[0].ItemIndex]))[dgData.MasterTableView.ClientDataKeyNames[0]]));

            int i = f.DeleteData(ft);

            // Rebind raises NeedDataSource again. Tracking (modnum "03") is written only after a
            // successful delete.
            if (i > 0)
            {
                dgData.Rebind();

                FamsData obj = (FamsData)GetInstance.GetClass("TrackChanges");
                obj.InsertData(htrec);
            }
        }
    }
}
