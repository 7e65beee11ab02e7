/*
 * Turns a Hashtable of report options into a filled dsReports for the fixed-asset reports.
 * ReturnDsReports picks a branch from ht["type"] and writes a SQL SELECT into the sqlData field,
 * sometimes queuing parameters in sqlParams. It then calls FillDataset, which runs that text and
 * fills a named table of a fresh dsReports. Most branches also add one dtCommon header row holding
 * the company name, period caption, amount divisor and amount-in-words caption. Money columns are
 * divided in SQL by that divisor and rounded to two places. A few branches post-process rows in
 * C#: closing totals, location splits and padding of missing assets.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Services;
using System;

using DAL;

namespace MsSqlDb
{
    /// <summary>
    /// The instance fields carry the query text and pending parameters from ReturnDsReports into
    /// FillDataset, so every call on one instance shares them. The rule for callers is to set
    /// sqlData, optionally queue parameters, then call FillDataset. Only after that call may the
    /// fields be reused.
    /// </summary>
    public class Reports_old : FamsData
    {
        /// <summary>
        /// Data tier used only by the schedule branch, which runs its previous-year query directly
        /// through it instead of through FillDataset.
        /// </summary>
        MSDataTier dtr = new MSDataTier();
        /// <summary>
        /// SQL text for the next FillDataset call. Each branch overwrites it before filling.
        /// DepComparison and DepCalculationLoc replace it between two fills of the same dsReports.
        /// </summary>
        string sqlData = "";
        string uni = "";
        /// <summary>
        /// Parameters waiting for the next FillDataset call, which attaches them to its command and
        /// then clears the list. Anything added here has to be followed by a fill, or it is
        /// attached to whatever query runs next.
        /// </summary>
        List<SqlParameter> sqlParams = new List<SqlParameter>();

        /// <summary>
        /// Dispatches on ht["type"]; each matching branch builds its query, fills its table and
        /// returns its own dsReports. Because every branch returns, only the first match runs.
        /// "schedulebookwise" is matched by prefix rather than by equality. An unmatched type falls
        /// through to the final return of null. Money figures are scaled by the divisor in
        /// ht["amount"] inside SQL, so the returned tables already hold scaled values.
        /// </summary>
        public override global::dsReports ReturnDsReports(object o)
        {
            DataSet ds = new DataSet();
            // The argument has to be a Hashtable; any other type throws InvalidCastException here.
            // A key that is missing reads as null from the Hashtable indexer, and that null flows
            // into the tests and string concatenations below.
            Hashtable ht = (Hashtable)o;

            #region masters
            // Master list: ht["name"] and ht["id"] are column expressions placed in parentheses in
            // the select list. ht["headername"] becomes a quoted literal. ht["tblname"] and
            // ht["orderby"] become the FROM table and the ORDER BY text, so the caller chooses the
            // table and columns.
            if (Conversion.C.Str(ht["type"]) == "master")
            {
                uni = "1101";
                // Example: name "locationname", id "location_pid", tblname "tbl_location" and
                // orderby "locationname" give select (locationname) as name, (location_pid) as id,
                // (header text) as headername, (company) as company from tbl_location order by
                // locationname.
                sqlData = "select (" + ht["name"] + ") as name, (" + ht["id"] + ") as id, ('" + ht["headername"] + "') as headername, ('" + Users.CompanyName + "') as company from " + ht["tblname"] + " order by " + ht["orderby"] + "";
                dsReports dss = new dsReports();
                // Rows go into dtMasterFields. No dtCommon row is added for master lists; the
                // company name travels in the company column of every row instead.
                this.FillDataset(ref dss, "dtMasterFields");
                int len = dss.Tables["dtMasterFields"].Rows.Count;
                return dss;
            }
            // Master list with contact details. It uses the same pattern as the plain master list
            // but adds address, two contact numbers, mobile, email and website, each as a
            // caller-supplied column expression.
            if (Conversion.C.Str(ht["type"]) == "masterdetail")
            {
                uni = "1102";
                // Each contact entry is wrapped in parentheses as an expression, so each must name
                // a real column or a valid expression of the table in ht["tblname"].
                sqlData = "select (" + ht["name"] + ") as name, (" + ht["id"] + ") as id, ('" + ht["headername"] + "') as headername, ('" + Users.CompanyName + "') as company, (" + ht["address"] + ") as address, (" + ht["contactno1"] + ") as contactno1, (" + ht["contactno2"] + ") as contactno2, (" + ht["mobileno"] + ") as mobileno, (" + ht["email"] + ") as email, (" + ht["website"] + ") as website from " + ht["tblname"] + " order by " + ht["orderby"] + "";
                dsReports dss = new dsReports();
                // Reuses the dtMasterFields table name. Fill adds the extra contact columns to the
                // table when they are not already in its schema, because the adapter's default
                // missing-schema action is Add.
                this.FillDataset(ref dss, "dtMasterFields");
                int len = dss.Tables["dtMasterFields"].Rows.Count;
                return dss;
            }
            #endregion

            #region fams transaction
            // Voucher-level acquisition report: one row per voucher, joined to its asset detail
            // and asset and, through left joins, to vendor, location and unit. Rows are limited to
            // the current company's asset details.
            if (Conversion.C.Str(ht["type"]) == "acquisitionvoucher")
            {
                uni = "1103";
                // Divisor applied to every money column in the query. For example, amt = 1000
                // turns a voucheramount of 250000 into 250. A value of 0 makes the divisions in
                // the SQL fail with a divide-by-zero error.
                int amt = Conversion.C.Int(ht["amount"]);
                // Null money values become 0 through the CASE expressions before the division, so
                // a voucher without cenvat or forex loss shows 0. Quantity is rounded to zero
                // decimals, cast to text and followed by a space and the unit name; nothing
                // follows the space when no unit is joined.
                sqlData = "select purchasedate,asset_fid,assetdetail_pid,assetcode,assetdetaildescription as assetdescription, voucherdate, (cast(round(quantity,0) as varchar)+' '+case when(measurementunitname is null) then '' else measurementunitname end) as measurementunitname , (round((case when(cenvat is null) then 0 else cenvat end)/  " + amt + ",2)) as cenvat,(round((case when(forexloss is null) then 0 else forexloss end)/  " + amt + ",2)) as forexloss, (round((case when(voucheramount is null) then 0 else voucheramount end)/  " + amt + ",2)) as voucheramount,location_fid,locationname,voucherdate, PONo, PODate, assetvouchervendorname, voucherbillno, voucherbilldate,  voucherparticulars, voucherremarks from tbl_assetvouchers join tbl_assetdetails on tbl_assetvouchers.assetdetail_fid = assetdetail_pid join tbl_assets on asset_fid = asset_pid left join tbl_assetvouchervendor on vouchervendor_fid = assetvouchervendor_pid left join tbl_location on location_fid = location_pid left join   tbl_measurementunit on measurementunit_pid =  measurementunit_fid  where  tbl_assetdetails.Company_fid = '" + Users.CompanyId + "'";

                // ht["query"] is an extra WHERE condition written by the caller, and the string
                // "0" means there is none. It is joined with " and ", so it must be a complete
                // boolean expression over the joined tables.
                if (Conversion.C.Str(ht["query"]) != "0")
                {
                    sqlData = sqlData + " and " + Conversion.C.Str(ht["query"]);
                }
                // Sorts by voucher date and then by asset detail id, so vouchers dated the same
                // day keep a fixed order by asset.
                sqlData = sqlData + " order by voucherdate,assetdetail_pid";
                dsReports dss = new dsReports();
                // Voucher rows are filled into dtAcquisitionDate, the same table name the
                // acquisitiondate branch fills.
                this.FillDataset(ref dss, "dtAcquisitionDate");
                int len = dss.Tables[0].Rows.Count;
                // dtCommon carries the single header row of the report. The row takes its columns
                // from the typed table's schema here, is filled field by field, and is added to
                // the table only at the end.
                DataRow drCommon = dss.Tables["dtCommon"].NewRow();
                drCommon["companyname"] = Users.CompanyName;

                // The caption depends on which bounds were passed. With both, it reads "For period
                // from A to B" and sets datefrom and dateto. With only acquisitionfrom, it reads
                // "For period upto A" and sets only datefrom. With neither, periodname is empty.
                if (ht.ContainsKey("acquisitionfrom") && ht.ContainsKey("acquisitionto"))
                {
                    drCommon["periodname"] = "For period from " + Conversion.C.Str(ht["acquisitionfrom"]) + " to " + Conversion.C.Str(ht["acquisitionto"]) + "";
                    drCommon["datefrom"] = Conversion.C.Str(ht["acquisitionfrom"]);
                    drCommon["dateto"] = Conversion.C.Str(ht["acquisitionto"]);
                }
                else if (ht.ContainsKey("acquisitionfrom"))
                {
                    drCommon["datefrom"] = Conversion.C.Str(ht["acquisitionfrom"]);
                    drCommon["periodname"] = "For period upto " + Conversion.C.Str(ht["acquisitionfrom"]) + "";
                }
                else
                    drCommon["periodname"] = "";

                // The header stores the divisor used in the query, so the report can show the
                // scale its figures are in.
                drCommon["amount"] = amt;
                // With amountinwords "Thousand" this gives Users.Currency followed by " ( in
                // thousand)". Unlike the later branches, this one appends no trailing "s".
                drCommon["amountinwords"] = Users.Currency + " ( in " + Conversion.C.Str(ht["amountinwords"]).ToLower() + ")";
                dss.Tables["dtCommon"].Rows.Add(drCommon);

                return dss;
            }

            // Acquisition report by purchase date for one book. Cost and accumulated depreciation
            // come from tbl_assetcost for ht["book"] through an inner join, so an asset detail
            // without a cost row in that book is left out. The divisor is read before the query is
            // built because the SQL embeds it.
            if (Conversion.C.Str(ht["type"]) == "acquisitiondate")
            {
                int amt = Conversion.C.Int(ht["amount"]);
                uni = "1104";
                // Cost, accumulated depreciation, cenvat and forex loss are each turned from null
                // into 0, divided by amt and rounded to 2 places. For example, a cost of 1500000
                // with amt 100000 reads 15. The company id is returned under the alias
                // companyname.
                sqlData = "select (round((case when(cost is null) then 0 else cost end)/  " + amt + ",2)) as cost,(round((case when(accdep is null) then 0 else accdep end)/  " + amt + ",2)) as accdep, usedate,purchasedate,asset_fid,assetdetail_pid,assetcode,assetdetaildescription as assetdescription,(cast(round(quantity,0) as varchar)+' '+case when(measurementunitname is null) then '' else measurementunitname end) as measurementunitname ,(round((case when(cenvat is null) then 0 else cenvat end)/  " + amt + ",2)) as  cenvat,(round((case when(forexloss is null) then 0 else forexloss end)/  " + amt + ",2)) as  forexloss,location_fid,locationname,tbl_assetdetails.company_fid as companyname from tbl_assetdetails join tbl_assets on asset_fid = asset_pid join tbl_assetcost on assetdetail_pid = assetdetail_fid and tbl_assetcost.book_fid = '" + Conversion.C.Str(ht["book"]) + "' left join tbl_location on location_pid = location_fid left join tbl_measurementunit on measurementunit_pid =  measurementunit_fid where tbl_assetdetails.Company_fid = '" + Users.CompanyId + "'";

                if (Conversion.C.Str(ht["query"]) != "0")
                {
                    sqlData = sqlData + " and " + Conversion.C.Str(ht["query"]);
                }
                // Sorts by purchase date and then by asset detail id; the caller's extra condition
                // from ht["query"] has already been added before this point.
                sqlData = sqlData + " order by purchasedate,assetdetail_pid ";
                dsReports dss = new dsReports();
                // Shares the dtAcquisitionDate table name with the voucher report.
                this.FillDataset(ref dss, "dtAcquisitionDate");
                int len = dss.Tables[0].Rows.Count;
                DataRow drCommon = dss.Tables["dtCommon"].NewRow();
                drCommon["companyname"] = Users.CompanyName;

                if (ht.ContainsKey("acquisitionfrom") && ht.ContainsKey("acquisitionto"))
                {
                    drCommon["periodname"] = "For period from " + Conversion.C.Str(ht["acquisitionfrom"]) + " to " + Conversion.C.Str(ht["acquisitionto"]) + "";
                    drCommon["datefrom"] = Conversion.C.Str(ht["acquisitionfrom"]);
                    drCommon["dateto"] = Conversion.C.Str(ht["acquisitionto"]);
                }
                else if (ht.ContainsKey("acquisitionfrom"))
                {
                    drCommon["datefrom"] = Conversion.C.Str(ht["acquisitionfrom"]);
                    drCommon["periodname"] = "For period upto " + Conversion.C.Str(ht["acquisitionfrom"]) + "";
                }
                else
                    drCommon["periodname"] = "";

                drCommon["amount"] = amt;
                // amountinwords is lowered and followed by "s", so "Thousand" becomes " ( in
                // thousands )" after the currency text.
                drCommon["amountinwords"] = Users.Currency + " ( in " + Conversion.C.Str(ht["amountinwords"]).ToLower() + "s )";
                dss.Tables["dtCommon"].Rows.Add(drCommon);

                return dss;
            }
            // Discard report in two shapes chosen by ht["reptype"]. WithDetails lists each
            // discarded asset line with its cost in the chosen book. WithoutDetails gives one row
            // per discard document with the number of its lines and the scaled discard value.
            if (Conversion.C.Str(ht["type"]) == "discard")
            {
                sqlData = "";
                string book = ""; string assetdetailids = "";
                // book and the asset id list are read only when commonfilterids is present.
                if (ht.Contains("commonfilterids"))
                {
                    string aids = Conversion.C.Str(ht["commonfilterids"]);
                    book = Conversion.C.Str(ht["book"]);
                    assetdetailids = Conversion.C.Str(ht["commonfilterids"]);
                }
                // The divisor defaults to 1, so money comes back unscaled when no amount is
                // passed. For example, amount "100000" turns a discardvalue of 500000 into 5. This
                // branch parses the amount with Convert.ToInt32, which throws FormatException on
                // text that is not an integer.
                int amt = 1;
                if (ht.Contains("amount"))
                    amt = Convert.ToInt32(ht["amount"].ToString());
                string grp = "";
                // Detailed shape: one row per discard document line, carrying the asset's code,
                // description, purchase date, quantity and book cost.
                if (Conversion.C.Str(ht["reptype"]) == "WithDetails")
                {
                    uni = "1105";
                    // The join to tbl_assetcost for the chosen book is an inner join, and so is
                    // the join to tbl_measurementunit. A discarded line whose asset has no cost
                    // row in that book, or no unit, is therefore dropped from the detailed list.
                    sqlData = "select  assetdiscard_pid,(round((case when(discardvalue is null) then 0 else discardvalue end)/  " + amt + ",2)) as discardvalue,assetdiscardremarks,(round((case when(cost is null) then 0 else cost end)/  " + amt + ",2)) as cost,asset_fid,assetdetail_pid,assetcode,assetdetaildescription as assetdescription, purchasedate,(cast(round(quantity,0) as varchar)+' ' + case when(measurementunitname is null) then '' else measurementunitname end) as quantity,assetdiscarddate from tbl_assetdiscard left join tbl_assetdiscarddetails  on  assetdiscard_pid=assetdiscard_fid left join tbl_assetdetails on tbl_assetdiscarddetails.assetdetail_fid=assetdetail_pid left join tbl_assets on asset_fid = asset_pid join tbl_assetcost on  assetdetail_pid=tbl_assetcost.assetdetail_fid and tbl_assetcost.book_fid = '" + book + "' join tbl_measurementunit on measurementunit_pid=measurementunit_fid where tbl_assetdiscard.company_fid=" + Users.CompanyId;
                    // commonfilterids "0" means all assets. Any other value is placed inside an IN
                    // list, so it must be a comma-separated list of ids such as "12,15,20".
                    if (Conversion.C.Str(ht["commonfilterids"]) != "0")
                    {
                        sqlData = sqlData + " and assetdetail_pid in (" + assetdetailids + ")";
                    }
                    // The ORDER BY text is held in grp and appended last, after the date and
                    // document filters, because it has to follow the whole WHERE clause.
                    grp = " order by assetdiscarddate";

                }
                else if (Conversion.C.Str(ht["reptype"]) == "WithoutDetails")
                {
                    uni = "1106";
                    // Summary per discard document, built on a left join so that a document with
                    // no lines still appears, with assetcount 0 from count over the null detail
                    // ids.
                    sqlData = "SELECT count(assetdiscarddetail_pid) as assetcount,assetdiscard_pid,assetdiscarddate,assetdiscardremarks,(round((case when(discardvalue is null) then 0 else discardvalue end)/  " + amt + ",2)) as totalsum FROM tbl_assetdiscard left join tbl_assetdiscarddetails on  assetdiscard_pid=assetdiscard_fid where tbl_assetdiscard.company_fid=" + Users.CompanyId;
                    // Every non-aggregated column in the select is in the GROUP BY, as SQL Server
                    // requires. That includes the raw discardvalue that feeds the scaled totalsum.
                    // The ORDER BY follows the grouping in the same text.
                    grp = " group by assetdiscard_pid,assetdiscarddate,assetdiscardremarks,discardvalue order by assetdiscarddate";
                }

                // With both bounds, discard dates BETWEEN the two are kept; with only discardfrom,
                // dates on or after it. Each date string passes through MSDataTier.yymmdd before
                // it is quoted into the SQL.
                if (ht.ContainsKey("discardfrom") && ht.ContainsKey("discardto"))
                {
                    sqlData = sqlData + " and assetdiscarddate between '" + MSDataTier.yymmdd(Conversion.C.Str(ht["discardfrom"])) + "' and '" + MSDataTier.yymmdd(Conversion.C.Str(ht["discardto"])) + "'";
                }
                else if (ht.ContainsKey("discardfrom"))
                    sqlData = sqlData + " and assetdiscarddate >='" + MSDataTier.yymmdd(Conversion.C.Str(ht["discardfrom"])) + "'";


                // subfilterids narrows the result to chosen discard documents, given in the same
                // comma-separated form as commonfilterids. It applies to both shapes.
                if (ht.Contains("subfilterids"))
                {
                    sqlData = sqlData + " and assetdiscard_pid in (" + ht["subfilterids"] + ")";
                }


                // grp goes after every filter; appending it earlier would put ORDER BY or GROUP BY
                // in front of conditions and break the statement.
                sqlData = sqlData + grp;

                dsReports dss = new dsReports();
                // Both shapes fill dtDiscard, so the report reads whichever columns the chosen
                // shape returned.
                this.FillDataset(ref dss, "dtDiscard");

                int len = dss.Tables[0].Rows.Count;
                DataRow dr = dss.Tables["dtCommon"].NewRow();
                dr["companyname"] = Users.CompanyName;

                // The caption matches the filter above: "from A to B" for both bounds, or "from A"
                // when only discardfrom is given, because that case filters on or after A.
                if (ht.ContainsKey("discardfrom") && ht.ContainsKey("discardto"))
                {
                    dr["periodname"] = "For period from " + Conversion.C.Str(ht["discardfrom"]) + " to " + Conversion.C.Str(ht["discardto"]) + "";
                    dr["datefrom"] = ht["discardfrom"];
                    dr["dateto"] = ht["discardto"];
                }
                else if (ht.ContainsKey("discardfrom"))
                {
                    dr["datefrom"] = ht["discardfrom"];
                    dr["periodname"] = "For period from " + Conversion.C.Str(ht["discardfrom"]) + "";
                }
                else
                    dr["periodname"] = "";

                // amountinwords and amount are copied only when their keys exist, so those header
                // fields stay unset when the caller omits them.
                if (ht.ContainsKey("amountinwords"))
                    dr["amountinwords"] = Users.Currency + " ( in " + Conversion.C.Str(ht["amountinwords"]).ToLower() + "s )";
                if (ht.ContainsKey("amount"))
                    dr["amount"] = ht["amount"];
                dss.Tables["dtCommon"].Rows.Add(dr);
                return dss;
            }

            // Sales report. It has the same two shapes as the discard report, adds the buying
            // party to both, and accepts an optional party filter.
            if (Conversion.C.Str(ht["type"]) == "sales")
            {
                sqlData = "";
                string book = ""; string assetdetailids = "";
                if (ht.Contains("commonfilterids"))
                {
                    book = Conversion.C.Str(ht["book"]);
                    assetdetailids = Conversion.C.Str(ht["commonfilterids"]);
                }
                // The divisor defaults to 1 when no amount is passed, as in the discard branch.
                int amt = 1;
                if (ht.Contains("amount"))
                    amt = Convert.ToInt32(ht["amount"].ToString());

                string grp = "";
                if (Conversion.C.Str(ht["reptype"]) == "WithDetails")
                {
                    uni = "1107";
                    // All joins in the detailed sales query are left joins, so a sold line without
                    // a cost row in the book, a unit or a party still appears. Its money fields
                    // read 0 after the null-to-zero CASE.
                    sqlData = "select assetsale_pid,partyname,(round((case when(cost is null) then 0 else cost end)/  " + amt + ",2)) as cost,asset_fid,assetdetail_pid,assetcode,assetdetaildescription as assetdescription, purchasedate,(cast(round(quantity,0) as varchar)+' '+case when (measurementunitname is null) then '' else measurementunitname end) as quantity, assetsaledate, party_fid, assetsaleremarks, (round((case when(assetsalevalue is null) then 0 else assetsalevalue end)/  " + amt + ",2)) as assetsalevalue from tbl_assetsale left join tbl_assetsaledetails on assetsale_pid=assetsale_fid left join tbl_assetdetails on tbl_assetsaledetails.assetdetail_fid=assetdetail_pid left join tbl_assets on asset_fid = asset_pid left join tbl_measurementunit on measurementunit_pid=measurementunit_fid left join tbl_assetcost on  assetdetail_pid=tbl_assetcost.assetdetail_fid and  tbl_assetcost.book_fid = '" + book + "' left join tbl_party on  party_pid=party_fid where tbl_assetsale.company_fid=" + Users.CompanyId;

                    // commonfilterids "0" keeps every asset; otherwise only the listed asset
                    // detail ids remain.
                    if (Conversion.C.Str(ht["commonfilterids"]) != "0")
                    {
                        sqlData = sqlData + " and assetdetail_pid in (" + assetdetailids + ")";
                    }
                    grp = " order by assetsaledate";

                }
                else if (Conversion.C.Str(ht["reptype"]) == "WithoutDetails")
                {
                    uni = "1108";
                    // Summary per sale document, with its party name and id, the number of lines
                    // and the scaled sale value.
                    sqlData = "SELECT count(assetsaledetail_pid) as assetcount,assetsale_pid,assetsaledate,assetsaleremarks,(round((case when(assetsalevalue is null) then 0 else assetsalevalue end)/  " + amt + ",2)) as totalsum ,partyname,party_fid FROM tbl_assetsale left join tbl_assetsaledetails on  assetsale_pid=assetsale_fid left join tbl_party on party_fid=party_pid where tbl_assetsale.company_fid=" + Users.CompanyId;
                    // The party columns are grouped too, because each sale document carries one
                    // party and the select shows it.
                    grp = " group by assetsale_pid,assetsaledate,assetsaleremarks,assetsalevalue,partyname,party_fid order by assetsaledate";

                }
                // With both bounds the sale date has to lie BETWEEN them. With only salesfrom, the
                // filter is sale date <= salesfrom, an upper bound that matches the "For period
                // upto" caption below, whereas the discard branch uses >=.
                if (ht.ContainsKey("salesfrom") && ht.ContainsKey("salesto"))
                {
                    sqlData = sqlData + " and (assetsaledate between '" + MSDataTier.yymmdd(Conversion.C.Str(ht["salesfrom"])) + "' and '" + MSDataTier.yymmdd(Conversion.C.Str(ht["salesto"])) + "')";

                }
                else if (ht.ContainsKey("salesfrom"))
                    sqlData = sqlData + " and assetsaledate <='" + MSDataTier.yymmdd(Conversion.C.Str(ht["salesfrom"])) + "'";


                // salespartyid is appended directly after party_fid=, without quotes, so it must
                // be a numeric id.
                if (ht.Contains("salespartyid"))
                {
                    sqlData = sqlData + " and party_fid=" + Conversion.C.Str(ht["salespartyid"]) + "";
                }

                // Limits the result to the listed sale document ids.
                if (ht.Contains("subfilterids"))
                {
                    sqlData = sqlData + " and assetsale_pid in (" + ht["subfilterids"] + ")";
                }


                sqlData = sqlData + grp;

                dsReports dss = new dsReports();
                // Both sales shapes fill dtSales.
                this.FillDataset(ref dss, "dtSales");
                int len = dss.Tables[0].Rows.Count;

                DataRow dr = dss.Tables["dtCommon"].NewRow();
                dr["companyname"] = Users.CompanyName;

                // The caption follows the filter: "from A to B" for a range, "upto A" for the
                // single-bound case that filters on or before A.
                if (ht.ContainsKey("salesfrom") && ht.ContainsKey("salesto"))
                {
                    dr["periodname"] = "For period from " + Conversion.C.Str(ht["salesfrom"]) + " to " + Conversion.C.Str(ht["salesto"]);
                    dr["datefrom"] = ht["salesfrom"];
                    dr["dateto"] = ht["salesto"];
                }
                else if (ht.ContainsKey("salesfrom"))
                {
                    dr["datefrom"] = ht["salesfrom"];
                    dr["periodname"] = "For period upto " + Conversion.C.Str(ht["salesfrom"]);
                }
                else
                    dr["periodname"] = "";

                if (ht.ContainsKey("amountinwords"))
                    dr["amountinwords"] = Users.Currency + " ( in " + Conversion.C.Str(ht["amountinwords"]).ToLower() + "s )";
                if (ht.ContainsKey("amount"))
                    dr["amount"] = ht["amount"];
                dss.Tables["dtCommon"].Rows.Add(dr);
                return dss;
            }

            // Write-off report covering write-offs, value adjustments and depreciation
            // adjustments, in the detailed and summary shapes chosen by ht["reptype"].
            if (Conversion.C.Str(ht["type"]) == "writeoff")
            {
                sqlData = "";
                string book = ""; string assetdetailids = "";
                if (ht.Contains("commonfilterids"))
                {
                    book = Conversion.C.Str(ht["book"]);
                    assetdetailids = Conversion.C.Str(ht["commonfilterids"]);
                }
                // The divisor defaults to 1 when no amount is passed.
                int amt = 1;
                if (ht.Contains("amount"))
                    amt = Convert.ToInt32(ht["amount"].ToString());
                string grp = "";
                if (Conversion.C.Str(ht["reptype"]) == "WithDetails")
                {
                    uni = "1109";
                    // The type column is mapped by a CASE. 'W' gives "Write Off" and 'V' gives
                    // "Value adjustment". Anything else, null included, gives "Depreciation
                    // adjustment". Cost comes from the tbl_assetcost row of the requested book
                    // through a left join.
                    sqlData = "select assetwriteoff_pid,(round((case when(cost is null) then 0 else cost end)/  " + amt + ",2)) as cost,asset_fid,assetdetail_pid,assetcode,assetdetaildescription as assetdescription, purchasedate, (cast(round(quantity,0) as varchar)+' '+case when (measurementunitname is null) then '' else measurementunitname end) as quantity, assetwriteoffdate, assetwriteoffremarks, (round((case when(assetwriteoffvalue is null) then 0 else assetwriteoffvalue end)/  " + amt + ",2)) as assetwriteoffvalue,(select case WHEN type = 'W' THEN 'Write Off' WHEN type = 'V' THEN 'Value adjustment' ELSE 'Depreciation adjustment' END ) as assetwriteofftype from tbl_assetwriteoff left join tbl_assetwriteoffdetails on assetwriteoff_pid = assetwriteoff_fid left join tbl_assetdetails on tbl_assetwriteoffdetails.assetdetail_fid=assetdetail_pid left join tbl_assets on asset_fid=asset_pid left join tbl_measurementunit on  measurementunit_pid=measurementunit_fid left join tbl_assetcost on tbl_assetcost.assetdetail_fid =assetdetail_pid  and tbl_assetcost.book_fid = '" + ht["book"] + "' where tbl_assetwriteoff.company_fid=" + Users.CompanyId;

                    // Limits the detail rows to the listed asset detail ids unless the list is
                    // "0".
                    if (Conversion.C.Str(ht["commonfilterids"]) != "0")
                    {
                        sqlData = sqlData + " and assetdetail_pid in (" + assetdetailids + ")";
                    }
                    grp = " order by assetwriteoffdate";

                }
                else if (Conversion.C.Str(ht["reptype"]) == "WithoutDetails")
                {
                    uni = "1110";
                    // Summary per write-off document: the line count, the scaled write-off value
                    // and the mapped type text.
                    sqlData = "SELECT count(assetwriteoffdetail_pid) as assetcount,(round((case when(assetwriteoffvalue is null) then 0 else assetwriteoffvalue end)/  " + amt + ",2)) as assetwriteoffvalue, assetwriteoff_pid,assetwriteoffdate,assetwriteoffremarks,(select case WHEN type = 'W' THEN 'Write Off' WHEN type = 'V' THEN 'Value adjustment' ELSE 'Depreciation adjustment' END ) as assetwriteofftype FROM tbl_assetwriteoff left join tbl_assetwriteoffdetails on assetwriteoff_pid=assetwriteoff_fid where tbl_assetwriteoff.company_fid=" + Users.CompanyId;
                    // The raw type column has to be in the GROUP BY because the select maps it
                    // through a CASE expression.
                    grp = "  group by assetwriteoff_pid,assetwriteoffvalue,assetwriteoffdate,assetwriteoffremarks,type order by assetwriteoffdate";

                }

                // With both bounds, write-off dates BETWEEN them; with only writeofffrom, dates on
                // or before it, which matches the "upto" caption below.
                if (ht.ContainsKey("writeofffrom") && ht.ContainsKey("writeoffto"))
                {
                    sqlData = sqlData + " and (assetwriteoffdate between '" + MSDataTier.yymmdd(Conversion.C.Str(ht["writeofffrom"])) + "' and '" + MSDataTier.yymmdd(Conversion.C.Str(ht["writeoffto"])) + "')";

                }
                else if (ht.ContainsKey("writeofffrom"))
                    sqlData = sqlData + " and assetwriteoffdate <='" + MSDataTier.yymmdd(Conversion.C.Str(ht["writeofffrom"])) + "'";

                // The write-off type is passed as the @writeofftype parameter through sqlParams
                // rather than pasted into the SQL text. FillDataset attaches it to this query's
                // command and then clears the list. For example, "V" keeps only value adjustments.
                if (ht.Contains("writeofftype"))
                {
                    sqlData = sqlData + " and type = @writeofftype";
                    sqlParams.Add(new SqlParameter("@writeofftype", Conversion.C.Str(ht["writeofftype"])));
                }

                // Limits the result to the listed write-off document ids.
                if (ht.Contains("subfilterids"))
                {
                    sqlData = sqlData + " and assetwriteoff_pid in (" + ht["subfilterids"] + ")";
                }


                // The grouping and ordering text goes after all conditions, including the
                // parameterised type filter.
                sqlData = sqlData + grp;

                dsReports dss = new dsReports();
                // Both write-off shapes fill dtWriteOff.
                this.FillDataset(ref dss, "dtWriteOff");
                int len = dss.Tables[0].Rows.Count;

                DataRow dr = dss.Tables["dtCommon"].NewRow();
                dr["companyname"] = Users.CompanyName;

                if (ht.ContainsKey("writeofffrom") && ht.ContainsKey("writeoffto"))
                {
                    dr["periodname"] = "For period from " + Conversion.C.Str(ht["writeofffrom"]) + " to " + Conversion.C.Str(ht["writeoffto"]) + "";
                    dr["datefrom"] = ht["writeofffrom"];
                    dr["dateto"] = ht["writeoffto"];
                }
                else if (ht.ContainsKey("writeofffrom"))
                {
                    dr["datefrom"] = ht["writeofffrom"];
                    dr["periodname"] = "For period upto " + Conversion.C.Str(ht["writeofffrom"]) + "";
                }
                else
                    dr["periodname"] = "";

                if (ht.ContainsKey("amountinwords"))
                    dr["amountinwords"] = Users.Currency + " ( in " + Conversion.C.Str(ht["amountinwords"]).ToLower() + "s )";
                if (ht.ContainsKey("amount"))
                    dr["amount"] = ht["amount"];
                dss.Tables["dtCommon"].Rows.Add(dr);
                return dss;
            }

            // Insurance report with three independent date filters (expiry, policy end range and
            // document date), an exact policy-number filter and asset and document id filters. All
            // of them are ANDed onto the query of the chosen shape.
            if (Conversion.C.Str(ht["type"]) == "insurance")
            {
                sqlData = "";
                string book = ""; string assetdetailids = "";
                if (ht.Contains("commonfilterids"))
                {
                    book = Conversion.C.Str(ht["book"]);
                    assetdetailids = Conversion.C.Str(ht["commonfilterids"]);
                }
                // The divisor defaults to 1 when no amount is passed.
                int amt = 1;
                if (ht.Contains("amount"))
                    amt = Convert.ToInt32(ht["amount"].ToString());
                string grp = "";
                if (Conversion.C.Str(ht["reptype"]) == "WithDetails")
                {
                    uni = "1111";
                    // Detailed rows per insured asset line, carrying the policy dates, the insured
                    // value and premium scaled by amt, and the asset's cost in the chosen book.
                    // The asset id filter for this shape is added further down, after the date
                    // filters.
                    sqlData = "select assetinsurance_pid,(round((case when(cost is null) then 0 else cost end)/  " + amt + ",2)) as cost,asset_fid,assetdetail_pid,assetcode,assetdetaildescription as assetdescription, purchasedate,(cast(round(quantity,0) as varchar)+' '+case when (measurementunitname is null) then '' else measurementunitname end) as quantity,assetinsurancedocno,assetinsurancedocdate,insuranceauthority_fid,insurancefrom,insuranceupto,(round((case when(insurancevalue is null) then 0 else insurancevalue end)/  " + amt + ",2)) as insurancevalue,(round((case when(insurancepremium is null) then 0 else insurancepremium end)/  " + amt + ",2)) as insurancepremium,policyno  from tbl_assetinsurance left join  tbl_assetinsurancedetails on assetinsurance_pid=assetinsurance_fid left join tbl_assetdetails on assetdetail_pid=tbl_assetinsurancedetails.assetdetail_fid  left join tbl_assets  on asset_pid=asset_fid left join tbl_assetcost on  assetdetail_pid= tbl_assetcost.assetdetail_fid and tbl_assetcost.book_fid ='" + book + "' left join tbl_measurementunit on  measurementunit_pid=measurementunit_fid  where tbl_assetinsurance.company_fid=" + Users.CompanyId;
                    grp = " order by assetinsurancedocdate";

                }
                else if (Conversion.C.Str(ht["reptype"]) == "WithoutDetails")
                {
                    uni = "1112";
                    // Summary per insurance document, with the insurer's name joined from
                    // tbl_insuranceauthority and the number of covered lines.
                    sqlData = "SELECT count(assetinsurancedetail_pid) as assetcount, assetinsurance_pid,assetinsurancedocno, assetinsurancedocdate,insuranceauthority_fid,insuranceauthorityname, insurancefrom,insuranceupto,(round((case when(insurancevalue is null) then 0 else insurancevalue end)/  " + amt + ",2)) as insurancevalue, (round((case when(insurancepremium is null) then 0 else insurancepremium end)/  " + amt + ",2)) as insurancepremium,policyno,insuranceremarks FROM tbl_assetinsurance left join tbl_assetinsurancedetails on assetinsurance_pid=assetinsurance_fid left join tbl_insuranceauthority on insuranceauthority_fid = insuranceauthority_pid where tbl_assetinsurance.company_fid=" + Users.CompanyId;
                    // Every descriptive column of the document, the insurer's name included, is
                    // grouped so that the line count is per document.
                    grp = " group by  assetinsurance_pid,assetinsurancedocno,assetinsurancedocdate,insuranceauthority_fid,insuranceauthorityname,insurancefrom,insuranceupto,insurancevalue,insurancepremium,policyno,insuranceremarks order by assetinsurancedocdate";

                }

                // Expiry mode filters on the policy end date insuranceupto. With both keys it
                // keeps end dates BETWEEN insurancefrom and insuranceto. With only insurancefrom
                // it keeps policies ending on or before that date.
                if (ht.Contains("expiry"))
                {
                    if (ht.Contains("insurancefrom") && ht.Contains("insuranceto"))
                    {
                        sqlData = sqlData + " and (insuranceupto between '" + DAL.MSDataTier.yymmdd(ht["insurancefrom"].ToString()) + "' and '" + DAL.MSDataTier.yymmdd(ht["insuranceto"].ToString()) + "')";
                    }

                    else if (ht.Contains("insurancefrom"))
                    {
                        sqlData = sqlData + " and insuranceupto <= '" + DAL.MSDataTier.yymmdd(ht["insurancefrom"].ToString()) + "'";
                    }
                }

                // A second range on the same end date. With only insurancefromdt, it keeps
                // policies ending on or after that date. If the expiry keys are also present, both
                // sets of conditions are ANDed.
                if (ht.Contains("insurancefromdt") && ht.Contains("insurancetodt"))
                {
                    sqlData = sqlData + " and (insuranceupto between '" + DAL.MSDataTier.yymmdd(ht["insurancefromdt"].ToString()) + "' and '" + DAL.MSDataTier.yymmdd(ht["insurancetodt"].ToString()) + "')";
                }

                else if (ht.Contains("insurancefromdt"))
                {
                    sqlData = sqlData + " and insuranceupto >= '" + DAL.MSDataTier.yymmdd(ht["insurancefromdt"].ToString()) + "'";
                }

                // Document-date filter: both keys give BETWEEN, and insurancedocfrom alone gives
                // on or after. insurancedocto alone adds nothing, because the inner tests need the
                // from key.
                if (ht.Contains("insurancedocfrom") || ht.Contains("insurancedocto"))
                {
                    if (ht.Contains("insurancedocto") && ht.Contains("insurancedocfrom"))
                    {
                        sqlData = sqlData + " and (assetinsurancedocdate between '" + DAL.MSDataTier.yymmdd(ht["insurancedocfrom"].ToString()) + "' and '" + DAL.MSDataTier.yymmdd(ht["insurancedocto"].ToString()) + "') ";
                    }

                    else if (ht.Contains("insurancedocfrom"))
                    {
                        sqlData = sqlData + " and assetinsurancedocdate >= '" + DAL.MSDataTier.yymmdd(ht["insurancedocfrom"].ToString()) + "' ";
                    }
                }

                // The policy number is matched exactly through the @policyno parameter, which
                // FillDataset attaches and clears.
                if (ht.Contains("insurancepolicyno"))
                {
                    sqlData = sqlData + " and policyno=@policyno";
                    sqlParams.Add(new SqlParameter("@policyno", Conversion.C.Str(ht["insurancepolicyno"])));
                }

                // This asset filter checks that the key exists as well as for "0", so a missing
                // commonfilterids adds no condition.
                if (ht.Contains("commonfilterids") && Conversion.C.Str(ht["commonfilterids"]) != "0")
                {
                    sqlData = sqlData + " and assetdetail_pid in (" + assetdetailids + ")";
                }

                // Limits the result to the listed insurance document ids.
                if (ht.Contains("subfilterids"))
                {
                    sqlData = sqlData + " and assetinsurance_pid in (" + ht["subfilterids"] + ")";
                }

                sqlData = sqlData + grp;

                dsReports dss = new dsReports();
                // Both insurance shapes fill dtInsurance.
                this.FillDataset(ref dss, "dtInsurance");
                int len = dss.Tables[0].Rows.Count;

                DataRow dr = dss.Tables["dtCommon"].NewRow();
                dr["companyname"] = Users.CompanyName;

                // In expiry mode, periodname holds the caller's exptype text and datefrom holds
                // the "For period from A to B" caption instead of a date. Otherwise the usual
                // from/upto caption is built from the insurancefromdt and insurancetodt keys.
                if (ht.ContainsKey("expiry"))
                {
                    dr["periodname"] = Conversion.C.Str(ht["exptype"]);
                    dr["datefrom"] = "For period from " + Conversion.C.Str(ht["insurancefrom"]) + " to " + Conversion.C.Str(ht["insuranceto"]);
                }
                else if (ht.ContainsKey("insurancefromdt") && ht.ContainsKey("insurancetodt"))
                {
                    dr["periodname"] = "For period from " + Conversion.C.Str(ht["insurancefromdt"]) + " to " + Conversion.C.Str(ht["insurancetodt"]);
                    dr["datefrom"] = ht["insurancefromdt"];
                    dr["dateto"] = ht["insurancetodt"];
                }
                else if (ht.ContainsKey("insurancefromdt"))
                {
                    dr["datefrom"] = ht["insurancefromdt"];
                    dr["periodname"] = "For period upto " + Conversion.C.Str(ht["insurancefromdt"]) + "";
                }
                else
                    dr["periodname"] = "";

                // The divisor and its caption are copied only when the caller passed them.
                if (ht.Contains("amount"))
                    dr["amount"] = ht["amount"];
                if (ht.ContainsKey("amountinwords"))
                    dr["amountinwords"] = Users.Currency + " ( in " + Conversion.C.Str(ht["amountinwords"]).ToLower() + "s )";
                dss.Tables["dtCommon"].Rows.Add(dr);
                return dss;
            }

            // Physical verification report: the detailed shape lists checked assets with cost,
            // date, remarks and the person who did the check; the summary counts lines per
            // verification.
            if (Conversion.C.Str(ht["type"]) == "verification")
            {
                sqlData = "";
                string book = ""; string assetdetailids = "";
                if (ht.Contains("commonfilterids"))
                {
                    book = Conversion.C.Str(ht["book"]);
                    assetdetailids = Conversion.C.Str(ht["commonfilterids"]);
                }
                // The divisor defaults to 1 when no amount is passed.
                int amt = 1;
                if (ht.Contains("amount"))
                    amt = Convert.ToInt32(ht["amount"].ToString());
                string grp = "";
                if (Conversion.C.Str(ht["reptype"]) == "WithDetails")
                {
                    // The only money column is the asset's cost in the chosen book, scaled by amt.
                    // All joins are left joins, so an asset with no cost row shows 0.
                    sqlData = "SELECT assetverification_pid,(round((case when(cost is null) then 0 else cost end)/  " + amt + ",2)) as cost,asset_fid,assetdetail_pid,assetcode,assetdetaildescription as assetdescription, purchasedate, (cast(round(quantity,0) as varchar)+' '+case when (measurementunitname is null) then '' else measurementunitname end) as quantity, assetverificationdate,assetverificationremarks, assetverificationdoneby from tbl_assetverification left join tbl_assetverificationdetail on assetverification_pid=assetverification_fid left join tbl_assetdetails on tbl_assetverificationdetail.assetdetail_fid =assetdetail_pid left join tbl_assets on  asset_pid = asset_fid left join tbl_assetcost on tbl_assetcost.assetdetail_fid= assetdetail_pid and tbl_assetcost.book_fid = '" + book + "' left join tbl_measurementunit on measurementunit_pid=measurementunit_fid  where tbl_assetverification.company_fid=" + Users.CompanyId;

                    // Limits the detail rows to the listed asset detail ids unless the list is
                    // "0".
                    if (Conversion.C.Str(ht["commonfilterids"]) != "0")
                    {
                        sqlData = sqlData + " and assetdetail_pid in (" + assetdetailids + ")";
                    }
                    grp = " order by assetverificationdate";

                }
                else if (Conversion.C.Str(ht["reptype"]) == "WithoutDetails")
                {
                    // Summary per verification document: its date and the number of detail lines,
                    // with 0 for a document without lines.
                    sqlData = "SELECT count(assetverificationdetail_pid) as assetcount,assetverification_pid,assetverificationdate FROM tbl_assetverification left join tbl_assetverificationdetail on assetverification_pid=assetverification_fid where  tbl_assetverification.company_fid=" + Users.CompanyId;
                    grp = "  group by assetverification_pid,assetverificationdate order by assetverificationdate";

                }

                // With both bounds, verification dates BETWEEN them; with only verificationfrom,
                // dates on or before it, which matches the "upto" caption.
                if (ht.ContainsKey("verificationfrom") && ht.ContainsKey("verificationto"))
                {
                    sqlData = sqlData + " and (assetverificationdate between '" + MSDataTier.yymmdd(Conversion.C.Str(ht["verificationfrom"])) + "' and '" + MSDataTier.yymmdd(Conversion.C.Str(ht["verificationto"])) + "')";

                }
                else if (ht.ContainsKey("verificationfrom"))
                    sqlData = sqlData + " and assetverificationdate <='" + MSDataTier.yymmdd(Conversion.C.Str(ht["verificationfrom"])) + "'";


                // Limits the result to the listed verification document ids.
                if (ht.Contains("subfilterids"))
                {
                    sqlData = sqlData + " and assetverification_pid in (" + ht["subfilterids"] + ")";
                }


                sqlData = sqlData + grp;

                dsReports dss = new dsReports();
                // Both verification shapes fill dtVerification.
                this.FillDataset(ref dss, "dtVerification");
                int len = dss.Tables[0].Rows.Count;

                DataRow dr = dss.Tables["dtCommon"].NewRow();
                dr["companyname"] = Users.CompanyName;

                if (ht.ContainsKey("verificationfrom") && ht.ContainsKey("verificationto"))
                {
                    dr["periodname"] = "For period from " + Conversion.C.Str(ht["verificationfrom"]) + " to " + Conversion.C.Str(ht["verificationto"]) + "";
                    dr["datefrom"] = ht["verificationfrom"];
                    dr["dateto"] = ht["verificationto"];
                }
                else if (ht.ContainsKey("verificationfrom"))
                {
                    dr["datefrom"] = ht["verificationfrom"];
                    dr["periodname"] = "For period upto " + Conversion.C.Str(ht["verificationfrom"]) + "";
                }
                else
                    dr["periodname"] = "";

                if (ht.ContainsKey("amountinwords"))
                    dr["amountinwords"] = Users.Currency + " ( in " + Conversion.C.Str(ht["amountinwords"]).ToLower() + "s )";
                if (ht.ContainsKey("amount"))
                    dr["amount"] = ht["amount"];
                dss.Tables["dtCommon"].Rows.Add(dr);
                return dss;
            }

            // Maintenance-contract report. It follows the insurance layout with the contract end
            // date amcupto: an expiry filter, a document-number prefix match, a document-date
            // range and an end-date range.
            if (Conversion.C.Str(ht["type"]) == "amc")
            {
                sqlData = "";
                string book = ""; string assetdetailids = "";

                int amt = 1;
                if (ht.Contains("commonfilterids"))
                {
                    book = Conversion.C.Str(ht["book"]);
                    assetdetailids = Conversion.C.Str(ht["commonfilterids"]);
                }

                // The divisor stays 1 unless an amount is passed; here it is read through
                // Conversion.C.Int rather than Convert.ToInt32.
                if (ht.Contains("amount"))
                    amt = Conversion.C.Int(ht["amount"].ToString());

                string grp = "";
                if (Conversion.C.Str(ht["reptype"]) == "WithDetails")
                {
                    // amcamount is scaled and returned as totalsum next to the asset's book cost.
                    // The detailed rows are sorted by contract end date.
                    sqlData = "select assetamc_pid,(round((case when(cost is null) then 0 else cost end)/  " + amt + ",2)) as cost,(round((case when(amcamount is null) then 0 else amcamount end)/  " + amt + ",2))as totalsum,asset_fid,assetdetail_pid,assetcode,assetdetaildescription as assetdescription, purchasedate,(cast(round(quantity,0) as varchar)+' '+case when (measurementunitname is null) then '' else measurementunitname end) as quantity, amcdocno, amcdocdate, amcfrom,amcupto, amcremarks from tbl_assetamc left join tbl_assetamcdetails on assetamc_pid=assetamc_fid  left join tbl_assetdetails on tbl_assetamcdetails.assetdetail_fid=assetdetail_pid left join tbl_assets on asset_fid = asset_pid left join tbl_assetcost on  assetdetail_pid=tbl_assetcost.assetdetail_fid and tbl_assetcost.book_fid = '" + book + "' left join tbl_measurementunit on measurementunit_pid=measurementunit_fid where tbl_assetamc.company_fid=" + Users.CompanyId;

                    grp = " order by amcupto";

                }
                else if (Conversion.C.Str(ht["reptype"]) == "WithoutDetails")
                {
                    // Summary per contract with its line count and scaled amount; it is sorted by
                    // document date rather than by end date.
                    sqlData = "select count(assetAMCdetails_pid) as assetcount,(round((case when(amcamount is null) then 0 else amcamount end)/  " + amt + ",2)) as totalsum,assetamc_pid,amcupto,amcdocno,amcfrom,amcdocdate,amcremarks from tbl_assetamc left join tbl_assetamcdetails on assetamc_pid=assetamc_fid where tbl_assetamc.company_fid='" + Users.CompanyId + "'";
                    grp = "  group by assetamc_pid,amcamount,amcupto,amcdocno,amcfrom,amcdocdate,amcremarks order by amcdocdate";

                }

                // Expiry mode filters on amcupto. With both keys, end dates BETWEEN amcfrom and
                // amcto; with only amcfrom, end dates on or before it.
                if (ht.Contains("expiry"))
                {
                    if (ht.Contains("amcfrom") && ht.Contains("amcto"))
                    {
                        sqlData = sqlData + " and (amcupto between '" + DAL.MSDataTier.yymmdd(ht["amcfrom"].ToString()) + "' and '" + DAL.MSDataTier.yymmdd(ht["amcto"].ToString()) + "')";
                    }

                    else if (ht.Contains("amcfrom"))
                    {
                        sqlData = sqlData + " and amcupto <= '" + DAL.MSDataTier.yymmdd(ht["amcfrom"].ToString()) + "'";
                    }
                }


                // The document number is a prefix match, because the parameter value is followed
                // by '%' in the LIKE. For example, "AMC1" matches both "AMC1" and "AMC15".
                if (ht.Contains("amcdocno"))
                {
                    sqlData = sqlData + " and amcdocno like @amcdocno + '%' ";
                    sqlParams.Add(new SqlParameter("@amcdocno", ht["amcdocno"].ToString()));
                }

                // Document-date filter: both keys give BETWEEN, and amcdocfrom alone gives on or
                // after; amcdocto alone adds nothing.
                if (ht.Contains("amcdocfrom") || ht.Contains("amcdocto"))
                {
                    if (ht.Contains("amcdocto") && ht.Contains("amcdocfrom"))
                    {
                        sqlData = sqlData + " and (amcdocdate between '" + DAL.MSDataTier.yymmdd(ht["amcdocfrom"].ToString()) + "' and '" + DAL.MSDataTier.yymmdd(ht["amcdocto"].ToString()) + "') ";
                    }

                    else if (ht.Contains("amcdocfrom"))
                    {
                        sqlData = sqlData + " and amcdocdate >= '" + DAL.MSDataTier.yymmdd(ht["amcdocfrom"].ToString()) + "' ";
                    }
                }


                // End-date range independent of expiry mode; with only amcfromdt it keeps
                // contracts ending on or after that date.
                if (ht.Contains("amcfromdt") && ht.Contains("amctodt"))
                {
                    sqlData = sqlData + " and (amcupto between '" + DAL.MSDataTier.yymmdd(ht["amcfromdt"].ToString()) + "' and '" + DAL.MSDataTier.yymmdd(ht["amctodt"].ToString()) + "') ";
                }

                else if (ht.Contains("amcfromdt"))
                {
                    sqlData = sqlData + " and amcupto >= '" + DAL.MSDataTier.yymmdd(ht["amcfromdt"].ToString()) + "' ";
                }

                // The asset filter applies only when the key exists and is not "0".
                if (ht.Contains("commonfilterids") && Conversion.C.Str(ht["commonfilterids"]) != "0")
                {
                    sqlData = sqlData + " and assetdetail_pid in (" + assetdetailids + ")";
                }

                // Limits the result to the listed contract ids.
                if (ht.Contains("subfilterids"))
                {
                    sqlData = sqlData + " and assetamc_pid in (" + ht["subfilterids"] + ")";
                }

                sqlData = sqlData + grp;

                dsReports dss = new dsReports();
                // Both shapes fill dtAmc.
                this.FillDataset(ref dss, "dtAmc");

                DataRow dr = dss.Tables["dtCommon"].NewRow();
                dr["companyname"] = Users.CompanyName;

                // In expiry mode, periodname takes exptype and datefrom takes the from-to caption;
                // otherwise the caption comes from amcfromdt and amctodt.
                if (ht.ContainsKey("expiry"))
                {
                    dr["periodname"] = Conversion.C.Str(ht["exptype"]);
                    dr["datefrom"] = "For period from " + Conversion.C.Str(ht["amcfrom"]) + " to " + Conversion.C.Str(ht["amcto"]);
                }
                else if (ht.ContainsKey("amcfromdt") && ht.ContainsKey("amctodt"))
                {
                    dr["periodname"] = "For period from " + Conversion.C.Str(ht["amcfromdt"]) + " to " + Conversion.C.Str(ht["amctodt"]);
                    dr["datefrom"] = ht["amcfromdt"];
                    dr["dateto"] = ht["amctodt"];
                }
                else if (ht.ContainsKey("amcfromdt"))
                {
                    dr["datefrom"] = ht["amcfromdt"];
                    dr["periodname"] = "For period upto " + Conversion.C.Str(ht["amcfromdt"]) + "";
                }
                else
                    dr["periodname"] = "";

                if (ht.Contains("amount"))
                    dr["amount"] = ht["amount"];
                if (ht.ContainsKey("amountinwords"))
                    dr["amountinwords"] = Users.Currency + " ( in " + Conversion.C.Str(ht["amountinwords"]).ToLower() + "s )";
                dss.Tables["dtCommon"].Rows.Add(dr);
                return dss;
            }

            // Warranty report read straight from asset details, with no document table.
            // ht["amount"] is required here, because it is read with ToString without a presence
            // check, and a missing key throws NullReferenceException.
            if (Conversion.C.Str(ht["type"]) == "warranty")
            {
                sqlData = "";
                string book = ""; string assetdetailids = "";
                int amt = Convert.ToInt32(ht["amount"].ToString());
                if (ht.Contains("commonfilterids"))
                {
                    book = Conversion.C.Str(ht["book"]);
                    assetdetailids = Conversion.C.Str(ht["commonfilterids"]);
                }

                dsReports dss = new dsReports();
                // The header row only takes dtCommon's schema at this point, so creating it before
                // the fill has no effect on the query.
                DataRow dr = dss.Tables["dtCommon"].NewRow();

                // With both bounds, warranties whose end date warrantyupto lies BETWEEN them; with
                // only warrantyfrom, those ending strictly after it. warrantytype 1 maps to
                // "Short", 2 to "Long", and any other value to an empty string.
                if (ht.Contains("warrantyfrom") && ht.Contains("warrantyto"))
                {
                    sqlData = "select  (round((case when(cost is null) then 0 else cost end)/  " + amt + ",2)) as cost,asset_pid,assetdetail_pid,assetcode,assetdetaildescription as assetdescription,purchasedate,(cast(round(quantity,0) as varchar)+' '+case when (measurementunitname is null) then '' else measurementunitname end) as quantity,docno,docdate,manufacturername,(select case WHEN warrantytype = 1 THEN 'Short' WHEN warrantytype = 2 THEN 'Long' ELSE '' END ) as warrantytype,warrantyupto from tbl_assetdetails left join tbl_assets on asset_pid=asset_fid left join tbl_assetcost on assetdetail_pid=tbl_assetcost.assetdetail_fid and tbl_assetcost.book_fid  ='" + book + "' left join tbl_measurementunit on measurementunit_pid=measurementunit_fid left join tbl_manufacturer on manufacturer_fid=manufacturer_pid where warrantyupto between '" + DAL.MSDataTier.yymmdd(ht["warrantyfrom"].ToString()) + "' and '" + DAL.MSDataTier.yymmdd(ht["warrantyto"].ToString()) + "'";
                    if (Conversion.C.Str(ht["commonfilterids"]) != "0")
                    {
                        sqlData = sqlData + " and assetdetail_pid in (" + assetdetailids + ")";
                    }
                }
                else if (ht.Contains("warrantyfrom"))
                {
                    // The single-bound query repeats the range query apart from its final
                    // condition, which uses > on warrantyupto.
                    sqlData = "select (round((case when(cost is null) then 0 else cost end)/  " + amt + ",2)) as cost,asset_pid,assetdetail_pid,assetcode,assetdetaildescription as assetdescription,purchasedate,(cast(round(quantity,0) as varchar)+' '+case when (measurementunitname is null) then '' else measurementunitname end) as quantity,docno,docdate,manufacturername,(select case WHEN warrantytype = 1 THEN 'Short' WHEN warrantytype = 2 THEN 'Long' ELSE '' END ) as warrantytype,warrantyupto from tbl_assetdetails left join tbl_assets on asset_pid=asset_fid left join tbl_assetcost on assetdetail_pid=tbl_assetcost.assetdetail_fid and tbl_assetcost.book_fid  ='" + book + "' left join tbl_measurementunit on measurementunit_pid=measurementunit_fid left join tbl_manufacturer on manufacturer_fid=manufacturer_pid where warrantyupto > '" + DAL.MSDataTier.yymmdd(ht["warrantyfrom"].ToString()) + "'";
                    if (Conversion.C.Str(ht["commonfilterids"]) != "0")
                    {
                        sqlData = sqlData + " and assetdetail_pid in (" + assetdetailids + ")";
                    }
                }

                // Warranty rows go into dtWarranty.
                FillDataset(ref dss, "dtWarranty");

                // The caption fields are taken from exptype and the warrantyfrom and warrantyto
                // keys in every case, and amount and amountinwords are copied without presence
                // checks.
                dr["periodname"] = Conversion.C.Str(ht["exptype"]);
                dr["datefrom"] = "For period from " + Conversion.C.Str(ht["warrantyfrom"]) + " to " + Conversion.C.Str(ht["warrantyto"]);
                dr["companyname"] = Users.CompanyName;
                dr["amount"] = ht["amount"];
                dr["amountinwords"] = Users.Currency + " ( in " + Conversion.C.Str(ht["amountinwords"]).ToLower() + "s )";
                dss.Tables["dtCommon"].Rows.Add(dr);
                return dss;
            }

            // Block schedule for one period. Each block row carries its head block, rate, opening
            // written-down value, additions and sales split into the 180more and 180less columns,
            // depreciation at full and half rate, additional depreciation and closing balance, all
            // scaled by amt.
            if (Conversion.C.Str(ht["type"]) == "ScheduleITA")
            {
                sqlData = "";
                int amt = Conversion.C.Int(ht["amount"]);
                // excludezerodep "1" adds blockdepreciation > 0, which drops blocks with no
                // depreciation for the period; the rest of the query is the same. The four tables
                // are joined in the WHERE clause, so a block missing from any of them for
                // ht["periodid"] is left out.
                if (Conversion.C.Str(ht["excludezerodep"]) == "1")
                {
                    // 0 as capital adds a constant column set to 0 on every row. ht["periodid"] is
                    // appended unquoted, so it must be a numeric period id.
                    sqlData = "SELECT headblock_pid,block_pid,headblockname,blockname,deprate,(round((case when(opwdv is null) then 0 else opwdv end)/  " + amt + ",2)) as opwdv,(round((case when(blockcostaddition180more is null) then 0 else blockcostaddition180more end)/  " + amt + ",2)) as blockcostaddition180more,(round((case when(blockcostaddition180less is null) then 0 else blockcostaddition180less end)/  " + amt + ",2)) as blockcostaddition180less,(round((case when(blocksaleoutof180more is null) then 0 else blocksaleoutof180more end)/  " + amt + ",2)) as blocksaleoutof180more,(round((case when(blocksaleoutof180less is null) then 0 else blocksaleoutof180less end)/  " + amt + ",2)) as blocksaleoutof180less,(round((case when(depreciationfullrate is null) then 0 else depreciationfullrate end)/  " + amt + ",2)) as depreciationfullrate,(round((case when(depreciationhalfrate is null) then 0 else depreciationhalfrate end)/  " + amt + ",2)) as depreciationhalfrate,(round((case when(addldepreciationfullrate is null) then 0 else addldepreciationfullrate end)/  " + amt + ",2)) as addldepreciationfullrate,(round((case when(addldepreciationhalfrate is null) then 0 else addldepreciationhalfrate end)/  " + amt + ",2)) as addldepreciationhalfrate,(round((case when(blockclosingbal is null) then 0 else blockclosingbal end)/  " + amt + ",2)) as blockclosingbal,0 as capital FROM tbl_headblock ,tbl_block,tbl_blockdetails,tbl_assetblockbalances where headblock_pid=headblock_fid and block_pid=tbl_blockdetails.block_fid and tbl_assetblockbalances.block_fid=block_pid and blockdepreciation>0 and tbl_assetblockbalances.period_fid=tbl_blockdetails.period_fid and tbl_assetblockbalances.period_fid=" + ht["periodid"] + "";
                }
                else
                {
                    sqlData = "SELECT headblock_pid,block_pid,headblockname,blockname,deprate,(round((case when(opwdv is null) then 0 else opwdv end)/  " + amt + ",2)) as opwdv,(round((case when(blockcostaddition180more is null) then 0 else blockcostaddition180more end)/  " + amt + ",2)) as blockcostaddition180more,(round((case when(blockcostaddition180less is null) then 0 else blockcostaddition180less end)/  " + amt + ",2)) as blockcostaddition180less,(round((case when(blocksaleoutof180more is null) then 0 else blocksaleoutof180more end)/  " + amt + ",2)) as blocksaleoutof180more,(round((case when(blocksaleoutof180less is null) then 0 else blocksaleoutof180less end)/  " + amt + ",2)) as blocksaleoutof180less,(round((case when(depreciationfullrate is null) then 0 else depreciationfullrate end)/  " + amt + ",2)) as depreciationfullrate,(round((case when(depreciationhalfrate is null) then 0 else depreciationhalfrate end)/  " + amt + ",2)) as depreciationhalfrate,(round((case when(addldepreciationfullrate is null) then 0 else addldepreciationfullrate end)/  " + amt + ",2)) as addldepreciationfullrate,(round((case when(addldepreciationhalfrate is null) then 0 else addldepreciationhalfrate end)/  " + amt + ",2)) as addldepreciationhalfrate,(round((case when(blockclosingbal is null) then 0 else blockclosingbal end)/  " + amt + ",2)) as blockclosingbal,0 as capital FROM tbl_headblock ,tbl_block,tbl_blockdetails,tbl_assetblockbalances where headblock_pid=headblock_fid and block_pid=tbl_blockdetails.block_fid and tbl_assetblockbalances.block_fid=block_pid and tbl_assetblockbalances.period_fid=tbl_blockdetails.period_fid and tbl_assetblockbalances.period_fid=" + ht["periodid"] + "";
                }

                dsReports dss = new dsReports();
                // The schedule rows fill dtITA, followed by one header row.
                this.FillDataset(ref dss, "dtITA");
                DataRow dr = dss.Tables["dtCommon"].NewRow();
                dr["companyname"] = Users.CompanyName;
                dr["amountinwords"] = Users.Currency + " ( in " + Conversion.C.Str(ht["amountinwords"]).ToLower() + "s )";
                dr["amount"] = amt;
                // The caption is " For financial year from " followed by ht["periodname"] exactly
                // as passed.
                dr["periodname"] = " For financial year from " + ht["periodname"];
                dr["datefrom"] = Conversion.C.Str(ht["datefrom"]);
                dr["dateto"] = Conversion.C.Str(ht["dateto"]);
                dss.Tables["dtCommon"].Rows.Add(dr);
                return dss;
            }

            // Same block schedule as ScheduleITA, with the blockforfullrate and blockforhalfrate
            // columns added to the select; it fills dtITA_ITR6.
            if (Conversion.C.Str(ht["type"]) == "ScheduleITAITR6")
            {
                sqlData = "";
                int amt = Conversion.C.Int(ht["amount"]);
                // excludezerodep "1" again keeps only blocks whose depreciation for the period is
                // above zero.
                if (Conversion.C.Str(ht["excludezerodep"]) == "1")
                {
                    sqlData = "select headblock_pid,block_pid,headblockname,blockname,deprate,(round((case when(opwdv is null) then 0 else opwdv end)/  " + amt + ",2)) as opwdv,(round((case when(blockcostaddition180more is null) then 0 else blockcostaddition180more end)/  " + amt + ",2)) as blockcostaddition180more,(round((case when(blockcostaddition180less is null) then 0 else blockcostaddition180less end)/  " + amt + ",2)) as blockcostaddition180less,(round((case when(blocksaleoutof180more is null) then 0 else blocksaleoutof180more end)/  " + amt + ",2)) as blocksaleoutof180more,(round((case when(blocksaleoutof180less is null) then 0 else blocksaleoutof180less end)/  " + amt + ",2)) as blocksaleoutof180less,(round((case when(depreciationfullrate is null) then 0 else depreciationfullrate end)/  " + amt + ",2)) as depreciationfullrate,(round((case when(depreciationhalfrate is null) then 0 else depreciationhalfrate end)/  " + amt + ",2)) as depreciationhalfrate,(round((case when(blockforfullrate is null) then 0 else blockforfullrate end)/  " + amt + ",2)) as blockforfullrate,(round((case when(blockforhalfrate is null) then 0 else blockforhalfrate end)/  " + amt + ",2)) as blockforhalfrate,(round((case when(addldepreciationfullrate is null) then 0 else addldepreciationfullrate end)/  " + amt + ",2)) as addldepreciationfullrate,(round((case when(addldepreciationhalfrate is null) then 0 else addldepreciationhalfrate end)/  " + amt + ",2)) as addldepreciationhalfrate,(round((case when(blockclosingbal is null) then 0 else blockclosingbal end)/  " + amt + ",2)) as blockclosingbal,0 as capital FROM tbl_headblock ,tbl_block,tbl_blockdetails,tbl_assetblockbalances where headblock_pid=headblock_fid and block_pid=tbl_blockdetails.block_fid and blockdepreciation>0 and tbl_assetblockbalances.block_fid=block_pid and tbl_assetblockbalances.period_fid=tbl_blockdetails.period_fid and tbl_assetblockbalances.period_fid=" + ht["periodid"] + "";
                }
                else
                {
                    sqlData = "select headblock_pid,block_pid,headblockname,blockname,deprate,(round((case when(opwdv is null) then 0 else opwdv end)/  " + amt + ",2)) as opwdv,(round((case when(blockcostaddition180more is null) then 0 else blockcostaddition180more end)/  " + amt + ",2)) as blockcostaddition180more,(round((case when(blockcostaddition180less is null) then 0 else blockcostaddition180less end)/  " + amt + ",2)) as blockcostaddition180less,(round((case when(blocksaleoutof180more is null) then 0 else blocksaleoutof180more end)/  " + amt + ",2)) as blocksaleoutof180more,(round((case when(blocksaleoutof180less is null) then 0 else blocksaleoutof180less end)/  " + amt + ",2)) as blocksaleoutof180less,(round((case when(depreciationfullrate is null) then 0 else depreciationfullrate end)/  " + amt + ",2)) as depreciationfullrate,(round((case when(depreciationhalfrate is null) then 0 else depreciationhalfrate end)/  " + amt + ",2)) as depreciationhalfrate,(round((case when(blockforfullrate is null) then 0 else blockforfullrate end)/  " + amt + ",2)) as blockforfullrate,(round((case when(blockforhalfrate is null) then 0 else blockforhalfrate end)/  " + amt + ",2)) as blockforhalfrate,(round((case when(addldepreciationfullrate is null) then 0 else addldepreciationfullrate end)/  " + amt + ",2)) as addldepreciationfullrate,(round((case when(addldepreciationhalfrate is null) then 0 else addldepreciationhalfrate end)/  " + amt + ",2)) as addldepreciationhalfrate,(round((case when(blockclosingbal is null) then 0 else blockclosingbal end)/  " + amt + ",2)) as blockclosingbal,0 as capital FROM tbl_headblock ,tbl_block,tbl_blockdetails,tbl_assetblockbalances where headblock_pid=headblock_fid and block_pid=tbl_blockdetails.block_fid  and tbl_assetblockbalances.block_fid=block_pid and tbl_assetblockbalances.period_fid=tbl_blockdetails.period_fid and tbl_assetblockbalances.period_fid=" + ht["periodid"] + "";
                }
                dsReports dss = new dsReports();
                // ITR6 rows fill their own table, followed by the same kind of header row as
                // ScheduleITA.
                this.FillDataset(ref dss, "dtITA_ITR6");
                DataRow dr = dss.Tables["dtCommon"].NewRow();
                dr["companyname"] = Users.CompanyName;
                dr["amountinwords"] = Users.Currency + " ( in " + Conversion.C.Str(ht["amountinwords"]).ToLower() + "s )";
                dr["amount"] = amt;
                dr["periodname"] = " For financial year from " + ht["periodname"];
                dr["datefrom"] = Conversion.C.Str(ht["datefrom"]);
                dr["dateto"] = Conversion.C.Str(ht["dateto"]);
                dss.Tables["dtCommon"].Rows.Add(dr);
                return dss;
            }

            // Book-wise cost and depreciation schedule for a range of periods. It is grouped by
            // the dimension named after the "schedulebookwise" prefix: nothing, inward type,
            // ownership type, asset user, category, cost center, custodian, department, location
            // or asset type. sqlData fetches the chosen range into dtSchedule. q fetches totals
            // for the preceding year into the single row of dtSchedulePrevious. Closing cost,
            // closing depreciation and net values are then computed in C#.
            if (Conversion.C.Str(ht["type"]).StartsWith("schedulebookwise"))
            {
                sqlData = "";
                int amt = Conversion.C.Int(ht["amount"]);
                string repname = Conversion.C.Str(ht["repname"]);
                string q = "";
                // q1 is the select list and FROM for per-asset rows. CostAtStart and DepAtStart
                // count only the balance of the starting period (period_fid equal to
                // periodfromid), while the other figures sum over every period in the range.
                // AdditionalCost is costaddition plus positive valueadj. CostAdjust is sales plus
                // discards plus the size of negative writeoff and negative valueadj. DepForPeriod
                // sums the five depreciation columns, and DepAdjust sums them only where there was
                // a sale or a discard.
                string q1 = "sum((case when(period_fid=" + Conversion.C.Str(ht["periodfromid"]) + ") then (round((case when(progcost is null) then 0 else progcost end)/  " + amt + ",2)) else 0 end)) as  CostAtStart,round(sum(case when (costaddition is null) then 0 else costaddition end+case when(valueadj>0) then valueadj else 0 end)/ " + amt + ",2) as AdditionalCost,(round(sum(case when(salevalue is null) then 0 else salevalue end+case when(discardvalue is null) then 0 else discardvalue end + case when(writeoff<0) then -writeoff else 0 end+ case when(valueadj<0) then -valueadj else 0 end)/ " + amt + ",2)) as CostAdjust, sum((case when(period_fid=" + Conversion.C.Str(ht["periodfromid"]) + ") then (round((case when(progdep is null) then 0 else progdep end)/  " + amt + ",2)) else 0 end)) as DepAtStart,(round(sum(case when(depreciation is null) then 0 else depreciation end + case when(depadj is null) then 0 else depadj end + case when(depdouble is null) then 0 else depdouble end + case when(deptriple is null) then 0 else deptriple end + case when(depaddl is null) then 0 else depaddl end)/ " + amt + ",2)) as DepForPeriod,round(sum(case when(salevalue>0 or discardvalue>0) then (case when(depreciation is null) then 0 else depreciation end + case when(depadj is null) then 0 else depadj end + case when(depdouble is null) then 0 else depdouble end + case when(deptriple is null) then 0 else deptriple end + case when(depaddl is null) then 0 else depaddl end) else 0 end)/ " + amt + ",2) as DepAdjust,assetdetaildescription,assetdescription,assetcode,assetdetail_fid from tbl_assetdetailbalances left join tbl_periods on period_fid = period_pid left join tbl_assetdetails on assetdetail_pid = assetdetail_fid left join tbl_assets on asset_pid=asset_fid ";
                // WHERE conditions for the current range: the book, the company, and periods whose
                // start date lies between periodfrom and periodto.
                string q2 = " tbl_assetdetailbalances.book_fid  = '" + ht["book"] + "' and tbl_assetdetailbalances.company_fid = '" + Users.CompanyId + "' and (periodfrom between '" + DAL.MSDataTier.yymmdd(ht["periodfrom"].ToString()) + "' and '" + DAL.MSDataTier.yymmdd(ht["periodto"].ToString()) + "')";
                // q3 keeps q1's derived columns and adds plain sums of each balance column, such
                // as openingbal, costaddition, salevalue, writeoff and closingbal, for the shape
                // whose repname contains "without".
                string q3 = "(sum(case when(period_fid=" + Conversion.C.Str(ht["periodfromid"]) + ") then (round((case when(progcost is null) then 0 else progcost end)/  " + amt + ",2)) else 0 end)) as  CostAtStart,round(sum(case when (costaddition is null) then 0 else costaddition end+case when(valueadj>0) then valueadj else 0 end)/ " + amt + ",2) as AdditionalCost,(round(sum(case when(salevalue is null) then 0 else salevalue end+case when(discardvalue is null) then 0 else discardvalue end + case when(writeoff<0) then -writeoff else 0 end+ case when(valueadj<0) then -valueadj else 0 end)/ " + amt + ",2)) as CostAdjust, (sum(case when(period_fid=" + Conversion.C.Str(ht["periodfromid"]) + ") then (round((case when(progdep is null) then 0 else progdep end)/  " + amt + ",2)) else 0 end)) as DepAtStart,(round(sum(case when(depreciation is null) then 0 else depreciation end + case when(depadj is null) then 0 else depadj end + case when(depdouble is null) then 0 else depdouble end + case when(deptriple is null) then 0 else deptriple end + case when(depaddl is null) then 0 else depaddl end)/ " + amt + ",2)) as DepForPeriod,round(sum(case when(salevalue>0 or discardvalue>0) then (case when(depreciation is null) then 0 else depreciation end + case when(depadj is null) then 0 else depadj end + case when(depdouble is null) then 0 else depdouble end + case when(deptriple is null) then 0 else deptriple end + case when(depaddl is null) then 0 else depaddl end) else 0 end)/ " + amt + ",2) as DepAdjust,(sum(round((case when(openingbal is null) then 0 else openingbal end)/  " + amt + ",2))) as  openingbal,(sum(round((case when(costaddition is null) then 0 else costaddition end)/  " + amt + ",2))) as  costaddition,(sum(round((case when(salevalue is null) then 0 else salevalue end)/  " + amt + ",2))) as   salevalue, (sum(round((case when(discardvalue is null) then 0 else discardvalue end)/  " + amt + ",2))) as discardvalue,(sum(round((case when(writeoff is null) then 0 else writeoff end)/  " + amt + ",2))) as writeoff, (sum(round((case when(depreciation is null) then 0 else depreciation end)/  " + amt + ",2))) as  depreciation,(sum(round((case when(closingbal is null) then 0 else closingbal end)/  " + amt + ",2))) as   closingbal,(sum(round((case when(valueadj is null) then 0 else valueadj end)/  " + amt + ",2))) as   valueadj,(sum(round((case when(depadj is null) then 0 else depadj end)/  " + amt + ",2))) as   depadj,(sum(round((case when(depdouble is null) then 0 else depdouble end)/  " + amt + ",2))) as   depdouble,(sum(round((case when(deptriple is null) then 0 else deptriple end)/  " + amt + ",2))) as   deptriple,(sum(round((case when(depaddl is null) then 0 else depaddl end)/  " + amt + ",2))) as   depaddl from tbl_assetdetailbalances left join tbl_periods on period_fid = period_pid left join tbl_assetdetails on assetdetail_pid = assetdetail_fid left join tbl_assets on asset_pid=asset_fid ";
                // q4 is the previous-year counterpart with Prev-prefixed names. It has no
                // period_fid test, so PrevCostAtStart and PrevDepAtStart sum progcost and progdep
                // over every period inside the earlier window, not just its first.
                string q4 = "(sum(round((case when(progcost is null) then 0 else progcost end)/  " + amt + ",2))) as  PrevCostAtStart,round(sum(case when (costaddition is null) then 0 else costaddition end+case when(valueadj>0) then valueadj else 0 end)/ " + amt + ",2) as PrevAdditionalCost,(round(sum(case when(salevalue is null) then 0 else salevalue end+case when(discardvalue is null) then 0 else discardvalue end + case when(writeoff<0) then -writeoff else 0 end+ case when(valueadj<0) then -valueadj else 0 end)/ " + amt + ",2)) as PrevCostAdjust, (sum(round((case when(progdep is null) then 0 else progdep end)/  " + amt + ",2))) as PrevDepAtStart,(round(sum(case when(depreciation is null) then 0 else depreciation end + case when(depadj is null) then 0 else depadj end + case when(depdouble is null) then 0 else depdouble end + case when(deptriple is null) then 0 else deptriple end + case when(depaddl is null) then 0 else depaddl end)/ " + amt + ",2)) as PrevDepForPeriod,round(sum(case when(salevalue>0 or discardvalue>0) then (case when(depreciation is null) then 0 else depreciation end + case when(depadj is null) then 0 else depadj end + case when(depdouble is null) then 0 else depdouble end + case when(deptriple is null) then 0 else deptriple end + case when(depaddl is null) then 0 else depaddl end) else 0 end)/ " + amt + ",2) as PrevDepAdjust,(sum(round((case when(openingbal is null) then 0 else openingbal end)/  " + amt + ",2))) as  Prevopeningbal,(sum(round((case when(costaddition is null) then 0 else costaddition end)/  " + amt + ",2))) as  Prevcostaddition,                                                                      (sum(round((case when(salevalue is null) then 0 else salevalue end)/  " + amt + ",2))) as   Prevsalevalue, (sum(round((case when(discardvalue is null) then 0 else discardvalue end)/  " + amt + ",2))) as Prevdiscardvalue,(sum(round((case when(writeoff is null) then 0 else writeoff end)/  " + amt + ",2))) as Prevwriteoff, (sum(round((case when(depreciation is null) then 0 else depreciation end)/  " + amt + ",2))) as  Prevdepreciation,(sum(round((case when(closingbal is null) then 0 else closingbal end)/  " + amt + ",2))) as   Prevclosingbal,(sum(round((case when(valueadj is null) then 0 else valueadj end)/  " + amt + ",2))) as   Prevvalueadj,(sum(round((case when(depadj is null) then 0 else depadj end)/  " + amt + ",2))) as   Prevdepadj,(sum(round((case when(depdouble is null) then 0 else depdouble end)/  " + amt + ",2))) as   Prevdepdouble,(sum(round((case when(deptriple is null) then 0 else deptriple end)/  " + amt + ",2))) as   Prevdeptriple,(sum(round((case when(depaddl is null) then 0 else depaddl end)/  " + amt + ",2))) as   Prevdepaddl from tbl_assetdetailbalances left join tbl_periods on period_fid = period_pid left join tbl_assetdetails on assetdetail_pid = assetdetail_fid left join tbl_assets on asset_pid=asset_fid ";
                // Groups the previous-year totals by book; the dimension columns are appended
                // after a comma, so there is one row per dimension value, and only the first is
                // read later.
                string qq2 = " group by tbl_assetdetailbalances.book_fid";
                // Grouping per asset, which the "with" shapes extend with their dimension columns
                // so that each asset appears under its dimension value.
                string qqq2 = " group by assetdetaildescription,assetdescription,assetcode,tbl_assetdetailbalances.assetdetail_fid";

                // periodfrom is split on '-' and read as day, month and year, so it has to be in
                // that order with a four-digit year. For example, "01-04-Y" becomes day 1 of month
                // 4 in year Y. comparedate1 is the same day in year Y-1.
                string[] datesplit = Conversion.C.Str(ht["periodfrom"]).Split('-');
                DateTime comparedate = new DateTime(Conversion.C.Int(datesplit[2]), Conversion.C.Int(datesplit[1]), Conversion.C.Int(datesplit[0]));
                DateTime comparedate1 = new DateTime(Conversion.C.Int(datesplit[2]) - 1, Conversion.C.Int(datesplit[1]), Conversion.C.Int(datesplit[0]));

                // TimeSpan(1) is one tick. Subtracting it from comparedate's midnight lands on the
                // previous calendar day, and that day is all the date format keeps. The
                // previous-year window therefore runs from one year before periodfrom through the
                // day before it. The '/' in the format is the current culture's date separator.
                TimeSpan t1day = new TimeSpan(1);
                string q5 = " tbl_assetdetailbalances.book_fid  = '" + ht["book"] + "' and tbl_assetdetailbalances.company_fid = '" + Users.CompanyId + "' and (periodfrom between '" + comparedate1.ToString("yyyy/MM/dd") + "' and '" + (comparedate.Subtract(t1day)).ToString("yyyy/MM/dd") + "')";

                // commonfilterids is read with ToString without a presence check, so the key is
                // required for every schedule type. A list other than "0" narrows both the current
                // query and the previous-year query.
                if (ht["commonfilterids"].ToString() != "0")
                {
                    q2 = q2 + " and assetdetail_pid in (" + ht["commonfilterids"] + ")";
                    q5 = q5 + " and assetdetail_pid in (" + ht["commonfilterids"] + ")";
                }

                // Ungrouped schedule: both shapes give one row per asset, and the previous-year
                // query gives one total row for the book.
                if (Conversion.C.Str(ht["type"]) == "schedulebookwisenothing")
                {
                    // "without" is tested before "with" because "without" also contains "with";
                    // reversing the two tests would send both report names down the "with" path.
                    if (repname.Contains("without"))
                    {
                        // Per-asset rows carrying the plain balance sums of q3.
                        sqlData = "select assetdetaildescription,assetdescription,assetcode,assetdetail_fid,assetcode," + q3 + " where  " + q2 + " group by assetdetaildescription,assetdescription,assetcode,assetdetail_fid,assetcode";
                    }
                    else if (repname.Contains("with"))
                    {
                        // Per-asset rows carrying only the derived start, addition, adjustment and
                        // period figures of q1.
                        sqlData = "select " + q1 + " where  " + q2 + " group by assetdetaildescription,assetdescription,assetcode,assetdetail_fid,assetcode ";
                    }

                    // The previous-year query is only stored in q here; it runs after the main
                    // fill.
                    q = "select " + q4 + " where  " + q5 + qq2;
                }
                else if (Conversion.C.Str(ht["type"]) == "schedulebookwiseinwardtype")
                {
                    // Inward-type grouping joins tbl_inwardtypes. The "without" shape gives one
                    // row per inward type. The "with" shape groups by asset and type through qqq2,
                    // so each asset appears under its type.
                    if (repname.Contains("without"))
                    {
                        sqlData = "select inwardtype_pid,inwardtypename," + q3 + " join tbl_inwardtypes on inwardtype_fid=inwardtype_pid where " + q2 + " group by inwardtype_pid,inwardtypename";
                    }
                    else if (repname.Contains("with"))
                    {
                        sqlData = "select inwardtype_pid,inwardtypename," + q1 + " join tbl_inwardtypes on inwardtype_fid=inwardtype_pid where " + q2 + qqq2 + ",inwardtype_pid,inwardtypename";
                    }

                    // Previous-year totals per inward type, with the book grouping extended by the
                    // type columns.
                    q = "select inwardtype_pid,inwardtypename," + q4 + " join tbl_inwardtypes on inwardtype_fid=inwardtype_pid where " + q5 + qq2 + ",inwardtype_pid,inwardtypename";
                }
                else if (Conversion.C.Str(ht["type"]) == "schedulebookwiseownershiptype")
                {
                    // Ownership-type grouping; it follows the same three-query pattern with
                    // tbl_ownershiptype joined on ownershiptype_fid.
                    if (repname.Contains("without"))
                    {
                        sqlData = "select ownershiptype_pid,ownershiptypename," + q3 + " join tbl_ownershiptype on ownershiptype_pid=ownershiptype_fid  where " + q2 + " group by ownershiptype_pid,ownershiptypename";
                    }
                    else if (repname.Contains("with"))
                    {
                        sqlData = "select ownershiptype_pid,ownershiptypename," + q1 + " join tbl_ownershiptype on ownershiptype_pid=ownershiptype_fid  where " + q2 + qqq2 + ",ownershiptype_pid,ownershiptypename";
                    }

                    q = "select ownershiptype_pid,ownershiptypename," + q4 + " join tbl_ownershiptype on ownershiptype_pid=ownershiptype_fid  where " + q5 + qq2 + ",ownershiptype_pid,ownershiptypename";
                }
                else if (Conversion.C.Str(ht["type"]) == "schedulebookwiseassetuser")
                {
                    // Asset-user grouping through tbl_assetusers; the "without" shape gives one
                    // row per user, and the "with" shape gives one row per asset under each user.
                    if (repname.Contains("without"))
                    {
                        sqlData = "select assetuser_pid,assetusername," + q3 + " join tbl_assetusers on assetuser_pid=assetuser_fid   where   " + q2 + " group by assetusername,assetuser_pid";
                    }
                    else if (repname.Contains("with"))
                    {
                        sqlData = "select assetuser_pid,assetusername," + q1 + " join tbl_assetusers on assetuser_pid=assetuser_fid   where   " + q2 + qqq2 + ",assetusername,assetuser_pid";
                    }

                    q = "select assetuser_pid,assetusername," + q4 + " join tbl_assetusers on assetuser_pid=assetuser_fid   where   " + q5 + qq2 + ",assetusername,assetuser_pid";
                }
                else if (Conversion.C.Str(ht["type"]) == "schedulebookwisecategory")
                {
                    // Category grouping through tbl_assetcategory, with the same split between
                    // per-category and per-asset rows.
                    if (repname.Contains("without"))
                    {
                        sqlData = "select assetcategory_pid,assetcategoryname," + q3 + " join tbl_assetcategory on assetcategory_pid=assetcategory_fid where " + q2 + " group by assetcategoryname,assetcategory_pid";
                    }
                    else if (repname.Contains("with"))
                    {
                        sqlData = "select assetcategory_pid,assetcategoryname," + q1 + " join tbl_assetcategory on assetcategory_pid=assetcategory_fid where " + q2 + qqq2 + ",assetcategoryname,assetcategory_pid";
                    }

                    q = "select assetcategory_pid,assetcategoryname," + q4 + " join tbl_assetcategory on assetcategory_pid=assetcategory_fid where " + q5 + qq2 + ",assetcategoryname,assetcategory_pid";
                }
                else if (Conversion.C.Str(ht["type"]) == "schedulebookwisecostcenter")
                {
                    // Cost-center grouping through tbl_costcenter, following the same pattern.
                    if (repname.Contains("without"))
                    {
                        sqlData = "select costcenter_pid,costcentername," + q3 + " join tbl_costcenter on costcenter_pid=costcenter_fid   where  " + q2 + " group by costcentername,costcenter_pid";
                    }
                    else if (repname.Contains("with"))
                    {
                        sqlData = "select costcenter_pid,costcentername," + q1 + " join tbl_costcenter on costcenter_pid=costcenter_fid   where  " + q2 + qqq2 + ",costcentername,costcenter_pid";
                    }

                    q = "select costcenter_pid,costcentername," + q4 + " join tbl_costcenter on costcenter_pid=costcenter_fid   where  " + q5 + qq2 + ",costcentername,costcenter_pid";
                }
                else if (Conversion.C.Str(ht["type"]) == "schedulebookwisecustodian")
                {
                    // Custodian grouping through tbl_custodian, following the same pattern.
                    if (repname.Contains("without"))
                    {
                        sqlData = "select custodian_pid,custodianname," + q3 + " join tbl_custodian on custodian_pid=custodian_fid where " + q2 + " group by custodianname,custodian_pid";
                    }
                    else if (repname.Contains("with"))
                    {
                        sqlData = "select custodian_pid,custodianname," + q1 + " join tbl_custodian on custodian_pid=custodian_fid where " + q2 + qqq2 + ",custodianname,custodian_pid";
                    }

                    q = "select custodian_pid,custodianname," + q4 + " join tbl_custodian on custodian_pid=custodian_fid where " + q5 + qq2 + ",custodianname,custodian_pid";
                }
                else if (Conversion.C.Str(ht["type"]) == "schedulebookwisedepartment")
                {
                    // Department grouping through tbl_department, following the same pattern.
                    if (repname.Contains("without"))
                    {
                        sqlData = "select department_pid,departmentname," + q3 + " join tbl_department on department_pid=department_fid where " + q2 + " group by departmentname,department_pid";
                    }
                    else if (repname.Contains("with"))
                    {
                        sqlData = "select department_pid,departmentname," + q1 + " join tbl_department on department_pid=department_fid where " + q2 + qqq2 + ",departmentname,department_pid";
                    }

                    q = "select department_pid,departmentname," + q4 + " join tbl_department on department_pid=department_fid where " + q5 + qq2 + ",departmentname,department_pid";
                }
                else if (Conversion.C.Str(ht["type"]) == "schedulebookwiselocation")
                {
                    // Location grouping through tbl_location, following the same pattern.
                    if (repname.Contains("without"))
                    {
                        sqlData = "select location_pid,locationname," + q3 + " join tbl_location on location_pid=location_fid where " + q2 + " group by locationname,location_pid";
                    }
                    else if (repname.Contains("with"))
                    {
                        sqlData = "select location_pid,locationname," + q1 + " join tbl_location on location_pid=location_fid where " + q2 + qqq2 + ",locationname,location_pid";
                    }

                    q = "select location_pid,locationname," + q4 + " join tbl_location on location_pid=location_fid where " + q5 + qq2 + ",locationname,location_pid";
                }
                else if (Conversion.C.Str(ht["type"]) == "schedulebookwiseassettype")
                {
                    // Asset-type grouping through tbl_assettypes, following the same pattern.
                    if (repname.Contains("without"))
                    {
                        sqlData = "select assettype_pid,assettypename," + q3 + " join tbl_assettypes on assettype_pid=assettype_fid where " + q2 + " group by assettypename,assettype_pid";
                    }
                    else if (repname.Contains("with"))
                    {
                        sqlData = "select assettype_pid,assettypename," + q1 + " join tbl_assettypes on assettype_pid=assettype_fid where " + q2 + qqq2 + ",assettypename,assettype_pid";
                    }

                    q = "select assettype_pid,assettypename," + q4 + " join tbl_assettypes on assettype_pid=assettype_fid where " + q5 + qq2 + ",assettypename,assettype_pid";
                }

                dsReports dss = new dsReports();
                // Fills dtSchedule from sqlData. The CostAtEnd, DepAtEnd, NetOpen and NetClose
                // columns are not returned by the query and are set in the loop below, so the
                // typed table has to define them.
                this.FillDataset(ref dss, "dtSchedule");

                // Closing values per row: cost at end = start + additions - adjustments, and
                // depreciation at end likewise. For example, cost 100000 + 20000 - 5000 = 115000
                // and depreciation 30000 + 10000 - 2000 = 38000 give NetOpen 70000 and NetClose
                // 77000.
                if (dss.Tables["dtSchedule"].Rows.Count > 0)
                {
                    int len = dss.Tables["dtSchedule"].Rows.Count;
                    for (int i = 0; i < len; i++)
                    {
                        double cost = 0;
                        cost = Conversion.C.Dbl(dss.Tables["dtSchedule"].Rows[i]["CostAtStart"]) + Conversion.C.Dbl(dss.Tables["dtSchedule"].Rows[i]["AdditionalCost"]) - Conversion.C.Dbl(dss.Tables["dtSchedule"].Rows[i]["CostAdjust"]);
                        dss.Tables["dtSchedule"].Rows[i]["CostAtEnd"] = cost;
                        double dep = 0;
                        dep = Conversion.C.Dbl(dss.Tables["dtSchedule"].Rows[i]["DepAtStart"]) + Conversion.C.Dbl(dss.Tables["dtSchedule"].Rows[i]["DepForPeriod"]) - Conversion.C.Dbl(dss.Tables["dtSchedule"].Rows[i]["DepAdjust"]);
                        dss.Tables["dtSchedule"].Rows[i]["DepAtEnd"] = dep;
                        // NetOpen uses the starting figures and NetClose the computed end figures,
                        // so the two net columns bracket the period.
                        dss.Tables["dtSchedule"].Rows[i]["NetOpen"] = Conversion.C.Dbl(dss.Tables["dtSchedule"].Rows[i]["CostAtStart"]) - Conversion.C.Dbl(dss.Tables["dtSchedule"].Rows[i]["DepAtStart"]);
                        dss.Tables["dtSchedule"].Rows[i]["NetClose"] = cost - dep;
                    }

                }

                int cnt = dss.Tables[0].Rows.Count;

                // The previous-year totals run directly through dtr.ExecuteDataTable with q, not
                // through FillDataset, so they neither use nor clear sqlParams.
                DataTable tempdt = dtr.ExecuteDataTable(q, out dtr.Err);

                // dtSchedulePrevious receives exactly one row: the figures of the first result
                // row, or zeros when the previous-year query returns no rows.
                DataRow drp = dss.Tables["dtSchedulePrevious"].NewRow();
                if (tempdt.Rows.Count > 0)
                {
                    drp["PrevCostAtStart"] = Conversion.C.Dbl(tempdt.Rows[0]["PrevCostAtStart"]);
                    drp["PrevAdditionalCost"] = Conversion.C.Dbl(tempdt.Rows[0]["PrevAdditionalCost"]);
                    drp["PrevCostAdjust"] = Conversion.C.Dbl(tempdt.Rows[0]["PrevCostAdjust"]);
                    drp["PrevDepAtStart"] = Conversion.C.Dbl(tempdt.Rows[0]["PrevDepAtStart"]);
                    drp["PrevDepForPeriod"] = Conversion.C.Dbl(tempdt.Rows[0]["PrevDepForPeriod"]);
                    drp["PrevDepAdjust"] = Conversion.C.Dbl(tempdt.Rows[0]["PrevDepAdjust"]);
                    // The previous-year closing figures use the same formulas as the current rows,
                    // applied to the single totals row.
                    double cost1 = Conversion.C.Dbl(drp["PrevCostAtStart"]) + Conversion.C.Dbl(drp["PrevAdditionalCost"]) - Conversion.C.Dbl(drp["PrevCostAdjust"]);
                    drp["PrevCostAtEnd"] = cost1;
                    double dep1 = Conversion.C.Dbl(drp["PrevDepAtStart"]) + Conversion.C.Dbl(drp["PrevDepForPeriod"]) - Conversion.C.Dbl(drp["PrevDepAdjust"]);
                    drp["PrevDepAtEnd"] = dep1;
                    drp["PrevNetOpen"] = Conversion.C.Dbl(drp["PrevCostAtStart"]) - Conversion.C.Dbl(drp["PrevDepAtStart"]);
                    drp["PrevNetClose"] = cost1 - dep1;
                }
                else
                {
                    // Without previous-year data every Prev field is set to 0.0, so the report's
                    // comparison column shows zeros rather than blanks.
                    drp["PrevCostAtStart"] = 0.0;
                    drp["PrevAdditionalCost"] = 0.0;
                    drp["PrevCostAdjust"] = 0.0;
                    drp["PrevDepAtStart"] = 0.0;
                    drp["PrevDepForPeriod"] = 0.0;
                    drp["PrevDepAdjust"] = 0.0;
                    drp["PrevCostAtEnd"] = 0.0;
                    drp["PrevDepAtEnd"] = 0.0;
                    drp["PrevNetOpen"] = 0.0;
                    drp["PrevNetClose"] = 0.0;
                }
                dss.Tables["dtSchedulePrevious"].Rows.Add(drp);

                DataRow dr = dss.Tables["dtCommon"].NewRow();
                // The schedule header also carries the book name and the grouping label, next to
                // the period caption built from periodfrom and periodto.
                dr["bookname"] = ht["bookname"];
                dr["datefrom"] = ht["periodfrom"];
                dr["dateto"] = ht["periodto"];
                dr["groupby"] = ht["groupby"];
                dr["companyname"] = Users.CompanyName;
                dr["amount"] = amt;
                dr["amountinwords"] = Users.Currency + " ( in " + Conversion.C.Str(ht["amountinwords"]).ToLower() + "s )";
                dr["periodname"] = "For period from " + ht["periodfrom"] + " to " + ht["periodto"];
                dss.Tables["dtCommon"].Rows.Add(dr);
                return dss;
            }

            // Asset register for a book and a range of periods, also used for DepCalculationNonIT.
            // There is one row per asset detail. The start-of-range cost and depreciation are read
            // by subquery from the periodfromid balance row. Additions, adjustments and period
            // depreciation are summed over the range, and the written-down value is read from the
            // periodtoid row.
            if (Conversion.C.Str(ht["type"]) == "Register" || Conversion.C.Str(ht["type"]) == "DepCalculationNonIT")
            {
                int amt = Conversion.C.Int(ht["amount"]);
                string periodfromid = Conversion.C.Str(ht["periodfromid"]);
                string perioddtoid = Conversion.C.Str(ht["periodtoid"]);

                // 0 as Dep reserves the column that the loop below fills. DepMethod and deprate
                // each come from the first balance row, as SQL Server returns it, whose period
                // ends on periodto. WDVason is min(closingbal) of the periodtoid row, or 0 when
                // there is none. useddays sums daysinuse over the range.
                sqlData = "select 0 as Dep,(SELECT top 1 depmethodname FROM tbl_assetdetailbalances ,tbl_Depmethodcompanywise ,tbl_periods where tbl_periods.period_pid=tbl_assetdetailbalances.period_fid and tbl_assetdetailbalances.currdepmethod_fid = tbl_Depmethodcompanywise.depmethod_fid and tbl_periods.periodto='" + DAL.MSDataTier.yymmdd(ht["periodto"].ToString()) + "' and tbl_Depmethodcompanywise.company_fid = '" + Users.CompanyId + "' and assetdetail_pid =tbl_assetdetailbalances.assetdetail_fid) as DepMethod, (SELECT top 1 currdeprate FROM tbl_assetdetailbalances,tbl_periods where period_pid=tbl_assetdetailbalances.period_fid and tbl_periods.periodto='" + DAL.MSDataTier.yymmdd(ht["periodto"].ToString()) + "' and assetdetail_pid = tbl_assetdetailbalances.assetdetail_fid ) as deprate,(select  (round((case when(progcost is null) then 0 else progcost end)/  " + amt + ",2)) from tbl_assetdetailbalances as tblBal where tblBal.period_fid=" + periodfromid + " and tblBal.assetdetail_fid=assetdetail_pid) as CostAtStart,round(sum(case when (costaddition is null) then 0 else costaddition end +case when(valueadj>0) then valueadj else 0 end)/  " + amt + ",2)  as AdditionalCost,round(sum(case when (salevalue is null) then 0 else salevalue end+case when (discardvalue is null) then 0 else discardvalue end+case when (writeoff <0) then -writeoff else 0 end+case when (valueadj <0) then -valueadj else 0 end)/  " + amt + ",2) as CostAdjust, (select (round((case when(progdep is null) then 0 else progdep end)/  " + amt + ",2)) from tbl_assetdetailbalances as tblBal where tblBal.period_fid=" + periodfromid + " and tblBal.assetdetail_fid=assetdetail_pid) as  DepAtStart,(round(sum(case when (depreciation is null) then 0 else depreciation end+case when (depadj is null) then 0 else depadj end+case when (depdouble is null) then 0 else depdouble end+case when (deptriple is null) then 0 else deptriple end+case when (depaddl is null) then 0 else depaddl end)/ " + amt + ",2)) as DepForPeriod,round(sum(case when(salevalue>0 or discardvalue>0) then(case when (depreciation is null) then 0 else depreciation end+case when (depadj is null) then 0 else depadj end+case when (depdouble is null) then 0 else depdouble end+case when (deptriple is null) then 0 else deptriple end+case when (depaddl is null) then 0 else depaddl end) else 0 end)/  " + amt + ",2) as DepAdjust,(select (round((case when (min(closingbal) is null) then 0 else min(closingbal) end ) / " + amt + ",2)) from tbl_assetdetailbalances as tblBal where tblBal.period_fid=" + perioddtoid + " and tblBal.assetdetail_fid=assetdetail_pid) as WDVason,sum(daysinuse) as useddays ,assetdetail_pid, asset_fid, assetcode, barcode, assetdetaildescription, usedate as dateofcapitalisation, (cast(round(quantity,0) as varchar)+' '+case when (measurementunitname is null) then '' else measurementunitname end) as quantity, measurementunit_fid ,location_fid, locationname, measurementunitname from  tbl_assetdetailbalances join tbl_periods on tbl_assetdetailbalances.period_fid = period_pid  join tbl_assetdetails on assetdetail_pid = tbl_assetdetailbalances.assetdetail_fid  join tbl_assets on asset_pid=asset_fid left join tbl_measurementunit on measurementunit_pid = measurementunit_fid left join tbl_location on location_pid =location_fid  left join tbl_assetcost on tbl_assetcost.assetdetail_fid=tbl_assetdetailbalances.assetdetail_fid where tbl_assetdetailbalances.book_fid=  '" + ht["book"] + "'  and tbl_assetdetailbalances.company_fid = '" + Users.CompanyId + "' and (periodfrom between '" + DAL.MSDataTier.yymmdd(ht["periodfrom"].ToString()) + "' and '" + DAL.MSDataTier.yymmdd(ht["periodto"].ToString()) + "')";
                // Limits the register to the listed asset detail ids unless the list is "0".
                if (Conversion.C.Str(ht["commonfilterids"]) != "0")
                {
                    sqlData = sqlData + " and assetdetail_pid in (" + ht["commonfilterids"] + ")";
                }
                // Groups every per-asset descriptive column, so the sums run across the periods of
                // each asset.
                sqlData += " group by tbl_assetdetailbalances.assetdetail_fid,assetdetail_pid,assetcode,asset_fid,barcode,assetdetaildescription,usedate,quantity,measurementunitname,measurementunit_fid,location_fid,locationname";

                dsReports dss = new dsReports();
                // Register rows go into dtRegister.
                this.FillDataset(ref dss, "dtRegister");

                if (dss.Tables["dtRegister"].Rows.Count > 0)
                {
                    int len = dss.Tables["dtRegister"].Rows.Count;
                    for (int i = 0; i < len; i++)
                    {
                        // Dep is the period's depreciation less the part booked on sales and
                        // discards. For example, DepForPeriod 12000 with DepAdjust 3000 gives Dep
                        // 9000.
                        double dep = Conversion.C.Dbl(dss.Tables["dtRegister"].Rows[i]["DepForPeriod"]) - Conversion.C.Dbl(dss.Tables["dtRegister"].Rows[i]["DepAdjust"]);
                        dss.Tables["dtRegister"].Rows[i]["Dep"] = dep;
                    }
                }

                int cnt = dss.Tables[0].Rows.Count;

                // The register header carries the book, range, grouping, divisor and captions.
                DataRow dr = dss.Tables["dtCommon"].NewRow();
                dr["bookname"] = ht["bookname"];
                dr["datefrom"] = ht["periodfrom"];
                dr["dateto"] = ht["periodto"];
                dr["groupby"] = ht["groupby"];
                dr["companyname"] = Users.CompanyName;
                dr["amount"] = amt;
                dr["amountinwords"] = Users.Currency + " ( in " + Conversion.C.Str(ht["amountinwords"]).ToLower() + "s )";
                dr["periodname"] = "For period from " + ht["periodfrom"] + " to " + ht["periodto"];
                dss.Tables["dtCommon"].Rows.Add(dr);
                return dss;
            }

            // Depreciation comparison between two periods. It fills one table per period, then
            // pads the "from" table with placeholder rows for assets that appear only in the "to"
            // period, so the from table covers every asset of both periods.
            if (Conversion.C.Str(ht["type"]) == "DepComparison")
            {
                int amt = Conversion.C.Int(ht["amount"]);
                string periodfromid = Conversion.C.Str(ht["periodfromid"]);
                string perioddtoid = Conversion.C.Str(ht["periodtoid"]);
                // The "from" query selects balances of period ht["pfrom"], and from_wdvason is the
                // opening balance of the periodfromid row. Every output column is prefixed from_
                // so the two tables stay distinct, and the periodfrom text is echoed as from_pfrom
                // on each row.
                sqlData = "select '" + ht["periodfrom"] + "' as from_pfrom,(SELECT top 1 depmethodname FROM tbl_assetdetailbalances ,tbl_Depmethodcompanywise where  tbl_assetdetailbalances.currdepmethod_fid = tbl_Depmethodcompanywise.depmethod_fid and period_fid='" + ht["pfrom"] + "' and tbl_Depmethodcompanywise.company_fid = '" + Users.CompanyId + "' and assetdetail_pid =tbl_assetdetailbalances.assetdetail_fid) as from_DepMethod, currdeprate  as from_deprate,(select (round((case when(openingbal is null) then 0 else openingbal end)/  " + amt + ",2)) from tbl_assetdetailbalances as tblBal where tblBal.period_fid=" + periodfromid + " and tblBal.assetdetail_fid=assetdetail_pid) as from_wdvason,sum(daysinuse) as from_useddays,assetdetail_pid as from_assetdetail_pid, asset_fid as from_asset_fid, assetcode as from_assetcode, barcode as from_barcode, assetdetaildescription as from_assetdetaildescription, purchasedate as from_purchasedate, quantity as from_quantity, measurementunit_fid as from_measurementunit_fid,location_fid as from_location_fid, locationname as from_locationname, measurementunitname as measurementunitname from tbl_assetdetailbalances join tbl_periods on tbl_assetdetailbalances.period_fid = period_pid  join tbl_assetdetails on assetdetail_pid = tbl_assetdetailbalances.assetdetail_fid  join tbl_assets on asset_pid=asset_fid left join tbl_measurementunit on measurementunit_pid = measurementunit_fid left join tbl_location on location_pid =location_fid  where tbl_assetdetailbalances.book_fid=  '" + ht["book"] + "'  and tbl_assetdetailbalances.company_fid = '" + Users.CompanyId + "' and period_fid = '" + ht["pfrom"] + "'";

                // The same asset id filter is applied to both period queries.
                if (Conversion.C.Str(ht["commonfilterids"]) != "0")
                {
                    sqlData = sqlData + " and assetdetail_pid in (" + ht["commonfilterids"] + ")";
                }
                sqlData += " group by assetdetail_pid,currDepRate,asset_fid,assetcode,barcode,assetdetaildescription,purchasedate,quantity,measurementunit_fid,location_fid,locationname,measurementunitname";

                dsReports dss = new dsReports();
                // The first fill goes into dtDepComparisonFrom. sqlData is then replaced, and the
                // same dss is filled again into dtDepComparisonTo.
                this.FillDataset(ref dss, "dtDepComparisonFrom");

                // Mirror of the from query for period ht["pto"], with to_ prefixes and the opening
                // balance of the periodtoid row as to_wdvason.
                sqlData = "select '" + ht["periodto"] + "' as to_pto, (SELECT top 1 depmethodname FROM tbl_assetdetailbalances ,tbl_Depmethodcompanywise where  tbl_assetdetailbalances.currdepmethod_fid = tbl_Depmethodcompanywise.depmethod_fid and period_fid='" + ht["pto"] + "' and tbl_Depmethodcompanywise.company_fid = '" + Users.CompanyId + "' and assetdetail_pid =tbl_assetdetailbalances.assetdetail_fid ) as to_DepMethod, currdeprate  as to_deprate, (select (round((case when(openingbal is null) then 0 else openingbal end)/  " + amt + ",2)) from tbl_assetdetailbalances as tblBal where tblBal.period_fid=" + perioddtoid + " and tblBal.assetdetail_fid=assetdetail_pid) as to_wdvason,sum(daysinuse) as to_useddays,assetdetail_pid as to_assetdetail_pid, asset_fid as to_asset_fid, assetcode as to_assetcode, barcode as to_barcode, assetdetaildescription as to_assetdetaildescription, purchasedate as to_purchasedate, quantity as to_quantity, measurementunit_fid as to_measurementunit_fid,location_fid as to_location_fid, locationname as to_locationname, measurementunitname as measurementunitname from tbl_assetdetailbalances join tbl_periods on tbl_assetdetailbalances.period_fid = period_pid  join tbl_assetdetails on assetdetail_pid = tbl_assetdetailbalances.assetdetail_fid  join tbl_assets on asset_pid=asset_fid left join tbl_measurementunit on measurementunit_pid = measurementunit_fid left join tbl_location on location_pid =location_fid  where tbl_assetdetailbalances.book_fid=  '" + ht["book"] + "'  and tbl_assetdetailbalances.company_fid = '" + Users.CompanyId + "' and period_fid = '" + ht["pto"] + "'";

                if (Conversion.C.Str(ht["commonfilterids"]) != "0")
                {
                    sqlData = sqlData + " and assetdetail_pid in (" + ht["commonfilterids"] + ")";
                }
                sqlData += " group by assetdetail_pid,currDepRate,asset_fid,assetcode,barcode,assetdetaildescription,purchasedate,quantity,measurementunit_fid,location_fid,locationname,measurementunitname";
                this.FillDataset(ref dss, "dtDepComparisonTo");

                int arraycnt = dss.Tables["dtDepComparisonFrom"].Rows.Count;
                // Collects the from-period asset ids into a comma list; for example, rows 5 and 7
                // give "5,7," before the trailing comma is cut.
                string idlist = "";
                for (int i = 0; i < dss.Tables["dtDepComparisonFrom"].Rows.Count; i++)
                {
                    idlist = idlist + Conversion.C.Str(dss.Tables["dtDepComparisonFrom"].Rows[i]["from_assetdetail_pid"]) + ",";
                }
                // An empty list is replaced with "0", so the row filter below stays valid syntax
                // when the from period has no rows.
                if (idlist.Length > 0)
                {
                    idlist = idlist.Substring(0, idlist.LastIndexOf(','));
                }
                else
                {
                    idlist = "0";
                }

                // The DefaultView filter keeps only to-period assets missing from the from period.
                // For example, from ids 5 and 7 and to ids 5, 7 and 9 leave just asset 9.
                dss.Tables["dtDepComparisonTo"].DefaultView.RowFilter = "to_assetdetail_pid not in (" + idlist + ")";
                for (int i = 0; i < dss.Tables["dtDepComparisonTo"].DefaultView.Count; i++)
                {
                    // Each of those assets gets a from row with rate 0, method "-", zero value and
                    // zero depreciation, so it lines up against its to-period figures.
                    DataRow newfromrow = dss.Tables["dtDepComparisonFrom"].NewRow();
                    newfromrow["from_pfrom"] = Conversion.C.Str(ht["periodfrom"]);
                    newfromrow["from_deprate"] = 0;
                    // DataRow column lookup ignores case when no exact match exists, so
                    // "from_depmethod" and "from_WDVason" reach the columns the query named
                    // from_DepMethod and from_wdvason.
                    newfromrow["from_depmethod"] = "-";
                    newfromrow["from_WDVason"] = 0;
                    newfromrow["from_DepForPeriod"] = 0;
                    newfromrow["from_assetcode"] = Conversion.C.Str(dss.Tables["dtDepComparisonTo"].DefaultView[i]["to_assetcode"]);
                    newfromrow["from_assetdetaildescription"] = Conversion.C.Str(dss.Tables["dtDepComparisonTo"].DefaultView[i]["to_assetdetaildescription"]);
                    newfromrow["from_assetdetail_pid"] = Conversion.C.Str(dss.Tables["dtDepComparisonTo"].DefaultView[i]["to_assetdetail_pid"]);
                    dss.Tables["dtDepComparisonFrom"].Rows.Add(newfromrow);
                }

                // The comparison header has no periodname; the two period texts travel as datefrom
                // and dateto.
                DataRow dr = dss.Tables["dtCommon"].NewRow();
                dr["bookname"] = ht["bookname"];
                dr["datefrom"] = ht["periodfrom"];
                dr["dateto"] = ht["periodto"];
                dr["groupby"] = ht["groupby"];
                dr["companyname"] = Users.CompanyName;
                dr["amount"] = amt;
                dr["amountinwords"] = Users.Currency + " ( in " + Conversion.C.Str(ht["amountinwords"]).ToLower() + "s )";
                dss.Tables["dtCommon"].Rows.Add(dr);
                return dss;
            }

            // Depreciation calculation per asset within its block for the period in
            // ht["periodto"], listing cost, cenvat and forex loss, scaled by amt.
            if (Conversion.C.Str(ht["type"]) == "DepCalculationIT")
            {
                int amt = Conversion.C.Int(ht["amount"]);

                // The cost join is fixed to book 'Book1' whatever ht["book"] holds.
                // depallowablefor is 'half' only when morethan180 = 0 and costadd = 1, and 'full'
                // otherwise, including when either value is null.
                sqlData = "select headblock_fid,block_pid, headblockname,blockname,assetcode, barcode, assetdetaildescription, purchasedate, (round((case when(cenvat is null) then 0 else cenvat end)/  " + amt + ",2)) as cenvat, (round((case when(forexloss is null) then 0 else forexloss end)/  " + amt + ",2)) as forexloss,headblockname,blockname,deprate , (round((case when(cost is null) then 0 else cost end)/  " + amt + ",2)) as cost, usedate, (case when (morethan180=0 and costadd=1) then 'half' else 'full' end ) as depallowablefor FROM tbl_block left join tbl_headblock on headblock_pid=headblock_fid join tbl_blockdetails on block_pid=tbl_blockdetails.block_fid join tbl_assetblockbalances on tbl_assetblockbalances.block_fid=block_pid left join tbl_assets on tbl_assets.block_fid = block_pid join  tbl_assetdetails on asset_pid = asset_fid left join tbl_assetcost on assetdetail_pid = tbl_assetcost.assetdetail_fid    and  tbl_assetcost.book_fid  = 'Book1' left join tbl_blockcalc on tbl_blockcalc.assetdetail_fid=assetdetail_pid  where tbl_assetblockbalances.period_fid=tbl_blockcalc.period_fid and tbl_blockdetails.period_fid= tbl_assetblockbalances.period_fid and tbl_assetblockbalances.period_fid=" + Conversion.C.Str(ht["periodto"]) + "";
                // Limits the rows to the listed asset detail ids unless the list is "0".
                if (Conversion.C.Str(ht["commonfilterids"]) != "0")
                {
                    sqlData = sqlData + " and assetdetail_pid in (" + ht["commonfilterids"] + ")";
                }

                dsReports dss = new dsReports();
                // Rows go into dtDepCalculationIT, followed by the header row.
                this.FillDataset(ref dss, "dtDepCalculationIT");
                DataRow dr = dss.Tables["dtCommon"].NewRow();
                dr["datefrom"] = ht["periodfrom"];
                dr["dateto"] = ht["periodto"];
                dr["groupby"] = ht["groupby"];
                dr["companyname"] = Users.CompanyName;
                dr["amount"] = amt;
                dr["amountinwords"] = Users.Currency + " ( in " + Conversion.C.Str(ht["amountinwords"]).ToLower() + "s )";
                dr["periodname"] = " For period from " + ht["periodfrom"];
                dss.Tables["dtCommon"].Rows.Add(dr);
                return dss;
            }

            // Location-wise depreciation for one period. Each asset's period depreciation is split
            // across the locations it occupied, using relocation records from vw_reloc dated
            // inside the period. Each stretch gets its share of days.
            if (Conversion.C.Str(ht["type"]) == "DepCalculationLoc")
            {
                int amt = Conversion.C.Int(ht["amount"]);
                // The left join to vw_reloc keeps assets that were never relocated, with null
                // relocation fields. An asset relocated twice in the period yields two rows.
                sqlData = "select assetdetail_pid,assetcode,assetdetaildescription,location_fid,vw_reloc.*,(round((case when(depreciation is null) then 0 else depreciation end)/  " + amt + ",2)) as depreciation,(round((case when(depdouble is null) then 0 else depdouble end)/  " + amt + ",2)) as depdouble,(round((case when(deptriple is null) then 0 else deptriple end)/  " + amt + ",2)) as deptriple,(round((case when(depaddl is null) then 0 else depaddl end)/  " + amt + ",2)) as depaddl,daysinuse,usestartdate,useenddate from tbl_assetdetails join tbl_assets on asset_fid=asset_pid join tbl_assetdetailbalances on assetdetail_fid=assetdetail_pid join tbl_periods on period_pid=period_fid and tbl_periods.book_fid=tbl_assetdetailbalances.book_fid left join  vw_reloc on compid=assetdetail_pid and (reldate between periodfrom and periodto) where period_fid=" + Conversion.C.Str(ht["periodfromid"]) + " and tbl_assetdetailbalances.book_fid='" + Conversion.C.Str(ht["book"]) + "' and tbl_assets.company_fid=" + Users.CompanyId;
                // Limits the rows to the listed asset detail ids unless the list is "0".
                if (Conversion.C.Str(ht["commonfilterids"]) != "0")
                {
                    sqlData = sqlData + " and assetdetail_pid in (" + ht["commonfilterids"] + ")";
                }

                // Ordering by asset and relocation date places each asset's relocations next to
                // each other in date order, which the loop needs when it compares each row's
                // compid with the row before it.
                sqlData += " order by assetdetail_pid,reldate";

                dsReports dss = new dsReports();
                this.FillDataset(ref dss, "dtNonItDep");
                // flag is true when the current row belongs to the same asset as the row before,
                // that is, for an asset's second and later relocations.
                bool flag = false;
                // The ratio column is added with the default string type, so SetRatio reads it
                // back through Conversion.C.Dec.
                dss.Tables["dtNonItDep"].Columns.Add("ratio");
                // Rows.Count is read again on every pass because CreateNewRow inserts rows while
                // the loop runs.
                for (int k = 0; k < dss.Tables["dtNonItDep"].Rows.Count; k++)
                {
                    DataRow drdep = dss.Tables["dtNonItDep"].Rows[k];
                    if (k > 0)
                    {
                        // After an insertion the row before is the previous relocation row of the
                        // same asset, so the comparison still holds.
                        if (Conversion.C.Str(dss.Tables["dtNonItDep"].Rows[k - 1]["compid"]) == Conversion.C.Str(drdep["compid"]))
                        {
                            flag = true;
                        }
                        else
                        {
                            flag = false;
                        }
                    }

                    // Rows with a relocation date get a day count and a ratio of daysinuse; rows
                    // without one keep the whole period at their location.
                    if (!Conversion.C.IsEmpty(drdep["reldate"]))
                    {
                        if (Conversion.C.IsEmpty(drdep["relenddate"]))
                        {
                            // With no end to the stay, it lasts from the relocation date to the
                            // end of use, both days counted. For example, use from day 0 to day
                            // 364 with relocation on day 100 gives 265 days and a ratio of
                            // 265/365.
                            drdep["locdays"] = (Conversion.C.Date(drdep["useenddate"]) - Conversion.C.Date(drdep["reldate"])).Days + 1;
                            drdep["ratio"] = Conversion.C.Dec((Conversion.C.Date(drdep["useenddate"]) - Conversion.C.Date(drdep["reldate"])).Days + 1) / Conversion.C.Dec(drdep["daysinuse"]);
                        }
                        else
                        {
                            // A stay with an end date counts relenddate minus reldate days,
                            // without the extra day.
                            drdep["locdays"] = (Conversion.C.Date(drdep["relenddate"]) - Conversion.C.Date(drdep["reldate"])).Days;
                            drdep["ratio"] = Conversion.C.Dec((Conversion.C.Date(drdep["relenddate"]) - Conversion.C.Date(drdep["reldate"])).Days) / Conversion.C.Dec(drdep["daysinuse"]);
                        }
                        // On an asset's first relocation, a copy of this row covering the time
                        // before the move is inserted at position k.
                        if (!flag)
                        {
                            // After the insertion, drdep is at k+1, and its own ratio scales its
                            // depreciation. With 3650 of depreciation, the 265/365 share becomes
                            // 2650 and the inserted 100/365 share becomes 1000.
                            CreateNewRow(ref dss, k);
                            drdep = SetRatio(drdep);
                            // The extra increment skips the original row, now at k+1, so the loop
                            // does not process it twice.
                            k++;
                        }
                        else
                        {
                            // Later relocations of the same asset are only scaled to their own
                            // stay, with no pre-move row added.
                            drdep = SetRatio(drdep);
                        }

                    }
                    else
                    {
                        // An asset that was not relocated keeps its current location and all of
                        // its days in use.
                        drdep["locid"] = drdep["location_fid"];
                        drdep["locdays"] = drdep["daysinuse"];
                    }
                }
                // The company's locations are filled into a table named tbl_location; Fill creates
                // that table in the dataset if dsReports does not define it.
                sqlData = "select * from tbl_location where company_fid=" + Users.CompanyId + "";
                FillDataset(ref dss, "tbl_location");
                DataRow dr = dss.Tables["dtCommon"].NewRow();
                dr["datefrom"] = ht["periodfrom"];
                dr["dateto"] = ht["periodto"];
                dr["groupby"] = ht["groupby"];
                dr["bookname"] = ht["bookname"];
                dr["companyname"] = Users.CompanyName;
                dr["amount"] = amt;
                dr["amountinwords"] = Users.Currency + " ( in " + Conversion.C.Str(ht["amountinwords"]).ToLower() + "s )";
                dr["periodname"] = " For period from " + ht["periodfrom"];
                dss.Tables["dtCommon"].Rows.Add(dr);
                return dss;
            }

            // Block-wise report of the asset blocks for ht["periodid"], using cost rows of book
            // 'book1'. Each block is totalled from its asset lines, together with the sale values
            // found through the sale tables.
            if (Conversion.C.Str(ht["type"]) == "3CD")
            {
                int amt = Conversion.C.Int(ht["amount"]);
                // totalAdditions sums cost, cenvat and forex loss over lines with costadd = 1.
                // totalCost, totalCenvat and totalForex give the three parts separately.
                // totalSales is the summed assetsalevalue when sold = 1, otherwise 0. All of them
                // are divided by amt and rounded to 2 places.
                sqlData = "select block_pid, blockname, headblock_fid, headblockname ,deprate, addldeprate,(round((case when(opwdv is null) then 0 else opwdv end)/  " + amt + ",2)) as opwdv,(round((case when(blockopeningbal is null) then 0 else blockopeningbal end)/  " + amt + ",2)) as blockopeningbal , (round(sum( ( case when(costadd = 1) then cost else 0 end+case when( costadd = 1) then cenvat else 0 end+  case when( costadd = 1) then forexloss else 0 end))/ " + amt + ",2)) as totalAdditions,(round(sum( case when( costadd = 1) then cost else 0 end )/ " + amt + ",2)) as totalCost,(round(sum(case when( costadd = 1) then cenvat else 0 end)/ " + amt + ",2)) as totalCenvat,(round(sum(case when( costadd = 1) then forexloss else 0 end)/ " + amt + ",2)) as totalForex,(round((case when(blockdepreciation is null) then 0 else blockdepreciation end)/  " + amt + ",2)) as blockdepreciation, (round((case when(blockclosingbal is null) then 0 else blockclosingbal end)/  " + amt + ",2)) as blockclosingbal,(round((case when ( sold = 1) then sum(assetsalevalue) else 0 end)/ " + amt + ",2)) as totalSales, (round((case when(assetsalevalue is null) then 0 else assetsalevalue end)/  " + amt + ",2)) as assetsalevalue, assetsaledate, (round((case when(blockopeningbal is null) then 0 else blockopeningbal end)/  " + amt + ",2)) as blockopeningbal,(round((case when(blockcostaddition180more is null) then 0 else blockcostaddition180more end)/  " + amt + ",2)) as blockcostaddition180more,(round((case when(blocksaleoutof180more is null) then 0 else blocksaleoutof180more end)/  " + amt + ",2)) as blocksaleoutof180more, (round((case when(blockforfullrate is null) then 0 else blockforfullrate end)/  " + amt + ",2)) as blockforfullrate, (round((case when(blockcostaddition180less is null) then 0 else blockcostaddition180less end)/  " + amt + ",2)) as blockcostaddition180less,(round((case when(blocksaleoutof180less is null) then 0 else blocksaleoutof180less end)/  " + amt + ",2)) as blocksaleoutof180less ,(round((case when(blockforhalfrate is null) then 0 else blockforhalfrate end)/  " + amt + ",2)) as blockforhalfrate,(round((case when(depreciationfullrate is null) then 0 else depreciationfullrate end)/  " + amt + ",2)) as depreciationfullrate,(round((case when(depreciationhalfrate is null) then 0 else depreciationhalfrate end)/  " + amt + ",2)) as depreciationhalfrate,(round((case when(addldepreciationfullrate is null) then 0 else addldepreciationfullrate end)/  " + amt + ",2)) as addldepreciationfullrate,(round((case when(addldepreciationhalfrate is null) then 0 else addldepreciationhalfrate end)/  " + amt + ",2)) as addldepreciationhalfrate from tbl_assetblockbalances join  tbl_assets on tbl_assetblockbalances.block_fid = tbl_assets.block_fid  join tbl_block on tbl_assetblockbalances.block_fid = block_pid   join tbl_blockdetails on block_pid = tbl_blockdetails.block_fid and tbl_assetblockbalances.period_fid = tbl_blockdetails.period_fid join tbl_headblock on headblock_fid = headblock_pid join tbl_assetdetails on   tbl_assetdetails.asset_fid  = asset_pid   join tbl_assetcost on tbl_assetdetails.assetdetail_pid = tbl_assetcost.assetdetail_fid and tbl_assetcost.book_fid = 'book1' left join tbl_blockcalc on  tbl_assetdetails.assetdetail_pid = tbl_blockcalc.assetdetail_fid and tbl_assetblockbalances.period_fid = tbl_blockcalc.period_fid left join  tbl_assetsaledetails on  tbl_assetdetails.assetdetail_pid = tbl_assetsaledetails.assetdetail_fid left join tbl_assetsale on assetsale_fid = assetsale_pid ";
                // With excludezerodep "1" only the period condition applies. Otherwise blocks
                // whose closing balance is zero or less are dropped. The same GROUP BY follows in
                // both cases.
                if (Conversion.C.Str(ht["excludezerodep"]) == "1")
                {
                    sqlData = sqlData + " where tbl_assetblockbalances.period_fid  = " + ht["periodid"] + " group by block_pid,blockname,headblock_fid,headblockname,deprate,addldeprate,opwdv,blockopeningbal,blockdepreciation,blockclosingbal,sold,assetsalevalue,assetsaledate,blockcostaddition180more,blocksaleoutof180more,blockforfullrate,blockcostaddition180less,blockcostaddition180less,blocksaleoutof180less,blockforhalfrate,depreciationfullrate,depreciationhalfrate,addldepreciationfullrate,addldepreciationhalfrate";
                }
                else
                {
                    sqlData = sqlData + " where tbl_assetblockbalances.blockclosingbal > 0 and tbl_assetblockbalances.period_fid  = " + ht["periodid"] + " group by block_pid,blockname,headblock_fid,headblockname,deprate,addldeprate,opwdv,blockopeningbal,blockdepreciation,blockclosingbal,sold,assetsalevalue,assetsaledate,blockcostaddition180more,blocksaleoutof180more,blockforfullrate,blockcostaddition180less,blockcostaddition180less,blocksaleoutof180less,blockforhalfrate,depreciationfullrate,depreciationhalfrate,addldepreciationfullrate,addldepreciationhalfrate";
                }

                dsReports dss = new dsReports();
                // Block rows go into dt3CD, followed by the header row.
                this.FillDataset(ref dss, "dt3CD");
                DataRow dr = dss.Tables["dtCommon"].NewRow();
                dr["datefrom"] = ht["periodfrom"];
                dr["dateto"] = ht["periodto"];
                dr["groupby"] = ht["groupby"];
                dr["companyname"] = Users.CompanyName;
                dr["amount"] = amt;
                dr["amountinwords"] = Users.Currency + " ( in " + Conversion.C.Str(ht["amountinwords"]).ToLower() + "s )";
                dr["periodname"] = ht["periodname"];
                dss.Tables["dtCommon"].Rows.Add(dr);
                return dss;
            }

            // Per-asset breakdown using the same joins and period filters as the block report. It
            // fills the same dt3CD table name and adds no dtCommon header row.
            if (Conversion.C.Str(ht["type"]) == "3CDSub")
            {
                int amt = Conversion.C.Int(ht["amount"]);
                // totalAddAmount is cost + cenvat + forex loss with nulls as 0, divided by amt.
                // For example, 90000 + 9000 + 1000 with amt 1000 gives 100.
                sqlData = "select block_pid, blockname, headblock_fid, headblockname, depmethod_fid, deprate, addldeprate, (round((case when(opwdv is null) then 0 else opwdv end)/  " + amt + ",2)) as opwdv, assetdetail_pid, assetdescription,(round((case when(blockopeningbal is null) then 0 else blockopeningbal end)/  " + amt + ",2)) as blockopeningbal,(round((case when(blockcostaddition180more is null) then 0 else blockcostaddition180more end)/  " + amt + ",2)) as blockcostaddition180more,(round((case when(blocksaleoutof180more is null) then 0 else blocksaleoutof180more end)/  " + amt + ",2)) as blocksaleoutof180more,(round((case when(blockforfullrate is null) then 0 else blockforfullrate end)/  " + amt + ",2)) as blockforfullrate,(round((case when(blockcostaddition180less is null) then 0 else blockcostaddition180less end)/  " + amt + ",2)) as blockcostaddition180less,(round((case when(blocksaleoutof180less is null) then 0 else blocksaleoutof180less end)/  " + amt + ",2)) as blocksaleoutof180less,(round((case when(blockforhalfrate is null) then 0 else blockforhalfrate end)/  " + amt + ",2)) as blockforhalfrate,(round((case when(depreciationfullrate is null) then 0 else depreciationfullrate end)/  " + amt + ",2)) as depreciationfullrate,(round((case when(depreciationhalfrate is null) then 0 else depreciationhalfrate end)/  " + amt + ",2)) as depreciationhalfrate,(round((case when(addldepreciationfullrate is null) then 0 else addldepreciationfullrate end)/  " + amt + ",2)) as addldepreciationfullrate,(round((case when(addldepreciationhalfrate is null) then 0 else addldepreciationhalfrate end)/  " + amt + ",2)) as addldepreciationhalfrate,(round((case when(blockdepreciation is null) then 0 else blockdepreciation end)/  " + amt + ",2)) as blockdepreciation,(round((case when(blockclosingbal is null) then 0 else blockclosingbal end)/  " + amt + ",2)) as blockclosingbal, asset_fid, assetcode, barcode, assetdetaildescription, purchasedate,(round((case when(cenvat is null) then 0 else cenvat end)/  " + amt + ",2)) as cenvat,(round((case when(forexloss is null) then 0 else forexloss end)/  " + amt + ",2)) as forexloss, quantity, measurementunit_fid,(round((case when(cost is null) then 0 else cost end)/  " + amt + ",2)) as cost,(round((case when(accdep is null) then 0 else accdep end)/  " + amt + ",2)) as accdep, usedate, morethan180, costadd, sold, assetsalevalue, assetsaledate,(round((case when(cost is null) then 0 else cost end+case when (cenvat is null) then 0 else cenvat end+case when(forexloss is null) then 0 else forexloss end)/ " + amt + ",2)) as totalAddAmount from tbl_assetblockbalances join  tbl_assets on tbl_assetblockbalances.block_fid = tbl_assets.block_fid  join tbl_block on tbl_assetblockbalances.block_fid = block_pid   join tbl_blockdetails on block_pid = tbl_blockdetails.block_fid and tbl_assetblockbalances.period_fid = tbl_blockdetails.period_fid join tbl_headblock on headblock_fid = headblock_pid join tbl_assetdetails on   tbl_assetdetails.asset_fid  = asset_pid   join tbl_assetcost on tbl_assetdetails.assetdetail_pid = tbl_assetcost.assetdetail_fid and tbl_assetcost.book_fid = 'book1' left join tbl_blockcalc on  tbl_assetdetails.assetdetail_pid = tbl_blockcalc.assetdetail_fid and tbl_assetblockbalances.period_fid = tbl_blockcalc.period_fid left join  tbl_assetsaledetails on  tbl_assetdetails.assetdetail_pid = tbl_assetsaledetails.assetdetail_fid left join tbl_assetsale on assetsale_fid = assetsale_pid";
                // The excludezerodep rule matches the block report: "1" keeps every block, and any
                // other value requires a closing balance above zero.
                if (Conversion.C.Str(ht["excludezerodep"]) == "1")
                {
                    sqlData = sqlData + " where tbl_assetblockbalances.period_fid  = " + ht["periodid"] + "";
                }
                else
                {
                    sqlData = sqlData + " where tbl_assetblockbalances.blockclosingbal > 0 and tbl_assetblockbalances.period_fid  = " + ht["periodid"] + "";
                }
                dsReports dss = new dsReports();
                this.FillDataset(ref dss, "dt3CD");
                return dss;
            }
           // Reached only when ht["type"] matches none of the branches above.
           return null;

            #endregion
        }

        /// <summary>
        /// Scales the four depreciation columns of the row by its ratio and rounds each to 2
        /// decimals. For example, depreciation 3650 with ratio 100/365 becomes 1000.00. It changes
        /// the row in place and returns the same row.
        /// </summary>
        public DataRow SetRatio(DataRow dr)
        {
            dr["depreciation"] = Math.Round(Conversion.C.Dec(dr["depreciation"]) * Conversion.C.Dec(dr["ratio"]), 2);
            dr["depdouble"] = Math.Round(Conversion.C.Dec(dr["depdouble"]) * Conversion.C.Dec(dr["ratio"]), 2);
            dr["deptriple"] = Math.Round(Conversion.C.Dec(dr["deptriple"]) * Conversion.C.Dec(dr["ratio"]), 2);
            dr["depaddl"] = Math.Round(Conversion.C.Dec(dr["depaddl"]) * Conversion.C.Dec(dr["ratio"]), 2);
            return dr;
        }

        /// <summary>
        /// Inserts, at position i, a copy of row i covering the time before the relocation. The
        /// copy takes the old location, a day count from the use start date to the relocation date,
        /// and depreciation scaled to that share. The original row moves to i+1.
        /// </summary>
        public void CreateNewRow(ref dsReports ds, int i)
        {
            DataTable dt = ds.Tables["dtNonItDep"];
            DataRow dr = dt.NewRow();
            for (int j = 0; j < dt.Columns.Count; j++)
            {
                // Copies every column, including the unscaled depreciation values and daysinuse
                // that the ratio is applied to.
                dr[j] = dt.Rows[i][j];
            }
            // locid of the inserted row is the location the asset was moved from.
            dr["locid"] = dr["oldlocation_fid"];
            // The ratio is the days from the start of use to the relocation, over daysinuse. For
            // example, 100 days out of 365 gives about 0.274.
            dr["ratio"] = Conversion.C.Dec((Conversion.C.Date(dr["reldate"]) - Conversion.C.Date(dr["usestartdate"])).Days) / Conversion.C.Dec(dr["daysinuse"]);
            dr["locdays"] = (Conversion.C.Date(dr["reldate"]) - Conversion.C.Date(dr["usestartdate"])).Days;
            dr = SetRatio(dr);
            // InsertAt places the new row before the original, so the caller's reference to the
            // original row is now at index i+1.
            dt.Rows.InsertAt(dr, i);
        }

        /// <summary>
        /// Returns each distinct value of one column once, using Hashtable keys as a set. The order
        /// follows the hashtable, not the rows. For example, values A, B, A give two entries.
        /// </summary>
        public Object[] GetDistinctValues(DataTable dtable, string colName)
        {
            Hashtable ht = new Hashtable();
            foreach (DataRow dr in dtable.Rows)
            {
                try
                {
                    // Adding a key that is already present throws, and the catch drops it, so each
                    // value is kept once; DBNull counts as one value like any other.
                    ht.Add(dr[colName], string.Empty);
                }
                catch { }
            }
            // The array is sized from the key count, so it holds exactly the distinct values.
            Object[] objects = new Object[ht.Keys.Count];
            ht.Keys.CopyTo(objects, 0);
            return objects;
        }

        /// <summary>
        /// Runs the text in sqlData with any queued parameters and fills the named table of the
        /// given dsReports. The ref parameter is the same dataset the caller holds, so repeated
        /// calls add tables to it.
        /// </summary>
        public void FillDataset(ref dsReports ds, string tblname)
        {
            // A new connection is built from DBConnStrings.GetConnStr() on every call.
            string connStr = DBConnStrings.GetConnStr();
            SqlConnection conn = new SqlConnection(connStr);
            SqlDataAdapter da = new SqlDataAdapter(sqlData, conn);
            // Queued parameters are attached to this command and the list is cleared, so
            // parameters from one branch never reach the next query.
            da.SelectCommand.Parameters.AddRange(sqlParams.ToArray());
            sqlParams.Clear();
            if (conn.State != System.Data.ConnectionState.Closed || conn.State != System.Data.ConnectionState.Broken)
            {
                conn.Close();
            }
            try
            {
                // Fill opens the closed connection itself and closes it afterwards. It appends
                // rows to the named table, creating the table when the dataset lacks it.
                da.Fill(ds, tblname);
            }
            catch (Exception)
            {

            }
            finally
            {
                if (conn.State != System.Data.ConnectionState.Closed || conn.State != System.Data.ConnectionState.Broken)
                {
                    conn.Close();
                }
            }
        }

    }
}
