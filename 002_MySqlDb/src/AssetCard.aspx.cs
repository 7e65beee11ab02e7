/*
 * Fills a book dropdown and turns the page's choices into report parameters stored in the shared
 * Session["Reports"] Hashtable. On first load LoadDdl runs before anything else, so that when mode
 * is AssetDetail the handler, called directly, can read a bound ddlBook selection. On that path
 * the handler then redirects to Print.aspx. Otherwise the same handler runs on postback and sets
 * hdnClose to "1".
 */
#region Using Directives

using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Collections;
using System.Security.Cryptography;
using MySql.Data.MySqlClient;
using ICSharpCode.SharpZipLib.Zip;
using System.Security;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Web.Security;
using Telerik.Web.UI;
using System.Net.Mail;



#endregion

public partial class AssetCard : ViewStateToFS.BasePageViewState
{
    #region PageEvents
    // event hander definitions for page events
    protected void Page_Load(object sender, EventArgs e)
    {
        // Returning the script's result from onclick lets OpenCommonFilter cancel the postback by
        // returning false.
        btnSubmit.Attributes.Add("onclick", "return OpenCommonFilter()");  
        if (!IsPostBack)
        {
            btnClose.Attributes.Add("onclick", "MDI.Close();return false;");
            if (!IsPostBack)
            {
                LoadDdl();
            }
            if (Request.QueryString["mode"] == "AssetDetail")
            {
                // The below is the hack to directly pass on the control without user intervention
                btnSetSession_Click(btnSetSession, new EventArgs());
            }
        }
    }
    #endregion
    public void LoadDdl()
    {
        FamsData clsData = (FamsData)GetInstance.GetClass("MstAssetCategoryDetails");
        DataTable dtt = clsData.SelectData("Book");
        ddlBook.Items.Clear();
        
        // With no rows a single placeholder with value "0" is shown, so a later submit stores "0"
        // as the book.
        if (dtt.Rows.Count > 0)
        {
			ddlBook.DataSource = dtt;
			ddlBook.DataTextField = Conversion.C.Str(dtt.Columns["book_name"]);
			ddlBook.DataValueField = Conversion.C.Str(dtt.Columns["book_pid"]);
			ddlBook.DataBind();
        }
        else
        {
            ListItem li = new ListItem("No books defined so far.", "0");
            ddlBook.Items.Insert(0, li);
        }
    }

    protected void btnSetSession_Click(object sender, EventArgs e)
    {
        // The existing session Hashtable is reused, so keys not written below keep earlier values;
        // for example usedatefilterdate is left unchanged when chkUseDate is unchecked.
        Hashtable hash = new Hashtable();
        if (Session["Reports"] != null)
        {
            hash = (Hashtable)Session["Reports"];
        }

        hash["type"] = Request.QueryString["type"].ToString();
        if (Request.QueryString["mode"] == "Menu")
        {
            // hdnFilterIds is split on '|': for "x.rpt|3,5", repname becomes "x.rpt" and
            // commonfilterids "3,5", and any further segments are ignored.
            string ss = hdnFilterIds.Value;
            string[] sss = ss.Split('|');
            hash["repname"] = sss[0];
            hash["commonfilterids"] = sss[1];
            if (chkIncludeSaleDiscard.Checked)
            {
                hash["includesalediscard"] = "1";
            }
            else
            {
                hash["includesalediscard"] = "0";
            }
        }
        else
        {
            // Outside Menu mode the report is fixed, sold or discarded assets are included, and
            // the pid query value is used as the filter.
            hash["includesalediscard"] = "1";
            hash["commonfilterids"] = Request.QueryString["pid"];
            hash["repname"] = "crAssetCard_General_Report.rpt";
        }

        hash["book"] = ddlBook.SelectedValue;
        hash["bookname"] = ddlBook.SelectedItem.Text;
        hash["amount"] = ddlAmountIn.SelectedValue;
        hash["amountinwords"] = ddlAmountIn.SelectedItem.Text;
        hash["reporttype"] = "DETAIL";
        if (chkUseDate.Checked)
        {
            hash["usedatefilter"] = "1";
            hash["usedatefilterdate"] = txtUseDate.Text;

        }
        else
        {
            hash["usedatefilter"] = "0";
        }
        Session["Reports"] = hash;
        // Response.Redirect ends the current response here, so hdnClose is only set in the other
        // modes.
        if (Request.QueryString["mode"] == "AssetDetail")
        {
            Response.Redirect("Print.aspx");
        }
        else
        {
            hdnClose.Value = "1";
        }
    }
 }
