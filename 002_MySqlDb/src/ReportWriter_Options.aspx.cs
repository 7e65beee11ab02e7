/*
 * Edits a report's print options: paper size, orientation, four margins, name, inactive flag and a
 * set of Style_ columns. The read-only properties read the query string afresh on every access.
 * LoadData fills the form from the "ReportOptions" row and packs each Style_ column into a
 * bracketed string held in hdnStyle for client script. On submit, each style value is pulled back
 * out of hdnStyle by name and saved together with the other fields. A positive save count sets
 * hdnClose to "1".
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Conversion;
using ViewStateToFS;

public partial class ReportWriter_Options : BasePageViewState
{
    public string Mode
    {
        get
        {
            return Request.QueryString["type"];
        }
    }
    /// <summary>
    /// Each property read parses the query string again; nothing is cached.
    /// </summary>
    public int RptMainID
    {
        get
        {
            return C.Int(Request.QueryString["RptMainID"]);
        }
    }
    public string MasterID
    {
        get
        {
            return C.Str(Request.QueryString["MasterID"]);
        }
    }
    public int OptionID
    {
        get
        {
            return C.Int(Request.QueryString["OptionID"]);
        }
    }
    public bool FromRPt
    {
        get
        {
            return C.Bool(Request.QueryString["FromRPt"]);
        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // SetPermissions("A/E") decides whether the save button appears at all.
        bool CanAmend = SetPermissions("A/E");


        btnSubmit.Visible = CanAmend;
        // SubmitData runs on the client first, and its return value decides whether the postback
        // happens.
        btnSubmit.Attributes.Add("onclick", "return SubmitData();");

        btnCancel.Attributes.Add("onclick", "MDI.Close();return false;");


        if (!Page.IsPostBack)
        {
            // The list must be bound before LoadData so that the stored papersize can be selected
            // among its items.
            string[] papersizes = "Letter,A2,A3,A4,A5,A6,B4,B5,D,_11x17,10 x 14,Tabloid,Ledger,Legal,Statement,Executive,Folio,Note,Envelope,Envelope Monarch".Split(',');
            ddlPageSize.DataSource = papersizes;
            ddlPageSize.DataBind();
            LoadData();

            // The name row is hidden when the page is opened with FromRPt.
            trName.Visible = !FromRPt;

        }
    }
    public void LoadData()
    {
        FamsData famsData = (FamsData)GetInstance.GetClass("ReportWriter");
        Hashtable ht = new Hashtable();
        ht["Type"] = "ReportOptions";
        ht["RptMainID"] = RptMainID;
        ht["MasterID"] = MasterID;
        ht["OptionID"] = OptionID;
        ht["FromRPt"] = FromRPt;
        DataTable dt = famsData.SelectData(ht);

        if (dt != null && dt.Rows.Count > 0)
        {
            DataRow dr = dt.Rows[0];

            ddlPageSize.SelectedValue = C.Str(dr["papersize"]);
            hdnStyle.Value = GetStyleArray(dt);
            txtName.Text = C.Str(dr["optionname"]);
            rdoLandscape.Checked = C.Bool(dr["islandscape"]);
            rdoPortrait.Checked = !rdoLandscape.Checked;
            txtTopMargin.Text = C.Dbl(dr["margintop"]).ToString();

            txtLeftMargin.Text = C.Dbl(dr["marginleft"]).ToString();
            txtBottomMargin.Text = C.Dbl(dr["marginbottom"]).ToString();
            txtRightMargin.Text = C.Dbl(dr["marginright"]).ToString();
            chkInactive.Checked = C.Bool(dr["inactive"]);
            // The comparison ignores case; when the option row's rpt_fid equals MasterID, the
            // inactive checkbox is hidden.
            if (C.Str(dr["rpt_fid"]).ToLower() == MasterID.ToLower())
            {
                chkInactive.Visible = false;
            }
            else
            {
                chkInactive.Visible = true;
            }

        }
        else
        {
            // With no option row, the client still receives an empty array "[]".
            hdnStyle.Value = "[]";

            chkInactive.Visible = false;
        }
    }
    private string GetStyleArray(DataTable dt)
    {
        // Example: Style_Item "a" and Style_Item2 "b" produce "['Style_Item:a','Style_Item2:b']".
        // The trim removes the trailing comma, and a table with no Style_ columns gives "[]".
        string style = "[";

        for (int i = 0; i < dt.Columns.Count; i++)
        {
            if (dt.Columns[i].ColumnName.StartsWith("Style_"))
            {
                style += "'" + dt.Columns[i].ColumnName + ":" + C.Str(dt.Rows[0][i]) + "',";
            }
        }
        style = style.Trim(new char[] { ',', ' ' });
        style += "]";
        return style;
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        FamsData famsData = (FamsData)GetInstance.GetClass("ReportWriter");
        Hashtable ht = new Hashtable();

        ht["Type"] = "ReportOptionSave";
        ht["RptMainID"] = RptMainID;
        ht["OptionID"] = OptionID;
        ht["FromRPt"] = FromRPt;
        ht["Inactive"] = C.Int(chkInactive.Checked);
        ht["ConfigName"] = txtName.Text;
        ht["PaperSize"] = ddlPageSize.SelectedValue;
        ht["islandscape"] = rdoLandscape.Checked;

        ht["TopM"] = C.Dbl(txtTopMargin.Text);
        ht["LeftM"] = C.Dbl(txtLeftMargin.Text);
        ht["BottomM"] = C.Dbl(txtBottomMargin.Text);
        ht["RightM"] = C.Dbl(txtRightMargin.Text);
        // Each style value is looked up by name in whatever the client has written back into
        // hdnStyle.
        ht["Style_ReportTitle"] = ReportWriterEngine.GetFieldValue(hdnStyle.Value, "Style_ReportTitle");
        ht["Style_ReportHeader"] = ReportWriterEngine.GetFieldValue(hdnStyle.Value, "Style_ReportHeader");
        ht["Style_GroupHeader"] = ReportWriterEngine.GetFieldValue(hdnStyle.Value, "Style_GroupHeader");
        ht["Style_Item"] = ReportWriterEngine.GetFieldValue(hdnStyle.Value, "Style_Item");
        ht["Style_Alternating"] = ReportWriterEngine.GetFieldValue(hdnStyle.Value, "Style_Alternating");
        ht["Style_GroupFooter"] = ReportWriterEngine.GetFieldValue(hdnStyle.Value, "Style_GroupFooter");
        ht["Style_ReportFooter"] = ReportWriterEngine.GetFieldValue(hdnStyle.Value, "Style_ReportFooter");
        int count = famsData.InsertData(ht);
        // This rewrite runs whether or not the save succeeded. Because "],[" is replaced before
        // "},{", the "],[" produced by the last step is not turned into "','".
        hdnStyle.Value = hdnStyle.Value.Replace("],[", "','").Replace("{[", "['").Replace("]}", "']").Replace("},{", "],[");
        if (count > 0)
        {
            // On zero or fewer saved rows hdnClose keeps its previous value.
            hdnClose.Value = "1";
        }
    }
}
