/*
 * Reads and replaces per-role control rights for one page in tbl_rights. SelectData takes either a
 * page id, in which case it uses the logged-in user's role, or a Hashtable with pageId and roleId.
 * UpdateData deletes that role's rights for the page and then inserts rows for selected control
 * entries, all in one batch.
 */
using System;
using System.Linq;
using System.Data;
using DAL;
using System.Collections;


namespace MySqlDb
{
    public class Rights : FamsData
    {
        DAL.DataTier dtr = new DAL.DataTier();
        string uni = "";

        private static string SqlText(string value)
        {
            if (value == null)
                return value;
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

        public override DataTable SelectData(object o)
        {
            uni = "1141";
            // AssignRights asks for the role it shows (pageId, roleId); a page asks for the user's own role
            string role = Users.UserTypeId;
            // With a Hashtable argument, the role comes from roleId and o is replaced by pageId,
            // so the query below always reads the page from o.
            if (o is Hashtable) { role = SqlText(((Hashtable)o)["roleId"].ToString()); o = ((Hashtable)o)["pageId"]; }
            String query = "select * from tbl_rights where usertype_id_fk='" + role+"' and page='"+SqlText(o.ToString())+"'";
            return dtr.ExecuteDataTable(query, out dtr.Err);
        }
        public override int UpdateData(object o)
        {
            uni = "1142+";
            Hashtable ht = (Hashtable)o;
         
            string pageId = ht["pageId"].ToString();
            string roleId = ht["roleId"].ToString();
            string[,] ids = (string[,])ht["id"];
            String query = "delete from tbl_rights where usertype_id_fk='" + SqlText(roleId) + "' and page='"+SqlText(pageId)+"';";
            for (int i = 0; i < ids.GetLength(0); i++)
            {
                // A row is stored only when column 5 contains false and column 4 contains datakey,
                // case-insensitively. Substring(8) then drops the first eight characters of column
                // 4, so abcdefghBtn1 is stored as Btn1.
                if (ids[i, 5].ToLower().Contains("false") && ids[i,4].ToLower().Contains("datakey"))
                {
                    
                    query = query + "insert into tbl_rights(controlid,ctltype,page,usertype_id_fk,render) values('" + SqlText(ids[i, 4].Substring(8)) + "','" + SqlText(ids[i, 2]) + "','" + SqlText(pageId) + "','" + SqlText(roleId) + "','" + SqlText(ids[i,3]) + "');";
                }
            }
            // Drops the trailing semicolon. With no inserts, this strips the delete's own
            // semicolon instead.
            query = query.Substring(0, query.Length - 1);
            int ret = dtr.UpdateDB(query,out dtr.Err);
            if (ret > 0)
            {
                DisplayMessage.ShowMessage(1, "Rights was successfuly applied.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }
            // Returns 0 whatever UpdateDB reported; the outcome reaches the user only through the
            // message above.
            return 0 ;
        }
    }
}
