/*
 * Collects report parameters and stores them in session. On the first request, the query-string
 * type decides which rows of the form show and how the period lists are labelled. The book list is
 * filled then; choosing a book, or loading the page for DepCalculationIT, fills the from and to
 * period lists through LoadPeriod. The submit button first runs client-side checkForm and then
 * OpenCommonFilter. btnSetSession_Click then merges the chosen book, periods, grouping, amount
 * unit and filter ids into the Hashtable in Session["Reports"] and sets hdnClose.
 */
#region " NameSpaces "

using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using FAMS;
using FieldNames;
using System.IO;

#endregion

public partial class ScheduleBookwise : ViewStateToFS.BasePageViewState
{

    protected void Page_Load(object sender, EventArgs e)
    {
        btnClose.Attributes.Add("onclick", "return gotoroot();");

        if (!IsPostBack)
        {
            // The book list is filled once; periods depend on the chosen book, so
            // ddlBook_SelectedIndexChanged loads them later.
            LoadDdl();            

            #region " Report type "

            // These three types show the group-by row; the shift report then also hides TR1 and
            // the second group-by row, matching btnSetSession_Click reading only ddlGroup for it.
            if (Request.QueryString["type"] == "Register" || Request.QueryString["type"] == "DepCalculationNonIT" || 
                Request.QueryString["type"] == "DepCalculationShift")
            {
                trGroupBy.Visible = true;
                trReport.Visible = false;
                lblPeriod.Text = "from";
                lblTo.Text = "to";
                if (Request.QueryString["type"] == "DepCalculationShift")
                {
                    TR1.Visible = false;
                    trGroupBy2.Visible = false;
                }
            }
            else if (Request.QueryString["type"] == "DepCalculationIT")
            {

                // DepCalculationIT hides the book and to-period rows and loads periods at once,
                // because its period query takes no book.
                trBook.Visible = false;
                TR1.Visible = false;
                trGroupBy.Visible = false;
                trGroupBy2.Visible = false;
                trReport.Visible = false;
                trTo.Visible = false;
                lblPeriod.Text = "";
                pnlSubmit.Width = Unit.Pixel(310);
                LoadPeriod();
            }
            else if (Request.QueryString["type"] == "DepCalculationLoc")
            {
                TR1.Visible = false;
                trGroupBy.Visible = false;
                trGroupBy2.Visible = false;
                trReport.Visible = false;
                lblPeriod.Text = "from";
                lblTo.Text = "to";
                pnlSubmit.Width = Unit.Pixel(310);
            }
            else if (Request.QueryString["type"] == "DepComparison")
            {
                trGroupBy.Visible = false;
                // The comparison report uses the two period lists as two separate periods rather
                // than as a range.
                lblPeriod.Text = "Period 1";
                lblTo.Text = "Period 2";
                trReport.Visible = false;                

            }
            else if (Request.QueryString["type"] == "ScheduleBW")
            {
                trReport.Visible = false;
                lblPeriod.Text = "from";
                lblTo.Text = "to";
            }
            else if (Request.QueryString["type"] == "DepCalculationMonthwise")
            {
                TR1.Visible = false;
                trGroupBy.Visible = false;
                trGroupBy2.Visible = false;
                trReport.Visible = false;
                lblPeriod.Text = "from";
                lblTo.Text = "to";
                Label2.Visible = false;
                ddlAmountIn.Visible = false;
                // Month-wise shows the period-selection choice, whose value LoadPeriod reads, and
                // hides the amount-unit list.
                trPeriodselection.Visible = true;
            }

            #endregion
        }

        #region " For Validations "

        // This block runs on every request and picks the required fields by which lists are
        // visible; Visible reads false when the control or any container of it is hidden. With the
        // to-list shown, book, from and to are required; otherwise book and from, or the from list
        // alone. OpenCommonFilter runs only after checkForm passes, and returning false stops the
        // postback.
        if( ddlTo.Visible == true)
        {
            btnSubmit.Attributes.Add("onclick", "if(checkForm('aspnetForm', " +
                                                "'ctl00_ContentPlaceHolder1_ddlBook:Book:list:1'," +
                                                "'ctl00_ContentPlaceHolder1_ddlTo:Period To:list:1'," +
                                                "'ctl00_ContentPlaceHolder1_ddlFrom:Period from:list:1'" +
                                                ")) return OpenCommonFilter(); else return false;");
        }
        else if (ddlFrom.Visible == true && ddlBook.Visible == true)
        {
            btnSubmit.Attributes.Add("onclick", "if(checkForm('aspnetForm', " +
                                                "'ctl00_ContentPlaceHolder1_ddlBook:Book:list:1'," +
                                                "'ctl00_ContentPlaceHolder1_ddlFrom:Period:list:1'" +
                                                ")) return OpenCommonFilter(); else return false;");
        }
        else
        {
            btnSubmit.Attributes.Add("onclick", "if(checkForm('aspnetForm', " +
                                                "'ctl00_ContentPlaceHolder1_ddlFrom:Period:list:1'" +
                                                    ")) return OpenCommonFilter(); else return false;");
        }
        #endregion
    }

