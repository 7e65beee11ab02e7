using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;

namespace MySqlDb
{
    /// <summary>
    /// Class to be Called for Insert of Asset Breakup
    /// </summary>
    public class AssetBreakup : FamsData
    {
        private DAL.DataTier dtr = new DAL.DataTier();
        private string uni = "";
        private DataGridView dgData;
        public StringBuilder sb;

        /// <summary>
        /// The grid supplies the rows; cell 1 painted Wheat marks a row that both the delete and
        /// the insert passes skip.
        /// </summary>
        public AssetBreakup(DataGridView dg)
        {
            dgData = dg;
        }
        /// <summary>
        /// Function to be called for Inserting data
        /// It would take a hashtable H1 whose AssetBreakup value tells whether the existing breakup of each asset in the grid is deleted first. Then an insert query is prepared for every grid row not marked as invalid and executed, and the error details are returned in s
        /// </summary>
	public override int InsertData(object o,out string s)
     {
         string q = "";
         int r = 0;
         s = "";
         sb = new StringBuilder();

         Hashtable H1 = (Hashtable)o;

         sb.AppendLine("Error Details when importing Asset Breakup :");
         sb.AppendLine("====================================================================");

         FieldNames.AssetBreakup F1 = new FieldNames.AssetBreakup();

         // When set, the existing breakup of each asset in the grid is removed first, so the
         // import replaces it rather than adding to it. Rows sharing an asset repeat the same
         // delete.
         if (Conversion.C.Bool(H1["AssetBreakup"]))
         {
             for (int i = 0; i < dgData.Rows.Count; i++)
             {
                 if (dgData.Rows[i].Cells[1].Style.BackColor == Color.Wheat)
                     continue;
                 q = "";
                 F1.AssetDetail_fid = Conversion.C.Int(dgData.Rows[i].Cells["Asset code"].Tag);
                 q = "delete from tbl_assetcostbreakup where company_fid =" + Users.CompanyId + " and assetdetail_fid =" + F1.AssetDetail_fid;
                 dtr.UpdateDB(q, out dtr.Err);
             }
         }

         q = "";
         for (int i = 0; i < dgData.Rows.Count; i++)
         {
             if (dgData.Rows[i].Cells[1].Style.BackColor != Color.Wheat)
             {
                 F1.AssetCode = Conversion.C.Str(dgData.Rows[i].Cells[dgData.Columns[0].Name].Value);
                 F1.AssetBreakupDetail = Conversion.C.Str(dgData.Rows[i].Cells[dgData.Columns[1].Name].Value);
                 F1.AssetBreakupAmount = Conversion.C.Dbl(dgData.Rows[i].Cells[dgData.Columns[2].Name].Value);
                 F1.AssetDetail_fid = Conversion.C.Int(dgData.Rows[i].Cells["Asset code"].Tag);
                 // Backslashes are doubled because MySQL treats a backslash as an escape inside a
                 // quoted literal. F1 is reused, with each row overwriting all four fields.
                 q = q + "insert into tbl_assetcostbreakup(details,assetdetail_fid,amount,company_fid) values('" + Conversion.C.Str(F1.AssetBreakupDetail).Trim().Replace("\\", "\\\\") + "'," + Conversion.C.Int(F1.AssetDetail_fid) + "," + Conversion.C.Dbl(F1.AssetBreakupAmount) + "," + Users.CompanyId + ");";
             }
         }

         if (q.Length > 1)
         {
             // Drops the semicolon after the last insert.
             q = q.Substring(0, q.Length - 1);
         }

         r = dtr.UpdateDB(q, out dtr.Err);
         // Zero or negative is logged as a failed insert; s is assigned on every path.
         if (r <= 0)
         {
             sb.AppendLine("- Inserting data for Asset Cost Breakup.");
             sb.AppendLine("     Error details : " + dtr.Err);
         }

         s = sb.ToString();

         return (r);
        
     }

    }

}
