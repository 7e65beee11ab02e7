/*
 * Builds asset codes for a batch of new assets. GetAssetCode loads the code settings for one asset
 * detail through the "AssetCode" data class. When auto coding is on, it asks for the last number
 * already used for the same prefix, suffix and optional category, then counts upward from there,
 * padding each number and wrapping it in the prefix and suffix. ReplaceParams fills the code
 * tokens in those templates, ReplaceDates fills the purchase-date tokens and
 * ReplaceWithFinancialYear the financial-year ones. Otherwise, or for code type "O", the codes are
 * the given asset code plus "-1", "-2" and so on.
 */
using System;
using System.Data;



public class AssetCodeGen
{
    public AssetCodeGen()
    { }

    /// <summary>
    /// Generates auto asset codes for a given quantity of assets, according to the auto asset code settings in the assettype.
    /// 
    /// will return a total of count codes.
    /// codeNoDate will return codes with the date parameters left empty.
    /// </summary>

    public static string[] GetAssetCode(string detailid,  string codeType, string assetcode, string purchaseDate, int count, out string[] codeNoDate)
    {
        // Both arrays hold count entries. On the "O" path and the non-auto path only the returned
        // array is filled, so codeNoDate stays all null.
        string[] codes = new string[count];
        codeNoDate = new string[count];

        if (codeType == "O")
            return GetParentBasedCodes(count, assetcode);

        FamsData famsData = (FamsData)GetInstance.GetClass("AssetCode");
        object o;
        DataTable dt;

        // The settings lookup must return at least one row, since row 0 is read below without a
        // check.
        o = "AssetCode|" + Conversion.C.Int(detailid);
        dt = famsData.SelectData(o);

        if (Conversion.C.Str(dt.Rows[0]["AutoAsset"]) == "Y")
        {
            int startnumberwith = Conversion.C.Int(dt.Rows[0]["startnumberwith"]);
            int categorynumber = Conversion.C.Int(dt.Rows[0]["categorynumber"]);
            int width = Conversion.C.Int(Conversion.C.Str( dt.Rows[0]["width"]));
            string prefillwithzero = Conversion.C.Str(dt.Rows[0]["prefillwithzero"]);

            // Code tokens such as [CATEGORY_CODE] are resolved once here. Date tokens stay in
            // place until ReplaceDates runs for each code.
            string maincodeprefix = ReplaceParams("prefixmain", dt);
            string maincodesuffix = ReplaceParams("suffixmain", dt);

            // The last-number lookup gets the prefix and suffix with their date tokens removed, so
            // numbering continues across purchase dates. It is narrowed by category only when
            // categorynumber is positive; otherwise 0 is sent.
            o = "MainCode|" + prefillwithzero + "|" + ReplaceDates(maincodeprefix, "") + "|" + 
                ReplaceDates(maincodesuffix, "") + "|" + (categorynumber > 0 ? Conversion.C.Int(dt.Rows[0]["assetcategory_fid"]) : 0);
            DataTable dtLast = famsData.SelectData(o);
            int lastCode = Conversion.C.Int(dtLast.Rows[0]["code"]);

            if (Convert.ToString(dt.Rows[0]["prefillwithzero"]) != "")
            {
                for (int i = 0; i < count; i++)
                {
                    // The number is incremented first and then lifted to a floor: to
                    // categorynumber when that is positive and higher, else to startnumberwith
                    // when that is higher. Example: last 0 with startnumberwith 100 gives 100,
                    // then 101; last 0 with categorynumber 500 gives 500, then 501.
                    lastCode++;

                    if (categorynumber > 0 && categorynumber > lastCode)
                        lastCode = categorynumber;
                    else if (startnumberwith > lastCode)
                        lastCode = startnumberwith;

                    
                    // The fill text is repeated width minus digit-count times. Width 5 and number
                    // 42 give 3 copies, so a fill of "0" yields "00042". A number already as wide
                    // as width gets no padding.
                    int length = Conversion.C.Str(lastCode).Length;
                    string tempCode = "";
                    for(int j=0; j<width-length; j++)
                        tempCode += Conversion.C.Str(dt.Rows[0]["prefillwithzero"]);

                    // codes carries the real purchase date. codeNoDate drops every date token,
                    // giving the same prefix and suffix form that was sent to the last-number
                    // lookup.
                    codes[i] = ReplaceDates(maincodeprefix, purchaseDate) + tempCode + Conversion.C.Str(lastCode) + ReplaceDates(maincodesuffix, purchaseDate);
                    codeNoDate[i] = ReplaceDates(maincodeprefix, "") + tempCode + Conversion.C.Str(lastCode) + ReplaceDates(maincodesuffix, "");
                }

            }
            else
            {
                for (int i = 0; i < count; i++)
                {
                    lastCode++;

                    if (categorynumber > 0 && categorynumber > lastCode)
                        lastCode = categorynumber;
                    else if (startnumberwith > lastCode)
                        lastCode = startnumberwith;

                    codes[i] = ReplaceDates(maincodeprefix, purchaseDate) + Conversion.C.Str(lastCode) + ReplaceDates(maincodesuffix, purchaseDate);
                    codeNoDate[i] = ReplaceDates(maincodeprefix, "") + Conversion.C.Str(lastCode) + ReplaceDates(maincodesuffix, "");
                }
            }
            

            return codes;
        }
        else
            return GetParentBasedCodes(count, assetcode);
    }

