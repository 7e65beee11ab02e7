using System;

namespace DAL
{
    # region Pattern Reason:-

    // Used Singleton pattern as only one instance of this object is necessary.

    #endregion

    /// <summary>
    /// Returns the Connection String used by the data tier.
    /// </summary>

    public class DBConnStrings
    {
        /// <summary>
        /// Created on the first GetInstance call and reused afterwards; the class holds no state of
        /// its own per instance.
        /// </summary>
        private static DBConnStrings m_Instance;
        private static string m_colConnectStrings;

	    static DBConnStrings ()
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

        /// <summary>
        /// Reads the link value again on every call, not the copy taken in the static constructor,
        /// so a later change to it is returned.
        /// </summary>
        public string GetConnectString()
        {
            return GetConnStr();
        }
    
       public static string GetConnStr()
       {
          return Fams_Control_Panel.Linking.connection;
       }
	}
}
