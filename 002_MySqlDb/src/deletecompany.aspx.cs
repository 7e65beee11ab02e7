/*
 * Deletes one company and all its rows from a chosen database. On first load, the database list
 * comes from the databaselist app setting, the configured default is preselected, and the company
 * list is filled from tbl_company. Each database choice is saved to Users.DatabaseName before the
 * company list is reloaded. The delete button runs a fixed series of child-table deletes one by
 * one and tolerates some error texts. It removes the tbl_company row only when no other error
 * occurred, and reports every failure in lblMsg.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Configuration;
using ViewStateToFS;
using Conversion;

public partial class deletecompany : BasePageViewState 
{
    /// <summary>
    /// Used by every query on the page; its Err field receives the error text of each call through
    /// the out argument.
    /// </summary>
    DAL.DataTier dtr = new DAL.DataTier();
    protected void Page_Load(object sender, EventArgs e)
    {
        if(!IsPostBack)
        {
            LoadDbNames();
        }
    }

    /// <summary>
    /// Any exception in these steps is caught and dropped, so the later steps, including LoadDdl,
    /// are skipped without a message.
    /// </summary>
    private void LoadDbNames()
    {
        try
        {
            System.Configuration.Configuration rootWebConfig = WebConfigurationManager.OpenWebConfiguration("~");
            DataTable dtbl = new DataTable();
            // The setting is a comma-separated list; for example "db1, db2" gives two rows with no
            // trimming, so the space before db2 stays in its value.
            string dbl = C.Str(rootWebConfig.AppSettings.Settings["databaselist"].Value);
            string[] ddbl = dbl.Split(',');
            
            int i = ddbl.Length;
            DataRow dr;
            dtbl.Columns.Add("dbase");
            for (int j = 0; j < i; j++)
            {
                dr = dtbl.NewRow();
                dr["dbase"] = ddbl[j];
                dtbl.Rows.Add(dr);
            }
            ddlDatabaseName.DataSource = dtbl;
            ddlDatabaseName.DataValueField = C.Str(dtbl.Columns["dbase"]);
            ddlDatabaseName.DataTextField = C.Str(dtbl.Columns["dbase"]);
            ddlDatabaseName.DataBind();
            // The placeholder is inserted after DataBind, since binding replaces the items, and
            // index 0 puts it at the head of the list.
            ListItem liTOAdd = new ListItem("<Please select>", "0");
            ddlDatabaseName.Items.Insert(0, liTOAdd);
            // Preselects the database app setting; if that name is not among the bound items, the
            // setter throws and the catch ends loading before LoadDdl.
            ddlDatabaseName.SelectedValue = C.Str(rootWebConfig.AppSettings.Settings["database"].Value);
            // The selected name is stored before LoadDdl, both in this path and in the selection
            // handler below.
            Users.DatabaseName = ddlDatabaseName.SelectedValue;
            LoadDdl();
        }
        catch (Exception)
        {
        }
    }

    protected void ddlDatabaseName_SelectedIndexChanged(object sender, EventArgs e)
    {
        Users.DatabaseName = ddlDatabaseName.SelectedValue;
        LoadDdl();
    }

    private void LoadDdl()
    {
        ddlCompany.Items.Clear();
        // The list is cleared first, so a null table from a failed query leaves it empty rather
        // than showing the previous database's companies.
        DataTable dt = dtr.ExecuteDataTable("select * from tbl_company", out dtr.Err);
        if (dt != null)
        {
            ddlCompany.DataSource = dt;
            ddlCompany.DataTextField = "companyname";
            ddlCompany.DataValueField = "company_pid";
            ddlCompany.DataBind();
        }
    }

    /// <summary>
    /// Statements run in order, children before parents: block balances, block calculations, UDF
    /// details and rights are removed through subqueries before tbl_block, tbl_assetdetails,
    /// tbl_udfmaster and tbl_usertypes are deleted.
    /// </summary>
    protected void btnDel_Click(object sender, EventArgs e)
    {
        string sSQL = "";
        // The selected value is converted to an integer, so only a number is placed into the
        // statements below.
        int companyid = C.Int(ddlCompany.SelectedValue);
        sSQL += "delete from tbl_assetattachments where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_assetblockbalances where block_fid in (select block_pid from tbl_block where company_fid=" + companyid + ");";
        // Besides this company's rows, this removes balances of any company whose block no longer
        // exists in tbl_block.
        sSQL += "delete from tbl_assetblockbalances where block_fid not in (select block_pid from tbl_block );";
        sSQL += "delete from tbl_assetcost where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_assetrates where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_assetdetailbalances where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_assetwriteoffdetails where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_assetsaledetails where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_assetdiscarddetails where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_assetsplitdetails where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_assetamcdetails where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_assetinsurancedetails where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_assetmarketvaluationdetails where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_assetrelocationdetails where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_assetvouchers where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_assetwriteoff where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_assetsale where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_assetdiscard where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_assetamc where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_assetinsurance where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_assetmarketvaluation where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_assetsplit where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_assetrelocation where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_blockcalc where assetdetail_fid in (select assetdetail_pid from tbl_assetdetails where company_fid=" + companyid + ");";
        // Same pattern: block calculations whose asset detail is gone are removed for every
        // company.
        sSQL += "delete from tbl_blockcalc where assetdetail_fid not in (select assetdetail_pid from tbl_assetdetails );";
        sSQL += "delete from tbl_assetdetails where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_assets where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_blockdetails where company_fid=" + companyid + ";";        
        sSQL += "delete from tbl_assetcategorydetails where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_assetcategory where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_location where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_costcenter where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_custodian where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_department where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_assetusers where company_fid=" + companyid + ";";

        sSQL += "delete from tbl_assetcostbreakup where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_assetdetailbalancesview where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_assethistory where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_assetimpairmentdetails where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_assetimpairment where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_assetvouchervendor where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_attachmentstore where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_barcodeprofile where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_block where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_bookcompanywise where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_datewise where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_depmethodcompanywise where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_epcg where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_epcgexportdetails where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_headblock where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_headcategory where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_insuranceauthority where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_manufacturer where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_measurementunit where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_party where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_periods where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_reminders where company_fid=" + companyid + ";";
        // A third pass on tbl_blockcalc, this time by company_fid, after the two subquery deletes
        // earlier.
        sSQL += "delete from tbl_blockcalc where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_reportmain where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_reportoptions where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_retrochangedetails where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_retrochangemaster where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_retrospectivedata where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_serviceprovider where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_subperiods where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_trackchanges where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_udfdetails where udf_fid in (select udf_pid from tbl_udfmaster where company_fid=" + companyid + ");";
        sSQL += "delete from tbl_udfdetails where udf_fid not in (select udf_pid from tbl_udfmaster );";
        sSQL += "delete from tbl_udfmaster where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_usermaster where company_fid=" + companyid + ";";
        sSQL += "delete from tbl_rights where usertype_id_fk in (select usertype_id_pk from tbl_usertypes where company_fid=" + companyid + ");";
        sSQL += "delete from tbl_rights where usertype_id_fk not in (select usertype_id_pk from tbl_usertypes );";
        // The last statement has no trailing semicolon, so the split below yields no empty final
        // entry.
        sSQL += "delete from tbl_usertypes where company_fid=" + companyid;
        // Splitting on ';' works because no statement contains a semicolon inside it; each piece
        // is sent by its own UpdateDB call.
        string[] sqls = sSQL.Split(';');
        string allerrors = "";
        bool bPending = false;
        for (int x = 0; x < sqls.Length; x++)
        {
            dtr.UpdateDB(sqls[x], out dtr.Err);
            // A non-empty Err marks a failed statement; its SQL and message are appended as HTML
            // for the label.
            if (dtr.Err != "")
            {
                allerrors += "<b>SQL : </b> " + sqls[x] + "  <b>ERROR : </b>" + dtr.Err + "<br/>";
                // Matching is case-insensitive: messages containing "exist", "unknown" or
                // "updatable", such as a table missing from this database, are only reported,
                // while any other failure sets bPending and blocks the company delete.
                if (!dtr.Err.ToLower().Contains("exist") && !dtr.Err.ToLower().Contains("unknown") && !dtr.Err.ToLower().Contains("updatable"))
                {
                    {
                        bPending = true;
                    }
                }
            }
        }
        // Even when bPending stops the final delete, the statements that succeeded above are not
        // undone here.
        if (!bPending)
        {
            // The tbl_company row goes last, after every table filtered by company_fid.
            dtr.UpdateDB("delete from tbl_company where company_pid=" + companyid, out dtr.Err);
            if (dtr.Err != "")
                allerrors += "<b>SQL : </b> delete from tbl_company where company_pid=" + companyid + "  <b>ERROR : </b>" + dtr.Err + "<br/>";
            else
            {
                allerrors += "<b>Company Deleted</b>";
                // Reloads the company list so the deleted company no longer appears.
                LoadDdl();
            }
        }
        else
            allerrors += "<b>Company could not be deleted</b>";
        // All messages, both errors and the result line, are shown together, and the HTML tags in
        // them render as markup.
        lblMsg.Text = allerrors;
    }
}
