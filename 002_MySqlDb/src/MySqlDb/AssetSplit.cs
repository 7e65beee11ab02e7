/*
 * Handles asset splits for the FamsData layer by building MySQL statements as strings and running
 * them through one shared DataTier. SelectObject records a new split, but refuses an asset already
 * sold or discarded by the split date; it also reads an asset's cost figures. SelectData picks one
 * of several queries from a tag in its argument. UpdateData stores the sqldump text for a split.
 * InsertData checks for nested splits and then calls UnSplit, which replays that dump to rebuild
 * the original asset and removes what the split produced, all in one transaction. DeleteData
 * removes a split outright. Before each operation the uni field is set, and it is added to the
 * error text shown on failure.
 */
using System;
using static DisplayMessage;
using System.Collections;
using System.Data;
using DAL;

using Conversion;
using MySql.Data.MySqlClient;

namespace MySqlDb
{
    /// <summary>
    /// Every method shares dtr and uni. Each DataTier call writes dtr.Err through an out argument,
    /// so a message shows the error of the most recent call only.
    /// </summary>
    public class AssetSplit:FamsData
    {

        /// <summary>
        /// A Hashtable holding a FieldNames.AssetSplit under "Fields" records a new split and
        /// returns its id, or 0. A string containing "Cost" returns a pipe-joined cost string. Any
        /// other argument returns 0.
        /// </summary>
        override public object SelectObject(object o)
        {
            if (o is Hashtable)
            {
                uni = "0321";
                Hashtable obj = (Hashtable)o;
                FieldNames.AssetSplit oAssetSplit = (FieldNames.AssetSplit)obj["Fields"];

                // Sale and discard rows for this asset, dated on or before the split date, are
                // combined with a union. Any such row means the asset left the books before the
                // split, so no split row is written.
                string sql = "select assetdetail_fid from tbl_assetsale,tbl_assetsaledetails where assetsale_pid=assetsale_fid and assetdetail_fid=" + oAssetSplit.AssetDetail_Fid + " " +
                             "and assetsaledate <='" + DataTier.yy_mm_dd(oAssetSplit.AssetSplitDate) + "' " +
                             "union " +
                             "select assetdetail_fid from tbl_assetdiscard,tbl_assetdiscarddetails where assetdiscard_pid=assetdiscard_fid  and assetdetail_fid=" + oAssetSplit.AssetDetail_Fid + " " +
                             "and assetdiscarddate  <='" + DataTier.yy_mm_dd(oAssetSplit.AssetSplitDate) + "'";
                if (dtr.checkloginexist(sql, out dtr.Err))
                {
                    DisplayMessage.ShowMessage(MessageIcon.Warning, "The specified asset has already been sold/discarded.", dtr.Err);
                    // The same 0 is returned below when the insert fails, so the result alone does
                    // not tell a refusal from an error.
                    return 0;
                }

                uni = "0322";
                // Backslashes are doubled because MySQL reads a backslash in a string literal as
                // an escape by default. Without this, remarks or codes containing a backslash
                // would be stored altered.
                sql = "insert into tbl_assetsplit(assetdetail_fid, assetsplitdate, assetsplitcount, assetsplitremarks, "
                                + "company_fid,oldassetcode,oldassetcode1,oldAssetdetailDescription) values("
                                + oAssetSplit.AssetDetail_Fid.ToString() + ",'" + DataTier.yy_mm_dd(oAssetSplit.AssetSplitDate) + "',"
                                + oAssetSplit.AssetSplitCount + ",'" + oAssetSplit.AssetSplitRemarks.Replace("\\", "\\\\") + "',"
                                + Users.CompanyId + ",'" + oAssetSplit.OldAssetCode.Replace("\\", "\\\\") + "','" + oAssetSplit.OldAssetCode1.Replace("\\", "\\\\") + "','"
                                + oAssetSplit.OldAssetDetailDescription.Replace("\\", "\\\\") + "')";

                // The insert travels as the s_query input of the stored procedure sp_output. The
                // s_id output is seeded with 0, and the new id is read back from the outputs the
                // call returns.
                Hashtable prms = new Hashtable();
                Hashtable outputs = new Hashtable();

                prms["s_query"] = sql;
                outputs["s_id"] = 0;

                outputs = dtr.output(prms, outputs, "sp_output", out dtr.Err);

                // An id of zero or below is treated as failure. The shown code is "M", the group
                // name, "I" for insert, then uni and the error.
                int ival = C.Int(outputs["s_id"]);
                if (ival <= 0)
                    DisplayMessage.ShowMessage(MessageIcon.Error, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);

                return ival;


            }
            else if (o is string)
            {
                string input = C.Str(o);
                string sql = "";
                if (input.Contains("Cost"))
                {
                    uni = "0323";
                    // For input "Cost|42", IndexOf("|") is 4 and Substring(5) gives "42", so the
                    // query reads asset detail 42. The left join with ifnull makes cost and accdep
                    // 0 when no Book2 row exists. If the description or assetcode1 is null, MySQL
                    // concat makes the whole result null.
                    sql = "select concat(ifnull(cost,0),'|',ifnull(accdep,0),'|',assetdetaildescription,'|',assetcode1)  from " +
                          "tbl_assetdetails left join tbl_assetcost on assetdetail_pid=assetdetail_fid " +
                          "and book_fid='Book2' where assetdetail_pid=" + C.Int(input.Substring(input.IndexOf("|") + 1));
                }
                return C.Str(dtr.GetExecuteScalar(sql, out dtr.Err));
            }
            return 0;
        }
        
