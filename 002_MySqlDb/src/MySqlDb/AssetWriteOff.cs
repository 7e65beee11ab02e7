/*
 * Stores and reads asset write-off headers in MySQL for the current user's company by building SQL
 * text and passing it to a DataTier instance. Inserts go through the sp_output stored procedure,
 * which returns the new key in s_id. Updates and deletes go through UpdateDB, and reads go through
 * ExecuteDataTable. Each write reports its outcome through DisplayMessage; on failure it adds a
 * detail string made of M, Users.GPName, an operation letter, the uni code that method set, and
 * the DataTier error. SelectData picks its query from the argument's type and, for strings, from
 * the keyword after the first pipe.
 */
namespace MySqlDb {
    using FieldNames;
    using DAL;
    using System;
    using System.Collections;
    using System.Data;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;

    public class AssetWriteOff : FamsData {
        /// <summary>
        /// One DataTier per instance runs every query here, and its Err field receives each call's
        /// error text, which the messages pass on.
        /// </summary>
        DataTier dtr = new DataTier();
        /// <summary>
        /// Each method sets this code before running its query, so a failure message carries it.
        /// </summary>
        string uni = "";

        #region FamsData Members

        public override int InsertData(object o) {
            FieldNames.AssetWriteOff fd_assetWriteOff = (FieldNames.AssetWriteOff)o;
            uni = "0381";
            string date = "";
            // An empty date becomes the unquoted SQL keyword null; otherwise DataTier.yymmdd
            // reformats the date and the result is wrapped in quotes.
            if (fd_assetWriteOff.AssetWriteOffDate == "") {
                date = "null";
            }
            else {
                date = "'" + DataTier.yymmdd(fd_assetWriteOff.AssetWriteOffDate) + "'";
            }
            // Backslashes in remarks are doubled because MySQL reads a backslash inside a string
            // literal as an escape. The company always comes from Users.CompanyId, not from the
            // passed object.
            string qrl = "insert into tbl_assetwriteoff(assetwriteoffdate,assetwriteoffremarks,company_fid,type) values(" + date + ",'" + fd_assetWriteOff.AssetWriteOffRemarks.Replace("\\", "\\\\")
                                        + "','" + Users.CompanyId + "','" + fd_assetWriteOff.Type + "')";

            Hashtable ht_sp_input = new Hashtable();
            // sp_output receives the whole statement as s_query and fills s_id, which is read
            // below as the new row's key.
            ht_sp_input["s_query"] = qrl;

            Hashtable ht = new Hashtable();
            ht["s_id"] = "";

            ht = dtr.output(ht_sp_input, ht, "sp_output", out dtr.Err);

            string res = ht["s_id"].ToString();

            int r =0;
                // If s_id is empty or not numeric, TryParse leaves r at 0, so the error message is
                // shown and 0 is returned. A positive return is the inserted key.
                Int32.TryParse(res, out r);
            if (r > 0) {
                DisplayMessage.ShowMessage(1, "asset Write Off was successfully inserted.", dtr.Err);
            }
            else {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
            }
            return r;
        }

        public override int UpdateData(object o) {
            FieldNames.AssetWriteOff fd_assetWriteOff = (FieldNames.AssetWriteOff)o;
            string date = "";
            if (fd_assetWriteOff.AssetWriteOffDate == "") {
                date = "null";
            }
            else {
                date = "'" + DataTier.yymmdd(fd_assetWriteOff.AssetWriteOffDate) + "'";
            }
            uni = "0382";
            // Rewrites every column, company_fid included, for the row matched by
            // AssetWriteOff_Pid. An empty date stores NULL, as in InsertData.
            string qrl = "update tbl_assetwriteoff set assetwriteoffdate=" + date + ",assetwriteoffremarks='" + fd_assetWriteOff.AssetWriteOffRemarks.Replace("\\", "\\\\")
                          + "',company_fid='" + Users.CompanyId + "',type='" + fd_assetWriteOff.Type + "' where assetwriteoff_pid='" + fd_assetWriteOff.AssetWriteOff_Pid + "'";

            // A result above zero counts as success. Zero, meaning no matching row, or less is
            // reported as an error with the letter U.
            int res = dtr.UpdateDB(qrl, out dtr.Err);
            if (res > 0) {
                DisplayMessage.ShowMessage(1, "Asset Write Off was successfully updated.", dtr.Err);
            }
            else {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }

            return res;
        }

