using System;
using System.Collections;
using System.Data;
using System.Text;

namespace AssetImportMysqlDb
{
    /// <summary>
    /// Work-in-progress import (sheet columns of SheetNames.names.wip): each asset named by its code
    /// takes its new asset type, use date and parent, and the change is kept in tbl_wipstatus, as the
    /// WIP page does for one asset. ht["wip"] true copies the masters of the parent asset.
    /// </summary>
    public class WorkInProgress : FamsData
    {
        DataTable dtExcel;
        public StringBuilder sb;
        private DAL.DataTier dtr = new DAL.DataTier();

        public WorkInProgress(DataTable dt)
        {
            dtExcel = dt;
        }

        private string GetCellData(int j, string fieldname)
        {
            if (dtExcel.Columns.Contains(fieldname))
            {
                string fieldvalue = Conversion.C.Str(dtExcel.Rows[j][fieldname]).Trim();
                if (fieldvalue != "&nbsp;")
                    return fieldvalue;
            }
            return "";
        }

        /// <summary>
        /// Takes the first asset with this code in the current company. Returns 0 when there is
        /// none, and callers treat 0 as not found.
        /// </summary>
        private int GetAssetDetailId(string assetcode)
        {
            DataTable dt = dtr.ParamaterizedGetTable("select assetdetail_pid from tbl_assetdetails where assetcode=@code and company_fid=@company limit 1", out dtr.Err, "@code", assetcode, "@company", Users.CompanyId);
            return (dt != null && dt.Rows.Count > 0) ? Conversion.C.Int(dt.Rows[0][0]) : 0;
        }

        public override int InsertData(object o, out string s)
        {
            Hashtable ht = (Hashtable)o;
            sb = new StringBuilder();
            int done = 0;
            for (int i = 0; i < dtExcel.Rows.Count; i++)
            {
                ImportProgressBar.RunProgressBar(dtExcel, i);
                string assetcode = GetCellData(i, "Asset Code");
                int id = GetAssetDetailId(assetcode);
                // An unknown asset code is listed in sb and its row is skipped, so it is not
                // counted.
                if (id == 0)
                {
                    sb.AppendLine("- Asset code " + assetcode + " was not found.");
                    continue;
                }
                string parentcode = GetCellData(i, "Parent Asset Code");
                // A blank parent code gives 0, and so does an unknown one. In both cases the
                // parent is left unchanged and no masters are copied, with no message.
                int parentid = parentcode == "" ? 0 : GetAssetDetailId(parentcode);
                string book = GetCellData(i, "Book Name");
                // All statements of the row share this one parameter array, and each statement
                // uses only the names it needs.
                object[] p = { "@id", id, "@company", Users.CompanyId, "@type", GetCellData(i, "New Asset Type"), "@parent", parentid,
                    "@usedate", DAL.DataTier.yymmdd(GetCellData(i, "New Use Date")), "@changedate", DAL.DataTier.yymmdd(GetCellData(i, "Change Date")),
                    "@description", GetCellData(i, "Remark"), "@book", book };
                // With a book name, only that book's cost rows get the new use date; a blank name
                // updates every book. A type name that matches nothing keeps the current asset
                // type.
                string sql = "update tbl_assetcost set usedate=@usedate where assetdetail_fid=@id and company_fid=@company"
                    + (book == "" ? "" : " and book_fid in (select book_fid from tbl_bookcompanywise where book_name=@book and company_fid=@company)") + ";"
                    + "update tbl_assetdetails set assettype_fid=ifnull((select assettype_pid from tbl_assettypes where assettypename=@type limit 1),assettype_fid)"
                    + (parentid > 0 ? ",parentid=@parent" : "") + " where assetdetail_pid=@id and company_fid=@company;";
                // Copies the block, category, location, cost center, custodian and department from
                // the parent's tbl_assets row onto this asset's row.
                if (parentid > 0 && Conversion.C.Bool(ht["wip"]))
                {
                    sql += "update tbl_assets a join tbl_assetdetails d on d.asset_fid=a.asset_pid"
                        + " join tbl_assetdetails pd on pd.assetdetail_pid=@parent join tbl_assets pa on pa.asset_pid=pd.asset_fid"
                        + " set a.block_fid=pa.block_fid,a.assetcategory_fid=pa.assetcategory_fid,a.location_fid=pa.location_fid,"
                        + "a.costcenter_fid=pa.costcenter_fid,a.custodian_fid=pa.custodian_fid,a.department_fid=pa.department_fid"
                        + " where d.assetdetail_pid=@id;";
                }
                sql += "insert into tbl_wipstatus (company_fid,assetdetail_fid,changedate,description) values (@company,@id,@changedate,@description);";
                // one statement at a time: the command is prepared, and a prepared statement holds one
                foreach (string statement in sql.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    dtr.ParamaterizedUpdateDB(statement, out dtr.Err, p);
                    // The first failing statement stops the rest of the row, but statements
                    // already run are not undone. Because the tbl_wipstatus insert is last, it
                    // runs only when every update succeeded.
                    if (dtr.Err != "") break;
                }
                if (dtr.Err != "")
                    sb.AppendLine("- Asset code " + assetcode + ". Error details : " + dtr.Err);
                else
                    done++;
            }
            ImportProgressBar.EndProgressBar(dtExcel);
            s = sb.ToString();
            // Returns the number of rows applied, while s lists the rows not found or failed.
            return done;
        }
    }
}
