/*
 * Reads and writes the asset-detail rows that belong to an asset discard. SelectData takes a
 * pipe-separated message: in "use" mode it lists the details that may still be added to the
 * discard, and in "inter" mode the details already on it. InsertData attaches a list of details,
 * together with their child details, to one discard and moves them off any other discard.
 * DeleteData removes one detail row and its child rows after a location check. Each outcome is
 * shown through DisplayMessage, with uni placed in the error text.
 */
using System;
using System.Data;

namespace MsSqlDb
{
    public class AssetDiscardDetails : FamsData
    {
        /// <summary>
        /// One data-tier instance is kept per object. Its Err field receives the error text of the
        /// latest call and is passed on to the messages.
        /// </summary>
        DAL.MSDataTier dtr = new DAL.MSDataTier();
        string uni = "";

        #region SELECT

        public override DataTable SelectData(object o)
        {
            string mystr = o.ToString();
            // The fields are discard id, mode, id list, search flag and search text. The "use"
            // mode reads all five.
            string[] mydata = mystr.Split('|');//{assetdiscard_pid,type,values,containsname,searchstr}

            string sql = "";string tid = "";

            // Listed details belong to the current company, are on no discard and in no sale, sit
            // in one of the user's locations, were purchased on or before this discard's date, and
            // are not of type dependent or other.
            if (mydata[1] == "use")
            {

                tid = mydata[2]; 
                // An id list of "0" places no restriction on ids. Any other value limits the rows
                // to that comma-separated list.
                if (tid == "0")
                {
                    uni = "0101";
                    sql = "select asset_pid,assetdescription,assetdetail_pid,assetcode,assetcode1,barcode,assetdetaildescription,(select cost from tbl_assetcost where book_fid='Book2' and assetdetail_fid=assetdetail_pid and company_fid='" + Users.CompanyId + "')as cost,assetcategoryname  "
                        + "from tbl_assets  join tbl_assetdetails on asset_pid=asset_fid left join tbl_assetcategory on assetcategory_pid=assetcategory_fid where tbl_assets.company_fid='"+Users.CompanyId+"' and assetdetail_pid not in (select assetdetail_fid from tbl_assetdiscarddetails)"
                        + " and assetdetail_pid not in (select assetdetail_fid from tbl_assetsaledetails) and assetdetail_pid in (select assetdetail_pid from tbl_assetdetails,tbl_assets where asset_pid=asset_fid and location_fid in (" + Users.Locations + ")) and purchasedate <=(select assetdiscarddate from tbl_assetdiscard where assetdiscard_pid=" + Conversion.C.Int(mydata[0]) + ") " +
                                        " and assettype_fid not in('dependent','other')";
                }
                else
                {
                    uni = "0102";
                    sql = "select asset_pid,assetdescription,assetdetail_pid,assetcode1,assetcode,barcode,assetdetaildescription,(select cost from tbl_assetcost where book_fid='Book2' and assetdetail_fid=assetdetail_pid and company_fid='" + Users.CompanyId + "')as cost,assetcategoryname  "
                        + "from tbl_assets  join tbl_assetdetails on asset_pid=asset_fid left join tbl_assetcategory on assetcategory_pid=assetcategory_fid where tbl_assets.company_fid='" + Users.CompanyId + "' and assetdetail_pid not in (select assetdetail_fid from tbl_assetdiscarddetails)"
                     + "  and assetdetail_pid not in (select assetdetail_fid from tbl_assetsaledetails) and assetdetail_pid in (" + IdList(mydata[2]) + ") and assetdetail_pid in (select assetdetail_pid from tbl_assetdetails,tbl_assets where asset_pid=asset_fid and location_fid in (" + Users.Locations + ")) and purchasedate <=(select assetdiscarddate from tbl_assetdiscard where assetdiscard_pid=" + Conversion.C.Int(mydata[0]) + ") " +
                                        " and assettype_fid not in('dependent','other')";
                 }
                bool containsname = Conversion.C.Bool(mydata[3]);
                string str = LikePattern(mydata[4]);
                // The search text is matched against the asset and detail descriptions, both codes
                // and the barcode. LikePattern adds no wildcards, so the caller supplies any that
                // are needed.
                if (containsname)
                {
                    sql += " and (tbl_assets.assetdescription like " + str + " or tbl_assetdetails.assetdetaildescription like " + str + " or tbl_assetdetails.assetcode like  " + str + " or tbl_assetdetails.assetcode1 like  " + str + " or tbl_assetdetails.barcode like " + str + ") ";
                }
            }
            else if (mydata[1] == "inter")
            {
                uni = "0103";

                // Lists the details already on this discard, along with the discard-detail id that
                // DeleteData needs.
                sql = "select asset_pid,assetdetail_pid,assetcode1,assetdescription,assetdiscarddetail_pid,assetremarks,assetcode,barcode,assetdetaildescription from tbl_assets,tbl_assetdetails,tbl_assetdiscarddetails where asset_pid=asset_fid  and assetdetail_fid=assetdetail_pid and tbl_assets.company_fid='" + Users.CompanyId + "' and assetdiscard_fid='" + Conversion.C.Int(mydata[0]) + "'  and assettype_fid not in('dependent','other')";
            }
            sql += " order by assetdescription,assetdetaildescription";
            return dtr.ExecuteDataTable(sql, out dtr.Err);

        }

