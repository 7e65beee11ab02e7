/*
 * Wraps MySQL access for callers that pass raw SQL text or stored procedure names. It returns a
 * DataSet, DataTable, scalar, reader, joined text or row count, and on most failures it reports
 * the exception message through an out string instead of throwing. Query methods build their own
 * MySqlCommand, open a connection, run the statement and close the connection in finally. Most of
 * them use a local connection, while ExecuteDataReader, GetExecuteScalar and closeconnection share
 * the conSQL field. The ConnString field is filled lazily by whichever ConnString-aware method
 * runs first and is then reused for the life of the instance. The UpdateDB methods run inside a
 * transaction and return -1 after rolling back, and static helpers build a connection string and
 * reorder day/month/year date strings.
 */
using System;
using System.Collections;
using System.Data;
using MySql.Data.MySqlClient;
using System.Web.UI.WebControls;

namespace DAL
{
    public class DataTier
    {
        /// <summary>
        /// Shared connection string; empty means not yet chosen. ExecuteSync*, ExecuteDataTable,
        /// UpdateDB(string) and the Paramaterized methods fill it on first use from different
        /// sources (GetSyncConnStr, the DBConnStrings instance or DBConnStrings.GetConnStr) and
        /// never reset it, so whichever runs first decides the database for every later
        /// ConnString-aware call on this instance.
        /// </summary>
        private string ConnString = "";
        public string Err;

        /// <summary>
        /// Instance-wide connection used by ExecuteDataReader, both GetExecuteScalar overloads,
        /// closeconnection and the finalizer; the other query methods declare a local conSQL that
        /// hides this field.
        /// </summary>
        private MySqlConnection conSQL = new MySqlConnection();

        /// <summary>
        /// Leaves ConnString empty so the first ConnString-aware call picks one.
        /// </summary>
        public DataTier()
        {
        }

        /// <summary>
        /// Presets ConnString, so ConnString-aware methods skip their lazy lookup and use this
        /// value; methods that read DBConnStrings directly ignore it.
        /// </summary>
        public DataTier(string connString)
        {
            ConnString = connString;
        }

        /// <summary>
        /// Runs strsql against the database named by db and returns its results in a DataSet; on
        /// any error it returns null with the exception message in s.
        /// </summary>
        public DataSet ExecuteSyncDataSet(string strsql, out string s, string db)
        {
            MySqlConnection conSQL = new MySqlConnection();
            MySqlCommand cmd = new MySqlCommand();
            DataSet ds = new DataSet();
            s = "";
            try
            {
                // db is consulted only while ConnString is empty; after the first call on this
                // instance, later db arguments have no effect.
                if (ConnString == "")
                {
                    ConnString = GetSyncConnStr(db);
                }

                conSQL.ConnectionString = ConnString;
                conSQL.Open();
                cmd.Connection = conSQL;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strsql;
                MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                // Fill adds one table to ds for each result set strsql returns.
                da.Fill(ds);
            }
            catch (Exception excp)
            {
                s = excp.Message.ToString();

                // The finally block still runs after this return and closes the connection if it
                // was opened.
                return null;
            }
            finally
            {
                if (conSQL.State == ConnectionState.Open)
                {
                    conSQL.Close();
                }
            }
            return ds;
        }

        /// <summary>
        /// Same flow as ExecuteSyncDataSet but loads the result into a single DataTable.
        /// </summary>
        public DataTable ExecuteSyncDataTable(string strsql, out string s, string db)
        {
            MySqlConnection conSQL = new MySqlConnection();
            MySqlCommand cmd = new MySqlCommand();

            DataTable dt = new DataTable();
            s = "";
            try
            {
                DBConnStrings obj = DBConnStrings.GetInstance();

                // As in ExecuteSyncDataSet, db only matters while ConnString is still empty.
                if (ConnString == "")
                {
                    ConnString = GetSyncConnStr(db);
                }
                conSQL.ConnectionString = ConnString;
                conSQL.Open();
                cmd.Connection = conSQL;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strsql;
                MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                da.Fill(dt);
                
            }
            catch (Exception excp)
            {
                s = excp.Message.ToString();
                return null;
            }
            finally
            {
                if (conSQL.State == ConnectionState.Open)
                {
                    conSQL.Close();
                }
            }
            return dt;
        }

