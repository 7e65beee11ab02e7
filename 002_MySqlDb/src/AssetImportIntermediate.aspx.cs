/*
 * Takes an uploaded import file and saves it under the site's temp folder. It then redirects to
 * AssetVerificationImport.aspx with the import kind, the saved path and the user's options in the
 * query string. The "type" query value picks which import the next page runs. The "id",
 * "VerificationDate" and "totalvalue" values are passed through unchanged.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Conversion;

public partial class AssetImportIntermediate : ViewStateToFS.BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        btnCancel.Attributes.Add("onclick", "MDI.Close(); return false;");
        btnSubmit.Attributes.Add("onclick", "return Validate()");
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        string strError="";
        // With no posted file, the click does nothing and shows no message.
        if (iupload.PostedFile == null) {
            return;
        }
        if ((iupload.PostedFile.ContentLength > 0) && (iupload.PostedFile != null))
        {
            // The folder path is made to end with a separator. Then "…\temp2\x" does not pass the
            // StartsWith check below as though it were inside "…\temp\".
            string tempDir = Path.GetFullPath(Server.MapPath("temp")).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // Drops everything up to the last backslash in the client-sent name. Path.GetFileName
            // then removes any remaining directory part.
            string fileName = Path.GetFileName(iupload.PostedFile.FileName.Substring(iupload.PostedFile.FileName.LastIndexOf("\\") + 1));
            string fpath = Path.GetFullPath(Path.Combine(tempDir, fileName));
            // Rejects empty, "." or ".." names, server-executable file types and any resolved path
            // that falls outside the temp folder before anything is written.
            if (fileName.Length == 0 || fileName == "." || fileName == ".." || IsServerExecutable(fileName) ||
                !fpath.StartsWith(tempDir, StringComparison.OrdinalIgnoreCase))
            {
                DisplayMessage.ShowMessage(0, "Please insert the file name", strError);
                return;
            }
            iupload.SaveAs(fpath);
            // The first-row-header option travels as 1 when the box is checked and 0 when it is
            // not.
            int FristRowAsHeader;
            FristRowAsHeader = 0;
            if (chkFristRowHeader.Checked)
            {
               FristRowAsHeader = 1;
            }
            string strURL="";
            // Each known import type maps to the same target page with its own Type value.
            if (Request.QueryString["type"] == "VerificationImport")
            {
                strURL = "AssetVerificationImport.aspx?Type=VerificationImport";
            }
            else if (Request.QueryString["type"] == "MarketValuationImport")
            {
                strURL = "AssetVerificationImport.aspx?Type=MarketValuationImport";
            }
            else if (Request.QueryString["type"] == "AMCImport")
            {

                strURL = "AssetVerificationImport.aspx?Type=AMCImport";
            }
            else if (Request.QueryString["type"] == "AssetInsuranceImport")
            {
                strURL = "AssetVerificationImport.aspx?Type=AssetInsuranceImport";
            }
            else if (Request.QueryString["type"] == "AssetSaleImport")
            {
                strURL = "AssetVerificationImport.aspx?Type=AssetSaleImport";
            }
            else if (Request.QueryString["type"] == "AssetDiscardImport")
            {
                strURL = "AssetVerificationImport.aspx?Type=AssetDiscardImport";
            }
            // The saved path is URL-encoded so its separators and spaces survive the query string.
            strURL = strURL + "&id=" + Request.QueryString["id"] + "&VerificationDate=" + Request.QueryString["VerificationDate"]+
                "&FileFormat=" + ddlFileFormat.SelectedValue + "&FirstRowHeader=" + FristRowAsHeader + "&FilePath=" + HttpUtility.UrlEncode(fpath) + "&totalvalue=" + Request.QueryString["totalvalue"];
            Response.Redirect(strURL);

         }
        else
        {
            DisplayMessage.ShowMessage(0, "Please insert the file name",strError);
        }

    }

    /// <summary>
    /// Trailing dots and spaces are trimmed before the extension is read, so "a.ASPX. " yields
    /// ".aspx". The lowercased result is then looked up in
    /// FileSystem.FileIO.ServerScriptExtensions.
    /// </summary>
    private static bool IsServerExecutable(string name)
    {
        string ext = Path.GetExtension(name.TrimEnd('.', ' ')).ToLowerInvariant();
        return Array.IndexOf(FileSystem.FileIO.ServerScriptExtensions, ext) >= 0;
    }
}
