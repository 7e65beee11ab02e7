/*
 * Backs an insurance form that adds, edits or shows one asset insurance record, picked by the
 * "pid" and "type" query values. On first load, Page_Load sets up the buttons for the mode, fills
 * the fields through LoadData and the insurer list through LoadDdl. The record id is kept in
 * ViewState["upid"] and hdnId, and BindGrid uses it to list the per-asset rows of that record.
 * btnSubmit_Click inserts or updates the record; an update then runs SaveData to store the
 * per-asset values typed into the grid. Every successful insert, update or row delete also writes
 * a TrackChanges entry.
 */
using System;
using System.Web;
using System.Collections;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using System.Web.Security;
using System.Data;
using Telerik.Web.UI;
using System.Web.Services;
using System.Resources;

public partial class AddInsurance : ViewStateToFS.BasePageViewState
{
   
    /// <summary>
    /// Record id from the "pid" query value, converted with Conversion.C.Int.
    /// </summary>
    public int QsId
    {
        get
        {
            return (Conversion.C.Int((Request.QueryString["pid"])));
        }
    }
    /// <summary>
    /// Record id held in the hdnId hidden field; Page_Load, LoadData and btnSubmit_Click keep it
    /// current.
    /// </summary>
    public int Hiddenvalue
    {
        get
        {
            return (Conversion.C.Int(hdnId.Value));
        }
    }
    /// <summary>
    /// Raw page mode from the query string: "A" add, "E" edit, "V" view.
    /// </summary>
    public string Qstype
    {
        get
        {
            return (Request.QueryString["type"]);
        }
    }
    //*************************************************************   
    protected void Page_Load(object sender, EventArgs e)
    {
        // SetPermission for this page
        bool chk = SetPermissions("A/E");
        // The result of SetPermissions("A/E") decides whether the submit button is shown.
        btnSubmit.Visible = chk;

        // The client-side CloseWindow result is returned, so the browser can stop the postback.
        btnCancel.Attributes.Add("onclick", "return  CloseWindow();");
        // Client-side checks run before posting. Each argument names a control, a label and a type
        // such as date(dmy), number or list.
        btnSubmit.Attributes.Add("onclick", "return checkForm('aspnetForm', 'ctl00_ContentPlaceHolder1_txtDocNo:Document Number::1'," +
        "'ctl00_ContentPlaceHolder1_txtDocDt:Document Date:date(dmy):1'," +
        " 'ctl00_ContentPlaceHolder1_txtDocDt:Document Date:date(dmy):'," +
        " 'ctl00_ContentPlaceHolder1_txtFrom:Insurance From:date(dmy):1'," +
        " 'ctl00_ContentPlaceHolder1_txtUpTo:Insurance Upto:date(dmy):1'," +
        " 'ctl00_ContentPlaceHolder1_txtValue:Insurance Value:number:1'," +
        " 'ctl00_ContentPlaceHolder1_ddlInsuranceAuthority:Insurance Authority:list:1'," +
        "'ctl00_ContentPlaceHolder1_txtPremium:Insurance premium:number:1'," +
         "'ctl00_ContentPlaceHolder1_txtPolicyNo:Policy Number::1')" +
        ";");

        // Setup runs only on the first request, so posted values and button texts are not reset on
        // postbacks.
        if (!IsPostBack)
        {
            // The button text set here is what btnSubmit_Click later reads to choose between
            // insert and update.
            if (Request.QueryString["type"] == "A")
            {
                btnSubmit.Text = "Submit";
                btnCancel.Text = "Cancel";
            }
            else if (Request.QueryString["type"] == "E")
            {
                btnSubmit.Text = "Update";
            }
            else if (Request.QueryString["type"] == "V")
            {         
               btnSubmit.Enabled = false;
            }
            // With a pid the page edits or shows that record. Without one, upid is "0", so
            // BindGrid asks for the rows of record 0.
            if (Request.QueryString["pid"] != null)
            {
                ViewState["upid"] = Request.QueryString["pid"];
                hdnId.Value = Request.QueryString["pid"];
                LoadData(Request.QueryString["pid"]);
        
            }
            else
            {
                ViewState["upid"] = "0";
            }
            // Runs after LoadData, so the insurer list is rebound on every first load whatever the
            // mode.
            LoadDdl();
            ViewState["sort"] = "";
        }
    }
    //*************************************************************   
    protected void dgData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        // Telerik raises this whenever the grid needs data, including after each Rebind call.
        BindGrid();
    } 
    //*************************************************************   
    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        // Only the "D" toolbar command is handled: it deletes the selected per-asset rows.
        if ((((RadToolBarButton)e.Item).CommandName == "D"))
        {
            string strlist = "";
            string assetlist = "";
            string insurancevalue="";
            // Builds comma lists from grid cells 3, 5 and 7. For example, two rows with cell 3
            // values "12" and "15" give "12,15,", and Trim(',') then makes it "12,15".
            for (int i = 0; i < dgData.SelectedItems.Count; i++)
                {
                    GridItem dataItem = dgData.SelectedItems[i];
                    assetlist = assetlist + dataItem.Cells[3].Text + ",";
                    strlist = strlist + dataItem.Cells[5].Text + ",";
                    insurancevalue=insurancevalue+dataItem.Cells[7].Text + ",";

                }
                FamsData dc = (FamsData)GetInstance.GetClass("AssetInsuranceDetails");
                Hashtable htab = new Hashtable();
                // Cell 3 values go under AssetInsuranceDetail_Pid and cell 7 values under
                // AssetDetail_Fid, both as one comma list for a single DeleteData call.
                htab["AssetInsuranceDetail_Pid"] = assetlist.Trim(',');
                htab["AssetDetail_Fid"] = insurancevalue.Trim(',');
                int retval = dc.DeleteData(htab);
                //********** Tracking Changes
                Hashtable ht = new Hashtable();
                ht["parenttype"] = "Asset";
                ht["typem"] = "Insurance";
                // Single quotes in the document number are doubled, and the name is wrapped in
                // quotes for the tracking text.
                ht["typename"] = ("'Doc No " + txtDocNo.Text.Replace("'", "''") + "'");
                ht["modnum"] = "05";
                // The cell 5 list becomes the tracking modtype. Module number "05" marks this row
                // delete.
                ht["modtype"] = strlist.Trim(',');
                // The grid refresh and tracking entry happen only if DeleteData reports more than
                // zero.
                if (retval > 0)
                {
                    dgData.Rebind();
                    FamsData dcm = (FamsData)GetInstance.GetClass("TrackChanges");
                    dcm.InsertData(ht);
                    //********** Tracking Changes
                }
           
        }
    }
    //****************BtnSubmit clicked******************
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        // Builds one AssetInsurance field set from the form, then inserts or updates it depending
        // on the button text.
        FamsData dc = (FamsData)GetInstance.GetClass("AssetInsurance");
        FieldNames.AssetInsurance fc = new FieldNames.AssetInsurance();
        fc.AssetInsuranceDocNo = txtDocNo.Text;
        fc.AssetInsuranceDocDate = (txtDocDt.Text);        
        fc.Insuranceauthority_Fid = Conversion.C.Int(ddlInsuranceAuthority.SelectedValue);
        fc.InsuranceFrom = (txtFrom.Text);
        // An empty premium or value is stored as 0 instead of being converted.
        if (txtPremium.Text == "")
        {
            fc.InsurancePremium = 0;
        }
        else
        {
            fc.InsurancePremium = Conversion.C.Dbl(txtPremium.Text);
        }
        fc.InsuranceRemarks = txtInsuranceRemarks.Text;
        fc.InsuranceUpto = (txtUpTo.Text);
        if (txtValue.Text == "")
        {
            fc.InsuranceValue = 0;
        }
        else
        {
            fc.InsuranceValue = Conversion.C.Dbl(txtValue.Text);
        }
        fc.PolicyNo = txtPolicyNo.Text;
        int retval = 0;
        Hashtable ht = new Hashtable();
        ht["parenttype"] = "Asset";
        ht["typem"] = "Insurance";
        ht["typename"] = ("'Doc No " + txtDocNo.Text.Replace("'", "''") + "'");
        // "Submit" means add mode. After a successful insert the button turns to "Update", so the
        // next click updates the new record.
        if (btnSubmit.Text == "Submit")
        {
            ht["modnum"] = "01";
            retval = dc.InsertData(fc);
            // The id from the insert goes into hdnId and upid, so BindGrid and later updates use
            // the new record.
            hdnId.Value = retval.ToString();
            ViewState["upid"] = retval;
            if (retval > 0)
            {
                btnCancel.Text = "Close";
                btnSubmit.Text = "Update";
                hdnIsClose.Value = "1";
            }     
            // Rebinds even when the insert returned 0; BindGrid then filters on upid.
            dgData.Rebind();
        }
        else if (btnSubmit.Text == "Update")
        {
            ht["modnum"] = "02";
            // The update targets the id kept in upid, not the query string.
            fc.AssetInsurance_Pid = Conversion.C.Int(ViewState["upid"]);
            retval = dc.UpdateData(fc);
            hdnId.Value = Conversion.C.Str(retval);       
            if (retval > 0)
            {
                hdnIsClose.Value = "1";
                // The per-asset values are saved only after the main record update succeeds.
                SaveData();         
            }
            // upid is overwritten with the update's return value.
            ViewState["upid"] = retval;
        }
        
        // Tracking uses "01" for insert and "02" for update. It is written only when the insert or
        // update returned more than zero.
        if (retval > 0)
        {
            //********** Tracking Changes
            FamsData dcm = (FamsData)GetInstance.GetClass("TrackChanges");
            dcm.InsertData(ht);
            //********** Tracking Changes
        } 
            
    }
    
    /// <summary>
    /// Stores the per-asset insurance values typed into the grid. An empty grid leaves at once.
    /// </summary>
    public void SaveData()
    {
        if (dgData.Items.Count <= 0)
            return;
        double sum=0;
        FieldNames.AssetInsuranceDetails[] fc1 =new FieldNames.AssetInsuranceDetails[ dgData.Items.Count];
        FamsData dc1 = (FamsData)GetInstance.GetClass("AssetInsuranceDetails");
        for (int i = 0; i < dgData.Items.Count; i++)
            {
                fc1[i] = new FieldNames.AssetInsuranceDetails();
                GridDataItem dataItem = dgData.Items[i];
                // Each row's value comes from the txtinsurancevalue box in cell 8, and its key
                // from cell 3.
                RadNumericTextBox cntr = (RadNumericTextBox)dataItem.Cells[8].FindControl("txtinsurancevalue");
                fc1[i].AssetInsuranceDetail_Pid = Conversion.C.Int(dataItem.Cells[3].Text);
                fc1[i].AssetInsuranceValue = Conversion.C.Dbl(cntr.Text);
                sum += Conversion.C.Dbl(cntr.Text);

            }
            // If the row values add up to more than the form value, nothing is saved. For example,
            // rows of 300 and 250 (550) against a value of 500 show the message and return.
            if (sum > Conversion.C.Dbl(txtValue.Text))
            {
                DisplayMessage.ShowMessage(2, "Sum of asset premium cannot be greater than total premium", "Sum of asset premium cannot be greater than total premium");
                return;
            }
            Hashtable htab = new Hashtable();
            // The whole array goes in one UpdateData call under the "AssetInsurance" key.
            htab["AssetInsurance"]=fc1;
            int retval1 = dc1.UpdateData(htab);
            if (retval1 > 0)
            {
                dgData.Rebind();
            }
        
    }
    
    //*************************************************************       
    //*********************BtnAsset  Clic kEvent********************************
    protected void btnAsset_Click(object sender, EventArgs e)
    {
        // Refills the insurer list from the master table.
        LoadDdl();
    }  
    //*************************************************************   
    //********************LoadData on edit request***********************************
    public void LoadData(string id)
    {
        // Any failure is caught and shown through DisplayMessage. This includes an empty result,
        // where Rows[0] throws.
        try
        {
        FamsData dc = (FamsData)GetInstance.GetClass("AssetInsurance");
        FieldNames.AssetInsurance fc = new FieldNames.AssetInsurance();
        fc.AssetInsurance_Pid = Conversion.C.Int(id);
        DataTable dt = dc.SelectData(fc);
        txtPolicyNo.Text = Conversion.C.Str(dt.Rows[0]["policyno"]);
        txtPremium.Text = Conversion.C.Str(dt.Rows[0]["insurancepremium"]);
        // Empty dates become ""; others are written dd-MM-yyyy, matching the date(dmy) check in
        // checkForm.
        txtUpTo.Text = (Conversion.C.IsEmpty(dt.Rows[0]["insuranceupto"]) ? "" : (Conversion.C.Date(dt.Rows[0]["insuranceupto"])).ToString("dd-MM-yyyy"));
        txtValue.Text = Conversion.C.Str(dt.Rows[0]["insurancevalue"]);
        txtInsuranceRemarks.Text = Conversion.C.Str(dt.Rows[0]["insuranceremarks"]);
        txtDocDt.Text = (Conversion.C.IsEmpty(dt.Rows[0]["assetinsurancedocdate"]) ? "" : (Conversion.C.Date(dt.Rows[0]["assetinsurancedocdate"])).ToString("dd-MM-yyyy"));
        txtDocNo.Text = dt.Rows[0]["assetinsurancedocno"].ToString();
        txtFrom.Text = (Conversion.C.IsEmpty(dt.Rows[0]["insurancefrom"]) ? "" : (Conversion.C.Date(dt.Rows[0]["insurancefrom"])).ToString("dd-MM-yyyy"));
        // Selects the stored insurer by its id; LoadDdl binds the list after this call.
        ddlInsuranceAuthority.SelectedValue = Conversion.C.Str(dt.Rows[0]["insuranceauthority_fid"]);
        ViewState["assetinsuranceid"] = Conversion.C.Str(dt.Rows[0]["assetinsurance_pid"]);
        hdnId.Value = Conversion.C.Str(dt.Rows[0]["assetinsurance_pid"]);
    }
        catch (Exception ex)
    {
        DisplayMessage.ShowMessage(0, "", ex.Message);
    }
     }
    //*************************************************************   
    public void LoadDdl()
    {
        FieldNames.InsuranceAuthority fc = new FieldNames.InsuranceAuthority();
        // Id 0 is passed to SelectData when reading the insurer master.
        fc.InsuranceAuthority_Pid = 0;
        FamsData dc = (FamsData)GetInstance.GetClass("MstInsuranceAuthority");
        DataTable dt = dc.SelectData(fc);
        if (dt.Rows.Count > 0)
        {
            ddlInsuranceAuthority.DataSource = dt;
            ddlInsuranceAuthority.DataTextField = Conversion.C.Str(dt.Columns["insuranceauthorityname"]);
            ddlInsuranceAuthority.DataValueField = Conversion.C.Str(dt.Columns["insuranceauthority_pid"]);
            ddlInsuranceAuthority.DataBind();
            // A "0"-valued first entry is always added: "Please select" if insurers exist,
            // otherwise "No Authority Defined".
            ListItem li = new ListItem("Please select", "0");
            ddlInsuranceAuthority.Items.Insert(0, li);
        }
        else
        {
            ListItem li = new ListItem("No Authority Defined", "0");
            ddlInsuranceAuthority.Items.Insert(0, li);
        }
        
    }
    //*************************************************************     
    public void BindGrid()
    {
        FamsData dc = (FamsData)GetInstance.GetClass("AssetInsuranceDetails");       
         // The filter string is the record id plus "|inter", e.g. "42|inter"; with no pid it is
         // "0|inter".
         string strFilter=Conversion.C.Str(ViewState["upid"])+"|inter";  
        DataTable dt = dc.SelectData(strFilter);
        dgData.DataSource = dt;
        // In add or edit mode, hdnIsClose is set to "1" on every bind.
        if (Request.QueryString["type"] == "A" || Request.QueryString["type"] == "E")
        {
            hdnIsClose.Value = "1";
        }                
        
    }   
}
