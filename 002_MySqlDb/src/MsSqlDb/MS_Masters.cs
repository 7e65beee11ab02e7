/*
 * Provides SQL Server data access for asset relocation lines and for a data repair routine. Both
 * classes override FamsData methods that build SQL text and run it through an MSDataTier instance.
 * AssetRelocationDetails.SelectData picks one of four queries from a pipe-separated command
 * string. InsertData writes relocation rows and moves the asset details to a target asset, and
 * DeleteData reads a stored row back to restore the old asset and user before deleting the line.
 * Each operation writes a code into the shared uni field, which is appended to the failure text
 * shown through DisplayMessage, while call errors flow back through dtr.Err.
 */
using System;
using DAL;
using System.Collections;
using System.Data;

namespace MsSqlDb
{
    /// <summary>
    /// Relocation lines belong to one relocation header, identified by assetrelocation_fid, and
    /// each line records the old and new location, cost centre, custodian, department, asset user
    /// and asset of one asset detail.
    /// </summary>
    public class AssetRelocationDetails : FamsData
    {
        /// <summary>
        /// One data tier per instance; each call writes its error into dtr.Err, so the messages
        /// below report the error of the most recent call.
        /// </summary>
        MSDataTier dtr = new MSDataTier();
        /// <summary>
        /// Holds the code of the step most recently started, so a failure message shows how far the
        /// method got, for example 0247 or 0248 in DeleteData.
        /// </summary>
        string uni = "";

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil; a null object converts to an empty string first.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// The argument is a string of the form "command|id" or, for filter, "command|id|clause";
        /// the command chooses the query and id is used inside it.
        /// </summary>
        public override DataTable SelectData(object o)
        {
            DataTable dt = new DataTable();
            string q = "";
            // When the argument is an empty string this two-slot array keeps null entries, no
            // branch matches, and q stays empty when it reaches ExecuteDataTable.
            string[] str = new string[2];
            if (o.ToString() != "")
            {
                // "defaultquery|15" splits into {"defaultquery","15"}, so str[1] is 15 and str has
                // exactly as many slots as there are parts.
                str = o.ToString().Split('|');
            }

            // Lists asset details of the current company that can still be added to relocation
            // str[1].
            if (str[0] == "defaultquery")
            {
                uni = "0241";
                q = "select *  from tbl_assets  join tbl_assetdetails on asset_pid=asset_fid left join tbl_location on location_pid = location_fid where tbl_assets.company_fid = '" + Users.CompanyId + "'";
                // Drops details already placed on this relocation.
                q += "and assetdetail_pid not in (select assetdetail_fid from tbl_assetrelocationdetails where assetrelocation_fid = '" + SqlText(str[1]) + "')";
                // Drops details discarded or sold on or before this relocation's date; each date
                // is read by a subquery on the relocation header str[1].
                q += " and assetdetail_pid not in (select assetdetail_fid from tbl_assetdiscard,tbl_assetdiscarddetails where assetdiscard_pid=assetdiscard_fid  and assetdiscarddate <= (select assetrelocationdate from tbl_assetrelocation where assetrelocation_pid='" + SqlText(str[1]) + "')) and assetdetail_pid not in (select assetdetail_fid from tbl_assetsale,tbl_assetsaledetails where assetsale_pid=assetsale_fid and assetsaledate <= (select assetrelocationdate from tbl_assetrelocation where assetrelocation_pid='" + SqlText(str[1]) + "'))";
                // Drops details on any relocation dated on or after this one, which also covers
                // relocation str[1] itself, since its date equals its own date.
                q += " and assetdetail_pid not in (select assetdetail_fid from tbl_assetrelocation,tbl_assetrelocationdetails where assetrelocation_fid = assetrelocation_pid and assetrelocationdate >= (select assetrelocationdate from tbl_assetrelocation where assetrelocation_pid='" + SqlText(str[1]) + "'))";

                // Keeps only details whose asset sits in one of the user's locations, with
                // Users.Locations placed inside IN as a ready list, and leaves out dependent and
                // other asset types.
                q += "  and assetdetail_pid in (select assetdetail_pid from tbl_assetdetails,tbl_assets where asset_pid=asset_fid and location_fid in (" + Users.Locations + ")) and assettype_fid not in('dependent','other') ";
                q += " order by assetdescription,assetdetaildescription";
                
            }
            else if (str[0] == "filter")
            {
                // Same filters as defaultquery plus str[2], which is appended as raw SQL and must
                // therefore begin with its own " and ..."; without a third part str[2] throws
                // IndexOutOfRangeException.
                uni = "0242";
                q = "select *  from tbl_assets  join tbl_assetdetails on asset_pid=asset_fid left join tbl_location on location_pid = location_fid where tbl_assets.company_fid = '" + Users.CompanyId + "'";
                q += "and assetdetail_pid not in (select assetdetail_fid from tbl_assetrelocationdetails where assetrelocation_fid = '" + SqlText(str[1]) + "')";
                q += " and assetdetail_pid not in (select assetdetail_fid from tbl_assetdiscard,tbl_assetdiscarddetails where assetdiscard_pid=assetdiscard_fid  and assetdiscarddate <= (select assetrelocationdate from tbl_assetrelocation where assetrelocation_pid='" + SqlText(str[1]) + "')) and assetdetail_pid not in (select assetdetail_fid from tbl_assetsale,tbl_assetsaledetails where assetsale_pid=assetsale_fid and assetsaledate <= (select assetrelocationdate from tbl_assetrelocation where assetrelocation_pid='" + SqlText(str[1]) + "'))";
	        q += " and assetdetail_pid not in (select assetdetail_fid from tbl_assetrelocation,tbl_assetrelocationdetails where assetrelocation_fid = assetrelocation_pid and assetrelocationdate >= (select assetrelocationdate from tbl_assetrelocation where assetrelocation_pid='" + SqlText(str[1]) + "'))";
                    q += str[2].ToString();
                q += "   and assetdetail_pid in (select assetdetail_pid from tbl_assetdetails,tbl_assets where asset_pid=asset_fid and location_fid in (" + Users.Locations + ")) and assettype_fid not in('dependent','other') ";
                q += " order by assetdescription,assetdetaildescription";
            }
            else if (str[0] == "loadddl")
            {
                uni = "0243";
                // Here str[1] is a location id, and the result is the current company's assets at
                // that location.
                q = "select * from tbl_assets where location_fid='" + SqlText(str[1]) + "' and company_fid='" + Users.CompanyId + "'";
            }
            else if (str[0] =="bindinter")
            {
                // Returns the lines already on relocation str[1]. Scalar subqueries turn each old
                // and new location, department, custodian, cost centre and asset user id into its
                // name, and the old location column is aliased oldlococation.
                uni = "0244";
                q = @"SELECT assetrelocationdetail_pid,assetcode,assetcode1,barcode,assetdetaildescription,oldlocation_fid, oldcostcenter_fid, oldcustodian_fid, olddepartment_fid, 
                      oldassetuser_fid, newlocation_fid, newcostcenter_fid, newcustodian_fid, newdepartment_fid, newassetuser_fid,(select locationname from tbl_location where 
                      location_pid=newlocation_fid)as newlocation,(select locationname from tbl_location where location_pid=oldlocation_fid)as oldlococation,
                      (SELECT departmentname FROM tbl_department where department_pid=newdepartment_fid)as newdepartment,(SELECT departmentname FROM   tbl_department 
                      where department_pid=olddepartment_fid)as olddepartment,(SELECT custodianname FROM tbl_custodian where custodian_pid=newcustodian_fid)as newcustodian,
                      (SELECT custodianname FROM tbl_custodian where custodian_pid=oldcustodian_fid)as oldcustodian,(SELECT costcentername FROM tbl_costcenter WHERE costcenter_pid=newcostcenter_fid)as newcostcenter,
                      (SELECT costcentername FROM tbl_costcenter WHERE costcenter_pid=oldcostcenter_fid)as oldcostcenter,(SELECT assetusername FROM tbl_assetusers WHERE assetuser_pid=newassetuser_fid)as newassetuser,
                      (SELECT assetusername FROM tbl_assetusers WHERE assetuser_pid=oldassetuser_fid)as oldassetuser FROM tbl_assetrelocationdetails,tbl_assetdetails where assetdetail_fid=assetdetail_pid 
                      and tbl_assetrelocationdetails.company_fid='" + Users.CompanyId + "' and assetrelocation_fid='" + SqlText(str[1]) + "' order by assetdetaildescription;";
            }
            dt = dtr.ExecuteDataTable(q, out dtr.Err);
            return dt;
        }

