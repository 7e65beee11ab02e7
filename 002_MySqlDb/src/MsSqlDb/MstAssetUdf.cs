/*
 * Reads and writes user-defined field values for one asset in SQL Server tables. A master table
 * lists the field names per company, and a details table holds each asset's value for a field.
 * SelectData returns every master field of the current company with the asset's value where one
 * exists. InsertData walks an array of change requests, creating new master fields at once through
 * a stored procedure and collecting the other statements into one batch sent at the end.
 */
using System;
using System.Collections;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Data;
using System.Xml.Xsl;
using Conversion;
using MsSqlDb;
using DAL;

namespace MsSqlDb
{
    public class MstAssetUdf : FamsData
    {
        MSDataTier dtr = new MSDataTier();
        string uni = "";
        public MstAssetUdf()
            : base()
        {
        }
        public override DataTable SelectData(Object o)
        {
            uni = "0661";
            // The left join keeps master fields that have no value for this asset, leaving their
            // details columns null. o must convert to an int, or Convert.ToInt32 throws.
            string s = "select * from tbl_udfmaster left join tbl_udfdetails on udf_pid=udf_fid and assetdetail_fid = " + Convert.ToInt32(o.ToString()) + " where company_fid =" + Users.CompanyId;
            return dtr.ExecuteDataTable(s, out dtr.Err);
        }
        public override int InsertData(Object o)
        {
            uni = "0662";
            string sqlCmd = "";
            FieldNames.UdfDetails[] UDF = (FieldNames.UdfDetails[])o;
            for (int i = 0; i < UDF.Length; i++)
            {
                if (UDF[i] != null)
                {
                    if (UDF[i].Mode == "U" && UDF[i].Field.Replace(" ","")!="") //Updating
                    {
                        // An update replaces the detail row by deleting and re-inserting it, then
                        // renames the master field. Text values have single quotes doubled before
                        // being embedded.
                        sqlCmd = sqlCmd + @"delete from  tbl_udfdetails where udf_fid='" + UDF[i].Udf_Fid + "' and assetdetail_fid=" + UDF[i].AssetDetail_Fid + ";";
                        sqlCmd = sqlCmd + @"insert into tbl_udfdetails(udf_fid,assetdetail_fid,udfdata) values(" +
                        UDF[i].Udf_Fid + "," + UDF[i].AssetDetail_Fid + ",'" + UDF[i].Data.Replace("'", "''") + "');";
                        sqlCmd = sqlCmd + @"update tbl_udfmaster set fieldname='" + UDF[i].Field.Replace("'", "''") + "' where udf_pid=" + UDF[i].Udf_Fid + ";";
                    }
                    else if (UDF[i].Mode == "D") //Deleting
                    {
                        sqlCmd = sqlCmd + @"delete from  tbl_udfdetails where udf_fid='" + UDF[i].Udf_Fid + "' and assetdetail_fid=" + UDF[i].AssetDetail_Fid + ";";
                    }
                    else if (UDF[i].Mode == "I" && UDF[i].Field.Replace(" ","")!="") //Inserting
                    {
                        string sqlCmd1 = @"insert into tbl_udfmaster(fieldname,company_fid) values('" + UDF[i].Field.Replace("'", "''") + "'," + Users.CompanyId + ")";
                        Hashtable htIn = new Hashtable();
                        Hashtable htOut = new Hashtable();
                        htIn.Add("s_query", sqlCmd1);
                        htOut.Add("s_id", 0);
                        // The master insert runs here, immediately and outside the batch, and the
                        // new key comes back in s_id. The detail insert is queued only when that
                        // key is above zero.
                        htOut = dtr.output(htIn, htOut, "sp_output", out dtr.Err);
                        if (C.Int(htOut["s_id"]) > 0)
                        {
                            sqlCmd = sqlCmd + @"insert into tbl_udfdetails(udf_fid,assetdetail_fid,udfdata) values(" +
                            C.Int(htOut["s_id"]) + "," + UDF[i].AssetDetail_Fid + ",'" + UDF[i].Data.Replace("'", "''") + "');";
                        }
                    }
                }
            }
            // Drops the trailing semicolon left by the last queued statement before the batch is
            // sent.
            if (sqlCmd.Length > 2)
            {
                sqlCmd = sqlCmd.Substring(0, sqlCmd.Length - 1);
            }
            return dtr.UpdateDB(sqlCmd, out dtr.Err);
        }
    }
}
