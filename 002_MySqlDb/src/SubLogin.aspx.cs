/*
 * Authenticates a user for a chosen company and database, then copies the matching row's fields
 * into Users properties and redirects. A login-type query decides the route: a non-empty result
 * sends the same parameters to the ActiveDirectory class's IsADUser check, otherwise a pipe-joined
 * credential string goes to the Login data class. Whichever table returns the row is also the one
 * whose columns decide which optional settings are read. On success the user goes to the UrlPath
 * target, which accepts only a relative path.
 */
using System;
using DAL;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web;
using System.Collections;
using Conversion;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using FAMS;


/// <summary>
/// Login Logic
/// </summary>

public partial class SubLogin : ViewStateToFS.BasePageViewState
{
    /// <summary>
    /// Gets UrlPath
    /// </summary>

    public string UrlPath
    {
        get
        {
            // Example: a UrlPath of Reports/List.aspx?id=3 returns
            // Reports/List.aspx?id=3&Resize=1; a missing or rejected value gives ~/?Resize=1.
            string sPath = HttpUtility.UrlDecode(Request.QueryString["UrlPath"]);
            if (!IsLocalUrl(sPath))
            {
                sPath = "~/";
            }
            if (sPath.Contains("?"))
            {
                sPath = sPath + "&Resize=1";
            }
            else
            {
                sPath = sPath + "?Resize=1";
            }
            return sPath;
        }
    }

    private static bool IsLocalUrl(string path)
    {
        if (string.IsNullOrEmpty(path)) return false;
        string p = path.TrimStart();
        // Leading whitespace, a protocol-relative "//", "/\" and a leading backslash are all
        // rejected before parsing.
        if (p.Length != path.Length || p.StartsWith("//") || p.StartsWith("/\\") || p.StartsWith("\\")) return false;
        Uri uri;
        return Uri.TryCreate(p, UriKind.Relative, out uri);
    }

    DataTier dtr = new DataTier();

