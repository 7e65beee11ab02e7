/*
 * Runs SQL Server work for callers that pass raw SQL text or stored-procedure names, and most
 * failures come back as a message in an out string rather than as a thrown exception.
 * ExecuteDataReader and both GetExecuteScalar overloads use the instance's conSQL field, and
 * ExecuteDataReader leaves that connection open, so the caller must call closeconnection before
 * the field is opened again. The table, dataset, update and output methods each open and close a
 * connection of their own. Writes run inside a transaction that is committed on success and rolled
 * back on failure. GetCsvResult, checkloginexist and getuniqueid are built on the query methods,
 * and the static helpers reorder day-first date strings.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Collections;
using System.Web;
using System.Web.UI.WebControls;
using Conversion;
namespace DAL
{
    public class MSDataTier
    {
        /// <summary>
        /// Shared by ExecuteDataReader, both GetExecuteScalar overloads, closeconnection and the
        /// finalizer. The other query and update methods declare a local conSQL that hides this
        /// field.
        /// </summary>
        private SqlConnection conSQL = new SqlConnection();
        /// <summary>
        /// No method here assigns it. Callers can pass it as the out argument to collect a message.
        /// </summary>
        public String Err;
        public MSDataTier()
        {
        }
        /// <summary>
        /// Runs when the garbage collector finalizes the object and closes the shared connection,
        /// so a connection left open after ExecuteDataReader is closed at the latest at
        /// finalization.
        /// </summary>
        ~MSDataTier()
        {
            if (conSQL.State != System.Data.ConnectionState.Closed || conSQL.State != System.Data.ConnectionState.Broken)
                conSQL.Close();
        }
        /// <summary>
        /// Returns a live reader over the shared connection, which must stay open while the reader
        /// is in use. The caller reads it and then calls closeconnection. On any failure, s
        /// receives the exception message and null is returned.
        /// </summary>
        public SqlDataReader ExecuteDataReader(string strsql, out string s)
        {
            s = "";
            SqlCommand cmdSQL = new SqlCommand();
            try
            {
                DBConnStrings conn = DBConnStrings.GetInstance();
                // Setting ConnectionString or calling Open throws while the shared connection is
                // still open, so an earlier reader must have been released with closeconnection.
                // Otherwise that exception reaches the catch and the method returns null.
                conSQL.ConnectionString = conn.GetConnectString();
                conSQL.Open();
                cmdSQL.Connection = conSQL;
                cmdSQL.CommandType = CommandType.Text;
                cmdSQL.CommandText = strsql;
                return cmdSQL.ExecuteReader();
            }
            catch (Exception ex)
            {
                s = ex.Message.ToString();
                return null;
            }
        }

        /// <summary>
        /// Fills a DataSet with every result set the SQL returns, using its own connection, which
        /// the finally block closes on both success and failure. Returns null with s set on
        /// failure, so callers must test for null before reading Tables.
        /// </summary>
        public DataSet ExecuteDataSet(string strsql, out string s)
        {
            // This local connection hides the field, so an open reader on the shared connection is
            // not disturbed.
            SqlConnection conSQL = new SqlConnection();

            s = "";
            SqlCommand cmdSQL = new SqlCommand();
            SqlDataAdapter adp_ds;
            DataSet ds = new DataSet();

            try
            {
                DBConnStrings conn = DBConnStrings.GetInstance();
                conSQL.ConnectionString = conn.GetConnectString();
                conSQL.Open();
                cmdSQL.Connection = conSQL;
                cmdSQL.CommandType = CommandType.Text;
                cmdSQL.CommandText = strsql;

                adp_ds = new SqlDataAdapter(cmdSQL);
                // Fill runs the command and loads each result set as its own table: Tables[0],
                // Tables[1] and so on.
                adp_ds.Fill(ds);
            }
            catch (Exception ex)
            {
                s = ex.Message.ToString();
                return null;
            }
            finally
            {
                if (conSQL.State == ConnectionState.Open)
                    conSQL.Close();
            }
            return ds;
        }
        /// <summary>
        /// Same flow as ExecuteDataSet, but it loads into a single DataTable, so only the first
        /// result set is kept. Returns null on failure, with the message in s.
        /// </summary>
        public DataTable ExecuteDataTable(string strsql, out string s)
        {
            SqlConnection conSQL = new SqlConnection();

            s = "";
            SqlCommand cmdSQL = new SqlCommand();
            SqlDataAdapter adp_ds;
            DataTable ds = new DataTable();

            try
            {
                DBConnStrings conn = DBConnStrings.GetInstance();
                conSQL.ConnectionString = conn.GetConnectString();

                conSQL.Open();
                cmdSQL.Connection = conSQL;
                cmdSQL.CommandType = CommandType.Text;
                cmdSQL.CommandText = strsql;

                adp_ds = new SqlDataAdapter(cmdSQL);
                adp_ds.Fill(ds);
            }
            catch (Exception ex)
            {
                s = ex.Message.ToString();
                return null;
            }
            finally
            {
                if (conSQL.State == ConnectionState.Open)
                    conSQL.Close();
            }

            return ds;
        }
        /// <summary>
        /// Runs one non-query statement or batch inside a Serializable transaction and returns
        /// ExecuteNonQuery's count, for example 3 when an UPDATE changes three rows. Open and
        /// BeginTransaction sit outside the try, so a connection failure throws to the caller
        /// instead of filling s. A failure during execution rolls back and returns -1 with s set.
        /// </summary>
        public int UpdateDB(String strsql, out string s)
        {
            DBConnStrings conn = DBConnStrings.GetInstance();
            SqlConnection conSQL = new SqlConnection();
            s = "";
            SqlCommand cmdSQL = new SqlCommand();
            SqlTransaction objTrans;
            conSQL.ConnectionString = conn.GetConnectString();
            cmdSQL.Connection = conSQL;
            cmdSQL.CommandText = strsql;
            conSQL.Open();
            objTrans = conSQL.BeginTransaction(System.Data.IsolationLevel.Serializable);
            cmdSQL.Transaction = objTrans;
            try
            {
                int id;
                id = cmdSQL.ExecuteNonQuery();
                objTrans.Commit();
                return id;
            }
            catch (Exception e)
            {
                s = e.Message.ToString();
                objTrans.Rollback();
                conSQL.Close();
                return -1;
            }
          
            finally
            {
                if (conSQL.State == ConnectionState.Open)
                    conSQL.Close();
            }
        }
        /// <summary>
        /// Joins the first column of every row returned by strsql into one string. When newline is
        /// true each value ends in \n, otherwise in separator, and numbering prefixes the running
        /// row count as "(n) ". Example: values A and B with numbering and separator ", " build
        /// "(1) A, (2) B, ", and the trailing ", " is then cut to give "(1) A, (2) B".
        /// </summary>
        public String GetCsvResult(string strsql, bool newline, bool numbering, string separator, out string s)
        {
            string retvalue = "";
            s = "";
            int no = 0;

            // If the reader could not be opened, dr is null and the HasRows access throws. The
            // empty catch swallows it, so "" is returned with s holding the query's error message.
            SqlDataReader dr = ExecuteDataReader(strsql, out s);
            try
            {
                if (dr.HasRows == true)
                {
                    while (dr.Read())
                    {
                        no = no + 1;
                        if (newline)
                        {
                            if (numbering)
                                retvalue = retvalue + "(" + no.ToString() + ") " + dr[0].ToString() + "\n";
                            else
                                retvalue = retvalue + dr[0].ToString() + "\n";
                        }
                        else
                        {
                            if (numbering)
                                retvalue = retvalue + "(" + no.ToString() + ") " + dr[0].ToString() + separator;
                            else
                                retvalue = retvalue + dr[0].ToString() + separator;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Closes the shared connection that ExecuteDataReader left open, whether the loop
                // finished or threw.
                closeconnection();
            }

            // Drops the final delimiter: one character after newline values, otherwise
            // separator.Length characters.
            if (retvalue.Length > 1)
            {
                if (newline)
                    retvalue = retvalue.Substring(0, retvalue.Length - 1);
                else
                    retvalue = retvalue.Substring(0, retvalue.Length - separator.Length);
            }
            return retvalue;
        }
        /// <summary>
        /// Calls stored procedure sp_name with one parameter per hsh entry, typed by the SqlDbType
        /// stored in hshType under the same key, and sends null values as DBNull. Every key of hsh
        /// must exist in hshType, because a missing one unboxes null to SqlDbType and throws inside
        /// the try, which rolls back and returns -1. On success it returns the rows affected.
        /// </summary>
        public int UpdateDB(Hashtable hsh, Hashtable hshType, String sp_name, out string s)
        {
            DBConnStrings conn = DBConnStrings.GetInstance();
            SqlConnection conSQL = new SqlConnection();
            s = "";
            SqlCommand cmdSQL = new SqlCommand();

            conSQL.ConnectionString = conn.GetConnectString();
            conSQL.Open();
            cmdSQL.Connection = conSQL;
            cmdSQL.CommandType = CommandType.StoredProcedure;
            cmdSQL.CommandText = sp_name;
            SqlTransaction objTrans = conSQL.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
            cmdSQL.Transaction = objTrans;
            try
            {
                // Stored-procedure parameters bind by name, so the Hashtable's enumeration order
                // does not matter.
                foreach (DictionaryEntry d in hsh)
                {
                    if (d.Value != null)
                    {
                        cmdSQL.Parameters.Add(d.Key.ToString(), (SqlDbType)hshType[d.Key.ToString()]);
                        cmdSQL.Parameters[d.Key.ToString()].Value = d.Value;
                    }
                    else
                    {
                        cmdSQL.Parameters.Add(d.Key.ToString(), (SqlDbType)hshType[d.Key.ToString()]);
                        cmdSQL.Parameters[d.Key.ToString()].Value = DBNull.Value;
                    }
                }
                int id;
                id = cmdSQL.ExecuteNonQuery();
                objTrans.Commit();
                return id;
            }
            catch (Exception e)
            {
                s = e.Message.ToString();
                objTrans.Rollback();
                return -1;
            }
            finally
            {
                if (conSQL.State == ConnectionState.Open)
                    conSQL.Close();
            }
        }
        /// <summary>
        /// Like the typed overload, but each non-null value is passed as its ToString() text,
        /// leaving SQL Server to convert it to the procedure's declared type. Null values become
        /// DBNull.
        /// </summary>
        public int UpdateDB(Hashtable hsh, String sp_name, out string s)
        {
            DBConnStrings conn = DBConnStrings.GetInstance();
            SqlConnection conSQL = new SqlConnection();
            s = "";
            SqlCommand cmdSQL = new SqlCommand();

            conSQL.ConnectionString = conn.GetConnectString();

            conSQL.Open();
            cmdSQL.Connection = conSQL;
            cmdSQL.CommandType = CommandType.StoredProcedure;
            cmdSQL.CommandText = sp_name;
            SqlTransaction objTrans = conSQL.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
            cmdSQL.Transaction = objTrans;
            try
            {
                foreach (DictionaryEntry d in hsh)
                {
                    if (d.Value != null)
                    {
                        cmdSQL.Parameters.Add(d.Key.ToString(), d.Value.ToString());
                    }
                    else
                        cmdSQL.Parameters.Add(d.Key.ToString(), DBNull.Value);
                }
                int id;
                id = cmdSQL.ExecuteNonQuery();
                objTrans.Commit();
                return id;
            }
            catch (Exception e)
            {
                s = e.Message.ToString();
                objTrans.Rollback();
                return -1;
            }
            finally
            {
                if (conSQL.State == ConnectionState.Open)
                    conSQL.Close();
            }
        }
        public Hashtable output(Hashtable hsh, Hashtable outHsh, String sp_name, out string s)
        {


            DBConnStrings conn = DBConnStrings.GetInstance();
            SqlConnection conSQL = new SqlConnection();
            s = "";
            SqlCommand cmdSQL = new SqlCommand();

            conSQL.ConnectionString = conn.GetConnectString();

            conSQL.Open();
            cmdSQL.Connection = conSQL;
            cmdSQL.CommandType = CommandType.StoredProcedure;
            cmdSQL.CommandText = sp_name;
            SqlTransaction objTrans = conSQL.BeginTransaction(System.Data.IsolationLevel.Serializable);
            cmdSQL.Transaction = objTrans;
            try
            {
                foreach (DictionaryEntry d in outHsh)
                {
                    cmdSQL.Parameters.Add(d.Key.ToString(), SqlDbType.Int);
                    cmdSQL.Parameters[d.Key.ToString()].Direction = ParameterDirection.Output;
                }

                foreach (DictionaryEntry d in hsh)
                {
                    if (d.Value != null)
                    {
                        cmdSQL.Parameters.Add(d.Key.ToString(), d.Value.ToString());
                    }
                    else
                        cmdSQL.Parameters.Add(d.Key.ToString(), DBNull.Value);
                }

                cmdSQL.ExecuteNonQuery();
                objTrans.Commit();

                outHsh.Clear();


                // Walks all parameters and keeps only the Output ones, which are exactly those
                // added from outHsh.
                for (int i = 0; i < cmdSQL.Parameters.Count; i++)
                {
                    if (cmdSQL.Parameters[i].Direction == ParameterDirection.Output)
                    {
                        outHsh[cmdSQL.Parameters[i].ParameterName] = cmdSQL.Parameters[i].Value;
                    }
                }

                return outHsh;
            }
            catch (Exception e)
            {
                s = e.Message.ToString();
                objTrans.Rollback();
                return outHsh;
            }
            finally
            {
                if (conSQL.State == ConnectionState.Open)
                    conSQL.Close();
            }
        }
        /// <summary>
        /// Runs strsql on the shared connection and returns the first column of the first row. It
        /// returns null when no row comes back, and null with s set on failure; the finally closes
        /// the connection either way. A reader from ExecuteDataReader that is still open on the
        /// same instance makes this call fail.
        /// </summary>
        public object GetExecuteScalar(String strsql, out string s)
        {
            SqlCommand cmdSQL = new SqlCommand();
            s = "";
            try
            {
                DBConnStrings conn = DBConnStrings.GetInstance();
                conSQL.ConnectionString = conn.GetConnectString();
                conSQL.Open();
                cmdSQL.Connection = conSQL;
                cmdSQL.CommandText = strsql;
                return cmdSQL.ExecuteScalar();
            }
            catch (Exception e)
            {
                s = e.Message.ToString();
                return null;
            }
            finally
            {
              
                if (conSQL.State == ConnectionState.Open)
                    conSQL.Close();
            }

        }

        /// <summary>
        /// Returns the scalar as a string: "" when no row comes back (a DBNull value also prints as
        /// ""), and null on failure with s set. Callers can therefore tell an error (null) from an
        /// empty result ("").
        /// </summary>
        public String GetExecuteScalar(String strsql,string tmp, out string s)
        {
            SqlCommand cmdSQL = new SqlCommand();
            s = "";
            try
            {
                DBConnStrings conn = DBConnStrings.GetInstance();
                conSQL.ConnectionString = conn.GetConnectString();
                conSQL.Open();
                cmdSQL.Connection = conSQL;
                cmdSQL.CommandText = strsql;
                object retval= cmdSQL.ExecuteScalar();
                if (retval != null)
                {
                    return retval.ToString();
                }
                else
                {
                    return "";
                }

            }
            catch (Exception e)
            {
                s = e.Message.ToString();
                return null;
            }
            finally
            {

                if (conSQL.State == ConnectionState.Open)
                    conSQL.Close();
            }

        }
        /// <summary>
        /// Returns true when strsql yields at least one row and false otherwise, closing the shared
        /// connection on each path. When the reader could not be opened, the null dr throws, s is
        /// overwritten with that exception's message and false is returned.
        /// </summary>
        public Boolean checkloginexist(String strsql, out string s)
        {
            s = "";
            SqlDataReader dr = ExecuteDataReader(strsql, out s);
            try
            {
                if (dr.HasRows == true)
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
        /// Builds the next code in a prefix-plus-number series; strsql must return the existing
        /// codes in its first column. Each code has the prefix stripped, the rest is parsed as an
        /// int, and the largest value plus one is zero-padded to three digits. Example: prefix
        /// "AST" with AST007 and AST012 gives AST013, no rows gives AST001, 100 and above are
        /// unpadded, and an empty prefix returns the bare number.
        /// </summary>
        public string getuniqueid(String strsql, string prefix)
        {
            string x = "";

            DataTable dt = ExecuteDataTable(strsql, out x);
            // Starting at 0 means suffixes of zero or below never raise the maximum.
            int i = 0;
            for (int counter = 0; counter < dt.Rows.Count; counter++)
            {
                string test = dt.Rows[counter][0].ToString();
                // A remainder that is not an integer makes Convert.ToInt32 throw a FormatException
                // out of this method.
                int k = Convert.ToInt32(test.Substring(prefix.Length, test.Length - prefix.Length));

                if (i < k)
                {

                    i = k;
                }
            }
            int i1 = i + 1;
            string j = "";
            if (prefix != "")
            {
                if (i1 < 10)
                {
                    j = prefix + "00" + i1;
                    return j;
                }
                if (i1 >= 10 & i1 < 100)
                {
                    j = prefix + "0" + i1;
                    return j;
                }

                if (i1 >= 100)
                {
                    j = prefix + i1;
                    return j;
                }


            }
            else
            {
                j = i1.ToString();
            }


            return j;

        }

        /// <summary>
        /// Doubles every single quote in each box's Text, in place, so the text can sit inside a
        /// quoted SQL literal. Each call doubles the quotes again, so it's becomes it''s and then
        /// it''''s.
        /// </summary>
        public void maintainDataIntegrity(params TextBox[] txt)
        {
            for (int i = 0; i < txt.Length; i++)
            {
                txt[i].Text = txt[i].Text.Replace("'", "''");
            }
        }

        /// <summary>
        /// Turns a day-first string into year-first and keeps its separator, so "A/B/C" becomes
        /// "C/B/A" and "A-B-C" becomes "C-B-A". A value containing ':' is cut at the first space to
        /// drop the time. The middle part is taken from between the first and last separator, and a
        /// string with neither '/' nor '-' returns "".
        /// </summary>
        public static String yymmdd(string dmy)
        {
            string s = "";
            if (dmy.Contains(":"))
            { dmy = dmy.Split(' ')[0]; }
            if (dmy.IndexOf("/") > -1)
            {
                s = dmy.Substring(dmy.LastIndexOf("/") + 1) + "/" + dmy.Substring(dmy.IndexOf("/") + 1, (dmy.LastIndexOf("/") - dmy.IndexOf("/") - 1)) + "/" + dmy.Substring(0, dmy.IndexOf("/"));
            }
            else if (dmy.IndexOf("-") > -1)
            {
                s = dmy.Substring(dmy.LastIndexOf("-") + 1) + "-" + dmy.Substring(dmy.IndexOf("-") + 1, (dmy.LastIndexOf("-") - dmy.IndexOf("-") - 1)) + "-" + dmy.Substring(0, dmy.IndexOf("-"));
            }
            return s;

        }

        /// <summary>
        /// Same reordering as yymmdd, but the output always uses '-', so "A/B/C" becomes "C-B-A".
        /// </summary>
        public static String yy_mm_dd(string dmy)
        {
            string s = "";
            if (dmy.Contains(":"))
                dmy = dmy.Split(' ')[0];
            if (dmy.IndexOf("/") > -1)
            {
                s = dmy.Substring(dmy.LastIndexOf("/") + 1) + "-" + dmy.Substring(dmy.IndexOf("/") + 1, (dmy.LastIndexOf("/") - dmy.IndexOf("/") - 1)) + "-" + dmy.Substring(0, dmy.IndexOf("/"));
            }
            else if (dmy.IndexOf("-") > -1)
            {
                s = dmy.Substring(dmy.LastIndexOf("-") + 1) + "-" + dmy.Substring(dmy.IndexOf("-") + 1, (dmy.LastIndexOf("-") - dmy.IndexOf("-") - 1)) + "-" + dmy.Substring(0, dmy.IndexOf("-"));
            }
            return s;
        }

        /// <summary>
        /// Swaps the first two parts and keeps the third in place with the original separator, so
        /// "A/B/C" becomes "B/A/C", turning day/month/year into month/day/year.
        /// </summary>
        public static String mmddyy(string dmy)
        {
            string s = "";
            if (dmy.Contains(":"))
                dmy = dmy.Split(' ')[0];
            if (dmy.IndexOf("/") > -1)
            {
                s = dmy.Substring(dmy.IndexOf("/") + 1, (dmy.LastIndexOf("/") - dmy.IndexOf("/") - 1)) + "/" + dmy.Substring(0, dmy.IndexOf("/")) + "/" + dmy.Substring(dmy.LastIndexOf("/") + 1);
            }
            else if (dmy.IndexOf("-") > -1)
            {
                s = dmy.Substring(dmy.IndexOf("-") + 1, (dmy.LastIndexOf("-") - dmy.IndexOf("-") - 1)) + "-" + dmy.Substring(0, dmy.IndexOf("-")) + "-" + dmy.Substring(dmy.LastIndexOf("-") + 1);
            }
            return s;
        }
        /// <summary>
        /// Closes the shared connection opened by ExecuteDataReader or the scalar methods. It must
        /// run after a returned reader has been read and before that connection is used again.
        /// </summary>
        public void closeconnection()
        {
            if (conSQL.State != System.Data.ConnectionState.Closed || conSQL.State != System.Data.ConnectionState.Broken)
                conSQL.Close();
        }
    }
}
