/*
 * Sends a download to the browser when Button1 is clicked, picking its source from the query
 * string. With IsFile set to 0, the data comes from the session under the FileName key. For Type
 * Excel it is a DataTable written as tab-separated text named as an .xls file, and any other value
 * is written as its string. Otherwise FileName is taken as a path on disk, and the file is sent
 * only if it exists inside the temp folder.
 */
using System;
using System.Data;
using System.IO;

public partial class DownLoad : ViewStateToFS.BasePageViewState
{
    private void Page_Load(object sender, EventArgs e)
    {
        // Turns off caching so each click fetches fresh data.
        Response.CacheControl = "no-cache";
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        if (Request.QueryString["IsFile"] == "0")
        {
            if (Request.QueryString["Type"] == "Excel")
            {
                DataTable dt = (DataTable)Session[Request.QueryString["FileName"]];
                Response.ClearContent();
                Response.Buffer = true;
                // No file lies behind a session value, so no content-length is taken from one (it threw for Chrome).
                Response.AddHeader("content-disposition", string.Format("attachment; filename={0}", Request.QueryString["FileName"] + ".xls"));
                Response.ContentType = "application/ms-excel";
                string str = string.Empty;
                // str is empty for the first column and a tab after it, so tabs fall only between
                // names: columns A and B give A\tB followed by a newline.
                foreach (DataColumn dc in dt.Columns)
                {
                    Response.Write(str + dc.ColumnName);
                    str = "\t";

                }
                Response.Write("\n");
                foreach (DataRow dr in dt.Rows)
                {
                    // Resetting str for each row keeps a row from starting with a tab.
                    str = "";
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        Response.Write(str + Convert.ToString(dr[j]));
                        str = "\t";
                    }
                    Response.Write("\n");
                }
                // Ends the response here so nothing after the rows is added to the download.
                Response.End();
            }
            else
            {
                // If no session entry has this key, ToString throws.
                string strData = Session[Request.QueryString["FileName"]].ToString();
                Response.ClearContent();
                Response.ClearHeaders();
                Response.ContentType = "html/text";
                // No file lies behind a session value, so no content-length is taken from one (it threw for Chrome).
                Response.AddHeader("content-disposition", "attachment;filename=" + Request.QueryString["FileName"]);
                Response.Write(strData);
                Response.Flush();
                Response.Close();
            }


        }
        else
        {
            String strFileName = Request.QueryString["FileName"];
            string filepath = strFileName;
            // Only the last part of the path goes into the header, so the folders are not exposed.
            string filename = Path.GetFileName(filepath);
            // Only a file in the temp folder, where the exports are written, is sent.
            string tempDir = Path.GetFullPath(Server.MapPath("temp")).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            if (File.Exists(filepath) && Path.GetFullPath(filepath).StartsWith(tempDir, StringComparison.OrdinalIgnoreCase))
            {
                Response.ClearContent();
                Response.ClearHeaders();
                if (Request.UserAgent.ToLower().Contains("chrome"))
                {
                    FileInfo fileInfo = new FileInfo(filepath);
                    Response.AddHeader("content-length", fileInfo.Length.ToString());
                }
                Response.AddHeader("content-disposition", "attachment;filename=" + filename);
                Response.WriteFile(filepath);
                Response.Flush();
                Response.Close();
            }
        }

    }

    /// <summary>
    /// Both handlers are wired during Init, so they are in place before Load and the click event
    /// are raised.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        InitializeComponent();
        base.OnInit(e);
    }

    private void InitializeComponent()
    {
        Button1.Click += new EventHandler(Button1_Click);
        this.Load += new EventHandler(Page_Load);
    }
}
