/*
 * Edits one user-defined field value for an asset in a popup. On first load it keeps the udf and
 * assid query values in view state, shows the escaped field label, and sets button captions from
 * the type parameter. Only type A loads the stored value into the textbox. On submit it builds a
 * UdfDetails record from the textbox and view state and passes it to InsertData. The hidden close
 * flag becomes 1 on a positive result and 2 otherwise.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ViewStateToFS;

public partial class AddUdfDetailData : BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        btnCancel.Attributes.Add("onclick", "return CloseWindow();");
        // The validation call names the textbox by its rendered client id, so renaming txtName or
        // its placeholder breaks the client-side check.
        btnSubmit.Attributes.Add("onclick", "return checkForm('aspnetForm','ctl00_ContentPlaceHolder1_txtName:Department Name::1');");

        if (!IsPostBack)
        {
            // These values go into view state because btnSubmit_Click needs them again on
            // postback.
            ViewState["udf"] = Request.QueryString["udf"];
            ViewState["assid"] = Request.QueryString["assid"];
            lblUDF.Text = HttpUtility.HtmlEncode(Conversion.C.Str(Request.QueryString["udfText"]));

            if (Request.QueryString["type"] == "A")
            {
                btnSubmit.Text = "Submit";
                btnCancel.Text = "Cancel";
                LoadData(Request.QueryString["udf"], Request.QueryString["assid"]);
            }
            
            else if (Request.QueryString["type"] == "E")
            {
                btnSubmit.Text = "Update";
                btnCancel.Text = "Close";
            }
            else if (Request.QueryString["type"] == "V")
            {
                btnSubmit.Text = "Update";
                btnSubmit.Enabled = false;
                btnCancel.Text = "Close";
            }
        }
    }
    public void LoadData(String udfid, String assetid)
    {
        FamsData fdata = (FamsData)GetInstance.GetClass("Udfdetails");
        FieldNames.UdfDetails Ty = new FieldNames.UdfDetails();
        Ty.AssetDetail_Fid = Conversion.C.Int(assetid);
        Ty.Udf_Fid = Conversion.C.Int(udfid);
        txtName.Text = Conversion.C.Str(fdata.SelectObject(Ty));
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        FamsData fdata = (FamsData)GetInstance.GetClass("Udfdetails");

        FieldNames.UdfDetails Ty = new FieldNames.UdfDetails();
        Ty.Data = txtName.Text;
        Ty.Udf_Fid = Conversion.C.Int(ViewState["udf"]);
        Ty.AssetDetail_Fid = Conversion.C.Int(ViewState["assid"]);
        int result = 0;
        // The captions set in Page_Load decide whether the insert runs. Any other caption leaves
        // result at 0, which sets the flag to 2.
        if (btnSubmit.Text == "Submit" || btnSubmit.Text == "Update")
        {
            result = fdata.InsertData(Ty);
        }
        if (result > Conversion.C.Int(0))
        {
            btnSubmit.Enabled = false;
            hdnIsClose.Value = "1";

        }
        else
        {
            btnSubmit.Enabled = true;
            hdnIsClose.Value = "2";
        }
    }

}
