/*
 * Shows the asset-category detail rows for one chosen category and book in a Telerik grid, and
 * lets the user delete a selected row. Page_Load fills the category list first, choosing which
 * list from the Mode query value, then fills the book list and selects the first book so the grid
 * binds. Every rebind goes through dgData_NeedDataSource to BindGridDetails, which reads both
 * drop-downs at that moment, so changing either list only needs a Rebind. A delete is refused for
 * a locked period, and a successful one is logged through the TrackChanges class.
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
using System.Data.SqlClient;
using Telerik.Web.UI;


    public partial class AddAssetCategory2 : ViewStateToFS.BasePageViewState 
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {

                
                if (Request.QueryString["pid"] == null)
                {
                    // Without a pid the stored id starts at 0, but LoadDdl2 below may still
                    // overwrite hdnId with the first category it binds.
                    this.ViewState["upid"] = 0;
                    hdnId.Value = "0";
                }
                LoadDdl2();
                LoadDdl();
                // In add mode the pid names a category to preselect. The change handler is called
                // directly because setting SelectedValue in code raises no event, and this runs
                // after LoadDdl, so the bind already sees the book list.
                if (Request.QueryString["type"] == "A")
                {
                    ddlAssetcategory.SelectedValue = Conversion.C.Str(Request.QueryString["pid"]);
                    ddlAssetcategory_SelectedIndexChanged(ddlAssetcategory, new EventArgs());
                }

                // With no books the list still holds the "0" placeholder, so Items.Count is 1 and
                // this branch runs anyway. Selecting the first book and calling its handler gives
                // the initial grid bind.
                if (ddlBook.Items.Count > 0)
                {
                    ddlBook.SelectedIndex = 0;
                    ddlBook_SelectedIndexChanged(ddlBook, new EventArgs());
                }

             }
        }

        private void LoadDdl2()
        {
            FamsData cobj = (FamsData)GetInstance.GetClass("MstAssetCategory");
            string strQs = "";
            // The query is a pipe-delimited command. For example, Mode=Retro with RID=7 gives
            // "RetroCategory|7", and any Mode other than Main or Retro falls back to
            // "SubCategory".
            if (Conversion.C.Str(Request.QueryString["Mode"]) == "Main")
                strQs = "MainCategory";
            else if (Conversion.C.Str(Request.QueryString["Mode"]) == "Retro")
                strQs = "RetroCategory|" + Request.QueryString["RID"];
            else
                strQs = "SubCategory";
            DataTable dtCond = cobj.SelectData(strQs);

            if (dtCond.Rows.Count > 0)
            {
                ddlAssetcategory.DataSource = dtCond;
                ddlAssetcategory.DataTextField = "assetcategoryname";
                ddlAssetcategory.DataValueField = "assetcategory_pid";
                ddlAssetcategory.DataBind();
                // hdnId mirrors the category selected after binding, which is the first row.
                hdnId.Value = Conversion.C.Str(ddlAssetcategory.SelectedValue);
            }
            else
            {
                // The placeholder carries the value "0", so the grid query then asks for category
                // 0.
                ListItem item = new ListItem("No Category defined so far.", "0");
                ddlAssetcategory.Items.Insert(0, item);
            }

        }
        protected void ddlAssetcategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebind raises NeedDataSource, which reads the drop-down directly, so updating hdnId
            // afterwards does not change the rows bound.
            dgData.Rebind();
            hdnId.Value = Conversion.C.Str(ddlAssetcategory.SelectedValue);
        }


        /// <summary>
        /// Returns true only when the value's string form is exactly "1"; any other string form
        /// gives false.
        /// </summary>
        public bool check(Object val)
        {
            if (Conversion.C.Str(val) == "1")
            {
                return true;
            }
            return false;
        }
        public void LoadDdl()
        {
            FamsData cobj = (FamsData)GetInstance.GetClass("MstAssetCategoryDetails");
            DataTable dtCond = cobj.SelectData("Book");
            ddlBook.Items.Clear();
            if (dtCond.Rows.Count > 0)
            {
                ddlBook.DataSource = dtCond;
                ddlBook.DataTextField = Conversion.C.Str(dtCond.Columns["book_name"]);
                ddlBook.DataValueField = Conversion.C.Str(dtCond.Columns["book_pid"]);
                ddlBook.DataBind();
            }
            else
            {
                // Because the placeholder's value is "0", BindGridDetails then filters by book 0.
                ListItem item = new ListItem("No books defined so far.", "0");
                ddlBook.Items.Insert(0, item);
            }
        }

        protected void dgData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            BindGridDetails();
        }

        public void BindGridDetails()
        {
            FamsData cobj = (FamsData)GetInstance.GetClass("MstAssetCategory");
            FieldNames.AssetCategoryDetails fobj = new FieldNames.AssetCategoryDetails();
            string strAC = Conversion.C.Str(ddlAssetcategory.SelectedValue);
            fobj.AssetCategory_Fid = Conversion.C.Int(strAC);
            // For category 5 and book 2 the command becomes "CategoryDetails|5|2".
            DataTable dtCond = cobj.SelectData("CategoryDetails|" + strAC + "|" + ddlBook.SelectedValue);
            dgData.DataSource = dtCond;
        }
        protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
        {

            if (((RadToolBarButton)e.Item).CommandName == "D")
            {
                // The track table describes the deletion for the TrackChanges insert, which
                // happens only after a row was actually deleted.
                Hashtable track = new Hashtable();
                track["parenttype"] = "Master";
                track["typem"] = "Asset Rates";
                track["modnum"] = "03";

                // Delete acts only on the first selected row; with nothing selected nothing
                // is deleted.
                if (dgData.SelectedItems.Count == 0)
                    return;
                GridItem selectedItem = dgData.SelectedItems[0];
                // The grid's third cell supplies the record name. Embedded single quotes are
                // doubled and the whole value is wrapped in quotes, so Ra'te becomes 'Ra''te'.
                track["typename"] = "'" + selectedItem.Cells[2].Text.Replace("'", "''") + "'";
                // The fourth cell holds the period id, which is checked for a lock before anything
                // is deleted.
                if (checkPeriodLocked(Conversion.C.Int(selectedItem.Cells[3].Text)))
                {
                    DisplayMessage.ShowMessage(2, "Record cannot be deleted for the locked period...", "");
                    return;
                }

                FamsData cobj = (FamsData)GetInstance.GetClass("MstAssetCategoryDetails");
                FieldNames.AssetCategoryDetails fobj = new FieldNames.AssetCategoryDetails();
                // The record key is read from the grid's data keys at the selected row's index,
                // using the first client data key name as the key field.
                fobj.AssetCategoryDetail_Pid = Conversion.C.Int(((Hashtable)dgData.MasterTableView.DataKeyValues[dgData.SelectedItems[0].ItemIndex])[dgData.MasterTableView.ClientDataKeyNames[0]]);
                int i;
                i = cobj.DeleteData(fobj);
                if (i > 0)
                {
                    dgData.Rebind();
                    FamsData cobjTrack = (FamsData)GetInstance.GetClass("TrackChanges");
                    cobjTrack.InsertData(track);
                }
            }

        }

        /// <summary>
        /// Queries for locked-period rows matching the id. Any returned row counts as locked, and
        /// no rows count as open.
        /// </summary>
        private bool checkPeriodLocked(int periodId)
        {
            FamsData cobj = (FamsData)GetInstance.GetClass("MstAssetCategoryDetails");
            Hashtable hsData = new Hashtable();
            hsData["Type"] = "SelectLockedPeriod";
            hsData["PeriodId"] = periodId;
            DataTable dtCond = cobj.SelectData(hsData);
            if (dtCond.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }
        protected void ddlBook_SelectedIndexChanged(object sender, EventArgs e)
        {
            dgData.Rebind();
        }
    }
