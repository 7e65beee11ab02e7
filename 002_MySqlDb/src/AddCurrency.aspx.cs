/*
 * Adds, edits or shows one currency record, with the mode taken from the "type" query string: A
 * adds, E edits and V views. On first load, Page_Load sets the submit button's visibility from
 * SetPermissions and sets the button labels. For E and V it also stores the pid in ViewState and
 * calls LoadData to fill the text boxes. On postback, btnSubmit_Click reads the submit button's
 * label to choose between insert and update, and reads the pid back from ViewState for an update.
 * A TrackChanges entry is written only when rows change, and hdnIsClose is set to "1" on success
 * or "2" otherwise.
 */
using System;
using System.Collections;
using System.Data;
using Conversion;
using ViewStateToFS;

public partial class AddCurrency : BasePageViewState
{
    string mode = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        bool ShowButton = false;

        // Returning CloseWindow's result from onclick lets client script cancel the postback when
        // it returns false.
        btnCancel.Attributes.Add("onclick", "return CloseWindow();");

        // checkForm receives the client IDs of txtName and txtCode, and a false result stops the
        // submit postback.
        btnSubmit.Attributes.Add("onclick", "return checkForm('aspnetForm','ctl00_ContentPlaceHolder1_txtName:Currency Name::1', 'ctl00_ContentPlaceHolder1_txtCode:Currency Code::1');");



        // This runs on every request, postbacks included, and for type A it applies the same
        // labels as the first-load branch.
        if ((Request.QueryString["type"] == "A") && (Request.QueryString["mode"] == "Assetmode"))
        {
            mode = Request.QueryString["mode"];
            btnSubmit.Text = "Submit";
            btnCancel.Text = "Cancel";
        }

        // The labels are set only on first load and then persist through view state, which
        // btnSubmit_Click depends on.
        if (!IsPostBack)
        {
            if (Request.QueryString["type"] == "A")
            {
                ShowButton = SetPermissions("A");

                btnSubmit.Visible = ShowButton;
                btnSubmit.Text = "Submit";
                btnCancel.Text = "Cancel";
            }
            else if (Request.QueryString["type"] == "E")
            {
                ShowButton = SetPermissions("E");

                btnSubmit.Visible = ShowButton;
                string Id = Request.QueryString["pid"];
                // Keeping the pid in ViewState lets the later Update postback know which record to
                // change.
                this.ViewState["pid"] = Id;
                LoadData(Id);
                btnSubmit.Text = "Update";
                btnCancel.Text = "Close";
            }
            else if (Request.QueryString["type"] == "V")
            {
                // View mode checks the "A/E" permission and disables the button, so the record
                // shows read-only even though the button is labelled Update.
                ShowButton = SetPermissions("A/E");

                btnSubmit.Visible = ShowButton;
                string Id = Request.QueryString["pid"];
                this.ViewState["pid"] = Id;
                LoadData(Id);
                btnSubmit.Text = "Update";
                btnSubmit.Enabled = false;
                btnCancel.Text = "Close";

            }
        }
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {

        FamsData fd = (FamsData)GetInstance.GetClass("MstCurrency");
        FieldNames.Currency currency = new FieldNames.Currency();
        currency.CurrencyName = txtName.Text;
        currency.CurrencyCode = txtCode.Text;

        int Rows = 0;
        Hashtable ht = new Hashtable();
        ht["parenttype"] = "Master";
        ht["typem"] = "Currency";
        // Both values are wrapped in single quotes: the name goes through C.StrDBSafe and the code
        // has its quotes doubled.
        ht["typename"] = "'" + C.StrDBSafe(txtName.Text) + "'";
        ht["typecode"] = "'" + txtCode.Text.Replace("'", "''") + "'";
        


        // The label decides the action. Type E sets "Update", so the pid is read from ViewState
        // and UpdateData runs. Any other label leaves Rows at 0 and takes the failure branch.
        if (btnSubmit.Text == "Submit")
        {
            Rows = fd.InsertData(currency);
        }
        else if (btnSubmit.Text == "Update")
        {
            currency.Currency_Pid = C.Int(this.ViewState["pid"]);
            Rows = fd.UpdateData(currency);
        }
        if (Rows > 0)
        {
            FamsData fdTrackChanges = (FamsData)GetInstance.GetClass("TrackChanges");
            fdTrackChanges.InsertData(ht);
            btnSubmit.Enabled = false;
            hdnIsClose.Value = "1";
        }
        else
        {
            btnSubmit.Enabled = true;
            hdnIsClose.Value = "2";
        }
    }
    public void LoadData(string id)
    {
        try
        {
            FamsData fd = (FamsData)GetInstance.GetClass("MstCurrency");
            FieldNames.Currency currency = new FieldNames.Currency();
            currency.Currency_Pid = C.Int(id);

            // If no row comes back, Rows[0] throws, and the catch shows the exception message
            // instead of filling the boxes.
            DataTable dt = fd.SelectData(currency);
            txtName.Text = C.Str(dt.Rows[0]["currencyname"]);
            txtCode.Text = C.Str(dt.Rows[0]["currencycode"]);

        }
        catch (Exception ex)
        {
            DisplayMessage.ShowMessage(0, "", ex.Message);
        }
    }
}
