/*
 * Supplies the rows that fill drop-down lists. The text before the first '|' names the list, and
 * SelectData maps that name to one query, runs it on a new MSDataTier and returns the DataTable.
 * Most lists are limited to Users.CompanyId, and Location is also limited to Users.Locations. A
 * few lists read a second or third '|' field, such as a book, period, asset or detail id. Several
 * names share one query, and an unknown name returns an empty DataTable without running any query.
 */
using System;
using System.Data;

using System.Data.SqlClient;
using DAL;

namespace MsSqlDb
{
	public class LoadDdl : FamsData
	{
        /// <summary>
        /// Set to a code string in each branch before its query runs; several branches set the same
        /// code.
        /// </summary>
        private string uni = "";
        public LoadDdl()
        {
        }

        public override DataTable SelectData(object o)
        {
            string strQuery = "";
            string typevalue = o.ToString();
            // The split leaves the list name in words[0]; only the branches that need words[1] or
            // words[2] read them, and a request without those fields throws
            // IndexOutOfRangeException there.
            string[] words = typevalue.Split('|');
            string selecttype = words[0];


            DAL.MSDataTier dal = new DAL.MSDataTier();
            // Left as is when no name matches, so the caller gets an empty table.
            DataTable dt = new DataTable();
            if (selecttype == "Assets")
            {
                uni = "0501";
                strQuery = "select * from tbl_assets where company_fid='" + Users.CompanyId + "' order by assetdescription";
                dt = dal.ExecuteDataTable(strQuery, out dal.Err);
                return dt;
            }
            else if (selecttype == "BlockName")
            {
                uni = "0501";
                // BlockName returns plain block rows, while Block below builds a tree of head
                // blocks and blocks.
                strQuery = "select * from tbl_block where company_fid='" + Users.CompanyId + "' order by blockname";
                dt = dal.ExecuteDataTable(strQuery, out dal.Err);
                return dt;
            }
            else if (selecttype == "Block")
            {
                uni = "0502";
                // The union builds a two-level tree in three columns. Each head block becomes a
                // root whose id is 'A' plus its number and whose parent is '0'. Each block keeps
                // its own number and gets 'A' plus headblock_fid as its parent. Head block 3 with
                // block 7 under it gives rows (A3, parent 0) and (7, parent A3). The prefix keeps
                // head block 7 and block 7 apart. Column names come from the first select, so the
                // third column is headblock_fid. No ordering is applied.
                strQuery = "select headblockname as blockname,('A'+ cast(headblock_pid as varchar)) as block_pid,'0' as headblock_fid from tbl_headblock where tbl_headblock.company_fid = '" + Users.CompanyId + "'" +
                    " union select blockname,cast(block_pid as varchar) as block_pid,('A'+ cast(headblock_fid as varchar)) as headblock_pid from tbl_block where "
                    + "   tbl_block.company_fid = '" + Users.CompanyId + "'";


                dt = dal.ExecuteDataTable(strQuery, out dal.Err);
                return dt;
            }
            else if (selecttype == "Custodian")
            {
                uni = "0503";
                strQuery = "select * from tbl_custodian where company_fid='" + Users.CompanyId + "' order by custodianname";
                dt = dal.ExecuteDataTable(strQuery, out dal.Err);
                return dt;
            }
            else if (selecttype == "Department")
            {
                uni = "0504";
                strQuery = "select * from tbl_department where company_fid='" + Users.CompanyId + "' order by departmentname";
                dt = dal.ExecuteDataTable(strQuery, out dal.Err);
                return dt;
            }
            else if (selecttype == "AssetType")
            {
                uni = "0505";
                // AssetType and Type run the same query and differ only in their uni code.
                strQuery = "select * from tbl_assettypes order by sortorder";
                dt = dal.ExecuteDataTable(strQuery, out dal.Err);
                return dt;
            }
            else if (selecttype == "Type")
            {
                uni = "0506";
                strQuery = "select * from tbl_assettypes order by sortorder";
                dt = dal.ExecuteDataTable(strQuery, out dal.Err);
                return dt;
            }
            else if (selecttype == "InwardTypes")
            {
                uni = "0507";
                // Lookup tables such as inward types, asset types and ownership types are not
                // filtered by company and follow their sortorder column.
                strQuery = "select * from tbl_inwardtypes order by sortorder";
                dt = dal.ExecuteDataTable(strQuery, out dal.Err);
                return dt;
            }
            else if (selecttype == "OwnershipType")
            {
                uni = "0508";
                strQuery = "select * from tbl_ownershiptype order by sortorder";
                dt = dal.ExecuteDataTable(strQuery, out dal.Err);

                return dt;
            }
            else if (selecttype == "MeasurementUnit")
            {
                uni = "0509";
                strQuery = "select * from tbl_measurementunit where company_fid='" + Users.CompanyId + "' order by measurementunitname";

                dt = dal.ExecuteDataTable(strQuery, out dal.Err);
                return dt;
            }
            else if (selecttype == "VoucherVendor")
            {
                uni = "0510";
                strQuery = "select * from tbl_assetvouchervendor where company_fid='" + Users.CompanyId + "' order by assetvouchervendorname";
                dt = dal.ExecuteDataTable(strQuery, out dal.Err);
                return dt;
            }
            else if (selecttype == "Vendor")
            {
                uni = "0511";
                // Same query as VoucherVendor under another name.
                strQuery = "select * from tbl_assetvouchervendor where company_fid='" + Users.CompanyId + "' order by assetvouchervendorname";
                dt = dal.ExecuteDataTable(strQuery, out dal.Err);
                return dt;
            }
            else if (selecttype == "AssetUser")
            {
                uni = "0512";
                strQuery = "select * from tbl_assetusers where company_fid='" + Users.CompanyId + "' order by assetusername";
             
                dt = dal.ExecuteDataTable(strQuery, out dal.Err);
                return dt;
            }
            else if (selecttype == "User")
            {
                uni = "0513";
                // Same rows as AssetUser but with no order by, so the row order is left to the
                // database.
                strQuery = "select * from tbl_assetusers where company_fid='"+Users.CompanyId+"'";
                dt = dal.ExecuteDataTable(strQuery, out dal.Err);
                return dt;
            }
            else if (selecttype == "Manufacture")
            {
                uni = "0514";
                strQuery = "select * from tbl_manufacturer where company_fid='" + Users.CompanyId + "' order by manufacturername";
             
                dt = dal.ExecuteDataTable(strQuery, out dal.Err);
                return dt;
            }
            else if (selecttype == "Manufacturer")
            {
                uni = "0515";
                // Manufacture and Manufacturer run the same query.
                strQuery = "select * from tbl_manufacturer where company_fid='" + Users.CompanyId + "' order by manufacturername";
             
                dt = dal.ExecuteDataTable(strQuery, out dal.Err);
                return dt;
            }
            else if (selecttype == "Location")
            {
                uni = "0516";
                // Users.Locations becomes the contents of an IN list, so it must be a non-empty
                // comma-separated list for the SQL to parse.
                strQuery = "select * from tbl_location where company_fid='" + Users.CompanyId + "' and location_pid in(" + Users.Locations + ")  order by locationname";

                dt = dal.ExecuteDataTable(strQuery, out dal.Err);
                return dt;
            }
            else if (selecttype == "Category")
            {
                uni = "0517";
                strQuery = "select * from tbl_assetcategory where company_fid='" + Users.CompanyId + "' order by assetcategoryname";

                dt = dal.ExecuteDataTable(strQuery, out dal.Err);
                return dt;
            }
            else if (selecttype == "CostCenter")
            {
                uni = "0518";
                strQuery = "select * from tbl_costcenter where company_fid='" + Users.CompanyId + "' order by costcentername";

                dt = dal.ExecuteDataTable(strQuery, out dal.Err);
                return dt;
            }
            else if (selecttype == "ServiceProvider")
            {
                uni = "0519";
                strQuery = "select * from tbl_serviceprovider where company_fid='" + Users.CompanyId + "' order by serviceprovidername";

                dt = dal.ExecuteDataTable(strQuery, out dal.Err);
                return dt;
            }
            else if (selecttype == "InsuranceAuthority")
            {
                uni = "0520";
                strQuery = "select * from tbl_insuranceauthority where company_fid='" + Users.CompanyId + "' order by insuranceauthorityname";

                dt = dal.ExecuteDataTable(strQuery, out dal.Err);
                return dt;
            }
            else if (selecttype == "Book")
            {
                uni = "0521";
                // Only books marked inuse for this company are listed, joined to their
                // company-specific row; here company_fid is compared unquoted.
                strQuery = "select * from tbl_books  join tbl_bookcompanywise on book_fid=book_pid and inuse=1 and company_fid=" + Users.CompanyId + " order by book_fid";
                dt = dal.ExecuteDataTable(strQuery, out dal.Err);
                return dt;
            }
            else if (selecttype == "NonITBook")
            {
                uni = "0522";
                // Same as Book, minus rows whose ITBook is 1.
                strQuery = "select * from tbl_books join tbl_bookcompanywise on book_fid=book_pid and inuse=1 and company_fid=" + Users.CompanyId + " and ITBook <> 1 order by book_fid";
                dt = dal.ExecuteDataTable(strQuery, out dal.Err);
                return dt;
            }
            else if (selecttype == "Period")
            {
                uni = "0523";
                // words[1] is the book id, with its quotes doubled. Each period is labelled with
                // its from and to dates in style 105 (dd-mm-yyyy) joined by ' To ', and only books
                // in use for this company count.
                strQuery = "select convert(varchar,periodfrom,105)+' To ' + convert(varchar,periodto,105) as period,period_pid from tbl_periods,tbl_books,tbl_bookcompanywise where  book_pid=tbl_bookcompanywise.book_fid and tbl_bookcompanywise.company_fid=" + Users.CompanyId + " and  book_pid=tbl_periods.book_fid and tbl_periods.book_fid = '" + words[1].Replace("'", "''") + "' and inuse=1  and tbl_periods.company_fid=" + Users.CompanyId + " order by book_pid ,period desc";

                dt = dal.ExecuteDataTable(strQuery, out dal.Err);
                return dt;
            }
            else if (selecttype == "PeriodForIT")
            {
                uni = "0524";
                // Always reads the periods of book 'Book1' for the company, so no second field is
                // needed.
                strQuery = "SELECT convert(varchar,periodfrom,105)+' To ' + convert(varchar,periodto,105) as period,period_pid FROM tbl_periods where book_fid='Book1' and company_fid='"+Users.CompanyId+"' order by period desc";
                dt = dal.ExecuteDataTable(strQuery, out dal.Err);
                return dt;
            }
            else if (selecttype == "PeriodForNonIT")
            {
                uni = "0525";
                // Returns the sub-periods of every period in book words[1], with from and to as
                // separate dd-mm-yyyy columns. subperiod_pid is renamed period_pid, the same value
                // column the Period list uses.
                strQuery = "select convert(varchar,subperiodfrom,105) as periodfrom,convert(varchar,subperiodto,105) as periodto,subperiod_pid as period_pid from tbl_periods,tbl_subperiods,tbl_books,tbl_bookcompanywise where period_pid=period_fid and book_pid=tbl_bookcompanywise.book_fid and  book_pid=tbl_periods.book_fid and tbl_periods.book_fid = '" + words[1].Replace("'", "''") + "' and inuse=1  and tbl_bookcompanywise.company_fid=" + Users.CompanyId + " and tbl_periods.company_fid=" + Users.CompanyId + " order by book_pid ,subperiodfrom desc";

                dt = dal.ExecuteDataTable(strQuery, out dal.Err);
                return dt;
            }
            else if (selecttype == "Roles")
            {
                uni = "0526";
                strQuery = "SELECT usertype, usertype_id_pk FROM tbl_usertypes where company_fid='" + Users.CompanyId + "'";
                dt = dal.ExecuteDataTable(strQuery, out dal.Err);
                return dt;
            }
            else if (selecttype == "TrackMaster")
            {
                uni = "0527";
                // Each distinct parenttype in tbl_trackchanges for this company; TrackType below
                // takes one of these values in words[1].
                strQuery = "SELECT distinct parenttype from tbl_trackchanges where company_fid='" + Users.CompanyId + "'";
                dt = dal.ExecuteDataTable(strQuery, out dal.Err);
                return dt;
            }
            else if (selecttype == "TrackType")
            {
                uni = "0528";
                // words[1] is a parenttype value, with its quotes doubled before it is embedded.
                strQuery = "SELECT distinct typem from tbl_trackchanges where company_fid='" + Users.CompanyId + "'and parenttype='"+words[1].Replace("'", "''")+"'";
                dt = dal.ExecuteDataTable(strQuery, out dal.Err);
                return dt;
            }
            else if (selecttype == "AssetCategory")
            {
                uni = "0529";
                // Categories with assetcategory_ParentId 0 form the top level; SubAssetCategory
                // below returns every category with a non-zero parent.
                strQuery = "select * from tbl_assetcategory where company_fid='" + Users.CompanyId + "' and assetcategory_ParentId=0 order by assetcategoryname";
                dt = dal.ExecuteDataTable(strQuery, out dal.Err);
                return dt;
            }
            else if (selecttype == "SubAssetCategory")
            {
                uni = "0529";
                strQuery = "select * from tbl_assetcategory where company_fid='" + Users.CompanyId + "' and assetcategory_ParentId <> 0 order by assetcategoryname";
                dt = dal.ExecuteDataTable(strQuery, out dal.Err);
                return dt;
            }
            else if (selecttype == "ParentComponents")
            {
                uni = "0529";
                // words[1] is the asset id and words[2] a detail id to leave out, both passed
                // through Conversion.C.Int. Only details of type head or ind are offered, labelled
                // code--description. For example, ParentComponents|12|40 lists the head and ind
                // details of asset 12 except detail 40.
                strQuery = "SELECT assetcode + '--'+ assetdetaildescription as assetname,assetdetail_pid FROM  tbl_assetdetails where assettype_fid in ('head','ind') and assetdetail_pid <> " + Conversion.C.Int(words[2]) + " and company_fid=" + Users.CompanyId + " and asset_fid=" + Conversion.C.Int(words[1]) + "";
                dt = dal.ExecuteDataTable(strQuery, out dal.Err);
                return dt;
            }
            else if (selecttype == "SubPeriod")
            {
                uni = "0529";
                // words[1] is the period id; its sub-periods are labelled from To to in dd-mm-yyyy
                // and listed oldest first.
                strQuery = "SELECT convert(varchar,subperiodfrom,105)+' To ' + convert(varchar,subperiodto,105) as subperiod,subperiod_pid FROM  tbl_subperiods where period_fid=" + Conversion.C.Int(words[1]) + " and company_fid=" + Users.CompanyId + " order by subperiodfrom asc";
                dt = dal.ExecuteDataTable(strQuery, out dal.Err);
                return dt;
            }
            else if (selecttype == "SubPeriodNonIT")
            {
                uni = "0529";
                // words[1] is a book id passed through Conversion.C.Str and then quote-doubled.
                // The sub-periods of every period of that book come back under the column names
                // period and period_pid, oldest first.
                strQuery = "SELECT convert(varchar,subperiodfrom,105)+' To ' + convert(varchar,subperiodto,105)  as period,subperiod_pid as period_pid FROM  tbl_subperiods join tbl_periods on period_fid=period_pid where book_fid='" + Conversion.C.Str(words[1]).Replace("'", "''") + "' and tbl_subperiods.company_fid=" + Users.CompanyId + " order by subperiodfrom asc";
                dt = dal.ExecuteDataTable(strQuery, out dal.Err);
                return dt;
            }
            // Reached only when words[0] matched no branch; dt is still the empty table created
            // above.
            return dt;
        }
    }
}
