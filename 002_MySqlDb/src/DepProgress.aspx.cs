/*
 * Shows the progress of a job identified by the "id" query string, reading its EntityStatus from
 * ProgressInfo on every request. The position and total are turned into a rounded percentage,
 * which goes into hdnClose for client script and into lblPerc for display. Once the position
 * reaches a non-zero total, the stored status is replaced with an empty one and the window is told
 * to close.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using FAMS;

public class DepProgress : ViewStateToFS.BasePageViewState
{
    protected HtmlHead Head1;
    protected HtmlInputHidden hdnClose;
    protected Label lblStatus;
    protected Label lblPerc;
    protected Button btnCancel;
    protected HtmlForm form1;

    private double status;

    protected new System.Web.Profile.DefaultProfile Profile => (System.Web.Profile.DefaultProfile)this.Context.Profile;

    protected new ASP.global_asax ApplicationInstance => (ASP.global_asax)this.Context.ApplicationInstance;

    protected void Page_Load(object sender, EventArgs e)
    {
        btnCancel.Attributes.Add("onclick", "MDI.Close();return false;");
        if (!IsPostBack)
        {
            lblStatus.Text = "Initialising";
        }
        btnCancel.Visible = false;
        EntityStatus s = ProgressInfo.GetEntityStatus(Request.QueryString["id"]);
        lblStatus.Text = "<b>Code &nbsp;&nbsp;:</b>&nbsp;" + s.EntityCode + "<br/><b>Name &nbsp;:</b>&nbsp;" + s.EntityName + "<br/><b>" + s.CurrentPosition + "/" + s.Total + "</b>";
        if (s.Total > 0)
        {
            // The cast makes the division floating-point, so 3 of 8 gives 37.5, and Math.Round
            // (round half to even) turns that into 38.
            status = Math.Round((double)s.CurrentPosition / s.Total * 100);
            hdnClose.Value = status.ToString();
            lblPerc.Text = status + " % ";
        }
        else
        {
            hdnClose.Value = "0";
            lblPerc.Text = "0 %";
        }
        // A zero total never counts as finished, so a job that has not started is not reset or
        // closed.
        if (s.Total > 0 && s.CurrentPosition == s.Total)
        {
            // Storing a fresh EntityStatus under the same id means the next read of this id no
            // longer reports a finished job.
            s = new EntityStatus();
            ProgressInfo.SetEntityStatus(Request.QueryString["id"], s);
            btnCancel.Visible = true;
            ClientScript.RegisterClientScriptBlock(this.GetType(), "asd", "window.close();", true);
        }
    }

    protected override void OnPreRender(System.EventArgs e)
    {
        base.OnPreRender(e);
    }
}
