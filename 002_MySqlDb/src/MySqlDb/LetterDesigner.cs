/*
 * Stores letter templates in MySQL through DAL.DataTier. Each row carries a code, name, subject,
 * type, design text, and issued-once and active flags for the current company. Every method takes
 * a Hashtable whose "Type" entry names the operation and whose other entries hold the field
 * values; the query text is built only in the matching branch. The write methods report through
 * DisplayMessage, with level 1 on success and level 0 plus the error detail otherwise.
 */
using System;
using System.Data;
using System.Collections;
using Conversion;
using System.Security.Cryptography;


namespace MySqlDb
{
    public class LetterDesigner : FamsData 
    {

        DAL.DataTier dtr = new DAL.DataTier();
        String uni = "";
        /// <summary>
        /// Doubles backslashes and then single quotes, because MySQL treats a backslash in a quoted
        /// literal as an escape by default. Without this, a text ending in a backslash would
        /// swallow the closing quote.
        /// </summary>
        private static String SqlText(Object value)
        {
            return Convert.ToString(value).Replace("\\", "\\\\").Replace("'", "''");
        }
        public LetterDesigner()
        {
        }

                
        public override DataTable SelectData(Object o)
        {
            string selectStr = "";
            Hashtable H = (Hashtable)o;
            // Type LetterDesignerlist lists this company's letters, LetterDesignerItem fetches one
            // letter by LetterPid within the company, and LetterType lists all letter types
            // without a company scope. The first test is a separate if, so a LetterDesignerlist
            // request then passes through the else-if chain without changing selectStr.
            if (C.Str(H["Type"]) == "LetterDesignerlist")
            {
                selectStr = "select * from tbl_letter where  company_fid=" + Users.CompanyId + "";
            }
            if (C.Str(H["Type"]) == "LetterDesignerItem")
            {
                selectStr = "select * from tbl_letter where letter_pid=" + C.Int(H["LetterPid"])+" and  company_fid=" + Users.CompanyId;
            }
            else if (C.Str(H["Type"]) == "LetterType")
            {
                selectStr = "Select * from tbl_lettertype ";
            }
            return dtr.ExecuteDataTable(selectStr, out dtr.Err);
        }
        public override int InsertData(Object o)
        {
            // tbl_letter(lettercode, lettername, lettertype_fid, letterdesigntext, issuedonce)

            Hashtable H = (Hashtable)o;
            String selectStr = "";
            // Hashtable keys match case-sensitively, so the caller must use exactly Lettercode,
            // Lettername, LetterSubject, LetterTypeFid, Letterdesigntext, IssuedOnce and isactive.
            // The two flags are written unquoted; the text fields are quoted.
            if (C.Str(H["Type"]) == "InsertletterDesigner")
            {
                selectStr = " insert into tbl_letter(lettercode, lettername,lettersubject, lettertype_fid,letterdesigntext,issuedonce,isactive,company_fid)"+
                           " values ('" + SqlText(H["Lettercode"]) + "','" + SqlText(H["Lettername"]) + "','"+SqlText(H["LetterSubject"])+"','" + SqlText(H["LetterTypeFid"]) + "','" +
                           SqlText(H["Letterdesigntext"]) + "'," + C.Int(H["IssuedOnce"]) + "," + C.Int(H["isactive"])+","+Users.CompanyId+")";               
               
            }

            int returnID = dtr.UpdateDB(selectStr, out dtr.Err);
            if (returnID > 0)
            {
                DisplayMessage.ShowMessage(1, "Letter Designer was successfully created.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.",
            "M" + Users.GPName + "I" + uni + dtr.Err);
            }
            return 1;
        }

        public override int UpdateData(Object o)
        {
            Hashtable H = (Hashtable)o;
            String selectStr = "";
            if (C.Str(H["Type"]) == "UpdateletterDesigner")
            {
                // Rewrites all editable fields, matching both letter_pid and company_fid, so a key
                // belonging to another company changes no row.
                selectStr = " update tbl_letter set " +
                             "lettercode = '" + SqlText(H["Lettercode"]) + "', " +
                            "lettername = '" + SqlText(H["Lettername"]) + "'," +
                            "lettersubject = '" + SqlText(H["LetterSubject"]) + "', " +
                            "letterdesigntext = '" + SqlText(H["Letterdesigntext"]) + "'," +
                            "lettertype_fid = '" + SqlText(H["LetterTypeFid"]) + "', " +
                            "issuedonce = " + C.Int(H["IssuedOnce"]) + ", " +
                            "isactive = " + C.Int(H["isactive"]) + " where letter_pid = " + C.Int(H["LetterPid"]) + " and company_fid=" + Users.CompanyId;
            }
            int returnID = dtr.UpdateDB(selectStr, out dtr.Err);
            if (returnID > 0)
            {
                DisplayMessage.ShowMessage(1, "Letter Designer was successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.",
                "M" + Users.GPName + "U" + uni + dtr.Err);
            }
            return returnID;
        }


        public override int DeleteData(Object o)
        {
            Hashtable H = (Hashtable)o;
            String selectStr = "";
            if (C.Str(H["Type"]) == "DeleteLetterDesigner")
            {
                // Deletion reads the key from the ID entry, not from LetterPid as the select and
                // update branches do.
                selectStr = "delete  from tbl_letter where letter_pid=" + C.Int(H["ID"])+" and   company_fid=" + Users.CompanyId;
            }
            int returnID = dtr.UpdateDB(selectStr, out dtr.Err);
            if (returnID > 0)
            {
                DisplayMessage.ShowMessage(1, "Letter Designer was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.",
                "M" + Users.GPName + "D" + uni + dtr.Err);
            }
            return returnID;
        }
    }
}
