/*
 * Maps a report menu choice to its report page. It drops any "Reports" session entry, then
 * redirects by the query value "type". Several keys share one target page and differ only in the
 * query parameters passed on. A missing or unknown type causes no redirect, so the page renders
 * its own content.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Reports : ViewStateToFS.BasePageViewState
{
    protected System.Web.UI.UpdatePanel UpdatePanel1;
    protected System.Web.UI.WebControls.Panel pnlPanelContent;

    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Removed before redirecting, so the target page does not see a "Reports" value from an
        // earlier visit.
        if (Session["Reports"] != null)
        {
            Session.Remove("Reports");
        }

        // Matching is case-sensitive: "sales" does not match "Sales".
        string type = Request.QueryString["type"];
        if (type == "AcquisitionDate")
        {
            // Response.Redirect ends the response by default, so no later branch runs after a
            // match.
            Response.Redirect("RegisterBookwiseGroup.aspx?type=acquisitiondategroup");
        }
        else if (type == "AcquisitionVoucher")
        {
            // AssetFilter serves many reports, chosen by reptype and, for two of them, by
            // subreptype.
            Response.Redirect("AssetFilter.aspx?type=report&reptype=acquisitionvoucher");
        }
        else if (type == "Sales")
        {
            // Sale, Discard, Amc, Insurance, WriteOff, Verification and ViewSplit are all opened
            // with type=R.
            Response.Redirect("AssetSale.aspx?type=R");
        }
        else if (type == "Discard")
        {
            Response.Redirect("AssetDiscard.aspx?type=R");
        }
        else if (type == "Amc")
        {
            Response.Redirect("AssetAmc.aspx?type=R");
        }
        else if (type == "Insurance")
        {
            Response.Redirect("AssetInsurance.aspx?type=R");
        }
        else if (type == "WriteOff")
        {
            Response.Redirect("AssetWriteOff.aspx?type=R");
        }
        else if (type == "Verification")
        {
            Response.Redirect("AssetVerification.aspx?type=R");
        }
        else if (type == "ScheduleITA")
        {
            // ScheduleITA serves the keys ScheduleITA, ScheduleITAITR6, ITRegister and 3CD, with
            // each key passed through as its type.
            Response.Redirect("ScheduleITA.aspx?type=ScheduleITA");
        }
        else if (type == "ScheduleITAITR6")
        {
            Response.Redirect("ScheduleITA.aspx?type=ScheduleITAITR6");
        }
        else if (type == "ITRegister")
        {
            Response.Redirect("ScheduleITA.aspx?type=ITRegister");
        }
        else if (type == "ScheduleBW")
        {
            // The bookwise schedule page gets the key unchanged as its type.
            Response.Redirect("FAScheduleBookwise.aspx?type=ScheduleBW");
        }
        else if (type == "Register")
        {
            // Register and RegisterGroup go to two different pages; RegisterBookwiseGroup also
            // serves AcquisitionDate, with type acquisitiondategroup.
            Response.Redirect("RegisterBookwise.aspx?type=Register");
        }
        else if (type == "RegisterGroup")
        {
            Response.Redirect("RegisterBookwiseGroup.aspx?type=RegisterGroup");
        }
        else if (type == "DepCalculationNonIT")
        {
            // ScheduleBookwise serves DepCalculationNonIT, IT, Loc, Shift and Monthwise, each
            // passed through as its type.
            Response.Redirect("ScheduleBookwise.aspx?type=DepCalculationNonIT");
        }
        else if (type == "DepComparison")
        {
            Response.Redirect("DepComparisonReport.aspx?type=DepComparison");
        }
        else if (type == "DepCalculationIT")
        {
            Response.Redirect("ScheduleBookwise.aspx?type=DepCalculationIT");
        }
        else if (type == "DepCalculationLoc")
        {
            Response.Redirect("ScheduleBookwise.aspx?type=DepCalculationLoc");
        }
        else if (type == "DepCalculationShift")
        {
            Response.Redirect("ScheduleBookwise.aspx?type=DepCalculationShift");
        }
        else if (type == "3CD")
        {
            Response.Redirect("ScheduleITA.aspx?type=3CD");
        }
        else if (type == "AssetsNotVerified")
        {
            Response.Redirect("AssetNotVerified.aspx?type=AssetsNotVerified");
        }
        else if (type == "AssetLabel")
        {
            Response.Redirect("AssetLabel.aspx?type=AssetLabel");
        }
        else if (type == "AssetsNotAMC")
        {
            // AssetsNotAMC and AssetsNotInsurance share the reptype assetnotamcinsurance and
            // differ only in subreptype.
            Response.Redirect("AssetFilter.aspx?type=report&reptype=assetnotamcinsurance&subreptype=AssetsNotAMC");
        }
        else if (type == "AssetsNotInsurance")
        {
            Response.Redirect("AssetFilter.aspx?type=report&reptype=assetnotamcinsurance&subreptype=AssetsNotInsurance");
        }
        else if (type == "AssetCostBreakup")
        {
            Response.Redirect("AssetFilter.aspx?type=report&reptype=assetcostbreakup");
        }
        else if (type == "Split")
        {
            Response.Redirect("ViewSplit.aspx?type=R");
        }
        else if (type == "AssetCard")
        {
            // The asset card alone also gets mode=Menu.
            Response.Redirect("AssetCard.aspx?type=AssetCard&mode=Menu");
        }
        else if (type == "AssetLedger")
        {
            Response.Redirect("AssetFilter.aspx?type=report&reptype=assetledger");
        }
        else if (type == "Shift")
        {
            // Shift, Capital and Override each have their own page but still pass type=report with
            // a reptype.
            Response.Redirect("ShiftReport.aspx?type=report&reptype=Shift");
        }
        else if (type == "UDFReport")
        {
            Response.Redirect("AssetFilter.aspx?type=report&reptype=UDF");
        }
        else if (type == "Capital")
        {
            Response.Redirect("CapitalizationReport.aspx?type=report&reptype=Capital");
        }
        else if (type == "Override")
        {
            Response.Redirect("OverrideReport.aspx?type=report&reptype=Override");
        }
        else if (type == "AssetRelocation")
        {
            Response.Redirect("AssetFilter.aspx?type=report&reptype=assetrelocation");

        }
        else if (type == "AssetAttachment")
        {
            Response.Redirect("AssetFilter.aspx?type=report&reptype=assetattachment");
        }
        else if (type == "WIPReport")
        {

            Response.Redirect("AssetFilter.aspx?type=report&reptype=wip");
        
           
        }
        else if (type == "DepCalculationMonthwise")
        {
            // This is the last key checked; anything else falls through without a redirect.
            Response.Redirect("ScheduleBookwise.aspx?type=DepCalculationMonthwise");
        }

    }
}
