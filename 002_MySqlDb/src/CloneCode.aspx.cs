/*
 * Copies asset codes for a set of assets chosen on the client. The visible submit button only runs
 * the client OpenFilter function. The server work happens in btnHiddenButton_Click, which reads
 * the chosen ids from hdnFilterIds and selects the matching asset codes. If any rows come back, it
 * passes them to UpdateData along with the Barcode and PhysicalNo check box states.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Conversion;
public class CopyAssetCode : ViewStateToFS.BasePageViewState
{
    string mode = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        btnCancel.Attributes.Add("onclick", "return CloseWindow();");
        // OpenFilter decides whether to post back; a false return cancels the click.
        btnSubmit.Attributes.Add("onclick", "return OpenFilter();");
        if (!IsPostBack)
        {            
        }

    }

    protected void btnHiddenButton_Click(object sender, EventArgs e)
    {
        FamsData obj = (FamsData)GetInstance.GetClass("MstAssetDetails");
       
        // The hidden field's text goes into Condition exactly as read, without any change.
        string ht = hdnFilterIds.Value;
        Hashtable tbl = new Hashtable();
        tbl["Type"] = "SelectAssetcode";
        tbl["Condition"] = ht;
        tbl["Barcode"] = chkBarcode.Checked;
        tbl["PhysicalNo"] = chkPhysicalNo.Checked;

        DataTable dtAssetCode = obj.SelectData(tbl);

        // When no codes match, UpdateData is not called. Otherwise the same hashtable is reused,
        // so Condition stays in it alongside the switched Type and the selected table.
        if (dtAssetCode.Rows.Count > 0)
        {
            tbl["Type"] = "CopyAssetcode";
            tbl["dtAssetCode"] = dtAssetCode;
            tbl["Barcode"] = chkBarcode.Checked;
            tbl["PhysicalNo"] = chkPhysicalNo.Checked;
            obj.UpdateData(tbl);
        }
    }


    protected void btnSubmit_Click(object sender, EventArgs e)
    {
       
    }


    protected CheckBox chkBarcode;
    protected CheckBox chkPhysicalNo;
    protected Button btnSubmit;
    protected Button btnCancel;
    protected Panel pnlButton;
    protected HtmlInputHidden hdnIsClose;
    protected HtmlInputHidden hdnFilterIds;
    protected Button btnHiddenButton;
    protected Global Global1;
    protected msg.ActionMessage ActionMessage1;
    protected RightsControl.RightsManager RightsManager1;
    protected Panel pnlDataEntry;
    protected new global::System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    protected new global::ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}
