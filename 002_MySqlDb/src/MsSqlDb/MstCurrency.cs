/*
 * Maintains the tbl_currency master with insert, delete, update and select, each building SQL text
 * for a shared MSDataTier. Each write first runs a guard query through checkloginexist and returns
 * 0 with a warning when that reports a row; otherwise it executes and reports success or failure
 * through DisplayMessage. The uni field is set before each step. A failure message therefore
 * carries a code made of "M", Users.GPName, an operation letter (I, D or U), the current uni value
 * and the data tier's error text.
 */
using System;
using static DisplayMessage;
using System.Data;
using DAL;
using FieldNames;

namespace MsSqlDb
{
    public class MstCurrency : FamsData
    {
        private MSDataTier dtr = new MSDataTier();
        private string uni = "";

        public MstCurrency()
            : base()
        { }

        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Rejects a second currency with the same code before inserting. The result is UpdateDB's
        /// affected-row count, or 0 when the code is a duplicate.
        /// </summary>
        public override int InsertData(object o)
        {
            Currency objRec = (Currency)o;

            uni = "0781";

            string strQry = "select * from tbl_currency where currencycode = '" + SqlText(objRec.CurrencyCode) + "'";

            if (dtr.checkloginexist(strQry, out dtr.Err))
            {
                DisplayMessage.ShowMessage(Status.Warning, "Currency with same code already exists.", dtr.Err);
                return 0;
            }

            uni = "0782";

            string sql = "insert into tbl_currency(currencyname,currencycode)" +
                                    " values('" + SqlText(objRec.CurrencyName) + "','" + SqlText(objRec.CurrencyCode) + "')";

            int intOut = dtr.UpdateDB(sql, out dtr.Err);

            if (intOut > 0)
            { DisplayMessage.ShowMessage(Status.Success, "Currency was successfully created.", dtr.Err); }
            else
            {
                DisplayMessage.ShowMessage(Status.Failure, "There was an error while processing the request.",
                    "M" + Users.GPName + "I" + uni + dtr.Err);
            }

            return intOut;
        }

        /// <summary>
        /// Deletion is refused while any tbl_assets row references this currency, so a currency
        /// still used by assets is left in place and 0 is returned.
        /// </summary>
        public override int DeleteData(object o)
        {
            Currency objRec = (Currency)o;

            uni = "0783";

            string strQry = "SELECT currency_fid FROM tbl_assets where currency_fid = " + objRec.Currency_Pid;

            if (dtr.checkloginexist(strQry, out dtr.Err))
            {
                DisplayMessage.ShowMessage(Status.Warning, "Cannot delete currency, it is in use", dtr.Err);
                return 0;
            }

            uni = "0784";

            string sql = "delete from tbl_currency where currency_pid = " + objRec.Currency_Pid;

            int intOut = dtr.UpdateDB(sql, out dtr.Err);

            if (intOut > 0)
            { DisplayMessage.ShowMessage(Status.Success, "Currency was successfully deleted.", dtr.Err); }
            else
            {
                DisplayMessage.ShowMessage(Status.Failure, "There was an error while processing the request.",
               "M" + Users.GPName + "D" + uni + dtr.Err);
            }

            return intOut;
        }

        public override int UpdateData(object o)
        {
            Currency objRec = (Currency)o;

            uni = "0785";

            // The currency_pid <> filter excludes the row being edited. Saving a currency with its
            // own unchanged code therefore passes the check, and only a code held by another
            // currency blocks the update.
            string strQry = "select * from tbl_currency where currencycode = '" + SqlText(objRec.CurrencyCode) + "'" +
                            " and currency_pid <> " + objRec.Currency_Pid + " ";

            if (dtr.checkloginexist(strQry, out dtr.Err))
            {
                DisplayMessage.ShowMessage(Status.Warning, "Currency with same name already exists.", dtr.Err);
                return 0;
            }

            uni = "0786";

            string sql = "update tbl_currency set currencycode = '" + SqlText(objRec.CurrencyCode) +
                         "', currencyname = '" + SqlText(objRec.CurrencyName) +
                         "' where currency_pid = " + objRec.Currency_Pid;

            int intOut = dtr.UpdateDB(sql, out dtr.Err);

            if (intOut > 0)
            { DisplayMessage.ShowMessage(Status.Success, "Currency was successfully updated.", dtr.Err); }
            else
            {
                DisplayMessage.ShowMessage(Status.Failure, "There was an error while processing the request.",
                "M" + Users.GPName + "U" + uni + dtr.Err);
            }

            return intOut;
        }

        public override DataTable SelectData(object o)
        {
            Currency objRec = (Currency)o;
            string strSQL = "";

            // A Currency_Pid of 0 returns all currencies ordered by code; any other value returns
            // at most the one matching row.
            if (objRec.Currency_Pid == 0)
            {
                uni = "0787";
                strSQL = "select * from tbl_currency order by currencycode";
            }
            else
            {
                uni = "0788";
                strSQL = "select * from tbl_currency where currency_pid = " + objRec.Currency_Pid;
            }

            DataTable dt = dtr.ExecuteDataTable(strSQL, out dtr.Err);

            return dt;
        }
    }
}
