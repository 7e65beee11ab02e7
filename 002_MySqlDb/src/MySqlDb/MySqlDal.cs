/*
 * Data-access classes built on FamsData for sub-period locking, page access rights and service
 * providers. Each class builds MySQL statements as strings and runs them through its own DataTier.
 * MstSubPeriods and the Hashtable path of Pages choose their action from Hashtable keys, while
 * MstServiceProvider takes FieldNames.ServiceProvider objects, or a Hashtable of ids for deletion.
 * In Pages and MstServiceProvider, uni is set before each step so that a failure message built for
 * DisplayMessage.ShowMessage carries that code together with dtr.Err.
 */
using System;
using System.Data;
using System.Collections;
using System.Xml;
using Conversion;
using Telerik.Web.UI;
using FieldNames;
using System.Text;
using DAL;
using MySql.Data.MySqlClient;

namespace MySqlDb
{
    /// <summary>
    /// Locks and lists accounting sub-periods. book1 is handled through tbl_periods directly, while
    /// other books use tbl_subperiods.
    /// </summary>
    public class MstSubPeriods : FamsData
    {
        DataTier dtr = new DataTier();
        string uni = "";

        #region update
        public override int UpdateData(object o)
        {
            Hashtable ht = (Hashtable)o;
            string str = "";
            // The == against an object-cast literal compares references, so it matches only when
            // the stored "type" is the same string instance, such as the same interned literal.
            // Any other type leaves str empty, and the empty string is still passed to UpdateDB.
            if (ht["type"] == (object)"LockSubPeriod")
            {
                uni = "1009";
                // For book1, lockaction is written to tbl_periods.periodlocked; for other books it
                // goes to tbl_subperiods.locked, keyed by the same pid value.
                if (C.Str(ht["BookID"]).ToLower() == "book1")
                {
                    str = " update tbl_periods set periodlocked=" + C.Int(ht["lockaction"]) + " where period_pid=" + C.Int(ht["pid"]);
                }
                else
                {
                    str = "update tbl_subperiods set locked=" + C.Int(ht["lockaction"]) + " where subperiod_pid=" + C.Int(ht["pid"]) + ";";
                }
            }
            return dtr.UpdateDB(str, out dtr.Err);
        }
        #endregion

        #region Select Methond
        public override DataTable SelectData(object o)
        {
            Hashtable ht = (Hashtable)o;
            string SelStr = "";
            if (ht["type"] == (object)"ShowSubPeriods")
            {

                uni = "1009";
                // Book names are compared in lowercase, so "Book1" also takes the tbl_periods
                // branch.
                if (C.Str(ht["Book"]).ToLower() == "book1")
                {
                    // Aliases the book1 period columns to the sub-period names, so that both
                    // branches hand callers the same column names. Rows are ordered with the
                    // latest period end first.
                    SelStr = "select period_pid as subperiod_pid,periodfrom as subperiodfrom,periodto as subperiodto,periodlocked as locked from tbl_periods where company_fid=" + Users.CompanyId + " and book_fid='book1' order by  subperiodto desc";
                }
                else
                {
                    // The join to tbl_periods supplies book_fid, which is how sub-periods are
                    // filtered by book.
                    SelStr = "SELECT * FROM tbl_subperiods join tbl_periods on period_fid=period_pid where book_fid='" + MySqlHelper.EscapeString(C.Str(ht["Book"])) + "' and tbl_subperiods.company_fid=" + Users.CompanyId + "  order by  subperiodto desc;";
                }
            }

            return dtr.ExecuteDataTable(SelStr, out dtr.Err);
        }

        #endregion
    }

    /// <summary>
    /// Reads and rewrites tbl_pages. Its usertype and right columns hold user-type ids as lists
    /// delimited by '|', for example "|1|5|".
    /// </summary>
    public class Pages : FamsData
    {
        DataTier dtr = new DataTier();
        string uni = "";

        #region SelectData
        DataTable dt;
        public override DataTable SelectData(object o)
        {

            uni = "1061";
            // Separator rows, whose titles start with "<hr", are left out, and '^' characters are
            // removed from titles.
            string selectstr = "select page_id, elemtype,isroot, isparent, parentid, menuindex, prefix, url, suffix, img, tip, tgt, usertype,addright,editright,viewright,deleteright,replace(title,'^','') as title from tbl_pages where title not like '<hr%' order by elemtype,menuindex";
            dt = dtr.ExecuteDataTable(selectstr, out dtr.Err);
            return dt;
        }

        #endregion

