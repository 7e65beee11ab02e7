using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DAL;

namespace MySqlDb
{
    /// <summary>
    /// Work in progress import: moves each asset out of work in progress. For every grid row the
    /// asset (id in the Tag of cell 0, set by SetAssetId) gets its new use date in tbl_assetcost
    /// (only for the given book, else for every book), its new asset type and its parent, the use
    /// date is put into an asset code that waited for it, and the change is logged in
    /// tbl_wipstatus. With "wip" true the master fields are copied from the parent asset.
    /// A row the database refuses is coloured Red and its error added to the list.
    /// </summary>
    public class WorkInProgress : FamsData
    {
        DataTier dtr = new DataTier();
        DataGridView dgv;
        public StringBuilder sb;

        public WorkInProgress(DataGridView dg)
        {
            dgv = dg;
        }

        private string GetCellData(int i, string fieldname)
        {
            string cell = "";
            if (dgv.Columns.Contains(fieldname))
            {
                cell = Conversion.C.Str(dgv.Rows[i].Cells[fieldname].Value).Trim();
                if (cell == "&nbsp;" || cell == "Please Select")
                {
                    cell = "";
                }
            }
            return cell;
        }

        public override int InsertData(object o, out string s)
        {
            bool copyMasters = Conversion.C.Bool(((Hashtable)o)["wip"]);
            int done = 0;
            sb = new StringBuilder();
            sb.AppendLine("Error Details when importing Work In Progress :");
            sb.AppendLine("====================================================================");

            for (int i = 0; i < dgv.RowCount; i++)
            {
                if (dgv.Rows[i].Cells[0].Style.BackColor == Color.Wheat)
                {
                    continue;
                }
                Hashtable v = new Hashtable();
                v["@id"] = Conversion.C.Int(dgv.Rows[i].Cells[0].Tag);
                v["@company"] = Conversion.C.Int(Users.CompanyId);
                v["@usedate"] = DataTier.yymmdd(GetCellData(i, "New Use Date"));
                v["@changedate"] = DataTier.yymmdd(GetCellData(i, "Change Date"));
                v["@assettype"] = GetCellData(i, "New Asset Type");
                v["@description"] = GetCellData(i, "Remark");
                v["@book"] = GetCellData(i, "Book Name");
                v["@parentcode"] = GetCellData(i, "Parent Asset Code");

                string sql = "update tbl_assetcost set usedate=@usedate where company_fid=@company and assetdetail_fid=@id and (@book='' or book_fid=@book);";
                // An asset code made before the use date was known holds $UD1$..$UD7$ in its
                // place; they now get the new use date.
                string assetcode = Conversion.C.Str(dtr.GetExecuteScalar("select assetcode from tbl_assetdetails where assetdetail_pid=@id and company_fid=@company", v, out dtr.Err));
                DateTime usedate = Conversion.C.Date(DataTier.yy_mm_dd(GetCellData(i, "New Use Date")));
                string newcode = assetcode.Replace("$UD1$", usedate.ToString("ddMMyyyy")).Replace("$UD2$", usedate.Day.ToString().PadLeft(2, '0')).Replace("$UD3$", usedate.ToString("ddMMMyyyy")).Replace("$UD4$", usedate.Month.ToString().PadLeft(2, '0')).Replace("$UD5$", usedate.ToString("MMM")).Replace("$UD6$", usedate.Year.ToString()).Replace("$UD7$", usedate.ToString("yy"));
                if (newcode != assetcode)
                {
                    v["@newcode"] = newcode;
                    sql = sql + " update tbl_assetdetails set assetcode=@newcode where assetdetail_pid=@id and company_fid=@company;";
                }
                if (Conversion.C.Str(v["@parentcode"]) != "")
                {
                    sql = sql + " update tbl_assetdetails d inner join (select assetdetail_pid from tbl_assetdetails where assetcode=@parentcode and company_fid=@company limit 1) as p set d.parentid=p.assetdetail_pid where d.assetdetail_pid=@id and d.company_fid=@company;";
                    if (copyMasters)
                    {
                        sql = sql + " update tbl_assets a inner join tbl_assetdetails d on d.asset_fid=a.asset_pid inner join tbl_assetdetails pd on pd.assetcode=@parentcode and pd.company_fid=@company inner join tbl_assets pa on pa.asset_pid=pd.asset_fid"
                            + " set a.block_fid=pa.block_fid, a.assetcategory_fid=pa.assetcategory_fid, a.location_fid=pa.location_fid, a.costcenter_fid=pa.costcenter_fid, a.custodian_fid=pa.custodian_fid, a.department_fid=pa.department_fid"
                            + " where d.assetdetail_pid=@id and a.company_fid=@company;";
                        sql = sql + " update tbl_assetdetails d inner join tbl_assetdetails pd on pd.assetcode=@parentcode and pd.company_fid=@company"
                            + " set d.measurementunit_fid=pd.measurementunit_fid, d.assetuser_fid=pd.assetuser_fid, d.subcategory_fid=pd.subcategory_fid, d.assetgroup_fid=pd.assetgroup_fid"
                            + " where d.assetdetail_pid=@id and d.company_fid=@company;";
                    }
                }
                sql = sql + " update tbl_assetdetails set assettype_fid=(select assettype_pid from tbl_assettypes where assettypename=@assettype limit 1) where assetdetail_pid=@id and company_fid=@company;";
                sql = sql + " insert into tbl_wipstatus (company_fid,assetdetail_fid,changedate,description) values (@company,@id,@changedate,@description)";

                if (dtr.UpdateDB(sql, v, out dtr.Err) > 0)
                {
                    done++;
                }
                else
                {
                    for (int j = 0; j < dgv.Columns.Count; j++)
                    {
                        dgv.Rows[i].Cells[j].Style.BackColor = Color.Red;
                    }
                    sb.AppendLine("- Row " + (i + 1) + " (asset code : " + GetCellData(i, "Asset Code") + ").");
                    sb.AppendLine("     Error details : " + dtr.Err);
                }
            }
            s = sb.ToString();
            return done;
        }
    }
}
