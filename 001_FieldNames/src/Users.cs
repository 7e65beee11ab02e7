/// <summary>
/// This class stores/persists the user information during a session
/// </summary>
public class Users
{
    /// <summary>
    /// Every field is static, so one set of values is shared by every caller in the process no
    /// matter how many Users objects exist. The strings start as null and licensed starts as false
    /// until assigned.
    /// </summary>
    private static string fName;
    private static string lName;
    private static string userName;
    private static string password;
    private static string companyName;
    private static string companyId;
    private static string userId;
    private static string mode;
    private static string userTypeId;
    private static string currency;
    private static string gpName;
    private static string locations;

    /// <summary>
    /// The database name, type and server are kept beside the login details; nothing in this class
    /// checks or combines them.
    /// </summary>
    private static string dbName;
    private static string dbType;
    private static string serverName;

    private static bool licensed;

    /// <summary>
    /// Instances carry no state of their own, so constructing one changes nothing.
    /// </summary>
    public Users()
    {
    }

    public static string ServerName
    {
        get { return serverName; }
        set { serverName = value; }
    }

    public static string DBType
    {
        get { return dbType; }
        set { dbType = value; }
    }

    public static string DBName
    {
        get { return dbName; }
        set { dbName =  value; }
    }
    public static string Locations
    {
        get { return locations; }
        set { locations = value; }
    }

    public static string GPName 
    {
        get { return gpName; }
        set { gpName = value; }
    }	
    

    public static string Mode
    {
        get { return mode; }
        set { mode = value; }
    }

    public static string FName
    {
        get { return fName; }
        set { fName = value; }
    }
    public static string Currency
    {
        get { return currency; }
        set { currency = value; }
    }
    public static string LName
    {
        get { return lName; }
        set { lName = value; }
    }
    public static string UserName
    {
        get { return userName; }
        set { userName = value; }
    }
    /// <summary>
    /// Stored and returned exactly as given, with no transformation in this class.
    /// </summary>
    public static string Password
    {
        get { return password; }
        set { password = value; }
    }
    public static string CompanyName
    {
        get { return companyName; }
        set { companyName = value; }
    }
    /// <summary>
    /// Kept as a string. The UDF import code concatenates it straight into a SQL subquery, so it
    /// must hold a numeric id.
    /// </summary>
    public static string CompanyId
    {
        get { return companyId; }
        set { companyId = value; }
    }
    public static string UserId
    {
        get { return userId; }
        set { userId = value; }
    }
    public static string UserTypeId
    {
        get { return userTypeId; }
        set { userTypeId = value; }
    }

    /// <summary>
    /// False until set. The setter does no checking, so any code can change it.
    /// </summary>
    public static bool Licensed
    {
        get { return licensed; }
        set { licensed = value; }
    }
	
}
