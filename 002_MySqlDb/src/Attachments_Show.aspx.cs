/*
 * Writes a stored attachment or image from the database into the site's temp folder and passes the
 * generated file name to the page through hdnFile. On first load, Page_Load picks the work by the
 * query string type: "Attachment" goes to PrintDocument, "Image" goes to ShowImages, and any other
 * value does nothing. PrintDocument reads a row by pid from one of two tables and writes nothing
 * when the extension is in FileSystem.FileIO.ServerScriptExtensions or contains a colon.
 * ShowImages fetches a single blob and, for slide shows, streams it straight into the response.
 */
using System;
using System.Collections;
using DAL;
using System.Data;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

public partial class Attachments_Show : ViewStateToFS.BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (Request.QueryString["type"] == "Attachment")
            {
                this.PrintDocument();
            }
            else
                if (Request.QueryString["type"] == "Image")
                {
                    this.ShowImages();
                }
        }
    }

    private void PrintDocument()
    {
        DataTable dt = new DataTable();
        // PageCall "CommanAttachment" reads the common attachment table through a Hashtable
        // request; any other value uses the typed AssetAttachemntStore field object keyed by
        // AttachmentstoreID.
        if (Request.QueryString["PageCall"] == "CommanAttachment")
        {
            FamsData tbl = (FamsData)GetInstance.GetClass("AssetAttachments");
            Hashtable ht = new Hashtable();
            ht["Type"] = "ShowCommanAttachmentDocument";
            ht["commanattachmentstore_pid"] = Conversion.C.Int(Request.QueryString["pid"]);
            dt = tbl.SelectData(ht);
        }
        else
        {
            FamsData famsData = (FamsData)GetInstance.GetClass("AssetAttachmentsStore");
            FieldNames.AssetAttachemntStore fld = new FieldNames.AssetAttachemntStore();
            fld.AttachmentstoreID = Conversion.C.Int(Request.QueryString["pid"]);
            dt = famsData.SelectData(fld);
        }

        if (dt != null && dt.Rows.Count > 0)
        {
            // Only the first returned row is used, and its attachmentstored column must hold a
            // byte array.
            byte[] tmpfile = (byte[])dt.Rows[0]["attachmentstored"];
            string fileName = Conversion.C.Str(dt.Rows[0]["attachmentfilepath"]);
            // The extension runs from the last dot, so "scan.Pdf" gives ".Pdf"; a name with no dot
            // gives an empty extension.
            int dotIndex = fileName.LastIndexOf('.');
            string fileExt = dotIndex >= 0 ? fileName.Substring(dotIndex) : string.Empty;
            // Trailing dots and spaces are trimmed and the case is lowered before the list check,
            // so "a.ASPX " is compared as ".aspx".
            string extCheck = fileExt.TrimEnd('.', ' ').ToLowerInvariant();
            if (Array.IndexOf(FileSystem.FileIO.ServerScriptExtensions, extCheck) >= 0 || extCheck.IndexOf(':') >= 0)
            {
                // Leaving here writes no file and leaves hdnFile unset.
                return;
            }

            // The name is the session ID plus the time in 12-hour hhmmss form plus the original
            // extension; session "abc" at 14:05:09 gives "abc020509.pdf".
            fileName = Server.MapPath("temp") + "\\" + Session.SessionID + DateTime.Now.ToString("hhmmss") + fileExt;

            File.WriteAllBytes(fileName, tmpfile);

            // Only the bare file name goes to the page, not the server path.
            fileName = Path.GetFileName(fileName);
            this.hdnFile.Value = fileName;
        }
    }

    private void ShowImages()
    {
        FamsData tbl = (FamsData)GetInstance.GetClass("AssetAttachmentsStore");
        Hashtable ht = new Hashtable();
        ht["type"] = "Image";
        ht["field"] = Request.QueryString["field"];
        ht["pid"] = Request.QueryString["pid"];
        object tmpfile = tbl.SelectObject(ht);
        // A null database column comes back as DBNull, which is checked here by its type name.
        if (tmpfile != null && tmpfile.GetType().Name != "DBNull")
        {
            byte[] bt = (byte[])tmpfile;
            // Every image is saved with a .jpg extension, whatever its real format.
            string fileExt = ".jpg";
            string fileName = Server.MapPath("temp") + "\\" + Session.SessionID + DateTime.Now.ToString("hhmmss") + fileExt;
            File.WriteAllBytes(fileName, bt);
            // With SlideShow "1" the raw bytes are sent as image/png and Response.End stops the
            // page, so hdnFile is not set, though the temp file has already been written.
            if (Request.QueryString["SlideShow"] == "1")
            {
                Response.Clear();
                Response.ClearContent();
                Response.ClearHeaders();
                Response.BinaryWrite(bt);
                Response.ContentType = "image/png";
                Response.End();
            }

            fileName = Path.GetFileName(fileName);
            this.hdnFile.Value = fileName;
        }
    }
}
