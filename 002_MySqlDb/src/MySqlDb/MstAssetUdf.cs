/*
 * Stores values of user-defined fields per asset detail. SelectData returns the company's field
 * definitions left-joined with one asset detail's values, so fields without a value still appear.
 * InsertData applies a batch of field edits chosen by Mode. New field definitions are created at
 * once through a stored-procedure call, while value deletes and inserts are queued into one SQL
 * batch sent at the end.
 */
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Collections;
using Conversion;

namespace MySqlDb
{
    public class MstAssetUdf: FamsData
    {
        DAL.DataTier dtr = new DAL.DataTier();
        string uni = "";

        public MstAssetUdf()
        {

        }

        public override DataTable SelectData(object o)
        {
            uni = "0661";//Code to view the udf columns with their data for an asset detail.
            // The asset filter sits in the join condition rather than the WHERE clause, so every
            // company field is returned with NULL data when this asset has none.
            string q = "select * from tbl_udfmaster left join tbl_udfdetails on udf_pid=udf_fid and assetdetail_fid = "
                          + System.Convert.ToInt32(o.ToString())
                          +" where company_fid ="+ Users.CompanyId;
                 

            return dtr.ExecuteDataTable(q, out dtr.Err);
        }

        public override int InsertData(object o)
        {
            uni = "0662";//Code to insert the udf columns and their data.

            string q = "";
            FieldNames.UdfDetails[] fu = (FieldNames.UdfDetails[])o;
            for (int i = 0; i < fu.Length; i++)
            {
                if (fu[i] != null)
                {
                    // Update replaces the value by deleting and reinserting it, and also renames
                    // the field definition. A blank field name skips the entry.
                    if (fu[i].Mode == "U" && fu[i].Field.Replace(" ", "") != "")
                    {
                        q = q + @"delete from  tbl_udfdetails where udf_fid='"
                              + fu[i].Udf_Fid
                              + "' and assetdetail_fid="
                              + fu[i].AssetDetail_Fid
                              + ";";

                        q = q + "insert into tbl_udfdetails(udf_fid,assetdetail_fid,udfdata) values("
                              + fu[i].Udf_Fid
                              + ","
                              + fu[i].AssetDetail_Fid
                              + ",'"
                              + C.EscapeBackslash(fu[i].Data)
                              + "');";

                        q = q + "update tbl_udfmaster set fieldname='" + MySqlHelper.EscapeString(fu[i].Field) + "' where udf_pid=" + fu[i].Udf_Fid + ";";

                    }
                    else if (fu[i].Mode == "D")
                    {
                        q = q + @"delete from  tbl_udfdetails where udf_fid='"
                      + fu[i].Udf_Fid
                      + "' and assetdetail_fid="
                              + fu[i].AssetDetail_Fid
                              + ";";
                    }
                    else if (fu[i].Mode == "I" && fu[i].Field.Replace(" ", "") != "")
                    {

                        // The definition insert runs immediately through sp_output, outside the
                        // batch. The s_id it returns becomes the new field's udf_fid.
                        string s = "insert into tbl_udfmaster(fieldname,company_fid) values('" + MySqlHelper.EscapeString(fu[i].Field) + "',"+ Users.CompanyId + ")";
                        Hashtable q1 = new Hashtable();
                        Hashtable r1 = new Hashtable();
                        q1["s_query"] = s;
                        r1["s_id"] = 0;
                        r1 = dtr.output(q1, r1, "sp_output", out dtr.Err);

                        // If no positive id comes back, the value for that new field is not
                        // written.
                        if (Conversion.C.Int(r1["s_id"]) > 0)
                        {
                            q = q + "insert into tbl_udfdetails(udf_fid,assetdetail_fid,udfdata) values("
                            + Conversion.C.Int(r1["s_id"])
                            + ","
                            + fu[i].AssetDetail_Fid
                            + ",'"
                            + C.EscapeBackslash(fu[i].Data)
                            + "');";
                        }
                    }
                }
            }
            // Drops the final ';' from the batch.
            if (q.Length > 2)
            {
                q = q.Substring(0, q.Length - 1);
            }

            // Returns the affected-row count without showing any message.
            int n = dtr.UpdateDB(q, out dtr.Err);

            return n;
        }
    }
}
