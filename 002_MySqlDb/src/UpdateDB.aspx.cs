/*
 * Brings the connected database's schema in line with a schema snapshot stored beside the page,
 * then runs follow-up repair steps. The verify click picks MySQL or MS SQL from the DB app
 * setting, which the query string may override. It deserializes the matching snapshot with
 * LosFormatter, loads the live database's objects, compares the two and runs the generated change
 * script through the data tier. It then reloads the menu from an XML file, runs repair actions
 * through FamsData objects that GetInstance returns by key, and records the application version.
 * Script errors are flagged in ViewState so that the success message is not shown.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class VerifyDB : ViewStateToFS.BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The return value of the client-side handler decides whether the postback goes ahead; if
        // showProgress returns false, btnVerify_Click never runs.
        btnVerify.Attributes.Add("onclick", "return showProgress();");
        // Returning false stops the button from posting back, so closing never reaches the server.
        btnClose.Attributes.Add("onclick", "MDI.Close();return false;");
        // Only the query value type=A shows the outdated-database notice; any other value, or
        // none, hides the label.
        if (Request.QueryString["type"] == "A")
        {
            lblMsg.Text = "Your database seems to be outdated please perform \"Verify Database\" " +
                "to bring it upto date.";
        }
        else
        {
            lblMsg.Visible = false;
        }
    }


    protected void btnVerify_Click(object sender, EventArgs e)
    {
        // A DB value in the query string overrides the app setting, and the value is compared
        // case-insensitively. If neither source is set, db.ToLower throws and the catch block
        // reports it.
        string db = ConfigurationManager.AppSettings["DB"];
        if (Request.QueryString["DB"] != null)
        {
            db = Request.QueryString["DB"];
        }
        try
        {
            if (db.ToLower() == "mysql")
            {
                MySqlRestore();
            }
            else if (db.ToLower() == "mssql")
            {
                MsSqlRestore();
            }
            // UpdateVersion sits outside the if chain, so it also runs when the type matches
            // neither engine.
            UpdateVersion();
            // The success message appears only when no restore step has set HasError in ViewState.
            if (!Conversion.C.Bool(ViewState["HasError"]))
                DisplayMessage.ShowMessage(1, "Database verified successfully.", "");
        }
        catch (Exception ex)
        {
            // Double and single quotes are removed and CRLF pairs become <br> breaks in the
            // displayed error.
            ActionMessage1.ShowError(ex.Message.Replace("\"", "").Replace("'", "").Replace("\r\n", "<br>"));
        }
        // This follows the try/catch, so it is reset after both success and failure; only the
        // MySQL path sets it.
        Session["ConnString"] = "";
    }  
    private void MySqlRestore()
    {
        // PreRepair runs before the connection string is read and before the live objects are
        // loaded, so the comparison sees its changes.
        PreRepair();
        string conn = GetConnString();
        // The connection string is kept in Session only for this run; btnVerify_Click resets it to
        // an empty string afterwards.
        Session["ConnString"] = conn;
        // mysql.db is opened from the page's folder; if it is missing, the exception reaches
        // btnVerify_Click and is shown there.
        FileStream fInStream = new FileStream(Server.MapPath("mysql.db"), FileMode.Open, FileAccess.Read);
        byte[] b = new byte[fInStream.Length];
        fInStream.Read(b, 0, b.Length);

        fInStream.Close();
        // The bytes are turned into ASCII text because LosFormatter.Deserialize takes the
        // serialized string form.
        string ss = Encoding.ASCII.GetString(b);
        LosFormatter LosFormatter = new LosFormatter();

        // The snapshot is the reference schema that the live database is compared against.
        DatabaseCompare.MyDatabase DB1 = (DatabaseCompare.MyDatabase)LosFormatter.Deserialize(ss);

        //MyDatabase has all DB object from current DB loaded from the current DB
        DatabaseCompare.MyDatabase DB2 = new DatabaseCompare.MyDatabase(conn,GetDbName(conn));
        DB2.LoadObjects();
        // CompareTo yields the differences between snapshot and live objects, and
        // GetChangeScriptFor turns that list into one SQL script.
        ArrayList list = DB1.CompareTo(DB2);

        DAL.DataTier DT = new DAL.DataTier();
        string sql = DB1.GetChangeScriptFor(DB2, list);

        // This loops because one Replace pass is not enough: ';;;' becomes ';;' after the first
        // pass and ';' after the second.
        while (sql.Contains(";;"))
        {
            sql = sql.Replace(";;", ";");
        }
        // DT.Err is passed as an out argument, so UpdateDB writes its error text back into the
        // same DataTier object that is checked below.
        if (sql != "")
            DT.UpdateDB(sql, out DT.Err);

        UpdateMenu(Server.MapPath("mymenu.xml"));
        // Index repair runs by default. With advanced options on, it runs only when chkInd is also
        // checked, which reduces to !chkAdv.Checked || chkInd.Checked.
        if (!chkAdv.Checked || (chkAdv.Checked && chkInd.Checked))
            MySqlRepairIndex();
        RepairTables();
        // Recreating balances needs both the advanced box and chkBal checked.
        if (chkAdv.Checked && chkBal.Checked)
            RecreateBalances();

        // Only the schema script's error is checked here, because the later repair steps do not
        // use DT.
        if (Conversion.C.Str(DT.Err) != "")
        {
            DisplayMessage.ShowMessage(0, DT.Err, DT.Err);
            ViewState["HasError"] = true;
        }
        // The script that was run and any error text are shown together in TextBox1.
        TextBox1.Text = sql + " " + DT.Err;
    }
    private void PreRepair()
    {
        // Gets the Repair handler by key and runs its PreRepair action; the same key serves the
        // index lookup, RepairTables and RecreateBalances.
        FamsData fd = (FamsData)GetInstance.GetClass("Repair");

        fd.UpdateData("PreRepair");
    }
    private void MySqlRepairIndex()
    {
        FamsData fd = (FamsData)GetInstance.GetClass("Repair");
        // dt lists the existing indexes by table_name and column_name, the columns that the row
        // filter below uses.
        DataTable dt = fd.SelectData("GetIndexForDatabase");
        string index = "";
        // Each '|'-separated entry is a table name followed by comma-separated column names that
        // should each have an index; whitespace and line breaks around the names are trimmed in
        // the loop.
        string tableIds =
            @"                        tbl_assetdetailbalancesview,assetdetail_fid,currassetcategory_fid,book_fid,assetdetailbalance_pid,currassetuser_fid,period_fid,currdepmethod_fid,currdepartment_fid,currlocation_fid,company_fid,subperiod_fid,currcostcenter_fid,currcustodian_fid|
                        tbl_assetamc,company_fid,serviceprovider_fid|tbl_assetamcdetails,company_fid|tbl_assetattachments,company_fid,assetdetail_fid|
                        tbl_assetblockbalances,period_fid,book_fid,block_fid|
                        tbl_assetcategory,company_fid,headcategory_fid,assetcategory_ParentId|
                        tbl_assetcategorydetails,book_fid,depmethod_fid,company_fid|
                        tbl_assetcost,book_fid,company_fid,usedate|
                        tbl_assetcostbreakup,assetdetail_fid,company_fid|
                        tbl_assetdetailbalances,assetdetail_fid,period_fid,book_fid,company_fid,currLocation_fid,currCostcenter_fid,currCustodian_fid,currDepartment_fid,currAssetuser_fid,currAssetCategory_Fid,currDepMethod_Fid,subperiod_fid|
                        tbl_assetdetails,assettype_fid,inwardtype_fid,ownershiptype_fid,assetcode,assetdetaildescription,measurementunit_fid,manufacturer_fid,assetuser_fid,company_fid,subcategory_fid,assetgroup_fid,parentid|
                        tbl_assetdiscard,company_fid|
                        tbl_assetdiscarddetails,company_fid|
                        tbl_assethistory,type_id,oldlocation_fid,oldcostcenter_fid,oldcustodian_fid,olddepartment_fid,oldassetuser_fid,newlocation_fid,newcostcenter_fid,newcustodian_fid,newdepartment_fid,newassetuser_fid,company_fid,oldblock_fid,oldassetcategory_fid,newblock_fid,newassetcategory_fid,oldAssetType_Fid,oldInwardType_Fid,oldOwnershipType_Fid,oldSubCategory_fid,newAssetType_Fid,newInwardType_Fid,newOwnershipType_Fid,newSubCategory_fid|
                        tbl_assetimpairment,company_fid|
                        tbl_assetimpairmentdetails,assetdetail_fid,company_fid|
                        tbl_assetinsurance,company_fid|
                        tbl_assetinsurancedetails,company_fid|
                        tbl_assetmarketvaluation,company_fid|
                        tbl_assetmarketvaluationdetails,company_fid|
                        tbl_assetrates,period_fid,book_fid,depmethod_fid,company_fid|
                        tbl_assetrelocation,company_fid|
                        tbl_assetrelocationdetails,assetdetail_fid,oldlocation_fid,oldcostcenter_fid,oldcustodian_fid,olddepartment_fid,oldassetuser_fid,newlocation_fid,newcostcenter_fid,newcustodian_fid,newdepartment_fid,newassetuser_fid,company_fid,oldasset_fid,newasset_fid|
                        tbl_assets,assetdescription,company_fid|
                        tbl_assetgroup,groupname,company_fid|
                        tbl_assetsale,company_fid,voucherno|
                        tbl_assetsaledetails,company_fid|
                        tbl_assetshiftdetails,assetdetail_fid,company_fid|
                        tbl_assetsplit,assetdetail_fid|
                        tbl_assetsplitdetails,assetsplit_fid,newassetdetail_fid,company_fid|
                        tbl_assettypes,company_fid|
                        tbl_assetusers,company_fid|
                        tbl_assetverification,company_fid|
                        tbl_assetverificationdetail,assetverification_fid,assetdetail_fid,company_fid|
                        tbl_assetvouchers,company_fid|
                        tbl_assetvouchervendor,company_fid|
                        tbl_assetwriteoff,company_fid|
                        tbl_assetwriteoffdetails,company_fid|
                        tbl_attachmentstore,attachment_fid,company_fid|
                        tbl_block,company_fid|
                        tbl_blockcalc,assetdetail_fid,period_fid|
                        tbl_blockdetails,depmethod_fid,company_fid|
                        tbl_bookcompanywise,book_fid,company_fid|
                        tbl_books,systembookname,ITBook|
                        tbl_costcenter,costcenter_ParentId,company_fid|
                        tbl_custodian,company_fid|
                        tbl_datewise,assetdetail_fid,period_fid,book_fid,company_fid,currLocation_fid,currCostcenter_fid,currCustodian_fid,currDepartment_fid,currAssetuser_fid,currAssetCategory_Fid,currDepMethod_Fid|
                        tbl_department,company_fid|
                        tbl_depmethodcompanywise,depmethod_fid,company_fid|
                        tbl_depreciationasondate,book_fid,period_fid,subperiod_fid,action_fid|
                        tbl_epcg,assetdetail_fid,company_fid|
                        tbl_epcgexportdetails,company_fid,assetdetail_fid|
                        tbl_headblock,company_fid|
                        tbl_headcategory,company_fid|
                        tbl_insuranceauthority,company_fid|
                        tbl_inwardtypes,company_fid|
                        tbl_location,location_ParentId,company_fid|
                        tbl_manufacturer,company_fid|
                        tbl_ownershiptype,company_fid|
                        tbl_party,company_fid|
                        tbl_periods,book_fid,company_fid,periodfrom,periodto|
                        tbl_reminders ,remindermaster_fid,user_fid,company_fid,type_fid|
                        tbl_reportmain,rptoption_fid,rpt_fid,company_fid|
                        tbl_retrochangedetails,rcm_fid,company_fid,newcategory_fid,oldcategory_fid|
                        tbl_retrochangemaster,book_fid,company_fid,subperiod_fid|
                        tbl_retrospectivedata,currDepMethod_Fid,currAssetCategory_Fid,currAssetuser_fid,rcd_fid,currCustodian_fid,book_fid,currLocation_fid,currCostcenter_fid,subperiod_fid,company_fid,currDepartment_fid,assetdetail_fid,period_fid|
                        tbl_serviceprovider,company_fid|
                        tbl_subperiods,period_fid,company_fid,subperiodfrom,subperiodto|
                        tbl_trackchanges,company_fid|
                        tbl_udfdetails,assetdetail_fid|
                        tbl_usertypes,company_fid|
                        tbl_measurementunit,measurementunitname
                        ";
        foreach (string familyTIds in tableIds.Split('|'))
        {
            string[] id = familyTIds.Split(',');
            // Trimming spaces, tabs and line breaks removes the indentation of the verbatim
            // string, so a line-broken, indented 'tbl_block' becomes 'tbl_block', and
            // 'tbl_reminders ' loses its trailing space.
            string tableName = id[0].Trim(new char[] { ' ', '\n', '\r', '\t' });
            string scriptIndex = "";
            string colName = "";
            bool first = true;
            for (int i = 1; i < id.Length; i++)
            {
                string colNames = id[i];
                colName = colNames.Trim(new char[] { ' ', '\n', '\r', '\t' });

                // The filter matches this exact table and column; a count of zero means no index
                // exists and one must be added.
                dt.DefaultView.RowFilter = " column_name='" + colName + "' and table_name='" + tableName + "'";
                if (dt.DefaultView.Count == 0)
                {
                    // The ALTER TABLE prefix is written once, before the first missing column, so
                    // a table whose columns are all indexed produces no statement.
                    if (first)
                    {
                        scriptIndex = " ALTER TABLE " + tableName + " ";
                        first = false;
                    }
                    // Index names are 'index_' plus the column name; company_fid gives 'ADD INDEX
                    // index_company_fid (company_fid),'.
                    scriptIndex = scriptIndex + "ADD INDEX index_" + colName + " (" + colName + "),";
                }
            }
            // Dropping the trailing comma and adding ';' closes the statement. For tbl_block
            // missing company_fid, the result is ' ALTER TABLE tbl_block ADD INDEX
            // index_company_fid (company_fid);'.
            scriptIndex = scriptIndex.Trim(',');
            if (scriptIndex.Length > 0)
                scriptIndex += ";";
            // All statements are joined with spaces into one batch; a table that needs nothing
            // adds only a space.
            index = index + scriptIndex + " ";
        }
        // The action name and the batch are sent as one string separated by '|'; the generated SQL
        // never contains '|', because the names come from splitting on it.
        fd.InsertData("UpdateIndexForDatabase|" + index);
    }
    private void RepairTables()
    {
        // Both restore paths call this after their schema script has run.
        FamsData fd = (FamsData)GetInstance.GetClass("Repair");
        fd.UpdateData("Repair");
    }
    private void RecreateBalances()
    {
        // Called only from the MySQL path, and only when both chkAdv and chkBal are checked.
        FamsData fd = (FamsData)GetInstance.GetClass("Repair");
        fd.UpdateData("RecreateBalances");
    }

    public void UpdateVersion()
    {
        // Records AppManager.VersionNo through the Version handler; concatenating an empty string
        // passes the value in string form.
        FamsData fd = (FamsData)GetInstance.GetClass("Version");
        fd.UpdateData(AppManager.VersionNo + "");
        // The ReportWriter handler then receives an ImportMaster request for RW.xml beside the
        // page, with FromVerify set to true.
        Hashtable ht = new Hashtable();
        ht["Type"] = "ImportMaster";
        ht["FName"] = Server.MapPath("RW.xml");
        ht["FromVerify"] = true;

        fd = (FamsData)GetInstance.GetClass("ReportWriter");
        fd.InsertData(ht);
    }
    /// <summary>
    /// The parameter is a file path, not a database; the callers pass mymenu.xml or msmenu.xml
    /// depending on the engine.
    /// </summary>
    public void UpdateMenu(string db)
    {
        FamsData fd = (FamsData)GetInstance.GetClass("Pages");
        fd.UpdateData(db);
    }
    private void MsSqlRestore()
    {
        try
        {
            // Unlike the MySQL path, this path runs no PreRepair, stores nothing in Session and
            // skips the index and balance steps.
            string conn = GetConnString();

            FileStream fInStream = new FileStream(Server.MapPath("mssql.db"), FileMode.Open, FileAccess.Read);
            byte[] b = new byte[fInStream.Length];
            fInStream.Read(b, 0, b.Length);

            fInStream.Close();
            string ss = Encoding.ASCII.GetString(b);
            LosFormatter LosFormatter = new LosFormatter();

            DatabaseCompare.MsDatabase DB1 = (DatabaseCompare.MsDatabase)LosFormatter.Deserialize(ss);

            //MyDatabase has all DB object from current DB loaded from the current DB
            DatabaseCompare.MsDatabase DB2 = new DatabaseCompare.MsDatabase(conn, "");
            DB2.LoadObjects();
            ArrayList list = DB1.CompareTo(DB2);

            DAL.MSDataTier DT = new DAL.MSDataTier();
            string sql = DB1.GetChangeScriptFor(DB2, list);
            // The script is shown before it runs; if an exception escapes, the catch block
            // replaces it with the exception text.
            TextBox1.Text = sql;

            if (sql != "")
            {
                while (sql.Contains(";;"))
                {
                    sql = sql.Replace(";;", ";");
                }
                // The script is split into batches at ' GO ' with a space on each side, and each
                // non-empty batch runs on its own; 'A GO B' runs A and then B.
                string[] ss1 = sql.Split(new string[] { " GO " }, StringSplitOptions.None);
                for (int i = 0; i < ss1.Length; i++)
                {
                    if (ss1[i] != "")
                    {
                        DT.UpdateDB(ss1[i], out DT.Err);
                        // A failing batch shows its own message and sets HasError, and the loop
                        // goes on to the next batch.
                        if (DT.Err != "")
                        {
                            DisplayMessage.ShowMessage(0, DT.Err, DT.Err);
                            ViewState["HasError"] = true;
                        }
                    }
                }
            }
            UpdateMenu(Server.MapPath("msmenu.xml"));
            RepairTables();
        }
        catch (Exception ex)
        {
            // The inner exception's message is added when one exists; rethrowing lets
            // btnVerify_Click still show the error.
            TextBox1.Text = ex.Message + "  " + (ex.InnerException != null ? ex.InnerException.Message : "");
            throw;
        }
    }
    private string GetConnString()
    {
        string server = ConfigurationManager.AppSettings["server"];
        string db = Users.DatabaseName;
        // A database the request names is opened only with the user and password the request gives, not the stored ones.
        if (Request.QueryString["Database"] != null && Request.QueryString["Uid"] != null && Request.QueryString["Pwd"] != null)
        {
            // The check uses 'Database' and the read uses 'database'; query-string keys in ASP.NET
            // are case-insensitive, so both name the same value.
            db = Request.QueryString["database"];
        }
        // The config key is computed from the literal 'uid', and the value stored under it goes
        // through Decrypt; a Uid in the query string replaces it.
        string uid = Conversion.C.Decrypt(ConfigurationManager.AppSettings[Conversion.C.Encrypt("uid")]);
        if (Request.QueryString["Uid"] != null)
        {
            uid = Request.QueryString["Uid"];
        }
        string pwd = Conversion.C.Decrypt(ConfigurationManager.AppSettings[Conversion.C.Encrypt("pwd")]);
        if (Request.QueryString["Pwd"] != null)
        {
            pwd = Request.QueryString["Pwd"];
        }
        string dbType = ConfigurationManager.AppSettings["DB"];
        if (Request.QueryString["DB"] != null)
        {
            dbType = Request.QueryString["DB"];
        }

        string collate = "";

        // A non-empty CS setting becomes the whole connection string, unless the query string
        // supplies all three of Database, Uid and Pwd, in which case the string is built from its
        // parts.
        if (Request.QueryString["Database"] == null || Request.QueryString["Uid"] == null || Request.QueryString["Pwd"] == null)
            collate = Conversion.C.Str(System.Configuration.ConfigurationManager.AppSettings["CS"]);

        string conn = "";
        if (collate == "")
        {
            // DbConnectionStringBuilder quotes values that contain separators such as ';', so each
            // part stays a single key/value pair.
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder["server"] = server;
            builder["database"] = db;
            builder["uid"] = uid;
            builder["pwd"] = pwd;
            conn = builder.ConnectionString;
        }
        else
        {
            conn = collate;
        }

        return conn;
    }
    private string GetConnString(string dbname)
    {
        // Server and credentials come only from configuration here; the query string is not
        // consulted.
        string server = ConfigurationManager.AppSettings["server"];
        string uid = Conversion.C.Decrypt(ConfigurationManager.AppSettings[Conversion.C.Encrypt("uid")]);
        string pwd = Conversion.C.Decrypt(ConfigurationManager.AppSettings[Conversion.C.Encrypt("pwd")]);
        string dbType = ConfigurationManager.AppSettings["DB"];

        string collate = Conversion.C.Str(System.Configuration.ConfigurationManager.AppSettings["CS"]);

        string conn = "";
        if (collate == "")
        {
            conn = "server=" + server + ";database=" + Users.DatabaseName + ";uid=" + uid + ";pwd=" + pwd;
        }
        else
        {
            // With CS set, the database value inside CS is swapped for dbname;
            // 'server=s;database=old;uid=u' becomes 'server=s;database=new;uid=u'.
            conn = collate.Replace(GetDbName(collate), dbname);
        }
        return conn;
    }
    public string GetDbName(string conn)
    {
        // Returns the text after the first '=' in the first non-empty segment whose lowercase form
        // contains 'database'. 'Server=s;Database=mydb;Uid=u' gives 'mydb', and an empty string
        // comes back when no segment matches.
        string[] connn = conn.Split(';');
        for (int i = 0; i < connn.Length; i++)
        {
            if (connn[i].Length > 0 && connn[i].ToLower().Contains("database"))
            {
                return connn[i].Substring(connn[i].IndexOf("=") + 1);
            }
        }
        return "";
    }
}
