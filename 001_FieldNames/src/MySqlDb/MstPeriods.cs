using System;
using System.Linq;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;

namespace MySqlDb
{
    /// <summary>
    /// Class to be Called for selecting Periods
    /// </summary>
    public class MstPeriods : FamsData
    {
        private DAL.DataTier dtr = new DAL.DataTier();
        private string uni = "";
        /// <summary>
        /// Function to be called for selecting Period_pid value if its a new period comparing input date with periodfrom and periodto values else if its an old date comparing compid and periodfrom values. It would take a object which contains mode i.e new/old plus date plus book_fid string which would then be split and after spliiting it would get query based on uni
		/// </summary>
	public override object SelectObject(object o)
	{
        // Expects mode|date|book; with "new" or "old" and fewer than three parts, indexing throws
        // IndexOutOfRangeException.
        string o1 = o.ToString();
        string[] data = o1.Split('|');
        string q = "";
        if (data[0] == "new")
        {
            uni = "1011";
            // Matches the period that contains the date, or any opening period starting on or
            // after it, for the same book and company.
            q = "select period_pid from tbl_periods where ((periodfrom <='" + Esc(DAL.DataTier.yymmdd(data[1])) + "' and periodto>='" + Esc(DAL.DataTier.yymmdd(data[1])) + "') or (periodfrom >='" + Esc(DAL.DataTier.yymmdd(data[1])) + "'  and opening='1')) and book_fid='" + Esc(data[2]) + "' and company_fid='" + Users.CompanyId + "';";
        }
        else if (data[0] == "old")
        {
            uni = "1012";
            // Only opening periods that start strictly after the date match.
            q = "select period_pid from tbl_periods where company_fid='" + Users.CompanyId + "' and periodfrom >'" + Esc(DAL.DataTier.yymmdd(data[1])) + "' and book_fid='" + Esc(data[2]) + "' and opening='1'";
        }
        object pid = dtr.GetExecuteScalar(q, out dtr.Err);
        if (pid == null)
        {
            return null;
        }
        else
        {
            return pid;
        }
	   
	}

        private static string Esc(object v)
        {
            // MySqlHelper.EscapeString escapes quotes and backslashes for use inside a quoted
            // MySQL literal.
            return MySqlHelper.EscapeString(Convert.ToString(v));
        }

    }
}
