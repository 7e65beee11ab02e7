/*
 * Holds one user type's id and name; the name getter returns the stored text with each single
 * quote doubled, leaving the stored value unchanged.
 */
using System;

namespace FieldNames
{
    public class UserTypes
    {
        /* Fieldnames Used To pass Data From Asp to Sql */
        private Int32 usertype_id_pk;
        private string usertype;

        #region Public Properties
        public Int32 UserType_Id_Pk
        {
            get
            {
                return usertype_id_pk;
            }
            set
            {
                usertype_id_pk = value;
            }
        }
        public string UserType
        {
            get
            {
                // Throws if read before the setter has run, since the field starts null.
                return usertype.Replace("\'", "\'\'");
            }
            set
            {
                usertype = value;
            }
        }
        #endregion
    }
}
