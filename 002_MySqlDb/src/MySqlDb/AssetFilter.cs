/*
 * Builds SQL text that selects asset detail ids matching a search form, runs a given query as CSV,
 * and answers two lookups for books and periods. GetStringData reads a Hashtable whose Search
 * entry is a string array of at least 26 slots. Each selected slot adds one condition, every
 * condition led by the connector text from slot 17, and slot 18 decides whether a select prefix is
 * written at all. A Filtertype of periodswise switches the base query to the subperiod balance
 * tables and several filter columns to their curr-prefixed forms. InList and SqlValue format list
 * items and search terms before they are placed in the SQL text, while dates go through
 * DataTier.yymmdd.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using DAL;
using System.Collections;
using System.Text.RegularExpressions;
namespace MySqlDb
{
    public class AssetFilter : FamsData
    {
        /// <summary>
        /// Every query in this class runs through this one instance, and any error text is written
        /// into its Err field through the out argument.
        /// </summary>
        private DataTier dtr = new DataTier();
        string uni = "";
        public AssetFilter()
        {

        }
        /// <summary>
        /// Expects o to be a Hashtable holding a string[] under Search and a Filtertype entry, plus
        /// periodfrom and periodto when Filtertype is periodswise; the cast throws
        /// InvalidCastException for any other object. Slots 0 to 25 are all read unconditionally,
        /// so a shorter array throws IndexOutOfRangeException.
        /// </summary>
        public override string GetStringData(object o)
        {
            uni = "0121";
            Hashtable objht = (Hashtable)o;
            string[] strs = (string[])objht["Search"];
            // Connector wrapped in spaces: with strs[17] set to and, each condition is appended as
            // " and <condition>".
            string filter = " " + strs[17] + " ";
            string str = "";
            // When strs[18] is query no select is written, so str starts empty and the result is
            // only the chain of connector-led conditions.
            if (strs[18] != "query")
            {
                // The join to tbl_assetdetailbalances can repeat a detail id, and distinct keeps
                // each id once. The subperiodfrom >= and subperiodto <= tests keep only subperiods
                // lying wholly inside the requested range.
                if (Conversion.C.Str(objht["Filtertype"]) == "periodswise")
                {
                    str = "select distinct  assetdetail_pid from tbl_assets\r\n" +
                          "                            join tbl_assetdetails on asset_pid = asset_fid\r\n" +
                          "                            join  tbl_assetdetailbalances on assetdetail_pid = assetdetail_fid\r\n" +
                          "                            left join tbl_assetcost on tbl_assetcost.assetdetail_fid=assetdetail_pid and tbl_assetcost.book_fid='book2'\r\n" +
                          "                            left join tbl_subperiods on subperiod_fid = subperiod_pid\r\n" +
                          "                            where tbl_assets.company_fid= " + Users.CompanyId +
                          "\r\n                            and subperiodfrom >='" + DataTier.yymmdd(Conversion.C.Str(objht["periodfrom"])) + "'" +
                          "\r\n                            and subperiodto<='" + DataTier.yymmdd(Conversion.C.Str(objht["periodto"])) + "'";
                }
                else
                {


                    // Non-period base: assets joined to their details, with the cost row
                    // left-joined so that details without cost still appear.
                    str = "select assetdetail_pid from tbl_assets join tbl_assetdetails on asset_pid = asset_fid " +
                        " left join tbl_assetcost on tbl_assetcost.assetdetail_fid=assetdetail_pid and book_fid='book2' " +
                        " where tbl_assets.company_fid = " + Users.CompanyId;

                }
            }
            // A slot counts as selected when it contains a pipe, and only the text after the last
            // pipe is used, so Category|4,9 gives in (4,9). The same ids are tested against both
            // the category and the subcategory column, and an asset matches if either fits.
            if (strs[0].Contains("|"))
            {
                if (Conversion.C.Str(objht["Filtertype"]) == "periodswise")
                {
                    str = str + filter + "( ( currAssetCategory_Fid in (" + InList(strs[0].Substring(strs[0].LastIndexOf("|") + 1)) + "))" +
                                " or ( subcategory_fid in (" + InList(strs[0].Substring(strs[0].LastIndexOf("|") + 1)) + " ))" +
                                " )";
                }
                else
                {
                    str = str + filter + "( ( assetcategory_fid in (" + InList(strs[0].Substring(strs[0].LastIndexOf("|") + 1)) + "))" +
                                " or ( subcategory_fid in (" + InList(strs[0].Substring(strs[0].LastIndexOf("|") + 1)) + " ))" +
                                " )";
                }
            }
            // Location is the one slot that adds a condition even when not selected.
            if (strs[1].Contains("|"))
            {
                if (Conversion.C.Str(objht["Filtertype"]) == "periodswise")
                {
                    str = str + filter + " currlocation_fid in (" + InList(strs[1].Substring(strs[1].LastIndexOf("|") + 1)) + ")";
                }
                else
                {
                    str = str + filter + " location_fid in (" + InList(strs[1].Substring(strs[1].LastIndexOf("|") + 1)) + ")";
                }
            }
            else
            {
                // With no location chosen, the query is still limited to Users.Locations, which is
                // inserted into the SQL text as it stands.
                str = str + filter + " location_fid in (" + Users.Locations + ")";
            }
            // Cost centre and department below follow the same pattern, using the curr-prefixed
            // columns only in periodswise mode.
            if (strs[2].Contains("|"))
            {
                if (Conversion.C.Str(objht["Filtertype"]) == "periodswise")
                {
                    str = str + filter + " currCostcenter_fid in (" + InList(strs[2].Substring(strs[2].LastIndexOf("|") + 1)) + ")";
                }
                else
                {
                    str = str + filter + " costcenter_fid in (" + InList(strs[2].Substring(strs[2].LastIndexOf("|") + 1)) + ")";
                }
            }
            if (strs[3].Contains("|"))
            {
                if (Conversion.C.Str(objht["Filtertype"]) == "periodswise")
                {
                    str = str + filter + " currDepartment_fid in (" + InList(strs[3].Substring(strs[3].LastIndexOf("|") + 1)) + ")";
                }
                else
                {
                    str = str + filter + " department_fid in (" + InList(strs[3].Substring(strs[3].LastIndexOf("|") + 1)) + ")";
                }
            }
            // Block, asset type, ownership, inward type and manufacturer use the same column in
            // both modes.
            if (strs[4].Contains("|"))
            {
                str = str + filter + " block_fid in (" + InList(strs[4].Substring(strs[4].LastIndexOf("|") + 1)) + ")";
            }
            // Search terms are separated by semicolons and empty ones are skipped, so pump;;motor;
            // yields two terms, joined with or. Each term is used with like exactly as formatted
            // by SqlValue, so it matches whole values unless the user includes % or _ wildcards.
            if (strs[5].Contains("|"))
            {
                string postquery = "", detailpostquery = "", postquery1 = strs[5].Substring(strs[5].LastIndexOf("|") + 1);
                string[] postquerys = postquery1.Split(new Char[] { ';' });
                for (int i = 0; i < postquerys.GetLength(0); i++)
                {
                    if (postquerys[i] != "")
                    {
                        if (postquery != "")
                        {
                            postquery = postquery + " or ";
                            detailpostquery = detailpostquery + " or ";
                        }
                        // The same formatted term feeds both the detail-field test and the
                        // asset-description test.
                        string term = SqlValue(postquerys[i].Trim());
                        postquery = postquery + " ( tbl_assetdetails.assetdetaildescription like " + term + " or tbl_assetdetails.assetcode like  " + term + " or tbl_assetdetails.assetcode1 like  " + term + " or tbl_assetcost.cost like  " + term + " or tbl_assetdetails.barcode like " + term + ") ";
                        detailpostquery = detailpostquery + " ( assetdescription like " + term + ")";
                    }
                }
                // Both strings grow together, so they are empty or non-empty together. The
                // subquery unions ids whose own detail fields match with ids whose
                // asset-and-detail join matches on assetdescription.
                if (postquery != "" || detailpostquery != "")
                {
                    str = str + filter + " assetdetail_pid in (select assetdetail_pid from tbl_assetdetails ";
                    if (postquery != "" && postquery != "")
                    {
                        str = str + " where (" + postquery + " ) ";
                    }
                    str = str + " union select assetdetail_pid from tbl_assets,tbl_assetdetails where asset_fid=asset_pid ";
                    if (detailpostquery != "")
                    {
                        str = str + " and ( " + detailpostquery + ")";
                    }
                    str = str + ")";
                }
            }
            // Split on the pipe gives label, from date and an optional to date, and the Contains
            // check guarantees that index 1 exists. Two parts give purchasedate <= from; three
            // give an inclusive between from and to.
            if (strs[6].Contains("|"))
            {
                string postquery7 = Conversion.C.Str(strs[6]);
                string[] postquery7s = postquery7.Split(new Char[] { '|' });
                string postquery8 = "";
                string postquery9 = "";
                string postquery10 = "";
                postquery8 = DataTier.yymmdd(postquery7s[1]);
                postquery10 = " (purchasedate <= '" + postquery8 + "')";
                if (postquery7s.Length == 3)
                {
                    postquery9 = DataTier.yymmdd(postquery7s[2]);
                    postquery10 = " (purchasedate between '" + postquery8 + "' and '" + postquery9 + "')";
                }
                str = str + filter + postquery10;
            }
            if (strs[7].Contains("|"))
            {
                str = str + filter + " assettype_fid in (" + InList(strs[7].Substring(strs[7].LastIndexOf("|") + 1)) + ")";
            }
            if (strs[8].Contains("|"))
            {
                str = str + filter + " ownershiptype_fid in (" + InList(strs[8].Substring(strs[8].LastIndexOf("|") + 1)) + ")";
            }
            if (strs[9].Contains("|"))
            {
                str = str + filter + " inwardtype_fid in (" + InList(strs[9].Substring(strs[9].LastIndexOf("|") + 1)) + ")";
            }
            // User and custodian switch to their curr-prefixed columns only in periodswise mode.
            if (strs[10].Contains("|"))
            {
                if (Conversion.C.Str(objht["Filtertype"]) == "periodswise")
                {
                    str = str + filter + " currAssetuser_fid in (" + InList(strs[10].Substring(strs[10].LastIndexOf("|") + 1)) + ")";
                }
                else
                {
                    str = str + filter + " assetuser_fid in (" + InList(strs[10].Substring(strs[10].LastIndexOf("|") + 1)) + ")";
                }
            }
            if (strs[11].Contains("|"))
            {
                if (Conversion.C.Str(objht["Filtertype"]) == "periodswise")
                {
                    str = str + filter + " currCustodian_fid in (" + InList(strs[11].Substring(strs[11].LastIndexOf("|") + 1)) + ")";
                }
                else
                {
                    str = str + filter + " custodian_fid in (" + InList(strs[11].Substring(strs[11].LastIndexOf("|") + 1)) + ")";
                }
            }
            if (strs[12].Contains("|"))
            {
                str = str + filter + " manufacturer_fid in (" + InList(strs[12].Substring(strs[12].LastIndexOf("|") + 1)) + ")";
            }
            // Matches details that carry any voucher from the selected vendors, limited to the
            // current company.
            if (strs[13].Contains("|"))
            {
                str = str + filter + " assetdetail_pid in (select assetdetail_fid from tbl_assetvouchers where company_fid = '" + Users.CompanyId + "' and vouchervendor_fid in (" + InList(strs[13].Substring(strs[13].LastIndexOf("|") + 1)) + "))";
            }
            // Service providers and insurance authorities are reached through the
            // header-and-detail table pairs, matched on their pid/fid keys.
            if (strs[14].Contains("|"))
            {
                str = str + filter + " assetdetail_pid in (select assetdetail_fid from tbl_assetamc,tbl_assetamcdetails where assetamc_pid = assetamc_fid and tbl_assetamcdetails.company_fid = '" + Users.CompanyId + "' and serviceprovider_fid in (" + InList(strs[14].Substring(strs[14].LastIndexOf("|") + 1)) + "))";
            }
            if (strs[15].Contains("|"))
            {
                str = str + filter + " assetdetail_pid in (select assetdetail_fid from tbl_assetinsurance,tbl_assetinsurancedetails where assetinsurance_pid = assetinsurance_fid and tbl_assetinsurancedetails.company_fid = '" + Users.CompanyId + "' and insuranceauthority_fid in (" + InList(strs[15].Substring(strs[15].LastIndexOf("|") + 1)) + "))";
            }
            // An explicit list of detail ids, still kept to assets of the current company.
            if (strs[19].Contains("|"))
            {
                str = str + filter + " assetdetail_pid in (select assetdetail_pid from tbl_assets,tbl_assetdetails where asset_pid = asset_fid and tbl_assets.company_fid = '" + Users.CompanyId + "' and assetdetail_pid in (" + InList(strs[19].Substring(strs[19].LastIndexOf("|") + 1)) + "))";
            }
            if (strs[20].Contains("|"))
            {
                str = str + filter + " assetgroup_fid in (" + InList(strs[20].Substring(strs[20].LastIndexOf("|") + 1)) + ")";
            }
            // Needs at least four pipe parts: a label, the mode S, 1 to include or any other value
            // to exclude, and a date, with an optional fifth end date. Four parts compare
            // assetsaledate <= date and five use between, so X|S|0|d keeps only details with no
            // sale recorded up to d.
            if (strs[16].Contains("|"))
            {
                string postquery11 = Conversion.C.Str(strs[16]);
                string[] postquery11s = postquery11.Split(new Char[] { '|' });
                string postquery12 = "";
                string postquery13 = "";
                string postquery14 = "";
                postquery12 = DataTier.yymmdd(postquery11s[3]);
                if (postquery11s[1] == "S")
                {
                    if (postquery11s[2] == "1")
                    {
                        postquery14 = " assetdetail_pid in (select assetdetail_fid from" + " tbl_assetsale,tbl_assetsaledetails where assetsale_pid = assetsale_fid and " + "tbl_assetsaledetails.company_fid = '" + Users.CompanyId + "' and assetsaledate <= '" + postquery12 + "')";
                        if (postquery11s.Length == 5)
                        {
                            postquery13 = DataTier.yymmdd(postquery11s[4]);
                            postquery14 = " assetdetail_pid in (select assetdetail_fid from" + " tbl_assetsale,tbl_assetsaledetails where" + " assetsale_pid = assetsale_fid and tbl_assetsaledetails.company_fid = '" + Users.CompanyId + "' and" + " (assetsaledate between '" + postquery12 + "' and '" + postquery13 + "'))";
                        }
                    }
                    else
                    {
                        postquery14 = " assetdetail_pid not in (select assetdetail_fid " + "from tbl_assetsale,tbl_assetsaledetails where assetsale_pid = assetsale_fid " + "and tbl_assetsaledetails.company_fid = '" + Users.CompanyId + "' and assetsaledate <= '" + postquery12 + "')";
                        if (postquery11s.Length == 5)
                        {
                            postquery13 = DataTier.yymmdd(postquery11s[4]);
                            postquery14 = " assetdetail_pid not in (select assetdetail_fid from" + " tbl_assetsale,tbl_assetsaledetails where" + " assetsale_pid = assetsale_fid and tbl_assetsaledetails.company_fid = '" + Users.CompanyId + "' and" + " (assetsaledate between '" + postquery12 + "' and '" + postquery13 + "'))";
                        }
                    }
                }
                str = str + filter + postquery14;
            }
            // Same four-or-five-part layout as the sale slot, with mode D and the discard tables.
            if (strs[23].Contains("|"))
            {
                string postquery11 = Conversion.C.Str(strs[23]);
                string[] postquery11s = postquery11.Split(new Char[] { '|' });
                string postquery12 = "";
                string postquery13 = "";
                string postquery14 = "";
                postquery12 = DataTier.yymmdd(postquery11s[3]);
                if (postquery11s[1] == "D")
                {
                    if (postquery11s[2] == "1")
                    {
                        postquery14 = " assetdetail_pid in (select assetdetail_fid from" + " tbl_assetdiscard,tbl_assetdiscarddetails where assetdiscard_pid = assetdiscard_fid and " + "tbl_assetdiscarddetails.company_fid = '" + Users.CompanyId + "' and assetdiscarddate <= '" + postquery12 + "')";
                        if (postquery11s.Length == 5)
                        {
                            postquery13 = DataTier.yymmdd(postquery11s[4]);
                            postquery14 = " assetdetail_pid in (select assetdetail_fid from" + " tbl_assetdiscard,tbl_assetdiscarddetails where" + " assetdiscard_pid = assetdiscard_fid and tbl_assetdiscarddetails.company_fid = '" + Users.CompanyId + "' and" + " (assetdiscarddate between '" + postquery12 + "' and '" + postquery13 + "'))";
                        }
                    }
                    else
                    {
                        postquery14 = " assetdetail_pid not in (select assetdetail_fid " + "from tbl_assetdiscard,tbl_assetdiscarddetails where assetdiscard_pid = assetdiscard_fid " + "and tbl_assetdiscarddetails.company_fid = '" + Users.CompanyId + "' and assetdiscarddate <= '" + postquery12 + "')";
                        if (postquery11s.Length == 5)
                        {
                            postquery13 = DataTier.yymmdd(postquery11s[4]);
                            postquery14 = " assetdetail_pid not in (select assetdetail_fid from" + " tbl_assetdiscard,tbl_assetdiscarddetails where" + " assetdiscard_pid = assetdiscard_fid and tbl_assetdiscarddetails.company_fid = '" + Users.CompanyId + "' and" + " (assetdiscarddate between '" + postquery12 + "' and '" + postquery13 + "'))";
                        }
                    }
                }
                str = str + filter + postquery14;
            }
            // Same layout with mode WO and the write-off tables.
            if (strs[24].Contains("|"))
            {
                string postquery11 = Conversion.C.Str(strs[24]);
                string[] postquery11s = postquery11.Split(new Char[] { '|' });
                string postquery12 = "";
                string postquery13 = "";
                string postquery14 = "";
                postquery12 = DataTier.yymmdd(postquery11s[3]);
                if (postquery11s[1] == "WO")
                {
                    if (postquery11s[2] == "1")
                    {
                        postquery14 = " assetdetail_pid in (select assetdetail_fid from" + " tbl_assetwriteoff,tbl_assetwriteoffdetails where assetwriteoff_pid = assetwriteoff_fid and " + "tbl_assetwriteoffdetails.company_fid = '" + Users.CompanyId + "' and assetwriteoffdate <= '" + postquery12 + "')";
                        if (postquery11s.Length == 5)
                        {
                            postquery13 = DataTier.yymmdd(postquery11s[4]);
                            postquery14 = " assetdetail_pid in (select assetdetail_fid from" + " tbl_assetwriteoff,tbl_assetwriteoffdetails where" + " assetwriteoff_pid = assetwriteoff_fid and tbl_assetwriteoffdetails.company_fid = '" + Users.CompanyId + "' and" + " (assetwriteoffdate between '" + postquery12 + "' and '" + postquery13 + "'))";
                        }
                    }
                    else
                    {
                        postquery14 = " assetdetail_pid not in (select assetdetail_fid " + "from tbl_assetwriteoff,tbl_assetwriteoffdetails where assetwriteoff_pid = assetwriteoff_fid " + "and tbl_assetwriteoffdetails.company_fid = '" + Users.CompanyId + "' and assetwriteoffdate <= '" + postquery12 + "')";
                        if (postquery11s.Length == 5)
                        {
                            postquery13 = DataTier.yymmdd(postquery11s[4]);
                            postquery14 = " assetdetail_pid not in (select assetdetail_fid from" + " tbl_assetwriteoff,tbl_assetwriteoffdetails where" + " assetwriteoff_pid = assetwriteoff_fid and tbl_assetwriteoffdetails.company_fid = '" + Users.CompanyId + "' and" + " (assetwriteoffdate between '" + postquery12 + "' and '" + postquery13 + "'))";
                        }
                    }
                }
                str = str + filter + postquery14;
            }
            // Same layout with mode R. Details are matched through tbl_assethistory rows of type
            // C, whose type_id holds the detail id and whose changedate is the compared date.
            if (strs[25].Contains("|"))
            {
                string postquery11 = Conversion.C.Str(strs[25]);
                string[] postquery11s = postquery11.Split(new Char[] { '|' });
                string postquery12 = "";
                string postquery13 = "";
                string postquery14 = "";
                postquery12 = DataTier.yymmdd(postquery11s[3]);
                if (postquery11s[1] == "R")
                {
                    if (postquery11s[2] == "1")
                    {
                        postquery14 = " assetdetail_pid in (select type_id from" + " tbl_assethistory where  tbl_assethistory.company_fid = '" + Users.CompanyId + "' and type='C' and changedate <= '" + postquery12 + "')";
                        if (postquery11s.Length == 5)
                        {
                            postquery13 = DataTier.yymmdd(postquery11s[4]);
                            postquery14 = " assetdetail_pid in (select type_id from" + " tbl_assethistory where  tbl_assethistory.company_fid = '" + Users.CompanyId + "' and type='C' and" + " (changedate between '" + postquery12 + "' and '" + postquery13 + "'))";
                        }
                    }
                    else
                    {
                        postquery14 = " assetdetail_pid not in (select type_id " + "from tbl_assethistory where  tbl_assethistory.company_fid = '" + Users.CompanyId + "' and type='C' and changedate <= '" + postquery12 + "')";
                        if (postquery11s.Length == 5)
                        {
                            postquery13 = DataTier.yymmdd(postquery11s[4]);
                            postquery14 = " assetdetail_pid not in (select type_id from" + " tbl_assethistory where  tbl_assethistory.company_fid = '" + Users.CompanyId + "' and type='C' and" + " (changedate between '" + postquery12 + "' and '" + postquery13 + "'))";
                        }
                    }
                }
                str = str + filter + postquery14;
            }
            // Matches details whose tbl_assetcost usedate is on or before the first date, or
            // between the two dates when three parts are given, within the current company.
            if (strs[21].Contains("|"))
            {
                string postquery15 = Conversion.C.Str(strs[21]);
                string[] postquery15s = postquery15.Split(new Char[] { '|' });
                string postquery16 = "";
                string postquery17 = "";
                string postquery18 = "";
                postquery16 = DataTier.yymmdd(postquery15s[1]);
                postquery18 = " assetdetail_pid in (select assetdetail_fid " +
                              " from tbl_assetcost where usedate<= '" + postquery16 + "'" +
                              " and  tbl_assetcost.company_fid = '" + Users.CompanyId + "')";

                if (postquery15s.Length == 3)
                {
                    postquery17 = DataTier.yymmdd(postquery15s[2]);
                    postquery18 = " assetdetail_pid in (select assetdetail_fid" +
                                  " from tbl_assetcost where " +
                                  " (usedate between '" + postquery16 + "' and '" + postquery17 + "')" +
                                  " and  tbl_assetcost.company_fid = '" + Users.CompanyId + "')";
                }
                str = str + filter + postquery18;
            }
            // Same two-or-three-part date layout, applied to estimatedlifeexpirydate on the joined
            // rows.
            if (strs[22].Contains("|"))
            {
                string postquery19 = Conversion.C.Str(strs[22]);
                string[] postquery19s = postquery19.Split(new Char[] { '|' });
                string postquery20 = "";
                string postquery21 = "";
                string postquery22 = "";
                postquery20 = DataTier.yymmdd(postquery19s[1]);
                postquery22 = " (estimatedlifeexpirydate <= '" + postquery20 + "')";
                if (postquery19s.Length == 3)
                {
                    postquery21 = DataTier.yymmdd(postquery19s[2]);
                    postquery22 = " (estimatedlifeexpirydate between '" + postquery20 + "' and '" + postquery21 + "')";
                }
                str = str + filter + postquery22;
            }
            // The base select, or an empty string in query mode, followed by every selected
            // condition in the order checked above, not in slot number order.
            return str;
        }
        /// <summary>
        /// Splits on commas, trims each item, formats it with SqlValue and rejoins, so 3, x ,'y'
        /// becomes 3,'x','y'. An empty list yields a single '' item.
        /// </summary>
        private static string InList(string list)
        {
            string[] items = list.Split(',');
            for (int k = 0; k < items.Length; k++)
                items[k] = SqlValue(items[k].Trim());
            return string.Join(",", items);
        }
        /// <summary>
        /// Numbers such as 42 or -3.5 are returned bare, while text such as 1e5 or 1. is quoted. A
        /// value already wrapped in single quotes is unwrapped and its doubled quotes undone first,
        /// so 'O''Brien' and O'Brien both end as 'O''Brien' rather than being escaped twice.
        /// Backslashes are then doubled for MySQL, so a\b becomes 'a\\b'.
        /// </summary>
        private static string SqlValue(string v)
        {
            if (Regex.IsMatch(v, @"^-?\d+(\.\d+)?$")) return v;
            if (v.Length >= 2 && v.StartsWith("'") && v.EndsWith("'")) v = v.Substring(1, v.Length - 2).Replace("''", "'");
            return "'" + v.Replace("\\", "\\\\").Replace("'", "''") + "'";
        }
        /// <summary>
        /// Casts o to a SQL string and returns the comma-separated result of running it; any error
        /// text is left in dtr.Err.
        /// </summary>
        public override System.Object SelectObject(System.Object o)
        {
            string employeesql = (string)o;
            return dtr.GetCsvResult(employeesql, false, false, ",", out dtr.Err);
        }
        /// <summary>
        /// The exact text Book is tested before the Period substring test, and any other request
        /// returns a new DataTable with no columns.
        /// </summary>
        public override DataTable SelectData(System.Object o)
        {
            if (o.ToString() == "Book")
            {
                uni = "0122";

                // Books in use for the current company, ordered by book_fid.
                return dtr.ExecuteDataTable("select * from tbl_books,tbl_bookcompanywise where inuse=1 and "
                             + " book_pid=book_fid "
                             + " and tbl_bookcompanywise.company_fid=" + Users.CompanyId + " order by book_fid"
                             , out dtr.Err);
            }
            if (o.ToString().Contains("Period"))
            {
                uni = "0123";
                // Takes the text after the first pipe as the book id, so Period|B1 gives B1. With
                // no pipe, IndexOf returns -1 and Substring(0) takes the whole text. Backslashes
                // and quotes are doubled before the id is placed in quotes.
                string bookId = o.ToString().Substring(o.ToString().IndexOf("|") + 1).Replace("\\", "\\\\").Replace("'", "''");
                // Each row pairs a label of the form periodfrom TO periodto with its period_pid.
                return dtr.ExecuteDataTable("select concat(periodfrom,' TO ' ,periodto) as period,period_pid from tbl_periods where book_fid='" + bookId + "' and  company_fid=" + Users.CompanyId
                             , out dtr.Err);
            }
            return new DataTable();
        }


    }
}
