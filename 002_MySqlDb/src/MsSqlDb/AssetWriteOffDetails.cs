/*
 * Reads and writes the asset rows attached to a write-off for the current company. It turns
 * pipe-delimited request strings, a detail object or a Hashtable into SQL text and runs it through
 * one MSDataTier instance. SelectData either lists asset details that can still be added to a
 * write-off or lists the ones already in it. InsertData adds a batch of details, UpdateData stores
 * each row's write-off value, and DeleteData removes one row after a location check. Each write
 * reports its outcome through DisplayMessage, and a failure message carries the uni code set
 * earlier in the same call.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using DAL;

namespace MsSqlDb
{
    public class AssetWriteOffDetails : FamsData
    {
        /// <summary>
        /// Shared by every method; each query passes dtr.Err as its out argument, and the messages
        /// below read whatever the latest call wrote there.
        /// </summary>
        private MSDataTier dtr = new MSDataTier();
        /// <summary>
        /// Set to a fixed code string before each query; the write methods append it to the error
        /// detail passed to DisplayMessage.
        /// </summary>
        private string uni = "";

        /// <summary>
        /// Rebuilds a comma-separated id list by trimming each piece, passing it through
        /// Conversion.C.Int and joining the string forms with commas again. For example, ' 12, 7'
        /// is rebuilt from the converted '12' and '7'. An empty string still yields one piece.
        /// </summary>
        private static string IdList(string value)
        {
            string[] parts = value.Split(',');
            for (int k = 0; k < parts.Length; k++)
            {
                parts[k] = Conversion.C.Int(parts[k].Trim()).ToString();
            }
            return string.Join(",", parts);
        }

        /// <summary>
        /// Returns a quoted SQL literal for a LIKE pattern and leaves input that is already a
        /// well-formed literal as it is. Examples: %desk% becomes '%desk%', it's becomes 'it''s',
        /// and '%a%' or N'%a%' come back unchanged.
        /// </summary>
        private static string LikeLiteral(string value)
        {
            // A leading N' in any case is skipped only for the check below; the value returned
            // keeps it.
            string body = value.StartsWith("N'", StringComparison.OrdinalIgnoreCase) ? value.Substring(1) : value;
            // Input counts as already quoted only if it is at least two characters long, starts
            // and ends with a quote, and leaves no quote once the doubled pairs are removed. 'a'b'
            // fails because of its lone inner quote.
            if (body.Length >= 2 && body[0] == '\'' && body[body.Length - 1] == '\''
                && body.Substring(1, body.Length - 2).Replace("''", "").IndexOf('\'') < 0)
            {
                return value;
            }
            // The fallback wraps the whole original value, so an unterminated N'x becomes 'N''x'
            // and a lone quote becomes four quotes.
            return "'" + value.Replace("'", "''") + "'";
        }

        /// <summary>
        /// Expects o to render as fields joined by '|': field 0 is the write-off id and field 1 the
        /// mode. Mode use also reads field 2 (0 or a comma-separated list of detail ids), field 3
        /// (search flag) and field 4 (search text), so fewer than five fields throws
        /// IndexOutOfRangeException. Mode inter reads only the first two fields.
        /// </summary>
        public override DataTable SelectData(object o)
        {
            string strQuery = o.ToString();
            string[] words1 = strQuery.Split('|');
            string strtemp = "";
            string temp = "";

            if (words1[1] == "use")
            {
                temp = words1[2];
                // Quotes are doubled because the id is embedded in several quoted comparisons
                // below.
                string writeOffId = words1[0].ToString().Replace("'", "''");
                // A field 2 of exactly 0 lists every eligible detail; any other value is read as
                // an id list that narrows the result.
                if (temp == "0")
                {
                    uni = "0401";
                    // Eligible details belong to the current company, are not already in this
                    // write-off, were not discarded or sold on or before this write-off's date,
                    // and sit in a location listed in Users.Locations. Cost comes from the
                    // tbl_assetcost row for book 'Book2'.
                    strtemp = "select asset_pid,assetdescription,assetdetail_pid,assetcode,assetcode1,barcode,assetdetaildescription,(select cost from tbl_assetcost where book_fid='Book2' and assetdetail_fid=assetdetail_pid and company_fid='" + Users.CompanyId + "')as cost,assetcategoryname " +
                        " from tbl_assets  join tbl_assetdetails on asset_pid=asset_fid left join tbl_assetcategory on assetcategory_pid=assetcategory_fid where tbl_assets.company_fid='" + Users.CompanyId + "' and assetdetail_pid not in (select assetdetail_fid from tbl_assetwriteoffdetails where assetwriteoff_fid = '" + writeOffId + "')"
                        + " and assetdetail_pid not in (select assetdetail_fid from tbl_assetdiscard,tbl_assetdiscarddetails where assetdiscard_pid=assetdiscard_fid and assetdiscarddate <= (select assetwriteoffdate from tbl_assetwriteoff where assetwriteoff_pid='" + writeOffId + "'))"
                        + " and assetdetail_pid not in (select assetdetail_fid from tbl_assetsale,tbl_assetsaledetails where assetsale_pid=assetsale_fid and assetsaledate <= (select assetwriteoffdate from tbl_assetwriteoff where assetwriteoff_pid='" + writeOffId + "')) "
                        + " and assetdetail_pid in (select assetdetail_pid from tbl_assetdetails,tbl_assets where asset_pid=asset_fid and location_fid in (" + Users.Locations + "))";
                }
                else
                {
                    // Same query as the 0 case, plus an IN filter on the ids from field 2 after
                    // IdList rebuilds them.
                    uni = "0402";
                    strtemp = "select asset_pid,assetdescription,assetdetail_pid,assetcode,assetcode1,barcode,assetdetaildescription,(select cost from tbl_assetcost where book_fid='Book2' and assetdetail_fid=assetdetail_pid and company_fid='" + Users.CompanyId + "')as cost,assetcategoryname " +
                                                " from tbl_assets  join tbl_assetdetails on asset_pid=asset_fid left join tbl_assetcategory on assetcategory_pid=assetcategory_fid where tbl_assets.company_fid='" + Users.CompanyId + "' and assetdetail_pid not in (select assetdetail_fid from tbl_assetwriteoffdetails where assetwriteoff_fid = '" + writeOffId + "')"
                                                + " and assetdetail_pid not in (select assetdetail_fid from tbl_assetdiscard,tbl_assetdiscarddetails where assetdiscard_pid=assetdiscard_fid and assetdiscarddate <= (select assetwriteoffdate from tbl_assetwriteoff where assetwriteoff_pid='" + writeOffId + "'))"
                                                + " and assetdetail_pid not in (select assetdetail_fid from tbl_assetsale,tbl_assetsaledetails where assetsale_pid=assetsale_fid and assetsaledate <= (select assetwriteoffdate from tbl_assetwriteoff where assetwriteoff_pid='" + writeOffId + "'))"
                                                + " and assetdetail_pid in (" + IdList(words1[2]) + ") "
                                                + " and assetdetail_pid in (select assetdetail_pid from tbl_assetdetails,tbl_assets where asset_pid=asset_fid and location_fid in (" + Users.Locations + "))";
                }

                bool blnsearch = Conversion.C.Bool(words1[3]);
                // Field 4 is converted even when the search flag is off, so every use request must
                // carry it.
                string searchvalue = LikeLiteral(words1[4]);
                if (blnsearch)
                {
                    string strFilterCondition = strtemp;

                    // The parentheses keep the five OR tests inside one AND condition; without
                    // them, a text match alone would bypass the company, write-off and location
                    // filters of the base query.
                    strFilterCondition += " and (tbl_assets.assetdescription like " + searchvalue +
                                                        " or tbl_assetdetails.assetdetaildescription like " + searchvalue +
                                                        " or tbl_assetdetails.assetcode like  " + searchvalue +
                                                        " or tbl_assetdetails.assetcode1 like  " + searchvalue +
                                                        " or tbl_assetdetails.barcode like " + searchvalue + ") ";

                    strtemp = strFilterCondition;
                }


            }
            else if (words1[1] == "inter")
            {
                // Lists the rows already stored for this write-off with their write-off value,
                // joining each detail to its asset.
                uni = "0403";
                strtemp = "select assetwriteoffdetail_pid,assetwriteoffvalue,asset_pid,assetdetail_pid," +
                            "assetdescription,assetwriteoffdetail_pid,assetremarks,assetcode,assetcode1,barcode,assetdetaildescription" +
                            " from tbl_assets,tbl_assetdetails,tbl_assetwriteoffdetails where asset_pid=asset_fid " +
                            " and assetdetail_fid=assetdetail_pid and tbl_assets.company_fid='" + Users.CompanyId + "' and assetwriteoff_fid='" + words1[0].ToString().Replace("'", "''") + "'";
            }
            // Appended in every mode; for a mode other than use or inter, strtemp is still empty
            // here, so only this clause is sent.
            strtemp += " order by assetdescription,assetdetaildescription";
            return dtr.ExecuteDataTable(strtemp, out dtr.Err);
        }

        /// <summary>
        /// Expects master|id|id|...| with a trailing separator, because the loop stops one short of
        /// the last field. '5|10|11|' splits into four fields and inserts details 10 and 11 under
        /// write-off 5. All inserts are joined into one batch for a single UpdateDB call.
        /// </summary>
        public override int InsertData(object o)
        {
            string strQuery = "";
            string strtemp = o.ToString();
            string[] words1 = strtemp.Split('|');
            int i = words1.Length;
            // Convert.ToInt32 throws FormatException when field 0 is not a whole number, before
            // any SQL is built.
            int MasterID = System.Convert.ToInt32(words1[0].ToString());
            uni = "0404+";
            for (int rcnt = 1; rcnt < i - 1; rcnt++)
            {
                // Each statement ends with a semicolon so the batch holds separate inserts; with
                // only a master id, the batch stays empty.
                strQuery = strQuery + "insert into tbl_assetwriteoffdetails(assetwriteoff_fid, assetdetail_fid, company_fid) values(" + MasterID + "," + Conversion.C.Int(words1[rcnt].ToString()) + "," + Users.CompanyId + ");";
            }

            int ires = dtr.UpdateDB(strQuery, out dtr.Err);

            if (ires > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset write off details was successfully inserted.", dtr.Err);
            }
            else
            {
                // The error detail joins M, Users.GPName, the letter I, uni and dtr.Err.
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
            }
            return ires;
        }

        /// <summary>
        /// The asset's location is looked up from AssetDetail_id first; the row is deleted by
        /// AssetWriteOffDetail_Pid only when the user may act on that location.
        /// </summary>
        public override int DeleteData(object o)
        {
            FieldNames.AssetWriteOffDetails fobj = (FieldNames.AssetWriteOffDetails)o;
            string strSQLimit = "select location_fid from tbl_assets,tbl_assetdetails where asset_pid = asset_fid and assetdetail_pid = " + fobj.AssetDetail_id;
            DataTable dtrlimit = dtr.ExecuteDataTable(strSQLimit, out dtr.Err);
            // Rows[0] requires a matching asset row; an unknown detail id leaves the table empty
            // and this line throws.
            String strlocation = dtrlimit.Rows[0]["location_fid"].ToString();
            String strUserLocation = Users.Locations;

            // Refuses with a return of 0 and no delete when Users.HasLocation rejects the location
            // or Users.Locations is exactly 0.
            if (Users.HasLocation(strlocation) == false || strUserLocation == "0")
            {
                DisplayMessage.ShowMessage(2, "You are not authorized to delete this asset record from this Write-off.", dtr.Err);
                return 0;
            }

            uni = "0405";
            string strqry = "delete from tbl_assetwriteoffdetails where assetwriteoffdetail_pid=" + fobj.AssetWriteOffDetail_Pid;
            int ires = dtr.UpdateDB(strqry, out dtr.Err);
            if (ires > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset writeoff detail was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            }
            return ires;
        }

        /// <summary>
        /// Expects a Hashtable whose AssetWriteOff key holds an array of
        /// FieldNames.AssetWriteOffDetails. One update per element sets its write-off value, quoted
        /// as text, and all updates run in one batch.
        /// </summary>
        public override int UpdateData(object o)
        {
            Hashtable htable = (Hashtable)o;
            FieldNames.AssetWriteOffDetails[] fobj = (FieldNames.AssetWriteOffDetails[])htable["AssetWriteOff"];
            uni = "0406+";
            string strqry = "";
            int i;
            for (i = 0; i < fobj.Length; i++)
            {
                strqry = strqry + "update tbl_assetwriteoffdetails set assetwriteoffvalue = '" + fobj[i].AssetWriteOffValue + "'"
                                   + "  where assetwriteoffdetail_pid = " + fobj[i].AssetWriteOffDetail_Pid + ";";
            }
            if (strqry.Length > 1)
            {
                // Drops the final semicolon; for an empty array the string stays empty and goes to
                // UpdateDB as is.
                strqry = strqry.Substring(0, strqry.Length - 1);
            }
            int ires = dtr.UpdateDB(strqry, out dtr.Err);


            if (ires > 0)
            {
                DisplayMessage.ShowMessage(1, "Assets were successfully updated from the chosen Write Off details.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }
            return ires;
        }
    }
}
