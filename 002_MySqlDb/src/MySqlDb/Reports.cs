/*
 * Builds the data sets behind the asset reports from MySQL, and supplies barcode helpers and
 * depreciation-row helpers. ReturnDsReports reads the report type and filters from a Hashtable. It
 * either reuses Reports_old's data set and adds groups or asset particulars to it, or runs its own
 * parameterised queries through ReportTable and adds one heading row to dtCommon through
 * ReportCommon or AddCommon. Types it does not handle go to Reports_old. SelectData returns
 * depreciation tables for two query types, and FillDataset loads whatever query sqlData holds. The
 * sqlData field is shared: FillDataset and the adapter inside ReturnDsReports read it, while
 * setGroups and some branches overwrite it, so it must be set just before each use.
 */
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
           /// <summary>
           /// Runs SelectData's query, and its Err field is passed as the out argument for
           /// ExecuteDataTable to write.
           /// </summary>
           DataTier dtr = new DataTier();
           /// <summary>
           /// Query text read by FillDataset and by the adapter built in ReturnDsReports. setGroups
           /// replaces it with its own key query, so ScheduleBW assigns its details query only
           /// after setGroups has run.
           /// </summary>
           string sqlData = "";
           string sqlDataTemp = "";
           string uni = "";

        /// <summary>
        /// Multiplies the four depreciation columns of dr by its ratio column and rounds each to
        /// two places, then returns the same row. Math.Round's default banker's rounding applies,
        /// so 0.125 becomes 0.12. Example: depreciation 1000 with ratio 0.25 becomes 250. A second
        /// call on the same row scales it again.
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
        /// Inserts a copy of row i of dtNonItDep at position i. The copy takes locid from
        /// oldlocation_fid, gets locdays as the days from usestartdate to reldate, and has its
        /// depreciation scaled by SetRatio. After the insert the copy is at i and the source row at
        /// i + 1, so a caller walking forward must step past both. When daysinuse is 0, the ratio
        /// copied from the source row is used unchanged.
        /// </summary>
        public void CreateNewRow(ref dsReports ds, int i)
        {
            DataTable dt = ds.Tables["dtNonItDep"];
            DataRow newRow = dt.NewRow();

            // Copies by column position, so the copy starts with every value of row i, its ratio
            // included.
            for (int j = 0; j < dt.Columns.Count; j++)
            {
                newRow[j] = dt.Rows[i][j];
            }
            newRow["locid"] = newRow["oldlocation_fid"];

            if (Conversion.C.Date(newRow["estimatedlifeexpirydate"]) < Conversion.C.Date(newRow["reldate"]))
            {
                if (Conversion.C.Int(newRow["daysinuse"]) != 0)
                {
                    newRow["ratio"] = Conversion.C.Dec(newRow["daysinuse"]) / Conversion.C.Dec(newRow["daysinuse"]);
                }
            }
            else
            {
                if (Conversion.C.Int( newRow["daysinuse"])!=0)
                {
                    // The ratio is the share of the row's days in use that fall before reldate.
                    // Example: usestartdate to reldate spans 90 days and daysinuse is 360, so the
                    // ratio is 0.25 and SetRatio keeps a quarter of each depreciation amount.
                    newRow["ratio"] = Conversion.C.Dec((Conversion.C.Date(newRow["reldate"]) - Conversion.C.Date(newRow["usestartdate"])).Days) / Conversion.C.Dec(newRow["daysinuse"]);
                }
            }
            // TimeSpan.Days counts whole days, and it is negative when reldate precedes
            // usestartdate.
            newRow["locdays"] =(Conversion.C.Date(newRow["reldate"]) - Conversion.C.Date(newRow["usestartdate"])).Days;
            newRow = SetRatio(newRow);
            dt.Rows.InsertAt(newRow, i);


        }

        /// <summary>
        /// Returns each value of colName once, in the Hashtable's key order rather than row order.
        /// Hashtable.Add throws on a key already present, and the empty catch turns that into a
        /// skip, so duplicates drop out. Database nulls arrive as DBNull.Value and count as one
        /// key. An unknown column name also throws inside the loop and is caught, which leaves an
        /// empty array.
        /// </summary>
        public object[] GetDistinctValues(DataTable dtable, string colName)
        {

            Hashtable hash = new Hashtable();

            foreach (DataRow dr in dtable.Rows)
            {
                try
                {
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
        /// Fills table tblname of ds from the sqlData field, so sqlData must hold the wanted query
        /// before the call. The same text is left in the session under strSql, as ReportTable does.
        /// If the table already exists, its rows are added to.
        /// </summary>
        public void FillDataset(ref dsReports ds, string tblname)
        {
            HttpContext.Current.Session["strSql"] = sqlData;
            string conStr = DBConnStrings.GetConnStr();
            MySqlConnection con = new MySqlConnection(conStr);
            MySqlDataAdapter da = new MySqlDataAdapter(sqlData, con);

            if (con.State != ConnectionState.Closed || con.State != ConnectionState.Broken)
            {
                con.Close();
            }

            try
            {
                // DataAdapter.Fill opens and closes the connection itself. A failure goes on
                // to the caller.
                da.Fill(ds, tblname);
            }
            catch (Exception)
            {
                throw;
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
        /// Maps a symbology name to the Zen.Barcode enum, ignoring case: Code128 and CODE128 both
        /// give Code128. A name not listed gives BarcodeSymbology.Unknown, and a null str throws
        /// from ToLower.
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
        /// Returns a depreciation table for a Hashtable whose Type is DepCalMonthWise or
        /// DepCalYearWise, limited to the book, the logged-in company and the periods within
        /// periodfrom and periodto. DepCalMonthWise gives one row per asset and sub-period;
        /// DepCalYearWise gives sub-period depreciation summed per asset and period. Any other
        /// argument or Type leaves sql empty when it reaches ExecuteDataTable.
        /// </summary>
        public override DataTable SelectData(object o)
        {
            string sql = "";
            if (o is Hashtable)
            {
                Hashtable ht = (Hashtable)o;
                // The book id is placed inside single-quoted literals below, so it is escaped with
                // MySqlHelper.EscapeString first.
                string book = MySqlHelper.EscapeString(Conversion.C.Str(ht["book"]));
                if (Conversion.C.Str(ht["Type"]) == "DepCalMonthWise")
                {
                    // parentid falls back to the row's own assetdetail_pid when it is null or 0,
                    // so every row carries a parent key. The left join on tbl_assetcost keeps
                    // assets that have no cost in the book, with a null cost.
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
                    // A value of "0" means no asset filter. Otherwise every character except
                    // digits and commas is removed before the list enters the IN clause, so "12,
                    // 15;x" becomes "12,15".
                    if (Conversion.C.Str(ht["commonfilterids"]) != "0")
                    {
                        sql = sql + " and assetdetail_pid in (" + Regex.Replace(Conversion.C.Str(ht["commonfilterids"]), "[^0-9,]", "") + ")";
                    }
                    // The test runs on the left-joined cost, so assets with no cost row in the
                    // book are dropped too, because a null cost is not greater than 0.
                    if (Conversion.C.Bool(ht["ExcludeZeroCostAsset"]))
                    {
                        sql += " and tbl_assetcost.cost>0 ";
                    }
                    sql += " order by assetdetail_pid,subperiod_pid ";
                }
                else if (Conversion.C.Str(ht["Type"]) == "DepCalYearWise")
                {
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
                    // Grouping by period and asset sums the sub-periods' depreciation into one row
                    // per asset per period, ordered by asset.
                    sql += " group by period_pid,assetdetail_pid order by assetdetail_pid";
                }
            }
            return dtr.ExecuteDataTable(sql, out dtr.Err);
        }

        /// <summary>
        /// Draws data as a Code 128 or Code 39 barcode, black on white, with iTextSharp and returns
        /// it as a System.Drawing image. Any other symbology returns null, including the other
        /// names GetSymbology knows. Both Code 39 names take the same path.
        /// </summary>
        public System.Drawing.Image CreateBarCode(string data, string symbology, float BarHeight)
        {
            System.Drawing.Image image = null;
           

            if (symbology.ToLower() == "code128")
            {
                iTextSharp.text.pdf.Barcode128 c128 = new iTextSharp.text.pdf.Barcode128();
                c128.Code = data;
                // BarHeight / 2.54 / 10 * 72 equals BarHeight / 25.4 * 72, the conversion from
                // millimetres to points at 72 per inch; a height of 10 becomes about 28.35.
                c128.BarHeight = Conversion.C.Flt((BarHeight / 2.54 / 10 * 72));
                image = ToDrawingImage(c128.CreateDrawingImage(Color.Black, Color.White));
            }
            else if (symbology.ToLower() == "code39c" || symbology.ToLower() == "code39nc")
            {
                iTextSharp.text.pdf.Barcode39 c39 = new iTextSharp.text.pdf.Barcode39();
                // Code 39 encodes only a limited character set, so lowercase letters and most
                // punctuation are first rewritten as two-character pairs by GetBarcode39Data.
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
            // Encodes the bitmap as PNG and reads it back. The MemoryStream is not disposed,
            // because Image.FromStream needs its stream for as long as the image is used.
            using (SkiaSharp.SKData png = SkiaSharp.SKImage.FromBitmap(bmp).Encode(SkiaSharp.SKEncodedImageFormat.Png, 100))
                return System.Drawing.Image.FromStream(new System.IO.MemoryStream(png.ToArray()));
        }
        /// <summary>
        /// Returns data with each character replaced by its entry in the table below, for drawing
        /// with Code 39.
        /// </summary>
        string GetBarcode39Data(string data)
        {
            // The table has 95 rows, one for each printable ASCII character from space to tilde;
            // column 0 holds the character and column 1 its replacement. Space, digits, uppercase
            // letters, '-' and '.' map to themselves. Lowercase letters become '+' followed by the
            // uppercase letter, and other punctuation becomes a pair starting with '/' or '%'.
            // Example: "Ab-1;" becomes "A+B-1%F".
            string[,] chk = new string[95, 2];
            chk[0, 0] = " "; chk[0, 1] = " ";
            chk[1, 0] = "!"; chk[1, 1] = "/A";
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
            chk[26, 0] = ":"; chk[26, 1] = "/Z";
            chk[27, 0] = ";"; chk[27, 1] = "%F";
            chk[28, 0] = "<"; chk[28, 1] = "%G";
            chk[29, 0] = "="; chk[29, 1] = "%H";
            chk[30, 0] = ">"; chk[30, 1] = "%I";
            chk[31, 0] = "?"; chk[31, 1] = "%J";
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

            // Each input character is looked up once in the table, so the output of one entry is
            // never rewritten by another. Characters not in the table are kept as they are.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (char ch in data)
            {
                string s = ch.ToString();
                for (int i = 0; i < 95; i++)
                {
                    if (chk[i, 0] == s)
                    {
                        s = chk[i, 1];
                        break;
                    }
                }
                sb.Append(s);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Adds the report's heading row (dtCommon): company, book, dates and the unit of the amounts.
        /// </summary>
        void AddCommon(dsReports ds, Hashtable ht, object from, object to)
        {
            // ReportCommon appends a new heading row. Rows[0] is that row only while dtCommon was
            // empty before the call, which holds where this is called once on a new dsReports. The
            // label shows from and to as given, so AddCommon(ds, ht, "", "") yields "For period
            // from  to ".
            DataRow dr = ReportCommon(ds, ht, "For period from " + from + " to " + to, Conversion.C.Str(ht["bookname"])).Tables["dtCommon"].Rows[0];
            dr["datefrom"] = from;
            dr["dateto"] = to;
        }

        /// <summary>
        /// The report data sets (Print.aspx, ExportData): the values a report page puts into
        /// Session["Reports"] select the logged-in company's rows into the table its design reads.
        /// Types without a branch here take their queries from Reports_old.
        /// </summary>
        public override dsReports ReturnDsReports(object o)
        {
            // An argument that is not a Hashtable throws InvalidCastException here. type is
            // compared case-sensitively against each branch in turn. The first match returns, and
            // a type that matches none reaches Reports_old at the end.
            Hashtable ht = (Hashtable)o;
            string type = Conversion.C.Str(ht["type"]);
            dsReports ds = new dsReports();

            // Schedules, registers and the asset reports
            // An adapter for sqlData with the given parameters (name, value, name, value, ...).
            Func<object[], MySqlDataAdapter> adapter = p =>
            {
                // Reads sqlData when called, not when defined, so sqlData must hold the query
                // before each call. Parameters come in name, value pairs: {"?book", b, "?company",
                // c} adds ?book and ?company. An array of odd length throws
                // IndexOutOfRangeException at p[i + 1].
                MySqlDataAdapter da = new MySqlDataAdapter(sqlData, DBConnStrings.GetConnStr());
                for (int i = 0; i < p.Length; i += 2) da.SelectCommand.Parameters.AddWithValue((string)p[i], p[i + 1]);
                return da;
            };
            // The keys and names of the chosen groups (group1, group2: a report page's "location_pid", ...) of each
            // asset of dt, whose column idcol holds the asset's detail id; a group not chosen stays empty.
            Action<DataTable, string> setGroups = (dt, idcol) =>
            {
                // Maps a grouping name, as it is after "_pid" is removed, to its master table. A
                // name not in this map, an empty one included, yields null group columns and no
                // join.
                Dictionary<string, string> tables = new Dictionary<string, string> { { "location", "tbl_location" }, { "department", "tbl_department" }, { "costcenter", "tbl_costcenter" }, { "custodian", "tbl_custodian" }, { "assetcategory", "tbl_assetcategory" },
                    { "assetuser", "tbl_assetusers" }, { "assettype", "tbl_assettypes" }, { "ownershiptype", "tbl_ownershiptype" }, { "inwardtype", "tbl_inwardtypes" }, { "assetgroup", "tbl_assetgroup" } };
                string joins = "";
                sqlData = "select assetdetail_pid";
                for (int i = 1; i <= 2; i++)
                {
                    // Example: group1 "location_pid" becomes "location", which adds ",
                    // g1.location_pid as g1, g1.locationname as n1" and " left join tbl_location
                    // g1 on g1.location_pid = location_fid". assetgroup reads groupname rather
                    // than assetgroupname. The aliases g1 and g2 let both groupings use the same
                    // table.
                    string g = Conversion.C.Str(ht["group" + i]).Replace("_pid", "");
                    if (!tables.ContainsKey(g)) { sqlData += ", null as g" + i + ", null as n" + i; continue; }
                    sqlData += ", g" + i + "." + g + "_pid as g" + i + ", g" + i + "." + (g == "assetgroup" ? "groupname" : g + "name") + " as n" + i;
                    joins += " left join " + tables[g] + " g" + i + " on g" + i + "." + g + "_pid = " + g + "_fid";
                }
                // The unqualified _fid columns in the joins resolve against tbl_assetdetails or
                // tbl_assets, which is why both tables are joined. The query returns one row for
                // every asset of the logged-in company, whatever dt holds.
                sqlData += " from tbl_assetdetails join tbl_assets on asset_pid = asset_fid" + joins + " where tbl_assetdetails.company_fid = ?company";
                DataTable keys = new DataTable();
                adapter(new object[] { "?company", Users.CompanyId }).Fill(keys);
                // The first column, assetdetail_pid, becomes the primary key so that Rows.Find can
                // look up each asset.
                keys.PrimaryKey = new DataColumn[] { keys.Columns[0] };
                foreach (DataRow r in dt.Rows)
                {
                    // Rows of dt whose asset is not found keep their group columns unchanged.
                    DataRow k = keys.Rows.Find(Conversion.C.Int(r[idcol]));
                    if (k == null) continue;
                    r["group1"] = k["g1"]; r["group1displayfield"] = k["n1"]; r["group2"] = k["g2"]; r["group2displayfield"] = k["n2"];
                }
            };
            if (type == "ScheduleBW")
            {
                // Reports_old's schedule, one row an asset (its "schedulebookwisenothing" summed query), grouped here.
                Hashtable h = (Hashtable)ht.Clone();
                // Clone is shallow but gives a separate table, so changing type and repname on h
                // leaves the caller's ht as it was.
                h["type"] = "schedulebookwisenothing";
                h["repname"] = "without";
                ds = new Reports_old().ReturnDsReports(h);
                // Must run before the details query below, because setGroups overwrites sqlData
                // with its own key query.
                setGroups(ds.Tables["dtSchedule"], "assetdetail_fid");
                // The asset's particulars its export (ExportData) shows: cost in the book, with its child assets' cost,
                // residual value, parent, dates, classification, method, days in use within the span, sale and discard.
                sqlData = "select d.assetdetail_pid, c.cost, c.cost + ifnull((select sum(k.cost) from tbl_assetcost k join tbl_assetdetails ch on ch.assetdetail_pid = k.assetdetail_fid where ch.parentid = d.assetdetail_pid and k.book_fid = ?book), 0) as ParentChildCost,"
                    + " c.residualtype, c.residualvalue as residualval, pa.assetcode as Parentcode, d.serialno, d.quantity as assetquantity, d.purchasedate, c.usedate as dateofcapitalisation, d.estimatedlifeinyears, d.estimatedlifeexpirydate as expirydate,"
                    + " assettypename, locationname, custodianname, departmentname, groupname, blockname, (select depmethodname from tbl_assetdetailbalances b join tbl_depmethodcompanywise m on m.depmethod_fid = b.currdepmethod_fid and m.company_fid = b.company_fid where b.assetdetail_fid = d.assetdetail_pid and b.book_fid = ?book order by b.assetdetailbalance_pid desc limit 1) as DepMethodName,"
                    + " (select sum(daysinuse) from tbl_assetdetailbalances b join tbl_periods on period_pid = b.period_fid where b.assetdetail_fid = d.assetdetail_pid and b.book_fid = ?book and (select subperiodfrom from tbl_subperiods where subperiod_pid = b.subperiod_fid) between ?from and ?to) as useddays,"
                    + " (select max(assetsaledate) from tbl_assetsaledetails sd join tbl_assetsale on assetsale_pid = sd.assetsale_fid where sd.assetdetail_fid = d.assetdetail_pid) as assetsaledate,"
                    + " (select max(assetdiscarddate) from tbl_assetdiscarddetails dd join tbl_assetdiscard on assetdiscard_pid = dd.assetdiscard_fid where dd.assetdetail_fid = d.assetdetail_pid) as assetdiscarddate"
                    + " from tbl_assetdetails d join tbl_assets on asset_pid = d.asset_fid join tbl_assetcost c on c.assetdetail_fid = d.assetdetail_pid and c.book_fid = ?book left join tbl_assetdetails pa on pa.assetdetail_pid = d.parentid"
                    + " left join tbl_assettypes on assettype_pid = d.assettype_fid left join tbl_location on location_pid = location_fid left join tbl_custodian on custodian_pid = custodian_fid left join tbl_department on department_pid = department_fid"
                    + " left join tbl_assetgroup on assetgroup_pid = d.assetgroup_fid left join tbl_block on block_pid = block_fid where d.company_fid = ?company";
                DataTable details = new DataTable();
                adapter(new object[] { "?book", Conversion.C.Str(ht["book"]), "?company", Users.CompanyId, "?from", DataTier.yymmdd(Conversion.C.Str(ht["periodfrom"])), "?to", DataTier.yymmdd(Conversion.C.Str(ht["periodto"])) }).Fill(details);
                details.PrimaryKey = new DataColumn[] { details.Columns[0] };
                DataTable dts = ds.Tables["dtSchedule"];
                // Adds each details column that the schedule lacks, with the same type, so the
                // copy below has a place for every value. Columns the schedule already has keep
                // their own type.
                foreach (DataColumn col in details.Columns) if (!dts.Columns.Contains(col.ColumnName)) dts.Columns.Add(col.ColumnName, col.DataType);
                foreach (DataRow r in dts.Rows)
                {
                    // Schedule rows with no details row, such as assets with no cost in the book,
                    // keep their values unchanged.
                    DataRow k = details.Rows.Find(Conversion.C.Int(r["assetdetail_fid"]));
                    if (k != null) foreach (DataColumn col in details.Columns) r[col.ColumnName] = k[col];
                }
                // The grouping and report type are written onto the first dtCommon row of the data
                // set that Reports_old returned.
                ds.Tables["dtCommon"].Rows[0]["groupby2"] = ht["groupby2"];
                ds.Tables["dtCommon"].Rows[0]["reporttype"] = ht["reporttype"];
                return ds;
            }
            if (type == "RegisterGroup")
            {
                // Reports_old's register rows with their groups.
                Hashtable h = (Hashtable)ht.Clone();
                // Runs Reports_old's Register query on the copy, then adds group keys and names
                // matched by assetdetail_pid.
                h["type"] = "Register";
                ds = new Reports_old().ReturnDsReports(h);
                setGroups(ds.Tables["dtRegister"], "assetdetail_pid");
                ds.Tables["dtCommon"].Rows[0]["groupby2"] = ht["groupby2"];
                ds.Tables["dtCommon"].Rows[0]["reporttype"] = ht["reporttype"];
                return ds;
            }
            if (type == "acquisitiondate")
            {
                // Reports_old's acquisitions with their groups and the groups' headings.
                ds = new Reports_old().ReturnDsReports(ht);
                // ht was passed to Reports_old unchanged, with type acquisitiondate. The groups
                // are added here by assetdetail_pid.
                setGroups(ds.Tables["dtAcquisitionDate"], "assetdetail_pid");
                ds.Tables["dtCommon"].Rows[0]["groupby"] = ht["groupby"];
                ds.Tables["dtCommon"].Rows[0]["groupby2"] = ht["groupby2"];
                return ds;
            }
            if (type == "acquisitiondategroup")
            {
                // The book's assets bought between the two dates (or up to the first, "as on", when no second is
                // given), those sold or discarded only when asked, with their groups.
                string from = Conversion.C.Str(ht["periodfrom"]), to = Conversion.C.Str(ht["periodto"]);
                // Amounts are divided by this divisor in SQL and rounded to two places: with 1000,
                // a cost of 1234567 shows as 1234.57.
                int divisor = Conversion.C.Int(ht["amount"]);
                sqlData = "select round(ifnull(cost,0)/?amount,2) as cost, round(ifnull(accdep,0)/?amount,2) as accdep, usedate, purchasedate, asset_fid, assetdetail_pid, assetcode, assetdetaildescription as assetdescription, concat(round(quantity,0),' ',ifnull(measurementunitname,'')) as measurementunitname, round(ifnull(cenvat,0)/?amount,2) as cenvat, round(ifnull(forexloss,0)/?amount,2) as forexloss, location_fid, locationname"
                    + " from tbl_assetdetails join tbl_assets on asset_fid = asset_pid join tbl_assetcost on assetdetail_pid = assetdetail_fid and tbl_assetcost.book_fid = ?book left join tbl_location on location_pid = location_fid left join tbl_measurementunit on measurementunit_pid = measurementunit_fid"
                    + " where tbl_assetdetails.company_fid = ?company and purchasedate between ?from and ?to and (?ids = '0' or find_in_set(assetdetail_pid, ?ids))"
                    + " and (?salediscard = '1' or not exists (select 1 from tbl_assetsaledetails s where s.assetdetail_fid = assetdetail_pid) and not exists (select 1 from tbl_assetdiscarddetails x where x.assetdetail_fid = assetdetail_pid)) order by purchasedate, assetdetail_pid";
                // With no periodto the report is as on periodfrom: ?from becomes 1900-01-01 and
                // ?to becomes periodfrom. ?ids "0" takes every asset; otherwise find_in_set keeps
                // the assets in the comma list. ?salediscard "1" keeps sold and discarded assets,
                // and any other value drops them.
                adapter(new object[] { "?amount", divisor, "?book", Conversion.C.Str(ht["book"]), "?company", Users.CompanyId, "?from", to == "" ? "1900-01-01" : DataTier.yymmdd(from), "?to", DataTier.yymmdd(to == "" ? from : to),
                    "?ids", Conversion.C.Str(ht["commonfilterids"]), "?salediscard", Conversion.C.Str(ht["includesalediscard"]) }).Fill(ds, "dtAcquisitionDate");
                setGroups(ds.Tables["dtAcquisitionDate"], "assetdetail_pid");
                // The heading row is built here rather than through ReportCommon. amount is the
                // divisor as given, and amountinwords gets no trailing "s", so "Thousand" becomes
                // the currency followed by "( in thousand)".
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
                // The register of each ticked company (its name in barcode, as ExportData shows it) over the sub-periods that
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
                    + " where b.book_fid = ?book and find_in_set(b.company_fid, ?companies) and (select subperiodfrom from tbl_subperiods where subperiod_pid = b.subperiod_fid) between ?from and ?to group by b.assetdetail_fid order by companyname, assetcode";
                // group_concat lists a column's values over the asset's balance rows in sub-period
                // order, and substring_index(..., ',', 1) keeps the first. Ascending order gives
                // the earliest progcost and progdep; descending order gives the latest closingbal.
                // Example: progcost 500, 450, 400 in that order gives CostAtStart 500. ?companies
                // is a comma list of company ids matched with find_in_set.
                adapter(new object[] { "?amount", Conversion.C.Int(ht["amount"]), "?book", Conversion.C.Str(ht["book"]), "?companies", Conversion.C.Str(ht["companyid"]),
                    "?from", DataTier.yymmdd(Conversion.C.Str(ht["periodfrom"])), "?to", DataTier.yymmdd(Conversion.C.Str(ht["periodto"])) }).Fill(ds, "dtRegister");
                return ds;
            }


            // Asset card: each picked asset's details with its cost in the book (and in Book3 and
            // Book4), then those assets' depreciation by sub-period in the book (dtDepreciationDetail)
            // and in Book4.
            if (type == "AssetCard")
            {
                // Math.Max raises a missing, zero or negative amount to 1, so the SQL divisions in
                // this branch have a divisor of at least 1.
                int amt = Math.Max(1, Conversion.C.Int(ht["amount"]));
                string ids = Conversion.C.Str(ht["commonfilterids"]);
                // ReportTable names its values @p0, @p1, ... by position, so the order of the
                // arguments fixes each placeholder: @p0 book, @p1 company, @p2 divisor, @p3 ids,
                // @p4 include sold and discarded, @p5 use-date flag, @p6 its date. When @p5 is
                // "1", only assets put to use on or before @p6 remain. The Book3 and Book4 costs
                // come from fixed book ids.
                ReportTable(ds, "dtRegister", @"select d.assetdetail_pid, d.assetcode, d.assetcode1, d.assetdetaildescription, d.serialno, d.quantity, d.purchasedate, c.usedate, c.usedate as dateofcapitalisation,
                        locationname, assetcategoryname, manufacturername, d.manufacturingdate, d.estimatedlifeexpirydate as expirydate,
                        round(ifnull(c.cost,0)/@p2,2) as cost, round(ifnull(c.accdep,0)/@p2,2) as accdep,
                        round(ifnull(c3.cost,0)/@p2,2) as book3cost, round(ifnull(c3.accdep,0)/@p2,2) as book3accdep, c3.usedate as book3usedate, b3.book_name as book3name, b3.inuse as book3inuse,
                        round(ifnull(c4.cost,0)/@p2,2) as book4cost, round(ifnull(c4.accdep,0)/@p2,2) as book4accdep, c4.usedate as book4usedate, b4.book_name as book4name, b4.inuse as book4inuse
                        from tbl_assetdetails d join tbl_assets a on a.asset_pid=d.asset_fid
                        left join tbl_location on location_pid=a.location_fid left join tbl_assetcategory on assetcategory_pid=a.assetcategory_fid left join tbl_manufacturer on manufacturer_pid=d.manufacturer_fid
                        left join tbl_assetcost c on c.assetdetail_fid=d.assetdetail_pid and c.book_fid=@p0
                        left join tbl_assetcost c3 on c3.assetdetail_fid=d.assetdetail_pid and c3.book_fid='Book3' left join tbl_bookcompanywise b3 on b3.book_fid='Book3' and b3.company_fid=d.company_fid
                        left join tbl_assetcost c4 on c4.assetdetail_fid=d.assetdetail_pid and c4.book_fid='Book4' left join tbl_bookcompanywise b4 on b4.book_fid='Book4' and b4.company_fid=d.company_fid
                        where d.company_fid=@p1 and (@p3='0' or find_in_set(d.assetdetail_pid,@p3))
                        and (@p4='1' or not exists (select 1 from tbl_assetsaledetails s where s.assetdetail_fid=d.assetdetail_pid) and not exists (select 1 from tbl_assetdiscarddetails x where x.assetdetail_fid=d.assetdetail_pid))
                        and (@p5<>'1' or c.usedate<=@p6) order by d.assetcode",
                    ht["book"], Users.CompanyId, amt, ids, Conversion.C.Str(ht["includesalediscard"]), Conversion.C.Str(ht["usedatefilter"]), DataTier.yymmdd(Conversion.C.Str(ht["usedatefilterdate"])));
                // The ids are rebuilt from the assets actually listed and end with a trailing
                // comma, as in "12,15,"; find_in_set still matches 12 and 15. When no assets are
                // listed, ids is empty and both depreciation tables get no rows.
                ids = "";
                foreach (DataRow dr in ds.Tables["dtRegister"].Rows)
                {
                    ids += dr["assetdetail_pid"] + ",";
                }
                string[] tables = { "dtDepreciationDetail", "dtDepreciationDetailBook4" };
                object[] books = { ht["book"], "Book4" };
                for (int i = 0; i < 2; i++)
                {
                    // The same query runs for the chosen book and then for Book4, each into its
                    // own table. cumulativedep adds the sub-period's charges and adjustment to
                    // progdep.
                    ReportTable(ds, tables[i], @"select b.assetdetail_fid as assetdetail_pid, subperiodfrom, subperiodto, b.monthsinuse, b.daysinuse,
                        round((ifnull(b.depreciation,0)+ifnull(b.depdouble,0)+ifnull(b.deptriple,0)+ifnull(b.depaddl,0))/@p2,2) as DepreciationForThePeriod, round(ifnull(b.depadj,0)/@p2,2) as depadjust,
                        b.currdeprate as deprate, depmethodname as depmethod, round(ifnull(b.closingbal,0)/@p2,2) as wdv,
                        round((ifnull(b.progdep,0)+ifnull(b.depreciation,0)+ifnull(b.depdouble,0)+ifnull(b.deptriple,0)+ifnull(b.depaddl,0)+ifnull(b.depadj,0))/@p2,2) as cumulativedep
                        from tbl_assetdetailbalances b join tbl_subperiods on subperiod_pid=b.subperiod_fid
                        left join tbl_depmethodcompanywise m on m.depmethod_fid=b.currdepmethod_fid and m.company_fid=b.company_fid
                        where b.book_fid=@p0 and b.company_fid=@p1 and find_in_set(b.assetdetail_fid,@p3) order by b.assetdetail_fid, subperiodfrom",
                        books[i], Users.CompanyId, amt, ids);
                }
                // The asset card has no period, so the heading shows empty dates.
                AddCommon(ds, ht, "", "");
                return ds;
            }

            // Capitalization: the assets put to use in the sub-period, with their cost in the book.
            if (type == "Capital")
            {
                // Lists assets whose use date in the book lies between periodfrom and periodto,
                // both ends included; @p5 "0" takes every asset.
                ReportTable(ds, "dtCapital", @"select assetdetail_pid, assetcode, assetdetaildescription, asset_fid, purchasedate, c.usedate,
                        round(ifnull(c.cost,0)/@p4,2) as cost, round(ifnull(c.accdep,0)/@p4,2) as accdep
                        from tbl_assetdetails join tbl_assetcost c on c.assetdetail_fid=assetdetail_pid and c.book_fid=@p0
                        where tbl_assetdetails.company_fid=@p1 and c.usedate between @p2 and @p3 and (@p5='0' or find_in_set(assetdetail_pid,@p5)) order by c.usedate, assetcode",
                    ht["book"], Users.CompanyId, DataTier.yymmdd(Conversion.C.Str(ht["periodfrom"])), DataTier.yymmdd(Conversion.C.Str(ht["periodto"])),
                    Math.Max(1, Conversion.C.Int(ht["amount"])), Conversion.C.Str(ht["commonfilterids"]));
                AddCommon(ds, ht, ht["periodfrom"], ht["periodto"]);
                return ds;
            }

            // Overridden rates: the picked assets' rates in the book and period where the rate, the
            // shift rates or the write-off are not the category's defaults.
            if (type == "Override")
            {
                // A row appears when any of defaultdeprate, defaultshift or defaultwriteoff is 0
                // for the book, period and company; @p3 "0" takes every asset.
                ReportTable(ds, "dtDefaultOverride", @"select assetdetail_pid, assetcode, assetdetaildescription, asset_fid, defaultdeprate, depmethod_fid, deprate, defaultshift, shiftapplicable, doubleshiftdeprate, tripleshiftdeprate,
                        defaultwriteoff, writeoffbelowlimit, writeoffwdvpercent, writeoffwdvpercentforslmonly as writeoffwdvpercentForSLMOnly, addldeprate
                        from tbl_assetrates join tbl_assetdetails on assetdetail_pid=assetdetail_fid
                        where book_fid=@p0 and period_fid=@p1 and tbl_assetrates.company_fid=@p2 and (defaultdeprate=0 or defaultshift=0 or defaultwriteoff=0)
                        and (@p3='0' or find_in_set(assetdetail_pid,@p3)) order by assetcode",
                    ht["book"], Conversion.C.Int(ht["periodid"]), Users.CompanyId, Conversion.C.Str(ht["commonfilterids"]));
                AddCommon(ds, ht, ht["periodfrom"], ht["periodto"]);
                return ds;
            }

            // Shift report: the days of tbl_assetshiftdetails between the dates by shift (0 not used,
            // 1 double, 2 triple), per asset, or per asset and day with details. A general-shift day has
            // no row (AssetShiftDetails deletes code 9): the span's days from the asset's use date less those with a row.
            if (type == "AssetShift")
            {
                bool details = Conversion.C.Bool(ht["ShowDetails"]);
                // MySQL evaluates a comparison as 1 or 0, so sum(shiftused=1) counts the matching
                // rows. Without details, GeneralShift counts the days from the later of @p1 and
                // the asset's first use date through @p2, both ends included, less the days that
                // have a row. Example: a 30-day span, in use from its first day, with 10 rows
                // gives 30 - 10 = 20. With details, each row is one asset and day, and
                // GeneralShift is 0. @p3 empty or "0" takes every asset.
                ReportTable(ds, "dtShift", @"select assetdetail_pid, assetcode, assetdetaildescription, asset_fid, assetdescription," + (details ? " shiftdate," : "") + @"
                        sum(shiftused=0) as NoShift, sum(shiftused=1) as DoubleShift, sum(shiftused=2) as TripleShift, " + (details ? "0" : "datediff(@p2, greatest(date(@p1), (select min(usedate) from tbl_assetcost where assetdetail_fid=assetdetail_pid))) + 1 - count(*)") + @" as GeneralShift
                        from tbl_assetshiftdetails join tbl_assetdetails on assetdetail_pid=assetdetail_fid join tbl_assets on asset_pid=asset_fid
                        where tbl_assetshiftdetails.company_fid=@p0 and shiftdate between @p1 and @p2 and (@p3 in ('','0') or find_in_set(assetdetail_pid,@p3))
                        group by assetdetail_pid" + (details ? ", shiftdate" : "") + " order by assetcode" + (details ? ", shiftdate" : ""),
                    Users.CompanyId, DataTier.yymmdd(Conversion.C.Str(ht["DateFrom"])), DataTier.yymmdd(Conversion.C.Str(ht["DateTo"])), Conversion.C.Str(ht["commonfilterids"]));
                AddCommon(ds, ht, ht["DateFrom"], ht["DateTo"]);
                // Records whether the rows are per day or per asset.
                ds.Tables["dtCommon"].Rows[0]["showdetails"] = details;
                return ds;
            }

            // IT register: each asset of the IT book's blocks in the year, with its cost in Book1
            // and the year's block calculation (opening, depreciation, additional depreciation, closing).
            if (type == "ITRegister")
            {
                // Sums the asset's tbl_blockcalc rows for the period into one line. Cost and
                // accumulated depreciation are read from Book1.
                ReportTable(ds, "dtITRegister", @"select assetdetail_pid, assetcode, assetcode1, assetdetaildescription, locationname, quantity, purchasedate, c.usedate, c.usedate as dateofcapitalisation,
                        round(ifnull(c.cost,0)/@p2,2) as cost, round(ifnull(c.accdep,0)/@p2,2) as accdep, block_pid, blockname, headblock_pid, headblockname,
                        round(sum(ifnull(k.openingbal,0))/@p2,2) as CostAtStart, round(sum(ifnull(k.progdep,0))/@p2,2) as DepAtStart, round(sum(ifnull(k.depreciation,0))/@p2,2) as DepForPeriod,
                        round(sum(ifnull(k.addldep,0))/@p2,2) as depaddl, round(sum(ifnull(k.closingbal,0))/@p2,2) as WDVason
                        from tbl_blockcalc k join tbl_assetdetails on assetdetail_pid=k.assetdetail_fid join tbl_assets on asset_pid=asset_fid
                        join tbl_block on block_pid=k.block_fid left join tbl_headblock on headblock_pid=headblock_fid left join tbl_location on location_pid=location_fid
                        left join tbl_assetcost c on c.assetdetail_fid=assetdetail_pid and c.book_fid='Book1'
                        where k.period_fid=@p0 and k.company_fid=@p1 group by assetdetail_pid order by headblockname, blockname, assetcode",
                    Conversion.C.Int(ht["periodid"]), Users.CompanyId, Math.Max(1, Conversion.C.Int(ht["amount"])));
                AddCommon(ds, ht, ht["datefrom"], ht["dateto"]);
                return ds;
            }

            // Shift-wise depreciation: each asset's single, double and triple shift depreciation in
            // the book's sub-periods between the dates, under the one grouping chosen (group1).
            if (type == "DepCalculationShift")
            {
                // group is group1 without "_pid"; join stays empty unless group matches one of the
                // names below.
                string group = Conversion.C.Str(ht["group1"]).Replace("_pid", ""), join = "";
                // grouping|master table|the table holding its key: a tbl_assets, d tbl_assetdetails
                foreach (string g in new[] { "location|tbl_location|a", "costcenter|tbl_costcenter|a", "custodian|tbl_custodian|a", "department|tbl_department|a", "assetcategory|tbl_assetcategory|a",
                    "assettype|tbl_assettypes|d", "inwardtype|tbl_inwardtypes|d", "assetuser|tbl_assetusers|d", "ownershiptype|tbl_ownershiptype|d", "assetgroup|tbl_assetgroup|d" })
                {
                    string[] p = g.Split('|');
                    // Example: department gives " left join tbl_department on
                    // department_pid=a.department_fid"; assettype, whose key is on the asset
                    // detail, gives " left join tbl_assettypes on assettype_pid=d.assettype_fid".
                    if (p[0] == group) join = " left join " + p[1] + " on " + p[0] + "_pid=" + p[2] + "." + p[0] + "_fid";
                }
                // With no join, the group columns are empty constants, so all assets fall into one
                // group ordered by asset code. For assetgroup the name column is groupname.
                string groupCols = join == "" ? "'' as group1, '' as group1displayfield" : group + "_pid as group1, " + (group == "assetgroup" ? "groupname" : group + "name") + " as group1displayfield";
                // @p6 is 1 when zero-cost assets are excluded; assets with no cost row in the book
                // then drop out as well, because a null cost is not greater than 0.
                ReportTable(ds, "dtNonItDep", @"select assetdetail_pid, assetcode, assetdetaildescription, purchasedate, c.usedate, round(ifnull(c.cost,0)/@p4,2) as cost, max(b.currdeprate) as deprate,
                        round(sum(ifnull(b.depreciation,0))/@p4,2) as depreciation, round(sum(ifnull(b.depdouble,0))/@p4,2) as depdouble, round(sum(ifnull(b.deptriple,0))/@p4,2) as deptriple,
                        round(sum(ifnull(b.depaddl,0))/@p4,2) as depaddl, sum(b.daysinuse) as daysinuse, " + groupCols + @"
                        from tbl_assetdetailbalances b join tbl_subperiods on subperiod_pid=b.subperiod_fid join tbl_assetdetails d on d.assetdetail_pid=b.assetdetail_fid join tbl_assets a on a.asset_pid=d.asset_fid" + join + @"
                        left join tbl_assetcost c on c.assetdetail_fid=d.assetdetail_pid and c.book_fid=b.book_fid
                        where b.book_fid=@p0 and b.company_fid=@p1 and subperiodfrom>=@p2 and subperiodto<=@p3 and (@p5='0' or find_in_set(assetdetail_pid,@p5)) and (@p6=0 or c.cost>0)
                        group by assetdetail_pid order by group1displayfield, assetcode",
                    ht["book"], Users.CompanyId, DataTier.yymmdd(Conversion.C.Str(ht["periodfrom"])), DataTier.yymmdd(Conversion.C.Str(ht["periodto"])),
                    Math.Max(1, Conversion.C.Int(ht["amount"])), Conversion.C.Str(ht["commonfilterids"]), Conversion.C.Bool(ht["ExcludeZeroCostAsset"]) ? 1 : 0);
                AddCommon(ds, ht, ht["periodfrom"], ht["periodto"]);
                ds.Tables["dtCommon"].Rows[0]["groupby"] = ht["groupby"];
                return ds;
            }

            // Transaction reports
            int div = Conversion.C.Int(ht["amount"]) > 0 ? Conversion.C.Int(ht["amount"]) : 1;
            // The divisor above becomes 1 for a missing, zero or negative amount. filterIds keeps
            // digits, commas and minus signs and trims outer commas, so " 3, 7,x," becomes "3,7".
            // "0" becomes empty, meaning no asset filter, which the queries below test as an empty
            // string. subIds keeps digits and commas, and is empty when its key is absent.
            string filterIds = Regex.Replace(Conversion.C.Str(ht["commonfilterids"]), "[^0-9,-]", "").Trim(',');
            string subIds = ht.ContainsKey("subfilterids") ? Regex.Replace(Conversion.C.Str(ht["subfilterids"]), "[^0-9,]", "") : "";
            if (filterIds == "0") filterIds = "";
            if (type == "ProfitLoss")
            {
                // The sales, discards and valuations of the filter: each one's assets computed to its date as ViewPL computes them.
                string from = DataTier.yy_mm_dd(Conversion.C.Str(ht["DateFrom"]));
                // Dates are converted with DataTier.yy_mm_dd. With no DateTo, the span is the
                // single day DateFrom.
                string to = Conversion.C.IsEmpty(ht["DateTo"]) ? from : DataTier.yy_mm_dd(Conversion.C.Str(ht["DateTo"]));
                // One row per transaction. A sale or discard is taken by its id when SaleID or
                // DiscardID is above 0, and by date otherwise; a valuation must also match the
                // book. Each part runs only when PLTypes contains SALE, DISCARD or VALUATION, as
                // find_in_set tests on the comma list.
                DataTable tr = ReportTable(ds, "pltransactions", "select 'Sale' as mode, assetsale_pid as id, assetsaledate as dt from tbl_assetsale where company_fid=@p0 and find_in_set('SALE',@p1) and if(@p2>0, assetsale_pid=@p2, assetsaledate between @p4 and @p5)"
                    + " union all select 'Discard', assetdiscard_pid, assetdiscarddate from tbl_assetdiscard where company_fid=@p0 and find_in_set('DISCARD',@p1) and if(@p3>0, assetdiscard_pid=@p3, assetdiscarddate between @p4 and @p5)"
                    + " union all select 'Valuation', assetmarketvaluation_pid, assetmarketvaluationdate from tbl_assetmarketvaluation where company_fid=@p0 and find_in_set('VALUATION',@p1) and book_fid=@p6 and assetmarketvaluationdate between @p4 and @p5",
                    Users.CompanyId, Conversion.C.Str(ht["PLTypes"]), Conversion.C.Int(ht["SaleID"]), Conversion.C.Int(ht["DiscardID"]), from, to, Conversion.C.Str(ht["BookID"]));
                // The transaction list is only a work list. Removing it keeps it out of the data
                // set the report receives, while its rows stay readable in the loop.
                ds.Tables.Remove(tr);
                foreach (DataRow t in tr.Rows)
                {
                    string mode = Conversion.C.Str(t["mode"]);
                    Hashtable htDep = new Hashtable();
                    htDep["Type"] = mode;
                    htDep["ID"] = Conversion.C.Int(t["id"]);
                    // A valuation limits the calculation to the assets it lists. A sale or discard
                    // uses the filter text that the DepAsOn class returns for its mode and id.
                    string filter = mode == "Valuation" ? " and assetdetail_pid in (select assetdetail_fid from tbl_assetmarketvaluationdetails where assetmarketvaluation_fid=" + Conversion.C.Int(t["id"]) + ")" : ((FamsData)GetInstance.GetClass("DepAsOn")).GetStringData(htDep);
                    if (filterIds != "") filter += " and assetdetail_pid in (" + filterIds + ")";
                    // A sale is computed as BookClosing, and a discard or valuation as AsOnDate,
                    // each to its own transaction date in dd-MM-yyyy form.
                    DataTable dep = DepCalc.CalculateDep(Conversion.C.Str(ht["BookID"]), filter, Conversion.C.Date(t["dt"]).ToString("dd-MM-yyyy"), (mode == "Sale" ? DepCalc.DepCalcType.BookClosing : DepCalc.DepCalcType.AsOnDate), null, false, false, "");
                    DataTable values = ReportTable(ds, "plvalues", "select assetdetail_fid, marketvalue as value from tbl_assetmarketvaluationdetails where assetmarketvaluation_fid=@p0 and @p1='Valuation' union all select assetdetail_fid, discardvalue from tbl_assetdiscarddetails where assetdiscard_fid=@p0 and @p1='Discard'", t["id"], mode);
                    // Removed each time so that the next transaction's ReportTable call fills a
                    // new plvalues table. Otherwise Fill would add to the earlier rows, and Select
                    // could return an earlier transaction's value for the same asset.
                    ds.Tables.Remove(values);
                    foreach (DataRow r in new ViewPL().GroupByParentAsset(dep).ToTable().Rows)
                    {
                        DataRow dr = ds.Tables["dtPL"].NewRow();
                        foreach (string c in new[] { "assetdetail_pid", "assetcode", "assetdetaildescription", "purchasedate" })
                            dr[c] = r[c];
                        dr["assetdescription"] = r["assetdetaildescription"];
                        if (mode == "Valuation")
                        {
                            // A valuation's profit or loss is its market value less the written-down value.
                            DataRow[] v = values.Select("assetdetail_fid=" + Conversion.C.Int(r["assetdetail_pid"]));
                            // Example: a market value of 500 and an actualval of 420 give a pl of
                            // 80. An asset missing from the valuation gets a value of 0, so its
                            // loss equals its actualval.
                            r["assetsalevalue"] = v.Length > 0 ? v[0]["value"] : 0;
                            r["pl"] = Conversion.C.Dbl(r["assetsalevalue"]) - Conversion.C.Dbl(r["actualval"]);
                            dr["assetmarketvaluation_pid"] = t["id"];
                            dr["assetmarketvaluationdate"] = t["dt"];
                            dr["marketvalue"] = Math.Round(Conversion.C.Dbl(r["assetsalevalue"]) / div, 2);
                        }
                        else if (mode == "Discard")
                        {
                            DataRow[] v = values.Select("assetdetail_fid=" + Conversion.C.Int(r["assetdetail_pid"]));
                            dr["assetdiscard_pid"] = t["id"];
                            dr["assetdiscarddate"] = t["dt"];
                            // Only the discard value is scaled here; pl comes from the
                            // calculation's row.
                            dr["discardvalue"] = Math.Round((v.Length > 0 ? Conversion.C.Dbl(v[0]["value"]) : 0) / div, 2);
                        }
                        else
                        {
                            dr["assetsale_pid"] = t["id"];
                            dr["assetsaledate"] = t["dt"];
                        }
                        // Each amount is divided by the divisor and rounded to two places: 123456
                        // with a divisor of 1000 gives 123.46.
                        foreach (string c in new[] { "cost", "actopn", "totaldep", "actualval", "assetsalevalue", "pl" })
                            dr[c] = Math.Round(Conversion.C.Dbl(r[c]) / div, 2);
                        ds.Tables["dtPL"].Rows.Add(dr);
                    }
                }
                // The retrospective changes (ASSET, CAT, COMP) of the book made on those dates: each recomputed asset's depreciation as booked
                // and as recomputed for the sub-periods the change recomputes; pl is their difference, a lower recomputed depreciation a gain.
                string oldDep = "ifnull(sum(b.depreciation+b.depadj+b.depdouble+b.deptriple+b.depaddl),0)", newDep = "sum(r.depreciation+r.depadj+r.depdouble+r.deptriple+r.depaddl)";
                // For each change detail and asset, olddepreciation sums the booked charges of the
                // matched sub-periods and newdepreciation sums the recomputed ones. pl is old
                // minus new, so old 900 and new 750 give a gain of 150. The booked side is
                // left-joined and wrapped in ifnull, so a sub-period never booked counts as 0.
                // Fill adds these rows to dtPL after the transaction rows, adding any column the
                // table lacks.
                ReportTable(ds, "dtPL", "select rcm_pid, rcmtype, dateofchange, dateofeffect, date_format(dateofeffect,'%d-%m-%Y') as subperiod, rcd_pid, entityid, d.oldcategory_fid, oc.assetcategoryname as oldcategory, d.newcategory_fid, nc.assetcategoryname as newcategory,"
                    + " ifnull(d.olddepmethod,max(b.currdepmethod_fid)) as olddepmethod, ifnull(d.newdepmethod,max(r.currdepmethod_fid)) as newdepmethod, if(d.olddepmethod is null,max(b.currdeprate),d.oldrate) as oldrate, if(d.newdepmethod is null,max(r.currdeprate),d.newrate) as newrate,"
                    + " assetdetail_pid, assetcode, assetdetaildescription, assetdescription, purchasedate, round(c.cost/@p5,2) as cost, round(" + oldDep + "/@p5,2) as olddepreciation, round(" + newDep + "/@p5,2) as newdepreciation, round((" + oldDep + "-" + newDep + ")/@p5,2) as pl"
                    + " from tbl_retrochangemaster m join tbl_retrochangedetails d on d.rcm_fid=rcm_pid join tbl_retrospectivedata r on r.rcd_fid=rcd_pid and r.rcdtype=rcmtype and r.book_fid=m.book_fid"
                    + " join tbl_assetdetails on assetdetail_pid=r.assetdetail_fid join tbl_assets on asset_pid=asset_fid left join tbl_assetcost c on c.assetdetail_fid=assetdetail_pid and c.book_fid=m.book_fid"
                    + " left join tbl_assetcategory oc on oc.assetcategory_pid=d.oldcategory_fid left join tbl_assetcategory nc on nc.assetcategory_pid=d.newcategory_fid"
                    + " left join tbl_assetdetailbalances b on b.assetdetail_fid=r.assetdetail_fid and b.book_fid=r.book_fid and b.period_fid=r.period_fid and b.subperiod_fid=r.subperiod_fid"
                    + " where m.company_fid=@p0 and find_in_set(rcmtype,@p1) and m.book_fid=@p2 and dateofchange between @p3 and @p4 group by rcd_pid, assetdetail_pid order by rcm_pid, assetcode",
                    Users.CompanyId, Conversion.C.Str(ht["PLTypes"]), Conversion.C.Str(ht["BookID"]), from, to, div);
                // ?? falls back to DateFrom only when DateTo is absent or null; an empty DateTo
                // stays empty in the heading.
                return ReportCommon(ds, ht, "For period from " + Conversion.C.Str(ht["DateFrom"]) + " to " + Conversion.C.Str(ht["DateTo"] ?? ht["DateFrom"]), Conversion.C.Str(ht["BookName"]));
            }
            if (type == "relocation" || type == "assetrelocation")
            {
                // Each relocated asset with what it left and where it went; RelocationReport's choices, or the common filter's assets.
                string sql = "select assetcode, assetdetaildescription, round(ifnull(cost,0)/@p1,2) as cost, date_format(assetrelocationdate,'%d/%m/%Y') as relocationdate, assetrelocationtransport as transport, assetrelocationchallanno as challanno, assetrelocationremarks as remarks,"
                    + " ol.locationname as oldlococation, nl.locationname as newlocation, od.departmentname as olddepartment, nd.departmentname as newdepartment, oc.custodianname as oldcustodian, nc.custodianname as newcustodian,"
                    + " occ.costcentername as oldcostcenter, ncc.costcentername as newcostcenter, ob.blockname as oldblockname, nb.blockname as newblockname, oac.assetcategoryname as oldassetcategoryname, nac.assetcategoryname as newassetcategoryname,"
                    + " ou.assetusername as oldassetusername, nu.assetusername as newassetusername, serialno, chassisno, docno, modelno"
                    + " from tbl_assetrelocation join tbl_assetrelocationdetails rd on rd.assetrelocation_fid=assetrelocation_pid join tbl_assetdetails on assetdetail_pid=rd.assetdetail_fid"
                    + " left join tbl_assetcost on tbl_assetcost.assetdetail_fid=assetdetail_pid and tbl_assetcost.book_fid=@p2"
                    + " left join tbl_assets oa on oa.asset_pid=rd.oldasset_fid left join tbl_assets na on na.asset_pid=rd.newasset_fid"
                    + " left join tbl_block ob on ob.block_pid=oa.block_fid left join tbl_block nb on nb.block_pid=na.block_fid"
                    + " left join tbl_assetcategory oac on oac.assetcategory_pid=oa.assetcategory_fid left join tbl_assetcategory nac on nac.assetcategory_pid=na.assetcategory_fid"
                    + " left join tbl_location ol on ol.location_pid=rd.oldlocation_fid left join tbl_location nl on nl.location_pid=rd.newlocation_fid"
                    + " left join tbl_department od on od.department_pid=rd.olddepartment_fid left join tbl_department nd on nd.department_pid=rd.newdepartment_fid"
                    + " left join tbl_custodian oc on oc.custodian_pid=rd.oldcustodian_fid left join tbl_custodian nc on nc.custodian_pid=rd.newcustodian_fid"
                    + " left join tbl_costcenter occ on occ.costcenter_pid=rd.oldcostcenter_fid left join tbl_costcenter ncc on ncc.costcenter_pid=rd.newcostcenter_fid"
                    + " left join tbl_assetusers ou on ou.assetuser_pid=rd.oldassetuser_fid left join tbl_assetusers nu on nu.assetuser_pid=rd.newassetuser_fid"
                    + " where tbl_assetrelocation.company_fid=@p0 and (@p3='' or find_in_set(assetdetail_pid,@p3))";
                // Old and new master rows are joined under separate aliases, so one row shows both
                // sides of the move. @p3 filters by the comma list of assets when it is not empty.
                if (type == "assetrelocation")
                {
                    // For the asset-wise report, the assets come from ht's query text, placed
                    // inside IN (...) as it is. @p3 is passed empty, so the common filter does not
                    // apply.
                    ReportTable(ds, "dtAssetRelocation", sql + " and assetdetail_pid in (" + Conversion.C.Str(ht["query"]) + ") order by assetrelocationdate", Users.CompanyId, div, Conversion.C.Str(ht["book"]), "");
                    return ReportCommon(ds, ht, "", Conversion.C.Str(ht["bookname"]));
                }
                string[] keys = { "location", "department", "custodian", "costcenter", "assetuser" };
                ArrayList args = new ArrayList { Users.CompanyId, div, Conversion.C.Str(ht["book"]), filterIds,
                    Conversion.C.IsEmpty(ht["dtFrom"]) ? "" : DataTier.yy_mm_dd(Conversion.C.Str(ht["dtFrom"])), Conversion.C.IsEmpty(ht["dtTo"]) ? "" : DataTier.yy_mm_dd(Conversion.C.Str(ht["dtTo"])) };
                sql += " and (@p4='' or assetrelocationdate>=@p4) and (@p5='' or assetrelocationdate<=@p5)";
                for (int k = 0; k < keys.Length; k++)
                {
                    // Placeholders are numbered from args.Count before the values are added, which
                    // keeps text and values in step. The six fixed values take @p0 to @p5;
                    // location then uses @p6 and @p7, department @p8 and @p9, and so on up to
                    // assetuser at @p14 and @p15. A value of 0 leaves that side unfiltered.
                    sql += " and (@p" + args.Count + "=0 or rd.old" + keys[k] + "_fid=@p" + args.Count + ") and (@p" + (args.Count + 1) + "=0 or rd.new" + keys[k] + "_fid=@p" + (args.Count + 1) + ")";
                    args.Add(Conversion.C.Int(ht["old" + keys[k] + "_fid"]));
                    args.Add(Conversion.C.Int(ht["new" + keys[k] + "_fid"]));
                }
                // The category pair then takes @p16 and @p17, tested against the old and new asset
                // rows.
                sql += " and (@p" + args.Count + "=0 or oa.assetcategory_fid=@p" + args.Count + ") and (@p" + (args.Count + 1) + "=0 or na.assetcategory_fid=@p" + (args.Count + 1) + ") order by assetrelocationdate";
                args.Add(Conversion.C.Int(ht["oldassetcategory_fid"]));
                args.Add(Conversion.C.Int(ht["newassetcategory_fid"]));
                ReportTable(ds, "dtAssetRelocation", sql, args.ToArray());
                return ReportCommon(ds, ht, "For period from " + Conversion.C.Str(ht["dtFrom"]) + " to " + Conversion.C.Str(ht["dtTo"]), Conversion.C.Str(ht["bookname"]));
            }
            // An empty subIds takes every split, and an empty filterIds takes every asset.
            if (type == "split")
            {
                // With details: each asset a split made, with its cost in the book; without: each split with its count.
                if (Conversion.C.Str(ht["reptype"]) == "WithDetails")
                    ReportTable(ds, "dtSplit", "select assetcode, assetcode1, assetdetaildescription as assetdescription, purchasedate, usedate, concat(round(quantity,0),' ',ifnull(measurementunitname,'')) as quantity, round(ifnull(cost,0)/@p1,2) as cost, round(ifnull(accdep,0)/@p1,2) as accdep,"
                        + " assetsplitdate, assetsplitcount, assetsplitremarks, oldassetcode as oldAssetCode, oldassetdetaildescription as oldAssetdetailDescription, assetdetail_pid, assetsplit_pid"
                        + " from tbl_assetsplit join tbl_assetsplitdetails on assetsplit_fid=assetsplit_pid join tbl_assetdetails on assetdetail_pid=newassetdetail_fid left join tbl_measurementunit on measurementunit_pid=measurementunit_fid"
                        + " left join tbl_assetcost on tbl_assetcost.assetdetail_fid=assetdetail_pid and tbl_assetcost.book_fid=@p2"
                        + " where tbl_assetsplit.company_fid=@p0 and (@p3='' or find_in_set(assetdetail_pid,@p3)) and (@p4='' or find_in_set(assetsplit_pid,@p4)) order by assetsplitdate, assetcode",
                        Users.CompanyId, div, Conversion.C.Str(ht["book"]), filterIds, subIds);
                else
                    ReportTable(ds, "dtSplit", "select assetsplit_pid, assetsplitdate, assetsplitcount, assetsplitremarks, oldassetcode as oldAssetCode, oldassetdetaildescription as oldAssetdetailDescription from tbl_assetsplit"
                        + " where company_fid=@p0 and (@p1='' or find_in_set(assetsplit_pid,@p1)) order by assetsplitdate", Users.CompanyId, subIds);
                return ReportCommon(ds, ht, "", "");
            }
            // Without details, the left join keeps an impairment with no detail rows, giving an
            // assetcount of 0 and a totalsum of 0. An empty subIds takes every impairment.
            if (type == "impairment")
            {
                // With details: each impaired asset with its impairment and cost in the book; without: each impairment's count and total.
                if (Conversion.C.Str(ht["reptype"]) == "WithDetails")
                    ReportTable(ds, "dtImpairment", "select imp_pid, impdate, impremarks, tbl_assetimpairment.book_fid, stopdep, impdtl_pid, assetdetail_pid as assetdetail_fid, round(ifnull(impvalue,0)/@p1,2) as impvalue, assetcode, assetdetaildescription as assetdescription, purchasedate,"
                        + " concat(round(quantity,0),' ',ifnull(measurementunitname,'')) as quantity, round(ifnull(cost,0)/@p1,2) as cost"
                        + " from tbl_assetimpairment join tbl_assetimpairmentdetails on imp_fid=imp_pid join tbl_assetdetails on assetdetail_pid=tbl_assetimpairmentdetails.assetdetail_fid left join tbl_measurementunit on measurementunit_pid=measurementunit_fid"
                        + " left join tbl_assetcost on tbl_assetcost.assetdetail_fid=assetdetail_pid and tbl_assetcost.book_fid=@p2"
                        + " where tbl_assetimpairment.company_fid=@p0 and (@p3='' or find_in_set(assetdetail_pid,@p3)) and (@p4='' or find_in_set(imp_pid,@p4)) order by impdate, assetcode",
                        Users.CompanyId, div, Conversion.C.Str(ht["book"]), filterIds, subIds);
                else
                    ReportTable(ds, "dtImpairment", "select imp_pid, impdate, impremarks, book_fid, stopdep, count(impdtl_pid) as assetcount, round(sum(ifnull(impvalue,0))/@p1,2) as totalsum from tbl_assetimpairment left join tbl_assetimpairmentdetails on imp_fid=imp_pid"
                        + " where tbl_assetimpairment.company_fid=@p0 and (@p2='' or find_in_set(imp_pid,@p2)) group by imp_pid order by impdate", Users.CompanyId, div, subIds);
                return ReportCommon(ds, ht, "", "");
            }
            // The query treats each rights column as role ids separated by '|'. Wrapping the
            // column in '|' on both sides lets one like test match whole ids only: viewright
            // "2|15" becomes "|2|15|", which contains "|15|" but not "|5|". The same test joins
            // roles to pages through tbl_pages.usertype. Titles starting with <hr are left out,
            // and '^' is removed from titles.
            if (type == "AccessControl")
            {
                // Each chosen role's pages with its view, add, edit and delete rights, and the controls hidden from it on the page.
                ReportTable(ds, "dtAccessControl", "select tbl_usertypes.usertype, page_id, replace(title,'^','') as title,"
                    + " if(concat('|',ifnull(viewright,''),'|') like concat('%|',usertype_id_pk,'|%'),'Yes','No') as viewright, if(concat('|',ifnull(addright,''),'|') like concat('%|',usertype_id_pk,'|%'),'Yes','No') as addright,"
                    + " if(concat('|',ifnull(editright,''),'|') like concat('%|',usertype_id_pk,'|%'),'Yes','No') as editright, if(concat('|',ifnull(deleteright,''),'|') like concat('%|',usertype_id_pk,'|%'),'Yes','No') as deleteright,"
                    + " (select group_concat(controlid) from tbl_rights where usertype_id_fk=usertype_id_pk and page=page_id) as hiddencontrols"
                    + " from tbl_usertypes join tbl_pages on concat('|',ifnull(tbl_pages.usertype,''),'|') like concat('%|',usertype_id_pk,'|%')"
                    + " where tbl_usertypes.company_fid=@p0 and find_in_set(usertype_id_pk,@p1) and title not like '<hr%' order by usertype, menuindex", Users.CompanyId, Conversion.C.Str(ht["usertypepid"]));
                return ReportCommon(ds, ht, "", "");
            }
            // LastVerificationDate counts only verification rows whose notverified is 0 or null. A
            // never-verified asset is compared as 1900-01-01, so it is listed for any later
            // filterdate.
            if (type == "AssetsNotVerified")
            {
                // The filter's assets last verified before the date (or never), with the days since.
                ReportTable(ds, "dtRegister", "select * from (select assetdetail_pid, assetcode, assetcode1, assetdetaildescription, locationname, purchasedate, round(ifnull(cost,0)/@p1,2) as cost,"
                    + " (select max(assetverificationdate) from tbl_assetverificationdetail join tbl_assetverification on assetverification_pid=assetverification_fid where assetdetail_fid=assetdetail_pid and ifnull(notverified,0)=0) as LastVerificationDate"
                    + " from tbl_assetdetails join tbl_assets on asset_pid=asset_fid left join tbl_location on location_pid=location_fid left join tbl_assetcost on tbl_assetcost.assetdetail_fid=assetdetail_pid and tbl_assetcost.book_fid=@p2"
                    + " where tbl_assetdetails.company_fid=@p0 and (@p3='' or find_in_set(assetdetail_pid,@p3))) a where ifnull(LastVerificationDate,'1900-01-01')<@p4 order by assetcode",
                    Users.CompanyId, div, Conversion.C.Str(ht["book"]), filterIds, Conversion.C.Str(ht["filterdate"]));
                // Days from the last verification to today. Never-verified rows keep
                // DaysSinceLastVerification empty.
                foreach (DataRow r in ds.Tables["dtRegister"].Rows)
                    if (!Conversion.C.IsEmpty(r["LastVerificationDate"])) r["DaysSinceLastVerification"] = (DateTime.Today - Conversion.C.Date(r["LastVerificationDate"])).Days;
                return ReportCommon(ds, ht, "Not verified in the last " + Conversion.C.Str(ht["periodname"]), "");
            }
            if (type == "assetnotamcinsurance" || type == "assetcostbreakup" || type == "assetledger" || type == "UDF" || type == "assetattachment" || type == "wip")
            {
                // The common filter's assets (its query) with what the report lists of each.
                string select = "select assetdetail_pid, assetcode, assetcode1, assetdetaildescription, locationname, purchasedate, usedate, round(ifnull(cost,0)/@p1,2) as cost, round(ifnull(accdep,0)/@p1,2) as accdep";
                string from = " from tbl_assetdetails join tbl_assets on asset_pid=asset_fid left join tbl_location on location_pid=location_fid left join tbl_assetcost on tbl_assetcost.assetdetail_fid=assetdetail_pid and tbl_assetcost.book_fid=@p2";
                // ht's query text goes inside IN (...) as it is, which limits every variant to
                // those assets. @p1 is the divisor and @p2 the book.
                string where = " where tbl_assetdetails.company_fid=@p0 and assetdetail_pid in (" + Conversion.C.Str(ht["query"]) + ")";
                // The ledger unions acquisitions as debits with sales and discards as credits. A
                // write-off of type W is a credit, and any other write-off row a debit. The wip
                // variant lists assets of type wip with their latest status change date and the
                // total of their WIP cost breakup lines.
                string sql = "";
                // Lists assets with no insurance, or for any other subtype no AMC, whose period
                // covers today's date.
                if (type == "assetnotamcinsurance")
                    sql = select + from + where + (Conversion.C.Str(ht["subtype"]) == "AssetsNotInsurance"
                        ? " and not exists (select 1 from tbl_assetinsurancedetails join tbl_assetinsurance on assetinsurance_pid=assetinsurance_fid where assetdetail_fid=assetdetail_pid and curdate() between insurancefrom and insuranceupto)"
                        : " and not exists (select 1 from tbl_assetamcdetails join tbl_assetamc on assetamc_pid=assetamc_fid where assetdetail_fid=assetdetail_pid and curdate() between amcfrom and amcupto)");
                else if (type == "assetcostbreakup")
                    sql = select + ", costbreakup_pid, details as assetcostbreakupdetails, round(ifnull(amount,0)/@p1,2) as assetcostbreakupamount, if(iswip=1,'WIP','Cost') as breakuptype" + from + " join tbl_assetcostbreakup on tbl_assetcostbreakup.assetdetail_fid=assetdetail_pid" + where;
                else if (type == "assetledger")
                    sql = "select * from (" + select + ", ifnull(usedate,purchasedate) as transdate, 'Acquisition' as breakuptype, round(ifnull(cost,0)/@p1,2) as debit, 0 as credit" + from + where
                        + " union all " + select + ", assetsaledate, 'Sale', 0, round(ifnull(assetsalevalue,0)/@p1,2)" + from + " join tbl_assetsaledetails on tbl_assetsaledetails.assetdetail_fid=assetdetail_pid join tbl_assetsale on assetsale_pid=assetsale_fid" + where
                        + " union all " + select + ", assetdiscarddate, 'Discard', 0, round(ifnull(discardvalue,0)/@p1,2)" + from + " join tbl_assetdiscarddetails on tbl_assetdiscarddetails.assetdetail_fid=assetdetail_pid join tbl_assetdiscard on assetdiscard_pid=assetdiscard_fid" + where
                        + " union all " + select + ", assetwriteoffdate, if(type='W','Write off','Value adjustment'), if(type='W',0,round(ifnull(assetwriteoffvalue,0)/@p1,2)), if(type='W',round(ifnull(assetwriteoffvalue,0)/@p1,2),0)" + from + " join tbl_assetwriteoffdetails on tbl_assetwriteoffdetails.assetdetail_fid=assetdetail_pid join tbl_assetwriteoff on assetwriteoff_pid=assetwriteoff_fid" + where
                        + ") l order by assetcode, transdate";
                else if (type == "assetattachment")
                    sql = select + ", attachmentname, attachmentdescription" + from + " join tbl_assetattachments on tbl_assetattachments.assetdetail_fid=assetdetail_pid" + where;
                else if (type == "wip")
                    sql = select + ", (select max(changedate) from tbl_wipstatus where tbl_wipstatus.assetdetail_fid=assetdetail_pid) as transdate, round((select sum(amount) from tbl_assetcostbreakup b where b.assetdetail_fid=assetdetail_pid and iswip=1)/@p1,2) as assetcostbreakupamount" + from + where + " and assettype_fid='wip'";
                // UDF rows go to dtUDF, one row per field value; the other types fill dtRegister.
                // The ledger already orders by code and date in its outer query, so it gets no
                // second order by.
                if (type == "UDF")
                    ReportTable(ds, "dtUDF", "select assetdetail_pid, assetcode, assetdetaildescription, asset_fid, udf_pid, fieldname, udfdata from tbl_assetdetails join tbl_udfdetails on tbl_udfdetails.assetdetail_fid=assetdetail_pid join tbl_udfmaster on udf_pid=udf_fid"
                        + " where tbl_assetdetails.company_fid=@p0 and assetdetail_pid in (" + Conversion.C.Str(ht["query"]) + ") order by assetcode, fieldname", Users.CompanyId);
                else
                    ReportTable(ds, "dtRegister", sql + (type == "assetledger" ? "" : " order by assetcode"), Users.CompanyId, div, Conversion.C.Str(ht["book"]));
                return ReportCommon(ds, ht, "", Conversion.C.Str(ht["bookname"]));
            }


            // Every other type is built by Reports_old from the argument o as passed.
            return new Reports_old().ReturnDsReports(o);
        }

        /// <summary>
        /// Fills the named table of ds (made with the query's columns where ds has none) from sql, its
        /// values given as @p0, @p1, ... in that order; the table.
        /// </summary>
        DataTable ReportTable(dsReports ds, string table, string sql, params object[] values)
        {
            // The query text, without its values, is left in the session under strSql before the
            // query runs.
            HttpContext.Current.Session["strSql"] = sql;
            MySqlDataAdapter da = new MySqlDataAdapter(sql, DBConnStrings.GetConnStr());
            for (int i = 0; i < values.Length; i++)
                da.SelectCommand.Parameters.AddWithValue("@p" + i, values[i]);
            // Fill opens and closes the connection itself. On an existing table it appends rows
            // and adds any missing column, so two calls for one table accumulate rows, as
            // ProfitLoss does with dtPL.
            da.Fill(ds, table);
            return ds.Tables[table];
        }

        /// <summary>The report's heading row (dtCommon): company, period, book and amounts as the page chose them; ds.</summary>
        dsReports ReportCommon(dsReports ds, Hashtable ht, string periodname, string bookname)
        {
            // Each call appends another row. Every caller in this class calls it once on a data
            // set whose dtCommon it has not filled, so the heading is row 0.
            DataRow row = ds.Tables["dtCommon"].NewRow();
            row["companyname"] = Users.CompanyName;
            row["periodname"] = periodname;
            row["bookname"] = bookname;
            // A missing, zero or negative amount is stored as 1, the same divisor the transaction
            // reports use.
            row["amount"] = Conversion.C.Int(ht["amount"]) > 0 ? Conversion.C.Int(ht["amount"]) : 1;
            // amountinwords is lowercased and made plural: "Thousand" becomes the currency
            // followed by "( in thousands )".
            row["amountinwords"] = Users.Currency + " ( in " + Conversion.C.Str(ht["amountinwords"]).ToLower() + "s )";
            ds.Tables["dtCommon"].Rows.Add(row);
            return ds;
        }
    }
}
