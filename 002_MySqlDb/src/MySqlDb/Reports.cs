using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.Drawing;
using System.Drawing.Imaging;
using System.Net.Mail;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using System.Runtime.InteropServices;

using DAL;
using Telerik.Web.UI;
using System.Web.Caching;
using System.Web.Services;
using System.Web.Script.Serialization;
using Zen.Barcode;


namespace MySqlDb
{
    public partial class Reports : FamsData
    {
           DataTier dtr = new DataTier();
           string sqlData = "";
           string sqlDataTemp = "";
           string uni = "";

        /// <summary>
        /// Scales the four depreciation columns by the row's "ratio" and rounds each to 2 decimals.
        /// The row is changed in place and also returned, so the caller's row and the result are
        /// the same object. For example, depreciation 1200.00 with ratio 0.25 becomes 300.00.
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
        /// Copies row i of dtNonItDep, points the copy at the asset's old location, prorates its
        /// depreciation by days and inserts it at position i. The original row then moves to i+1,
        /// so a caller walking the table forward must skip one extra index.
        /// </summary>
        public void CreateNewRow(ref dsReports ds, int i)
        {
            DataTable dt = ds.Tables["dtNonItDep"];
            DataRow newRow = dt.NewRow();

            for (int j = 0; j < dt.Columns.Count; j++)
            {
                // The copy is taken column by column before any value is changed, so the original
                // row keeps its own ratio and amounts.
                newRow[j] = dt.Rows[i][j];
            }
            // The duplicate stands for the period at the previous location. Fields other than
            // location, ratio, locdays and the four depreciation columns stay as in the original.
            newRow["locid"] = newRow["oldlocation_fid"];

            // If the estimated life ended before the relocation date, the whole in-use span
            // belongs to the old location.
            if (Conversion.C.Date(newRow["estimatedlifeexpirydate"]) < Conversion.C.Date(newRow["reldate"]))
            {
                // When daysinuse is zero, ratio is left as copied, which avoids a divide by zero.
                if (Conversion.C.Int(newRow["daysinuse"]) != 0)
                {
                    // A value divided by itself, so the ratio here is always 1 and the amounts are
                    // not reduced.
                    newRow["ratio"] = Conversion.C.Dec(newRow["daysinuse"]) / Conversion.C.Dec(newRow["daysinuse"]);
                }
            }
            else
            {
                if (Conversion.C.Int( newRow["daysinuse"])!=0)
                {
                    // Days from use start to relocation, as a share of days in use. For example,
                    // 90 days before relocation out of 360 in use gives a ratio of 0.25.
                    newRow["ratio"] = Conversion.C.Dec((Conversion.C.Date(newRow["reldate"]) - Conversion.C.Date(newRow["usestartdate"])).Days) / Conversion.C.Dec(newRow["daysinuse"]);
                }
            }
            // This is set whether or not the ratio was recalculated, and it is the same day count
            // used as the numerator above.
            newRow["locdays"] =(Conversion.C.Date(newRow["reldate"]) - Conversion.C.Date(newRow["usestartdate"])).Days;
            // Runs after the ratio is set, so the copied amounts are scaled by the new share.
            newRow = SetRatio(newRow);
            dt.Rows.InsertAt(newRow, i);


        }

        /// <summary>
        /// Returns each value of the column once. The order follows Hashtable keys, not row order.
        /// </summary>
        public object[] GetDistinctValues(DataTable dtable, string colName)
        {

            Hashtable hash = new Hashtable();

            foreach (DataRow dr in dtable.Rows)
            {
                try
                {
                    // Hashtable.Add throws on a duplicate key, and the empty catch turns that into
                    // "keep the first". A DBNull value is a valid key, so it is counted once.
                    hash.Add(dr[colName], string.Empty);
                }
                catch
                {
                }
            }
            object[] objArray = new object[hash.Keys.Count];
            hash.Keys.CopyTo(objArray, 0);
            return objArray;

        }

