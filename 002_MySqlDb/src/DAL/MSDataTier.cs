using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Conversion;
namespace DAL
{
    /// <summary>
    /// Encapsulates ADO.NET core functionality that
    /// allows you to request a T-SQL recordset from
    /// SQL Server.
	/// Supports input- and output-parameters, Data Reader,
    /// Data Adapter and transactions.
    /// </summary>
    public class MSDataTier
    {
        private SqlConnection conSQL = new SqlConnection();
        public string Err=string.Empty;

        #region Constructors and Destructors
        public MSDataTier()
		{
        }
		~MSDataTier()
		{
			if(conSQL.State!=System.Data.ConnectionState.Closed 
				|| conSQL.State!=System.Data.ConnectionState.Broken)
			{
				conSQL.Close();
			}
		}
        #endregion Constructors and Destructors

        /// <summary>
        /// ExecuteDataReader takes raw SQL as input, executes it
        /// and provides a forward only resultset to read
        /// </summary>
        public SqlDataReader ExecuteDataReader(string strsql, out string s)
        {
            SqlCommand cd = new SqlCommand();
            s = "";
            try
            {
                DBConnStrings dbcs = DBConnStrings.GetInstance();
                conSQL.ConnectionString = dbcs.GetConnectString();
                conSQL.Open();
                cd.Connection = conSQL;
                cd.CommandType = CommandType.Text;
                cd.CommandText = strsql;

                return cd.ExecuteReader();
            }
            catch (Exception e)
            {
                s = e.Message.ToString();
                return null;
            }
        }
        /// <summary>
        /// ExecuteDataSet takes raw SQL as input, executes it
        /// and fills a DataSet with the result
        /// </summary>
        public DataSet ExecuteDataSet(string strsql, out string s)
        {
            SqlConnection conSQLtmp = new SqlConnection();
            SqlCommand cd = new SqlCommand();
            DataSet ds = new DataSet();
            s = "";
            try
            {
                DBConnStrings dbcs = DBConnStrings.GetInstance();
                conSQLtmp.ConnectionString = dbcs.GetConnectString();
                conSQLtmp.Open();

                cd.Connection = conSQLtmp;
                cd.CommandType = CommandType.Text;
                cd.CommandText = strsql;

                SqlDataAdapter sda = new SqlDataAdapter(cd);
                sda.Fill(ds);

            }
            catch (Exception e)
            {
                s = e.Message.ToString();
                return null;
            }
            finally
            {
                if (conSQLtmp.State == ConnectionState.Open)
                {
                    conSQLtmp.Close();
                }
            }

            return ds;
        }
        /// <summary>
        /// Runs a select into a table; parameters, where given, come as name/value pairs ("@name", value, ...),
        /// as DataTier's ParamaterizedGetTable takes them.
        /// </summary>
        public DataTable ExecuteDataTable(string strsql, out string s, params object[] parameters)
        {
            System.Data.SqlClient.SqlConnection conSQLtmp =new System.Data.SqlClient.SqlConnection();
            System.Data.SqlClient.SqlCommand cd = new System.Data.SqlClient.SqlCommand();
            DataTable dt = new DataTable();
            s = "";
            try
            {
                DBConnStrings dbcs = DBConnStrings.GetInstance();
                conSQLtmp.ConnectionString = dbcs.GetConnectString();
                conSQLtmp.Open();

                cd.Connection = conSQLtmp;
                cd.CommandType = CommandType.Text;
                cd.CommandText = strsql;
                for (int j = 0; j + 1 < parameters.Length; j += 2)
                    cd.Parameters.AddWithValue(Convert.ToString(parameters[j]), parameters[j + 1]);

                SqlDataAdapter sda = new SqlDataAdapter(cd);
                sda.Fill(dt);

            }
            catch (Exception e)
            {
                s = e.Message.ToString();
                return null;
            }
            finally
            {
                if (conSQLtmp.State == ConnectionState.Open)
                {
                    conSQLtmp.Close();
                }
            }

            return dt;
        }
        /// <summary>
        /// UpdateDB takes raw SQL as input, executes it and updates the database
        /// </summary>
        public int UpdateDB(string strsql, out string s)
        {
            SqlConnection conSQLTmp = new SqlConnection();
            SqlCommand cd = new SqlCommand();
            s = "";

            DBConnStrings dbcs = DBConnStrings.GetInstance();
            conSQLTmp.ConnectionString = dbcs.GetConnectString();
            cd.Connection = conSQLTmp;
            cd.CommandText = strsql;

            conSQLTmp.Open();
            SqlTransaction tran = conSQLTmp.BeginTransaction(IsolationLevel.Serializable);
            cd.Transaction = tran;

            try
            {
                int r = cd.ExecuteNonQuery();
                tran.Commit();
                return r;
            }
            catch (Exception e)
            {
                s = e.Message.ToString();
                tran.Rollback();
                if (tran.Connection != null)
                {
                    if (tran.Connection.State != ConnectionState.Closed
                        || tran.Connection.State != ConnectionState.Broken)
                    {
                        tran.Connection.Close();
                    }
                }
                return -1;
            }
            finally
            {
                if (conSQLTmp.State == ConnectionState.Open)
                {
                    conSQLTmp.Close();
                }
            }
        }

