using System;
using System.Data;
using System.Reflection;
using System.Web.UI.WebControls;

using FAMS;

/// <summary>
/// A company's details (?type=A adds, E edits, V views with &amp;pid). One text box per FieldNames.Company
/// member that MySqlDb.Company reads, named txt + member; Fields pairs a member with its tbl_company column.
/// type=A is the one page that opens without a login (the first company).
/// </summary>
public partial class AddCompany2 : ViewStateToFS.BasePageViewState
{
    /// <summary>
    /// Each entry is "Member" or "Member:column". Member must be a public property of
    /// FieldNames.Company, or SetValue in btnSubmit_Click fails on a null PropertyInfo.
    /// "Leap365:365days" maps property Leap365 to column 365days; "City" maps to column city.
    /// </summary>
    static readonly string[] Fields = {
        "CompanyName", "CompanyCode", "Address", "ContactNo", "ContactNo2", "Mobile", "Fax", "Email", "Website",
        "City", "Pincode", "State", "Country", "Currency", "AutoAsset", "CalcType", "Prefix", "Suffix", "Width",
        "StartNumberWith", "PrefillwithZero", "ReminderDaya:reminderdays", "ReminderDaysForAMCExpiry:amcexpiryreminder",
        "ReminderDaysForInsuranceExpiry:insuranceexpiryreminder", "ExcPurch", "ExcSale", "ExcDiscard",
        "ExcludeSplit:excsplit", "ExcLease", "RoundOff", "OpeningBalSP:subperiodwisedepr",
        "NoSaleDiscDepr:nodiscardsaledepr", "ItDepDetails:itbookdetails", "EnableWorkFlow", "LessThan15Days",
        "Leap365:365days", "ShowDeprDays:savedeprdays", "RecoverDepr", "ISSeasonal", "CarryForwardITDep:carryforwarditdepr",
        "TransferToGeneralReserve", "TransferFromGeneralReserve:tranferfromgeneralreserve", "SlmExpiryRateConstant",
        "SLMResidualValueAfterDepr", "WDVResidualValueBeforeDepr", "DDBMResidualValueAfterDepr", "ResidualValueRoundOff",
        "ConsiderAccDepOnLease", "DevideBydaysIfAssetExpire", "AutoAssetCodeIfDependent", "MatchCostBreakup",
        "EnableCurrency", "LoginMode", "ActiveDirectory_fid" };

    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        if (Users.DatabaseName == "")
            Users.DatabaseName = AppManager.DatabaseName;   // no login yet (the first company): the configured database
        // Text boxes are rebuilt on every request, postbacks included, so posted values reload
        // into them and Field can find them.
        foreach (string f in Fields)
        {
            string m = f.Split(':')[0];
            TableRow tr = new TableRow();
            tr.Cells.Add(new TableCell { Text = m });
            TableCell tc = new TableCell();
            tc.Controls.Add(new TextBox { ID = "txt" + m });
            tr.Cells.Add(tc);
            tblFields.Rows.Add(tr);
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (IsPostBack)
            return;
        string type = Request.QueryString["type"];
        if (type == "A")
        {
            // With no session user, type=A shows Submit without a rights check.
            btnSubmit.Visible = Session["userid"] == null || SetPermissions("A");
            btnSubmit.Text = "Submit";
        }
        else
        {
            btnSubmit.Visible = SetPermissions(type == "E" ? "E" : "A/E");
            btnSubmit.Text = "Update";
            // View mode keeps the button visible but disabled.
            btnSubmit.Enabled = type == "E";
            ViewState["pid"] = Request.QueryString["pid"];
            FieldNames.Company comp = new FieldNames.Company();
            comp.Company_Pid = Conversion.C.Int(Request.QueryString["pid"]);
            DataTable dt = ((FamsData)GetInstance.GetClass("Company")).SelectData(comp);
            // If no row matches pid, every box stays empty.
            if (dt != null && dt.Rows.Count > 0)
                foreach (string f in Fields)
                    Field(f).Text = Conversion.C.Str(dt.Rows[0][Column(f)]);
        }
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        FamsData company = (FamsData)GetInstance.GetClass("Company");
        FieldNames.Company comp = new FieldNames.Company();
        foreach (string f in Fields)
        {
            PropertyInfo p = typeof(FieldNames.Company).GetProperty(f.Split(':')[0]);
            // Int properties are parsed with Conversion.C.Int. Every other property gets the raw
            // text.
            p.SetValue(comp, p.PropertyType == typeof(int) ? (object)Conversion.C.Int(Field(f).Text) : Field(f).Text, null);
        }
        // Without an upload the logo is an empty array, not null.
        comp.CompanyLogo = fuLogo.HasFile ? fuLogo.FileBytes : new byte[0];
        int retrows;
        // The mode comes from the button text set in Page_Load and kept in ViewState, so changing
        // either caption breaks this test.
        if (btnSubmit.Text == "Submit")
            retrows = company.InsertData(comp);
        else
        {
            comp.Company_Pid = Conversion.C.Int(Conversion.C.Str(ViewState["pid"]));
            retrows = company.UpdateData(comp);
        }
        // The popup is told to close only when a row was written.
        if (retrows > 0)
        {
            btnSubmit.Enabled = false;
            hdnIsClose.Value = "1";
        }
    }

    TextBox Field(string f)
    {
        return (TextBox)tblFields.FindControl("txt" + f.Split(':')[0]);
    }

    static string Column(string f)
    {
        string[] s = f.Split(':');
        return s.Length > 1 ? s[1] : s[0].ToLower();
    }
}
