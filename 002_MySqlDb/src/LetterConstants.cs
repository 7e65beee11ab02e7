/*
 * Fills letter templates with asset and asset-user data. Two NameValueCollections map the display
 * names written in a template as "< Display Name >" to column names of the AssetDetails and
 * AssetUser tables. GetLetterText takes the template from a Letter table and passes it to
 * GetLetterTextParticulars, which replaces each known placeholder with the value in row 0 of the
 * matching table. GetJSArray gives page script the same display names that substitution accepts.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Collections.Specialized;

public class LetterConstants
{
    /// <summary>
    /// Keys are placeholder names as typed in a template; values are AssetDetails column names. A
    /// name missing here leaves its placeholder untouched.
    /// </summary>
    NameValueCollection AssetDetails = new NameValueCollection();
    NameValueCollection AssetUser = new NameValueCollection();
    NameValueCollection Employee = new NameValueCollection();
    DataSet CTDETEAILS;
    DataSet dsLetter;
    
	public LetterConstants()
	{
        AssetDetails["Asset Code"] = "assetcode";
        AssetDetails["Asset Description"] = "assetdetaildescription";
        AssetDetails["Barcode"] = "barcode";
        AssetDetails["Block Name"] = "blockname";
        AssetDetails["Asset Category"] = "assetcategoryname";
        AssetDetails["location"] = "locationname";
        AssetDetails["Cost Center"] = "costcentername";
        AssetDetails["Custodian"] = "custodianname";
        AssetDetails["Department"] = "departmentname";
        AssetDetails["Asset Type"] = "assettypename";
        AssetDetails["Inward Type"] = "inwardtypename";
        AssetDetails["Ownership Type"] = "ownershiptypename";
        AssetDetails["Asset Remarks"] = "assetremarks";
        AssetDetails["Estimated Life Expiry Date"] = "estimatedlifeexpirydate";
        AssetDetails["Estimated Life In Year"] = "estimatedlifeinyears";
        AssetDetails["Purchase Date"] = "purchasedate";
        AssetDetails["Cenvat"] = "cenvat";
        AssetDetails["Forex Loss"] = "forexloss";
        AssetDetails["Quality"] = "quantity";
        AssetDetails["Manufacturer Name"] = "manufacturername";
        AssetDetails["Measurement Unit Name"] = "measurementunitname";
        AssetDetails["Serial No."] = "serialno";
        AssetDetails["Model No."] = "modelno";
        AssetDetails["Chassis No."] = "chassisno";
        AssetDetails["Doc No."] = "docno";
        AssetDetails["Doc Date"] = "docdate";
        AssetDetails["Warranty upto"] = "warrantyupto";
        AssetDetails["Color"] = "color";
        AssetDetails["Shape"] = "shape";
        AssetDetails["Size"] = "size";
        AssetDetails["Made Of"] = "madeof";
        AssetDetails["Warrantype Type"] = "warrantytype";
        AssetDetails["Brand Name"] = "brandname";
        AssetDetails["Lease Date"] = "leasedate";
        AssetDetails["Manufacturing Date"] = "manufacturingdate";
        AssetDetails["Asset Vendor"] = "assetvouchervendorname";

        AssetUser["Asset User Code"] = "assetusercode";
        AssetUser["Asset User Name"] = "assetusername";
        AssetUser["Designation"] = "userdesignation";
        AssetUser["Contact Person"] = "contactno2";
        AssetUser["Address"] = "address";
        AssetUser["City"] = "city";
        AssetUser["State"] = "state";
        AssetUser["Pincode"] = "pincode";
        AssetUser["Country"] = "country";
        AssetUser["Contact No1"] = "contactno1";
        AssetUser["Fax"] = "fax";
        AssetUser["Mobile No."] = "mobileno";
        AssetUser["Email"] = "email";
        AssetUser["Asset User Department"] = "assetuserdeptname";
        AssetUser["Asset User Location"] = "assetuserlocationname";

    }
    #region public methods
    /// <summary>
    /// Adds the tables to the dsLetter field and creates the DataSet on first use; an empty array
    /// leaves the field unchanged. DataTableCollection.Add throws if a table belongs to another
    /// DataSet or its name is taken.
    /// </summary>
    public void AddTableToDS(DataTable[] dtArray)
    {
        if (dtArray.Length > 0)
        {
            if (dsLetter == null)
                dsLetter = new DataSet();
            for (int i = 0; i < dtArray.Length; i++)
            {
                dsLetter.Tables.Add(dtArray[i]);
            }
        }
    }
     /// <summary>
     /// Emits JavaScript that declares two arrays of display keys in insertion order, e.g. var
     /// AssetDetails = ['Asset Code',...];var AssetUser = [...];
     /// </summary>
     public string GetJSArray()
    {
        string keys = "";
        string[] ak = AssetDetails.AllKeys;
        keys += "var AssetDetails = [";
        
        for (int i = 0; i < ak.Length; i++)
        {
            keys = keys + "'" + ak[i] + "',";
        }
        keys = keys.TrimEnd(' ', ',');
        keys += "];";

        keys += "var AssetUser = [";
        ak = AssetUser.AllKeys;

        for (int i = 0; i < ak.Length; i++)
        {
            keys = keys + "'" + ak[i] + "',";
        }
        keys = keys.TrimEnd(' ', ',');
        keys += "];";
        return keys;
    }
    /// <summary>
    /// Returns "" if there is no Letter table or it has no rows. The letterdesigntext template in
    /// row 0 is filled from this same DataSet, not from the tables collected by AddTableToDS.
    /// </summary>
    public string GetLetterText(DataSet ds)
    {
        if (ds.Tables["Letter"] == null)
            return "";
        string lettertext = "";
        if (ds.Tables["Letter"].Rows.Count > 0)
        {
            lettertext = Conversion.C.Str(ds.Tables["Letter"].Rows[0]["letterdesigntext"]);
            return GetLetterTextParticulars(ds, lettertext, 0);
        }
        return "";
    }
    #endregion
    #region internal methods
    /// <summary>
    /// The dsLetter parameter hides the field of the same name, so only the DataSet passed in is
    /// read. The position parameter is not used, and an empty template returns "".
    /// </summary>
    internal string GetLetterTextParticulars(DataSet dsLetter, string lettertext, int position)
    {
        // Matches "< name >", meaning '<' and a space, then letters, digits, spaces or ()&;_/.-,
        // then a space and '>'. "<Asset Code>" without the inner spaces is not matched.
        Regex rx = new Regex(@"\< [a-zA-Z0-9 ()&;_/.-]*\ >");
        MatchCollection mc = rx.Matches(lettertext);
        string outLetter = "";
        if (mc != null && lettertext != "")
        {
            for (int i = 0; i < mc.Count; i++)
            {
                string s = Conversion.C.Str(mc[i].Value);
                // "< Asset Code >" becomes "Asset Code", which is the map key.
                s = s.TrimStart(new char[] { '<' }).TrimEnd(new char[] { '>' }).TrimStart(new char[] { ' ' }).TrimEnd(new char[] { ' ' });
                if (!Conversion.C.IsEmpty(AssetDetails[s]))
                {

                    // The column name is the mapped value with '/' turned into '_' and '.'
                    // removed. If any check fails, the placeholder stays as written.
                    if (dsLetter.Tables.Contains("AssetDetails") && dsLetter.Tables["AssetDetails"].Rows.Count > 0 &&
                        dsLetter.Tables["AssetDetails"].Columns.Contains(AssetDetails[s].Replace("/", "_").Replace(".", "")))
                    {
                        // A non-empty DateTime value prints as dd-MM-yyyy, so 5 March 2021 becomes
                        // 05-03-2021. Other values go through Conversion.C.Str.
                        if (dsLetter.Tables["AssetDetails"].Columns[AssetDetails[s].Replace("/", "_").Replace(".", "")].DataType == typeof(DateTime) &&
                                 !Conversion.C.IsEmpty(dsLetter.Tables["AssetDetails"].Rows[0][AssetDetails[s].Replace("/", "_").Replace(".", "")]))
                        {
                            // Replace fills every occurrence of the placeholder at once. Later
                            // matches of the same name find nothing left to replace.
                            lettertext = lettertext.Replace("< " + s + " >", Conversion.C.Str(Conversion.C.Date(dsLetter.Tables["AssetDetails"].Rows[0][AssetDetails[s].Replace("/", "_").Replace(".", "")]).ToString("dd-MM-yyyy")));
                        }
                        else
                        {
                            string value = Conversion.C.Str(dsLetter.Tables["AssetDetails"].Rows[0][AssetDetails[s].Replace("/", "_").Replace(".", "")]);
                            lettertext = lettertext.Replace("< " + s + " >", value);
                        
                        }

                    }
                }
                // This check runs even after the AssetDetails branch. AssetUser column names are
                // used as they stand, without rewriting.
                if (!Conversion.C.IsEmpty(AssetUser[s]))
                {
                    if (dsLetter.Tables.Contains("AssetUser") && dsLetter.Tables["AssetUser"].Rows.Count > 0 &&
                        dsLetter.Tables["AssetUser"].Columns.Contains(AssetUser[s]))
                    {

                        if (dsLetter.Tables["AssetUser"].Columns[AssetUser[s]].DataType == typeof(DateTime) && 
                            !Conversion.C.IsEmpty(dsLetter.Tables["AssetUser"].Rows[0][AssetUser[s]]))
                        {
                            lettertext = lettertext.Replace("< " + s + " >", Conversion.C.Str(Conversion.C.Date(dsLetter.Tables["AssetUser"].Rows[0][AssetUser[s]]).ToString("dd-MM-yyyy")));
                        }
                        else
                        {

                            lettertext = lettertext.Replace("< " + s + " >", Conversion.C.Str(dsLetter.Tables["AssetUser"].Rows[0][AssetUser[s]]));
                        }
                    }
                }
            }
            // Only row 0 of each table feeds the letter.
            outLetter = lettertext;

        }
        return outLetter;
    }

    #endregion
}
