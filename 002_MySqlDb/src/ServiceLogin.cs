/*
 * Exposes JSON-over-GET web methods for a two-step sign-in. Register checks a requested database
 * name against the comma-separated databaselist app setting and, once a database is chosen, checks
 * a company code against tbl_company; it returns a StartupResult saying which inputs to show next.
 * Login checks the same database list and then matches username and password in that database,
 * returning a UserLogin. Both methods read their arguments from one JSON object string and write
 * the serialized result straight to the response. Both select the database by setting
 * Users.DatabaseName before running SQL through DataTier, with user values passed through
 * SqlEscape.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Script.Services;
using System.Web.Script.Serialization;
using System.Collections.Generic;
using DAL;
using System.Data;
using System.Web.Configuration;
using System.Configuration;
using Conversion;

[WebService(Namespace = "http://tempuri.org/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
[System.Web.Script.Services.ScriptService]
public class ServiceLogin : System.Web.Services.WebService
{

    public ServiceLogin()
    {
    }

    /// <summary>
    /// One selectable database in the list Register sends back; the multiple-database branch fills
    /// DBId and DBTitle with the same entry from databaselist.
    /// </summary>
    public class DBList
    {
        string _DBId;
        string _DBTitle;

        public string DBId
        {
            get { return _DBId; }
            set { _DBId = value; }

        }

        public string DBTitle
        {
            get { return _DBTitle; }
            set { _DBTitle = value; }

        }
    }



    /// <summary>
    /// Reply of Register, serialized to JSON. The three ShowTextBoxfor flags say which of company
    /// code, soft key and database list to ask for next, and DataList carries the database choices
    /// when more than one is configured.
    /// </summary>
    public class StartupResult
    {
        bool _ShowLogin;
        bool _IsSuccess;
        string _ResultMsg;

        string _SoftKey;
        string _DB;
        string _CompanyCode;


        bool _ShowTextBoxforCompanyCode;
        bool _ShowTextBoxforSoftKey;
        bool _ShowTextBoxforDBList;

        List<DBList> _DataList;

        public bool ShowLogin
        {
            get { return _ShowLogin; }
            set { _ShowLogin = value; }

        }

        public bool IsSuccess
        {
            get { return _IsSuccess; }
            set { _IsSuccess = value; }

        }

        public string ResultMsg
        {
            get { return _ResultMsg; }
            set { _ResultMsg = value; }

        }

        public string SoftKey
        {
            get { return _SoftKey; }
            set { _SoftKey = value; }

        }

        public string DB
        {
            get { return _DB; }
            set { _DB = value; }

        }

        public string CompanyCode
        {
            get { return _CompanyCode; }
            set { _CompanyCode = value; }

        }

        public bool ShowTextBoxforCompanyCode
        {
            get { return _ShowTextBoxforCompanyCode; }
            set { _ShowTextBoxforCompanyCode = value; }

        }

        public bool ShowTextBoxforSoftKey
        {
            get { return _ShowTextBoxforSoftKey; }
            set { _ShowTextBoxforSoftKey = value; }

        }
        public bool ShowTextBoxforDBList
        {
            get { return _ShowTextBoxforDBList; }
            set { _ShowTextBoxforDBList = value; }

        }



        public List<DBList> DataList
        {
            get { return _DataList; }
            set { _DataList = value; }
        }

    }



    /// <summary>
    /// Reply of Login, serialized to JSON. On success the company and user fields come from the
    /// first matching row; on failure the ids are 0 and the descriptive fields null, while
    /// CompanyCode, DataBaseName and UserName echo the request.
    /// </summary>
    public class UserLogin
    {


        bool _IsValid;
        string _ResultMsg;
        string _CompanyCode;

        int _CompanyId;
        string _CompanyName;
        string _DataBaseName;
        string _UserName;
        int _UserId;
        string _Name;
        string _Location;
        string _UserType;

        public bool IsValid
        {
            get { return _IsValid; }
            set { _IsValid = value; }

        }

        public string ResultMsg
        {
            get { return _ResultMsg; }
            set { _ResultMsg = value; }

        }

        public string CompanyCode
        {
            get { return _CompanyCode; }
            set { _CompanyCode = value; }

        }

        public int CompanyId
        {
            get { return _CompanyId; }
            set { _CompanyId = value; }

        }

        public string CompanyName
        {
            get { return _CompanyName; }
            set { _CompanyName = value; }

        }

        public string DataBaseName
        {
            get { return _DataBaseName; }
            set { _DataBaseName = value; }

        }

        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }

        }

        public int UserId

        {
            get { return _UserId; }
            set { _UserId = value; }

        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }

        }
        public string Location
        {
            get { return _Location; }
            set { _Location = value; }

        }
        public string UserType
        {
            get { return _UserType; }
            set { _UserType = value; }

        }




    }


    /// <summary>
    /// Prepares a value for a single-quoted MySQL string literal by doubling backslashes and single
    /// quotes, so O'Neil becomes O''Neil and a\b becomes a\\b. Null comes back as null, which
    /// string concatenation then turns into an empty literal.
    /// </summary>
    private static string SqlEscape(string value)
    {
        if (value == null)
            return null;
        return value.Replace("\\", "\\\\").Replace("'", "''");
    }


    [WebMethod]
    public string HelloWorld()
    {
        return "Hello World";
    }




    /// <summary>
    /// UseHttpGet lets the client pass regData in the query string; the method returns nothing, so
    /// its only output is the JSON written at the end.
    /// </summary>
    [WebMethod(EnableSession = true)]
    [ScriptMethod(UseHttpGet = true, ResponseFormat = ResponseFormat.Json)]
    public void Register(string regData)
    {
        StartupResult result = new StartupResult();
        Configuration rootWebConfig = WebConfigurationManager.OpenWebConfiguration("~");
        JavaScriptSerializer serializer = new JavaScriptSerializer();
        Dictionary<string, string> reg = new Dictionary<string, string>();
        // regData must be a JSON object with string values holding SoftKey, DBName and
        // CompanyCode; a missing key or a null regData throws here, outside the try, so no
        // StartupResult is written.
        reg = serializer.Deserialize<Dictionary<string, string>>(regData.ToString());

        string softkey = reg["SoftKey"];
        string DBName = reg["DBName"];
        string CompanyCode = reg["CompanyCode"];
        // Starts empty and is filled only in the multiple-database branch; the other branches
        // return it empty, except the no-database branch, which sends null.
        List<DBList> DataList = new List<DBList>();

        try
        {
            // Reads databaselist from the site's web.config appSettings; if the key is absent,
            // reading Value throws and the catch reports the message.
            string dblist = Conversion.C.Str(rootWebConfig.AppSettings.Settings["databaselist"].Value);

            // Split always yields at least one element, so the later count checks cover every
            // case: an empty setting gives one empty entry and "db1,db2" gives two. Entries are
            // not trimmed, so "db1, db2" holds " db2" with a leading space.
            string[] indBD = dblist.Split(',');
            int totalnoOFDB = indBD.Length;

            // An empty first entry is treated as no database configured.
            if (indBD[0].ToString() == "" || indBD.ToString() == null)
            {
                result.ShowLogin = false;
                result.IsSuccess = false;
                result.ResultMsg = "No DataBase Found";
                result.SoftKey = null;
                result.DB = null;
                result.CompanyCode = null;


                result.ShowTextBoxforCompanyCode = false;
                result.ShowTextBoxforSoftKey = false;
                result.ShowTextBoxforDBList = false;
                result.DataList = null;
            }
            else if (DBName.Trim().Length == 0)
            {
                // With no database requested, a single configured database is chosen automatically
                // and the company code is asked for next; with several, the client is given
                // DataList to choose from.
                if (totalnoOFDB == 1)
                {
                    result.ShowLogin = false;
                    result.IsSuccess = true;
                    result.ResultMsg = "Single DataBase";
                    result.SoftKey = softkey;
                    result.ShowTextBoxforSoftKey = false;

                    result.DB = indBD[0];
                    result.ShowTextBoxforDBList = false;
                    result.DataList = DataList;
                    result.CompanyCode = CompanyCode;
                    result.ShowTextBoxforCompanyCode = true;

                }
                else if (totalnoOFDB > 1)
                {
                    result.ShowLogin = false;
                    result.IsSuccess = true;
                    result.ResultMsg = "Multiple DataBase";
                    result.SoftKey = softkey;
                    result.ShowTextBoxforSoftKey = false;


                    // Each configured name becomes both id and title, in setting order; a trailing
                    // comma in the setting would add an empty entry.
                    for (int i = 0; i < totalnoOFDB; i++)
                    {
                        DBList d1 = new DBList();
                        d1.DBId = indBD[i];
                        d1.DBTitle = indBD[i];
                        DataList.Add(d1);

                    }

                    result.DB = null;
                    result.ShowTextBoxforDBList = true;
                    result.DataList = DataList;
                    result.CompanyCode = CompanyCode;
                    result.ShowTextBoxforCompanyCode = false;
                }



            }
            else if (DBName.Trim().Length > 0)
            {
                // The comparison is exact and case-sensitive against the untrimmed DBName,
                // although only the trimmed length chose this branch, so " db1" passes the length
                // test but does not match db1.
                bool isDBExist = false;
                for (int i = 0; i < indBD.Length; i++)
                {
                    if (indBD[i] == DBName)
                    {
                        isDBExist = true;
                    }

                }
                if (isDBExist)
                {
                    // A valid database with a blank company code asks for the company code, with
                    // DB fixed to the requested name.
                    if (CompanyCode.Trim().Length == 0)
                    {
                        result.ShowLogin = false;
                        result.IsSuccess = true;
                        result.ResultMsg = "Show Company";
                        result.SoftKey = softkey;
                        result.ShowTextBoxforSoftKey = false;

                        result.DB = DBName;


                        result.ShowTextBoxforDBList = false;
                        result.DataList = DataList;
                        result.CompanyCode = CompanyCode;
                        result.ShowTextBoxforCompanyCode = true;



                    }
                    else if (CompanyCode.Trim().Length > 0)
                    {
                        // Both calls come before DataTier is created and queried, so the company
                        // lookup runs only after the requested database name is stored; keep them
                        // ahead of it when changing this block.
                        AppManager.LoadDBData();
                        Users.DatabaseName = DBName;
                        DataTier objDataTier = new DataTier();
                        string strSQL = "";

                        // The code is escaped so a quote stays inside the literal; for example A'1
                        // is sent as 'A''1'.
                        strSQL = "select * from tbl_company where companycode = '" + SqlEscape(CompanyCode) + "'";
                        DataTable ds = objDataTier.ExecuteDataTable(strSQL, out objDataTier.Err);


                        // Any returned row counts as a valid company code.
                        if (ds.Rows.Count > 0)
                        {
                            // Only this path sets ShowLogin to true.
                            result.ShowLogin = true;
                            result.IsSuccess = true;
                            result.ResultMsg = "Registration successful";
                            result.SoftKey = softkey;
                            result.ShowTextBoxforSoftKey = false;


                            result.DB = DBName;


                            result.ShowTextBoxforDBList = false;
                            result.DataList = DataList;
                            result.CompanyCode = CompanyCode;
                            result.ShowTextBoxforCompanyCode = false;


                        }
                        else
                        {
                            result.ShowLogin = false;
                            result.IsSuccess = false;
                            result.ResultMsg = "CompanyCode Invalid";


                            result.SoftKey = softkey;
                            result.ShowTextBoxforSoftKey = false;


                            result.DB = DBName;


                            result.ShowTextBoxforDBList = false;
                            result.DataList = DataList;
                            result.CompanyCode = CompanyCode;
                            result.ShowTextBoxforCompanyCode = true;
                        }
                    }


                }
                // This check follows the isDBExist block rather than forming its else; the two
                // tests exclude each other, so only one fills result. ShowTextBoxforDBList is true
                // here, yet DataList is empty.
                if (!isDBExist)
                {
                    result.ShowLogin = false;
                    result.IsSuccess = false;
                    result.ResultMsg = "DataBase Name Invalid";



                    result.SoftKey = softkey;
                    result.ShowTextBoxforSoftKey = false;


                    result.DB = DBName;


                    result.ShowTextBoxforDBList = true;
                    result.DataList = DataList;
                    result.CompanyCode = CompanyCode;
                    result.ShowTextBoxforCompanyCode = false;
                }


            }


        }

        catch (Exception ex)
        {
            // Any exception in the try, such as a missing databaselist key or a failing query,
            // becomes an unsuccessful result whose ResultMsg is the exception message, with the
            // request values echoed back.
            result.ShowLogin = false;
            result.IsSuccess = false;
            result.ResultMsg = ex.Message;


            result.SoftKey = softkey;
            result.ShowTextBoxforSoftKey = false;


            result.DB = DBName;


            result.ShowTextBoxforDBList = false;
            result.DataList = DataList;
            result.CompanyCode = CompanyCode;
            result.ShowTextBoxforCompanyCode = false;


        }

        // Every path that gets past the deserialization, the catch included, writes its result
        // here.
        Context.Response.Write(serializer.Serialize(result));



    }



    /// <summary>
    /// LogDet is a JSON object string with UserName, DBName, CompanyCode and Password; a missing
    /// key throws inside the try and is rethrown, so no UserLogin is written.
    /// </summary>
    [WebMethod(EnableSession = true)]
    [ScriptMethod(UseHttpGet = true, ResponseFormat = ResponseFormat.Json)]
    public void Login(string LogDet)
    {



        try
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            UserLogin result = new UserLogin();
            Dictionary<string, string> Log = new Dictionary<string, string>();
            Log = serializer.Deserialize<Dictionary<string, string>>(LogDet.ToString());
            string Username = Log["UserName"];
            string DBName = Log["DBName"];
            string CompanyCode = Log["CompanyCode"];
            string Password = Log["Password"];

            Configuration rootWebConfig = WebConfigurationManager.OpenWebConfiguration("~");
            string dblist = Conversion.C.Str(rootWebConfig.AppSettings.Settings["databaselist"].Value);
            // Same exact, case-sensitive membership test as Register: with "db1,db2", DBName db2
            // gives index 1 and passes, while db3 gives -1 and leaves ds null, which falls to the
            // invalid-login branch.
            bool isDBExist = Array.IndexOf(dblist.Split(','), DBName) >= 0;

            DataTable ds = null;
            if (isDBExist)
            {
                AppManager.LoadDBData();
                Users.DatabaseName = DBName;

                DataTier objDataTier = new DataTier();
                string strSQL = "";
                // Matches by username and password only, joined to the user's type and company;
                // CompanyCode from the request is not part of the filter and is only echoed back.
                strSQL = "select UM.user_id_pk as UserId, UM.username, concat(UM.fname ,' ',UM.lname) as Name,UM.locations,C.companyname as CompanyName, UT.usertype,UT.company_fid as CompanyId " +
                         "from tbl_usermaster UM " +
                         "inner join tbl_usertypes UT on UM.usertype_id_fk=UT.usertype_id_pk " +
                         "inner join tbl_company C on UM.Company_fid=C.Company_pid " +
                         "where UM.username= '" + SqlEscape(Username) + "' and UM.password = '" + SqlEscape(Password) + "'";

                ds = objDataTier.ExecuteDataTable(strSQL, out objDataTier.Err);
            }


            // If several rows match, only the first is used.
            if (ds != null && ds.Rows.Count > 0)
            {
                result.IsValid = true;
                result.ResultMsg = "Login Successfully";
                result.CompanyCode = CompanyCode;
                // CompanyId comes from the user type's company_fid column, not from the company
                // table join.
                result.CompanyId = Conversion.C.Int(ds.Rows[0]["CompanyId"]);
                result.CompanyName = Conversion.C.Str(ds.Rows[0]["CompanyName"]);
                result.DataBaseName = DBName;
                result.UserName = Username;
                result.UserId = Conversion.C.Int(ds.Rows[0]["UserId"]);
                result.Name = ds.Rows[0]["Name"].ToString();
                result.Location = ds.Rows[0]["locations"].ToString();
                result.UserType = ds.Rows[0]["usertype"].ToString();



            }
            else
            {
                result.IsValid = false;
                result.ResultMsg = "Invalid Login Details";
                result.CompanyCode = CompanyCode;
                result.CompanyId = 0;
                result.CompanyName = null;
                result.DataBaseName = DBName;
                result.UserName = Username;
                result.UserId = 0;
                result.Name = null;
                result.Location = null;
                result.UserType = null;


            }



            Context.Response.Write(serializer.Serialize(result));

        }
        catch (Exception ex)
        {
            // Any exception leaves without writing a UserLogin and is rethrown to the caller of
            // the web method.
            throw ex;
        }

    }
}