        /// <summary>
        /// the function computes a csv with each row separated either by a newline or a separator
        /// </summary>
        /// <param name="strsql"></param>
        /// <param name="newline">if true, a newline separates each row, else separated by another</param>
        /// <param name="numbering">if true, numbering of the rows are included</param>
        /// <param name="separator">used as the separator</param>
        /// <returns>the csv in a single column</returns>
        public string GetCsvResult(string strsql, Boolean newline, Boolean numbering, String separator, out string s)
        {
            System.Text.StringBuilder id = new System.Text.StringBuilder();
            string tmpStr = "";
            
            s = "";
            int count = 0;

            SqlDataReader dr = ExecuteDataReader(strsql, out s);
            try
            {
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        count++;
                        if (newline)
                        {
                            if (numbering)
                            id.Append("(" + count.ToString() + ") " + dr[0].ToString() + "\n");
                            else
                            id.Append(dr[0].ToString() + "\n");

                        }
                        else
                        {
                            if (numbering)
                            id.Append("(" + count.ToString() + ") " + dr[0].ToString() + separator);
                            else
                            id.Append(dr[0].ToString() + separator);

                        }                        
                    }
                }
            }
            catch (Exception)
            {
                
            }
            finally
            {
                closeconnection();
            }
                        
            if (id.Length > 1)
            {
                tmpStr = id.ToString();
                id.Length = 0;

                if (newline)
                    tmpStr = tmpStr.Substring(0, tmpStr.Length - 1);
                else
                    tmpStr = tmpStr.Substring(0, tmpStr.Length - separator.Length);
            }
            return tmpStr;
        }
        
        /// <summary>
        /// Through UpdateDB you can execute any sproc that performs UPDATEs/INSERTs.
        /// It runs inside an ADO.NET SqlTransaction.
        /// You pass in a hashTable with parameter values, a hashTable with parameter datatypes and the sprocName
        /// </summary>
        /// <param name="hsh"></param>
        /// <param name="sp_name"></param>
        /// <returns>
        /// the number of rows affected, or -1 on failure
        /// </returns>
        public int UpdateDB(Hashtable hsh, Hashtable hshType, string sp_name, out string s)
        {

            SqlConnection conSQLTmp = new SqlConnection();
            SqlCommand cd = new SqlCommand();
            s = "";

            DBConnStrings dbcs = DBConnStrings.GetInstance();
            conSQLTmp.ConnectionString = dbcs.GetConnectString();
            conSQLTmp.Open();

            cd.Connection = conSQLTmp;
            cd.CommandType = CommandType.StoredProcedure;
            cd.CommandText = sp_name;
            
            SqlTransaction tran = conSQLTmp.BeginTransaction(IsolationLevel.ReadCommitted);
            cd.Transaction = tran;

            try
            {
                foreach (DictionaryEntry de in hsh)
                {
                    if (de.Value != null)
                    {
                        cd.Parameters.Add(de.Key.ToString(), (SqlDbType)hshType[de.Key.ToString()]);
                        cd.Parameters[de.Key.ToString()].Value = de.Value;
                    }
                    else
                    {
                        cd.Parameters.Add(de.Key.ToString(), (SqlDbType)hshType[de.Key.ToString()]);
                        cd.Parameters[de.Key.ToString()].Value = DBNull.Value;
                    }
                }
                int cnt=cd.ExecuteNonQuery();
                tran.Commit();                
                return cnt;
            }
            catch (Exception e)
            {
                s = e.Message.ToString();
                tran.Rollback();
                return -1;
            }
            finally
            {
                if (conSQLTmp.State == ConnectionState.Open)
                {
                    conSQLTmp.Close();
                }
            }
        }
        public int UpdateDB(Hashtable hsh, string sp_name, out string s)
        {           
            SqlConnection conSQLTmp = new SqlConnection();
            SqlCommand cd = new SqlCommand();
            s = "";
            DBConnStrings dbcs = DBConnStrings.GetInstance();
            conSQLTmp.ConnectionString = dbcs.GetConnectString();
            conSQLTmp.Open();

            cd.Connection = conSQLTmp;
            cd.CommandType = CommandType.StoredProcedure;
            cd.CommandText = sp_name;

            SqlTransaction tran = conSQLTmp.BeginTransaction(IsolationLevel.ReadCommitted);
            cd.Transaction = tran;

            try
            {
                foreach (DictionaryEntry de in hsh)
                {
                    if (de.Value != null)
                    {
                        cd.Parameters.Add(de.Key.ToString(),de.Value.ToString());
                    }
                    else
                    {
                        cd.Parameters.Add(de.Key.ToString(), DBNull.Value);
                    }
                }
                int cnt = cd.ExecuteNonQuery();
                tran.Commit();
                return cnt;
            }
            catch (Exception e)
            {
                s = e.Message.ToString();
                tran.Rollback();
                return -1;
            }
            finally
            {
                if (conSQLTmp.State == ConnectionState.Open)
                {
                    conSQLTmp.Close();
                }
            }
        }
        /// <summary>
        /// executes a stored procedure where return values are required, for eg. the newly inserted id's.
        /// the keys of the output hashtable are added as integer output params, and the hashtable is
        /// refilled with their values after the call
        /// </summary>
        /// <param name="hsh"></param>
        /// <param name="outHsh"></param>
        /// <param name="sp_name"></param>
        /// <param name="s"></param>
        public Hashtable output(Hashtable hsh, Hashtable outHsh, string sp_name, out string  s)
        {
            SqlConnection conSQLTmp = new SqlConnection();
            SqlCommand cd = new SqlCommand();
            s = "";

            DBConnStrings dbcs = DBConnStrings.GetInstance();
            conSQLTmp.ConnectionString = dbcs.GetConnectString();
            conSQLTmp.Open();

            cd.Connection = conSQLTmp;
            cd.CommandType = CommandType.StoredProcedure;
            cd.CommandText = sp_name;

            SqlTransaction tran = conSQLTmp.BeginTransaction(IsolationLevel.Serializable);
            cd.Transaction = tran;

            try
            {
                foreach (DictionaryEntry de in outHsh)
                {
                    cd.Parameters.Add(de.Key.ToString(), System.Data.SqlDbType.Int);
                    cd.Parameters[de.Key.ToString()].Direction = ParameterDirection.Output;
                }

                foreach (DictionaryEntry de in hsh)
                {
                    if (de.Value != null)
                    {
                        cd.Parameters.Add(de.Key.ToString(),de.Value.ToString());
                    }
                    else
                    {
                        cd.Parameters.Add(de.Key.ToString(),DBNull.Value);
                    }
                }

                int p =cd.ExecuteNonQuery();
                tran.Commit();
                outHsh.Clear();
                for (int i = 0; i < cd.Parameters.Count; i++)
                {
                    if (cd.Parameters[i].Direction == ParameterDirection.Output)
                    {
                        outHsh[cd.Parameters[i].ParameterName] = cd.Parameters[i].Value;
                    }
                }
                return outHsh;
            }
            catch (Exception e)
            {
                s = e.Message.ToString();
                tran.Rollback();
                return outHsh;
            }
            finally
            {
                if (conSQLTmp.State == ConnectionState.Open)
                {
                    conSQLTmp.Close();
                }
            }

        }
        /// <summary>
        /// GetExecuteScalar executes a query and returns an scalar
        /// (an object). The calling procedure must cast it to
        /// the data type being returned.
        /// </summary>
        public object GetExecuteScalar(string strsql, out string s)
        {
            SqlCommand cd = new SqlCommand();
            s = "";
            try
            {
                DBConnStrings dbcs = DBConnStrings.GetInstance();
                conSQL.ConnectionString = dbcs.GetConnectString();
                conSQL.Open();

                cd.Connection = conSQL;
                cd.CommandText=strsql;
                return cd.ExecuteScalar();
            }
            catch (Exception e)
            {
                s = e.Message.ToString();
                return null;
            }
            finally
            {
                if (conSQL.State == ConnectionState.Open)
                {
                    conSQL.Close();
                }
            }

        }
        public String GetExecuteScalar(string strsql, string tmp, out string s)
        {
            SqlCommand cd = new SqlCommand();
            s = "";
            try
            {
                DBConnStrings dbcs = DBConnStrings.GetInstance();
                conSQL.ConnectionString = dbcs.GetConnectString();
                conSQL.Open();

                cd.Connection = conSQL;
                cd.CommandText = strsql;
                object t = cd.ExecuteScalar();
                if (t != null)
                {
                    return t.ToString();
                }
                else
                    return "";
            }
            catch (Exception e)
            {
                s = e.Message.ToString();
                return null;
            }
            finally
            {
                if (conSQL.State == ConnectionState.Open)
                {
                    conSQL.Close();
                }
            }

        }
        /// <summary>
        /// this function checks whether there are any rows retrieved based on the query. if the dr has
        /// rows the function returns true else return false.
        /// </summary>
        /// <param name="strsql"></param>
        /// <returns>true if there are rows retrieved else false</returns>
        public Boolean checkloginexist(string strsql, out string s)
        {
            s = "";
            SqlDataReader dr = ExecuteDataReader(strsql, out s);
            try
            {
                if (dr.HasRows)
                {
                    closeconnection();
                    return true;
                }
                else
                {
                    closeconnection();
                    return false;
                }
            }
            catch (Exception e)
            {
                s = e.Message.ToString();
            }
            finally
            {
                closeconnection();
            }
            return false;
        }
        /// <summary>
        /// the function would return a unique id based on the query passed as parameter. The function
        /// gets all the ids that comply with the sql, takes the highest number following the prefix
        /// and returns the next one appended to the prefix, ensuring that zeros are included in the numbers 
        /// where required.
        /// eg. inv001
        /// </summary>
        /// <param name="strsql">query to get the required table with the id field</param>
        /// <param name="prefix">prefix used in the id field</param>
        /// <returns>the unique id based on the query sent as parameter</returns>
        public String getuniqueid(string strsql, string prefix)
        {
            string s="";
            System.Data.DataTable dt = ExecuteDataTable(strsql,out s);
            int incr = 0;
            for (int id = 0; id < dt.Rows.Count; id++)
            {
                string last = dt.Rows[id][0].ToString();
                int last_no = System.Convert.ToInt32(last.Substring(prefix.Length, last.Length - prefix.Length));

                if (incr< last_no)
                    incr=last_no;
            }
            int cnt = incr + 1;
            string finalstr = "";

            if (prefix != "")
            {
                if (cnt < 10)
                {
                    finalstr = prefix + "00" + cnt;
                    return finalstr;
                }
                if (cnt >= 10 & cnt < 100)
                {
                    finalstr = prefix + "0" + cnt;
                    return finalstr;
                }
                if (cnt >= 100)
                {
                    finalstr = prefix + cnt;
                    return finalstr;
                }
            }
            else
            {
                finalstr = cnt.ToString();
            }
            return finalstr;
        }

        /// <summary>
        /// this function checks the textboxes for imprper single quote inputs and then maintains data integrity by
        /// replacing the textbox data with proper escaping
        /// </summary>
        /// <param name="txt">textbox arrays. can enter multiple data</param>
        public void maintainDataIntegrity(params TextBox[] txt)
        {
            for (int i = 0; i < txt.Length; i++)
            {
                txt[i].Text = txt[i].Text.Replace("'", "''");
            }
        }
        #region static functions

        public static string yymmdd(string dmy)
        {
            string yyyymmdd="";
            if (dmy.IndexOf("/")>-1)
            {
                yyyymmdd = dmy.Substring(dmy.LastIndexOf("/") + 1) + "/" + dmy.Substring(dmy.IndexOf("/") + 1, dmy.LastIndexOf("/") - dmy.IndexOf("/") - 1) + "/" + dmy.Substring(0, dmy.IndexOf("/"));
            }else if((dmy.IndexOf("-")>-1)){
                yyyymmdd = dmy.Substring(dmy.LastIndexOf("-") + 1) + "-" + dmy.Substring(dmy.IndexOf("-") + 1, dmy.LastIndexOf("-") - dmy.IndexOf("-") - 1) + "-" + dmy.Substring(0, dmy.IndexOf("-"));
            }
            else
            {
                return "1900-01-01";
            }
            return yyyymmdd;
        }
        public static string yy_mm_dd(string dmy){
            string yyyymmdd="";
            if (dmy.IndexOf("/") > -1)
            {
                yyyymmdd = dmy.Substring(dmy.LastIndexOf("/") + 1) + "-" + dmy.Substring(dmy.IndexOf("/") + 1, dmy.LastIndexOf("/") - dmy.IndexOf("/") - 1) + "-" + dmy.Substring(0, dmy.IndexOf("/"));
            }
            else if ((dmy.IndexOf("-") > -1))
            {
                yyyymmdd = dmy.Substring(dmy.LastIndexOf("-") + 1) + "-" + dmy.Substring(dmy.IndexOf("-") + 1, dmy.LastIndexOf("-") - dmy.IndexOf("-") - 1) + "-" + dmy.Substring(0, dmy.IndexOf("-"));
            }
            else
            {
                return "1900-01-01";
            }
            return yyyymmdd;
        }
        public static string mmddyy(string dmy)
        {
            string yyyymmdd="";
            if (dmy.IndexOf("/") > -1)
            {
                yyyymmdd = dmy.Substring(dmy.IndexOf("/") + 1,dmy.LastIndexOf("/")-dmy.IndexOf("/")-1) + "/" +dmy.Substring(0, dmy.IndexOf("/"))+ "/" + dmy.Substring(dmy.LastIndexOf("/") + 1)  ;
            }
            else if ((dmy.IndexOf("-") > -1))
            {
                yyyymmdd = dmy.Substring(dmy.IndexOf("-") + 1, dmy.LastIndexOf("-") - dmy.IndexOf("-") - 1) + "-" + dmy.Substring(0, dmy.IndexOf("-")) + "-" + dmy.Substring(dmy.LastIndexOf("-") + 1); 
            }
            else
            {
                return "01-01-1900";
            }
            return yyyymmdd;
        }
        #endregion
        public void closeconnection()
        {
            if (conSQL.State != System.Data.ConnectionState.Closed
                || conSQL.State != System.Data.ConnectionState.Broken)
            {
                conSQL.Close();
            }
        }
    }
}
