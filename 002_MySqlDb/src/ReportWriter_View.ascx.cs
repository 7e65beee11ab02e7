/*
 * Lists saved report definitions in a dropdown and shows the selected report's rows in a Telerik
 * grid, with toolbar commands to delete, copy or print and buttons to export or import definitions
 * through an XML file. Every data call goes through the "ReportWriter" FamsData instance, fed a
 * Hashtable whose "Type" entry names the operation. The grid is filled only in BindGrid, which the
 * grid reaches through NeedDataSource whenever Rebind is called.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Conversion;
using System.Collections;
using System.Data;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Web.UI.HtmlControls;

public partial class ReportWriter_View : ViewStateToFS.BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {

        // Loading only on the first request keeps the dropdown's items and the user's selection
        // from being rebound and reset on postbacks.
        if (!IsPostBack)
        {
            LoadList();
        }
    }

    public void LoadList()
    {
        FamsData f = (FamsData)GetInstance.GetClass("ReportWriter");
        Hashtable ht = new Hashtable();
        ht["Type"] = "ReportMasterList";
        DataTable dt = f.SelectData(ht);

        // The result table must carry rptname for the visible text and rpt_pid for the value,
        // because DataBind fails on a missing field name.
        ddlRpt.DataSource = dt;
        ddlRpt.DataTextField = "rptname";
        ddlRpt.DataValueField = "rpt_pid";
        ddlRpt.DataBind();
    }

    protected void ddlRpt_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Rebind makes the grid raise NeedDataSource, which reruns BindGrid with the new
        // selection.
        dgData.Rebind();
    }

    protected void dgData_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        BindGrid();
    }

    public void BindGrid()
    {
        FamsData f = (FamsData)GetInstance.GetClass("ReportWriter");
        Hashtable ht = new Hashtable();
        ht["Type"] = "ReportMainGrid";
        // SelectedValue carries the rpt_pid bound in LoadList.
        ht["RptID"] = ddlRpt.SelectedValue;
        DataTable dt = f.SelectData(ht);
        dgData.DataSource = dt;        
    }

    protected void RadToolBar1_ButtonClick(object sender, Telerik.Web.UI.RadToolBarEventArgs e)
    {
        string commandName = ((Telerik.Web.UI.RadToolBarButton)e.Item).CommandName;
        if (commandName == "D" && dgData.SelectedItems.Count > 0)
        {
            Hashtable ht = new Hashtable();
            String name = "";
            // The loop leaves name holding the third cell's text from the last selected row; name
            // is used only for the change-tracking entry.
            for (int i = 0; i < dgData.SelectedItems.Count; i++)
            {
                Telerik.Web.UI.GridItem item = dgData.SelectedItems[i];
                name = item.Cells[2].Text;
            }

            // The key comes from the first selected row: its ItemIndex picks the entry in
            // DataKeyValues, and the first ClientDataKeyNames name picks the value, converted with
            // C.Int.
            int ID = C.Int(((Hashtable)dgData.MasterTableView.DataKeyValues[dgData.SelectedItems[0].ItemIndex])[dgData.MasterTableView.ClientDataKeyNames[0]]);

            ht["Type"] = "ReportMasterDelete";
            ht["RptMainID"] = ID;
            FamsData f = (FamsData)GetInstance.GetClass("ReportWriter");
            int deleted = f.DeleteData(ht);
            if (deleted > 0)
            {
                BindGrid();
                ht = new Hashtable();
                ht["parenttype"] = "Master";
                ht["typem"] = "ReportWriter";
                ht["modnum"] = "03";
                // Single quotes are doubled and the whole name wrapped in quotes, so Asset's list
                // is stored as 'Asset''s list'.
                ht["typename"] = "'" + name.Replace("'", "''") + "'";
                FamsData trk = (FamsData)GetInstance.GetClass("TrackChanges");
                trk.InsertData(ht);
            }
        }
        else if (commandName == "MK" && dgData.SelectedItems.Count > 0)
        {
            int ID = C.Int(((Hashtable)dgData.MasterTableView.DataKeyValues[dgData.SelectedItems[0].ItemIndex])[dgData.MasterTableView.ClientDataKeyNames[0]]);
            FamsData f = (FamsData)GetInstance.GetClass("ReportWriter");
            Hashtable ht = new Hashtable();
            ht["Type"] = "CopyReport";
            ht["RptMainID"] = ID;
            // The copy's name is read from the hidden field hdnName as it was posted.
            ht["RptName"] = hdnName.Value;
            f.InsertData(ht);
        }
        else if (commandName == "P")
        {
            // Other entries already in the session's "Reports" table are kept; only the keys below
            // are replaced.
            Hashtable reports = new Hashtable();
            if (Session["Reports"] != null)
            {
                reports = (Hashtable)Session["Reports"];
            }

            reports.Remove("type");
            reports.Remove("name");
            reports.Remove("id");
            reports.Remove("orderby");
            reports.Remove("tblname");
            reports.Remove("headername");
            reports.Remove("repname");

            reports.Remove("address");
            reports.Remove("contactno1");
            reports.Remove("contactno2");
            reports.Remove("mobileno");
            reports.Remove("email");
            reports.Remove("website");

            reports["type"] = "masterdetail";
            reports["name"] = "partyname";
            reports["id"] = "party_pid";
            reports["orderby"] = "partyname";
            reports["tblname"] = "tbl_party";
            reports["headername"] = "Partys";
            reports["repname"] = "crDetail_Master_Report.rpt";
            reports["address"] = "address";
            reports["contactno1"] = "contactno1";
            reports["contactno2"] = "contactno2";
            reports["mobileno"] = "mobileno";
            reports["email"] = "email";
            reports["website"] = "website";
            Session["Reports"] = reports;
            // hdnPrint goes back to the browser as "1" alongside the updated session settings.
            hdnPrint.Value = "1";
        }
        // Every toolbar command, including ones with no matching branch or no selection, ends with
        // a grid rebind.
        dgData.Rebind();
    }
    protected void btnExport_Click(object sender, EventArgs e)
    {
        Hashtable ht = new Hashtable();
        ht["Type"] = "ExportMaster";
        // Server.MapPath resolves RW.xml relative to the current request's folder, and the import
        // button maps the same name.
        ht["FName"] = Server.MapPath("RW.xml");
        FamsData f = (FamsData)GetInstance.GetClass("ReportWriter");
        f.InsertData(ht);
    }

    protected void btnImport_Click(object sender, EventArgs e)
    {
        Hashtable ht = new Hashtable();
        ht["Type"] = "ImportMaster";
        ht["FName"] = Server.MapPath("RW.xml");
        FamsData f = (FamsData)GetInstance.GetClass("ReportWriter");
        int i = f.InsertData(ht);
        // A positive count from InsertData triggers a dropdown reload so imported reports appear.
        if (i > 0)
        {
            LoadList();
        }
    }
    
}