        /// <summary>
        /// The Hashtable carries "AssetRelocation", the array of lines to insert, and "Assetid",
        /// the asset every listed detail is moved under. All rows go into two semicolon-joined
        /// batches, each run in one call.
        /// </summary>
        public override int InsertData(object o)
        {
            Hashtable hsh = (Hashtable)o;
            FieldNames.AssetRelocationDetails[] arc = (FieldNames.AssetRelocationDetails[])hsh["AssetRelocation"];
            string assetid = (string)hsh["Assetid"];
            string q = "";
            string q1 = "";
            uni = "0245+";
            for (int i = 0; i < arc.Length; i++)
            {
                // Field values are concatenated without quotes, so each must format as a valid SQL
                // literal; every row gets the current company id.
                q += "insert into tbl_assetrelocationdetails(assetrelocation_fid,assetdetail_fid,oldlocation_fid,oldcostcenter_fid,oldcustodian_fid,olddepartment_fid,oldassetuser_fid,newlocation_fid,newcostcenter_fid ,newcustodian_fid,newdepartment_fid,newassetuser_fid,oldasset_fid,newasset_fid,company_fid) values("
                    + arc[i].AssetRelocation_Fid + "," + arc[i].AssetDetail_Fid + "," + arc[i].OldLocation_Fid + "," + arc[i].OldCostCenter_Fid + "," + arc[i].OldCustodian_Fid + "," + arc[i].OldDepartment_Fid + ","
                    + arc[i].OldAssetUser_Fid + "," + arc[i].NewLocation_Fid + "," + arc[i].NewCostCenter_Fid + "," + arc[i].NewCustodian_Fid + "," + arc[i].NewDepartment_Fid + ","
                    + arc[i].NewAssetUser_Fid + "," + arc[i].Oldasset_fid + "," + arc[i].Newasset_Fid + "," + Users.CompanyId + ");";

                // Moves the detail and every detail whose parentid is this detail to the target
                // asset and new asset user, so children follow their parent.
                q1 += "update tbl_assetdetails  set asset_fid='" + SqlText(assetid) + "',assetuser_fid='" + arc[i].NewAssetUser_Fid + "' where assetdetail_pid=" + arc[i].AssetDetail_Fid + " or parentid=" + arc[i].AssetDetail_Fid + ";";

            }
            // Trims the trailing semicolon, so one row "insert ...;" becomes "insert ..."; with an
            // empty array both batches stay empty.
            if (q.Length > 1) { q = q.Substring(0, q.Length - 1); }
            if (q1.Length > 1) { q1 = q1.Substring(0, q1.Length - 1); }
            // Inserts run before the detail updates; the update batch runs whatever the insert
            // result was.
            int i0 = dtr.UpdateDB(q, out dtr.Err);
            // After this call dtr.Err holds the update batch's error, and that text is what the
            // messages below show; only the insert count i0 decides the message and the return
            // value.
            dtr.UpdateDB(q1, out dtr.Err);
            if (i0 > 0)
            {
                DisplayMessage.ShowMessage(1, "Assets were successfully relocated.", dtr.Err);

            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "IU" + uni + dtr.Err);
            }
            return i0;




        }
        /// <summary>
        /// Undoes one relocation line, of which only AssetRelocationDetail_pid is read: it restores
        /// the stored old asset and asset user on the detail and its children, then deletes the
        /// line.
        /// </summary>
        public override int DeleteData(object o)
        {
            uni = "0246";
            FieldNames.AssetRelocationDetails arc = new FieldNames.AssetRelocationDetails();
            arc = (FieldNames.AssetRelocationDetails)o;
            string q1 = "SELECT * FROM tbl_assetrelocationdetails where assetrelocationdetail_pid=" + arc.AssetRelocationDetail_pid;
            // The stored line supplies the values to restore; if the id matches no row, dt.Rows[0]
            // throws.
            DataTable dt = dtr.ExecuteDataTable(q1, out dtr.Err);
            uni = "0247";
            // Puts back oldasset_fid and oldassetuser_fid, saved when the line was inserted, on
            // the detail and on details whose parentid is it.
            string q = "update tbl_assetdetails  set asset_fid=" + Conversion.C.Str(dt.Rows[0]["oldasset_fid"]) + ",assetuser_fid=" + Conversion.C.Str(dt.Rows[0]["oldassetuser_fid"]) + " where assetdetail_pid=" + Conversion.C.Int(dt.Rows[0]["assetdetail_fid"]) + " or parentid=" + Conversion.C.Int(dt.Rows[0]["assetdetail_fid"]) + " ;";
            int i1 = dtr.UpdateDB(q, out dtr.Err);
            int i = 0;
            // The line is deleted only after the restore changed at least one row, so a failed
            // restore leaves the line in place.
            if (i1 > 0)
            {
                uni = "0248";
                q = "delete from tbl_assetrelocationdetails where assetrelocationdetail_pid=" + arc.AssetRelocationDetail_pid;
                i = dtr.UpdateDB(q, out dtr.Err);
            }
           
            
            // Success needs both the restore and the delete to have affected rows.
            if (i1 > 0 && i > 0)
            {
                 DisplayMessage.ShowMessage(1, "Relocated assets were successfully restored.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "SUD" + uni + dtr.Err);
            }
            // Returns the restore count, so a caller sees a positive value even when the delete
            // affected nothing.
            return i1;
        }

    }