    /// <summary>
    /// Switching the month-wise period choice changes which query LoadPeriod sends, so both period
    /// lists are rebuilt.
    /// </summary>
    protected void rblperiod_SelectedIndexChanged(object sender, EventArgs e)
    {
        LoadPeriod();
    }

    public void LoadDdl()
    {

        FamsData objFam = (FamsData)GetInstance.GetClass("LoadDdl");
        DataTable dt = objFam.SelectData("NonITBook");
      
        // With books, a placeholder with value "0" is put at index 0 above the bound items; with
        // none, a single message item with value "0" is the only entry.
        if (dt.Rows.Count > 0)
        {
            ddlBook.DataSource = dt;
            ddlBook.DataTextField = dt.Columns["book_name"].ToString();
            ddlBook.DataValueField = dt.Columns["book_pid"].ToString();
            ddlBook.DataBind();

            ListItem li = new ListItem("<Select Book>", "0");
            ddlBook.Items.Insert(0, li);
        }
        else
        {
            ListItem li = new ListItem("No books defined so far.", "0");
            ddlBook.Items.Insert(0, li);
        }
    }

    protected void ddlBook_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Index 0 is the placeholder, so picking it again loads nothing and leaves the earlier
        // period lists as they were.
        if (ddlBook.SelectedIndex > 0)
        {
            LoadPeriod();
        }
    }

    public void LoadPeriod()
    {
        FamsData objFam = (FamsData)GetInstance.GetClass("LoadDdl");
        // The query key and book id travel as one "key|id" string, for example book value 7 gives
        // "PeriodForNonIT|7"; textfield and textfield1 name the columns shown in the from and to
        // lists.
        string ParameterStringt = "PeriodForNonIT|" + ddlBook.SelectedValue;
        string textfield = "periodfrom";
        string textfield1 = "periodto";

        if (Request.QueryString["type"] == "DepComparison")
        {
            ParameterStringt = "SubPeriodNonIT|" + ddlBook.SelectedValue;
            textfield = "period";
            textfield1 = "period";
        }
        else if (Request.QueryString["type"] == "DepCalculationIT")
        {          
            // The IT query carries no book id, which is why Page_Load can call this before any
            // book is chosen.
            ParameterStringt = "PeriodForIT";
            textfield = "period";
            textfield1 = "period";
        }
        else if (Request.QueryString["type"] == "DepCalculationLoc")
        {
            // The location report reads the balances and relocations of a whole period (period_fid).
            ParameterStringt = "OnlyPeriodForNonIT|" + ddlBook.SelectedValue;
        }
        else if (Request.QueryString["type"] == "DepCalculationMonthwise")
        {
            // rblperiod must have a selected item here; with none, SelectedItem is null and
            // reading Value throws.
            if(rblperiod.SelectedItem.Value.ToLower() == "period")
            {
                ParameterStringt = "OnlyPeriodForNonIT|" + ddlBook.SelectedValue;
                textfield = "periodfrom";
                textfield1 = "periodto";
            }
            else
            {
                ParameterStringt = "PeriodForNonIT|" + ddlBook.SelectedValue;
                textfield = "periodfrom";
                textfield1 = "periodto";
            }
        }

        DataTable dt = objFam.SelectData(ParameterStringt);

        // Both lists bind the same table with value column period_pid, so from and to entries for
        // one row share an id; each list then gets a "<Select period>" item with value "0" at
        // index 0.
        if (dt.Rows.Count > 0)
        {
            ddlFrom.DataSource = dt;
            ddlFrom.DataTextField = dt.Columns[textfield].ToString();
            ddlFrom.DataValueField = dt.Columns["period_pid"].ToString();
            ddlFrom.DataBind();

            ddlTo.DataSource = dt;
            ddlTo.DataTextField = dt.Columns[textfield1].ToString();
            ddlTo.DataValueField = dt.Columns["period_pid"].ToString();
            ddlTo.DataBind();


            ListItem li = new ListItem("<Select period>", "0");
            ddlFrom.Items.Insert(0, li);
            ddlTo.Items.Insert(0, li);
           
        }
        else
        {
            // Clearing matters because nothing is bound in this branch: without it, periods from a
            // previously chosen book would stay under the message.
            ddlFrom.Items.Clear();
            ddlTo.Items.Clear();
            ListItem li = new ListItem("No periods defined so far.", "0");
            ddlFrom.Items.Insert(0, li);
            ddlTo.Items.Insert(0, li);
        }
    }

    protected void btnSetSession_Click(object sender, EventArgs e)
    {
        Hashtable ht = new Hashtable();

        // An existing Hashtable is reused, so keys not set below keep the values left by an
        // earlier report request in this session.
        if (Session["Reports"] != null)
        {
            ht = (Hashtable)Session["Reports"];
        }

        // hdnFilterIds holds "name|ids|text": the part before the first '|' becomes repname, the
        // part between the first and last '|' the filter ids, and the rest filtertext. It needs at
        // least two '|' characters, or the Substring calls throw.
        string Temp = hdnFilterIds.Value;

        #region " Group By "

        if (Request.QueryString["type"] == "ScheduleBW")
        {
            ht["type"] = "schedulebookwise" + ddlGroup.SelectedItem.Value;
            ht["groupby"] = "For asset with " + ddlGroup.SelectedItem.Text;
            ht["repname"] = Temp.Substring(0, Temp.IndexOf('|'));
        }
        else if (Request.QueryString["type"] == "DepCalculationShift")
        {
            ht["type"] = Request.QueryString["type"].ToString();
            ht["repname"] = Temp.Substring(0, Temp.IndexOf('|'));
            // A group value of "nothing", as set by rdGroupDefintion_SelectedIndexChanged, maps to
            // Group0 and any other value to Group1.
            ht["groupdefinition"] = Conversion.C.Str(ddlGroup.SelectedValue).ToLower() == "nothing"? "Group0":"Group1";
        
            if (Conversion.C.Str(ddlGroup.SelectedItem.Value) != "assetgroup")
            {
                ht["groupby"] = ddlGroup.SelectedItem.Text;
                ht["group1"] = ddlGroup.SelectedItem.Value + "_pid";
                ht["group1displayfield"] = ddlGroup.SelectedItem.Value + "name";
            }
            else
            {
                ht["groupby"] = ddlGroup.SelectedItem.Text;
                ht["group1"] = ddlGroup.SelectedItem.Value + "_pid";
                ht["group1displayfield"] = "groupname";
            }
        }
        else
        {
            ht["groupdefinition"] = rdGroupDefintion.SelectedValue;

            ht["type"] = Request.QueryString["type"].ToString();
            ht["repname"] = Temp.Substring(0, Temp.IndexOf('|'));
            // Field names are built from the list values, so a value v gives v_pid and vname; when
            // either list holds assetgroup, both display fields become groupname instead.
            if (Conversion.C.Str(ddlGroup.SelectedItem.Value) != "assetgroup" && Conversion.C.Str(ddlGroupBy2.SelectedItem.Value) != "assetgroup")
            {
                ht["groupby"] = ddlGroup.SelectedItem.Text;
                ht["groupby2"] = ddlGroupBy2.SelectedItem.Text;
                ht["group1"] = ddlGroup.SelectedItem.Value + "_pid";
                ht["group2"] = ddlGroupBy2.SelectedItem.Value + "_pid";
                ht["group1displayfield"] = ddlGroup.SelectedItem.Value + "name";
                ht["group2displayfield"] = ddlGroupBy2.SelectedItem.Value + "name";
            }
            else
            {
                ht["groupby"] = ddlGroup.SelectedItem.Text;
                ht["groupby2"] = ddlGroupBy2.SelectedItem.Text;
                ht["group1"] = ddlGroup.SelectedItem.Value + "_pid";
                ht["group2"] = ddlGroupBy2.SelectedItem.Value + "_pid";
                ht["group1displayfield"] = "groupname";
                ht["group2displayfield"] = "groupname";
            }
        }

        #endregion       

        #region " common filter "

        // Worked example: "Rep|3,5|Dept A" has '|' at 3 and 7, so idfilter is Substring(4, 3) =
        // "3,5" and filtertext is "Dept A"; an empty middle part is stored as "0".
        string idfilter = Temp.Substring(Temp.IndexOf('|') + 1, Temp.LastIndexOf('|') - Temp.IndexOf('|') - 1);
        string filtertext = Temp.Substring(Temp.LastIndexOf('|') + 1);

        if (idfilter.Length > 0)
        {
            ht["commonfilterids"] = idfilter;
        }
        else
        {
            ht["commonfilterids"] = "0";
        }

        #endregion

        ht["book"] = ddlBook.SelectedItem.Value;
        ht["bookname"] = ddlBook.SelectedItem.Text;
        ht["periodfrom"] = ddlFrom.SelectedItem.Text;
        ht["periodfromid"] = ddlFrom.SelectedValue;
        ht["periodtoid"] = ddlTo.SelectedValue;

        // DepCalculationIT hides the to-list, so periodto takes the from list's value, its period
        // id, rather than a text.
        if (Request.QueryString["type"] == "DepCalculationIT")
        {
            ht["periodto"] = ddlFrom.SelectedItem.Value;
        }
        else
        {
            ht["periodto"] = ddlTo.SelectedItem.Text;
        }

        if (Request.QueryString["type"] == "DepComparison")
        {
            ht["pfrom"] = ddlFrom.SelectedItem.Value;
            ht["pto"] = ddlTo.SelectedItem.Value;
        }

        ht["amountinwords"] = ddlAmountIn.SelectedItem.Text;
        ht["amount"] = ddlAmountIn.SelectedValue;

        ht["ExcludeZeroCostAsset"] = chkExcludeZeroCostAsset.Checked;

        ht["filtertext"] = filtertext;

        Session["Reports"] = ht;

        if (Request.QueryString["type"] == "DepCalculationMonthwise")
        {
            hdnClose.Value = "2";
        }
        else
        {
            hdnClose.Value = "1";
        }
    }

    /// <summary>
    /// Lists .rpt files from the Reports folder under the current request's path whose names carry
    /// reptype from the third character on, ignoring case. For reptype "Sch", "01Sch_Book_Wise.rpt"
    /// matches and is shown as "Book Wise": the text after the first underscore, with .rpt removed
    /// and underscores as spaces. The item value keeps the full file name, and a name without an
    /// underscore is shown whole.
    /// </summary>
    public void LoadReports(string reptype)
    {
        int reptypelen = reptype.Length;

        //Get Directory
        DirectoryInfo di = new DirectoryInfo(Server.MapPath("") + "\\Reports");
        FileSystemInfo[] fi = di.GetFiles("*.rpt");

        foreach (FileSystemInfo filename in fi)
        {
            if (filename.Name.Length > reptypelen + 2 && filename.Name.Substring(2, reptypelen).ToLower() == reptype.ToLower())
            {
                string showname = filename.Name.Substring(filename.Name.IndexOf("_") + 1).Replace(".rpt", "").Replace("_", " ");
                ListItem li = new ListItem(showname, filename.Name);
                ddlReports.Items.Add(li);
            }
        }
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {

    }

    protected void rdGroupDefintion_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Setting Text selects the item whose value is "nothing", which btnSetSession_Click maps
        // to Group0; GROUP1 resets only the second level and GROUP2 enables both.
        if (rdGroupDefintion.SelectedValue.ToUpper() == "GROUP0")
        {
            ddlGroup.Text = "nothing";
            ddlGroupBy2.Text = "nothing";
            ddlGroup.Enabled = false;
            ddlGroupBy2.Enabled = false;
            lblgroup.Visible = false;
            lblgroup2.Visible = false;
            ddlGroup.Visible = false;
            ddlGroupBy2.Visible = false;
        }
        else if (rdGroupDefintion.SelectedValue.ToUpper() == "GROUP1")
        {
            ddlGroupBy2.Text = "nothing";
            ddlGroup.Enabled = true;
            ddlGroupBy2.Enabled = false;
            lblgroup.Visible = true;
            lblgroup2.Visible = false;
            ddlGroup.Visible = true;
            ddlGroupBy2.Visible = false;

        }
        else if (rdGroupDefintion.SelectedValue.ToUpper() == "GROUP2")
        {
            ddlGroup.Enabled = true;
            ddlGroupBy2.Enabled = true;
            lblgroup.Visible = true;
            lblgroup2.Visible = true;
            ddlGroup.Visible = true;
            ddlGroupBy2.Visible = true;
        }
    }
}