    /// <summary>
    /// Page_Load
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // The no-cache header stops the browser reusing a cached copy of the login page.
        Response.CacheControl = "no-cache";
    }

    /// <summary>
    /// btnLoginSubmit_Click
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnLoginSubmit_Click(object sender, EventArgs e)
    {
        // The database name is set from hdnDB before the Login data class is fetched and queried.
        Users.DatabaseName = hdnDB.Value;
        FamsData f = (FamsData)GetInstance.GetClass("Login");

        Hashtable ht1 = new Hashtable();
        ht1["Type"] = "GetLoginType";
        ht1["CompanyId"] = C.Int(hdnCompanyID.Value);
        ht1["Username"] = C.Str(hdnUsr.Value);
        ht1["Password"] = txtLoginPassword.Text;

        DataTable dtLoginType = f.SelectData(ht1);
        DataTable dt = new DataTable();
        DataRow dr = null;
        // A null or empty login-type result means the direct credential check below is used
        // instead.
        if (dtLoginType != null && dtLoginType.Rows.Count > 0)
        {
            ActiveDirectory AdUser = new ActiveDirectory();

            // The same table is reused, so CheckAdLogin receives the company id, username and
            // password set above.
            ht1["Type"] = "CheckAdLogin";
            dt = AdUser.IsADUser(ht1);
            if (dt != null && dt.Rows.Count > 0)
            {
                dr = dt.Rows[0];
            }
        }
        else
        {
            // Credentials go as one string in the order username|password|companyid.
            dt = f.SelectData(C.Str(hdnUsr.Value) + "|" + C.Str(txtLoginPassword.Text) + "|" + C.Str(hdnCompanyID.Value));
            if (dt != null && dt.Rows.Count > 0)
            {
                //Valid user login
                dr = dt.Rows[0];
            }
        }

        if (dr != null)
        {
            Session["dtRights"] = f.SelectData("");
            Users.UserName = C.Str(hdnUsr.Value);
            Users.Password = txtLoginPassword.Text;
            // These columns, like AutoAsset, the address parts and locations further down, are
            // read without a Contains check, so the result table must have them or the indexer
            // throws.
            Users.FName = C.Str(dr["fname"]);
            Users.LName = C.Str(dr["lname"]);
            Users.UserId = C.Str(dr["user_id_pk"]);
            Users.UserTypeId = C.Str(dr["usertype_id_fk"]);
            Users.UserRole = C.Str(dr["userrole"]);
            Users.CompanyId = C.Str(dr["company_fid"]);
            Users.CompanyName = C.Str(dr["companyname"]);
            Users.Currency = C.Str(dr["currency"]);
            Users.CalcType = C.Str(dr["CalcType"]);

            // Optional columns are read only when present; where absent, the matching Users value
            // keeps whatever it held, except SubPeriodWiseDepr and SlmExpiryRateConstant, which
            // get explicit defaults.
            if (dt.Columns.Contains("subperiodwisedepr"))
            {
                // Only a stored 1 turns this on; 0 or any other integer leaves it false.
                Users.SubPeriodWiseDepr = (C.Int(dr["subperiodwisedepr"]) == 1);
            }
            else
            {
                Users.SubPeriodWiseDepr = false;
            }

            if (dt.Columns.Contains("recoverdepr"))
            {
                Users.RecoverDepreciation = C.Bool(dr["recoverdepr"]);
            }

            if (dt.Columns.Contains("nodiscardsaledepr"))
            {
                Users.NoDiscardSaleDepr = C.Bool(dr["nodiscardsaledepr"]);
            }

            if (dt.Columns.Contains("itbookdetails"))
            {
                Users.ItDeprDetails = C.Bool(dr["itbookdetails"]);
            }

            // The row's workflow flag is used only when AppManager.EnableWorkflow is true as well.
            if (AppManager.EnableWorkflow && dt.Columns.Contains("EnableWorkFlow"))
            {
                Users.EnableWorkFlow = C.Bool(dr["EnableWorkFlow"]);
            }


            if (dt.Columns.Contains("IsChecker"))
            {
                Users.IsChecker = C.Bool(dr["IsChecker"]);
            }

            if (dt.Columns.Contains("IsMaker"))
            {
                Users.IsMaker = C.Bool(dr["IsMaker"]);
            }

            if (dt.Columns.Contains("recoverdepr"))
            {
                Users.RecoverDepreciation = C.Bool(dr["recoverdepr"]);
            }

            if (dt.Columns.Contains("carryforwardItDepr"))
            {
                Users.CarryForwardITDep = C.Bool(dr["carryforwardItDepr"]);
            }

            if (dt.Columns.Contains("transfertoGeneralReserve"))
            {
                Users.TransferToGeneralReserve = C.Str(dr["transfertoGeneralReserve"]);
            }

            if (dt.Columns.Contains("tranferfromGeneralReserve"))
            {
                Users.TransferFromGeneralReserve = C.Str(dr["tranferfromGeneralReserve"]);
            }

            if (dt.Columns.Contains("slmExpiryRateConstant"))
            {
                // The stored flag is inverted: a true column value makes SlmExpiryRateConstant
                // false, and a missing column makes it true.
                Users.SlmExpiryRateConstant = !C.Bool(dr["slmExpiryRateConstant"]);
            }
            else
            {
                Users.SlmExpiryRateConstant = true;
            }

            // ToUpper makes the check case-insensitive, so "y" and "Y" both enable auto codes.
            Users.AutoCode = (C.Str(dr["AutoAsset"]).ToUpper() == "Y");

            if (dt.Columns.Contains("slmResidualValueAfterDepr"))
            {
                Users.SLMResidualValueAfterDepr = C.Bool(dr["slmResidualValueAfterDepr"]);
            }

            if (dt.Columns.Contains("wdvResidualValueBeforeDepr"))
            {
                Users.WDVResidualValueBeforeDepr = C.Bool(dr["wdvResidualValueBeforeDepr"]);
            }

            if (dt.Columns.Contains("residualvalueroundoff"))
            {
                Users.ResidualValueRoundOff = C.Bool(dr["residualvalueroundoff"]);
            }

            if (dt.Columns.Contains("considerAccDeponLease"))
            {
                Users.ConsiderAccDepOnLease = C.Bool(dr["considerAccDeponLease"]);
            }

            if (dt.Columns.Contains("ddbmResidualValueAfterDepr"))
            {
                Users.DDBMResidualValueAfterDepr = C.Bool(dr["ddbmResidualValueAfterDepr"]);
            }

            if (dt.Columns.Contains("devideBydaysIfAssetExpire"))
            {
                Users.DevideBydaysIfAssetExpire = C.Bool(dr["devideBydaysIfAssetExpire"]);
            }

            if (dt.Columns.Contains("autoassetcodeifdependent"))
            {
                Users.AutoAssetCodeIfDependent = C.Bool(dr["autoassetcodeifdependent"]);
            }

            if (dt.Columns.Contains("matchcostbreakup"))
            {
                Users.MatchCostBreakup = C.Bool(dr["matchcostbreakup"]);
            }

            // Parts are joined only when non-empty: address "A", no city, pincode "123" and
            // country "IN" give "A-123,IN"; with no address, a city yields a leading comma.
            string sAddress = "";
            if (!C.IsEmpty(C.Str(dr["address"])))
            {
                sAddress = sAddress + C.Str(dr["address"]);
            }

            if (!C.IsEmpty(C.Str(dr["city"])))
            {
                sAddress = sAddress + "," + C.Str(dr["city"]);
            }

            if (!C.IsEmpty(C.Str(dr["pincode"])))
            {
                sAddress = sAddress + "-" + C.Str(dr["pincode"]);
            }

            if (!C.IsEmpty(C.Str(dr["state"])))
            {
                sAddress = sAddress + "," + C.Str(dr["state"]);
            }

            if (!C.IsEmpty(C.Str(dr["country"])))
            {
                sAddress = sAddress + "," + C.Str(dr["country"]);
            }

            Users.CompanyAddress = sAddress;

            try
            {
                // The empty catch leaves EnableCurrency unchanged when the column is missing or
                // C.Bool throws.
                Users.EnableCurrency = C.Bool(dr["enablecurrency"]);
            }
            catch { }

            // Locations becomes a plain comma list: ",3,,,5," collapses to ",3,5," and trims to
            // "3,5"; empty input or only commas becomes "0".
            string sLocations = C.Str(dr["locations"]);
            if (C.IsEmpty(sLocations)) sLocations = "0";
            while (sLocations.Contains(",,")) sLocations = sLocations.Replace(",,", ",");
            sLocations = sLocations.TrimEnd(',').TrimStart(',');
            if (C.IsEmpty(sLocations)) sLocations = "0";

            Users.Locations = sLocations;

            // When the logo column's text form is empty an empty array is stored instead of
            // casting, and with no such column Companylogo is left as it was.
            byte[] emptyByte = new byte[0];
            if (dt.Columns.Contains("companylogo"))
            {
                if (C.Str(dr["companylogo"]) != "")
                    Users.Companylogo = (byte[])dr["companylogo"];
                else
                    Users.Companylogo = emptyByte;
            }
            Application["UsrCount"] = C.Int(Application["UsrCount"]) + 1;

            string sPath = this.UrlPath;

            // Response.Redirect ends the current response, so nothing after this point runs on
            // success.
            Response.Redirect(sPath);
        }
        else
        {
            // Failure only shows the message; Session["dtRights"] and the user detail fields stay
            // as they were.
            lblMessage.Text = "Invalid login details";
            lblMessage.CssClass = "lblmsgerr";
            return;
        }
    }
}
