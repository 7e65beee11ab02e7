/*
 * Returns id/name lookup lists selected by a text key. SelectData splits the key on '|' and uses
 * the first part to pick one SQL query, which MSDataTier.ExecuteDataTable runs and returns as a
 * DataTable. Most queries are limited to the current company through Users.CompanyId. Period,
 * PeriodForNonIT and TrackType also read the second part of the key as a filter value, with its
 * single quotes doubled. A key that matches no branch falls through to an empty table, not null.
 */
using System;
using System.Linq;
using DAL;
using System.Data;

namespace MsSqlDb
{
    public class LoadDdl:FamsData
    {

        private string uni = "";
        public LoadDdl()
        {

        }


        /// <summary>
        /// o must not be null, because o.ToString() is called first. For the key "Period|Book1",
        /// namedtl becomes "Period" and localstr[1] becomes "Book1". A key with no '|' gives a
        /// one-element array, which works for every branch except the ones that read localstr[1].
        /// </summary>
        public override DataTable SelectData(Object o)
        {
            string qur = "";


            String tbl = o.ToString();
            string[] localstr = tbl.Split('|');
            String namedtl = localstr[0];

            // A new data tier is created on each call. Each query fills fdb.Err through its out
            // argument, and only the DataTable goes back to the caller.
            MSDataTier fdb = new MSDataTier();

            // When no key matches, this empty table is what the caller receives.
            DataTable dt = new DataTable();


            // Keys are compared with ==, so matching is exact and case-sensitive; "company"
            // matches no branch.
            if (namedtl == "Company")
            {
                uni = "0501";

                // Like the type lists further down, this query has no company filter, so it
                // returns rows for every company.
                qur = "select * from tbl_company order by companyname";

                dt = fdb.ExecuteDataTable(qur, out fdb.Err);
                return dt;
            }

            else if (namedtl == "Block Name")
            {
                uni = "0501";

                // Users.CompanyId is spliced in as a quoted literal, and most company-scoped
                // queries below follow the same pattern.
                qur = "select block_pid,blockname from tbl_block where company_fid='" + Users.CompanyId + "' order by blockname";

                dt = fdb.ExecuteDataTable(qur, out fdb.Err);
                return dt;
            }

            else if (namedtl == "Block")
            {
                uni = "0502";
                // Merges head blocks and blocks into one three-column list shaped as a tree. A
                // head block with headblock_pid 3 appears with block_pid 'A3' and parent '0'. A
                // block under it keeps its own block_pid and has parent 'A3'. The 'A' prefix keeps
                // head-block ids apart from block ids that have the same number. Union column
                // names come from the first select, so the third column is called headblock_fid in
                // both halves.
                qur = "select headblockname as blockname,concat('A',headblock_pid) as block_pid,'0' as headblock_fid from tbl_headblock where tbl_headblock.company_fid = '" + Users.CompanyId
                    + "' union select blockname,block_pid,concat('A',headblock_fid) as headblock_pid from tbl_block where    tbl_block.company_fid = '" + Users.CompanyId + "'";

                dt = fdb.ExecuteDataTable(qur, out fdb.Err);
                return dt;
            }


            else if (namedtl == "Udf Name")
            {
                uni = "0503";

                qur = "select udf_PID,fieldname from tbl_udfmaster where company_fid='" + Users.CompanyId + "' order by fieldname";

                dt = fdb.ExecuteDataTable(qur, out fdb.Err);
                return dt;
            }

            else if (namedtl == "Custodian Name")
            {
                uni = "0503";

                qur = "select custodian_pid,custodianname from tbl_custodian where company_fid='" + Users.CompanyId + "' order by custodianname";

                dt = fdb.ExecuteDataTable(qur, out fdb.Err);
                return dt;
            }


            else if (namedtl == "Department Name")
            {
                uni = "0504";

                qur = "select department_pid, departmentname from tbl_department where company_fid='" + Users.CompanyId + "' order by departmentname";

                dt = fdb.ExecuteDataTable(qur, out fdb.Err);
                return dt;
            }


            else if (namedtl == "Asset Type")
            {
                uni = "0505";

                // Asset Type and Type run this same query. The list is not filtered by company and
                // is ordered by sortorder rather than by name.
                qur = "select assettype_pid, assettypename from tbl_assettypes order by sortorder";

                dt = fdb.ExecuteDataTable(qur, out fdb.Err);
                return dt;
            }
            else if (namedtl == "Type")
            {
                uni = "0506";

                qur = "select assettype_pid, assettypename from tbl_assettypes order by sortorder";

                dt = fdb.ExecuteDataTable(qur, out fdb.Err);
                return dt;
            }
 
            else if (namedtl == "Inward Type")
            {
                uni = "0507";

                qur = "select inwardtype_pid, inwardtypename from tbl_inwardtypes order by sortorder";

                dt = fdb.ExecuteDataTable(qur, out fdb.Err);
                return dt;
            }

            else if (namedtl == "Ownership Type")
            {
                uni = "0508";
                qur = "select ownershiptype_pid, ownershiptypename from tbl_ownershiptype order by sortorder";

                dt = fdb.ExecuteDataTable(qur, out fdb.Err);
                return dt;
            }


            else if (namedtl == "Unit")
            {
                uni = "0509";

                qur = "select measurementunit_pid, measurementunitname from tbl_measurementunit where company_fid='" + Users.CompanyId + "' order by measurementunitname";

                dt = fdb.ExecuteDataTable(qur, out fdb.Err);
                return dt;
            }
            else if (namedtl == "VoucherVendor")
            {
                uni = "0510";

                // VoucherVendor and Vendor Name return the same vendor list.
                qur = "select assetvouchervendor_pid,assetvouchervendorname  from tbl_assetvouchervendor where company_fid='" + Users.CompanyId + "' order by assetvouchervendorname";

                dt = fdb.ExecuteDataTable(qur, out fdb.Err);
                return dt;
            }
            else if (namedtl == "Vendor Name")
            {
                uni = "0511";

                qur = "select assetvouchervendor_pid,assetvouchervendorname  from tbl_assetvouchervendor where company_fid='" + Users.CompanyId + "' order by assetvouchervendorname";

                dt = fdb.ExecuteDataTable(qur, out fdb.Err);
                return dt;
            }

            else if (namedtl == "AssetUser")
            {
                uni = "0512";

                qur = "select assetuser_pid, assetusername from tbl_assetusers where company_fid='" + Users.CompanyId + "' order by assetusername";

                dt = fdb.ExecuteDataTable(qur, out fdb.Err);
                return dt;
            }
            else if (namedtl == "User Name")
            {
                uni = "0513";

                // Returns the same rows as AssetUser, but with no order by, so row order is
                // whatever the database returns.
                qur = "select assetuser_pid, assetusername from tbl_assetusers where company_fid='" + Users.CompanyId + "'";

                dt = fdb.ExecuteDataTable(qur, out fdb.Err);
                return dt;
            }


            else if (namedtl == "Manufacturer Name")
            {
                uni = "0514";

                // Manufacturer Name and Manufacturer run this same query.
                qur = "select manufacturer_pid, manufacturername from tbl_manufacturer where company_fid='" + Users.CompanyId + "' order by manufacturername";

                dt = fdb.ExecuteDataTable(qur, out fdb.Err);
                return dt;
            }
            else if (namedtl == "Manufacturer")
            {
                uni = "0515";

                qur = "select manufacturer_pid, manufacturername from tbl_manufacturer where company_fid='" + Users.CompanyId + "' order by manufacturername";

                dt = fdb.ExecuteDataTable(qur, out fdb.Err);
                return dt;
            }

            else if (namedtl == "Location Name")
            {
                uni = "0516";

                // Has no order by, so the locations are not sorted.
                qur = "select location_pid, locationname from tbl_location where company_fid='" + Users.CompanyId + "'";

                dt = fdb.ExecuteDataTable(qur, out fdb.Err);
                return dt;
            }

            else if (namedtl == "Asset Category")
            {
                uni = "0517";

                // isnull turns a missing parent id into 0, so only top-level categories (no
                // parent, or parent 0) are listed.
                qur = "select assetcategory_pid, assetcategoryname from tbl_assetcategory where company_fid='" + Users.CompanyId + "' and isnull(assetcategory_ParentId,0)=0 order by assetcategoryname";

                dt = fdb.ExecuteDataTable(qur, out fdb.Err);
                return dt;
            }

            else if (namedtl == "Cost Center")
            {
                uni = "0518";

                qur = "select costcenter_pid,costcentername from tbl_costcenter where company_fid='" + Users.CompanyId + "' order by costcentername";

                dt = fdb.ExecuteDataTable(qur, out fdb.Err);
                return dt;
            }

            else if (namedtl == "ServiceProvider")
            {
                uni = "0519";

                qur = "select serviceprovider_pid, serviceprovidername from tbl_serviceprovider where company_fid='" + Users.CompanyId + "' order by serviceprovidername";

                dt = fdb.ExecuteDataTable(qur, out fdb.Err);
                return dt;
            }

            else if (namedtl == "InsuranceAuthority")
            {
                uni = "0520";

                qur = "select insuranceauthority_pid,insuranceauthorityname  from tbl_insuranceauthority where company_fid='" + Users.CompanyId + "' order by insuranceauthorityname";

                dt = fdb.ExecuteDataTable(qur, out fdb.Err);
                return dt;
            }

            else if (namedtl.IndexOf("Override Company Depreciation Method") > -1)
            {

                qur = "select depmethod_fid, depmethodname from tbl_depmethodcompanywise where company_fid='" + Users.CompanyId + "' order by depmethodname";

                dt = fdb.ExecuteDataTable(qur, out fdb.Err);
                return dt;
            }


            else if (namedtl == "Book")
            {
                uni = "0521";


                // The inuse and company conditions sit in the join's on clause; with an inner join
                // this keeps only books in use for the current company. CompanyId is unquoted
                // here, so it is spliced in as a bare number.
                qur = "select * from tbl_books  join tbl_bookcompanywise on book_fid=book_pid and inuse=1 and company_fid=" + Users.CompanyId + " order by book_fid";

                dt = fdb.ExecuteDataTable(qur, out fdb.Err);
                return dt;

            }
            else if (namedtl == "NonITBook")
            {
                uni = "0522";
                qur = "select * from tbl_books join tbl_bookcompanywise on book_fid=book_pid and inuse=1 and company_fid=" + Users.CompanyId + " and ITBook <> 1 order by book_fid";

                dt = fdb.ExecuteDataTable(qur, out fdb.Err);
                return dt;
            }


            else if (namedtl == "Period")
            {
                uni = "0523";

                // Needs the book id as the second key part, as in "Period|Book1"; without it,
                // localstr[1] throws IndexOutOfRangeException. Each period comes back as one text
                // value of the form 'dd-mm-yyyy To dd-mm-yyyy', together with its period_pid.
                qur = "select concat(DATE_FORMAT(periodfrom,'%d-%m-%Y'),' To ',DATE_FORMAT(periodTo,'%d-%m-%Y')) as period,period_pid from tbl_periods,tbl_books,tbl_bookcompanywise where  book_pid=tbl_bookcompanywise.book_fid and tbl_bookcompanywise.company_fid="
                    + Users.CompanyId + " and  book_pid=tbl_periods.book_fid and tbl_periods.book_fid = '" + localstr[1].Replace("'", "''") + "' and inuse=1  and tbl_periods.company_fid=" + Users.CompanyId + " order by book_pid ,period desc";

                dt = fdb.ExecuteDataTable(qur, out fdb.Err);
                return dt;
            }

            else if (namedtl == "PeriodForIT")
            {
                uni = "0524";

                // Ignores any second key part, because the book id is fixed to 'Book1'.
                qur = "SELECT concat(DATE_FORMAT(periodfrom,'%d-%m-%Y'),' To ',DATE_FORMAT(periodTo,'%d-%m-%Y')) as period,period_pid FROM tbl_periods where book_fid='Book1' and company_fid='" + Users.CompanyId + "' order by period desc";


                dt = fdb.ExecuteDataTable(qur, out fdb.Err);
                return dt;
            }
            else if (namedtl == "PeriodForNonIT")
            {
                uni = "0525";

                // Unlike Period, this returns the from and to dates as separate columns and sorts
                // each book's periods by newest start date first. It also needs localstr[1].
                qur = "select DATE_FORMAT(periodfrom,'%d-%m-%Y') as periodfrom,DATE_FORMAT(periodTo,'%d-%m-%Y') as periodto,period_pid "
                      + "from tbl_periods,tbl_books,tbl_bookcompanywise where  book_pid=tbl_bookcompanywise.book_fid and  book_pid=tbl_periods.book_fid and tbl_periods.book_fid = '"
                    + localstr[1].Replace("'", "''") + "' and inuse=1  and tbl_bookcompanywise.company_fid=" + Users.CompanyId + " and tbl_periods.company_fid=" + Users.CompanyId + " order by book_pid ,periodfrom desc";

                dt = fdb.ExecuteDataTable(qur, out fdb.Err);
                return dt;
            }

            else if (namedtl == "Roles")
            {
                uni = "0526";
                // The name column comes first and the id second, the reverse of most lists above.
                qur = "SELECT usertype, usertype_id_pk FROM tbl_usertypes where company_fid='" + Users.CompanyId + "'";

                dt = fdb.ExecuteDataTable(qur,out fdb.Err);
                return dt;

            }
            else if (namedtl == "TrackMaster")
            {
                uni = "0527";
                // distinct leaves one row for each parenttype value found in tbl_trackchanges for
                // this company.
                qur = "SELECT distinct parenttype from tbl_trackchanges where company_fid='" + Users.CompanyId + "'";
                dt = fdb.ExecuteDataTable(qur, out fdb.Err);
                return dt;
            }
            else if (namedtl == "TrackType")
            {
                uni = "0528";
                // Needs the parent type as the second key part and returns the distinct typem
                // values under it.
                qur = "SELECT distinct typem from tbl_trackchanges where company_fid='" + Users.CompanyId + "'" + "and parenttype='" + localstr[1].Replace("'", "''") + "'";
                dt = fdb.ExecuteDataTable(qur,out fdb.Err);
                return dt;
            }
            // Reached only when no branch matched, and returns the empty table created at the
            // start.
            return dt;
        }
    }
}
