/*
 * Inserts, lists, updates and deletes asset discard records by building SQL text and passing it to
 * DAL.MSDataTier. Every query is scoped by Users.CompanyId. Input comes in as a
 * FieldNames.AssetDiscard or, for lookups, as a string or a Hashtable. Before running, each
 * operation stores a code in uni. On failure, that code, the operation letter and the data tier's
 * error text are joined into the message shown through DisplayMessage.
 */
namespace MsSqlDb
{
    using System;
    using System.Collections;
    using System.Data;

    public class AssetDiscard : FamsData
    {
        private DAL.MSDataTier dtr = new DAL.MSDataTier();
        /// <summary>
        /// Holds the operation code for the most recent call. It is only read back into error
        /// messages, so it must be assigned before the data tier call it describes.
        /// </summary>
        private string uni = "";

        public override int InsertData(object o)
        {
            FieldNames.AssetDiscard discard = (FieldNames.AssetDiscard) o;
            object assetDiscardDate = discard.AssetDiscardDate;
            // When present, the date is converted by yymmdd and wrapped in quotes, so it enters
            // the values list as a SQL string literal.
            if (assetDiscardDate != null)
            {
                assetDiscardDate = "'" + DAL.MSDataTier.yymmdd(assetDiscardDate.ToString()) + "'";
            }
            this.uni = "0081";
            string strExecute = "insert into tbl_assetdiscard(assetdiscarddate, assetdiscardremarks, company_fid) values (" + assetDiscardDate + ", '" + discard.AssetDiscardRemarks + "', " + Users.CompanyId + ")";
            Hashtable input = new Hashtable();
            input["s_query"] = strExecute;
            Hashtable output = new Hashtable();
            output["s_id"] = "";
            // The statement runs through the sp_output stored procedure, which fills s_id.
            // TryParse leaves 0 for empty or non-numeric text, so only a positive number counts as
            // success and is returned.
            output = this.dtr.output(input, output, "sp_output", out dtr.Err);
            string s = output["s_id"].ToString();
            int result = 0;
            int.TryParse(s, out result);
            if (result > 0)
            {
                DisplayMessage.ShowMessage(1, "Discard Data was successfully inserted.", this.dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + this.uni + this.dtr.Err);
            }
            return result;
        }

        public override DataTable SelectData(object o)
        {
            string str = "";
            if (o is string)
            {
                // A string argument must have the form id|mode. For example, 12|detailid selects
                // discard 12 of the current company. With no pipe, strArray[1] throws.
                string[] strArray = o.ToString().Split(new char[] { '|' });
                if (strArray[1] == "detailid")
                {
                    this.uni = "0082";
                    str = "select * from tbl_assetdiscard where company_fid='" + Users.CompanyId + "' and assetdiscard_pid='" + strArray[0] + "'";
                }
                else if (strArray[1] == "all")
                {
                    this.uni = "0083";
                    // The left join keeps discards that have no detail rows, giving them an
                    // assetcount of 0.
                    str = "SELECT count(assetdiscarddetail_pid) as assetcount,assetdiscard_pid,assetdiscarddate,assetdiscardremarks  FROM tbl_assetdiscard left join tbl_assetdiscarddetails on  assetdiscard_pid=assetdiscard_fid where tbl_assetdiscard.company_fid=" + Users.CompanyId + "  group by assetdiscard_pid, assetdiscarddate, assetdiscardremarks order by assetdiscarddate";
                }
            }
            else if (o is Hashtable)
            {
                this.uni = "0084";
                Hashtable hashtable = (Hashtable) o;
                str = "SELECT assetdiscard_pid,count(assetdiscarddetail_pid) as assetcount,assetdiscarddate,assetdiscardremarks FROM tbl_assetdiscard left join tbl_assetdiscarddetails on  assetdiscard_pid=assetdiscard_fid where tbl_assetdiscard.company_fid='" + Users.CompanyId + "' ";
                // Both dates give an inclusive between range, and discardfrom alone gives an
                // open-ended lower bound. A discardto on its own adds no date filter.
                if (hashtable.Contains("discardto") && hashtable.Contains("discardfrom"))
                {
                    string strSql = str;
                    str = strSql + " and (assetdiscarddate between '" + DAL.MSDataTier.yymmdd(hashtable["discardfrom"].ToString()) + "' and '" + DAL.MSDataTier.yymmdd(hashtable["discardto"].ToString()) + "') ";
                }
                else if (hashtable.Contains("discardfrom"))
                {
                    str = str + " and assetdiscarddate >= '" + DAL.MSDataTier.yymmdd(hashtable["discardfrom"].ToString()) + "' ";
                }
                // Grouping and ordering are appended last, after any date condition, so the WHERE
                // clause is complete before GROUP BY.
                str = str + "  group by assetdiscard_pid, assetdiscarddate, assetdiscardremarks  order by assetdiscarddate";
            }
            return this.dtr.ExecuteDataTable(str, out dtr.Err);
        }

        public override int UpdateData(object o)
        {
            FieldNames.AssetDiscard discard = (FieldNames.AssetDiscard) o;
            string strSql = "";
            object assetDiscardDate = discard.AssetDiscardDate;
            if (assetDiscardDate != null)
            {
                assetDiscardDate = "'" + DAL.MSDataTier.yymmdd(assetDiscardDate.ToString()) + "'";
            }
            this.uni = "0085";
            // The update also rewrites company_fid to the current user's company.
            strSql = string.Concat(new object[] { "update tbl_assetdiscard set assetdiscardremarks='", discard.AssetDiscardRemarks, "',assetdiscarddate=", assetDiscardDate, ",company_fid='", Users.CompanyId, "' where assetdiscard_pid='", discard.AssetDiscard_Pid, "'" });
            int result = this.dtr.UpdateDB(strSql, out dtr.Err);
            if (result > 0)
            {
                DisplayMessage.ShowMessage(1, "Discard data was successfully updated.", this.dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + this.uni + this.dtr.Err);
            }
            return result;
        }

        public override int DeleteData(object o)
        {
            FieldNames.AssetDiscard discard = (FieldNames.AssetDiscard) o;
            string locations = Users.Locations;
            // Finds detail rows of this discard whose asset sits in a location outside
            // Users.Locations. The text of Users.Locations is placed directly inside NOT IN.
            string strSql = "select * from tbl_assetdiscarddetails, tbl_assets,tbl_assetdetails where assetdetail_pid = assetdetail_fid and asset_pid = asset_fid and assetdiscard_fid = " + discard.AssetDiscard_Pid + " and location_fid not in (" + locations + ")";
            DataTable dataTable = this.dtr.ExecuteDataTable(strSql, out dtr.Err);
            // Any such row blocks the whole delete and returns 0 before uni is set or anything is
            // removed.
            if (dataTable.Rows.Count > 0)
            {
                DisplayMessage.ShowMessage(2, "You are not authorized to delete this Discard record.", this.dtr.Err);
                return 0;
            }
            this.uni = "0086+";
            // The header and detail deletes are sent as one batch joined by a semicolon, so
            // UpdateDB receives a single statement string.
            string strExecute = "delete from tbl_assetdiscard where assetdiscard_pid = " + discard.AssetDiscard_Pid + ";";
            strExecute = strExecute + "delete from tbl_assetdiscarddetails where assetdiscard_fid = " + discard.AssetDiscard_Pid;
            int result = this.dtr.UpdateDB(strExecute, out dtr.Err);
            if (result > 0)
            {
                DisplayMessage.ShowMessage(1, "Discard data and its relative data was successfully deleted.", this.dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + this.uni + this.dtr.Err);
            }
            return result;
        }
    }
}
