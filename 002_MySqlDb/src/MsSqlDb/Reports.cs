/*
 * Builds the data behind many fixed-asset reports from a Hashtable of parameters. ReturnDsReports
 * dispatches on the "type" entry. Each branch concatenates SQL into the shared sqlData field, and
 * FillDataset runs that text into a named table of a new dsReports. Some branches then
 * post-process the filled rows in C#: end and net balances, previous-period merges, placeholder
 * rows, or relocation splits through CreateNewRow and SetRatio. Most branches finish by adding one
 * dtCommon heading row with company, period, scale and currency text. Because FillDataset reads
 * sqlData rather than taking an argument, every query must be fully assigned before the fill that
 * consumes it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using DAL;
using Conversion;


namespace MsSqlDb
{
    /// <summary>
    /// A FamsData subclass whose override turns a parameter Hashtable into a filled dsReports.
    /// Three instance fields carry state across calls: dtr runs ad hoc queries, sqlData hands the
    /// current query text to FillDataset, and uni keeps whichever code a branch last assigned.
    /// </summary>
    public class Reports:FamsData
    {
        /// <summary>
        /// This MSDataTier instance is used only by the book-wise schedule branch. There,
        /// ExecuteDataTable runs the previous-balance and previous-year queries into standalone
        /// DataTables outside the dsReports, and the Err field receives any error text through the
        /// out argument.
        /// </summary>
        MSDataTier dtr = new MSDataTier();
        /// <summary>
        /// Holds the query text that FillDataset executes. FillDataset takes no SQL parameter, so
        /// each branch must finish building this string before calling it. The DepComparison and
        /// DepCalculationLoc branches reassign it between two fills. Whatever text is left here
        /// when FillDataset runs is what the adapter sends.
        /// </summary>
        string sqlData = "";
        /// <summary>
        /// Holds a fixed code string that some branches assign before building their query. As a
        /// field it keeps its last value between calls, so branches that do not assign it leave the
        /// previous report's code in place.
        /// </summary>
        string uni = "";
        /// <summary>
        /// Dispatches on values["type"] to one report branch. Most tests are exact, case-sensitive
        /// string comparisons; the book-wise schedules use StartsWith. Each branch builds SQL into
        /// sqlData, fills one or more named tables of a new dsReports, and usually appends a single
        /// dtCommon heading row before returning. The argument must be a Hashtable, because the
        /// cast throws InvalidCastException for any other object. A type that matches no branch
        /// returns null.
        /// </summary>
        public override dsReports ReturnDsReports(object o)
        {
            // The Hashtable indexer returns null for an absent key instead of throwing. Optional
            // parameters are therefore tested with Contains or ContainsKey first. Keys read
            // without such a test are required by the branch that reads them.
            Hashtable values = (Hashtable)o;
            // This is the lookup-list report. The name, id, tblname and orderby values are spliced
            // into the SQL unquoted, so the caller supplies them as column expressions and
            // identifiers. headername is wrapped in quotes and becomes a constant column. For
            // example, name "locationname", id "location_pid" and tblname "tbl_location" return
            // one row per location, with the heading repeated on each row.
            if (C.Str(values["type"]) == "master")
            {
                uni = "1101";
                // The company name is embedded as a constant column on every row. This lets the
                // master layouts print it without a dtCommon heading row, which this branch never
                // adds.
                sqlData = "select (" + values["name"] + ") as name, (" + values["id"] + ") as id, ('" + values["headername"] + "') as headername, ('" + Users.CompanyName + "') as company from " + values["tblname"] + " order by " + values["orderby"];
                dsReports ds1 = new dsReports();
                // Rows land in dtMasterFields. The row count read on the next line has no effect
                // on the returned dataset.
                this.FillDataset(ref  ds1, "dtMasterFields");
                int a = ds1.Tables["dtMasterFields"].Rows.Count;
                return ds1;
            }
            else if (C.Str(values["type"]) == "masterdetail")
            {
                uni = "1102";
                sqlData = "select (" + values["name"] + ") as name, (" + values["id"] + ") as id, ('" + values["headername"] + "') as headername, ('" + Users.CompanyName + "') as company, (" + values["address"] + ") as address, (" + values["contactno1"] + ") as contactno1, (" + values["contactno2"] + ") as contactno2, (" + values["mobileno"] + ") as mobileno, (" + values["email"] + ") as email, (" + values["website"] + ") as website from " + values["tblname"] + " order by " + values["orderby"];
                dsReports ds1 = new dsReports();
                this.FillDataset(ref  ds1, "dtMasterFields");
                int a = ds1.Tables["dtMasterFields"].Rows.Count;
                return ds1;
            }
            else if (C.Str(values["type"]) == "acquisitionvoucher")
            {
                // Acquisition voucher report. It lists asset detail lines with their voucher,
                // vendor, location and unit data, with money columns scaled by amount. A dtCommon
                // row follows with company name, logo, period wording and scale text.
                uni = "1103";
                // amount is the display scale. Every money column in this query is divided by it
                // and rounded to two decimals in SQL, so with amount 1000 a stored cost of 254321
                // appears as 254.32. amount must be non-zero because it is written into the SQL
                // text as a divisor.
                int amount = C.Int(values["amount"]);
                // The right-join chain keeps detail rows that have no voucher; their voucher
                // columns come back null. The cost join is tied to the requested book. The where
                // clause on tbl_assetdetails.Company_fid limits rows to the current company and
                // drops rows that have no detail record. IsNULL and the case expressions turn
                // missing amounts into 0 before scaling.
                sqlData = "select (round(IsNULL(cost,0)/" + amount + ",2)) as cost, (round(IsNULL(accdep,0)/ " + amount + ",2)) as accdep, usedate,purchasedate,asset_fid,assetdetail_pid,assetcode,assetdetaildescription as assetdescription, voucherdate, (cast(round(quantity,0) as varchar)+' '+case when(measurementunitname is null) then '' else measurementunitname end) as measurementunitname , (round((case when(cenvat is null) then 0 else cenvat end)/ " + amount + ",2)) as cenvat,(round((case when(forexloss is null) then 0 else forexloss end)/ " + amount + ",2)) as forexloss, (round((case when(voucheramount is null) then 0 else voucheramount end)/ " + amount + ",2)) as voucheramount,location_fid,locationname,voucherdate, PONo, PODate, assetvouchervendorname, voucherbillno, voucherbilldate,  voucherparticulars, voucherremarks from tbl_assetvouchers right join tbl_assetdetails on tbl_assetvouchers.assetdetail_fid = assetdetail_pid right join tbl_assetcost on assetdetail_pid = tbl_assetcost.assetdetail_fid and tbl_assetcost.book_fid = '" + C.Str(values["book"]) + "' right join tbl_assets on asset_fid = asset_pid left join tbl_assetvouchervendor on vouchervendor_fid = assetvouchervendor_pid left join tbl_location on location_fid = location_pid left join   tbl_measurementunit on measurementunit_pid =  measurementunit_fid  where  tbl_assetdetails.Company_fid = '" + Users.CompanyId + "'";
                // values["query"] carries a ready-made SQL predicate. The literal "0" means no
                // extra filter. Any other value is appended after "and", so it must be a complete
                // boolean condition written against the columns of this join.
                if (C.Str(values["query"]) != "0")
                {
                    sqlData = sqlData + " and " + C.Str(values["query"]);
                }
                // Ordering by voucherdate and then assetdetail_pid groups the lines of one date
                // together and keeps their order the same from run to run. It is appended after
                // the optional predicate, so the predicate stays inside the where clause.
                sqlData = sqlData + " order by voucherdate,assetdetail_pid";
                dsReports ds1 = new dsReports();
                // Rows go into dtAcquisitionDate, the same table the acquisitiondate branch fills,
                // so both reports share one row layout in dsReports.
                this.FillDataset(ref  ds1, "dtAcquisitionDate");
                int a = ds1.Tables[0].Rows.Count;
                // NewRow only builds a detached row with dtCommon's schema. The report cannot see
                // the row until Rows.Add at the end of the branch, so every heading column must be
                // set before that call.
                DataRow dr = ds1.Tables["dtCommon"].NewRow();
                dr["companyname"] = Users.CompanyName;
                dr["companylogo"] = Users.Companylogo;
                // The period wording depends on which keys are present. With both bounds it reads
                // "For period from A to B" and fills datefrom and dateto. With only
                // acquisitionfrom it reads "For period upto A". With neither, periodname is empty
                // and the date columns stay unset. This only labels the report; any date filtering
                // has to be inside values["query"].
                if (values.ContainsKey("acquisitionfrom") && values.ContainsKey("acquisitionto"))
                {
                    dr["periodname"] = "For period from " + (C.Str(values["acquisitionfrom"])) + " to " + C.Str(values["acquisitionto"]) + "";
                    dr["datefrom"] = C.Str(values["acquisitionfrom"]);
                    dr["dateto"] = C.Str(values["acquisitionto"]);
                }
                else if (values.ContainsKey("acquisitionfrom"))
                {
                    dr["datefrom"] = C.Str(values["acquisitionfrom"]);
                    dr["periodname"] = "For period upto " + C.Str(values["acquisitionfrom"]) + "";
                }
                else
                {
                    dr["periodname"] = "";
                }
                dr["amount"] = amount;
                // The scale text is the currency followed by the lowercased word in brackets. For
                // example, amountinwords "Thousand" yields the currency followed by " ( in
                // thousand)". This branch adds no trailing "s", unlike the other branches.
                dr["amountinwords"] = Users.Currency + " ( in " + C.Str(values["amountinwords"]).ToLower() + ")";
                ds1.Tables["dtCommon"].Rows.Add(dr);
                return ds1;
            }
            else if (C.Str(values["type"]) == "acquisitiondate")
            {
                // Acquisition register ordered by purchase date. It starts from tbl_assetdetails
                // with inner joins to tbl_assets and to the requested book's cost row, so a detail
                // appears only when both exist.
                int amount = C.Int(values["amount"]);
                uni = "1104";
                // Money columns are null-safe and scaled by amount, as in the voucher report. The
                // companyname column here carries tbl_assetdetails.company_fid, the id; the
                // display name goes into dtCommon below.
                sqlData = "select (round((case when(cost is null) then 0 else cost end)/ " + amount + ",2)) as cost,(round((case when(accdep is null) then 0 else accdep end)/ " + amount + ",2)) as accdep, usedate,purchasedate,asset_fid,assetdetail_pid,assetcode,assetdetaildescription as assetdescription,(cast(round(quantity,0) as varchar)+' '+case when(measurementunitname is null) then '' else measurementunitname end) as measurementunitname ,(round((case when(cenvat is null) then 0 else cenvat end)/ " + amount + ",2)) as  cenvat,(round((case when(forexloss is null) then 0 else forexloss end)/ " + amount + ",2)) as  forexloss,location_fid,locationname,tbl_assetdetails.company_fid as companyname from tbl_assetdetails join tbl_assets on asset_fid = asset_pid join tbl_assetcost on assetdetail_pid = assetdetail_fid and tbl_assetcost.book_fid = '" + C.Str(values["book"]) + "' left join tbl_location on location_pid = location_fid left join tbl_measurementunit on measurementunit_pid =  measurementunit_fid where tbl_assetdetails.Company_fid = '" + Users.CompanyId + "'";
                if (C.Str(values["query"]) != "0")
                {
                    sqlData = sqlData + " and " + C.Str(values["query"]);
                }
                // The ordering is appended after the optional predicate from values["query"], so
                // that predicate stays inside the where clause.
                sqlData = sqlData + " order by purchasedate,assetdetail_pid ";
                dsReports ds1 = new dsReports();
                this.FillDataset(ref  ds1, "dtAcquisitionDate");
                int a = ds1.Tables[0].Rows.Count;
                DataRow dr = ds1.Tables["dtCommon"].NewRow();
                dr["companyname"] = Users.CompanyName;
                dr["companylogo"] = Users.Companylogo;
                if (values.ContainsKey("acquisitionfrom") && values.ContainsKey("acquisitionto"))
                {
                    dr["periodname"] = "For period from " + (C.Str(values["acquisitionfrom"])) + " to " + C.Str(values["acquisitionto"]) + "";
                    dr["datefrom"] = C.Str(values["acquisitionfrom"]);
                    dr["dateto"] = C.Str(values["acquisitionto"]);
                }
                else if (values.ContainsKey("acquisitionfrom"))
                {
                    dr["datefrom"] = C.Str(values["acquisitionfrom"]);
                    dr["periodname"] = "For period upto " + C.Str(values["acquisitionfrom"]) + "";
                }
                else
                {
                    dr["periodname"] = "";
                }
                dr["amount"] = amount;
                // Unlike the voucher branch, a trailing "s" is added, so amountinwords "Thousand"
                // gives the currency followed by " ( in thousands )".
                dr["amountinwords"] = Users.Currency + " ( in " + C.Str(values["amountinwords"]).ToLower() + "s )";
                ds1.Tables["dtCommon"].Rows.Add(dr);
                return ds1;
            }
            else if (C.Str(values["type"]) == "discard")
            {
                // Discard report in two layouts chosen by reptype. sqlData is reset first because
                // the field still holds the text of the previous call. Each layout then assigns
                // its own base query before the shared filters are appended.
                sqlData = "";
                string book = "";
                string selectedAssetDetails = "";
                string otherCond = "";
                // The book and the asset id list are read only when commonfilterids is supplied.
                // The WithDetails query uses both, so callers of that layout are expected to pass
                // commonfilterids together with book.
                if (values.Contains("commonfilterids"))
                {
                    book = C.Str(values["book"]);
                    selectedAssetDetails = C.Str(values["commonfilterids"]);
                }
                // amount defaults to 1, which leaves money unscaled. When the key is present,
                // Convert.ToInt32 parses its string form, so a non-numeric value throws
                // FormatException before any query runs.
                int amount = 1;
                if (values.Contains("amount"))
                {
                    amount = Convert.ToInt32(values["amount"].ToString());
                }
                // The WithDetails layout returns one row per discarded asset line. It joins the
                // discard header to its lines, the asset and detail records, the book's cost row
                // and the measurement unit. Quantity is rendered as the quantity rounded to whole
                // units, a space, and the unit name.
                if (C.Str(values["reptype"]) == "WithDetails")
                {
                    uni = "1105";
                    sqlData = "select  assetdiscard_pid,(round((case when(discardvalue is null) then 0 else discardvalue end)/ " + amount + ",2)) as discardvalue,assetdiscardremarks,(round((case when(cost is null) then 0 else cost end)/ " + amount + ",2)) as cost,asset_fid,assetdetail_pid,assetcode,assetdetaildescription as assetdescription, purchasedate,(cast(round(quantity,0) as varchar)+' ' + case when(measurementunitname is null) then '' else measurementunitname end) as quantity,assetdiscarddate from tbl_assetdiscard left join tbl_assetdiscarddetails  on  assetdiscard_pid=assetdiscard_fid left join tbl_assetdetails on tbl_assetdiscarddetails.assetdetail_fid=assetdetail_pid left join tbl_assets on asset_fid = asset_pid join tbl_assetcost on  assetdetail_pid=tbl_assetcost.assetdetail_fid and tbl_assetcost.book_fid = '" + book + "' join tbl_measurementunit on measurementunit_pid=measurementunit_fid where tbl_assetdiscard.company_fid=" + Users.CompanyId;

                    // A commonfilterids value of "0" selects all assets. Any other value is placed
                    // inside IN (...) as-is, so it must be a comma-separated id list; for example
                    // "12,15" restricts the report to assetdetail_pid 12 and 15.
                    if (C.Str(values["commonfilterids"]) != "0")
                    {
                        sqlData = sqlData + " and assetdetail_pid in (" + selectedAssetDetails + ")";
                    }
                    // The ordering is held in otherCond rather than appended now. This lets the
                    // date and sub-filter conditions below still join the where clause before it.
                    otherCond = " order by assetdiscarddate";
                }
                else if (C.Str(values["reptype"]) == "WithoutDetails")
                {
                    uni = "1106";
                    // The WithoutDetails layout returns one row per discard document, with
                    // assetcount counting its detail lines. discardvalue is in the group by so its
                    // scaled value can be selected next to the aggregate.
                    sqlData = "SELECT count(assetdiscarddetail_pid) as assetcount,assetdiscard_pid,assetdiscarddate,assetdiscardremarks,(round((case when(discardvalue is null) then 0 else discardvalue end)/ " + amount + ",2)) as totalsum FROM tbl_assetdiscard left join tbl_assetdiscarddetails on  assetdiscard_pid=assetdiscard_fid where tbl_assetdiscard.company_fid=" + Users.CompanyId;
                    otherCond = " group by assetdiscard_pid,assetdiscarddate,assetdiscardremarks,discardvalue order by assetdiscarddate";
                }
                // With both dates the filter is an inclusive between range. With only discardfrom
                // it becomes assetdiscarddate >= discardfrom. Each date passes through
                // MSDataTier.yymmdd before it is quoted into the text.
                if (values.ContainsKey("discardfrom") && values.ContainsKey("discardto"))
                {
                    sqlData = sqlData + " and assetdiscarddate between '" + (MSDataTier.yymmdd(C.Str(values["discardfrom"]))) + "' and '" + MSDataTier.yymmdd(C.Str(values["discardto"])) + "'";
                }
                else if (values.ContainsKey("discardfrom"))
                {
                    sqlData = sqlData + " and assetdiscarddate >='" + (MSDataTier.yymmdd(C.Str(values["discardfrom"]))) + "'";
                }
                // subfilterids narrows the report to particular discard documents. Like
                // commonfilterids, it must be a comma-separated id list because it goes straight
                // into IN (...).
                if (values.Contains("subfilterids"))
                {
                    sqlData = sqlData + " and assetdiscard_pid in (" + values["subfilterids"] + ")";
                }
                // otherCond is appended last so the group by and order by follow every where
                // condition. Appending it before a filter would place "and ..." after the order
                // by, and the statement would not parse.
                sqlData = sqlData + otherCond;
                dsReports ds1 = new dsReports();
                this.FillDataset(ref  ds1, "dtDiscard");
                int a = ds1.Tables[0].Rows.Count;
                DataRow dr = ds1.Tables["dtCommon"].NewRow();
                dr["companyname"] = Users.CompanyName;
                dr["companylogo"] = Users.Companylogo;
                // A lone discardfrom is labelled "For period from A", which matches the >= filter
                // above. datefrom and dateto receive the raw Hashtable values here, not converted
                // strings.
                if (values.ContainsKey("discardfrom") && values.ContainsKey("discardto"))
                {
                    dr["periodname"] = "For period from " + (C.Str(values["discardfrom"])) + " to " + C.Str(values["discardto"]) + "";
                    dr["datefrom"] = values["discardfrom"];
                    dr["dateto"] = values["discardto"];
                }
                else if (values.ContainsKey("discardfrom"))
                {
                    dr["datefrom"] = values["discardfrom"];
                    dr["periodname"] = "For period from " + C.Str(values["discardfrom"]) + "";
                }
                else
                {
                    dr["periodname"] = "";
                }
                // amountinwords and amount are optional in this branch. When either key is absent,
                // the matching dtCommon column is left unset.
                if (values.ContainsKey("amountinwords"))
                {
                    dr["amountinwords"] = Users.Currency + " ( in " + C.Str(values["amountinwords"]).ToLower() + "s )";
                }
                if (values.ContainsKey("amount"))
                {
                    dr["amount"] = values["amount"];
                }
                ds1.Tables["dtCommon"].Rows.Add(dr);
                return ds1;
            }
            else if (C.Str(values["type"]) == "sales")
            {
                // Sales report built like the discard branch, with the buyer taken from tbl_party.
                // Every join in the WithDetails layout is a left join, so a sold line with no cost
                // row for the book still appears, with cost 0.
                sqlData = "";
                string book = "";
                string selectedAssetDetails = "";
                string otherCond = "";
                if (values.Contains("commonfilterids"))
                {
                    book = C.Str(values["book"]);
                    selectedAssetDetails = C.Str(values["commonfilterids"]);
                }
                int amount = 1;
                if (values.Contains("amount"))
                {
                    amount = Convert.ToInt32(values["amount"].ToString());
                }
                // The detailed layout lists each sold asset line with its scaled cost and sale
                // value, its party, and its quantity text, ordered by sale date once the filters
                // below are in place.
                if (C.Str(values["reptype"]) == "WithDetails")
                {
                    uni = "1107";
                    sqlData = "select assetsale_pid,partyname,(round((case when(cost is null) then 0 else cost end)/ " + amount + ",2)) as cost,asset_fid,assetdetail_pid,assetcode,assetdetaildescription as assetdescription, purchasedate,(cast(round(quantity,0) as varchar)+' '+case when (measurementunitname is null) then '' else measurementunitname end) as quantity, assetsaledate, party_fid, assetsaleremarks, (round((case when(assetsalevalue is null) then 0 else assetsalevalue end)/ " + amount + ",2)) as assetsalevalue from tbl_assetsale left join tbl_assetsaledetails on assetsale_pid=assetsale_fid left join tbl_assetdetails on tbl_assetsaledetails.assetdetail_fid=assetdetail_pid left join tbl_assets on asset_fid = asset_pid left join tbl_measurementunit on measurementunit_pid=measurementunit_fid left join tbl_assetcost on  assetdetail_pid=tbl_assetcost.assetdetail_fid and  tbl_assetcost.book_fid = '" + book + "' left join tbl_party on  party_pid=party_fid where tbl_assetsale.company_fid=" + Users.CompanyId;
                    if (C.Str(values["commonfilterids"]) != "0")
                    {
                        sqlData = sqlData + " and assetdetail_pid in (" + selectedAssetDetails + ")";
                    }
                    otherCond = " order by assetsaledate";
                }
                else if (C.Str(values["reptype"]) == "WithoutDetails")
                {
                    uni = "1108";
                    // The summary layout returns one row per sale document. partyname and
                    // party_fid are grouped so each sale keeps its buyer, and assetcount counts
                    // its detail lines.
                    sqlData = "SELECT count(assetsaledetail_pid) as assetcount,assetsale_pid,assetsaledate,assetsaleremarks,(round((case when(assetsalevalue is null) then 0 else assetsalevalue end)/ " + amount + ",2)) as totalsum ,partyname,party_fid FROM tbl_assetsale left join tbl_assetsaledetails on  assetsale_pid=assetsale_fid left join tbl_party on party_fid=party_pid where tbl_assetsale.company_fid=" + Users.CompanyId;
                    otherCond = " group by assetsale_pid,assetsaledate,assetsaleremarks,assetsalevalue,partyname,party_fid order by assetsaledate";
                }
                // With both bounds the filter is an inclusive range. A lone salesfrom becomes an
                // upper bound (assetsaledate <= salesfrom), which matches the "upto" heading
                // written below.
                if (values.ContainsKey("salesfrom") && values.ContainsKey("salesto"))
                {
                    sqlData = sqlData + " and (assetsaledate between '" + (MSDataTier.yymmdd(C.Str(values["salesfrom"]))) + "' and '" + (MSDataTier.yymmdd(C.Str(values["salesto"]))) + "')";
                }
                else if (values.ContainsKey("salesfrom"))
                {
                    sqlData = sqlData + " and assetsaledate <='" + MSDataTier.yymmdd(C.Str(values["salesfrom"])) + "'";
                }
                // salespartyid restricts the report to one buyer. It is placed into the SQL
                // unquoted, so it must be a numeric id.
                if (values.Contains("salespartyid"))
                {
                    sqlData = sqlData + " and party_fid=" + C.Str(values["salespartyid"]) + "";
                }
                // subfilterids narrows the report to chosen sale documents by assetsale_pid, again
                // as a comma-separated list.
                if (values.Contains("subfilterids"))
                {
                    sqlData = sqlData + " and assetsale_pid in (" + values["subfilterids"] + ")";
                }
                sqlData = sqlData + otherCond;
                dsReports ds1 = new dsReports();
                this.FillDataset(ref  ds1, "dtSales");
                int a = ds1.Tables[0].Rows.Count;
                DataRow dr = ds1.Tables["dtCommon"].NewRow();
                dr["companyname"] = Users.CompanyName;
                dr["companylogo"] = Users.Companylogo;
                if (values.ContainsKey("salesfrom") && values.ContainsKey("salesto"))
                {
                    dr["periodname"] = "For period from " + (C.Str(values["salesfrom"])) + " to " + C.Str(values["salesto"]) + "";
                    dr["datefrom"] = values["salesfrom"];
                    dr["dateto"] = values["salesto"];
                }
                else if (values.ContainsKey("salesfrom"))
                {
                    dr["datefrom"] = values["salesfrom"];
                    dr["periodname"] = "For period upto " + C.Str(values["salesfrom"]) + "";
                }
                else
                {
                    dr["periodname"] = "";
                }
                if (values.ContainsKey("amountinwords"))
                {
                    dr["amountinwords"] = Users.Currency + " ( in " + C.Str(values["amountinwords"]).ToLower() + "s )";
                }
                if (values.ContainsKey("amount"))
                {
                    dr["amount"] = values["amount"];
                }
                ds1.Tables["dtCommon"].Rows.Add(dr);
                return ds1;
            }
            else if (C.Str(values["type"]) == "writeoff")
            {
                // Write-off report. Unlike the discard and sales branches, it reads the book
                // directly from values["book"] inside the detailed query, whether or not
                // commonfilterids is present.
                sqlData = "";
                string selectedAssetDetails = "";
                string otherCond = "";
                if (values.Contains("commonfilterids"))
                {
                    selectedAssetDetails = C.Str(values["commonfilterids"]);
                }
                int amount = 1;
                if (values.Contains("amount"))
                {
                    amount = Convert.ToInt32(values["amount"].ToString());
                }
                if (C.Str(values["reptype"]) == "WithDetails")
                {
                    uni = "1109";
                    // The type code is turned into text in SQL. 'W' becomes "Write Off", 'V'
                    // becomes "Value adjustment", and every other value, including null, becomes
                    // "Depreciation adjustment".
                    sqlData = "select assetwriteoff_pid,(round((case when(cost is null) then 0 else cost end)/ " + amount + ",2))as cost,asset_fid,assetdetail_pid,assetcode,assetdetaildescription as assetdescription, purchasedate, (cast(round(quantity,0) as varchar)+' '+case when (measurementunitname is null) then '' else measurementunitname end) as quantity, assetwriteoffdate, assetwriteoffremarks, (round((case when(assetwriteoffvalue is null) then 0 else assetwriteoffvalue end)/ " + amount + ",2)) as assetwriteoffvalue,(select case WHEN type = 'W' THEN 'Write Off' WHEN type = 'V' THEN 'Value adjustment' ELSE 'Depreciation adjustment' END ) as assetwriteofftype from tbl_assetwriteoff left join tbl_assetwriteoffdetails on assetwriteoff_pid = assetwriteoff_fid left join tbl_assetdetails on tbl_assetwriteoffdetails.assetdetail_fid=assetdetail_pid left join tbl_assets on asset_fid=asset_pid left join tbl_measurementunit on  measurementunit_pid=measurementunit_fid left join tbl_assetcost on tbl_assetcost.assetdetail_fid =assetdetail_pid  and tbl_assetcost.book_fid = '" + C.Str(values["book"]) + "' where tbl_assetwriteoff.company_fid=" + Users.CompanyId;
                    if (C.Str(values["commonfilterids"]) != "0")
                    {
                        sqlData = sqlData + " and assetdetail_pid in (" + selectedAssetDetails + ")";
                    }
                    otherCond = " order by assetwriteoffdate";
                }
                else if (C.Str(values["reptype"]) == "WithoutDetails")
                {
                    uni = "1110";
                    // The summary row per write-off document counts its detail lines and carries
                    // the scaled write-off value and the same type text as the detailed layout.
                    sqlData = "SELECT count(assetwriteoffdetail_pid) as assetcount,(round((case when(assetwriteoffvalue is null) then 0 else assetwriteoffvalue end)/ " + amount + ",2)) as assetwriteoffvalue, assetwriteoff_pid,assetwriteoffdate,assetwriteoffremarks,(select case WHEN type = 'W' THEN 'Write Off' WHEN type = 'V' THEN 'Value adjustment' ELSE 'Depreciation adjustment' END ) as assetwriteofftype FROM tbl_assetwriteoff left join tbl_assetwriteoffdetails on assetwriteoff_pid=assetwriteoff_fid where tbl_assetwriteoff.company_fid=" + Users.CompanyId;
                    // type is part of the group by because the summary selects the case expression
                    // built on it. The write-off value is grouped too, so it can be selected
                    // beside the count.
                    otherCond = "  group by assetwriteoff_pid,assetwriteoffvalue,assetwriteoffdate,assetwriteoffremarks,type order by assetwriteoffdate";
                }
                // With both dates the filter is an inclusive range. A lone writeofffrom is an
                // upper bound (<=), and the heading labels it "upto".
                if (values.ContainsKey("writeofffrom") && values.ContainsKey("writeoffto"))
                {
                    sqlData = sqlData + " and (assetwriteoffdate between '" + (MSDataTier.yymmdd(C.Str(values["writeofffrom"]))) + "' and '" + MSDataTier.yymmdd(C.Str(values["writeoffto"])) + "')";
                }
                else if (values.ContainsKey("writeofffrom"))
                {
                    sqlData = sqlData + " and assetwriteoffdate <='" + (MSDataTier.yymmdd(C.Str(values["writeofffrom"]))) + "'";
                }
                // writeofftype filters on the stored code, so the caller must pass a code such as
                // W or V, not the display text produced by the case expression.
                if (values.Contains("writeofftype"))
                {
                    sqlData = sqlData + " and type = '" + C.Str(values["writeofftype"]) + "'";
                }
                if (values.Contains("subfilterids"))
                {
                    sqlData = sqlData + " and assetwriteoff_pid in (" + values["subfilterids"] + ")";
                }
                sqlData = sqlData + otherCond;
                dsReports ds1 = new dsReports();
                this.FillDataset(ref  ds1, "dtWriteOff");
                int a = ds1.Tables[0].Rows.Count;
                DataRow dr = ds1.Tables["dtCommon"].NewRow();
                dr["companyname"] = Users.CompanyName;
                dr["companylogo"] = Users.Companylogo;
                if (values.ContainsKey("writeofffrom") && values.ContainsKey("writeoffto"))
                {
                    dr["periodname"] = "For period from " + (C.Str(values["writeofffrom"])) + " to " + C.Str(values["writeoffto"]) + "";
                    dr["datefrom"] = values["writeofffrom"];
                    dr["dateto"] = values["writeoffto"];
                }
                else if (values.ContainsKey("writeofffrom"))
                {
                    dr["datefrom"] = values["writeofffrom"];
                    dr["periodname"] = "For period upto " + C.Str(values["writeofffrom"]) + "";
                }
                else
                {
                    dr["periodname"] = "";
                }
                if (values.ContainsKey("amountinwords"))
                {
                    dr["amountinwords"] = Users.Currency + " ( in " + C.Str(values["amountinwords"]).ToLower() + "s )";
                }
                if (values.ContainsKey("amount"))
                {
                    dr["amount"] = values["amount"];
                }
                ds1.Tables["dtCommon"].Rows.Add(dr);
                return ds1;
            }
            else if (C.Str(values["type"]) == "insurance")
            {
                // Insurance report. Its filters fall into independent groups that can apply
                // together: an expiry window on insuranceupto, a second from/to window also on
                // insuranceupto, a document-date window, a policy number and id lists.
                sqlData = "";
                string book = "";
                string selectedAssetDetails = "";
                string otherCond = "";
                if (values.Contains("commonfilterids"))
                {
                    book = C.Str(values["book"]);
                    selectedAssetDetails = C.Str(values["commonfilterids"]);
                }
                int amount = 1;
                if (values.Contains("amount"))
                {
                    amount = Convert.ToInt32(values["amount"].ToString());
                }
                if (C.Str(values["reptype"]) == "WithDetails")
                {
                    uni = "1111";
                    // The detailed layout returns one row per insured asset line, with cost,
                    // insured value and premium scaled by amount. All joins are left joins, so
                    // lines missing asset or cost data still appear, with zeros.
                    sqlData = "select assetinsurance_pid,(round((case when(cost is null) then 0 else cost end)/ " + amount + ",2)) as cost,asset_fid,assetdetail_pid,assetcode,assetdetaildescription as assetdescription, purchasedate,(cast(round(quantity,0) as varchar)+' '+case when (measurementunitname is null) then '' else measurementunitname end) as quantity,assetinsurancedocno,assetinsurancedocdate,insuranceauthority_fid,insurancefrom,insuranceupto,(round((case when(insurancevalue is null) then 0 else insurancevalue end)/ " + amount + ",2)) as insurancevalue,(round((case when(insurancepremium is null) then 0 else insurancepremium end)/ " + amount + ",2)) as insurancepremium,policyno  from tbl_assetinsurance left join  tbl_assetinsurancedetails on assetinsurance_pid=assetinsurance_fid left join tbl_assetdetails on assetdetail_pid=tbl_assetinsurancedetails.assetdetail_fid  left join tbl_assets  on asset_pid=asset_fid left join tbl_assetcost on  assetdetail_pid= tbl_assetcost.assetdetail_fid and tbl_assetcost.book_fid ='" + book + "' left join tbl_measurementunit on  measurementunit_pid=measurementunit_fid  where tbl_assetinsurance.company_fid=" + Users.CompanyId + "";
                    otherCond = " order by assetinsurancedocdate";
                }
                else if (C.Str(values["reptype"]) == "WithoutDetails")
                {
                    uni = "1112";
                    // The summary layout returns one row per insurance document. It adds the
                    // authority name and counts the covered lines; every non-aggregated column is
                    // repeated in the group by.
                    sqlData = "SELECT count(assetinsurancedetail_pid) as assetcount, assetinsurance_pid,assetinsurancedocno, assetinsurancedocdate,insuranceauthority_fid,insuranceauthorityname, insurancefrom,insuranceupto,(round((case when(insurancevalue is null) then 0 else insurancevalue end)/ " + amount + ",2)) as insurancevalue, (round((case when(insurancepremium is null) then 0 else insurancepremium end)/ " + amount + ",2)) as insurancepremium,policyno,insuranceremarks FROM tbl_assetinsurance left join tbl_assetinsurancedetails on assetinsurance_pid=assetinsurance_fid left join tbl_insuranceauthority on insuranceauthority_fid = insuranceauthority_pid where tbl_assetinsurance.company_fid=" + Users.CompanyId + "";
                    otherCond = " group by  assetinsurance_pid,assetinsurancedocno,assetinsurancedocdate,insuranceauthority_fid,insuranceauthorityname,insurancefrom,insuranceupto,insurancevalue,insurancepremium,policyno,insuranceremarks order by assetinsurancedocdate";
                }
                // The expiry key enables the insurancefrom and insuranceto keys. Both together
                // select policies whose insuranceupto lies in that range; a lone insurancefrom
                // selects policies expiring on or before it. Without expiry, these two keys do not
                // filter anything.
                if (values.Contains("expiry"))
                {
                    if (values.Contains("insurancefrom") && values.Contains("insuranceto"))
                    {
                        sqlData = sqlData + " and (insuranceupto between  '" + MSDataTier.yymmdd((values["insurancefrom"]).ToString()) + "' and '" + MSDataTier.yymmdd(values["insuranceto"].ToString()) + "')";
                    }
                    else if (values.Contains("insurancefrom"))
                    {
                        sqlData = sqlData + " and insuranceupto <= '" + MSDataTier.yymmdd((values["insurancefrom"]).ToString()) + "'";
                    }
                }
                // insurancefromdt and insurancetodt filter the same insuranceupto column
                // independently of the expiry window. Both give an inclusive range; a lone
                // insurancefromdt keeps policies running to that date or later.
                if (values.Contains("insurancefromdt") && values.Contains("insurancetodt"))
                {
                    sqlData = sqlData + " and (insuranceupto between  '" + MSDataTier.yymmdd(values["insurancefromdt"].ToString()) + "' and '" + MSDataTier.yymmdd(values["insurancetodt"].ToString()) + "')";
                }
                else if (values.Contains("insurancefromdt"))
                {
                    sqlData = sqlData + " and insuranceupto >= '" + MSDataTier.yymmdd(values["insurancefromdt"].ToString()) + "'";
                }
                // The outer test accepts either key, but a filter is produced only when both are
                // present or when insurancedocfrom is alone. A lone insurancedocto adds nothing to
                // the query.
                if (values.Contains("insurancedocfrom") || values.Contains("insurancedocto"))
                {
                    if (values.Contains("insurancedocto") && values.Contains("insurancedocfrom"))
                    {

                        sqlData = sqlData + " and (assetinsurancedocdate between '" + MSDataTier.yymmdd(values["insurancedocfrom"].ToString()) + "' and '" + MSDataTier.yymmdd(values["insurancedocto"].ToString()) + "') ";
                    }
                    else if (values.Contains("insurancedocfrom"))
                    {
                        sqlData = sqlData + " and assetinsurancedocdate >= '" + MSDataTier.yymmdd(values["insurancedocfrom"].ToString()) + "' ";
                    }
                }
                if (values.Contains("insurancepolicyno"))
                {
                    // Each apostrophe is doubled so the policy number stays inside its quoted
                    // literal; A'1 is sent as 'A''1'. The match is exact.
                    sqlData = sqlData + " and policyno='" + C.Str(values["insurancepolicyno"]).Replace("'", "''") + "'";
                }
                if (values.Contains("commonfilterids"))
                {
                    if (C.Str(values["commonfilterids"]) != "0")
                    {
                        sqlData = sqlData + " and assetdetail_pid in (" + selectedAssetDetails + ")";
                    }
                }
                // subfilterids narrows the report to chosen insurance documents. It is appended
                // after the asset filter and before otherCond, so the group by and order by stay
                // last.
                if (values.Contains("subfilterids"))
                {
                    sqlData = sqlData + " and assetinsurance_pid in (" + values["subfilterids"] + ")";
                }
                sqlData = sqlData + otherCond;
                dsReports ds1 = new dsReports();
                this.FillDataset(ref  ds1, "dtInsurance");
                int a = ds1.Tables[0].Rows.Count;
                DataRow dr = ds1.Tables["dtCommon"].NewRow();
                dr["companyname"] = Users.CompanyName;
                dr["companylogo"] = Users.Companylogo;
                // For expiry reports, periodname takes the caller's exptype text, and datefrom
                // holds the assembled "For period from ... to ..." sentence rather than a date.
                // Otherwise the insurancefromdt keys produce the usual period wording.
                if (values.ContainsKey("expiry"))
                {
                    dr["periodname"] = C.Str(values["exptype"]);
                    dr["datefrom"] = "For period from " + (C.Str(values["insurancefrom"])) + " to " + C.Str(values["insuranceto"]) + "";
                }
                else if (values.ContainsKey("insurancefromdt") && values.ContainsKey("insurancetodt"))
                {
                    dr["periodname"] = "For period from " + (C.Str(values["insurancefromdt"])) + " to " + C.Str(values["insurancetodt"]) + "";
                    dr["datefrom"] = values["insurancefromdt"];
                    dr["dateto"] = values["insurancetodt"];
                }
                else if (values.ContainsKey("insurancefromdt"))
                {
                    dr["datefrom"] = values["insurancefromdt"];
                    dr["periodname"] = "For period upto " + C.Str(values["insurancefromdt"]) + "";
                }
                else
                {
                    dr["periodname"] = "";
                }
                if (values.Contains("amount"))
                {
                    dr["amount"] = values["amount"];
                }
                if (values.Contains("amountinwords"))
                {
                    dr["amountinwords"] = Users.Currency + " ( in " + C.Str(values["amountinwords"]).ToLower() + "s )";
                }
                ds1.Tables["dtCommon"].Rows.Add(dr);
                return ds1;
            }
            else if (C.Str(values["type"]) == "verification")
            {
                // Physical verification report, built in the same two layouts as discard and
                // sales. Neither layout assigns uni.
                sqlData = "";
                string book = "";
                string selectedAssetDetails = "";
                string otherCond = "";
                if (values.Contains("commonfilterids"))
                {
                    book = C.Str(values["book"]);
                    selectedAssetDetails = C.Str(values["commonfilterids"]);
                }
                int amount = 1;
                if (values.Contains("amount"))
                {
                    amount = Convert.ToInt32(values["amount"].ToString());
                }
                if (C.Str(values["reptype"]) == "WithDetails")
                {
                    // The detailed layout lists each verified asset line with its cost, quantity
                    // text, verification date, remarks and the value of assetverificationdoneby.
                    sqlData = "SELECT assetverification_pid,(round((case when(cost is null) then 0 else cost end)/ " + amount + ",2)) as cost,asset_fid,assetdetail_pid,assetcode,assetdetaildescription as assetdescription, purchasedate, (cast(round(quantity,0) as varchar)+' '+case when (measurementunitname is null) then '' else measurementunitname end) as quantity, assetverificationdate,assetverificationremarks, assetverificationdoneby from tbl_assetverification left join tbl_assetverificationdetail on assetverification_pid=assetverification_fid left join tbl_assetdetails on tbl_assetverificationdetail.assetdetail_fid =assetdetail_pid left join tbl_assets on  asset_pid = asset_fid left join tbl_assetcost on tbl_assetcost.assetdetail_fid= assetdetail_pid and tbl_assetcost.book_fid = '" + book + "' left join tbl_measurementunit on measurementunit_pid=measurementunit_fid  where tbl_assetverification.company_fid=" + Users.CompanyId;
                    if (C.Str(values["commonfilterids"]) != "0")
                    {
                        sqlData = sqlData + " and assetdetail_pid in (" + selectedAssetDetails + ")";
                    }
                    otherCond = " order by assetverificationdate";
                }
                else if (C.Str(values["reptype"]) == "WithoutDetails")
                {
                    // The summary layout returns one row per verification with its line count. It
                    // has no money columns, so amount only affects the heading.
                    sqlData = "SELECT count(assetverificationdetail_pid) as assetcount,assetverification_pid,assetverificationdate FROM tbl_assetverification left join tbl_assetverificationdetail on assetverification_pid=assetverification_fid where  tbl_assetverification.company_fid=" + Users.CompanyId;
                    otherCond = "  group by assetverification_pid,assetverificationdate order by assetverificationdate";
                }
                // With both dates the filter is an inclusive range. A lone verificationfrom is an
                // upper bound (<=), and the heading shows it as "upto".
                if (values.ContainsKey("verificationfrom") && values.ContainsKey("verificationto"))
                {
                    sqlData = sqlData + " and (assetverificationdate between '" + (MSDataTier.yymmdd(C.Str(values["verificationfrom"]))) + "' and '" + MSDataTier.yymmdd(C.Str(values["verificationto"])) + "')";
                }
                else if (values.ContainsKey("verificationfrom"))
                {
                    sqlData = sqlData + " and assetverificationdate <='" + (MSDataTier.yymmdd(C.Str(values["verificationfrom"]))) + "'";
                }
                if (values.Contains("subfilterids"))
                {
                    sqlData = sqlData + " and assetverification_pid in (" + values["subfilterids"] + ")";
                }
                // otherCond is appended only after the date and sub-filters, so the grouping and
                // ordering come last in the statement.
                sqlData = sqlData + otherCond;

                dsReports ds1 = new dsReports();
                this.FillDataset(ref  ds1, "dtVerification");

                int a = ds1.Tables[0].Rows.Count;
                DataRow dr = ds1.Tables["dtCommon"].NewRow();
                dr["companyname"] = Users.CompanyName;
                dr["companylogo"] = Users.Companylogo;
                if (values.ContainsKey("verificationfrom") && values.ContainsKey("verificationto"))
                {
                    dr["periodname"] = "For period from " + (C.Str(values["verificationfrom"])) + " to " + C.Str(values["verificationto"]) + "";
                    dr["datefrom"] = values["verificationfrom"];
                    dr["dateto"] = values["verificationto"];
                }
                else if (values.ContainsKey("verificationfrom"))
                {
                    dr["datefrom"] = values["verificationfrom"];
                    dr["periodname"] = "For period upto " + C.Str(values["verificationfrom"]) + "";
                }
                else
                {
                    dr["periodname"] = "";
                }
                if (values.ContainsKey("amountinwords"))
                {
                    dr["amountinwords"] = Users.Currency + " ( in " + C.Str(values["amountinwords"]).ToLower() + "s )";
                }
                if (values.ContainsKey("amount"))
                {
                    dr["amount"] = values["amount"];
                }
                ds1.Tables["dtCommon"].Rows.Add(dr);
                return ds1;
            }
            else if (C.Str(values["type"]) == "amc")
            {
                // Maintenance-contract report, structured like the insurance branch. Here amount
                // goes through C.Int rather than Convert.ToInt32, contract expiry is the amcupto
                // column, and the summary layout compares company_fid with a quoted id.
                sqlData = "";
                string book = "";
                string selectedAssetDetails = "";
                string otherCond = "";
                int amount = 1;
                if (values.Contains("commonfilterids"))
                {
                    book = C.Str(values["book"]);
                    selectedAssetDetails = C.Str(values["commonfilterids"]);
                }
                if (values.Contains("amount"))
                {
                    amount = C.Int(values["amount"].ToString());
                }
                if (C.Str(values["reptype"]) == "WithDetails")
                {
                    // The detailed layout returns one row per covered asset, with its cost and the
                    // contract amount (totalsum) both scaled. It is ordered by amcupto once the
                    // filters are appended.
                    sqlData = "select assetamc_pid,(round((case when(cost is null) then 0 else cost end)/ " + amount + ",2)) as cost,(round((case when(amcamount is null) then 0 else amcamount end)/ " + amount + ",2))as totalsum,asset_fid,assetdetail_pid,assetcode,assetdetaildescription as assetdescription, purchasedate,(cast(round(quantity,0) as varchar)+' '+case when (measurementunitname is null) then '' else measurementunitname end) as quantity, amcdocno, amcdocdate, amcfrom,amcupto, amcremarks from tbl_assetamc left join tbl_assetamcdetails on assetamc_pid=assetamc_fid  left join tbl_assetdetails on tbl_assetamcdetails.assetdetail_fid=assetdetail_pid left join tbl_assets on asset_fid = asset_pid left join tbl_assetcost on  assetdetail_pid=tbl_assetcost.assetdetail_fid and tbl_assetcost.book_fid = '" + book + "' left join tbl_measurementunit on measurementunit_pid=measurementunit_fid where tbl_assetamc.company_fid=" + Users.CompanyId;
                    otherCond = " order by amcupto";
                }
                else if (C.Str(values["reptype"]) == "WithoutDetails")
                {
                    // The summary layout returns one row per contract. amcamount is in the group
                    // by so its scaled value can be selected as totalsum beside the line count.
                    sqlData = "select count(assetAMCdetails_pid) as assetcount,(round((case when(amcamount is null) then 0 else amcamount end)/ " + amount + ",2)) as totalsum,assetamc_pid,amcupto,amcdocno,amcfrom,amcdocdate,amcremarks from tbl_assetamc left join tbl_assetamcdetails on assetamc_pid=assetamc_fid where tbl_assetamc.company_fid='" + Users.CompanyId + "'";
                    otherCond = "  group by assetamc_pid,amcamount,amcupto,amcdocno,amcfrom,amcdocdate,amcremarks order by amcdocdate";

                }
                // When expiry is set, amcfrom and amcto select contracts whose amcupto falls in
                // that range. With amcfrom alone, it selects contracts expiring on or before it.
                if (values.Contains("expiry"))
                {
                    if (values.Contains("amcfrom") && values.Contains("amcto"))
                    {
                        sqlData = sqlData + " and (amcupto between  '" + MSDataTier.yymmdd((values["amcfrom"]).ToString()) + "' and '" + MSDataTier.yymmdd(values["amcto"].ToString()) + "')";
                    }
                    else if (values.Contains("amcfrom"))
                    {
                        sqlData = sqlData + " and amcupto <= '" + MSDataTier.yymmdd((values["amcfrom"]).ToString()) + "'";
                    }
                }
                // amcdocno is a prefix match. Apostrophes are doubled and % is appended, so "AMC1"
                // also matches "AMC12".
                if (values.Contains("amcdocno"))
                {
                    sqlData = sqlData + " and amcdocno like '" + values["amcdocno"].ToString().Replace("'", "''") + "%' ";
                }
                // A document-date filter is produced when both keys are present or when amcdocfrom
                // is alone. A lone amcdocto has no effect.
                if (values.Contains("amcdocfrom") || values.Contains("amcdocto"))
                {
                    if (values.Contains("amcdocto") && values.Contains("amcdocfrom"))
                    {
                        sqlData = sqlData + " and (amcdocdate between '" + MSDataTier.yymmdd(values["amcdocfrom"].ToString()) + "' and '" + MSDataTier.yymmdd(values["amcdocto"].ToString()) + "') ";
                    }
                    else if (values.Contains("amcdocfrom"))
                    {
                        sqlData = sqlData + " and amcdocdate >= '" + MSDataTier.yymmdd(values["amcdocfrom"].ToString()) + "' ";
                    }
                }
                // amcfromdt and amctodt also filter amcupto, independently of the expiry keys. A
                // lone amcfromdt keeps contracts running to that date or later.
                if (values.Contains("amcfromdt") && values.Contains("amctodt"))
                {
                    sqlData = sqlData + " and (amcupto between  '" + MSDataTier.yymmdd(values["amcfromdt"].ToString()) + "' and '" + MSDataTier.yymmdd(values["amctodt"].ToString()) + "') ";
                }
                else if (values.Contains("amcfromdt"))
                {
                    sqlData = sqlData + " and amcupto >= '" + MSDataTier.yymmdd(values["amcfromdt"].ToString()) + "' ";
                }
                if (values.Contains("commonfilterids"))
                {
                    if (C.Str(values["commonfilterids"]) != "0")
                    {
                        sqlData = sqlData + " and assetdetail_pid in (" + selectedAssetDetails + ")";
                    }
                }
                if (values.Contains("subfilterids"))
                {
                    sqlData = sqlData + " and assetamc_pid in (" + values["subfilterids"] + ")";
                }
                sqlData = sqlData + otherCond;
                dsReports ds1 = new dsReports();
                this.FillDataset(ref  ds1, "dtAmc");
                // No row count is read after this fill; the heading row is built directly from the
                // parameters and the Users values.
                DataRow dr = ds1.Tables["dtCommon"].NewRow();
                dr["companyname"] = Users.CompanyName;
                dr["companylogo"] = Users.Companylogo;
                // For expiry reports, the heading follows the same pattern as insurance: exptype
                // text goes into periodname and the from/to sentence into datefrom.
                if (values.ContainsKey("expiry"))
                {
                    dr["periodname"] = C.Str(values["exptype"]);
                    dr["datefrom"] = "For period from " + (C.Str(values["amcfrom"])) + " to " + C.Str(values["amcto"]) + "";
                }
                else if (values.ContainsKey("amcfromdt") && values.ContainsKey("amctodt"))
                {
                    dr["periodname"] = "For period from " + (C.Str(values["amcfromdt"])) + " to " + C.Str(values["amctodt"]) + "";
                    dr["datefrom"] = values["amcfromdt"];
                    dr["dateto"] = values["amctodt"];
                }
                else if (values.ContainsKey("amcfromdt"))
                {
                    dr["datefrom"] = values["amcfromdt"];
                    dr["periodname"] = "For period upto " + C.Str(values["amcfromdt"]) + "";
                }
                else
                {
                    dr["periodname"] = "";
                }
                if (values.Contains("amount"))
                {
                    dr["amount"] = values["amount"];
                }
                if (values.Contains("amountinwords"))
                {
                    dr["amountinwords"] = Users.Currency + " ( in " + C.Str(values["amountinwords"]).ToLower() + "s )";
                }
                ds1.Tables["dtCommon"].Rows.Add(dr);
                return ds1;
            }
            else if (C.Str(values["type"]) == "warranty")
            {
                // Warranty report read straight from tbl_assetdetails with optional asset, cost,
                // unit and manufacturer data. amount is converted without a presence test, so the
                // key is required; when it is missing, ToString on null throws
                // NullReferenceException.
                sqlData = "";
                string book = "";
                string selectedAssetDetails = "";
                int amount = Convert.ToInt32(values["amount"].ToString());
                if (values.Contains("commonfilterids"))
                {
                    book = C.Str(values["book"]);
                    selectedAssetDetails = C.Str(values["commonfilterids"]);
                }
                dsReports ds1 = new dsReports();
                // The heading row is created before the query runs. NewRow needs only the table
                // schema, and the row is attached to dtCommon after the fill.
                DataRow dr = ds1.Tables["dtCommon"].NewRow();
                // With both dates, the report lists warranties ending within the inclusive range.
                // With warrantyfrom alone, it lists warranties ending strictly after that date.
                // With no warrantyfrom key, no query is built and sqlData keeps the value it was
                // reset to above.
                if (values.Contains("warrantyfrom") && values.Contains("warrantyto"))
                {
                    // warrantytype 1 is shown as "Short", 2 as "Long", and anything else as blank
                    // text.
                    sqlData = "select  (round((case when(cost is null) then 0 else cost end)/ " + amount + ",2)) as cost,asset_pid,assetdetail_pid,assetcode,assetdetaildescription as assetdescription,purchasedate,(cast(round(quantity,0) as varchar)+' '+case when (measurementunitname is null) then '' else measurementunitname end) as quantity,docno,docdate,manufacturername,(select case WHEN warrantytype = 1 THEN 'Short' WHEN warrantytype = 2 THEN 'Long' ELSE '' END ) as warrantytype,warrantyupto from tbl_assetdetails left join tbl_assets on asset_pid=asset_fid left join tbl_assetcost on assetdetail_pid=tbl_assetcost.assetdetail_fid and tbl_assetcost.book_fid  ='" + book + "' left join tbl_measurementunit on measurementunit_pid=measurementunit_fid left join tbl_manufacturer on manufacturer_fid=manufacturer_pid where warrantyupto between '" + (MSDataTier.yymmdd(values["warrantyfrom"].ToString())) + "' and '" + MSDataTier.yymmdd(values["warrantyto"].ToString()) + "'";
                    if (C.Str(values["commonfilterids"]) != "0")
                    {
                        sqlData = sqlData + " and assetdetail_pid in (" + selectedAssetDetails + ")";
                    }
                }
                else if (values.Contains("warrantyfrom"))
                {
                    sqlData = "select (round((case when(cost is null) then 0 else cost end)/ " + amount + ",2)) as cost,asset_pid,assetdetail_pid,assetcode,assetdetaildescription as assetdescription,purchasedate,(cast(round(quantity,0) as varchar)+' '+case when (measurementunitname is null) then '' else measurementunitname end) as quantity,docno,docdate,manufacturername,(select case WHEN warrantytype = 1 THEN 'Short' WHEN warrantytype = 2 THEN 'Long' ELSE '' END ) as warrantytype,warrantyupto from tbl_assetdetails left join tbl_assets on asset_pid=asset_fid left join tbl_assetcost on assetdetail_pid=tbl_assetcost.assetdetail_fid and tbl_assetcost.book_fid  ='" + book + "' left join tbl_measurementunit on measurementunit_pid=measurementunit_fid left join tbl_manufacturer on manufacturer_fid=manufacturer_pid where warrantyupto > '" + MSDataTier.yymmdd(values["warrantyfrom"].ToString()) + "'";
                    if (C.Str(values["commonfilterids"]) != "0")
                    {
                        sqlData = sqlData + " and assetdetail_pid in (" + selectedAssetDetails + ")";
                    }
                }
                this.FillDataset(ref  ds1, "dtWarranty");
                // The heading fields are written unconditionally. exptype fills periodname,
                // datefrom always holds the from/to sentence built from both warranty keys, and
                // amount and amountinwords are copied as given.
                dr["periodname"] = C.Str(values["exptype"]);
                dr["datefrom"] = "For period from " + (C.Str(values["warrantyfrom"])) + " to " + C.Str(values["warrantyto"]) + "";
                dr["companyname"] = Users.CompanyName;
                dr["companylogo"] = Users.Companylogo;
                dr["amount"] = values["amount"];
                dr["amountinwords"] = Users.Currency + " ( in " + C.Str(values["amountinwords"]).ToLower() + "s )";
                ds1.Tables["dtCommon"].Rows.Add(dr);
                return ds1;
            }
            else if (C.Str(values["type"]) == "ScheduleITA")
            {
                // Block-wise schedule for one period. It returns one row per block with the
                // opening written-down value as opwdv, additions and sales in the 180more and
                // 180less columns, full-rate and half-rate depreciation, additional depreciation,
                // and the closing balance, each scaled by amount.
                sqlData = "";
                int amount = C.Int(values["amount"]);
                // When excludezerodep is "1", the query adds blockdepreciation > 0, dropping
                // blocks with no depreciation in the period. Any other value keeps every block.
                if (C.Str(values["excludezerodep"]) == "1")
                {
                    // The four tables are joined with comma syntax. The where clause links head
                    // block, block, block details and balances, and requires balances and details
                    // to share the requested period_fid. periodid is unquoted, so it must be
                    // numeric.
                    sqlData = "SELECT headblock_pid,block_pid,headblockname,blockname,deprate,(round((case when(blockopeningbal is null) then 0 else blockopeningbal end)/ " + amount + ",2)) as opwdv,(round((case when(blockcostaddition180more is null) then 0 else blockcostaddition180more end)/ " + amount + ",2)) as blockcostaddition180more,(round((case when(blockcostaddition180less is null) then 0 else blockcostaddition180less end)/ " + amount + ",2)) as blockcostaddition180less,(round((case when(blocksaleoutof180more is null) then 0 else blocksaleoutof180more end)/ " + amount + ",2)) as blocksaleoutof180more,(round((case when(blocksaleoutof180less is null) then 0 else blocksaleoutof180less end)/ " + amount + ",2)) as blocksaleoutof180less,(round((case when(depreciationfullrate is null) then 0 else depreciationfullrate end)/ " + amount + ",2)) as depreciationfullrate,(round((case when(depreciationhalfrate is null) then 0 else depreciationhalfrate end)/ " + amount + ",2)) as depreciationhalfrate,(round((case when(addldepreciationfullrate is null) then 0 else addldepreciationfullrate end)/ " + amount + ",2)) as addldepreciationfullrate,(round((case when(addldepreciationhalfrate is null) then 0 else addldepreciationhalfrate end)/ " + amount + ",2)) as addldepreciationhalfrate,(round((case when(blockclosingbal is null) then 0 else blockclosingbal end)/ " + amount + ",2)) as blockclosingbal,0 as capital FROM tbl_headblock ,tbl_block,tbl_blockdetails,tbl_assetblockbalances where headblock_pid=headblock_fid and block_pid=tbl_blockdetails.block_fid and tbl_assetblockbalances.block_fid=block_pid and blockdepreciation>0 and tbl_assetblockbalances.period_fid=tbl_blockdetails.period_fid and tbl_assetblockbalances.period_fid=" + values["periodid"];
                }
                else
                {
                    sqlData = "SELECT headblock_pid,block_pid,headblockname,blockname,deprate,(round((case when(blockopeningbal is null) then 0 else blockopeningbal end)/ " + amount + ",2)) as opwdv,(round((case when(blockcostaddition180more is null) then 0 else blockcostaddition180more end)/ " + amount + ",2)) as blockcostaddition180more,(round((case when(blockcostaddition180less is null) then 0 else blockcostaddition180less end)/ " + amount + ",2)) as blockcostaddition180less,(round((case when(blocksaleoutof180more is null) then 0 else blocksaleoutof180more end)/ " + amount + ",2)) as blocksaleoutof180more,(round((case when(blocksaleoutof180less is null) then 0 else blocksaleoutof180less end)/ " + amount + ",2)) as blocksaleoutof180less,(round((case when(depreciationfullrate is null) then 0 else depreciationfullrate end)/ " + amount + ",2)) as depreciationfullrate,(round((case when(depreciationhalfrate is null) then 0 else depreciationhalfrate end)/ " + amount + ",2)) as depreciationhalfrate,(round((case when(addldepreciationfullrate is null) then 0 else addldepreciationfullrate end)/ " + amount + ",2)) as addldepreciationfullrate,(round((case when(addldepreciationhalfrate is null) then 0 else addldepreciationhalfrate end)/ " + amount + ",2)) as addldepreciationhalfrate,(round((case when(blockclosingbal is null) then 0 else blockclosingbal end)/ " + amount + ",2)) as blockclosingbal,0 as capital FROM tbl_headblock ,tbl_block,tbl_blockdetails,tbl_assetblockbalances where headblock_pid=headblock_fid and block_pid=tbl_blockdetails.block_fid and tbl_assetblockbalances.block_fid=block_pid and tbl_assetblockbalances.period_fid=tbl_blockdetails.period_fid and tbl_assetblockbalances.period_fid=" + values["periodid"];
                }
                dsReports ds1 = new dsReports();
                // The rows fill dtITA. The constant column "0 as capital" gives the report a
                // capital field without any source column behind it.
                this.FillDataset(ref  ds1, "dtITA");
                DataRow dr = ds1.Tables["dtCommon"].NewRow();
                dr["companyname"] = Users.CompanyName;
                dr["companylogo"] = Users.Companylogo;
                dr["amountinwords"] = Users.Currency + " ( in " + C.Str(values["amountinwords"]).ToLower() + "s )";
                dr["amount"] = amount;
                // The heading prefixes the caller's periodname with " For financial year from ".
                // datefrom and dateto are copied from the parameters for display only; they do not
                // filter the query.
                dr["periodname"] = " For financial year from " + values["periodname"];
                dr["datefrom"] = C.Str(values["datefrom"]);
                dr["dateto"] = C.Str(values["dateto"]);
                ds1.Tables["dtCommon"].Rows.Add(dr);
                return ds1;
            }
            else if (C.Str(values["type"]) == "ScheduleITAITR6")
            {
                // Same block schedule as ScheduleITA, with two extra scaled columns,
                // blockforfullrate and blockforhalfrate, and the same excludezerodep rule. The
                // rows go into dtITA_ITR6.
                sqlData = "";
                int amount = C.Int(values["amount"]);
                if (C.Str(values["excludezerodep"]) == "1")
                {
                    sqlData = "select headblock_pid,block_pid,headblockname,blockname,deprate,(round((case when(blockopeningbal is null) then 0 else blockopeningbal end)/ " + amount + ",2)) as opwdv,(round((case when(blockcostaddition180more is null) then 0 else blockcostaddition180more end)/ " + amount + ",2)) as blockcostaddition180more,(round((case when(blockcostaddition180less is null) then 0 else blockcostaddition180less end)/ " + amount + ",2)) as blockcostaddition180less,(round((case when(blocksaleoutof180more is null) then 0 else blocksaleoutof180more end)/ " + amount + ",2)) as blocksaleoutof180more,(round((case when(blocksaleoutof180less is null) then 0 else blocksaleoutof180less end)/ " + amount + ",2)) as blocksaleoutof180less,(round((case when(depreciationfullrate is null) then 0 else depreciationfullrate end)/ " + amount + ",2)) as depreciationfullrate,(round((case when(depreciationhalfrate is null) then 0 else depreciationhalfrate end)/ " + amount + ",2)) as depreciationhalfrate,(round((case when(blockforfullrate is null) then 0 else blockforfullrate end)/ " + amount + ",2)) as blockforfullrate,(round((case when(blockforhalfrate is null) then 0 else blockforhalfrate end)/ " + amount + ",2)) as blockforhalfrate,(round((case when(addldepreciationfullrate is null) then 0 else addldepreciationfullrate end)/ " + amount + ",2)) as addldepreciationfullrate,(round((case when(addldepreciationhalfrate is null) then 0 else addldepreciationhalfrate end)/ " + amount + ",2)) as addldepreciationhalfrate,(round((case when(blockclosingbal is null) then 0 else blockclosingbal end)/ " + amount + ",2)) as blockclosingbal,0 as capital FROM tbl_headblock ,tbl_block,tbl_blockdetails,tbl_assetblockbalances where headblock_pid=headblock_fid and block_pid=tbl_blockdetails.block_fid and blockdepreciation>0 and tbl_assetblockbalances.block_fid=block_pid and tbl_assetblockbalances.period_fid=tbl_blockdetails.period_fid and tbl_assetblockbalances.period_fid=" + values["periodid"];
                }
                else
                {
                    sqlData = "select headblock_pid,block_pid,headblockname,blockname,deprate,(round((case when(blockopeningbal is null) then 0 else blockopeningbal end)/ " + amount + ",2)) as opwdv,(round((case when(blockcostaddition180more is null) then 0 else blockcostaddition180more end)/ " + amount + ",2)) as blockcostaddition180more,(round((case when(blockcostaddition180less is null) then 0 else blockcostaddition180less end)/ " + amount + ",2)) as blockcostaddition180less,(round((case when(blocksaleoutof180more is null) then 0 else blocksaleoutof180more end)/ " + amount + ",2)) as blocksaleoutof180more,(round((case when(blocksaleoutof180less is null) then 0 else blocksaleoutof180less end)/ " + amount + ",2)) as blocksaleoutof180less,(round((case when(depreciationfullrate is null) then 0 else depreciationfullrate end)/ " + amount + ",2)) as depreciationfullrate,(round((case when(depreciationhalfrate is null) then 0 else depreciationhalfrate end)/ " + amount + ",2)) as depreciationhalfrate,(round((case when(blockforfullrate is null) then 0 else blockforfullrate end)/ " + amount + ",2)) as blockforfullrate,(round((case when(blockforhalfrate is null) then 0 else blockforhalfrate end)/ " + amount + ",2)) as blockforhalfrate,(round((case when(addldepreciationfullrate is null) then 0 else addldepreciationfullrate end)/ " + amount + ",2)) as addldepreciationfullrate,(round((case when(addldepreciationhalfrate is null) then 0 else addldepreciationhalfrate end)/ " + amount + ",2)) as addldepreciationhalfrate,(round((case when(blockclosingbal is null) then 0 else blockclosingbal end)/ " + amount + ",2)) as blockclosingbal,0 as capital FROM tbl_headblock ,tbl_block,tbl_blockdetails,tbl_assetblockbalances where headblock_pid=headblock_fid and block_pid=tbl_blockdetails.block_fid  and tbl_assetblockbalances.block_fid=block_pid and tbl_assetblockbalances.period_fid=tbl_blockdetails.period_fid and tbl_assetblockbalances.period_fid=" + values["periodid"];
                }
                dsReports ds1 = new dsReports();
                this.FillDataset(ref  ds1, "dtITA_ITR6");
                DataRow dr = ds1.Tables["dtCommon"].NewRow();
                dr["companyname"] = Users.CompanyName;
                dr["companylogo"] = Users.Companylogo;
                dr["amountinwords"] = Users.Currency + " ( in " + C.Str(values["amountinwords"]).ToLower() + "s )";
                dr["amount"] = amount;
                dr["periodname"] = " For financial year from " + values["periodname"];
                dr["datefrom"] = C.Str(values["datefrom"]);
                dr["dateto"] = C.Str(values["dateto"]);
                ds1.Tables["dtCommon"].Rows.Add(dr);
                return ds1;
            }
            else if (C.Str(values["type"]).StartsWith("schedulebookwise"))
            {
                // Book-wise fixed-asset schedule. The suffix after "schedulebookwise" chooses the
                // grouping dimension, and repname chooses the summary ("without") or asset-level
                // ("with") layout. The branch builds the current-period query into sqlData and a
                // previous-year summary query. After the fill it may merge earlier balances, and
                // it derives end and net columns in C#.
                sqlData = "";
                // amount scales every summed measure in the outer select lists below, so it must
                // be non-zero.
                int amount = C.Int(values["amount"]);
                String repname = C.Str(values["repname"]);
                String groupby = "";
                String sqlSchedulePrev = "";
                // This is the outer select list for the asset-level layout: per-asset sums of the
                // six schedule measures, each divided by amount and rounded to two places. The
                // leading asset columns pair with groupby in the nothing branch.
                String AdditionalSelectSchedule = "assetdetaildescription,\r\n                    assetdescription,\r\n                    assetcode,\r\n                    assetdetail_fid," +
                "round(sum(CostAtStart)/" + amount + ",2) as CostAtStart,"
                   + "round(sum(AdditionalCost)/" + amount + ",2) as AdditionalCost,"
                   + "round(sum(CostAdjust)/" + amount + ",2) as CostAdjust,"
                   + "round(sum(DepAtStart)/" + amount + ",2) as DepAtStart,"
                   + "round(sum(DepForPeriod)/" + amount + ",2) as DepForPeriod,"
                   + "round(sum(DepAdjust)/" + amount + ",2) as DepAdjust";
                // This fragment holds the inner per-row expressions over
                // tbl_assetdetailbalancesview, one row per asset and subperiod. CostAtStart takes
                // progcost only from the row of subperiod periodfromid, so summing across the
                // period's subperiods counts opening cost once. AdditionalCost is costaddition
                // plus any positive valueadj.
                string AdditionalSelectField = " (case when(subperiod_fid=" + C.Str(values["periodfromid"]) +
                ") then (case when(progcost is null) then 0 else progcost end) else 0 end) as  CostAtStart," +
                    "(case " +
                    "when (costaddition is null) then 0 else costaddition end" +
                    "+case when(valueadj>0) then valueadj else 0 end) as AdditionalCost,\r\n" +
                    "(select (case " +
                    "when (\r\n" +
                    "((select max(assetsaledetail_pid) from tbl_assetsaledetails as asd  join tbl_assetsale as asa on asd.assetsale_fid = asa.assetsale_pid and (assetsaledate between '" + MSDataTier.yymmdd(values["periodfrom"].ToString()) + "' and '" + MSDataTier.yymmdd(values["periodto"].ToString()) + "') where asd.assetdetail_fid = tbl_assetdetailbalancesview.assetdetail_fid) > 0 " +
                                                     "or " +
                    " (select max(assetdiscarddetail_pid) from tbl_assetdiscarddetails as addt  join tbl_assetdiscard as ad on addt.assetdiscard_fid = ad.assetdiscard_pid and (assetdiscarddate between '" + MSDataTier.yymmdd(values["periodfrom"].ToString()) + "' and '" + MSDataTier.yymmdd(values["periodto"].ToString()) + "') where addt.assetdetail_fid = tbl_assetdetailbalancesview.assetdetail_fid) >0))";

                // The when test asks whether the asset has any sale line or discard line dated
                // within periodfrom..periodto. max(...) over no rows is null and null > 0 is not
                // true, so the test passes only when at least one such line exists.
                AdditionalSelectField = AdditionalSelectField + "\r\n" +
                    "then \r\n" +
                        "(\r\n" +
                        "case when (subperiod_fid=" + C.Str(values["periodfromid"]) +
                    ") then case when (progcost is null) then 0 else progcost end else 0 end";
                // For an asset sold or discarded in the period, CostAdjust removes its whole cost:
                // opening progcost plus additions plus positive value adjustments. Otherwise it
                // holds negative writeoff and negative valueadj as positive amounts. Example:
                // opening 100000 plus an addition of 20000 on an asset sold in the period gives
                // CostAdjust 120000, so CostAtEnd later comes to 0.
                AdditionalSelectField = AdditionalSelectField +
                "+case when (costaddition is null) then 0 else costaddition end\r\n" +
                            "+case when (valueadj>0) then valueadj else 0 end\r\n" +
                        ")\r\n" +
                        "else \r\n" +
                        "(\r\n" +
                            "case when (writeoff<0) then -writeoff else 0 end\r\n" +
                            "+case when (valueadj<0) then -valueadj else 0 end\r\n" +
                        ") \r\n" +
                        "end)) as CostAdjust," +

                    "(case when(subperiod_fid=" + values["periodfromid"] +
                    ") then (case when(progdep is null) then 0 else progdep end) else 0 end) as DepAtStart," +
                    "(case when(depreciation is null) then 0 else depreciation end + " +
                    "case when(depadj is null) then 0 else depadj end" +
                    "+ case when(depdouble is null) then 0 else depdouble end" +
                    "+ case when(deptriple is null) then 0 else deptriple end" +
                    "+ case when(depaddl is null) then 0 else depaddl end) as DepForPeriod,"+
                    "\r\n(select (case \r\n" +
                        "when(\r\n" +
                        "((select max(assetsaledetail_pid) from tbl_assetsaledetails as asd  join tbl_assetsale as asa on asd.assetsale_fid = asa.assetsale_pid and (assetsaledate between '"+MSDataTier.yymmdd(values["periodfrom"].ToString())+"' and '"+MSDataTier.yymmdd(values["periodto"].ToString())+"') where asd.assetdetail_fid = tbl_assetdetailbalancesview.assetdetail_fid) > 0 " +
                                               " or\r\n" +
                " (select max(assetdiscarddetail_pid) from tbl_assetdiscarddetails as addt  join tbl_assetdiscard as ad on addt.assetdiscard_fid = ad.assetdiscard_pid and (assetdiscarddate between '"+MSDataTier.yymmdd(values["periodfrom"].ToString())+"' and '"+MSDataTier.yymmdd(values["periodto"].ToString())+"') where addt.assetdetail_fid = tbl_assetdetailbalancesview.assetdetail_fid) >0))";

                // DepAdjust reverses depreciation for assets that left in the period: period
                // depreciation plus opening progdep. For example, opening 30000 and 12000 charged
                // this period give 42000, bringing DepAtEnd to 0; assets still held get 0. The
                // fragment ends with the asset columns and the from clause, so callers append
                // joins and then where.
                AdditionalSelectField = AdditionalSelectField +
                      "\r\n" +
                        "then\r\n" +
                        "(\r\n" +
                            "case when (depreciation is null) then 0 else depreciation end+\r\n" +
                            "case when (depadj is null) then 0 else depadj end+\r\n" +
                            "case when (depdouble is null) then 0 else depdouble end+\r\n" +
                            "case when (deptriple is null) then 0 else deptriple end+\r\n" +
                            "case when (depaddl is null) then 0 else depaddl end+\r\n" +
                            "case when (subperiod_fid=" + values["periodfromid"] +
                    ") then case when (progdep is null) then 0 else progdep end else 0 end" +
                        "\r\n" +
                        ")\r\n" +
                        "else\r\n" +
                        "0\r\n" +
                        "end\r\n" +
                        ")) " +
                    "as DepAdjust,\r\n" +

                    "assetdetaildescription," +
                    "assetdescription," +
                    "assetcode," +
                    "assetdetail_fid " +

                    "from \r\n" +
                        "tbl_assetdetailbalancesview left join tbl_periods on tbl_assetdetailbalancesview.period_fid = period_pid left join tbl_subperiods on subperiod_pid=subperiod_fid and period_pid=tbl_subperiods.period_fid \r\n" +
                        "left join tbl_assetdetails on assetdetail_pid = assetdetail_fid \r\n" +
                        "left join tbl_assets on asset_pid=asset_fid ";


                // This is the outer select list for the summary layout: the six schedule measures
                // plus the raw balance columns, each summed per group, divided by amount and
                // rounded to two places.
                string AdditionalSelectSchedulePrevious = " round(sum(CostAtStart)/" + amount + ",2) as CostAtStart, "

                 + "round(sum(AdditionalCost)/" + amount + ",2) as AdditionalCost, "
                 + "round(sum(CostAdjust)/" + amount + ",2) as CostAdjust, "
                 + "round(sum(DepAtStart)/" + amount + ",2) as DepAtStart, "
                 + "round(sum(DepForPeriod)/" + amount + ",2) as DepForPeriod, "
                 + "round(sum(DepAdjust)/" + amount + ",2) as DepAdjust, "
                 + "round(sum(openingbal)/" + amount + ",2) as openingbal, "
                 + "round(sum(costaddition)/" + amount + ",2) as costaddition, "
                 + "round(sum(salevalue)/" + amount + ",2) as salevalue, "
                 + "round(sum(discardvalue)/" + amount + ",2) as discardvalue, "
                 + "round(sum(writeoff)/" + amount + ",2) as writeoff, "
                 + "round(sum(depreciation)/" + amount + ",2) as depreciation, "
                 + "round(sum(closingbal)/" + amount + ",2) as closingbal, "
                 + "round(sum(valueadj)/" + amount + ",2) as valueadj, "
                 + "round(sum(depadj)/" + amount + ",2) as depadj, "
                 + "round(sum(depdouble)/" + amount + ",2) as depdouble, "
                 + "round(sum(deptriple)/" + amount + ",2) as deptriple, "
                 + "round(sum(depaddl)/" + amount + ",2) as depaddl ";

                // These are the inner expressions for the summary layout. They compute the same
                // six measures as AdditionalSelectField, followed by the raw balance columns with
                // nulls turned into 0, over the same joins. The fragment ends with the from
                // clause, so group-table joins and the where clause are appended by each grouping
                // branch.
                string sqlSelectSchedule = "(case when(subperiod_fid=" + C.Str(values["periodfromid"]) + ") then (case when(progcost is null) then 0 else progcost end) else 0 end) as  CostAtStart, " +
                    "(case " +
                    "when (costaddition is null) then 0 else costaddition end+" +
                    "case when(valueadj>0) then valueadj else 0 end" +
                    ") as AdditionalCost,\r\n" +
                    "(select (case \r\n" +
                    "when(\r\n" +
                    "((select max(assetsaledetail_pid) from tbl_assetsaledetails as asd  join tbl_assetsale as asa on asd.assetsale_fid = asa.assetsale_pid and (assetsaledate between '" + MSDataTier.yymmdd(values["periodfrom"].ToString()) + "' and '" + MSDataTier.yymmdd(values["periodto"].ToString()) + "') where asd.assetdetail_fid = tbl_assetdetailbalancesview.assetdetail_fid) > 0 " + 
                                                     "or " +
                    " (select max(assetdiscarddetail_pid) from tbl_assetdiscarddetails as addt  join tbl_assetdiscard as ad on addt.assetdiscard_fid = ad.assetdiscard_pid and (assetdiscarddate between '" + MSDataTier.yymmdd(values["periodfrom"].ToString()) + "' and '" + MSDataTier.yymmdd(values["periodto"].ToString()) + "') where addt.assetdetail_fid = tbl_assetdetailbalancesview.assetdetail_fid) >0)) ";

                sqlSelectSchedule = sqlSelectSchedule + " then \r\n" +
                    "(\r\n" +
                        "case when (subperiod_fid=" + C.Str(values["periodfromid"]) + ") then case when (progcost is null) then 0 else progcost end else 0 end " +
                        "+case when (costaddition is null) then 0 else costaddition end\r\n" +
                            "+case when (valueadj>0) then valueadj else 0 end\r\n" +
                        ")\r\n" +
                        "else \r\n" +
                        "(\r\n" +
                            "case when (writeoff<0) then -writeoff else 0 end\r\n" +
                            "+case when (valueadj<0) then -valueadj else 0 end\r\n" +
                        ")\r\n" +
                    "end)) as CostAdjust," +

                    "(case when(subperiod_fid=" + values["periodfromid"] + ") then (case when(progdep is null) then 0 else progdep end) else 0 end) as DepAtStart," +
                    "(case when(depreciation is null) then 0 else depreciation end + case when(depadj is null) then 0 else depadj end + case when(depdouble is null) then 0 else depdouble end + case when(deptriple is null) then 0 else deptriple end + case when(depaddl is null) then 0 else depaddl end) as DepForPeriod,\r\n" +
                    "(select (case \r\n" +
                    "when(\r\n" +
                    "((select max(assetsaledetail_pid) from tbl_assetsaledetails as asd  join tbl_assetsale as asa on asd.assetsale_fid = asa.assetsale_pid and (assetsaledate between '" + MSDataTier.yymmdd(values["periodfrom"].ToString()) + "' and '" + MSDataTier.yymmdd(values["periodto"].ToString()) + "') where asd.assetdetail_fid = tbl_assetdetailbalancesview.assetdetail_fid) > 0 " +
                                                 " or\r\n" +
                    " (select max(assetdiscarddetail_pid) from tbl_assetdiscarddetails as addt  join tbl_assetdiscard as ad on addt.assetdiscard_fid = ad.assetdiscard_pid and (assetdiscarddate between '" + MSDataTier.yymmdd(values["periodfrom"].ToString()) + "' and '" + MSDataTier.yymmdd(values["periodto"].ToString()) + "') where addt.assetdetail_fid = tbl_assetdetailbalancesview.assetdetail_fid) >0))";

                sqlSelectSchedule = sqlSelectSchedule +
                       " then(\r\n" +
                            "case when (depreciation is null) then 0 else depreciation end+\r\n" +
                            "case when (depadj is null) then 0 else depadj end+\r\n" +
                            "case when (depdouble is null) then 0 else depdouble end+\r\n" +
                            "case when (deptriple is null) then 0 else deptriple end+\r\n" +
                            "case when (depaddl is null) then 0 else depaddl end+\r\n" +
                            "case when (subperiod_fid=" + values["periodfromid"] + ") then case when (progdep is null) then 0 else progdep end else 0 end" +
                        ")\r\n" +
                        "else\r\n" +
                            "0\r\n" +
                        "end\r\n" +
                        ")) " +
                        "as DepAdjust,\r\n" +
                        "(case when(openingbal is null) then 0 else openingbal end) as  openingbal,\r\n" +
                        "(case when(costaddition is null) then 0 else costaddition end) as  costaddition,\r\n" +
                        "(case when(salevalue is null) then 0 else salevalue end) as   salevalue, \r\n" +
                        "(case when(discardvalue is null) then 0 else discardvalue end) as discardvalue,\r\n" +
                        "(case when(writeoff is null) then 0 else writeoff end) as writeoff, \r\n" +
                        "(case when(depreciation is null) then 0 else depreciation end) as  depreciation,\r\n" +
                        "(case when(closingbal is null) then 0 else closingbal end) as   closingbal,\r\n" +
                        "(case when(valueadj is null) then 0 else valueadj end) as   valueadj,\r\n" +
                        "(case when(depadj is null) then 0 else depadj end) as   depadj,\r\n" +
                        "(case when(depdouble is null) then 0 else depdouble end) as   depdouble,\r\n" +
                        "(case when(deptriple is null) then 0 else deptriple end) as   deptriple,\r\n" +
                        "(case when(depaddl is null) then 0 else depaddl end) as   depaddl \r\n" +

                        "from \r\n" +
                        "tbl_assetdetailbalancesview left join tbl_periods on tbl_assetdetailbalancesview.period_fid = period_pid left join tbl_subperiods on subperiod_pid=subperiod_fid and period_pid=tbl_subperiods.period_fid \r\n" +
                        "left join tbl_assetdetails on assetdetail_pid = assetdetail_fid \r\n" +
                        "left join tbl_assets on asset_pid=asset_fid ";

                // This is the current-period filter shared by both layouts: one book, the current
                // company, and subperiods whose start date lies within periodfrom..periodto
                // inclusive.
                String condPrev = " tbl_assetdetailbalancesview.book_fid  = '" + values["book"] + "' and tbl_assetdetailbalancesview.company_fid = '" + Users.CompanyId + "' and (subperiodfrom between '" + MSDataTier.yymmdd(values["periodfrom"].ToString()) + "' and '" + MSDataTier.yymmdd(values["periodto"].ToString()) + "')";
                // In the asset-level layout, rows are grouped by asset first; each branch appends
                // its group columns after this list.
                String grouprules = " group by assetdetaildescription,assetdescription,assetcode,assetdetail_fid";
                // This is the outer select for the previous-year summary: book_fid plus every Prev
                // measure summed and scaled by amount. It is grouped by book_fid and the grouping
                // columns.
                String sqlSchedulePre = "book_fid,round(sum(PrevAdditionalCost)/" + amount + ",2) as PrevAdditionalCost," +
                    "round(sum(PrevCostAtStart)/" + amount + ",2) as PrevCostAtStart," +
                    "round(sum(PrevDepForPeriod)/" + amount + ",2) as PrevDepForPeriod," +
                    "round(sum(PrevCostAdjust)/" + amount + ",2) as PrevCostAdjust," +
                    "round(sum(PrevDepAtStart)/" + amount + ",2) as PrevDepAtStart," +
                    "round(sum(PrevDepAdjust)/" + amount + ",2) as PrevDepAdjust," +
                    "round(sum(Prevopeningbal)/" + amount + ",2) as Prevopeningbal," +
                    "round(sum(Prevcostaddition)/" + amount + ",2) as Prevcostaddition," +
                    "round(sum(Prevsalevalue)/" + amount + ",2) as Prevsalevalue," +
                    "round(sum(Prevdiscardvalue)/" + amount + ",2) as Prevdiscardvalue," +
                    "round(sum(Prevwriteoff)/" + amount + ",2) as Prevwriteoff," +
                    "round(sum(Prevdepreciation)/" + amount + ",2) as Prevdepreciation," +
                    "round(sum(Prevclosingbal)/" + amount + ",2) as Prevclosingbal," +
                    "round(sum(Prevvalueadj)/" + amount + ",2) as Prevvalueadj," +
                    "round(sum(Prevdepadj)/" + amount + ",2) as Prevdepadj," +
                    "round(sum(Prevdepdouble)/" + amount + ",2) as Prevdepdouble," +
                    "round(sum(Prevdeptriple)/" + amount + ",2) as Prevdeptriple," +
                    "round(sum(Prevdepaddl )/" + amount + ",2) as Prevdepaddl";

                // These are the inner expressions for the previous year. The sale/discard window
                // runs from one year before periodfrom to the day before it, computed with DATEADD
                // on the formatted periodfrom. For assets that left in that window, PrevCostAdjust
                // takes progcost only from the subperiod whose subperiodto is the day before
                // periodfrom for this book and company, plus additions and positive valueadj;
                // otherwise it takes negative writeoff and valueadj. PrevDepAdjust follows the
                // same pattern for depreciation.
                String AdditionalSelectFieldIdx = "(\r\n                    case when\r\n                    (\r\n                    (select max(assetsaledetail_pid) from tbl_assetsaledetails as asd  join tbl_assetsale as asa on asd.assetsale_fid = asa.assetsale_pid and (assetsaledate between DATEADD(YEAR,-1,'" + MSDataTier.yymmdd(values["periodfrom"].ToString()) + "') and DATEADD(DAY,-1,'" + MSDataTier.yymmdd(values["periodfrom"].ToString()) + "')) where asd.assetdetail_fid = tbl_assetdetailbalancesview.assetdetail_fid) > 0 " +
                "or  \r\n                    (select max(assetdiscarddetail_pid) from tbl_assetdiscarddetails as addt  join tbl_assetdiscard as ad on addt.assetdiscard_fid = ad.assetdiscard_pid and (assetdiscarddate between DATEADD(YEAR,-1,'" + MSDataTier.yymmdd(values["periodfrom"].ToString()) + "') and DATEADD(DAY,-1,'" + MSDataTier.yymmdd(values["periodfrom"].ToString()) + "')) where addt.assetdetail_fid = tbl_assetdetailbalancesview.assetdetail_fid) >0" +
                    ")\r\n" +
                        "then\r\n" +

                    "(case when\r\n" +
                    "subperiod_fid=(select top 1 subperiod_pid from tbl_subperiods join tbl_periods on period_pid=period_fid   where  subperiodto = DATEADD(DAY,-1,'" + MSDataTier.yymmdd(values["periodfrom"].ToString()) + "') and book_fid = '" + values["book"] + "'  and tbl_subperiods.company_fid ='" + Users.CompanyId + "')" +
                    "then\r\n" +
                    "case when progcost is null then 0 else progcost end\r\n" +
                    "else \r\n" +
                    "0\r\n" +
                    "end\r\n" +
                    "+ case when costaddition is null then 0 else costaddition end\r\n" +
                    "+ case when valueadj>0 then valueadj else 0 end)\r\n\r\n" +

                    "else\r\n\r\n" +

                    "case when writeoff<0 then -writeoff else 0 end\r\n" +
                    "+case when valueadj<0 then -valueadj else 0 end\r\n\r\n" +

                    "end\r\n" +
                    ") as PrevCostAdjust," +
                        "\r\n" +
                        "(\r\n" +
                            "case when\r\n" +
                            "(\r\n" +
                            "(select max(assetsaledetail_pid) from tbl_assetsaledetails as asd  join tbl_assetsale as asa on asd.assetsale_fid = asa.assetsale_pid and (assetsaledate between DATEADD(YEAR,-1,'" + MSDataTier.yymmdd(values["periodfrom"].ToString()) + "') and DATEADD(DAY,-1,'" + MSDataTier.yymmdd(values["periodfrom"].ToString()) + "')) where asd.assetdetail_fid = tbl_assetdetailbalancesview.assetdetail_fid) > 0 " +
                "or  \r\n                            (select max(assetdiscarddetail_pid) from tbl_assetdiscarddetails as addt  join tbl_assetdiscard as ad on addt.assetdiscard_fid = ad.assetdiscard_pid and (assetdiscarddate between DATEADD(YEAR,-1,'" + MSDataTier.yymmdd(values["periodfrom"].ToString()) + "') and DATEADD(DAY,-1,'" + MSDataTier.yymmdd(values["periodfrom"].ToString()) + "')) where addt.assetdetail_fid = tbl_assetdetailbalancesview.assetdetail_fid) >0" +
                            ")\r\n" +
                            "then\r\n" +

                            "(case when\r\n" +
                            "subperiod_fid=(select top 1 subperiod_pid from tbl_subperiods join tbl_periods on period_pid=period_fid where subperiodto = DATEADD(DAY,-1,'" + MSDataTier.yymmdd(values["periodfrom"].ToString()) + "') and book_fid = '" + values["book"] + "' and tbl_subperiods.company_fid ='" + Users.CompanyId + "')" +
                            "then\r\n" +
                            "case when progcost is null then 0 else progcost end\r\n" +
                            "else \r\n" +
                            "0\r\n" +
                            "end\r\n" +
                            "+ case when depreciation is null then 0 else depreciation end\r\n" +
                            "+ case when depadj is null then 0 else depadj end\r\n" +
                            "+ case when depdouble is null then 0 else depdouble end\r\n" +
                            "+ case when deptriple is null then 0 else deptriple end\r\n" +
                            "+ case when depaddl is null then 0 else depaddl end\r\n" +
                            ")\r\n\r\n" +

                            "else\r\n\r\n" +

                            "0\r\n\r\n" +

                            "end\r\n" +
                            ") as PrevDepAdjust,";

                // PrevCostAtStart and PrevDepAtStart take progcost and progdep from every row in
                // the window, with no subperiod test. The remaining Prev columns are the raw
                // balances with nulls turned into 0.
                AdditionalSelectFieldIdx = AdditionalSelectFieldIdx + "tbl_assetdetailbalancesview.book_fid as book_fid,\r\n" +
                    "(case when(progcost is null) then 0 else progcost end) as  PrevCostAtStart,\r\n" +
                    "(case when (costaddition is null) then 0 else costaddition end+case when(valueadj>0) then valueadj else 0 end) as PrevAdditionalCost,\r\n" +
                    "(case when (depreciation is null) then 0 else  depreciation end+case when (depadj is null) then 0 else depadj end+case when (depdouble is null) then 0 else depdouble end + case when (deptriple is null) then 0 else deptriple end+case when (depaddl is null) then 0 else depaddl end) as PrevDepForPeriod,\r\n" +
                    "(case when(progdep is null) then 0 else progdep end) as PrevDepAtStart,\r\n" +
                    "(case when(openingbal is null) then 0 else openingbal end) as  Prevopeningbal,\r\n" +
                    "(case when(costaddition is null) then 0 else costaddition end) as  Prevcostaddition,                                                                      \r\n" +
                    "(case when(salevalue is null) then 0 else salevalue end) as   Prevsalevalue, \r\n" +
                    "(case when(discardvalue is null) then 0 else discardvalue end) as Prevdiscardvalue,\r\n" +
                    "(case when(writeoff is null) then 0 else writeoff end) as Prevwriteoff, \r\n" +
                    "(case when(depreciation is null) then 0 else depreciation end) as  Prevdepreciation,\r\n" +
                    "(case when(closingbal is null) then 0 else closingbal end) as   Prevclosingbal,\r\n" +
                    "(case when(valueadj is null) then 0 else valueadj end) as   Prevvalueadj,\r\n" +
                    "(case when(depadj is null) then 0 else depadj end) as   Prevdepadj,\r\n" +
                    "(case when(depdouble is null) then 0 else depdouble end) as   Prevdepdouble,\r\n" +
                    "(case when(deptriple is null) then 0 else deptriple end) as   Prevdeptriple,\r\n" +
                    "(case when(depaddl is null) then 0 else depaddl end) as   Prevdepaddl\r\n" +
                    "from \r\n" +
                   "tbl_assetdetailbalancesview left join tbl_periods on tbl_assetdetailbalancesview.period_fid = period_pid left join tbl_subperiods on subperiod_pid=subperiod_fid and period_pid=tbl_subperiods.period_fid \r\n" +
                    "left join tbl_assetdetails on assetdetail_pid = assetdetail_fid \r\n" +
                    "left join tbl_assets on asset_pid=asset_fid ";
                String groupingPre = " group by book_fid";
                String groupColumn = "";
                // periodfrom is split on '-' and read as day, month, year: element 0 is the day,
                // element 1 the month, element 2 the year. dtprev keeps the same day and month one
                // year earlier and marks the start of the previous-year window.
                var datevr = C.Str(values["periodfrom"]);
                var dateArr = datevr.Split('-');
                DateTime dtfrom = new DateTime(C.Int(dateArr[2]), C.Int(dateArr[1]), C.Int(dateArr[0]));
                DateTime dtprev = new DateTime(C.Int(dateArr[2]) - 1, C.Int(dateArr[1]), C.Int(dateArr[0]));
                // TimeSpan(1) is one tick. Subtracting it from dtfrom, which is at midnight, gives
                // the last instant of the previous day, and the yyyy/MM/dd format drops the time,
                // so the window ends on the day before periodfrom.
                TimeSpan one = new TimeSpan(1);


                // This is the previous-year filter: the same book and company, with subperiods
                // starting between dtprev and the day before periodfrom, inclusive.
                String condPrev1 = " tbl_assetdetailbalancesview.book_fid  = '" + values["book"] + "' and tbl_assetdetailbalancesview.company_fid = '" + Users.CompanyId + "' and (subperiodfrom between '" + dtprev.ToString("yyyy/MM/dd") + "' and '" + (dtfrom.Subtract(one)).ToString("yyyy/MM/dd") + "')";

                // values["commonfilterids"] is required here because ToString is called on it. "0"
                // keeps all assets; any other comma list is applied to both windows, so both years
                // cover the same assets.
                if (values["commonfilterids"].ToString() != "0")
                {
                    condPrev = condPrev + " and assetdetail_pid in (" + values["commonfilterids"] + ")";
                    condPrev1 = condPrev1 + " and assetdetail_pid in (" + values["commonfilterids"] + ")";
                }
                // With no grouping dimension, rows stay per asset. groupColumn remains empty, so
                // both previous-balance merges below are skipped.
                if (C.Str(values["type"]) == "schedulebookwisenothing")
                {
                    groupby = " assetdetaildescription,assetdescription,assetdetail_fid,assetcode,";
                    // repname is tested for "without" first because "without" also contains
                    // "with". Testing in the other order would send summary requests down the
                    // asset-level path.
                    if (repname.Contains("without"))
                    {
                        // The summary layout wraps sqlSelectSchedule in a derived table x and sums
                        // it per asset. The grouping repeats assetcode, which has no effect on the
                        // result.
                        sqlData = "select " + groupby + AdditionalSelectSchedulePrevious + " from ( select " + groupby + sqlSelectSchedule + " where " + condPrev + ") x group by assetdetaildescription,assetdescription,assetcode,assetdetail_fid,assetcode";
                    }
                    else if (repname.Contains("with"))
                    {
                        // The inner query uses AdditionalSelectField alone because it already ends
                        // with the asset columns that groupby names. The outer query groups by
                        // them through grouprules.
                        sqlData = "select " + groupby + AdditionalSelectSchedule + " from ( select " + AdditionalSelectField + " where " + condPrev +") x " + grouprules + 
                            ",assetdetaildescription,assetdescription,assetcode,assetdetail_fid,assetcode";
                    }
                    // The previous-year query is built the same way from AdditionalSelectFieldIdx
                    // and condPrev1, grouped by book_fid and the asset columns. Later, only row 0
                    // of its result is copied into dtSchedulePrevious.
                    sqlSchedulePrev = "select " + groupby + sqlSchedulePre + " from (" +
                                "select " + groupby + AdditionalSelectFieldIdx + " where " + condPrev1 +
                                ") x ";
                    sqlSchedulePrev = sqlSchedulePrev + 
                                groupingPre +
                                ",assetdetaildescription,assetdescription,assetcode,assetdetail_fid,assetcode";
                   
                }
                else if (C.Str(values["type"]) == "schedulebookwiseinwardtype")
                {
                    // Each grouping branch follows one pattern. groupColumn names the group
                    // table's key, here inwardtype_pid. groupby prefixes the key and name columns.
                    // A left join brings in the group table before where, and both layouts plus
                    // the previous-year query group by those columns.
                    groupColumn = "inwardtype_pid";

                    groupby = " inwardtype_pid,inwardtypename,";
                    if (repname.Contains("without"))
                    {
                        sqlData = "select " + groupby + AdditionalSelectSchedulePrevious + " from ( select " + groupby + sqlSelectSchedule + " left join tbl_inwardtypes on inwardtype_fid=inwardtype_pid where " + condPrev + ") x group by inwardtype_pid,inwardtypename";
                    }
                    else if (repname.Contains("with"))
                    {
                        // In the asset-level layout, grouprules groups first by asset and then by
                        // the group columns, so each asset appears once under its group.
                        sqlData = "select " + groupby + AdditionalSelectSchedule + " from ( select " + groupby + AdditionalSelectField + " left join tbl_inwardtypes on inwardtype_fid=inwardtype_pid where " + condPrev + ") x " + "\r\n " + grouprules +
                            ",inwardtype_pid,inwardtypename";
                    }
                    sqlSchedulePrev = "select " + groupby + sqlSchedulePre + " from (" +
                                    "select " + groupby + AdditionalSelectFieldIdx + " left join tbl_inwardtypes on inwardtype_fid=inwardtype_pid where " + condPrev1 +
                                    ") x " +
                                    groupingPre +
                                    ",inwardtype_pid,inwardtypename";
                   
                }
                else if (C.Str(values["type"]) == "schedulebookwiseownershiptype")
                {
                    // Ownership-type grouping. The key ownershiptype_pid is later rewritten to
                    // ownershiptype_fid to match the asset-side column in the previous-balance
                    // query.
                    groupColumn = "ownershiptype_pid";
                    groupby = " ownershiptype_pid,ownershiptypename,";
                    if (repname.Contains("without"))
                    {
                        sqlData = "select " + groupby + AdditionalSelectSchedulePrevious + " from ( select " + groupby + sqlSelectSchedule + " left join tbl_ownershiptype on ownershiptype_pid=ownershiptype_fid where " + condPrev + ") x group by ownershiptype_pid,ownershiptypename";
                    }
                    else if (repname.Contains("with"))
                    {
                        sqlData = "select " + groupby + AdditionalSelectSchedule + " from ( select " + groupby + AdditionalSelectField + " left join tbl_ownershiptype on ownershiptype_pid=ownershiptype_fid where " + condPrev + ") x " + "\r\n " + grouprules +
                            ",ownershiptype_pid,ownershiptypename";
                    }
                    sqlSchedulePrev = "select " + groupby + sqlSchedulePre + " from (" +
                                    "select " + groupby + AdditionalSelectFieldIdx + " left join tbl_ownershiptype on ownershiptype_pid=ownershiptype_fid where " + condPrev1 +
                                    ") x " +
                                    groupingPre +
                                    ",ownershiptype_pid,ownershiptypename";
                }
                else if (C.Str(values["type"]) == "schedulebookwiseassetuser")
                {
                    // Asset-user grouping. The summary groups by assetusername and assetuser_pid,
                    // and the key maps to assetuser_fid for the previous-balance lookup.
                    groupColumn = "assetuser_pid";
                    groupby = " assetuser_pid,assetusername,";
                    if (repname.Contains("without"))
                    {
                        sqlData = "select " + groupby + AdditionalSelectSchedulePrevious + " from ( select " + groupby + sqlSelectSchedule + " left join tbl_assetusers on assetuser_pid=assetuser_fid where " + condPrev + ") x group by assetusername,assetuser_pid";
                    }
                    else if (repname.Contains("with"))
                    {
                        sqlData = "select " + groupby + AdditionalSelectSchedule + " from ( select " + groupby + AdditionalSelectField + " left join tbl_assetusers on assetuser_pid=assetuser_fid where " + condPrev + ") x " + "\r\n " + grouprules +
                            ",assetusername,assetuser_pid";
                    }
                    sqlSchedulePrev = "select " + groupby + sqlSchedulePre + " from (" +
                                    "select " + groupby + AdditionalSelectFieldIdx + " left join tbl_assetusers on assetuser_pid=assetuser_fid where " + condPrev1 +
                                    ") x " +
                                    groupingPre +
                                    ",assetusername,assetuser_pid";
                }
                else if (C.Str(values["type"]) == "schedulebookwisecategory")
                {
                    // Asset-category grouping. It joins tbl_assetcategory on assetcategory_fid,
                    // and assetcategory_pid is the key used to match previous balances.
                    groupColumn = "assetcategory_pid";
                    groupby = " assetcategory_pid,assetcategoryname,";
                    if (repname.Contains("without"))
                    {
                        sqlData = "select " + groupby + AdditionalSelectSchedulePrevious + " from ( select " + groupby + sqlSelectSchedule + " left join tbl_assetcategory on assetcategory_pid=assetcategory_fid where " + condPrev + ") x group by assetcategoryname,assetcategory_pid";
                    }
                    else if (repname.Contains("with"))
                    {
                        sqlData = "select " + groupby + AdditionalSelectSchedule + " from ( select " + groupby + AdditionalSelectField + " left join tbl_assetcategory on assetcategory_pid=assetcategory_fid where " + condPrev + ") x " + "\r\n " + grouprules +
                            ", assetcategoryname,assetcategory_pid";
                    }
                    sqlSchedulePrev = "select " + groupby + sqlSchedulePre + " from (" +
                                    "select " + groupby + AdditionalSelectFieldIdx + " left join tbl_assetcategory on assetcategory_pid=assetcategory_fid where " + condPrev1 +
                                    ") x " +
                                    groupingPre +
                                    ",assetcategoryname,assetcategory_pid";
                }
                else if (C.Str(values["type"]) == "schedulebookwiseblock")
                {
                    // Block grouping. It joins tbl_block on block_fid, so assets without a block
                    // fall into a group with null key columns.
                    groupColumn = "block_pid";
                    groupby = " block_pid,blockname,";
                    if (repname.Contains("without"))
                    {
                        sqlData = "select " + groupby + AdditionalSelectSchedulePrevious + " from ( select " + groupby + sqlSelectSchedule + " left join tbl_block on block_pid=block_fid where " + condPrev + ") x group by block_pid,blockname";
                    }
                    else if (repname.Contains("with"))
                    {
                        sqlData = "select " + groupby + AdditionalSelectSchedule + " from ( select " + groupby + AdditionalSelectField + " left join tbl_block on block_pid=block_fid where " + condPrev + ") x " + "\r\n " + grouprules +
                            ", block_pid,blockname";
                    }
                    sqlSchedulePrev = "select " + groupby + sqlSchedulePre + " from (" +
                                    "select " + groupby + AdditionalSelectFieldIdx + " left join tbl_block on block_pid=block_fid where " + condPrev1 +
                                    ") x " +
                                    groupingPre +
                                    ",block_pid,blockname";
                }
                else if (C.Str(values["type"]) == "schedulebookwisecostcenter")
                {
                    // Cost-center grouping. It follows the same join, key and previous-year
                    // pattern as the other dimensions.
                    groupColumn = "costcenter_pid";
                    groupby = " costcenter_pid,costcentername,";
                    if (repname.Contains("without"))
                    {
                        sqlData = "select " + groupby + AdditionalSelectSchedulePrevious + " from ( select " + groupby + sqlSelectSchedule + " left join tbl_costcenter on costcenter_pid=costcenter_fid where " + condPrev + ") x group by costcentername,costcenter_pid";
                    }
                    else if (repname.Contains("with"))
                    {
                        sqlData = "select " + groupby + AdditionalSelectSchedule + " from ( select " + groupby + AdditionalSelectField + " left join tbl_costcenter on costcenter_pid=costcenter_fid where " + condPrev + ") x " + "\r\n " + grouprules +
                            ",costcentername,costcenter_pid";
                    }
                    sqlSchedulePrev = "select " + groupby + sqlSchedulePre + " from (" +
                                    "select " + groupby + AdditionalSelectFieldIdx + " left join tbl_costcenter on costcenter_pid=costcenter_fid where " + condPrev1 +
                                    ") x " +
                                    groupingPre +
                                    ",costcentername,costcenter_pid";
                }
                else if (C.Str(values["type"]) == "schedulebookwisecustodian")
                {
                    // Custodian grouping. custodian_pid becomes custodian_fid when prior balances
                    // are looked up.
                    groupColumn = "custodian_pid";
                    groupby = " custodian_pid,custodianname,";
                    if (repname.Contains("without"))
                    {
                        sqlData = "select " + groupby + AdditionalSelectSchedulePrevious + " from ( select " + groupby + sqlSelectSchedule + " left join tbl_custodian on custodian_pid=custodian_fid where " + condPrev + ") x group by custodianname,custodian_pid";
                    }
                    else if (repname.Contains("with"))
                    {
                        sqlData = "select " + groupby + AdditionalSelectSchedule + " from ( select " + groupby + AdditionalSelectField + " left join tbl_custodian on custodian_pid=custodian_fid where " + condPrev + ") x " + "\r\n " + grouprules +
                            ",custodianname,custodian_pid";
                    }
                    sqlSchedulePrev = "select " + groupby + sqlSchedulePre + " from (" +
                                   "select " + groupby + AdditionalSelectFieldIdx + " left join tbl_custodian on custodian_pid=custodian_fid where " + condPrev1 +
                                   ") x " +
                                   groupingPre +
                                   ",custodianname,custodian_pid";
                }
                else if (C.Str(values["type"]) == "schedulebookwisedepartment")
                {
                    // Department grouping. department_pid becomes department_fid when prior
                    // balances are looked up.
                    groupColumn = "department_pid";
                    groupby = " department_pid,departmentname,";
                    if (repname.Contains("without"))
                    {
                        sqlData = "select " + groupby + AdditionalSelectSchedulePrevious + " from ( select " + groupby + sqlSelectSchedule + " left join tbl_department on department_pid=department_fid where " + condPrev + ") x group by departmentname,department_pid";
                    }
                    else if (repname.Contains("with"))
                    {
                        sqlData = "select " + groupby + AdditionalSelectSchedule + " from ( select " + groupby + AdditionalSelectField + " left join tbl_department on department_pid=department_fid where " + condPrev + ") x " + "\r\n " + grouprules +
                            ",departmentname,department_pid";
                    }
                    sqlSchedulePrev = "select " + groupby + sqlSchedulePre + " from (" +
                                   "select " + groupby + AdditionalSelectFieldIdx + " left join tbl_department on department_pid=department_fid where " + condPrev1 +
                                   ") x " +
                                   groupingPre +
                                   ",departmentname,department_pid";
                }
                else if (C.Str(values["type"]) == "schedulebookwiselocation")
                {
                    // Location grouping. It joins tbl_location on location_fid and groups by
                    // location name and key.
                    groupColumn = "location_pid";
                    groupby = " location_pid,locationname,";
                    if (repname.Contains("without"))
                    {
                        sqlData = "select " + groupby + AdditionalSelectSchedulePrevious + " from ( select " + groupby + sqlSelectSchedule + " left join tbl_location on location_pid=location_fid where " + condPrev + ") x group by locationname,location_pid";
                    }
                    else if (repname.Contains("with"))
                    {
                        sqlData = "select " + groupby + AdditionalSelectSchedule + " from ( select " + groupby + AdditionalSelectField + " left join tbl_location on location_pid=location_fid where " + condPrev + ") x " + "\r\n " + grouprules +
                            ",locationname,location_pid";
                    }
                    sqlSchedulePrev = "select " + groupby + sqlSchedulePre + " from (" +
                                   "select " + groupby + AdditionalSelectFieldIdx + " left join tbl_location on location_pid=location_fid where " + condPrev1 +
                                   ") x " +
                                   groupingPre +
                                   ",locationname,location_pid";
                }
                else if (C.Str(values["type"]) == "schedulebookwiseassettype")
                {
                    // Asset-type grouping. It joins tbl_assettypes on assettype_fid and groups by
                    // type name and key.
                    groupColumn = "assettype_pid";
                    groupby = " assettype_pid,assettypename,";
                    if (repname.Contains("without"))
                    {
                        sqlData = "select " + groupby + AdditionalSelectSchedulePrevious + " from ( select " + groupby + sqlSelectSchedule + " left join tbl_assettypes on assettype_pid=assettype_fid where " + condPrev + ") x group by assettypename,assettype_pid";
                    }
                    else if (repname.Contains("with"))
                    {
                        sqlData = "select " + groupby + AdditionalSelectSchedule + " from ( select " + groupby + AdditionalSelectField + " left join tbl_assettypes on assettype_pid=assettype_fid where " + condPrev + ") x " + "\r\n " + grouprules +
                            ",assettypename,assettype_pid";
                    }
                    sqlSchedulePrev = "select " + groupby + sqlSchedulePre + " from (" +
                                    "select " + groupby + AdditionalSelectFieldIdx + " left join tbl_assettypes on assettype_pid=assettype_fid where " + condPrev1 +
                                    ") x " +
                                    groupingPre +
                                    ",assettypename,assettype_pid";
                }
                // isWth is true for summary requests. It is captured here and used later to stop
                // the asset-level merge from running for a summary report.
                bool isWth = repname.Contains("without");
                dsReports ds1 = new dsReports();
                // The current-period query in sqlData fills dtSchedule. The C# steps below then
                // add prior balances and derive the end and net columns.
                this.FillDataset(ref  ds1, "dtSchedule");
                // dt stays null unless a merge query runs. It is read only behind isIndFlag or the
                // null test inside the asset-level merge.
                DataTable dt = null;



                // This template selects balances of assets that have history before periodfrom but
                // no subperiod of this book starting inside the current period, so they are absent
                // from the main query. ###Field and ###Group are placeholders replaced below.
                // prevcost takes progcost when it is positive, else openingbal plus costaddition:
                // progcost 0, openingbal 5000 and costaddition 1000 give 6000. prevdep adds
                // progdep and the four depreciation columns.
                String sqlPrevBalances = "select ###Field ," +
                   "sum(case when IsNULL(progcost,0)<=0 then isnull(openingbal,0)+isnull(costaddition,0) else progcost end) as prevcost," +
                   "sum(isnull(progdep,0)+isnull(depreciation,0)+isnull(depdouble,0)+isnull(deptriple,0)+isnull(depaddl,0)) as prevdep " +
                   "from " +
                        " tbl_assetdetailbalancesview " +
                        " join tbl_subperiods " +
                        " on subperiod_fid=subperiod_pid " +
                        " join tbl_assetdetails " +
                        " on assetdetail_pid =  assetdetail_fid " +
                        " join tbl_assets " +
                        " on asset_pid=asset_fid " +
                        " where tbl_assetdetailbalancesview.book_fid  = '"+C.Str(values["book"])+"' and subperiodto  <'" + DataTier.yymmdd(values["periodfrom"].ToString()) + "' and tbl_assetdetailbalancesview.company_fid = "+Users.CompanyId+
                               " and assetdetail_fid not in (select assetdetail_fid from "+
                               "  tbl_assetdetailbalancesview as tv join tbl_subperiods as sp on tv.subperiod_fid=sp.subperiod_pid and tv.book_fid  = '" + C.Str(values["book"]) + "' " +
                               "  and(sp.subperiodfrom between '" + DataTier.yymmdd(values["periodfrom"].ToString()) + "' and '" + DataTier.yymmdd(values["periodto"].ToString()) + "') " +
                               ")"+
                   " group by ###Group";
                // isIndFlag is set only when the previous-balance table was loaded and keyed. It
                // gates the Rows.Find lookups in the loop below.
                bool isIndFlag = false;
                // The summary merge runs only when the schedule has rows, a grouping dimension
                // exists, and the layout is the summary one.
                if ((ds1.Tables["dtSchedule"].Rows.Count > 0) && (!groupColumn.Equals("")) && (repname.Contains("without")))
                {
                    // The key name is switched from the group table's _pid to the asset-side _fid;
                    // for example, location_pid becomes location_fid. isnull then puts every asset
                    // with no group value under key 0.
                    groupColumn = groupColumn.ToLower().Replace("_pid", "_fid");
                    sqlPrevBalances = (sqlPrevBalances.Replace("###Field", " isnull(" + groupColumn + ",0) as " + groupColumn)).Replace("###Group", " isnull(" + groupColumn + ",0) ");
                    dt = dtr.ExecuteDataTable(sqlPrevBalances, out dtr.Err);
                    if (dt != null)
                    {
                        // Making the group column the primary key lets Rows.Find locate each
                        // schedule row's group with a single lookup.
                        dt.PrimaryKey = new DataColumn[] { dt.Columns[groupColumn] };
                        isIndFlag = true;
                    }
                }
                if (ds1.Tables["dtSchedule"].Rows.Count > 0)
                {
                    int cntr = ds1.Tables["dtSchedule"].Rows.Count;
                    for (int i = 0; i < cntr; i++)
                    {
                        if (isIndFlag)
                        {
                            // The schedule's column name is switched back from _fid to _pid to
                            // read that row's group key. A found row adds its prior totals to
                            // CostAtStart and DepAtStart. Groups that exist only in the
                            // previous-balance result do not become schedule rows.
                            var dr = dt.Rows.Find(C.Int(ds1.Tables["dtSchedule"].Rows[i][groupColumn.ToLower().Replace("_fid", "_pid")]));
                            if (dr != null)
                            {
                                ds1.Tables["dtSchedule"].Rows[i]["CostAtStart"] = C.Dbl(ds1.Tables["dtSchedule"].Rows[i]["CostAtStart"]) + C.Dbl(dr["prevcost"]);
                                ds1.Tables["dtSchedule"].Rows[i]["DepAtStart"] = C.Dbl(ds1.Tables["dtSchedule"].Rows[i]["DepAtStart"]) + C.Dbl(dr["prevdep"]);
                            }
                        }
                        // End and net values are derived after the merge so they include any added
                        // opening amounts. CostAtEnd = CostAtStart + AdditionalCost - CostAdjust,
                        // and DepAtEnd = DepAtStart + DepForPeriod - DepAdjust. Example: 100000 +
                        // 20000 - 5000 = 115000 and 30000 + 12000 - 0 = 42000, giving NetOpen
                        // 70000 and NetClose 73000.
                        double costat = 0;
                        costat = C.Dbl(ds1.Tables["dtSchedule"].Rows[i]["CostAtStart"]) + C.Dbl(ds1.Tables["dtSchedule"].Rows[i]["AdditionalCost"]) - C.Dbl(ds1.Tables["dtSchedule"].Rows[i]["CostAdjust"]);
                        ds1.Tables["dtSchedule"].Rows[i]["CostAtEnd"] = costat;
                        double depat = 0;
                        depat = C.Dbl(ds1.Tables["dtSchedule"].Rows[i]["DepAtStart"]) + C.Dbl(ds1.Tables["dtSchedule"].Rows[i]["DepForPeriod"]) - C.Dbl(ds1.Tables["dtSchedule"].Rows[i]["DepAdjust"]);
                        ds1.Tables["dtSchedule"].Rows[i]["DepAtEnd"] = depat;
                        ds1.Tables["dtSchedule"].Rows[i]["NetOpen"] = C.Dbl(ds1.Tables["dtSchedule"].Rows[i]["CostAtStart"]) - C.Dbl(ds1.Tables["dtSchedule"].Rows[i]["DepAtStart"]);
                        ds1.Tables["dtSchedule"].Rows[i]["NetClose"] = costat - depat;
                    }
                }
                // The asset-level merge needs isWth to be false and repname to contain "with".
                // groupColumn still ends in _pid here because the summary block did not run, so it
                // is converted now.
                if ((isWth == false) && (ds1.Tables["dtSchedule"].Rows.Count > 0) && (!groupColumn.Equals("")) && (repname.Contains("with")))
                {
                    groupColumn = groupColumn.ToLower().Replace("_pid", "_fid");
                    
                    // The placeholders become the asset columns plus the group _fid, producing one
                    // row of prior totals per asset and group.
                    sqlPrevBalances = (sqlPrevBalances.Replace("###Field", "assetdetail_fid,assetcode,assetdetaildescription," + groupColumn)).Replace("###Group","assetdetail_fid,assetcode,assetdetaildescription," + groupColumn);
                    dt = dtr.ExecuteDataTable(sqlPrevBalances, out dtr.Err);
                    if (dt != null)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // Only rows with a positive asset id and some positive prior cost or
                            // depreciation become new schedule rows. Each carries its opening
                            // figures, and the end and opening-net columns are set to zero.
                            if (C.Int(dt.Rows[i]["assetdetail_fid"]) > 0)
                            {
                                if (C.Dbl(dt.Rows[i]["prevcost"]) > 0 || C.Dbl(dt.Rows[i]["prevdep"]) > 0)
                                {
                                    DataRow dtadd = ds1.Tables["dtSchedule"].NewRow();
                                    dtadd["assetdetail_fid"] = C.Int(dt.Rows[i]["assetdetail_fid"]);
                                    dtadd["assetcode"] = C.Str(dt.Rows[i]["assetcode"]);
                                    dtadd["assetdetaildescription"] = C.Str(dt.Rows[i]["assetdetaildescription"]);
                                    // The group value is written into the schedule's _pid column,
                                    // so the added row is reported under its group like the
                                    // queried rows.
                                    dtadd[groupColumn.ToLower().Replace("_fid", "_pid")] = C.Int(dt.Rows[i][groupColumn]);
                                    dtadd["CostAtStart"] = C.Dbl(dt.Rows[i]["prevcost"]);
                                    dtadd["DepAtStart"] = C.Dbl(dt.Rows[i]["prevdep"]);
                                    dtadd["CostAtEnd"] = 0;
                                    dtadd["DepAtEnd"] = 0;
                                    dtadd["NetOpen"] = 0;
                                    ds1.Tables["dtSchedule"].Rows.Add(dtadd);
                                }
                            }
                        }
                    }
                }
                int a = ds1.Tables[0].Rows.Count;

                // The previous-year summary runs through dtr outside the dataset. Only its row 0
                // is used.
                DataTable dtpr = dtr.ExecuteDataTable(sqlSchedulePrev, out dtr.Err);
                DataRow dr2 = ds1.Tables["dtSchedulePrevious"].NewRow();
                // Previous-year end and net values use the same formulas as the current rows. An
                // empty result writes zeros, so the report always receives exactly one
                // dtSchedulePrevious row.
                if (dtpr.Rows.Count > 0)
                {
                    dr2["PrevCostAtStart"] = C.Dbl(dtpr.Rows[0]["PrevCostAtStart"]);
                    dr2["PrevAdditionalCost"] = C.Dbl(dtpr.Rows[0]["PrevAdditionalCost"]);
                    dr2["PrevCostAdjust"] = C.Dbl(dtpr.Rows[0]["PrevCostAdjust"]);
                    dr2["PrevDepAtStart"] = C.Dbl(dtpr.Rows[0]["PrevDepAtStart"]);
                    dr2["PrevDepForPeriod"] = C.Dbl(dtpr.Rows[0]["PrevDepForPeriod"]);
                    dr2["PrevDepAdjust"] = C.Dbl(dtpr.Rows[0]["PrevDepAdjust"]);
                    double prevcostEnd = 0;
                    prevcostEnd = C.Dbl(dr2["PrevCostAtStart"]) + C.Dbl(dr2["PrevAdditionalCost"]) - C.Dbl(dr2["PrevCostAdjust"]);
                    dr2["PrevCostAtEnd"] = prevcostEnd;
                    double prevdepEnd = 0;
                    prevdepEnd = C.Dbl(dr2["PrevDepAtStart"]) + C.Dbl(dr2["PrevDepForPeriod"]) - C.Dbl(dr2["PrevDepAdjust"]);
                    dr2["PrevDepAtEnd"] = prevdepEnd;
                    dr2["PrevNetOpen"] = C.Dbl(dr2["PrevCostAtStart"]) - C.Dbl(dr2["PrevDepAtStart"]);
                    dr2["PrevNetClose"] = prevcostEnd - prevdepEnd;
                }
                else
                {
                    dr2["PrevCostAtStart"] = 0;
                    dr2["PrevAdditionalCost"] = 0;
                    dr2["PrevCostAdjust"] = 0;
                    dr2["PrevDepAtStart"] = 0;
                    dr2["PrevDepForPeriod"] = 0;
                    dr2["PrevDepAdjust"] = 0;

                    dr2["PrevCostAtEnd"] = 0;
                    dr2["PrevDepAtEnd"] = 0;
                    dr2["PrevNetOpen"] = 0;
                    dr2["PrevNetClose"] = 0;
                }
                ds1.Tables["dtSchedulePrevious"].Rows.Add(dr2);
                // The heading carries the book name, the raw period bounds, the caller's groupby
                // label, the scale, and a "For period from ... to ..." sentence.
                DataRow dr1 = ds1.Tables["dtCommon"].NewRow();
                dr1["bookname"] = values["bookname"];
                dr1["datefrom"] = values["periodfrom"];
                dr1["dateto"] = values["periodto"];
                dr1["groupby"] = values["groupby"];
                dr1["companyname"] = Users.CompanyName;
                dr1["companylogo"] = Users.Companylogo;
                dr1["amount"] = amount;
                dr1["amountinwords"] = Users.Currency + " ( in " + C.Str(values["amountinwords"]).ToLower() + "s )";
                dr1["periodname"] = "For period from " + (values["periodfrom"]) + " to " + values["periodto"] + "";
                ds1.Tables["dtCommon"].Rows.Add(dr1);
                return ds1;
            }
            else if (C.Str(values["type"]) == "Register" || C.Str(values["type"]) == "DepCalculationNonIT")
            {
                // The Register and DepCalculationNonIT types share one query. The inner rows are
                // per-subperiod balances for the book within the period. The outer select groups
                // them per asset, summing AdditionalCost, CostAdjust, DepForPeriod, DepAdjust and
                // useddays.
                int amount = C.Int(values["amount"]);
                // periodfromid and periodtoid are subperiod ids spliced unquoted into the
                // correlated subqueries. They locate the opening row for CostAtStart and
                // DepAtStart and the closing row for WDVason.
                String periodfromid = C.Str(values["periodfromid"]);
                String periodtoid = C.Str(values["periodtoid"]);
                // The per-asset values that are not sums (DepMethod, deprate, CostAtStart,
                // DepAtStart, WDVason) come from correlated subqueries returning one value per
                // asset. They therefore appear in the outer group by instead of being summed.
                // DepMethod and deprate come from the latest subperiod ending on or before
                // periodto, found by top 1 ordered by subperiodto descending.
                sqlData = "select assetdetailid,\r\n" +
                    "DepMethod, \r\n" +
                    "deprate,\r\n" +
                    "assetdetail_pid, \r\n" +
                    "asset_fid, \r\n" +
                    "assetcode, \r\n" +
                    "barcode, \r\n" +
                    "quantity,\r\n" +
                    "assetdetaildescription, \r\n" +
                    "usedate as dateofcapitalisation, \r\n" +
                    "measurementunit_fid ,\r\n" +
                    "location_fid, \r\n" +
                    "locationname, \r\n" +
                    "measurementunitname," +
                    "round((dep)/" + amount + ",2) as dep,"
                      + "round((CostAtStart)/" + amount + ",2) as CostAtStart,"
                        + "round((DepAtStart)/" + amount + ",2) as DepAtStart,"
                        + "round((WDVason)/" + amount + ",2) as WDVason,"                        
                        + "round(sum(AdditionalCost)/" + amount + ",2) as AdditionalCost,"
                        + "round(sum(CostAdjust)/" + amount + ",2) as CostAdjust,"
                        + "round(sum(DepForPeriod)/" + amount + ",2) as DepForPeriod,"
                        + "round(sum(DepAdjust)/" + amount + ",2) as DepAdjust,"
                        + "sum(useddays) as useddays\r\n" +

                        "from \r\n" +
                        "( select \r\n" +
                        "0 as Dep,tbl_assetdetailbalancesview.assetdetail_fid as assetdetailid,\r\n" +
                        " (SELECT top 1 depmethodname FROM tbl_Depmethodcompanywise  join tbl_assetdetailbalancesview as tbldep on tbldep.currdepmethod_fid = tbl_Depmethodcompanywise.depmethod_fid join tbl_subperiods as tblsub on tblsub.subperiod_pid=tbldep.subperiod_fid where    tblsub.subperiodto <='" + DataTier.yymmdd(values["periodto"].ToString()) + "' and tbldep.book_fid='" + C.Str(values["book"]) + "' and tbl_Depmethodcompanywise.company_fid = '" + Users.CompanyId + "' and assetdetail_pid =tbldep.assetdetail_fid order by tblsub.subperiodto desc) as DepMethod, "
                           + "(SELECT top 1 currdeprate FROM tbl_assetdetailbalancesview as tbldep join tbl_subperiods as tblsub on tblsub.subperiod_pid=tbldep.subperiod_fid where tblsub.subperiodto<='" + DataTier.yymmdd(values["periodto"].ToString()) + "' and assetdetail_pid = tbldep.assetdetail_fid order by tblsub.subperiodto desc ) as deprate,"
                           + "(select case when(progcost is null) then 0 else progcost end"
                                                    + " from tbl_assetdetailbalancesview as tblBal where tblBal.subperiod_fid=" + periodfromid + " and tblBal.assetdetail_fid=assetdetail_pid) as CostAtStart,"
                            +"(select (case \r\n" +
                            "when (\r\n" +
                            "((select max(assetsaledetail_pid) from tbl_assetsaledetails as asd  join tbl_assetsale as asa on asd.assetsale_fid = asa.assetsale_pid and (assetsaledate between '" + MSDataTier.yymmdd(values["periodfrom"].ToString()) + "' and '" + MSDataTier.yymmdd(values["periodto"].ToString()) + "') where asd.assetdetail_fid = tbl_assetdetailbalancesview.assetdetail_fid) > 0 " +
                            "or" +
                            " (select max(assetdiscarddetail_pid) from tbl_assetdiscarddetails as addt  join tbl_assetdiscard as ad on addt.assetdiscard_fid = ad.assetdiscard_pid and (assetdiscarddate between '" + MSDataTier.yymmdd(values["periodfrom"].ToString()) + "' and '" + MSDataTier.yymmdd(values["periodto"].ToString()) + "') where addt.assetdetail_fid = tbl_assetdetailbalancesview.assetdetail_fid) >0))\r\n";

                        // CostAdjust uses the same sale-or-discard test and the same formula as
                        // the schedule branch, so a sold asset's whole cost is removed within this
                        // period.
                        sqlData = sqlData + " then \r\n" +
                            "(\r\n" +
                                "case when (subperiod_fid=" + C.Str(values["periodfromid"]) + ") then case when (progcost is null) then 0 else progcost end else 0 end";
                        // DepAdjust here is decided per balance row from salevalue or discardvalue
                        // being positive, not from the sale and discard tables. WDVason is the
                        // smallest closingbal in subperiod periodtoid, or 0 if there is none.
                        sqlData = sqlData + " +case when (costaddition is null) then 0 else costaddition end\r\n" +
                                "+case when (valueadj>0) then valueadj else 0 end\r\n" +
                            ")\r\n" +
                            "else \r\n" +
                            "(\r\n" +
                                "case when (writeoff<0) then -writeoff else 0 end\r\n" +
                                "+case when (valueadj<0) then -valueadj else 0 end\r\n" +
                            ") " +
                           "end)) as CostAdjust," +
                        "(select case when(progdep is null) then 0 else progdep end"
                                                    + " from tbl_assetdetailbalancesview as tblBal where tblBal.subperiod_fid=" + periodfromid + " and tblBal.assetdetail_fid=assetdetail_pid) as  DepAtStart,"
                           + "(select (case when (min(closingbal) is null) then 0 else min(closingbal) end ) from tbl_assetdetailbalancesview as tblBal where tblBal.subperiod_fid=" + periodtoid + " and tblBal.assetdetail_fid=assetdetail_pid) as WDVason,"
                        + "(cast(round(quantity,0) as varchar)+' '+case when (measurementunitname is null) then '' else measurementunitname end) as quantity, "
                        + "(case when (costaddition is null) then 0 else costaddition end +case when(valueadj>0) then valueadj else 0 end) as AdditionalCost,\r\n" +
                        "(case when (depreciation is null) then 0 else depreciation end+case when (depadj is null) then 0 else depadj end+case when (depdouble is null) then 0 else depdouble end+case when (deptriple is null) then 0 else deptriple end+case when (depaddl is null) then 0 else depaddl end) as DepForPeriod,"
                        + "(case when(salevalue>0 or discardvalue>0) then(case when (depreciation is null) then 0 else depreciation end+case when (depadj is null) then 0 else depadj end+case when (depdouble is null) then 0 else depdouble end+case when (deptriple is null) then 0 else deptriple end+case when (depaddl is null) then 0 else depaddl end) else 0 end) as DepAdjust,\r\n" +
                        "daysinuse as useddays ,\r\n" +
                        "assetdetail_pid, \r\n" +
                        "asset_fid, \r\n" +
                        "assetcode, \r\n" +
                        "barcode, \r\n" +
                        "assetdetaildescription, \r\n" +
                        "usedate, \r\n" +
                        "measurementunit_fid ,\r\n" +
                        "location_fid, \r\n" +
                        "locationname, \r\n" +
                        "measurementunitname \r\n" +
                        "from\r\n" +
                        "tbl_assetdetailbalancesview join tbl_periods on tbl_assetdetailbalancesview.period_fid = period_pid join tbl_subperiods on subperiod_pid=subperiod_fid and period_pid=tbl_subperiods.period_fid " +
                        " join tbl_assetdetails on assetdetail_pid = tbl_assetdetailbalancesview.assetdetail_fid " +
                        " join tbl_assets on asset_pid=asset_fid left join tbl_measurementunit on measurementunit_pid = measurementunit_fid " +
                        " left join tbl_location on location_pid =location_fid " +
                        " left join tbl_assetcost on tbl_assetcost.assetdetail_fid=tbl_assetdetailbalancesview.assetdetail_fid " +
                        "where ";

                // The where test on tbl_assetcost.book_fid also drops assets that have no cost row
                // for this book, because a null book_fid fails the comparison.
                sqlData = sqlData + " tbl_assetdetailbalancesview.book_fid='" + values["book"] + "' and tbl_assetcost.book_fid='" + values["book"] + "' and tbl_assetdetailbalancesview.company_fid ='" + Users.CompanyId + "' and (subperiodfrom between '" + MSDataTier.yymmdd(values["periodfrom"].ToString()) + "' and '" + MSDataTier.yymmdd(values["periodto"].ToString()) + "')";
                if (C.Str(values["commonfilterids"]) != "0")
                    sqlData = sqlData + " and assetdetail_pid in (" + values["commonfilterids"] + ")";
                // The outer group by lists every non-summed column, including the correlated
                // values. It repeats assetdetail_pid, which has no effect on the grouping.
                sqlData = sqlData + " ) x\r\n" +
                " group by assetdetailid,assetdetail_pid,assetdetail_pid,assetcode,asset_fid,barcode,assetdetaildescription,usedate,quantity,measurementunitname,measurementunit_fid,location_fid,locationname,dep,depmethod,deprate,CostAtStart,DepAtStart,WDVason";
                dsReports ds2 = new dsReports();
                FillDataset(ref  ds2, "dtRegister");
                // Dep is selected as 0 in SQL and filled here with each row's DepForPeriod, so the
                // report's Dep column equals the period depreciation.
                if (ds2.Tables["dtRegister"].Rows.Count > 0)
                {
                    int cntr = ds2.Tables["dtRegister"].Rows.Count;
                    for (int i = 0; i < cntr; i++)
                    {
                        double depreciation = C.Dbl(ds2.Tables["dtRegister"].Rows[i]["DepForPeriod"]);
                        ds2.Tables["dtRegister"].Rows[i]["Dep"] = depreciation;
                    }
                }


                // The heading row matches the schedule branch: book name, the raw period bounds,
                // the groupby label, the scale and the period sentence.
                DataRow dr1 = ds2.Tables["dtCommon"].NewRow();
                dr1["bookname"] = values["bookname"];
                dr1["datefrom"] = values["periodfrom"];
                dr1["dateto"] = values["periodto"];
                dr1["groupby"] = values["groupby"];
                dr1["companyname"] = Users.CompanyName;
                dr1["companylogo"] = Users.Companylogo;
                dr1["amount"] = amount;
                dr1["amountinwords"] = Users.Currency + " ( in " + C.Str(values["amountinwords"]).ToLower() + "s )";
                dr1["periodname"] = "For period from " + (values["periodfrom"]) + " to " + values["periodto"] + "";
                ds2.Tables["dtCommon"].Rows.Add(dr1);
                return ds2;
            }
            else if (C.Str(values["type"]) == "DepComparison")
            {
                // DepComparison puts depreciation at two subperiods, values["pfrom"] and
                // values["pto"], into two tables with from_ and to_ prefixes. It then adds
                // placeholder rows so both tables list the same assets.
                int amount = C.Int(values["amount"]);
                String periodfromid = C.Str(values["periodfromid"]);
                String periodtoid = C.Str(values["periodtoid"]);
                // This is the from-side query. from_wdvason is openingbal scaled by amount, while
                // from_DepForPeriod is the sum of the five depreciation columns returned unscaled.
                // The where test on tbl_Depmethodcompanywise.company_fid keeps only balances whose
                // method has a row for this company.
                sqlData = "select '" + values["periodfrom"] + "' as from_pfrom," +
                    "depmethodname as from_DepMethod, " +
                    "currdeprate  as from_deprate," +
                    "(round(isnull((openingbal),0) / " + amount + ",2)) as from_wdvason," +
                    "((isnull(depreciation,0)+isnull(depadj,0)+isnull(depdouble,0)+isnull(deptriple,0)+isnull(depaddl,0))) as from_DepForPeriod," +
                    "daysinuse as from_useddays," +
                    "assetdetail_pid as from_assetdetail_pid, \r\n" +
                    "asset_fid as from_asset_fid, \r\n" +
                    "assetcode as from_assetcode, \r\n" +
                    "barcode as from_barcode, \r\n" +
                    "assetdetaildescription as from_assetdetaildescription, \r\n" +
                    "purchasedate as from_purchasedate, \r\n" +
                    "quantity as from_quantity, \r\n" +
                    "measurementunit_fid as from_measurementunit_fid,\r\n" +
                    "location_fid as from_location_fid, \r\n" +
                    "locationname as from_locationname, \r\n" +
                    "measurementunitname as measurementunitname " +
                    "from tbl_assetdetailbalancesview " +
                     " join tbl_periods on tbl_assetdetailbalancesview.period_fid = period_pid join tbl_subperiods on subperiod_pid=subperiod_fid and period_pid=tbl_subperiods.period_fid" +
                     " join tbl_assetdetails on assetdetail_pid = tbl_assetdetailbalancesview.assetdetail_fid " +
                     " join tbl_assets on asset_pid=asset_fid " +
                     " left join tbl_Depmethodcompanywise on currdepmethod_fid = depmethod_fid" +
                     " left join tbl_measurementunit on measurementunit_pid = measurementunit_fid " +
                     " left join tbl_location on location_pid =location_fid " +
                    " where tbl_assetdetailbalancesview.book_fid=  '" + values["book"] + "' and tbl_Depmethodcompanywise.company_fid = '" + Users.CompanyId + "'" + 
                    " and tbl_assetdetailbalancesview.company_fid = '" + Users.CompanyId + "' and subperiod_fid = '" + values["pfrom"] + "'";
                if (C.Str(values["commonfilterids"]) != "0")
                {
                    sqlData = sqlData + " and assetdetail_pid in (" + values["commonfilterids"] + ")";
                }
                dsReports ds1 = new dsReports();
                // The first fill stores the from-side rows before sqlData is overwritten with the
                // to-side text. This order is required because both fills read the same field.
                this.FillDataset(ref  ds1, "dtDepComparisonFrom");
                // The to-side query is the same as the from-side query, reading subperiod
                // values["pto"], with the period label taken from periodto.
                sqlData = "select '" + values["periodto"] + "' as to_pto," +
                 "depmethodname as to_DepMethod, " +
                 "currdeprate  as to_deprate," +
                    "(round(isnull((openingbal),0) / " + amount + ",2)) as to_wdvason," +
                    "((isnull(depreciation,0)+isnull(depadj,0)+isnull(depdouble,0)+isnull(deptriple,0)+isnull(depaddl,0))) as to_DepForPeriod," +
                    "daysinuse as to_useddays," +
                    "assetdetail_pid as to_assetdetail_pid, \r\n" +
                    "asset_fid as to_asset_fid, \r\n" +
                    "assetcode as to_assetcode, \r\n" +
                    "barcode as to_barcode, \r\n" +
                    "assetdetaildescription as to_assetdetaildescription, \r\n" +
                    "purchasedate as to_purchasedate, \r\n" +
                    "quantity as to_quantity, \r\n" +
                    "measurementunit_fid as to_measurementunit_fid,\r\n" +
                    "location_fid as to_location_fid, \r\n" +
                    "locationname as to_locationname, \r\n" +
                    "measurementunitname as measurementunitname " +
                    "from tbl_assetdetailbalancesview " +
                     " join tbl_periods on tbl_assetdetailbalancesview.period_fid = period_pid join tbl_subperiods on subperiod_pid=subperiod_fid and period_pid=tbl_subperiods.period_fid" +
                     " join tbl_assetdetails on assetdetail_pid = tbl_assetdetailbalancesview.assetdetail_fid " +
                     " join tbl_assets on asset_pid=asset_fid " +
                     " left join tbl_Depmethodcompanywise on currdepmethod_fid = depmethod_fid" +
                     " left join tbl_measurementunit on measurementunit_pid = measurementunit_fid " +
                     " left join tbl_location on location_pid =location_fid " +
                    " where tbl_assetdetailbalancesview.book_fid=  '" + values["book"] + "' and tbl_Depmethodcompanywise.company_fid = '" + Users.CompanyId + "'" +
                    " and tbl_assetdetailbalancesview.company_fid = '" + Users.CompanyId + "' and subperiod_fid = '" + values["pto"] + "'";
                if (C.Str(values["commonfilterids"]) != "0")
                {
                    sqlData = sqlData + " and assetdetail_pid in (" + values["commonfilterids"] + ")";
                }
                this.FillDataset(ref  ds1, "dtDepComparisonTo");
                int frm = ds1.Tables["dtDepComparisonFrom"].Rows.Count, toend = ds1.Tables["dtDepComparisonTo"].Rows.Count;
                string subquoery = "";
                // This loop builds a comma list of from-side asset ids; for example, 5, 7 and 9
                // give "5,7,9" once the trailing comma is cut. With no from-side rows the list is
                // "0", so the IN filter below still has valid syntax.
                for (int j = 0; j < ds1.Tables["dtDepComparisonFrom"].Rows.Count; j++)
                {
                    subquoery = subquoery + C.Str(ds1.Tables["dtDepComparisonFrom"].Rows[j]["from_assetdetail_pid"] + ",");
                }
                if(subquoery.Length > 0){
                    subquoery = subquoery.Substring(0, subquoery.LastIndexOf(','));
                }else{
                   subquoery = "0" ;
                }
                // The RowFilter on the to-side view keeps assets that are missing from the from
                // side. Each one gets a from-side placeholder row with rate 0, method "-" and zero
                // values.
                ds1.Tables["dtDepComparisonTo"].DefaultView.RowFilter = "to_assetdetail_pid not in (" + subquoery + ")";
                for (int i = 0; i < ds1.Tables["dtDepComparisonTo"].DefaultView.Count; i++)
                {
                    // Each placeholder copies the asset code, description and id from the to-side
                    // row, so the report can pair the two tables by asset.
                    DataRow dr2 = ds1.Tables["dtDepComparisonFrom"].NewRow();
                    dr2["from_pfrom"] = C.Str(values["periodfrom"]);
                    dr2["from_deprate"] = 0;
                    dr2["from_depmethod"] = "-";
                    dr2["from_WDVason"] = 0;
                    dr2["from_DepForPeriod"] = 0;
                    dr2["from_assetcode"] = C.Str(ds1.Tables["dtDepComparisonTo"].DefaultView[i]["to_assetcode"]);
                    dr2["from_assetdetaildescription"] = C.Str(ds1.Tables["dtDepComparisonTo"].DefaultView[i]["to_assetdetaildescription"]);
                    dr2["from_assetdetail_pid"] = C.Str(ds1.Tables["dtDepComparisonTo"].DefaultView[i]["to_assetdetail_pid"]);
                    ds1.Tables["dtDepComparisonFrom"].Rows.Add(dr2);
                }
                DataRow dr1 = ds1.Tables["dtCommon"].NewRow();
                dr1["bookname"] = values["bookname"];
                dr1["datefrom"] = values["periodfrom"];
                dr1["dateto"] = values["periodto"];
                dr1["groupby"] = values["groupby"];
                dr1["companyname"] = Users.CompanyName;
                dr1["companylogo"] = Users.Companylogo;
                dr1["amount"] = amount;
                dr1["amountinwords"] = Users.Currency + " ( in " + C.Str(values["amountinwords"]).ToLower() + "s )";
                ds1.Tables["dtCommon"].Rows.Add(dr1);
                return ds1;
            }
            else if (C.Str(values["type"]) == "DepCalculationIT")
            {
                // This branch returns per-asset block rows for one period, with values["periodto"]
                // used as the period id. The cost join compares against the book id written
                // literally in the text, not values["book"].
                int amount = C.Int(values["amount"]);
                // depallowablefor is 'half' when morethan180 = 0 and costadd = 1, and 'full'
                // otherwise. The where test on tbl_blockcalc.period_fid keeps only assets that
                // have a block-calculation row for that period.
                sqlData = "select headblock_fid,block_pid, headblockname,blockname,assetcode, barcode, assetdetaildescription, purchasedate, (round((case when(cenvat is null) then 0 else cenvat end)/ " + amount + ",2)) as cenvat, (round((case when(forexloss is null) then 0 else forexloss end)/ " + amount + ",2)) as forexloss,headblockname,blockname,deprate , (round((case when(cost is null) then 0 else cost end)/ " + amount + ",2)) as cost, usedate, (case when (morethan180=0 and costadd=1) then 'half' else 'full' end ) as depallowablefor FROM tbl_block left join tbl_headblock on headblock_pid=headblock_fid join tbl_blockdetails on block_pid=tbl_blockdetails.block_fid join tbl_assetblockbalances on tbl_assetblockbalances.block_fid=block_pid left join tbl_assets on tbl_assets.block_fid = block_pid join  tbl_assetdetails on asset_pid = asset_fid left join tbl_assetcost on assetdetail_pid = tbl_assetcost.assetdetail_fid    and  tbl_assetcost.book_fid  = 'Book1' left join tbl_blockcalc on tbl_blockcalc.assetdetail_fid=assetdetail_pid  where tbl_assetblockbalances.period_fid=tbl_blockcalc.period_fid and tbl_blockdetails.period_fid= tbl_assetblockbalances.period_fid and tbl_assetblockbalances.period_fid=" + C.Str(values["periodto"]);
                if (C.Str(values["commonfilterids"]) != "0")
                {
                    sqlData = sqlData + " and assetdetail_pid in (" + values["commonfilterids"] + ")";
                }
                dsReports ds1 = new dsReports();
                this.FillDataset(ref  ds1, "dtDepCalculationIT");
                DataRow dr1 = ds1.Tables["dtCommon"].NewRow();
                dr1["datefrom"] = values["periodfrom"];
                dr1["dateto"] = values["periodto"];
                dr1["groupby"] = values["groupby"];
                dr1["companyname"] = Users.CompanyName;
                dr1["companylogo"] = Users.Companylogo;
                dr1["amount"] = amount;
                dr1["amountinwords"] = Users.Currency + " ( in " + C.Str(values["amountinwords"]).ToLower() + "s )";
                dr1["periodname"] = " For period from " + values["periodfrom"];
                ds1.Tables["dtCommon"].Rows.Add(dr1);
                return ds1;
            }
            else if (C.Str(values["type"]) == "DepCalculationLoc")
            {
                int amount = C.Int(values["amount"]);
                // This query returns per-asset depreciation for subperiod periodfromid, with
                // relocations from vw_reloc left-joined when dated inside that subperiod. An asset
                // relocated twice returns one row per relocation; an asset never relocated returns
                // one row with null reldate.
                sqlData = "select assetdetail_pid,assetcode,assetdetaildescription,location_fid,vw_reloc.*," +
                    "(round(isnull(depreciation,0) / " + amount + ",2)) as depreciation," +
                    "(round(isnull(depdouble,0) / " + amount + ",2)) as depdouble," +
                    "(round(isnull(deptriple,0) / " + amount + ",2)) as deptriple," +
                    "(round(isnull(depaddl,0) / " + amount + ",2)) as depaddl," +
                    "daysinuse,usestartdate,useenddate from " +
                    "tbl_assetdetails join tbl_assets on asset_fid=asset_pid " +
                    " join tbl_assetdetailbalancesview on assetdetail_fid=assetdetail_pid " +
                    " join tbl_periods on period_pid=tbl_assetdetailbalancesview.period_fid and tbl_periods.book_fid=tbl_assetdetailbalancesview.book_fid " +
                    " join tbl_subperiods on subperiod_pid=subperiod_fid and period_pid=tbl_subperiods.period_fid" +
                    " left join  vw_reloc on compid=assetdetail_pid and (reldate between subperiodfrom and subperiodto) where subperiod_fid=" +
                    C.Str(values["periodfromid"]) + " and tbl_assetdetailbalancesview.book_fid='" + C.Str(values["book"]) + "' and tbl_assets.company_fid=" + Users.CompanyId;
                if (C.Str(values["commonfilterids"]) != "0")
                {
                    sqlData = sqlData + " and assetdetail_pid in (" + values["commonfilterids"] + ")";
                };
                // Ordering by asset and then reldate puts each asset's relocations in time order.
                // The loop below relies on this by comparing each row's compid with the row before
                // it.
                sqlData = sqlData + " order by assetdetail_pid,reldate";
                dsReports ds1 = new dsReports();
                this.FillDataset(ref  ds1, "dtNonItDep");
                bool compchng = false;
                // The ratio column is added before the loop because SetRatio and CreateNewRow read
                // it, and CreateNewRow's NewRow must include it. Columns.Add(name) creates a
                // string column, so each ratio is stored as text and read back through C.Dec.
                ds1.Tables["dtNonItDep"].Columns.Add("ratio");
                for (int i = 0; i < ds1.Tables["dtNonItDep"].Rows.Count; i++)
                {
                    DataRow dr2 = ds1.Tables["dtNonItDep"].Rows[i];
                    // compchng starts false and is recomputed from the second row on. It is true
                    // when the previous row belongs to the same asset, meaning this relocation is
                    // not the asset's first in the subperiod.
                    if (i > 0)
                    {
                        if (C.Str(ds1.Tables["dtNonItDep"].Rows[i - 1]["compid"]) == C.Str(dr2["compid"]))
                        {
                            compchng = true;
                        }
                        else
                        { compchng = false; }
                    }
                    // A row with a relocation date covers only part of the subperiod. Its locdays
                    // and ratio describe the span from reldate to the end of use, or to relenddate
                    // when one is set.
                    if (!C.IsEmpty(dr2["reldate"]))
                    {
                        if (C.IsEmpty(dr2["relenddate"]))
                        {
                            // Without relenddate, the span runs to useenddate and counts both
                            // ends. For example, with reldate 181 days before useenddate and
                            // daysinuse 365, locdays is 182 and ratio 182/365.
                            dr2["locdays"] = ((C.Date(dr2["useenddate"]) - C.Date(dr2["reldate"])).Days + 1);
                            dr2["ratio"] = (C.Dec((C.Date(dr2["useenddate"]) - C.Date(dr2["reldate"])).Days + 1) / C.Dec(dr2["daysinuse"]));
                        }
                        else
                        {
                            // With relenddate, the span excludes the end day: 90 days between
                            // reldate and relenddate with daysinuse 365 give locdays 90 and ratio
                            // 90/365.
                            dr2["locdays"] = (C.Date(dr2["relenddate"]) - C.Date(dr2["reldate"])).Days;
                            dr2["ratio"] = (C.Dec((C.Date(dr2["relenddate"]) - C.Date(dr2["reldate"])).Days) / C.Dec(dr2["daysinuse"]));
                        }
                        // For an asset's first relocation, CreateNewRow inserts a row for the days
                        // before the move. It must run before SetRatio on dr2 because it copies
                        // dr2's unscaled depreciation. Incrementing i skips the shifted original,
                        // so the loop's own increment reaches the next unprocessed row.
                        if (!compchng)
                        {
                            CreateNewRow(ref ds1, i);
                            dr2 = SetRatio(dr2);
                            i = i + 1;

                        }
                        else
                        {
                            // A later relocation of the same asset is only scaled to its own span;
                            // the earlier part was already split off at the first relocation.
                            dr2 = SetRatio(dr2);
                        }
                    }
                    else
                    {
                        // An asset with no relocation keeps its location and all its days in use,
                        // and its depreciation is not scaled.
                        dr2["locid"] = dr2["location_fid"];
                        dr2["locdays"] = dr2["daysinuse"];
                    }
                }
                // The company's tbl_location rows are loaded into a table of that name alongside
                // the depreciation rows. Fill creates the table if dsReports does not define it.
                sqlData = "select * from tbl_location where company_fid=" + Users.CompanyId;
                FillDataset(ref ds1, "tbl_location");
                DataRow dr1 = ds1.Tables["dtCommon"].NewRow();
                dr1["datefrom"] = values["periodfrom"];
                dr1["dateto"] = values["periodto"];
                dr1["groupby"] = values["groupby"];
                dr1["bookname"] = values["bookname"];
                dr1["companyname"] = Users.CompanyName;
                dr1["companylogo"] = Users.Companylogo;
                dr1["amount"] = amount;
                dr1["amountinwords"] = Users.Currency + " ( in " + C.Str(values["amountinwords"]).ToLower() + "s )";
                dr1["periodname"] = " For period from " + values["periodfrom"];
                ds1.Tables["dtCommon"].Rows.Add(dr1);
                return ds1;
            }
            else if (C.Str(values["type"]) == "3CD")
            {
                int amount = C.Int(values["amount"]);
                sqlData = "";
                // The 3CD branch builds a block summary. totalAdditions, totalCost, totalCenvat
                // and totalForex sum cost, cenvat and forexloss over rows with costadd = 1.
                // totalSales sums assetsalevalue when sold = 1. Both the cost join and nothing
                // else use the book id written literally in the text.
                sqlData = "select block_pid, blockname, headblock_fid, headblockname ,deprate, addldeprate,(round((case when(opwdv is null) then 0 else opwdv end)/ " + amount + ",2)) as opwdv,(round((case when(blockopeningbal is null) then 0 else blockopeningbal end)/ " + amount + ",2)) as blockopeningbal , (round(sum( ( case when(costadd = 1) then cost else 0 end+case when( costadd = 1) then cenvat else 0 end+  case when( costadd = 1) then forexloss else 0 end))/ " + amount + ",2)) as totalAdditions,(round(sum( case when( costadd = 1) then cost else 0 end )/ " + amount + ",2)) as totalCost,(round(sum(case when( costadd = 1) then cenvat else 0 end)/ " + amount + ",2)) as totalCenvat,(round(sum(case when( costadd = 1) then forexloss else 0 end)/ " + amount + ",2)) as totalForex,(round((case when(blockdepreciation is null) then 0 else blockdepreciation end)/ " + amount + ",2)) as blockdepreciation, (round((case when(blockclosingbal is null) then 0 else blockclosingbal end)/ " + amount + ",2)) as blockclosingbal,(round((case when ( sold = 1) then sum(assetsalevalue) else 0 end)/ " + amount + ",2)) as totalSales, (round((case when(assetsalevalue is null) then 0 else assetsalevalue end)/ " + amount + ",2)) as assetsalevalue, assetsaledate, (round((case when(blockopeningbal is null) then 0 else blockopeningbal end)/ " + amount + ",2)) as blockopeningbal,(round((case when(blockcostaddition180more is null) then 0 else blockcostaddition180more end)/ " + amount + ",2)) as blockcostaddition180more,(round((case when(blocksaleoutof180more is null) then 0 else blocksaleoutof180more end)/ " + amount + ",2)) as blocksaleoutof180more, (round((case when(blockforfullrate is null) then 0 else blockforfullrate end)/ " + amount + ",2)) as blockforfullrate, (round((case when(blockcostaddition180less is null) then 0 else blockcostaddition180less end)/ " + amount + ",2)) as blockcostaddition180less,(round((case when(blocksaleoutof180less is null) then 0 else blocksaleoutof180less end)/ " + amount + ",2)) as blocksaleoutof180less ,(round((case when(blockforhalfrate is null) then 0 else blockforhalfrate end)/ " + amount + ",2)) as blockforhalfrate,(round((case when(depreciationfullrate is null) then 0 else depreciationfullrate end)/ " + amount + ",2)) as depreciationfullrate,(round((case when(depreciationhalfrate is null) then 0 else depreciationhalfrate end)/ " + amount + ",2)) as depreciationhalfrate,(round((case when(addldepreciationfullrate is null) then 0 else addldepreciationfullrate end)/ " + amount + ",2)) as addldepreciationfullrate,(round((case when(addldepreciationhalfrate is null) then 0 else addldepreciationhalfrate end)/ " + amount + ",2)) as addldepreciationhalfrate from tbl_assetblockbalances join  tbl_assets on tbl_assetblockbalances.block_fid = tbl_assets.block_fid  join tbl_block on tbl_assetblockbalances.block_fid = block_pid   join tbl_blockdetails on block_pid = tbl_blockdetails.block_fid and tbl_assetblockbalances.period_fid = tbl_blockdetails.period_fid join tbl_headblock on headblock_fid = headblock_pid join tbl_assetdetails on   tbl_assetdetails.asset_fid  = asset_pid   join tbl_assetcost on tbl_assetdetails.assetdetail_pid = tbl_assetcost.assetdetail_fid and tbl_assetcost.book_fid = 'book1' left join tbl_blockcalc on  tbl_assetdetails.assetdetail_pid = tbl_blockcalc.assetdetail_fid and tbl_assetblockbalances.period_fid = tbl_blockcalc.period_fid left join  tbl_assetsaledetails on  tbl_assetdetails.assetdetail_pid = tbl_assetsaledetails.assetdetail_fid left join tbl_assetsale on assetsale_fid = assetsale_pid ";
                // When excludezerodep is "1", only the period filter applies. Any other value also
                // requires blockclosingbal > 0. Because assetsalevalue and assetsaledate are in
                // the group by, a block with several sales returns one row per distinct sale.
                if (C.Str(values["excludezerodep"]) == "1")
                {
                    sqlData = sqlData + " where tbl_assetblockbalances.period_fid  = " + values["periodid"] +
                " group by block_pid,blockname,headblock_fid,headblockname,deprate,addldeprate,opwdv,blockopeningbal,blockdepreciation,blockclosingbal,sold,assetsalevalue,assetsaledate,blockcostaddition180more,blocksaleoutof180more,blockforfullrate,blockcostaddition180less,blockcostaddition180less,blocksaleoutof180less,blockforhalfrate,depreciationfullrate,depreciationhalfrate,addldepreciationfullrate,addldepreciationhalfrate";
                }
                else
                {
                    sqlData = sqlData + " where tbl_assetblockbalances.blockclosingbal > 0 and tbl_assetblockbalances.period_fid  = " + values["periodid"] +
                    " group by block_pid,blockname,headblock_fid,headblockname,deprate,addldeprate,opwdv,blockopeningbal,blockdepreciation,blockclosingbal,sold,assetsalevalue,assetsaledate,blockcostaddition180more,blocksaleoutof180more,blockforfullrate,blockcostaddition180less,blockcostaddition180less,blocksaleoutof180less,blockforhalfrate,depreciationfullrate,depreciationhalfrate,addldepreciationfullrate,addldepreciationhalfrate";
                }
                dsReports ds1 = new dsReports();
                this.FillDataset(ref  ds1, "dt3CD");
                DataRow dr1 = ds1.Tables["dtCommon"].NewRow();
                dr1["datefrom"] = values["periodfrom"];
                dr1["dateto"] = values["periodto"];
                dr1["groupby"] = values["groupby"];
                dr1["companyname"] = Users.CompanyName;
                dr1["companylogo"] = Users.Companylogo;
                dr1["amount"] = amount;
                dr1["amountinwords"] = Users.Currency + " ( in " + C.Str(values["amountinwords"]).ToLower() + "s )";
                dr1["periodname"] = values["periodname"];
                ds1.Tables["dtCommon"].Rows.Add(dr1);
                return ds1;
            }
            else if (C.Str(values["type"]) == "3CDSub")
            {
                int amount = C.Int(values["amount"]);
                sqlData = "";
                // The 3CDSub branch returns per-asset detail for the same blocks. costadd is
                // recomputed as 1 only when the stored costadd is 1 and usedate is on or after
                // periodfrom. totalAddAmount is cost plus cenvat plus forexloss, scaled.
                sqlData = "select block_pid, blockname, headblock_fid, headblockname, depmethod_fid, deprate, addldeprate, (round((case when(opwdv is null) then 0 else opwdv end)/ " + amount + ",2)) as opwdv, assetdetail_pid, assetdescription,(round((case when(blockopeningbal is null) then 0 else blockopeningbal end)/ " + amount + ",2)) as blockopeningbal,(round((case when(blockcostaddition180more is null) then 0 else blockcostaddition180more end)/ " + amount + ",2)) as blockcostaddition180more,(round((case when(blocksaleoutof180more is null) then 0 else blocksaleoutof180more end)/ " + amount + ",2)) as blocksaleoutof180more,(round((case when(blockforfullrate is null) then 0 else blockforfullrate end)/ " + amount + ",2)) as blockforfullrate,(round((case when(blockcostaddition180less is null) then 0 else blockcostaddition180less end)/ " + amount + ",2)) as blockcostaddition180less,(round((case when(blocksaleoutof180less is null) then 0 else blocksaleoutof180less end)/ " + amount + ",2)) as blocksaleoutof180less,(round((case when(blockforhalfrate is null) then 0 else blockforhalfrate end)/ " + amount + ",2)) as blockforhalfrate,(round((case when(depreciationfullrate is null) then 0 else depreciationfullrate end)/ " + amount + ",2)) as depreciationfullrate,(round((case when(depreciationhalfrate is null) then 0 else depreciationhalfrate end)/ " + amount + ",2)) as depreciationhalfrate,(round((case when(addldepreciationfullrate is null) then 0 else addldepreciationfullrate end)/ " + amount + ",2)) as addldepreciationfullrate,(round((case when(addldepreciationhalfrate is null) then 0 else addldepreciationhalfrate end)/ " + amount + ",2)) as addldepreciationhalfrate,(round((case when(blockdepreciation is null) then 0 else blockdepreciation end)/ " + amount + ",2)) as blockdepreciation,(round((case when(blockclosingbal is null) then 0 else blockclosingbal end)/ " + amount + ",2)) as blockclosingbal, asset_fid, assetcode, barcode, assetdetaildescription,usedate as purchasedate,(round((case when(cenvat is null) then 0 else cenvat end)/ " + amount + ",2)) as cenvat,(round((case when(forexloss is null) then 0 else forexloss end)/ " + amount + ",2)) as forexloss, quantity, measurementunit_fid,(round((case when(cost is null) then 0 else cost end)/ " + amount + ",2)) as cost,(round((case when(accdep is null) then 0 else accdep end)/ " + amount + ",2)) as accdep, usedate, morethan180, (case when costadd=1 and usedate>=periodfrom then 1 else 0 end) as costadd, sold, assetsalevalue, assetsaledate,(round((case when(cost is null) then 0 else cost end+case when (cenvat is null) then 0 else cenvat end+case when(forexloss is null) then 0 else forexloss end)/" + amount + ",2)) as totalAddAmount from tbl_assetblockbalances join  tbl_assets on tbl_assetblockbalances.block_fid = tbl_assets.block_fid  join tbl_block on tbl_assetblockbalances.block_fid = block_pid   join tbl_blockdetails on block_pid = tbl_blockdetails.block_fid and tbl_assetblockbalances.period_fid = tbl_blockdetails.period_fid join tbl_periods on period_pid=tbl_blockdetails.period_fid and tbl_periods.book_fid='book1' join tbl_headblock on headblock_fid = headblock_pid join tbl_assetdetails on   tbl_assetdetails.asset_fid  = asset_pid   join tbl_assetcost on tbl_assetdetails.assetdetail_pid = tbl_assetcost.assetdetail_fid and tbl_assetcost.book_fid = 'book1' left join tbl_blockcalc on  tbl_assetdetails.assetdetail_pid = tbl_blockcalc.assetdetail_fid and tbl_assetblockbalances.period_fid = tbl_blockcalc.period_fid left join  tbl_assetsaledetails on  tbl_assetdetails.assetdetail_pid = tbl_assetsaledetails.assetdetail_fid left join tbl_assetsale on assetsale_fid = assetsale_pid";
                // This uses the same excludezerodep rule as 3CD, with no grouping, so every asset
                // line of each block is returned.
                if (C.Str(values["excludezerodep"]) == "1")
                {
                    sqlData = sqlData + " where tbl_assetblockbalances.period_fid  = " + values["periodid"] + "";
                }
                else
                {
                    sqlData = sqlData + " where tbl_assetblockbalances.blockclosingbal > 0 and tbl_assetblockbalances.period_fid  = " + values["periodid"] + "";
                }
                dsReports ds1 = new dsReports();
                // The rows go into dt3CD, the same table the 3CD summary uses. This branch returns
                // without adding a dtCommon heading row.
                this.FillDataset(ref  ds1, "dt3CD");
                return ds1;
            }
            // Reached only when values["type"] matches none of the branches; the caller receives
            // null rather than an empty dataset.
            return null;
        }
        /// <summary>
        /// Scales the four depreciation columns of one row by its ratio and rounds each to two
        /// decimals. For example, depreciation 36500 with ratio 183/365 becomes 18300. The row is
        /// changed in place, and the same instance is returned.
        /// </summary>
        public DataRow SetRatio(DataRow dr)
        {
            dr["depreciation"] = Math.Round(C.Dec(dr["depreciation"]) * C.Dec(dr["ratio"]), 2);
            dr["depdouble"] = Math.Round(C.Dec(dr["depdouble"]) * C.Dec(dr["ratio"]), 2);
            dr["deptriple"] = Math.Round(C.Dec(dr["deptriple"]) * C.Dec(dr["ratio"]), 2);
            dr["depaddl"] = Math.Round(C.Dec(dr["depaddl"]) * C.Dec(dr["ratio"]), 2);
            return dr;
        }
        /// <summary>
        /// Inserts a pre-relocation copy of row i directly before it. The copy covers usestartdate
        /// to reldate at the old location, while the original keeps the post-relocation span, so
        /// the two rows together account for the asset's days in use.
        /// </summary>
        public void CreateNewRow(ref dsReports ds, int i)
        {
            DataTable dtab = ds.Tables["dtNonItDep"];
            DataRow newRow = dtab.NewRow();
            for (int j = 0; j < dtab.Columns.Count; j++)
            {
                // Every column is copied, including the ratio and locdays the caller has just set
                // on the original row. Both values are overwritten below, and the depreciation
                // columns are still unscaled at this point.
                newRow[j] = dtab.Rows[i][j];
            }
            // The copy is assigned to the asset's previous location, oldlocation_fid, because it
            // represents the days before the move.
            newRow["locid"] = newRow["oldlocation_fid"];
            // The days before the move count from usestartdate to reldate, excluding the end day.
            // With 183 days and daysinuse 365, the copy gets locdays 183 and ratio 183/365, while
            // the original gets 182 days including the end, totalling 365.
            newRow["ratio"] = (C.Dec((C.Date(newRow["reldate"]) - C.Date(newRow["usestartdate"])).Days) / C.Dec(newRow["daysinuse"]));
            newRow["locdays"] = (C.Date(newRow["reldate"]) - C.Date(newRow["usestartdate"])).Days;
            newRow = SetRatio(newRow);
            // InsertAt places the copy at index i and shifts the original to i + 1, which is why
            // the caller advances its counter after this call.
            dtab.Rows.InsertAt(newRow, i);
        }
        /// <summary>
        /// Returns the distinct values of one column across all rows, using them as Hashtable keys.
        /// The order of Hashtable keys is unspecified, so the array is neither sorted nor in row
        /// order.
        /// </summary>
        public object[] GetDistinctValues(DataTable dtable, string colName)
        {
            Hashtable hash = new Hashtable();
            foreach (DataRow drow in dtable.Rows)
            {
                try
                {
                    // Adding a key that is already present throws ArgumentException, which the
                    // empty catch swallows, so each value is kept once. DataRow values are never
                    // null references, so DBNull is stored as one key like any other value. An
                    // unknown column name also throws inside the try, leaving the result empty.
                    hash.Add(drow[colName], string.Empty);
                }
                catch { }
            }
            // The array is sized from the key count and filled with CopyTo, giving one element per
            // distinct value.
            object[] arrColValues = new Object[hash.Keys.Count];
            hash.Keys.CopyTo(arrColValues, 0);
            return arrColValues;
        }
        /// <summary>
        /// Runs the current sqlData text into the named table of ds on a new SqlConnection. Fill
        /// uses the table's existing columns where names match and creates the table when the
        /// dataset lacks one by that name.
        /// </summary>
        public void FillDataset(ref dsReports ds, string tblname)
        {
            string constr = DBConnStrings.GetConnStr();
            // A new connection is made for each call and never opened explicitly. The adapter owns
            // the open and close cycle for the fill.
            SqlConnection cn = new SqlConnection(constr);
            SqlDataAdapter adp = new SqlDataAdapter(sqlData, cn);
            // Close on a connection that was never opened does nothing, so this step leaves the
            // connection closed before Fill runs.
            if (cn.State != System.Data.ConnectionState.Closed || cn.State != System.Data.ConnectionState.Broken)
            {
                cn.Close();
            }
            try
            {
                // Fill opens a closed connection itself, runs the query, and closes the connection
                // again. Rows are appended to any already in the table, so each branch passes a
                // fresh dsReports.
                adp.Fill(ds, tblname);
            }
            catch (Exception)
            {
                // The bare throw rethrows the original exception with its stack trace intact; the
                // finally block still runs first.
                throw;
            }
            finally
            {
                // This Close runs whether or not Fill succeeded, so the connection is not left
                // open after an exception.
                if (cn.State != System.Data.ConnectionState.Closed || cn.State != System.Data.ConnectionState.Broken)
                {
                    cn.Close();
                }
            }
        }
    }
}
