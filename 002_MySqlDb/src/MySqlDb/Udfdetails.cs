/*
 * Stores, removes and reads the value of one user-defined field for one asset detail in
 * tbl_udfdetails. Each row is keyed by the pair of field id and asset detail id, and the text
 * value is backslash-escaped before storing.
 */
using System;
using System.Web;
using FieldNames;
using Conversion;
using DAL;

namespace MySqlDb
{
    public class Udfdetails : FamsData
    {
        private DataTier dtr = new DataTier();

        public override int InsertData(Object o)
        {
            UdfDetails fn = (UdfDetails)o;
            // The delete and the insert go in one batch, so saving a pair again replaces its
            // earlier value instead of adding a second row.
            object query = "delete from tbl_udfdetails where udf_fid='" + fn.Udf_Fid + "' and assetdetail_fid='" + fn.AssetDetail_Fid + "';";
            query += "insert into tbl_udfdetails(udf_fid,assetdetail_fid,udfdata) values('" + fn.Udf_Fid + "','" + fn.AssetDetail_Fid + "','" + C.EscapeBackslash(fn.Data) + "')";
            int r = dtr.UpdateDB(query as string, out dtr.Err);
            if (r > 0)
            {
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Information, "Udf detail was successfully created.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Error, "There was an error while processing the request.", dtr.Err);
            }
            return r;
        }

        public override int DeleteData(Object o)
        {
            UdfDetails fn = (UdfDetails)o;
            // Removes the value for this pair only; other fields of the same asset detail keep
            // their values.
            string query = "delete from tbl_udfdetails where udf_fid='" + fn.Udf_Fid + "' and assetdetail_fid='" + fn.AssetDetail_Fid + "';";
            int r = dtr.UpdateDB(query, out dtr.Err);
            if (r > 0)
            {
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Information, "Udf detail data was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Error, "There was an error while processing the request.", dtr.Err);
            }
            return r;
        }

        public override Object SelectObject(Object o)
        {
            UdfDetails fn = (UdfDetails)o;
            string query = "select udfdata from tbl_udfdetails where AssetDetail_Fid = '" + fn.AssetDetail_Fid + "' and udf_fid=" + fn.Udf_Fid;

            // Returns the udfdata scalar for the pair as an unconverted object.
            return dtr.GetExecuteScalar(query, out dtr.Err);
        }
    }
}
