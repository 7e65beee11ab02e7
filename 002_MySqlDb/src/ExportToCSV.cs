/*
 * Writes tabular data to comma-separated text files with a StreamWriter. The grid-driven
 * ExportToCSV1 and ExportToCSVAutoGenerateColumn build the file name from Filename,
 * AppManager.GetUniqueString() and .csv inside the temp folder that Server.MapPath resolves. Both
 * write a header line and then one line per row of dt.DefaultView, and return the full path, or an
 * empty string when their catch runs. The other ExportToCSV1 overload writes to the path it is
 * given and writes no header. Every method turns commas inside values into semicolons, so a value
 * cannot split into two fields.
 */
using System;
using System.Data;
using System.IO;
using C = Conversion.C;

public class ExportToCSV
{
    public ExportToCSV()
    {        
    }
    /// <summary>
    /// A grid column is exported only if its runtime type name is GridBoundColumn or
    /// GridTemplateColumn and both its HeaderText and UniqueName are non-empty. The header loop and
    /// the row loop apply the same test, so values line up under their headers. Values are read
    /// from dt by UniqueName, so each exported grid column needs a dt column of that name.
    /// </summary>
    public string ExportToCSV1(Telerik.Web.UI.RadGrid dgData, DataTable dt, string Filename)
    { 
        try
        {
            string Fileandpath;
            // For Filename Assets this gives Assets_, then the string returned by GetUniqueString,
            // then .csv, mapped into temp relative to the current request.
            Fileandpath = Filename + "_" + AppManager.GetUniqueString() + ".csv";
            string webdocPath = System.Web.HttpContext.Current.Server.MapPath("temp\\" + Fileandpath);
            string tempdocPath =  System.IO.Path.GetTempPath() +  Filename + ".csv";
            StreamWriter writer = new StreamWriter(webdocPath);
            for (int i = 0; i < dgData.Columns.Count; i++)
            {
                if (dgData.Columns[i].GetType().Name == "GridBoundColumn" || dgData.Columns[i].GetType().Name == "GridTemplateColumn")
                {
                    if (dgData.Columns[i].HeaderText != "" && dgData.Columns[i].UniqueName != "")
                    {
                        writer.Write(dgData.Columns[i].HeaderText);                            
                        if (i != dgData.Columns.Count)
                        {
                            writer.Write(",");
                        }
                    }
                }
            }
            writer.Write(writer.NewLine);
            // Rows follow dt.DefaultView, so any sort or row filter set on that view decides which
            // rows are written and in what order.
            foreach (DataRowView dr in dt.DefaultView)
            {
                for (int i = 0; i < dgData.Columns.Count; i++)
                {
                    if (dgData.Columns[i].GetType().Name == "GridBoundColumn" || dgData.Columns[i].GetType().Name == "GridTemplateColumn")
                    {
                        if (dgData.Columns[i].HeaderText != "" && dgData.Columns[i].UniqueName != "")
                        {
                            Telerik.Web.UI.GridColumn dgBColumn = dgData.Columns[i];
                            // CRLF pairs are removed before lone CR and LF are escaped, so each
                            // row stays on one line. For example, "a,b\r\nc\nd" is written as a;bc
                            // followed by a backslash, the letter n and d.
                            writer.Write(dr[dgBColumn.UniqueName].ToString().Replace(",", ";").Replace("\r\n", "").Replace("\r", "\\r").Replace("\n", "\\n"));                            
                            if (i != dgData.Columns.Count)
                            {
                                writer.Write(",");
                            }
                        }
                    }
                }
                writer.Write(writer.NewLine);
                writer.Flush();
            }
            writer.Flush();
            writer.Close();
            return webdocPath;
        }
        catch (OutOfMemoryException E)
        {
            // Only OutOfMemoryException is caught here; any other exception from the grid, the
            // table or the file reaches the caller.
            if (AppManager.IsDebug())
                AppManager.WriteLog("Memory Error :" + E.Message);
            return "";
        }
    }

    /// <summary>
    /// Writes to Filename as a full path. It skips the first row of a copy of dt, so the caller's
    /// table keeps all its rows.
    /// </summary>
    public void ExportToCSV1(DataTable dt, string Filename)
    {
        try
        {
            string webspath = Filename;

            StreamWriter writer = new StreamWriter(webspath);

            DataTable dt1 = dt.Copy();
            dt1.Rows.RemoveAt(0);
            dt1.AcceptChanges();
            foreach (DataRow dr in dt1.Rows)
            {
                for (int j = 0; j < dt1.Columns.Count; j++)
                {
                    // Only columns whose names begin with Field or Group are written, in table
                    // order. With columns Id, Field1 and Group2, each line holds the Field1 and
                    // Group2 values.
                    if (dt1.Columns[j].ColumnName.StartsWith("Field") || dt1.Columns[j].ColumnName.StartsWith("Group"))
                    {

                        writer.Write(dr[dt1.Columns[j].ColumnName].ToString().Replace(",", ";").Replace("\r\n", "").Replace("\r", "\\r").Replace("\n", "\\n"));
                        if (j != dt1.Columns.Count)
                        {
                            writer.Write(",");
                        }
                    }
                }
                writer.Write(writer.NewLine);
            }
            writer.Flush();
            writer.Close();
        }
        catch (Exception)
        {
        }
    }
    /// <summary>
    /// Exports every column of dt, with its ColumnName as the header. Values only get the
    /// comma-to-semicolon swap, so line breaks inside them are written unchanged. Any exception
    /// returns an empty string.
    /// </summary>
    public string ExportToCSVAutoGenerateColumn(DataTable dt, string Filename)
    {
        try
        {
            string Fileandpath;
            Fileandpath = Filename + "_" + AppManager.GetUniqueString() + ".csv";
            string webdocPath = System.Web.HttpContext.Current.Server.MapPath("temp\\" + Fileandpath);
            string tempdocPath = System.IO.Path.GetTempPath() + Filename + ".csv";
            StreamWriter writer = new StreamWriter(webdocPath);
            for (int i = 0; i < dt.Columns.Count; i++)
            {               
                        writer.Write(Conversion.C.Str(dt.Columns[i].ColumnName));
                        if (i != dt.Columns.Count)
                        {
                            writer.Write(",");
                        }                
            }
            writer.Write(writer.NewLine);
            foreach (DataRowView dr in dt.DefaultView)
            {
                for (int i = 0; i < dt.Columns.Count; i++)
                {

                    writer.Write(dr[dt.Columns[i].ColumnName].ToString().Replace(",", ";"));                              
                        if (i != dt.Columns.Count)
                        {
                            writer.Write(",");
                        }
                }
                writer.Write(writer.NewLine);
            }
            writer.Flush();
            writer.Close();            
            return webdocPath;            
        }
        catch (Exception)
        {          
            return "";
        }
    }
}