        /// <summary>
        /// Runs the query held in sqlData, which the caller must set first, and fills the named
        /// table in ds. The same SQL text is also stored in the session under "strSql".
        /// </summary>
        public void FillDataset(ref dsReports ds, string tblname)
        {
            HttpContext.Current.Session["strSql"] = sqlData;
            string conStr = DBConnStrings.GetConnStr();
            MySqlConnection con = new MySqlConnection(conStr);
            MySqlDataAdapter da = new MySqlDataAdapter(sqlData, con);

            // Either inequality is true for any single state, so this condition always holds and
            // Close is always called. Close on a connection that is not open does nothing.
            if (con.State != ConnectionState.Closed || con.State != ConnectionState.Broken)
            {
                con.Close();
            }

            try
            {
                // DataAdapter.Fill opens and closes the connection itself. Any failure is
                // swallowed, so the table may be missing or empty afterwards.
                da.Fill(ds, tblname);
            }
            catch (Exception)
            {
            }
            finally
            {
                if (con.State != ConnectionState.Closed || con.State != ConnectionState.Broken)
                {
                    con.Close();
                }
            }
        }

        /// <summary>
        /// Maps a case-insensitive name to a Zen barcode symbology. An unmatched name returns
        /// Unknown, and a null str throws.
        /// </summary>
        public BarcodeSymbology GetSymbology(string str)
        {
            if (str.ToLower() == "code11c")
            {
                return (BarcodeSymbology.Code11C);
            }
            else if (str.ToLower() == "code11nc")
            {
                return (BarcodeSymbology.Code11NC);
            }
            else if (str.ToLower() == "code128")
            {
                return (BarcodeSymbology.Code128);
            }
            else if (str.ToLower() == "code25interleavedc")
            {
                return (BarcodeSymbology.Code25InterleavedC);
            }
            else if (str.ToLower() == "code25interleavednc")
            {
                return (BarcodeSymbology.Code25InterleavedNC);
            }
            else if (str.ToLower() == "code25standardc")
            {
                return (BarcodeSymbology.Code25StandardC);
            }
            else if (str.ToLower() == "code25standardnc")
            {
                return (BarcodeSymbology.Code25StandardNC);
            }
            else if (str.ToLower() == "code39c")
            {
                return (BarcodeSymbology.Code39C);
            }
            else if (str.ToLower() == "code39nc")
            {
                return (BarcodeSymbology.Code39NC);
            }
            else if (str.ToLower() == "code93")
            {
                return (BarcodeSymbology.Code93);
            }
            else if (str.ToLower() == "codeean13")
            {
                return (BarcodeSymbology.CodeEan13);
            }
            else if (str.ToLower() == "codeean8")
            {
                return (BarcodeSymbology.CodeEan8);
            }
            else if (str.ToLower() == "codepdf417")
            {
                return (BarcodeSymbology.CodePdf417);
            }
            else
            {
                return (BarcodeSymbology.Unknown);
            }
        }

