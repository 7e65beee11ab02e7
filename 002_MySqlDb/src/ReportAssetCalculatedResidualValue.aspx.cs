/*
 * Builds a residual-value report for the assets of one book and one period. The user picks a book,
 * which fills the period list. The submit button then shows the grid and rebinds it. On rebind,
 * BindGrid asks the GetReport class for the asset rows and adds three computed columns to each
 * row. These hold the residual value, its type and the resulting amount, taken from the asset or
 * else from its category.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using FieldNames;
using System.Data.SqlClient;
using System.Collections;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

public partial class ReportAssetCalculatedResidualValue : ViewStateToFS.BasePageViewState
{   
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // The book list is filled only once. Later postbacks keep the selection and items
            // through ViewState.
            loadBook();
        }
    }
    protected void btnsubmit_Click(object sender, EventArgs e)
    {
        divGriddata.Visible = true;
        // Rebind makes the grid raise NeedDataSource. That handler only loads data once
        // divGriddata is visible, so the grid stays empty until this button is pressed.
        dgData.Rebind();
    }
    void loadBook()
    {
        FamsData gd = (FamsData)GetInstance.GetClass("LoadDdl");
        DataTable dt = gd.SelectData("NonITBook");

        if (dt.Rows.Count > 0)
        {
            ddlBook.DataSource = dt;
            ddlBook.DataTextField = dt.Columns["book_name"].ToString();
            ddlBook.DataValueField = dt.Columns["book_pid"].ToString();
            ddlBook.DataBind();

            // The placeholder is inserted at the top after binding, with value "0", so the bound
            // books come after it.
            System.Web.UI.WebControls.ListItem li = new System.Web.UI.WebControls.ListItem("<Select Book>", "0");
            ddlBook.Items.Insert(0, li);
        }
        else
        {
            System.Web.UI.WebControls.ListItem li = new System.Web.UI.WebControls.ListItem("No books defined so far.", "0");
            ddlBook.Items.Insert(0, li);
        }
    }
    protected void ddlBook_SelectedIndexChanged(object sender, EventArgs e)
    {
        LoadPeriod();
    }
    void LoadPeriod()
    {
        FamsData gd = (FamsData)GetInstance.GetClass("LoadDdl");
        // The book id is added to the request key after a pipe, for example "Period|3" for book 3.
        DataTable dt = gd.SelectData("Period" + "|" + ddlBook.SelectedValue);
        // The old items are cleared first, so periods of a previously selected book do not remain.
        ddlPeriod.Items.Clear();
        ddlPeriod.DataSource = dt;
        ddlPeriod.DataTextField = "period";
        ddlPeriod.DataValueField = "period_pid";
        ddlPeriod.DataBind();
    }

    public void BindGrid()
    {
        Hashtable ht = new Hashtable();
        FamsData fd = (FamsData)GetInstance.GetClass("GetReport");

        ht["Type"] = "GetAssetCalulatedResidualValue";

        string sPeriodFrom ="";
        string sPeriodTo = "";
        string Period = "";

        if (ddlPeriod.SelectedItem != null)
        {
            // The period text is expected to be like "X To Y". The separator is swapped for an
            // underscore and split, so "X To Y" gives PeriodFrom "X" and PeriodTo "Y". With no
            // period selected, both stay empty.
            Period = ddlPeriod.SelectedItem.Text.ToString().Replace(" To ","_");
            sPeriodFrom = Conversion.C.Str(Period.Split('_').GetValue(0));
            sPeriodTo = Conversion.C.Str(Period.Split('_').GetValue(1));
        }

        ht["BookId"] = ddlBook.SelectedValue;
        ht["PeriodFrom"] = sPeriodFrom;
        ht["PeriodTo"] = sPeriodTo;

        DataTable dt = fd.SelectData(ht);


        // These three columns are added to the result for the grid to show. They are filled row by
        // row below.
        dt.Columns.Add("ColResidualvalue");
        dt.Columns.Add("ColResidualtype");
        dt.Columns.Add("ColcalulatedResidualValue");
        double calulatedResidualValue = 0;
        double assetcost = 0;
        if (dt != null && dt.Rows.Count > 0)
        {
           
            for (int k = 0; k < dt.Rows.Count; k++)
            {
                DataRow drSch = dt.Rows[k];
                assetcost = Conversion.C.Flt(drSch["assetcost"]);
                // The asset's own residual value takes precedence. The category's value is used
                // only when the asset's value is not greater than zero.
                if (Conversion.C.Int(drSch["assetresidualval"]) > 0)
                {
                    calulatedResidualValue = Conversion.C.Flt(drSch["assetresidualval"]);
                    if (Conversion.C.Str(drSch["assetresidualtype"]) == "%")
                    {
                        drSch["ColResidualvalue"]= calulatedResidualValue;
                        drSch["ColResidualtype"] = drSch["assetresidualtype"];
                        // A percentage type gives a share of the asset cost. For example, 10 with
                        // a cost of 5000 gives (10/100)*5000 = 500.
                        drSch["ColcalulatedResidualValue"] = (calulatedResidualValue/100) * assetcost;
                    }
                    else if (Conversion.C.Str(drSch["assetresidualtype"]) == "=")
                    {
                        drSch["ColResidualvalue"] = calulatedResidualValue;
                        drSch["ColResidualtype"] = drSch["assetresidualtype"];
                        // An "=" type means the value is a fixed amount, so it is used as the
                        // calculated value unchanged.
                        drSch["ColcalulatedResidualValue"] = calulatedResidualValue;
                    }
                }
                else if (Conversion.C.Int(drSch["assetcatresidualval"]) > 0)
                {
                    calulatedResidualValue = Conversion.C.Flt(drSch["assetcatresidualval"]);
                    if (Conversion.C.Str(drSch["assetcatresidualtype"]) == "%")
                    {
                        drSch["ColResidualvalue"] = calulatedResidualValue;
                        drSch["ColResidualtype"] = drSch["assetcatresidualtype"];
                        drSch["ColcalulatedResidualValue"] = (calulatedResidualValue / 100) * assetcost;
                    }
                    else if (Conversion.C.Str(drSch["assetcatresidualtype"]) == "=")
                    {
                        drSch["ColResidualvalue"] = calulatedResidualValue;
                        drSch["ColResidualtype"] = drSch["assetcatresidualtype"];
                        drSch["ColcalulatedResidualValue"] = calulatedResidualValue;
                    }
                }
                else
                {
                    // When neither the asset nor the category has a positive value, the row shows
                    // zero with an empty type.
                    drSch["ColResidualvalue"] = 0;
                    drSch["ColResidualtype"] = "";
                    drSch["ColcalulatedResidualValue"] = 0;
                }
            }
        }

        dgData.DataSource = dt;
    }
    protected void dgData_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        if (divGriddata.Visible)
        {
            BindGrid();
        }
    }
}
