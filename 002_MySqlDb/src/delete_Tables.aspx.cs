/*
 * An administration page that connects as root to a MySQL server named in a text box, lists its
 * schemas, and shows which tables from a fixed application list exist in the chosen schema. It
 * then empties the tables the user selects. Schema and table lookups go through
 * information_schema, while deletes and the free-form statement box connect to the selected
 * schema. Each database call builds its own connection string and DataTier from the current text
 * box values.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.Common;

using DAL;
using Conversion;
using FieldNames;
using Zen.Barcode;

public partial class delete_Tables : ViewStateToFS.BasePageViewState
{
    DataTier dtr = new DataTier();
    protected void Page_Load(object sender, EventArgs e)
    {
        // The grid's client save routine runs before the delete posts back; a false return cancels
        // the postback.
        btnDelete.Attributes.Add("onclick", "return SG_SaveData('dgData');");
        if (!IsPostBack)
        { 
            btnDelete.Visible = false;
            txtServer.Text = "localhost";
        }
        


    }

    public void LoadDdl()
    {
        trDdl.Visible = false;
        ddlDatabase.Items.Clear();

        dgData.Visible = false;
        btnDelete.Visible = false;
        // The unqualified tables name resolves because the connection's default database is
        // information_schema.
        string qry = " select distinct table_schema from " +
                   " tables where table_schema <>'information_schema' " ;
                     
        string connstring = "Data Source=" + txtServer.Text + ";Database=" +
            "information_schema;User ID=root;Password=" + txtPwd.Text   ;
        
        DataTier dtr = new DataTier(connstring); 
        DataTable dt = dtr.ExecuteDataTable(qry.ToString(), out dtr.Err);

        // A null table means the query failed, and the DataTier error text is shown instead.
        if (dt != null )
        {
            ddlDatabase.DataSource = dt;
            ddlDatabase.DataTextField = C.Str(dt.Columns["table_schema"]);
            ddlDatabase.DataValueField = C.Str(dt.Columns["table_schema"]);
            ddlDatabase.DataBind();
            pnlQry.Visible = true;
            trDdl.Visible = true;
        }
        else lblMsg.Text = dtr.Err;

        // With at least one schema, the grid is filled straight away for the dropdown's first
        // entry.
        if (ddlDatabase.Items.Count > 0)
        {
            BindGrid();
        }
    }
    public void BindGrid()
    {
        dgData.Visible = true;
        btnDelete.Visible = true;

        // Adds the delete button to the grid's toolbar each time the grid is bound.
        GridExtender1.Grids["dgData"].AddToToolBar(btnDelete);

        //--filter out non requisite tables---
        string knownTables = "tbl_company,tbl_assetamc,tbl_assetamcdetails,tbl_assetblockbalances,tbl_assetcategory,tbl_assetcategorydetails,tbl_assetcost,tbl_assetdetailbalances,tbl_assetdetails,tbl_assetdiscard,tbl_assetdiscarddetails,tbl_assetinsurance,tbl_assetinsurancedetails,tbl_assetmarketvaluation,tbl_assetmarketvaluationdetails,tbl_assetrates,tbl_assetrelocation,tbl_assetrelocationdetails,tbl_assets,tbl_assetsale,tbl_assetsaledetails,tbl_assetshiftdetails,tbl_assetsplit,tbl_assetsplitdetails,tbl_assetusers,tbl_assetverification,tbl_assetverificationdetail,tbl_assetvouchers,tbl_assetvouchervendor,tbl_assetwriteoff,tbl_assetwriteoffdetails,tbl_block,tbl_blockcalc,tbl_blockdetails,tbl_bookcompanywise,tbl_costcenter,tbl_custodian,tbl_department,tbl_depmethodcompanywise,tbl_headblock,tbl_insuranceauthority,tbl_location,tbl_manufacturer,tbl_measurementunit,tbl_party,tbl_periods,tbl_reminders,tbl_rights,tbl_serviceprovider,tbl_trackchanges,tbl_udfdetails,tbl_udfmaster,tbl_assetattachments,tbl_assetcostbreakup,tbl_assetdetailbalancesview,tbl_assethistory,tbl_assetimpairment,tbl_assetimpairmentdetails,tbl_attachmentstore,tbl_barcodeprofile,tbl_datewise,tbl_depreciationasondate,tbl_epcg,tbl_epcgexportdetails,tbl_headcategory,tbl_reportmain,tbl_reportoptions,tbl_retrochangedetails,tbl_retrochangemaster,tbl_retrospectivedata,tbl_rptmaster,tbl_subperiods,tbl_usermaster,tbl_usertypes";

        // The comma list becomes a quoted IN list by replacing each comma with ','. For example,
        // "tbl_a,tbl_b" yields ('tbl_a','tbl_b'). The schema name has its backslashes and then its
        // quotes doubled before being embedded. Only listed tables that exist in the schema
        // appear.
        string query = "select table_name from tables where table_schema = '" + ddlDatabase.SelectedItem.Text.Replace("\\", "\\\\").Replace("'", "''") + "'" +
            " and table_name in ('" + knownTables.Replace(",", "','") + "')";


        string connstring = "Data Source=" + txtServer.Text + ";Database=" +
            "information_schema" + ";User ID=root;Password=" + txtPwd.Text; 
       
        DataTier dtr = new DataTier(connstring); 
        DataTable dt = dtr.ExecuteDataTable(query.ToString(), out dtr.Err);
        GridExtender1.Grids["dgData"].BindGrid(dt);

        lblMsg.Text = "";
    }

    protected void ddlDatabase_SelectedIndexChanged(object sender, EventArgs e)
    {
        BindGrid();
        lblMsg.Text = "";
        lblUodate.Text = "";
    }
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        string connstring = "Data Source=" + txtServer.Text + ";Database=" +
             ddlDatabase.SelectedItem.Text + ";User ID=root;Password=" + txtPwd.Text; 

        DataTier dtr = new DataTier(connstring); 
        
        string[] key = GridExtender1.Grids["dgData"].SelectedKeys;

        string query = "";
        string msg = "";
        // Each selected key is a table name and gets its own DELETE IGNORE, which removes all rows
        // but keeps the table, e.g. `famsdb`.`tbl_party`, with backticks in names doubled.
        if (key.Length > 0)
        {
            for (int i = 0; i < key.Length; i++)
            {
                query = "delete ignore from `" + ddlDatabase.SelectedItem.Text.Replace("`", "``") + "`.`" + key[i].ToString().Replace("`", "``") + "`";

                dtr.UpdateDB(query, out dtr.Err);
                // A non-empty Err after a statement is appended to the message with the SQL text,
                // and the loop goes on to the next table.
                if (dtr.Err != "")
                {
                    msg = msg + "<b>SQL : </b> " + query + "  <b>ERROR : </b>"
                 + dtr.Err + "<br/>";
                }
            }
        }

        // The success text appears only when no statement left an error, which includes the case
        // where nothing was selected.
        lblMsg.Text = msg.Trim() == "" ? "All records deleted" : msg;
    }

    public void getallIP()
    {
    }
    protected void btnLoadDdl_Click(object sender, EventArgs e)
    {
        LoadDdl();
        lblUodate.Text = "";
    }
    protected void btnFire_Click(object sender, EventArgs e)
    {
        // The statement runs as typed against the selected schema, and the label shows either the
        // affected-row count or the error text.
        string query = txtQuery.Text ;
        string connstring = "Data Source=" + txtServer.Text + ";Database=" +
             ddlDatabase.SelectedItem.Text + ";User ID=root;Password=" + txtPwd.Text; 

        DataTier dtr = new DataTier(connstring); 
        
        int result= dtr.UpdateDB(query , out dtr.Err);
        lblUodate.Text = dtr.Err == "" ? result +" rows Updated" : dtr.Err;

    }
}
