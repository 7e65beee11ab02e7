/*
 * Builds and runs MySQL queries over the asset-detail tables for a FamsData data class, choosing
 * the query from the "Type" entry of a Hashtable argument. SelectDataSet sends one batch of three
 * statements and gets back three result tables: company rows, active asset details with their
 * lookup tables joined, and barcode report profiles. SelectData reads one barcode profile and
 * turns its header, barcode and footer column slots into SQL concat expressions, then selects one
 * label row per active asset of a company. Both paths leave out assets that appear in the discard
 * or sale detail tables. Both can narrow the result with a comma-separated AssetCodeList, which
 * CodeList turns into a quoted, escaped SQL IN list. The "DBTA" entry of the Hashtable is passed
 * unchanged to each DataTier sync execution call.
 */
using System;
using System.Linq;
using System.Web;
using System.Collections;
using System.Data;
using MySql.Data.MySqlClient;

namespace MySqlDb
{
    /// <summary>
    /// Overrides the two FamsData select hooks; the caller passes a Hashtable whose "Type" value
    /// picks the case, and any other argument type or an unmatched Type runs no query.
    /// </summary>
    public class Asset_Sync:FamsData 
    {
        /// <summary>
        /// One DataTier per instance; SelectDataSet sends its error text to this object's Err
        /// field, while SelectData collects errors in a local string instead.
        /// </summary>
        DAL.DataTier dtr = new DAL.DataTier();
        string uni = "";

        /// <summary>
        /// Splits a comma-separated list of codes, honouring single or double quotes so a quoted
        /// item may contain commas, and returns the items as a MySQL IN-list body of escaped,
        /// single-quoted literals.
        /// </summary>
        private static string CodeList(string list)
        {
            var items = new System.Collections.Generic.List<string>();
            var cur = new System.Text.StringBuilder();
            // The null character means the scan is outside quotes; otherwise it holds the quote
            // that opened the current span, so the other quote kind inside that span is ordinary
            // text.
            char quote = '\0';
            for (int i = 0; i < list.Length; i++)
            {
                char c = list[i];
                if (quote != '\0')
                {
                    // Inside quotes a backslash copies the next character as it is, even a comma
                    // or quote; a backslash as the very last character falls through to the final
                    // else and is kept as itself.
                    if (c == '\\' && i + 1 < list.Length) { cur.Append(list[++i]); }
                    else if (c == quote)
                    {
                        // A doubled quote such as 'O''Neil' yields one literal quote; a single one
                        // closes the span, and any text after it is still added to the same item
                        // until the next unquoted comma.
                        if (i + 1 < list.Length && list[i + 1] == quote) { cur.Append(c); i++; }
                        else quote = '\0';
                    }
                    else cur.Append(c);
                }
                else if (c == '\'' || c == '"') quote = c;
                else if (c == ',') { items.Add(cur.ToString().Trim()); cur.Clear(); }
                else cur.Append(c);
            }
            // The last item is added after the loop, so an empty input or a trailing comma
            // produces an empty item, which becomes ''. Trim runs on the finished item, so spaces
            // inside quotes at its ends are removed as well.
            items.Add(cur.ToString().Trim());
            // Each item is escaped with MySqlHelper.EscapeString and wrapped in single quotes, so
            // the input A1, 'B,2' gives 'A1','B,2'.
            return string.Join(",", items.Select(x => "'" + MySqlHelper.EscapeString(x) + "'"));
        }

