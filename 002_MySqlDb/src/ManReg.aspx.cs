/*
 * Registers the software by hand from an unlock code. Page_Load fills the machine-code box from
 * the macKey query value. OK checks the typed code against the key query value; on success it
 * records the registration, then either goes to login.aspx when home is "0" or sets hdnClose to
 * "1". A bad code puts an error text in hdnClose instead.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class ManReg : ViewStateToFS.BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // This runs on postbacks too, so the box is reset from the query string on each request.
        txtMachineCode.Text = Request.QueryString["macKey"];
    }
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("register.aspx?home=" + Request.QueryString["home"]);
    }
    protected void btnOk_Click(object sender, EventArgs e)
    {
        if (RegisterSoft.ValidKey(txtEvnolixCode.Text, Request.QueryString["key"], ""))
        {
            RegisterSoft.SuccessfullyRegistered(Request.QueryString["key"], txtEvnolixCode.Text);
            // Cancel passes home on to register.aspx, so the same home value picks the exit path
            // here.
            if (Request.QueryString["home"] == "0")
            {
                Response.Redirect("login.aspx");
            }
            else
            {
                hdnClose.Value = "1";
            }
        }
        else
        {
            hdnClose.Value = "Error:Invalid unlock code.";
        }
    }
}
