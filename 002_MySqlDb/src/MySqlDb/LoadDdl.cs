/*
 * Supplies the rows for lookup lists, mostly scoped to the signed-in company. SelectData turns its
 * argument into text, splits it on '|', and the first segment picks one fixed MySQL query; later
 * segments, where a key needs them, supply a book id, parent id or period id. Each branch builds
 * its query with Users.CompanyId, runs it on a fresh DataTier and returns the table at once,
 * leaving any error text in that DataTier's Err. A key that matches no branch yields an empty
 * table rather than null.
 */
using System;
using System.Data;

namespace MySqlDb
{
    /// <summary>
    /// A read-only lookup source: the only member it overrides is SelectData.
    /// </summary>
    public class LoadDdl : FamsData
    {
        string uni = "";
        public LoadDdl()
        {
        }

        /// <summary>
        /// Doubles each backslash and then each single quote so the text can sit inside a
        /// single-quoted MySQL literal; for example it's\x becomes it''s\\x, and null is returned
        /// as null.
        /// </summary>
        private static string SqlText(string v)
        {
            return v == null ? v : v.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Expects text such as "Period|Book2", where ds[0] is the key and ds[1], ds[2] are
        /// arguments. Keys that read ds[1] or ds[2] throw IndexOutOfRangeException when that
        /// segment is missing, and a null argument throws at ToString. Keys are compared exactly
        /// and case-sensitively.
        /// </summary>
        public override DataTable SelectData(Object o)
        {
            string ss = "";
            // Any object is accepted; only its ToString text is used.
            string s = o.ToString();
            string[] ds = s.Split('|');
            string ss1 = ds[0];
            // A new DataTier for each call; its Err field receives the error text from
            // ExecuteDataTable through the out argument, and that text is never handed back to the
            // caller.
            DAL.DataTier dtr = new DAL.DataTier();
            // Starts as an empty table with no columns; each matched branch replaces it, and an
            // unknown key returns it unchanged.
            DataTable ddt = new DataTable();
            if (ss1 == "Assets")
            {
                uni = "0501";
                // Renames assetdetail_pid and assetdetaildescription to asset_pid and
                // assetdescription, so asset detail rows come back under those column names
                // instead of the detail table's own.
                ss = "select assetdetail_pid as asset_pid,assetdetaildescription as assetdescription from  tbl_assetdetails where company_fid='" + Users.CompanyId + "' order by assetdetaildescription";
                ddt = dtr.ExecuteDataTable(ss, out dtr.Err);
                return ddt;
            }
            else if (ss1 == "BlockName")
            {
                uni = "0501";
                // Lists the blocks alone; the Block key below also merges in head blocks.
                ss = "select * from tbl_block where company_fid='" + Users.CompanyId + "' order by blockname";
                ddt = dtr.ExecuteDataTable(ss, out dtr.Err);
                return ddt;
            }
            else if (ss1 == "Block")
            {
                uni = "0502";
                // Merges head blocks and blocks into one parent-child list. A head block gets
                // block_pid 'A' plus its id and parent '0'; a block keeps its own id and gets
                // parent 'A' plus its head block id, so head block 3 appears as A3 and a block
                // under it carries headblock_fid A3. The 'A' prefix keeps head block ids apart
                // from plain block ids, and the column names come from the first SELECT of the
                // UNION.
                ss = "select headblockname as blockname,concat('A',headblock_pid) as block_pid,'0' as headblock_fid from tbl_headblock where tbl_headblock.company_fid = '" + Users.CompanyId + "' union select blockname,block_pid,concat('A',headblock_fid) as headblock_pid from tbl_block where    tbl_block.company_fid = '" + Users.CompanyId + "' order by blockname";
                ddt = dtr.ExecuteDataTable(ss, out dtr.Err);
                return ddt;
            }
            else if (ss1 == "Custodian")
            {
                uni = "0503";
                ss = "select * from tbl_custodian where company_fid='" + Users.CompanyId + "' order by custodianname";
                ddt = dtr.ExecuteDataTable(ss, out dtr.Err);
                return ddt;
            }
            else if (ss1 == "Department")
            {
                uni = "0504";
                ss = "select * from tbl_department where company_fid='" + Users.CompanyId + "' order by departmentname";
                ddt = dtr.ExecuteDataTable(ss, out dtr.Err);
                return ddt;
            }
            else if (ss1 == "AssetType")
            {
                uni = "0505";
                // The query has no company filter, so every company gets the same rows.
                ss = "select * from tbl_assettypes order by sortorder";
                ddt = dtr.ExecuteDataTable(ss, out dtr.Err);
                return ddt;
            }
            else if (ss1 == "AssetTypeWIP")
            {
                // The same list minus the row whose assettype_pid is 'wip'.
                ss = "SELECT * FROM tbl_assettypes where assettype_pid not in('wip') order by sortorder";
                ddt = dtr.ExecuteDataTable(ss, out dtr.Err);
                return ddt;
            }
            else if (ss1 == "Type")
            {
                uni = "0506";
                // Runs the same query as the AssetType key.
                ss = "select * from tbl_assettypes order by sortorder";
                ddt = dtr.ExecuteDataTable(ss, out dtr.Err);
                return ddt;
            }
            else if (ss1 == "InwardTypes")
            {
                uni = "0507";
                // InwardTypes here and OwnershipType next, like AssetType, have no company filter.
                ss = "select * from tbl_inwardtypes order by sortorder";
                ddt = dtr.ExecuteDataTable(ss, out dtr.Err);
                return ddt;
            }
            else if (ss1 == "OwnershipType")
            {
                uni = "0508";
                ss = "select * from tbl_ownershiptype order by sortorder";
                ddt = dtr.ExecuteDataTable(ss, out dtr.Err);
                return ddt;
            }
            else if (ss1 == "MeasurementUnit")
            {
                uni = "0509";
                ss = "select * from tbl_measurementunit where company_fid='" + Users.CompanyId + "' order by measurementunitname";
                ddt = dtr.ExecuteDataTable(ss, out dtr.Err);
                return ddt;
            }
            else if (ss1 == "AssetGroup")
            {
                uni = "0505";
                ss = "select * from tbl_assetgroup where company_fid=" + Users.CompanyId + " order by groupname";
                ddt = dtr.ExecuteDataTable(ss, out dtr.Err);
                return ddt;
            }
            else if (ss1 == "Group")
            {
                // Same rows as AssetGroup but with no ORDER BY, so row order is left to the
                // database.
                ss = "select * from tbl_assetgroup where company_fid='" + Users.CompanyId + "'";
                ddt = dtr.ExecuteDataTable(ss, out dtr.Err);
                return ddt;
            }

            else if (ss1 == "VoucherVendor")
            {
                uni = "0510";
                ss = "select * from tbl_assetvouchervendor where company_fid='"+Users.CompanyId+"' order by assetvouchervendorname";
                ddt = dtr.ExecuteDataTable(ss, out dtr.Err);
                return ddt;
            }
            else if (ss1 == "Vendor")
            {
                uni = "0511";
                // Runs the same query as VoucherVendor.
                ss = "select * from tbl_assetvouchervendor where company_fid='" + Users.CompanyId + "' order by assetvouchervendorname";
                ddt = dtr.ExecuteDataTable(ss, out dtr.Err);
                return ddt;
            }
            else if (ss1 == "AssetUser")
            {
                uni = "0512";
                ss = "select * from tbl_assetusers where company_fid='" + Users.CompanyId + "' order by assetusername";
                ddt = dtr.ExecuteDataTable(ss, out dtr.Err);
                return ddt;
            }
            else if (ss1 == "User")
            {
                uni = "0513";
                // Runs the same query as AssetUser.
                ss = "select * from tbl_assetusers where company_fid='" + Users.CompanyId + "' order by assetusername";
                ddt = dtr.ExecuteDataTable(ss, out dtr.Err);
                return ddt;
            }
            else if (ss1 == "Manufacture")
            {
                uni = "0514";
                ss = "select * from tbl_manufacturer where company_fid='" + Users.CompanyId + "' order by manufacturername";
                ddt = dtr.ExecuteDataTable(ss, out dtr.Err);
                return ddt;
            }
            else if (ss1 == "Manufacturer")
            {
                uni = "0515";
                // Runs the same query as Manufacture.
                ss = "select * from tbl_manufacturer where company_fid='" + Users.CompanyId + "' order by manufacturername";
                ddt = dtr.ExecuteDataTable(ss, out dtr.Err);
                return ddt;
            }
            else if (ss1 == "Location")
            {
                uni = "0516";
                // Users.Locations is pasted as-is inside IN (...), so it must already be a
                // comma-separated list of location ids with at least one entry; only locations in
                // that list are returned.
                ss = "select * from tbl_location where company_fid='" + Users.CompanyId + "' and location_pid in(" + Users.Locations + ")  order by locationname";
                ddt = dtr.ExecuteDataTable(ss, out dtr.Err);
                return ddt;
            }
            else if (ss1 == "Category")
            {
                uni = "0517";
                ss = "select * from tbl_assetcategory where company_fid='" + Users.CompanyId + "' order by assetcategoryname";
                ddt = dtr.ExecuteDataTable(ss, out dtr.Err);
                return ddt;
            }
            else if (ss1 == "CostCenter")
            {
                uni = "0518";
                ss = "select * from tbl_costcenter where company_fid='" + Users.CompanyId + "' order by costcentername";
                ddt = dtr.ExecuteDataTable(ss, out dtr.Err);
                return ddt;
            }
            else if (ss1 == "ServiceProvider")
            {
                uni = "0519";
                ss = "select * from tbl_serviceprovider where company_fid='" + Users.CompanyId + "' order by serviceprovidername";
                ddt = dtr.ExecuteDataTable(ss, out dtr.Err);
                return ddt;
            }
            else if (ss1 == "InsuranceAuthority")
            {
                uni = "0520";
                ss = "select * from tbl_insuranceauthority where company_fid='" + Users.CompanyId + "' order by insuranceauthorityname";
                ddt = dtr.ExecuteDataTable(ss, out dtr.Err);
                return ddt;
            }
            else if (ss1 == "DepMethods")
            {
                uni = "0521";
                // The company condition sits in the LEFT JOIN's ON clause rather than in WHERE, so
                // every depreciation method is listed, with the company-wise columns null for
                // methods that have no row for this company.
                ss = "select * from tbl_depreciationmethods left join tbl_depmethodcompanywise on depmethod_fid=depmethod_pid and tbl_depmethodcompanywise.company_fid=" + Users.CompanyId + " order by depmethodname";
                ddt = dtr.ExecuteDataTable(ss, out dtr.Err);
                return ddt;
            }
            else if (ss1 == "Book")
            {
                uni = "0521";
                // An inner join with inuse=1 and the company in the ON clause, so only books with
                // an in-use company-wise row for this company come back.
                ss = "select * from tbl_books  join tbl_bookcompanywise on book_fid=book_pid and inuse=1 and company_fid=" + Users.CompanyId + " order by book_fid";
                ddt = dtr.ExecuteDataTable(ss, out dtr.Err);
                return ddt;
            }
            else if (ss1 == "NonITBook")
            {
                uni = "0522";
                // As Book, but also drops rows with ITBook = 1; rows whose ITBook is null are
                // dropped too, because null <> 1 is not true in SQL.
                ss = "select * from tbl_books join tbl_bookcompanywise on book_fid=book_pid and inuse=1 and company_fid=" + Users.CompanyId + " and ITBook <> 1 order by book_fid";
                ddt = dtr.ExecuteDataTable(ss, out dtr.Err);
                return ddt;
            }
            else if (ss1 == "Period")
            {
                uni = "0523";
                // Needs the book id in ds[1]. Lists that book's periods for the company, only
                // while the book is in use for it, with a display column period made of periodfrom
                // and periodTo in %d-%m-%Y form joined by ' To '.
                ss = "select concat(DATE_FORMAT(periodfrom,'%d-%m-%Y'),' To ',DATE_FORMAT(periodTo,'%d-%m-%Y')) as period,period_pid, periodfrom, periodto from tbl_periods,tbl_books,tbl_bookcompanywise where  book_pid=tbl_bookcompanywise.book_fid and tbl_bookcompanywise.company_fid=" + Users.CompanyId + " and  book_pid=tbl_periods.book_fid and tbl_periods.book_fid = '" + SqlText(ds[1]) + "' and inuse=1  and tbl_periods.company_fid=" + Users.CompanyId + " order by book_pid ,period desc";
                ddt = dtr.ExecuteDataTable(ss, out dtr.Err);
                return ddt;
            }
            else if (ss1 == "PeriodForIT")
            {
                uni = "0524";
                // Ignores any argument and reads the fixed book 'Book1'.
                ss = "SELECT concat(DATE_FORMAT(periodfrom,'%d-%m-%Y'),' To ',DATE_FORMAT(periodTo,'%d-%m-%Y')) as period,period_pid FROM tbl_periods where book_fid='Book1' and company_fid='" + Users.CompanyId + "' order by period desc";
                ddt = dtr.ExecuteDataTable(ss, out dtr.Err);
                return ddt;
            }
            else if (ss1 == "PeriodForNonIT")
            {
                uni = "0525";
                // Returns the subperiods of the book in ds[1], aliased as periodfrom, periodto and
                // period_pid so they fit where period columns are expected; both dates come back
                // as %d-%m-%Y text, not date values.
                ss = "select DATE_FORMAT(subperiodfrom,'%d-%m-%Y') as periodfrom,DATE_FORMAT(subperiodTo,'%d-%m-%Y') as periodto,subperiod_pid as period_pid from tbl_periods,tbl_subperiods,tbl_books,tbl_bookcompanywise where period_pid=period_fid and book_pid=tbl_bookcompanywise.book_fid and  book_pid=tbl_periods.book_fid and tbl_periods.book_fid = '" + SqlText(ds[1]) + "' and inuse=1  and tbl_bookcompanywise.company_fid=" + Users.CompanyId + " and tbl_periods.company_fid=" + Users.CompanyId + " order by book_pid ,subperiodfrom desc";
                ddt = dtr.ExecuteDataTable(ss, out dtr.Err);
                return ddt;
            }
            else if (ss1 == "Roles")
            {
                uni = "0526";
                ss = "SELECT usertype, usertype_id_pk FROM tbl_usertypes where company_fid='" + Users.CompanyId + "'";
                ddt = dtr.ExecuteDataTable(ss, out dtr.Err);
                return ddt;
            }
            else if (ss1 == "TrackMaster")
            {
                uni = "0527";
                // One row for each distinct parenttype recorded in tbl_trackchanges for the
                // company.
                ss = "SELECT distinct parenttype from tbl_trackchanges where company_fid='" + Users.CompanyId + "'";
                ddt = dtr.ExecuteDataTable(ss, out dtr.Err);
                return ddt;
            }
            else if (ss1 == "TrackType")
            {
                uni = "0528";
                // Needs a parenttype in ds[1] and returns the distinct typem values recorded under
                // it.
                ss = "SELECT distinct typem from tbl_trackchanges where company_fid='" + Users.CompanyId + "'and parenttype='" + SqlText(ds[1]) + "'";
                ddt = dtr.ExecuteDataTable(ss, out dtr.Err);
                return ddt;
            }
            else if (ss1 == "TrackMasterNew")
            {
                uni = "0527";
                // As TrackMaster, but only change rows whose entityid is neither null nor empty;
                // ifnull maps null to '' so one comparison covers both cases.
                ss = "SELECT distinct parenttype from tbl_trackchanges where company_fid='" + Users.CompanyId + "' and ifnull(entityid,'')<>''";
                ddt = dtr.ExecuteDataTable(ss, out dtr.Err);
                return ddt;
            }
            else if (ss1 == "TrackTypeNew")
            {
                uni = "0528";
                // As TrackType, with the same entityid condition as TrackMasterNew.
                ss = "SELECT distinct typem from tbl_trackchanges where company_fid='" + Users.CompanyId + "'and parenttype='" + SqlText(ds[1]) + "' and ifnull(entityid,'')<>''";
                ddt = dtr.ExecuteDataTable(ss, out dtr.Err);
                return ddt;
            }
            else if (ss1 == "AssetCategory")
            {
                uni = "0529";
                // Top-level categories only (assetcategory_ParentId = 0); the LEFT JOIN keeps
                // categories that have no matching category nature, with those columns null.
                ss = "select *,usefullife from tbl_assetcategory left join tbl_categorynature on categorynature_pid = categorynature_fid where tbl_assetcategory.company_fid='" + Users.CompanyId + "' and assetcategory_ParentId=0 order by assetcategoryname";
                ddt = dtr.ExecuteDataTable(ss, out dtr.Err);
                return ddt;
            }
            
            else if (ss1 == "SubAssetCategory")
            {
                uni = "0529";
                // Child categories only (ParentId not 0). The ds.Length check makes the argument
                // optional: "SubAssetCategory" lists every child category, while
                // "SubAssetCategory|12" adds a parent filter built from the result of
                // Conversion.C.Int on "12".
                ss = "select * from tbl_assetcategory left join tbl_categorynature on categorynature_pid = categorynature_fid where tbl_assetcategory.company_fid='" + Users.CompanyId + "' and assetcategory_ParentId <> 0" + (ds.Length > 1 ? " and assetcategory_ParentId=" + Conversion.C.Int(ds[1]) : "") + " order by assetcategoryname";
                ddt = dtr.ExecuteDataTable(ss, out dtr.Err);
                return ddt;
            }
            else if (ss1 == "ParentComponents")
            {
                uni = "0529";
                // Needs ds[1] for asset_fid and ds[2] for an assetdetail_pid to leave out. For
                // "ParentComponents|4|9" it lists asset 4's head and ind details other than detail
                // 9, each labelled assetcode--assetdetaildescription.
                ss = "SELECT concat(assetcode , '--', assetdetaildescription) as assetname,assetdetail_pid FROM  tbl_assetdetails where assettype_fid in ('head','ind') and assetdetail_pid <> " + Conversion.C.Int(ds[2]) + " and company_fid=" + Users.CompanyId + " and asset_fid=" + Conversion.C.Int(ds[1]);
                ddt = dtr.ExecuteDataTable(ss, out dtr.Err);
                return ddt;
            }
            else if (ss1 == "SubPeriod")
            {
                uni = "0529";
                // The value column packs the subperiod id with its locked flag, null read as 0, so
                // subperiod 15 with no lock stored gives "15|0", which splits on '|' the same way
                // this method splits its key. Subperiods come oldest first.
                ss = "SELECT concat(DATE_FORMAT(subperiodfrom,'%d-%m-%Y'),' To ',DATE_FORMAT(subperiodTo,'%d-%m-%Y')) as subperiod,subperiod_pid,(concat(subperiod_pid,'|',ifnull(locked,0))) as value, subperiodfrom, subperiodto FROM  tbl_subperiods where period_fid=" + Conversion.C.Int(ds[1]) + " and company_fid=" + Users.CompanyId + " order by subperiodfrom asc";
                ddt = dtr.ExecuteDataTable(ss, out dtr.Err);
                return ddt;
            }
            else if (ss1 == "SubPeriodNonIT")
            {
                uni = "0529";
                // Subperiods of every period of the book in ds[1], oldest first, aliased as period
                // and period_pid.
                ss = "SELECT concat(DATE_FORMAT(subperiodfrom,'%d-%m-%Y'),' To ',DATE_FORMAT(subperiodTo,'%d-%m-%Y')) as period,subperiod_pid as period_pid FROM  tbl_subperiods join tbl_periods on period_fid=period_pid where book_fid='" + SqlText(Conversion.C.Str(ds[1])) + "' and tbl_subperiods.company_fid=" + Users.CompanyId + " order by subperiodfrom asc";
                ddt = dtr.ExecuteDataTable(ss, out dtr.Err);
                return ddt;
            }
            else if (ss1 == "OnlyPeriodForNonIT")
            {
                uni = "0525";
                // Like PeriodForNonIT but at period level with no subperiods; the join matches on
                // both book and company, and there is no ORDER BY.
                ss = @" select DATE_FORMAT(periodfrom,'%d-%m-%Y') as periodfrom,DATE_FORMAT(periodTo,'%d-%m-%Y') as periodto,period_pid from tbl_periods
                        join tbl_bookcompanywise on tbl_bookcompanywise.book_fid = tbl_periods.book_fid and tbl_bookcompanywise.company_fid = tbl_periods.company_fid
                        where tbl_periods.book_fid='" + SqlText(ds[1]) + "' and inuse=1 and tbl_periods.company_fid=" + Users.CompanyId;
                ddt = dtr.ExecuteDataTable(ss, out dtr.Err);
                return ddt;
            }
            else if (ss1 == "Company")
            {
                uni = "0529";
                // Lists every company, with no company filter.
                ss = "select company_pid,companyname from tbl_company;";
                ddt = dtr.ExecuteDataTable(ss, out dtr.Err);
                return ddt;
            }
            // Reached only when no key matched; since keys are case-sensitive, "assets" lands here
            // as well.
            return ddt;
        }
    }
}
