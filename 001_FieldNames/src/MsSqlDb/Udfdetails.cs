/*
 * Writes user-defined field values from a grid into tbl_udfdetails and reads a single value back.
 * InsertData turns every grid row not marked with a Wheat back colour into an INSERT ... SELECT
 * statement. It joins these statements with ';' into one batch, runs the batch through
 * MSDataTier.UpdateDB and returns its count. SelectObject fetches the stored udfdata for one asset
 * and field as a scalar.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using FieldNames;
using Conversion;
using DAL;


namespace MsSqlDb
{
    public class Udfdetails:FamsData
    {
        MSDataTier dtr = new MSDataTier();
        DataGridView dgv;
        public StringBuilder sb;
        public Udfdetails(DataGridView dg)
        {
            dgv = dg;
        
        }

        public override int InsertData(Object o,out string s)
        {
            string bqur = "";
            s = "";
            sb = new StringBuilder();
            sb.AppendLine("Error Details when importing UDF details :");
            sb.AppendLine("====================================================================");
            for (int j = 0; j < dgv.RowCount; j++)
            {

                // Rows whose second cell is coloured Wheat are left out of the batch.
                if (dgv.Rows[j].Cells[1].Style.BackColor != System.Drawing.Color.Wheat)
                {
                    UdfDetails tb = new UdfDetails();
                    tb.Data =C.Str(dgv.Rows[j].Cells["Udf Data"].Value);
                    String udfdata = C.Str(dgv.Rows[j].Cells["Udf Data"].Value).Replace("'", "''");

                    String fname=C.Str(((DataGridViewComboBoxCell)dgv.Rows[j].Cells["Udf Name"]).Value);

                    // "Please Select" stores udf_fid 0. Any other name becomes a subquery that
                    // looks up its udf_PID within the current company.
                    if (fname == "Please Select")
                        fname = "0";
                    else
                        fname = "(select udf_PID from tbl_udfmaster where fieldname ='" + fname.Replace("'", "''") + "' and company_fid=" + Users.CompanyId + ")";


                    tb.AssetDetail_Fid = C.Int(dgv.Rows[j].Cells["Asset code"].Tag);


                    // select top 1 ... from tbl_udfmaster yields exactly one row when that table
                    // has rows, so each statement inserts one record; when the table is empty,
                    // nothing is inserted.
                    bqur = bqur + "insert into tbl_udfdetails(udf_fid,assetdetail_fid,udfdata) (select top 1 " + fname + " as xyz  ,'" + tb.AssetDetail_Fid + "' as id,'" + udfdata + "' as data from tbl_udfmaster);";

                }
               
                
            }
            if (bqur.Length > 1)
            {
                // Removes the trailing ';' left by the last statement.
                bqur = bqur.Substring(0, (bqur.Length - 1)); 
            }


            int cnt = dtr.UpdateDB(bqur, out dtr.Err);
            // s receives only the two header lines, since nothing else is appended to sb in this
            // method.
            s = sb.ToString();
            return cnt;
        }

     
         public override  Object SelectObject(Object o)
         {
             UdfDetails obj = (UdfDetails)o;
       
             string qur="select udfdata from tbl_udfdetails where AssetDetail_Fid = '" + obj.AssetDetail_Fid + "' and udf_fid="+ obj.Udf_Fid;

            return dtr.GetExecuteScalar(qur, out dtr.Err);
         }
    }
}
