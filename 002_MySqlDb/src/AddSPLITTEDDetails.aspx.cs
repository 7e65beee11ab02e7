/*
 * Splits one asset detail record into the number of parts given in the query string and can split
 * or re-parent its child assets in the same proportions. On first load, Page_Load and LoadData
 * read the asset's header data. The grid's NeedDataSource then calls SplitAsset, which divides
 * cost, depreciation and quantity into rows and keeps the amount, generated codes and table in
 * ViewState across postbacks. On submit, each edited row is inserted as a new asset detail with
 * ratio = part cost / original amount, a summary record with all per-part arrays follows, and the
 * ratios and new ids then drive the child-asset handling. Cancel deletes the split by its sid, and
 * hdnIsClose records which of the two happened.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using System.Collections;
using System.Data;

public partial class AddSPLITTEDDetails : ViewStateToFS.BasePageViewState
{

    /// <summary>
    /// Runs on every request, re-reading sid from the query string each time. The asset detail id
    /// is passed through Conversion.C.Int before being stored as a string. LoadData runs only on
    /// the first request; on postbacks the labels and ViewState values it filled are kept.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        chkRate.Attributes.Add("onclick", "return SetRate(this);");
        ViewState["sid"] = Conversion.C.Str( Request.QueryString["sid"]);
        if (Request.QueryString["assetDtlId"] != null)
        {
            ViewState["assetDtlId"] = Conversion.C.Int(Request.QueryString["assetDtlId"]).ToString();
            if (!IsPostBack)
            {
                chkDep.Checked = true;
                LoadData();
            }
        }
    }

    /// <summary>
    /// Returns the table SplitAsset saved in ViewState["Data"], or null if SplitAsset has not run
    /// yet for this page; the new DataTable created first is replaced at once.
    /// </summary>
    protected System.Data.DataTable  GetData()
    { 
        DataTable dt = new DataTable();
        dt = (DataTable)ViewState["Data"];
        return dt;
    } 

    /// <summary>
    /// Runs once per data row of the child-asset grid. Every row starts with "make parent" ticked,
    /// and both check boxes get client handlers that receive the row index, the same row order
    /// AssignParent and SplitChildAssetInParentRatio later walk.
    /// </summary>
    protected void dgDataChildAsset_ItemDataBound(object sender, GridItemEventArgs e)
    {
        if (e.Item.ItemType == GridItemType.AlternatingItem || e.Item.ItemType == GridItemType.Item)
        {
            int i = e.Item.ItemIndex;
            GridDataItem item = (GridDataItem)e.Item;
            CheckBox chkparent = (CheckBox)item.FindControl("chkMakeParent");
            CheckBox chkSplitAsset = (CheckBox)item.FindControl("chkSplitAsset");
            chkparent.Checked = true;

            chkparent.Attributes.Add("onclick", "return MakeParent(this,'" + i + "')");
            chkSplitAsset.Attributes.Add("onclick", "return SplitAsset(this,'" + i + "')");
        }
    }


    private void chkisparent()
    {
    }

    protected void dgData_ItemDataBound(object sender, GridItemEventArgs e)
    {
        if (e.Item.ItemType == GridItemType.AlternatingItem || e.Item.ItemType == GridItemType.Item)
        {
            if (Conversion.C.Bool(ViewState["isparentasset"]))
            {
                int i = e.Item.ItemIndex;
                GridDataItem item = (GridDataItem)e.Item;
            }
        }
    }

    /// <summary>
    /// Rebuilds the split rows whenever the grid asks for data; SplitAsset sets dgData.DataSource
    /// itself.
    /// </summary>
    protected void dgData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        SplitAsset();
    }

    /// <summary>
    /// Commits the split from the grid. Each row becomes a new asset detail with ratio = row cost /
    /// original amount; for example, amount 100 with part costs 34, 34 and 32 gives ratios 0.34,
    /// 0.34 and 0.32. The result arrays are sized from the query-string count but indexed by grid
    /// row, so the grid must hold exactly that many rows. The order matters: the new part ids and
    /// codes must exist before AssignParent and SplitChildAssetInParentRatio link or split child
    /// assets against them.
    /// </summary>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        string id = "";
        hdnIsClose.Value = "1";
        
            string[] code = (string[])ViewState["code"];

            int count = Conversion.C.Int(Request.QueryString["count"]);
            double[] ratio = new double[count];
            double[] cost = new double[count];
            double[] accdep = new double[count];
            string[] aid = new string[count];
            string[] assetCD = new string[count];
            bool[] isparent = new bool[count];
            
            FamsData famsData = (FamsData)GetInstance.GetClass("MstAssetDetails");


            // When ViewState has no CodeNoDate array, this array of nulls is used instead, so each
            // row falls back to its edited asset code below.
            string[] CodeNoDate = new string[dgData.Items.Count];
            if (ViewState["CodeNoDate"] is string[])
                CodeNoDate = (string[])ViewState["CodeNoDate"];

            for (int i = 0; i < dgData.Items.Count; i++)
            {
                GridDataItem item = dgData.Items[i];
                TextBox txtAsset = (TextBox)item.Cells[2].FindControl("txtAsset");
                TextBox txtDescription = (TextBox)item.Cells[3].FindControl("txtDesc");
                TextBox txtasetcode = (TextBox)item.Cells[4].FindControl("txtasetcode");
                TextBox txtPhysicalNo = (TextBox)item.Cells[5].FindControl("txtPhysicalNo");
                RadNumericTextBox txtCost = (RadNumericTextBox)item.Cells[7].FindControl("txtCost");
                RadNumericTextBox txtDepreciation = (RadNumericTextBox)item.Cells[8].FindControl("txtDepreciation");
                RadNumericTextBox txtquantity = (RadNumericTextBox)item.Cells[6].FindControl("txtQuantity");
                cost[i] = Conversion.C.Dbl(txtCost.Text);
                accdep[i] = Conversion.C.Dbl(txtDepreciation.Text);

                // ViewState["amt"] is the original amount stored by SplitAsset; if it were 0, this
                // double division would give infinity or NaN rather than throw.
                ratio[i] = Conversion.C.Dbl(txtCost.Text) / Conversion.C.Dbl(ViewState["amt"]);
                FieldNames.AssetDetails assetDetails = new FieldNames.AssetDetails();
                assetDetails.Qunatity = Conversion.C.Dbl(txtquantity.Text);
                assetDetails.AssetCode = HttpUtility.HtmlDecode (txtasetcode.Text);
                assetDetails.AssetCodeNoDate = Conversion.C.Str(CodeNoDate[i]);
                if (Conversion.C.IsEmpty(assetDetails.AssetCodeNoDate))
                    assetDetails.AssetCodeNoDate = assetDetails.AssetCode;
                assetCD[i] = assetDetails.AssetCode;
                assetDetails.AssetDescription = HttpUtility.HtmlDecode(txtDescription.Text);
                assetDetails.AssetCode1 = HttpUtility.HtmlDecode(txtPhysicalNo.Text);
                assetDetails.AcBrief = "";
                Hashtable hs = new Hashtable();
                hs["SplitAsset"] = assetDetails;
                hs["ratio"] = ratio[i];
                hs["count"] = dgData.Items.Count;
                hs["detailId"] = Conversion.C.Str (ViewState["assetDtlId"]);
                // InsertData returns the new asset detail id, which is kept in aid at the same
                // index as its ratio so that child pieces and the summary record can refer to part
                // i.
                int assetDetailId = famsData.InsertData(hs);

                aid[i] = assetDetailId.ToString();

                assetDetails.AssetDetial_Pid = assetDetailId;
                id += assetDetailId.ToString() + ",";
            }

            // One summary record for the whole split carries the per-part arrays, aligned by
            // index, together with the sid and the original detail id; on this path every isparent
            // entry stays false.
            Hashtable ht = new Hashtable();
            ht["Split"] = 1;
            ht["count"] = dgData.Items.Count;
            ht["ratio"] = ratio;
            ht["cost"] = cost;
            ht["accdep"] = accdep;
            ht["aid"] = aid;
            ht["sid"] = Conversion.C.Str(ViewState["sid"]);
            ht["assetDtlId"] = ViewState["assetDtlId"].ToString();
            ht["isparent"] = isparent;
            ht["IsParentAsset"] = true;
            ht["assetDetail"] = aid;
            famsData.InsertData(ht);

            // AssignParent compares against the codes as entered in the grid, so a parent chosen
            // in the child grid matches only when its text equals one of those codes exactly.
            AssignParent(dgDataChildAsset, ratio, assetCD, aid);

            SplitChildAssetInParentRatio(dgDataChildAsset, dgData.Items.Count, ratio, assetCD, aid);

        hdnIsClose.Value = "1";
    }
    /// <summary>
    /// Gathers the ids (the text of cell 2) of child rows whose split box is ticked into a comma
    /// list such as "12,15,". Nothing is split when no row is ticked.
    /// </summary>
    private void SplitChildAssetInParentRatio(RadGrid dgDataChildAsset, int p, double[] ratio, string[] assetCode, string[] assetDetail)
    {
        string id = "";
        bool chk = false;
        for (int i = 0; i < dgDataChildAsset.Items.Count; i++)
        {
            GridItem item = dgDataChildAsset.Items[i];
            CheckBox chkSplitAsset = (CheckBox)item.FindControl("chkSplitAsset");
            chk = chkSplitAsset.Checked;
            if (chk == true)
            {
                id = id + item.Cells[2].Text + ",";
            }
        }
        if (id != "")
            SplitChildAsets(dgData.Items.Count, ratio, assetCode, assetDetail, id);
    }
    /// <summary>
    /// The accumulated depreciation of an asset: the second field of the AssetSplit "Cost" lookup, as
    /// SplitAsset reads it for the parent; 0 when the lookup gives none.
    /// </summary>
    private static double AccumulatedDepreciation(object assetdetailPid)
    {
        // The lookup string is pipe-separated, so fewer than two fields yields 0 rather than an
        // index error.
        string[] parts = Conversion.C.Str(((FamsData)GetInstance.GetClass("AssetSplit")).SelectObject("Cost|" + Conversion.C.Int(assetdetailPid))).Split('|');
        return parts.Length > 1 ? Conversion.C.Dbl(parts[1]) : 0;
    }
    /// <summary>
    /// Splits each selected child asset into count pieces using the parent's ratios. With a child
    /// cost of 50 and ratios 0.34, 0.34 and 0.32, the pieces cost 17, 17 and 16, and quantity
    /// scales the same way. Piece i gets the code "&lt;code&gt;-(i+1)" and parent id parentId[i].
    /// After each child's pieces, one summary record with IsChild = 1 is written.
    /// </summary>
    private void SplitChildAsets(int count, double[] ratio, string[] assetCode, string[] parentId, string selectedassetdetailid)
    {
        FamsData famsData = (FamsData)GetInstance.GetClass("AssetSplit");
        Hashtable hs = new Hashtable();
        // Trim(',') drops the trailing comma left by SplitChildAssetInParentRatio, so "12,15,"
        // becomes "12,15".
        DataTable dt = famsData.SelectData("SelectedChildAssets|" + Conversion.C.Str( selectedassetdetailid).Trim(','));
        double[] cost = new double[count];
        double[] accdep = new double[count];
        string[] aid = new string[count];

        famsData = (FamsData)GetInstance.GetClass("MstAssetDetails");
        for (int k = 0; k < dt.Rows.Count; k++)
        {
            // The arrays are renewed for each child, so each summary record holds only that
            // child's pieces.
            hs = new Hashtable();
            cost = new double[count];
            accdep = new double[count];
            aid = new string[count];

            DataRow row = dt.Rows[k];
            double childDep = AccumulatedDepreciation(row["assetdetail_pid"]);
            for (int i = 0; i < count; i++)
            {

                // cost and accdep reach the database only through the summary record after this
                // loop; each piece's own record carries the ratio instead.
                cost[i] = Conversion.C.Dbl(row["cost"]) * ratio[i];
                accdep[i] = childDep * ratio[i];

                FieldNames.AssetDetails assetDetails = new FieldNames.AssetDetails();
                assetDetails.Qunatity = Conversion.C.Dbl(row["quantity"]) * ratio[i];
                assetDetails.AssetCode = Conversion.C.Str(row["assetcode"]) + "-" + (i + 1);
                assetDetails.AssetDescription = Conversion.C.Str(row["assetdetaildescription"]);
                assetDetails.AssetCode1 = Conversion.C.Str(row["assetcode1"]);
                assetDetails.AssetCodeNoDate = Conversion.C.Str(row["assetcode"]);
                assetDetails.AcBrief = "";
                assetDetails.ParentId = Conversion.C.Int(parentId[i]);
                hs = new Hashtable();
                hs["SplitAsset"] = assetDetails;
                hs["ratio"] = ratio[i];
                hs["count"] = count;
                // detailId is the child being split, not the new parent part, which ties each
                // piece back to its source.
                hs["detailId"] = Conversion.C.Int(row["assetdetail_pid"]);
                int assetDetailId = famsData.InsertData(hs);

                aid[i] = assetDetailId.ToString();

                assetDetails.AssetDetial_Pid = assetDetailId;
            }

            hs = new Hashtable();
            hs["IsChild"] = 1;
            hs["Split"] = 1;
            hs["count"] = count;
            hs["ratio"] = ratio;
            hs["cost"] = cost;
            hs["accdep"] = accdep;
            hs["aid"] = aid;
            hs["sid"] = Conversion.C.Str(ViewState["sid"]);
            hs["assetDtlId"] = Conversion.C.Int(row["assetdetail_pid"]);
            // false marks this as a child summary, unlike the parent summary btnSubmit_Click
            // writes with true.
            hs["IsParentAsset"] = false;
            famsData.InsertData(hs);
        

            
        }
    }
    /// <summary>
    /// For each child row ticked "make parent", the combo box text is compared with the new part
    /// codes. On a match, an update setting that child's parentid to the part's id is added. A
    /// second statement, setting parentid to '###' where it equals the new part id, is appended to
    /// the dump already stored for this split. Both scripts go to UpdateData together, and nothing
    /// is sent when no child matched.
    /// </summary>
    private void AssignParent(RadGrid dgDataChildAsset, double[] ratio, string[] assetCode, string[] assetDetail)
    {
        string assetdetailid = "";
        string AssetDescription = "";
        bool chk = false;
        string sql = "";
        string sqlDump = "";
        sqlDump = GetSplitDumpData(Conversion.C.Str( ViewState["sid"]));
        for (int i = 0; i < dgDataChildAsset.Items.Count; i++)
        {
            GridItem item = dgDataChildAsset.Items[i];
            assetdetailid = item.Cells[2].Text;
            CheckBox chkparent = (CheckBox)item.FindControl("chkMakeParent");
            chk = chkparent.Checked;
            if (chk == true)
            {

                RadComboBox rcbmakeparentasset = (RadComboBox)item.FindControl("rcbmakeparentasset");
                // SelectedItem is read directly, so each ticked row needs a selected combo item.
                AssetDescription = rcbmakeparentasset.SelectedItem.Text;
                for (int k = 0; k < assetCode.Length; k++)
                {
                    if (assetCode[k] == AssetDescription )
                    {

                        // Both ids pass through Conversion.C.Int before being concatenated into
                        // the statement text.
                        sql = sql + " update tbl_assetdetails set parentid=" + Conversion.C.Int(assetDetail[k]) + " where assetdetail_pid=" + Conversion.C.Int(assetdetailid) + " and company_fid=" + Users.CompanyId + ";";
                        sqlDump = sqlDump +  " update tbl_assetdetails set parentid= '###' where parentid=" + Conversion.C.Int(assetDetail[k]) + " and company_fid=" + Users.CompanyId + ";";
                    }
                }

            }
        }
        if (sql != "")
        {
            FamsData famsData = (FamsData)GetInstance.GetClass("AssetSplit");
            Hashtable hs = new Hashtable();

            hs["Type"] = "MakeParentAsset";
            hs["sql"] = sql;
            hs["sqlDump"] = sqlDump;
            hs["sid"] = Conversion.C.Str(ViewState["sid"]);
            famsData.UpdateData(hs);
        }
        

    }
    /// <summary>
    /// Returns the sqldump column of the first row stored for this split id, or an empty string
    /// when no row is found.
    /// </summary>
    private string GetSplitDumpData(string Splitid)
    {
        string sql = "";
        FamsData famsData = (FamsData)GetInstance.GetClass("AssetSplit");
        Hashtable hs = new Hashtable();
        hs["Type"] = "GetSqlDump";
        hs["sid"] = Splitid;
        DataTable dt = famsData.SelectData(hs);
        if (dt.Rows.Count > 0)
            sql = Conversion.C.Str(dt.Rows[0]["sqldump"]);

        return sql;
    }
    /// <summary>
    /// Deletes the split identified by the query-string sid and sets hdnIsClose to "2", distinct
    /// from the "1" set on submit.
    /// </summary>
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        FamsData famsData = (FamsData)GetInstance.GetClass("AssetSplit");
        Hashtable hs = new Hashtable();
        hs["SplitID"] = Conversion.C.Int(Request.QueryString["sid"]);
        hs["Type"] = "CancelSplit";
        famsData.DeleteData(hs);
        hdnIsClose.Value = "2";
    }
    /// <summary>
    /// Toolbar version of submit and cancel. "Submit" follows btnSubmit_Click but also records each
    /// row's parent flag from cell 9, sending it with each part and in the summary isparent array.
    /// It then splits every child of the original asset through the four-argument SplitChildAsets
    /// instead of only the ticked ones, and runs no re-parenting step. "C" repeats btnCancel_Click.
    /// </summary>
    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {

        if (((RadToolBarButton)e.Item).CommandName == "Submit")
        {
            hdnIsClose.Value = "1";
            string[] code = (string[])ViewState["code"];

            int count = Conversion.C.Int(Request.QueryString["count"]);
            double[] ratio = new double[count];
            double[] cost = new double[count];
            double[] accdep = new double[count];
            string[] aid = new string[count];
            string[] assetCD = new string[count];
            bool[] isparent = new bool[count];
            FamsData famsData = (FamsData)GetInstance.GetClass("MstAssetDetails");


            string[] CodeNoDate = new string[dgData.Items.Count];
            if (ViewState["CodeNoDate"] is string[])
                CodeNoDate = (string[])ViewState["CodeNoDate"];

            for (int i = 0; i < dgData.Items.Count; i++)
            {
                GridDataItem item = dgData.Items[i];
                TextBox txtAsset = (TextBox)item.Cells[2].FindControl("txtAsset");
                TextBox txtDescription = (TextBox)item.Cells[3].FindControl("txtDesc");
                TextBox txtasetcode = (TextBox)item.Cells[4].FindControl("txtasetcode");
                TextBox txtPhysicalNo = (TextBox)item.Cells[5].FindControl("txtPhysicalNo");
                RadNumericTextBox txtCost = (RadNumericTextBox)item.Cells[7].FindControl("txtCost");
                RadNumericTextBox txtDepreciation = (RadNumericTextBox)item.Cells[8].FindControl("txtDepreciation");
                RadNumericTextBox txtquantity = (RadNumericTextBox)item.Cells[6].FindControl("txtQuantity");
                // The parent check box is looked up in cell 9, one column past the depreciation
                // box.
                CheckBox chkparent = (CheckBox)item.Cells[9].FindControl("chkparent");
                cost[i] = Conversion.C.Dbl(txtCost.Text);
                accdep[i] = Conversion.C.Dbl(txtDepreciation.Text);

                ratio[i] = Conversion.C.Dbl(txtCost.Text) / Conversion.C.Dbl(ViewState["amt"]);

                FieldNames.AssetDetails assetDetails = new FieldNames.AssetDetails();
                assetDetails.Qunatity = Conversion.C.Dbl(txtquantity.Text);
                assetDetails.AssetCode = HttpUtility.HtmlDecode( txtasetcode.Text );
                assetDetails.AssetCodeNoDate = Conversion.C.Str(CodeNoDate[i]);
                if (Conversion.C.IsEmpty(assetDetails.AssetCodeNoDate))
                    assetDetails.AssetCodeNoDate = assetDetails.AssetCode;
                assetCD[i] = assetDetails.AssetCode;
                assetDetails.AssetDescription = HttpUtility.HtmlDecode( txtDescription.Text );
                assetDetails.AssetCode1 = HttpUtility.HtmlDecode(txtPhysicalNo.Text);
                assetDetails.AcBrief = "";
                Hashtable hs = new Hashtable();
                hs["SplitAsset"] = assetDetails;
                hs["ratio"] = ratio[i];
                hs["count"] = dgData.Items.Count;
                hs["detailId"] = Conversion.C.Str(ViewState["assetDtlId"]);
                hs["isparent"] = chkparent.Checked;
                isparent[i] = chkparent.Checked;
                int assetDetailId = famsData.InsertData(hs);

                aid[i] = assetDetailId.ToString();


                assetDetails.AssetDetial_Pid = assetDetailId;
            }
            Hashtable ht = new Hashtable();
            ht["Split"] = 1;
            ht["count"] = dgData.Items.Count;
            ht["ratio"] = ratio;
            ht["cost"] = cost;
            ht["accdep"] = accdep;
            ht["aid"] = aid;
            ht["sid"] = Conversion.C.Str(ViewState["sid"]);
            ht["assetDtlId"] = ViewState["assetDtlId"].ToString();
            ht["isparent"] = isparent;
            ht["assetDetail"] = aid;
            famsData.InsertData(ht);

            // assetCD is passed but only the ratios and new ids decide the child pieces.
            SplitChildAsets(dgData.Items.Count, ratio, assetCD, aid);

            hdnIsClose.Value = "1";
        }

        if (((RadToolBarButton)e.Item).CommandName == "C")
        {
            FamsData famsData = (FamsData)GetInstance.GetClass("AssetSplit");
            Hashtable hs = new Hashtable();
            hs["SplitID"] = Conversion.C.Int(Request.QueryString["sid"]);
            hs["Type"] = "CancelSplit";
            famsData.DeleteData(hs);
            hdnIsClose.Value = "2";
        }
        
    }

    /// <summary>
    /// Fills the header labels from the "AssetDetail" lookup and keeps quantity and asset id in
    /// ViewState for SplitAsset. The child-asset grid is shown only when the record is flagged as a
    /// parent, and only then is isparentasset set. SplitAsset also reads lblCode and lblDate, so
    /// these must be filled before the grid binds.
    /// </summary>
    public void LoadData()
    {
        FamsData famsData = (FamsData)GetInstance.GetClass("AssetSplit");
        DataTable dt = famsData.SelectData("AssetDetail|" + ViewState["assetDtlId"].ToString());
        if (dt != null && dt.Rows.Count > 0)
        {
            lblCode.Text = Conversion.C.Str(dt.Rows[0]["assetcode"]);
            lblCost.Text = Conversion.C.Str(dt.Rows[0]["costcentername"]);
            // Dates are shown as day-month-year; an empty purchase date leaves the label blank,
            // and that blank text is also what the code generator receives.
            lblDate.Text = Conversion.C.IsEmpty(dt.Rows[0]["purchasedate"]) ? "" : Conversion.C.Date(dt.Rows[0]["purchasedate"]).ToString("dd-MM-yyyy");
            lblUser.Text = Conversion.C.Str(dt.Rows[0]["assetusername"]);
            lblLoc.Text = Conversion.C.Str(dt.Rows[0]["locationname"]);
            txtDesc.Text = Conversion.C.Str(dt.Rows[0]["assetdetaildescription"]);
            lblQty.Text = Conversion.C.Dbl(dt.Rows[0]["quantity"]).ToString();
            ViewState["qty"] = Conversion.C.Dbl(dt.Rows[0]["quantity"]);
            ViewState["AssetID"] = Conversion.C.Int(dt.Rows[0]["asset_fid"]);

            if (Conversion.C.Bool(dt.Rows[0]["isparent"]))
            {
                trisparent.Visible = true;
                ViewState["isparentasset"] = Conversion.C.Bool(dt.Rows[0]["isparent"]);
                dgDataChildAsset.Visible = true;
            }
            else
                dgDataChildAsset.Visible = false;
        }
    }
    /// <summary>
    /// Binds the child grid to the children of the asset being split; inside NeedDataSource,
    /// setting DataSource is enough without calling DataBind.
    /// </summary>
    private void LoadChildAsset()
    {
        DataTable dt = new DataTable();
        FamsData famsData = (FamsData)GetInstance.GetClass("AssetSplit");
        Hashtable hs = new Hashtable();
        hs["Type"] = "GetChildAsset";
        hs["AssetId"] = ViewState["assetDtlId"];
        dt = famsData.SelectData(hs);
        dgDataChildAsset.DataSource = dt;
        
    }
    protected void dgDataChildAsset_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
       LoadChildAsset();
    }
    /// <summary>
    /// Divides the original asset into count rows. Cost, depreciation and quantity start at
    /// ceil(total / count) per row. The last row's cost and depreciation take the remainder,
    /// floored at 0, so the rows add up to the total: an amount of 100 over 3 parts gives 34, 34
    /// and 32.
    /// </summary>
    public void SplitAsset()
    {
        FamsData famsData = (FamsData)GetInstance.GetClass("AssetSplit");
        DataTable dt = new DataTable();
        int count = Conversion.C.Int(Request.QueryString["count"]);


        // The lookup string is pipe-separated as cost|depreciation|name|physical number, and all
        // four fields are read below.
        string cost = Conversion.C.Str(famsData.SelectObject("Cost|" + ViewState["assetDtlId"].ToString()));

        if (cost != null)
        {
            double amt = Conversion.C.Dbl(cost.Split('|').GetValue(0));
            double depValue = Conversion.C.Dbl(cost.Split('|').GetValue(1));
            string assetName = Conversion.C.Str(cost.Split('|').GetValue(2));
            string physicalNo = Conversion.C.Str(cost.Split('|').GetValue(3));
            // amt is kept so the submit handlers can compute ratios after postbacks.
            ViewState["amt"] = amt;
            ViewState["accdep"] = depValue;
            lblAmt.Text = amt.ToString();
            lblDep.Text = depValue.ToString();
            dt.Columns.Add("asset");
            dt.Columns.Add("cost");
            dt.Columns.Add("assetcode");
            dt.Columns.Add("descrip");
            dt.Columns.Add("physicalno");
            dt.Columns.Add("quantity");
            dt.Columns.Add("depreciation");

            string[] CodeNoDate = new string[0];
            // The generator returns count codes and, through the out argument, the same codes
            // without the date; both are stored in ViewState for the submit handlers.
            string[] code = AssetCodeGen.GetAssetCode(ViewState["assetDtlId"].ToString (), Request.QueryString["CodeType"], lblCode.Text, lblDate.Text, count,out CodeNoDate);
            ViewState["code"] = code;
            ViewState["CodeNoDate"] = CodeNoDate;
            double qty = Conversion.C.Dbl(ViewState["qty"]);
            double qty1 = 0, cost1 = 0, acc1 = 0, totalqty = 0;
            for (int i = 0; i < count; i++)
            {
                DataRow row = dt.NewRow();
                row["asset"] = " Asset part " + (i + 1);
                row["descrip"] = assetName + " Asset part " + (i + 1);
                row["assetcode"] =  code[i];
                row["cost"] = (Math.Ceiling (amt / count)).ToString();
                row["depreciation"] = (Math.Ceiling(depValue / count)).ToString();
                row["quantity"] = (Math.Ceiling(qty / count)).ToString();
                row["quantity"] = Math.Max(Math.Max(Conversion.C.Dbl(row["quantity"]), 0), 0);
                row["physicalno"] = physicalNo;
                if (i == count - 1)
                {
                    // cost1 and acc1 hold the sums of the earlier rows, so the last row absorbs
                    // the rounding from the ceilings.
                    row["cost"] = amt - cost1;
                    row["depreciation"] = depValue - acc1;
                    if (Conversion.C.Dbl(row["cost"]) < 0)
                        row["cost"] = 0;
                    if (Conversion.C.Dbl(row["depreciation"]) < 0)
                        row["depreciation"] = 0;
                }
                else
                {
                    qty1 = qty1 + Conversion.C.Dbl(row["quantity"]);
                    cost1 = cost1 + Conversion.C.Dbl(row["cost"]);
                    acc1 = acc1 + Conversion.C.Dbl(row["depreciation"]);
                }
                totalqty = totalqty + Conversion.C.Dbl(row["quantity"]);
                // Quantity is capped by the running total rather than by the last row: 5 over 3
                // parts gives 2, 2, 1, and 2 over 4 parts gives 1, 1, 0, 0. This is because once
                // the total is reached, qty becomes 0 and every later row is cut to 0.
                if (totalqty > qty)
                {
                    row["quantity"] = Math.Max(Conversion.C.Dbl(row["quantity"]) - (totalqty- qty),0);
                    qty = 0;
                }
                else if (totalqty == qty)
                { 
                    qty = 0;
                }
                dt.Rows.Add(row);
            }
            dgData.DataSource = dt;
            // Stored in ViewState so that GetData can return the table on later requests.
            ViewState["Data"] = dt;
        }
    }
    /// <summary>
    /// Does the same per-piece and summary inserts as the five-argument overload, but over every
    /// child of the original asset returned by the "Children" lookup, and its summary has no
    /// IsParentAsset entry.
    /// </summary>
    public void SplitChildAsets(int count, double[] ratio, string[] assetCode, string[] parentId)
    {
        FamsData famsData = (FamsData)GetInstance.GetClass("AssetSplit");
        Hashtable hs = new Hashtable();

        // The children are found by the original asset detail id, not by a list of selected rows.
        DataTable dt = famsData.SelectData("Children|" + Conversion.C.Int(ViewState["assetDtlId"]));
        double[] cost = new double[count];
        double[] accdep = new double[count];
        string[] aid = new string[count];

        famsData = (FamsData)GetInstance.GetClass("MstAssetDetails");
        for (int k = 0; k < dt.Rows.Count; k++)
        {
            hs = new Hashtable();
            cost = new double[count];
            accdep = new double[count];
            aid = new string[count];

            DataRow row = dt.Rows[k];
            double childDep = AccumulatedDepreciation(row["assetdetail_pid"]);
            for (int i = 0; i < count; i++)
            {

                cost[i] = Conversion.C.Dbl(row["cost"]) * ratio[i];
                accdep[i] = childDep * ratio[i];

                FieldNames.AssetDetails assetDetails = new FieldNames.AssetDetails();
                assetDetails.Qunatity = Conversion.C.Dbl(row["quantity"]) * ratio[i];
                assetDetails.AssetCode = Conversion.C.Str(row["assetcode"]) + "-" + (i + 1);
                assetDetails.AssetDescription = Conversion.C.Str(row["assetdetaildescription"]);
                assetDetails.AssetCode1 = Conversion.C.Str(row["assetcode1"]);
                assetDetails.AssetCodeNoDate = Conversion.C.Str(row["assetcode"]);
                assetDetails.AcBrief = "";
                assetDetails.ParentId = Conversion.C.Int(parentId[i]);
                hs = new Hashtable();
                hs["SplitAsset"] = assetDetails;
                hs["ratio"] = ratio[i];
                hs["count"] = count;
                hs["detailId"] = Conversion.C.Int(row["assetdetail_pid"]);
                int assetDetailId = famsData.InsertData(hs);

                aid[i] = assetDetailId.ToString();

                assetDetails.AssetDetial_Pid = assetDetailId;
            }

            hs = new Hashtable();
            hs["IsChild"] = 1;
            hs["Split"] = 1;
            hs["count"] = count;
            hs["ratio"] = ratio;
            hs["cost"] = cost;
            hs["accdep"] = accdep;
            hs["aid"] = aid;
            hs["sid"] = Conversion.C.Str(ViewState["sid"]);
            hs["assetDtlId"] = Conversion.C.Int(row["assetdetail_pid"]);
            famsData.InsertData(hs);

            
        }
    }
}
