/*
 * Runs a pop-up page that creates or edits one voucher attached to an asset detail. Page_Load
 * keeps the assetdetailid and voucherid query values in ViewState; a voucherid switches to edit
 * mode through EditMode, which loads the record and sets the caption to "Update", and type "V"
 * disables submitting. On submit, the caption chooses InsertData or UpdateData on the
 * MstAssetVoucher data class. On success, hdnSuccess is set to "1" and a TrackChanges entry is
 * written.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing.Drawing2D;
using System.Data.Common;

public partial class AddVoucher : ViewStateToFS.BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // If checkForm passes, the window is closed and the postback goes ahead; otherwise the
        // click returns false and nothing is posted.
        btnSubmitVoucher.Attributes.Add("onclick", "if(checkForm('aspnetForm','ctl00_ContentPlaceHolder1_ddlVVendor:Name of Vendor:list:1','ctl00_ContentPlaceHolder1_txtVVoucherDate:Date of Voucher:date(dmy):1','ctl00_ContentPlaceHolder1_txtVPODate:VPO Date:date(dmy):0','ctl00_ContentPlaceHolder1_txtVBillDate:Bill Date:date(dmy):0','ctl00_ContentPlaceHolder1_txtVAmount:Voucher Amount:number:')) CloseWindow(); else return false;");
        // Returning false stops the cancel button from posting back after the window is closed.
        btnCancel.Attributes.Add("onclick", "MDI.Close(); return false;");

        if (!IsPostBack)
        {
            if (Request.QueryString["assetdetailid"] != null)
            {
                this.ViewState["assetdetailid"] = Request.QueryString["assetdetailid"];
            }
            if (Request.QueryString["voucherid"] != null)
            {
                this.ViewState["voucherid"] = Request.QueryString["voucherid"];
                EditMode();
            }
            if (Request.QueryString["type"] == "V")
            {
                btnSubmitVoucher.Enabled = false;
            }
            LoadDdl();
        }
    }
    /// <summary>
    /// ViewState must hold assetdetailid, taken from the query string on first load; otherwise the
    /// ToString call throws a NullReferenceException.
    /// </summary>
    protected void btnSubmitVoucher_Click(object sender, EventArgs e)
    {
        FamsData voucher = (FamsData)GetInstance.GetClass("MstAssetVoucher");
        FieldNames.AssetVouchers ds = new FieldNames.AssetVouchers();

        ds.AssetDetail_fid = Conversion.C.Int(this.ViewState["assetdetailid"].ToString());
        ds.VoucherNo = txtVoucherNo.Text;
        ds.VoucherAmount = Conversion.C.Dbl(txtVAmount.Text);
        ds.VoucherBillDate = txtVBillDate.Text;
        ds.VoucherBillNo = txtVBillNo.Text;
        ds.VoucherParticulars = txtVParticulars.Text;
        ds.PoDate = txtVPODate.Text;
        ds.PoNo = txtVPONo.Text;
        ds.VoucherDate = txtVVoucherDate.Text;
        ds.VoucherRemarks = txtVRemarks.Text;
        ds.CIN = txtCin.Text;

        Hashtable ht = new Hashtable();
        ht["parenttype"] = "Asset";
        ht["typem"] = "Asset Details";
        // A generic description that each branch below replaces with an "is created" or "is
        // updated" version.
        ht["modtype"] = "Voucher with details Voucher Date  " + txtVVoucherDate.Text + " PoNo " + txtVPONo.Text + "";
        ht["typeid"] = this.ViewState["assetdetailid"].ToString();
        ht["typename"] = "AssetCode";
        ds.VoucherVendor_Fid = Conversion.C.Int(ddlVVendor.SelectedValue);
        int iRes = 0;
        // The caption chooses the action; EditMode sets it to "Update" when an existing voucher
        // was loaded.
        if (btnSubmitVoucher.Text == "Submit")
        {
            ht["modnum"] = "07";
            ht["modtype"] = "Voucher with details Voucher Date  " + txtVVoucherDate.Text + " PoNo " + txtVPONo.Text + " is created";
            iRes = voucher.InsertData(ds);
            if (iRes > 0)
            {
                hdnSuccess.Value = "1";
            }
        }
        else if (btnSubmitVoucher.Text == "Update")
        {
            ht["modnum"] = "07";
            ht["modtype"] = "Voucher with details Voucher Date  " + txtVVoucherDate.Text + " PoNo " + txtVPONo.Text + " is updated";

            // Updating needs voucherid in ViewState, which Page_Load stores only when the query
            // string carries it.
            ds.AssetVoucher_Pid = Convert.ToInt32(this.ViewState["voucherid"].ToString());
            iRes = voucher.UpdateData(ds);
            if (iRes > 0)
            {
                hdnSuccess.Value = "1";
            }
        }
        // The change log is written only when the insert or update reported success.
        if (iRes > 0)
        {
            FamsData chtrack = (FamsData)GetInstance.GetClass("TrackChanges");
            chtrack.InsertData(ht);
        }
    }
    protected void btnAsset_Click(object sender, EventArgs e)
    {
        LoadDdl();
    }
    /// <summary>
    /// Binds vendors with a "0" placeholder at the top; any exception is swallowed, and the list is
    /// left as it was.
    /// </summary>
    public void LoadDdl()
    {
        try
        {
            FamsData ld = (FamsData)GetInstance.GetClass("LoadDdl");
            DataTable dt5 = ld.SelectData("VoucherVendor");

            if (dt5.Rows.Count > 0)
            {
                ddlVVendor.DataSource = dt5;
                ddlVVendor.DataTextField = dt5.Columns["assetvouchervendorname"].ToString();
                ddlVVendor.DataValueField = dt5.Columns["assetvouchervendor_pid"].ToString();
                ddlVVendor.DataBind();
                ListItem itm2 = new ListItem("<Please select>", "0");
                ddlVVendor.Items.Insert(0, itm2);
            }
            else
            {
                ListItem itm2 = new ListItem("No vendors defined so far.", "0");
                ddlVVendor.Items.Insert(0, itm2);
            }
        }
        catch (Exception)
        {
        }
    }
    /// <summary>
    /// Loads the voucher by id; only when a row is found does it fill the fields and switch the
    /// caption to "Update". Database nulls turn into "" through ToString and leave the dates blank;
    /// other dates are shown as dd-MM-yyyy.
    /// </summary>
    public void EditMode()
    {
        FamsData voucher = (FamsData)GetInstance.GetClass("MstAssetVoucher");
        FieldNames.AssetVouchers ds = new FieldNames.AssetVouchers();
        ds.AssetVoucher_Pid = Convert.ToInt32(this.ViewState["voucherid"].ToString());
        DataTable detail = voucher.SelectData(ds);
        if (detail.Rows.Count > 0)
        {
            btnSubmitVoucher.Text = "Update";

            txtVAmount.Text = detail.Rows[0]["voucheramount"].ToString();
            txtVoucherNo.Text = detail.Rows[0]["voucherno"].ToString();
            if (detail.Rows[0]["voucherbilldate"].ToString() == "")
                txtVBillDate.Text = "";
            else
                txtVBillDate.Text = Convert.ToDateTime(detail.Rows[0]["voucherbilldate"]).ToString("dd-MM-yyyy");
            txtVBillNo.Text = detail.Rows[0]["voucherbillno"].ToString();
            txtVParticulars.Text = detail.Rows[0]["voucherparticulars"].ToString();
            if (detail.Rows[0]["PODate"].ToString() == "")
                txtVPODate.Text = "";
            else
                txtVPODate.Text = Convert.ToDateTime(detail.Rows[0]["PODate"]).ToString("dd-MM-yyyy");
            txtVPONo.Text = detail.Rows[0]["PONo"].ToString();
            txtVRemarks.Text = detail.Rows[0]["voucherremarks"].ToString();
            if (detail.Rows[0]["voucherdate"].ToString() == "")
                txtVVoucherDate.Text = "";
            else
                txtVVoucherDate.Text = Convert.ToDateTime(detail.Rows[0]["voucherdate"]).ToString("dd-MM-yyyy");
            ddlVVendor.SelectedValue = detail.Rows[0]["vouchervendor_fid"].ToString();
            txtCin.Text = Conversion.C.Str(detail.Rows[0]["cin"]);
        }
    }
    /// <summary>
    /// Blanks every input and selects the vendor list's first item, which is the placeholder once
    /// LoadDdl has run.
    /// </summary>
    public void ClearContols()
    {
        txtVAmount.Text = "";
        txtVBillDate.Text = "";
        txtVBillNo.Text = "";
        txtVParticulars.Text = "";
        txtVPODate.Text = "";
        txtVPONo.Text = "";
        txtVRemarks.Text = "";
        txtVVoucherDate.Text = "";
        ddlVVendor.SelectedIndex = 0;
        txtCin.Text = "";
    }
}
