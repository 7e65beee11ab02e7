/*
 * Holds per-user login state for the web application as static properties over the ASP.NET session
 * of the current request. Most properties read or write one Session key, and reads pass through
 * Conversion.C.Str or Conversion.C.Bool so callers get a string or bool even when the key was
 * never set. Everything goes through HttpContext.Current, so these members work only inside a
 * request. A value set once in a session, such as at login, is seen by every later request of that
 * session. Companylogo instead lives in the application Cache under a key built from DatabaseName
 * and CompanyId, so those two must be set first, and the entry is shared by all sessions with the
 * same pair.
 */
using System;
using System.Web;

public class Users
{
    /// <summary>
    /// This is a static field, so one value is shared by every session and request in the
    /// application, unlike the session-backed properties. Only the GPName setter writes it.
    /// </summary>
    static string gpName;

    #region Session Properties
    /// <summary>
    /// The raw comma-separated list of location ids, possibly quoted, as parsed by HasLocation. The
    /// string is stored and returned unchanged.
    /// </summary>
    public static string Locations
    {
        get
        {
            return Conversion.C.Str(System.Web.HttpContext.Current.Session["Locations"]);
        }
        set
        {
            System.Web.HttpContext.Current.Session["Locations"] = value;
        }
    }

    /// <summary>
    /// Whether the location id is one of the user's locations: an exact match of one item of the
    /// comma-separated Locations list (an item counts without its spaces and quotes).
    /// </summary>
    public static bool HasLocation(string locationId)
    {
        // Example: Locations "'3', '12'" splits into "'3'" and " '12'", which trim to "3" and
        // "12". So HasLocation(" 12") is true and HasLocation("1") is false. An empty Locations
        // gives a single empty item, so only an id that trims to "" matches.
        foreach (string item in Locations.Split(','))
            if (item.Trim(' ', '\'') == Conversion.C.Str(locationId).Trim()) return true;
        return false;
    }

    /// <summary>
    /// Also part of the Companylogo cache key, so changing it points Companylogo at a different
    /// cache entry.
    /// </summary>
    public static string DatabaseName
    {
        get
        {
            return Conversion.C.Str(System.Web.HttpContext.Current.Session["DatabaseName"]);
        }
        set
        {
            System.Web.HttpContext.Current.Session["DatabaseName"] = value;
        }
    }

    public static string GPName
    {
        get
        {
            return "";
        }
        // The value goes to the shared static gpName, not to the session.
        set
        {
            gpName = value;
        }
    }

    public static string FName
    {
        get
        {
            return Conversion.C.Str(System.Web.HttpContext.Current.Session["FName"]);
        }
        set
        {
            System.Web.HttpContext.Current.Session["FName"] = value;
        }
    }

    public static string Currency
    {
        get
        {
            return Conversion.C.Str(System.Web.HttpContext.Current.Session["Currency"]);
        }
        set
        {
            System.Web.HttpContext.Current.Session["Currency"] = value;
        }
    }

    public static string LName
    {
        get
        {
            return Conversion.C.Str(System.Web.HttpContext.Current.Session["LName"]);
        }
        set
        {
            System.Web.HttpContext.Current.Session["LName"] = value;
        }
    }

    public static string UserName
    {
        get
        {
            return Conversion.C.Str(System.Web.HttpContext.Current.Session["UserName"]);
        }
        set
        {
            System.Web.HttpContext.Current.Session["UserName"] = value;
        }
    }

    public static string Password
    {
        get
        {
            return Conversion.C.Str(System.Web.HttpContext.Current.Session["Password"]);
        }
        set
        {
            System.Web.HttpContext.Current.Session["Password"] = value;
        }
    }

    public static string CompanyName
    {
        get
        {
            return Conversion.C.Str(System.Web.HttpContext.Current.Session["CompanyName"]);
        }
        set
        {
            System.Web.HttpContext.Current.Session["CompanyName"] = value;
        }
    }

    /// <summary>
    /// Kept as a string. Voucher writes it into its SQL to restrict inserts and reads to this
    /// company, and it also forms part of the Companylogo cache key.
    /// </summary>
    public static string CompanyId
    {
        get
        {
            return Conversion.C.Str(System.Web.HttpContext.Current.Session["CompanyId"]);
        }
        set
        {
            System.Web.HttpContext.Current.Session["CompanyId"] = value;
        }
    }

    public static string CalcType
    {
        get
        {
            return Conversion.C.Str(System.Web.HttpContext.Current.Session["CalcType"]);
        }
        set
        {
            System.Web.HttpContext.Current.Session["CalcType"] = value;
        }
    }

