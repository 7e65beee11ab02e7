/*
 * Stores user-defined field values in tbl_udfdetails, one value per udf_fid and assetdetail_fid
 * pair. The single-value InsertData replaces a value by sending a delete and an insert together;
 * DeleteData removes it, and SelectObject reads it back. The DataTable constructor supplies the
 * grid that the bulk InsertData(o, out s) walks. For each row it updates the stored value, inserts
 * one when no row was affected, and advances the import progress bar.
 */
using System.Linq;
using FAMS;
using System.Data;

namespace AssetImportMysqlDb
{
    public class Udfdetails : FamsData
    {
        private DataTable dgv;
        DAL.DataTier dtr = new DAL.DataTier();

        /// <summary>
        /// Null stays null; any other value is escaped for a MySQL string literal and used for udf
        /// names put into SQL.
        /// </summary>
        private static string Esc(string value)
        {
            return value == null ? null : MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// to insert
        /// </summary>
        /// <param name="o">object is sent</param>
        /// <returns></returns>
        public override int InsertData(object o)
        {
            FieldNames.UdfDetails udd = (FieldNames.UdfDetails) o;
            // Deleting first means a repeated call leaves one row for the pair rather than adding
            // another.
            string strsql = "delete from tbl_udfdetails where udf_fid='" + udd.Udf_Fid + "' and assetdetail_fid='" + udd.AssetDetail_Fid + "';";
            strsql = strsql + "insert into tbl_udfdetails(udf_fid,assetdetail_fid,udfdata) values('" + udd.Udf_Fid + "','" + udd.AssetDetail_Fid + "','" + Conversion.C.EscapeBackslash(udd.Data) + "')";
            int i = dtr.UpdateDB(strsql, out dtr.Err);
            if (i > 0)
            {
                DisplayMessage.ShowMessage(1, "Udf detail was successfully created.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", dtr.Err);
            }
            return i;
        }

        
        /// <summary>
        /// To delete
        /// </summary>
        /// <param name="o">object is sent,udf_fid and assetdetailfid is sent in an object</param>
        /// <returns></returns>
        public override int DeleteData(object o)
        {
            FieldNames.UdfDetails udd = (FieldNames.UdfDetails)o;
            string strsql = "delete from tbl_udfdetails where udf_fid='" + udd.Udf_Fid + "' and assetdetail_fid='" + udd.AssetDetail_Fid + "';";
            int i = dtr.UpdateDB(strsql, out dtr.Err);
            if (i > 0)
            {
                DisplayMessage.ShowMessage(1, "Udf detail data was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", dtr.Err);
            }
            return i;
        }

        public override object SelectObject(object o)
        {
            FieldNames.UdfDetails udd = (FieldNames.UdfDetails)o;
            string strsql = "select udfdata from tbl_udfdetails where AssetDetail_Fid = '" + udd.AssetDetail_Fid + "' and udf_fid=" + udd.Udf_Fid;
            return dtr.GetExecuteScalar(strsql, out dtr.Err);
        }
        public Udfdetails()
        {
        }
        /// <summary>
        /// The table must have "Udf Data", "Udf Name" and "Assetid" columns; the bulk InsertData
        /// reads this grid, which stays null with the parameterless constructor.
        /// </summary>
        public Udfdetails(DataTable dt)
        {
            dgv = dt;
        }

        /// <summary>
        /// Returns how many grid rows were updated or inserted; s is always set to an empty string.
        /// </summary>
        public override int InsertData(object o, out string s)
        {
            string strsql = "";
            int sucess = 0;
            s = "";
            EntityStatus updateStatus = new FAMS.EntityStatus();
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                ImportProgressBar.RunProgressBar(dgv, i);
                FieldNames.UdfDetails udd = new FieldNames.UdfDetails();
                udd.Data = Conversion.C.Str(dgv.Rows[i]["Udf Data"]);
                string udfname = Conversion.C.Str(dgv.Rows[i]["Udf Name"]);
                // "Please Select" means no field was chosen and stores udf_fid 0. Any other name
                // becomes a subquery that resolves it to udf_PID in the current company inside the
                // statement.
                if (udfname == "Please Select")
                {
                    udfname = "0";
                }
                else { udfname = "(select udf_PID from tbl_udfmaster where fieldname ='"+Esc(udfname)+"' and company_fid="+Users.CompanyId+")";
                }

                udd.AssetDetail_Fid = Conversion.C.Int(dgv.Rows[i]["Assetid"]);
                strsql = " update tbl_udfdetails set udfdata = '" + Conversion.C.EscapeBackslash(udd.Data) + "' where udf_fid = " + udfname + " and assetdetail_fid = " + udd.AssetDetail_Fid + " ";
                // The update runs first, and a count of zero or less falls through to the insert.
                // A row counts toward the total if either statement reports rows.
                int uprows = dtr.UpdateDB(strsql, out dtr.Err);
                if (uprows <= 0)
                {
                    strsql = " insert into tbl_udfdetails(udf_fid,assetdetail_fid,udfdata) values(" + udfname + "," + udd.AssetDetail_Fid + ",'" + Conversion.C.EscapeBackslash(udd.Data) + "'); ";
                    if (dtr.UpdateDB(strsql, out dtr.Err) > 0)
                        sucess++;
                }
                else
                {
                    sucess++;
                }
            }
            // Closes the progress bar once every row has been processed.
            ImportProgressBar.EndProgressBar(dgv);
            return sucess;
        }
    }
}
