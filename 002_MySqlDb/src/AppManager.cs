/*
 * Holds the web application's settings as static properties over ASP.NET application state, plus
 * one per-session flag. LoadAppData must run before the getters return loaded values. It first
 * calls RepairConfigFile to add missing defaults to web.config. It then reads license, trial,
 * debug and feature settings, most under keys and values passed through C.Encrypt and C.Decrypt.
 * It ends by calling LoadDBData for connection and proxy settings. Most getters read
 * HttpContext.Current, so they need a current request, while SetSoftwareBlocked and SetBillInfo
 * take the HttpApplicationState as a parameter.
 */
using System;
using System.Data;
using System.Net;
using System.IO;
using System.Web;
using System.Configuration;
using System.Web.Configuration;
using Conversion;

public class AppManager
{
    /// <summary>
    /// Key value that IsService and IsServiceKey compare the upper-cased CD key against.
    /// </summary>
    private const string SERVICE_KEY = "service-key-placeholder";

    public AppManager()
    {
    }
    /// <summary>
    /// Backed by the static version field at the end of the class; VersionNo carries the same
    /// release as an integer (6.7.2 gives 67200).
    /// </summary>
    public static string Version
    {
        get
        {
            return version;
        }
    }


    public static string VersionName
    {
        get
        {
            return "Asset Expert";
        }
    }
    public static int VersionNo
    {
        get
        {
            return versionNo;
        }
    }

    /// <summary>
    /// Reads the first 8 bytes of a new GUID as a signed 64-bit number, which can be negative, and
    /// appends the current 12-hour clock time as hhmmss; for example, at 3:15:02 PM the suffix is
    /// 031502. The time part has no AM/PM and repeats every 12 hours, so uniqueness rests on the
    /// GUID part.
    /// </summary>
    public static string GetUniqueString()
    {
        Guid g = Guid.NewGuid();
        byte[] b = g.ToByteArray();
        return C.Str(BitConverter.ToInt64(b, 0)) + DateTime.Now.ToString("hhmmss");
    }
    /// <summary>
    /// Builds a fresh value on every read instead of caching one.
    /// </summary>
    public static string UniqueString
    {
        get
        {
            return GetUniqueString();
        }
    }

    /// <summary>
    /// With salted true, prefixes the current session ID, which needs a request that has session
    /// state; false gives the plain form.
    /// </summary>
    public static string GetUniqueString(bool salted)
    {
        if (!salted)  return GetUniqueString();

        return HttpContext.Current.Session.SessionID + GetUniqueString();
    }

    /// <summary>
    /// Stored in application state, so one count is shared by all sessions; LoadAppData fills it
    /// from the encrypted trials setting.
    /// </summary>
    public static int Trials
    {
        get
        {
            return C.Int(HttpContext.Current.Application["Trials"]);
        }
        set
        {
            HttpContext.Current.Application["Trials"] = value;
        }
    }

    public static bool IsService
    {
        get
        {
            return AppManager.CdKey.ToUpper() == SERVICE_KEY;
        }
    }
    public static bool IsServiceKey(string cdkey)
    {
        return cdkey.ToUpper() == SERVICE_KEY;
    }


    /// <summary>
    /// Remembers the blocked value last written to web.config, so SetSoftwareBlocked can tell
    /// whether the file needs rewriting.
    /// </summary>
    private static bool SoftwareBlockedOrginal
    {
        get
        {
            return C.Bool(HttpContext.Current.Application["SoftwareBlockedOrginal"]);
        }
        set
        {
            HttpContext.Current.Application["SoftwareBlockedOrginal"] = value;
        }
    }
    public static bool SoftwareBlocked
    {
        get
        {
            return C.Bool(HttpContext.Current.Application["SoftwareBlocked"]);
        }
        set
        { 
            HttpContext.Current.Application["SoftwareBlocked"] = value;
        }
    }

    /// <summary>
    /// Always updates the live flag, but touches web.config only when the new value differs from
    /// the persisted one. The encrypted blocked entry is removed before it is added again, so the
    /// key ends up holding only the new encrypted yes or no.
    /// </summary>
    public static void SetSoftwareBlocked(HttpApplicationState state, bool blocked)
    {
        bool orivalue = C.Bool(state["SoftwareBlockedOrginal"]);
        state["SoftwareBlocked"] = blocked;

        if (blocked != orivalue)
        {
            state["SoftwareBlockedOrginal"] = blocked;

            Configuration conf = WebConfigurationManager.OpenWebConfiguration("~");
            conf.AppSettings.Settings.Remove(C.Encrypt("blocked"));
            conf.AppSettings.Settings.Add(C.Encrypt("blocked"), C.Encrypt(blocked ? "yes" : "no"));
           conf.Save();
        }
    }

