/*
 * Manages asset categories for the current company on a DataTier connection, building SQL text
 * with string fields passed through C.EscapeBackslash. Inserts and updates first reject a name
 * already used by another category on the same level, where a level is either top-level with
 * parent 0 or subcategory. Updates also refuse a parent whose own parent is the category being
 * edited. SelectData acts as a dispatcher: the text of its argument picks one of several queries
 * by substring or prefix, with extra values carried after '|' separators. Outcomes go through
 * DisplayMessage.ShowMessage, with 2 for refusals, 1 for success and 0 for failure.
 */
using System;
using System.Web;
using FieldNames;
using DAL;
using System.Data;
using System.Collections;
using Conversion;

namespace MySqlDb
{
    /// <summary>
    /// Summary description for MstAssetCategory
    /// </summary>
    public class MstAssetCategory : FamsData
    {
        /// <summary>
        /// Each call writes dtr.Err through an out argument, so a shown message carries the error
        /// text of the last call.
        /// </summary>
        DataTier dtr = new DataTier();
        /// <summary>
        /// Set per step and placed in the failure detail string, so a failure message shows which
        /// statement was running.
        /// </summary>
        string uni = "";

        public override int InsertData(object o)
        {
            FieldNames.AssetCategory assetcategory = (FieldNames.AssetCategory)o;
            uni = "0581";
            string checkquery = "";
            // Names are unique per company within a level. A subcategory is checked only against
            // other subcategories and a top-level category only against top-level ones, so one
            // name may exist once at each level.
            if (assetcategory.AssetCategory_ParentId != 0)
            {
                checkquery = "select * from tbl_assetcategory where assetcategoryname = '" + C.EscapeBackslash(assetcategory.AssetCategoryName) + "' and assetcategory_ParentId<>0 and company_fid =" + Users.CompanyId;
            }
            else
            {
                checkquery = "select * from tbl_assetcategory where assetcategoryname = '" + C.EscapeBackslash(assetcategory.AssetCategoryName) + "' and assetcategory_ParentId=0 and company_fid =" + Users.CompanyId;
            }
            // checkloginexist is true when the check query finds a row, and the method then stops
            // with 0 before inserting.
            if (dtr.checkloginexist(checkquery, out dtr.Err))
            { DisplayMessage.ShowMessage(2, "Category with same name already exists.", dtr.Err); return 0; }
            // uni moves on to the insert step, so a failure message tells it apart from the
            // duplicate check.
            uni = "0582";

            // Numeric fields such as PsOverride, HeadCategoryId, CategoryNumber and
            // CategoryNatureID are written unquoted, as their ToString text.
            string query = "insert into tbl_assetcategory(assetcategoryname,assetcategorycode,assetcategory_ParentId,company_fid,prefix,suffix,psoverride,headcategory_fid,categorynumber,categorynature_fid,creditcode,debitcode) values('" + C.EscapeBackslash(assetcategory.AssetCategoryName) + "','" + C.EscapeBackslash(assetcategory.AssetCategoryCode) + "', " + assetcategory.AssetCategory_ParentId + "," + Users.CompanyId + ", '" + C.EscapeBackslash(assetcategory.Prefix) + "', '" + C.EscapeBackslash(assetcategory.Suffix) + "', " + assetcategory.PsOverride + "," + assetcategory.HeadCategoryId + "," + assetcategory.CategoryNumber + "," + assetcategory.CategoryNatureID + ",'" + C.EscapeBackslash(assetcategory.AssetCategoryCreditCode) + "','" + C.EscapeBackslash(assetcategory.AssetCategoryDebitCode) + "');";
            Hashtable htt = new Hashtable();
            htt["s_query"] = query;
            Hashtable htt_out = new Hashtable();
            htt_out["s_id"] = "";
            htt_out = dtr.output(htt, htt_out, "sp_output", out dtr.Err);
            // Convert.ToInt32 throws FormatException when s_id is empty or non-numeric, rather
            // than yielding 0 as int.TryParse would.
            int result = System.Convert.ToInt32(htt_out["s_id"].ToString());
            if (result > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset category was successfully created.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M|" + Users.GPName + "|I|" + uni + "|" + dtr.Err);

            }
            return result;
        }

