/*
 * Collects report filters for the asset lists named by the type query value and stores them in the
 * Session["Reports"] hashtable. Only "AssetsNotVerified" fills the unit list, while "AssetsNotAMC"
 * and "AssetsNotInsurance" hide the period panel; btnSetSession_Click turns the period into a
 * cutoff date and adds the filter parts from hdnFilterIds.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class AssetNotVerified : ViewStateToFS.BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        btnSubmit.Attributes.Add("onclick", "return OpenCommonFilter()");
        if (!IsPostBack)
        {
            // Default period value, read together with the unit list in btnSetSession_Click.
            txtValue.Text = "30";
            btnClose.Attributes.Add("onclick", "MDI.Close();return false;");
            if (Request.QueryString["type"].ToString() == "AssetsNotVerified")
            {
                LoadDdl();
            }
            else if (Request.QueryString["type"].ToString() == "AssetsNotAMC" || Request.QueryString["type"].ToString() == "AssetsNotInsurance")
            {
                pnlVerification.Visible = false;
            }

        }
       
    }

    protected void btnSetSession_Click(object sender, EventArgs e)
    {
        Hashtable htOut = new Hashtable();
        // Keys already in the session hashtable are kept; only the keys set below are overwritten.
        if (Session["Reports"] != null)
        {
            htOut = (Hashtable)Session["Reports"];
        }
        string filters = hdnFilterIds.Value;
       
        htOut["type"] = Request.QueryString["type"].ToString(); 

        if (Conversion.C.Str(Request.QueryString["type"]) == "AssetsNotVerified")
        {
            // The cutoff is now minus the period: 30 with "Days" gives the date 30 days earlier as
            // yyyy-MM-dd; Days accepts a fractional value, Months and Years an integer.
            DateTime filterDateTime = DateTime.Now;
            if (ddlUnit.SelectedValue == "Days")
            {
                filterDateTime = DateTime.Now.AddDays(Conversion.C.Dbl(txtValue.Text) * -1);
            }
            else if (ddlUnit.SelectedValue == "Months")
            {
                filterDateTime = DateTime.Now.AddMonths(Conversion.C.Int(txtValue.Text) * -1);
            }
            else if (ddlUnit.SelectedValue == "Years")
            {
                filterDateTime = DateTime.Now.AddYears(Conversion.C.Int(txtValue.Text) * -1);
            }
            htOut["filterdate"] = filterDateTime.ToString("yyyy-MM-dd");
        }

        // hdnFilterIds must hold at least five '|'-separated parts, in the order report name,
        // common filter ids, book, amount and amount in words; fewer parts make the indexing
        // throw.
        string[] filterArry = filters.Split('|');
        htOut["repname"] = filterArry[0];
        htOut["periodname"] = txtValue.Text + " " + ddlUnit.SelectedValue;
        htOut["commonfilterids"] = filterArry[1];
        htOut["book"] = filterArry[2];
        htOut["amount"] = filterArry[3];
        htOut["amountinwords"] = filterArry[4];
        Session["Reports"] = htOut;

       hdnClose.Value = "1"; 
    }
    public void LoadDdl()
    {
        
        ddlUnit.Items.Add(new ListItem("Days", "Days"));
        ddlUnit.Items.Add(new ListItem("Months", "Months"));
        ddlUnit.Items.Add(new ListItem("Years", "Years"));
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    { 
    }
}
