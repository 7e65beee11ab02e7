/*
 * Add, edit and view form for a date period that belongs to a book. On first load LoadDdl fills
 * the book list, then the "type" query string picks the mode. In "A" the book comes from "bid" and
 * the dates follow on from a date the data class returns for that book. "E" and "V" load a stored
 * period by "pid" through LoadData and lock the dates. The submit handler chooses insert or update
 * from the button caption set during that first load, using the id kept in ViewState["id"], and
 * records a change entry when a positive id comes back.
 */
using System;
using System.Collections;
using Conversion;
using ViewStateToFS;


public partial class AddPeriod : BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        btnSubmit.Attributes.Add("onclick", "return Validate();");
        btnCancel.Attributes.Add("onclick", "return CloseWindow();");
        txtPeriodFrom.Attributes.Add("onpropertychange","return FillDates();");
        if(!IsPostBack)
        {
            LoadDdl();
            if (Request.QueryString["type"] == "A")
            {
                btnSubmit.Text = "Submit";
                ddlData.SelectedValue = C.Str(Request.QueryString["bid"]);
                ddlData.Enabled = false;
                btnCancel.Text = "Cancel";
                // Lower-casing makes this test match "Book1" in any letter case.
                if (C.Str(Request.QueryString["bid"]).ToLower() == "book1")
                {
                    chkCustom.Visible = false;
                }
                //Gets the the Nextperiod start date for that bool
                FamsData D=(FamsData)GetInstance.GetClass("MstPeriods");
                FieldNames.Periods F= new FieldNames.Periods();
                // The "nextperiod|<book>" key returns a date or null; null means the start date is
                // entered by hand, so the From field and its cell are enabled, the Opening box is
                // shown and the day count starts at 0.
                object results=D.SelectObject("nextperiod|"+ddlData.SelectedValue);
                if(results==null)
                {
                    txtPeriodFrom.Enabled=true;
                    tdFrom.Disabled=false;
                    chkOpening.Visible=true;
                    ((Telerik.Web.UI.RadInputControl)(txtNoOfDays)).Text = "0";
                }
                else
                {
                    // The returned date D gives From = D + 1 day and To = D + 1 year.
                    DateTime dt=C.Date(results);
                    //Make the Periodfrom date as NextPeriodFrom+1
                    txtPeriodFrom.Text=dt.AddDays(1).ToString("dd-MM-yyyy");
                    //Sets the one year upto-to date to Last period to date
                    txtPeriodTo.Text = dt.AddYears(1).ToString("dd-MM-yyyy");

                    // Whole days from From to To. For a 365-day year that is 365 - 1 = 364, so the
                    // From day itself is not counted.
                    int noOfDays = Conversion.C.Int((dt.AddYears(1) - dt.AddDays(1)).TotalDays);
                    ((Telerik.Web.UI.RadInputControl)(txtNoOfDays)).Text = C.Str(noOfDays);
                    
                    // Both dates are fixed by the returned date, so the fields and the calendar
                    // button are blocked.
                    txtPeriodFrom.Enabled = false;
                    txtPeriodTo.Enabled = false;
                    tdFrom.Disabled=true;
                    btnFrom.Disabled=true;
                    chkOpening.Visible = false;
                   
                }
                // Exact-case comparison, unlike the check above, so only "Book1" spelled this way
                // is zeroed here.
                if (Request.QueryString["bid"] == "Book1")
                {
                    ((Telerik.Web.UI.RadInputControl)(txtNoOfDays)).Text = "0";
                }
            }
            else if (Request.QueryString["type"] == "E")
            {
                String id = Request.QueryString["pid"];
                // Saved so the update on postback knows which period to change.
                this.ViewState["id"] = id;
                btnSubmit.Text = "Update";
                LoadData(id);
                ddlData.Enabled = false;
                btnCancel.Text = "Close";
                chkCustom.Visible = false;
                txtPeriodFrom.Enabled = false;
                txtPeriodTo.Enabled = false;
                btnFrom.Disabled = true;
            }
            else if (Request.QueryString["type"] == "V")
            {
                String id = Request.QueryString["pid"];
                this.ViewState["id"] = id;
                LoadData(id);
                ddlData.Enabled = false;
                btnSubmit.Enabled = false;
                btnCancel.Text = "Close";
                chkCustom.Visible = false;
                txtPeriodFrom.Enabled = false;
                txtPeriodTo.Enabled = false;
                btnFrom.Disabled = true;
              
            }
            // Hides the day-count row for "Book1" in every mode.
            if (Request.QueryString["bid"]=="Book1")
            {
                trNoOfDays.Visible = false;
            }
        }
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        FamsData D = (FamsData)GetInstance.GetClass("MstPeriods");
        FieldNames.Periods F = new FieldNames.Periods();
        F.Book_Fid= ddlData.SelectedValue;
        F.PeriodFrom = txtPeriodFrom.Text;
        F.PeriodTo = txtPeriodTo.Text;
        F.NoOfDays = C.Int(((Telerik.Web.UI.RadInputControl)(txtNoOfDays)).Text);
        if (chkOpening.Checked)
        {
            F.Opening = 1;
        }
        else
        {
            F.Opening = 0;
        }
        int Rid = 0;
        Hashtable ht = new Hashtable();
        ht["parenttype"] = "Company";
        ht["typem"] = "Periods";
        ht["typename"] = ("'" + ddlData.SelectedItem.Text.Replace("'", "''") + "'");
        // The caption decides the action: "Submit" inserts with modnum "01", "Update" updates the
        // ViewState id with modnum "02". With neither caption Rid stays 0 and the failure path
        // runs.
        if (btnSubmit.Text == "Submit")
        {
            Rid = D.InsertData(F);
            ht["modnum"] = "01";
        }
        else if (btnSubmit.Text == "Update")
        {
            F.Period_Pid = C.Int(ViewState["id"]);
            Rid = D.UpdateData(F);
            ht["modnum"] = "02";
        }
        // hdnIsClose is "1" with a change record on success and "2" without one on failure.
        if (Rid > 0)
        {
            this.hdnIsClose.Value = "1";
            FamsData F1 = (FamsData)GetInstance.GetClass("TrackChanges");
            F1.InsertData(ht);
        }
        else
        {
            this.hdnIsClose.Value = "2";
        }
    }
    public void LoadDdl()
    {
         FamsData D = (FamsData)GetInstance.GetClass("MstBooks");
        FieldNames.BooksCompanyWise F = new FieldNames.BooksCompanyWise();
        // Book_Fid is left null for this listing query.
        F.Book_Fid = null;
        System.Data.DataTable Dt = D.SelectData(F);
        ddlData.DataSource = Dt;
        if (Dt.Rows.Count > 0)
        {
            ddlData.DataTextField = Dt.Columns["book_name"].ToString();
            ddlData.DataValueField = Dt.Columns["book_pid"].ToString();
            ddlData.DataBind();
            // With books present, a "Select Book" entry valued "0" is placed first.
            System.Web.UI.WebControls.ListItem li = new System.Web.UI.WebControls.ListItem("Select Book", "0");
            ddlData.Items.Insert(0, li);
        }
        else
        {
            // With no books, the only entry is this message with value "-".
            System.Web.UI.WebControls.ListItem li = new System.Web.UI.WebControls.ListItem("No book defined so far!", "-");
            ddlData.Items.Insert(0, li);
        }
    }
    public void LoadData(string id)
    {
        try
        {
            FamsData D = (FamsData)GetInstance.GetClass("MstPeriods");
            FieldNames.Periods F = new FieldNames.Periods();
            // Looks the row up by Period_Pid and reads only the first row; a missing row throws
            // and the catch below shows the message.
            F.Period_Pid = C.Int(id);
            System.Data.DataTable Dt = D.SelectData(F);
            // Empty dates leave the text blank instead of being formatted.
            txtPeriodFrom.Text =C.IsEmpty(Dt.Rows[0]["periodfrom"]) ? "" : C.Date(Dt.Rows[0]["periodfrom"]).ToString("dd-MM-yyyy");
            txtPeriodTo.Text = C.IsEmpty(Dt.Rows[0]["periodto"]) ? "" : C.Date(Dt.Rows[0]["periodto"]).ToString("dd-MM-yyyy");
            ddlData.SelectedValue = C.Str(Dt.Rows[0]["book_fid"]);
            ((Telerik.Web.UI.RadInputControl)(txtNoOfDays)).Text  = C.Str(Dt.Rows[0]["numberofdays"]);
            if (C.Str(Dt.Rows[0]["book_fid"])=="Book1")
            {
                trNoOfDays.Visible = false;
            }
            // Key "Minperiod|<book>|<period id>"; a null result shows the Opening box and any
            // other result hides it.
            string str = "Minperiod|" + ddlData.SelectedValue+"|"+id;
            object result = D.SelectObject(str);
            if (result == null)
            {
                chkOpening.Visible = true;
            }
            else
            {
                chkOpening.Visible = false;
            }
            // Only "1" or "0" change the box; any other value leaves it as it was.
            if (Dt.Rows[0]["opening"].ToString()=="1")
            {
                chkOpening.Checked=true;
            }
            else if (Dt.Rows[0]["opening"].ToString() == "0")
            {
                chkOpening.Checked = false;
            }
        }
        catch (Exception e)
        {
             DisplayMessage.ShowMessage(0,"",e.Message);
        }
    }
}
