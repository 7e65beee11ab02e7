using System;
using System.Collections;
using System.Linq;
using FAMS;
using System.Data;

namespace MsSqlDb
{
    public class Rights : FamsData
    {
        DAL.MSDataTier dtr = new DAL.MSDataTier();        
        string uni = "";

        /// <summary>
        /// Doubles single quotes for a SQL Server string literal; null stays null.
        /// </summary>
        private static string Esc(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }


        /// <summary>
        /// To populate the rights of the current user type for a page
        /// </summary>
        /// <param name="o">page name is sent as a string</param>
        /// <returns>returns the rights rows for the page</returns>
        public override DataTable SelectData(object o)
        {
            uni = "1141";
            // AssignRights asks for the role it shows (pageId, roleId); a page asks for the user's own role
            string role = Users.UserTypeId;
            // A Hashtable carries roleId and pageId. A plain value is the page name, read for the
            // signed-in user's role.
            if (o is Hashtable) { role = Esc(((Hashtable)o)["roleId"].ToString()); o = ((Hashtable)o)["pageId"]; }
            string strsql = "select * from tbl_rights where usertype_id_fk='" + role + "' and page='" + Esc(o.ToString()) + "'";
            return dtr.ExecuteDataTable(strsql, out dtr.Err);
        }

      


        /// <summary>
        /// To update the rights based on roles
        /// </summary>
        /// <param name="o">object is sent with all the values </param>
        /// <returns>returns status</returns>
        public override int UpdateData(object o)
        {
            // ht holds pageId, roleId and id, a string[,] of at least six columns. All rights of
            // the role on the page are deleted first. Then one row is inserted per entry whose
            // column 5 contains "false" and whose column 4 contains "datakey", both ignoring case.
            Hashtable ht = (Hashtable)o;
            string pageId = ht["pageId"].ToString();
            string roleId = ht["roleId"].ToString();
            string[,] data = (string[,])ht["id"];           
            uni = "1142+";
            string strsql = "delete from tbl_rights where usertype_id_fk='" + Esc(roleId) + "' and page='" + Esc(pageId) + "';";
            for (int i = 0; i < data.GetLength(0); i++)
            {
                if (data[i, 5].ToLower().Contains("false") && data[i, 4].ToLower().Contains("datakey"))
                {
                    // The control id is column 4 from index 8 on, e.g. "datakey:btnSave" gives
                    // "btnSave". A shorter value throws.
                    strsql = strsql + "insert into tbl_rights(controlid,ctltype,page,usertype_id_fk,render) values('" + Esc(data[i, 4].Substring(8)) + "','" + Esc(data[i, 2]) + "','" + Esc(pageId) + "','" + Esc(roleId) + "','" + Esc(data[i, 3]) + "');";
                }
            }            
            // Drops the last ';', which is the delete's own when no entry qualifies.
            strsql = strsql.Substring(0, strsql.Length - 1);
            int i1 = dtr.UpdateDB(strsql, out dtr.Err);
            if (i1 > 0)
            {
               DisplayMessage.ShowMessage(1, "Rights was successfuly applied.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }
            // Always 0; success or failure is shown only as a message.
            return 0;
        }
      
    }
}
