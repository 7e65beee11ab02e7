/*
 * Serves a page for editing the database and proxy settings kept in the site's web.config
 * appSettings. A first request (and the btnLog_Click postback) checks a login against stored
 * settings before filling the form from them. btnSubmit_Click writes the edited values back with a
 * remove-then-add for each key and saves the file. Setting keys for the login and database user
 * are themselves passed through Conversion.C.Encrypt, so every read and write has to build the key
 * the same way.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
public partial class Config : ViewStateToFS.BasePageViewState
{
    /// <summary>
    /// Gates the page on the referrer, wires client-side button handlers and, on the first request
    /// only, checks the posted login and fills the form.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // A request with no referrer, or one whose host differs from this request's host, is sent
        // to the error page; passing true ends the response, so nothing below runs for it.
        if (HttpContext.Current.Request.UrlReferrer==null || HttpContext.Current.Request.Url.Host != HttpContext.Current.Request.UrlReferrer.Host )
        {
            HttpContext.Current.Response.Redirect("~/error.aspx", true);
        }
        // Cancel closes the client window and returns false, so it never posts back.
        btnCancel.Attributes.Add("onclick", "MDI.Close();return false;");
        // The client-side checkForm runs before submit and a false result stops the postback; the
        // control ids in its arguments must match the rendered names under the content
        // placeholder.
        btnSubmit.Attributes.Add("onclick", "return checkForm('aspnetForm','ctl00_ContentPlaceHolder1_txtServer:Server::1','ctl00_ContentPlaceHolder1_txtUser:database user::1','ctl00_ContentPlaceHolder1_txtPwd:database password::1','ctl00_ContentPlaceHolder1_ddlDatabase:database type:list:1','ctl00_ContentPlaceHolder1_ddlDatabaseName:database name:list:1');");

        // Postbacks keep their field values from view state; refilling here would overwrite the
        // user's edits.
        if (!this.IsPostBack)
        {
            System.Configuration.Configuration config = System.Web.Configuration.WebConfigurationManager.OpenWebConfiguration("~");
            // A login handed to the page comes in the posted body, never in its address (that stays in logs, history and referrers);
            // an empty one is refused, as a stored login that can't be decrypted reads as empty.
            if (Conversion.C.Str(Request.Form["user"]) == "" || Conversion.C.Str(Request.Form["pass"]) == "" || Conversion.C.Str(Request.Form["user"]) != Conversion.C.Decrypt(Conversion.C.Str(config.AppSettings.Settings[Conversion.C.Encrypt("name")].Value)) || Conversion.C.Str(Request.Form["pass"]) != Conversion.C.Decrypt(Conversion.C.Str(config.AppSettings.Settings[Conversion.C.Encrypt("pass")].Value)))
            {
                // A failed login hides the settings panel and shows the error panel, and no stored
                // value reaches the form.
                pnlConfig.Visible = false;
                pnlError.Visible = true;
                return;
            }


            txtServer.Text = Conversion.C.Str(config.AppSettings.Settings["server"].Value);
            DataTable dt = new DataTable();
            // The database list is one comma-separated setting; for "a,b" the table gets two rows,
            // each bound as both value and text.
            string[] values = Conversion.C.Str(config.AppSettings.Settings["databaselist"].Value).Split(',');
            int tDLen = values.Length;
            dt.Columns.Add("dbase");
            for (int i = 0; i < tDLen; i++)
            {
                DataRow dr = dt.NewRow();
                dr["dbase"] = values[i];
                dt.Rows.Add(dr);
            }
            ddlDatabaseName.DataSource = dt;
            ddlDatabaseName.DataValueField = Conversion.C.Str(dt.Columns["dbase"]);
            ddlDatabaseName.DataTextField = Conversion.C.Str(dt.Columns["dbase"]);
            ddlDatabaseName.DataBind();

            // A placeholder item with value "0" goes in at index 0, after binding, so DataBind
            // doesn't drop it.
            System.Web.UI.WebControls.ListItem item0 = new System.Web.UI.WebControls.ListItem();
            item0.Text = "<Please select>";
            item0.Value = "0";
            ddlDatabaseName.Items.Insert(0, item0);


            ddlDatabaseName.SelectedValue = Conversion.C.Str(config.AppSettings.Settings["database"].Value);
            txtUser.Text = Conversion.C.Decrypt(Conversion.C.Str(config.AppSettings.Settings[Conversion.C.Encrypt("uid")].Value));
            ddlDatabase.SelectedValue = Conversion.C.Str(config.AppSettings.Settings["DB"].Value);

            string proxy = Conversion.C.Str(config.AppSettings.Settings["Proxy"].Value);
            if (proxy.Contains("http"))
            {

                txtProxy.Text = proxy.Replace("http://", "");
                txtProxy.Text = txtProxy.Text.Substring(0, txtProxy.Text.IndexOf(":"));
                txtPort.Text = proxy.Substring(proxy.LastIndexOf(":") + 1);
                pnlError.Visible = false;
            }            
        }
    }
    /// <summary>
    /// Reads the form, optionally changes the config password, rewrites the connection and proxy
    /// settings and saves web.config.
    /// </summary>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        string server = txtServer.Text;
        // The database name is taken from the item text, which for bound rows equals its value.
        string dbn = ddlDatabaseName.SelectedItem.Text;
        string uid = txtUser.Text;
        string pwd = txtPwd.Text;
        string dbType = ddlDatabase.SelectedItem.Value;
        System.Configuration.Configuration config = System.Web.Configuration.WebConfigurationManager.OpenWebConfiguration("~");
        string cfp = txtnewpwd.Text;
        if (chkChangeConfigPwd.Checked)
        {
            // A password change goes through only when the old password matches the stored one;
            // otherwise the validate() script is registered and the method returns before any
            // setting is touched or saved.
            if (txtoldpwd.Text == Conversion.C.Decrypt(Conversion.C.Str(config.AppSettings.Settings[Conversion.C.Encrypt("pass")].Value)))
            {

                config.AppSettings.Settings.Remove(Conversion.C.Encrypt("pass"));
                config.AppSettings.Settings.Add(Conversion.C.Encrypt("pass"), Conversion.C.Encrypt(cfp));
            }
            else {
                ClientScriptManager csm = this.Page.ClientScript;
                csm.RegisterStartupScript(this.GetType(), "ValError", "validate();", true);
                return;
            }
        }


        // Each key is removed before being added, so Add starts from no entry for that key instead
        // of joining the old value.
        config.AppSettings.Settings.Remove("server");
        config.AppSettings.Settings.Remove("database");
        config.AppSettings.Settings.Remove(Conversion.C.Encrypt("uid"));
        config.AppSettings.Settings.Remove(Conversion.C.Encrypt("pwd"));
        config.AppSettings.Settings.Remove("DB");

        config.AppSettings.Settings.Remove("Proxy");

        config.AppSettings.Settings.Add("DB", dbType);

        config.AppSettings.Settings.Add("server", server);
        config.AppSettings.Settings.Add("database", dbn);
        // An empty proxy host is stored as an empty string, which the loaders' Contains("http")
        // test skips.
        if (txtProxy.Text == "")
        {
            config.AppSettings.Settings.Add("Proxy", "");
        }
        else
        {
            config.AppSettings.Settings.Add("Proxy", "http://" + txtProxy.Text + ":" + txtPort.Text);
        }


        config.AppSettings.Settings.Add(Conversion.C.Encrypt("uid"), Conversion.C.Encrypt(uid));
        config.AppSettings.Settings.Add(Conversion.C.Encrypt("pwd"), Conversion.C.Encrypt(pwd));

        // Changes stay in memory until Save; AppManager.LoadDBData is called only after the file
        // is written.
        config.Save();
        AppManager.LoadDBData();
        // The hidden flag and the validate1() script tell the client page that saving succeeded.
        hdnClose.Value = "1";

        ClientScriptManager cs = this.Page.ClientScript;
        cs.RegisterStartupScript(this.GetType(), "ValError", "validate1();", true);
    }
    /// <summary>
    /// Starts regsvr.bat from the site folder, passing the bin folder path in quotes so a path with
    /// spaces stays one argument; the process is not awaited.
    /// </summary>
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        try
        {
            string sCommand = Server.MapPath("regsvr.bat");
            string sArgurment = " \"" + Server.MapPath("bin") + "\"";
            System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo(sCommand, sArgurment);
            System.Diagnostics.Process.Start(info);
        }
        catch (Exception)
        {

        }
    }
    /// <summary>
    /// Lets a user log in from the error panel with the same check Page_Load applies to posted
    /// values, then fills the form the same way.
    /// </summary>
    protected void btnLog_Click(object sender, EventArgs e)
    {
        System.Configuration.Configuration config = System.Web.Configuration.WebConfigurationManager.OpenWebConfiguration("~");
        // Empty user or password is refused before comparing with the stored values.
        if (txtSysUser.Text != "" && txtSysPwd.Text != "" && txtSysUser.Text == Conversion.C.Decrypt(Conversion.C.Str(config.AppSettings.Settings[Conversion.C.Encrypt("name")].Value)) && txtSysPwd.Text == Conversion.C.Decrypt(Conversion.C.Str(config.AppSettings.Settings[Conversion.C.Encrypt("pass")].Value)))
        {

            // This fill mirrors the block in Page_Load; a change to one should be made to the
            // other.
            txtServer.Text = Conversion.C.Str(config.AppSettings.Settings["server"].Value);
            DataTable dt = new DataTable();
            string[] values = Conversion.C.Str(config.AppSettings.Settings["databaselist"].Value).Split(',');
            int tDLen = values.Length;
            dt.Columns.Add("dbase");
            for (int i = 0; i < tDLen; i++)
            {
                DataRow dr = dt.NewRow();
                dr["dbase"] = values[i];
                dt.Rows.Add(dr);
            }
            ddlDatabaseName.DataSource = dt;
            ddlDatabaseName.DataValueField = Conversion.C.Str(dt.Columns["dbase"]);
            ddlDatabaseName.DataTextField = Conversion.C.Str(dt.Columns["dbase"]);
            ddlDatabaseName.DataBind();

            System.Web.UI.WebControls.ListItem item0 = new System.Web.UI.WebControls.ListItem();
            item0.Text = "<Please select>";
            item0.Value = "0";
            ddlDatabaseName.Items.Insert(0, item0);


            ddlDatabaseName.SelectedValue = Conversion.C.Str(config.AppSettings.Settings["database"].Value);
            txtUser.Text = Conversion.C.Decrypt(Conversion.C.Str(config.AppSettings.Settings[Conversion.C.Encrypt("uid")].Value));
            ddlDatabase.SelectedValue = Conversion.C.Str(config.AppSettings.Settings["DB"].Value);

            string proxy = Conversion.C.Str(config.AppSettings.Settings["Proxy"].Value);
            if (proxy.Contains("http"))
            {

                txtProxy.Text = proxy.Replace("http://", "");
                txtProxy.Text = txtProxy.Text.Substring(0, txtProxy.Text.IndexOf(":"));
                txtPort.Text = proxy.Substring(proxy.LastIndexOf(":") + 1);
                pnlError.Visible = false;
            }



            // Only a successful login swaps the panels, so the settings stay hidden after a failed
            // attempt.
            pnlConfig.Visible = true;
            pnlError.Visible = false;
        }
    }
}