        public override DataTable SelectData(object o) {
            string ssql = "";
            if (o is string) {
                string id = o.ToString();
                // String arguments take the form value|keyword, with a third filter segment for
                // codefilter. With no pipe, Split('|')[1] throws IndexOutOfRangeException, and an
                // unknown keyword leaves ssql empty.
                if (id.Split('|')[1] == "detailid") {
                    uni = "0383";
                    // detailid: the first segment is the write-off key, and the row comes back
                    // only if it belongs to the current company.
                    ssql = "select tbl_assetwriteoff.*,ifnull(isReserves,0) as isReserved from tbl_assetwriteoff where company_fid='" + Users.CompanyId + "' and assetwriteoff_pid='" + id.Split('|')[0] + "'";
                }
                else if (id.Split('|')[1] == "all") {
                    uni = "0384";
                    // all: the inner join to tbl1 counts only detail rows whose asset is in
                    // Users.Locations, so write-offs without such details are left out. The CASE
                    // maps W and V to labels and every other type code to Depreciation adjustment.
                    ssql = @" SELECT 
                            assetcount,
                            (SELECT 
                                    CASE
                                            WHEN type = 'W' THEN 'Write Off'
                                            WHEN type = 'V' THEN 'Value adjustment'
                                            ELSE 'Depreciation adjustment'
                                        END
                                ) AS type,
                            tbl_assetwriteoff.*,
                            tbl_assetwriteoffdetails.*
                        FROM
                            tbl_assetwriteoff
                                LEFT JOIN
                            tbl_assetwriteoffdetails ON assetwriteoff_pid = assetwriteoff_fid
                              join (select  assetwriteoff_fid,count(assetwriteoffdetail_pid)  as assetcount
                                                from tbl_assetwriteoffdetails t1  
                                                join tbl_assetdetails t2 on t2.assetdetail_pid=t1.assetdetail_fid 
						                        join tbl_assets t3 on t2.asset_fid=t3.asset_pid where t2.company_fid="+Users.CompanyId+" and t3.location_fid in ("+Users.Locations+@")
                                                group by assetwriteoff_fid) tbl1 
                                                on tbl1.assetwriteoff_fid=assetwriteoff_pid
                        WHERE
                            tbl_assetwriteoff.company_fid = "+ Users.CompanyId+@"
                        GROUP BY assetwriteoff_pid
                        ORDER BY assetwriteoffdate";
                }
                else if (id.Split('|')[1] == "codefilter") {

                    uni = "0263_1";
                    // codefilter: the third segment holds search terms separated by semicolons.
                    // book_fid='book2' limits the cost join to that book, so tbl_assetcost.cost
                    // can be searched.
                    ssql = "SELECT count(assetwriteoffdetail_pid) as assetcount,(select case WHEN type = 'W' THEN 'Write Off' WHEN type = 'V' THEN 'Value adjustment' ELSE 'Depreciation adjustment' END ) as type,tbl_assetwriteoff.*,tbl_assetwriteoffdetails.* FROM tbl_assetwriteoff left join tbl_assetwriteoffdetails on assetwriteoff_pid=assetwriteoff_fid left join tbl_assetdetails on assetdetail_pid=assetdetail_fid left join tbl_assets on asset_fid=asset_pid left join tbl_assetcost on tbl_assetcost.assetdetail_fid=assetdetail_pid and book_fid='book2' where tbl_assetwriteoff.company_fid=" + Users.CompanyId;
                    string str = id.Split('|')[2];

                    string filter = "";
                    string[] filters = str.Split(';');
                    for (int i = 0; i < filters.Length; i++) {
                        string fil = filters[i];
                        // Empty terms are skipped, and or is added only when a later non-empty
                        // term follows. For example, ab;;cd gives two clauses joined by one or,
                        // and ab; gives a single clause with no trailing or.
                        if(fil!=""){
                        // LikeLiteral turns the term into the literal placed after each like.
                        fil = Conversion.C.LikeLiteral(fil);
                        filter += "  (tbl_assets.assetdescription like " + fil + " or tbl_assetdetails.assetdetaildescription like " + fil + " or tbl_assetdetails.assetcode like  " + fil + " or tbl_assetdetails.assetcode1 like  " + fil + " or tbl_assetdetails.serialno like  " + fil + " or tbl_assetcost.cost like  " + fil + " or tbl_assetdetails.barcode like " + fil+") ";
                        if (filters.Skip(i + 1).Any(f => f != ""))
                        {
                            filter += " or ";
                        }
                        }
                    }

                    // If every term was empty, no filter is added and all of the company's
                    // write-offs are listed.
                    if (filter != "")
                    {
                        ssql = ssql +" and ("+ filter+")";
                    }
                    ssql += " group by assetwriteoff_pid order by assetwriteoffdate";
                }
                else if (id.Split('|')[1] == "PeriodLocked") {
                    // PeriodLocked: the first segment is a date, and any returned row means that
                    // date falls inside a locked period or subperiod of the company.
                    string date = "'" + DataTier.yymmdd(id.Split('|')[0]) + "'";
                    ssql = "select period_pid as period from tbl_periods where periodfrom<=" + date + " and periodto >=" + date + " and  periodlocked=1 and tbl_periods.company_fid='" + Users.CompanyId + "'" +
                    "  union select subperiod_pid as period from tbl_subperiods where subperiodfrom<=" + date + " and subperiodto >=" + date + " and  locked=1 and tbl_subperiods.company_fid='" + Users.CompanyId + "'";
                }
            }
            else if (o is Hashtable) {
                uni = "0385";
                Hashtable htb = (Hashtable)o;
                ssql = "SELECT count(assetwriteoffdetail_pid) as assetcount,(select case WHEN type = 'W' THEN 'Write Off' WHEN type = 'V' THEN 'Value adjustment' ELSE 'Depreciation adjustment' END ) as type,tbl_assetwriteoff.*,tbl_assetwriteoffdetails.* FROM tbl_assetwriteoff left join tbl_assetwriteoffdetails on assetwriteoff_pid=assetwriteoff_fid where tbl_assetwriteoff.company_fid='" + Users.CompanyId + "' ";

                // A Hashtable argument narrows the list through the optional keys writeofftype,
                // writeofffrom and writeoffto.
                if (htb.Contains("writeofftype")) {
                    ssql = ssql + " and type = '" + htb["writeofftype"].ToString() + "' ";
                }
                // Both bounds give an inclusive between range, writeofffrom alone gives a lower
                // bound, and writeoffto alone adds no condition.
                if ((htb.Contains("writeofffrom") && htb.Contains("writeoffto"))) {
                    ssql = ssql + " and (assetwriteoffdate between '" + DataTier.yymmdd(htb["writeofffrom"].ToString()) + "' and '" + DataTier.yymmdd(htb["writeoffto"].ToString()) + "') ";
                }
                else if (htb.Contains("writeofffrom")) {
                    ssql = ssql + " and assetwriteoffdate >= '" + DataTier.yymmdd(htb["writeofffrom"].ToString()) + "' ";
                }
                // Grouping by assetwriteoff_pid makes count() the number of detail rows per
                // write-off, with one result row for each.
                ssql += " group by assetwriteoff_pid order by assetwriteoffdate";
            }
            
            return dtr.ExecuteDataTable(ssql, out dtr.Err);
        }