        /// <summary>
        /// Builds month-wise or year-wise depreciation per asset for one book and the current
        /// company. Any other Type, or an argument that is not a Hashtable, leaves sql empty before
        /// it is run.
        /// </summary>
        public override DataTable SelectData(object o)
        {
            string sql = "";
            if (o is Hashtable)
            {
                Hashtable ht = (Hashtable)o;
                // The book is escaped because it is concatenated into the SQL twice.
                string book = MySqlHelper.EscapeString(Conversion.C.Str(ht["book"]));
                if (Conversion.C.Str(ht["Type"]) == "DepCalMonthWise")
                {
                    // A null or zero parentid falls back to the asset's own id, so every row has a
                    // grouping key.
                    sql = @" SELECT assetdetail_pid,assetcode,assetdetaildescription,subperiod_pid,subperiodfrom,subperiodto,depreciation,tbl_assetdetailbalances.book_fid,purchasedate,assetcategoryname,cost,currDepRate,(case when ifnull(parentid,0)=0 then  assetdetail_pid else parentid end) parentid 
                        from tbl_assetdetailbalances 
                        inner join tbl_assetdetails on assetdetail_fid = assetdetail_pid
                        inner join tbl_subperiods on subperiod_fid = subperiod_pid
                        inner join tbl_assets on asset_pid = asset_fid
                        inner join tbl_assetcategory on assetcategory_pid =assetcategory_fid
                        left join tbl_assetcost on  tbl_assetcost.assetdetail_fid = assetdetail_pid and tbl_assetcost.book_fid='" + book + @"'
                        where tbl_assetdetailbalances.book_fid='" + book
                        + "' and subperiodfrom >='" + DataTier.yymmdd(ht["periodfrom"].ToString())
                        + "'  and subperiodto<='" + DataTier.yymmdd(ht["periodto"].ToString())
                        + "' and tbl_assetdetailbalances.company_fid=" + Users.CompanyId;
                    // "0" means no filter. The regex strips everything but digits and commas
                    // before the ids are placed in the IN list.
                    if (Conversion.C.Str(ht["commonfilterids"]) != "0")
                    {
                        sql = sql + " and assetdetail_pid in (" + Regex.Replace(Conversion.C.Str(ht["commonfilterids"]), "[^0-9,]", "") + ")";
                    }
                    if (Conversion.C.Bool(ht["ExcludeZeroCostAsset"]))
                    {
                        // Because of this WHERE condition on the left-joined cost table, assets
                        // with no cost row for the book are dropped as well.
                        sql += " and tbl_assetcost.cost>0 ";
                    }
                    sql += " order by assetdetail_pid,subperiod_pid ";
                }
                else if (Conversion.C.Str(ht["Type"]) == "DepCalYearWise")
                {
                    // Sums the subperiod rows up to each period, one row per period and asset.
                    sql = sql + @"SELECT assetdetail_pid,assetcode,assetdetaildescription,period_pid,periodfrom,periodto,sum(depreciation) as depreciation ,tbl_assetdetailbalances.book_fid,purchasedate,assetcategoryname,cost,currDepRate
                        from tbl_assetdetailbalances 
                        inner join tbl_assetdetails on assetdetail_fid = assetdetail_pid
                        inner join tbl_periods on period_fid = period_pid
                        inner join tbl_assets on asset_pid = asset_fid
                        inner join tbl_assetcategory on assetcategory_pid =assetcategory_fid
                        left join tbl_assetcost on  tbl_assetcost.assetdetail_fid = assetdetail_pid and tbl_assetcost.book_fid='" + book + @"'
                        where tbl_assetdetailbalances.book_fid='" + book
                        + "' and periodfrom >='" + DataTier.yymmdd(ht["periodfrom"].ToString())
                        + "'  and periodto<='" + DataTier.yymmdd(ht["periodto"].ToString())
                        + "' and tbl_assetdetailbalances.company_fid=" + Users.CompanyId;
                    if (Conversion.C.Str(ht["commonfilterids"]) != "0")
                    {
                        sql = sql + " and assetdetail_pid in (" + Regex.Replace(Conversion.C.Str(ht["commonfilterids"]), "[^0-9,]", "") + ")";
                    }
                    if (Conversion.C.Bool(ht["ExcludeZeroCostAsset"]))
                    {
                        sql += " and tbl_assetcost.cost>0 ";
                    }
                    sql += " group by period_pid,assetdetail_pid order by assetdetail_pid";
                }
            }
            return dtr.ExecuteDataTable(sql, out dtr.Err);
        }

