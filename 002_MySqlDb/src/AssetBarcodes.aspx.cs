/*
 * Builds a barcode print request. On the first request it fills a dropdown of barcode profiles and
 * a dropdown of report files whose names match a type. On the btnSetSession postback it stores the
 * chosen report, the profile and the filter ids in the session hashtable "Reports". The filter ids
 * reach the server through the hdnFilterIds hidden field. Both dropdowns are filled only when the
 * page is not a postback, so their items and selections carry over from the first request.
 */
using System;
using System.Data;
using System.Collections;
using System.IO;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ViewStateToFS;
using System.Web.SessionState;

public partial class AssetBarcodes : BasePageViewState, System.Web.SessionState.IRequiresSessionState
{
    #region Declarations

    protected global::System.Web.UI.WebControls.Label lblLabel1;
    protected global::System.Web.UI.WebControls.DropDownList ddlBarcodeProfiles;
    protected global::System.Web.UI.WebControls.Button btnAddNewProfile;
    protected global::System.Web.UI.WebControls.Label lblReportType;
    protected global::System.Web.UI.WebControls.DropDownList ddlReportType;
    protected global::System.Web.UI.WebControls.Panel pnlVerification;
    protected global::RightsControl.RightsManager RightsManager1;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.Button btnClose;
    protected global::System.Web.UI.WebControls.Panel pnlSubmit;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnClose;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnSubFilter;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnFilterIds;
    protected global::System.Web.UI.WebControls.Button btnSetSession;
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;
    protected global::System.Web.UI.WebControls.Panel pnlPanelContent;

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
        // These handlers are attached on every request. Each one returns the script's result or
        // false, and a false value stops the button's postback.
        btnSubmit.Attributes.Add("onclick", "return OpenCommonFilter()");
        btnClose.Attributes.Add("onclick", "MDI.Close();return false;");
        btnAddNewProfile.Attributes.Add("onclick", "return OpenAddNewBarcodeProfile()");
        if (!IsPostBack)
        {
            LoadDdl();
            LoadReports("AssetBarcode");
        }
    }

    #region User Defined

    /// <summary>
    /// Asks the AssetBarcodes data class for barcode-type profiles and binds them by profile name
    /// and profile id. With no rows, a single placeholder with value "0" is shown, and
    /// btnSetSession_Click then stores "0" as the profile id.
    /// </summary>
    public void LoadDdl()
    {
        FamsData myFams = (FamsData)GetInstance.GetClass("AssetBarcodes");
        Hashtable htParam = new Hashtable();
        htParam["Type"] = "BarcodeProfile";
        htParam["Reptype"] = "barcode";
        DataTable dtResult = new DataTable();
        dtResult = myFams.SelectData(htParam);

        ddlBarcodeProfiles.Items.Clear();
        if (dtResult.Rows.Count > 0)
        {
            ddlBarcodeProfiles.DataSource = dtResult;
            ddlBarcodeProfiles.DataTextField = Conversion.C.Str(dtResult.Columns["barcodeprofilename"]);
            ddlBarcodeProfiles.DataValueField = Conversion.C.Str(dtResult.Columns["barcodeprofile_pid"]);
            ddlBarcodeProfiles.DataBind();
        }
        else
        {
            ListItem li = new ListItem("No Barcode Profiles defined so far.", "0");
            ddlBarcodeProfiles.Items.Insert(0, li);
        }
    }


    protected void btnSetSession_Click(object sender, EventArgs e)
    {
        Hashtable criHt = new Hashtable();
        // Report criteria already in the session are kept; only the four keys set below are
        // overwritten.
        if (Session["Reports"] != null)
        {
            criHt = (Hashtable)Session["Reports"];
        }

        System.Text.StringBuilder sCriteria = new System.Text.StringBuilder ();

        sCriteria.Append (hdnFilterIds.Value);

        criHt["type"] = "AssetBarCode";
        // Only the text before the first '|' is stored. An empty hidden field splits into one
        // empty entry, so commonfilterids becomes an empty string.
        string[] lstrFilterName = sCriteria.ToString().Split(new char[] { '|' });
        criHt["repname"] = ddlReportType.SelectedValue;
        criHt["commonfilterids"] = lstrFilterName[0];
        criHt["AssetBarcodeProfileID"] = ddlBarcodeProfiles.SelectedValue;
        Session["Reports"] = criHt;
        hdnClose.Value = "1";
    }

    /// <summary>
    /// Lists the .rpt files in the Reports folder under the page's directory whose name, from the
    /// third character on, starts with reptype in any case. For example, with "AssetBarcode" (12
    /// characters) the file "01AssetBarcode_Label.rpt" matches and is listed as "Label", with the
    /// full file name as its value.
    /// </summary>
    public void LoadReports(string reptype)
    {

        ddlReportType.Items.Clear();

        int rlen = reptype.Length;
        DirectoryInfo di = new DirectoryInfo(Server.MapPath("") + "\\Reports");
        FileSystemInfo[] fi = di.GetFiles("*.rpt");

        foreach (FileSystemInfo fsi in fi)
        {
            // Names shorter than two characters plus the type length are skipped, so the Substring
            // calls cannot run past the end of the name.
            if (fsi.Name.Length >= (rlen + 2))
            {
                fsi.Name.Substring(2, rlen).ToLower();
                if (fsi.Name.Substring(2, rlen).ToLower() == reptype.ToLower())
                {
                    // The shown text is everything after the first underscore, with ".rpt" removed
                    // and any further underscores turned into spaces.
                    string s = fsi.Name.Substring(fsi.Name.IndexOf("_") + 1).Replace(".rpt", "").Replace("_", " ");
                    ListItem myli = new ListItem(s, fsi.Name);
                    ddlReportType.Items.Add(myli);
                }
            }

        }
    }

    #endregion

    #endregion
}
