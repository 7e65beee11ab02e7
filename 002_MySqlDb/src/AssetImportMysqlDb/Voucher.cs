/*
 * Bulk-loads voucher rows from a spreadsheet table that has already been read into
 * tbl_assetvouchers, and reads them back. InsertData walks the rows in order and pulls each cell
 * by its header text through GetCellData. It turns blank dates into SQL null and a blank vendor
 * into 0, then appends one insert statement per row to a single string. The whole batch goes to
 * the database in one UpdateDB call, with the progress bar advanced for each row and closed
 * afterwards. SelectData returns either every voucher of one asset or one voucher by its key, both
 * limited to the session's company.
 */
using System;
using System.Data;
using System.Text;

using DAL;
using System.Data.Odbc;
using FAMS;

namespace AssetImportMysqlDb
{
    public class Voucher : FamsData
    {
        /// <summary>
        /// Source rows for InsertData. The Assetid column is indexed directly, so it must exist;
        /// any other column may be absent.
        /// </summary>
        DataTable dtExcel;
        public StringBuilder sb;
        public Voucher(DataTable dt)
        {
            dtExcel = dt;
        }
        private int GetCellIndex(string ColumnName)
        {
            return dtExcel.Columns[ColumnName].Ordinal;
        }

        /// <summary>
        /// Returns the trimmed cell text for row j. It returns "" when the column is missing, or
        /// when the cell is blank or holds only "&amp;nbsp;". For example, "  &amp;nbsp; " trims to
        /// "&amp;nbsp;" and becomes "".
        /// </summary>
        private string GetCellData(int j, string fieldname)
        {
            string cell = "";
            if (dtExcel.Columns.Contains(fieldname))
            {
                cell = Conversion.C.Str(dtExcel.Rows[j][fieldname]).Trim();
                if (cell == null || cell == "" || cell == "&nbsp;")
                {
                    cell = "";
                }
                else
                {
                    return cell;
                }
            }
            return cell;
        }
        /// <summary>
        /// Builds and runs one multi-statement batch for all rows. s is always set to "", and the
        /// return value is whatever UpdateDB reports.
        /// </summary>
        public override int InsertData(object o, out String s)
        {
            string qs = "";
            s = "";
            sb = new StringBuilder();
            EntityStatus eStatus = new EntityStatus();
            int i;
            for (i = 0; i < dtExcel.Rows.Count; i++)
            {
                
                ImportProgressBar.RunProgressBar(dtExcel, i);
                FieldNames.AssetVouchers o1 = new FieldNames.AssetVouchers();

                ///Assetid
                o1.AssetDetail_fid = Conversion.C.Int(dtExcel.Rows[i]["Assetid"]);

                ///Vendor Name
                String VendorName = Conversion.C.Str(GetCellData(i, "Vendor Name")).Trim();
                // A blank vendor becomes the literal 0 for vouchervendor_fid. Otherwise an
                // unquoted subquery picks the first vendor with that exact name in the session
                // company, and it yields NULL when none matches.
                if (VendorName == "")
                {
                    VendorName = "0";
                }
                else
                {
                    VendorName = "(select assetvouchervendor_pid from tbl_assetvouchervendor where assetvouchervendorname ='" + Conversion.C.StrDBSafe(VendorName) + "' and company_fid='" + Conversion.C.StrDBSafe(Users.CompanyId) + "' limit 1)";
                }

                String VoucherDate = "";
                // Dates go into the SQL text ready to use. A blank cell becomes the bare keyword
                // null; any other value is reformatted by DataTier.yymmdd, escaped and quoted. PO
                // Date and Bill Date below follow the same pattern.
                if (Conversion.C.IsEmpty(GetCellData(i, "Voucher Date")))
                {
                    VoucherDate = "null";
                }
                else
                {
                    VoucherDate = "'" + Conversion.C.StrDBSafe(DAL.DataTier.yymmdd(Conversion.C.Str(GetCellData(i, "Voucher Date")))) + "'";
                }

                o1.VoucherDate = VoucherDate;

                ///PO No
                o1.PoNo = Conversion.C.Str(GetCellData(i, "P#O# No#"));

                //PO Date
                String PoDate = "";
                if (Conversion.C.IsEmpty(GetCellData(i, "P#O# Date")))
                {
                    PoDate = "null";
                }
                else
                {
                    PoDate = "'" + Conversion.C.StrDBSafe(DAL.DataTier.yymmdd(Conversion.C.Str(GetCellData(i, "P#O# Date")))) + "'";
                }
                o1.PoDate = PoDate;

                ///Bill No
                o1.VoucherBillNo = Conversion.C.Str(GetCellData(i, "Bill No#")).Trim();

                ///Bill Date
                String VoucherBillDate = "";
                if (Conversion.C.IsEmpty(GetCellData(i, "Bill Date")))
                {
                    VoucherBillDate = "null";
                }
                else
                {
                    VoucherBillDate = "'" + Conversion.C.StrDBSafe(DAL.DataTier.yymmdd(Conversion.C.Str(GetCellData(i, "Bill Date")))) + "'";
                }

                o1.VoucherBillDate = VoucherBillDate;

                ///Amount
                o1.VoucherAmount = Conversion.C.Dbl(GetCellData(i, "Amount"));

                ///Particulars
                o1.VoucherParticulars = Conversion.C.Str(GetCellData(i, "Particulars"));

                ///Remarks
                o1.VoucherRemarks = Conversion.C.Str(GetCellData(i, "Remarks"));

                ///Voucher No
                o1.VoucherNo = Conversion.C.Str(GetCellData(i, "Voucher No#"));

                // Each row adds one statement ending in ';'. Text fields are escaped and quoted,
                // while the amount, asset id and company id are written unquoted.
                qs = qs + "insert into tbl_assetvouchers(voucherdate, PONo, PODate, vouchervendor_fid, voucherbillno,voucherNo, voucherbilldate, voucheramount, voucherparticulars, voucherremarks, assetdetail_fid, company_fid) " +
                    "values(" + VoucherDate + ",'" + Conversion.C.StrDBSafe(o1.PoNo) + "'," + PoDate + "," + VendorName + ",'" + 
                    Conversion.C.StrDBSafe(o1.VoucherBillNo) + "','" + Conversion.C.StrDBSafe(o1.VoucherNo) + "'," + VoucherBillDate + "," + o1.VoucherAmount + ",'" + 
                    Conversion.C.StrDBSafe(o1.VoucherParticulars) + "','" + Conversion.C.StrDBSafe(o1.VoucherRemarks) + "'," + o1.AssetDetail_fid + "," + Users.CompanyId + ");";
            }
            // Drops the final ';' so the batch reads "A;B" rather than "A;B;". With no rows, qs
            // stays "" and an empty batch is sent.
            if (qs.Length > 1)
                qs = qs.Substring(0, qs.Length - 1);

            // Errors from the batch are left in dtr.Err. The progress bar is closed after the call
            // whatever status it returns.
            int Status = dtr.UpdateDB(qs, out dtr.Err);
            ImportProgressBar.EndProgressBar(dtExcel);
            return Status;
        }


        DataTier dtr = new DataTier();
        string uni = "";
        public override DataTable SelectData(object o)
        {

            FieldNames.AssetVouchers o1 = (FieldNames.AssetVouchers)o;


            string qs = "";
            // An AssetVoucher_Pid of 0 lists every voucher of AssetDetail_fid; any other value
            // fetches that single voucher.
            if (o1.AssetVoucher_Pid == 0)
            {
                uni = "0706";
                // The correlated subquery adds vouchervendorname, which is NULL when
                // vouchervendor_fid is 0 or has no matching vendor row.
                qs = "SELECT t.*,(select assetvouchervendorname from tbl_assetvouchervendor v where v.assetvouchervendor_pid = t.vouchervendor_fid) as vouchervendorname FROM tbl_assetvouchers t where assetdetail_fid = " + o1.AssetDetail_fid + " and company_fid = " + Users.CompanyId + "";
            }
            else
            {
                uni = "0707";
                qs = "select * from tbl_assetvouchers where assetvoucher_pid = " + o1.AssetVoucher_Pid + " and company_fid = " + Users.CompanyId + "";
            }

            DataTable ds = dtr.ExecuteDataTable(qs, out dtr.Err);

            return ds;

        }
    }
}
