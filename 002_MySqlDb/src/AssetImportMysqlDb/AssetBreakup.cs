/*
 * Imports cost-breakup rows from a DataTable, filled from an import sheet given the OleDb and
 * Excel names, into tbl_assetcostbreakup for the current company. The constructor stores the
 * table, and InsertData reads it row by row. InsertData can first delete each listed asset's
 * existing breakups, and it updates the import progress bar for each row. It joins one insert per
 * row into a single batch and runs that batch in one UpdateDB call, returning that call's result.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Data;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Data.OleDb;
using FAMS;

namespace AssetImportMysqlDb
{
    public class AssetBreakup : FamsData
    {

        DataTable dtExcel;
        public StringBuilder sb;
        private DAL.DataTier dtr = new DAL.DataTier();
        string uni = "";
        public AssetBreakup(DataTable dt)
        {
            dtExcel = dt;
        }

        /// <summary>
        /// Returns the trimmed text of row j's fieldname cell, or "" when the column is missing or
        /// the text is empty or "&amp;nbsp;"; for example, "  12 " gives "12".
        /// </summary>
        private string GetCellData(int j, string fieldname)
        {
            string fieldvalue = "";
            if (dtExcel.Columns.Contains(fieldname))
            {
                fieldvalue = Conversion.C.Str(dtExcel.Rows[j][fieldname]).Trim();
                if (fieldvalue == null || fieldvalue == "" || fieldvalue == "&nbsp;")
                {
                    fieldvalue = "";
                }
                else
                {
                    return fieldvalue;
                }

            }

            return fieldvalue;


        }



        /// <summary>
        /// The cast requires o to be a Hashtable; s is always returned as "".
        /// </summary>
        public override int InsertData(object o, out string s)
        {

            string sqlstr = "";
            s = "";
            sb = new StringBuilder();
            Hashtable ht = (Hashtable)o;
            FieldNames.AssetBreakup AssetBreakupRow = new FieldNames.AssetBreakup();

        // When the flag is true, every delete runs before any insert, so re-importing replaces an
        // asset's breakups rather than adding to them; rows sharing an Assetid repeat the same
        // delete.
        if (Conversion.C.Bool(ht["AssetBreakup"]))
        {
            for (int i = 0; i < dtExcel.Rows.Count; i++)
            {
                sqlstr = "";
                AssetBreakupRow.AssetDetail_fid = Conversion.C.Int(dtExcel.Rows[i]["Assetid"]);
                sqlstr = "delete from tbl_assetcostbreakup where company_fid =" + Users.CompanyId + " and assetdetail_fid =" + AssetBreakupRow.AssetDetail_fid;
                dtr.UpdateDB(sqlstr, out dtr.Err);
               }
        }
            sqlstr = "";
            EntityStatus es = new EntityStatus();
                

                // AssetBreakupRow is reused for every row, and each pass appends one
                // ';'-terminated insert to sqlstr.
                for (int i = 0; i < dtExcel.Rows.Count; i++)
                {
                    ImportProgressBar.RunProgressBar(dtExcel, i);



                    AssetBreakupRow.AssetCode = Conversion.C.Str(dtExcel.Rows[i]["Asset code"]);

                    AssetBreakupRow.AssetBreakupDetail = Conversion.C.Str(dtExcel.Rows[i]["Cost Breakup Details"]);

                    AssetBreakupRow.AssetBreakupAmount = Conversion.C.Dbl(dtExcel.Rows[i]["Amount"]);

                    AssetBreakupRow.AssetDetail_fid = Conversion.C.Int(dtExcel.Rows[i]["Assetid"]);

                    // Backslashes in the trimmed detail text are doubled before it goes inside the
                    // quoted MySQL literal.
                    sqlstr = sqlstr + "insert into tbl_assetcostbreakup(details,assetdetail_fid,amount,company_fid) values('" + Conversion.C.Str(AssetBreakupRow.AssetBreakupDetail).Trim().Replace("\\", "\\\\") + "'," + Conversion.C.Int(AssetBreakupRow.AssetDetail_fid) + "," + Conversion.C.Dbl(AssetBreakupRow.AssetBreakupAmount) + "," + Users.CompanyId + ");";

                }
                // Drops the final ';'; with zero rows sqlstr stays "" and that empty string is
                // what reaches UpdateDB.
                if (sqlstr.Length > 1)
                    sqlstr = sqlstr.Substring(0, sqlstr.Length - 1);

                int i1 = dtr.UpdateDB(sqlstr, out dtr.Err);

                // The progress bar is closed only after the batch has run.
                ImportProgressBar.EndProgressBar(dtExcel);

                return i1;
            }


        }

    }
