/*
 * Writes cost-breakup rows from a DataGridView into tbl_assetcostbreakup for Users.CompanyId. When
 * the hashtable flag is set, InsertData first deletes the stored breakup of each asset listed in
 * the grid. It then sends all inserts as one semicolon-joined statement and returns UpdateDB's
 * result, with error text in the out string. Both passes skip rows whose second cell has a Wheat
 * background.
 */
using System.Collections;
using System.Text;
using System.Data.Sql;
using System.Data.SqlTypes;
using System.Windows.Forms;
using System.Drawing;
using DAL;

namespace MsSqlDb
{
    public class AssetBreakup : FamsData
    {
        MSDataTier dtr = new MSDataTier();
        string uni = string.Empty;
        DataGridView dgData;
        public StringBuilder sb;
        /// <summary>
        /// The grid given here is the only source of rows for InsertData; the asset key is read
        /// from the Tag of each row's Asset code cell, not from its displayed value.
        /// </summary>
        public AssetBreakup(DataGridView dg)
        {
            dgData = dg;
        }

        public override int InsertData(object o, out string s)
		{
            string query = "";
            s = "";
            sb = new StringBuilder();
            Hashtable myHash = (Hashtable)o;
            sb.AppendLine("Error Details when importing Asset Breakup :");
            sb.AppendLine("====================================================================");
            FieldNames.AssetBreakup ab = new FieldNames.AssetBreakup();
			int i, del, k;
            // An asset that appears on several rows gets one delete per row; the later deletes
            // simply find nothing. Each delete is its own UpdateDB call, made before the insert
            // batch, and only the insert result decides k.
            if (Conversion.C.Bool(myHash["AssetBreakup"]))
            {
                for (del = 0; del < dgData.Rows.Count; del++)
                {
                    if (dgData.Rows[del].Cells[1].Style.BackColor == Color.Wheat)
                        continue;
                    query = "";
                    ab.AssetDetail_fid = Conversion.C.Int(dgData.Rows[del].Cells["Asset code"].Tag);
                    query = "delete from tbl_assetcostbreakup where company_fid =" + Users.CompanyId + " and assetdetail_fid =" + ab.AssetDetail_fid + "";
                    dtr.UpdateDB(query, out dtr.Err);
                }
            }
            query = "";
            for (i = 0; i < dgData.Rows.Count; i++)
			{
				if (dgData.Rows[i].Cells[1].Style.BackColor != Color.Wheat)
				{
					ab.AssetCode = Conversion.C.Str(dgData.Rows[i].Cells[dgData.Columns[0].Name].Value);
					ab.AssetBreakupDetail = Conversion.C.Str(dgData.Rows[i].Cells[dgData.Columns[1].Name].Value);
					ab.AssetBreakupAmount = Conversion.C.Dbl(dgData.Rows[i].Cells[dgData.Columns[2].Name].Value);
					ab.AssetDetail_fid = Conversion.C.Int(dgData.Rows[i].Cells["Asset code"].Tag);
					query = query + "insert into tbl_assetcostbreakup(details,assetdetail_fid,amount,company_fid) values('" + Conversion.C.Str(ab.AssetBreakupDetail) + "'," + Conversion.C.Int(ab.AssetDetail_fid) + "," + Conversion.C.Dbl(ab.AssetBreakupAmount) + "," + Users.CompanyId + ");";
				}
			}
			// Removes the trailing semicolon left by the last insert: two rows give
			// insert…;insert…; and are sent as insert…;insert….
			if (query.Length > 1)
			{
				query = query.Substring(0, query.Length - 1);
			}
			k = dtr.UpdateDB(query, out dtr.Err);
            // A result of zero or less is reported as a failure. The out string always carries the
            // two header lines, plus the error lines when this branch runs.
            if (k <= 0)
            {
                sb.AppendLine("- Inserting data for Asset Cost Breakup.");
                sb.AppendLine("     Error details : " + dtr.Err);
            }
            s = sb.ToString();
			return k;
		}
	}
}