        /// <summary>
        /// This one DataTier instance serves every method of the class, and its Err field carries
        /// the last error.
        /// </summary>
        DataTier dtr = new DataTier();
        /// <summary>
        /// A short code set before each operation and added to error messages, so a shown error
        /// points to the statement that raised it.
        /// </summary>
        string uni = "";

        /// <summary>
        /// InsertData does not insert anything. It undoes the split named by AssetSplit_Pid and
        /// always returns 0. The query looks for assets generated by this split that appear again
        /// as the source asset of another split. Such a split is refused, so nested splits have to
        /// be undone innermost first.
        /// </summary>
        override public int InsertData(object o)
        {
            uni = "0324";
            FieldNames.AssetSplit oAssetSplit = (FieldNames.AssetSplit)o;
            string sql = "select newassetdetail_fid from tbl_assetsplit,tbl_assetsplitdetails where assetsplit_pid=assetsplit_fid and assetsplit_pid=" + oAssetSplit.AssetSplit_Pid
                         + " and newassetdetail_fid in (select assetdetail_fid from tbl_assetsplit)";
            if (dtr.checkloginexist(sql, out dtr.Err))
                DisplayMessage.ShowMessage(MessageIcon.Warning, "Operation cannot be performed.<br>Assets generated from this record  have been splitted into more parts.<br>Please unsplit all those assets before continuing.", dtr.Err);
            else
                UnSplit(oAssetSplit.AssetSplit_Pid);
            return 0;
        }

