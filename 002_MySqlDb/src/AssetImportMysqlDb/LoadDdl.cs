/*
 * Returns lookup rows for drop-down lists. The caller passes a '|'-separated string whose first
 * field names the list. SelectData picks a fixed MySQL query for that name, runs it through a new
 * DataTier and returns the resulting DataTable. Most queries are limited to the current company
 * through Users.CompanyId, and a few also read a second or third field as a book, period, asset or
 * parent-type key. Any error text from ExecuteDataTable goes into that DataTier's Err field, and a
 * name that matches no branch yields an empty table.
 */
using System;
using System.Data;
using DAL;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace AssetImportMysqlDb
{
    /// <summary>
    /// Overrides the single-argument SelectData of FamsData. Each call creates its own DataTier, so
    /// no query state carries over from one call to the next.
    /// </summary>
    public class LoadDdl : FamsData
    {


       string uni = "";
        public LoadDdl()
        {

        }


        /// <summary>
        /// The argument must be non-null, because ToString is called on it straight away. Matching
        /// on the list name uses C# string equality, so it is exact and case-sensitive: "assets"
        /// matches no branch. Branches that read update[1] or update[2] need that many
        /// '|'-separated fields, or the array access throws IndexOutOfRangeException.
        /// </summary>
        public override DataTable SelectData(object o)
        {
            string query = "";
            // For example, "Period|book2" gives update[0] = "Period" and update[1] = "book2",
            // while "Assets" alone gives an array of one element.
            string[] update = o.ToString().Split('|');
            string Module = update[0];
            DataTier dtLoad = new DataTier();
            // The table starts empty so that the final return has something to hand back when no
            // branch runs.
            DataTable dt = new DataTable();
            if (Module == "Assets")
            {
                uni = "0501";
                query = "select assetdetail_pid as asset_pid,assetdetaildescription as assetdescription from "
                  + " tbl_assetdetails where company_fid='" + Users.CompanyId + "' order by assetdetaildescription";
                
                dt = dtLoad.ExecuteDataTable(query, out dtLoad.Err);
                return dt;
            }
            else if (Module == "BlockName")
            {
                uni = "0501";
                query = "select * from tbl_block where company_fid='" + Users.CompanyId + "' order by blockname";
                dt = dtLoad.ExecuteDataTable(query, out dtLoad.Err);
                return dt;
            }
            else if (Module == "Block")
            {
                uni = "0502";
                // Builds a two-level block tree in a single list. Head blocks get block_pid "A"
                // plus their id and a parent of '0'. Ordinary blocks keep their own id and get "A"
                // plus their head block id as the parent. With headblock_pid 3, for example, the
                // head row has block_pid "A3", and a block under it has headblock_fid "A3", so
                // parent and child keys line up. The UNION takes its column names from the first
                // SELECT, so the second SELECT's alias headblock_pid comes out as headblock_fid.
                query = "select headblockname as blockname,concat('A',headblock_pid) as block_pid,'0' as headblock_fid from tbl_headblock where tbl_headblock.company_fid = '" + Users.CompanyId + "' union select blockname,block_pid,concat('A',headblock_fid) as headblock_pid from tbl_block where    tbl_block.company_fid = '" + Users.CompanyId + "' order by blockname";
                dt = dtLoad.ExecuteDataTable(query, out dtLoad.Err);
                return dt;
            }
            else if (Module == "Custodian")
            {
                uni = "0503";
                query = "select * from tbl_custodian where company_fid='" + Users.CompanyId + "' order by custodianname";
                dt = dtLoad.ExecuteDataTable(query, out dtLoad.Err);
               return dt;
            }
            else if (Module == "Department")
            {
                uni = "0504";
                query = "select * from tbl_department where company_fid='" + Users.CompanyId + "' order by departmentname";
                dt = dtLoad.ExecuteDataTable(query, out dtLoad.Err);
               return dt;
            }
            else if (Module == "AssetType")
            {
                uni = "0505";
                query = "select * from tbl_assettypes order by sortorder";
                dt = dtLoad.ExecuteDataTable(query, out dtLoad.Err);
                return dt;
            }
            else if (Module == "AssetTypeWIP")
            {
                // Uses the same table as AssetType, but leaves out the type whose id is 'wip'.
                query = "SELECT * FROM tbl_assettypes where assettype_pid not in('wip') order by sortorder";
                dt = dtLoad.ExecuteDataTable(query, out dtLoad.Err);
                return dt;
            }
            else if (Module == "Type")
            {
                uni = "0506";
                query = "select * from tbl_assettypes order by sortorder";
                dt = dtLoad.ExecuteDataTable(query, out dtLoad.Err);
                return dt;
            }
            else if (Module == "InwardTypes")
            {
                uni = "0507";
                query = "select * from tbl_inwardtypes order by sortorder";
                dt = dtLoad.ExecuteDataTable(query, out dtLoad.Err);
                return dt;
            }
            else if (Module == "OwnershipType")
            {
                uni = "0508";
                query = "select * from tbl_ownershiptype order by sortorder";
                dt = dtLoad.ExecuteDataTable(query, out dtLoad.Err);
               return dt;
            }




            else if (Module == "MeasurementUnit")
           {
               uni = "0509";
               query = "select * from tbl_measurementunit where company_fid='" + Users.CompanyId + "' order by measurementunitname";
               dt = dtLoad.ExecuteDataTable(query, out dtLoad.Err);
               return dt;
           }
            
           else if (Module == "AssetGroup")
            {
                uni = "0505";
                query = "select * from tbl_assetgroup where company_fid=" + Users.CompanyId + " order by groupname";
                dt = dtLoad.ExecuteDataTable(query, out dtLoad.Err);
                return dt;
            }
           else if (Module == "Group")
           {
             
                query = "select * from tbl_assetgroup where company_fid='" + Users.CompanyId + "'";
                dt = dtLoad.ExecuteDataTable(query, out dtLoad.Err);
                return dt;
           }
            else if (Module == "VoucherVendor")
            {
                uni = "0510";
                query = "select * from tbl_assetvouchervendor where company_fid='" + Users.CompanyId + "' order by assetvouchervendorname";
                dt = dtLoad.ExecuteDataTable(query, out dtLoad.Err);
               return dt;
            }

            else if (Module == "Vendor")
            
            {
                uni = "0511";
                query = "select * from tbl_assetvouchervendor where company_fid='" + Users.CompanyId + "' order by assetvouchervendorname";
                dt = dtLoad.ExecuteDataTable(query, out dtLoad.Err);
                return dt;
            }
            else if (Module == "AssetUser")
            {
                uni = "0512";
                query = "select * from tbl_assetusers where company_fid='" + Users.CompanyId + "' order by assetusername";
                dt = dtLoad.ExecuteDataTable(query, out dtLoad.Err);
                return dt;
            }


            else if (Module == "User")
            {
                uni = "0513";
                query = "select * from tbl_assetusers where company_fid='" + Users.CompanyId + "'";
                dt = dtLoad.ExecuteDataTable(query, out dtLoad.Err);
               return dt;
            }
            else if (Module == "Manufacture")
            {
                uni = "0514";
                query = "select * from tbl_manufacturer where company_fid='" + Users.CompanyId + "' order by manufacturername";
                dt = dtLoad.ExecuteDataTable(query, out dtLoad.Err);
               return dt;
            }


            else if (Module == "Manufacturer")
            {
                uni = "0515";
                query = "select * from tbl_manufacturer where company_fid='" + Users.CompanyId + "' order by manufacturername";
                dt = dtLoad.ExecuteDataTable(query, out dtLoad.Err);
                return dt;
            }
            else if (Module == "Location")
            {
                uni = "0516";
                // Users.Locations is placed inside IN( ) as written, so it must already be a
                // comma-separated SQL list of location ids. The result holds only the locations
                // that are both in the company and in that list.
                query = "select * from tbl_location where company_fid='" + Users.CompanyId + "' and location_pid in("+Users.Locations+")  order by locationname";
                dt = dtLoad.ExecuteDataTable(query, out dtLoad.Err);
                return dt;
            }
            else if (Module == "Category")
            {
                uni = "0517";
                query = "select * from tbl_assetcategory where company_fid='" + Users.CompanyId + "' order by assetcategoryname";
                dt = dtLoad.ExecuteDataTable(query, out dtLoad.Err);
                return dt;
            }



            else if (Module == "CostCenter")
            {
                uni = "0518";
                query = "select * from tbl_costcenter where company_fid='" + Users.CompanyId + "' order by costcentername";
                dt = dtLoad.ExecuteDataTable(query, out dtLoad.Err);
                return dt;
            }
            else if (Module == "ServiceProvider")
            {
                uni = "0519";
                query = "select * from tbl_serviceprovider where company_fid='" + Users.CompanyId + "' order by serviceprovidername";
                dt = dtLoad.ExecuteDataTable(query, out dtLoad.Err);
                return dt;
            }
            else if (Module == "InsuranceAuthority")
            {
                uni = "0520";
                query = "select * from tbl_insuranceauthority where company_fid='" + Users.CompanyId + "' order by insuranceauthorityname";
                dt = dtLoad.ExecuteDataTable(query, out dtLoad.Err);
                return dt;
            }
             else if (Module == "DepMethods")
            {
                uni = "0521";
                // This is a LEFT JOIN with the company test in the ON clause, so every
                // depreciation method is listed. The company-specific columns are NULL for methods
                // that have no row for this company, instead of those methods being dropped.
                query = "select * from tbl_depreciationmethods left join tbl_depmethodcompanywise on depmethod_fid=depmethod_pid and tbl_depmethodcompanywise.company_fid=" + Users.CompanyId + " order by depmethodname";
                dt = dtLoad.ExecuteDataTable(query, out dtLoad.Err);
                return dt;
            }
             else if (Module == "Book")
             {
                 uni = "0521";
                 // This is an inner join with inuse=1, so only books switched on for this company
                 // are returned, in book id order.
                 query = "select * from tbl_books  join tbl_bookcompanywise on book_fid=book_pid and inuse=1 and company_fid=" + Users.CompanyId + " order by book_fid";
                 dt = dtLoad.ExecuteDataTable(query, out dtLoad.Err);
                 return dt;
             }
             
                   else if (Module == "NonITBook")
            {
                uni = "0522";

                // Same as Book, but books flagged ITBook = 1 are left out.
                query = "select * from tbl_books join tbl_bookcompanywise on book_fid=book_pid and inuse=1 and company_fid=" + Users.CompanyId + " and ITBook <> 1 order by book_fid";
                dt = dtLoad.ExecuteDataTable(query, out dtLoad.Err);
                return dt;
            }
            else if (Module == "Period")
            {
                uni = "0523";
                // update[1] is the book id and is escaped before being quoted. Each period is
                // shown as one text column such as "01-04-2020 To 31-03-2021", built with
                // DATE_FORMAT '%d-%m-%Y'. Rows are sorted by that text column, not by the date
                // itself.
                query = "select concat(DATE_FORMAT(periodfrom,'%d-%m-%Y'),' To ',DATE_FORMAT(periodTo,'%d-%m-%Y')) as period,period_pid from tbl_periods,tbl_books,tbl_bookcompanywise where  book_pid=tbl_bookcompanywise.book_fid and tbl_bookcompanywise.company_fid=" + Users.CompanyId + " and  book_pid=tbl_periods.book_fid and tbl_periods.book_fid = '" + MySqlHelper.EscapeString(update[1]) + "' and inuse=1  and tbl_periods.company_fid=" + Users.CompanyId + " order by book_pid ,period desc";
                dt = dtLoad.ExecuteDataTable(query, out dtLoad.Err);
                return dt;
            }
           
            else if (Module == "PeriodForIT")
            {
                uni = "0524";
                // The book is fixed to 'Book1' here, and the caller's second field is not read.
                query = "SELECT concat(DATE_FORMAT(periodfrom,'%d-%m-%Y'),' To ',DATE_FORMAT(periodTo,'%d-%m-%Y')) as period,period_pid FROM tbl_periods where book_fid='Book1' and company_fid='" + Users.CompanyId + "' order by period desc";
                dt = dtLoad.ExecuteDataTable(query, out dtLoad.Err);
                return dt;
            }
            else if (Module == "PeriodForNonIT")
            {
                uni = "0525";
                // Returns sub-periods instead of periods, with separate from and to columns.
                // subperiod_pid is aliased as period_pid, so callers can bind the same key column
                // as for Period.
                query = "select DATE_FORMAT(subperiodfrom,'%d-%m-%Y') as periodfrom,DATE_FORMAT(subperiodTo,'%d-%m-%Y') as periodto,subperiod_pid as period_pid from tbl_periods,tbl_subperiods,tbl_books,tbl_bookcompanywise where period_pid=period_fid and book_pid=tbl_bookcompanywise.book_fid and  book_pid=tbl_periods.book_fid and tbl_periods.book_fid = '" + MySqlHelper.EscapeString(update[1]) + "' and inuse=1  and tbl_bookcompanywise.company_fid=" + Users.CompanyId + " and tbl_periods.company_fid=" + Users.CompanyId + " order by book_pid ,subperiodfrom desc";
                dt = dtLoad.ExecuteDataTable(query, out dtLoad.Err);
                return dt;
            }
            else if (Module == "Roles")
            {
                uni = "0526";
                query = "SELECT usertype, usertype_id_pk FROM tbl_usertypes where company_fid='" + Users.CompanyId + "'";
                dt = dtLoad.ExecuteDataTable(query, out dtLoad.Err);
                return dt;
            }
            else if (Module == "TrackMaster")
            {
                uni = "0527";
                // DISTINCT gives one row per parent type that has any change records for the
                // company.
                query = "SELECT distinct parenttype from tbl_trackchanges where company_fid='" + Users.CompanyId + "'";
                dt = dtLoad.ExecuteDataTable(query, out dtLoad.Err);
                return dt;
            }
            else if (Module == "TrackType")
            {
                uni = "0528";
                // update[1] is the parent type chosen from the TrackMaster list, escaped before
                // use. The result is the distinct change types under that parent.
                query = "SELECT distinct typem from tbl_trackchanges where company_fid='" + Users.CompanyId + "'and parenttype='" + MySqlHelper.EscapeString(update[1]) + "'";
                dt = dtLoad.ExecuteDataTable(query, out dtLoad.Err);
                return dt;
            }

            else if (Module == "AssetCategory")
            {
                uni = "0529";
                // Top-level categories are the rows whose assetcategory_ParentId is 0.
                query = "select * from tbl_assetcategory where company_fid='" + Users.CompanyId + "' and assetcategory_ParentId=0 order by assetcategoryname";
                dt = dtLoad.ExecuteDataTable(query, out dtLoad.Err);
                return dt;
            }
            else if (Module == "SubAssetCategory")
            {
                uni = "0529";
                // The complement of AssetCategory: only categories that have a non-zero parent.
                query = "select * from tbl_assetcategory where company_fid='" + Users.CompanyId + "' and assetcategory_ParentId <> 0 order by assetcategoryname";
                dt = dtLoad.ExecuteDataTable(query, out dtLoad.Err);
                return dt;
            }
            else if (Module == "ParentComponents")
            {
                uni = "0529";
                // update[1] is the asset id and update[2] is the current asset detail, which is
                // left out so that a detail cannot be picked as its own parent. Both values pass
                // through Conversion.C.Int before being placed in the query. Only details of type
                // 'head' or 'ind' are offered.
                query = "SELECT concat(assetcode , '--', assetdetaildescription) as assetname,assetdetail_pid FROM  tbl_assetdetails where assettype_fid in ('head','ind') and assetdetail_pid <> " + Conversion.C.Int(update[2]) + " and company_fid=" + Users.CompanyId + " and asset_fid=" + Conversion.C.Int(update[1]) ;
                dt = dtLoad.ExecuteDataTable(query, out dtLoad.Err);
                return dt;
            }
            else if (Module == "SubPeriod")
            {
                uni = "0529";
                // The value column joins the id and the lock flag with '|', treating a NULL flag
                // as 0. Sub-period 12, unlocked, therefore gives "12|0", which callers can split
                // the same way this method splits its input. Rows are in ascending date order.
                query = "SELECT concat(DATE_FORMAT(subperiodfrom,'%d-%m-%Y'),' To ',DATE_FORMAT(subperiodTo,'%d-%m-%Y')) as subperiod,subperiod_pid,(concat(subperiod_pid,'|',ifnull(locked,0))) as value FROM  tbl_subperiods where period_fid=" + Conversion.C.Int(update[1]) + " and company_fid=" + Users.CompanyId + " order by subperiodfrom asc";
                dt = dtLoad.ExecuteDataTable(query, out dtLoad.Err);
                return dt;
            }
            else if (Module == "SubPeriodNonIT")
            {
                uni = "0529";
                // update[1] is a book id. The book is reached through the parent period, and the
                // results are aliased period and period_pid like the other period lists.
                query = "SELECT concat(DATE_FORMAT(subperiodfrom,'%d-%m-%Y'),' To ',DATE_FORMAT(subperiodTo,'%d-%m-%Y')) as period,subperiod_pid as period_pid FROM  tbl_subperiods join tbl_periods on period_fid=period_pid where book_fid='" + Conversion.C.Str(MySqlHelper.EscapeString(update[1])) + "' and tbl_subperiods.company_fid=" + Users.CompanyId + " order by subperiodfrom asc";
                dt = dtLoad.ExecuteDataTable(query, out dtLoad.Err);
                return dt;
            }
            else if (Module == "CompanyBook")
            {
                uni = "0529";
                // Lists in-use company books other than the one whose id is 'book1'.
                query = "select * from tbl_books join tbl_bookcompanywise on book_fid=book_pid and inuse=1 and company_fid=" + Users.CompanyId + " and book_fid <> 'book1'";
                dt = dtLoad.ExecuteDataTable(query, out dtLoad.Err);
                return dt;
            }
            else if (Module == "PeriodForCompanyBook")
            {
                uni = "0529";
                // update[1] is the book id. Periods come newest first, sorted by their real start
                // date.
                query = "SELECT concat(DATE_FORMAT(periodfrom,'%d-%m-%Y'),' To ',DATE_FORMAT(periodTo,'%d-%m-%Y')) as period,period_pid from tbl_periods where  book_fid='" + MySqlHelper.EscapeString(update[1]) + "' and company_fid=" + Users.CompanyId + "  order by periodfrom desc";
                dt = dtLoad.ExecuteDataTable(query, out dtLoad.Err);
                return dt;
            }



            // Reached only when no list name matched, so it returns the empty table created at the
            // top.
            return dt;
        }

     }

}
