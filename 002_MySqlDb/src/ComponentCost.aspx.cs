/*
 * Sets up a cost entry form whose work happens in client script. Submit runs SetRate with the type
 * query value, and the cost and exchange boxes call ChangeCost when they change. Cancel closes the
 * MDI window without posting, and the total label shows the user's currency.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ViewStateToFS;
using System.Web.SessionState;

public partial class ComponentCost : BasePageViewState, System.Web.SessionState.IRequiresSessionState
{

    #region Declarations

    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.TextBox txtCost;
    protected global::System.Web.UI.WebControls.Label Label2;
    protected global::System.Web.UI.WebControls.TextBox txtEx;
    protected global::System.Web.UI.WebControls.Label lblCurr;
    protected global::System.Web.UI.WebControls.TextBox txtVal;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.Button btnCancel;
    protected global::System.Web.UI.WebControls.Panel pnlButton;
    protected global::System.Web.UI.WebControls.Panel pnlFilter;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnClose;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnCriteria;
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;

    protected new DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)Context.Profile;
        }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)Context.ApplicationInstance;
        }
    }

    #endregion

    #region Events

    protected void Page_Load(object sender, EventArgs e)
    {
        // The type value is JavaScript-string-encoded because it is placed inside a single-quoted
        // script argument.
        btnSubmit.Attributes.Add("onclick", "return SetRate('" + HttpUtility.JavaScriptStringEncode(Request.QueryString["type"]) + "');");
        
        btnCancel.Attributes.Add("onclick", "MDI.Close();return false");

        // onpropertychange is an event of older Internet Explorer versions.
        txtCost.Attributes.Add("onpropertychange", "ChangeCost(this)");
        txtEx.Attributes.Add("onpropertychange", "ChangeCost(this)");
        
        // When the user's currency is empty, the label reads "Total" instead.
        lblCurr.Text = Conversion.C.IsEmpty (Users.Currency)? "Total": Users.Currency;
    }

    #endregion
}