    public static string UserId
    {
        get
        {
            return Conversion.C.Str(System.Web.HttpContext.Current.Session["UserId"]);
        }
        set
        {
            System.Web.HttpContext.Current.Session["UserId"] = value;
        }
    }

    public static string UserTypeId
    {
        get
        {
            return Conversion.C.Str(System.Web.HttpContext.Current.Session["UserTypeId"]);
        }
        set
        {
            System.Web.HttpContext.Current.Session["UserTypeId"] = value;
        }
    }

    /// <summary>
    /// Stored under the lowercase session key "userrole", not "UserRole".
    /// </summary>
    public static string UserRole
    {
        get
        {
            return Conversion.C.Str(System.Web.HttpContext.Current.Session["userrole"]);
        }
        set
        {
            System.Web.HttpContext.Current.Session["userrole"] = value;
        }
    }

    /// <summary>
    /// Like the other bool flags below, the value is stored in the session as a bool and read back
    /// through Conversion.C.Bool. An unset key therefore reads as whatever that converter returns
    /// for null.
    /// </summary>
    public static bool SubPeriodWiseDepr
    {
        get
        {
            return Conversion.C.Bool(System.Web.HttpContext.Current.Session["SubPeriodWiseDepr"]);
        }
        set
        {
            System.Web.HttpContext.Current.Session["SubPeriodWiseDepr"] = value;
        }
    }

    public static bool ItDeprDetails
    {
        get
        {
            return Conversion.C.Bool(System.Web.HttpContext.Current.Session["ItDeprDetails"]);
        }
        set
        {
            System.Web.HttpContext.Current.Session["ItDeprDetails"] = value;
        }
    }

    public static bool NoDiscardSaleDepr
    {
        get
        {
            return Conversion.C.Bool(System.Web.HttpContext.Current.Session["NoDiscardSaleDepr"]);
        }
        set
        {
            System.Web.HttpContext.Current.Session["NoDiscardSaleDepr"] = value;
        }
    }

    public static bool RecoverDepreciation
    {
        get
        {
            return Conversion.C.Bool(System.Web.HttpContext.Current.Session["RecoverDepreciation"]);
        }
        set
        {
            System.Web.HttpContext.Current.Session["RecoverDepreciation"] = value;
        }
    }

    public static bool EnableWorkFlow
    {
        get
        {
            return Conversion.C.Bool(System.Web.HttpContext.Current.Session["EnableWorkFlow"]);
        }
        set
        {
            System.Web.HttpContext.Current.Session["EnableWorkFlow"] = value;
        }
    }

    public static bool IsChecker
    {
        get
        {
            return Conversion.C.Bool(System.Web.HttpContext.Current.Session["IsChecker"]);
        }
        set
        {
            System.Web.HttpContext.Current.Session["IsChecker"] = value;
        }
    }

    public static bool IsMaker
    {
        get
        {
            return Conversion.C.Bool(System.Web.HttpContext.Current.Session["IsMaker"]);
        }
        set
        {
            System.Web.HttpContext.Current.Session["IsMaker"] = value;
        }
    }

    public static bool AutoCode
    {
        get
        {
            return Conversion.C.Bool(System.Web.HttpContext.Current.Session["AutoCode"]);
        }
        set
        {
            System.Web.HttpContext.Current.Session["AutoCode"] = value;
        }
    }

    public static string Mode
    {
        get
        {
            return Conversion.C.Str(System.Web.HttpContext.Current.Session["Mode"]);
        }
        set
        {
            System.Web.HttpContext.Current.Session["Mode"] = value;
        }
    }

    public static string loginMode
    {
        get
        {
            return Conversion.C.Str(System.Web.HttpContext.Current.Session["loginMode"]);
        }
        set
        {
            System.Web.HttpContext.Current.Session["LoginMode"] = value;
        }
    }

    /// <summary>
    /// Cached logo bytes. The key joins DatabaseName, CompanyId and "Companylogo" with no
    /// separator, so "db" and "4" give "db4Companylogo". A missing entry reads as null, and a Cache
    /// entry can be evicted, so readers must handle null even after a set.
    /// </summary>
    public static Byte[] Companylogo
    {
        get
        {
            return (Byte[])System.Web.HttpContext.Current.Cache[DatabaseName + CompanyId + "Companylogo"];
        }
        set
        {
            System.Web.HttpContext.Current.Cache[DatabaseName + CompanyId + "Companylogo"] = value;
        }
    }

    public static bool CarryForwardITDep
    {
        get
        {
            return Conversion.C.Bool(System.Web.HttpContext.Current.Session["CarryForwardITDep"]);
        }
        set
        {
            System.Web.HttpContext.Current.Session["CarryForwardITDep"] = value;
        }
    }