        #region Update
        /// <summary>
        /// A Hashtable argument rewrites one role's rights. A string argument is read as an XML
        /// source and rebuilds the whole table. Any other type does nothing and returns 0.
        /// </summary>
        public override int UpdateData(object o)
        {

            if (o is Hashtable)
            {
                Hashtable ht = (Hashtable)o;
                FieldNames.Pages page = (FieldNames.Pages)ht["Pages"];
                DataTier dtr = new DataTier();
                uni = "1062+";
                string userid = MySqlHelper.EscapeString(C.Str(ht["userid"]));
                // First removes "|id|" from every row's lists, replacing it with "|", so that the
                // role holds no rights before the granted ones are appended. For example,
                // "|1|5|3|" with id 5 becomes "|1|3|".
                string update = "update tbl_pages set usertype =replace(usertype,'|" + userid + "|','|'),addright =replace(addright,'|" + userid + "|','|'),editright =replace(editright,'|" + userid + "|','|'),viewright =replace(viewright,'|" + userid + "|','|'),deleteright =replace(deleteright,'|" + userid + "|','|');";
                // Column 0 of each row holds the page id, and columns 1 to 4 hold "1" to grant
                // add, edit, view and delete.
                string[,] a = (string[,])ht["pageId"];
                // Length on a two-dimensional array counts all its elements, so the loop is
                // skipped only when there are no rows.
                if (a.Length > 0)
                {
                    for (int i = 0; i < a.GetLength(0); i++)
                    {
                        // Appends "id|" because each list already ends in '|', which keeps the
                        // "|id|" form. For example, "|1|3|" becomes "|1|3|5|". usertype is granted
                        // for every listed page, and each right only when its flag is "1".
                        update += "update tbl_pages set usertype  = concat(usertype,'" + userid + "|')";
                        if (a[i, 1] == "1")
                        {
                            update += ",addright = concat(addright,'" + userid + "|')";
                        }
                        if (a[i, 2] == "1")
                        {
                            update += ",editright  = concat(editright,'" + userid + "|')";
                        }
                        if (a[i, 3] == "1")
                        {
                            update += ",viewright  = concat(viewright,'" + userid + "|')";
                        }
                        if (a[i, 4] == "1")
                        {
                            update += ",deleteright  = concat(deleteright,'" + userid + "|')";
                        }
                        update += "where page_id=" + C.Int(a[i, 0]) + ";";
                    }
                }

                // Separator rows grant the role in every list. IFNULL seeds '|' into a null right
                // column so that the result still starts with a delimiter.
                update = update + "update tbl_pages set usertype =concat(usertype,'" + userid + "|'),addright = concat(IFNULL(addright,'|'),'" + userid + "|'),editright  = concat(IFNULL(editright,'|'),'" + userid + "|'),viewright  = concat(IFNULL(viewright,'|'),'" + userid + "|'),deleteright  = concat(IFNULL(deleteright,'|'),'" + userid + "|') where title like '<hr%';";
                // Removes the final semicolon of the batch.
                update = update.Substring(0, update.Length - 1);
                int count = dtr.UpdateDB(update, out dtr.Err);
                if (count > 0)
                {
                    DisplayMessage.ShowMessage(1, "Rights successfully updated for the selected role.", dtr.Err);
                }
                else
                {
                    DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
                }

                return count;
            }
            else if (o is string)
            {
                string sel = "select * from tbl_pages";

                DataTable virtualpages = new DataTable();
                virtualpages.TableName = "tbl_pages";
                // DTDs are ignored and no resolver is set, so external entities in the XML are not
                // fetched.
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.DtdProcessing = DtdProcessing.Ignore;
                settings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(o.ToString(), settings))
                {
                    virtualpages.ReadXml(reader);
                }

                if (virtualpages == null)
                {
                    return 0;
                }
                if (virtualpages.Rows.Count == 0)
                {
                    return 0;
                }

                DataTier dtr = new DataTier();
                DataTable existingpages = dtr.ExecuteDataTable(sel, out dtr.Err);

                //keyfields
                virtualpages.PrimaryKey = new DataColumn[] { virtualpages.Columns["page_id"] };
                // Keying both tables on page_id lets Rows.Find match each XML page to its database
                // row.
                existingpages.PrimaryKey = new DataColumn[] { existingpages.Columns["page_id"] };
                StringBuilder sb = new StringBuilder();
                
                // get usertype admin
                sel = "SELECT usertype_id_pk  FROM tbl_usertypes where usertype='admin'";
                // Wraps the admin ids in delimiters. For example, ids 1 and 4 give "|1|4|".
                string usertypepk = "|" + dtr.GetCsvResult(sel, false, false, "|", out dtr.Err) + "|";
                for (int i = 0; i < virtualpages.Rows.Count; i++)
                {
                    DataRow dr = existingpages.Rows.Find(C.Int(virtualpages.Rows[i]["page_id"]));
                    // Pages already in the database keep their current rights, and pages that are
                    // new in the XML are given to admin only.
                    if (dr != null)
                    {
                        virtualpages.Rows[i]["usertype"] = C.Str(dr["usertype"]);
                        virtualpages.Rows[i]["editright"] = C.Str(dr["editright"]);
                        virtualpages.Rows[i]["viewright"] = C.Str(dr["viewright"]);
                        virtualpages.Rows[i]["deleteright"] = C.Str(dr["deleteright"]);
                        virtualpages.Rows[i]["addright"] = C.Str(dr["addright"]);
                    }
                    else
                    {
                        virtualpages.Rows[i]["usertype"] = usertypepk;
                        virtualpages.Rows[i]["editright"] = usertypepk;
                        virtualpages.Rows[i]["viewright"] = usertypepk;
                        virtualpages.Rows[i]["deleteright"] = usertypepk;
                        virtualpages.Rows[i]["addright"] = usertypepk;
                    }


                    sb.Append("insert into tbl_pages( ");


                    string insertconfields = "";
                    string insertcondata = "";
                    // Inserts every column read from the XML, using the XML column names as field
                    // names. String values have their single quotes doubled; all other values go
                    // through C.Dbl and are still wrapped in quotes.
                    for (int j = 0; j < virtualpages.Columns.Count; j++)
                    {

                        insertconfields = insertconfields + virtualpages.Columns[j].ColumnName + ",";
                        if (virtualpages.Columns[j].DataType == typeof(string))
                        {
                            insertcondata = insertcondata + "'" + C.Str(virtualpages.Rows[i][j]).Replace("'", "''") + "',";
                        }
                        else
                        {
                            insertcondata = insertcondata + "'" + C.Dbl(virtualpages.Rows[i][j]) + "',";
                        }
                    }

                    insertcondata = insertcondata.TrimEnd(new char[] { ',' });
                    insertconfields = insertconfields.TrimEnd(new char[] { ',' });
                    sb.Append(insertconfields + ") values (" + insertcondata + ");");


                }

                // Deletes all rows and reinserts them in one batch, so pages absent from the XML
                // are removed. The trailing semicolon is trimmed first.
                string updatedb = "delete from tbl_pages;" + sb.ToString().TrimEnd(new char[] { ';' });
                int a = dtr.UpdateDB(updatedb, out dtr.Err);

                if (a > 0)
                    DisplayMessage.ShowMessage(1, "Database verification done.Please login again to apply changes.", dtr.Err);
                else
                    DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);







