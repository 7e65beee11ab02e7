/*
 * Maintains the category nature table, where each row holds a nature, a subnature and a useful
 * life. Every method takes a Hashtable whose "Type" entry must name the expected action before any
 * SQL is built. Text values pass through StrDBSafe and numbers through Int, and results are
 * reported through DisplayMessage.
 */
using System;
using System.Web;
using System.Collections;
using MsSqlDb;
using System.Data;
using MySql.Data;
using MySql.Data.MySqlClient;

namespace MySqlDb
{
    public class MstCategoryNature : FamsData
    {
        DAL.DataTier dtr = new DAL.DataTier();
        string uni = "";

        #region INSERT
        public override int InsertData(object o)
        {
            Hashtable ht = (Hashtable)o;
            string sql = "";
            if (Conversion.C.Str(ht["Type"]) == "InsertCategoryNature")
            {
                sql = " insert into tbl_categorynature(nature, subnature, usefullife)"
                    + "\r\n                           values ('" + Conversion.C.StrDBSafe(ht["Nature"]) + "','" + Conversion.C.StrDBSafe(ht["SubNature"]) + "'," + Conversion.C.Int(ht["Usefullife"]) + ")";
               
                // Appending the identity query makes the scalar call return the new row's id, so
                // InsertData returns that id rather than a row count.
                sql += "; select @@identity";
            }

            // The scalar result is converted to a number, and a positive id means the row was
            // created.
            int temp = Conversion.C.Int(dtr.GetExecuteScalar(sql, out dtr.Err));
            if (temp > 0)
            {
                DisplayMessage.ShowMessage(1, "Category Nature was successfully created.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
            }

            return temp;
        }
        #endregion

        #region DELETE
        public override int DeleteData(object o)
        {
            Hashtable ht = (Hashtable)o;
            string sql = "";
            if (Conversion.C.Str(ht["Type"]) == "CategoryNatureDelete")
            {
                // Only the row whose id matches ht["ID"] is deleted. The return value is
                // UpdateDB's count.
                sql = "delete  from tbl_categorynature where categorynature_pid=" + Conversion.C.Int(ht["ID"]);

            }

            int temp = dtr.UpdateDB(sql, out dtr.Err);
            if (temp > 0)
            {
                DisplayMessage.ShowMessage(1, "Category Nature was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            }

            return temp;
        }
        #endregion

        #region UPDATE
        public override int UpdateData(object o)
        {
            Hashtable ht = (Hashtable)o;
            string sql = "";
            if (Conversion.C.Str(ht["Type"]) == "UpdateCategoryNature")
            {
                // The line breaks and spaces inside the string are only whitespace to SQL. The
                // useful life is sent as a number, and ht["ID"] picks the row.
                sql = " update tbl_categorynature set "
                    + "\r\n                             nature = '" + Conversion.C.StrDBSafe(ht["Nature"]) + "', "
                    + "\r\n                            subnature = '" + Conversion.C.StrDBSafe(ht["SubNature"]) + "',"
                    + "\r\n                            usefullife = " + Conversion.C.Int(ht["Usefullife"]) + " where categorynature_pid = " + Conversion.C.Int(ht["ID"]);

            }

            int temp = dtr.UpdateDB(sql, out dtr.Err);
            if (temp > 0)
            {
                DisplayMessage.ShowMessage (1, "Category Nature was successfully updated.",dtr.Err );
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }

            return temp;
        }
        #endregion

        #region SELECT
        public override DataTable SelectData(object o)
        {
            string sql = "";
            Hashtable ht = (Hashtable)o;

            // "CategoryNaturelist" returns every row with no ordering. "CategoryNatureItem"
            // returns the row with the given ID.
            if (Conversion.C.Str(ht["Type"]) == "CategoryNaturelist")
            {
                sql = "select * from tbl_categorynature ";
            }
            else if (Conversion.C.Str(ht["Type"]) == "CategoryNatureItem")
            {
                sql = "Select * from tbl_categorynature where categorynature_pid="+Conversion.C.Int(ht["ID"]);
            }


            DataTable dt = dtr.ExecuteDataTable(sql, out dtr.Err);

            return dt;
        }
        #endregion

    }
}
