/*
 * Builds SQL text from string or object arguments and runs it through a per-instance MSDataTier,
 * which receives each call's error text in its Err field. Version reads one value from tbl_Version
 * and replaces the whole table with a new value. AssetSaleDetails lists assets that can join a
 * sale or already belong to it, attaches assets and their child detail rows to a sale, removes
 * them, and sets sale values. Each write method shows a success or error message, and the error
 * code joins the user's group name, an operation letter and the uni code set earlier in the same
 * call.
 */
using System;
using System.Collections;
using System.Data;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DAL;
using MsSqlDb;
namespace MsSqlDb
{
    public class Version:FamsData
    {
        /// <summary>
        /// Each instance owns its own tier, and Err is passed as an out argument so it holds the
        /// most recent call's error text.
        /// </summary>
        private MSDataTier dtr = new MSDataTier();

        public override object SelectObject(object o)
        {

            // GetExecuteScalar returns a single value, so only that one value of tbl_Version is
            // read; the argument o is not used.
            string query = "select * from tbl_Version";
            return dtr.GetExecuteScalar(query, out dtr.Err);
        }
        public override int UpdateData(object o)
        {
            // The delete runs before the insert in one batch, so the table ends up holding one row
            // with o's string form.
            string query = "delete from tbl_version;insert into tbl_version values('" + o + "')";
            return dtr.UpdateDB(query, out dtr.Err);
        }
    }
    public class AssetSaleDetails : FamsData
    {
        /// <summary>
        /// This code fragment is added to error messages to show which query path ran, and each
        /// method assigns it before it is used.
        /// </summary>
        private string uni = "";
        private MSDataTier dtr = new MSDataTier();

        public override DataTable SelectData(object o)
        {
            string query = "";
            // o is a pipe-separated string: index 0 is the sale id and index 1 the mode. In "use"
            // mode, index 2 selects ids, index 3 is a search flag and index 4 the search text, so
            // "12|use|0|false|" lists every eligible asset for sale 12.
            string record = o.ToString();
            string fld_pid = record;
            string[] s = fld_pid.Split('|');
            System.Collections.Generic.List<object> pars = new System.Collections.Generic.List<object>();
            // "use" mode lists assets in the user's company and locations that are not discarded,
            // not in any sale, bought on or before the sale date, and not of type dependent or
            // other.
            if (s[1] == "use")
            {
                string flds = s[2];
                // "0" applies no id filter. Any other value goes through
                // AssetVerificationDetails.IdList, and the result narrows assetdetail_pid.
                if (flds == "0")
                {
                    uni = "0281";
                    query = "select asset_pid,assetdescription,assetdetail_pid,assetcode,assetcode1,barcode,assetdetaildescription,(select cost from tbl_assetcost where book_fid='Book2' and assetdetail_fid=assetdetail_pid and company_fid='" + Users.CompanyId + "')as cost,assetcategoryname  from tbl_assets  join tbl_assetdetails on asset_pid=asset_fid left join tbl_assetcategory on assetcategory_pid=assetcategory_fid where tbl_assets.company_fid='" + Users.CompanyId + "' and assetdetail_pid not in (select assetdetail_fid from tbl_assetdiscarddetails) and assetdetail_pid not in (select assetdetail_fid from tbl_assetsaledetails) and assetdetail_pid in (select assetdetail_pid from tbl_assetdetails,tbl_assets where asset_pid=asset_fid and location_fid in (" + Users.Locations + ")) and purchasedate <=(select assetsaledate from tbl_assetsale where assetsale_pid=" + Conversion.C.Int(s[0]) + ")   and assettype_fid not in('dependent','other')";
                }
                else
                {
                    uni = "0282";
                    query = "select asset_pid,assetdescription,assetdetail_pid,assetcode,assetcode1,barcode,assetdetaildescription,(select cost from tbl_assetcost where book_fid='Book2' and assetdetail_fid=assetdetail_pid and company_fid='" + Users.CompanyId + "')as cost,assetcategoryname  from tbl_assets  join tbl_assetdetails on asset_pid=asset_fid left join tbl_assetcategory on assetcategory_pid=assetcategory_fid where tbl_assets.company_fid='" + Users.CompanyId + "' and assetdetail_pid not in (select assetdetail_fid from tbl_assetdiscarddetails) and assetdetail_pid not in (select assetdetail_fid from tbl_assetsaledetails) and assetdetail_pid in (select assetdetail_pid from tbl_assetdetails,tbl_assets where asset_pid=asset_fid and location_fid in (" + Users.Locations + ")) and assetdetail_pid in (" + AssetVerificationDetails.IdList(s[2]) + ") and purchasedate <=(select assetsaledate from tbl_assetsale where assetsale_pid=" + Conversion.C.Int(s[0]) + ")   and assettype_fid not in('dependent','other')";
                }

                // The search runs only when s[3] converts to true. SearchCondition can add values
                // to pars, and those values go to ExecuteDataTable with the query.
                bool search = Conversion.C.Bool(s[3]);
                string SearchVal = s[4];
                if (search)
                {
                    string cond = AssetVerificationDetails.SearchCondition(SearchVal, pars);
                    // An empty condition leaves the query as it is.
                    if (cond != "")
                        query += " and (" + cond + ") ";
                }
            }
            else if (s[1] == "inter")
            {
                // "inter" mode lists the assets already attached to sale s[0], with their sale
                // values and sale detail ids.
                uni = "0283";
                query = "select asset_pid,assetdetail_pid,assetsalevalue,assetdescription,assetsaledetail_pid,assetremarks,assetcode,assetcode1,barcode,assetdetaildescription from tbl_assets,tbl_assetdetails,tbl_assetsaledetails where asset_pid=asset_fid  and assetdetail_fid=assetdetail_pid and tbl_assets.company_fid='" + Users.CompanyId + "' and assetsale_fid='" + Conversion.C.Int(s[0]) + "'   and assettype_fid not in('dependent','other')";

            }
            // When s[1] matches neither mode, query is still empty here and only the order clause
            // is sent.
            query += " order by assetdescription,assetdetaildescription";
            return dtr.ExecuteDataTable(query, out dtr.Err, pars.ToArray());
        }
        public override int InsertData(object o)
        {
            string query = "";
            string record = o.ToString();
            string fld_pid = record;
            // o is "saleId|id1|...|last". The loop runs j from 1 to l-2, so the last field is
            // never read: "5|10|11|" handles ids 10 and 11.
            string[] s = fld_pid.Split('|');
            int l = s.Length;
            int saleId = Convert.ToInt32(s[0].ToString());

            uni = "0284+";
            for (int j = 1; j < l - 1; j++)
            {
                // For each id, the detail and its children (matched by parentid) are first removed
                // from any other sale and then inserted into this one, all as a single batch.
                query += "delete tbl_assetsaledetails from tbl_assetsaledetails join tbl_assetdetails on assetdetail_pid=assetdetail_fid where (assetdetail_fid = " + s[j].ToString() + " or parentid= " + s[j].ToString() + ") and assetsale_fid <> " + saleId + ";";
                query += "insert into tbl_assetsaledetails(assetsale_fid, assetdetail_fid, company_fid)  (select " + saleId + ",assetdetail_pid," + Users.CompanyId + " from tbl_assetdetails where assetdetail_pid=" + s[j].ToString() + " or parentid = " + s[j].ToString() + ");";
            }
            int ar = dtr.UpdateDB(query, out dtr.Err);
            // An affected-row count above zero counts as success.
            if (ar > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset Sale details was successfully inserted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "DI" + uni + dtr.Err);
            }