                // Returns 0 whatever the outcome; success or failure is reported only through the
                // message.
                return 0;
            }
            else
            {


                return 0;
            }

        }
        #endregion
    }

    /// <summary>
    /// Creates, updates, deletes and lists service providers for the current company. Names must be
    /// unique within a company.
    /// </summary>
    public class MstServiceProvider : FamsData
    {

        DataTier dtr = new DataTier();
        string uni = "";

        #region Insert
        public override int InsertData(object servicepro)
        {
            FieldNames.ServiceProvider objsp = (FieldNames.ServiceProvider)servicepro;
            uni = "1021";
            // Refuses the insert when a provider with the same name already exists in this
            // company.
            string sel = "select * from tbl_serviceprovider where serviceprovidername = '" + C.EscapeBackslash(objsp.ServiceProviderName) + "' and company_fid=" + Users.CompanyId;
            if (dtr.checkloginexist(sel, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Service provider with same name already exists.", dtr.Err);
                return 0;
            }

            uni = "1022";
            string insertstring = "insert into tbl_serviceprovider(serviceprovidername,company_fid,address,city,pincode,state,country," +
            "fax,contactno1,contactno2,mobileno,email,website,servicetaxno,vat,pan)values('" +
               C.EscapeBackslash(objsp.ServiceProviderName) + "'," + Users.CompanyId + ",'" + C.EscapeBackslash(objsp.Address) + "','" + C.EscapeBackslash(objsp.City) + "','" + C.EscapeBackslash(objsp.Pincode) + "','" +
               C.EscapeBackslash(objsp.State) + "','" + C.EscapeBackslash(objsp.Country) + "','" + C.EscapeBackslash(objsp.Fax) + "','" + C.EscapeBackslash(objsp.ContactNo1) + "','" + C.EscapeBackslash(objsp.ContactNo2) + "','" + C.EscapeBackslash(objsp.MobileNo) +
               "','" + C.EscapeBackslash(objsp.Email) + "','" + C.EscapeBackslash(objsp.WebSite) + "','" + C.EscapeBackslash(objsp.ServiceTaxNo) + "','" + C.EscapeBackslash(objsp.VAT) + "','" + C.EscapeBackslash(objsp.PAN) + "')";
            // Appending "select @@identity" makes the scalar result the new row's id, so a value
            // above 0 signals a successful insert.
            insertstring += ";select @@identity";
            int i = C.Int(dtr.GetExecuteScalar(insertstring, out dtr.Err));

            if (i > 0)
                DisplayMessage.ShowMessage(1, "Service provider was successfully created.", dtr.Err);
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);

            }
            return i;
        }

        #endregion

        #region Update
        public override int UpdateData(object servicepro1)
        {
            FieldNames.ServiceProvider servicepro = (FieldNames.ServiceProvider)servicepro1;

            uni = "1023";
            // Excluding the provider's own pid lets a record be saved without a name change while
            // still blocking duplicates.
            string sel = "select * from tbl_serviceprovider where serviceprovidername = '" + C.EscapeBackslash(servicepro.ServiceProviderName) + "' and serviceprovider_pid <> " + servicepro.ServiceProvider_Pid + " and company_fid=" + Users.CompanyId;
            if (dtr.checkloginexist(sel, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Service provider with same name already exists.", dtr.Err);
                return 0;
            }


            uni = "1024";
            string updatestring = "update tbl_serviceprovider set serviceprovidername='" + C.EscapeBackslash(servicepro.ServiceProviderName) + "',address = '" + C.EscapeBackslash(servicepro.Address) + "',contactno1 = '" +
                C.EscapeBackslash(servicepro.ContactNo1) + "',contactno2 = '" + C.EscapeBackslash(servicepro.ContactNo2) + "',mobileno = '" + C.EscapeBackslash(servicepro.MobileNo) + "',email = '" + C.EscapeBackslash(servicepro.Email) + "'," +
                "website = '" + C.EscapeBackslash(servicepro.WebSite) + "',city = '" + C.EscapeBackslash(servicepro.City) + "',pincode = '" + C.EscapeBackslash(servicepro.Pincode) + "',state = '" + C.EscapeBackslash(servicepro.State) + "'," +
                "country = '" + C.EscapeBackslash(servicepro.Country) + "',fax = '" + C.EscapeBackslash(servicepro.Fax) + "',servicetaxno = '" + C.EscapeBackslash(servicepro.ServiceTaxNo) + "',vat = '" + C.EscapeBackslash(servicepro.VAT) +
                "',pan = '" + C.EscapeBackslash(servicepro.PAN) + "'" +
            "  where serviceprovider_pid=" + servicepro.ServiceProvider_Pid;

            int count = dtr.UpdateDB(updatestring, out dtr.Err);

            if (count > 0)
                DisplayMessage.ShowMessage(1, "Service provider was successfully updated.", dtr.Err);
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }

            return count;
        }

        #endregion

        #region Delete
        public override int DeleteData(object servicepro2)
        {
            Hashtable ht = (Hashtable)servicepro2;
           
            #region checkusage
            uni = "1025";
            // ServiceProvider_Pid may hold several comma-separated ids, and they are normalised
            // before they go into both IN lists.
            string idlist = ToIdList(C.Str(ht["ServiceProvider_Pid"]));
            string sel = "SELECT serviceprovider_fid FROM tbl_assetamc where serviceprovider_fid in (" + idlist + ")";
            // If any id is referenced in tbl_assetamc, nothing is deleted, so the deletion is all
            // or nothing.
            if (dtr.checkloginexist(sel, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Cannot delete service provider, it is in use.", dtr.Err);
                return 0;
            }
            #endregion
    
                uni = "1026";

                 
                string delString = "delete from tbl_serviceprovider where serviceprovider_pid in (" + idlist + ")";




                    int count = dtr.UpdateDB(delString, out dtr.Err);

                    if (count > 0)
                    {
                        DisplayMessage.ShowMessage(1, "Service provider was successfully deleted.", dtr.Err);
                    }
                    else
                    {
                        DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);

                    }
                

            return count;

        }

        /// <summary>
        /// Each comma-separated piece is trimmed and replaced by the text of C.Int's result, so
        /// only that output reaches the IN list. For example, "3, 7" passes "3" and "7" to C.Int.
        /// </summary>
        private static string ToIdList(string ids)
        {
            string[] parts = ids.Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = C.Int(parts[i].Trim()).ToString();
            }
            return string.Join(",", parts);
        }
        #endregion

        #region Select Methond
        public override DataTable SelectData(object o)
        {
            FieldNames.ServiceProvider servicepro = (FieldNames.ServiceProvider)o;
            string SelStr = "";
            // A pid of 0 lists all providers of the company by name. Any other pid selects one row
            // by pid only.
            if (servicepro.ServiceProvider_Pid == 0)
            {
                uni = "1027";
                SelStr = "select * from tbl_serviceprovider where company_fid=" + Users.CompanyId + " order by serviceprovidername";
            }
            else
            {

                uni = "1028";
                SelStr = "select * from tbl_serviceprovider where serviceprovider_pid = '" + servicepro.ServiceProvider_Pid + "'";
            }

            return dtr.ExecuteDataTable(SelStr, out dtr.Err);
        }
        #endregion
    }
}
