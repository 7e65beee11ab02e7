/*
 * Builds the database connection string for the current web request. A non-empty "ConnString"
 * session value is used first. If there is none, AppManager.AltConnStr is used when it is set;
 * otherwise the string is built from AppManager settings and Users.DatabaseName. GetConnectString
 * and the static constructor both call GetConnStr, so GetConnectString works the string out again
 * on each call.
 */
namespace DAL
{
	public class DBConnStrings
	{
        private static DBConnStrings m_Instance;
        private static  string m_colConnectStrings;
		
		public static string GetConnStr()
		{
            if(Conversion.C.Str(System.Web.HttpContext.Current.Session["ConnString"]) != "")
            {
                return Conversion.C.Str(System.Web.HttpContext.Current.Session["ConnString"]);
            }
            else
            {
                string db = "";
                if(AppManager.AltConnStr == "")
                {
                    db = "server="+AppManager.Server+";database="+Users.DatabaseName+";uid="+AppManager.DBUser+";pwd="+AppManager.DBPassword+";";
                    // The engine name is lower-cased before the check, so "MySQL" also matches and
                    // gets the two MySQL-only options added.
                    if (AppManager.DatabaseEngine.ToLower() == "mysql") db += "Allow User Variables=True;Convert Zero Datetime=True;";
                }
                else
                {
                    db = AppManager.AltConnStr;
                }

                return db;
            }
		}
		
		static DBConnStrings()
		{
            m_colConnectStrings = GetConnStr();
		}

		public static DBConnStrings GetInstance()
		{
			if (m_Instance == null)
			{
				m_Instance = new DBConnStrings();
			}
			return m_Instance;
		}

		public string GetConnectString()
		{			
			return GetConnStr();
		}

    }
}