        /// <summary>
        /// An instance field, not a local: a call that matches no case returns whatever an earlier
        /// call on this instance stored, or null before any call has set it.
        /// </summary>
        DataSet ds;
        /// <summary>
        /// The returned DataSet holds one table per statement in the batch, in the order the
        /// statements are appended below.
        /// </summary>
        public override DataSet SelectDataSet(Object o)
        {


            if(o is Hashtable)
            {
                Hashtable tmpHash = (Hashtable)o;

                switch (Conversion.C.Str(tmpHash["Type"]))
                {
                    #region AssetDetails
                    case "GetAssetDetails":
                        {
                            // First statement: every company row, with no filter.
                            string s = " select * from tbl_company ;";

                            // Second statement: each asset detail with its lookup rows. Left joins
                            // keep assets whose foreign keys have no match, leaving nulls in the
                            // joined columns. tbl_assetcategory is joined twice; the second join
                            // goes through a subquery that renames assetcategoryname to
                            // assetsubcategoryname, so the category and subcategory names land in
                            // separate columns.
                            s = s + @" SELECT *  FROM tbl_assetdetails
                              left join tbl_assets on asset_fid=asset_pid
                              left join tbl_block on block_pid=block_fid
                              left join tbl_assetcategory on assetcategory_fid=tbl_assetcategory.assetcategory_pid

                              left join (select assetcategory_pid,assetcategoryname as assetsubcategoryname from tbl_assetcategory) tbl_assetsubcategory on subcategory_fid=tbl_assetsubcategory.assetcategory_pid

                              left join tbl_costcenter on costcenter_pid=costcenter_fid
                              left join tbl_custodian on custodian_pid=custodian_fid
                              left join tbl_department on department_pid=department_fid
                              left join tbl_assettypes on assettype_pid=assettype_fid
                              left join tbl_inwardtypes on inwardtype_pid=inwardtype_fid
                              left join tbl_location on location_pid=location_fid
                              left join tbl_assetusers on assetuser_fid=assetuser_pid
                              left join tbl_measurementunit on measurementunit_pid=measurementunit_fid
                               left join tbl_assetgroup on assetgroup_pid=assetgroup_fid  
                              left join tbl_manufacturer on manufacturer_pid=manufacturer_fid ";


                            // Leaves out any asset detail whose id appears in the discard details
                            // or in the sale details.
                            s = s + @" where tbl_assetdetails.assetdetail_pid not in (select assetdetail_fid from tbl_assetdiscarddetails) 
                                and tbl_assetdetails.assetdetail_pid not in (select assetdetail_fid from tbl_assetsaledetails)";

                            // When AssetCodeList is absent or empty, every remaining asset is
                            // returned; otherwise only the listed codes pass.
                            if (!Conversion.C.IsEmpty(tmpHash["AssetCodeList"]))
                            {
                                s = s + " and tbl_assetdetails.assetcode in (" + CodeList(Conversion.C.Str(tmpHash["AssetCodeList"])) + ") ";
                            }

                            // Third statement: the barcode report profiles. It is appended after
                            // the optional IN filter, and the semicolon closes the second
                            // statement first.
                            s = s + "; "+"select * from tbl_barcodeprofile where reptype='barcode';";

                            // The whole batch runs in a single call along with the DBTA value; any
                            // error text goes to dtr.Err.
                            ds = dtr.ExecuteSyncDataSet(s, out dtr.Err,Conversion.C.Str(tmpHash["DBTA"]));
                            break;
                        }
                    #endregion

                    default:
                        break;
                }


            }


            return ds;


        }

