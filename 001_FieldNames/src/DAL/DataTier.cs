/*
 * Runs SQL text and MySQL stored procedures, returning readers, tables, scalar values, row counts,
 * output parameters or a joined string of first-column values, and adds helpers that build
 * zero-padded ids and reorder the parts of date strings. The database methods take their
 * connection string from DBConnStrings.GetInstance().GetConnectString(), and most report a caught
 * exception's message through the out parameter s, returning null, -1 or an empty result instead
 * of throwing. ExecuteDataReader and the two GetExecuteScalar overloads without a Hashtable use
 * the shared conSQL field, while the other methods open and close a connection of their own. A
 * reader from ExecuteDataReader keeps conSQL open, so callers read it and then call
 * closeconnection, as GetCsvResult and checkloginexist do.
 */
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
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace DAL
{
    public class DataTier
    {
        public string Err;

        /// <summary>
        /// Used by ExecuteDataReader, the two GetExecuteScalar overloads without a Hashtable, and
        /// closeconnection, and through ExecuteDataReader by GetCsvResult and checkloginexist; each
        /// use sets its connection string and opens it again, so it has to be closed before the
        /// next of those calls.
        /// </summary>
        private MySqlConnection conSQL = new MySqlConnection();

        /// <summary>
        /// Destructor!
        /// </summary>
        ~DataTier()
        {
            if (conSQL.State != ConnectionState.Closed
                || conSQL.State != ConnectionState.Broken)
            {
                conSQL.Close();
            }
        }

        // function to read from db
        public MySqlDataReader ExecuteDataReader(string strsql, out string s)
        {
            MySqlCommand Cmdselect = new MySqlCommand();
            s = "";
            try
            {
                // There is no finally here, unlike the other query methods: the returned reader
                // streams rows over conSQL, so the connection must stay open until the caller has
                // read them and called closeconnection.
                DBConnStrings dbcon = DBConnStrings.GetInstance();
                conSQL.ConnectionString =  dbcon.GetConnectString();
                conSQL.Open();
                Cmdselect.Connection = conSQL;
                Cmdselect.CommandType = CommandType.Text;
                Cmdselect.CommandText = strsql;

                return Cmdselect.ExecuteReader();
            }
            catch (Exception ex)
            {
                s = ex.Message.ToString();
                // On failure s holds the message and the result is null, so a caller tests for
                // null, or for a non-empty s, before touching HasRows or Read.
                return null;
            }
        }

        //function to read to dataset
        public DataSet ExecuteDataSet(string strsql, out string s)
        {
            // This local variable hides the conSQL field, so ExecuteDataSet opens a connection of
            // its own and leaves alone any reader still using the shared one.
            MySqlConnection conSQL = new MySqlConnection();
            MySqlCommand Cmdselect = new MySqlCommand();
            DataSet ds = new DataSet();
            s = "";
            try
            {
                DBConnStrings dbcon = DBConnStrings.GetInstance();
                conSQL.ConnectionString = dbcon.GetConnectString();
                conSQL.Open();
                Cmdselect.Connection = conSQL;
                Cmdselect.CommandType = CommandType.Text;
                Cmdselect.CommandText = strsql;
                MySqlDataAdapter sqlad = new MySqlDataAdapter(Cmdselect);
                // Fill reads every result set of strsql into its own DataTable in ds, so once it
                // returns nothing more is needed from the server and the finally below can close
                // the connection.
                sqlad.Fill(ds);
                return ds;
            }
            catch (Exception ex)
            {
                s = ex.Message.ToString();
                return (null);
            }
            finally
            {
                // The state test is needed because Open itself may have thrown, leaving nothing
                // open; the finally runs on both the normal return and the null-returning error
                // path.
                if (conSQL.State == ConnectionState.Open)
                {
                    conSQL.Close();
                }
            }
        }

        // function to read to datatable
        public DataTable ExecuteDataTable(string strsql, out string s)
        {
            // Same local-connection pattern as ExecuteDataSet, but Fill into a single DataTable
            // keeps only the first result set of strsql.
            MySqlConnection conSQL = new MySqlConnection();
            MySqlCommand Cmdselect = new MySqlCommand();
            DataTable dt = new DataTable();
            s = "";
            try
            {
                DBConnStrings dbcon = DBConnStrings.GetInstance();
                conSQL.ConnectionString = dbcon.GetConnectString();
                conSQL.Open();
                Cmdselect.Connection = conSQL;
                Cmdselect.CommandType = CommandType.Text;
                Cmdselect.CommandText = strsql;
                MySqlDataAdapter sqlad = new MySqlDataAdapter(Cmdselect);
                sqlad.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                s = ex.Message.ToString();
                return (null);
            }
            finally
            {
                if (conSQL.State == ConnectionState.Open)
                {
                    conSQL.Close();
                }
            }
        }

        // function to DB 
        public int UpdateDB(string strsql, out string s)
        {
            MySqlConnection Conupdate = new MySqlConnection();
            MySqlCommand cmdupdate = new MySqlCommand();
            s = "";
            MySqlTransaction myt;

            // Everything up to BeginTransaction runs outside the try, so a bad connection string
            // or a failed Open throws to the caller instead of setting s and returning -1.
            DBConnStrings dbcon = DBConnStrings.GetInstance();
            Conupdate.ConnectionString = dbcon.GetConnectString();
            cmdupdate.Connection = Conupdate;
            cmdupdate.CommandText = strsql;
            Conupdate.Open();
            // The statement runs inside a Serializable transaction that is committed only after
            // ExecuteNonQuery succeeds and rolled back on any error, so its changes are applied
            // whole or not at all.
            myt = Conupdate.BeginTransaction(IsolationLevel.Serializable);
            cmdupdate.Transaction = myt;
            try
            {
                int j = cmdupdate.ExecuteNonQuery();
                myt.Commit();
                // j is the count ExecuteNonQuery reports for the statement; a caller tells it
                // apart from the -1 of the catch below by checking s.
                return j;
            }
            catch (Exception ex)
            {
                s = ex.Message.ToString();
                myt.Rollback();
                myt.Connection.Close();
                return -1;
            }
            finally
            {
                if (Conupdate.State == ConnectionState.Open)
                {
                    Conupdate.Close();
                }
            }
        }

        // function to DB, with the values passed as parameters (@name keys of the hashtable)
        public int UpdateDB(string strsql, Hashtable values, out string s)
        {
            MySqlConnection Conupdate = new MySqlConnection();
            MySqlCommand cmdupdate = new MySqlCommand();
            s = "";
            MySqlTransaction myt;

            DBConnStrings dbcon = DBConnStrings.GetInstance();
            Conupdate.ConnectionString = dbcon.GetConnectString();
            cmdupdate.Connection = Conupdate;
            cmdupdate.CommandText = strsql;
            // Each key names a parameter that must match a placeholder in strsql, e.g. key "@id"
            // for "... WHERE id = @id"; binding is by name, so the Hashtable's enumeration order
            // has no effect, and a null value is bound as DBNull, i.e. SQL NULL. values must not
            // be null: this loop runs before the try, so a null table throws to the caller.
            foreach (DictionaryEntry de in values)
            {
                cmdupdate.Parameters.AddWithValue(de.Key.ToString(), de.Value ?? DBNull.Value);
            }
            Conupdate.Open();
            myt = Conupdate.BeginTransaction(IsolationLevel.Serializable);
            cmdupdate.Transaction = myt;
            try
            {
                int j = cmdupdate.ExecuteNonQuery();
                myt.Commit();
                return j;
            }
            catch (Exception ex)
            {
                s = ex.Message.ToString();
                myt.Rollback();
                return -1;
            }
            finally
            {
                if (Conupdate.State == ConnectionState.Open)
                {
                    Conupdate.Close();
                }
            }
        }

        // function to read to datatable, with the values passed as parameters (@name keys of the hashtable)
        public DataTable ExecuteDataTable(string strsql, Hashtable values, out string s)
        {
            MySqlConnection conSQL = new MySqlConnection();
            MySqlCommand Cmdselect = new MySqlCommand();
            DataTable dt = new DataTable();
            s = "";
            try
            {
                DBConnStrings dbcon = DBConnStrings.GetInstance();
                conSQL.ConnectionString = dbcon.GetConnectString();
                conSQL.Open();
                Cmdselect.Connection = conSQL;
                Cmdselect.CommandText = strsql;
                // Parameters are bound as in the Hashtable overload of UpdateDB, but here the loop
                // is inside the try, so a null values table ends up in s with a null result.
                foreach (DictionaryEntry de in values)
                {
                    Cmdselect.Parameters.AddWithValue(de.Key.ToString(), de.Value ?? DBNull.Value);
                }
                MySqlDataAdapter sqlad = new MySqlDataAdapter(Cmdselect);
                sqlad.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                s = ex.Message.ToString();
                return (null);
            }
            finally
            {
                if (conSQL.State == ConnectionState.Open)
                {
                    conSQL.Close();
                }
            }
        }

        // function to read one value, with the values passed as parameters (@name keys of the hashtable)
        public object GetExecuteScalar(string strsql, Hashtable values, out string s)
        {
            MySqlConnection conSQL = new MySqlConnection();
            MySqlCommand Cmdselect = new MySqlCommand();
            s = "";
            try
            {
                DBConnStrings dbcon = DBConnStrings.GetInstance();
                conSQL.ConnectionString = dbcon.GetConnectString();
                conSQL.Open();
                Cmdselect.Connection = conSQL;
                Cmdselect.CommandText = strsql;
                foreach (DictionaryEntry de in values)
                {
                    Cmdselect.Parameters.AddWithValue(de.Key.ToString(), de.Value ?? DBNull.Value);
                }
                // ExecuteScalar returns the first column of the first row, null when the query
                // yields no rows and DBNull.Value when that column is SQL NULL; since a failure
                // also gives null, s tells a failure from an empty result.
                return Cmdselect.ExecuteScalar();
            }
            catch (Exception ex)
            {
                s = ex.Message.ToString();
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

        //Fn csv
        public string GetCsvResult(string strsql, bool newline, bool numbering, string separator, out string s)
        {
            string result = "";
            s = "";
            int counter = 0;

            // The reader runs on the shared conSQL; if the query fails, dr is null, dr.HasRows
            // below throws, the empty catch absorbs it, and the method returns "" with the query
            // error still in s.
            MySqlDataReader dr = ExecuteDataReader(strsql, out s);

            try
            {
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        counter++;
                        if (newline)
                        {
                            if (numbering)
                            {
                                // Only the first column of each row is used, prefixed by its
                                // 1-based row number when numbering is on.
                                result += "(" + counter + ") " + dr[0] + "\n";
                            }
                            else
                            {
                                result += dr[0] + "\n";
                            }
                        }
                        else
                        {
                            if (numbering)
                            {
                                result += "(" + counter + ") " + dr[0] + separator;
                            }
                            else
                            {
                                result += dr[0] + separator;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Closes the shared connection the reader was using, also after an exception, so
                // later calls on this object can open it again.
                closeconnection();
            }

            // Removes the one trailing terminator: a single "\n" when newline is set, otherwise
            // the whole separator. Example: rows "a" and "b" with numbering on, newline off and
            // separator ", " build "(1) a, (2) b, ", which becomes "(1) a, (2) b".
            if (result.Length > 1)
            {
                if (newline)
                {
                    result = result.Substring(0, result.Length - 1);
                }
                else
                {
                    result = result.Substring(0, result.Length - (separator.Length));
                }
            }

            return result;
        }

        // function to update the db
        public int UpdateDB(System.Collections.Hashtable hsh,System.Collections.Hashtable hshType, string sp_name, out string s)
        {
            MySqlConnection Conupdate = new MySqlConnection();
            MySqlCommand cmdupdate = new MySqlCommand();
            s = "";

            DBConnStrings dbcon = DBConnStrings.GetInstance();
            Conupdate.ConnectionString = dbcon.GetConnectString();
            // Open and BeginTransaction run outside the try, so a connection failure throws to the
            // caller rather than being reported through s.
            Conupdate.Open();
            cmdupdate.Connection = Conupdate;
            cmdupdate.CommandType = CommandType.StoredProcedure;
            cmdupdate.CommandText = sp_name;
            MySqlTransaction myt = Conupdate.BeginTransaction(IsolationLevel.ReadCommitted);
            cmdupdate.Transaction = myt;
            try
            {
                // Every key of hsh must also be a key of hshType that holds a boxed MySqlDbType; a
                // missing key yields null, whose unboxing throws inside the try, so the
                // transaction is rolled back, s gets the message and -1 is returned.
                foreach (DictionaryEntry de in hsh)
                {
                    if (de.Value != null)
                    {
                        // Each parameter is created with the type looked up in hshType and then
                        // given its value; a null entry in hsh is stored as a null Value.
                        cmdupdate.Parameters.Add(de.Key.ToString(), (MySqlDbType)hshType[de.Key.ToString()] );
                        cmdupdate.Parameters[de.Key.ToString()].Value = de.Value;
                    }
                    else
                    {
                        cmdupdate.Parameters.Add(de.Key.ToString(), (MySqlDbType)hshType[de.Key.ToString()] );
                        cmdupdate.Parameters[de.Key.ToString()].Value = null;
                    }
                }
                // The procedure named by sp_name runs under ReadCommitted, a weaker isolation than
                // the Serializable level used by the SQL-text UpdateDB overloads.
                int j = cmdupdate.ExecuteNonQuery();
                myt.Commit();
                return j;
            }
            catch (Exception ex)
            {
                s = ex.Message.ToString();
                myt.Rollback();
                return -1;
            }
            finally
            {
                if (Conupdate.State == ConnectionState.Open)
                {
                    Conupdate.Close();
                }
            }
        }

        public int UpdateDB(System.Collections.Hashtable hsh , string sp_name, out string s)
        {
            MySqlConnection Conupdate = new MySqlConnection();
            MySqlCommand cmdupdate = new MySqlCommand();
            s = "";

            DBConnStrings dbcon = DBConnStrings.GetInstance();
            Conupdate.ConnectionString = dbcon.GetConnectString();
            Conupdate.Open();
            cmdupdate.Connection = Conupdate;
            cmdupdate.CommandType = CommandType.StoredProcedure;
            cmdupdate.CommandText = sp_name;
            MySqlTransaction myt = Conupdate.BeginTransaction(IsolationLevel.ReadCommitted);
            cmdupdate.Transaction = myt;
            try
            {
                // Unlike the typed overload, every non-null value is sent as its ToString() text
                // and the server converts it to the procedure's parameter type; a double 2.5 goes
                // as "2.5" under a culture that writes a dot, and a DateTime goes in the current
                // culture's date format.
                foreach (DictionaryEntry de in hsh)
                {
                    if (de.Value != null)
                    {
                        cmdupdate.Parameters.AddWithValue(de.Key.ToString(), de.Value.ToString());
                    }
                    else
                    {
                        cmdupdate.Parameters.AddWithValue(de.Key.ToString(), (object)null);
                    }
                }
                int j = cmdupdate.ExecuteNonQuery();
                myt.Commit();
                return j;
            }
            catch (Exception ex)
            {
                s = ex.Message.ToString();
                myt.Rollback();
                return -1;
            }
            finally
            {
                if (Conupdate.State == ConnectionState.Open)
                {
                    Conupdate.Close();
                }
            }
        }

        // function to update the db
        public Hashtable output(System.Collections.Hashtable hsh, Hashtable outHsh, string sp_name, out string s)
        {
            MySqlConnection Conupdate = new MySqlConnection();
            MySqlCommand cmdupdate = new MySqlCommand();
            s = "";

            DBConnStrings dbcon = DBConnStrings.GetInstance();
            Conupdate.ConnectionString = dbcon.GetConnectString();
            Conupdate.Open();
            cmdupdate.Connection = Conupdate;
            cmdupdate.CommandType = CommandType.StoredProcedure;
            cmdupdate.CommandText = sp_name;
            MySqlTransaction myt = Conupdate.BeginTransaction(IsolationLevel.Serializable);
            cmdupdate.Transaction = myt;
            try
            {
                // Only the keys of outHsh are used: each becomes an output parameter with "" as
                // its starting value, and whatever the caller stored under those keys is ignored.
                foreach (DictionaryEntry de in outHsh)
                {
                    cmdupdate.Parameters.AddWithValue(de.Key.ToString(), "");
                    cmdupdate.Parameters[de.Key.ToString()].Direction = ParameterDirection.Output;
                }

                // Input values are sent as text, as in the stored-procedure UpdateDB overload
                // without hshType.
                foreach (DictionaryEntry de in hsh)
                {
                    if (de.Value != null)
                    {
                        cmdupdate.Parameters.AddWithValue(de.Key.ToString(), de.Value.ToString());
                    }
                    else
                    {
                        cmdupdate.Parameters.AddWithValue(de.Key.ToString(), (object)null);
                    }
                }
                cmdupdate.ExecuteNonQuery();
                myt.Commit();
                // After a successful commit the caller's own outHsh is emptied and refilled, so
                // the table passed in is changed in place and also returned; e.g. {"@newid": 0}
                // comes back holding the value the procedure set for @newid.
                outHsh.Clear();

                // Each parameter added as Output is copied back under its ParameterName, which is
                // the key the caller supplied.
                for (int i = 0; i < cmdupdate.Parameters.Count; i++)
                {
                    if (cmdupdate.Parameters[i].Direction == ParameterDirection.Output)
                    {
                        outHsh[cmdupdate.Parameters[i].ParameterName] = cmdupdate.Parameters[i].Value;
                    }
                }
                return outHsh;
            }
            catch (Exception ex)
            {
                s = ex.Message.ToString();
                myt.Rollback();
                // When the error happens before the commit, Clear has not run, so the table comes
                // back with the caller's original entries; the caller checks s, not the returned
                // table, to detect a failure.
                return outHsh;
            }
            finally
            {
                if (Conupdate.State == ConnectionState.Open)
                {
                    Conupdate.Close();
                }
            }
        }

        public object GetExecuteScalar(string strsql, out string s)
        {
            MySqlCommand cmdSql = new MySqlCommand();
            s = "";
            try
            {
                DBConnStrings dbcon = DBConnStrings.GetInstance();
                // Uses the shared conSQL field, which the finally closes again, so a reader from
                // ExecuteDataReader that is still open on it has to be closed first.
                conSQL.ConnectionString = dbcon.GetConnectString();
                conSQL.Open();
                cmdSql.Connection = conSQL;
                cmdSql.CommandText = strsql;
                // Null comes back both when the query yields no row and, from the catch, on
                // failure, so s separates the two cases.
                return cmdSql.ExecuteScalar();
            }
            catch (Exception ex)
            {
                s = ex.Message.ToString();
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

        public string GetExecuteScalar(string strsql, string tmp, out string s)
        {
            MySqlCommand cmdSql = new MySqlCommand();
            s = "";
            try
            {
                DBConnStrings dbcon = DBConnStrings.GetInstance();
                conSQL.ConnectionString = dbcon.GetConnectString();
                conSQL.Open();
                cmdSql.Connection = conSQL;
                cmdSql.CommandText = strsql;
                // No row gives null, which becomes "", and a SQL NULL value also becomes ""
                // because DBNull.ToString() returns an empty string; only a failure returns null,
                // e.g. a missing row gives "" while a failing query gives null with s set.
                Object resultObj = cmdSql.ExecuteScalar();
                if (resultObj != null)
                {
                    return resultObj.ToString();
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                s = ex.Message.ToString();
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

        # region HelperFunctions

        public bool checkloginexist(string strsql, out string s)
        {
            s = "";
            MySqlDataReader dr = ExecuteDataReader(strsql, out s);
            try
            {
                // Returns true when strsql yields at least one row and false when it yields none;
                // if ExecuteDataReader failed, dr is null, the resulting exception is caught, its
                // message replaces the query error in s, and the method falls through to return
                // false.
                if (dr.HasRows)
                {
                    // closeconnection runs here and again in the finally; closing a connection
                    // that is already closed has no further effect.
                    closeconnection();
                    return true;
                }
                else
                {
                    closeconnection();
                    return false;
                }
            }
            catch (Exception ex)
            {
                s = ex.Message.ToString();
            }
            finally
            {
                closeconnection();
            }
            return false;
        }

        public string getuniqueid(string strsql, string prefix)
        {
            string strv = "";
            // The ExecuteDataTable error text goes to strv and is not passed on, and nothing here
            // catches errors: if the query fails, dt is null and dt.Rows throws to the caller.
            DataTable dt = ExecuteDataTable(strsql, out strv);
            int j = 0;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string tmp = dt.Rows[i][0].ToString();
                // Each first-column value must be prefix followed only by digits; the digits after
                // the prefix are parsed and the largest is kept in j, while any other text makes
                // Convert.ToInt32 throw.
                int k = Convert.ToInt32(tmp.Substring(prefix.Length, tmp.Length - prefix.Length));
                if (j < k)
                {
                    j = k;
                }
            }
            // The next number is the maximum plus one; with no rows j stays 0, so the first id is
            // prefix + "001".
            int l = j + 1;
            string tmpname = "";
            if (prefix != "")
            {
                // With a prefix the number is zero-padded to at least three digits: prefix "AS"
                // with existing "AS007" and "AS012" gives l = 13 and "AS013", and l = 1234 gives
                // "AS1234"; without a prefix the plain number, e.g. "13", is returned.
                if ((l) < 10)
                {
                    tmpname = prefix + "00" + l;
                    return tmpname;
                }
                else if ((l) >= 10 & (l) < 100)
                {
                    tmpname = prefix + "0" + l;
                    return tmpname;
                }
                else if ((l) >= 100)
                {
                    tmpname = prefix + l;
                    return tmpname;
                }
            }
            else
            {
                tmpname = Convert.ToString(l);
            }
            return tmpname;
        }

        public void maintainDataIntegrity(params System.Web.UI.WebControls.TextBox[] txt)
        {
            for (int i = 0; i < txt.Length; i++)
            {
                // Doubles each single quote in place, so the text can sit inside a quoted SQL
                // literal; the change shows on the control itself, and running it twice doubles
                // again, "it's" becoming "it''s" and then "it''''s".
                txt[i].Text = txt[i].Text.Replace("'", "''");
            }
        }

        public static string yymmdd(string dmy)
        {
            string dt = "";

            // A time part is dropped by keeping only the text before the first space, but this
            // happens only when a ':' is present.
            if (dmy.Contains(":"))
            {
                dmy = dmy.Split(' ')[0];
            }
            if (dmy.IndexOf("/") > -1)
            {
                // Swaps the first and last of three parts around the first and last '/', keeping
                // '/' between them, so "01/12/2007 10:30" becomes "2007/12/01"; the input needs
                // two separators, because with one the middle length is -1 and Substring throws,
                // and text with neither '/' nor '-' returns "".
                dt = dmy.Substring(dmy.LastIndexOf("/") + 1) + "/" + dmy.Substring(dmy.IndexOf("/") + 1, ((dmy.LastIndexOf("/") - dmy.IndexOf("/")) - 1)) + "/" + dmy.Substring(0, dmy.IndexOf("/"));
            }
            else if (dmy.IndexOf("-") > -1)
            {
                dt = dmy.Substring(dmy.LastIndexOf("-") + 1) + "-" + dmy.Substring(dmy.IndexOf("-") + 1, ((dmy.LastIndexOf("-") - dmy.IndexOf("-")) - 1)) + "-" + dmy.Substring(0, dmy.IndexOf("-"));
            }
            return (dt);
        }

        public static string yy_mm_dd(string dmy)
        {
            string dt = "";  // e.g. for dmy = 01/12/2007 -> yymmdd = 2007-12-01

            if (dmy.Contains(":"))
            {
                dmy = dmy.Split(' ')[0];
            }
            if (dmy.IndexOf("/") > -1)
            {
                // Same reordering as yymmdd, but the output is always joined with '-', whether the
                // input used '/' or '-'.
                dt = dmy.Substring(dmy.LastIndexOf("/") + 1) + "-" + dmy.Substring(dmy.IndexOf("/") + 1, ((dmy.LastIndexOf("/") - dmy.IndexOf("/")) - 1)) + "-" + dmy.Substring(0, dmy.IndexOf("/"));
            }
            else if (dmy.IndexOf("-") > -1)
            {
                dt = dmy.Substring(dmy.LastIndexOf("-") + 1) + "-" + dmy.Substring(dmy.IndexOf("-") + 1, ((dmy.LastIndexOf("-") - dmy.IndexOf("-")) - 1)) + "-" + dmy.Substring(0, dmy.IndexOf("-"));
            }
            return (dt);
        }

        public static string mmddyy(string dmy)
        {
            string dt = "";  // e.g. for dmy = 01/12/2007 -> mmddyy = 12/01/2007

            if (dmy.Contains(":"))
            {
                dmy = dmy.Split(' ')[0];
            }
            if (dmy.IndexOf("/") > -1)
            {
                // Swaps only the first two parts and leaves the last in place, keeping the input's
                // separator, so "01-12-2007" becomes "12-01-2007"; the same two-separator
                // requirement as yymmdd applies.
                dt = dmy.Substring(dmy.IndexOf("/") + 1, ((dmy.LastIndexOf("/") - dmy.IndexOf("/")) - 1)) + "/" + dmy.Substring(0, dmy.IndexOf("/")) + "/" + dmy.Substring(dmy.LastIndexOf("/") + 1);
            }
            else if (dmy.IndexOf("-") > -1)
            {
                dt = dmy.Substring(dmy.IndexOf("-") + 1, ((dmy.LastIndexOf("-") - dmy.IndexOf("-")) - 1)) + "-" + dmy.Substring(0, dmy.IndexOf("-")) + "-" + dmy.Substring(dmy.LastIndexOf("-") + 1);
            }

            return (dt);
        }

        # endregion HelperFunctions

        /// <summary>
        /// Closes the shared conSQL field that a reader from ExecuteDataReader leaves open;
        /// GetCsvResult and checkloginexist call it once reading is done.
        /// </summary>
        public void closeconnection()
        {
            if (conSQL.State != ConnectionState.Closed
                || conSQL.State != ConnectionState.Broken)
            {
                conSQL.Close();
            }
        }
    }
}
