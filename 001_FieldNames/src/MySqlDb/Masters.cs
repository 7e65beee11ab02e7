using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DAL;

namespace MySqlDb
{
    /// <summary>
    /// Masters import. Linking hands over one FieldNames.Masters per grid row (null for a row
    /// already in the database) and the master's label as "actname". "single" masters carry a
    /// name only (a sub category also its parent category); "detail" masters carry the address
    /// fields too. In Add mode each row is inserted for the chosen company; in Edit mode the
    /// detail fields (and a sub category's parent) of the master with that name are updated.
    /// A row the database refuses is coloured Red and its error added to the list.
    /// </summary>
    public class Masters : FamsData
    {
        DataTier dtr = new DataTier();
        DataGridView dgv;
        public StringBuilder sb;

        public Masters(DataGridView dg)
        {
            dgv = dg;
        }

        /// <summary>
        /// The value as typed: FieldNames.Masters hands its text out with quotes doubled for SQL
        /// text, and here the values go as parameters.
        /// </summary>
        private static string Raw(string escaped)
        {
            return Conversion.C.Str(escaped).Replace("''", "'").Trim();
        }

        public override int InsertData(object o, out string s)
        {
            Hashtable htfields = (Hashtable)o;
            FieldNames.Masters[] objfldnames = (FieldNames.Masters[])htfields["Masters"];
            string actname = Conversion.C.Str(htfields["actname"]);
            string mode = Users.Mode;
            int done = 0;
            sb = new StringBuilder();
            sb.AppendLine("Error Details when importing " + actname + " :");
            sb.AppendLine("====================================================================");

            for (int i = 0; i < objfldnames.Length; i++)
            {
                FieldNames.Masters m = objfldnames[i];
                if (m == null)
                {
                    continue;
                }
                // Table and field names come from SheetNames' own list, never from the sheet.
                string tablename = Raw(m.TblName);
                string fieldname = Raw(m.FieldName);
                Hashtable v = new Hashtable();
                v["@name"] = Raw(m.ActName);
                v["@company"] = Conversion.C.Int(Users.CompanyId);
                // Linking fills the parent only for a sub category, and the address fields only
                // for a "detail" master; the others are left unset.
                if (actname == "Asset Sub Category")
                {
                    v["@parent"] = Raw(m.ParentCategoryName);
                }
                if (Conversion.C.Str(m.Type) != "single")
                {
                    v["@address"] = Raw(m.Address);
                    v["@contactno1"] = Raw(m.ContactNo1);
                    v["@contactno2"] = Raw(m.ContactNo2);
                    v["@mobileno"] = Raw(m.MobileNo);
                    v["@email"] = Raw(m.Email);
                    v["@website"] = Raw(m.WebSite);
                    v["@city"] = Raw(m.City);
                    v["@pincode"] = Raw(m.Pincode);
                    v["@state"] = Raw(m.State);
                    v["@country"] = Raw(m.Country);
                    v["@fax"] = Raw(m.Fax);
                }

                string strquery = "";
                if (mode == "Add")
                {
                    if (Conversion.C.Str(m.Type) == "single")
                    {
                        if (actname == "Asset Sub Category")
                        {
                            strquery = "insert into tbl_assetcategory (assetcategoryname,assetcategory_ParentId,company_fid) (select @name, assetcategory_pid, @company from tbl_assetcategory where company_fid=@company and assetcategoryname=@parent)";
                        }
                        else if (tablename == "tbl_location")
                        {
                            strquery = "insert into " + tablename + "(" + fieldname + ",location_ParentId,company_fid) values (@name,0,@company)";
                        }
                        else if (tablename == "tbl_costcenter")
                        {
                            strquery = "insert into " + tablename + "(" + fieldname + ",costcenter_ParentId,company_fid) values (@name,0,@company)";
                        }
                        else if (tablename == "tbl_assetcategory")
                        {
                            strquery = "insert into " + tablename + "(" + fieldname + ",assetcategory_ParentId,company_fid) values (@name,0,@company)";
                        }
                        else
                        {
                            strquery = "insert into " + tablename + "(" + fieldname + ",company_fid) values (@name,@company)";
                        }
                    }
                    else if (tablename == "tbl_assetusers")
                    {
                        strquery = "insert into " + tablename + "(" + fieldname + ", company_fid, address, contactno1, contactno2, mobileno, email, city, pincode, state, country, fax) values (@name,@company,@address,@contactno1,@contactno2,@mobileno,@email,@city,@pincode,@state,@country,@fax)";
                    }
                    else
                    {
                        strquery = "insert into " + tablename + "(" + fieldname + ", company_fid, address, contactno1, contactno2, mobileno, email, website, city, pincode, state, country, fax) values (@name,@company,@address,@contactno1,@contactno2,@mobileno,@email,@website,@city,@pincode,@state,@country,@fax)";
                    }
                }
                else
                {
                    if (Conversion.C.Str(m.Type) == "single")
                    {
                        // A single master has nothing but its name to change, except a sub
                        // category, which may move to another parent.
                        if (actname == "Asset Sub Category")
                        {
                            strquery = "update tbl_assetcategory t1 inner join (select assetcategory_pid from tbl_assetcategory where company_fid=@company and assetcategoryname=@parent) as t2 set assetcategory_ParentId = t2.assetcategory_pid where assetcategoryname=@name and company_fid=@company";
                        }
                    }
                    else if (tablename == "tbl_assetusers")
                    {
                        strquery = "update " + tablename + " set address=@address,contactno1=@contactno1,contactno2=@contactno2,mobileno=@mobileno,email=@email,city=@city,pincode=@pincode,state=@state,country=@country,fax=@fax where " + fieldname + "=@name and company_fid=@company";
                    }
                    else
                    {
                        strquery = "update " + tablename + " set address=@address,contactno1=@contactno1,contactno2=@contactno2,mobileno=@mobileno,email=@email,city=@city,pincode=@pincode,state=@state,country=@country,fax=@fax,website=@website where " + fieldname + "=@name and company_fid=@company";
                    }
                }
                if (strquery == "")
                {
                    continue;
                }
                if (dtr.UpdateDB(strquery, v, out dtr.Err) >= 0 && dtr.Err == "")
                {
                    done++;
                }
                else
                {
                    for (int j = 0; j < dgv.Columns.Count; j++)
                    {
                        dgv.Rows[i].Cells[j].Style.BackColor = Color.Red;
                    }
                    sb.AppendLine("- Row " + (i + 1) + " (" + actname + " : " + v["@name"] + ").");
                    sb.AppendLine("     Error details : " + dtr.Err);
                }
            }
            s = sb.ToString();
            return done;
        }
    }
}
