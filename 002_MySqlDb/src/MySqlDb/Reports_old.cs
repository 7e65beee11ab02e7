/*
 * Builds report datasets for a fixed-asset system. ReturnDsReports reads a Hashtable of report
 * options and picks a branch by its "type" entry. Each branch concatenates a MySQL query into the
 * sqlData field, then calls FillDataset to run it into a named table of a new dsReports. Most
 * branches finish by adding one header row to the dataset's dtCommon table with the company name,
 * period text, scaling amount and its wording. A few branches also work on the fetched rows in
 * memory: the schedule totals, the depreciation comparison, and the location split built with
 * CreateNewRow and SetRatio.
 */
using Conversion;
using DAL;
using System;
using System.Collections;
using System.Data;
using MySql.Data.MySqlClient;

namespace MySqlDb
{
    /// <summary>
    /// Report provider for the FamsData hierarchy; ReturnDsReports overrides the base member. Query
    /// text lives in the instance field sqlData between building and filling, so two report builds
    /// running at once on one instance would overwrite each other's query.
    /// </summary>
    public class Reports_old: FamsData
    {
        /// <summary>
        /// Data tier used by the schedulebookwise branch to run the prior-year query through
        /// ExecuteDataTable; that call writes its error text into dtr.Err through the out
        /// parameter.
        /// </summary>
        private DAL.DataTier dtr = new DAL.DataTier();
        /// <summary>
        /// Query text read by FillDataset. Every branch overwrites it before filling. Branches that
        /// fill more than one table (DepComparison, DepCalculationLoc) rebuild it between fills,
        /// because FillDataset reads whatever text is here at the moment of the call.
        /// </summary>
        private string sqlData = "";
        private string uni = "";
        /// <summary>
        /// Entry point for all report types. The "type" entry selects exactly one branch, and each
        /// branch returns its own freshly built dsReports. Hashtable lookups for absent keys give
        /// null rather than throwing, so optional filters are guarded with Contains or ContainsKey
        /// before they shape the query. Entries read without such a guard must be supplied by the
        /// caller for that type.
        /// </summary>
        public override dsReports ReturnDsReports(object o)
        {
            // The cast throws InvalidCastException when o is not a Hashtable; all options below
            // come from this table.
            Hashtable hashtable = (Hashtable)o;
            // Barcode and label requests are handed to Reports.ReturnDsBarcodes with the same
            // option table. None of the query building in this method applies to them.
            if (C.Str(hashtable["type"]) == "AssetBarCode" || C.Str(hashtable["type"]) == "AssetLabel")
            {
                return new Reports().ReturnDsBarcodes(hashtable);
            }
            // Generic master listing. The name and id entries go inside parentheses as SQL
            // expressions, so callers pass column names or expressions. headername and the company
            // name go inside quotes as text constants. For example, name locationname, id
            // location_pid and tblname tbl_location produce "select (locationname) as name,
            // (location_pid) as id, ... from tbl_location order by ...".
            if (C.Str(hashtable["type"]) == "master")
            {
                this.uni = "1101";
                this.sqlData = string.Concat(new object[]
                {
                    "select (",
                    hashtable["name"],
                    ") as name, (",
                    hashtable["id"],
                    ") as id, ('",
                    hashtable["headername"],
                    "') as headername, ('",
                    Users.CompanyName,
                    "') as company from ",
                    hashtable["tblname"],
                    " order by ",
                    hashtable["orderby"]
                });
                // Rows land in dtMasterFields. This type adds no dtCommon header row, because the
                // company name and heading already travel as columns of every row.
                dsReports ds = new dsReports();
                this.FillDataset(ref ds, "dtMasterFields");
                int count = ds.Tables["dtMasterFields"].Rows.Count;
                return ds;
            }
            // Same shape as master plus six contact columns. Each column is an SQL expression
            // taken from its own entry, so the caller must supply all of address, contactno1,
            // contactno2, mobileno, email and website for the select list to be complete.
            if (C.Str(hashtable["type"]) == "masterdetail")
            {
                this.uni = "1102";
                this.sqlData = string.Concat(new object[]
                {
                    "select (",
                    hashtable["name"],
                    ") as name, (",
                    hashtable["id"],
                    ") as id, ('",
                    hashtable["headername"],
                    "') as headername, ('",
                    Users.CompanyName,
                    "') as company, (",
                    hashtable["address"],
                    ") as address, (",
                    hashtable["contactno1"],
                    ") as contactno1, (",
                    hashtable["contactno2"],
                    ") as contactno2, (",
                    hashtable["mobileno"],
                    ") as mobileno, (",
                    hashtable["email"],
                    ") as email, (",
                    hashtable["website"],
                    ") as website from ",
                    hashtable["tblname"],
                    " order by ",
                    hashtable["orderby"]
                });
                dsReports ds = new dsReports();
                this.FillDataset(ref ds, "dtMasterFields");
                int count = ds.Tables["dtMasterFields"].Rows.Count;
                return ds;
            }
            // Voucher listing for the current company. Money columns go through IFNULL to 0, are
            // divided by the amount entry and are rounded to two places. For example, amount 1000
            // turns a voucher amount of 2500000 into 2500.00, and a null cenvat becomes 0.00.
            if (C.Str(hashtable["type"]) == "acquisitionvoucher")
            {
                this.uni = "1103";
                // The scaling amount is read once as an integer. It is spliced into the query text
                // and later stored in the header row so the report can print the scale it used.
                int divisor = C.Int(hashtable["amount"]);
                this.sqlData = "select purchasedate,asset_fid,assetdetail_pid,assetcode,assetdetaildescription as assetdescription, voucherdate, concat(round(quantity,0),' ',ifnull(measurementunitname,'')) as measurementunitname , (round(IFNULL(cenvat,0)/  " + divisor + ",2)) as cenvat,(round(IFNULL(forexloss,0)/  " + divisor + ",2)) as forexloss, (round(IFNULL(voucheramount,0)/ " + divisor + ",2)) as voucheramount,location_fid,locationname,voucherdate, PONo, PODate, assetvouchervendorname, voucherbillno, voucherbilldate,  voucherparticulars, voucherremarks from tbl_assetvouchers join tbl_assetdetails on tbl_assetvouchers.assetdetail_fid = assetdetail_pid join tbl_assets on asset_fid = asset_pid left join tbl_assetvouchervendor on vouchervendor_fid = assetvouchervendor_pid left join tbl_location on location_fid = location_pid left join   tbl_measurementunit on measurementunit_pid =  measurementunit_fid  where  tbl_assetdetails.Company_fid = '" + Users.CompanyId + "'";
                // The query entry holds a ready-made SQL condition that is appended after "and".
                // The text "0" means no extra condition, so callers must send "0" rather than omit
                // the filter.
                if (C.Str(hashtable["query"]) != "0")
                {
                    this.sqlData = this.sqlData + " and " + C.Str(hashtable["query"]);
                }
                // The sort by voucher date and then asset id keeps vouchers of the same day
                // grouped per asset.
                this.sqlData += " order by voucherdate,assetdetail_pid";
                dsReports ds = new dsReports();
                // Voucher rows fill dtAcquisitionDate, the same table the acquisitiondate branch
                // fills, so both reports share one layout.
                this.FillDataset(ref ds, "dtAcquisitionDate");
                int count = ds.Tables[0].Rows.Count;
                // Exactly one header row is built, after the data fill, and appended to dtCommon;
                // the report reads company, period and scale from it.
                DataRow row = ds.Tables["dtCommon"].NewRow();
                row["companyname"] = Users.CompanyName;
                // The period label depends on which bounds were supplied. Both bounds give "For
                // period from A to B" and set datefrom and dateto. Only a start gives "For period
                // upto A" and sets datefrom alone. Neither bound leaves the label empty and the
                // dates unset. These labels are display text only; any date filtering arrives
                // through the query entry.
                if (hashtable.ContainsKey("acquisitionfrom") && hashtable.ContainsKey("acquisitionto"))
                {
                    row["periodname"] = "For period from " + C.Str(hashtable["acquisitionfrom"]) + " to " + C.Str(hashtable["acquisitionto"]);
                    row["datefrom"] = C.Str(hashtable["acquisitionfrom"]);
                    row["dateto"] = C.Str(hashtable["acquisitionto"]);
                }
                else if (hashtable.ContainsKey("acquisitionfrom"))
                {
                    row["datefrom"] = C.Str(hashtable["acquisitionfrom"]);
                    row["periodname"] = "For period upto " + C.Str(hashtable["acquisitionfrom"]);
                }
                else
                {
                    row["periodname"] = "";
                }
                row["amount"] = divisor;
                // The unit wording here gets no plural: amountinwords "Thousand" becomes the
                // currency text followed by " ( in thousand)". The other branches append "s )"
                // instead.
                row["amountinwords"] = Users.Currency + " ( in " + C.Str(hashtable["amountinwords"]).ToLower() + ")";
                ds.Tables["dtCommon"].Rows.Add(row);
                return ds;
            }
            // Asset listing in purchase-date order for one book. The inner join to tbl_assetcost
            // on the book entry drops assets that have no cost row in that book. Cost, accumulated
            // depreciation, cenvat and forexloss are scaled by amount exactly as in the voucher
            // report.
            if (C.Str(hashtable["type"]) == "acquisitiondate")
            {
                int divisor = C.Int(hashtable["amount"]);
                this.uni = "1104";
                this.sqlData = "select (round(IFNULL(cost,0)/" + divisor + ",2)) as cost,(round(IFNULL(accdep,0)/ " + divisor + ",2)) as accdep, usedate,purchasedate,asset_fid,assetdetail_pid,assetcode,assetdetaildescription as assetdescription,concat(round(quantity,0),' ',ifnull(measurementunitname,'')) as measurementunitname ,(round(IFNULL(cenvat,0)/ " + divisor + ",2)) as  cenvat,(round(IFNULL(forexloss,0)/ " + divisor + ",2)) as  forexloss,location_fid,locationname,tbl_assetdetails.company_fid as companyname from tbl_assetdetails join tbl_assets on asset_fid = asset_pid join tbl_assetcost on assetdetail_pid = assetdetail_fid and tbl_assetcost.book_fid = '" + C.Str(hashtable["book"]) + "' left join tbl_location on location_pid = location_fid left join tbl_measurementunit on measurementunit_pid =  measurementunit_fid where tbl_assetdetails.Company_fid = '" + Users.CompanyId + "'";
                // Same free-form condition rule as the voucher report: "0" means no extra
                // condition; any other text is appended after "and".
                if (C.Str(hashtable["query"]) != "0")
                {
                    this.sqlData = this.sqlData + " and " + C.Str(hashtable["query"]);
                }
                this.sqlData += " order by purchasedate,assetdetail_pid ";
                dsReports ds = new dsReports();
                this.FillDataset(ref ds, "dtAcquisitionDate");
                int count = ds.Tables[0].Rows.Count;
                DataRow row = ds.Tables["dtCommon"].NewRow();
                row["companyname"] = Users.CompanyName;
                if (hashtable.ContainsKey("acquisitionfrom") && hashtable.ContainsKey("acquisitionto"))
                {
                    row["periodname"] = "For period from " + C.Str(hashtable["acquisitionfrom"]) + " to " + C.Str(hashtable["acquisitionto"]);
                    row["datefrom"] = C.Str(hashtable["acquisitionfrom"]);
                    row["dateto"] = C.Str(hashtable["acquisitionto"]);
                }
                else if (hashtable.ContainsKey("acquisitionfrom"))
                {
                    row["datefrom"] = C.Str(hashtable["acquisitionfrom"]);
                    row["periodname"] = "For period upto " + C.Str(hashtable["acquisitionfrom"]);
                }
                else
                {
                    row["periodname"] = "";
                }
                row["amount"] = divisor;
                // This wording ends in "s )", so "Thousand" becomes " ( in thousands )" after the
                // currency text.
                row["amountinwords"] = Users.Currency + " ( in " + C.Str(hashtable["amountinwords"]).ToLower() + "s )";
                ds.Tables["dtCommon"].Rows.Add(row);
                return ds;
            }
            // Discard report in two shapes chosen by reptype. WithDetails lists each discarded
            // asset with cost and discard value. WithoutDetails gives one row per discard document
            // with an asset count and a summed value. Filters are appended afterwards. The group
            // by or order by clause waits in orderBy and is added last, because SQL requires it
            // after every where condition.
            if (C.Str(hashtable["type"]) == "discard")
            {
                this.sqlData = "";
                string book = "";
                string filterIds = "";
                string orderBy = "";
                // book and filterIds are read only when a commonfilterids entry exists. Without
                // that entry both stay empty, so the cost join compares book_fid with an empty
                // literal.
                if (hashtable.Contains("commonfilterids"))
                {
                    book = C.Str(hashtable["book"]);
                    filterIds = C.Str(hashtable["commonfilterids"]);
                }
                // The divisor defaults to 1, which leaves amounts unscaled when no amount entry is
                // given. Convert.ToInt32 throws FormatException if the amount text is not an
                // integer.
                int divisor = 1;
                if (hashtable.Contains("amount"))
                {
                    divisor = Convert.ToInt32(hashtable["amount"].ToString());
                }
                if (C.Str(hashtable["reptype"]) == "WithDetails")
                {
                    this.uni = "1105";
                    // Here the division happens inside IFNULL, so a null discardvalue or cost
                    // still comes out as 0 after rounding. For example, discardvalue 12345 with
                    // divisor 100 gives 123.45. The company id is compared unquoted.
                    this.sqlData = "select  assetdiscard_pid,(round(ifnull(discardvalue/" + divisor + ",0),2)) as discardvalue,assetdiscardremarks,(round(ifnull(cost/ " + divisor + ",0),2)) as cost,asset_fid,assetdetail_pid,assetcode,assetdetaildescription as assetdescription, purchasedate,concat(round(quantity,0),' ',ifnull(measurementunitname,'')) as quantity,assetdiscarddate from tbl_assetdiscard left join tbl_assetdiscarddetails  on  assetdiscard_pid=assetdiscard_fid left join tbl_assetdetails on tbl_assetdiscarddetails.assetdetail_fid=assetdetail_pid left join tbl_assets on asset_fid = asset_pid join tbl_assetcost on  assetdetail_pid=tbl_assetcost.assetdetail_fid and tbl_assetcost.book_fid = '" + book + "' left join tbl_measurementunit on measurementunit_pid=measurementunit_fid where tbl_assetdiscard.company_fid=" + Users.CompanyId;
                    // commonfilterids is a comma list of asset detail ids inserted into an IN
                    // clause. "0" disables the filter, and a list such as "4,8" keeps only those
                    // two assets.
                    if (C.Str(hashtable["commonfilterids"]) != "0")
                    {
                        this.sqlData = this.sqlData + " and assetdetail_pid in (" + filterIds + ")";
                    }
                    orderBy = " order by assetdiscarddate";
                }
                else if (C.Str(hashtable["reptype"]) == "WithoutDetails")
                {
                    this.uni = "1106";
                    // The summary aggregates per discard document. Its matching "group by
                    // assetdiscard_pid" is held in orderBy so it lands after the date and document
                    // filters added below.
                    this.sqlData = "SELECT count(assetdiscarddetail_pid) as assetcount,assetdiscard_pid,assetdiscarddate,assetdiscardremarks,(round(sum(IFNULL(discardvalue,0))/ " + divisor + ",2)) as totalsum FROM tbl_assetdiscard left join tbl_assetdiscarddetails on  assetdiscard_pid=assetdiscard_fid where tbl_assetdiscard.company_fid=" + Users.CompanyId;
                    orderBy = " group by assetdiscard_pid order by assetdiscarddate";
                }
                // Date filter on the discard date. Both bounds give a between test, inclusive at
                // both ends; only a start gives >= start. Each date is passed through
                // DataTier.yymmdd before it is quoted into the query.
                if (hashtable.ContainsKey("discardfrom") && hashtable.ContainsKey("discardto"))
                {
                    this.sqlData = string.Concat(new string[]
                    {
                        this.sqlData,
                        " and assetdiscarddate between '",
                        DataTier.yymmdd(C.Str(hashtable["discardfrom"])),
                        "' and '",
                        DataTier.yymmdd(C.Str(hashtable["discardto"])),
                        "'"
                    });
                }
                else if (hashtable.ContainsKey("discardfrom"))
                {
                    this.sqlData = this.sqlData + " and assetdiscarddate >='" + DataTier.yymmdd(C.Str(hashtable["discardfrom"])) + "'";
                }
                // subfilterids restricts the report to chosen discard documents by primary key.
                // The comma list is inserted verbatim into the IN clause.
                if (hashtable.Contains("subfilterids"))
                {
                    this.sqlData = string.Concat(new object[]
                    {
                        this.sqlData,
                        " and assetdiscard_pid in (",
                        hashtable["subfilterids"],
                        ")"
                    });
                }
                // orderBy is appended last. If it went in before the filters, their "and"
                // conditions would follow a group by or order by and the query would not parse.
                this.sqlData += orderBy;
                dsReports ds = new dsReports();
                this.FillDataset(ref ds, "dtDiscard");
                int count = ds.Tables[0].Rows.Count;
                // In the header, datefrom and dateto take the raw option objects. The start-only
                // label here reads "For period from A", while the sales, write-off and
                // verification branches say "upto".
                DataRow row = ds.Tables["dtCommon"].NewRow();
                row["companyname"] = Users.CompanyName;
                if (hashtable.ContainsKey("discardfrom") && hashtable.ContainsKey("discardto"))
                {
                    row["periodname"] = "For period from " + C.Str(hashtable["discardfrom"]) + " to " + C.Str(hashtable["discardto"]);
                    row["datefrom"] = hashtable["discardfrom"];
                    row["dateto"] = hashtable["discardto"];
                }
                else if (hashtable.ContainsKey("discardfrom"))
                {
                    row["datefrom"] = hashtable["discardfrom"];
                    row["periodname"] = "For period from " + C.Str(hashtable["discardfrom"]);
                }
                else
                {
                    row["periodname"] = "";
                }
                // amountinwords and amount are optional for this type. When they are absent, those
                // header columns stay unset instead of holding a default.
                if (hashtable.ContainsKey("amountinwords"))
                {
                    row["amountinwords"] = Users.Currency + " ( in " + C.Str(hashtable["amountinwords"]).ToLower() + "s )";
                }
                if (hashtable.ContainsKey("amount"))
                {
                    row["amount"] = hashtable["amount"];
                }
                ds.Tables["dtCommon"].Rows.Add(row);
                return ds;
            }
            // Sales report with the same two shapes as discards: per-asset rows (WithDetails) or
            // one row per sale document (WithoutDetails). Both shapes join tbl_party for the buyer
            // name.
            if (C.Str(hashtable["type"]) == "sales")
            {
                this.sqlData = "";
                string book = "";
                string filterIds = "";
                string orderBy = "";
                if (hashtable.Contains("commonfilterids"))
                {
                    book = C.Str(hashtable["book"]);
                    filterIds = C.Str(hashtable["commonfilterids"]);
                }
                // The default divisor is 1, as in discards; a non-integer amount text makes
                // Convert.ToInt32 throw FormatException.
                int divisor = 1;
                if (hashtable.Contains("amount"))
                {
                    divisor = Convert.ToInt32(hashtable["amount"].ToString());
                }
                if (C.Str(hashtable["reptype"]) == "WithDetails")
                {
                    this.uni = "1107";
                    // The cost join is a left join here, and cost goes through IFNULL before
                    // dividing. A sold asset with no cost row in the chosen book therefore still
                    // appears, with cost 0.00.
                    this.sqlData = "select assetsale_pid,partyname,(round(ifnull(cost,0)/" + divisor + ",2)) as cost,asset_fid,assetdetail_pid,assetcode,assetdetaildescription as assetdescription, purchasedate,  concat(round(quantity,0),' ',ifnull(measurementunitname,'')) as quantity, assetsaledate, party_fid, assetsaleremarks, (round(ifnull(assetsalevalue,0)/" + divisor + ",2)) as assetsalevalue from tbl_assetsale left join tbl_assetsaledetails on assetsale_pid=assetsale_fid left join tbl_assetdetails on tbl_assetsaledetails.assetdetail_fid=assetdetail_pid left join tbl_assets on asset_fid = asset_pid left join tbl_measurementunit on measurementunit_pid=measurementunit_fid left join tbl_assetcost on  assetdetail_pid=tbl_assetcost.assetdetail_fid and  tbl_assetcost.book_fid = '" + book + "' left join tbl_party on  party_pid=party_fid where tbl_assetsale.company_fid=" + Users.CompanyId;
                    if (C.Str(hashtable["commonfilterids"]) != "0")
                    {
                        this.sqlData = this.sqlData + " and assetdetail_pid in (" + filterIds + ")";
                    }
                    // Detail rows sort by sale date; the summary shape below overrides this with
                    // its own group by and order.
                    orderBy = " order by assetsaledate";
                }
                else if (C.Str(hashtable["reptype"]) == "WithoutDetails")
                {
                    this.uni = "1108";
                    // The summary counts detail lines per sale and sums their sale values, then
                    // scales the total. For example, three lines of 400, 500 and 100 with divisor
                    // 100 give assetcount 3 and totalsum 10.00.
                    this.sqlData = "SELECT count(assetsaledetail_pid) as assetcount,assetsale_pid,assetsaledate,assetsaleremarks,(round(sum(IFNULL(assetsalevalue,0))/ " + divisor + ",2)) as totalsum ,partyname,party_fid FROM tbl_assetsale left join tbl_assetsaledetails on  assetsale_pid=assetsale_fid left join tbl_party on party_fid=party_pid where tbl_assetsale.company_fid=" + Users.CompanyId;
                    orderBy = " group by assetsale_pid order by assetsaledate";
                }
                // The sale-date range is wrapped in parentheses. With only salesfrom the filter
                // becomes assetsaledate >= start.
                if (hashtable.ContainsKey("salesfrom") && hashtable.ContainsKey("salesto"))
                {
                    this.sqlData = string.Concat(new string[]
                    {
                        this.sqlData,
                        " and (assetsaledate between '",
                        DataTier.yymmdd(C.Str(hashtable["salesfrom"])),
                        "' and '",
                        DataTier.yymmdd(C.Str(hashtable["salesto"])),
                        "')"
                    });
                }
                else if (hashtable.ContainsKey("salesfrom"))
                {
                    this.sqlData = this.sqlData + " and assetsaledate >='" + DataTier.yymmdd(C.Str(hashtable["salesfrom"])) + "'";
                }
                // salespartyid narrows the report to one buyer. It is inserted as a bare value
                // after party_fid=.
                if (hashtable.Contains("salespartyid"))
                {
                    this.sqlData = this.sqlData + " and party_fid=" + C.Str(hashtable["salespartyid"]);
                }
                // subfilterids picks individual sale documents by assetsale_pid.
                if (hashtable.Contains("subfilterids"))
                {
                    this.sqlData = string.Concat(new object[]
                    {
                        this.sqlData,
                        " and assetsale_pid in (",
                        hashtable["subfilterids"],
                        ")"
                    });
                }
                // The grouping and ordering clause goes on only after all filters, for the same
                // reason as in discards.
                this.sqlData += orderBy;
                dsReports ds = new dsReports();
                this.FillDataset(ref ds, "dtSales");
                int count = ds.Tables[0].Rows.Count;
                DataRow row = ds.Tables["dtCommon"].NewRow();
                row["companyname"] = Users.CompanyName;
                // The header follows the common pattern: a from/to label when both bounds exist,
                // an "upto" label for a lone start, empty otherwise.
                if (hashtable.ContainsKey("salesfrom") && hashtable.ContainsKey("salesto"))
                {
                    row["periodname"] = "For period from " + C.Str(hashtable["salesfrom"]) + " to " + C.Str(hashtable["salesto"]);
                    row["datefrom"] = hashtable["salesfrom"];
                    row["dateto"] = hashtable["salesto"];
                }
                else if (hashtable.ContainsKey("salesfrom"))
                {
                    row["datefrom"] = hashtable["salesfrom"];
                    row["periodname"] = "For period upto " + C.Str(hashtable["salesfrom"]);
                }
                else
                {
                    row["periodname"] = "";
                }
                if (hashtable.ContainsKey("amountinwords"))
                {
                    row["amountinwords"] = Users.Currency + " ( in " + C.Str(hashtable["amountinwords"]).ToLower() + "s )";
                }
                if (hashtable.ContainsKey("amount"))
                {
                    row["amount"] = hashtable["amount"];
                }
                ds.Tables["dtCommon"].Rows.Add(row);
                return ds;
            }
            // Write-off report. A CASE maps the stored type W to "Write Off" and V to "Value
            // adjustment". Any other value, including null, maps to "Depreciation adjustment",
            // because a null type fails both WHEN tests.
            if (C.Str(hashtable["type"]) == "writeoff")
            {
                this.sqlData = "";
                string filterIds = "";
                string orderBy = "";
                // Only filterIds comes from commonfilterids here; the book for the cost join is
                // read straight from the book entry inside the query text.
                if (hashtable.Contains("commonfilterids"))
                {
                    filterIds = C.Str(hashtable["commonfilterids"]);
                }
                // As in the other transaction reports, the divisor stays 1 unless an amount entry
                // is present.
                int divisor = 1;
                if (hashtable.Contains("amount"))
                {
                    divisor = Convert.ToInt32(hashtable["amount"].ToString());
                }
                if (C.Str(hashtable["reptype"]) == "WithDetails")
                {
                    this.uni = "1109";
                    // The cost join is a left join restricted to the chosen book, so written-off
                    // assets without a cost row show cost 0.00.
                    this.sqlData = "select assetwriteoff_pid,(round(ifnull(cost,0)/" + divisor + ",2))as cost,asset_fid,assetdetail_pid,assetcode,assetdetaildescription as assetdescription, purchasedate, concat(round(quantity,0),' ',ifnull(measurementunitname,'')) as quantity, assetwriteoffdate, assetwriteoffremarks, (round(ifnull(assetwriteoffvalue,0)/" + divisor + ",2)) as assetwriteoffvalue,(select case WHEN type = 'W' THEN 'Write Off' WHEN type = 'V' THEN 'Value adjustment' ELSE 'Depreciation adjustment' END ) as assetwriteofftype from tbl_assetwriteoff left join tbl_assetwriteoffdetails on assetwriteoff_pid = assetwriteoff_fid left join tbl_assetdetails on tbl_assetwriteoffdetails.assetdetail_fid=assetdetail_pid left join tbl_assets on asset_fid=asset_pid left join tbl_measurementunit on  measurementunit_pid=measurementunit_fid left join tbl_assetcost on tbl_assetcost.assetdetail_fid =assetdetail_pid  and tbl_assetcost.book_fid = '" + C.Str(hashtable["book"]) + "' where tbl_assetwriteoff.company_fid=" + Users.CompanyId;
                    if (C.Str(hashtable["commonfilterids"]) != "0")
                    {
                        this.sqlData = this.sqlData + " and assetdetail_pid in (" + filterIds + ")";
                    }
                    orderBy = " order by assetwriteoffdate";
                }
                else if (C.Str(hashtable["reptype"]) == "WithoutDetails")
                {
                    this.uni = "1110";
                    // The summary groups per write-off document. It sums the written-off values
                    // and labels the document type with the same CASE as the detail query.
                    this.sqlData = "SELECT count(assetwriteoffdetail_pid) as assetcount,(round(sum(IFNULL(assetwriteoffvalue,0))/ " + divisor + ",2)) as assetwriteoffvalue, assetwriteoff_pid,assetwriteoffdate,assetwriteoffremarks,(select case WHEN type = 'W' THEN 'Write Off' WHEN type = 'V' THEN 'Value adjustment' ELSE 'Depreciation adjustment' END ) as assetwriteofftype FROM tbl_assetwriteoff left join tbl_assetwriteoffdetails on assetwriteoff_pid=assetwriteoff_fid where tbl_assetwriteoff.company_fid=" + Users.CompanyId;
                    orderBy = "  group by assetwriteoff_pid order by assetwriteoffdate";
                }
                // The write-off date range uses between, inclusive at both ends; a lone start uses
                // >=.
                if (hashtable.ContainsKey("writeofffrom") && hashtable.ContainsKey("writeoffto"))
                {
                    this.sqlData = string.Concat(new string[]
                    {
                        this.sqlData,
                        " and (assetwriteoffdate between '",
                        DataTier.yymmdd(C.Str(hashtable["writeofffrom"])),
                        "' and '",
                        DataTier.yymmdd(C.Str(hashtable["writeoffto"])),
                        "')"
                    });
                }
                else if (hashtable.ContainsKey("writeofffrom"))
                {
                    this.sqlData = this.sqlData + " and assetwriteoffdate >='" + DataTier.yymmdd(C.Str(hashtable["writeofffrom"])) + "'";
                }
                // writeofftype is escaped with MySqlHelper.EscapeString before quoting. It is
                // compared with the raw stored code such as W, not with the label the CASE
                // produces.
                if (hashtable.Contains("writeofftype"))
                {
                    this.sqlData = this.sqlData + " and type = '" + MySqlHelper.EscapeString(C.Str(hashtable["writeofftype"])) + "'";
                }
                // subfilterids selects write-off documents by assetwriteoff_pid.
                if (hashtable.Contains("subfilterids"))
                {
                    this.sqlData = string.Concat(new object[]
                    {
                        this.sqlData,
                        " and assetwriteoff_pid in (",
                        hashtable["subfilterids"],
                        ")"
                    });
                }
                this.sqlData += orderBy;
                dsReports ds = new dsReports();
                this.FillDataset(ref ds, "dtWriteOff");
                int count = ds.Tables[0].Rows.Count;
                DataRow row = ds.Tables["dtCommon"].NewRow();
                row["companyname"] = Users.CompanyName;
                // Period header, same pattern as sales: both bounds give a from/to label, a lone
                // start gives "upto".
                if (hashtable.ContainsKey("writeofffrom") && hashtable.ContainsKey("writeoffto"))
                {
                    row["periodname"] = "For period from " + C.Str(hashtable["writeofffrom"]) + " to " + C.Str(hashtable["writeoffto"]);
                    row["datefrom"] = hashtable["writeofffrom"];
                    row["dateto"] = hashtable["writeoffto"];
                }
                else if (hashtable.ContainsKey("writeofffrom"))
                {
                    row["datefrom"] = hashtable["writeofffrom"];
                    row["periodname"] = "For period upto " + C.Str(hashtable["writeofffrom"]);
                }
                else
                {
                    row["periodname"] = "";
                }
                if (hashtable.ContainsKey("amountinwords"))
                {
                    row["amountinwords"] = Users.Currency + " ( in " + C.Str(hashtable["amountinwords"]).ToLower() + "s )";
                }
                if (hashtable.ContainsKey("amount"))
                {
                    row["amount"] = hashtable["amount"];
                }
                ds.Tables["dtCommon"].Rows.Add(row);
                return ds;
            }
            // Insurance report. Three independent date filters can stack, each adding its own
            // "and" clause: the expiry pair on insuranceupto, the insurancefromdt/insurancetodt
            // pair also on insuranceupto, and the document-date pair on assetinsurancedocdate.
            if (C.Str(hashtable["type"]) == "insurance")
            {
                this.sqlData = "";
                string book = "";
                string filterIds = "";
                string orderBy = "";
                if (hashtable.Contains("commonfilterids"))
                {
                    book = C.Str(hashtable["book"]);
                    filterIds = C.Str(hashtable["commonfilterids"]);
                }
                int divisor = 1;
                if (hashtable.Contains("amount"))
                {
                    divisor = Convert.ToInt32(hashtable["amount"].ToString());
                }
                if (C.Str(hashtable["reptype"]) == "WithDetails")
                {
                    this.uni = "1111";
                    // Per-asset insurance lines with cost, insured value and premium scaled by the
                    // divisor. The asset id filter for this type is added later, after the date
                    // filters.
                    this.sqlData = "select assetinsurance_pid,(round(ifnull(cost,0)/" + divisor + ",2))as cost,asset_fid,assetdetail_pid,assetcode,assetdetaildescription as assetdescription, purchasedate, concat(round(quantity,0),' ',ifnull(measurementunitname,'')) as quantity,assetinsurancedocno,assetinsurancedocdate,insuranceauthority_fid,insurancefrom,insuranceupto,(round(ifnull(insurancevalue/" + divisor + ",0),2)) as insurancevalue,(round(ifnull(insurancepremium/" + divisor + ",0),2)) as insurancepremium,policyno  from tbl_assetinsurance left join  tbl_assetinsurancedetails on assetinsurance_pid=assetinsurance_fid left join tbl_assetdetails on assetdetail_pid=tbl_assetinsurancedetails.assetdetail_fid  left join tbl_assets  on asset_pid=asset_fid left join tbl_assetcost on  assetdetail_pid= tbl_assetcost.assetdetail_fid and tbl_assetcost.book_fid ='" + book + "' left join tbl_measurementunit on  measurementunit_pid=measurementunit_fid  where tbl_assetinsurance.company_fid=" + Users.CompanyId;
                    orderBy = " order by assetinsurancedocdate";
                }
                else if (C.Str(hashtable["reptype"]) == "WithoutDetails")
                {
                    this.uni = "1112";
                    // The summary returns one row per insurance document and also joins
                    // tbl_insuranceauthority to bring in the authority name.
                    this.sqlData = "SELECT count(assetinsurancedetail_pid) as assetcount, assetinsurance_pid,assetinsurancedocno, assetinsurancedocdate,insuranceauthority_fid,insuranceauthorityname, insurancefrom,insuranceupto,(round(ifnull(insurancevalue/" + divisor + ",0),2)) as insurancevalue, (round(ifnull(insurancepremium/" + divisor + ",0),2)) as insurancepremium,policyno,insuranceremarks FROM tbl_assetinsurance left join tbl_assetinsurancedetails on assetinsurance_pid=assetinsurance_fid left join tbl_insuranceauthority on insuranceauthority_fid = insuranceauthority_pid where tbl_assetinsurance.company_fid=" + Users.CompanyId;
                    orderBy = " group by assetinsurance_pid order by assetinsurancedocdate";
                }
                // Expiry mode applies only when an expiry entry exists. With both bounds,
                // insuranceupto must fall between them. With only insurancefrom, it selects cover
                // ending on or before that date.
                if (hashtable.Contains("expiry"))
                {
                    if (hashtable.Contains("insurancefrom") && hashtable.Contains("insuranceto"))
                    {
                        this.sqlData = string.Concat(new string[]
                        {
                            this.sqlData,
                            " and (insuranceupto between '",
                            DataTier.yymmdd(hashtable["insurancefrom"].ToString()),
                            "' and '",
                            DataTier.yymmdd(hashtable["insuranceto"].ToString()),
                            "')"
                        });
                    }
                    else if (hashtable.Contains("insurancefrom"))
                    {
                        this.sqlData = this.sqlData + " and insuranceupto <= '" + DataTier.yymmdd(hashtable["insurancefrom"].ToString()) + "'";
                    }
                }
                // The second insuranceupto pair works the same way, with between for two bounds
                // and <= for a lone start. It applies whether or not expiry mode is on.
                if (hashtable.Contains("insurancefromdt") && hashtable.Contains("insurancetodt"))
                {
                    this.sqlData = string.Concat(new string[]
                    {
                        this.sqlData,
                        " and (insuranceupto between '",
                        DataTier.yymmdd(hashtable["insurancefromdt"].ToString()),
                        "' and '",
                        DataTier.yymmdd(hashtable["insurancetodt"].ToString()),
                        "')"
                    });
                }
                else if (hashtable.Contains("insurancefromdt"))
                {
                    this.sqlData = this.sqlData + " and insuranceupto <= '" + DataTier.yymmdd(hashtable["insurancefromdt"].ToString()) + "'";
                }
                // Document-date filter. Both bounds give between; a lone start gives >=; a lone
                // end adds no condition at all.
                if (hashtable.Contains("insurancedocfrom") || hashtable.Contains("insurancedocto"))
                {
                    if (hashtable.Contains("insurancedocto") && hashtable.Contains("insurancedocfrom"))
                    {
                        this.sqlData = string.Concat(new string[]
                        {
                            this.sqlData,
                            " and (assetinsurancedocdate between '",
                            DataTier.yymmdd(hashtable["insurancedocfrom"].ToString()),
                            "' and '",
                            DataTier.yymmdd(hashtable["insurancedocto"].ToString()),
                            "') "
                        });
                    }
                    else if (hashtable.Contains("insurancedocfrom"))
                    {
                        this.sqlData = this.sqlData + " and assetinsurancedocdate >= '" + DataTier.yymmdd(hashtable["insurancedocfrom"].ToString()) + "' ";
                    }
                }
                // The policy number is escaped and matched exactly, not as a prefix.
                if (hashtable.Contains("insurancepolicyno"))
                {
                    this.sqlData = string.Concat(new object[]
                    {
                        this.sqlData,
                        " and policyno='",
                        MySqlHelper.EscapeString(C.Str(hashtable["insurancepolicyno"])),
                        "'"
                    });
                }
                // This asset filter also requires the key to exist, so a missing commonfilterids
                // skips the filter just like "0" does.
                if (hashtable.Contains("commonfilterids") && C.Str(hashtable["commonfilterids"]) != "0")
                {
                    this.sqlData = this.sqlData + " and assetdetail_pid in (" + filterIds + ")";
                }
                if (hashtable.Contains("subfilterids"))
                {
                    this.sqlData = string.Concat(new object[]
                    {
                        this.sqlData,
                        " and assetinsurance_pid in (",
                        hashtable["subfilterids"],
                        ")"
                    });
                }
                this.sqlData += orderBy;
                dsReports ds = new dsReports();
                this.FillDataset(ref ds, "dtInsurance");
                int count = ds.Tables[0].Rows.Count;
                DataRow row = ds.Tables["dtCommon"].NewRow();
                row["companyname"] = Users.CompanyName;
                // In expiry mode the header stores the exptype text in periodname and a composed
                // "For period from ... to ..." text in datefrom, instead of a date. Otherwise the
                // usual from/to or "upto" labels apply.
                if (hashtable.ContainsKey("expiry"))
                {
                    row["periodname"] = C.Str(hashtable["exptype"]);
                    row["datefrom"] = "For period from " + C.Str(hashtable["insurancefrom"]) + " to " + C.Str(hashtable["insuranceto"]);
                }
                else if (hashtable.ContainsKey("insurancefromdt") && hashtable.ContainsKey("insurancetodt"))
                {
                    row["periodname"] = "For period from " + C.Str(hashtable["insurancefromdt"]) + " to " + C.Str(hashtable["insurancetodt"]);
                    row["datefrom"] = hashtable["insurancefromdt"];
                    row["dateto"] = hashtable["insurancetodt"];
                }
                else if (hashtable.ContainsKey("insurancefromdt"))
                {
                    row["datefrom"] = hashtable["insurancefromdt"];
                    row["periodname"] = "For period upto " + C.Str(hashtable["insurancefromdt"]);
                }
                else
                {
                    row["periodname"] = "";
                }
                if (hashtable.ContainsKey("amount"))
                {
                    row["amount"] = hashtable["amount"];
                }
                if (hashtable.ContainsKey("amountinwords"))
                {
                    row["amountinwords"] = Users.Currency + " ( in " + C.Str(hashtable["amountinwords"]).ToLower() + "s )";
                }
                ds.Tables["dtCommon"].Rows.Add(row);
                return ds;
            }
            // Verification report in the same two shapes. The summary returns only the count, id
            // and date of each verification, so it carries no money columns.
            if (C.Str(hashtable["type"]) == "verification")
            {
                this.sqlData = "";
                string book = "";
                string filterIds = "";
                string orderBy = "";
                if (hashtable.Contains("commonfilterids"))
                {
                    book = C.Str(hashtable["book"]);
                    filterIds = C.Str(hashtable["commonfilterids"]);
                }
                int divisor = 1;
                if (hashtable.Contains("amount"))
                {
                    divisor = Convert.ToInt32(hashtable["amount"].ToString());
                }
                if (C.Str(hashtable["reptype"]) == "WithDetails")
                {
                    // Detail rows carry cost scaled by the divisor, plus the verification date,
                    // remarks and who performed it.
                    this.sqlData = "SELECT assetverification_pid,(round(ifnull(cost,0)/" + divisor + ",2)) as cost,asset_fid,assetdetail_pid,assetcode,assetdetaildescription as assetdescription, purchasedate, concat(round(quantity,0),' ',ifnull(measurementunitname,'')) as quantity, assetverificationdate,assetverificationremarks, assetverificationdoneby from tbl_assetverification left join tbl_assetverificationdetail on assetverification_pid=assetverification_fid left join tbl_assetdetails on tbl_assetverificationdetail.assetdetail_fid =assetdetail_pid left join tbl_assets on  asset_pid = asset_fid left join tbl_assetcost on tbl_assetcost.assetdetail_fid= assetdetail_pid and tbl_assetcost.book_fid = '" + book + "' left join tbl_measurementunit on measurementunit_pid=measurementunit_fid  where tbl_assetverification.company_fid=" + Users.CompanyId;
                    if (C.Str(hashtable["commonfilterids"]) != "0")
                    {
                        this.sqlData = this.sqlData + " and assetdetail_pid in (" + filterIds + ")";
                    }
                    orderBy = " order by assetverificationdate";
                }
                else if (C.Str(hashtable["reptype"]) == "WithoutDetails")
                {
                    this.sqlData = "SELECT count(assetverificationdetail_pid) as assetcount,assetverification_pid,assetverificationdate FROM tbl_assetverification left join tbl_assetverificationdetail on assetverification_pid=assetverification_fid where  tbl_assetverification.company_fid=" + Users.CompanyId;
                    orderBy = "  group by assetverification_pid order by assetverificationdate";
                }
                // The verification-date range uses between; a lone start uses >=.
                if (hashtable.ContainsKey("verificationfrom") && hashtable.ContainsKey("verificationto"))
                {
                    this.sqlData = string.Concat(new string[]
                    {
                        this.sqlData,
                        " and (assetverificationdate between '",
                        DataTier.yymmdd(C.Str(hashtable["verificationfrom"])),
                        "' and '",
                        DataTier.yymmdd(C.Str(hashtable["verificationto"])),
                        "')"
                    });
                }
                else if (hashtable.ContainsKey("verificationfrom"))
                {
                    this.sqlData = this.sqlData + " and assetverificationdate >='" + DataTier.yymmdd(C.Str(hashtable["verificationfrom"])) + "'";
                }
                // subfilterids selects verifications by assetverification_pid.
                if (hashtable.Contains("subfilterids"))
                {
                    this.sqlData = string.Concat(new object[]
                    {
                        this.sqlData,
                        " and assetverification_pid in (",
                        hashtable["subfilterids"],
                        ")"
                    });
                }
                this.sqlData += orderBy;
                dsReports ds = new dsReports();
                this.FillDataset(ref ds, "dtVerification");
                int count = ds.Tables[0].Rows.Count;
                DataRow row = ds.Tables["dtCommon"].NewRow();
                row["companyname"] = Users.CompanyName;
                // Period header, same from/to and "upto" pattern as the other transaction reports.
                if (hashtable.ContainsKey("verificationfrom") && hashtable.ContainsKey("verificationto"))
                {
                    row["periodname"] = "For period from " + C.Str(hashtable["verificationfrom"]) + " to " + C.Str(hashtable["verificationto"]);
                    row["datefrom"] = hashtable["verificationfrom"];
                    row["dateto"] = hashtable["verificationto"];
                }
                else if (hashtable.ContainsKey("verificationfrom"))
                {
                    row["datefrom"] = hashtable["verificationfrom"];
                    row["periodname"] = "For period upto " + C.Str(hashtable["verificationfrom"]);
                }
                else
                {
                    row["periodname"] = "";
                }
                if (hashtable.ContainsKey("amountinwords"))
                {
                    row["amountinwords"] = Users.Currency + " ( in " + C.Str(hashtable["amountinwords"]).ToLower() + "s )";
                }
                if (hashtable.ContainsKey("amount"))
                {
                    row["amount"] = hashtable["amount"];
                }
                ds.Tables["dtCommon"].Rows.Add(row);
                return ds;
            }
            // Report on amc records, built in the same two shapes, with expiry, document number
            // and date filters similar to insurance.
            if (C.Str(hashtable["type"]) == "amc")
            {
                this.sqlData = "";
                string book = "";
                string filterIds = "";
                string orderBy = "";
                // The divisor starts at 1. When an amount entry exists it is read through C.Int
                // rather than Convert.ToInt32.
                int divisor = 1;
                if (hashtable.Contains("commonfilterids"))
                {
                    book = C.Str(hashtable["book"]);
                    filterIds = C.Str(hashtable["commonfilterids"]);
                }
                if (hashtable.Contains("amount"))
                {
                    divisor = C.Int(hashtable["amount"].ToString());
                }
                if (C.Str(hashtable["reptype"]) == "WithDetails")
                {
                    // The detail query exposes amcamount under the alias totalsum, the alias the
                    // summary query also uses, so both shapes fill the same column. Rows are
                    // ordered by the end date amcupto.
                    this.sqlData = "select assetamc_pid,(round(ifnull(cost,0)/" + divisor + ",2)) as cost,(round(ifnull(amcamount,0)/" + divisor + ",2))as totalsum,asset_fid,assetdetail_pid,assetcode,assetdetaildescription as assetdescription, purchasedate,concat(round(quantity,0),' ',ifnull(measurementunitname,'')) as quantity, amcdocno, amcdocdate, amcfrom,amcupto, amcremarks from tbl_assetamc left join tbl_assetamcdetails on assetamc_pid=assetamc_fid  left join tbl_assetdetails on tbl_assetamcdetails.assetdetail_fid=assetdetail_pid left join tbl_assets on asset_fid = asset_pid left join tbl_assetcost on  assetdetail_pid=tbl_assetcost.assetdetail_fid and tbl_assetcost.book_fid = '" + book + "' left join tbl_measurementunit on measurementunit_pid=measurementunit_fid where tbl_assetamc.company_fid=" + Users.CompanyId;
                    orderBy = " order by amcupto";
                }
                else if (C.Str(hashtable["reptype"]) == "WithoutDetails")
                {
                    // One summary row per amc document. The company id is quoted in this query,
                    // and the group by and order go into orderBy for appending last.
                    this.sqlData = string.Concat(new object[]
                    {
                        "select count(assetAMCdetails_pid) as assetcount,(round(ifnull(amcamount,0)/",
                        divisor,
                        ",2))as totalsum,assetamc_pid,amcupto,amcdocno,amcfrom,amcdocdate,amcremarks from tbl_assetamc left join tbl_assetamcdetails on assetamc_pid=assetamc_fid where tbl_assetamc.company_fid='",
                        Users.CompanyId,
                        "'"
                    });
                    orderBy = "  group by assetamc_pid order by amcdocdate";
                }
                // Expiry mode on amcupto: between for both bounds, or <= for a lone amcfrom.
                if (hashtable.Contains("expiry"))
                {
                    if (hashtable.Contains("amcfrom") && hashtable.Contains("amcto"))
                    {
                        this.sqlData = string.Concat(new string[]
                        {
                            this.sqlData,
                            " and (amcupto between '",
                            DataTier.yymmdd(hashtable["amcfrom"].ToString()),
                            "' and '",
                            DataTier.yymmdd(hashtable["amcto"].ToString()),
                            "')"
                        });
                    }
                    else if (hashtable.Contains("amcfrom"))
                    {
                        this.sqlData = this.sqlData + " and amcupto <= '" + DataTier.yymmdd(hashtable["amcfrom"].ToString()) + "'";
                    }
                }
                // Document number is a prefix match. The escaped text is followed by % inside
                // LIKE, so "AM1" matches AM1, AM10 and AM1-B.
                if (hashtable.Contains("amcdocno"))
                {
                    this.sqlData = this.sqlData + " and amcdocno like '" + MySqlHelper.EscapeString(hashtable["amcdocno"].ToString()) + "%' ";
                }
                // Document-date filter. Both bounds give between; a lone start gives >=; a lone
                // end adds nothing.
                if (hashtable.Contains("amcdocfrom") || hashtable.Contains("amcdocto"))
                {
                    if (hashtable.Contains("amcdocto") && hashtable.Contains("amcdocfrom"))
                    {
                        this.sqlData = string.Concat(new string[]
                        {
                            this.sqlData,
                            " and (amcdocdate between '",
                            DataTier.yymmdd(hashtable["amcdocfrom"].ToString()),
                            "' and '",
                            DataTier.yymmdd(hashtable["amcdocto"].ToString()),
                            "') "
                        });
                    }
                    else if (hashtable.Contains("amcdocfrom"))
                    {
                        this.sqlData = this.sqlData + " and amcdocdate >= '" + DataTier.yymmdd(hashtable["amcdocfrom"].ToString()) + "' ";
                    }
                }
                // The amcfromdt/amctodt pair also filters amcupto and applies regardless of expiry
                // mode.
                if (hashtable.Contains("amcfromdt") && hashtable.Contains("amctodt"))
                {
                    this.sqlData = string.Concat(new string[]
                    {
                        this.sqlData,
                        " and (amcupto between '",
                        DataTier.yymmdd(hashtable["amcfromdt"].ToString()),
                        "' and '",
                        DataTier.yymmdd(hashtable["amctodt"].ToString()),
                        "') "
                    });
                }
                else if (hashtable.Contains("amcfromdt"))
                {
                    this.sqlData = this.sqlData + " and amcupto <= '" + DataTier.yymmdd(hashtable["amcfromdt"].ToString()) + "' ";
                }
                // The asset filter requires the key to exist and to differ from "0", as in
                // insurance.
                if (hashtable.Contains("commonfilterids") && C.Str(hashtable["commonfilterids"]) != "0")
                {
                    this.sqlData = this.sqlData + " and assetdetail_pid in (" + filterIds + ")";
                }
                if (hashtable.Contains("subfilterids"))
                {
                    this.sqlData = string.Concat(new object[]
                    {
                        this.sqlData,
                        " and assetamc_pid in (",
                        hashtable["subfilterids"],
                        ")"
                    });
                }
                this.sqlData += orderBy;
                dsReports ds = new dsReports();
                this.FillDataset(ref ds, "dtAmc");
                DataRow row = ds.Tables["dtCommon"].NewRow();
                row["companyname"] = Users.CompanyName;
                // Header mirrors insurance: in expiry mode, exptype goes into periodname and the
                // range text into datefrom.
                if (hashtable.ContainsKey("expiry"))
                {
                    row["periodname"] = C.Str(hashtable["exptype"]);
                    row["datefrom"] = "For period from " + C.Str(hashtable["amcfrom"]) + " to " + C.Str(hashtable["amcto"]);
                }
                else if (hashtable.ContainsKey("amcfromdt") && hashtable.ContainsKey("amctodt"))
                {
                    row["periodname"] = "For period from " + C.Str(hashtable["amcfromdt"]) + " to " + C.Str(hashtable["amctodt"]);
                    row["datefrom"] = hashtable["amcfromdt"];
                    row["dateto"] = hashtable["amctodt"];
                }
                else if (hashtable.ContainsKey("amcfromdt"))
                {
                    row["datefrom"] = hashtable["amcfromdt"];
                    row["periodname"] = "For period upto " + C.Str(hashtable["amcfromdt"]);
                }
                else
                {
                    row["periodname"] = "";
                }
                if (hashtable.ContainsKey("amount"))
                {
                    row["amount"] = hashtable["amount"];
                }
                if (hashtable.ContainsKey("amountinwords"))
                {
                    row["amountinwords"] = Users.Currency + " ( in " + C.Str(hashtable["amountinwords"]).ToLower() + "s )";
                }
                ds.Tables["dtCommon"].Rows.Add(row);
                return ds;
            }
            // Warranty report read straight from asset details rather than from a transaction
            // table. The amount entry is required here: without it hashtable["amount"] is null and
            // ToString throws NullReferenceException.
            if (C.Str(hashtable["type"]) == "warranty")
            {
                this.sqlData = "";
                string book = "";
                string filterIds = "";
                int divisor = Convert.ToInt32(hashtable["amount"].ToString());
                if (hashtable.Contains("commonfilterids"))
                {
                    book = C.Str(hashtable["book"]);
                    filterIds = C.Str(hashtable["commonfilterids"]);
                }
                // The dataset and its header row are created before the query text. The header is
                // filled after FillDataset, whichever date branch built the query.
                dsReports ds = new dsReports();
                DataRow row = ds.Tables["dtCommon"].NewRow();
                // warrantytype 1 shows "Short", 2 shows "Long", and anything else shows empty.
                // With both bounds, warrantyupto must lie between them.
                if (hashtable.Contains("warrantyfrom") && hashtable.Contains("warrantyto"))
                {
                    this.sqlData = string.Concat(new object[]
                    {
                        "select (round(ifnull(cost,0)/",
                        divisor,
                        ",2)) as cost,asset_pid,assetdetail_pid,assetcode,assetdetaildescription as assetdescription,purchasedate,concat(round(quantity,0),' ',ifnull(measurementunitname,'')) as quantity,docno,docdate,manufacturername,(select case WHEN warrantytype = 1 THEN 'Short' WHEN warrantytype = 2 THEN 'Long' ELSE '' END ) as warrantytype,warrantyupto from tbl_assetdetails left join tbl_assets on asset_pid=asset_fid left join tbl_assetcost on assetdetail_pid=tbl_assetcost.assetdetail_fid and tbl_assetcost.book_fid  ='",
                        book,
                        "' left join tbl_measurementunit on measurementunit_pid=measurementunit_fid left join tbl_manufacturer on manufacturer_fid=manufacturer_pid where warrantyupto between '",
                        DataTier.yymmdd(hashtable["warrantyfrom"].ToString()),
                        "' and '",
                        DataTier.yymmdd(hashtable["warrantyto"].ToString()),
                        "'"
                    });
                    // The asset id filter is added inside each date branch, directly after the
                    // where clause it extends.
                    if (C.Str(hashtable["commonfilterids"]) != "0")
                    {
                        this.sqlData = this.sqlData + " and assetdetail_pid in (" + filterIds + ")";
                    }
                }
                else if (hashtable.Contains("warrantyfrom"))
                {
                    this.sqlData = string.Concat(new string[]
                    {
                        "select (round(ifnull(cost,0)/",
                        divisor.ToString(),
                        ",2)) as cost,asset_pid,assetdetail_pid,assetcode,assetdetaildescription as assetdescription,purchasedate,concat(round(quantity,0),' ',ifnull(measurementunitname,'')) as quantity,docno,docdate,manufacturername,(select case WHEN warrantytype = 1 THEN 'Short' WHEN warrantytype = 2 THEN 'Long' ELSE '' END ) as warrantytype,warrantyupto from tbl_assetdetails left join tbl_assets on asset_pid=asset_fid left join tbl_assetcost on assetdetail_pid=tbl_assetcost.assetdetail_fid and tbl_assetcost.book_fid  ='",
                        book,
                        "' left join tbl_measurementunit on measurementunit_pid=measurementunit_fid left join tbl_manufacturer on manufacturer_fid=manufacturer_pid where warrantyupto > '",
                        DataTier.yymmdd(hashtable["warrantyfrom"].ToString()),
                        "'"
                    });
                    if (C.Str(hashtable["commonfilterids"]) != "0")
                    {
                        this.sqlData = this.sqlData + " and assetdetail_pid in (" + filterIds + ")";
                    }
                }
                this.FillDataset(ref ds, "dtWarranty");
                // The header always takes exptype as periodname and composes a from/to text into
                // datefrom; amount is copied as given rather than as the parsed divisor.
                row["periodname"] = C.Str(hashtable["exptype"]);
                row["datefrom"] = "For period from " + C.Str(hashtable["warrantyfrom"]) + " to " + C.Str(hashtable["warrantyto"]);
                row["companyname"] = Users.CompanyName;
                row["amount"] = hashtable["amount"];
                row["amountinwords"] = Users.Currency + " ( in " + C.Str(hashtable["amountinwords"]).ToLower() + "s )";
                ds.Tables["dtCommon"].Rows.Add(row);
                return ds;
            }
            // Block-wise schedule for one period from tbl_assetblockbalances. It uses comma joins,
            // with all join conditions in the where clause. Every money column is divided by
            // amount and rounded to two places, and capital is a constant 0 column. periodid is
            // appended unquoted as the last comparison.
            if (C.Str(hashtable["type"]) == "ScheduleITA")
            {
                this.sqlData = "";
                int divisor = C.Int(hashtable["amount"]);
                // excludezerodep "1" adds blockdepreciation>0, which drops blocks with no
                // depreciation. The two query texts differ only in that condition.
                if (C.Str(hashtable["excludezerodep"]) == "1")
                {
                    this.sqlData = string.Concat(new object[]
                    {
                        "SELECT headblock_pid,block_pid,headblockname,blockname,deprate,(round(IFNULL(opwdv,0) / ",
                        divisor,
                        ",2)) as opwdv,(round(IFNULL(blockcostaddition180more,0) / ",
                        divisor,
                        ",2)) as blockcostaddition180more,(round(IFNULL(blockcostaddition180less,0) / ",
                        divisor,
                        ",2)) as blockcostaddition180less,(round(IFNULL(blocksaleoutof180more,0) / ",
                        divisor,
                        ",2)) as blocksaleoutof180more,(round(IFNULL(blocksaleoutof180less,0) / ",
                        divisor,
                        ",2)) as blocksaleoutof180less,(round(IFNULL(depreciationfullrate,0) / ",
                        divisor,
                        ",2)) as depreciationfullrate,(round(IFNULL(depreciationhalfrate,0) / ",
                        divisor,
                        ",2)) as depreciationhalfrate,(round(IFNULL(addldepreciationfullrate,0) / ",
                        divisor,
                        ",2)) as addldepreciationfullrate,(round(IFNULL(addldepreciationhalfrate,0) / ",
                        divisor,
                        ",2)) as addldepreciationhalfrate,(round(IFNULL(blockclosingbal,0) / ",
                        divisor,
                        ",2)) as blockclosingbal,0 as capital FROM tbl_headblock ,tbl_block,tbl_blockdetails,tbl_assetblockbalances where headblock_pid=headblock_fid and block_pid=tbl_blockdetails.block_fid and tbl_assetblockbalances.block_fid=block_pid and blockdepreciation>0 and tbl_assetblockbalances.period_fid=tbl_blockdetails.period_fid and tbl_assetblockbalances.period_fid=",
                        hashtable["periodid"]
                    });
                }
                else
                {
                    this.sqlData = string.Concat(new object[]
                    {
                        "SELECT headblock_pid,block_pid,headblockname,blockname,deprate,(round(IFNULL(opwdv,0) / ",
                        divisor,
                        ",2)) as opwdv,(round(IFNULL(blockcostaddition180more,0) / ",
                        divisor,
                        ",2)) as blockcostaddition180more,(round(IFNULL(blockcostaddition180less,0) / ",
                        divisor,
                        ",2)) as blockcostaddition180less,(round(IFNULL(blocksaleoutof180more,0) / ",
                        divisor,
                        ",2)) as blocksaleoutof180more,(round(IFNULL(blocksaleoutof180less,0) / ",
                        divisor,
                        ",2)) as blocksaleoutof180less,(round(IFNULL(depreciationfullrate,0) / ",
                        divisor,
                        ",2)) as depreciationfullrate,(round(IFNULL(depreciationhalfrate,0) / ",
                        divisor,
                        ",2)) as depreciationhalfrate,(round(IFNULL(addldepreciationfullrate,0) / ",
                        divisor,
                        ",2)) as addldepreciationfullrate,(round(IFNULL(addldepreciationhalfrate,0) / ",
                        divisor,
                        ",2)) as addldepreciationhalfrate,(round(IFNULL(blockclosingbal,0) / ",
                        divisor,
                        ",2)) as blockclosingbal,0 as capital FROM tbl_headblock ,tbl_block,tbl_blockdetails,tbl_assetblockbalances where headblock_pid=headblock_fid and block_pid=tbl_blockdetails.block_fid and tbl_assetblockbalances.block_fid=block_pid and tbl_assetblockbalances.period_fid=tbl_blockdetails.period_fid and tbl_assetblockbalances.period_fid=",
                        hashtable["periodid"]
                    });
                }
                // Rows go to dtITA. The header labels the period as " For financial year from "
                // plus the periodname entry and copies datefrom and dateto as given.
                dsReports ds = new dsReports();
                this.FillDataset(ref ds, "dtITA");
                DataRow row = ds.Tables["dtCommon"].NewRow();
                row["companyname"] = Users.CompanyName;
                row["amountinwords"] = Users.Currency + " ( in " + C.Str(hashtable["amountinwords"]).ToLower() + "s )";
                row["amount"] = divisor;
                row["periodname"] = " For financial year from " + hashtable["periodname"];
                row["datefrom"] = C.Str(hashtable["datefrom"]);
                row["dateto"] = C.Str(hashtable["dateto"]);
                ds.Tables["dtCommon"].Rows.Add(row);
                return ds;
            }
            // Same as ScheduleITA, with blockforfullrate and blockforhalfrate columns added; it
            // fills dtITA_ITR6.
            if (C.Str(hashtable["type"]) == "ScheduleITAITR6")
            {
                this.sqlData = "";
                int divisor = C.Int(hashtable["amount"]);
                // The "1" value of excludezerodep again adds blockdepreciation>0; otherwise the
                // two queries are identical.
                if (C.Str(hashtable["excludezerodep"]) == "1")
                {
                    this.sqlData = string.Concat(new object[]
                    {
                        "select headblock_pid,block_pid,headblockname,blockname,deprate,(round(IFNULL(opwdv,0) / ",
                        divisor,
                        ",2)) as opwdv,(round(IFNULL(blockcostaddition180more,0) / ",
                        divisor,
                        ",2)) as blockcostaddition180more,(round(IFNULL(blockcostaddition180less,0) / ",
                        divisor,
                        ",2)) as blockcostaddition180less,(round(IFNULL(blocksaleoutof180more,0) / ",
                        divisor,
                        ",2)) as blocksaleoutof180more,(round(IFNULL(blocksaleoutof180less,0) / ",
                        divisor,
                        ",2)) as blocksaleoutof180less,(round(IFNULL(depreciationfullrate,0) / ",
                        divisor,
                        ",2)) as depreciationfullrate,(round(IFNULL(depreciationhalfrate,0) / ",
                        divisor,
                        ",2)) as depreciationhalfrate,(round(IFNULL(blockforfullrate,0) / ",
                        divisor,
                        ",2)) as blockforfullrate,(round(IFNULL(blockforhalfrate,0) / ",
                        divisor,
                        ",2)) as blockforhalfrate,(round(IFNULL(addldepreciationfullrate,0) / ",
                        divisor,
                        ",2)) as addldepreciationfullrate,(round(IFNULL(addldepreciationhalfrate,0) / ",
                        divisor,
                        ",2)) as addldepreciationhalfrate,(round(IFNULL(blockclosingbal,0) / ",
                        divisor,
                        ",2)) as blockclosingbal,0 as capital FROM tbl_headblock ,tbl_block,tbl_blockdetails,tbl_assetblockbalances where headblock_pid=headblock_fid and block_pid=tbl_blockdetails.block_fid and blockdepreciation>0 and tbl_assetblockbalances.block_fid=block_pid and tbl_assetblockbalances.period_fid=tbl_blockdetails.period_fid and tbl_assetblockbalances.period_fid=",
                        hashtable["periodid"]
                    });
                }
                else
                {
                    this.sqlData = string.Concat(new object[]
                    {
                        "select headblock_pid,block_pid,headblockname,blockname,deprate,(round(IFNULL(opwdv,0) / ",
                        divisor,
                        ",2)) as opwdv,(round(IFNULL(blockcostaddition180more,0) / ",
                        divisor,
                        ",2)) as blockcostaddition180more,(round(IFNULL(blockcostaddition180less,0) / ",
                        divisor,
                        ",2)) as blockcostaddition180less,(round(IFNULL(blocksaleoutof180more,0) / ",
                        divisor,
                        ",2)) as blocksaleoutof180more,(round(IFNULL(blocksaleoutof180less,0) / ",
                        divisor,
                        ",2)) as blocksaleoutof180less,(round(IFNULL(depreciationfullrate,0) / ",
                        divisor,
                        ",2)) as depreciationfullrate,(round(IFNULL(depreciationhalfrate,0) / ",
                        divisor,
                        ",2)) as depreciationhalfrate,(round(IFNULL(blockforfullrate,0) / ",
                        divisor,
                        ",2)) as blockforfullrate,(round(IFNULL(blockforhalfrate,0) / ",
                        divisor,
                        ",2)) as blockforhalfrate,(round(IFNULL(addldepreciationfullrate,0) / ",
                        divisor,
                        ",2)) as addldepreciationfullrate,(round(IFNULL(addldepreciationhalfrate,0) / ",
                        divisor,
                        ",2)) as addldepreciationhalfrate,(round(IFNULL(blockclosingbal,0) / ",
                        divisor,
                        ",2)) as blockclosingbal,0 as capital FROM tbl_headblock ,tbl_block,tbl_blockdetails,tbl_assetblockbalances where headblock_pid=headblock_fid and block_pid=tbl_blockdetails.block_fid and tbl_assetblockbalances.block_fid=block_pid and tbl_assetblockbalances.period_fid=tbl_blockdetails.period_fid and tbl_assetblockbalances.period_fid=",
                        hashtable["periodid"]
                    });
                }
                // Header row matches ScheduleITA: company, scale, financial-year label and the
                // given dates.
                dsReports ds = new dsReports();
                this.FillDataset(ref ds, "dtITA_ITR6");
                DataRow row = ds.Tables["dtCommon"].NewRow();
                row["companyname"] = Users.CompanyName;
                row["amountinwords"] = Users.Currency + " ( in " + C.Str(hashtable["amountinwords"]).ToLower() + "s )";
                row["amount"] = divisor;
                row["periodname"] = " For financial year from " + hashtable["periodname"];
                row["datefrom"] = C.Str(hashtable["datefrom"]);
                row["dateto"] = C.Str(hashtable["dateto"]);
                ds.Tables["dtCommon"].Rows.Add(row);
                return ds;
            }
            // Every type starting with schedulebookwise runs here. The rest of the type picks the
            // grouping: none, inward type, ownership type, asset user, category, cost centre,
            // custodian, department, location or asset type. Three select bodies are built once:
            // rowSelect for per-asset detail, groupedSelect with sums per group, and prevSelect
            // for the year before periodfrom. Each grouping then prefixes its key columns and adds
            // its join.
            if (C.Str(hashtable["type"]).StartsWith("schedulebookwise"))
            {
                this.sqlData = "";
                int divisor = C.Int(hashtable["amount"]);
                // repName chooses summary or detail by substring: "without" selects groupedSelect,
                // otherwise "with" selects rowSelect. "without" contains "with", so the "without"
                // test must stay first in every grouping or summaries would be built as detail.
                string repName = C.Str(hashtable["repname"]);
                string prevQuery = "";
                // Sixty-three fragments alternate fixed SQL text with inserted values; every odd
                // index holds an inserted value (period id, amount text or formatted date).
                string[] array = new string[63];
                // CostAtStart takes progcost only from the row whose subperiod is periodfromid, so
                // only the opening subperiod contributes; every other row gives 0.
                array[0] = "(if(subperiod_fid=";
                array[1] = C.Str(hashtable["periodfromid"]);
                array[2] = ",(round(IFNULL(progcost,0) / ";
                array[3] = hashtable["amount"].ToString();
                // AdditionalCost sums cost additions plus positive value adjustments over the
                // period rows. For example, rows with addition 50 and valueadj 20, and addition 30
                // and valueadj -10, give 70 + 30 = 100 before scaling.
                array[4] = ",2)),0)) as  CostAtStart,round(sum(ifnull(costaddition,0)+if(valueadj>0,valueadj,0))/ ";
                array[5] = hashtable["amount"].ToString();
                // CostAdjust depends on whether the asset has a sale or discard dated inside the
                // period, tested by the two max(pid) subqueries. If it does, the whole carried
                // cost is taken out: opening progcost on the first subperiod, additions and
                // positive adjustments. If not, only negative write-offs and negative value
                // adjustments are taken out, turned positive.
                array[6] = ",2) as AdditionalCost,round(sum(if(((select max(assetsaledetail_pid) from tbl_assetsaledetails as asd join tbl_assetsale as asa on asd.assetsale_fid = asa.assetsale_pid and (assetsaledate between '";
                array[7] = DataTier.yymmdd(hashtable["periodfrom"].ToString());
                array[8] = "' and '";
                array[9] = DataTier.yymmdd(hashtable["periodto"].ToString());
                array[10] = "') where asd.assetdetail_fid = tbl_assetdetailbalances.assetdetail_fid) > 0 || (select max(assetdiscarddetail_pid) from tbl_assetdiscarddetails as addt join tbl_assetdiscard as ad on addt.assetdiscard_fid = ad.assetdiscard_pid and (assetdiscarddate between '";
                array[11] = DataTier.yymmdd(hashtable["periodfrom"].ToString());
                array[12] = "' and '";
                array[13] = DataTier.yymmdd(hashtable["periodto"].ToString());
                array[14] = "') where addt.assetdetail_fid = tbl_assetdetailbalances.assetdetail_fid) >0),(if(subperiod_fid=";
                array[15] = C.Str(hashtable["periodfromid"]);
                array[16] = ",IFNULL(progcost,0),0) +ifnull(costaddition,0)+if(valueadj>0,valueadj,0))/";
                array[17] = hashtable["amount"].ToString();
                array[18] = ",(if(writeoff<0,-writeoff,0)+if(valueadj<0,-valueadj,0))/";
                array[19] = hashtable["amount"].ToString();
                // DepAtStart mirrors CostAtStart, using progdep from the periodfromid subperiod
                // only.
                array[20] = ")),2) as CostAdjust, (if(subperiod_fid=";
                array[21] = C.Str(hashtable["periodfromid"]);
                array[22] = ",(round(IFNULL(progdep,0) / ";
                array[23] = hashtable["amount"].ToString();
                // DepForPeriod adds the normal, adjusted, double, triple and additional
                // depreciation of every period row.
                array[24] = ",2)),0)) as DepAtStart,(round(sum(IFNULL(depreciation,0)+IFNULL(depadj,0)+IFNULL(depdouble,0)+IFNULL(deptriple,0)+IFNULL(depaddl,0))/ ";
                array[25] = hashtable["amount"].ToString();
                // DepAdjust: for an asset sold or discarded in the period, its period depreciation
                // plus its opening progdep is taken back out; otherwise the adjustment is 0.
                array[26] = ",2)) as DepForPeriod,round(sum(if(((select max(assetsaledetail_pid) from tbl_assetsaledetails as asd join tbl_assetsale as asa on asd.assetsale_fid = asa.assetsale_pid and (assetsaledate between '";
                array[27] = DataTier.yymmdd(hashtable["periodfrom"].ToString());
                array[28] = "' and '";
                array[29] = DataTier.yymmdd(hashtable["periodto"].ToString());
                array[30] = "') where asd.assetdetail_fid = tbl_assetdetailbalances.assetdetail_fid) > 0 || (select max(assetdiscarddetail_pid) from tbl_assetdiscarddetails as addt join tbl_assetdiscard as ad on addt.assetdiscard_fid = ad.assetdiscard_pid and (assetdiscarddate between '";
                array[31] = DataTier.yymmdd(hashtable["periodfrom"].ToString());
                array[32] = "' and '";
                array[33] = DataTier.yymmdd(hashtable["periodto"].ToString());
                array[34] = "') where addt.assetdetail_fid = tbl_assetdetailbalances.assetdetail_fid) >0),(IFNULL(depreciation,0)+IFNULL(depadj,0)+IFNULL(depdouble,0)+IFNULL(deptriple,0)+IFNULL(depaddl,0) + if(subperiod_fid=";
                array[35] = C.Str(hashtable["periodfromid"]);
                array[36] = ",IFNULL(progdep,0),0))/";
                array[37] = hashtable["amount"].ToString();
                // The remaining columns are per-row balances, each scaled and rounded, with no sum
                // in this detail body.
                array[38] = ",0)),2) as DepAdjust,(round(IFNULL(openingbal,0) / ";
                array[39] = hashtable["amount"].ToString();
                array[40] = ",2)) as  openingbal,(round(IFNULL(costaddition,0) / ";
                array[41] = hashtable["amount"].ToString();
                array[42] = ",2)) as  costaddition,(round(IFNULL(salevalue,0) / ";
                array[43] = hashtable["amount"].ToString();
                array[44] = ",2)) as   salevalue, (round(IFNULL(discardvalue,0) / ";
                array[45] = hashtable["amount"].ToString();
                array[46] = ",2)) as discardvalue,(round(IFNULL(writeoff,0) / ";
                array[47] = hashtable["amount"].ToString();
                array[48] = ",2)) as writeoff, (round(IFNULL(depreciation,0) / ";
                array[49] = hashtable["amount"].ToString();
                array[50] = ",2)) as  depreciation,(round(IFNULL(closingbal,0) / ";
                array[51] = hashtable["amount"].ToString();
                array[52] = ",2)) as   closingbal,(round(IFNULL(valueadj,0) / ";
                array[53] = hashtable["amount"].ToString();
                array[54] = ",2)) as   valueadj,(round(IFNULL(depadj,0) / ";
                array[55] = hashtable["amount"].ToString();
                array[56] = ",2)) as   depadj,(round(IFNULL(depdouble,0) / ";
                array[57] = hashtable["amount"].ToString();
                array[58] = ",2)) as   depdouble,(round(IFNULL(deptriple,0) / ";
                array[59] = hashtable["amount"].ToString();
                array[60] = ",2)) as   deptriple,(round(IFNULL(depaddl,0) / ";
                array[61] = hashtable["amount"].ToString();
                // The from clause ends without a where, so each grouping can insert its own join
                // between this text and the where clause.
                array[62] = ",2)) as   depaddl,assetdetaildescription,assetdescription,assetcode,assetdetailbalance_pid, assetdetail_fid, period_fid , periodfrom, periodto from tbl_assetdetailbalances left join tbl_periods on period_fid = period_pid left join tbl_assetdetails on assetdetail_pid = assetdetail_fid left join tbl_assets on asset_pid=asset_fid ";
                string rowSelect = string.Concat(array);
                // currentWhere limits balances to one book and the current company. It keeps rows
                // whose subperiod starts within periodfrom to periodto, found by a correlated
                // lookup in tbl_subperiods.
                string currentWhere = " tbl_assetdetailbalances.book_fid  = '" + C.Str(hashtable["book"]) + "' and tbl_assetdetailbalances.company_fid = '" + Users.CompanyId + "' and ((select subperiodfrom from tbl_subperiods where subperiod_pid = tbl_assetdetailbalances.subperiod_fid) between '" + DataTier.yymmdd(hashtable["periodfrom"].ToString()) + "' and '" + DataTier.yymmdd(hashtable["periodto"].ToString()) + "')";
                // groupedSelect differs from rowSelect by wrapping CostAtStart, DepAtStart and
                // every balance column in sum, so summary queries return one total per group. It
                // ends with the same open from clause.
                string[] array2 = new string[63];
                array2[0] = "(sum(if(subperiod_fid=";
                array2[1] = C.Str(hashtable["periodfromid"]);
                array2[2] = ",(round(IFNULL(progcost,0) /  ";
                array2[3] = divisor.ToString();
                array2[4] = ",2)),0))) as  CostAtStart,round(sum(ifnull(costaddition,0)+if(valueadj>0,valueadj,0))/  ";
                array2[5] = divisor.ToString();
                array2[6] = ",2) as AdditionalCost,round(sum(if(((select max(assetsaledetail_pid) from tbl_assetsaledetails as asd join tbl_assetsale as asa on asd.assetsale_fid = asa.assetsale_pid and (assetsaledate between '";
                array2[7] = DataTier.yymmdd(hashtable["periodfrom"].ToString());
                array2[8] = "' and '";
                array2[9] = DataTier.yymmdd(hashtable["periodto"].ToString());
                array2[10] = "') where asd.assetdetail_fid = tbl_assetdetailbalances.assetdetail_fid) > 0 || (select max(assetdiscarddetail_pid) from tbl_assetdiscarddetails as addt join tbl_assetdiscard as ad on addt.assetdiscard_fid = ad.assetdiscard_pid and (assetdiscarddate between '";
                array2[11] = DataTier.yymmdd(hashtable["periodfrom"].ToString());
                array2[12] = "' and '";
                array2[13] = DataTier.yymmdd(hashtable["periodto"].ToString());
                array2[14] = "') where addt.assetdetail_fid = tbl_assetdetailbalances.assetdetail_fid) >0),(if(subperiod_fid=";
                array2[15] = C.Str(hashtable["periodfromid"]);
                array2[16] = ",IFNULL(progcost,0),0) +ifnull(costaddition,0)+if(valueadj>0,valueadj,0))/";
                array2[17] = hashtable["amount"].ToString();
                array2[18] = ",(if(writeoff<0,-writeoff,0)+if(valueadj<0,-valueadj,0))/";
                array2[19] = hashtable["amount"].ToString();
                array2[20] = ")),2) as CostAdjust, (sum(if(subperiod_fid= ";
                array2[21] = C.Str(hashtable["periodfromid"]);
                array2[22] = ",(round(IFNULL(progdep,0) /  ";
                array2[23] = divisor.ToString();
                array2[24] = ",2)),0))) as DepAtStart,round(sum(IFNULL(depreciation,0)+IFNULL(depadj,0)+IFNULL(depdouble,0)+IFNULL(deptriple,0)+IFNULL(depaddl,0))/  ";
                array2[25] = divisor.ToString();
                array2[26] = ",2) as DepForPeriod,round(sum(if(((select max(assetsaledetail_pid) from tbl_assetsaledetails as asd join tbl_assetsale as asa on asd.assetsale_fid = asa.assetsale_pid and (assetsaledate between '";
                array2[27] = DataTier.yymmdd(hashtable["periodfrom"].ToString());
                array2[28] = "' and '";
                array2[29] = DataTier.yymmdd(hashtable["periodto"].ToString());
                array2[30] = "') where asd.assetdetail_fid = tbl_assetdetailbalances.assetdetail_fid) > 0 || (select max(assetdiscarddetail_pid) from tbl_assetdiscarddetails as addt join tbl_assetdiscard as ad on addt.assetdiscard_fid = ad.assetdiscard_pid and (assetdiscarddate between '";
                array2[31] = DataTier.yymmdd(hashtable["periodfrom"].ToString());
                array2[32] = "' and '";
                array2[33] = DataTier.yymmdd(hashtable["periodto"].ToString());
                array2[34] = "') where addt.assetdetail_fid = tbl_assetdetailbalances.assetdetail_fid) >0),(IFNULL(depreciation,0)+IFNULL(depadj,0)+IFNULL(depdouble,0)+IFNULL(deptriple,0)+IFNULL(depaddl,0) + if(subperiod_fid=";
                array2[35] = C.Str(hashtable["periodfromid"]);
                array2[36] = ",IFNULL(progdep,0),0))/";
                array2[37] = hashtable["amount"].ToString();
                array2[38] = ",0)),2) as DepAdjust,(sum(round(IFNULL(openingbal,0) /  ";
                array2[39] = divisor.ToString();
                array2[40] = ",2))) as  openingbal,(sum(round(IFNULL(costaddition,0) /  ";
                array2[41] = divisor.ToString();
                array2[42] = ",2))) as  costaddition,(sum(round(IFNULL(salevalue,0) /  ";
                array2[43] = divisor.ToString();
                array2[44] = ",2))) as   salevalue, (sum(round(IFNULL(discardvalue,0) /  ";
                array2[45] = divisor.ToString();
                array2[46] = ",2))) as discardvalue,(sum(round(IFNULL(writeoff,0) /  ";
                array2[47] = divisor.ToString();
                array2[48] = ",2))) as writeoff, (sum(round(IFNULL(depreciation,0) /  ";
                array2[49] = divisor.ToString();
                array2[50] = ",2))) as  depreciation,(sum(round(IFNULL(closingbal,0) /  ";
                array2[51] = divisor.ToString();
                array2[52] = ",2))) as   closingbal,(sum(round(IFNULL(valueadj,0) /  ";
                array2[53] = divisor.ToString();
                array2[54] = ",2))) as   valueadj,(sum(round(IFNULL(depadj,0) /  ";
                array2[55] = divisor.ToString();
                array2[56] = ",2))) as   depadj,(sum(round(IFNULL(depdouble,0) /  ";
                array2[57] = divisor.ToString();
                array2[58] = ",2))) as   depdouble,(sum(round(IFNULL(deptriple,0) /  ";
                array2[59] = divisor.ToString();
                array2[60] = ",2))) as   deptriple,(sum(round(IFNULL(depaddl,0) /  ";
                array2[61] = divisor.ToString();
                array2[62] = ",2))) as   depaddl,assetdetailbalance_pid, period_fid , periodfrom, periodto from tbl_assetdetailbalances left join tbl_periods on period_fid = period_pid left join tbl_assetdetails on assetdetail_pid = assetdetail_fid left join tbl_assets on asset_pid=asset_fid ";
                string groupedSelect = string.Concat(array2);
                // prevSelect covers the prior year: subperiods starting between periodfrom minus
                // one year and the day before periodfrom. Its columns carry the Prev prefix.
                string[] array3 = new string[67];
                // PrevCostAtStart sums progcost over all prior-year rows; the current CostAtStart
                // takes it only from the opening subperiod.
                array3[0] = "(sum(round(IFNULL(progcost,0) /";
                array3[1] = divisor.ToString();
                array3[2] = ",2))) as  PrevCostAtStart,round(sum(ifnull(costaddition,0)+if(valueadj>0,valueadj,0))/  ";
                array3[3] = divisor.ToString();
                array3[4] = ",2) as PrevAdditionalCost,round(sum(if(((select max(assetsaledetail_pid) from tbl_assetsaledetails as asd join tbl_assetsale as asa on asd.assetsale_fid = asa.assetsale_pid and (assetsaledate between DATE_SUB('";
                array3[5] = DataTier.yymmdd(hashtable["periodfrom"].ToString());
                array3[6] = "', INTERVAL 1 YEAR) and DATE_SUB('";
                array3[7] = DataTier.yymmdd(hashtable["periodfrom"].ToString());
                array3[8] = "', INTERVAL 1 DAY)) where asd.assetdetail_fid = tbl_assetdetailbalances.assetdetail_fid) > 0 || (select max(assetdiscarddetail_pid) from tbl_assetdiscarddetails as addt join tbl_assetdiscard as ad on addt.assetdiscard_fid = ad.assetdiscard_pid and (assetdiscarddate between DATE_SUB('";
                array3[9] = DataTier.yymmdd(hashtable["periodfrom"].ToString());
                array3[10] = "', INTERVAL 1 YEAR) and DATE_SUB('";
                array3[11] = DataTier.yymmdd(hashtable["periodfrom"].ToString());
                // For the prior year, opening cost in the adjustment is taken from the period
                // whose periodto is the day before periodfrom. That period is looked up in
                // tbl_periods for the same book and company, with limit 1.
                array3[12] = "', INTERVAL 1 DAY)) where addt.assetdetail_fid = tbl_assetdetailbalances.assetdetail_fid) >0),(if(period_fid=(select period_pid from tbl_periods where periodto = DATE_SUB('";
                array3[13] = DataTier.yymmdd(hashtable["periodfrom"].ToString());
                array3[14] = "', INTERVAL 1 DAY) and book_fid = '";
                array3[15] = C.Str(hashtable["book"]);
                array3[16] = "'  and company_fid ='";
                array3[17] = Users.CompanyId;
                array3[18] = "' limit 1),IFNULL(progcost,0),0) +ifnull(costaddition,0)+if(valueadj>0,valueadj,0))/";
                array3[19] = hashtable["amount"].ToString();
                array3[20] = ",(if(writeoff<0,-writeoff,0)+if(valueadj<0,-valueadj,0))/";
                array3[21] = hashtable["amount"].ToString();
                array3[22] = ")),2) as PrevCostAdjust, (sum(round(IFNULL(progdep,0) /";
                array3[23] = divisor.ToString();
                array3[24] = ",2))) as PrevDepAtStart,round(sum(IFNULL(depreciation,0)+IFNULL(depadj,0)+IFNULL(depdouble,0)+IFNULL(deptriple,0)+IFNULL(depaddl,0))/  ";
                array3[25] = divisor.ToString();
                array3[26] = ",2) as PrevDepForPeriod,round(sum(if(((select max(assetsaledetail_pid) from tbl_assetsaledetails as asd join tbl_assetsale as asa on asd.assetsale_fid = asa.assetsale_pid and (assetsaledate between DATE_SUB('";
                array3[27] = DataTier.yymmdd(hashtable["periodfrom"].ToString());
                array3[28] = "', INTERVAL 1 YEAR) and DATE_SUB('";
                array3[29] = DataTier.yymmdd(hashtable["periodfrom"].ToString());
                array3[30] = "', INTERVAL 1 DAY)) where asd.assetdetail_fid = tbl_assetdetailbalances.assetdetail_fid) > 0 || (select max(assetdiscarddetail_pid) from tbl_assetdiscarddetails as addt join tbl_assetdiscard as ad on addt.assetdiscard_fid = ad.assetdiscard_pid and (assetdiscarddate between DATE_SUB('";
                array3[31] = DataTier.yymmdd(hashtable["periodfrom"].ToString());
                array3[32] = "', INTERVAL 1 YEAR) and DATE_SUB('";
                array3[33] = DataTier.yymmdd(hashtable["periodfrom"].ToString());
                // PrevDepAdjust follows the same rule as DepAdjust. A sale or discard in the prior
                // year takes back that year's depreciation plus the progdep of the period ending
                // the day before periodfrom.
                array3[34] = "', INTERVAL 1 DAY)) where addt.assetdetail_fid = tbl_assetdetailbalances.assetdetail_fid) >0),(IFNULL(depreciation,0)+IFNULL(depadj,0)+IFNULL(depdouble,0)+IFNULL(deptriple,0)+IFNULL(depaddl,0) + if(period_fid=(select period_pid from tbl_periods where periodto = DATE_SUB('";
                array3[35] = DataTier.yymmdd(hashtable["periodfrom"].ToString());
                array3[36] = "', INTERVAL 1 DAY) and book_fid = '";
                array3[37] = C.Str(hashtable["book"]);
                array3[38] = "' and company_fid ='";
                array3[39] = Users.CompanyId;
                array3[40] = "' limit 1),IFNULL(progdep,0),0))/";
                array3[41] = hashtable["amount"].ToString();
                array3[42] = ",0)),2) as PrevDepAdjust,(sum(round(IFNULL(openingbal,0) /  ";
                array3[43] = divisor.ToString();
                array3[44] = ",2))) as  Prevopeningbal,(sum(round(IFNULL(costaddition,0) /  ";
                array3[45] = divisor.ToString();
                array3[46] = ",2))) as  Prevcostaddition,(sum(round(IFNULL(salevalue,0) /  ";
                array3[47] = divisor.ToString();
                array3[48] = ",2))) as   Prevsalevalue, (sum(round(IFNULL(discardvalue,0) /  ";
                array3[49] = divisor.ToString();
                array3[50] = ",2))) as Prevdiscardvalue,(sum(round(IFNULL(writeoff,0) /  ";
                array3[51] = divisor.ToString();
                array3[52] = ",2))) as Prevwriteoff, (sum(round(IFNULL(depreciation,0) /  ";
                array3[53] = divisor.ToString();
                array3[54] = ",2))) as  Prevdepreciation,(sum(round(IFNULL(closingbal,0) /  ";
                array3[55] = divisor.ToString();
                array3[56] = ",2))) as   Prevclosingbal,(sum(round(IFNULL(valueadj,0) /  ";
                array3[57] = divisor.ToString();
                array3[58] = ",2))) as   Prevvalueadj,(sum(round(IFNULL(depadj,0) /  ";
                array3[59] = divisor.ToString();
                array3[60] = ",2))) as   Prevdepadj,(sum(round(IFNULL(depdouble,0) /  ";
                array3[61] = divisor.ToString();
                array3[62] = ",2))) as   Prevdepdouble,(sum(round(IFNULL(deptriple,0) /  ";
                array3[63] = divisor.ToString();
                array3[64] = ",2))) as   Prevdeptriple,(sum(round(IFNULL(depaddl,0) /  ";
                array3[65] = divisor.ToString();
                array3[66] = ",2))) as   Prevdepaddl from tbl_assetdetailbalances left join tbl_periods on period_fid = period_pid left join tbl_assetdetails on assetdetail_pid = assetdetail_fid left join tbl_assets on asset_pid=asset_fid ";
                string prevSelect = string.Concat(array3);
                // prevQuery groups only by book. With the book filter it yields at most one row,
                // so the grouping key columns selected with it do not split the totals.
                string prevGroupBy = " group by tbl_assetdetailbalances.book_fid";
                // prevWhere is currentWhere shifted back one year with DATE_SUB, over the same
                // book and company.
                string prevWhere = " tbl_assetdetailbalances.book_fid  = '" + C.Str(hashtable["book"]) + "' and tbl_assetdetailbalances.company_fid = '" + Users.CompanyId + "' and ((select subperiodfrom from tbl_subperiods where subperiod_pid = tbl_assetdetailbalances.subperiod_fid) between DATE_SUB('" + DataTier.yymmdd(hashtable["periodfrom"].ToString()) + "', INTERVAL 1 YEAR) and DATE_SUB('" + DataTier.yymmdd(hashtable["periodfrom"].ToString()) + "', INTERVAL 1 DAY))";
                // commonfilterids is read with ToString here, so the key must exist. "0" skips the
                // filter; any other list restricts both the current and the prior-year query.
                if (hashtable["commonfilterids"].ToString() != "0")
                {
                    currentWhere = currentWhere + " and assetdetail_pid in (" + C.Str(hashtable["commonfilterids"]) + ")";
                    prevWhere = prevWhere + " and assetdetail_pid in (" + C.Str(hashtable["commonfilterids"]) + ")";
                }
                // No grouping dimension. The summary groups by asset identity columns. The detail
                // form already carries its own group by, which is why the later append skips this
                // type.
                if (C.Str(hashtable["type"]) == "schedulebookwisenothing")
                {
                    if (repName.Contains("without"))
                    {
                        this.sqlData = string.Concat(new string[]
                        {
                            "select assetdetaildescription,assetdescription,assetcode,assetdetail_fid,assetcode,",
                            groupedSelect,
                            " where  ",
                            currentWhere,
                            " group by assetdetaildescription,assetdescription,assetcode,assetdetail_fid,assetcode"
                        });
                    }
                    else if (repName.Contains("with"))
                    {
                        this.sqlData = string.Concat(new string[]
                        {
                            "select ",
                            rowSelect,
                            " where  ",
                            currentWhere,
                            " group by assetdetaildescription,assetdescription,assetcode,assetdetail_fid,assetcode "
                        });
                    }
                    // The prior-year query for this grouping needs no extra join.
                    prevQuery = string.Concat(new string[]
                    {
                        "select ",
                        prevSelect,
                        " where  ",
                        prevWhere,
                        prevGroupBy
                    });
                }
                else if (C.Str(hashtable["type"]) == "schedulebookwiseinwardtype")
                {
                    // Inward-type grouping. The summary groups by inwardtype_pid. The detail form
                    // joins the same table and gets group by assetdetail_fid appended after the
                    // if-chain.
                    if (repName.Contains("without"))
                    {
                        this.sqlData = string.Concat(new string[]
                        {
                            "select inwardtype_pid,inwardtypename,",
                            groupedSelect,
                            " join tbl_inwardtypes on inwardtype_fid=inwardtype_pid where ",
                            currentWhere,
                            " group by inwardtype_pid"
                        });
                    }
                    else if (repName.Contains("with"))
                    {
                        this.sqlData = "select inwardtype_pid,inwardtypename," + rowSelect + " join tbl_inwardtypes on inwardtype_fid=inwardtype_pid where " + currentWhere;
                    }
                    prevQuery = string.Concat(new string[]
                    {
                        "select inwardtype_pid,inwardtypename,",
                        prevSelect,
                        " join tbl_inwardtypes on inwardtype_fid=inwardtype_pid where ",
                        prevWhere,
                        prevGroupBy
                    });
                }
                else if (C.Str(hashtable["type"]) == "schedulebookwiseownershiptype")
                {
                    // Ownership-type grouping, built the same way, with the ownership type table
                    // joined in both the current and the prior-year query.
                    if (repName.Contains("without"))
                    {
                        this.sqlData = string.Concat(new string[]
                        {
                            "select ownershiptype_pid,ownershiptypename,",
                            groupedSelect,
                            " join tbl_ownershiptype on ownershiptype_pid=ownershiptype_fid  where ",
                            currentWhere,
                            " group by ownershiptype_pid"
                        });
                    }
                    else if (repName.Contains("with"))
                    {
                        this.sqlData = "select ownershiptype_pid,ownershiptypename," + rowSelect + " join tbl_ownershiptype on ownershiptype_pid=ownershiptype_fid  where " + currentWhere;
                    }
                    prevQuery = string.Concat(new string[]
                    {
                        "select ownershiptype_pid,ownershiptypename,",
                        prevSelect,
                        " join tbl_ownershiptype on ownershiptype_pid=ownershiptype_fid  where ",
                        prevWhere,
                        prevGroupBy
                    });
                }
                else if (C.Str(hashtable["type"]) == "schedulebookwiseassetuser")
                {
                    // Asset-user grouping: summary per assetuser_pid, detail per asset after the
                    // later append.
                    if (repName.Contains("without"))
                    {
                        this.sqlData = string.Concat(new string[]
                        {
                            "select assetuser_pid,assetusername,",
                            groupedSelect,
                            " join tbl_assetusers on assetuser_pid=assetuser_fid   where   ",
                            currentWhere,
                            " group by assetuser_pid"
                        });
                    }
                    else if (repName.Contains("with"))
                    {
                        this.sqlData = "select assetuser_pid,assetusername," + rowSelect + " join tbl_assetusers on assetuser_pid=assetuser_fid   where   " + currentWhere;
                    }
                    prevQuery = string.Concat(new string[]
                    {
                        "select assetuser_pid,assetusername,",
                        prevSelect,
                        " join tbl_assetusers on assetuser_pid=assetuser_fid   where   ",
                        prevWhere,
                        prevGroupBy
                    });
                }
                else if (C.Str(hashtable["type"]) == "schedulebookwisecategory")
                {
                    // Category grouping: summary per assetcategory_pid, detail per asset.
                    if (repName.Contains("without"))
                    {
                        this.sqlData = string.Concat(new string[]
                        {
                            "select assetcategory_pid,assetcategoryname,",
                            groupedSelect,
                            " join tbl_assetcategory on assetcategory_pid=assetcategory_fid where ",
                            currentWhere,
                            " group by assetcategory_pid"
                        });
                    }
                    else if (repName.Contains("with"))
                    {
                        this.sqlData = "select assetcategory_pid,assetcategoryname," + rowSelect + " join tbl_assetcategory on assetcategory_pid=assetcategory_fid where " + currentWhere;
                    }
                    prevQuery = string.Concat(new string[]
                    {
                        "select assetcategory_pid,assetcategoryname,",
                        prevSelect,
                        " join tbl_assetcategory on assetcategory_pid=assetcategory_fid where ",
                        prevWhere,
                        prevGroupBy
                    });
                }
                else if (C.Str(hashtable["type"]) == "schedulebookwisecostcenter")
                {
                    // Cost-centre grouping: summary per costcenter_pid, detail per asset.
                    if (repName.Contains("without"))
                    {
                        this.sqlData = string.Concat(new string[]
                        {
                            "select costcenter_pid,costcentername,",
                            groupedSelect,
                            " join tbl_costcenter on costcenter_pid=costcenter_fid   where  ",
                            currentWhere,
                            " group by costcenter_pid"
                        });
                    }
                    else if (repName.Contains("with"))
                    {
                        this.sqlData = "select costcenter_pid,costcentername," + rowSelect + " join tbl_costcenter on costcenter_pid=costcenter_fid   where  " + currentWhere;
                    }
                    prevQuery = string.Concat(new string[]
                    {
                        "select costcenter_pid,costcentername,",
                        prevSelect,
                        " join tbl_costcenter on costcenter_pid=costcenter_fid   where  ",
                        prevWhere,
                        prevGroupBy
                    });
                }
                else if (C.Str(hashtable["type"]) == "schedulebookwisecustodian")
                {
                    // Custodian grouping: summary per custodian_pid, detail per asset.
                    if (repName.Contains("without"))
                    {
                        this.sqlData = string.Concat(new string[]
                        {
                            "select custodian_pid,custodianname,",
                            groupedSelect,
                            " join tbl_custodian on custodian_pid=custodian_fid where ",
                            currentWhere,
                            " group by custodian_pid"
                        });
                    }
                    else if (repName.Contains("with"))
                    {
                        this.sqlData = "select custodian_pid,custodianname," + rowSelect + " join tbl_custodian on custodian_pid=custodian_fid where " + currentWhere;
                    }
                    prevQuery = string.Concat(new string[]
                    {
                        "select custodian_pid,custodianname,",
                        prevSelect,
                        " join tbl_custodian on custodian_pid=custodian_fid where ",
                        prevWhere,
                        prevGroupBy
                    });
                }
                else if (C.Str(hashtable["type"]) == "schedulebookwisedepartment")
                {
                    // Department grouping: summary per department_pid, detail per asset.
                    if (repName.Contains("without"))
                    {
                        this.sqlData = string.Concat(new string[]
                        {
                            "select department_pid,departmentname,",
                            groupedSelect,
                            " join tbl_department on department_pid=department_fid where ",
                            currentWhere,
                            " group by department_pid"
                        });
                    }
                    else if (repName.Contains("with"))
                    {
                        this.sqlData = "select department_pid,departmentname," + rowSelect + " join tbl_department on department_pid=department_fid where " + currentWhere;
                    }
                    prevQuery = string.Concat(new string[]
                    {
                        "select department_pid,departmentname,",
                        prevSelect,
                        " join tbl_department on department_pid=department_fid where ",
                        prevWhere,
                        prevGroupBy
                    });
                }
                else if (C.Str(hashtable["type"]) == "schedulebookwiselocation")
                {
                    // Location grouping: summary per location_pid, detail per asset.
                    if (repName.Contains("without"))
                    {
                        this.sqlData = string.Concat(new string[]
                        {
                            "select location_pid,locationname,",
                            groupedSelect,
                            " join tbl_location on location_pid=location_fid where ",
                            currentWhere,
                            " group by location_pid"
                        });
                    }
                    else if (repName.Contains("with"))
                    {
                        this.sqlData = "select location_pid,locationname," + rowSelect + " join tbl_location on location_pid=location_fid where " + currentWhere;
                    }
                    prevQuery = string.Concat(new string[]
                    {
                        "select location_pid,locationname,",
                        prevSelect,
                        " join tbl_location on location_pid=location_fid where ",
                        prevWhere,
                        prevGroupBy
                    });
                }
                else if (C.Str(hashtable["type"]) == "schedulebookwiseassettype")
                {
                    // Asset-type grouping: summary per assettype_pid, detail per asset.
                    if (repName.Contains("without"))
                    {
                        this.sqlData = string.Concat(new string[]
                        {
                            "select assettype_pid,assettypename,",
                            groupedSelect,
                            " join tbl_assettypes on assettype_pid=assettype_fid where ",
                            currentWhere,
                            " group by assettype_pid"
                        });
                    }
                    else if (repName.Contains("with"))
                    {
                        this.sqlData = "select assettype_pid,assettypename," + rowSelect + " join tbl_assettypes on assettype_pid=assettype_fid where " + currentWhere;
                    }
                    prevQuery = string.Concat(new string[]
                    {
                        "select assettype_pid,assettypename,",
                        prevSelect,
                        " join tbl_assettypes on assettype_pid=assettype_fid where ",
                        prevWhere,
                        prevGroupBy
                    });
                }
                // Detail queries for every grouping except "nothing" reach this point without a
                // group by. Appending group by assetdetail_fid folds each asset's subperiod rows
                // into one line, so the sums become per-asset totals.
                if (!repName.Contains("without") && C.Str(hashtable["type"]) != "schedulebookwisenothing")
                {
                    this.sqlData += " group by assetdetail_fid";
                }
                dsReports ds = new dsReports();
                this.FillDataset(ref ds, "dtSchedule");
                // Closing figures are derived in memory from the query columns. For example,
                // CostAtStart 1000, AdditionalCost 200 and CostAdjust 50 give CostAtEnd 1150.
                // DepAtStart 300, DepForPeriod 120 and DepAdjust 20 give DepAtEnd 400. NetOpen is
                // 1000 − 300 = 700 and NetClose is 1150 − 400 = 750.
                if (ds.Tables["dtSchedule"].Rows.Count > 0)
                {
                    int rowCount = ds.Tables["dtSchedule"].Rows.Count;
                    for (int i = 0; i < rowCount; i++)
                    {
                        double costAtEnd = 0.0;
                        costAtEnd = C.Dbl(ds.Tables["dtSchedule"].Rows[i]["CostAtStart"]) + C.Dbl(ds.Tables["dtSchedule"].Rows[i]["AdditionalCost"]) - C.Dbl(ds.Tables["dtSchedule"].Rows[i]["CostAdjust"]);
                        ds.Tables["dtSchedule"].Rows[i]["CostAtEnd"] = costAtEnd;
                        double depAtEnd = C.Dbl(ds.Tables["dtSchedule"].Rows[i]["DepAtStart"]) + C.Dbl(ds.Tables["dtSchedule"].Rows[i]["DepForPeriod"]) - C.Dbl(ds.Tables["dtSchedule"].Rows[i]["DepAdjust"]);
                        ds.Tables["dtSchedule"].Rows[i]["DepAtEnd"] = depAtEnd;
                        ds.Tables["dtSchedule"].Rows[i]["NetOpen"] = C.Dbl(ds.Tables["dtSchedule"].Rows[i]["CostAtStart"]) - C.Dbl(ds.Tables["dtSchedule"].Rows[i]["DepAtStart"]);
                        ds.Tables["dtSchedule"].Rows[i]["NetClose"] = costAtEnd - depAtEnd;
                    }
                }
                int count = ds.Tables[0].Rows.Count;
                // The prior-year query runs through the data tier rather than FillDataset, so
                // sqlData stays unchanged. Its single row feeds dtSchedulePrevious.
                DataTable prevTable = this.dtr.ExecuteDataTable(prevQuery, out this.dtr.Err);
                DataRow prevRow = ds.Tables["dtSchedulePrevious"].NewRow();
                // When prior-year balances exist, the end and net figures are derived with the
                // same formulas as the current rows. When none exist, every Prev column is set to
                // 0, so the report always gets one comparison row.
                if (prevTable.Rows.Count > 0)
                {
                    prevRow["PrevCostAtStart"] = C.Dbl(prevTable.Rows[0]["PrevCostAtStart"]);
                    prevRow["PrevAdditionalCost"] = C.Dbl(prevTable.Rows[0]["PrevAdditionalCost"]);
                    prevRow["PrevCostAdjust"] = C.Dbl(prevTable.Rows[0]["PrevCostAdjust"]);
                    prevRow["PrevDepAtStart"] = C.Dbl(prevTable.Rows[0]["PrevDepAtStart"]);
                    prevRow["PrevDepForPeriod"] = C.Dbl(prevTable.Rows[0]["PrevDepForPeriod"]);
                    prevRow["PrevDepAdjust"] = C.Dbl(prevTable.Rows[0]["PrevDepAdjust"]);
                    double prevCostAtEnd = C.Dbl(prevRow["PrevCostAtStart"]) + C.Dbl(prevRow["PrevAdditionalCost"]) - C.Dbl(prevRow["PrevCostAdjust"]);
                    prevRow["PrevCostAtEnd"] = prevCostAtEnd;
                    double prevDepAtEnd = C.Dbl(prevRow["PrevDepAtStart"]) + C.Dbl(prevRow["PrevDepForPeriod"]) - C.Dbl(prevRow["PrevDepAdjust"]);
                    prevRow["PrevDepAtEnd"] = prevDepAtEnd;
                    prevRow["PrevNetOpen"] = C.Dbl(prevRow["PrevCostAtStart"]) - C.Dbl(prevRow["PrevDepAtStart"]);
                    prevRow["PrevNetClose"] = prevCostAtEnd - prevDepAtEnd;
                }
                else
                {
                    prevRow["PrevCostAtStart"] = 0.0;
                    prevRow["PrevAdditionalCost"] = 0.0;
                    prevRow["PrevCostAdjust"] = 0.0;
                    prevRow["PrevDepAtStart"] = 0.0;
                    prevRow["PrevDepForPeriod"] = 0.0;
                    prevRow["PrevDepAdjust"] = 0.0;
                    prevRow["PrevCostAtEnd"] = 0.0;
                    prevRow["PrevDepAtEnd"] = 0.0;
                    prevRow["PrevNetOpen"] = 0.0;
                    prevRow["PrevNetClose"] = 0.0;
                }
                ds.Tables["dtSchedulePrevious"].Rows.Add(prevRow);
                // The header adds bookname and groupby to the usual fields. Its period label comes
                // from periodfrom and periodto as given.
                DataRow commonRow = ds.Tables["dtCommon"].NewRow();
                commonRow["bookname"] = hashtable["bookname"];
                commonRow["datefrom"] = hashtable["periodfrom"];
                commonRow["dateto"] = hashtable["periodto"];
                commonRow["groupby"] = hashtable["groupby"];
                commonRow["companyname"] = Users.CompanyName;
                commonRow["amount"] = divisor;
                commonRow["amountinwords"] = Users.Currency + " ( in " + C.Str(hashtable["amountinwords"]).ToLower() + "s )";
                commonRow["periodname"] = string.Concat(new object[]
                {
                    "For period from ",
                    hashtable["periodfrom"],
                    " to ",
                    hashtable["periodto"]
                });
                ds.Tables["dtCommon"].Rows.Add(commonRow);
                return ds;
            }
            // The asset register and the non-IT depreciation report share one per-asset query
            // grouped by assetdetail_fid. DepMethod and deprate come from the balance row whose
            // period ends on periodto. CostAtStart and DepAtStart come from the row for subperiod
            // periodfromid. WDVason is the smallest closing balance in subperiod periodtoid.
            if (C.Str(hashtable["type"]) == "Register" || C.Str(hashtable["type"]) == "DepCalculationNonIT")
            {
                int divisor = C.Int(hashtable["amount"]);
                string periodFromId = C.Str(hashtable["periodfromid"]);
                string periodToId = C.Str(hashtable["periodtoid"]);
                // DepAdjust here is decided by salevalue or discardvalue above 0 on the row
                // itself, not by the date-range subqueries the schedule uses. The where test on
                // tbl_assetcost.book_fid drops assets without a cost row in the book, even though
                // that join is written as a left join.
                this.sqlData = string.Concat(new object[]
                {
                    "select 0 as Dep,(SELECT depmethodname FROM tbl_assetdetailbalances ,tbl_Depmethodcompanywise ,tbl_periods where tbl_periods.period_pid=tbl_assetdetailbalances.period_fid and tbl_assetdetailbalances.currdepmethod_fid = tbl_Depmethodcompanywise.depmethod_fid and tbl_periods.periodto='",
                    DataTier.yymmdd(hashtable["periodto"].ToString()),
                    "' and tbl_Depmethodcompanywise.company_fid = '",
                    Users.CompanyId,
                    "' and assetdetail_pid =tbl_assetdetailbalances.assetdetail_fid limit 1) as DepMethod, (SELECT currdeprate FROM tbl_assetdetailbalances,tbl_periods where period_pid=tbl_assetdetailbalances.period_fid and tbl_periods.periodto='",
                    DataTier.yymmdd(hashtable["periodto"].ToString()),
                    "' and assetdetail_pid = tbl_assetdetailbalances.assetdetail_fid limit 1) as deprate,",
                    "  (select (round(IFNULL((progcost),0) / ",
                    divisor,
                    ",2)) from tbl_assetdetailbalances as tblBal where tblBal.subperiod_fid=",
                    periodFromId,
                    " and tblBal.assetdetail_fid=assetdetail_pid) as CostAtStart,round(sum(ifnull(costaddition,0)+if(valueadj>0,valueadj,0))/  ",
                    divisor,
                    ",2)  as AdditionalCost,round(sum(if(((select max(assetsaledetail_pid) from tbl_assetsaledetails as asd join tbl_assetsale as asa on asd.assetsale_fid = asa.assetsale_pid and (assetsaledate between '",
                    DataTier.yymmdd(hashtable["periodfrom"].ToString()),
                    "' and '",
                    DataTier.yymmdd(hashtable["periodto"].ToString()),
                    "') where asd.assetdetail_fid = tbl_assetdetailbalances.assetdetail_fid) > 0 || (select max(assetdiscarddetail_pid) from tbl_assetdiscarddetails as addt join tbl_assetdiscard as ad on addt.assetdiscard_fid = ad.assetdiscard_pid and (assetdiscarddate between '",
                    DataTier.yymmdd(hashtable["periodfrom"].ToString()),
                    "' and '",
                    DataTier.yymmdd(hashtable["periodto"].ToString()),
                    "') where addt.assetdetail_fid = tbl_assetdetailbalances.assetdetail_fid) >0),(if(subperiod_fid=",
                    C.Str(hashtable["periodfromid"]),
                    ",IFNULL(progcost,0),0) +ifnull(costaddition,0)+if(valueadj>0,valueadj,0))/",
                    hashtable["amount"].ToString(),
                    ",(if(writeoff<0,-writeoff,0)+if(valueadj<0,-valueadj,0))/",
                    hashtable["amount"].ToString(),
                    ")),2) as CostAdjust, (select (round(IFNULL((progdep),0) / ",
                    divisor,
                    ",2)) from tbl_assetdetailbalances as tblBal where tblBal.subperiod_fid=",
                    periodFromId,
                    " and tblBal.assetdetail_fid=assetdetail_pid) as  DepAtStart,(round(sum(IFNULL(depreciation,0)+IFNULL(depadj,0)+IFNULL(depdouble,0)+IFNULL(deptriple,0)+IFNULL(depaddl,0))/ ",
                    divisor,
                    ",2)) as DepForPeriod,round(sum(if((salevalue>0 || discardvalue>0),(IFNULL(depreciation,0)+IFNULL(depadj,0)+IFNULL(depdouble,0)+IFNULL(deptriple,0)+IFNULL(depaddl,0)),0))/  ",
                    divisor,
                    ",2) as DepAdjust,(select (round(IFNULL(min(closingbal),0) / ",
                    divisor,
                    ",2)) from tbl_assetdetailbalances as tblBal where tblBal.subperiod_fid=",
                    periodToId,
                    " and tblBal.assetdetail_fid=assetdetail_pid) as WDVason,sum(daysinuse) as useddays ,assetdetail_pid, asset_fid, assetcode, barcode, assetdetaildescription, usedate as dateofcapitalisation, concat(round(quantity,1),' ',ifnull(measurementunitname,'')) as quantity, measurementunit_fid ,location_fid, locationname, measurementunitname from  tbl_assetdetailbalances join tbl_periods on tbl_assetdetailbalances.period_fid = period_pid  join tbl_assetdetails on assetdetail_pid = tbl_assetdetailbalances.assetdetail_fid  join tbl_assets on asset_pid=asset_fid left join tbl_measurementunit on measurementunit_pid = measurementunit_fid left join tbl_location on location_pid =location_fid left join tbl_assetcost on tbl_assetcost.assetdetail_fid=tbl_assetdetailbalances.assetdetail_fid where tbl_assetdetailbalances.book_fid=  '",
                    C.Str(hashtable["book"]),
                    "' and tbl_assetcost.book_fid=  '",
                    C.Str(hashtable["book"]),
                    "' and tbl_assetdetailbalances.company_fid = '",
                    Users.CompanyId,
                    "' and ((select subperiodfrom from tbl_subperiods where subperiod_pid = tbl_assetdetailbalances.subperiod_fid) between '",
                    DataTier.yymmdd(hashtable["periodfrom"].ToString()),
                    "' and '",
                    DataTier.yymmdd(hashtable["periodto"].ToString()),
                    "')"
                });
                // "0" skips the asset id filter; any other value is a comma list placed in an IN
                // clause.
                if (C.Str(hashtable["commonfilterids"]) != "0")
                {
                    this.sqlData = this.sqlData + " and assetdetail_pid in (" + C.Str(hashtable["commonfilterids"]) + ")";
                }
                this.sqlData += " group by tbl_assetdetailbalances.assetdetail_fid";
                dsReports ds = new dsReports();
                this.FillDataset(ref ds, "dtRegister");
                // The query emits 0 as Dep. This loop overwrites each row's Dep with its
                // DepForPeriod value.
                if (ds.Tables["dtRegister"].Rows.Count > 0)
                {
                    int rowCount = ds.Tables["dtRegister"].Rows.Count;
                    for (int j = 0; j < rowCount; j++)
                    {
                        double dep = C.Dbl(ds.Tables["dtRegister"].Rows[j]["DepForPeriod"]);
                        ds.Tables["dtRegister"].Rows[j]["Dep"] = dep;
                    }
                }
                // The header matches the schedule report's, with book name, grouping, scale and
                // period label.
                DataRow commonRow = ds.Tables["dtCommon"].NewRow();
                commonRow["bookname"] = hashtable["bookname"];
                commonRow["datefrom"] = hashtable["periodfrom"];
                commonRow["dateto"] = hashtable["periodto"];
                commonRow["groupby"] = hashtable["groupby"];
                commonRow["companyname"] = Users.CompanyName;
                commonRow["amount"] = divisor;
                commonRow["amountinwords"] = Users.Currency + " ( in " + C.Str(hashtable["amountinwords"]).ToLower() + "s )";
                commonRow["periodname"] = string.Concat(new object[]
                {
                    "For period from ",
                    hashtable["periodfrom"],
                    " to ",
                    hashtable["periodto"]
                });
                ds.Tables["dtCommon"].Rows.Add(commonRow);
                return ds;
            }
            // Compares two books side by side. One query reads book1 at subperiod pfrom into
            // dtDepComparisonFrom, and a second reads book2 at subperiod pto into
            // dtDepComparisonTo. Assets found only in the To result are then appended to the From
            // table with zero figures, so both sides list the same assets.
            if (C.Str(hashtable["type"]) == "DepComparison")
            {
                int divisor = C.Int(hashtable["amount"]);
                string periodFromId = C.Str(hashtable["periodfromid"]);
                string periodToId = C.Str(hashtable["periodtoid"]);
                // from_wdvason reads openingbal for subperiod periodfromid, which comes from a
                // different entry than the pfrom used in the where clause. from_pfrom is the
                // periodfrom text repeated on every row.
                this.sqlData = string.Concat(new object[]
                {
                    "select '",
                    C.Str(hashtable["periodfrom"]),
                    "' as from_pfrom,(SELECT depmethodname FROM tbl_assetdetailbalances ,tbl_Depmethodcompanywise where  tbl_assetdetailbalances.currdepmethod_fid = tbl_Depmethodcompanywise.depmethod_fid and subperiod_fid='",
                    C.Str(hashtable["pfrom"]),
                    "' and tbl_Depmethodcompanywise.company_fid = '",
                    Users.CompanyId,
                    "' and assetdetail_pid =tbl_assetdetailbalances.assetdetail_fid limit 1) as from_DepMethod, currdeprate  as from_deprate,",
                    "(select (round(IFNULL((openingbal),0) / ",
                    divisor,
                    ",2)) from tbl_assetdetailbalances as tblBal where tblBal.subperiod_fid=",
                    periodFromId,
                    " and tblBal.assetdetail_fid=assetdetail_pid) as from_wdvason,sum(daysinuse) as from_useddays,",
                    "assetdetail_pid as from_assetdetail_pid, asset_fid as from_asset_fid, assetcode as from_assetcode, barcode as from_barcode, assetdetaildescription as from_assetdetaildescription, purchasedate as from_purchasedate, quantity as from_quantity, measurementunit_fid as from_measurementunit_fid,location_fid as from_location_fid, locationname as from_locationname,",
                    " measurementunitname as measurementunitname from tbl_assetdetailbalances join tbl_periods on tbl_assetdetailbalances.period_fid = period_pid  join tbl_assetdetails on assetdetail_pid = tbl_assetdetailbalances.assetdetail_fid  join tbl_assets on asset_pid=asset_fid left join tbl_measurementunit on measurementunit_pid = measurementunit_fid left join tbl_location on location_pid =location_fid  where tbl_assetdetailbalances.book_fid=  '",
                    C.Str(hashtable["book1"]),
                    "'  and tbl_assetdetailbalances.company_fid = '",
                    Users.CompanyId,
                    "' and subperiod_fid = '",
                    C.Str(hashtable["pfrom"]),
                    "'"
                });
                if (C.Str(hashtable["commonfilterids"]) != "0")
                {
                    this.sqlData = this.sqlData + " and assetdetail_pid in (" + C.Str(hashtable["commonfilterids"]) + ")";
                }
                this.sqlData += " group by tbl_assetdetailbalances.assetdetail_fid";
                dsReports ds = new dsReports();
                this.FillDataset(ref ds, "dtDepComparisonFrom");
                // sqlData is rebuilt for the second fill; the From table is already populated and
                // keeps its rows.
                this.sqlData = "";
                this.sqlData = string.Concat(new object[]
                {
                    "select '",
                    hashtable["periodto"],
                    "' as to_pto, (SELECT depmethodname FROM tbl_assetdetailbalances ,tbl_Depmethodcompanywise where  tbl_assetdetailbalances.currdepmethod_fid = tbl_Depmethodcompanywise.depmethod_fid and subperiod_fid='",
                    hashtable["pto"],
                    "' and tbl_Depmethodcompanywise.company_fid = '",
                    Users.CompanyId,
                    "' and assetdetail_pid =tbl_assetdetailbalances.assetdetail_fid limit 1) as to_DepMethod, currdeprate  as to_deprate, (select (round(IFNULL((openingbal),0) / ",
                    divisor,
                    ",2)) from tbl_assetdetailbalances as tblBal where tblBal.subperiod_fid=",
                    periodToId,
                    " and tblBal.assetdetail_fid=assetdetail_pid) as to_wdvason,sum(daysinuse) as to_useddays,assetdetail_pid as to_assetdetail_pid, asset_fid as to_asset_fid, assetcode as to_assetcode, barcode as to_barcode, assetdetaildescription as to_assetdetaildescription, purchasedate as to_purchasedate, quantity as to_quantity, measurementunit_fid as to_measurementunit_fid,location_fid as to_location_fid, locationname as to_locationname, measurementunitname as measurementunitname from tbl_assetdetailbalances join tbl_periods on tbl_assetdetailbalances.period_fid = period_pid  join tbl_assetdetails on assetdetail_pid = tbl_assetdetailbalances.assetdetail_fid  join tbl_assets on asset_pid=asset_fid left join tbl_measurementunit on measurementunit_pid = measurementunit_fid left join tbl_location on location_pid =location_fid  where tbl_assetdetailbalances.book_fid=  '",
                    C.Str(hashtable["book2"]),
                    "'  and tbl_assetdetailbalances.company_fid = '",
                    Users.CompanyId,
                    "' and subperiod_fid = '",
                    C.Str(hashtable["pto"]),
                    "'"
                });
                if (C.Str(hashtable["commonfilterids"]) != "0")
                {
                    this.sqlData = this.sqlData + " and assetdetail_pid in (" + C.Str(hashtable["commonfilterids"]) + ")";
                }
                this.sqlData += " group by tbl_assetdetailbalances.assetdetail_fid";
                // The To rows fill their own table in the same dataset, with columns prefixed to_.
                this.FillDataset(ref ds, "dtDepComparisonTo");
                int count = ds.Tables["dtDepComparisonFrom"].Rows.Count;
                // fromIds becomes a comma list of the From asset ids. Ids 5 and 9 build "5,9," and
                // the trailing comma is cut to give "5,9". An empty From table gives "0", so the
                // row filter expression stays valid.
                string fromIds = "";
                int k;
                for (k = 0; k < ds.Tables["dtDepComparisonFrom"].Rows.Count; k++)
                {
                    fromIds = fromIds + C.Str(ds.Tables["dtDepComparisonFrom"].Rows[k]["from_assetdetail_pid"]) + ",";
                }
                if (fromIds.Length > 0)
                {
                    fromIds = fromIds.Substring(0, fromIds.LastIndexOf(','));
                }
                else
                {
                    fromIds = "0";
                }
                // The RowFilter on DefaultView hides To rows already present in From, so
                // DefaultView.Count and its indexer see only the unmatched rows. For example, From
                // ids 5 and 9 and To ids 5 and 7 leave only 7.
                ds.Tables["dtDepComparisonTo"].DefaultView.RowFilter = "to_assetdetail_pid not in (" + fromIds + ")";
                for (k = 0; k < ds.Tables["dtDepComparisonTo"].DefaultView.Count; k++)
                {
                    // Each unmatched asset gets a From row with rate, WDV and depreciation set to
                    // 0 and method set to "-". It keeps only the code, description and id from the
                    // To row.
                    DataRow newRow = ds.Tables["dtDepComparisonFrom"].NewRow();
                    newRow["from_pfrom"] = C.Str(hashtable["periodfrom"]);
                    newRow["from_deprate"] = 0;
                    newRow["from_depmethod"] = "-";
                    newRow["from_WDVason"] = 0;
                    newRow["from_DepForPeriod"] = 0;
                    newRow["from_assetcode"] = C.Str(ds.Tables["dtDepComparisonTo"].DefaultView[k]["to_assetcode"]);
                    newRow["from_assetdetaildescription"] = C.Str(ds.Tables["dtDepComparisonTo"].DefaultView[k]["to_assetdetaildescription"]);
                    newRow["from_assetdetail_pid"] = C.Str(ds.Tables["dtDepComparisonTo"].DefaultView[k]["to_assetdetail_pid"]);
                    ds.Tables["dtDepComparisonFrom"].Rows.Add(newRow);
                }
                DataRow commonRow = ds.Tables["dtCommon"].NewRow();
                commonRow["bookname"] = hashtable["bookname"];
                commonRow["datefrom"] = hashtable["periodfrom"];
                commonRow["dateto"] = hashtable["periodto"];
                commonRow["groupby"] = hashtable["groupby"];
                commonRow["companyname"] = Users.CompanyName;
                commonRow["amount"] = divisor;
                commonRow["amountinwords"] = Users.Currency + " ( in " + C.Str(hashtable["amountinwords"]).ToLower() + "s )";
                ds.Tables["dtCommon"].Rows.Add(commonRow);
                return ds;
            }
            // Per-asset block depreciation for the period id taken from the periodto entry.
            // depallowablefor is "half" only when morethan180 is 0 and costadd is 1; otherwise it
            // is "full", so morethan180 0 with costadd 0 gives "full". The cost join uses the
            // fixed book value 'Book1'.
            if (C.Str(hashtable["type"]) == "DepCalculationIT")
            {
                int divisor = C.Int(hashtable["amount"]);
                // The where test on tbl_blockcalc.period_fid keeps only assets that have a block
                // calculation row for the period, even though that join is written as a left join.
                this.sqlData = "select headblock_fid,block_pid, headblockname,blockname,assetcode, barcode, assetdetaildescription, purchasedate, (round(IFNULL(cenvat,0) / " + divisor + ",2)) as cenvat, (round(IFNULL(forexloss,0) / " + divisor + ",2)) as forexloss,headblockname,blockname,deprate , (round(IFNULL(cost,0) / " + divisor + ",2)) as cost, usedate, (if(morethan180=0 && costadd=1,'half','full' )) as depallowablefor FROM tbl_block left join tbl_headblock on headblock_pid=headblock_fid join tbl_blockdetails on block_pid=tbl_blockdetails.block_fid join tbl_assetblockbalances on tbl_assetblockbalances.block_fid=block_pid left join tbl_assets on tbl_assets.block_fid = block_pid join  tbl_assetdetails on asset_pid = asset_fid left join tbl_assetcost on assetdetail_pid = tbl_assetcost.assetdetail_fid    and  tbl_assetcost.book_fid  = 'Book1' left join tbl_blockcalc on tbl_blockcalc.assetdetail_fid=assetdetail_pid  where tbl_assetblockbalances.period_fid=tbl_blockcalc.period_fid and tbl_blockdetails.period_fid= tbl_assetblockbalances.period_fid and tbl_assetblockbalances.period_fid=" + C.Str(hashtable["periodto"]);
                if (C.Str(hashtable["commonfilterids"]) != "0")
                {
                    this.sqlData = this.sqlData + " and assetdetail_pid in (" + C.Str(hashtable["commonfilterids"]) + ")";
                }
                dsReports ds = new dsReports();
                this.FillDataset(ref ds, "dtDepCalculationIT");
                DataRow row = ds.Tables["dtCommon"].NewRow();
                row["datefrom"] = hashtable["periodfrom"];
                row["dateto"] = hashtable["periodto"];
                row["groupby"] = hashtable["groupby"];
                row["companyname"] = Users.CompanyName;
                row["amount"] = divisor;
                row["amountinwords"] = Users.Currency + " ( in " + C.Str(hashtable["amountinwords"]).ToLower() + "s )";
                // The period label uses only periodfrom; dateto is stored separately.
                row["periodname"] = " For period from " + hashtable["periodfrom"];
                ds.Tables["dtCommon"].Rows.Add(row);
                return ds;
            }
            // Splits each asset's period depreciation across the locations it occupied. The query
            // returns one row per relocation in the period, matched from vw_reloc on compid. An
            // asset that stayed put gets one row with null reldate. Rows are ordered by asset and
            // then relocation date, so all rows of one asset are adjacent.
            if (C.Str(hashtable["type"]) == "DepCalculationLoc")
            {
                int divisor = C.Int(hashtable["amount"]);
                this.sqlData = "select assetdetail_pid,assetcode,assetdetaildescription,location_fid,vw_reloc.*,(round(IFNULL(depreciation,0) / " + divisor + ",2)) as depreciation,(round(IFNULL(depdouble,0) / " + divisor + ",2)) as depdouble,(round(IFNULL(deptriple,0) / " + divisor + ",2)) as deptriple,(round(IFNULL(depaddl,0) / " + divisor + ",2)) as depaddl,daysinuse,usestartdate,useenddate from tbl_assetdetails join tbl_assets on asset_fid=asset_pid join tbl_assetdetailbalances on assetdetail_fid=assetdetail_pid join tbl_periods on period_pid=period_fid and tbl_periods.book_fid=tbl_assetdetailbalances.book_fid left join  vw_reloc on compid=assetdetail_pid and (reldate between periodfrom and periodto) where period_fid=" + C.Str(hashtable["periodfromid"]) + " and tbl_assetdetailbalances.book_fid='" + C.Str(hashtable["book"]) + "' and tbl_assets.company_fid=" + Users.CompanyId;
                if (C.Str(hashtable["commonfilterids"]) != "0")
                {
                    this.sqlData = this.sqlData + " and assetdetail_pid in (" + C.Str(hashtable["commonfilterids"]) + ")";
                }
                this.sqlData += " order by assetdetail_pid,reldate";
                dsReports ds = new dsReports();
                this.FillDataset(ref ds, "dtNonItDep");
                // sameAsset tells whether the current row belongs to the same asset as the
                // previous one. It is recomputed only from the second row on, so row 0 counts as a
                // new asset.
                bool sameAsset = false;
                // ratio is added with no type, so DataColumnCollection.Add makes it a string
                // column and each decimal ratio is stored as text.
                ds.Tables["dtNonItDep"].Columns.Add("ratio");
                for (int l = 0; l < ds.Tables["dtNonItDep"].Rows.Count; l++)
                {
                    DataRow row = ds.Tables["dtNonItDep"].Rows[l];
                    if (l > 0)
                    {
                        if (C.Str(ds.Tables["dtNonItDep"].Rows[l - 1]["compid"]) == C.Str(row["compid"]))
                        {
                            sameAsset = true;
                        }
                        else
                        {
                            sameAsset = false;
                        }
                    }
                    // A relocation row covers reldate to relenddate. When the stay has no end it
                    // runs to useenddate inclusive, which is why only that case adds 1. ratio is
                    // those days divided by daysinuse.
                    if (!C.IsEmpty(row["reldate"]))
                    {
                        if (C.IsEmpty(row["relenddate"]))
                        {
                            row["locdays"] = (C.Date(row["useenddate"]) - C.Date(row["reldate"])).Days + 1;
                            row["ratio"] = C.Dec((C.Date(row["useenddate"]) - C.Date(row["reldate"])).Days + 1) / C.Dec(row["daysinuse"]);
                        }
                        else
                        {
                            row["locdays"] = (C.Date(row["relenddate"]) - C.Date(row["reldate"])).Days;
                            row["ratio"] = C.Dec((C.Date(row["relenddate"]) - C.Date(row["reldate"])).Days) / C.Dec(row["daysinuse"]);
                        }
                        // For an asset's first relocation, CreateNewRow inserts a copy of the
                        // still unscaled row at index l for the stretch before the move. The
                        // current row moves to l+1, so after SetRatio scales it, l++ skips past
                        // it. For example, with 365 days in use, a move 91 days after usestartdate
                        // and no end date, the copy gets 91 days and the current row 273 + 1 =
                        // 274. Depreciation of 1000 then splits into 249.32 and 750.68.
                        if (!sameAsset)
                        {
                            // CreateNewRow must run before SetRatio(row). The copy takes its
                            // depreciation from this row, and scaling it first would scale the
                            // copy's figures twice.
                            this.CreateNewRow(ref ds, l);
                            row = this.SetRatio(row);
                            l++;
                        }
                        else
                        {
                            // Later relocations of the same asset are scaled by their own ratio
                            // only; no extra row is inserted for them.
                            row = this.SetRatio(row);
                        }
                    }
                    else
                    {
                        // No relocation: the whole period stays at location_fid, locdays equals
                        // daysinuse, and depreciation is left unscaled.
                        row["locid"] = row["location_fid"];
                        row["locdays"] = row["daysinuse"];
                    }
                }
                // The second fill loads the company's locations into a tbl_location table of the
                // same dataset. sqlData is replaced before the call.
                this.sqlData = "select * from tbl_location where company_fid=" + Users.CompanyId;
                this.FillDataset(ref ds, "tbl_location");
                DataRow commonRow = ds.Tables["dtCommon"].NewRow();
                commonRow["datefrom"] = hashtable["periodfrom"];
                commonRow["dateto"] = hashtable["periodto"];
                commonRow["groupby"] = hashtable["groupby"];
                commonRow["bookname"] = hashtable["bookname"];
                commonRow["companyname"] = Users.CompanyName;
                commonRow["amount"] = divisor;
                commonRow["amountinwords"] = Users.Currency + " ( in " + C.Str(hashtable["amountinwords"]).ToLower() + "s )";
                commonRow["periodname"] = " For period from " + hashtable["periodfrom"];
                ds.Tables["dtCommon"].Rows.Add(commonRow);
                return ds;
            }
            // Block summary per block_pid for one period, scaled by amount. totalAdditions sums
            // cost, cenvat and forexloss over rows with costadd = 1. totalSales sums
            // assetsalevalue when sold is 1. The cost join uses the fixed book value 'book1'.
            if (C.Str(hashtable["type"]) == "3CD")
            {
                int divisor = C.Int(hashtable["amount"]);
                this.sqlData = "";
                this.sqlData = string.Concat(new object[]
                {
                    "select block_pid, blockname, headblock_fid, headblockname ,deprate, addldeprate,(round(IFNULL(opwdv,0)/ ",
                    divisor,
                    ",2)) as opwdv,(round(IFNULL(blockopeningbal,0)/ ",
                    divisor,
                    ",2)) as blockopeningbal , (round(sum(if ( costadd = 1,cost,0)+if ( costadd = 1,cenvat,0)+if ( costadd = 1,forexloss,0))/ ",
                    divisor,
                    ",2)) as totalAdditions,(round(sum(if ( costadd = 1,cost,0))/ ",
                    divisor,
                    ",2)) as totalCost,(round(sum(if ( costadd = 1,cenvat,0))/ ",
                    divisor,
                    ",2)) as totalCenvat,(round(sum(if ( costadd = 1,forexloss,0))/ ",
                    divisor,
                    ",2)) as totalForex,(round(IFNULL(blockdepreciation,0) / ",
                    divisor,
                    ",2)) as blockdepreciation, (round(IFNULL(blockclosingbal,0)/ ",
                    divisor,
                    ",2)) as blockclosingbal,(round(IFNULL(if ( sold = 1 ,sum(assetsalevalue),0),0)/ ",
                    divisor,
                    ",2)) as totalSales, (round(IFNULL(assetsalevalue,0)/ ",
                    divisor,
                    ",2)) as assetsalevalue, assetsaledate, (round(IFNULL(blockopeningbal,0)/ ",
                    divisor,
                    ",2)) as blockopeningbal,(round(IFNULL(blockcostaddition180more,0) / ",
                    divisor,
                    ",2)) as blockcostaddition180more,(round(IFNULL(blocksaleoutof180more,0) / ",
                    divisor,
                    ",2)) as blocksaleoutof180more, (round(IFNULL(blockforfullrate,0) / ",
                    divisor,
                    ",2)) as blockforfullrate, (round(IFNULL(blockcostaddition180less,0) / ",
                    divisor,
                    ",2)) as blockcostaddition180less,(round(IFNULL(blocksaleoutof180less,0) / ",
                    divisor,
                    ",2)) as blocksaleoutof180less ,(round(IFNULL(blockforhalfrate,0) / ",
                    divisor,
                    ",2)) as blockforhalfrate,(round(IFNULL(depreciationfullrate,0) / ",
                    divisor,
                    ",2)) as depreciationfullrate,(round(IFNULL(depreciationhalfrate,0) / ",
                    divisor,
                    ",2)) as depreciationhalfrate,(round(IFNULL(addldepreciationfullrate,0) / ",
                    divisor,
                    ",2)) as addldepreciationfullrate,(round(IFNULL(addldepreciationhalfrate,0) / ",
                    divisor,
                    ",2)) as addldepreciationhalfrate from tbl_assetblockbalances join  tbl_assets on tbl_assetblockbalances.block_fid = tbl_assets.block_fid  join tbl_block on tbl_assetblockbalances.block_fid = block_pid   join tbl_blockdetails on block_pid = tbl_blockdetails.block_fid and tbl_assetblockbalances.period_fid = tbl_blockdetails.period_fid join tbl_headblock on headblock_fid = headblock_pid join tbl_assetdetails on   tbl_assetdetails.asset_fid  = asset_pid   join tbl_assetcost on tbl_assetdetails.assetdetail_pid = tbl_assetcost.assetdetail_fid and tbl_assetcost.book_fid = 'book1' left join tbl_blockcalc on  tbl_assetdetails.assetdetail_pid = tbl_blockcalc.assetdetail_fid and tbl_assetblockbalances.period_fid = tbl_blockcalc.period_fid left join  tbl_assetsaledetails on  tbl_assetdetails.assetdetail_pid = tbl_assetsaledetails.assetdetail_fid left join tbl_assetsale on assetsale_fid = assetsale_pid "
                });
                // When excludezerodep is "1" only the period filter applies; otherwise blocks also
                // need a closing balance above 0. The group by is added in both cases, after the
                // where clause.
                if (C.Str(hashtable["excludezerodep"]) == "1")
                {
                    this.sqlData = this.sqlData + " where tbl_assetblockbalances.period_fid  = " + C.Str(hashtable["periodid"]) + " group by block_pid";
                }
                else
                {
                    this.sqlData = this.sqlData + " where tbl_assetblockbalances.blockclosingbal > 0 and tbl_assetblockbalances.period_fid  = " + C.Str(hashtable["periodid"]) + " group by block_pid";
                }
                dsReports ds = new dsReports();
                this.FillDataset(ref ds, "dt3CD");
                DataRow row = ds.Tables["dtCommon"].NewRow();
                row["datefrom"] = hashtable["periodfrom"];
                row["dateto"] = hashtable["periodto"];
                row["groupby"] = hashtable["groupby"];
                row["companyname"] = Users.CompanyName;
                row["amount"] = divisor;
                row["amountinwords"] = Users.Currency + " ( in " + C.Str(hashtable["amountinwords"]).ToLower() + "s )";
                row["periodname"] = hashtable["periodname"];
                ds.Tables["dtCommon"].Rows.Add(row);
                return ds;
            }
            // Per-asset detail behind the 3CD summary, without grouping. It fills the same dt3CD
            // table and builds no dtCommon header row. totalAddAmount is cost + cenvat + forexloss
            // scaled, so 900 + 80 + 20 with amount 1 gives 1000.00.
            if (C.Str(hashtable["type"]) == "3CDSub")
            {
                int divisor = C.Int(hashtable["amount"]);
                this.sqlData = "";
                this.sqlData = string.Concat(new object[]
                {
                    "select block_pid, blockname, headblock_fid, headblockname, depmethod_fid, deprate, addldeprate, (round(IFNULL(opwdv,0)/ ",
                    divisor,
                    ",2)) as opwdv, assetdetail_pid, assetdescription,(round(IFNULL(blockopeningbal,0)/ ",
                    divisor,
                    ",2)) as blockopeningbal,(round(IFNULL(blockcostaddition180more,0)/ ",
                    divisor,
                    ",2)) as blockcostaddition180more,(round(IFNULL(blocksaleoutof180more,0)/ ",
                    divisor,
                    ",2)) as blocksaleoutof180more,(round(IFNULL(blockforfullrate,0)/ ",
                    divisor,
                    ",2)) as blockforfullrate,(round(IFNULL(blockcostaddition180less,0)/ ",
                    divisor,
                    ",2)) as blockcostaddition180less,(round(IFNULL(blocksaleoutof180less,0)/ ",
                    divisor,
                    ",2)) as blocksaleoutof180less,(round(IFNULL(blockforhalfrate,0)/ ",
                    divisor,
                    ",2)) as blockforhalfrate,(round(IFNULL(depreciationfullrate,0)/ ",
                    divisor,
                    ",2)) as depreciationfullrate,(round(IFNULL(depreciationhalfrate,0)/ ",
                    divisor,
                    ",2)) as depreciationhalfrate,(round(IFNULL(addldepreciationfullrate,0)/ ",
                    divisor,
                    ",2)) as addldepreciationfullrate,(round(IFNULL(addldepreciationhalfrate,0)/ ",
                    divisor,
                    ",2)) as addldepreciationhalfrate,(round(IFNULL(blockdepreciation,0)/ ",
                    divisor,
                    ",2)) as blockdepreciation,(round(IFNULL(blockclosingbal,0)/ ",
                    divisor,
                    ",2)) as blockclosingbal, asset_fid, assetcode, barcode, assetdetaildescription, purchasedate,(round(IFNULL(cenvat,0)/ ",
                    divisor,
                    ",2)) as cenvat,(round(IFNULL(forexloss,0)/ ",
                    divisor,
                    ",2)) as forexloss, quantity, measurementunit_fid,(round(IFNULL(cost,0)/ ",
                    divisor,
                    ",2)) as cost,(round(IFNULL(accdep,0)/ ",
                    divisor,
                    ",2)) as accdep, usedate, morethan180, costadd, sold, assetsalevalue, assetsaledate,(round((ifnull(cost,0)+ifnull(cenvat,0)+ifnull(forexloss,0))/ ",
                    divisor,
                    ",2)) as totalAddAmount from tbl_assetblockbalances join  tbl_assets on tbl_assetblockbalances.block_fid = tbl_assets.block_fid  join tbl_block on tbl_assetblockbalances.block_fid = block_pid   join tbl_blockdetails on block_pid = tbl_blockdetails.block_fid and tbl_assetblockbalances.period_fid = tbl_blockdetails.period_fid join tbl_headblock on headblock_fid = headblock_pid join tbl_assetdetails on   tbl_assetdetails.asset_fid  = asset_pid   join tbl_assetcost on tbl_assetdetails.assetdetail_pid = tbl_assetcost.assetdetail_fid and tbl_assetcost.book_fid = 'book1' left join tbl_blockcalc on  tbl_assetdetails.assetdetail_pid = tbl_blockcalc.assetdetail_fid and tbl_assetblockbalances.period_fid = tbl_blockcalc.period_fid left join  tbl_assetsaledetails on  tbl_assetdetails.assetdetail_pid = tbl_assetsaledetails.assetdetail_fid left join tbl_assetsale on assetsale_fid = assetsale_pid"
                });
                // The same excludezerodep rule as 3CD: "1" applies only the period filter,
                // anything else also requires blockclosingbal above 0.
                if (C.Str(hashtable["excludezerodep"]) == "1")
                {
                    this.sqlData = this.sqlData + " where tbl_assetblockbalances.period_fid  = " + hashtable["periodid"];
                }
                else
                {
                    this.sqlData = this.sqlData + " where tbl_assetblockbalances.blockclosingbal > 0 and tbl_assetblockbalances.period_fid  = " + hashtable["periodid"];
                }
                dsReports ds = new dsReports();
                this.FillDataset(ref ds, "dt3CD");
                return ds;
            }
            // A type value that matches no branch returns null, so callers must handle a missing
            // dataset.
            return null;
        }
        /// <summary>
        /// Scales the four depreciation columns of dr by its ratio column and rounds each with
        /// Math.Round's default to-even midpoint rule, so 2.345 becomes 2.34. It changes the row in
        /// place and returns the same row, so a second call would scale again; DepCalculationLoc
        /// applies it once to each row.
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
        /// Inserts a copy of row i just before it, describing the time before the relocation. The
        /// copy gets its location from oldlocation_fid, its days from usestartdate to reldate,
        /// ratio days/daysinuse, and depreciation scaled through SetRatio. Values are copied column
        /// by column because one DataRow cannot be added to a table twice.
        /// </summary>
        public void CreateNewRow(ref dsReports ds, int i)
        {
            DataTable dataTable = ds.Tables["dtNonItDep"];
            DataRow dataRow = dataTable.NewRow();
            for (int j = 0; j < dataTable.Columns.Count; j++)
            {
                dataRow[j] = dataTable.Rows[i][j];
            }
            dataRow["locid"] = dataRow["oldlocation_fid"];
            dataRow["ratio"] = C.Dec((C.Date(dataRow["reldate"]) - C.Date(dataRow["usestartdate"])).Days) / C.Dec(dataRow["daysinuse"]);
            dataRow["locdays"] = (C.Date(dataRow["reldate"]) - C.Date(dataRow["usestartdate"])).Days;
            dataRow = this.SetRatio(dataRow);
            // InsertAt shifts row i and every later row down by one; the caller moves its loop
            // index past the shifted row.
            dataTable.Rows.InsertAt(dataRow, i);
        }
        /// <summary>
        /// Collects the distinct values of one column by using them as Hashtable keys. Add throws
        /// on a duplicate key, and the empty catch skips it, so values A, B, A yield two keys. The
        /// returned order follows the Hashtable, not the table rows.
        /// </summary>
        public object[] GetDistinctValues(DataTable dtable, string colName)
        {
            Hashtable hashtable = new Hashtable();
            foreach (DataRow dataRow in dtable.Rows)
            {
                try
                {
                    hashtable.Add(dataRow[colName], string.Empty);
                }
                catch
                {
                }
            }
            object[] array = new object[hashtable.Keys.Count];
            hashtable.Keys.CopyTo(array, 0);
            return array;
        }
        /// <summary>
        /// Runs sqlData against a new MySqlConnection and fills the named table in ds, creating the
        /// table if the dataset lacks it. The adapter opens a closed connection for Fill and closes
        /// it again afterwards. Any exception is rethrown with throw; so its stack trace is kept.
        /// </summary>
        public void FillDataset(ref dsReports ds, string tblname)
        {
            // The connection string is fetched on every call, so each fill uses a separate
            // connection.
            string connStr = DBConnStrings.GetConnStr();
            MySqlConnection selectConnection = new MySqlConnection(connStr);
            MySqlDataAdapter mySqlDataAdapter = new MySqlDataAdapter(this.sqlData, selectConnection);
            if (selectConnection.State != ConnectionState.Closed || selectConnection.State == ConnectionState.Broken)
            {
                selectConnection.Close();
            }
            try
            {
                mySqlDataAdapter.Fill(ds, tblname);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // The finally block closes the connection if Fill left it in any state other than
                // Closed.
                if (selectConnection.State != ConnectionState.Closed || selectConnection.State == ConnectionState.Broken)
                {
                    selectConnection.Close();
                }
            }
        }
    }
}
