/*
 * Runs SQL text passed in by the caller through a shared DataTier, returning a table for reads or
 * the affected-row count for writes, and hands the DataTier's error text back through the out
 * parameter.
 */
using System.Data;
using DAL;

namespace MySqlDb
{
    public class Support : FamsData
    {

        DataTable dt;
        DataTier dtr = new DataTier();
        string uni = "";
        public Support()
        {

        }

        public override DataTable SelectData(object o, out object result)
        {
            DataTable dt = dtr.ExecuteDataTable(o.ToString(), out dtr.Err);
            result = dtr.Err;
            return dt;
        }

        public override int UpdateData(object o, out object result)
        {
            int result2 = dtr.UpdateDB(o.ToString(), out dtr.Err);
            result = dtr.Err;
            return result2;
        }
    }
}
