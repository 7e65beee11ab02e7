using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Collections;
using DAL;
using System.Xml;
using Conversion;

namespace MsSqlDb
{
    /// <summary>
    /// Works on the menu page table. It either rewrites one role's page access or reloads the whole
    /// table from an XML file.
    /// </summary>
    public class Pages : FamsData
    {
        DAL.MSDataTier dtr = new DAL.MSDataTier();
        string uni = "";
        DataTable dt;
        public override DataTable SelectData(object o)
        {
            uni = "1061";
            // Separator rows (titles starting with '<hr') are left out, and '^' is stripped from
            // titles.
            string que = "select page_id, elemtype,isroot, isparent, parentid, menuindex, prefix, url, suffix, img, tip, tgt, usertype,replace(title,'^','') as title from tbl_pages where title not like '<hr%' order by elemtype,menuindex";
            dt = dtr.ExecuteDataTable(que, out dtr.Err);
            return dt;
        }
        /// <summary>
        /// A Hashtable updates one role's pages, and a string is taken as the path of an XML file.
        /// Any other argument returns 0.
        /// </summary>
        public override int UpdateData(object o)
        {

            if ( o is Hashtable)
            {
                 Hashtable ht = (Hashtable)o;
                 FieldNames.Pages p = (FieldNames.Pages)ht["Pages"];
                DAL.MSDataTier dtr = new DAL.MSDataTier();
                uni = "1062+";
                string userId = C.Str(ht["userid"]).Replace("'", "''");
                // usertype holds '|'-delimited role ids. For role 3, "|1|3|5|" becomes "|1|5|".
                // This removal runs before the appends, so re-saving the same pages does not add
                // the id twice.
                string query = "update tbl_pages set usertype =replace(usertype,'|" + userId + "|','|');";
                string[] Ids = (string[])ht["pageId"];
                if (Ids.Length > 0)
                {
                    for (int i = 0; i < Ids.Length; i++)
                    {
                        // Each chosen page gets "3|" appended, so "|1|5|" becomes "|1|5|3|". This
                        // relies on usertype ending with '|'.
                        query = query + "update tbl_pages set usertype  = usertype+'" + userId + "|' where page_id=" + C.Int(Ids[i]) + ";";
                    }
                }
                // Separator rows are hidden from the selection list, so every saved role is always
                // added to them.
                query = query + "update tbl_pages set usertype =usertype+'" + userId + "|' where title like '<hr%';";
                // The batch always ends with the separator update, so the last character is always
                // the ';' removed here.
                query = query.Substring(0, query.Length - 1);
                // All statements go to the database in one call. Only a positive count is reported
                // as success.
                int ret = dtr.UpdateDB(query, out dtr.Err);
                if (ret > 0)
                {
                    DisplayMessage.ShowMessage(1, "Rights successfully updated for the selected role.", dtr.Err);
                }
                else
                {
                    DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
                }
                
                return ret;
            }else if(o is string)
            {
                // Path of the XML file = passed data
                string que = "select * from tbl_pages";
                DataTable dt = new DataTable();
                dt.TableName = "tbl_pages";
                XmlReaderSettings settings = new XmlReaderSettings();
                // Any DTD in the file is ignored, and no external references are resolved while
                // reading.
                settings.DtdProcessing = DtdProcessing.Ignore;
                settings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(o.ToString(), settings))
                {
                    dt.ReadXml(reader);
                }
                
                // When no data is there in XML file
                if (dt == null)
                    return 0;
                // Count of records dowload from the XML file
                if (dt.Rows.Count == 0)
                    return 0;

                // MS SQL connection from DAL library dll
                DAL.MSDataTier dtr = new DAL.MSDataTier();
                
                // Storing all the rows of Sitemap in MS SQL in variable - for refering it at the time of comparison
                DataTable dt1 = dtr.ExecuteDataTable(que, out dtr.Err);


                // Primary key on field 'page_id'
                dt.PrimaryKey = new DataColumn[] { dt.Columns["page_id"] };

                // Primary key on field 'page_id'
                dt1.PrimaryKey = new DataColumn[] { dt1.Columns["page_id"] };

                // Used for creating dynamic sql
                System.Text.StringBuilder qBuilder = new System.Text.StringBuilder();


                // Select only admin user_type to check which user type has admin right less
                que = "SELECT usertype_id_pk  FROM tbl_usertypes where usertype='admin'";

                // used to get usertype_id of admin user from DataBase.
                string admin = "|" + dtr.GetCsvResult(que, false, false, "|", out dtr.Err) + "|";

                // following for loop handle all the Inserts statements to be inserted into SQL dynamically (Insert in MS SQL)
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Find depends on the page_id primary key set on dt1 above. Rows already in
                    // the database keep their usertype; new pages get the admin role ids.
                    DataRow dr = dt1.Rows.Find(C.Int(dt.Rows[i]["page_id"]));
                    
                    // If page_id exists insert usertype from MS SQL record else allocate the Admin User-Type to this sitemap record
                    if (dr != null)
                        dt.Rows[i]["usertype"] = C.Str(dr["usertype"]);
                    else
                        dt.Rows[i]["usertype"] = admin;
                    
                    // One insert per XML row. The column list comes from the XML columns each
                    // time, and their names go into the SQL unchanged.
                    qBuilder.Append("insert into tbl_pages( "); // table name to be inserted
                    string ins = "";    // storing values in it
                    string cln = "";    // storing columns in it
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        cln = cln + dt.Columns[j].ColumnName + ",";
                        // Text columns are quoted with their quotes doubled. Every other column is
                        // written through C.Dbl, so those columns must hold numeric values.
                        if (dt.Columns[j].DataType == typeof(string))
                            ins = ins + "'" + C.Str(dt.Rows[i][j]).Replace("'", "''") + "',";
                        else
                            ins = ins + "'" + C.Dbl(dt.Rows[i][j]) + "',";
                    }

                    // Remove last comma from the values
                    ins = ins.TrimEnd(new char[] { ',' });
                    // Remove last comma from the columns
                    cln = cln.TrimEnd(new char[] { ',' });

                    // Append it to the insert statment
                    qBuilder.Append(cln + ") values (" + ins + ");");
                }

                // Rows to be deleted and then insert columns with identity ON to avoid error from A column
                string que1 = "delete from tbl_pages;SET IDENTITY_INSERT tbl_pages ON ;";
                // trim the last ";" semicollon to avoid SQL syntax error
                string query = que1 + qBuilder.ToString().TrimEnd(new char[] { ';' }) + ";SET IDENTITY_INSERT tbl_pages OFF";


                // Execute all deletan and insert queries
                int ret = dtr.UpdateDB(query, out dtr.Err);
                // The table is emptied and refilled in the same batch, so a positive count here
                // covers the delete and the inserts together.
                if (ret > 0)
                {
                    DisplayMessage.ShowMessage(1, "Database verification done. Please login again to apply changes.", dtr.Err);
                }
                else
                {
                    DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
                }
                return ret;
            }
            return 0;
        }
    }
}
