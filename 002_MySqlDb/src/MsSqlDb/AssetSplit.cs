/*
 * Records and reverses splits of one asset detail row, and serves the lookups the split screens
 * read. All of it is SQL text run through a DAL.MSDataTier instance. SelectObject, given a
 * Hashtable, checks that the asset was not sold or discarded by the split date, then inserts the
 * split header through sp_output and returns its new id. SelectData picks one query by a keyword,
 * taking an id after "|" where one is needed. InsertData guards and then calls UnSplit, which
 * replays a script saved on the split row and deletes the generated assets in one transaction.
 * Each step sets uni, which is carried into the error detail shown to the user.
 */
namespace MsSqlDb
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Data.SqlClient;
    using Conversion;

    public class AssetSplit : FamsData
    {
        /// <summary>
        /// The single data tier used for every query; its Err field is passed as the out argument,
        /// so it carries the last error text to the message calls.
        /// </summary>
        private DAL.MSDataTier dtr = new DAL.MSDataTier();
        /// <summary>
        /// Step code set before each operation and appended to error detail, e.g. a failed header
        /// insert shows "M" + Users.GPName + "I0322" + dtr.Err; the letter after GPName marks
        /// insert (I), delete (D) or update (U).
        /// </summary>
        private string uni = "";

        public override object SelectObject(object o)
        {
            // The "Fields" entry must hold a FieldNames.AssetSplit; a missing entry or another
            // type makes the cast throw.
            if (o is Hashtable)
            {
                this.uni = "0321";
                Hashtable o1 = (Hashtable) o;
                FieldNames.AssetSplit split = (FieldNames.AssetSplit) o1["Fields"];
                // Unions sale and discard rows for this asset dated on or before the split date,
                // so a sale or discard made after the split date does not block it.
                string str = "select assetdetail_fid from tbl_assetsale,tbl_assetsaledetails where assetsale_pid=assetsale_fid and assetdetail_fid=" + split.AssetDetail_Fid + " and assetsaledate <='" + DAL.MSDataTier.yy_mm_dd(split.AssetSplitDate) + "' union select assetdetail_fid from tbl_assetdiscard,tbl_assetdiscarddetails where assetdiscard_pid=assetdiscard_fid  and assetdetail_fid=" + split.AssetDetail_Fid + " and assetdiscarddate  <='" + DAL.MSDataTier.yy_mm_dd(split.AssetSplitDate) + "'";
                // When the check reports a match, the split is refused and 0 is returned, the same
                // value a failed insert gives.
                if (this.dtr.checkloginexist(str, out dtr.Err))
                {
                    DisplayMessage.ShowMessage(2, "The specified asset has already been sold/discarded.", this.dtr.Err);
                    return 0;
                }
                this.uni = "0322";
                // Text fields are quoted into the statement as they are; the row is stamped with
                // Users.CompanyId and keeps the asset's old code and description.
                string strExecute = string.Concat(new object[] { "insert into tbl_assetsplit(assetdetail_fid, assetsplitdate, assetsplitcount, assetsplitremarks, company_fid,oldassetcode,oldAssetdetailDescription) values(", split.AssetDetail_Fid.ToString(), ",'", DAL.MSDataTier.yy_mm_dd(split.AssetSplitDate), "',", split.AssetSplitCount, ",'", split.AssetSplitRemarks, "',", Users.CompanyId, ",'", split.OldAssetCode, "','", split.OldAssetDetailDescription, "')" });
                Hashtable input = new Hashtable();
                Hashtable output = new Hashtable();
                input["s_query"] = strExecute;
                // s_id is seeded with 0; sp_output runs the insert and the id is read back from
                // the returned table, so 0 or less means failure, which is shown and still
                // returned.
                output["s_id"] = 0;
                output = this.dtr.output(input, output, "sp_output", out dtr.Err);
                int num = C.Int(output["s_id"]);
                if (num <= 0)
                {
                    DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + this.uni + this.dtr.Err);
                }
                return num;
            }
            if (o is string)
            {
                // Only input containing "Cost" builds a query, with the asset detail id taken
                // after the first "|": "Cost|57" reads the Book2 cost of detail 57 as a string.
                string str3 = C.Str(o);
                string strSql = "";
                if (str3.Contains("Cost"))
                {
                    this.uni = "0323";
                    strSql = "select cost from tbl_assetcost where book_fid='Book2' and assetdetail_fid=" + str3.Substring(str3.IndexOf("|") + 1);
                }
                return C.Str(this.dtr.GetExecuteScalar(strSql, out dtr.Err));
            }
            // Any input that is neither a Hashtable nor a string gives 0.
            return 0;
        }

        /// <summary>
        /// Does not insert anything: it reverses the split named by AssetSplit_Pid and always
        /// returns 0, whatever happens.
        /// </summary>
        public override int InsertData(object o)
        {
            this.uni = "0324";
            FieldNames.AssetSplit split = (FieldNames.AssetSplit) o;
            // Refuses when any asset this split produced is itself the source of another split
            // row; those later splits must be undone first, as the message says.
            if (this.dtr.checkloginexist("select newassetdetail_fid from tbl_assetsplit,tbl_assetsplitdetails where assetsplit_pid=assetsplit_fid and assetsplit_pid=" + split.AssetSplit_Pid + " and newassetdetail_fid in (select assetdetail_fid from tbl_assetsplit)", out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Operation cannot be performed.<br>Assets generated from this record  have been splitted into more parts.<br>Please unsplit all those assets before continuing.", this.dtr.Err);
            }
            else
            {
                this.UnSplit(split.AssetSplit_Pid);
            }
            return 0;
        }

        /// <summary>
        /// The sqldump column holds segments split by "^^^", each "insert%%%follow-up". The insert
        /// goes through sp_output for a new id, and "###" in the follow-up becomes that id. "$$$"
        /// becomes 0 in the first insert and the first insert's id in later ones; e.g. if segment 1
        /// returns 120, segment 2's "$$$" becomes 120.
        /// </summary>
        public void UnSplit(int id)
        {
            int num;
            int num2;
            // Read through dtr's own connection before the transaction starts, so it sees the
            // split as it stands.
            string str = C.Str(this.dtr.GetExecuteScalar("select sqldump from tbl_assetsplit where assetsplit_pid=" + id, out dtr.Err));
            this.uni = "0324";
            // Comma-separated ids of the assets the split generated, read before anything changes;
            // they feed every IN list of the final delete.
            string newAssetIDs = this.dtr.GetCsvResult("select newassetdetail_fid from tbl_assetsplitdetails where assetsplit_fid=" + id, false, false, ",", out dtr.Err);
            // The restore and the deletes after it run on one connection in one transaction, so a statement
            // that fails leaves the split as it was: closing the connection uncommitted rolls back.
            SqlCommand cmd = new SqlCommand("", new SqlConnection(DAL.DBConnStrings.GetInstance().GetConnectString()));
            cmd.Connection.Open();
            cmd.Transaction = cmd.Connection.BeginTransaction();
            string str3 = str;
            string[] separator = new string[] { "^^^" };
            // StringSplitOptions.None keeps every segment, and each one must contain "%%%", since
            // Substring(0, -1) throws ArgumentOutOfRangeException.
            string[] strArray2 = str3.Split(separator, StringSplitOptions.None);
            int oldAssetID = 0;
            for (num = 0; num < strArray2.Length; num++)
            {
                string str4 = strArray2[num];
                string strQuery = str4.Substring(0, str4.IndexOf("%%%"));
                if (num == 0)
                {
                    strQuery = strQuery.Replace("$$$", "0");
                }
                else
                {
                    strQuery = strQuery.Replace("$$$", oldAssetID.ToString());
                }
                // A result of 0 or -1 ends the restore at once, with nothing committed.
                num2 = this.Execute(cmd, strQuery, true);
                if (num2 <= 0)
                {
                    cmd.Connection.Close();
                    DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + this.uni + this.dtr.Err);
                    return;
                }
                // Skips the three characters of "%%%" to reach the follow-up statement.
                str4 = str4.Substring(str4.IndexOf("%%%") + 3);
                str4 = str4.Replace("###", num2.ToString());
                if (num == 0)
                {
                    // Only the first segment's id is kept; it replaces "$$$" in every later
                    // insert.
                    oldAssetID = num2;
                }
                // Runs as plain text and must change at least one row, since a count of zero is
                // treated as failure too.
                if (this.Execute(cmd, str4, false) <= 0)
                {
                    cmd.Connection.Close();
                    DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + this.uni + this.dtr.Err);
                    return;
                }
            }
            // One batch clears rows in each listed table whose asset id, or parentid, is among the
            // generated ids. It then removes the split details, the split header and finally the
            // asset rows, which go last so the joins above can still find them. With no generated
            // ids the IN lists are empty, the batch fails inside Execute, and nothing is
            // committed.
            string strExecute = "delete tbl_assetcost from tbl_assetcost join tbl_assetdetails on assetdetail_pid=assetdetail_fid where assetdetail_fid in(" + newAssetIDs + ") or parentid in(" + newAssetIDs + ");" + 
            "delete tbl_assetrates  from tbl_assetrates join tbl_assetdetails on assetdetail_pid=assetdetail_fid where assetdetail_fid in(" + newAssetIDs + ") or parentid in(" + newAssetIDs + ");" +
            "delete tbl_assetdetailbalances from tbl_assetdetailbalances join tbl_assetdetails on assetdetail_pid=assetdetail_fid where assetdetail_fid in(" + newAssetIDs + ") or parentid in(" + newAssetIDs + ");" + 
            "delete tbl_assetwriteoffdetails from tbl_assetwriteoffdetails join tbl_assetdetails on assetdetail_pid=assetdetail_fid where assetdetail_fid in(" + newAssetIDs + ") or parentid in(" + newAssetIDs + ");" + 
            "delete tbl_assetsaledetails from tbl_assetsaledetails join tbl_assetdetails on assetdetail_pid=assetdetail_fid where assetdetail_fid in(" + newAssetIDs + ") or parentid in(" + newAssetIDs + ");" + 
            "delete tbl_assetdiscarddetails from tbl_assetdiscarddetails join tbl_assetdetails on assetdetail_pid=assetdetail_fid where assetdetail_fid in(" + newAssetIDs + ") or parentid in(" + newAssetIDs + ");" + 
            "delete tbl_assetamcdetails from tbl_assetamcdetails join tbl_assetdetails on assetdetail_pid=assetdetail_fid where assetdetail_fid in(" + newAssetIDs + ") or parentid in(" + newAssetIDs + ");" + 
            "delete tbl_assetinsurancedetails from tbl_assetinsurancedetails join tbl_assetdetails on assetdetail_pid=assetdetail_fid where assetdetail_fid in(" + newAssetIDs + ") or parentid in(" + newAssetIDs + ");" + 
            "delete tbl_assetmarketvaluationdetails from tbl_assetmarketvaluationdetails  join tbl_assetdetails on assetdetail_pid=assetdetail_fid where assetdetail_fid in(" + newAssetIDs + ") or parentid in(" + newAssetIDs + ");" + 
            "delete tbl_assetvouchers from tbl_assetvouchers  join tbl_assetdetails on assetdetail_pid=assetdetail_fid where assetdetail_fid in(" + newAssetIDs + ") or parentid in(" + newAssetIDs + ");" + 
            "delete tbl_udfdetails from tbl_udfdetails  join tbl_assetdetails on assetdetail_pid=assetdetail_fid where assetdetail_fid in(" + newAssetIDs + ") or parentid in(" + newAssetIDs + ");" + 
            "delete from tbl_assetsplitdetails where assetsplit_fid =" + id + ";" + 
            "delete from tbl_assetsplit where assetsplit_pid =" + id + ";" + 
            "delete from tbl_assetdetails  where assetdetail_pid in(" + newAssetIDs + ") or parentid in(" + newAssetIDs + ")";
            // ExecuteNonQuery on a batch gives the rows affected across its statements, so a
            // positive count means at least one row went.
            num2 = this.Execute(cmd, strExecute, false);
            if (num2 > 0)
            {
                // Commit only on success; otherwise the close below ends the transaction
                // uncommitted.
                cmd.Transaction.Commit();
            }
            cmd.Connection.Close();
            if (num2 > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset successfully restored.", this.dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + this.uni + this.dtr.Err);
            }
        }

        /// <summary>
        /// Runs sql on cmd, within its transaction: through sp_output, for the id it gives back, when identity
        /// is set, else as it is, for the count of rows it changed; an error gives -1, with the message in dtr.Err.
        /// </summary>
        private int Execute(SqlCommand cmd, string sql, bool identity)
        {
            // Cleared so that a message from an earlier call is not reported after a success.
            this.dtr.Err = "";
            // The same command is reused for every statement, so parameters from the previous call
            // must go.
            cmd.Parameters.Clear();
            cmd.CommandType = identity ? CommandType.StoredProcedure : CommandType.Text;
            cmd.CommandText = identity ? "sp_output" : sql;
            try
            {
                if (!identity)
                {
                    return cmd.ExecuteNonQuery();
                }
                cmd.Parameters.Add("s_id", SqlDbType.Int).Direction = ParameterDirection.Output;
                cmd.Parameters.AddWithValue("s_query", sql);
                cmd.ExecuteNonQuery();
                // The output parameter holds the id sp_output produced, converted through C.Int.
                return C.Int(cmd.Parameters["s_id"].Value);
            }
            catch (Exception e)
            {
                this.dtr.Err = e.Message;
                return -1;
            }
        }

        /// <summary>
        /// Picks a query by keyword, testing the cases in order so the first match wins; "Assets",
        /// "split" and "BookApplicable" must match exactly, while the others only need to appear
        /// somewhere in the string.
        /// </summary>
        public override DataTable SelectData(object o)
        {
            string str = C.Str(o);
            string strSql = "";
            string[] strArray = new string[1];
            if (str == "Assets")
            {
                this.uni = "0325";
                // Company asset details not sold or discarded, in the user's locations and not of
                // type 'dependent' or 'other', each with its Book2 cost for the company.
                strArray = new string[] { "select asset_pid,assetdescription,assetdetail_pid,assetcode,assetcode1,barcode,assetdetaildescription,(select cost from tbl_assetcost where book_fid='Book2' and assetdetail_fid=assetdetail_pid and company_fid='", Users.CompanyId, "')as cost,assetcategoryname  from tbl_assets left join tbl_assetdetails on asset_pid=asset_fid left join tbl_assetcategory on assetcategory_pid=assetcategory_fid where tbl_assets.company_fid='", Users.CompanyId, "' and assetdetail_pid not in (select assetdetail_fid from tbl_assetdiscard,tbl_assetdiscarddetails where assetdiscard_pid=assetdiscard_fid) and assetdetail_pid not in (select assetdetail_fid from tbl_assetsale,tbl_assetsaledetails where assetsale_pid=assetsale_fid) and assetdetail_pid in (select assetdetail_pid from tbl_assetdetails,tbl_assets where asset_pid=asset_fid and location_fid in (", Users.Locations, ")) and assettype_fid not in('dependent','other')" };
                strSql = string.Concat(strArray);
                return this.dtr.ExecuteDataTable(strSql, out dtr.Err);
            }
            if (str.Contains("AssetId"))
            {
                this.uni = "0326";
                // "AssetId|n": the assets generated by split n, sorted by description.
                strArray = new string[] { "select assetdescription,assetcode1,assetdetail_pid,assetcode,barcode,assetdetaildescription from tbl_assetdetails,tbl_assets where asset_pid=asset_fid and assetdetail_pid in (select newassetdetail_fid from tbl_assetsplitdetails where assetsplit_fid=", str.Substring(str.IndexOf("|") + 1), ") and tbl_assets.company_fid=", Users.CompanyId, "  and assettype_fid not in('dependent','other') order by assetdescription,assetdetaildescription" };
                strSql = string.Concat(strArray);
                return this.dtr.ExecuteDataTable(strSql, out dtr.Err);
            }
            if (str.Contains("AssetDetail"))
            {
                this.uni = "0327";
                // "AssetDetail|n": one detail row; the left joins keep it even when cost center,
                // location or user is missing, with nulls in those names.
                strSql = "select assetcode,costcentername,purchasedate,assetusername,locationname,assetdetaildescription,quantity FROM tbl_assetdetails join tbl_assets on asset_pid=asset_fid left join tbl_costcenter on costcenter_pid=costcenter_fid left join tbl_location on location_pid=location_fid left join tbl_assetusers on assetuser_pid=assetuser_fid where assetdetail_pid=" + str.Substring(str.IndexOf("|") + 1) + " and  tbl_assetdetails.company_fid=" + Users.CompanyId;
                return this.dtr.ExecuteDataTable(strSql, out dtr.Err);
            }
            if (str.Contains("Grid"))
            {
                this.uni = "0328";
                // Same columns as AssetDetail but without quantity, for every detail of the
                // company.
                strSql = "select assetcode,costcentername,purchasedate,assetusername,locationname,assetdetaildescription FROM tbl_assetdetails join tbl_assets on asset_pid=asset_fid left join tbl_costcenter on costcenter_pid=costcenter_fid left join tbl_location on location_pid=location_fid left join tbl_assetusers on assetuser_pid=assetuser_fid where  tbl_assetdetails.company_fid=" + Users.CompanyId;
                return this.dtr.ExecuteDataTable(strSql, out dtr.Err);
            }
            if (str == "split")
            {
                this.uni = "0329";
                // Every split of the company, oldest split date first.
                strSql = "select * from tbl_assetsplit where company_fid=" + Users.CompanyId + " order by assetsplitdate";
                return this.dtr.ExecuteDataTable(strSql, out dtr.Err);
            }
            if (str.Contains("Load"))
            {
                this.uni = "0330";
                // "Load|n": the header of split n, only if it belongs to the current company.
                strSql = "select * from tbl_assetsplit where assetsplit_pid=" + str.Substring(str.IndexOf("|") + 1) + " and company_fid=" + Users.CompanyId;
                return this.dtr.ExecuteDataTable(strSql, out dtr.Err);
            }
            if (str.Contains("Filter"))
            {
                // Text after "|" is appended just after the closing brackets of the location
                // subquery, so it must be a SQL fragment starting with a connective such as " and
                // "; "" or "0" fall back to the unfiltered list.
                string data = str.Substring(str.IndexOf("|") + 1);
                if ((data != "") && (data != "0"))
                {
                    this.uni = "0331";
                    strArray = new string[] { "select asset_pid,assetdescription,assetdetail_pid,assetcode,assetcode1,barcode,assetdetaildescription,(select cost from tbl_assetcost where book_fid='Book2' and assetdetail_fid=assetdetail_pid and company_fid='", Users.CompanyId, "')as cost,assetcategoryname  from tbl_assets left join tbl_assetdetails on asset_pid=asset_fid left join tbl_assetcategory on assetcategory_pid=assetcategory_fid where tbl_assets.company_fid='", Users.CompanyId, "' and assetdetail_pid not in (select assetdetail_fid from tbl_assetdiscard,tbl_assetdiscarddetails where assetdiscard_pid=assetdiscard_fid) and assetdetail_pid not in (select assetdetail_fid from tbl_assetsale,tbl_assetsaledetails where assetsale_pid=assetsale_fid) and assetdetail_pid in (select assetdetail_pid from tbl_assetdetails,tbl_assets where asset_pid=asset_fid  and assettype_fid not in('dependent','other') and location_fid in (", Users.Locations, "))", data };
                    strSql = string.Concat(strArray);
                }
                else
                {
                    this.uni = "0332";
                    strArray = new string[] { "select asset_pid,assetdescription,assetdetail_pid,assetcode,assetcode1,barcode,assetdetaildescription,(select cost from tbl_assetcost where book_fid='Book2' and assetdetail_fid=assetdetail_pid and company_fid='", Users.CompanyId, "')as cost,assetcategoryname  from tbl_assets left join tbl_assetdetails on asset_pid=asset_fid left join tbl_assetcategory on assetcategory_pid=assetcategory_fid where tbl_assets.company_fid='", Users.CompanyId, "' and assetdetail_pid not in (select assetdetail_fid from tbl_assetdiscard,tbl_assetdiscarddetails where assetdiscard_pid=assetdiscard_fid) and assetdetail_pid not in (select assetdetail_fid from tbl_assetsale,tbl_assetsaledetails where assetsale_pid=assetsale_fid) and assetdetail_pid in (select assetdetail_pid from tbl_assetdetails,tbl_assets where asset_pid=asset_fid and location_fid in (", Users.Locations, ")) and assettype_fid not in('dependent','other')" };
                    strSql = string.Concat(strArray);
                }
                return this.dtr.ExecuteDataTable(strSql, out dtr.Err);
            }
            if (str == "BookApplicable")
            {
                this.uni = "0333";
                strSql = "SELECT book_fid,systembookname FROM tbl_bookcompanywise t where inuse=1 and company_fid=" + Users.CompanyId + " order by book_fid";
                return this.dtr.ExecuteDataTable(strSql, out dtr.Err);
            }
            if (str.Contains("OpeningBalance"))
            {
                this.uni = "0334";
                // The id passes through C.Int and is turned back into text before it goes into the
                // query.
                string str4 = C.Int(str.Substring(str.IndexOf("|") + 1)).ToString();
                // One row per book in use for the company, with this asset's opening balance in
                // that book.
                strArray = new string[] { "select assetdetail_pid,systembookname,tbl_bookcompanywise.book_fid,openingbal,inuse from tbl_assetdetails,tbl_assetdetailbalances,tbl_bookcompanywise,tbl_books where assetdetail_fid=assetdetail_pid and tbl_bookcompanywise.book_fid = tbl_books.book_pid  and tbl_bookcompanywise.book_fid =tbl_assetdetailbalances.book_fid and inuse=1 and tbl_bookcompanywise.company_fid=", Users.CompanyId, " and tbl_assetdetails.company_fid=", Users.CompanyId, " and assetdetail_pid=", str4, " order by book_fid" };
                strSql = string.Concat(strArray);
                return this.dtr.ExecuteDataTable(strSql, out dtr.Err);
            }
            if (str.Contains("Children"))
            {
                string yy = str.Substring(str.IndexOf("|") + 1);
                // "Children|n": dependent or other assets whose parentid is n; the left join on
                // cost keeps children that have no book2 cost row.
                strSql = "select cost,assetcode,quantity,assetdetaildescription,assetcode1,assetdetail_pid from tbl_assetdetails left join tbl_assetcost on assetdetail_pid=assetdetail_fid and book_fid='book2' where parentid=" + yy + " and (assettype_fid='dependent' or assettype_fid='other') and tbl_assetdetails.company_fid=" + Users.CompanyId;
                return this.dtr.ExecuteDataTable(strSql, out dtr.Err);
            }
            // No keyword matched, so strSql is still empty when it is run.
            return this.dtr.ExecuteDataTable(strSql, out dtr.Err);
        }

        /// <summary>
        /// Changes only the split's date and remarks; its count, source asset and generated assets
        /// stay as they are.
        /// </summary>
        public override int UpdateData(object o)
        {
            this.uni = "0335";
            FieldNames.AssetSplit split = (FieldNames.AssetSplit) o;
            string strSql = string.Concat(new object[] { "update tbl_assetsplit set assetsplitdate='", DAL.MSDataTier.yy_mm_dd(split.AssetSplitDate), "', assetsplitremarks='", split.AssetSplitRemarks, "' where assetsplit_pid=", split.AssetSplit_Pid });
            // Returns the rows updated, and success is reported only when that count is positive.
            int num = this.dtr.UpdateDB(strSql, out dtr.Err);
            if (num > 0)
            {
                DisplayMessage.ShowMessage(1, "Details for split were successfully updated.", this.dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + this.uni + this.dtr.Err);
            }
            return num;
        }

        /// <summary>
        /// Removes the generated assets' rates, cost and detail rows, then the split rows, as one
        /// batch through UpdateDB. Unlike UnSplit, it replays no sqldump and runs no check first.
        /// </summary>
        public override int DeleteData(object o)
        {
            this.uni = "0336+";
            FieldNames.AssetSplit split = (FieldNames.AssetSplit) o;
            string strExecute = "";
            strExecute = string.Concat(new object[] { strExecute, "delete from tbl_assetrates where assetdetail_fid in (select newassetdetail_fid from  tbl_assetsplitdetails where assetsplit_fid='", split.AssetSplit_Pid, "');" });
            strExecute = string.Concat(new object[] { strExecute, "delete from tbl_assetcost where assetdetail_fid in (select newassetdetail_fid from  tbl_assetsplitdetails where assetsplit_fid='", split.AssetSplit_Pid, "');" });
            strExecute = string.Concat(new object[] { strExecute, "delete from tbl_assetdetails where assetdetail_pid in (select newassetdetail_fid from  tbl_assetsplitdetails where assetsplit_fid='", split.AssetSplit_Pid, "');" });
            // The subqueries above read tbl_assetsplitdetails, so its rows are deleted only after
            // they have been used.
            strExecute = string.Concat(new object[] { strExecute, "delete from tbl_assetsplitdetails where assetsplit_fid=", split.AssetSplit_Pid, ";" });
            strExecute = strExecute + "delete from tbl_assetsplit where assetsplit_pid=" + split.AssetSplit_Pid;
            int num = this.dtr.UpdateDB(strExecute, out dtr.Err);
            if (num > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset split was successfully deleted.", this.dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + this.uni + this.dtr.Err);
            }
            return num;
        }
    }
}