        /// <summary>
        /// Returns a new, empty DataTable when the argument is not a Hashtable, the Type is not
        /// matched, or the requested barcode profile has no row.
        /// </summary>
        public override DataTable SelectData(Object o)
        {

            string s = "";
            string err = "";
            DataTable tmpDT = new DataTable();

            if (o is Hashtable)
            {
                Hashtable tmpHash = (Hashtable)o;


                switch (Conversion.C.Str(tmpHash["Type"]))
                {

                    #region Barcodes
                    // Builds one label row per asset from a barcode profile row. The header,
                    // barcode and footer sections each have five column slots, col1 to col5, and
                    // four separators, col1_sep to col4_sep.
                    case "AssetBarCode":
                        {
                          // The profile id goes through Conversion.C.Int, so it is placed into the
                          // SQL as a number.
                          s = @" SELECT * FROM tbl_barcodeprofile " +
                                   @" where " +
                                   " barcodeprofile_pid=" + Conversion.C.Int(tmpHash["AssetBarcodeProfileID"]) + ";";


                            DataTable dt = dtr.ExecuteSyncDataTable(s, out err,Conversion.C.Str(tmpHash["DBTA"]));

                            string Header = "";
                            string barcodeResult = "";
                            string footer = "";
                            string Query = "";

                            // With no profile row, no asset query is run and tmpDT stays empty.
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                            #region Header

                                            // Each slot value is a SQL expression copied into the
                                            // SELECT as it stands, and the word NONE, compared
                                            // without regard to case, marks an unused slot. Each
                                            // used slot is wrapped in IFNULL(...,'') because
                                            // MySQL's CONCAT returns null when any argument is
                                            // null.
                                            if (Conversion.C.Str(dt.Rows[0]["header_col1"]).ToLower() != "NONE".ToLower())
                                            {
                                                Header = "IFNULL(" + Conversion.C.Str(dt.Rows[0]["header_col1"]) + ",'')";
                                            }
                                            // Query holds the pending separator as a quoted
                                            // literal set between commas. It is written out only
                                            // when a later slot is used, so a separator after the
                                            // last used slot never appears in the result.
                                            if (Conversion.C.Str(dt.Rows[0]["header_col1"]).ToLower() != "NONE".ToLower())
                                            {
                                                if (Conversion.C.Str(dt.Rows[0]["header_col1_sep"]).ToLower() != "NONE".ToLower())
                                                {
                                                    // Backslashes are doubled because MySQL treats a
                                                    // backslash inside a string literal as an escape
                                                    // character.
                                                    Query = @",'" + (Conversion.C.Str(dt.Rows[0]["header_col1_sep"]).Replace(@"\", @"\\")) + @"',";
                                                }
                                                else
                                                {
                                                    // A NONE separator still adds an empty literal, so
                                                    // consecutive slots stay separate concat arguments.
                                                    Query = @",'',";
                                                }

                                            }
                                            // If slot 2 is NONE, this block is skipped and slot
                                            // 1's separator stays pending for slot 3. Example:
                                            // col1 assetcode, separator -, col2 assetname, the
                                            // rest NONE gives
                                            // IFNULL(assetcode,''),'-',IFNULL(assetname,'').
                                            if (Conversion.C.Str(dt.Rows[0]["header_col2"]).ToLower() != "NONE".ToLower())
                                            {
                                                Header = Header +
                                                    Query +
                                                    "IFNULL(" + Conversion.C.Str(dt.Rows[0]["header_col2"]) + ",'')";

                                                Query = "";
                                                if (Conversion.C.Str(dt.Rows[0]["header_col2_sep"]).ToLower() != "NONE".ToLower())
                                                {
                                                    Query = @",'" + (Conversion.C.Str(dt.Rows[0]["header_col2_sep"]).Replace(@"\", @"\\")) + @"',";
                                                }
                                                else
                                                {
                                                    Query = @",'',";
                                                }


                                            }
                                            if (Conversion.C.Str(dt.Rows[0]["header_col3"]).ToLower() != "NONE".ToLower())
                                            {
                                                Header = Header +
                                                    Query +
                                                    "IFNULL(" + Conversion.C.Str(dt.Rows[0]["header_col3"]) + ",'')";

                                                Query = "";
                                                if (Conversion.C.Str(dt.Rows[0]["header_col3_sep"]).ToLower() != "NONE".ToLower())
                                                {
                                                    Query = @",'" + (Conversion.C.Str(dt.Rows[0]["header_col3_sep"]).Replace(@"\", @"\\")) + @"',";
                                                }
                                                else
                                                {
                                                    Query = @",'',";
                                                }


                                            }
                                            if (Conversion.C.Str(dt.Rows[0]["header_col4"]).ToLower() != "NONE".ToLower())
                                            {
                                                Header = Header +
                                                    Query +
                                                    "IFNULL(" + Conversion.C.Str(dt.Rows[0]["header_col4"]) + ",'')";

                                                Query = "";
                                                if (Conversion.C.Str(dt.Rows[0]["header_col4_sep"]).ToLower() != "NONE".ToLower())
                                                {
                                                    Query = @",'" + (Conversion.C.Str(dt.Rows[0]["header_col4_sep"]).Replace(@"\", @"\\")) + @"',";
                                                }
                                                else
                                                {
                                                    Query = @",'',";
                                                }


                                            }
                                            // Slot 5 has no separator column of its own; it only
                                            // uses the separator left pending by an earlier slot.
                                            if (Conversion.C.Str(dt.Rows[0]["header_col5"]).ToLower() != "NONE".ToLower())
                                            {
                                                Header = Header +
                                                    Query +
                                                    "IFNULL(" + Conversion.C.Str(dt.Rows[0]["header_col5"]) + ",'')";
                                            }

                                            // Cleared so the barcode section does not begin with a
                                            // separator left over from the header.
                                            Query = "";
                                            #endregion

                                            #region Barcode
                                            // The barcode section, and the footer section after
                                            // it, follow the same slot and separator rules using
                                            // their own column names.
                                            if (Conversion.C.Str(dt.Rows[0]["barcode_col1"]).ToLower() != "NONE".ToLower())
                                            {
                                                barcodeResult = "IFNULL(" + Conversion.C.Str(dt.Rows[0]["barcode_col1"]) + ",'')";
                                            }
                                            if (Conversion.C.Str(dt.Rows[0]["barcode_col1"]).ToLower() != "NONE".ToLower())
                                            {
                                                if (Conversion.C.Str(dt.Rows[0]["barcode_col1_sep"]).ToLower() != "NONE".ToLower())
                                                {
                                                    Query = @",'" + (Conversion.C.Str(dt.Rows[0]["barcode_col1_sep"]).Replace(@"\", @"\\")) + @"',";
                                                }
                                                else
                                                {
                                                    Query = @",'',";
                                                }

                                            }
                                            if (Conversion.C.Str(dt.Rows[0]["barcode_col2"]).ToLower() != "NONE".ToLower())
                                            {
                                                barcodeResult = barcodeResult +
                                                    Query +
                                                    "IFNULL(" + Conversion.C.Str(dt.Rows[0]["barcode_col2"]) + ",'')";


                                                if (Conversion.C.Str(dt.Rows[0]["barcode_col2_sep"]).ToLower() != "NONE".ToLower())
                                                {
                                                    Query = @",'" + (Conversion.C.Str(dt.Rows[0]["barcode_col2_sep"]).Replace(@"\", @"\\")) + @"',";
                                                }
                                                else
                                                {
                                                    Query = @",'',";
                                                }


                                            }
                                            if (Conversion.C.Str(dt.Rows[0]["barcode_col3"]).ToLower() != "NONE".ToLower())
                                            {
                                                barcodeResult = barcodeResult +
                                                    Query +
                                                    "IFNULL(" + Conversion.C.Str(dt.Rows[0]["barcode_col3"]) + ",'')";

                                                if (Conversion.C.Str(dt.Rows[0]["barcode_col3_sep"]).ToLower() != "NONE".ToLower())
                                                {
                                                    Query = @",'" + (Conversion.C.Str(dt.Rows[0]["barcode_col3_sep"]).Replace(@"\", @"\\")) + @"',";
                                                }
                                                else
                                                {
                                                    Query = @",'',";
                                                }


                                            }
                                            if (Conversion.C.Str(dt.Rows[0]["barcode_col4"]).ToLower() != "NONE".ToLower())
                                            {
                                                barcodeResult = barcodeResult +
                                                    Query +
                                                    "IFNULL(" + Conversion.C.Str(dt.Rows[0]["barcode_col4"]) + ",'')";


                                                if (Conversion.C.Str(dt.Rows[0]["barcode_col4_sep"]).ToLower() != "NONE".ToLower())
                                                {
                                                    Query = @",'" + (Conversion.C.Str(dt.Rows[0]["barcode_col4_sep"]).Replace(@"\", @"\\")) + @"',";
                                                }
                                                else
                                                {
                                                    Query = @",'',";
                                                }


                                            }
                                            if (Conversion.C.Str(dt.Rows[0]["barcode_col5"]).ToLower() != "NONE".ToLower())
                                            {
                                                barcodeResult = barcodeResult +
                                                    Query +
                                                    "IFNULL(" + Conversion.C.Str(dt.Rows[0]["barcode_col5"]) + ",'')";
                                            }

                                            // Cleared so the footer section does not begin with a
                                            // separator left over from the barcode section.
                                            Query = "";
                                            #endregion

                                            #region Footer
                                            if (Conversion.C.Str(dt.Rows[0]["footer_col1"]).ToLower() != "NONE".ToLower())
                                            {
                                                footer = "IFNULL(" + Conversion.C.Str(dt.Rows[0]["footer_col1"]) + ",'')";
                                            }
                                            if (Conversion.C.Str(dt.Rows[0]["footer_col1"]).ToLower() != "NONE".ToLower())
                                            {
                                                if (Conversion.C.Str(dt.Rows[0]["footer_col1_sep"]).ToLower() != "NONE".ToLower())
                                                {
                                                    Query = @",'" + (Conversion.C.Str(dt.Rows[0]["footer_col1_sep"]).Replace(@"\", @"\\")) + @"',";
                                                }
                                                else
                                                {
                                                    Query = @",'',";
                                                }

                                            }
                                            if (Conversion.C.Str(dt.Rows[0]["footer_col2"]).ToLower() != "NONE".ToLower())
                                            {
                                                footer = footer +
                                                    Query +
                                                    "IFNULL(" + Conversion.C.Str(dt.Rows[0]["footer_col2"]) + ",'')";


                                                if (Conversion.C.Str(dt.Rows[0]["footer_col2_sep"]).ToLower() != "NONE".ToLower())
                                                {
                                                    Query = @",'" + (Conversion.C.Str(dt.Rows[0]["footer_col2_sep"]).Replace(@"\", @"\\")) + @"',";
                                                }
                                                else
                                                {
                                                    Query = @",'',";
                                                }

                                            }
                                            if (Conversion.C.Str(dt.Rows[0]["footer_col3"]).ToLower() != "NONE".ToLower())
                                            {
                                                footer = footer +
                                                    Query +
                                                    "IFNULL(" + Conversion.C.Str(dt.Rows[0]["footer_col3"]) + ",'')";


                                                if (Conversion.C.Str(dt.Rows[0]["footer_col3_sep"]).ToLower() != "NONE".ToLower())
                                                {
                                                    Query = @",'" + (Conversion.C.Str(dt.Rows[0]["footer_col3_sep"]).Replace(@"\", @"\\")) + @"',";
                                                }
                                                else
                                                {
                                                    Query = @",'',";
                                                }

                                            }
                                            if (Conversion.C.Str(dt.Rows[0]["footer_col4"]).ToLower() != "NONE".ToLower())
                                            {
                                                footer = footer +
                                                    Query +
                                                    "IFNULL(" + Conversion.C.Str(dt.Rows[0]["footer_col4"]) + ",'')";


                                                if (Conversion.C.Str(dt.Rows[0]["footer_col4_sep"]).ToLower() != "NONE".ToLower())
                                                {
                                                    Query = @",'" + (Conversion.C.Str(dt.Rows[0]["footer_col4_sep"]).Replace(@"\", @"\\")) + @"',";
                                                }
                                                else
                                                {
                                                    Query = @",'',";
                                                }

                                            }
                                            if (Conversion.C.Str(dt.Rows[0]["footer_col5"]).ToLower() != "NONE".ToLower())
                                            {
                                                footer = footer +
                                                    Query +
                                                    "IFNULL(" + Conversion.C.Str(dt.Rows[0]["footer_col5"]) + ",'')";
                                            }

                                            Query = "";

                                            #endregion

                                            #region Query

                                            // Collects the select-list part for the three label
                                            // strings, aliased header, barcode and footer.
                                            var header = "";

                                            if (Header != "")
                                            {
                                                // A section holding a comma is wrapped in concat;
                                                // the example above becomes
                                                // concat(IFNULL(assetcode,''),'-',IFNULL(assetname,''))
                                                // as header,.
                                                if (Header.Contains(","))
                                                {
                                                    header = "concat(" + Header + ") as header,";
                                                }
                                                else
                                                {
                                                    header = Header + " as header,";
                                                }

                                            }
                                            else
                                            {
                                                // An empty section still produces its column as an
                                                // empty string, so the result always has header,
                                                // barcode and footer columns.
                                                header = "'' as  header,";
                                            }

                                            if (barcodeResult != "")
                                            {
                                                if (barcodeResult.Contains(","))
                                                {
                                                    header = header + "concat(" + barcodeResult + ") as barcode,";
                                                }
                                                else
                                                {
                                                    header = header + barcodeResult + " as barcode,";
                                                }

                                            }
                                            else
                                            {
                                                header = header + "'' as  barcode,";
                                            }

                                            if (footer != "")
                                            {
                                                if (footer.Contains(","))
                                                {
                                                    header = header + "concat(" + footer + ") as footer";
                                                }
                                                else
                                                {
                                                    header = header + footer + " as footer";
                                                }

                                            }
                                            else
                                            {
                                                header = header + "'' as  footer ";
                                            }

                                            // The page height and width come from the profile
                                            // through Conversion.C.Flt and are written into the
                                            // SQL as constant numbers, so every returned row
                                            // carries the same values.
                                            var height = Conversion.C.Flt(dt.Rows[0]["pageheight"]);

                                            s = "";
                                            // Each result row is the asset id, the three label
                                            // strings and the page-size columns; the header text
                                            // ends with the footer alias, so a comma is added
                                            // before the height.
                                            s = @"SELECT assetdetail_pid," + header + "," + height + @" as height ," +
                                                 Conversion.C.Flt(dt.Rows[0]["pagewidth"]) + @" as width ," +
                                                 Conversion.C.Flt(dt.Rows[0]["pagewidth"]) + @" as width ";
                                            // Same joins as GetAssetDetails, limited to company
                                            // CompId; the discard and sale subqueries repeat that
                                            // company condition.
                                            s = s +
                              @" FROM tbl_assetdetails  
                              left join tbl_assets on asset_fid=asset_pid
                              left join tbl_block on block_pid=block_fid
                              left join tbl_assetcategory on assetcategory_fid=tbl_assetcategory.assetcategory_pid

                              left join (select assetcategory_pid,assetcategoryname as assetsubcategoryname from tbl_assetcategory) tbl_assetsubcategory on subcategory_fid=tbl_assetsubcategory.assetcategory_pid

                              left join tbl_costcenter on costcenter_pid=costcenter_fid
                              left join tbl_custodian on custodian_pid=custodian_fid
                              left join tbl_department on department_pid=department_fid
                              left join tbl_assettypes on assettype_pid=assettype_fid
                              left join tbl_inwardtypes on inwardtype_pid=inwardtype_fid
                              left join tbl_location on location_pid=location_fid
                              left join tbl_assetusers on assetuser_fid=assetuser_pid
                              left join tbl_measurementunit on measurementunit_pid=measurementunit_fid
                               left join tbl_assetgroup on assetgroup_pid=assetgroup_fid  
                              left join tbl_manufacturer on manufacturer_pid=manufacturer_fid where tbl_assetdetails.company_fid=" + Conversion.C.Int(tmpHash["CompId"]) + @"" +
                              @" and tbl_assetdetails.assetdetail_pid not in (select assetdetail_fid from tbl_assetdiscarddetails where tbl_assetdetails.company_fid=" + Conversion.C.Int(tmpHash["CompId"]) + @") 
                                and tbl_assetdetails.assetdetail_pid not in (select assetdetail_fid from tbl_assetsaledetails where tbl_assetdetails.company_fid=" + Conversion.C.Int(tmpHash["CompId"]) + @")";

                                            // Optional code filter, built by CodeList in the same
                                            // way as in SelectDataSet.
                                            if (!Conversion.C.IsEmpty(tmpHash["AssetCodeList"]))
                                            {
                                                s = s + " and tbl_assetdetails.assetcode in (" + CodeList(Conversion.C.Str(tmpHash["AssetCodeList"])) + "); ";
                                            }

                                            // Errors from this call land in the local err and are
                                            // not passed back; the caller receives the table
                                            // returned by the DataTier.
                                            tmpDT = dtr.ExecuteSyncDataTable(s, out err, Conversion.C.Str(tmpHash["DBTA"]));

                                            #endregion

                            }

                            break;
                        }
                    #endregion

                    default:
                        break;
                }


            }


            return tmpDT;


        }
    }
}
