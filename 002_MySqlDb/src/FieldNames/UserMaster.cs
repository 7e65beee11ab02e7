/*
 * Carries one user account's values: ids, login name, password, first and last names, user type,
 * directory login name and id, email and a reminder list. Most string getters double single quotes
 * on read, while EmailID and ReminderList return the stored value as is.
 */
using System;

namespace FieldNames
{
	/// <summary>
	/// Summary description for UserMaster.
	/// </summary>
	public class UserMaster
	{
		#region Private Fileds

		private int user_id_pk;
		private string username;
		private string password;
		private string usertype;
		private string fname;
		private string lname;
		private int usertype_id_fk;
		private string Adusername;
		private int activedirectoryfid;
		private string emailid;
		private string remainderlist;
		#endregion

		#region Properties
		public int User_Id_Pk
		{
			get
			{
				return user_id_pk;
			}
			set
			{
				user_id_pk = value ;
			}
		}

		public string UserName
		{
			get
			{
				// Reading this or any other quote-doubling getter before a value is set throws
				// NullReferenceException, because the string fields start null.
				return username.Replace("'", "''");
			}
			set
			{
				username = value ;
			}
		}

		public string Password
		{
			get
			{
				return password.Replace("'", "''");
			}
			set
			{
				password = value ;
			}
		}

		public string UserType
		{
			get
			{
				return usertype.Replace("'", "''");
			}
			set
			{
				usertype = value ;
			}
		}

		public string Fname
		{
			get
			{
				return fname.Replace("'", "''");
			}
			set
			{
				fname = value ;
			}
		}

		public string Lname
		{
			get
			{
				return lname.Replace("'", "''");
			}
			set
			{
				lname = value ;
			}
		}
		

		/// <summary>
		/// Despite the _Pk suffix, this property reads and writes the usertype_id_fk field.
		/// </summary>
		public int UserType_Id_Pk
		{
			get
			{
				return usertype_id_fk;
			}
			set
			{
				usertype_id_fk = value ;
			}
		}
		public string ADUserName
		{
			get
			{
				return Adusername.Replace("'", "''");
			}
			set
			{
				Adusername = value;
			}
		}
		public int ActiveDirectory_fid
		{
			get
			{
				return activedirectoryfid;
			}
			set
			{
				activedirectoryfid = value;
			}
		}
		public string EmailID
		{
			get
			{
				// No quote doubling happens here, so a value such as a'b comes back unchanged.
				return emailid;
			}
			set
			{
				emailid = value;
			}
		}
		public string ReminderList
		{
			get
			{
				return remainderlist;
			}
			set
			{
				remainderlist = value;
			}
		}
		#endregion

		public UserMaster()
		{
		}
	}
}
