/*
 * Builds and runs MySQL statements that control which asset detail rows belong to a discard
 * record. The overrides are chosen by a pipe-delimited string or by a Hashtable "Type" key.
 * SelectData lists assets that can be added to a discard ("use") or those already attached
 * ("inter"). InsertData attaches assets, with their child rows, to a discard, or writes per-asset
 * snapshots into tbl_retrospectivedata, and DeleteData detaches assets after a location check.
 * SelectDataSet and GetStringData return book-period rows and a reusable filter fragment. Every
 * query goes through one shared DataTier, whose Err field holds the last call's error text.
 */
using System;
using System.Text;
using System.Data;
using MySql.Data.MySqlClient;
using System.Collections;

namespace MySqlDb
{
   public class AssetDiscardDetails : FamsData
    {
       /// <summary>
       /// Shared by every method; each call passes Err as an out argument, so it only ever holds
       /// the error from the most recent statement.
       /// </summary>
       private DAL.DataTier dtr = new DAL.DataTier();
       /// <summary>
       /// Code placed in failure messages. SelectData, the string path of InsertData and DeleteData
       /// set it; the Hashtable path of InsertData reads it without setting it, so it shows
       /// whatever an earlier call left.
       /// </summary>
       private string uni = "";

       /// <summary>
       /// Fields of o.ToString() split on '|': [0] discard id, [1] mode "use" or "inter"; for
       /// "use", [2] is "0" or a comma list of detail ids, [3] a bool and [4] a ';' list of search
       /// terms, e.g. "12|use|0|true|pump;motor". Any other mode leaves strQry empty, so only the
       /// order-by clause reaches the database.
       /// </summary>
       public override DataTable SelectData(object o)
       {

           string param = o.ToString();
           string[] paramArr = param.Split('|');

           string strQry = "";
           string AssetDetail_Pids = "";
           if (paramArr[1] == "use")
           {

               AssetDetail_Pids = paramArr[2];

               // "0" means no id restriction: this returns every company asset not already
               // discarded or sold, in the user's locations, bought on or before the discard date,
               // and not of type 'dependent' or 'other'.
               if (AssetDetail_Pids == "0")
               {
                   uni = "0101";
                   // The cost column negates 'W' write-offs, adds 'V' ones and adds book2 cost;
                   // the write-off sums also take rows whose parentid is this detail. The string
                   // ends with a comma, so the next line must add the final column and the FROM
                   // clause.
                   strQry = "select asset_pid,assetdescription,assetdetail_pid,assetcode,assetcode1,barcode,assetdetaildescription,\r\n\r\n                           coalesce((select sum(round(assetwriteoffvalue/1,2))*-1 from tbl_assetwriteoff inner join tbl_assetwriteoffdetails ON assetwriteoff_pid=assetwriteoff_fid where type='W' and (assetdetail_fid= assetdetail_pid or tbl_assetwriteoffdetails.assetdetail_fid in (select assetdetail_pid from tbl_assetdetails as  tblad  where parentid=tbl_assetdetails.assetdetail_pid))),0)\r\n                            +\r\n                           coalesce((select sum(round(assetwriteoffvalue/1,2)) from tbl_assetwriteoff inner join tbl_assetwriteoffdetails ON assetwriteoff_pid=assetwriteoff_fid where type='V' and (assetdetail_fid= assetdetail_pid or tbl_assetwriteoffdetails.assetdetail_fid in (select assetdetail_pid from tbl_assetdetails as  tblad  where parentid=tbl_assetdetails.assetdetail_pid))),0)\r\n                            +\r\n                           ifnull((select sum(cost) as pid from tbl_assetcost join tbl_Assetdetails as innertbl on assetdetail_fid=innertbl.assetdetail_pid where assetdetail_fid=tbl_assetdetails.assetdetail_pid and tbl_assetcost.book_fid='book2' group by if(ifnull(innertbl.parentid,0)>0,innertbl.parentid,innertbl.assetdetail_pid)),0) as cost,\r\n\r\n                           (select sum(accdep) as pid from tbl_assetcost join tbl_Assetdetails as innertbl on assetdetail_fid=innertbl.assetdetail_pid where assetdetail_fid=tbl_assetdetails.assetdetail_pid and tbl_assetcost.book_fid='book2' group by if(ifnull(innertbl.parentid,0)>0,innertbl.parentid,innertbl.assetdetail_pid)) as accdep,\r\n\r\n                           (select sum(round((coalesce(depreciation,0)+coalesce(depadj,0)+coalesce(depdouble,0)+coalesce(deptriple,0)+coalesce(depaddl,0))/1,2)) from tbl_assetdetailbalances as tblBal join tbl_Assetdetails as innertbl on tblBal.assetdetail_fid=innertbl.assetdetail_pid  where tblbal.book_fid='Book2' and tblBal.assetdetail_fid=tbl_assetdetails.assetdetail_pid group by if(ifnull(innertbl.parentid,0)>0,innertbl.parentid,innertbl.assetdetail_pid)) as TotalDepreciation,\r\n\r\n                           (select max(subperiodto) from tbl_assetdetailbalances as tblBal inner join tbl_subperiods on subperiod_fid=subperiod_pid where tblbal.book_fid='Book2' and tblBal.assetdetail_fid=assetdetail_pid) as DepreciationUpto,";
                   // The left join on book2 cost keeps assets that have no cost row; purchasedate
                   // is compared with the date of the discard whose id is paramArr[0].
                   strQry = strQry + " assetcategoryname  from tbl_assets  join tbl_assetdetails on asset_pid=asset_fid  left join tbl_assetcost on tbl_assetcost.assetdetail_fid=assetdetail_pid and book_fid='book2' left join tbl_assetcategory on assetcategory_pid=assetcategory_fid where tbl_assets.company_fid='" + Users.CompanyId + "' and assetdetail_pid not in (select assetdetail_fid from tbl_assetdiscarddetails) and assetdetail_pid not in (select assetdetail_fid from tbl_assetsaledetails) and assetdetail_pid in (select assetdetail_pid from tbl_assetdetails,tbl_assets where asset_pid=asset_fid and location_fid in (" + Users.Locations + ")) and purchasedate <=(select assetdiscarddate from tbl_assetdiscard where assetdiscard_pid=" + paramArr[0] + ") and assettype_fid not in('dependent','other')";
               }
               else
               {
                   uni = "0102";
                   strQry = "select asset_pid,assetdescription,assetdetail_pid,assetcode,assetcode1,barcode,assetdetaildescription,\r\n\r\n                           coalesce((select sum(round(assetwriteoffvalue/1,2))*-1 from tbl_assetwriteoff inner join tbl_assetwriteoffdetails ON assetwriteoff_pid=assetwriteoff_fid where type='W' and (assetdetail_fid= assetdetail_pid or tbl_assetwriteoffdetails.assetdetail_fid in (select assetdetail_pid from tbl_assetdetails as  tblad  where parentid=tbl_assetdetails.assetdetail_pid))),0)\r\n                            +\r\n                           coalesce((select sum(round(assetwriteoffvalue/1,2)) from tbl_assetwriteoff inner join tbl_assetwriteoffdetails ON assetwriteoff_pid=assetwriteoff_fid where type='V' and (assetdetail_fid= assetdetail_pid or tbl_assetwriteoffdetails.assetdetail_fid in (select assetdetail_pid from tbl_assetdetails as  tblad  where parentid=tbl_assetdetails.assetdetail_pid))),0)\r\n                            +\r\n                           ifnull((select sum(cost) as pid from tbl_assetcost join tbl_Assetdetails as innertbl on assetdetail_fid=innertbl.assetdetail_pid where assetdetail_fid=tbl_assetdetails.assetdetail_pid and tbl_assetcost.book_fid='book2' group by if(ifnull(innertbl.parentid,0)>0,innertbl.parentid,innertbl.assetdetail_pid)),0) as cost,\r\n\r\n                           (select sum(accdep) as pid from tbl_assetcost join tbl_Assetdetails as innertbl on assetdetail_fid=innertbl.assetdetail_pid where assetdetail_fid=tbl_assetdetails.assetdetail_pid and tbl_assetcost.book_fid='book2' group by if(ifnull(innertbl.parentid,0)>0,innertbl.parentid,innertbl.assetdetail_pid)) as accdep,\r\n\r\n                           (select sum(round((coalesce(depreciation,0)+coalesce(depadj,0)+coalesce(depdouble,0)+coalesce(deptriple,0)+coalesce(depaddl,0))/1,2)) from tbl_assetdetailbalances as tblBal join tbl_Assetdetails as innertbl on tblBal.assetdetail_fid=innertbl.assetdetail_pid  where tblbal.book_fid='Book2' and tblBal.assetdetail_fid=tbl_assetdetails.assetdetail_pid group by if(ifnull(innertbl.parentid,0)>0,innertbl.parentid,innertbl.assetdetail_pid)) as TotalDepreciation,\r\n\r\n                           (select max(subperiodto) from tbl_assetdetailbalances as tblBal inner join tbl_subperiods on subperiod_fid=subperiod_pid where tblbal.book_fid='Book2' and tblBal.assetdetail_fid=assetdetail_pid) as DepreciationUpto,";
                   // Identical to the "0" branch except for the added "assetdetail_pid in (...)",
                   // which takes paramArr[2] as a comma list of ids.
                   strQry = strQry + " assetcategoryname  from tbl_assets  join tbl_assetdetails on asset_pid=asset_fid  left join tbl_assetcost on tbl_assetcost.assetdetail_fid=assetdetail_pid and book_fid='book2' left join tbl_assetcategory on assetcategory_pid=assetcategory_fid where tbl_assets.company_fid='" + Users.CompanyId + "' and assetdetail_pid not in (select assetdetail_fid from tbl_assetdiscarddetails)  and assetdetail_pid not in (select assetdetail_fid from tbl_assetsaledetails) and assetdetail_pid in (" + Convert.ToString(paramArr[2]) + ") and assetdetail_pid in (select assetdetail_pid from tbl_assetdetails,tbl_assets where asset_pid=asset_fid and location_fid in (" + Users.Locations + ")) and purchasedate <=(select assetdiscarddate from tbl_assetdiscard where assetdiscard_pid=" + paramArr[0] + ") and assettype_fid not in('dependent','other')";
               }


               // The category filter applies to both branches above.
               bool FilterByCategories = Conversion.C.Bool(paramArr[3]);

               string CategoryList = paramArr[4];
               string whereclause = "";

               if (FilterByCategories == true)
               {
                   // Empty entries are skipped; each term becomes one LIKE group over seven
                   // columns, including cost, and the groups are OR-ed together.
                   string[] To = CategoryList.Split(";".ToCharArray());
                   for (int i = 0; i < To.GetLength(0); i++)
                   {
                       if (To[i] != "")
                       {
                           string term = Conversion.C.LikeLiteral(To[i]);
                           whereclause = whereclause + "  (tbl_assets.assetdescription like " + term + " or tbl_assetdetails.assetdetaildescription like " + term + " or tbl_assetdetails.assetcode like  " + term + " or tbl_assetdetails.assetcode1 like  " + term + " or tbl_assetdetails.serialno like  " + term + " or tbl_assetcost.cost like  " + term + " or tbl_assetdetails.barcode like " + term + ") ";
                           // " or " is appended unless this is the last index, so a trailing empty
                           // entry leaves a dangling connector: "pump;" gives ["pump",""], i=0
                           // adds its group plus " or " (0 != 1), i=1 is skipped, and the trim
                           // below removes it.
                           if (i != (To.GetLength(0) - 1))
                           {
                               whereclause += " or ";
                           }


                       }
                   }
               }

               if (whereclause.EndsWith(" or "))
                   whereclause = whereclause.Substring(0, whereclause.Length - 4);

               // The parentheses keep the OR-ed groups from breaking the AND chain built above.
               if (whereclause != "")
                   strQry = strQry + " and (" + whereclause + ")";

           }
           else if (paramArr[1] == "inter")
           {
               uni = "0103";
               // Only assets already attached to discard paramArr[0] (inner join on
               // tbl_assetdiscarddetails); cost is the row's own Book2 cost plus the Book2 cost of
               // rows whose parentid points at it.
               strQry = "select asset_pid,assetdetail_pid,assetcode1,assetdescription,assetdiscarddetail_pid,assetremarks,assetcode,barcode,assetdetaildescription,purchasedate,\n                        coalesce((select sum(cost) from tbl_assetcost where tbl_assetcost.assetdetail_fid=tbl_assetdetails.assetdetail_pid \n                        and tbl_assetcost.book_fid='Book2'),0) + \n                        coalesce((select sum(cost) from tbl_assetcost\n                        inner join tbl_assetdetails tad on tbl_assetcost.assetdetail_fid=tad.assetdetail_pid\n                         where tad.parentid=tbl_assetdetails.assetdetail_pid \n                        and tbl_assetcost.book_fid='Book2'),0) as cost   from tbl_assets inner join tbl_assetdetails on asset_pid = asset_fid inner join tbl_assetdiscarddetails on tbl_assetdiscarddetails.assetdetail_fid = assetdetail_pid left join tbl_assetcost on tbl_assetcost.assetdetail_fid = assetdetail_pid and book_fid='Book2' where  tbl_assets.company_fid='" + Users.CompanyId + "' and assetdiscard_fid='" + paramArr[0].ToString() + "'  and location_fid in (" + Users.Locations + ")";
           }

           // Appended in every mode, including the empty-query case.
           strQry += " order by assetdetaildescription";

           // No message is shown here; callers must inspect dtr.Err.
           DataTable dt = dtr.ExecuteDataTable(strQry, out dtr.Err);

           return dt;
       }


