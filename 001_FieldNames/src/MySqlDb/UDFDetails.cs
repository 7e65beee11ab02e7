/*
 * Imports user-defined field values from a DataGridView by turning each eligible grid row into an
 * INSERT into tbl_udfdetails, and sends all of them as one batch through a DataTier. It can also
 * read back a single stored value by asset id and field id.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using FieldNames;
using DAL;
using System.Windows.Forms;
using System.Text;


namespace MySqlDb
{
    public class Udfdetails : FamsData
    {
        DataTier dtr = new DataTier();
        DataGridView dgv;
       /// <summary>
       /// Recreated by each InsertData call. It ends up holding only the two header lines, which
       /// are returned through s.
       /// </summary>
       public StringBuilder sb;
        public Udfdetails(DataGridView dg)
        {
            dgv = dg;
        }
        public override int InsertData(object o, out string s)
        {
            string ins = "";
            s = "";

            sb = new StringBuilder();
            sb.AppendLine("Error Details when importing UDF details :");
            sb.AppendLine("====================================================================");
            
            for (int i = 0; i < dgv.RowCount; i++)
            {

                // Rows whose second cell is painted Wheat are skipped and produce no INSERT.
                if (dgv.Rows[i].Cells[1].Style.BackColor != Color.Wheat)
                {
                    UdfDetails u = new UdfDetails();
                    u.Data = Conversion.C.Str(dgv.Rows[i].Cells["Udf Data"].Value);

                    string w = Conversion.C.Str(((DataGridViewComboBoxCell)dgv.Rows[i].Cells["Udf Name"]).Value);

                    // "Please Select" means no field was chosen, so udf_fid is inserted as 0. Any
                    // other name becomes a subquery that finds the udf_PID for that field name
                    // within the current Users.CompanyId.
                    if (w == "Please Select")
                    {
                        w = "0";
                    }
                    else
                    {
                        w = "(select udf_PID from tbl_udfmaster where fieldname ='" + w.Replace("'", "''") + "' and company_fid=" + Users.CompanyId + ")";
                    }


                    u.AssetDetail_Fid = Conversion.C.Int(dgv.Rows[i].Cells["Asset code"].Tag);
                    // Each statement ends in ';' and the statements are chained, so two rows give
                    // "insert ...;insert ...;" and the last ';' is cut below. Backslashes in the
                    // data are doubled.
                    ins += "insert into tbl_udfdetails(udf_fid,assetdetail_fid,udfdata) values(" + w + "," + u.AssetDetail_Fid + ",'" + u.Data.Replace("\\", "\\\\") + "');";


                }
            }
            if (ins.Length > 1)
                ins = ins.Substring(0, ins.Length - 1);
            int rowsAffected = dtr.UpdateDB(ins, out dtr.Err);


            s = sb.ToString();



            return rowsAffected;

        }

        public override object SelectObject(object o)
        {
            UdfDetails k = (UdfDetails)o;

            // Looks up the asset and field ids from the UdfDetails argument. If o is not a
            // UdfDetails, the cast above throws an InvalidCastException.
            string sqlstr = "select udfdata from tbl_udfdetails where AssetDetail_Fid = '" + k.AssetDetail_Fid + "' and udf_fid=" + k.Udf_Fid;

            return dtr.GetExecuteScalar(sqlstr, out dtr.Err);
        }
    }

}