    /// <summary>
    /// Unlike the neighbouring flags, this setting is a string, read back through Conversion.C.Str.
    /// </summary>
    public static string TransferToGeneralReserve
    {
        get
        {
            return Conversion.C.Str(System.Web.HttpContext.Current.Session["TransferToGeneralReserve"]);
        }
        set
        {
            System.Web.HttpContext.Current.Session["TransferToGeneralReserve"] = value;
        }
    }

    public static string TransferFromGeneralReserve
    {
        get
        {
            return Conversion.C.Str(System.Web.HttpContext.Current.Session["TransferFromGeneralReserve"]);
        }
        set
        {
            System.Web.HttpContext.Current.Session["TransferFromGeneralReserve"] = value;
        }
    }

    public static bool SlmExpiryRateConstant
    {
        get
        {
            return Conversion.C.Bool(System.Web.HttpContext.Current.Session["SlmExpiryRateConstant"]);
        }
        set
        {
            System.Web.HttpContext.Current.Session["SlmExpiryRateConstant"] = value;
        }
    }

    public static bool SLMResidualValueAfterDepr
    {
        get
        {
            return Conversion.C.Bool(System.Web.HttpContext.Current.Session["SLMResidualValueAfterDepr"]);
        }
        set
        {
            System.Web.HttpContext.Current.Session["SLMResidualValueAfterDepr"] = value;
        }
    }

    public static bool WDVResidualValueBeforeDepr
    {
        get
        {
            return Conversion.C.Bool(System.Web.HttpContext.Current.Session["WDVResidualValueBeforeDepr"]);
        }
        set
        {
            System.Web.HttpContext.Current.Session["WDVResidualValueBeforeDepr"] = value;
        }
    }

    public static bool DDBMResidualValueAfterDepr
    {
        get
        {
            return Conversion.C.Bool(System.Web.HttpContext.Current.Session["DDBMResidualValueAfterDepr"]);
        }
        set
        {
            System.Web.HttpContext.Current.Session["DDBMResidualValueAfterDepr"] = value;
        }
    }

    public static bool ResidualValueRoundOff
    {
        get
        {
            return Conversion.C.Bool(System.Web.HttpContext.Current.Session["ResidualValueRoundOff"]);
        }
        set
        {
            System.Web.HttpContext.Current.Session["ResidualValueRoundOff"] = value;
        }
    }

    public static bool ConsiderAccDepOnLease
    {
        get
        {
            return Conversion.C.Bool(System.Web.HttpContext.Current.Session["ConsiderAccDepOnLease"]);
        }
        set
        {
            System.Web.HttpContext.Current.Session["ConsiderAccDepOnLease"] = value;
        }
    }

    public static bool DevideBydaysIfAssetExpire
    {
        get
        {
            return Conversion.C.Bool(System.Web.HttpContext.Current.Session["DevideBydaysIfAssetExpire"]);
        }
        set
        {
            System.Web.HttpContext.Current.Session["DevideBydaysIfAssetExpire"] = value;
        }
    }

    public static bool AutoAssetCodeIfDependent
    {
        get
        {
            return Conversion.C.Bool(System.Web.HttpContext.Current.Session["AutoAssetCodeIfDependent"]);
        }
        set
        {
            System.Web.HttpContext.Current.Session["AutoAssetCodeIfDependent"] = value;
        }
    }

    public static bool MatchCostBreakup
    {
        get
        {
            return Conversion.C.Bool(System.Web.HttpContext.Current.Session["MatchCostBreakup"]);
        }
        set
        {
            System.Web.HttpContext.Current.Session["MatchCostBreakup"] = value;
        }
    }

    /// <summary>
    /// The address text is kept in each user's session, so every session of the same company holds
    /// its own copy, unlike the shared Companylogo entry.
    /// </summary>
    public static string CompanyAddress
    {
        get
        {
            return Conversion.C.Str(System.Web.HttpContext.Current.Session["CompanyAddress"]);
        }
        set
        {
            System.Web.HttpContext.Current.Session["CompanyAddress"] = value;
        }
    }
    /// <summary>
    /// Read through Conversion.C.Bool, so a session that never set it gets the converter's result
    /// for null instead of an error.
    /// </summary>
    public static bool EnableCurrency
    {
        get
        {
            return Conversion.C.Bool(System.Web.HttpContext.Current.Session["EnableCurrency"]);
        }
        set
        {
            System.Web.HttpContext.Current.Session["EnableCurrency"] = value;
        }
    }
    #endregion Session Properties
}
