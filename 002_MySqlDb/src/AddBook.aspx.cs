/*
 * Add, edit and view form for a single book record. Page_Load reads the mode from the "type" query
 * string: "A" only labels the button, while "E" and "V" fill the fields through LoadData using
 * "pid", and "V" also disables submitting. The submit handler builds a BooksCompanyWise record
 * from the form and inserts it through the "MstBooks" data class. When a positive id comes back,
 * it writes a change-tracking entry and flags success in a hidden field.
 */
using System;
using System.Collections;
using Conversion;
using ViewStateToFS;

public partial class AddBook : BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Client-side check that the book name and code boxes are filled before the postback.
        this.btnSubmit.Attributes.Add("onclick", "return checkForm('aspnetForm','ctl00_ContentPlaceHolder1_txtBookName:Book Name::1','ctl00_ContentPlaceHolder1_txtBookCode:Book Code::1');");
        this.btnCancel.Attributes.Add("onclick", "return CloseWindow();");
        if(!IsPostBack)
        {
            if (Request.QueryString["type"]=="A")
            {
                this.btnSubmit.Text = "Submit";
            }
            else if (Request.QueryString["type"]=="E")
            {
                this.ViewState["upid"] = Request.QueryString["pid"];
                LoadData(Request.QueryString["pid"]);
                this.btnSubmit.Text = "Update";
            }
            else if (Request.QueryString["type"]=="V")
            {
                this.ViewState["upid"] = Request.QueryString["pid"];
                LoadData(Request.QueryString["pid"]);
                this.btnSubmit.Enabled=false;
            }
        }
        // Runs on every request, so the code box stays read-only in all modes and on postbacks.
        this.txtBookCode.ReadOnly = true;
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        FamsData D = (FamsData)GetInstance.GetClass("MstBooks");
        FieldNames.BooksCompanyWise F = new FieldNames.BooksCompanyWise();
        if (chkInUse.Checked)
        {
            F.InUse = 1;
        }
        else
        {
            F.InUse = 0;
        }
        F.Book_Name = txtBookName.Text;
        F.Book_Fid = txtBookCode.Text;
        // The returned id is the only success test used below.
        int Rid = D.InsertData(F);
        Hashtable ht = new Hashtable();
        ht["parenttype"] = "Company";
        ht["typem"] = "Books";
        // Embedded single quotes are doubled and the name is wrapped in quotes, so A'B becomes
        // 'A''B'.
        ht["typename"] = ("'" + txtBookName.Text.Replace("'", "''") + "'");
        ht["modnum"] = "02";
        // On success the hidden field gets "1"; otherwise it gets "2" and no change record is
        // written.
        if (Rid > 0)
        {
            FamsData F1 = (FamsData)GetInstance.GetClass("TrackChanges");
            F1.InsertData(ht);
            hdnSuccess.Value = "1";
        }
        else
        {
            hdnSuccess.Value = "2";
        }
    }
    public void LoadData(string id)
    {
        try
        {
            FamsData D = (FamsData)GetInstance.GetClass("MstBooks");
            FieldNames.BooksCompanyWise F = new FieldNames.BooksCompanyWise();
            // The page id is passed as the Book_Fid filter, and only the first returned row is
            // read.
            F.Book_Fid = C.Str(id);
            System.Data.DataTable Dt = D.SelectData(F);
            txtBookCode.Text = C.Str(Dt.Rows[0]["book_pid"]);
            txtBookName.Text = (Dt.Rows[0]["book_name"] == null) ? ""  : C.Str(Dt.Rows[0]["book_name"]);
            // A DBNull inuse reads as 0, and any value other than 1 leaves the box unchecked.
            int active = (Dt.Rows[0]["inuse"] == System.DBNull.Value)? 0 : C.Int(Dt.Rows[0]["inuse"]);
            if (active == 1)
            {
                chkInUse.Checked = true;
            }
            else
            {
                chkInUse.Checked = false;
            }
        }
        catch (Exception e)
        {
            // An empty result makes Rows[0] throw, which lands here and shows the exception
            // message instead of filling the form.
            DisplayMessage.ShowMessage(0,"",e.Message);
        }
    }
}