        public static string GetSyncConnStr(string dbpath)
        {
            string dbname = "";
            dbname = dbpath.Trim();
            string cn = "";
            cn = "server=" + AppManager.Server + ";database=" + dbname +
                 ";uid=" + AppManager.DBUser + ";pwd=" + AppManager.DBPassword + ";Allow User Variables=True;Convert Zero Datetime=True;";
            return cn;
        }

        /// <summary>
        /// Finalizer closes the shared conSQL field when the instance is collected.
        /// </summary>
        ~DataTier()
        {
            if (conSQL.State != ConnectionState.Closed || conSQL.State != ConnectionState.Broken)
            {
                conSQL.Close();
            }
        }

        /// <summary>
        /// Opens the shared conSQL with the DBConnStrings connection string, ignoring ConnString,
        /// and returns a live reader over it. The connection stays open until the caller calls
        /// closeconnection, as GetCsvResult and checkloginexist do. Returns null with the message
        /// in s on error.
        /// </summary>
        public MySqlDataReader ExecuteDataReader(string strsql, out string s)
        {
            MySqlCommand cmd = new MySqlCommand();
            s = "";
            try
            {
                DBConnStrings obj = DBConnStrings.GetInstance();
                conSQL.ConnectionString = obj.GetConnectString();
                conSQL.Open();
                cmd.Connection = conSQL;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strsql;
                return cmd.ExecuteReader();
            }
            catch (Exception excp)
            {
                s = excp.Message.ToString();
                return null;
            }
        }

        /// <summary>
        /// Like ExecuteSyncDataSet but always takes its connection string from the DBConnStrings
        /// instance, and neither reads nor sets ConnString.
        /// </summary>
        public DataSet ExecuteDataSet(string strsql, out string s)
        {
            MySqlConnection conSQL = new MySqlConnection();
            MySqlCommand cmd = new MySqlCommand();
            DataSet ds = new DataSet();
            s = "";
            try
            {
                DBConnStrings obj = DBConnStrings.GetInstance();
                conSQL.ConnectionString = obj.GetConnectString();
                conSQL.Open();
                cmd.Connection = conSQL;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strsql;
                MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                da.Fill(ds);
            }
            catch (Exception excp)
            {
                s = excp.Message.ToString();

                return null;
            }
            finally
            {
                if (conSQL.State == ConnectionState.Open)
                {
                    conSQL.Close();
                }
            }
            return ds;
        }

        /// <summary>
        /// Returns the first result of strsql as a DataTable, or null with the message in s on
        /// error; getuniqueid builds on it.
        /// </summary>
        public DataTable ExecuteDataTable(string strsql, out string s)
        {
            MySqlConnection conSQL = new MySqlConnection();
            MySqlCommand cmd = new MySqlCommand();

            DataTable dt = new DataTable();
            s = "";
            try
            {
                DBConnStrings obj = DBConnStrings.GetInstance();

                // Falls back to DBConnStrings only when ConnString is empty, and stores that value
                // for later calls.
                if (ConnString == "")
                {
                    ConnString = obj.GetConnectString();
                }

                conSQL.ConnectionString = ConnString;
                conSQL.Open();
                cmd.Connection = conSQL;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strsql;
                MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                da.Fill(dt);
               
            }
            catch (Exception excp)
            {
                s = excp.Message.ToString();
                return null;
            }
            finally
            {
                if (conSQL.State == ConnectionState.Open)
                {
                    conSQL.Close();
                }
            }
            return dt;
        }

