/*
 * Sends a file named by the fname query value back to the browser, but only when it exists under
 * the site's temp folder, choosing its content type from the extension, then deletes it after the
 * response is closed. For .htm files the folder holding the file is also removed, provided that
 * folder lies under temp too.
 */
using System;
using System.IO;
using System.Web.UI;

public partial class tmp : ViewStateToFS.BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string filepath = Request.QueryString["fname"];
        // Only a file in the temp folder, where the reports are exported, is sent and deleted (and only a folder under it).
        string tempDir = Path.GetFullPath(Server.MapPath("temp")).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        // GetFullPath resolves ".." segments before the prefix comparison.
        if (System.IO.File.Exists(filepath) && Path.GetFullPath(filepath).StartsWith(tempDir, StringComparison.OrdinalIgnoreCase))
        {

            Response.ClearContent();
            Response.ClearHeaders();
            string ext = Path.GetExtension(filepath);
            // Other extensions get no content type or disposition header.
            if (ext.ToLower() == ".doc")
            {
                Response.ContentType = "application/ms-word";

                // The name offered to the browser is fixed rather than the stored name.
                Response.AddHeader("content-disposition", "inline;filename=FileName.doc");
            }
            else if (ext.ToLower() == ".xls")
            {
                Response.ContentType = "application/vnd.xls";
                Response.AddHeader("content-disposition", "inline;filename=FileName.xls");
            }
            else if (ext.ToLower() == ".pdf")
            {
                Response.ContentType = "application/pdf";
                Response.AddHeader("content-disposition", "inline;filename=FileName.pdf");
            }
            else if (ext.ToLower() == ".htm")
            {
                Response.ContentType = "text/html";
                Response.AddHeader("content-disposition", "inline;filename=FileName.htm");
            }


            Response.WriteFile(filepath);

            Response.Flush();
            Response.Close();
            // Deletion errors are swallowed because the response has already been sent.
            try
            {
                System.IO.File.Delete(filepath);
                // Strips "\" plus the file name to get the parent folder, so
                // "C:\site\temp\r1\a.htm" becomes "C:\site\temp\r1".
                string DirPATH = filepath.Replace("\\" + Path.GetFileName(filepath), "");
                // A page stored directly in temp yields "C:\site\temp", which lacks the trailing
                // separator and fails this test, so temp itself is never deleted.
                if (ext.ToLower() == ".htm" && Path.GetFullPath(DirPATH).StartsWith(tempDir, StringComparison.OrdinalIgnoreCase))
                {
                    System.IO.Directory.Delete(DirPATH, true);
                }
            }
            catch (Exception) { }
        }
    }
}