    /// <summary>
    /// Runs a batch of seeding and normalising statements for the current company.
    /// </summary>
    public class Repair : FamsData
    {
        DAL.MSDataTier dtr = new DAL.MSDataTier();
        public Repair()
        {
        }

        /// <summary>
        /// Acts only when the argument converts to "Repair"; any other value leaves query empty,
        /// and that empty text is passed to UpdateDB.
        /// </summary>
        public override int UpdateData(object o)
        {
            string query = "";
            if (Conversion.C.Str(o) == "Repair")
            {
                // The company's subperiod count is read before the batch and decides whether
                // subperiods are seeded below.
                query = "select count(subperiod_pid) from tbl_subperiods where company_fid=" + Users.CompanyId;
                object dsub = dtr.GetExecuteScalar(query,out dtr.Err);
                // Adds the 'forex' inward type only when it is missing; because the row comes from
                // a select on the same table, an empty tbl_inwardtypes gets no row.
                query = "insert into tbl_inwardtypes(inwardtype_pid, inwardtypename, sortorder) select top 1 'forex','Forex Fluctuation',3 from tbl_inwardtypes where not exists(select * from tbl_inwardtypes where  inwardtype_pid='forex') ";
                // Same pattern for the 'ind' asset type, which needs at least one existing row in
                // tbl_assettypes.
                query += ";insert into tbl_assettypes(assettype_pid, assettypename,  sortorder) select top 1 'ind','Independent',2 from tbl_assettypes where not exists(select * from tbl_assettypes where assettype_pid='ind')";
                // Sets a fixed order 1 to 5 for head, ind, dependent, other and wip.
                query += ";update tbl_assettypes set sortorder=1 where assettype_pid='head' ";
                query += ";update tbl_assettypes set sortorder=2 where assettype_pid='ind' ";
                query += ";update tbl_assettypes set sortorder=3 where assettype_pid='dependent' ";
                query += ";update tbl_assettypes set sortorder=4 where assettype_pid='other' ";
                query += ";update tbl_assettypes set sortorder=5 where assettype_pid='wip' ";
                // Barcode profiles with a null or zero company are given the company id returned
                // by the top 1 select.
                query +=";update tbl_barcodeprofile set company_fid=(select top 1 company_pid from tbl_company) where isnull(company_fid,0)=0";
                // Dependent or other details with no parent (null, empty or 0) become head items.
                query += ";update tbl_assetdetails set assettype_fid = 'head' where (assettype_fid='dependent' or assettype_fid ='other') and (parentid is null or parentid='' or parentid=0) and company_fid="  + Users.CompanyId;
                // Subperiods are seeded only when the count read back is zero or less and the
                // count query left no error.
                if (Conversion.C.Int(dsub) <= 0  && Conversion.C.IsEmpty(dtr.Err))
                {
                    // Creates one subperiod per period outside 'book1', spanning the whole period.
                    query += ";insert into tbl_subperiods(period_fid, subperiodto, subperiodfrom, company_fid) select period_pid, periodto,periodfrom," + Users.CompanyId + " from tbl_periods where book_fid <> 'book1' and company_fid = " + Users.CompanyId;
                    // Points each balance at the subperiod whose start equals its period's start,
                    // which matches the subperiods just created.
                    query += ";update tbl_assetdetailbalances set subperiod_fid=subperiod_pid from tbl_assetdetailbalances join tbl_periods on period_pid=tbl_assetdetailbalances.period_fid join tbl_subperiods on period_pid=tbl_subperiods.period_fid and periodfrom=subperiodfrom  where tbl_assetdetailbalances.company_fid=" + Users.CompanyId;
                   }
            }
            // The whole batch runs in one call, and its result is returned.
            return dtr.UpdateDB(query,out dtr.Err);
        }
    }
}