        /// <summary>
        /// Runs a non-query statement under a Serializable transaction and returns the affected-row
        /// count, or -1 after rollback with the message in s.
        /// </summary>
        public int UpdateDB(string strsql, out string s)
        {
            MySqlConnection conSQL = new MySqlConnection();
            MySqlCommand cmd = new MySqlCommand();
            s = "";
            DBConnStrings obj = DBConnStrings.GetInstance();

            if (ConnString == "")
            {
                ConnString = obj.GetConnectString();
            }
            conSQL.ConnectionString = ConnString;
            cmd.Connection = conSQL;
            cmd.CommandText = strsql;
            // Open and BeginTransaction sit before the try, so a connection failure propagates as
            // an exception rather than returning -1.
            conSQL.Open();
            MySqlTransaction trans = conSQL.BeginTransaction(IsolationLevel.Serializable);
            cmd.Transaction = trans;

            try
            {
                int res = cmd.ExecuteNonQuery();
                trans.Commit();
                return res;
            }
            catch (Exception excp)
            {
                s = excp.Message.ToString();
                trans.Rollback();
                trans.Connection.Close();
                return -1;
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
        /// Runs strsql through ExecuteDataReader and joins the first column of every row into one
        /// string, either one value per line or joined by separator. It can also prefix each value
        /// with "(n) ", where n counts from 1; for example, values a and b with numbering and
        /// separator ", " give "(1) a, (2) b".
        /// </summary>
        public string GetCsvResult(string strsql, bool newline, bool numbering, string separator, out string s)
        {
            //create the StringBuilder for saving the result string
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            //just a temporary string container
            string result = "";
            //inintialize message
            s = "";
            //counter
            int icounter = 0;
            MySqlDataReader drResult = ExecuteDataReader(strsql, out s);

            try
            {
                // When ExecuteDataReader failed, drResult is null; the exception raised here is
                // swallowed by the empty catch, and the method returns "" with the query error
                // still in s.
                if (drResult.HasRows)
                {
                    while (drResult.Read())
                    {
                        icounter = icounter + 1;
                        if (newline)
                        {
                            //add numbering to newlines
                            if (numbering)
                            {
                                sb.Append("(" + icounter.ToString() + ") " + drResult[0].ToString() + "\n");
                            }
                            else
                            {
                                sb.Append(drResult[0].ToString() + "\n");
                            }
                        }
                        else
                        {
                            //add numbering to colloms
                            if (numbering)
                            {
                                sb.Append("(" + icounter.ToString() + ") " + drResult[0].ToString() + separator);
                            }
                            else
                            {
                                sb.Append(drResult[0].ToString() + separator);
                            }
                        }
                    }
                }
            }
            catch (Exception )
            {
            }
            finally
            {
                // Closes the shared connection opened by ExecuteDataReader whether or not reading
                // succeeded.
                closeconnection();
            }
            // The trailing newline or separator is trimmed only when the built text is longer than
            // one character; a single empty value with newline set returns "\n" unchanged.
            if (sb.Length > 1)
            {
                result = sb.ToString();
                sb.Length = 0;
                if (newline)
                {
                    // With newline only the trailing "\n" is cut, so the last value stays whole.
                    result = result.Substring(0, result.Length - 1);
                }
                else
                {
                    // Cuts the full separator length, so a multi-character separator such as ", "
                    // leaves no trailing fragment.
                    result = result.Substring(0, result.Length - separator.Length);
                }
            }
            return result;
        }

        /// <summary>
        /// Calls stored procedure sp_name with one parameter per hsh entry, typed from hshType
        /// under the same key, inside a ReadCommitted transaction, and returns affected rows or -1
        /// after rollback. A key missing from hshType makes the MySqlDbType unboxing throw, which
        /// lands in the catch.
        /// </summary>
        public int UpdateDB(Hashtable hsh, Hashtable hshType, string sp_name, out string s)
        {
            MySqlConnection conSQL = new MySqlConnection();
            MySqlCommand cmd = new MySqlCommand();
            s = "";

            DBConnStrings obj = DBConnStrings.GetInstance();
            conSQL.ConnectionString = obj.GetConnectString();
            // The connection is opened before the try and uses the DBConnStrings string, not
            // ConnString, so an open failure throws to the caller.
            conSQL.Open();
            cmd.Connection = conSQL;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = sp_name;
            MySqlTransaction trans = conSQL.BeginTransaction(IsolationLevel.ReadCommitted);
            cmd.Transaction = trans;

            try
            {
                foreach (DictionaryEntry entry in hsh)
                {
                    // Both branches add the parameter the same way; a null entry value is sent as
                    // null.
                    if (entry.Value != null)
                    {
                        cmd.Parameters.Add(entry.Key.ToString(), (MySqlDbType)hshType[entry.Key.ToString()]);
                        cmd.Parameters[entry.Key.ToString()].Value = entry.Value;
                    }
                    else
                    {
                        cmd.Parameters.Add(entry.Key.ToString(), (MySqlDbType)hshType[entry.Key.ToString()]);
                        cmd.Parameters[entry.Key.ToString()].Value = null;
                    }
                }

                int res = cmd.ExecuteNonQuery();
                trans.Commit();
                return res;
            }
            catch (Exception excp)
            {
                s = excp.Message.ToString();
                trans.Rollback();

                return -1;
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
        /// Same procedure call as the typed overload, but every non-null value is passed as its
        /// ToString() text through AddWithValue, so each one is bound as a string.
        /// </summary>
        public int UpdateDB(Hashtable hsh, string sp_name, out string s)
        {
            MySqlConnection conSQL = new MySqlConnection();
            MySqlCommand cmd = new MySqlCommand();
            s = "";

            DBConnStrings obj = DBConnStrings.GetInstance();
            conSQL.ConnectionString = obj.GetConnectString();
            conSQL.Open();
            cmd.Connection = conSQL;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = sp_name;
            MySqlTransaction trans = conSQL.BeginTransaction(IsolationLevel.ReadCommitted);
            cmd.Transaction = trans;

            try
            {
                foreach (DictionaryEntry entry in hsh)
                {
                    if (entry.Value != null)
                    {
                        cmd.Parameters.AddWithValue(entry.Key.ToString(), entry.Value.ToString());
                    }
                    else
                    {
                        cmd.Parameters.AddWithValue(entry.Key.ToString(), null);
                    }
                }
                int res = cmd.ExecuteNonQuery();
                trans.Commit();
                return res;
            }
            catch (Exception excp)
            {
                s = excp.Message.ToString();
                trans.Rollback();

                return -1;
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
        /// Calls sp_name with the keys of outHsh as output parameters and hsh as string inputs,
        /// inside a Serializable transaction. On success outHsh is cleared and refilled in place
        /// with each output parameter's name and returned value, so the caller's table and the
        /// return value are the same object. If the call or commit fails, the message goes to s and
        /// outHsh is returned unchanged.
        /// </summary>
        public Hashtable output(Hashtable hsh, Hashtable outHsh, string sp_name, out string s)
        {
            MySqlConnection conSQL = new MySqlConnection();
            MySqlCommand cmd = new MySqlCommand();
            s = "";

            DBConnStrings obj = DBConnStrings.GetInstance();
            conSQL.ConnectionString = obj.GetConnectString();
            conSQL.Open();
            cmd.Connection = conSQL;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = sp_name;
            MySqlTransaction trans = conSQL.BeginTransaction(IsolationLevel.Serializable);
            cmd.Transaction = trans;

            try
            {
                // Output parameters are added before the inputs; the "" value only seeds each one,
                // and only the key names are taken from outHsh.
                foreach (DictionaryEntry entry in outHsh)
                {
                    cmd.Parameters.AddWithValue(entry.Key.ToString(), "");
                    cmd.Parameters[entry.Key.ToString()].Direction = ParameterDirection.Output;
                }
                foreach (DictionaryEntry entry in hsh)
                {
                    if (entry.Value != null)
                    {
                        cmd.Parameters.AddWithValue(entry.Key.ToString(), entry.Value.ToString());
                    }
                    else
                    {
                        cmd.Parameters.AddWithValue(entry.Key.ToString(), null);
                    }
                }
                cmd.ExecuteNonQuery();
                trans.Commit();
                // Clearing first drops the caller's placeholder entries, so only names reported by
                // the command remain.
                outHsh.Clear();
                // Scans every parameter and keeps those with Output direction, which skips the
                // inputs added from hsh.
                for (int i = 0; i < cmd.Parameters.Count; i++)
                {
                    if (cmd.Parameters[i].Direction == ParameterDirection.Output)
                    {
                        outHsh[cmd.Parameters[i].ParameterName] = cmd.Parameters[i].Value;
                    }
                }
                return outHsh;
            }
            catch (Exception excp)
            {
                s = excp.Message.ToString();
                trans.Rollback();

                return outHsh;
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
        /// Same as the other output overload, except that inputs are typed from hshType as in the
        /// typed UpdateDB, and it fails the same way when a key has no type.
        /// </summary>
        public Hashtable output(Hashtable hsh, Hashtable hshType, Hashtable outHsh, string sp_name, out string s)
        {
            MySqlConnection conSQL = new MySqlConnection();
            MySqlCommand cmd = new MySqlCommand();
            s = "";

            DBConnStrings obj = DBConnStrings.GetInstance();
            conSQL.ConnectionString = obj.GetConnectString();
            conSQL.Open();
            cmd.Connection = conSQL;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = sp_name;
            MySqlTransaction trans = conSQL.BeginTransaction(IsolationLevel.Serializable);
            cmd.Transaction = trans;

            try
            {
                foreach (DictionaryEntry entry in outHsh)
                {
                    cmd.Parameters.AddWithValue(entry.Key.ToString(), "");
                    cmd.Parameters[entry.Key.ToString()].Direction = ParameterDirection.Output;
                }
                foreach (DictionaryEntry entry in hsh)
                {
                    if (entry.Value != null)
                    {
                        cmd.Parameters.Add(entry.Key.ToString(), (MySqlDbType)hshType[entry.Key.ToString()]);
                        cmd.Parameters[entry.Key.ToString()].Value = entry.Value;
                    }
                    else
                    {
                        cmd.Parameters.Add(entry.Key.ToString(), (MySqlDbType)hshType[entry.Key.ToString()]);
                        cmd.Parameters[entry.Key.ToString()].Value = null;
                    }
                }
                cmd.ExecuteNonQuery();
                trans.Commit();
                outHsh.Clear();
                for (int i = 0; i < cmd.Parameters.Count; i++)
                {
                    if (cmd.Parameters[i].Direction == ParameterDirection.Output)
                    {
                        outHsh[cmd.Parameters[i].ParameterName] = cmd.Parameters[i].Value;
                    }
                }
                return outHsh;
            }
            catch (Exception excp)
            {
                s = excp.Message.ToString();
                trans.Rollback();

                return outHsh;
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
        /// Returns the first column of the first row through the shared conSQL, or null when there
        /// is no row or on error (message in s); a SQL NULL comes back as DBNull.Value.
        /// </summary>
        public object GetExecuteScalar(string strsql, out string s)
        {
            MySqlCommand cmd = new MySqlCommand();
            s = "";

            try
            {
                DBConnStrings obj = DBConnStrings.GetInstance();
                conSQL.ConnectionString = obj.GetConnectString();
                conSQL.Open();
                cmd.Connection = conSQL;
                cmd.CommandText = strsql;
                return cmd.ExecuteScalar();
            }
            catch (Exception excp)
            {
                s = excp.Message.ToString();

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
        /// String form: returns "" when there is no row and null on error, so callers can tell the
        /// two apart; a SQL NULL yields DBNull's text, which is also "".
        /// </summary>
        public string GetExecuteScalar(string strsql, string tmp, out string s)
        {
            MySqlCommand cmd = new MySqlCommand();
            s = "";

            try
            {
                DBConnStrings obj = DBConnStrings.GetInstance();
                conSQL.ConnectionString = obj.GetConnectString();
                conSQL.Open();
                cmd.Connection = conSQL;
                cmd.CommandText = strsql;
                object obj_res = cmd.ExecuteScalar();
                if (obj_res != null) { return obj_res.ToString(); }
                else { return ""; }
            }
            catch (Exception excp)
            {
                s = excp.Message.ToString();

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
        /// Returns true when strsql yields at least one row, and false when it yields none or
        /// fails; the shared connection is closed on every path.
        /// </summary>
        public bool checkloginexist(string strsql, out string s)
        {
            s = "";
            MySqlDataReader dr = ExecuteDataReader(strsql, out s);
            try
            {
                // On query failure dr is null, the resulting exception is caught, s receives its
                // message and false is returned.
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
            catch (Exception excp)
            {
                s = excp.Message.ToString();
            }
            finally
            {
                closeconnection();
            }
            return false;
        }

        /// <summary>
        /// Produces the next id after the highest numeric suffix found in the first column of the
        /// rows strsql returns, zero-padded to three digits when a prefix is set.
        /// </summary>
        public string getuniqueid(string strsql, string prefix)
        {
            string db_msg = "";
            DataTable dtmax = ExecuteDataTable(strsql, out db_msg);
            int imax = 0;

            for (int i = 0; i < dtmax.Rows.Count; i++)
            {
                string s = dtmax.Rows[i][0].ToString();
                // Only prefix.Length is used, so each value must have that many leading characters
                // followed by an integer, or Convert.ToInt32 throws. For example, prefix "EMP"
                // with rows EMP007 and EMP012 gives imax 12 and the result EMP013.
                int a = Convert.ToInt32(s.Substring(prefix.Length, s.Length - prefix.Length));

                if (imax < a)
                {
                    imax = a;
                }
            }
            // No rows leaves imax 0, so j is 1 and the first id is prefix plus "001".
            int j = imax + 1;
            string strfinalid = "";
            if (prefix != "")
            {
                // Padding covers 1 to 99; from 100 on the number is appended as is, so 1000 gives
                // four digits, as in EMP1000.
                if (j < 10)
                {
                    strfinalid = prefix + "00" + j;
                    return strfinalid;
                }
                else if ((j >= 10) && (j < 100))
                {
                    strfinalid = prefix + "0" + j;
                    return strfinalid;
                }
                else if (j >= 100)
                {
                    strfinalid = prefix + j;
                    return strfinalid;
                }
            }
            else
            {
                // Without a prefix the number is not padded: 13 rather than 013.
                strfinalid = j.ToString();
            }
            return strfinalid;
        }

        /// <summary>
        /// Rewrites each TextBox's Text in place with the output of MySqlHelper.EscapeString, so
        /// the escaping is applied again each time the method runs on the same boxes.
        /// </summary>
        public void maintainDataIntegrity(params TextBox[] txt)
        {
            for (int i = 0; i < txt.Length; i++)
            {
                txt[i].Text = MySqlHelper.EscapeString(txt[i].Text);
            }
        }

        /// <summary>
        /// Reverses a day-first date string around its first and last separator and keeps that
        /// separator, so "25/12/2023 10:30" becomes "2023/12/25". Separators are tried in the order
        /// /, -, .; with none of them the fixed "1900-01-01" is returned.
        /// </summary>
        public static string yymmdd(string dmy)
        {
            dmy = dmy.Trim();
            string yyyy_mm_dd = "";
            // A time part is detected by ":" and dropped by keeping only the text before the first
            // space.
            if (dmy.Contains(":") == true)
            {
                dmy = dmy.Split(' ')[0];
            }
            if (dmy.IndexOf("/") > -1)
            {
                // The middle part spans from the first to the last separator, so a string with
                // only one separator gives a length of -1 and Substring throws.
                yyyy_mm_dd = dmy.Substring(dmy.LastIndexOf("/") + 1) + "/" + dmy.Substring(dmy.IndexOf("/") + 1, dmy.LastIndexOf("/") - dmy.IndexOf("/") - 1) + "/" + dmy.Substring(0, dmy.IndexOf("/"));
            }
            else if (dmy.IndexOf("-") > -1)
            {
                yyyy_mm_dd = dmy.Substring(dmy.LastIndexOf("-") + 1) + "-" + dmy.Substring(dmy.IndexOf("-") + 1, dmy.LastIndexOf("-") - dmy.IndexOf("-") - 1) + "-" + dmy.Substring(0, dmy.IndexOf("-"));
            }
            else if (dmy.IndexOf(".") > -1)
            {
                yyyy_mm_dd = dmy.Substring(dmy.LastIndexOf(".") + 1) + "." + dmy.Substring(dmy.IndexOf(".") + 1, dmy.LastIndexOf(".") - dmy.IndexOf(".") - 1) + "." + dmy.Substring(0, dmy.IndexOf("."));
            }
            else
            {
                return "1900-01-01";
            }
            return yyyy_mm_dd;
        }

        /// <summary>
        /// Same reversal as yymmdd, but "/" input is rejoined with "-" ("25/12/2023" gives
        /// "2023-12-25"). No time part is stripped, so "25/12/2023 10:30" gives "2023 10:30-12-25".
        /// </summary>
        public static string yy_mm_dd(string dmy)
        {
            dmy = dmy.Trim();
            string yyyy_mm_dd = "";
            if (dmy.IndexOf("/") > -1)
            {
                yyyy_mm_dd = dmy.Substring(dmy.LastIndexOf("/") + 1) + "-" + dmy.Substring(dmy.IndexOf("/") + 1, dmy.LastIndexOf("/") - dmy.IndexOf("/") - 1) + "-" + dmy.Substring(0, dmy.IndexOf("/"));
            }
            else if (dmy.IndexOf("-") > -1)
            {
                yyyy_mm_dd = dmy.Substring(dmy.LastIndexOf("-") + 1) + "-" + dmy.Substring(dmy.IndexOf("-") + 1, dmy.LastIndexOf("-") - dmy.IndexOf("-") - 1) + "-" + dmy.Substring(0, dmy.IndexOf("-"));
            }
            else if (dmy.IndexOf(".") > -1)
            {
                yyyy_mm_dd = dmy.Substring(dmy.LastIndexOf(".") + 1) + "." + dmy.Substring(dmy.IndexOf(".") + 1, dmy.LastIndexOf(".") - dmy.IndexOf(".") - 1) + "." + dmy.Substring(0, dmy.IndexOf("."));
            }
            else
            {
                return "1900-01-01";
            }
            return yyyy_mm_dd;
        }

        /// <summary>
        /// Swaps the first two parts and keeps the last in place, so "25/12/2023" becomes
        /// "12/25/2023". The input is not trimmed, and with no separator "01-01-1900" is returned.
        /// </summary>
        public static string mmddyy(string dmy)
        {
            string dd_mm_yy = "";
            if (dmy.IndexOf("/") > -1)
            {
                dd_mm_yy = dmy.Substring(dmy.IndexOf("/") + 1, dmy.LastIndexOf("/") - dmy.IndexOf("/") - 1) + "/" + dmy.Substring(0, dmy.IndexOf("/")) + "/" + dmy.Substring(dmy.LastIndexOf("/") + 1);
            }
            else if (dmy.IndexOf("-") > -1)
            {
                dd_mm_yy = dmy.Substring(dmy.IndexOf("-") + 1, dmy.LastIndexOf("-") - dmy.IndexOf("-") - 1) + "-" + dmy.Substring(0, dmy.IndexOf("-")) + "-" + dmy.Substring(dmy.LastIndexOf("-") + 1);
            }
            else if (dmy.IndexOf(".") > -1)
            {
                dd_mm_yy = dmy.Substring(dmy.IndexOf(".") + 1, dmy.LastIndexOf(".") - dmy.IndexOf(".") - 1) + "." + dmy.Substring(0, dmy.IndexOf(".")) + "." + dmy.Substring(dmy.LastIndexOf(".") + 1);
            }
            else
            {
                return "01-01-1900";
            }
            return dd_mm_yy;
        }

        /// <summary>
        /// Closes the shared conSQL field that ExecuteDataReader and GetExecuteScalar open; callers
        /// of ExecuteDataReader call it once they are done with the reader.
        /// </summary>
        public void closeconnection()
        {
            if (conSQL.State != ConnectionState.Closed || conSQL.State != ConnectionState.Broken)
            {
                conSQL.Close();
            }
        }

        public int ParamaterizedUpdateDB(string strsql, out string s, params object[] parameters)
        {
            MySqlConnection conSQL = new MySqlConnection();
            MySqlCommand cmd = new MySqlCommand();

            DBConnStrings obj = DBConnStrings.GetInstance();
            conSQL.ConnectionString = obj.GetConnectString();
            s = "";
            // ConnString decides the connection that is actually opened; when it is empty, it is
            // set from DBConnStrings.GetConnStr() and kept.
            if (ConnString == "")
            { ConnString = DBConnStrings.GetConnStr(); }
            conSQL.ConnectionString = ConnString;
            cmd.Connection = conSQL;
            cmd.CommandText = strsql;
            conSQL.Open();
            MySqlTransaction trans = conSQL.BeginTransaction(IsolationLevel.ReadCommitted);
            cmd.Transaction = trans;
            try
            {
                int j = 0;
                // The pair count is Length / 2 rounded down, so a trailing odd item is ignored:
                // five items bind two parameters.
                for (int i = 0; i < parameters.Length / 2; i++)
                {
                    cmd.Parameters.AddWithValue(Convert.ToString(parameters[j]), parameters[j + 1]);
                    j = j + 2;
                }
                // prepared once the parameters are there (MySql.Data 8+ looks them up at Prepare)
                cmd.Prepare();
                int res = cmd.ExecuteNonQuery();
                trans.Commit();
                return res;
            }
            catch (Exception excp)
            {
                s = excp.Message.ToString();
                trans.Rollback();
                if (trans.Connection != null)
                {
                    if (trans.Connection.State != ConnectionState.Closed || trans.Connection.State != ConnectionState.Broken)
                    {
                        trans.Connection.Close();
                    }
                }
                return -1;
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
        /// Uses the same name/value pairing as ParamaterizedUpdateDB, but fills and returns a
        /// DataTable without a transaction, or null with the message in s on error.
        /// </summary>
        public DataTable ParamaterizedGetTable(string strsql, out string s, params object[] parameters)
        {
            MySqlConnection conSQL = new MySqlConnection();
            MySqlCommand cmd = new MySqlCommand();

            DBConnStrings obj = DBConnStrings.GetInstance();
            conSQL.ConnectionString = obj.GetConnectString();
            DataTable dt = new DataTable();
            s = "";
            if (ConnString == "")
            { ConnString = DBConnStrings.GetConnStr(); }
            conSQL.ConnectionString = ConnString;
            cmd.Connection = conSQL;
            cmd.CommandText = strsql;
            // Open sits outside the try, so a connection failure throws rather than returning
            // null.
            conSQL.Open();

            try
            {
                int j = 0;
                for (int i = 0; i < parameters.Length / 2; i++)
                {
                    cmd.Parameters.AddWithValue(Convert.ToString(parameters[j]), parameters[j + 1]);
                    j = j + 2;
                }
                MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                da.Fill(dt);
                return dt;
            }
            catch (Exception excp)
            {
                s = excp.Message.ToString();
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
    }
}
