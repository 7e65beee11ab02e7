/*
 * Home page that first redirects any request without a same-host referrer to the error page.
 * Outside debug mode it registers the pending-invoice popup script and, on first load, starts a
 * worker thread. That thread posts an encrypted status string to a remote product service,
 * decrypts the reply and stores the block flag and pending-bill table in application state through
 * AppManager. The first load also flags a newer database version, binds reminder alerts and shows
 * or hides the company logo. The worker shares the wc field and DueDays with the page instance.
 */
using System;
using System.Data;
using System.Xml;
using System.Net;
using Conversion;
using System.Windows.Forms;
using System.Threading;
using System.Collections;
using System.Drawing.Drawing2D;
using MsdnMag;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Security;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ViewStateToFS;

public partial class Home : BasePageViewState
{
    /// <summary>
    /// Shared with the worker thread; Page_Load assigns its proxy before the thread starts.
    /// </summary>
    private WebClient wc = new WebClient();
    #region IntiliseObjects
    public bool InvScreenClosed;
    public bool DontEnforce;
    /// <summary>
    /// Largest overdue-day count seen by SetBillInfo; it starts at 0, so rows that are not yet due
    /// (negative counts) never raise it.
    /// </summary>
    public int DueDays;
    #region Properties
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }
    #endregion
    #endregion
    #region controlEvents
    protected void Page_Load(object sender, EventArgs e)
    {
        // A request typed in directly (no referrer) or coming from another host is redirected;
        // passing true ends the response, so nothing below runs.
        if (System.Web.HttpContext.Current.Request.UrlReferrer == null || System.Web.HttpContext.Current.Request.Url.Host != System.Web.HttpContext.Current.Request.UrlReferrer.Host)
        {
            System.Web.HttpContext.Current.Response.Redirect("~/error.aspx", true);
        }
        Page.Title = "AssetExpert v " + AppManager.Version + " - Effective Asset Management";
        //Check OnlineRegistration There is no need to check registration under debug mode
        if (AppManager.DebugMode == false)
        {
            // Registered on every non-debug load, postbacks included.
            RenderInvoiceScript();
            if (!IsPostBack)
            {
                Thread VerifyProduct = new Thread(VerifyRegistrationInfo);
                // Joins the CD key, machine name and domain name with '|'.
                string logkey = AppManager.CdKey + "|" + C.Str(System.Environment.MachineName) + "|" + C.Str(System.Environment.UserDomainName);
                // The request is a '^'-separated list of key=value pairs.
                string uploadstr = "LogService=1^CheckBlock=1^Version=" + AppManager.VersionName + "^CdKey=" + AppManager.CdKey + "^Code=PendingBills^LogKey=" + logkey;

                WebProxy wp = AppManager.GetProxy();
                wc.Proxy = wp;

                Hashtable ht = new Hashtable();
                // The worker gets the application state object in the Hashtable rather than
                // reading it from the request context, which is not available on its own thread.
                ht["State"] = Application;
                ht["UploadString"] = uploadstr;
                ht["Key"] = AppManager.BillKey;
                ht["CDKey"] = AppManager.CdKey;
                // The thread is never joined, so the page renders without waiting. Its results
                // reach application state only for later requests.
                VerifyProduct.Start(ht);
            }
        }
        if (!(IsPostBack))
        {
            VersionCheck();
            CheckReminders();
            // A null logo leaves the image visible; only an empty byte array hides it.
            if (Users.Companylogo != null)
            {
                if (Users.Companylogo.Length > 0)
                {
                    this.imgCompanyLogo.ImageBytes = Users.Companylogo;
                }
                else
                {
                    this.imgCompanyLogo.Visible = false;
                }
            }
        }
    }
    #endregion

    //Check For Newer Version of Software
    public void VersionCheck()
    {
        FamsData dl = ((FamsData)GetInstance.GetClass("Version"));
        // Dots are stripped before the version is parsed as an integer, so "3.2.1" becomes 321 and
        // is compared with AppManager.VersionNo; a lower database version sets hdnVersion to "1".
        int dbVersion = C.Int(C.Str(dl.SelectObject("")).Replace(".", ""));
        if (dbVersion < AppManager.VersionNo)
        {
            hdnVersion.Value = "1";
        }
        else
        {
            hdnVersion.Value = "0";
        }
    }
    public void CheckReminders()
    {
        FamsData dl = (FamsData)GetInstance.GetClass("Reminders");
        DataTable dt = dl.SelectData("Alerts");

        if (dt != null)
        {
            // With no alert rows, the grid is not rebound and hdnId keeps whatever value it
            // already had.
            if (dt.Rows.Count > 0)
            {
                dgData.DataSource = dt;
                dgData.DataBind();
                hdnId.Value = "1";
            }
        }
    }
    #region Services Spesific
    //Check Javascripts for Display Parameter Variables   
    private void RenderInvoiceScript()
    {
        // DisplayBills stores the url, frame and delay on window, overlays the page and opens a
        // dialog whose iframe loads InvoiceList.aspx. CloseBill counts down once per second from
        // the stored delay (25 when empty), then removes the overlay, calls
        // SetSession("BillClose") and reloads the stored frame with "&Resize=1&BillClose=1"
        // appended.
        string retVal = @"
            function DisplayBills(url,ifr,delay)
            {
            window.InvUrl=url;window.InvFrame=ifr;window.InvDelay=delay
            var screen=$(""<div id='divBillScreen' class='DivBillScreen'></div>"");
            var divBill=$(""<div id='divBillMain' class='DivBillMain'><span id='spnBillTitle' class='SpnBillTitle'>Pending Invoice Details</span><div id='divBillGrid' class='DivBillGrid'></div><div class='DivBillClose' id='divBillClose'><input type='button' style='display:none' id='btnBillClose' onclick='CloseBill(this,25)' value='Close'/><span id='spnBillTimer' style='display:none'></span></div></div>"")
            var ifr=$(""<iframe id='ifrGrid' frameborder='0' style='height: 100%;width: 100%;'></iframe>"")
            divBill.node(1).append(ifr);
            $(""body"").append(screen);
            $(""body"").append(divBill);            
            ifr.attr(""src"","+"\""+@"InvoiceList.aspx"""+@");
            ifr.load(function(){$(""#btnBillClose"").show();})
            screen.setPosition(0,0).setSize(2500,2500).css(""position"",""absolute"").zIndex(200000-1);
            divBill.setPosition(100,100).css(""position"",""absolute"").zIndex(200000);
            divBill.dock(""C"",$(""body""),true).css(""top"",""120px"");
            }

            function CloseBill(btn,secs,url,ifr)
            {
                if(btn !=null){       
                    secs=window.InvDelay;
                    if($.isEmpty(secs))
                        secs=25;
                     $(btn).hide();
                }
                if(secs>0)
                {
                $(""#spnBillTimer"").show().html(""Closing window in ""+secs+"" seconds."");                
                window.setTimeout(function(){CloseBill(null,secs,url,ifr);},1000);
                secs--;
                }
                else if(secs==0){
                    $(""#divBillScreen"").remove();
                    $(""#divBillMain"").remove();
                    SetSession(""BillClose"");
                    $(""#""+window.InvFrame).attr(""src"",unescape(window.InvUrl)+""&Resize=1&BillClose=1"");
                }
            }
            ";
        // The final true makes ScriptManager wrap the block in script tags.
        ScriptManager.RegisterClientScriptBlock(this, this.GetType(), AppManager.UniqueString, retVal, true);
    }
    public void VerifyRegistrationInfo(Object state)
    {
        try
        {
            // A bad state object throws here and is logged by the catch below, leaving application
            // state unchanged.
            Hashtable ht = (Hashtable)state;
            HttpApplicationState st = (HttpApplicationState)ht["State"];
            string uploadstr = C.Str(ht["UploadString"]);
            string billkey = C.Str(ht["Key"]);
            string cdkey = C.Str(ht["CDKey"]);
            //New Line Code Needed
            string str = System.Convert.ToChar(13) + "" +
                //Tab
                System.Convert.ToChar(9) + "" +
                //ÿ in ACII
                System.Convert.ToChar(255) + "" +
                //bþ in ACII
                System.Convert.ToChar(254) + "" +
                //b ý in ACII
                System.Convert.ToChar(253) + "" +
                //bü in ACII
                System.Convert.ToChar(252) + "" +
                //bû in ACII
                System.Convert.ToChar(251) + "";
            // A null method makes WebClient POST the encrypted string. The same key and character
            // string are used to decrypt the reply.
            string res = wc.UploadString(new Uri("http://www.vendor.example/ProductServices/GetProductInfo.aspx?appversion=3"), null, C.Encrypt(uploadstr, "SERVICE_SALT_PLACEHOLDER", str));
            // Only the text before "<!DOCTYPE " is kept. If that marker is missing, IndexOf
            // returns -1, Substring throws, and the catch logs it without touching application
            // state.
            res = res.Substring(0, res.IndexOf("<!DOCTYPE ")).Trim();
            res = C.Decrypt(res, "SERVICE_SALT_PLACEHOLDER", str);
            Logger.Write("Data:" + res);
            CheckClientData(st, res, billkey, cdkey);
        }
        catch (Exception err)
        {
            Logger.WriteException(err);
        }
    }
    private void CheckClientData(HttpApplicationState state, string str, string key, string cdkey)
    {

        // Replies without a ClientData element leave the block flag and bill info as they were.
        if (!str.Contains("<ClientData>"))
            return;
        try
        {
            XmlDocument doc = new XmlDocument();
            doc.InnerXml = str;
            XmlNodeList nl = doc.GetElementsByTagName("Block");
            bool blocked = false;
            if (nl != null && nl.Count > 0)
            {
                // Blocked when the first Block element's text contains "yes" in any case, e.g.
                // "Yes" or "YES".
                if (C.Str(nl[0].InnerText).ToLower().Contains("yes"))
                    blocked = true;
            }
            // Service keys never have the block flag written, but the flag still goes to
            // SetBillInfo.
            if (!AppManager.IsServiceKey(cdkey))
                AppManager.SetSoftwareBlocked(state, blocked);
            nl = doc.GetElementsByTagName("tbl_pendingbills");
            // Runs even when no pending-bill elements exist; an empty list makes SetBillInfo
            // record that there are no bills.
            SetBillInfo(key, state, nl, blocked);
        }
        catch (Exception err)
        {
            Logger.WriteException(err);
        }
        Logger.Write("End Verification");
    }
    public void SetBillInfo(string key, HttpApplicationState state, XmlNodeList tbl, bool blocked)
    {
        // Each tbl_pendingbills element's first child holds "Name=value|Name=value". The first
        // element's names define the columns, and two computed integer columns are appended last.
        DataTable dt = new DataTable();
        bool dontenforce = false; 
        try
        {
            for (int i = 0; i < tbl.Count; i++)
            {
                string[] str = tbl[i].ChildNodes[0].InnerText.Split('|');
                if (i == 0)
                {
                    for (int j = 0; j < str.Length; j++)
                        dt.Columns.Add(str[j].Split('=')[0].Trim());
                    dt.Columns.Add("NoOfPendingDays", typeof(int));
                    dt.Columns.Add("NoOfPendingDaysAboveDueDate", typeof(int));
                    
                }
                DataRow dr = dt.NewRow();
                // The computed columns come last, so TodayDate, InvoiceDate and PayBeforeDate are
                // already filled when they are reached. For example, today the 10th and invoice
                // the 1st gives 9 days; pay-before the 5th gives 5 days over.
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    if (dt.Columns[j].ColumnName == "NoOfPendingDays")
                        dr[j] = (Conversion.C.Date(dr["TodayDate"]).Subtract(Conversion.C.Date(dr["InvoiceDate"]))).Days;
                    else if (dt.Columns[j].ColumnName == "NoOfPendingDaysAboveDueDate") { 
                        dr[j] = (Conversion.C.Date(dr["TodayDate"]).Subtract(Conversion.C.Date(dr["PayBeforeDate"]))).Days;
                        // Keeps the maximum days past due across all rows.
                        if (DueDays < Conversion.C.Int(dr[j]))
                            DueDays = Conversion.C.Int(dr[j]);

                    }
                    else
                        dr[j] = str[j].Split('=')[1].Trim();
                }
                // The empty catch below swallows any parse failure; rows added before it stay in
                // the table.
                dt.Rows.Add(dr);
                // Enforcement is waived if any row has a non-empty DontEnforceFrom..DontEnforceTo
                // window that includes today, with both ends inclusive.
                if (!C.IsEmpty(dr["DontEnforceFrom"]) && !C.IsEmpty(dr["DontEnforceTo"]) && 
                    C.Date(dr["DontEnforceFrom"]) <= C.Date(dr["TodayDate"]) && 
                    C.Date(dr["DontEnforceTo"]) >= C.Date(dr["TodayDate"]))
                    dontenforce = true;
            }
        }
        catch
        {
        }

        // dt is never null here, so the row count alone decides whether bill info is recorded.
        if (dt != null && dt.Rows.Count > 0)
            AppManager.SetBillInfo(state, key, blocked, true, dt, DueDays, dontenforce);
        else
            AppManager.SetBillInfo(state, key, blocked, false, null, 0, false);
        Logger.Write("Verification Data");
        // Produces, for example,
        // "blocked:False|PendingBills:True|PendingBillsMaxDays:12|PendingBillsDontEnforce:False|".
        string str2 = "";
            str2 += "blocked:" + blocked.ToString() + "|";
            str2 += "PendingBills:" + (dt != null && dt.Rows.Count > 0).ToString() + "|";
            str2 += "PendingBillsMaxDays:" + DueDays + "|";
            str2 += "PendingBillsDontEnforce:" + dontenforce + "|";
        Logger.Write(str2);
    }
    #endregion
    #region Grid
    protected void dgData_ItemCommand(object source, DataGridCommandEventArgs e)
    {

    }
    protected void dgData_ItemDataBound(object sender, DataGridItemEventArgs e)
    {
        // Header and footer rows are skipped.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            LinkButton lbn = (LinkButton)e.Item.Cells[1].FindControl("lbnstatus");
            // The link text carries a count in parentheses, such as "Due (3)", and the text
            // between '(' and the next ')' is taken, here "3". A zero count disables the link; any
            // other count opens a window keyed by the first cell's text. Text without ')' makes
            // Substring throw.
            string cnt = lbn.Text.Substring(lbn.Text.IndexOf('(') + 1);
            cnt = cnt.Substring(0, cnt.IndexOf(')'));
            if (cnt == "0")
                lbn.Enabled = false;
            else
                lbn.Attributes.Add("onclick", "return OpenWindow('" + e.Item.Cells[0].Text + "');");
        }
    }
    #endregion
    #region Menus
    #endregion
    protected void btnRefresh_Click(object sender, EventArgs e)
    {
        // Re-queries the alerts and refreshes UpdatePanel1, so the reminder grid updates without a
        // full page reload.
        CheckReminders();
        UpdatePanel1.Update();
    }
}
