/*
 * Stores and reads retrospective changes to asset data in MySQL. A master row goes in
 * tbl_retrochangemaster, its category, asset or component rows go in tbl_retrochangedetails, and
 * recalculated per-period figures go in tbl_retrospectivedata. Each overridden FamsData method
 * picks its SQL from the Hashtable "Type" key, or from a master object or a pipe-delimited string,
 * builds it by concatenation and runs it through one shared DataTier whose Err field holds the
 * outcome. Writes report success or failure through DisplayMessage. When UpdateChanges is set,
 * saving or deleting detail rows also writes new values into, or restores old values in, the live
 * category, asset and rate tables for the period that contains the date of change.
 */
#region NameSpaces

using System;
using System.Text;
using System.Collections;
using System.Data;
using FAMS;
using Conversion;

#endregion

namespace MySqlDb
{
    /// <summary>
    /// Data-access class for retrospective changes, driven through the FamsData overrides; callers
    /// choose the operation by the argument's runtime type and its Type key.
    /// </summary>
    public class RetroChange : FamsData
    {

        /// <summary>
        /// Code added to the error detail shown on failure. It starts empty, is set to "0261" by
        /// the master insert and update and to other values by some SelectData paths, and otherwise
        /// keeps whatever an earlier call on this instance left in it.
        /// </summary>
        string uni = "";
        /// <summary>
        /// One data tier shared by every method; each call passes its Err field as the out
        /// argument, so Err always holds the error text from the most recent database call.
        /// </summary>
        DAL.DataTier dtr = new DAL.DataTier();
       
