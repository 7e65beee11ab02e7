/*
 * Reads and replaces the version value kept in tbl_Version, working through the DataTier dtr.
 */
using System;
using System.Linq;

using System.Data;

namespace MySqlDb
{
    /// <summary>
    /// This is to save version detail in database.
    /// </summary>
    public class Version : FamsData
    {
        DataTable dt = null;
        DAL.DataTier dtr = new DAL.DataTier();
        private string uni = "";

        public override object SelectObject(object o)
        {
            string query = "select * from tbl_Version";
            return dtr.GetExecuteScalar(query, out dtr.Err);
        }

        public override int UpdateData(object o)
        {
            // Deleting every row before inserting leaves the table holding just the one value from
            // o, turned into text with its single quotes doubled.
            string query = "delete from tbl_version;insert into tbl_version values('" + Convert.ToString(o).Replace("'", "''") + "')";
            return dtr.UpdateDB(query, out dtr.Err);
        }

    }
}
