/*
 * Collects filter choices for a relocation report and passes them on through session state. On the
 * first request DefaultLoadDdl fills from/to dropdown pairs for location, cost center, asset
 * category, custodian, department and asset user, plus a book list, from the "LoadDdl" data
 * object. The submit button runs client checks first. btnSetSession_Click reads the packed hidden
 * field hdnFilterIds, every dropdown, the date boxes and the export checkbox into a Hashtable kept
 * in Session["Reports"].
 */
using System;
using System.Collections;
using System.Security.Principal;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.IO;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class RelocationReport : ViewStateToFS.BasePageViewState
{


    protected void Page_Load(object sender, EventArgs e)
    {
        // Submission goes ahead only when checkForm accepts the form and OpenCommonFilter then
        // returns true; any false result cancels the postback.
        btnSubmit.Attributes.Add("onclick", "if(checkForm('aspnetForm', 'ctl00_ContentPlaceHolder1_ddlBook:Book:list:1')) return OpenCommonFilter(); else return false;");
        btnClose.Attributes.Add("onclick", "return gotoroot();");

        if (!IsPostBack)
        {
            // Lists are filled once; on postbacks their items and selections come back from view
            // state, so rebinding here would reset the user's choices.
            DefaultLoadDdl();
        }
    }


    /// <summary>
    /// Expects hdnFilterIds as "name|ids|...": for "Relocation|3,7|" the first '|' is at 10 and the
    /// last at 14, giving repname "Relocation" and ids Substring(11, 3) = "3,7". A value with fewer
    /// than two '|' makes Substring throw.
    /// </summary>
    protected void btnSetSession_Click(object sender, EventArgs e)
    {
        Hashtable ht = new Hashtable();
        // An existing session table is reused and updated in place, so keys not written below keep
        // their values from earlier report requests.
        if (Session["Reports"] != null)
        {
            ht = (Hashtable)Session["Reports"];
        }
        string currstr = hdnFilterIds.Value;
        // The type query-string parameter must be present; a missing one throws on ToString.
        ht["type"] = Request.QueryString["type"].ToString();
        ht["repname"] = currstr.Substring(0, currstr.IndexOf('|'));
        ht["group"] = ddlGroupby.SelectedValue;
        // The display column is derived from the id column, e.g. "location_pid" becomes
        // "locationname", matching the name/id column pairs bound in DefaultLoadDdl.
        ht["groupdisplayfield"] = ddlGroupby.SelectedValue.Replace("_pid", "name");
        ht["grouplevel"] = ddlGroupby.SelectedIndex + 1;
        string curcolids = currstr.Substring(currstr.IndexOf('|') + 1, currstr.LastIndexOf('|') - currstr.IndexOf('|') - 1);
        if (curcolids.Length > 0)
        {
            ht["commonfilterids"] = curcolids;
        }
        else
        {
            // An empty id list is stored as "0" rather than an empty string.
            ht["commonfilterids"] = "0";
        }
        // Dates are stored as typed; nothing parses or checks them here.
        ht["dtFrom"] = txtCommonDateFrom.Text;
        ht["dtTo"] = txtCommonDateTo.Text;
        // Each filter is stored twice, display text under one key and selected id under an old/new
        // key; the "All" entry yields id "0". For lists filled in DefaultLoadDdl a first item is
        // always inserted, so SelectedItem has a value.
        ht["Category"] = ddlAssetCat.SelectedItem.Text;
        ht["oldassetcategory_fid"] = ddlAssetCat.SelectedValue;
        ht["CategoryTo"] = ddlAssetCatTo.SelectedItem.Text;
        ht["newassetcategory_fid"] = ddlAssetCatTo.SelectedValue;
        ht["Location"] = ddlLocation.SelectedItem.Text;
        ht["oldlocation_fid"] = ddlLocation.SelectedValue;
        ht["LocationTo"] = ddlLocationTo.SelectedItem.Text;
        ht["newlocation_fid"] = ddlLocationTo.SelectedValue;
        ht["CostCenter"] = ddlCostCenter.SelectedItem.Text;
        ht["oldcostcenter_fid"] = ddlCostCenter.SelectedValue;
        ht["CostCenterTo"] = ddlCostCenterTo.SelectedItem.Text;
        ht["newcostcenter_fid"] = ddlCostCenterTo.SelectedValue;
        ht["Custodian"] = ddlCustodian.SelectedItem.Text;
        ht["oldcustodian_fid"] = ddlCustodian.SelectedValue;
        ht["CustodianTo"] = ddlCustodianTo.SelectedItem.Text;
        ht["newcustodian_fid"] = ddlCustodianTo.SelectedValue;
        ht["Department"] = ddlDepartment.SelectedItem.Text;
        ht["olddepartment_fid"] = ddlDepartment.SelectedValue;
        ht["DepartmentTo"] = ddlDepartmentTo.SelectedItem.Text;
        ht["newdepartment_fid"] = ddlDepartmentTo.SelectedValue;
        ht["Assetuser"] = ddlUser.SelectedItem.Text;
        ht["oldassetuser_fid"] = ddlUser.SelectedValue;
        ht["AssetuserTo"] = ddlUserTo.SelectedItem.Text;
        ht["newassetuser_fid"] = ddlUserTo.SelectedValue;
        ht["ReportType"] = ddlReportType.SelectedItem.Text;
        ht["ReportTypeid"] = ddlReportType.SelectedValue;
        ht["bookname"] = ddlBook.SelectedItem.Text;
        ht["book"] = ddlBook.SelectedValue;
        ht["amountinwords"] = ddlReportType.SelectedItem.Text;
        ht["amount"] = ddlReportType.SelectedValue;
        // Written back so that a new table is stored when none existed before.
        Session["Reports"] = ht;

        // hdnClose gets "2" when export is ticked and "1" otherwise, carrying the choice back to
        // the browser with the response.
        if (chkExport1.Checked)
        {
            hdnClose.Value = "2";
        }
        else
        {
            hdnClose.Value = "1";
        }
    }

    /// <summary>
    /// Scans the Reports folder under this page's mapped path for .rpt files whose name, from the
    /// third character on, starts with reptype, ignoring case. Display text is the part after the
    /// first underscore, with ".rpt" dropped and underscores turned into spaces. For reptype
    /// "Reloc", "01Reloc_Asset_Move.rpt" matches and yields "Asset Move".
    /// </summary>
    public void LoadReports(string reptype)
    {
        string repdirpath;
        int typelen = reptype.Length;
        repdirpath = Server.MapPath("") + "\\Reports";
        DirectoryInfo dirReports = new DirectoryInfo(repdirpath);
        FileSystemInfo[] fi;
        fi = dirReports.GetFiles("*.rpt");
        foreach (FileSystemInfo f in fi)
        {
            // The length check keeps Substring(2, typelen) inside the file name.
            if (f.Name.Length > (typelen + 2) && f.Name.Substring(2, typelen).ToLower() == reptype.ToLower())
            {
                string reptext = f.Name.Substring(f.Name.IndexOf("_") + 1).Replace(".rpt", "").Replace("_", " ");
                ListItem li = new ListItem(reptext, f.Name);
            }

        }
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Each list pair is bound to the same table and then gets "All" with value "0" at the top, so
    /// a pair always has at least one item even when the table is empty.
    /// </summary>
    public void DefaultLoadDdl()
    {
        DataTable dt = new DataTable();
        FamsData objFamsData;
        objFamsData = (FamsData)GetInstance.GetClass("LoadDdl");
        dt = objFamsData.SelectData("Location");
        if (dt.Rows.Count > 0)
        {
            ddlLocation.DataSource = dt;
            ddlLocation.DataTextField = Conversion.C.Str(dt.Columns["locationname"]);
            ddlLocation.DataValueField = Conversion.C.Str(dt.Columns["location_pid"]);
            ddlLocation.DataBind();

            ddlLocationTo.DataSource = dt;
            ddlLocationTo.DataTextField = Conversion.C.Str(dt.Columns["locationname"]);
            ddlLocationTo.DataValueField = Conversion.C.Str(dt.Columns["location_pid"]);
            ddlLocationTo.DataBind();

        }
        // One ListItem instance is inserted into both lists of the pair; a fresh one is made for
        // each pair.
        ListItem li = new ListItem("All", "0");
        ddlLocation.Items.Insert(0, li);
        ddlLocationTo.Items.Insert(0, li);

        dt = objFamsData.SelectData("CostCenter");
        if (dt.Rows.Count > 0)
        {
            ddlCostCenter.DataSource = dt;
            ddlCostCenter.DataTextField = Conversion.C.Str(dt.Columns["costcentername"]);
            ddlCostCenter.DataValueField = Conversion.C.Str(dt.Columns["costcenter_pid"]);
            ddlCostCenter.DataBind();

            ddlCostCenterTo.DataSource = dt;
            ddlCostCenterTo.DataTextField = Conversion.C.Str(dt.Columns["costcentername"]);
            ddlCostCenterTo.DataValueField = Conversion.C.Str(dt.Columns["costcenter_pid"]);
            ddlCostCenterTo.DataBind();

        }
        li = new ListItem("All", "0");
        ddlCostCenter.Items.Insert(0, li);
        ddlCostCenterTo.Items.Insert(0, li);

        dt = objFamsData.SelectData("AssetCategory");
        if (dt.Rows.Count > 0)
        {
            ddlAssetCat.DataSource = dt;
            ddlAssetCat.DataTextField = Conversion.C.Str(dt.Columns["assetcategoryname"]);
            ddlAssetCat.DataValueField = Conversion.C.Str(dt.Columns["assetcategory_pid"]);
            ddlAssetCat.DataBind();

            ddlAssetCatTo.DataSource = dt;
            ddlAssetCatTo.DataTextField = Conversion.C.Str(dt.Columns["assetcategoryname"]);
            ddlAssetCatTo.DataValueField = Conversion.C.Str(dt.Columns["assetcategory_pid"]);
            ddlAssetCatTo.DataBind();

        }
        li = new ListItem("All", "0");
        ddlAssetCat.Items.Insert(0, li);
        ddlAssetCatTo.Items.Insert(0, li);

        // Books get no "All" entry; their first item has value "0" and reads either "<Select
        // Book>" or "No books defined so far.". This is the list the submit button's checkForm
        // call names.
        dt = objFamsData.SelectData("NonITBook");
        if (dt.Rows.Count > 0)
        {
            ddlBook.DataSource = dt;
            ddlBook.DataTextField = dt.Columns["book_name"].ToString();
            ddlBook.DataValueField = dt.Columns["book_pid"].ToString();
            ddlBook.DataBind();
            li = new ListItem("<Select Book>", "0");
            ddlBook.Items.Insert(0, li);
        }
        else
        {
            li = new ListItem("No books defined so far.", "0");
            ddlBook.Items.Insert(0, li);
        }

        dt = objFamsData.SelectData("Custodian");
        if (dt.Rows.Count > 0)
        {
            ddlCustodian.DataSource = dt;
            ddlCustodian.DataTextField = Conversion.C.Str(dt.Columns["custodianname"]);
            ddlCustodian.DataValueField = Conversion.C.Str(dt.Columns["custodian_pid"]);
            ddlCustodian.DataBind();

            ddlCustodianTo.DataSource = dt;
            ddlCustodianTo.DataTextField = Conversion.C.Str(dt.Columns["custodianname"]);
            ddlCustodianTo.DataValueField = Conversion.C.Str(dt.Columns["custodian_pid"]);
            ddlCustodianTo.DataBind();

        }
        li = new ListItem("All", "0");
        ddlCustodian.Items.Insert(0, li);
        ddlCustodianTo.Items.Insert(0, li);

        dt = objFamsData.SelectData("Department");
        if (dt.Rows.Count > 0)
        {
            ddlDepartment.DataSource = dt;
            ddlDepartment.DataTextField = Conversion.C.Str(dt.Columns["departmentname"]);
            ddlDepartment.DataValueField = Conversion.C.Str(dt.Columns["department_pid"]);
            ddlDepartment.DataBind();

            ddlDepartmentTo.DataSource = dt;
            ddlDepartmentTo.DataTextField = Conversion.C.Str(dt.Columns["departmentname"]);
            ddlDepartmentTo.DataValueField = Conversion.C.Str(dt.Columns["department_pid"]);
            ddlDepartmentTo.DataBind();

        }
        li = new ListItem("All", "0");
        ddlDepartment.Items.Insert(0, li);
        ddlDepartmentTo.Items.Insert(0, li);

        dt = objFamsData.SelectData("AssetUser");
        if (dt.Rows.Count > 0)
        {
            ddlUser.DataSource = dt;
            ddlUser.DataTextField = dt.Columns["assetusername"].ToString();
            ddlUser.DataValueField = dt.Columns["assetuser_pid"].ToString();
            ddlUser.DataBind();

            ddlUserTo.DataSource = dt;
            ddlUserTo.DataTextField = dt.Columns["assetusername"].ToString();
            ddlUserTo.DataValueField = dt.Columns["assetuser_pid"].ToString();
            ddlUserTo.DataBind();

        }
        li = new ListItem("All", "0");
        ddlUser.Items.Insert(0, li);
        ddlUserTo.Items.Insert(0, li);


    }
}