         #region Overridden Methods
        /// <summary>
        /// A Hashtable argument adds detail rows or saves depreciation results and returns 0
        /// however it ends; any other argument is cast to RetroChangeMaster, inserted as a master
        /// row, and its new id is returned.
        /// </summary>
        public override int InsertData(object o)
        {
            if (o is Hashtable)
            {
                Hashtable ht = (Hashtable)o;
                string q = "";
                // Copies the category's current rate and method into both the old and new columns,
                // so a freshly added category starts with no change; limit 1 keeps a single row if
                // more than one category-details row matches.
                if (C.Str(ht["Type"]) == "AddCategory")
                {
                    string DOC = C.Str(ht["DOC"]);
                    // The converted date is quoted so it can be compared with periodfrom and
                    // periodto as a literal.
                    DOC = "'" + DAL.DataTier.yymmdd(DOC) + "'";

                    // Only the category-details row for book BID whose period covers DOC is used;
                    // if no period covers DOC, the SELECT returns nothing and no detail row is
                    // inserted.
                    q = "insert into tbl_retrochangedetails(rcm_fid, entityid, oldrate, olddepmethod," +
                        "newrate,newdepmethod,company_fid) " +
                        "SELECT " + C.Int(ht["RID"]) + "," + C.Int(ht["CID"]) + ",deprate,depmethod_fid,deprate,depmethod_fid," + Users.CompanyId + 
                        " FROM tbl_assetcategorydetails join tbl_Assetcategory on assetcategory_fid=assetcategory_pid " +
                        " join tbl_periods on period_pid=period_fid " +
                        "where periodfrom <=" + DOC + " and periodto >=" + DOC + 
                        " and assetcategory_pid=" + C.Int(ht["CID"]) + " and tbl_assetcategorydetails.book_fid='" + C.Str(ht["BID"]) + "' limit 1";
                }
                else if (C.Str(ht["Type"]) == "AddAssets")
                {
                    // AssetIDs is a comma-separated id list placed straight inside IN(); each
                    // listed asset gets one row with its current category as both old and new
                    // category.
                    q = "insert into tbl_retrochangedetails(rcm_fid, entityid, oldcategory_fid,newcategory_fid, company_fid) " +
                        "SELECT distinct " + C.Int(ht["RID"]) + ",asset_pid,assetcategory_fid,assetcategory_fid,"+ Users.CompanyId + " " +
                        "FROM tbl_assets where asset_pid in(" + C.Str(ht["AssetIDs"]) + ")";
                       
                }
                else if (C.Str(ht["Type"]) == "AddComponents")
                {
                    // Same quoted date conversion as AddCategory, used here to pick the category
                    // period.
                    string DOC = C.Str(ht["DOC"]);
                    DOC = "'" + DAL.DataTier.yymmdd(DOC) + "'";

                    // For each component in CompIDs, the rate and method come from tbl_assetrates
                    // when defaultdeprate is explicitly 0, and otherwise from the category
                    // details; a null defaultdeprate becomes 1 through ifnull and so takes the
                    // category values. The same expressions fill both old and new columns, so old
                    // equals new. Components with no tbl_assetrates row for that book and period
                    // are dropped by the inner join.
                    q = "insert into tbl_retrochangedetails(rcm_fid, entityid, oldrate, olddepmethod,newrate, newdepmethod, company_fid) " +
                        "SELECT distinct " + C.Int(ht["RID"]) + ",assetdetail_pid,if(ifnull(defaultdeprate,1)=0,tbl_assetrates.deprate,tbl_assetcategorydetails.deprate) as deprate" +
                        ",if(ifnull(defaultdeprate,1)=0,tbl_assetrates.depmethod_fid,tbl_assetcategorydetails.depmethod_fid) as depmethod" +
                        ",if(ifnull(defaultdeprate,1)=0,tbl_assetrates.deprate,tbl_assetcategorydetails.deprate) as deprate" +
                        ",if(ifnull(defaultdeprate,1)=0,tbl_assetrates.depmethod_fid,tbl_assetcategorydetails.depmethod_fid) as depmethod," + Users.CompanyId + " " +
                        "FROM tbl_assetdetails join tbl_Assets on asset_pid=asset_fid " +
                        "join tbl_Assetcategory on tbl_Assets.assetcategory_fid=assetcategory_pid " +
                        "join tbl_assetcategorydetails on tbl_assetcategorydetails.assetcategory_fid=assetcategory_pid " +
                        "join tbl_periods as tblcatperiods on tblcatperiods.period_pid=tbl_assetcategorydetails.period_fid " +
                            "and tblcatperiods.periodfrom <=" + DOC + " and tblcatperiods.periodto >=" + DOC + " and tbl_assetcategorydetails.book_fid='" + C.Str(ht["BID"]) + "' " +
                        "join tbl_assetrates on assetdetail_pid=assetdetail_fid and tbl_assetrates.book_fid='" + C.Str(ht["BID"]) + "' and tbl_assetrates.period_fid=tblcatperiods.period_pid " +
                        "where assetdetail_pid in(" + C.Str(ht["CompIDs"]) + ")";
                }
                else if (C.Str(ht["Type"]) == "SaveDepreciation")    //Save Depreciation in tbl_retrospectivedata
                {
                    // BookId, PeriodId and SubPeriodId are placed in every insert; BookId is
                    // quoted and PeriodId is not.
                    string bookid = ht["BookId"].ToString(); string periodid = ht["PeriodId"].ToString(); string subPeriodId = ht["SubPeriodId"].ToString();
                    // DT holds one computed row per component for this batch; each row's rcd_fid
                    // ties it to a change detail row.
                    DataTable dt = (DataTable)ht["DT"];
                    StringBuilder sb = new StringBuilder();
                    // On the first batch only, earlier results of this RcdType for the batch's
                    // detail ids are deleted; #### is a placeholder filled in after the loop, once
                    // the ids are known. Later batches only append, so callers set FirstLoop on
                    // the first call of a run.
                    if (C.Bool(ht["FirstLoop"]))
                    {
                        sb = sb.Append("delete from tbl_retrospectivedata where rcd_fid in (####) and rcdtype='" + C.Str(ht["RcdType"]) + "';");
                    }
                    string assetdetailids = ""; Int32 cnt;
                    for (cnt = 0; cnt < dt.Rows.Count; cnt++)
                    {
                        DataRow dr = dt.Rows[cnt];
                        // Rows without a positive rcd_fid are skipped, so they add neither an
                        // insert nor an id to the delete list.
                        if (C.Int(dr["rcd_fid"]) > 0)
                        {
                            // Ids collect with a trailing comma that is trimmed after the loop.
                            assetdetailids = assetdetailids + C.Int(dr["rcd_fid"]) + ",";
                            // One INSERT per row, all joined into a single semicolon-separated
                            // batch; dates are written as yyyy-MM-dd text.
                            sb.Append("insert into tbl_retrospectivedata " +
                                    "(rcd_fid,rcdtype,assetdetail_fid, period_fid, book_fid, openingbal, costaddition, salevalue, discardvalue, writeoff, depreciation, " +
                                    "closingbal, company_fid, valueadj, depadj, depdouble, deptriple, depaddl,daysinuse,progcost,progdep,currLocation_fid, currCostcenter_fid, currCustodian_fid, currDepartment_fid, currAssetuser_fid," +
                                    "currAssetCategory_Fid,currDepMethod_Fid,currDepRate,useStartDate,useEndDate,monthsinuse,reasonforzero,subperiod_fid) values(" +
                                        C.Int(dr["rcd_fid"]) + ",'" + C.Str(ht["RcdType"]) + "'," + dr["assetdetail_pid"].ToString() + "," + periodid + ",'" + bookid + "'," +
                                        C.Dbl(dr["openingbal"]).ToString() + "," + C.Dbl(dr["costadd"]).ToString() + "," + C.Dbl(dr["assetsalevalue"]).ToString() + "," + C.Dbl(dr["discardvalue"]).ToString() + "," + C.Dbl(dr["writeoff"]).ToString() + "," +
                                        C.Dbl(dr["depreciation"]).ToString() + "," + C.Dbl(dr["closingbal"]).ToString() + "," + Users.CompanyId + "," + C.Dbl(dr["valueadj"]).ToString() + "," + C.Dbl(dr["depadj"]).ToString() + "," + C.Dbl(dr["depdouble"]).ToString() + "," + 
                                        C.Dbl(dr["deptriple"]).ToString() + "," + C.Dbl(dr["depaddl"]).ToString() + "," + C.Int(dr["daysinuse"]).ToString() + "," + C.Dbl(dr["progcost"]).ToString() + "," + C.Dbl(dr["progdep"]).ToString() + "," + C.Int(dr["Location_fid"]).ToString() + "," + C.Int(dr["Costcenter_fid"]).ToString() + "," + C.Int(dr["Custodian_fid"]).ToString() + "," +
                                        C.Int(dr["Department_fid"]).ToString() + "," + C.Int(dr["Assetuser_fid"]).ToString() + "," + C.Int(dr["AssetCategory_Fid"]).ToString() + ",'" + C.Str(dr["depmethod_fid"]).ToString() + "'," + C.Dbl(dr["deprate"]).ToString() + ",'" +
                                        C.Date(dr["useStartDate"]).ToString("yyyy-MM-dd") + "','" + C.Date(dr["useEndDate"]).ToString("yyyy-MM-dd") + "'," + C.Int(dr["monthsinuse"]) + ",'" + C.Str(dr["reasonforzero"]) + "'," + C.Int(subPeriodId) + ");");
                        }
                    }
                    // Example: rows with rcd_fid 5, 0 and 7 give "5,7," before trimming and "5,7"
                    // after it.
                    assetdetailids = assetdetailids.Trim(new[] { ',', ' ' });
                    // With no qualifying rows the list becomes "0", so the delete's IN list is
                    // never empty.
                    if (assetdetailids == "")
                    { assetdetailids = "0"; }
                    // If FirstLoop is false there is no placeholder and Replace changes nothing;
                    // if every row was skipped as well, q is empty and nothing runs.
                    q = sb.ToString();
                    q = q.Replace("####", assetdetailids); 
                
                }
                // An unrecognised Type leaves q empty, so nothing runs and no message is shown.
                if (q != "")
                {
                    // All statements go to the database in one UpdateDB call; success is judged by
                    // an empty Err, not by a row count.
                    dtr.UpdateDB(q, out dtr.Err);
                    if (dtr.Err == "")
                    {
                        DisplayMessage.ShowMessage(1, "Records successfully saved.", dtr.Err);
                    }
                    else
                    {
                        int MessageType = 0;
                        string UserMessage = "There was an error while processing the request.";
                        DisplayMessage.ShowMessage(MessageType, UserMessage, "M" + Users.GPName + "I" + uni + dtr.Err);
                    }
                }
            }
            else
            {
                // A non-Hashtable argument is cast directly, so any other type throws
                // InvalidCastException here.
                FieldNames.RetroChangeMaster m = (FieldNames.RetroChangeMaster)o;
                string DOC = m.DateOfChange;
                // An empty date of change is stored as SQL NULL, written unquoted.
                if (C.IsEmpty(DOC))
                {
                    DOC = "null";
                }
                else
                {
                    DOC = "'" + DAL.DataTier.yymmdd(DOC) + "'";
                }
                uni = "0261";

                // DateOfEffect is quoted as given, without the yymmdd conversion applied to DOC,
                // so callers pass it already in database format; Description is escaped because it
                // is free text that may contain quotes.
                string q = "insert into tbl_retrochangemaster(rcmtype,dateofchange,dateofeffect,subperiod_fid,book_fid ,description,updatechanges, company_fid) " +
                   "values ('" + m.RcmType + "', " + DOC + ",'" + m.DateOfEffect + "'," + m.SubPeriodId + ",'" + m.BookID + "', '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(C.Str(m.Description)) + "'," + m.UpdateChanges + "," + Users.CompanyId + ")";
                Hashtable htUpd = new Hashtable();
                htUpd["s_query"] = q;
                Hashtable htout = new Hashtable();
                htout["s_id"] = "";
                // The insert text goes to the sp_output stored procedure under s_query, and the
                // new key comes back in s_id.
                htout = dtr.output(htUpd, htout, "sp_output", out dtr.Err);
                // A positive id counts as success; the id is returned on both paths.
                int id = C.Int(htout["s_id"]);
                if (id > 0)
                {
                    DisplayMessage.ShowMessage(1, "Successfully saved.", dtr.Err);
                }
                else
                {
                    int MessageType = 0;
                    string UserMessage = "There was an error while processing the request.";
                    DisplayMessage.ShowMessage(MessageType, UserMessage, "M" + Users.GPName + "I" + uni + dtr.Err);
                }
                return id;
            }
            return 0;
        }
        /// <summary>
        /// A Hashtable argument selects a query by Type; a string argument runs the asset picker
        /// search. Any other input leaves q empty, which is still passed to ExecuteDataTable.
        /// </summary>
        public override DataTable SelectData(object o)
        {
            string q = "";

            if (o is Hashtable)
            {
                // Every Hashtable query sets this code for error reporting.
                uni = "0264";
                Hashtable ht = (Hashtable)o;
                if (C.Str(ht["Type"]) == "ChangeList")
                {
                    // Lists master rows of one change type for the current company.
                    q = "select * from tbl_retrochangemaster where rcmtype='" + C.Str(ht["ListType"]) + "' and company_fid=" + Users.CompanyId;
                }
                else if (C.Str(ht["Type"]) == "RetroMasterDetails")
                {
                    q = "select * from tbl_retrochangemaster where rcm_pid=" + C.Int(ht["ID"]);
                }
                else if (C.Str(ht["Type"]) == "RetroCategoryDetailsGrid")
                {
                    // Category grid: each detail row joined with the category its entityid names.
                    q = "select *, assetcategoryname  from tbl_retrochangedetails join tbl_assetcategory on entityid=assetcategory_pid where rcm_fid=" + C.Int(ht["ID"]);
                }
                else if (C.Str(ht["Type"]) == "RetroAssetDetailsGrid")
                {
                    // entityid is matched against asset_fid, so an asset change yields one grid
                    // row per component of that asset, along with the name of the old category.
                    q = "select *,assetcategoryname as oldcategory from tbl_retrochangedetails " +
                        "join tbl_assetdetails on asset_fid=entityid " +
                        "left join tbl_assetcategory on assetcategory_pid=oldcategory_fid " +
                        "where rcm_fid=" + C.Int(ht["ID"]);
                }
                else if (C.Str(ht["Type"]) == "RetroComponentDetailsGrid")
                {
                    // Only top-level components appear: rows with a nonzero parentid are excluded.
                    q = "select *,assetdetaildescription from tbl_retrochangedetails " +
                        "join tbl_assetdetails on assetdetail_pid=entityid  " +
                        "where ifnull(parentid,0)=0 and rcm_fid=" + C.Int(ht["ID"]);
                }
                else if (C.Str(ht["Type"]) == "SubPeriodList")
                {
                    // Subperiods of one book for the company, labelled by their start date
                    // formatted as dd-mm-yyyy and ordered by start.
                    q = "select subperiod_pid,date_format(subperiodfrom,'%d-%m-%Y') as subperiod from tbl_periods " +
                        "join tbl_subperiods on period_pid=period_fid where book_fid='" + C.Str(ht["BookID"]) + "' " +
                        "and tbl_subperiods.company_fid=" + Users.CompanyId + " " +
                        "order by subperiodfrom";
                }
                else if (C.Str(ht["Type"]) == "CheckSubperiodExist")
                {
                    // Returns the subperiods, in books marked inuse=1 with ITBook not 1 for this
                    // company, whose range contains DOC; an empty result means no subperiod covers
                    // that date.
                    string DOC = C.Str(ht["DOC"]);
                    DOC = "'" + DAL.DataTier.yymmdd(DOC) + "'";
                    q = "select * from tbl_books join tbl_bookcompanywise on tbl_bookcompanywise.book_fid=book_pid " +
                        "join tbl_periods on tbl_periods.book_fid=book_pid and tbl_periods.company_fid=" + Users.CompanyId + " " +
                        "join tbl_subperiods on period_pid=period_fid " +
                        "where inuse=1 and tbl_bookcompanywise.company_fid=" + Users.CompanyId + " and ITBook <> 1 " +
                        "and subperiodfrom <=" + DOC + " and subperiodto>=" + DOC + " order by book_pid,subperiodfrom";
                   
                }
            }
            else if (o is string)
            {
                // Expected format is "rcmId|use|ids|filterFlag|keywords", for example
                // "12|use|0|true|pump;motor". val[0] is the master id, val[2] is "0" for all
                // components or a comma-separated id list, and val[4] holds semicolon-separated
                // search terms.
                string type = o.ToString();
                string[] val = type.Split(new[] { '|' });
                string dynamicfilter = "";
                // Any second field other than "use" leaves q empty.
                if (val[1] == "use")
                {
                    dynamicfilter = val[2];
                    
                    if (dynamicfilter == "0")
                    {
                        // Code recorded for the unrestricted search.
                        uni = "0281";
                        // cost is write-offs of type W (negated), plus those of type V, plus
                        // recorded cost, counting write-offs of the component and of its child
                        // components. Cost, accumulated depreciation and total depreciation are
                        // grouped under the parent id, or under the component itself when it has
                        // no parent.
                        q = @"select asset_pid,assetdescription,assetdetail_pid,assetcode,assetcode1,barcode,assetdetaildescription,

                           coalesce((select sum(round(assetwriteoffvalue/1,2))*-1 from tbl_assetwriteoff inner join tbl_assetwriteoffdetails ON assetwriteoff_pid=assetwriteoff_fid where type='W' and (assetdetail_fid= assetdetail_pid or tbl_assetwriteoffdetails.assetdetail_fid in (select assetdetail_pid from tbl_assetdetails as  tblad  where parentid=tbl_assetdetails.assetdetail_pid))),0)
                            +
                           coalesce((select sum(round(assetwriteoffvalue/1,2)) from tbl_assetwriteoff inner join tbl_assetwriteoffdetails ON assetwriteoff_pid=assetwriteoff_fid where type='V' and (assetdetail_fid= assetdetail_pid or tbl_assetwriteoffdetails.assetdetail_fid in (select assetdetail_pid from tbl_assetdetails as  tblad  where parentid=tbl_assetdetails.assetdetail_pid))),0)
                            +
                           ifnull((select sum(cost) as pid from tbl_assetcost join tbl_Assetdetails as innertbl on assetdetail_fid=innertbl.assetdetail_pid where assetdetail_fid=tbl_assetdetails.assetdetail_pid and tbl_assetcost.book_fid='book2' group by if(ifnull(innertbl.parentid,0)>0,innertbl.parentid,innertbl.assetdetail_pid)),0) as cost,

                           (select sum(accdep) as pid from tbl_assetcost join tbl_Assetdetails as innertbl on assetdetail_fid=innertbl.assetdetail_pid where assetdetail_fid=tbl_assetdetails.assetdetail_pid and tbl_assetcost.book_fid='book2' group by if(ifnull(innertbl.parentid,0)>0,innertbl.parentid,innertbl.assetdetail_pid)) as accdep,

                           (select sum(round((coalesce(depreciation,0)+coalesce(depadj,0)+coalesce(depdouble,0)+coalesce(deptriple,0)+coalesce(depaddl,0))/1,2)) from tbl_assetdetailbalances as tblBal join tbl_Assetdetails as innertbl on tblBal.assetdetail_fid=innertbl.assetdetail_pid  where tblbal.book_fid='Book2' and tblBal.assetdetail_fid=tbl_assetdetails.assetdetail_pid group by if(ifnull(innertbl.parentid,0)>0,innertbl.parentid,innertbl.assetdetail_pid)) as TotalDepreciation,

                           (select max(subperiodto) from tbl_assetdetailbalances as tblBal inner join tbl_subperiods on subperiod_fid=subperiod_pid where tblbal.book_fid='Book2' and tblBal.assetdetail_fid=assetdetail_pid) as DepreciationUpto,";
                        // Keeps components of the company in the user's locations that are not
                        // already in this change and were purchased on or before the master's date
                        // of change, excluding the two listed asset types.
                        q += " assetcategoryname " +
                        " from tbl_assets " +
                        " join tbl_assetdetails on asset_pid=asset_fid " +
                        " left join tbl_assetcost on tbl_assetcost.assetdetail_fid=assetdetail_pid and book_fid='book2'" +
                        " left join tbl_assetcategory on assetcategory_pid=assetcategory_fid" +
                        " where tbl_assets.company_fid='" + Users.CompanyId + "' " +
                        "and   assetdetail_pid not in (select entityid from tbl_retrochangedetails where rcm_fid=" + val[0] + ") " +
                        "and assetdetail_pid in (select assetdetail_pid from tbl_assetdetails," +
                        "tbl_assets where asset_pid=asset_fid and location_fid in (" + Users.Locations + ")) " +
                        "and purchasedate <=(select dateofchange from tbl_retrochangemaster where rcm_pid=" + val[0] + ") " +
                        "and assettype_fid not in('dependent','other')";
                    }
                    else
                    {
                        // Code recorded for the id-restricted search.
                        uni = "0282";
                        // The same column list as the unrestricted branch.
                        q = @"select asset_pid,assetdescription,assetdetail_pid,assetcode,assetcode1,barcode,assetdetaildescription,

                           coalesce((select sum(round(assetwriteoffvalue/1,2))*-1 from tbl_assetwriteoff inner join tbl_assetwriteoffdetails ON assetwriteoff_pid=assetwriteoff_fid where type='W' and (assetdetail_fid= assetdetail_pid or tbl_assetwriteoffdetails.assetdetail_fid in (select assetdetail_pid from tbl_assetdetails as  tblad  where parentid=tbl_assetdetails.assetdetail_pid))),0)
                            +
                           coalesce((select sum(round(assetwriteoffvalue/1,2)) from tbl_assetwriteoff inner join tbl_assetwriteoffdetails ON assetwriteoff_pid=assetwriteoff_fid where type='V' and (assetdetail_fid= assetdetail_pid or tbl_assetwriteoffdetails.assetdetail_fid in (select assetdetail_pid from tbl_assetdetails as  tblad  where parentid=tbl_assetdetails.assetdetail_pid))),0)
                            +
                           ifnull((select sum(cost) as pid from tbl_assetcost join tbl_Assetdetails as innertbl on assetdetail_fid=innertbl.assetdetail_pid where assetdetail_fid=tbl_assetdetails.assetdetail_pid and tbl_assetcost.book_fid='book2' group by if(ifnull(innertbl.parentid,0)>0,innertbl.parentid,innertbl.assetdetail_pid)),0) as cost,

                           (select sum(accdep) as pid from tbl_assetcost join tbl_Assetdetails as innertbl on assetdetail_fid=innertbl.assetdetail_pid where assetdetail_fid=tbl_assetdetails.assetdetail_pid and tbl_assetcost.book_fid='book2' group by if(ifnull(innertbl.parentid,0)>0,innertbl.parentid,innertbl.assetdetail_pid)) as accdep,

                           (select sum(round((coalesce(depreciation,0)+coalesce(depadj,0)+coalesce(depdouble,0)+coalesce(deptriple,0)+coalesce(depaddl,0))/1,2)) from tbl_assetdetailbalances as tblBal join tbl_Assetdetails as innertbl on tblBal.assetdetail_fid=innertbl.assetdetail_pid  where tblbal.book_fid='Book2' and tblBal.assetdetail_fid=tbl_assetdetails.assetdetail_pid group by if(ifnull(innertbl.parentid,0)>0,innertbl.parentid,innertbl.assetdetail_pid)) as TotalDepreciation,

                           (select max(subperiodto) from tbl_assetdetailbalances as tblBal inner join tbl_subperiods on subperiod_fid=subperiod_pid where tblbal.book_fid='Book2' and tblBal.assetdetail_fid=assetdetail_pid) as DepreciationUpto,";
                        // Same filters as the unrestricted branch, plus a limit to the component
                        // ids passed in val[2].
                        q += " assetcategoryname " +
                        " from tbl_assets " +
                        " join tbl_assetdetails on asset_pid=asset_fid " +
                        " left join tbl_assetcost on tbl_assetcost.assetdetail_fid=assetdetail_pid and book_fid='book2'" +
                        " left join tbl_assetcategory on assetcategory_pid=assetcategory_fid" +
                        " where tbl_assets.company_fid='" + Users.CompanyId + "' " +
                        "and   assetdetail_pid not in (select entityid from tbl_retrochangedetails where rcm_fid=" + val[0] + ") " +
                        "and assetdetail_pid in (" + val[2] + ") " +
                        "and assetdetail_pid in (select assetdetail_pid from tbl_assetdetails," +
                        "tbl_assets where asset_pid=asset_fid and location_fid in (" + Users.Locations + ")) " +
                        "and purchasedate <=(select dateofchange from tbl_retrochangemaster where rcm_pid=" + val[0] + ") " +
                        "and assettype_fid not in('dependent','other')";
                    }
                        
                    // The keyword filter applies only when the fourth field converts to true.
                    bool Filter = C.Bool(val[3]);
                    string Search = val[4]; string Keywords = "";
                    if (Filter)
                    {
                        // Empty entries from repeated or trailing semicolons are ignored in the
                        // loop below.
                        string[] keycombo = Search.Split(new[] { ';' });
                        for (int cnt = 0; cnt < keycombo.GetLength(0); cnt++)
                        {
                            if (keycombo[cnt] != "")
                            {
                                // The value LikeLiteral returns is placed directly after like with
                                // no quotes added around it.
                                string term = Conversion.C.LikeLiteral(keycombo[cnt]);
                                // Each term is matched against descriptions, both codes, barcode
                                // and cost, grouped in parentheses.
                                Keywords = Keywords +
                                    "  (tbl_assets.assetdescription like " + term +
                                    " or tbl_assetdetails.assetdetaildescription like " + term +
                                    " or tbl_assetdetails.assetcode like  " + term +
                                    " or tbl_assetdetails.assetcode1 like  " + term +
                                    " or tbl_assetcost.cost like  " + term +
                                    " or tbl_assetdetails.barcode like " + term + ") ";
                                // An "or" is added only when a later non-empty term exists; for
                                // "pump;;motor;" the result is "(…pump…) or (…motor…)" with no
                                // dangling or.
                                if (Array.FindIndex(keycombo, cnt + 1, s => s != "") >= 0)
                                {
                                    Keywords = Keywords + " or ";
                                }
                            }
                        }
                    }

                    if (Keywords != "")
                    {
                        // The whole keyword group is wrapped in parentheses so its ORs stay inside
                        // the AND chain of filters before it.
                        q = q + " and (" + Keywords + ")";
                    }
                    q = q + " order by assetdescription,assetdetaildescription";
                }
            }
            // Returns whatever the tier yields for the built query; Err holds any error.
            return dtr.ExecuteDataTable(q, out dtr.Err);
        }
        /// <summary>
        /// The argument must be a Hashtable. Type "RetroData" returns two tables; any other Type
        /// sends an empty query.
        /// </summary>
        public override DataSet SelectDataSet(object o)
        {
            string query = "";
            Hashtable ht = (Hashtable)o;
            string type = ht["Type"].ToString();
            if (type == "RetroData")
            {
                string DOC = C.Str(ht["DateOfChange"]);
                DOC = "'" + DAL.DataTier.yymmdd(DOC) + "'";
                string DOE = C.Str(ht["DateOfEffect"]);
                DOE = "'" + DAL.DataTier.yymmdd(DOE) + "'";
                // First table: subperiods of the book starting on or after the date of effect and
                // ending no later than the latest subperiod with balances that ends before the
                // date of change. If no such balance exists, the subquery is NULL and the first
                // table is empty.
                query = "select * from tbl_subperiods join tbl_periods on period_pid=period_fid where book_fid='" + C.Str(ht["BookID"]) + "' " +
                    "and tbl_periods.company_fid=" + Users.CompanyId + " " +
                    "and subperiodfrom >=" + DOE + " and subperiodto <=(select subperiodto from tbl_assetdetailbalances " +
                    "join tbl_Subperiods as innersub on subperiod_pid=subperiod_fid " +
                    "where tbl_assetdetailbalances.book_fid='" + C.Str(ht["BookID"]) + "' and tbl_assetdetailbalances.company_fid=" + Users.CompanyId + " " +
                    "and innersub.subperiodto <" + DOC + " " +
                    "order by innersub.subperiodto desc limit 1) order by subperiodfrom";
                // For asset changes, detail rows are joined with the new category's details for
                // the book, giving one row per matching category-details row.
                if (C.Str(ht["RetroType"]) == "ASSET")
                {
                    query = query + ";select *  from tbl_retrochangedetails " +
                        "join tbl_assetcategory on newcategory_fid=assetcategory_pid " +
                        "join tbl_assetcategorydetails on assetcategory_fid=assetcategory_pid " +
                        "where tbl_assetcategorydetails.book_fid='" + C.Str(ht["BookID"]) + "' and "+
                        " rcm_fid=" + C.Int(ht["RID"]); 
                }
                else
                {
                    // For other changes, the new method and rate are aliased to depmethod_fid and
                    // deprate so readers find them under the usual column names.
                    query = query + ";select *,newdepmethod as depmethod_fid,newrate as deprate   from tbl_retrochangedetails where rcm_fid=" + C.Int(ht["RID"]);
                }
            }
            return dtr.ExecuteDataSet(query, out dtr.Err);
        }
        /// <summary>
        /// Returns a SQL fragment beginning with " and " for a caller to append to its own WHERE
        /// clause; the caller's query must expose parentid and assetdetail_pid. An unknown Type
        /// returns an empty string.
        /// </summary>
        public override string GetStringData(object o)
        {
            Hashtable ht = (Hashtable)o;
            string type = ht["Type"].ToString();
            string q = "";
            if (type == "ComponentFilter")
            {
                // Keeps components whose top-level id (parentid, or their own id when there is
                // none) matches a changed component directly or through its parent.
                q = " and if(ifnull(parentid,0)=0,assetdetail_pid,parentid) in (select assetdetail_pid from tbl_retrochangedetails " +
                    "join tbl_assetdetails on assetdetail_pid=entityid or ifnull(parentid,0)=entityid where rcm_fid=" + C.Int(ht["RID"]) + ")";
            }
            else if (type == "AssetFilter")
            {
                // Keeps every component of the assets listed in the change.
                q = " and if(ifnull(parentid,0)=0,assetdetail_pid,parentid) in " +
                " (select assetdetail_pid from tbl_retrochangedetails " +
                "join tbl_assets on asset_pid=entityid " +
                "join tbl_assetdetails on asset_fid=asset_pid where rcm_fid=" + C.Int(ht["RID"]) + ")";
            }
            else if (type == "CategoryFilter")
            {
                // Keeps every component of assets currently in the changed categories.
                q = " and if(ifnull(parentid,0)=0,assetdetail_pid,parentid) in " +
                " (select assetdetail_pid from tbl_assetcategory join tbl_retrochangedetails on assetcategory_pid=entityid " +
                "join  tbl_assets on assetcategory_pid=assetcategory_fid " +
                "join tbl_assetdetails on asset_fid=asset_pid " +
                " where rcm_fid=" + C.Int(ht["RID"]) + ")";
            }
            return q;
        }
        /// <summary>
        /// Master deletes are refused while detail rows exist; detail deletes can first restore old
        /// values, then remove the detail rows and their retrospective data. Returns the UpdateDB
        /// count.
        /// </summary>
        public override int DeleteData(object o)
        {
            Hashtable ht = (Hashtable)o;
            string query = ""; string DOC = "";
            if (C.Str(ht["Type"]) == "RetroMasterDelete")
            {
                query = "select count(rcd_pid) from tbl_retrochangedetails where rcm_fid=" + C.Int(ht["ID"]);
                // Any remaining detail row stops the delete with a warning message and returns 0
                // before anything is removed.
                if (C.Int(dtr.GetExecuteScalar(query, out dtr.Err)) > 0)
                {
                    DisplayMessage.ShowMessage(2, "Please delete all details for this record first.", dtr.Err);
                    return 0; 
                }
                // The CAT, COMP and ASSET branches build the same two statements.
                if (C.Str(ht["MasterType"]) == "CAT")
                {
                    query = "delete from tbl_retrochangemaster where rcm_pid = " + C.Int(ht["ID"]) + ";";
                    query = query + "delete from tbl_retrochangedetails where rcm_fid = " + C.Int(ht["ID"]);
                }
                else if (C.Str(ht["MasterType"]) == "COMP")
                {
                    query = "delete from tbl_retrochangemaster where rcm_pid = " + C.Int(ht["ID"]) + ";";
                    query = query + "delete from tbl_retrochangedetails where rcm_fid = " + C.Int(ht["ID"]);
                }
                else if (C.Str(ht["MasterType"]) == "ASSET")
                {
                    query = "delete from tbl_retrochangemaster where rcm_pid = " + C.Int(ht["ID"]) + ";";
                    query = query + "delete from tbl_retrochangedetails where rcm_fid = " + C.Int(ht["ID"]);
                }
            }
            else if (C.Str(ht["Type"]) == "DeleteCategoryDetail")
            {
                // The date picks the category period whose old rate and method are restored.
                DOC = "'" + DAL.DataTier.yymmdd(C.Str(ht["DateOfChange"])) + "'";
                if (C.Bool(ht["UpdateChanges"]))
                {
                    // Restoring runs before the deletes because it reads olddepmethod and oldrate
                    // from the detail row being deleted; reversing the order would restore
                    // nothing.
                    query = "update tbl_assetcategorydetails join tbl_retrochangedetails on assetcategory_fid=entityid " +
                        "set depmethod_fid=olddepmethod,deprate=oldrate " +
                        "where rcd_pid=" + C.Int(ht["RID"]) + " and book_fid='" + C.Str(ht["BookID"]) + "' " +
                    "and period_fid=(select period_pid from tbl_periods where periodfrom <=" + DOC + " and periodto >=" + DOC + " and tbl_periods.book_fid='" + C.Str(ht["BookID"]) + "' and tbl_periods.company_fid=" + Users.CompanyId + " limit 1)";
                }

                // When UpdateChanges is false this starts with a bare ";", which is trimmed before
                // execution.
                query = query + ";delete from tbl_retrochangedetails where rcd_pid in (" + C.Str(ht["RID"]) + ")";
                // Removes this change's computed results, tagged with rcdtype CAT.
                query = query + ";delete from tbl_retrospectivedata where rcdtype='CAT' and  rcd_fid in (" + C.Str(ht["RID"]) + ")";
            }
            else if (C.Str(ht["Type"]) == "DeleteAsset")
            {
                DOC = "'" + DAL.DataTier.yymmdd(C.Str(ht["DateOfChange"])) + "'";
                if (C.Bool(ht["UpdateChanges"]))
                {
                    // Puts the asset back into its old category from the detail row, again before
                    // that row is deleted.
                    query = "update tbl_assets join tbl_retrochangedetails on asset_pid=entityid " +
                        "set assetcategory_fid=oldcategory_fid " +
                        "where rcd_pid=" + C.Int(ht["RID"]);
                }

                query = query + ";delete from tbl_retrochangedetails where rcd_pid in (" + C.Str(ht["RID"]) + ")";
                // Removes computed results tagged ASSET.
                query = query + ";delete from tbl_retrospectivedata where rcdtype='ASSET' and  rcd_fid in (" + C.Str(ht["RID"]) + ")";
            }
            else if (C.Str(ht["Type"]) == "DeleteComponent")
            {
                DOC = "'" + DAL.DataTier.yymmdd(C.Str(ht["DateOfChange"])) + "'";
                if (C.Bool(ht["UpdateChanges"]))
                {
                    // Restores the old rate and method on the component and on any child
                    // components, limited to the period that contains the date of change.
                    query = "update tbl_assetrates join tbl_assetdetails on assetdetail_fid=assetdetail_pid join tbl_retrochangedetails on (assetdetail_pid=entityid or ifnull(parentid,0)=entityid) " +
                        "set depmethod_fid=olddepmethod,deprate=oldrate " +
                        "where rcd_pid=" + C.Int(ht["RID"]) + " and book_fid='" + C.Str(ht["BookID"]) + "' " +
                    "and period_fid=(select period_pid from tbl_periods where periodfrom <=" + DOC + " and periodto >=" + DOC + " and tbl_periods.book_fid='" + C.Str(ht["BookID"]) + "' and tbl_periods.company_fid=" + Users.CompanyId + " limit 1)";
                }

                query = query + ";delete from tbl_retrochangedetails where rcd_pid in (" + C.Str(ht["RID"]) + ")";
                // Removes computed results tagged COMP.
                query = query + ";delete from tbl_retrospectivedata where rcdtype='COMP' and  rcd_fid in (" + C.Str(ht["RID"]) + ")";
            }
            // Example: ";delete …;delete …" becomes "delete …;delete …".
            query = query.Trim(new[] {';'});

             int count = dtr.UpdateDB(query, out dtr.Err);
            // Success is judged by a positive affected-row count.
            if (count > 0)
            {
                DisplayMessage.ShowMessage(1, "Record was successfully deleted.", dtr.Err);
            }
            else
            {
                int MessageType = 0;
                string UserMessage = "There was an error while processing the request.";
                DisplayMessage.ShowMessage(MessageType, UserMessage, "M" + Users.GPName + "D" + uni + dtr.Err);
            }
            return count;
        }
        /// <summary>
        /// A Hashtable saves an edited detail grid; any other argument is cast to RetroChangeMaster
        /// and updates that master row. Returns the UpdateDB count.
        /// </summary>
        public override int UpdateData(object o)
        {
            string q = "";

            if (o is Hashtable)
            {
                Hashtable ht = (Hashtable)o;
                // GridData holds the edited rows; each row appends its statements with a leading
                // ";".
                FieldNames.RetroChangeDetails[] a = (FieldNames.RetroChangeDetails[])ht["GridData"];
                string DOC = "'" + DAL.DataTier.yymmdd(C.Str(ht["DateOfChange"])) + "'";

                // Saves each row's new rate and method; with UpdateChanges, also writes them into
                // the category details for the period containing the date of change.
                if (C.Str(ht["Type"]) == "SaveCategoryGrid")
                {
                    for (int i = 0; i < a.Length; i++)
                    {
                        q = q + ";update tbl_retrochangedetails set " +
                            "  newrate=" + a[i].NewRate +
                            ",  newdepmethod='" + a[i].NewDepMethod + "' where rcd_pid=" + a[i].Rcd_pid;
                        if (C.Bool(ht["UpdateChanges"]))
                        {
                            q = q + ";update tbl_assetcategorydetails " +
                                "set depmethod_fid='" + a[i].NewDepMethod + "',deprate=" + a[i].NewRate + " " +
                                "where assetcategory_fid=" + a[i].EntityID + " and book_fid='" + C.Str(ht["BookID"]) + "' " +
                            "and period_fid=(select period_pid from tbl_periods where periodfrom <=" + DOC + " and periodto >=" + DOC + " and tbl_periods.book_fid='" + C.Str(ht["BookID"]) + "' and tbl_periods.company_fid=" + Users.CompanyId + " limit 1)";
                        }
                    }
                }
                else if (C.Str(ht["Type"]) == "SaveAssetGrid")
                {
                    // Saves each row's new category; with UpdateChanges, also moves the live asset
                    // into that category.
                    for (int i = 0; i < a.Length; i++)
                    {
                        q = q + ";update tbl_retrochangedetails set " +
                            "  newcategory_fid=" + a[i].NewCategory_fid +
                            " where rcd_pid=" + a[i].Rcd_pid;
                        if (C.Bool(ht["UpdateChanges"]))
                        {
                            q = q + ";update tbl_assets set assetcategory_fid=" + a[i].NewCategory_fid + " where asset_pid=" + a[i].EntityID;
                        }
                    }
                }
                else if (C.Str(ht["Type"]) == "SaveComponentGrid")
                {
                    // Saves each row's new rate and method on the detail row.
                    for (int i = 0; i < a.Length; i++)
                    {
                        q = q + ";update tbl_retrochangedetails set " +
                            "  newrate=" + a[i].NewRate +
                            ",  newdepmethod='" + a[i].NewDepMethod + "' where rcd_pid=" + a[i].Rcd_pid;
                        if (C.Bool(ht["UpdateChanges"]))
                        {
                            // Sets defaultdeprate to 0 so the per-component rate, not the category
                            // rate, applies (the AddComponents query reads rates by this rule);
                            // this covers the component and its child components.
                            q = q + ";update tbl_assetrates join tbl_assetdetails on assetdetail_pid=assetdetail_fid " +
                                "set defaultdeprate=0,depmethod_fid='" + a[i].NewDepMethod + "',deprate=" + a[i].NewRate + " " +
                                "where book_fid='" + C.Str(ht["BookID"]) + "' and  (assetdetail_pid=" + a[i].EntityID + " or parentid=" + a[i].EntityID + ")" +
                            " and period_fid=(select period_pid from tbl_periods where periodfrom <=" + DOC + " and periodto >=" + DOC + " and tbl_periods.book_fid='" + C.Str(ht["BookID"]) + "' and tbl_periods.company_fid=" + Users.CompanyId + " limit 1)";
                        }
                    }
                }

                // An empty grid or an unknown Type leaves q empty after trimming.
                q = q.Trim(new[] { ' ',';' });

                int count = dtr.UpdateDB(q, out dtr.Err);
                // A positive row count is treated as success.
                if (count > 0)
                {
                    DisplayMessage.ShowMessage(1, "Records successfully updated.", dtr.Err);
                }
                else
                {
                    int MessageType = 0;
                    string UserMessage = "There was an error while processing the request.";
                    DisplayMessage.ShowMessage(MessageType, UserMessage, "M" + Users.GPName + "U" + uni + dtr.Err);
                }
                return count;
            } 
            else
            {
                FieldNames.RetroChangeMaster m = (FieldNames.RetroChangeMaster)o;
                string DOC = m.DateOfChange;
                if (C.IsEmpty(DOC))
                {
                    DOC = "null";
                }
                else
                {
                    DOC = "'" + DAL.DataTier.yymmdd(DOC) + "'";
                }
                // Code recorded for master-row failures.
                uni = "0261";

                // Only the date of effect, subperiod and description are changed; change type,
                // date of change and book keep their stored values.
                q = "update  tbl_retrochangemaster set dateofeffect='" + m.DateOfEffect + "',subperiod_fid=" + 
                    m.SubPeriodId + ",description='" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(C.Str(m.Description)) + "' " +
                    "where rcm_pid=" + m.Rcm_pid;

                // Success is judged by the affected-row count, and that count is returned.
                int count = dtr.UpdateDB(q, out dtr.Err);
                if (count > 0)
                {
                    DisplayMessage.ShowMessage(1, "Record was successfully updated.", dtr.Err);
                }
                else
                {
                    int MessageType = 0;
                    string UserMessage = "There was an error while processing the request.";
                    DisplayMessage.ShowMessage(MessageType, UserMessage, "M" + Users.GPName + "U" + uni + dtr.Err);
                }
                return count;
            }
        }
        #endregion
          
    }
}