            return ar;
        }

        public override int DeleteData(object o)
        {
            // The asset's location is looked up from the detail id before anything is deleted.
            FieldNames.AssetSaleDetails fld = (FieldNames.AssetSaleDetails)o;
            string locCheckQuery = "select location_fid from tbl_assets,tbl_assetdetails where asset_pid = asset_fid and assetdetail_pid = " + fld.AssetDetail_Fid;
            DataTable locCheckTbl = dtr.ExecuteDataTable(locCheckQuery, out dtr.Err);
            string AssetLocationId = locCheckTbl.Rows[0]["location_fid"].ToString();
            string UserLocationIds = Users.Locations;
            // The delete is refused with a message and a return of 0 when the user lacks the
            // asset's location or Users.Locations is "0".
            if (!Users.HasLocation(AssetLocationId) || UserLocationIds == "0")
            {
                DisplayMessage.ShowMessage(2, "You are not authorized to delete " + "this asset record from this Sale.", dtr.Err);
                return 0;
            }
            else
            {
                uni = "0285";
                // The first statement removes the sale rows of child details whose parent is the
                // detail on this sale row, and the second removes the row itself. The children go
                // first because they are found through the parent's sale row.
                string query = "delete from tbl_assetsaledetails where assetdetail_fid in (select ids from(select assetdetail_pid as ids from tbl_assetsaledetails join tbl_assetdetails  on assetdetail_fid=parentid where  assetsaledetail_pid = " + fld.AssetSaleDetail_Pid + ") as tbl);";
                query += "delete   from tbl_assetsaledetails  where assetsaledetail_pid=" + fld.AssetSaleDetail_Pid;
                int sr = dtr.UpdateDB(query, out dtr.Err);
                if (sr > 0)
                {
                    DisplayMessage.ShowMessage(1, "Asset Sale details was successfully deleted.", dtr.Err);
                }
                else
                {
                    DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
                }
                return sr;
            }
        }
        public override int UpdateData(object o)
        {

            // o must be a Hashtable whose "AssetSale" key holds the array. One update per entry is
            // added to a single batch, so an empty array sends an empty query.
            Hashtable ht = (Hashtable)o;
            FieldNames.AssetSaleDetails[] assets = (FieldNames.AssetSaleDetails[])ht["AssetSale"];
            string query = "";
            uni = "0286+";
            for (int i = 0; i < assets.Length; i++)
            {
                query += "update tbl_assetsaledetails set assetsalevalue='" + assets[i].AssetSaleValue
                    + "' where assetsaledetail_pid='" + assets[i].AssetSaleDetail_Pid + "';";
            }

            if (query.Length > 0)
            {
                query.Substring(0, query.Length - 1);
            }
            // The message depends on whether any rows were affected.
            int ar = dtr.UpdateDB(query, out dtr.Err);
            if (ar > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset Sale details was successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }

            return ar;
        }
    }
}
