/*
 * Exposes a script-callable ASMX web service that records asset verification results sent by a
 * mobile client. SaveVerificationData reads the caller's database, company, location and user from
 * a JSON dictionary and stores them in Users. It then gets today's verification header row from
 * SaveMobileData, which inserts that row if it is missing. For each asset code it looks up the
 * asset id with GetAssetID and passes it to SaveAssetDetails. SaveAssetDetails updates a matching
 * verification detail or inserts one, keyed by asset id for known codes and by the raw code for
 * unknown ones. The outcome is written straight into the HTTP response as a JSON AssetSaveResult.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;
using MySql.Data.MySqlClient;

/// <summary>
/// ScriptService lets browser script call these web methods with JSON request bodies.
/// </summary>
[WebService(Namespace = "http://tempuri.org/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
[System.Web.Script.Services.ScriptService]
public class VerificationDetails : System.Web.Services.WebService
{
    /// <summary>
    /// Used by SaveMobileData; GetAssetID and SaveAssetDetails create their own local DataTier
    /// objects.
    /// </summary>
    DAL.DataTier dtr = new DAL.DataTier();

    string uni = "";

    public VerificationDetails()
    {
    }

    [WebMethod]
    public string HelloWorld()
    {
        return "Hello World";
    }


    #region Verification
    /// <summary>
    /// EnableSession turns on ASP.NET session state for this call. The method returns void and
    /// writes its own JSON through Context.Response.Write.
    /// </summary>
    [WebMethod(EnableSession = true)]
    [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
    public void SaveVerificationData(string varData, string AssetData, string LocDtl)
    {

        AssetSaveResult tmpRes = new AssetSaveResult();
        JavaScriptSerializer serializer = new JavaScriptSerializer();

        string AssetCodeNF = "";
        int Success = 0;
        int Failed = 0;
        string spr = "";
        try
        {
            // varData must supply the DBName, CompanyId, LocationId and UserName keys; a missing
            // key throws KeyNotFoundException, and the catch below reports it as ISSucess false
            // with that message.
            Dictionary<string, string> varDtls = serializer.Deserialize<Dictionary<string, string>>(varData.ToString());
            // AssetData is a JSON array of objects with AssetCode and Remark properties.
            AssetcodeRemark[] AssetCodeRemarkList = serializer.Deserialize<AssetcodeRemark[]>(AssetData);

            // An empty array skips all saving and reaches the final else, which reports false with
            // both counts at zero.
            if (AssetCodeRemarkList.Length > 0)
            {
                // Set before any query, because SaveMobileData reads Users.CompanyId and
                // SaveAssetDetails reads Users.UserName.
                Users.DatabaseName = varDtls["DBName"];
                // Round-tripped through Int so that Users.CompanyId holds the text of the integer
                // conversion rather than the raw input.
                Users.CompanyId = Conversion.C.Str(Conversion.C.Int(varDtls["CompanyId"]));
                Users.Locations = varDtls["LocationId"];
                Users.UserName = varDtls["UserName"];


                AppManager.LoadAppData();

                FamsData s = new FamsData();
                FamsData oCtrl = (FamsData)GetInstance.GetClass("AssetVerificationDetails");
                Object o = null;

                // Holds today's header row for the company, and every SaveAssetDetails call in the
                // loop receives this same table.
                DataTable AssetVerification_fid = SaveMobileData(o);




                for (int i = 0; i < AssetCodeRemarkList.Length; i++)
                {
                    string AssetCode = AssetCodeRemarkList[i].AssetCode;
                    string AssetRemark = AssetCodeRemarkList[i].Remark;

                    // A result of 0 means no tbl_assetdetails row has this code for the company.
                    int AssetDetails_fid = GetAssetID(AssetCode, varDtls["DBName"], Conversion.C.Int(varDtls["CompanyId"]), varDtls["LocationId"]);

                    if (AssetDetails_fid == 0)
                    {
                        // LocDtl is a JSON string literal, deserialized again for each asset.
                        // Example: LocDtl "Store" with Remark "" gives Store.From MobileApp, and
                        // with Remark "ok" gives Store.ok.From MobileApp.
                        string remarks = serializer.Deserialize<string>(LocDtl) + "." + AssetRemark;

                        if (AssetRemark.Length == 0)
                        {
                            remarks = remarks + "From MobileApp";
                        }
                        else
                        {
                            remarks = remarks + ".From MobileApp";
                        }

                        // Codes with no matching asset are collected in spr and counted as Failed,
                        // but they are still saved under assetcode_notfound.
                        spr = spr + " " + AssetCode + ",";

                        int result = SaveAssetDetails(AssetCode, varDtls["DBName"], Conversion.C.Int(varDtls["CompanyId"]), varDtls["LocationId"], AssetVerification_fid, AssetDetails_fid, remarks);
                        Failed++;
                        remarks = string.Empty;
                    }
                    else
                    {
                        string remarks = serializer.Deserialize<string>(LocDtl) + "." + AssetRemark;

                        if (AssetRemark.Length == 0)
                        {
                            remarks = remarks + "From MobileApp";
                        }
                        else
                        {
                            remarks = remarks + ".From MobileApp";
                        }

                        // Codes that resolved to an asset are collected in AssetCodeNF and counted
                        // as Success.
                        AssetCodeNF = AssetCodeNF + " " + AssetCode + ",";
                        int result = SaveAssetDetails(AssetCode, varDtls["DBName"], Conversion.C.Int(varDtls["CompanyId"]), varDtls["LocationId"], AssetVerification_fid, AssetDetails_fid, remarks);
                        Success++;
                        remarks = string.Empty;
                    }
                }
            }

            // The message depends on which lists are non-empty. Both lists give the counts plus
            // the unknown codes labelled Failed AssetCode; only unknown codes gives AssetCode Not
            // Found; only found codes gives Verified Sucessfully; neither gives ISSucess false.
            // The trims turn " A1, B2," into "A1, B2".
            if (spr.Length > 0 && Conversion.C.Int(AssetCodeNF.TrimEnd(',').ToString().Length) > 0)
            {
                tmpRes.ISSucess = "true";
                tmpRes.Message = "SucessCount : " + Success + ", FailedCount : " + Failed + ", Failed AssetCode (" + spr.TrimEnd(',').TrimStart(' ') + ")";
            }
            else if (spr.Length > 0 && Conversion.C.Int(AssetCodeNF.TrimEnd(',').ToString().Length) == 0)
            {
                tmpRes.ISSucess = "true";
                tmpRes.Message = "SucessCount : " + Success + ", FailedCount : " + Failed + ", AssetCode Not Found (" + spr.TrimEnd(',').TrimStart(' ') + ")";
            }
            else if (spr.Length == 0 && Conversion.C.Int(AssetCodeNF.TrimEnd(',').ToString().Length) > 0)
            {
                tmpRes.ISSucess = "true";
                tmpRes.Message = "SucessCount : " + Success + ", FailedCount : " + Failed + ", Verified Sucessfully";
            }
            else
            {
                tmpRes.ISSucess = "false";
                tmpRes.Message = "SucessCount : " + Success + ", FailedCount : " + Failed + ", Failed TO Verified";
            }
        }
        catch (Exception e)
        {
            tmpRes.ISSucess = "false";
            tmpRes.Message = e.Message;
        }

        // Runs on every path, including after an exception, so the client always receives a JSON
        // result.
        Context.Response.Write(serializer.Serialize(tmpRes));
    }

    /// <summary>
    /// Escapes text for a MySQL single-quoted literal; null stays null, and C# concatenation turns
    /// null into nothing, so the query gets ''.
    /// </summary>
    private static string Esc(string value)
    {
        return value == null ? null : MySqlHelper.EscapeString(value);
    }

    /// <summary>
    /// Returns the assetdetail_pid of the first row whose code and company match, or 0 when there
    /// is no such row.
    /// </summary>
    public int GetAssetID(string AssetCode, string DBName, int CompanyId, string Location)
    {
        try
        {
            DataTable dt = new DataTable();
            DAL.DataTier dtr = new DAL.DataTier();
            string Query = "";
            Query = "select * from tbl_assetdetails where assetcode ='" + Esc(AssetCode) + "' and company_fid=" + CompanyId;

            dt = dtr.ExecuteDataTable(Query, out dtr.Err);
            int result;
            if (dt.Rows.Count > 0)
            {
                result = Conversion.C.Int(dt.Rows[0]["assetdetail_pid"]);
                return result;
            }
            else
            {
                return result = 0;
            }

        }
        catch (Exception e)
        {
            throw e;
        }
    }

    /// <summary>
    /// Updates or inserts the verification detail for one asset code, reading column 0 of each row
    /// in AssetVerification_fid as a header id.
    /// </summary>
    public int SaveAssetDetails(string AssetCode, string DBName, int CompanyId, string Location, DataTable AssetVerification_fid, int AssetDetails_fid, string AssetRemark)
    {
        int result = 0;
        string conditionres = string.Empty;
        int AssetVFID = AssetVerification_fid.Rows.Count;
        try
        {
            DataTable dt = new DataTable();
            DAL.DataTier dtr = new DAL.DataTier();

            // Every header row is checked; a match under any of them updates that detail and sets
            // conditionres, so no insert follows.
            for (int i = 0; i < AssetVFID; i++)
            {
                string Query = "";

                // Known assets are matched on assetdetail_fid, and unknown codes on
                // assetcode_notfound.
                if (AssetDetails_fid > 0)
                {
                    Query = "select * from tbl_assetverificationdetail where assetverification_fid = '" + AssetVerification_fid.Rows[i][0] +
                                                  "' AND  assetdetail_fid='" + AssetDetails_fid + "' AND company_fid='" + CompanyId + "'";
                    dt = dtr.ExecuteDataTable(Query, out dtr.Err);

                    if (dt.Rows.Count > 0)
                    {
                        string Query1 = "";
                        Query1 = "Update tbl_assetverificationdetail set assetverificationremarks = '" + Esc(AssetRemark) +
                                                      "', assetverificationdoneby = '" + Esc(Users.UserName) + "', notVerified = 0 where assetverification_fid = '" + AssetVerification_fid.Rows[i][0] +
                                                      "' AND  assetdetail_fid='" + AssetDetails_fid + "' AND company_fid='" + CompanyId + "'";
                        result = dtr.UpdateDB(Query1, out dtr.Err);
                        conditionres = "Update";
                    }
                }
                else
                {
                    Query = "select * from tbl_assetverificationdetail where assetverification_fid = '" + AssetVerification_fid.Rows[i][0] +
                                                      "' AND  assetcode_notfound='" + Esc(AssetCode) + "' AND company_fid='" + CompanyId + "'";
                    dt = dtr.ExecuteDataTable(Query, out dtr.Err);

                    if (dt.Rows.Count > 0)
                    {
                        string Query1 = "";
                        Query1 = "Update tbl_assetverificationdetail set assetverificationremarks = '" + Esc(AssetRemark) +
                                                      "', assetverificationdoneby = '" + Esc(Users.UserName) + "', notVerified = 0 where assetverification_fid = '" + AssetVerification_fid.Rows[i][0] +
                                                      "' AND assetcode_notfound='" + Esc(AssetCode) + "' AND company_fid='" + CompanyId + "'";
                        result = dtr.UpdateDB(Query1, out dtr.Err);
                        conditionres = "Update";
                    }
                }
            }

            // If nothing was updated, a new detail is inserted against the last header row. With
            // zero header rows the index is -1 and the row lookup throws, and the caller's catch
            // reports that as a failure.
            if (conditionres != "Update")
            {
                string Query = "";
                if (AssetDetails_fid > 0)
                {
                    Query = "insert into tbl_assetverificationdetail(assetverification_fid,assetdetail_fid,assetverificationremarks,assetverificationdoneby,company_fid,notVerified)values('"
                        + AssetVerification_fid.Rows[AssetVFID - 1][0] + "','" + AssetDetails_fid + "','" + Esc(AssetRemark) + "','" + Esc(Users.UserName) + "','" + CompanyId + "',0)";
                }
                else
                {
                    Query = "insert into tbl_assetverificationdetail(assetverification_fid,assetverificationremarks,assetverificationdoneby,company_fid,notVerified,assetcode_notfound)" +
                        "values('" + AssetVerification_fid.Rows[AssetVFID - 1][0] + "','" + Esc(AssetRemark) + "','" + Esc(Users.UserName) + "','" + CompanyId + "',0,'" + Esc(AssetCode) + "')";
                }
                // result ends up as the UpdateDB return value of the last statement run, or 0 when
                // none ran.
                result = dtr.UpdateDB(Query, out dtr.Err);
            }


        }
        catch (Exception e)
        {
            throw e;
        }

        return result;



    }

    /// <summary>
    /// Returns today's tbl_assetverification row for Users.CompanyId, inserting the row first when
    /// none exists.
    /// </summary>
    public DataTable SaveMobileData(Object o)
    {

        uni = "0367";
        DateTime myDateTime = DateTime.Now;
        String sqlFormattedDateOne = "";
        string strFormatted = Conversion.C.Str(myDateTime);
        string tmpDate = DAL.DataTier.yymmdd(strFormatted);
        string[] tmpArr = tmpDate.Split('/');

        DateTime CurrentDT = DateTime.Now.Date;

        // The yyyy-MM-dd string serves both as the lookup key and as the inserted value, so the
        // re-select below finds the row that was just inserted.
        String sqlFormattedDate1 = CurrentDT.ToString("yyyy-MM-dd");

        sqlFormattedDateOne = "select * from tbl_assetverification where assetverificationdate = '" + sqlFormattedDate1 + "' and company_fid=" + Users.CompanyId + " limit 1";
        DataTable dtExisting = dtr.ExecuteDataTable(sqlFormattedDateOne, out dtr.Err);


        // An existing row for today is returned as it is, so repeated uploads on the same day
        // share one header.
        if (dtExisting.Rows.Count > 0)
            return dtExisting;

        string sql = "insert into tbl_assetverification(assetverificationdate, company_fid) values ('" + sqlFormattedDate1 + "', " + Users.CompanyId + ")";
        Hashtable htin = new Hashtable();

        htin["s_query"] = sql;
        DataTable dt = new DataTable();
        Hashtable o1 = new Hashtable();
        o1["s_id"] = "";

        // The insert runs through the sp_output procedure, with the SQL text in s_query; s_id in
        // the returned Hashtable carries the procedure's output value.
        o1 = dtr.output(htin, o1, "sp_output", out dtr.Err);

        string outvalue = o1["s_id"].ToString();

        // Only a positive s_id leads to the re-read. Otherwise an empty DataTable is returned, and
        // SaveAssetDetails then has no header row to insert against.
        if (Conversion.C.Int(outvalue) > 0)
        {
            sqlFormattedDateOne = "select * from tbl_assetverification where assetverificationdate = '" + sqlFormattedDate1 + "' and company_fid=" + Users.CompanyId + " limit 1 ";
            dt = dtr.ExecuteDataTable(sqlFormattedDateOne, out dtr.Err);

        }

        return dt;
    }


    #region "Class defination"
    /// <summary>
    /// The JSON shape written back to the client; both values are strings, and ISSucess is set to
    /// "true" or "false".
    /// </summary>
    public class AssetSaveResult
    {
        private string _ISSucess;
        private string _Message;

        public string ISSucess
        {
            get
            {
                return _ISSucess;
            }
            set
            {
                _ISSucess = value;
            }
        }

        public string Message
        {
            get
            {
                return _Message;
            }
            set
            {
                _Message = value;
            }
        }
    }

    public class VerificationData
    {
        private string _DBName;
        public string DBName
        {
            get
            {
                return _DBName;
            }
            set
            {
                _DBName = value;
            }
        }

        private int _CompanyId;

        public int CompanyId
        {
            get
            {
                return _CompanyId;
            }
            set
            {
                _CompanyId = value;
            }
        }

        private int _LocationId;
        public int LocationId
        {
            get
            {
                return _LocationId;
            }
            set
            {
                _LocationId = value;
            }
        }

        private List<AssetcodeRemark> _AssetCodeRemarkList;
        public List<AssetcodeRemark> AssetCodeRemarkList
        {
            get
            {
                return _AssetCodeRemarkList;
            }
            set
            {
                _AssetCodeRemarkList = value;
            }
        }
    }

    /// <summary>
    /// Element type for AssetData; its property names match the JSON keys of each array item.
    /// </summary>
    public class AssetcodeRemark
    {
        private string _AssetCode;
        public string AssetCode
        {
            get
            {
                return _AssetCode;
            }
            set
            {
                _AssetCode = value;
            }
        }

        private string _Remark;
        public string Remark
        {
            get
            {
                return _Remark;
            }
            set
            {
                _Remark = value;
            }
        }
    }

    #endregion
    #endregion


}
