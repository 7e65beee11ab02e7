/*
 * Stores, replaces, deletes and reads one user-defined field value per asset detail in
 * tbl_udfdetails, where each row is keyed by the pair udf_fid and assetdetail_fid. InsertData and
 * DeleteData report the outcome through DisplayMessage, judged by the count UpdateDB returns, and
 * SelectObject returns the stored udfdata through a scalar query.
 */
using System;
using System.Linq;
using System.Web;

namespace MsSqlDb
{
    public class Udfdetails : FamsData
    {
        DAL.MSDataTier dtr = new DAL.MSDataTier();

        public Udfdetails()
        {
        }

        public override int InsertData(object o)
        {
            FieldNames.UdfDetails UD = (FieldNames.UdfDetails)o;
            // Sending the delete first, in the same batch as the insert, makes a second save for
            // the same field and asset detail replace the value rather than add another row for
            // the pair.
            string q = "delete from tbl_udfdetails where udf_fid=" + UD.Udf_Fid + " and assetdetail_fid=" + UD.AssetDetail_Fid + ";";
            string q2 = q;
            
            // Doubling single quotes keeps the value inside its string literal. Convert.ToString
            // turns a null Data into an empty string.
            q2 += "insert into tbl_udfdetails(udf_fid,assetdetail_fid,udfdata) values(" + UD.Udf_Fid + "," + UD.AssetDetail_Fid + ",'"+ Convert.ToString(UD.Data).Replace("'", "''") +"')";

            int i = dtr.UpdateDB(q2, out dtr.Err);

            // Only a positive count from UpdateDB counts as success, whichever of the two
            // statements produced it.
            if (i > 0)
            {
                DisplayMessage.ShowMessage(1, "Udf detail was successfully created.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", dtr.Err);
            }
            return i;
        }

        public override int DeleteData(object o)
        {
            FieldNames.UdfDetails UD = (FieldNames.UdfDetails)o;
            string q = "delete from tbl_udfdetails where udf_fid=" + UD.Udf_Fid + " and assetdetail_fid=" + UD.AssetDetail_Fid + ";";
            
            int i = dtr.UpdateDB(q, out dtr.Err);

            if (i > 0)
            {
                DisplayMessage.ShowMessage(1, "Udf detail data was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", dtr.Err);
            }
            return i;
        }

        public override object SelectObject(object o)
        {
            FieldNames.UdfDetails UD = (FieldNames.UdfDetails)o;
            string strQuery = "select udfdata from tbl_udfdetails where AssetDetail_Fid = " + UD.AssetDetail_Fid + " and udf_fid=" + UD.Udf_Fid;
            return dtr.GetExecuteScalar(strQuery, out dtr.Err);
        }
    }
}
