/*
 * Reads login data from MS SQL. With an empty argument it returns the menu pages ordered by
 * menuindex; otherwise it returns the user and company rows matching a
 * "username|password|companyId" string.
 */
using System;
using System.Linq;
using FAMS;
using System.Data;

namespace MsSqlDb
{
    public class Login :FamsData
    {
        DAL.MSDataTier dtr = new DAL.MSDataTier();
    
        public override DataTable SelectData(object o)
        {
            if (Conversion.C.IsEmpty(o))
            {
            // newurl joins prefix, url and suffix with +, so in SQL Server a NULL part makes
            // newurl NULL.
            return dtr.ExecuteDataTable("select *,prefix+url+suffix as newurl from tbl_pages order by menuindex", out dtr.Err);
            }
            else
            {
            string wt=Conversion.C.Str(o);
            string[] wts = wt.Split('|');   
            // Single quotes are doubled so each value stays inside its literal. A string with
            // fewer than three fields throws, and no matching user gives an empty table.
            string strsql = "select *  from tbl_usermaster , tbl_company where company_pid=company_fid and username='" + wts[0].Replace("'", "''") + "' and password='" + wts[1].Replace("'", "''") + "' and company_pid='"+wts[2].Replace("'", "''")+"'";
            return dtr.ExecuteDataTable(strsql, out dtr.Err);
            }
        }

        
    }
}