        public override int DeleteData(object o) {
            FieldNames.AssetWriteOff fd_assetWriteOff = (FieldNames.AssetWriteOff)o;
            string locId = Users.Locations;

            // First check: any detail of this write-off whose asset lies outside Users.Locations
            // blocks the delete with a not-authorized message and a return of 0.
            string qr = "select * from tbl_assetwriteoffdetails, tbl_assets,tbl_assetdetails where assetdetail_pid = assetdetail_fid and asset_pid = asset_fid and assetwriteoff_fid = " + fd_assetWriteOff.AssetWriteOff_Pid + " and location_fid not in (" + locId + ")";
            DataTable dt = dtr.ExecuteDataTable(qr, out dtr.Err);
            if (dt.Rows.Count > 0) {
                DisplayMessage.ShowMessage(2, "You are not authorized to delete this Write-off record.", dtr.Err);
                return 0;
            }

            // Second check: any linked detail row at all blocks the delete, so only write-offs
            // with no asset details reach the delete below.
            string q = "select * from tbl_assetwriteoffdetails, tbl_assets,tbl_assetdetails where assetdetail_pid = assetdetail_fid and asset_pid = asset_fid and assetwriteoff_fid = " + fd_assetWriteOff.AssetWriteOff_Pid + ";";
            DataTable dt1 = dtr.ExecuteDataTable(q, out dtr.Err);
            if (dt1.Rows.Count > 0) {
                DisplayMessage.ShowMessage(2, "You can not delete this Write-off record since it contains records.", dtr.Err);
                return 0;
            }

            uni = "0386+";
            // Both deletes go to UpdateDB as one semicolon-separated text, and success is judged
            // only by its return being above zero.
            string qrl = "delete from tbl_assetwriteoff where assetwriteoff_pid = " + fd_assetWriteOff.AssetWriteOff_Pid + ";";
            qrl = qrl + "delete from tbl_assetwriteoffdetails where assetwriteoff_fid = " + fd_assetWriteOff.AssetWriteOff_Pid;
            int res = dtr.UpdateDB(qrl, out dtr.Err);
            if (res > 0) {
                DisplayMessage.ShowMessage(1, "Asset Write Off and its relative data was successfully deleted.", dtr.Err);
            }
            else {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            }
            return res;
        }

        #endregion
    }
}
