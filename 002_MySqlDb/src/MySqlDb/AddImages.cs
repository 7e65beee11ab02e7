/*
 * Reads, clears and stores asset images in tbl_assetimage through one DataTier instance. Inserts
 * and table selects go straight to FamsData. DeleteData clears one image column and drops the row
 * once all five are empty. UpdateData hands parameter values and a stored procedure name to
 * DataTier. Deletes and updates report their outcome through DisplayMessage.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DAL;
using System.Data.OleDb;
using System.Data.Common;
using MySql.Data.MySqlClient;
using MySqlDb;
using System.Drawing;
using System.Collections;
using Conversion;

namespace MySqlDb
{
    public class AddImages : FamsData 
    {
        string uni = "";
        DAL.DataTier dtr = new DAL.DataTier();

        public override int InsertData(object o)
        {


            return base.InsertData(o);





        }


        public override DataTable SelectData(object o)
        {
            return base.SelectData(o);
        }

        public override object SelectObject(object o)
        {
            // The argument is "assetId,column": for example "12,image2" selects image2 for asset
            // 12 within the current company. Input without a comma makes s1[1] throw.
            string s = C.Str(o);
            string[] s1 = s.Split(',');
            string query = "select " + s1[1] + " from tbl_assetimage where assetdetail_fid = " + s1[0] + " and company_fid=" + Users.CompanyId;
            return dtr.GetExecuteScalar(query, out dtr.Err);
        }

        public override int DeleteData(object o)
        {
            // Expects a Hashtable with the keys "Field" (the image column to clear) and "AssetId".
            Hashtable ht = (Hashtable)o; 
            string query = "update tbl_assetimage set " + C.Str(ht["Field"]) + " = null where assetdetail_fid=" +
      C.Str(ht["AssetId"]);
            int rs = dtr.UpdateDB(query, out dtr.Err);

      // After the column is cleared, the row is deleted only if every one of the five image slots
      // is now null.
      query = "select * from  tbl_assetimage where image1 is null and image2 is null and image3 is null and image4 is null and image5 is null and assetdetail_fid=" + C.Str(ht["AssetId"]);
      DataTable dt = dtr.ExecuteDataTable(query, out dtr.Err);
      if (dt.Rows.Count > 0)
      {
         query = "delete from tbl_assetimage where assetdetail_fid=" + C.Str(ht["AssetId"]) ;
                        rs = dtr.UpdateDB(query, out dtr.Err);
       }
            // rs holds the delete's result when the row was removed, otherwise the update's.
            if (rs > 0)
                DisplayMessage.ShowMessage (1,"Image deleted",dtr.Err );
            else
                  DisplayMessage.ShowMessage (0,"There is some problem while processing deletion", dtr.Err);
            

            return rs;
        }
        
        public override int  UpdateData(object o)
        {
            uni ="0266";

            Hashtable ht = (Hashtable)o;
            //add parametxre types
            Hashtable htParam =new  Hashtable ();
            // Maps each parameter name to its MySQL type; the image bytes go as LongBlob.
            htParam["assetid"] = MySql.Data.MySqlClient.MySqlDbType.VarChar;
            htParam["Image"] = MySql.Data.MySqlClient.MySqlDbType.LongBlob;
            htParam["companyid"] = MySql.Data.MySqlClient.MySqlDbType.VarChar;
            //end parameter types
            //storedprocedure
            string sp = C.Str(ht["sp"]);
            // Taking "sp" out leaves only the parameter values in the table passed to UpdateDB.
            ht.Remove("sp");

                int rs = dtr.UpdateDB(ht, htParam, sp, out dtr.Err);
                

                if (rs > 0)
                    DisplayMessage.ShowMessage(1, "Image successfuly added", dtr.Err);
                else
                    DisplayMessage.ShowMessage(0, "There was a problem while inserting image", dtr.Err);
            
            return rs;
        }



    }
}
