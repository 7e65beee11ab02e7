/*
 * Holds two int values and five strings; the ints pass through unchanged, and each string getter
 * returns null when unset and otherwise the text with every single quote doubled, so text read
 * here can sit inside a quoted SQL literal while the field keeps what was set.
 */
using System;

namespace FieldNames
{
    #region ClassUserMaster
    public class UserMaster
    {
        #region Fields

        private int user_id_pk;
        private string username;
        private string password;
        private string usertype;
        private string fname;
        private string lname;
        private int usertype_id_fk;

        #endregion Fields

        #region Accessors

        public int User_Id_Pk
        {
            get { return user_id_pk; }
            set { user_id_pk = value; }
        }

        public string UserName
        {
            get { return username == null ? null : username.Replace("'", "''"); ; }
            set { username = value; }
        }

        public string Password
        {
            // Password goes through the same quote doubling as the other strings, so a value set
            // to "a'b" reads back as "a''b"; whenever the text contains a quote, what is read
            // differs from what was set.
            get { return password == null ? null : password.Replace("'", "''"); ; }
            set { password = value; }
        }

        public string UserType
        {
            get { return usertype == null ? null : usertype.Replace("'", "''"); ; }
            set { usertype = value; }
        }

        public string Fname
        {
            get { return fname == null ? null : fname.Replace("'", "''"); ; }
            set { fname = value; }
        }

        public string Lname
        {
            get { return lname == null ? null : lname.Replace("'", "''"); ; }
            set { lname = value; }
        }

        public int UserType_Id_Pk
        {
            get { return usertype_id_fk; }
            set { usertype_id_fk = value; }
        }
        #endregion Accessors
    }
    #endregion ClassUserMaster
}
