/*
 * Provides category, location and cost-center data for a tree through one shared DataTier.
 * SelectData chooses a table from a condition string. DeleteData removes nodes named by a
 * "type|ids" string. uni is set to a per-branch code that appears only in DeleteData's failure
 * detail.
 */
using System;
using System.Linq;
using System.Data;
using DAL;
using System.Data.OleDb;
using System.Data.Common;
using MySql.Data.MySqlClient;

namespace MySqlDb
{
    public class Tree : FamsData
    {
        DataTier Dtr = new DataTier();
        public Tree()
        {
        }

        string uni = "";
         public override DataTable SelectData(object o)
         {
             string query = "";
             string sCond = o.ToString();
             DataTier dTier = new DataTier();
             DataTable Tab= new DataTable ();
             // The exact match must come first, since "AllLocations" also contains "Location" and
             // would otherwise reach the user-filtered branch.
             if (sCond == "AllLocations")  
             {
                 uni ="1162";
              query = "select * from tbl_location where company_fid=" + Users.CompanyId;
            return Dtr.ExecuteDataTable(query, out Dtr.Err);
            }
            else if (sCond.Contains("Category"))
            {
                uni ="1161";
               return Dtr.ExecuteDataTable("select * from tbl_assetcategory where company_fid=" + Users.CompanyId, out Dtr.Err);
            }

            else if (sCond.Contains("Location"))
            {
                uni ="1162";
              // Users.Locations is spliced into an IN list, so it must be comma-separated ids such
              // as 4,7.
              return Dtr.ExecuteDataTable("select * from tbl_location where company_fid=" + Users.CompanyId + " and location_pid in(" + Users.Locations + ")", out   Dtr.Err);
            }

            else if (sCond.Contains("Cost Center"))
            {
                uni ="1163";
              return Dtr.ExecuteDataTable("select * from tbl_costcenter where company_fid=" + Users.CompanyId, out Dtr.Err);

            }
            else
            {
                // Any other condition yields an empty table rather than null.
                return new DataTable();
            }


        }


         public override int DeleteData(object o)
         {
             string s = Convert.ToString(o);
             // "Location|3,8" gives type Location and pid 3,8. Without a pipe, IndexOf returns -1
             // and Substring throws.
             string type = s.Substring(0, s.IndexOf("|")); ;
             string pid = s.Substring(s.IndexOf("|") + 1);
             string query = "";
             if (type == "Category")
             {
                 uni ="1164+";
                 query = "delete from tbl_assetcategory where assetcategory_pid in (" + pid + ")";
                 // Both statements travel in one command string, so category rows and their detail
                 // rows go in a single UpdateDB call.
                 query += ";delete from tbl_assetcategorydetails where assetcategory_fid in (" + pid + ")";
             }
             else if (type == "Location")
             {
                 uni ="1165";
                 query = "delete from tbl_location where location_pid in (" + pid + ")";
             }
            
            else if (type == "Cost Center")
            {
                uni ="1166";
                query = "delete from tbl_costcenter where costcenter_pid in (" + pid + ")";
            }

            int rs = Dtr.UpdateDB(query, out Dtr.Err);

            if (rs > 0)
                DisplayMessage.ShowMessage(1, type + "(and its related " + type + "  were successfully deleted.", Dtr.Err);
            else
            {
                // The detail joins "M", Users.GPName, "D", the uni code and the DataTier error
                // text.
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" +Users.GPName + "D" + uni + Dtr.Err);
            }
            return rs;
         }

    }
}