    /// <summary>
    /// Stores billing status under names built from key plus a fixed suffix; the getters below read
    /// with BillKey as the prefix, so callers must pass the same key for them to see the values. A
    /// negative maxDays is stored as 0, so -5 becomes 0.
    /// </summary>
    public static void SetBillInfo(HttpApplicationState state, string key, bool serviceBlocked, bool hasPending, DataTable billTable, int maxDays, bool dontEnforce)
    {
        state[key + "ServiceBlocked"] = serviceBlocked;
        state[key + "PendingBills"] = hasPending;
        state[key + "PendingBillsTable"] = billTable;
        state[key + "PendingBillsMaxDays"] = maxDays < 0 ? 0 : maxDays;
        state[key + "PendingBillsDontEnforce"] = dontEnforce;
    }
    public static bool ServiceBlocked { get { return C.Bool(HttpContext.Current.Application[BillKey + "ServiceBlocked"]); } }
    public static bool PendingBills { get { return C.Bool(HttpContext.Current.Application[BillKey + "PendingBills"]); } }
    public static bool PendingBillsDontEnforce { get { return C.Bool(HttpContext.Current.Application[BillKey + "PendingBillsDontEnforce"]); } }
    /// <summary>
    /// Unlike the billing flags, this one lives in session state, so each user session tracks
    /// separately whether the pending-bills notice was shown.
    /// </summary>
    public static bool PendingBillsShown
    {
        get { return C.Bool(HttpContext.Current.Session["PendingBillsShown"]); }
        set { HttpContext.Current.Session["PendingBillsShown"] = value; }
    }
    public static int PendingBillsMaxDays { get { return C.Int(HttpContext.Current.Application[BillKey + "PendingBillsMaxDays"]); } }
    /// <summary>
    /// A plain cast, so it returns null when no table was stored and throws if some other type sits
    /// under that name.
    /// </summary>
    public static DataTable PendingBillsTable { get { return (DataTable)HttpContext.Current.Application[BillKey + "PendingBillsTable"]; } }
    /// <summary>
    /// Prefix for every billing entry in application state; it must match the key given to
    /// SetBillInfo.
    /// </summary>
    public static string BillKey { get { return ""; } }

    /// <summary>
    /// Filled by LoadAppData from the encrypted cdkey setting and compared by IsService.
    /// </summary>
    public static string CdKey
    {
        get
        {
            return C.Str(HttpContext.Current.Application["CdKey"]);
        }
        set
        {
            HttpContext.Current.Application["CdKey"] = value;
        }
    }
    public static string Unlock
    {
        get
        {
            return C.Str(HttpContext.Current.Application["Unlock"]);
        }
        set
        {
            HttpContext.Current.Application["Unlock"] = value;
        }
    }


    public static bool IsLicensed
    {
        get
        {
            return C.Bool(HttpContext.Current.Application["Licensed"]);
        }
        set
        {
            HttpContext.Current.Application["Licensed"] = value;
        }
    }
    public static bool IsDemo
    {
        get
        {
            return C.Bool(HttpContext.Current.Application["IsDemo"]);
        }
        set
        {
            HttpContext.Current.Application["IsDemo"] = value;
        }
    }
    public static bool DebugMode
    {
        get
        {
            return C.Bool(HttpContext.Current.Application["DebugMode"]);
        }
        set
        {
            HttpContext.Current.Application["DebugMode"] = value;
        }
    }
    public static bool MultiDatabase
    {
        get
        {
            return C.Bool(HttpContext.Current.Application["MultiDatabase"]);
        }
        set
        {
            HttpContext.Current.Application["MultiDatabase"] = value;
        }
    }

    public static bool PersistVSToFS
    {
        get
        {
            return C.Bool(HttpContext.Current.Application["PersistVSToFS"]);
        }
        set
        {
            HttpContext.Current.Application["PersistVSToFS"] = value;
        }
    }

    public static string ResourceExtension
    {
        get
        {
            return C.Str(HttpContext.Current.Application["ResourceExtension"]);
        }
        set
        {
            HttpContext.Current.Application["ResourceExtension"] = value;
        }
    }



    public static string DatabaseEngine
    {
        get
        {
            return C.Str(HttpContext.Current.Application["DatabaseEngine"]);
        }
        set
        {
            HttpContext.Current.Application["DatabaseEngine"] = value;
        }
    }



    public static string Server
    {
        get
        {
            return C.Str(HttpContext.Current.Application["Server"]);
        }
        set
        {
            HttpContext.Current.Application["Server"] = value;
        }
    }
    public static string DatabaseName
    {
        get
        {
            return C.Str(HttpContext.Current.Application["DatabaseName"]);
        }
        set
        {
            HttpContext.Current.Application["DatabaseName"] = value;
        }
    }
    public static string DBUser
    {
        get
        {
            return C.Str(HttpContext.Current.Application["DBUser"]);
        }
        set
        {
            HttpContext.Current.Application["DBUser"] = value;
        }
    }
    public static string DBPassword
    {
        get
        {
            return C.Str(HttpContext.Current.Application["DBPassword"]);
        }
        set
        {
            HttpContext.Current.Application["DBPassword"] = value;
        }
    }

    public static string AltConnStr
    {
        get
        {
            return C.Str(HttpContext.Current.Application["AltConnStr"]);
        }
        set
        {
            HttpContext.Current.Application["AltConnStr"] = value;
        }
    }