        /// <summary>
        /// Returns null for any symbology other than code128, code39c or code39nc.
        /// </summary>
        public System.Drawing.Image CreateBarCode(string data, string symbology, float BarHeight)
        {
            System.Drawing.Image image = null;
           

            if (symbology.ToLower() == "code128")
            {
                iTextSharp.text.pdf.Barcode128 c128 = new iTextSharp.text.pdf.Barcode128();
                c128.Code = data;
                // BarHeight is taken in millimetres and converted to points: mm / 2.54 / 10 gives
                // inches, times 72 gives points. For example, 10 mm gives about 28.35 pt.
                c128.BarHeight = Conversion.C.Flt((BarHeight / 2.54 / 10 * 72));
                image = ToDrawingImage(c128.CreateDrawingImage(Color.Black, Color.White));
            }
            else if (symbology.ToLower() == "code39c" || symbology.ToLower() == "code39nc")
            {
                iTextSharp.text.pdf.Barcode39 c39 = new iTextSharp.text.pdf.Barcode39();
                // Lowercase letters and punctuation are rewritten as Code 39 two-character
                // sequences before encoding.
                data=GetBarcode39Data(data);
                c39.Code = data;
                c39.BarHeight = Conversion.C.Flt((BarHeight / 2.54 / 10 * 72));
                image = ToDrawingImage(c39.CreateDrawingImage(Color.Black, Color.White));
            }
            return image;
        }
        // The iText port draws barcodes on a SkiaSharp bitmap; callers take a System.Drawing image.
        static System.Drawing.Image ToDrawingImage(SkiaSharp.SKBitmap bmp)
        {
            using (SkiaSharp.SKData png = SkiaSharp.SKImage.FromBitmap(bmp).Encode(SkiaSharp.SKEncodedImageFormat.Png, 100))
                return System.Drawing.Image.FromStream(new System.IO.MemoryStream(png.ToArray()));
        }
        string GetBarcode39Data(string data)
        {
            string[,] chk = new string[95, 2];
            chk[0, 0] = " "; chk[0, 1] = " ";
            chk[1, 0] = "\u00A0!"; chk[1, 1] = "/A";
            chk[2, 0] = "\""; chk[2, 1] = "/B";
            chk[3, 0] = "#"; chk[3, 1] = "/C";
            chk[4, 0] = "$"; chk[4, 1] = "/D";
            chk[5, 0] = "%"; chk[5, 1] = "/E";
            chk[6, 0] = "&"; chk[6, 1] = "/F";
            chk[7, 0] = "'"; chk[7, 1] = "/G";
            chk[8, 0] = "("; chk[8, 1] = "/H";
            chk[9, 0] = ")"; chk[9, 1] = "/I";
            chk[10, 0] = "*"; chk[10, 1] = "/J";
            chk[11, 0] = "+"; chk[11, 1] = "/K";
            chk[12, 0] = ","; chk[12, 1] = "/L";
            chk[13, 0] = "-"; chk[13, 1] = "-";
            chk[14, 0] = "."; chk[14, 1] = ".";
            chk[15, 0] = "/"; chk[15, 1] = "/O";
            chk[16, 0] = "0"; chk[16, 1] = "0";
            chk[17, 0] = "1"; chk[17, 1] = "1";
            chk[18, 0] = "2"; chk[18, 1] = "2";
            chk[19, 0] = "3"; chk[19, 1] = "3";
            chk[20, 0] = "4"; chk[20, 1] = "4";
            chk[21, 0] = "5"; chk[21, 1] = "5";
            chk[22, 0] = "6"; chk[22, 1] = "6";
            chk[23, 0] = "7"; chk[23, 1] = "7";
            chk[24, 0] = "8"; chk[24, 1] = "8";
            chk[25, 0] = "9"; chk[25, 1] = "9";
            chk[26, 0] = "\u00A0:"; chk[26, 1] = "/Z";
            chk[27, 0] = "\u00A0;"; chk[27, 1] = "%F";
            chk[28, 0] = "<"; chk[28, 1] = "%G";
            chk[29, 0] = "="; chk[29, 1] = "%H";
            chk[30, 0] = ">"; chk[30, 1] = "%I";
            chk[31, 0] = "\u00A0?"; chk[31, 1] = "%J";
            chk[32, 0] = "@"; chk[32, 1] = "%V";
            chk[33, 0] = "A"; chk[33, 1] = "A";
            chk[34, 0] = "B"; chk[34, 1] = "B";
            chk[35, 0] = "C"; chk[35, 1] = "C";
            chk[36, 0] = "D"; chk[36, 1] = "D";
            chk[37, 0] = "E"; chk[37, 1] = "E";
            chk[38, 0] = "F"; chk[38, 1] = "F";
            chk[39, 0] = "G"; chk[39, 1] = "G";
            chk[40, 0] = "H"; chk[40, 1] = "H";
            chk[41, 0] = "I"; chk[41, 1] = "I";
            chk[42, 0] = "J"; chk[42, 1] = "J";
            chk[43, 0] = "K"; chk[43, 1] = "K";
            chk[44, 0] = "L"; chk[44, 1] = "L";
            chk[45, 0] = "M"; chk[45, 1] = "M";
            chk[46, 0] = "N"; chk[46, 1] = "N";
            chk[47, 0] = "O"; chk[47, 1] = "O";
            chk[48, 0] = "P"; chk[48, 1] = "P";
            chk[49, 0] = "Q"; chk[49, 1] = "Q";
            chk[50, 0] = "R"; chk[50, 1] = "R";
            chk[51, 0] = "S"; chk[51, 1] = "S";
            chk[52, 0] = "T"; chk[52, 1] = "T";
            chk[53, 0] = "U"; chk[53, 1] = "U";
            chk[54, 0] = "V"; chk[54, 1] = "V";
            chk[55, 0] = "W"; chk[55, 1] = "W";
            chk[56, 0] = "X"; chk[56, 1] = "X";
            chk[57, 0] = "Y"; chk[57, 1] = "Y";
            chk[58, 0] = "Z"; chk[58, 1] = "Z";
            chk[59, 0] = "["; chk[59, 1] = "%K";
            chk[60, 0] = "\\"; chk[60, 1] = "%L";
            chk[61, 0] = "]"; chk[61, 1] = "%M";
            chk[62, 0] = "^"; chk[62, 1] = "%N";
            chk[63, 0] = "_"; chk[63, 1] = "%O";
            chk[64, 0] = "`"; chk[64, 1] = "%W";
            chk[65, 0] = "a"; chk[65, 1] = "+A";
            chk[66, 0] = "b"; chk[66, 1] = "+B";
            chk[67, 0] = "c"; chk[67, 1] = "+C";
            chk[68, 0] = "d"; chk[68, 1] = "+D";
            chk[69, 0] = "e"; chk[69, 1] = "+E";
            chk[70, 0] = "f"; chk[70, 1] = "+F";
            chk[71, 0] = "g"; chk[71, 1] = "+G";
            chk[72, 0] = "h"; chk[72, 1] = "+H";
            chk[73, 0] = "i"; chk[73, 1] = "+I";
            chk[74, 0] = "j"; chk[74, 1] = "+J";
            chk[75, 0] = "k"; chk[75, 1] = "+K";
            chk[76, 0] = "l"; chk[76, 1] = "+L";
            chk[77, 0] = "m"; chk[77, 1] = "+M";
            chk[78, 0] = "n"; chk[78, 1] = "+N";
            chk[79, 0] = "o"; chk[79, 1] = "+O";
            chk[80, 0] = "p"; chk[80, 1] = "+P";
            chk[81, 0] = "q"; chk[81, 1] = "+Q";
            chk[82, 0] = "r"; chk[82, 1] = "+R";
            chk[83, 0] = "s"; chk[83, 1] = "+S";
            chk[84, 0] = "t"; chk[84, 1] = "+T";
            chk[85, 0] = "u"; chk[85, 1] = "+U";
            chk[86, 0] = "v"; chk[86, 1] = "+V";
            chk[87, 0] = "w"; chk[87, 1] = "+W";
            chk[88, 0] = "x"; chk[88, 1] = "+X";
            chk[89, 0] = "y"; chk[89, 1] = "+Y";
            chk[90, 0] = "z"; chk[90, 1] = "+Z";
            chk[91, 0] = "{"; chk[91, 1] = "%P";
            chk[92, 0] = "|"; chk[92, 1] = "%Q";
            chk[93, 0] = "}"; chk[93, 1] = "%R";
            chk[94, 0] = "~"; chk[94, 1] = "%S";

            // The replacements run in table order over the whole string, and later entries also
            // see the output of earlier ones. The "/" entry comes after others that insert "/", so
            // moving entries changes the result.
            for (int i = 0; i < 95; i++)
            {
                data = data.Replace(chk[i, 0], chk[i, 1]);
            }
            return data;
        }