        public override int UpdateData(object o)
        {
            FieldNames.AssetCategory assetcategory = (FieldNames.AssetCategory)o;
            uni = "0583";
            string checkquery = "";
            if (assetcategory.AssetCategory_ParentId != 0)
            {
                // ifnull treats a stored NULL parent as 0, so such rows count as top-level. The
                // category's own row is excluded through assetcategory_pid <> AssetCategory_Pid,
                // so keeping an unchanged name passes.
                checkquery = "select * from tbl_assetcategory where assetcategoryname = '" + C.EscapeBackslash(assetcategory.AssetCategoryName) + "' and ifnull(assetcategory_ParentId,0)<>0 and company_fid =" + Users.CompanyId + " and assetcategory_pid <> " + assetcategory.AssetCategory_Pid;
            }
            else
            {
                checkquery = "select * from tbl_assetcategory where assetcategoryname = '" + C.EscapeBackslash(assetcategory.AssetCategoryName) + "' and ifnull(assetcategory_ParentId,0)=0 and company_fid =" + Users.CompanyId + " and assetcategory_pid <> " + assetcategory.AssetCategory_Pid;
            }
            if (dtr.checkloginexist(checkquery, out dtr.Err))
            { DisplayMessage.ShowMessage(2, "Category with same name already exists.", dtr.Err); return 0; }

            // Reads the chosen parent's own parent; if that equals the category being edited, the
            // two would be parents of each other. Editing category 5 to parent 8 while 8 has
            // parent 5 returns 5, which matches Str(5), so the edit is refused. Only this one step
            // up is compared.
            string checkquery2 = "select assetcategory_ParentId from tbl_assetcategory where assetcategory_pid='" + assetcategory.AssetCategory_ParentId + "'";
            string result2 = dtr.GetExecuteScalar(checkquery2, "", out dtr.Err);
            if (result2 == Conversion.C.Str(assetcategory.AssetCategory_Pid))
            { DisplayMessage.ShowMessage(2, "selected parent category is not valid", dtr.Err); return 0; }

            uni = "0584";
            // Matched on AssetCategory_Pid only, and company_fid is left unchanged.
            string query = "update tbl_assetcategory set assetcategoryname = '" + C.EscapeBackslash(assetcategory.AssetCategoryName) + "',assetcategorycode='" + C.EscapeBackslash(assetcategory.AssetCategoryCode) + "',assetcategory_ParentId = " + assetcategory.AssetCategory_ParentId + ", prefix='" + C.EscapeBackslash(assetcategory.Prefix) + "', suffix='" + C.EscapeBackslash(assetcategory.Suffix) + "', psoverride=" + assetcategory.PsOverride + ",headcategory_fid=" + assetcategory.HeadCategoryId + ",categorynumber=" + assetcategory.CategoryNumber + ", categorynature_fid=" + assetcategory.CategoryNatureID + ", creditcode='" + C.EscapeBackslash(assetcategory.AssetCategoryCreditCode) + "', debitcode='" + C.EscapeBackslash(assetcategory.AssetCategoryDebitCode) + "' where assetcategory_pid = " + assetcategory.AssetCategory_Pid;
            int result = dtr.UpdateDB(query, out dtr.Err);
            if (result > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset category was successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M|" + Users.GPName + "|U|" + uni + "|" + dtr.Err);
            }
            return result;
        }

        public override int DeleteData(object o)
        {
            int result = 0;
            uni = "0585";

            return result;
        }