        /// <summary>
        /// Each comma part is trimmed and turned into a number, so "12, 7" becomes "12,7".
        /// </summary>
        private static string IdList(string ids)
        {
            string[] parts = Conversion.C.Str(ids).Split(',');
            for (int i = 0; i < parts.Length; i++)
                parts[i] = Conversion.C.Int(parts[i].Trim()).ToString();
            return string.Join(",", parts);
        }

        /// <summary>
        /// One pair of surrounding quotes is removed, doubled quotes are collapsed, and then every
        /// quote is doubled again, so quotes end up doubled exactly once. Both 'O''Neil' and O'Neil
        /// give 'O''Neil'.
        /// </summary>
        private static string LikePattern(string s)
        {
            string text = Conversion.C.Str(s).Trim();
            if (text.Length >= 2 && text.StartsWith("'") && text.EndsWith("'"))
                text = text.Substring(1, text.Length - 2);
            return "'" + text.Replace("''", "'").Replace("'", "''") + "'";
        }
        #endregion

        #region INSERT
        public override int InsertData(object o)
        {
            string sql = "";
            string str = o.ToString();
            string[] mydata = str.Split('|');
            int n = mydata.Length;

            // The message is the discard id, then the detail ids, then one final segment that the
            // loop skips. "9|4|6|" splits into four parts and adds details 4 and 6.
            int discard_pid = Convert.ToInt32(mydata[0].ToString());

            uni = "0104+";
            for (int i = 1; i < n-1; i++)
            {
                int detail_id = Conversion.C.Int(mydata[i]);
                // For each detail, rows for it or its children that sit on any other discard are
                // removed first; then the detail and every child are inserted under this discard.
                // All statements run as one batch in a single UpdateDB call.
                sql = sql + "delete tbl_assetdiscarddetails from tbl_assetdiscarddetails join tbl_assetdetails on assetdetail_pid=assetdetail_fid where (assetdetail_fid = " + detail_id + " or parentid= " + detail_id + ") and assetdiscard_fid <> " + discard_pid + ";";
                sql = sql + "insert into tbl_assetdiscarddetails(assetdiscard_fid, assetdetail_fid, company_fid)  (select " + discard_pid + ",assetdetail_pid," + Users.CompanyId + " from tbl_assetdetails where assetdetail_pid=" + detail_id + " or parentid = " + detail_id +");";
            }
            int temp2 = dtr.UpdateDB(sql, out dtr.Err);
            if (temp2 > 0)
            {
                DisplayMessage.ShowMessage(1, "Details for selected discard record were successfully added.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "DI" + uni + dtr.Err);

            }

            return temp2;
        }
        #endregion
        #region UPDATE
        #endregion


        #region DELETE
        public override int DeleteData(object o)
        {
            FieldNames.AssetDiscardDetails obj = (FieldNames.AssetDiscardDetails)o;

            string sql7 = "select location_fid from tbl_assets,tbl_assetdetails where asset_pid = asset_fid and assetdetail_pid = " + obj.AssetDetail_Fid;
            DataTable dt123 = dtr.ExecuteDataTable(sql7, out dtr.Err);
            // The detail must exist, since row 0 is read without a check.
            string aloclist = dt123.Rows[0]["location_fid"].ToString();
            string vloclist = Users.Locations;
            // Deletion is refused when the asset's location is not among the user's locations, or
            // when the user's location list is "0".
            if (!Users.HasLocation(aloclist) || vloclist == "0")
            {
                DisplayMessage.ShowMessage(2, "You are not authorized to delete this asset record from this Discard.", dtr.Err);
                return 0;
            }

            uni = "0105";
            // Child rows go first because their subquery finds the children by joining through the
            // parent's discard-detail row. Removing that row first would leave the child rows
            // behind.
            string sql = "delete from tbl_assetdiscarddetails where assetdetail_fid in (select ids from(select assetdetail_pid as ids from tbl_assetdiscarddetails " +
            " join tbl_assetdetails  on assetdetail_fid=parentid where  assetdiscarddetail_pid = " + obj.AssetDiscardDetail_Pid + ") as tbl);";
             sql += "delete   from tbl_assetdiscarddetails  where assetdiscarddetail_pid=" + obj.AssetDiscardDetail_Pid;
            int temp = dtr.UpdateDB(sql, out dtr.Err);
            if (temp > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset discard detail was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            }

            return temp;
        }
        #endregion
    }
}