        /// <summary>
        /// The report data sets (Print.aspx, ExportData): the values a report page puts into
        /// Session["Reports"] select the logged-in company's rows into the table its design reads.
        /// Types without a branch here take their queries from Reports_old.
        /// </summary>
        public override dsReports ReturnDsReports(object o)
        {
            Hashtable ht = (Hashtable)o;
            string type = Conversion.C.Str(ht["type"]);
            dsReports ds = new dsReports();

            // Schedules, registers and the asset reports
            // An adapter for sqlData with the given parameters (name, value, name, value, ...).
            Func<object[], MySqlDataAdapter> adapter = p =>
            {
                MySqlDataAdapter da = new MySqlDataAdapter(sqlData, DBConnStrings.GetConnStr());
                for (int i = 0; i < p.Length; i += 2) da.SelectCommand.Parameters.AddWithValue((string)p[i], p[i + 1]);
                return da;
            };
            // The keys and names of the chosen groups (group1, group2: a report page's "location_pid", ...) of each
            // asset of dt, whose column idcol holds the asset's detail id; a group not chosen stays empty.
            Action<DataTable, string> setGroups = (dt, idcol) =>
            {
                Dictionary<string, string> tables = new Dictionary<string, string> { { "location", "tbl_location" }, { "department", "tbl_department" }, { "costcenter", "tbl_costcenter" }, { "custodian", "tbl_custodian" }, { "assetcategory", "tbl_assetcategory" },
                    { "assetuser", "tbl_assetusers" }, { "assettype", "tbl_assettypes" }, { "ownershiptype", "tbl_ownershiptype" }, { "inwardtype", "tbl_inwardtypes" }, { "assetgroup", "tbl_assetgroup" } };
                string joins = "";
                sqlData = "select assetdetail_pid";
                for (int i = 1; i <= 2; i++)
                {
                    string g = Conversion.C.Str(ht["group" + i]).Replace("_pid", "");
                    if (!tables.ContainsKey(g)) { sqlData += ", null as g" + i + ", null as n" + i; continue; }
                    sqlData += ", g" + i + "." + g + "_pid as g" + i + ", g" + i + "." + (g == "assetgroup" ? "groupname" : g + "name") + " as n" + i;
                    joins += " left join " + tables[g] + " g" + i + " on g" + i + "." + g + "_pid = " + g + "_fid";
                }
                sqlData += " from tbl_assetdetails join tbl_assets on asset_pid = asset_fid" + joins + " where tbl_assetdetails.company_fid = ?company";
                DataTable keys = new DataTable();
                adapter(new object[] { "?company", Users.CompanyId }).Fill(keys);
                keys.PrimaryKey = new DataColumn[] { keys.Columns[0] };
                foreach (DataRow r in dt.Rows)
                {
                    DataRow k = keys.Rows.Find(Conversion.C.Int(r[idcol]));
                    if (k == null) continue;
                    r["group1"] = k["g1"]; r["group1displayfield"] = k["n1"]; r["group2"] = k["g2"]; r["group2displayfield"] = k["n2"];
                }
            };
            if (type == "ScheduleBW")
            {
                // Reports_old's schedule, one row an asset (its "schedulebookwisenothing" summed query), grouped here.
                Hashtable h = (Hashtable)ht.Clone();
                h["type"] = "schedulebookwisenothing";
                h["repname"] = "without";
                ds = new Reports_old().ReturnDsReports(h);
                setGroups(ds.Tables["dtSchedule"], "assetdetail_fid");
                // The asset's particulars its export (ExportData) shows: cost in the book, with its child assets' cost,
                // residual value, parent, dates, classification, method, days in use within the span, sale and discard.
                sqlData = "select d.assetdetail_pid, c.cost, c.cost + ifnull((select sum(k.cost) from tbl_assetcost k join tbl_assetdetails ch on ch.assetdetail_pid = k.assetdetail_fid where ch.parentid = d.assetdetail_pid and k.book_fid = ?book), 0) as ParentChildCost,"
                    + " c.residualtype, c.residualvalue as residualval, pa.assetcode as Parentcode, d.serialno, d.quantity as assetquantity, d.purchasedate, c.usedate as dateofcapitalisation, d.estimatedlifeinyears, d.estimatedlifeexpirydate as expirydate,"
                    + " assettypename, locationname, custodianname, departmentname, groupname, blockname, (select depmethodname from tbl_assetdetailbalances b join tbl_depmethodcompanywise m on m.depmethod_fid = b.currdepmethod_fid and m.company_fid = b.company_fid where b.assetdetail_fid = d.assetdetail_pid and b.book_fid = ?book order by b.assetdetailbalance_pid desc limit 1) as DepMethodName,"
                    + " (select sum(daysinuse) from tbl_assetdetailbalances b join tbl_periods on period_pid = b.period_fid where b.assetdetail_fid = d.assetdetail_pid and b.book_fid = ?book and periodfrom between ?from and ?to) as useddays,"
                    + " (select max(assetsaledate) from tbl_assetsaledetails sd join tbl_assetsale on assetsale_pid = sd.assetsale_fid where sd.assetdetail_fid = d.assetdetail_pid) as assetsaledate,"
                    + " (select max(assetdiscarddate) from tbl_assetdiscarddetails dd join tbl_assetdiscard on assetdiscard_pid = dd.assetdiscard_fid where dd.assetdetail_fid = d.assetdetail_pid) as assetdiscarddate"
                    + " from tbl_assetdetails d join tbl_assets on asset_pid = d.asset_fid join tbl_assetcost c on c.assetdetail_fid = d.assetdetail_pid and c.book_fid = ?book left join tbl_assetdetails pa on pa.assetdetail_pid = d.parentid"
                    + " left join tbl_assettypes on assettype_pid = d.assettype_fid left join tbl_location on location_pid = location_fid left join tbl_custodian on custodian_pid = custodian_fid left join tbl_department on department_pid = department_fid"
                    + " left join tbl_assetgroup on assetgroup_pid = d.assetgroup_fid left join tbl_block on block_pid = block_fid where d.company_fid = ?company";
                DataTable details = new DataTable();
                adapter(new object[] { "?book", Conversion.C.Str(ht["book"]), "?company", Users.CompanyId, "?from", DataTier.yymmdd(Conversion.C.Str(ht["periodfrom"])), "?to", DataTier.yymmdd(Conversion.C.Str(ht["periodto"])) }).Fill(details);
                details.PrimaryKey = new DataColumn[] { details.Columns[0] };
                DataTable dts = ds.Tables["dtSchedule"];
                foreach (DataColumn col in details.Columns) if (!dts.Columns.Contains(col.ColumnName)) dts.Columns.Add(col.ColumnName, col.DataType);
                foreach (DataRow r in dts.Rows)
                {
                    DataRow k = details.Rows.Find(Conversion.C.Int(r["assetdetail_fid"]));
                    if (k != null) foreach (DataColumn col in details.Columns) r[col.ColumnName] = k[col];
                }
                ds.Tables["dtCommon"].Rows[0]["groupby2"] = ht["groupby2"];
                ds.Tables["dtCommon"].Rows[0]["reporttype"] = ht["reporttype"];
                return ds;
            }
            if (type == "RegisterGroup")
            {
                // Reports_old's register rows with their groups.
                Hashtable h = (Hashtable)ht.Clone();
                h["type"] = "Register";
                ds = new Reports_old().ReturnDsReports(h);
                setGroups(ds.Tables["dtRegister"], "assetdetail_pid");
                ds.Tables["dtCommon"].Rows[0]["groupby2"] = ht["groupby2"];
                ds.Tables["dtCommon"].Rows[0]["reporttype"] = ht["reporttype"];
                return ds;
            }
            if (type == "acquisitiondategroup")
            {
                // The book's assets bought between the two dates (or up to the first, "as on", when no second is
                // given), those sold or discarded only when asked, with their groups.
                string from = Conversion.C.Str(ht["periodfrom"]), to = Conversion.C.Str(ht["periodto"]);
                int divisor = Conversion.C.Int(ht["amount"]);
                sqlData = "select round(ifnull(cost,0)/?amount,2) as cost, round(ifnull(accdep,0)/?amount,2) as accdep, usedate, purchasedate, asset_fid, assetdetail_pid, assetcode, assetdetaildescription as assetdescription, concat(round(quantity,0),' ',ifnull(measurementunitname,'')) as measurementunitname, round(ifnull(cenvat,0)/?amount,2) as cenvat, round(ifnull(forexloss,0)/?amount,2) as forexloss, location_fid, locationname"
                    + " from tbl_assetdetails join tbl_assets on asset_fid = asset_pid join tbl_assetcost on assetdetail_pid = assetdetail_fid and tbl_assetcost.book_fid = ?book left join tbl_location on location_pid = location_fid left join tbl_measurementunit on measurementunit_pid = measurementunit_fid"
                    + " where tbl_assetdetails.company_fid = ?company and purchasedate between ?from and ?to and (?ids = '0' or find_in_set(assetdetail_pid, ?ids))"
                    + " and (?salediscard = '1' or not exists (select 1 from tbl_assetsaledetails s where s.assetdetail_fid = assetdetail_pid) and not exists (select 1 from tbl_assetdiscarddetails x where x.assetdetail_fid = assetdetail_pid)) order by purchasedate, assetdetail_pid";
                adapter(new object[] { "?amount", divisor, "?book", Conversion.C.Str(ht["book"]), "?company", Users.CompanyId, "?from", to == "" ? "1900-01-01" : DataTier.yymmdd(from), "?to", DataTier.yymmdd(to == "" ? from : to),
                    "?ids", Conversion.C.Str(ht["commonfilterids"]), "?salediscard", Conversion.C.Str(ht["includesalediscard"]) }).Fill(ds, "dtAcquisitionDate");
                setGroups(ds.Tables["dtAcquisitionDate"], "assetdetail_pid");
                DataRow row = ds.Tables["dtCommon"].NewRow();
                row["companyname"] = Users.CompanyName;
                row["bookname"] = ht["bookname"];
                row["datefrom"] = from;
                row["dateto"] = to;
                row["periodname"] = to == "" ? "For period upto " + from : "For period from " + from + " to " + to;
                row["groupby"] = ht["groupby"];
                row["groupby2"] = ht["groupby2"];
                row["reporttype"] = ht["reporttype"];
                row["amount"] = divisor;
                row["amountinwords"] = Users.Currency + " ( in " + Conversion.C.Str(ht["amountinwords"]).ToLower() + ")";
                ds.Tables["dtCommon"].Rows.Add(row);
                return ds;
            }
            if (type == "RegisterALL")
            {
                // The register of each ticked company (its name in barcode, as ExportData shows it) over the periods that
                // start within the chosen span: cost and depreciation at the first sub-period's start, the additions
                // and depreciation of the span, the written-down value at the last one's end.
                sqlData = "select companyname as barcode, headblockname, blockname, assetcategoryname, locationname, departmentname, costcentername, custodianname, assetusername, assetdetail_pid, assetcode, assetdetaildescription, purchasedate, usedate, concat(round(quantity,1),' ',ifnull(measurementunitname,'')) as quantity,"
                    + " round(substring_index(group_concat(progcost order by periodfrom, subperiod_fid), ',', 1)/?amount,2) as CostAtStart, round(sum(ifnull(costaddition,0))/?amount,2) as AdditionalCost,"
                    + " round(substring_index(group_concat(progdep order by periodfrom, subperiod_fid), ',', 1)/?amount,2) as DepAtStart, round(sum(ifnull(depreciation,0)+ifnull(depadj,0)+ifnull(depdouble,0)+ifnull(deptriple,0)+ifnull(depaddl,0))/?amount,2) as DepForPeriod,"
                    + " round(substring_index(group_concat(closingbal order by periodfrom desc, subperiod_fid desc), ',', 1)/?amount,2) as WDVason"
                    + " from tbl_assetdetailbalances b join tbl_periods on period_pid = b.period_fid join tbl_assetdetails on assetdetail_pid = b.assetdetail_fid join tbl_assets on asset_pid = asset_fid join tbl_company on company_pid = b.company_fid"
                    + " left join tbl_assetcost on tbl_assetcost.assetdetail_fid = assetdetail_pid and tbl_assetcost.book_fid = b.book_fid left join tbl_block on block_pid = block_fid left join tbl_headblock on headblock_pid = headblock_fid"
                    + " left join tbl_assetcategory on assetcategory_pid = assetcategory_fid left join tbl_location on location_pid = location_fid left join tbl_department on department_pid = department_fid left join tbl_costcenter on costcenter_pid = costcenter_fid"
                    + " left join tbl_custodian on custodian_pid = custodian_fid left join tbl_assetusers on assetuser_pid = assetuser_fid left join tbl_measurementunit on measurementunit_pid = measurementunit_fid"
                    + " where b.book_fid = ?book and find_in_set(b.company_fid, ?companies) and periodfrom between ?from and ?to group by b.assetdetail_fid order by companyname, assetcode";
                adapter(new object[] { "?amount", Conversion.C.Int(ht["amount"]), "?book", Conversion.C.Str(ht["book"]), "?companies", Conversion.C.Str(ht["companyid"]),
                    "?from", DataTier.yymmdd(Conversion.C.Str(ht["periodfrom"])), "?to", DataTier.yymmdd(Conversion.C.Str(ht["periodto"])) }).Fill(ds, "dtRegister");
                return ds;
            }


            // Transaction reports


            return new Reports_old().ReturnDsReports(o);
        }
    }
}