    #region Parameter Helpers
    /// <summary>
    /// Replaces parameters in a given column with their appropriate values.
    /// </summary>
    public static string ReplaceParams(string column, DataTable dtCode)
    {
        // Only the first row is read. The column named by column holds the template, and each
        // bracketed token is swapped for that row's matching code column.
        DataRow dr = dtCode.Rows[0];

        return Conversion.C.Str(dr[column])
            .Replace("[BLOCK_CODE]", Conversion.C.Str(dr["BLOCK_CODE"]))
            .Replace("[CATEGORY_CODE]", Conversion.C.Str(dr["CATEGORY_CODE"]))
            .Replace("[LOCATION_CODE]", Conversion.C.Str(dr["LOCATION_CODE"]))
            .Replace("[COSTCENTER_CODE]", Conversion.C.Str(dr["COSTCENTER_CODE"]))
            .Replace("[CUSTODIAN_CODE]", Conversion.C.Str(dr["CUSTODIAN_CODE"]))
            .Replace("[DEPARTMENT_CODE]", Conversion.C.Str(dr["DEPARTMENT_CODE"]))
            .Replace("[SUBCATEGORY_CODE]", Conversion.C.Str(dr["SUBCATEGORY_CODE"]))
            .Replace("[GROUP_CODE]", Conversion.C.Str(dr["GROUP_CODE"]));
    }

    public static string ReplaceDates(string code, string date)
    {
        // An empty or "?" date replaces every date token with the date text itself, so the tokens
        // either vanish or each become "?". No parsing is attempted.
        if (date == "" || date == "?")
        {
            return code.Replace("[PURCHASEDATE_ddmmyyyy]", date).Replace("[PURCHASEDATE_DAY]", date)
             .Replace("[PURCHASEDATE_ddMMMyyyy]", date).Replace("[PURCHASEDATE_MONTH]", date).Replace("[PURCHASEDATE_MONTHNAME]", date)
             .Replace("[PURCHASEDATE_YEAR]", date).Replace("[PURCHASEDATE_YEAR2DIGIT]", date).Replace("[PURCHASE_FY_YYYY]", date)
             .Replace("[PURCHASE_FY_YY]", date);
        }

        // Tokens are exact bracketed strings, so [PURCHASEDATE_YEAR] never matches inside
        // [PURCHASEDATE_YEAR2DIGIT] and the order of the replacements does not matter. Day and
        // month are zero-padded to two digits, and the month-name forms follow the current
        // culture.
        DateTime dt = Conversion.C.Date(DAL.MSDataTier.yy_mm_dd(date));

        code = code
            .Replace("[PURCHASEDATE_ddmmyyyy]", dt.ToString("ddMMyyyy")).Replace("[PURCHASEDATE_ddMMMyyyy]", dt.ToString("ddMMMyyyy"))
            .Replace("[PURCHASEDATE_DAY]", dt.Day.ToString().PadLeft(2, '0')).Replace("[PURCHASEDATE_MONTH]", dt.Month.ToString().PadLeft(2, '0')).Replace("[PURCHASEDATE_MONTHNAME]", dt.ToString("MMM"))
            .Replace("[PURCHASEDATE_YEAR]", dt.Year.ToString()).Replace("[PURCHASEDATE_YEAR2DIGIT]", dt.ToString("yy"));

        // The financial year is worked out only when one of its tokens is present.
        if (code.Contains("[PURCHASE_FY_YYYY]") || code.Contains("[PURCHASE_FY_YY]"))
        {
            code = ReplaceWithFinancialYear(code, date);
        }

        return code;
    }

    public static string ReplaceWithFinancialYear(string code, string date)
    {
        DateTime dt = Conversion.C.Date(DAL.MSDataTier.yy_mm_dd(date));

        int month = dt.Month;
        int year = dt.Year;

        int year1 = 0;
        int year2 = 0;

        string strYear = "";
        string strShortYear = "";

        // The year runs from April, so January to March belong to the year that began the previous
        // April. Example: 15 Feb 2024 gives 2023-2024 and 23-24; 10 Jul 2024 gives 2024-2025 and
        // 24-25.
        if (month < 4)
        {
            year2 = year;
            year1 = year2 - 1;
        }
        else
        {
            year1 = year;
            year2 = year1 + 1;
        }

        strYear = year1 + "-" + year2;
        // Substring(2) keeps the last two digits of a four-digit year.
        strShortYear = Conversion.C.Str(year1).Substring(2) + "-" + Conversion.C.Str(year2).Substring(2);

        code = code.Replace("[PURCHASE_FY_YYYY]", strYear).
            Replace("[PURCHASE_FY_YY]", strShortYear);

        return code;
    }

    public static string[] GetParentBasedCodes(int count, string assetcode)
    {
        string[] codes = new string[count];

        for (int i = 0; i < count; i++)
        {
            // The asset code is trimmed and numbered from 1. "AB " with count 3 gives AB-1, AB-2
            // and AB-3, and count 0 gives an empty array.
            codes[i] = assetcode.Trim() + "-" + (i + 1).ToString();
        }

        return codes;
    }

    public static string AutoAssetCodeUseDate
    {
        get { return "$UD$"; }
    }

    #endregion
}