       /// <summary>
       /// A Hashtable with Type "SaveDepreciation" writes snapshot rows; any other Hashtable does
       /// nothing. Both Hashtable paths return 0, whatever the outcome. Any non-Hashtable input is
       /// parsed as a pipe string that attaches assets.
       /// </summary>
       public override int InsertData(object o)
       {
           string strQry = "";
           if (o is Hashtable)
           {
               Hashtable ht = (Hashtable)o;


               if (Conversion.C.Str(ht["Type"]) == "SaveDepreciation")
               {

                   string bookId = ht["BookId"].ToString();
                   string PeriodId = ht["PeriodId"].ToString();
                   string subperiodId = ht["SubPeriodId"].ToString();
                   // Discard id, used below to look up each asset's assetdiscarddetail_pid for
                   // rcd_fid.
                   int DID = Conversion.C.Int(ht["DID"]);

                   System.Data.DataTable dt = (System.Data.DataTable)ht["DT"];
                   System.Text.StringBuilder sbId = new System.Text.StringBuilder();
                   // Old rows for this RcdType are cleared only when FirstLoop is set, so later
                   // batches sent with FirstLoop false add to the first batch's rows.
                   if (Conversion.C.Bool(ht["FirstLoop"]))
                   {
                       string Assetdetailids = "0";

                       for (int i = 0; i < dt.Rows.Count; i++)
                       {
                           // The list starts with "0", so ids 5 and 7 give "05,7,", trimmed to
                           // "05,7" (MySQL reads 05 as 5). An empty table leaves just "0".
                           Assetdetailids = Assetdetailids + Conversion.C.Int(dt.Rows[i]["assetdetail_pid"]) + ",";
                       }

                       Assetdetailids = Assetdetailids.Trim(' ', ',');

                       sbId.Append("delete from tbl_retrospectivedata where rcdtype='" + Conversion.C.Str(ht["RcdType"]) + "' and assetdetail_fid in (" + Assetdetailids + ");");
                       // Also removes this company's rows of this RcdType whose rcd_fid no longer
                       // matches any discard detail row.
                       sbId.Append("delete from tbl_retrospectivedata where rcdtype='" + Conversion.C.Str(ht["RcdType"]) + "' and rcd_fid not in (select assetdiscarddetail_pid from tbl_assetdiscarddetails) and company_fid=" + Users.CompanyId + ";");

                   }


                   for (int i = 0; i < dt.Rows.Count; i++)
                   {
                       System.Data.DataRow dr = dt.Rows[i];

                       // One insert per DataTable row. rcd_fid comes from a subquery that picks
                       // the detail row linking this asset to discard DID (limit 1). Dates are
                       // written as yyyy-MM-dd; numbers pass through Dbl/Int first.
                       sbId.Append("insert into tbl_retrospectivedata (rcd_fid,rcdtype,assetdetail_fid, period_fid, book_fid, openingbal, costaddition, salevalue, discardvalue, writeoff, depreciation, closingbal, company_fid, valueadj, depadj, depdouble, deptriple, depaddl,daysinuse,progcost,progdep,currLocation_fid, currCostcenter_fid, currCustodian_fid, currDepartment_fid, currAssetuser_fid,currAssetCategory_Fid,currDepMethod_Fid,currDepRate,useStartDate,useEndDate,monthsinuse,reasonforzero,subperiod_fid) values((select assetdiscarddetail_pid from tbl_assetdiscarddetails where assetdetail_fid=" + Conversion.C.Int(dr["assetdetail_pid"]) + " and assetdiscard_fid=" + DID + " limit 1),'" + Conversion.C.Str(ht["RcdType"]) + "'," + dr["assetdetail_pid"].ToString() + "," + PeriodId + ",'" + bookId + "'," + Conversion.C.Dbl(dr["openingbal"]).ToString() + "," + Conversion.C.Dbl(dr["costadd"]).ToString() + "," + Conversion.C.Dbl(dr["assetsalevalue"]).ToString() + "," + Conversion.C.Dbl(dr["discardvalue"]).ToString() + "," + Conversion.C.Dbl(dr["writeoff"]).ToString() + "," + Conversion.C.Dbl(dr["depreciation"]).ToString() + "," + Conversion.C.Dbl(dr["closingbal"]).ToString() + "," + Users.CompanyId + "," + Conversion.C.Dbl(dr["valueadj"]).ToString() + "," + Conversion.C.Dbl(dr["depadj"]).ToString() + "," + Conversion.C.Dbl(dr["depdouble"]).ToString() + "," + Conversion.C.Dbl(dr["deptriple"]).ToString() + "," + Conversion.C.Dbl(dr["depaddl"]).ToString() + "," + Conversion.C.Int(dr["daysinuse"]).ToString() + "," + Conversion.C.Dbl(dr["progcost"]).ToString() + "," + Conversion.C.Dbl(dr["progdep"]).ToString() + "," + Conversion.C.Int(dr["Location_fid"]).ToString() + "," + Conversion.C.Int(dr["Costcenter_fid"]).ToString() + "," + Conversion.C.Int(dr["Custodian_fid"]).ToString() + "," + Conversion.C.Int(dr["Department_fid"]).ToString() + "," + Conversion.C.Int(dr["Assetuser_fid"]).ToString() + "," + Conversion.C.Int(dr["AssetCategory_Fid"]).ToString() + ",'" + Conversion.C.Str(dr["depmethod_fid"]).ToString() + "'," + Conversion.C.Dbl(dr["deprate"]).ToString() + ",'" + Conversion.C.Date(dr["useStartDate"]).ToString("yyyy-MM-dd") + "','" + Conversion.C.Date(dr["useEndDate"]).ToString("yyyy-MM-dd") + "'," + Conversion.C.Int(dr["monthsinuse"]) + ",'" + Conversion.C.Str(dr["reasonforzero"]) + "'," + Conversion.C.Int(subperiodId) + ");");


                   }

                   strQry = sbId.ToString();
                   // Deletes and inserts go to the database as one semicolon-separated batch.
                   dtr.UpdateDB(strQry, out dtr.Err);

                   // Success here is judged by empty Err, not by the affected-row count used in
                   // the string path.
                   if (dtr.Err == "")
                   {
                       DisplayMessage.ShowMessage(1, "Details for selected discard record were successfully added." , dtr.Err);
                   }
                   else
                   {
                       DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "DI" + uni + dtr.Err);
                   }
               }

           }
           else
           {
               // Expected form "discardId|id1|...|idN|last". The loop runs from index 1 to
               // count-2, so the final field is never used: "9|4|6|" gives four fields and
               // processes 4 and 6.
               string param = o.ToString();
               string[] paramArr = param.Split('|');
               int count = paramArr.Length;
               int assetDiscard_Fid = System.Convert.ToInt32(paramArr[0].ToString());

               uni = "0104+";
               for (int i = 1; i < count - 1; i++)
               {
                   // For each id, the asset and its children (parentid) are first removed from any
                   // other discard, then inserted under this one. This moves them rather than
                   // leaving them attached to two discards.
                   strQry = strQry + "delete tbl_assetdiscarddetails from tbl_assetdiscarddetails join tbl_assetdetails on assetdetail_pid=assetdetail_fid where (assetdetail_fid = " + paramArr[i].ToString() + " or parentid= "+ paramArr[i].ToString() +") and assetdiscard_fid <> " + assetDiscard_Fid + ";";
                   strQry = strQry + "insert into tbl_assetdiscarddetails(assetdiscard_fid, assetdetail_fid, company_fid)  (select " + assetDiscard_Fid + ",assetdetail_pid," + Users.CompanyId + " from tbl_assetdetails where assetdetail_pid=" + paramArr[i].ToString() + " or parentid = "+ paramArr[i].ToString() +");";
               }

               // With two or fewer fields strQry stays empty; success requires at least one
               // affected row.
               int retval = dtr.UpdateDB(strQry, out dtr.Err);

               if (retval > 0)
               {
                   DisplayMessage.ShowMessage(1, "Details for selected discard record were successfully added.", dtr.Err);
               }
               else
               {
                   DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "DI" + uni + dtr.Err);
               }
               return retval;
           }
           return 0;
           
       }

       /// <summary>
       /// Only Type "DiscardData" builds a query; any other Type passes an empty string to
       /// ExecuteDataSet.
       /// </summary>
       public override DataSet SelectDataSet(object o)
       {
           string strQry = "";
           Hashtable ht = (Hashtable)o;
           string Type = ht["Type"].ToString();

           if (Type == "DiscardData")
           {
               string dod = Conversion.C.Str(ht["DateOfDiscard"]);
               // The date goes through DataTier.yymmdd and is quoted for direct comparison with
               // the subperiod bounds.
               dod = "'" + DAL.DataTier.yymmdd(dod) + "'";

               // Returns, per in-use company book with ITBook <> 1, the subperiods whose range
               // contains the discard date, ordered by book and then by subperiod start.
               strQry = "select * from tbl_books join tbl_bookcompanywise on tbl_bookcompanywise.book_fid=book_pid join tbl_periods on tbl_periods.book_fid=book_pid and tbl_periods.company_fid=" + Users.CompanyId + " join tbl_subperiods on period_pid=period_fid where inuse=1 and tbl_bookcompanywise.company_fid=" + Users.CompanyId + " and ITBook <> 1 and subperiodfrom <=" + dod + " and subperiodto>=" + dod + " order by book_pid,subperiodfrom";
           }

           return dtr.ExecuteDataSet(strQry, out dtr.Err);
       }

       /// <summary>
       /// Returns a fragment beginning with " and " for a query exposing parentid and
       /// assetdetail_pid. It keeps rows whose parent, or whose own id when they have no parent, is
       /// attached to discard DID within the user's locations. Any other Type returns "".
       /// </summary>
       public override string GetStringData(object o)
       {
           Hashtable ht = (Hashtable)o;
           string Type = ht["Type"].ToString();
           string filter = "";

           if (Type == "DiscardFilter")
           {
               filter = " and if(ifnull(parentid,0)=0,assetdetail_pid,parentid) in  (select tbl_assetdiscarddetails.assetdetail_fid from tbl_assetdiscarddetails join tbl_assetdetails as innerassetdtl on tbl_assetdiscarddetails.assetdetail_fid=innerassetdtl.assetdetail_pid join tbl_assets as innerasset on innerasset.asset_pid=innerassetdtl.asset_fid where assetdiscard_fid=" + Conversion.C.Int(ht["DID"]) + " and location_fid in (" + Users.Locations + "))";
           }

           return filter;
       }

       /// <summary>
       /// Keys: AssetDetail_Fid (comma list for the location check), AssetDiscardDetail_Pid (comma
       /// list of rows to remove) and AssetDiscard_Fid.
       /// </summary>
       public override int DeleteData(object o)
       {
           Hashtable ht = (Hashtable)o;
           string strQry = "select distinct location_fid from tbl_assets,tbl_assetdetails where asset_pid = asset_fid and assetdetail_pid in (" + Conversion.C.Str(ht["AssetDetail_Fid"]) + ")";
           DataTable dt = dtr.ExecuteDataTable(strQry, out dtr.Err);
           string strlocation = "";
           string validlocations = Users.Locations;
           for (int i = 0; i < dt.Rows.Count; i++)
           {
               strlocation = dt.Rows[i]["location_fid"].ToString();

               // One unauthorized location, or a user whose Locations is "0", aborts the whole
               // delete before any row is removed, returning 0.
               if (!Users.HasLocation(strlocation) || validlocations == "0")
               {
                   DisplayMessage.ShowMessage(2, "You are not authorized to delete this asset record from this Discard.", dtr.Err);

                   return 0;
               }
           }

           uni = "0105";
           // The join maps each chosen discard row to the asset it points at plus every row whose
           // parentid is that asset. The extra "as tbl" derived table is needed because MySQL
           // rejects selecting directly from the table being deleted from.
           strQry = "delete from tbl_assetdiscarddetails where assetdetail_fid in (select assetdetail_pid from (select assetdetail_pid from tbl_assetdiscarddetails join tbl_Assetdetails on assetdetail_fid=if(parentid>0,parentid,assetdetail_pid) where  assetdiscarddetail_pid in (" + Conversion.C.Str(ht["AssetDiscardDetail_Pid"]) + ")) as tbl) and assetdiscard_fid=" + Conversion.C.Int(ht["AssetDiscard_Fid"]);

           int retval = dtr.UpdateDB(strQry, out dtr.Err);

           // Zero deleted rows is reported as an error, even if no SQL error occurred.
           if (retval > 0)
           {
               DisplayMessage.ShowMessage(1, "Asset discard detail was successfully deleted.", dtr.Err);
           }
           else
           {
               DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
           }
           return retval;
       }

    }
}
