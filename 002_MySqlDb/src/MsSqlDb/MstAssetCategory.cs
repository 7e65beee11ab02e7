/*
 * Creates, updates and lists asset categories for the company in Users.CompanyId, building SQL
 * text and running it through one DAL.MSDataTier instance. Insert and update first refuse a name
 * already used in the company, then write the row and report the outcome through DisplayMessage.
 * They return the new id or the affected-row count, or 0 when refused or failed. Reads take a
 * request string whose keyword picks the query and whose '|'-separated fields carry ids. Each step
 * sets uni to a code that failure messages include.
 */
using System;
using System.Web.UI.WebControls;
using System.Collections;
using System.Windows.Forms;
using System.Data;

namespace MsSqlDb
{
    public class MstAssetCategory : FamsData 
    {
        /// <summary>
        /// Set by each step before its query, so an error message can tell which step failed.
        /// </summary>
        string uni = "";
        readonly DAL.MSDataTier dtr = new DAL.MSDataTier();
        public override int InsertData(object o)
        {
            FieldNames.AssetCategory fa = (FieldNames.AssetCategory)o;
            uni = "0581";
            string s1 = "select * from tbl_assetcategory where assetcategoryname = '" + fa.AssetCategoryName + "' and company_fid =" + Users.CompanyId;
            // A row with the same name in this company stops the insert before any write,
            // returning 0.
            if (dtr.checkloginexist(s1, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Asset category name with same name already exists.", dtr.Err);
                return 0;
            }

            uni= "0582";
            string s = "insert into tbl_assetcategory(assetcategoryname,assetcategory_ParentId,company_fid,prefix,suffix,psoverride,headcategory_fid) values('" + fa.AssetCategoryName + "', " + fa.AssetCategory_ParentId + "," + Users.CompanyId + ", '" + fa.Prefix + "', '" + fa.Suffix + "', " + fa.PsOverride + "," + fa.HeadCategoryId + ");";
            Hashtable inputht = new Hashtable();
            inputht["s_query"] = s;
            Hashtable outputht = new Hashtable();
            outputht["s_id"] = "";
            // The insert text is passed to the sp_output procedure as s_query, and the new id is
            // read back from the output parameter s_id.
            outputht = dtr.output(inputht, outputht, "sp_output", out dtr.Err);
            int result;
            // An empty or non-numeric s_id leaves result at 0, which takes the error branch below.
            int.TryParse(Convert.ToString(outputht["s_id"]), out result);

            if (result > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset category was successfully created.", dtr.Err);
            }
            else
            {
                // The detail string joins "M", the user's GPName, "I" for insert, the step code in
                // uni and the data tier's error text.
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
            }

            return result;
        }

        public override int UpdateData(object o)
        {
            FieldNames.AssetCategory fa = (FieldNames.AssetCategory)o;
            uni = "0583";
            // Leaves out the category's own row, so saving it unchanged is not treated as a
            // duplicate.
            string s1 = "select * from tbl_assetcategory where assetcategoryname = '" + fa.AssetCategoryName + "' and company_fid =" + Users.CompanyId + " and assetcategory_pid <> " + fa.AssetCategory_Pid;
            if (dtr.checkloginexist(s1, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Asset category name with same name already exists.", dtr.Err);
                return 0;
            }
            // Reads the chosen parent's own parent. If that is the category being edited, the two
            // would be each other's parent. For example, editing 5 with parent 9, where 9's parent
            // is 5, is refused. Only this one level is compared.
            string s0 = "select assetcategory_ParentId from tbl_assetcategory where assetcategory_pid='" + fa.AssetCategory_ParentId + "'";
            string s2 = dtr.GetExecuteScalar(s0, "", out dtr.Err);

            if (s2 == Conversion.C.Str(fa.AssetCategory_Pid))
            {
                DisplayMessage.ShowMessage(2, "selected parent category is not valid", dtr.Err);
                return 0;
            }


            uni = "0584";
            string s = "update tbl_assetcategory set assetcategoryname = '" + fa.AssetCategoryName + "',assetcategory_ParentId = " + fa.AssetCategory_ParentId + ", prefix='" + fa.Prefix + "', suffix='" + fa.Suffix + "', psoverride=" + fa.PsOverride + ",headcategory_fid=" + fa.HeadCategoryId +" where assetcategory_pid = " + fa.AssetCategory_Pid;

            // result is the count returned by UpdateDB, and anything above 0 counts as success.
            int result = dtr.UpdateDB(s, out dtr.Err);

            if (result > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset category was successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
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
            // Keywords are tested in this order and the first match wins. The first four use
            // Contains, so a keyword anywhere in the request selects that branch. An unmatched
            // request returns an empty table.
            if (o.ToString().Contains("MainCategory"))
            {
                uni = "0586";
                // Main categories are those whose parent is null, 0 or empty. The head category's
                // name is returned under the parentassetcategoryname column.
                string s = "SELECT assetcategory_pid,assetcategoryname,assetcategory_ParentId,headcategoryname as parentassetcategoryname FROM tbl_assetcategory left join tbl_headcategory on headcategory_pid=headcategory_fid where  (assetcategory_ParentId is null or assetcategory_ParentId=0 or assetcategory_ParentId='') and tbl_assetcategory.company_fid=" + Users.CompanyId;
                return dtr.ExecuteDataTable(s, out dtr.Err);
            }
            else if (o.ToString().Contains("SubCategory"))
            {
                uni = "0586";
                // The parent's name comes from a correlated subquery on the same table.
                string s = "SELECT assetcategory_pid,assetcategoryname,assetcategory_ParentId,(select tc.assetcategoryname from tbl_assetcategory tc where t.assetcategory_ParentId = tc.assetcategory_pid) as parentassetcategoryname FROM tbl_assetcategory as t where  assetcategory_ParentId >0 and  company_fid=" + Users.CompanyId;
                return dtr.ExecuteDataTable(s, out dtr.Err);
            }
            else if (o.ToString().Contains("CategoryDdl"))
            {
                uni = "0587";
                string s = "SELECT t.assetcategory_pid, t.assetcategoryname, t.assetcategory_ParentId,(select tc.assetcategoryname from tbl_assetcategory tc where t.assetcategory_ParentId = tc.assetcategory_pid) as parentcategoryname FROM tbl_assetcategory t where t.company_fid=" + Users.CompanyId;
                return dtr.ExecuteDataTable(s, out dtr.Err);
            }
            else if (o.ToString().Contains("HeadCategory"))
            {
                uni = "0587";
                string s = "SELECT * from tbl_headcategory where company_fid=" + Users.CompanyId;
                return dtr.ExecuteDataTable(s, out dtr.Err);
            }
            else if (o.ToString().Contains("CategoryDetails"))
            {
                uni = "0588";
                string posted = o.ToString();
                // Expects "CategoryDetails|categoryId|bookId", with fields 1 and 2 escaped below.
                // Fewer fields make the indexing throw. The period is formatted in date style 105
                // (dd-mm-yyyy) as "from To to".
                string[] sPosted = posted.Split('|');
                return dtr.ExecuteDataTable("select assetcategorydetail_pid,systembookname,convert(varchar,periodfrom,105)+' To ' + convert(varchar,periodto,105) as period,period_fid,tbl_assetcategorydetails.depmethod_fid,depmethodname,deprate,shiftapplicable,doubledeprate,tripledeprate,writeoffbelowlimit,writeoffwdvpercent,writeoffwdvpercentForSLMOnly from tbl_assetcategory,tbl_assetcategorydetails,tbl_periods,tbl_depmethodcompanywise,tbl_books where period_fid=period_pid and  tbl_assetcategorydetails.book_fid=book_pid and tbl_assetcategorydetails.depmethod_fid=tbl_depmethodcompanywise.depmethod_fid and assetcategory_pid=assetcategory_fid and assetcategory_pid='" + sPosted[1].Replace("'", "''") + "' and tbl_assetcategorydetails.book_fid='" + sPosted[2].Replace("'", "''") + "'  and tbl_depmethodcompanywise.company_fid=" + Users.CompanyId + " and  tbl_assetcategorydetails.company_fid=" + Users.CompanyId + " order by tbl_assetcategorydetails.book_fid", out dtr.Err);
            }
            else if (o.ToString().StartsWith("CategoryData"))
            {
                uni = "0589";
                string posted = o.ToString();
                // Takes the text after the last '|'. "CategoryData|12" gives "12", and a request
                // with no '|' is used whole.
                string s_categoryId = posted.Substring(posted.LastIndexOf("|") + 1);
                return dtr.ExecuteDataTable("SELECT t.assetcategory_pid, t.assetcategoryname, t.assetcategory_ParentId, t.prefix, t.suffix, t.psoverride, (select tc.assetcategoryname from tbl_assetcategory tc where t.assetcategory_ParentId = tc.assetcategory_pid) as parentassetcategoryname FROM tbl_assetcategory t where t.assetcategory_pid ='" + s_categoryId.Replace("'", "''") + "'", out dtr.Err);
            }
            else if (o.ToString().StartsWith("Delete"))
            {
                uni = "0590";
                string posted = o.ToString();
                string s_categoryId = posted.Substring(posted.LastIndexOf("|") + 1);
                // Returns the categories whose parent is the given id.
                return dtr.ExecuteDataTable("select * from tbl_assetcategory where assetcategory_ParentId = '" + s_categoryId.Replace("'", "''") + "'", out dtr.Err);
            }
            return new DataTable();
        }
    }
}
