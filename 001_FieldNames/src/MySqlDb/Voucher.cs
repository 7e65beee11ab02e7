using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DAL;

namespace MySqlDb
{
    /// <summary>
    /// Voucher import: one tbl_assetvouchers row per grid row. The asset id is the Tag that
    /// SetAssetId left on cell 0; the vendor is looked up by name in the company's vendors.
    /// A row the database refuses is coloured Red and its error added to the list.
    /// </summary>
    public class Voucher : FamsData
    {
        DataTier dtr = new DataTier();
        DataGridView dgv;
        public StringBuilder sb;

        public Voucher(DataGridView dg)
        {
            dgv = dg;
        }

        private string GetCellData(int i, string fieldname)
        {
            string cell = "";
            // A column absent from the grid reads as empty, so optional columns may be left out.
            if (dgv.Columns.Contains(fieldname))
            {
                cell = Conversion.C.Str(dgv.Rows[i].Cells[fieldname].Value).Trim();
                // Placeholder texts from dropdowns and HTML cells count as empty.
                if (cell == "&nbsp;" || cell == "Please Select")
                {
                    cell = "";
                }
            }
            return cell;
        }

        private object GetDate(int i, string fieldname)
        {
            string date = GetCellData(i, fieldname);
            // An empty date is stored as NULL rather than passed to yymmdd.
            if (Conversion.C.IsEmpty(date))
            {
                return DBNull.Value;
            }
            return DataTier.yymmdd(date);
        }

        public override int InsertData(object o, out string s)
        {
            int done = 0;
            // The header is written even when no row fails.
            sb = new StringBuilder();
            sb.AppendLine("Error Details when importing Vouchers :");
            sb.AppendLine("====================================================================");

            for (int i = 0; i < dgv.RowCount; i++)
            {
                // Rows whose first cell is Wheat are skipped entirely and count neither as done
                // nor as errors.
                if (dgv.Rows[i].Cells[0].Style.BackColor == Color.Wheat)
                {
                    continue;
                }
                Hashtable v = new Hashtable();
                v["@voucherdate"] = GetDate(i, "Voucher Date");
                v["@pono"] = GetCellData(i, "P.O. No.");
                v["@podate"] = GetDate(i, "P.O. Date");
                v["@vendor"] = GetCellData(i, "Vendor Name");
                v["@billno"] = GetCellData(i, "Bill No.");
                v["@voucherno"] = GetCellData(i, "Voucher No.");
                v["@billdate"] = GetDate(i, "Bill Date");
                v["@amount"] = Conversion.C.Dbl(GetCellData(i, "Amount"));
                v["@particulars"] = GetCellData(i, "Particulars");
                v["@remarks"] = GetCellData(i, "Remarks");
                v["@assetdetail"] = Conversion.C.Int(dgv.Rows[i].Cells[0].Tag);
                v["@company"] = Conversion.C.Int(Users.CompanyId);

                // A vendor name not found for this company stores vendor id 0 instead of failing
                // the insert. Duplicate names take the first match.
                string qs = "insert into tbl_assetvouchers(voucherdate, PONo, PODate, vouchervendor_fid, voucherbillno,voucherNo, voucherbilldate, voucheramount, voucherparticulars, voucherremarks, assetdetail_fid, company_fid) " +
                    "values(@voucherdate, @pono, @podate, ifnull((select assetvouchervendor_pid from tbl_assetvouchervendor where assetvouchervendorname = @vendor and company_fid = @company limit 1), 0), " +
                    "@billno, @voucherno, @billdate, @amount, @particulars, @remarks, @assetdetail, @company)";
                // A row counts as imported only when at least one row is affected.
                if (dtr.UpdateDB(qs, v, out dtr.Err) > 0)
                {
                    done++;
                }
                else
                {
                    for (int j = 0; j < dgv.Columns.Count; j++)
                    {
                        dgv.Rows[i].Cells[j].Style.BackColor = Color.Red;
                    }
                    // Row numbers are 1-based to match what the user sees.
                    sb.AppendLine("- Row " + (i + 1) + " (asset code : " + GetCellData(i, "Asset Code") + ", bill no. : " + v["@billno"] + ").");
                    sb.AppendLine("     Error details : " + dtr.Err);
                }
            }
            s = sb.ToString();
            return done;
        }
    }
}