    /// <summary>
    /// Returns null when no proxy is configured, so callers must check before using it. A
    /// configured value must be an absolute URI, or new Uri throws UriFormatException. Local
    /// addresses bypass the proxy.
    /// </summary>
    public static WebProxy GetProxy()
    {
        WebProxy proxy = null;
        if (Proxy != "")
        {
            proxy = new WebProxy();
            proxy.Address = new Uri(Proxy);
            proxy.BypassProxyOnLocal = true;
        }
        return proxy;
    }
    public static string Proxy
    {
        get
        {
            return C.Str(HttpContext.Current.Application["Proxy"]);
        }
        set
        {
            HttpContext.Current.Application["Proxy"] = value;
        }
    }

    public static bool EnableWorkflow
    {
        get
        {
            return C.Bool(HttpContext.Current.Application["EnableWorkflow"]);
        }
        set
        {
            HttpContext.Current.Application["EnableWorkflow"] = value;
        }
    }


    /// <summary>
    /// Repairs web.config first, then copies each setting into application state, and loads the
    /// database settings last.
    /// </summary>
    public static void LoadAppData()
    {
        RepairConfigFile();

        Unlock = C.Decrypt(ConfigurationManager.AppSettings[C.Encrypt("unlock")]);
        CdKey = C.Decrypt(ConfigurationManager.AppSettings[C.Encrypt("cdkey")]);
        Trials = C.Int(C.Decrypt(ConfigurationManager.AppSettings[C.Encrypt("trials")]));
        // Debug mode is on only when the decrypted value equals yes, ignoring case; any other
        // value turns it off.
        DebugMode = C.Decrypt(ConfigurationManager.AppSettings[C.Encrypt("newdebug")]).ToLower() == "yes";
        MultiDatabase = C.Bool(C.Decrypt(ConfigurationManager.AppSettings[C.Encrypt("multidb")]));
        // vs2fs is read under a plain key with no decryption, matching how RepairConfigFile writes
        // it.
        PersistVSToFS = C.Bool(ConfigurationManager.AppSettings["vs2fs"]);
        EnableWorkflow = C.Bool(C.Decrypt(ConfigurationManager.AppSettings[C.Encrypt("EnableWorkflow")]));
        // blocked is optional. When it is absent, both blocked flags keep whatever application
        // state already holds. When it is present, the live and persisted flags are set together,
        // so SetSoftwareBlocked starts from a matching baseline.
        string blockval = ConfigurationManager.AppSettings[C.Encrypt("blocked")];
        if (blockval != null)
            SoftwareBlocked = SoftwareBlockedOrginal = C.Decrypt(blockval) == "yes";


        LoadDBData();
    }

    /// <summary>
    /// Server, database, engine, alternate connection string and proxy are plain settings; only the
    /// user name and password use encrypted keys and values.
    /// </summary>
    public static void LoadDBData()
    {
        Server = C.Str(ConfigurationManager.AppSettings["server"]);
        DatabaseName = C.Str(ConfigurationManager.AppSettings["database"]);
        DBUser = C.Decrypt(ConfigurationManager.AppSettings[C.Encrypt("uid")]);
        DBPassword = C.Decrypt(ConfigurationManager.AppSettings[C.Encrypt("pwd")]);
        DatabaseEngine = C.Str(ConfigurationManager.AppSettings["DB"]);
        AltConnStr = C.Str(ConfigurationManager.AppSettings["CS"]);
        Proxy = C.Str(ConfigurationManager.AppSettings["Proxy"]);
    }

    /// <summary>
    /// Adds defaults for settings the config file lacks: multidb set to 0 under its encrypted key
    /// and vs2fs set to 1 under a plain key. Existing entries are left untouched.
    /// </summary>
    public static void RepairConfigFile()
    {
        Configuration conf = WebConfigurationManager.OpenWebConfiguration("~");
        KeyValueConfigurationElement md = conf.AppSettings.Settings[C.Encrypt("multidb")];
        KeyValueConfigurationElement vs2fs = conf.AppSettings.Settings["vs2fs"];
        if (md == null)
        {
            conf.AppSettings.Settings.Add(C.Encrypt("multidb"), "0");
        }
        if (vs2fs == null)
        {
            conf.AppSettings.Settings.Add("vs2fs", "1");
        }
        conf.Save();
    }



    /// <summary>
    /// Separate from DebugMode: it is true only while Famsdebug.txt exists in the application base
    /// directory, and it is checked anew on each call.
    /// </summary>
    public static bool IsDebug()
    {
       return File.Exists(AppDomain.CurrentDomain.BaseDirectory + "Famsdebug.txt");

    }
    /// <summary>
    /// Appends one timestamped line to TestPath; File.AppendAllText creates the file if it is
    /// missing.
    /// </summary>
    public static void WriteLog(string strLog)
    {
        File.AppendAllText(TestPath, "Time:" + DateTime.Now.ToString() + " Log: " + strLog + Environment.NewLine);

    }

    private static string version = "6.7.2";
    private static int versionNo = 67200;
    /// <summary>
    /// Public and writable, so callers can redirect WriteLog output to another file.
    /// </summary>
    public static string TestPath = AppDomain.CurrentDomain.BaseDirectory + "FamsReportSqlDebug.txt";

}