        public override DataTable SelectData(object o)
        {
            // Keys are tested in this order and the first match returns, so a key containing more
            // than one marker gets the earlier query. Contains lets extra values follow the
            // marker, such as RetroCategory|12.
            if (o.ToString().Contains("MainCategory"))
            {
                uni = "0586";
                // Top-level categories are those whose parent is null, 0 or empty. The column
                // named parentassetcategoryname here holds the head category name from the left
                // join, and it is null when there is none.
                return dtr.ExecuteDataTable("SELECT assetcategory_pid,assetcategoryname,assetcategorycode,assetcategory_ParentId,headcategoryname as parentassetcategoryname FROM tbl_assetcategory left join tbl_headcategory on headcategory_pid=headcategory_fid where  (assetcategory_ParentId is null or assetcategory_ParentId=0 or assetcategory_ParentId='') and tbl_assetcategory.company_fid=" + Users.CompanyId, out dtr.Err);
            }
            if (o.ToString().Contains("RetroCategory"))
            {
                uni = "0586";
                // The value after the first '|' becomes rcm_fid, and categories already listed in
                // tbl_retrochangedetails for that value and company are left out. For example,
                // RetroCategory|12 hides the categories that have entityid rows for rcm_fid 12.
                return dtr.ExecuteDataTable("SELECT assetcategory_pid,assetcategoryname,assetcategorycode,assetcategory_ParentId,headcategoryname as parentassetcategoryname FROM tbl_assetcategory left join tbl_headcategory on headcategory_pid=headcategory_fid where  (assetcategory_ParentId is null or assetcategory_ParentId=0 or assetcategory_ParentId='') and  tbl_assetcategory.assetcategory_pid not in (select entityid from tbl_retrochangedetails where tbl_retrochangedetails.company_fid=" + Users.CompanyId + " and rcm_fid=" + Conversion.C.Str(o).Split('|').GetValue(1) + ") and tbl_assetcategory.company_fid=" + Users.CompanyId, out dtr.Err);
            }
            if (o.ToString().Contains("SubCategory"))
            {
                uni = "0586";
                // Returns subcategories only; the correlated subquery looks up each parent's name
                // by assetcategory_ParentId.
                return dtr.ExecuteDataTable("SELECT assetcategory_pid,assetcategoryname,assetcategorycode,assetcategory_ParentId,(select tc.assetcategoryname from tbl_assetcategory tc where t.assetcategory_ParentId = tc.assetcategory_pid) as parentassetcategoryname FROM tbl_assetcategory as t where  assetcategory_ParentId >0 and  company_fid=" + Users.CompanyId, out dtr.Err);
            }
            if (o.ToString().Contains("CategoryDdl"))
            {
                uni = "0587";
                // Returns every category of the company, both top-level and sub, with the parent
                // name, which is null for top-level rows.
                string rs = "SELECT t.assetcategory_pid, t.assetcategoryname,t.assetcategorycode, t.assetcategory_ParentId,(select tc.assetcategoryname from tbl_assetcategory tc where t.assetcategory_ParentId = tc.assetcategory_pid) as parentcategoryname FROM tbl_assetcategory t where t.company_fid=" + Users.CompanyId;
                return dtr.ExecuteDataTable(rs, out dtr.Err);
            }
            if (o.ToString().Contains("HeadCategory"))
            {
                uni = "0587";
                string rs = "SELECT * from tbl_headcategory where company_fid=" + Users.CompanyId;
                return dtr.ExecuteDataTable(rs, out dtr.Err);
            }
            if (o.ToString().Contains("CategoryDetails"))
            {
                uni = "0588";
                // Expects CategoryDetails|categoryId|bookId, where element 1 selects the category
                // and element 2 the book. A key with fewer parts throws IndexOutOfRangeException.
                string[] s_selectkey = o.ToString().Split('|');
                // Joins details to periods, books and the company's depreciation methods. The
                // period column is built by MySQL DATE_FORMAT as day-month-year To day-month-year.
                return dtr.ExecuteDataTable("select assetcategorydetail_pid,systembookname,concat(DATE_FORMAT(periodfrom,'%d-%m-%Y'),' To ',DATE_FORMAT(periodTo,'%d-%m-%Y')) as period,period_fid,tbl_assetcategorydetails.depmethod_fid,depmethodname,deprate,shiftapplicable,doubledeprate,tripledeprate,writeoffbelowlimit,writeoffwdvpercent,writeoffwdvpercentForSLMOnly from tbl_assetcategory,tbl_assetcategorydetails,tbl_periods,tbl_depmethodcompanywise,tbl_books where period_fid=period_pid and  tbl_assetcategorydetails.book_fid=book_pid and tbl_assetcategorydetails.depmethod_fid=tbl_depmethodcompanywise.depmethod_fid and assetcategory_pid=assetcategory_fid and assetcategory_pid=" + s_selectkey[1] + " and tbl_assetcategorydetails.book_fid='" + s_selectkey[2] + "'  and tbl_depmethodcompanywise.company_fid=" + Users.CompanyId + " and  tbl_assetcategorydetails.company_fid=" + Users.CompanyId + " order by tbl_assetcategorydetails.book_fid", out dtr.Err);
            }
            // Uses StartsWith, unlike the Contains tests above, so the marker must open the key.
            if (o.ToString().StartsWith("CategoryData"))
            {
                uni = "0589";
                // Takes the text after the last '|', so CategoryData|42 selects category 42. A key
                // with no '|' yields the whole key, since LastIndexOf returns -1 and Substring
                // then starts at 0.
                string categoryId = o.ToString().Substring(o.ToString().LastIndexOf("|") + 1);
                return dtr.ExecuteDataTable("SELECT t.assetcategory_pid,headcategory_fid, t.assetcategoryname,t.assetcategorycode, t.assetcategory_ParentId,t.categorynumber ,t.prefix, t.suffix, t.psoverride, (select tc.assetcategoryname from tbl_assetcategory tc where t.assetcategory_ParentId = tc.assetcategory_pid) as parentassetcategoryname,t.categorynature_fid,subnature,usefullife,t.creditcode,t.debitcode FROM tbl_assetcategory t left join tbl_categorynature on categorynature_pid = t.categorynature_fid  where t.assetcategory_pid ='" + categoryId.ToString() + "'", out dtr.Err);
            }
            if (o.ToString().StartsWith("Delete"))
            {
                uni = "0590";
                string parentId = o.ToString().Substring(o.ToString().LastIndexOf("|") + 1);
                // Returns the direct child categories of the id after the last '|'.
                return dtr.ExecuteDataTable("select * from tbl_assetcategory where assetcategory_ParentId = '" + parentId.ToString() + "'", out dtr.Err);
            }
            // When no marker matched, the result is an empty table with no columns and no rows.
            return new DataTable();
        }
    }
}
