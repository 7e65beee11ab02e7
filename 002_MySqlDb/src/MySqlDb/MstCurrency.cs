/*
 * Creates, updates, deletes and lists currencies with MySQL-dialect SQL through one DAL.DataTier
 * instance; unlike the vendor and block queries, these rows are not filtered by company. Insert
 * and update reject a currency code already used by another row. Delete takes a list of ids and
 * refuses if any asset still uses one of them. Text values pass through C.EscapeBackslash before
 * being quoted, and writes report through DisplayMessage and return what UpdateDB returns, or 0
 * when a check stops them.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections;
using Conversion;

namespace MySqlDb
{
    public class MstCurrency : FamsData
    {
        DAL.DataTier dtr = new DAL.DataTier();
        string uni = "";

        public MstCurrency()
        {
        }

        public override int InsertData(Object o)
        {
            FieldNames.Currency s = (FieldNames.Currency)o;
            uni = "0781";
            // Codes are unique across all currencies, not per company.
            string ins = "select * from tbl_currency where currencycode = '" + C.EscapeBackslash(s.CurrencyCode) + "'";
            if (dtr.checkloginexist(ins, out dtr.Err))
            {
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Warning, "Currency with same code already exists.",dtr.Err);
                return 0;
            }
            uni = "0782";
            ins = "insert into tbl_currency(currencyname,currencycode) values('" + C.EscapeBackslash(s.CurrencyName) + "','" + C.EscapeBackslash(s.CurrencyCode) + "')";
            int i = dtr.UpdateDB(ins, out dtr.Err);
            if (i > 0)
            {
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Success, "Currency was successfully created.",dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Error, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
            }
            return i;
        }

        public override int DeleteData(Object o)
        {
            // Expects a Hashtable whose "Currency_Pid" entry is a comma-separated id list, cleaned
            // by IdList for both the usage check and the delete.
            Hashtable h = (Hashtable)o;
            uni = "0783";
            string del = "SELECT currency_fid FROM tbl_assets where currency_fid in ( " + IdList(h["Currency_Pid"]) + ")";
            if (dtr.checkloginexist(del, out dtr.Err))
            {
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Warning, "Cannot delete currency, it is in use", dtr.Err);
                return 0;
            }
            uni = "0784";
            del = "delete from tbl_currency where currency_pid in ( " + IdList(h["Currency_Pid"]) + ")";
            int i = dtr.UpdateDB(del, out dtr.Err);
            if (i > 0)
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Success, "Currency was successfully deleted.", dtr.Err);
            else
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Error, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            return i;
        }

        /// <summary>
        /// Turns a comma-separated value into a clean integer list. Each part is trimmed of spaces
        /// and single quotes and kept only if it parses, so " 3, '7',x" becomes "3,7"; with no
        /// parsable part the result is an empty string.
        /// </summary>
        private static string IdList(object value)
        {
            ArrayList ids = new ArrayList();
            foreach (string part in Conversion.C.Str(value).Split(','))
            {
                int id;
                if (int.TryParse(part.Trim().Trim('\''), out id))
                    ids.Add(id.ToString());
            }
            return String.Join(",", (string[])ids.ToArray(typeof(string)));
        }

        public override int UpdateData(Object o)
        {
            FieldNames.Currency s = (FieldNames.Currency)o;
            uni = "0785";
            // Excluding the currency's own pid lets a currency keep its current code when only its
            // name changes.
            string upd = "select * from tbl_currency where currencycode = '" + C.EscapeBackslash(s.CurrencyCode) + "' and currency_pid <> " + s.Currency_Pid + " ";
            if (dtr.checkloginexist(upd, out dtr.Err))
            {
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Warning, "Currency with same name already exists.",dtr.Err);
                return 0;
            }
            uni = "0786";
            upd = "update tbl_currency set currencycode = '" + C.EscapeBackslash(s.CurrencyCode) + "', currencyname = '" + C.EscapeBackslash(s.CurrencyName) + "' where currency_pid = " + s.Currency_Pid;
            int i = dtr.UpdateDB(upd, out dtr.Err);
            if (i > 0)
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Success, "Currency was successfully updated.", dtr.Err);
            else
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Error, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            return i;
        }

        public override DataTable SelectData(Object o)
        {
            FieldNames.Currency s = (FieldNames.Currency)o;
            string sel = "";
            if (s.Currency_Pid == 0)
            {
                uni = "0787";
                // List mode adds a derived currency column that joins code and name with a hyphen,
                // so code USD and name Dollar give "USD-Dollar".
                sel = "select tbl_currency.*, CONCAT(tbl_currency.currencycode, '-', tbl_currency.currencyname)  as currency from tbl_currency order by currencycode";
            }
            else
            {
                uni = "0788";
                sel = "select * from tbl_currency where currency_pid = " + s.Currency_Pid;
            }            
            return dtr.ExecuteDataTable(sel, out dtr.Err);
        }
    }
}