        public void UnSplit(int id)
        {
            // The sqldump column is written by UpdateData's MakeParentAsset branch. When it is
            // empty there is nothing to rebuild, and only the split row is deleted.
            string sqlDump = C.Str(dtr.GetExecuteScalar("select sqldump from tbl_assetsplit where assetsplit_pid=" + id, out dtr.Err));
            string sql = "";
            string restoredIds = "";
            // The restore and the deletes after it run on one connection in one transaction, so a statement
            // that fails leaves the split as it was: closing the connection uncommitted rolls back.
            MySqlCommand cmd = new MySqlCommand("", new MySqlConnection(DBConnStrings.GetInstance().GetConnectString()));
            cmd.Connection.Open();
            cmd.Transaction = cmd.Connection.BeginTransaction();
            if (sqlDump != "")
            {
                uni = "0324";
                // newIds is a comma list of the asset detail ids this split created, and it feeds
                // every IN list in the delete batch. It has to be read before that batch removes
                // the tbl_assetsplitdetails rows it comes from.
                string newIds = dtr.GetCsvResult("select newassetdetail_fid from tbl_assetsplitdetails where assetsplit_fid=" + id, false, false, ",", out dtr.Err);
                dtr.GetCsvResult("select asset_fid from tbl_assetdetails join   tbl_assetsplitdetails on newassetdetail_fid=assetdetail_pid where assetsplit_fid=" + id, false, false, ",", out dtr.Err);

                // The dump is a series of parts separated by "^^^", each holding an insert, then
                // "%%%", then a follow-up statement. For example, "INS A($$$)%%%UPD ###^^^INS
                // B($$$)%%%UPD ###" runs INS A(0). If that yields 501, it runs UPD 501, then INS
                // B(501), and if that yields 502, UPD 502.
                string[] statements = sqlDump.Split(new string[] { "^^^" }, StringSplitOptions.None);
                int parentId = 0;
                for (int k = 0; k < statements.Length; k++)
                {
                    string statement = statements[k];
                    // Each part must contain "%%%". Without it IndexOf returns -1 and Substring
                    // throws, which ends the method before any commit.
                    string insertSql = statement.Substring(0, statement.IndexOf("%%%"));
                    // The first insert gets 0 as its parent because it rebuilds the top asset.
                    // Every later insert is placed under that first row.
                    if (k == 0)
                        insertSql = insertSql.Replace("$$$", "0");
                    else
                        insertSql = insertSql.Replace("$$$", parentId.ToString());

                    // Trailing semicolons are trimmed so that "select @maxid" runs as a separate
                    // second statement. The dumped insert has to set that session variable, and
                    // its value becomes the new id. The id is added to restoredIds before it is
                    // checked.
                    int newId = C.Int(Execute(cmd, insertSql.Trim(';') + ";select @maxid", true));
                    restoredIds = restoredIds + newId + ",";
                    // Closing the connection without a commit discards everything replayed so far.
                    // The "D" in the shown code marks a delete-type operation.
                    if (newId <= 0)
                    {
                        cmd.Connection.Close();
                        DisplayMessage.ShowMessage(MessageIcon.Error, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
                        return;
                    }

                    // Skipping three characters steps past the "%%%" marker, leaving only the
                    // follow-up statement.
                    statement = statement.Substring(statement.IndexOf("%%%") + 3);
                    statement = statement.Replace("###", newId.ToString());
                    // Only the first rebuilt row becomes parentId. The later inserts and the final
                    // update in the batch below point to it.
                    if (k == 0)
                        parentId = newId;

                    // The follow-up must change at least one row. Zero rows or an error (-1 from
                    // Execute) both abort the whole restore.
                    if (C.Int(Execute(cmd, statement, false)) <= 0)
                    {
                        cmd.Connection.Close();
                        DisplayMessage.ShowMessage(MessageIcon.Error, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
                        return;
                    }
                }

                // This batch first deletes dependent rows of every generated asset, and of any
                // asset whose parentid names one. It then deletes the split rows and finally the
                // assets themselves. The update repoints other splits' detail rows from the
                // original asset id to parentId, and its subquery must run before tbl_assetsplit
                // is deleted. The temporary table dt1 keeps the asset_fid values so tbl_assets
                // rows can still be found after tbl_assetdetails is emptied. An empty newIds
                // yields "in()", a MySQL syntax error, so nothing commits.
                sql = "delete tbl_assetcost from tbl_assetcost join tbl_assetdetails on assetdetail_pid=assetdetail_fid where assetdetail_fid in(" + newIds + ") or parentid in(" + newIds + ");"
                    + "delete tbl_assetrates  from tbl_assetrates join tbl_assetdetails on assetdetail_pid=assetdetail_fid where assetdetail_fid in(" + newIds + ") or parentid in(" + newIds + ");"
                    + "delete tbl_assetdetailbalances from tbl_assetdetailbalances join tbl_assetdetails on assetdetail_pid=assetdetail_fid where assetdetail_fid in(" + newIds + ") or parentid in(" + newIds + ");"
                    + "delete tbl_assetwriteoffdetails from tbl_assetwriteoffdetails join tbl_assetdetails on assetdetail_pid=assetdetail_fid where assetdetail_fid in(" + newIds + ") or parentid in(" + newIds + ");"
                    + "delete tbl_assetsaledetails from tbl_assetsaledetails join tbl_assetdetails on assetdetail_pid=assetdetail_fid where assetdetail_fid in(" + newIds + ") or parentid in(" + newIds + ");"
                    + "delete tbl_assetdiscarddetails from tbl_assetdiscarddetails join tbl_assetdetails on assetdetail_pid=assetdetail_fid where assetdetail_fid in(" + newIds + ") or parentid in(" + newIds + ");"
                    + "delete tbl_assetamcdetails from tbl_assetamcdetails join tbl_assetdetails on assetdetail_pid=assetdetail_fid where assetdetail_fid in(" + newIds + ") or parentid in(" + newIds + ");"
                    + "delete tbl_assetinsurancedetails from tbl_assetinsurancedetails join tbl_assetdetails on assetdetail_pid=assetdetail_fid where assetdetail_fid in(" + newIds + ") or parentid in(" + newIds + ");"
                    + "delete tbl_assetmarketvaluationdetails from tbl_assetmarketvaluationdetails  join tbl_assetdetails on assetdetail_pid=assetdetail_fid where assetdetail_fid in(" + newIds + ") or parentid in(" + newIds + ");"
                    + "delete tbl_assetvouchers from tbl_assetvouchers  join tbl_assetdetails on assetdetail_pid=assetdetail_fid where assetdetail_fid in(" + newIds + ") or parentid in(" + newIds + ");"
                    + "delete tbl_udfdetails from tbl_udfdetails  join tbl_assetdetails on assetdetail_pid=assetdetail_fid where assetdetail_fid in(" + newIds + ") or parentid in(" + newIds + ");"
                    + "delete from tbl_assethistory where type_id in (" + newIds + ");"
                    + "delete from tbl_assetcostbreakup where assetdetail_fid in (" + newIds + ");"
                    + "delete from tbl_assetimpairmentdetails where assetdetail_fid in (" + newIds + ");"
                    + "delete from tbl_assetverificationdetail where assetdetail_fid in (" + newIds + ");"
                    + "delete from tbl_epcg where assetdetail_fid in (" + newIds + ");"
                    + "delete from tbl_epcgexportdetails where assetdetail_fid in (" + newIds + ");"
                    + "delete from tbl_assetshiftdetails where assetdetail_fid in (" + newIds + ");"
                    + "delete from tbl_blockcalc where assetdetail_fid in (" + newIds + ");"
                    + "delete from tbl_assetdetailbalancesview where assetdetail_fid in (" + newIds + ");"
                    + "delete from tbl_assetsplitdetails where assetsplit_fid =" + id + ";"
                    + "update tbl_assetsplitdetails set  newassetdetail_fid=" + parentId
                    + " where newassetdetail_fid=(select tbl_assetsplit.assetdetail_fid from tbl_assetsplit where assetsplit_pid=" + id + " limit 1);"
                    + "delete from tbl_assetsplit where assetsplit_pid =" + id + ";"
                    + "create temporary table dt1 as select asset_fid from tbl_assetdetails  where assetdetail_pid in(" + newIds + ") or (parentid in(" + newIds + ") and ifnull(parentid,0)<>0);"
                    + "delete from tbl_assetdetails  where assetdetail_pid in(" + newIds + ") or (parentid in(" + newIds + ") and ifnull(parentid,0)<>0);"
                    + "delete from tbl_assetimage  where assetdetail_fid in (" + newIds + ");"
                    + "delete from tbl_assets where asset_pid in(select asset_fid from dt1);drop table dt1;";
            }
            else
            {
                // With no dump, UnSplit only removes the split row, and the commit below still
                // applies.
                sql = "delete from tbl_assetsplit where assetsplit_pid =" + id;
            }

            // Only a positive count commits. Otherwise the connection closes uncommitted, and both
            // the replayed inserts and the deletes are lost.
            int OperationStatus = C.Int(Execute(cmd, sql, false));
            if (OperationStatus > 0)
                cmd.Transaction.Commit();
            cmd.Connection.Close();
            // restoredIds holds every id the replay produced, with a comma after each, so only the
            // trailing comma is trimmed.
            restoredIds = restoredIds.Trim(',');
            if (restoredIds != "")
            {
                // The balances view is refilled for the rebuilt rows through dtr, after the
                // transactional connection is closed. This step depends only on restoredIds being
                // non-empty, not on OperationStatus.
                sql = Depreciation.FillAssetdetailsBalancesView("", 0, 0, restoredIds);
                dtr.UpdateDB(sql, out dtr.Err);
            }
            if (OperationStatus > 0)
                DisplayMessage.ShowMessage(MessageIcon.Success, "Asset successfully restored.", dtr.Err);
            else
                DisplayMessage.ShowMessage(MessageIcon.Error, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
        }

        /// <summary>
        /// Runs sql on cmd, within its transaction: the first value it selects when scalar is set, else the
        /// count of rows it changed; an error gives -1, with the message in dtr.Err.
        /// </summary>
        object Execute(MySqlCommand cmd, string sql, bool scalar)
        {
            // Err is cleared first so that an earlier failure is not reported after this call
            // succeeds.
            dtr.Err = "";
            cmd.CommandText = sql;
            try
            {
                // ExecuteNonQuery returns an int, so both branches come back boxed as object.
                return scalar ? cmd.ExecuteScalar() : cmd.ExecuteNonQuery();
            }
            catch (Exception excp)
            {
                dtr.Err = excp.Message;
                return -1;
            }
        }

        /// <summary>
        /// A Hashtable of Type "MakeParentAsset" runs the statements passed under "sql". Only if
        /// they report changed rows does it store "sqlDump" on the split "sid" of the current
        /// company, which is the text UnSplit later replays. That branch shows no message, and
        /// other Hashtable types return 0. Any other argument is cast to FieldNames.AssetSplit and
        /// edits the split.
        /// </summary>
        override public int UpdateData(object o)
        {
            int OperationStatus = 0;
            if (o is Hashtable)
            {
                string sql = "";
                Hashtable _o = (Hashtable)o;
                if (C.Str(_o["Type"]) == "MakeParentAsset")
                {
                    sql = C.Str(_o["sql"]);
                    OperationStatus = dtr.UpdateDB(sql, out dtr.Err);
                    if (OperationStatus > 0)
                    {
                        sql = "update tbl_assetsplit set sqldump='" + C.StrDBSafe(_o["sqlDump"]) + "' where assetsplit_pid=" + C.Int(_o["sid"]) + " and company_fid=" + Users.CompanyId;
                        OperationStatus = dtr.UpdateDB(sql, out dtr.Err);
                    }
                }
            }
            else
            {
                uni = "0335";
                FieldNames.AssetSplit oAssetSplit = (FieldNames.AssetSplit)o;
                // Only the date and remarks can be changed here. The asset and split count stay as
                // SelectObject inserted them.
                string sql = "update tbl_assetsplit set assetsplitdate='" + DataTier.yy_mm_dd(oAssetSplit.AssetSplitDate)
                             + "', assetsplitremarks='" + oAssetSplit.AssetSplitRemarks.Replace("\\", "\\\\")
                             + "' where assetsplit_pid=" + oAssetSplit.AssetSplit_Pid;
                OperationStatus = dtr.UpdateDB(sql, out dtr.Err);
                if (OperationStatus > 0)
                    DisplayMessage.ShowMessage(MessageIcon.Success, "Details for split were successfully updated.", dtr.Err);
                else
                    DisplayMessage.ShowMessage(MessageIcon.Error, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }
            return OperationStatus;

        }

        /// <summary>
        /// A Hashtable of Type "CancelSplit" deletes only the split row given by SplitID and shows
        /// no message. Any other argument deletes the split's generated assets and its rows in one
        /// UpdateDB batch.
        /// </summary>
        override public int DeleteData(object o)
        {
            string sql = "";
            int OperationStatus = 0;
            if (o is Hashtable)
            {
                Hashtable _o = (Hashtable)o;
                if (C.Str(_o["Type"]) == "CancelSplit")
                {
                    sql = "delete from tbl_assetsplit where assetsplit_pid=" + C.Int(_o["SplitID"]);
                    OperationStatus = dtr.UpdateDB(sql, out dtr.Err);
                }
            }
            else
            {
                uni = "0336+";
                FieldNames.AssetSplit oAssetSplit = (FieldNames.AssetSplit)o;
                // Rates, cost and detail rows go first because each of those subqueries reads
                // tbl_assetsplitdetails, which is deleted only in the fourth statement.
                sql += "delete from tbl_assetrates where assetdetail_fid in (select newassetdetail_fid from  tbl_assetsplitdetails where assetsplit_fid='" + oAssetSplit.AssetSplit_Pid + "');";
                sql += "delete from tbl_assetcost where assetdetail_fid in (select newassetdetail_fid from  tbl_assetsplitdetails where assetsplit_fid='" + oAssetSplit.AssetSplit_Pid + "');";
                sql += "delete from tbl_assetdetails where assetdetail_pid in (select newassetdetail_fid from  tbl_assetsplitdetails where assetsplit_fid='" + oAssetSplit.AssetSplit_Pid + "');";
                sql += "delete from tbl_assetsplitdetails where assetsplit_fid=" + oAssetSplit.AssetSplit_Pid + ";";
                sql += "delete from tbl_assetsplit where assetsplit_pid=" + oAssetSplit.AssetSplit_Pid;
                OperationStatus = dtr.UpdateDB(sql, out dtr.Err);
                if (OperationStatus > 0)
                    DisplayMessage.ShowMessage(MessageIcon.Success, "Asset split was successfully deleted.", dtr.Err);
                else
                    DisplayMessage.ShowMessage(MessageIcon.Error, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            }
            return OperationStatus;
        }

        /// <summary>
        /// String arguments are checked with Contains in this order, and the first match wins. A
        /// string matching no branch leaves sql empty and still reaches ExecuteDataTable.
        /// </summary>
        override public DataTable SelectData(object o)
        {
            string sql = "";
            if (o is Hashtable)
            {
                Hashtable _o = (Hashtable)o;
                if (C.Str(_o["Type"]) == "GetChildAsset")
                {
                    // Because of ifnull, an AssetId of 0 returns the company's assets that have no
                    // parent.
                    sql = "select * from tbl_assetdetails where ifnull(parentid,0)= " + C.Int(_o["AssetId"]) + " and company_fid=" + Users.CompanyId;
                }
                else if (C.Str(_o["Type"]) == "GetSqlDump")
                {
                    sql = "select * from tbl_assetsplit where assetsplit_pid=" + C.Int(_o["sid"]) + " and company_fid=" + Users.CompanyId;
                }

            }
            else 
            {
                string str = C.Str(o);
                string[] data = str.Split('|');
                // The expected format is "AssetsList|ids|flag|terms". It lists company assets in
                // the user's locations that are not sold, discarded, already split, or of type
                // dependent or other. Fewer than four pipe-separated parts makes the indexing
                // below throw.
                if (str.Contains("AssetsList"))
                {
                    string[] parts = str.Split('|');
                    uni = "0325";
                    sql = "select asset_pid,assetdescription,assetdetail_pid,assetcode,assetcode1,barcode,assetdetaildescription,cost,assetcategoryname,parentid  " +
                          "from tbl_assets left join tbl_assetdetails on asset_pid=asset_fid left join tbl_assetcategory on assetcategory_pid=assetcategory_fid  " +
                          "left join tbl_assetcost on book_fid='Book2' and tbl_assetcost.assetdetail_fid=assetdetail_pid  where tbl_assets.company_fid=" + Users.CompanyId +
                          " and assetdetail_pid not in (select assetdetail_fid from tbl_assetdiscard,tbl_assetdiscarddetails where assetdiscard_pid=assetdiscard_fid) " +
                          " and assetdetail_pid not in (select assetdetail_fid from tbl_assetsale,tbl_assetsaledetails where assetsale_pid=assetsale_fid) " +
                          " and assetdetail_pid in (select assetdetail_pid from tbl_assetdetails,tbl_assets where asset_pid=asset_fid and location_fid in (" + Users.Locations + ")) " +
                          "and assettype_fid not in('dependent','other')  and assetdetail_pid  not in (SELECT assetdetail_fid FROM tbl_assetsplit ) ";
                    bool search = C.Bool(parts[2]);
                    string searchText = parts[3];
                    string filter = "";
                    if (search)
                    {
                        // Each term is placed after "like" exactly as given, so it must already be
                        // a quoted SQL pattern such as '%pump%'.
                        string[] terms = searchText.Split(';');
                        for (int k = 0; k < terms.GetLength(0); k++)
                        {
                            if (terms[k] != "")
                            {
                                filter = filter + "  (tbl_assets.assetdescription like " + terms[k]
                                         + " or tbl_assetdetails.assetdetaildescription like " + terms[k]
                                         + " or tbl_assetdetails.assetcode like  " + terms[k]
                                         + " or tbl_assetdetails.assetcode1 like  " + terms[k]
                                         + " or tbl_assetcost.cost like  " + terms[k]
                                         + " or tbl_assetdetails.barcode like " + terms[k] + ") ";
                                // " or " is added only when a later non-empty term exists, so
                                // empty terms never leave a dangling or. With terms 'a','','b','',
                                // the first term finds index 2 and gets " or ", while the third
                                // finds none and gets nothing.
                                if (Array.FindIndex(terms, k + 1, s => s != "") >= 0)
                                    filter += " or ";
                            }
                        }
                    }
                    if (filter != "")
                        sql = sql + " and (" + filter + ")";
                    // "0" in the ids slot means no id restriction. Any other value is used as an
                    // IN list.
                    if (parts[1] != "0")
                        sql = sql + " and assetdetail_pid in (" + parts[1] + ")";
                    sql += " order by assetdetaildescription";
                }
                else if (str.Contains("AssetId"))
                {
                    uni = "0326";
                    // For "AssetId|7" this returns the assets created by split 7. The sort key is
                    // a row's own id when it has no parent, and its parentid otherwise. So a
                    // parent 10 with children 12 and 13, plus another parent 11, comes out in the
                    // order 10, 12, 13, 11.
                    sql = "select assetdescription,assetcode1,assetdetail_pid,assetcode,barcode,assetdetaildescription,parentid from tbl_assetdetails,tbl_assets " +
                          "where asset_pid=asset_fid and assetdetail_pid in (select newassetdetail_fid from tbl_assetsplitdetails where assetsplit_fid=" + C.Int(str.Substring(str.IndexOf("|") + 1)) +
                          ") and tbl_assets.company_fid=" + Users.CompanyId + "  order by if(ifnull(parentid,0)=0,assetdetail_pid,parentid), assetdetail_pid;";
                }
                else if (str.Contains("AssetDetail"))
                {
                    uni = "0327";
                    int assetDetailId = C.Int(str.Substring(str.IndexOf("|") + 1));
                    // isparent is '1' when any asset row names this asset as its parent.
                    sql = "select asset_fid,assetcode,costcentername,purchasedate,assetusername,locationname,assetdetaildescription,quantity," +
                          "(case when (select count(parentid) from tbl_assetdetails where parentid=" + assetDetailId + ")>0 then '1' else '0' end) as isparent \n" +
                          "FROM tbl_assetdetails join tbl_assets on asset_pid=asset_fid left join tbl_costcenter on costcenter_pid=costcenter_fid left " +
                          "join tbl_location on location_pid=location_fid left join tbl_assetusers on assetuser_pid=assetuser_fid where assetdetail_pid=" + assetDetailId + " and  tbl_assetdetails.company_fid=" + Users.CompanyId;
                }
                else if (str.Contains("Grid"))
                {
                    uni = "0328";
                    // The Grid query lists every asset detail of the company, with no id filter.
                    sql = "select assetcode,costcentername,purchasedate,assetusername,locationname,assetdetaildescription " +
                          "FROM tbl_assetdetails join tbl_assets on asset_pid=asset_fid left join tbl_costcenter on costcenter_pid=costcenter_fid left " +
                          "join tbl_location on location_pid=location_fid left join tbl_assetusers on assetuser_pid=assetuser_fid where  tbl_assetdetails.company_fid=" + Users.CompanyId;
                }
                else if (str == "split")
                {
                    uni = "0329";
                    sql = "select * from tbl_assetsplit where company_fid=" + Users.CompanyId + " order by assetsplitdate";
                }
                else if (str.Contains("Load"))
                {
                    uni = "0330";
                    // For "Load|7", the split row 7 is read, limited to the current company.
                    sql = "select * from tbl_assetsplit where assetsplit_pid=" + C.Int(str.Substring(str.IndexOf("|") + 1)) + " and company_fid=" + Users.CompanyId;
                }
                else if (str == "BookApplicable")
                {
                    uni = "0333";
                    sql = "SELECT book_fid,systembookname FROM tbl_bookcompanywise t where inuse =" + Users.CompanyId + " order by book_fid";
                }
                else if (str.Contains("OpeningBalance"))
                {
                    uni = "0334";
                    // For "OpeningBalance|42", the Split('|') done above gives data[1] = "42".
                    // Only books marked in use (inuse=1) are returned, ordered by book.
                    int assetDetailId = C.Int(data[1]);
                    sql = "select assetdetail_pid,systembookname,tbl_bookcompanywise.book_fid,openingbal,inuse from tbl_assetdetails,tbl_assetdetailbalances,tbl_bookcompanywise,tbl_books " +
                          "where assetdetail_fid=assetdetail_pid and tbl_bookcompanywise.book_fid = tbl_books.book_pid  and tbl_bookcompanywise.book_fid =tbl_assetdetailbalances.book_fid " +
                          "and inuse=1 and tbl_bookcompanywise.company_fid=" + Users.CompanyId + " and tbl_assetdetails.company_fid=" + Users.CompanyId +
                          " and assetdetail_pid=" + assetDetailId + " order by book_fid";
                }
                else if (str.Contains("Children"))
                {
                    // This returns the dependent and other-type assets directly under the given
                    // parent, together with their book2 cost.
                    int parentId = C.Int(str.Substring(str.IndexOf("|") + 1));
                    sql = "select cost,assetcode,quantity,assetdetaildescription,assetcode1,assetdetail_pid from tbl_assetdetails left join tbl_assetcost on assetdetail_pid=assetdetail_fid and book_fid='book2' " +
                          "where parentid=" + parentId + " and (assettype_fid='dependent' or assettype_fid='other') and tbl_assetdetails.company_fid=" + Users.CompanyId;
                }
                else if (str.Contains("SelectedChildAssets"))
                {
                    // The text after the first pipe goes into the IN list as is, so
                    // "SelectedChildAssets|5,6" gives in (5,6).
                    string childIds = str.Substring(str.IndexOf("|") + 1);
                    sql = "select cost,assetcode,quantity,assetdetaildescription,assetcode1,assetdetail_pid from tbl_assetdetails left join tbl_assetcost on assetdetail_pid=assetdetail_fid and book_fid='book2' " +
                          "where assetdetail_pid in (" + childIds + ") and (assettype_fid='dependent' or assettype_fid='other') and tbl_assetdetails.company_fid=" + Users.CompanyId;
                }
            }
            // Every branch ends in this one call, so a failure from any query is left in dtr.Err.
            DataTable dt = dtr.ExecuteDataTable(sql, out dtr.Err);
            
            return dt;
        }
    }
}
