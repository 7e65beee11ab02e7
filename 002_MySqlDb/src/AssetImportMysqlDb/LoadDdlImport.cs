/*
 * Builds and runs MySQL lookup queries that fill drop-down lists during asset import, chosen by a
 * list name passed in as text. The caller passes one string whose first '|'-separated part names
 * the list and whose second part, for the period, sub-period and track-type lists, carries a book
 * id, period id or parent type. Almost every query is limited to the current company through
 * Users.CompanyId, and each branch runs its query through a new DAL.DataTier and returns the table
 * at once. A name that matches no branch yields an empty DataTable.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace AssetImportMysqlDb
{
    /// <summary>
    /// Gives the lookup lists used by the import screens; only SelectData is overridden here, so
    /// the other FamsData operations keep their base behaviour.
    /// </summary>
    public class LoadDdlImport : FamsData
    {
        /// <summary>
        /// Set to a short code in almost every branch of SelectData; it is never read within this
        /// class.
        /// </summary>
        string uni = "";
        public LoadDdlImport() { }

        /// <summary>
        /// Makes text safe to place inside a MySQL single-quoted literal: backslashes are doubled
        /// first, then single quotes, so O'Hara\x becomes O''Hara\\x; null becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// The branches are tried in order by exact name, except the depreciation-method branch,
        /// which matches any name that contains its phrase.
        /// </summary>
        public override System.Data.DataTable SelectData(object o)
        {
            string s_query = "";
            // Callers must send "Name" or "Name|value"; branches that read a[1] throw
            // IndexOutOfRangeException when no '|' part is given.
            string[] a = o.ToString().Split(new Char[] { '|' });
            string ddlname = a[0];
            DAL.DataTier dtr = new DAL.DataTier();
            // Stays an empty table when no branch matches, which is what the final return hands
            // back.
            DataTable dt = new DataTable();


            if (ddlname == "Company")
            {
                uni = "0501";
                // The only list not limited to the current company; it returns every column of
                // every company.
                s_query = "select * from tbl_company order by companyname";
                dt = dtr.ExecuteDataTable(s_query, out dtr.Err);
                return dt;
            }
            else if (ddlname == "Block Name")
            {
                uni = "0501";
                s_query = "select block_pid,blockname from tbl_block where company_fid='" + Users.CompanyId + "' order by blockname";
                dt = dtr.ExecuteDataTable(s_query, out dtr.Err);
                return dt;
            }

            else if (ddlname == "Block")
            {
                uni = "0502";
                // Returns head blocks and blocks as one parent/child list: head block ids get an
                // 'A' prefix so they can't clash with block ids, head blocks get '0' as parent,
                // and each block points to 'A' plus its head block id. The UNION takes its column
                // names from the first SELECT.
                s_query = "select headblockname as blockname,concat('A',headblock_pid) as block_pid,'0' as headblock_fid from tbl_headblock where tbl_headblock.company_fid = '" + Users.CompanyId + "' union select blockname,block_pid,concat('A',headblock_fid) as headblock_pid from tbl_block where    tbl_block.company_fid = '" + Users.CompanyId + "'";
                dt = dtr.ExecuteDataTable(s_query, out dtr.Err);
                return dt;
            }

            else if (ddlname == "Udf Name")
            {
                uni = "0503";
                s_query = "select udf_PID,fieldname from tbl_udfmaster where company_fid='" + Users.CompanyId + "' order by fieldname";
                dt = dtr.ExecuteDataTable(s_query, out dtr.Err);
                return dt;
            }
            else if (ddlname == "Custodian Name")
            {
                uni = "0503";
                s_query = "select custodian_pid,custodianname from tbl_custodian where company_fid='" + Users.CompanyId + "' order by custodianname";
                dt = dtr.ExecuteDataTable(s_query, out dtr.Err);
                return dt;
            }

            else if (ddlname == "Department Name")
            {
                uni = "0504";
                s_query = "select department_pid, departmentname from tbl_department where company_fid='" + Users.CompanyId + "' order by departmentname";
                dt = dtr.ExecuteDataTable(s_query, out dtr.Err);
                return dt;
            }

            else if (ddlname == "Asset Type")
            {
                uni = "0505";
                s_query = "select assettype_pid, assettypename from tbl_assettypes order by sortorder";
                dt = dtr.ExecuteDataTable(s_query, out dtr.Err);
                return dt;
            }
            else if (ddlname == "Type")
            {
                uni = "0506";
                // Same query as "Asset Type"; only the uni code differs.
                s_query = "select assettype_pid, assettypename from tbl_assettypes order by sortorder";
                dt = dtr.ExecuteDataTable(s_query, out dtr.Err);
                return dt;
            }
            else if (ddlname == "Inward Type")
            {
                uni = "0507";
                s_query = "select inwardtype_pid, inwardtypename from tbl_inwardtypes order by sortorder";
                dt = dtr.ExecuteDataTable(s_query, out dtr.Err);
                return dt;
            }
            else if (ddlname == "Ownership Type")
            {
                uni = "0508";
                s_query = "select ownershiptype_pid, ownershiptypename from tbl_ownershiptype order by sortorder";
                dt = dtr.ExecuteDataTable(s_query, out dtr.Err);
                return dt;
            }
            else if (ddlname == "Unit")
            {
                uni = "0509";
                s_query = "select measurementunit_pid, measurementunitname from tbl_measurementunit where company_fid='" + Users.CompanyId + "' order by measurementunitname";
                dt = dtr.ExecuteDataTable(s_query, out dtr.Err);
                return dt;
            }
            else if (ddlname == "VoucherVendor")
            {
                uni = "0510";
                s_query = "select assetvouchervendor_pid,assetvouchervendorname from tbl_assetvouchervendor where company_fid='" + Users.CompanyId + "' order by assetvouchervendorname";
                dt = dtr.ExecuteDataTable(s_query, out dtr.Err);
                return dt;
            }
            else if (ddlname == "Vendor Name")
            {
                uni = "0511";
                // Same query as "VoucherVendor"; only the uni code differs.
                s_query = "select assetvouchervendor_pid,assetvouchervendorname from tbl_assetvouchervendor where company_fid='" + Users.CompanyId + "' order by assetvouchervendorname";
                dt = dtr.ExecuteDataTable(s_query, out dtr.Err);
                return dt;
            }

            else if (ddlname == "AssetUser")
            {
                uni = "0512";
                s_query = "select assetuser_pid, assetusername from tbl_assetusers where company_fid='" + Users.CompanyId + "' order by assetusername";
                dt = dtr.ExecuteDataTable(s_query, out dtr.Err);
                return dt;
            }
            else if (ddlname == "User Name")
            {
                uni = "0513";
                // Unlike "AssetUser", this query has no ORDER BY, so row order is left to the
                // database.
                s_query = "select assetuser_pid, assetusername from tbl_assetusers where company_fid='" + Users.CompanyId + "'";
                dt = dtr.ExecuteDataTable(s_query, out dtr.Err);
                return dt;
            }

            else if (ddlname == "Manufacturer Name")
            {
                uni = "0514";
                s_query = "select manufacturer_pid, manufacturername from tbl_manufacturer where company_fid='" + Users.CompanyId + "' order by manufacturername";
                dt = dtr.ExecuteDataTable(s_query, out dtr.Err);
                return dt;
            }
            else if (ddlname == "Manufacturer")
            {
                uni = "0515";
                // Same query as "Manufacturer Name"; only the uni code differs.
                s_query = "select manufacturer_pid, manufacturername from tbl_manufacturer where company_fid='" + Users.CompanyId + "' order by manufacturername";
                dt = dtr.ExecuteDataTable(s_query, out dtr.Err);                
                return dt;
            }

            else if (ddlname == "Location Name")
            {
                uni = "0516";
                s_query = "select location_pid, locationname from tbl_location where company_fid='" + Users.CompanyId + "' #and location_pid in(" + Users.Locations + ")  order by locationname";
                dt = dtr.ExecuteDataTable(s_query, out dtr.Err);
                return dt;
            }

            else if (ddlname == "Asset Category")
            {
                uni = "0517";
                // Only top-level categories: a null or zero parent id counts as having no parent.
                s_query = "select assetcategory_pid, assetcategoryname from tbl_assetcategory where company_fid='" + Users.CompanyId + "' and ifnull(assetcategory_ParentId,0)=0 order by assetcategoryname";
                dt = dtr.ExecuteDataTable(s_query, out dtr.Err);
                return dt;
            }

            else if (ddlname == "Sub Category Name" || ddlname == "Asset Sub Category")
            {
                uni = "0517";
                // The reverse of "Asset Category": only rows with a parent id above zero. Here
                // company_fid is compared without quotes.
                s_query = "select assetcategory_pid, assetcategoryname from tbl_assetcategory where company_fid=" + Users.CompanyId + " and ifnull(assetcategory_ParentID,0)>0 order by assetcategoryname";
                dt = dtr.ExecuteDataTable(s_query, out dtr.Err);
                return dt;
            }

            else if (ddlname == "Cost Center")
            {
                uni = "0518";
                s_query = "select costcenter_pid,costcentername from tbl_costcenter where company_fid='" + Users.CompanyId + "' order by costcentername";
                dt = dtr.ExecuteDataTable(s_query, out dtr.Err);
                return dt;
            }
            else if (ddlname == "Asset Group")
            {
                uni = "0518";
                // Shares the uni code "0518" with "Cost Center".
                s_query = "select assetgroup_pid,groupname from tbl_assetgroup where company_fid='" + Users.CompanyId + "' order by groupname";
                dt = dtr.ExecuteDataTable(s_query, out dtr.Err);
                return dt;
            }

            else if (ddlname == "ServiceProvider")
            {
                uni = "0519";
                s_query = "select serviceprovider_pid, serviceprovidername from tbl_serviceprovider where company_fid='" + Users.CompanyId + "' order by serviceprovidername";
                dt = dtr.ExecuteDataTable(s_query, out dtr.Err);
                return dt;
            }
            else if (ddlname == "InsuranceAuthority")
            {
                uni = "0520";
                s_query = "select insuranceauthority_pid,insuranceauthorityname from tbl_insuranceauthority where company_fid='" + Users.CompanyId + "' order by insuranceauthorityname";
                dt = dtr.ExecuteDataTable(s_query, out dtr.Err);
                return dt;
            }

            else if (ddlname.IndexOf("Override Company Depreciation Method") > -1)
            {
                // This branch leaves uni unchanged and lists the depreciation methods set up for
                // the company, keyed by depmethod_fid.
                s_query = "select depmethod_fid, depmethodname from tbl_depmethodcompanywise where company_fid='" + Users.CompanyId + "' order by depmethodname";
                dt = dtr.ExecuteDataTable(s_query, out dtr.Err);
                return dt;
            }
            else if (ddlname == "Book")
            {
                uni = "0521";
                // Lists the books that are in use for the company; the join conditions carry both
                // the in-use flag and the company filter.
                s_query = "select * from tbl_books  join tbl_bookcompanywise on book_fid=book_pid and inuse=1 and company_fid=" + Users.CompanyId + " order by book_fid";
                dt = dtr.ExecuteDataTable(s_query, out dtr.Err);
                return dt;
            }
            else if (ddlname == "NonITBook")
            {
                uni = "0522";
                // Same as "Book" but also drops books whose ITBook flag is 1.
                s_query = "select * from tbl_books join tbl_bookcompanywise on book_fid=book_pid and inuse=1 and company_fid=" + Users.CompanyId + " and ITBook <> 1 order by book_fid";
                dt = dtr.ExecuteDataTable(s_query, out dtr.Err);
                return dt;
            }

            else if (ddlname == "Period")
            {
                uni = "0523";
                // a[1] is the book id. Each period is shown as "from To to" with both dates in
                // day-month-year form, and the book must be in use for the company.
                s_query = "select concat(DATE_FORMAT(periodfrom,'%d-%m-%Y'),' To ',DATE_FORMAT(periodTo,'%d-%m-%Y')) as period,period_pid from tbl_periods,tbl_books,tbl_bookcompanywise where  book_pid=tbl_bookcompanywise.book_fid and tbl_bookcompanywise.company_fid=" + Users.CompanyId + " and  book_pid=tbl_periods.book_fid and tbl_periods.book_fid = '" + SqlText(a[1]) + "' and inuse=1  and tbl_periods.company_fid=" + Users.CompanyId + " order by book_pid ,period desc";
                dt = dtr.ExecuteDataTable(s_query, out dtr.Err);
                return dt;
            }

            else if (ddlname == "PeriodForIT")
            {
                uni = "0524";
                // Always reads periods of the fixed book id 'Book1' and ignores any a[1].
                s_query = "SELECT concat(DATE_FORMAT(periodfrom,'%d-%m-%Y'),' To ',DATE_FORMAT(periodTo,'%d-%m-%Y')) as period,period_pid FROM tbl_periods where book_fid='Book1' and company_fid='" + Users.CompanyId + "' order by period desc";
                dt = dtr.ExecuteDataTable(s_query, out dtr.Err);
                return dt;
            }


            else if (ddlname == "PeriodForNonIT")
            {
                uni = "0525";
                // Same filters as "Period" but returns the two dates as separate formatted columns
                // and sorts by periodfrom instead of the joined text.
                s_query = "select DATE_FORMAT(periodfrom,'%d-%m-%Y') as periodfrom,DATE_FORMAT(periodTo,'%d-%m-%Y') as periodto,period_pid from tbl_periods,tbl_books,tbl_bookcompanywise where  book_pid=tbl_bookcompanywise.book_fid and  book_pid=tbl_periods.book_fid and tbl_periods.book_fid = '" + SqlText(a[1]) + "' and inuse=1  and tbl_bookcompanywise.company_fid=" + Users.CompanyId + " and tbl_periods.company_fid=" + Users.CompanyId + " order by book_pid ,periodfrom desc";
                dt = dtr.ExecuteDataTable(s_query, out dtr.Err);
                return dt;
            }

            else if (ddlname == "Roles")
            {
                uni = "0526";
                s_query = "SELECT usertype, usertype_id_pk FROM tbl_usertypes where company_fid='" + Users.CompanyId + "'";
                dt = dtr.ExecuteDataTable(s_query, out dtr.Err);
                return dt;
            }
            else if (ddlname == "TrackMaster")
            {
                uni = "0527";
                // Gives each parent type from the company's change-tracking rows once; "TrackType"
                // then takes one of these values in a[1].
                s_query = "SELECT distinct parenttype from tbl_trackchanges where company_fid='" + Users.CompanyId + "'";
                dt = dtr.ExecuteDataTable(s_query, out dtr.Err);
                return dt;
            }

            else if (ddlname == "TrackType")
            {
                uni = "0528";
                // a[1] is the parent type picked from the "TrackMaster" list.
                s_query = "SELECT distinct typem from tbl_trackchanges where company_fid='" + Users.CompanyId + "'" + "and parenttype='" + SqlText(a[1]) + "'";
                dt = dtr.ExecuteDataTable(s_query, out dtr.Err);
                return dt;
            }

            else if (ddlname == "CompanyBook")
            {
                uni = "0529";
                // Lists the company's in-use books except the book with id 'book1'.
                s_query = "select * from tbl_books join tbl_bookcompanywise on book_fid=book_pid and inuse=1 and company_fid=" + Users.CompanyId + " and book_fid <> 'book1'";
                dt = dtr.ExecuteDataTable(s_query, out dtr.Err);
                return dt;
            }
            else if (ddlname == "PeriodForCompanyBook")
            {
                uni = "0529";
                // a[1] is the book id. Periods are sorted by start date, newest first.
                s_query = "SELECT concat(DATE_FORMAT(periodfrom,'%d-%m-%Y'),' To ',DATE_FORMAT(periodTo,'%d-%m-%Y')) as period,period_pid from tbl_periods where  book_fid='" + SqlText(a[1]) + "' and company_fid=" + Users.CompanyId + "  order by periodfrom desc";
                dt = dtr.ExecuteDataTable(s_query, out dtr.Err);
                return dt;
            }
            else if (ddlname == "SubPeriod")
            {
                uni = "0530";
                // a[1] must be a whole number: Convert.ToInt32 throws FormatException on other
                // text and OverflowException past the int range, before any query runs.
                s_query = "SELECT concat(DATE_FORMAT(subperiodfrom,'%d-%m-%Y'),' To ',DATE_FORMAT(subperiodTo,'%d-%m-%Y')) as subperiod,subperiod_pid from tbl_subperiods where period_fid=" + Convert.ToInt32(a[1]) + " and company_fid=" + Users.CompanyId + " order by subperiodfrom desc";
                dt = dtr.ExecuteDataTable(s_query, out dtr.Err);
                return dt;
            }
            // Reached only when no branch matched; returns the empty table made at the start.
            return dt;
        }
    }
}
