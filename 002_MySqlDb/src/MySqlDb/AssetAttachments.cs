/*
 * Creates, lists, renames and deletes attachments through a DataTier instance, in two shapes
 * chosen by the argument's type. A Hashtable works on tbl_commanattachments and its store table,
 * with its Type entry selecting the operation. Any other argument must be an AssetAttachments, and
 * the methods then work on tbl_assetattachments and tbl_attachmentstore using its properties.
 * Insert, update and delete each report the outcome through DisplayMessage and return a new id or
 * an affected-row count, where zero or less means failure. The field uni carries a code that
 * appears in some error details.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using DAL;
using MySql.Data.MySqlClient;
using MySql.Data.Types;
using C = Conversion.C;
namespace MySqlDb
{
    public class AssetAttachments : FamsData
    {       
        DataTier dtr = new DataTier();
        string uni = "";
        // the attachment's fields, filled by the pages and read below
        public int AttachmentID { get; set; }
        public int AssetdetailID { get; set; }
        public int CompanyID { get; set; }
        public string AttachmentName { get; set; }
        public string AttachmentDescription { get; set; }
        public int IsEmebededinDB { get; set; }
        public string AttachmentFilePath { get; set; }
        /// <summary>
        /// There are three ways in. InsertAttachment runs a plain insert and reads back the new id.
        /// InsertCommanAttachmentDocument calls a stored procedure with typed parameters and
        /// returns on its own. The object path sends its insert through sp_output. A Hashtable with
        /// any other Type leaves retVal at 0 and shows the failure message.
        /// </summary>
        public override int InsertData(object o)
        {
            int retVal = 0;
            string sql = "";
            if (o is Hashtable)
            {
                Hashtable pHash = (Hashtable)o;
                if (C.Str(pHash["Type"]) == "InsertAttachment")
                {
                    // The insert and select @@identity are sent as one batch, and the scalar that
                    // comes back is taken as the new row's id.
                    sql = "insert into tbl_commanattachments (attachmentname,attachmentdescription,comptype,assetcomptype_fid,company_fid) values ('" + C.StrDBSafe(pHash["AttachmentName"]) + "','" + C.StrDBSafe(pHash["AttachmentDesc"]) + "','" + C.StrDBSafe(pHash["Assetcomptype"]) + "'," + C.Int(pHash["Assetcompid"]) + "," + C.Int(Users.CompanyId) + ");select @@identity ";                                      
                    retVal = C.Int(dtr.GetExecuteScalar(sql, out dtr.Err));
                }
                else if (C.Str(pHash["Type"]) == "InsertCommanAttachmentDocument")
                {
                    Hashtable hashData = new Hashtable();
                    hashData.Add("companyid", pHash["companyid"]);
                    hashData.Add("commanattachmentid", pHash["commanattachmentid"]);
                    hashData.Add("documentname", pHash["documentname"]);
                    hashData.Add("attachmentfilepath", pHash["attachmentfilepath"]);
                    hashData.Add("Image", pHash["Image"]);
                    hashData.Add("username", pHash["username"]);
                    hashData.Add("attachmentdate", pHash["attachmentdate"]);                   
                    // hashDataType gives a MySqlDbType under each key of hashData, pairing the
                    // image with LongBlob and the attachment date with Date, so the two tables
                    // must keep the same keys.
                    Hashtable hashDataType = new Hashtable();
                    hashDataType.Add("companyid", MySqlDbType.VarChar);
                    hashDataType.Add("commanattachmentid", MySqlDbType.VarChar);
                    hashDataType.Add("documentname", MySqlDbType.VarChar);                    
                    hashDataType.Add("attachmentfilepath", MySqlDbType.VarChar);
                    hashDataType.Add("Image", MySqlDbType.LongBlob);                    
                    hashDataType.Add("username", MySqlDbType.VarChar);
                    hashDataType.Add("attachmentdate", MySqlDbType.Date);                                                          
                    // output names the s_id output parameter, typed Int32, and dtr.output returns
                    // a table from which s_id is read below.
                    Hashtable output = new Hashtable();
                    output.Add("s_id", MySqlDbType.Int32);
                    string sp_name = "sp_addCommanAttachment";
                    output = dtr.output(hashData, hashDataType, output, sp_name, out dtr.Err);
                    string assetAttachmentsID = output["s_id"].ToString();
                    // This branch returns directly after its own message, so the shared message at
                    // the end of the method is not shown a second time.
                    if (C.Int(assetAttachmentsID) > 0)
                    {                       
                        DisplayMessage.ShowMessage(1, "Image successfuly added", dtr.Err);
                        return C.Int(assetAttachmentsID);
                    }
                    else
                    {                        
                        DisplayMessage.ShowMessage(0, "There was a problem while inserting image", dtr.Err);
                        return C.Int(assetAttachmentsID);
                    }
                }
               
            }
            else
            {
                // The insert text is passed to sp_output as the s_query input, using the
                // dtr.output overload without a type table. The new id is expected back under
                // s_id.
                AssetAttachments assetAttachment = (AssetAttachments)o;
                sql = " INSERT INTO tbl_assetattachments (" +
                    "company_fid," +
                    "assetdetail_fid," +
                    "attachmentname," +
                    "attachmentdescription," +
                    "isemebededinDB)" +
                    "VALUES(" +
                    assetAttachment.CompanyID + "," +
                    assetAttachment.AssetdetailID + ",'" +
                    C.StrDBSafe(assetAttachment.AttachmentName) + "','" +
                    C.StrDBSafe(assetAttachment.AttachmentDescription) + "'," +
                    assetAttachment.IsEmebededinDB + ");";
                Hashtable AttachmentInput1 = new Hashtable();
                AttachmentInput1.Add("s_query", sql);
                Hashtable AttachmentOutput1 = new Hashtable();
                AttachmentOutput1.Add("s_id", "");
                AttachmentOutput1 = dtr.output(AttachmentInput1, AttachmentOutput1, "sp_output", out dtr.Err);
                if (AttachmentOutput1["s_id"] == "")
                    retVal = 0;
                else
                    retVal = Convert.ToInt32(AttachmentOutput1["s_id"].ToString());
            }

            // This is shared by the InsertAttachment path, the unknown-Type path and the object
            // path. For example, a new id of 15 shows the success text, while 0 shows the failure
            // text.
            if (retVal > 0)
            {
                DisplayMessage.ShowMessage(1, "Attachment successfuly created", dtr.Err);
            }
            else
            {                
                DisplayMessage.ShowMessage(0, "There was a problem while inserting attachment", dtr.Err);
            }
            return retVal;
        }

        /// <summary>
        /// Hashtable Type values pick one of four queries on the common tables, each limited to the
        /// user's company. For an AssetAttachments, AttachmentID 0 lists all attachments of
        /// AssetdetailID, and any other value loads that one attachment.
        /// </summary>
        public override DataTable SelectData(object o)
        {
            string sql = "";
            if (o is Hashtable)
            {
                Hashtable pHash = (Hashtable)o;
                if (C.Str(pHash["Type"]) == "GetAttachment")
                {
                    // attachmentcount is a correlated count of tbl_commanattachmentstore rows per
                    // attachment, so an attachment with no stored files shows 0.
                    sql = "select commanattachment_pid ,attachmentname,attachmentdescription,comptype,assetcomptype_fid ,(select count(*) from tbl_commanattachmentstore where commanattachment_fid=commanattachment_pid) as attachmentcount from tbl_commanattachments  where company_fid=" + Users.CompanyId + " and comptype='" + C.StrDBSafe(pHash["comptype"]) + "' and assetcomptype_fid=" + C.Int(pHash["Assetcomptypeid"]);
                }
                else if (C.Str(pHash["Type"]) == "GetCommanAttachmentItem")
                {
                    sql = "select commanattachment_pid ,attachmentname,attachmentdescription,comptype,assetcomptype_fid from tbl_commanattachments  where company_fid=" + Users.CompanyId + " and commanattachment_pid=" + C.Int(pHash["commanattachmentid"]) + "";
                }
                else if (C.Str(pHash["Type"]) == "GetCommanAttachmentStore") {
                    sql = "select * from tbl_commanattachmentstore where company_fid=" + Users.CompanyId + " and commanattachment_fid=" + C.Int(pHash["commanattachmentid"]);
                }
                else if (C.Str(pHash["Type"]) == "ShowCommanAttachmentDocument")
                {
                    sql = "select * from tbl_commanattachmentstore where company_fid=" + Users.CompanyId + " and commanattachmentstore_pid=" + C.Int(pHash["commanattachmentstore_pid"]);
                }
                
            }
            else
            {
                AssetAttachments assetAttachment = (AssetAttachments)o;
                // AttachmentID 0 means no particular attachment, so the list for the whole asset
                // detail is returned, sorted by name and with a stored-file count for each.
                if (assetAttachment.AttachmentID == 0)
                {
                    uni = "0422";
                    sql = "select attachment_pid,attachmentname,attachmentdescription,(select count(*) from tbl_attachmentstore where attachment_fid=attachment_pid) as attachmentcount from tbl_assetattachments where company_fid=" + Users.CompanyId + " and assetdetail_fid='" + assetAttachment.AssetdetailID + "' order by attachmentname";
                }
                else
                {
                    uni = "0423";
                    // The left join gives one row per stored file, or a single row with null store
                    // columns when the attachment has none.
                    sql = "select * from tbl_assetattachments left join tbl_attachmentstore on attachment_pid =attachment_fid  where attachment_pid='" + assetAttachment.AttachmentID + "'";
                }
            }
            return dtr.ExecuteDataTable(sql, out dtr.Err);
        }

        /// <summary>
        /// A Hashtable renames a common attachment identified by the key attachmentcommanid, which
        /// is a different key from the commanattachmentid used by the other methods. An
        /// AssetAttachments renames by AttachmentID. Both paths change only the name and the
        /// description.
        /// </summary>
        public override int UpdateData(object o)
        {
            int retVal = 0;
            string strSQLStatement = "";
            if (o is Hashtable)
            {
                Hashtable pHash = (Hashtable)o;
                strSQLStatement = "update tbl_commanattachments set attachmentname='" + C.StrDBSafe(pHash["AttachmentName"]) + "',attachmentdescription='" + C.StrDBSafe(pHash["AttachmentDesc"]) + "' where commanattachment_pid=" + C.Int(pHash["attachmentcommanid"]) + "";
                retVal = dtr.UpdateDB(strSQLStatement, out dtr.Err);
            }
            else
            {
                AssetAttachments assetAttachment = (AssetAttachments)o;
                uni = "0424";
                strSQLStatement = "update tbl_assetattachments set " +
                "attachmentname='" + C.StrDBSafe(assetAttachment.AttachmentName) + "'," +
                "attachmentdescription='" + C.StrDBSafe(assetAttachment.AttachmentDescription) + "'" +
                " where attachment_pid='" + assetAttachment.AttachmentID + "'";
                retVal = dtr.UpdateDB(strSQLStatement, out dtr.Err);
            }
            
            if (retVal > 0)
            {
                DisplayMessage.ShowMessage(1, "Attachments was successfully updated.", dtr.Err);
            }
            else
            {
                // The Hashtable branch does not set uni, so this detail carries whatever code the
                // instance last stored, or an empty code on a fresh instance.
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }
            return retVal;
        }

        /// <summary>
        /// Each delete batch removes store rows before their parent attachment row and sends both
        /// statements to UpdateDB as one semicolon-separated string. retVal is whatever count
        /// UpdateDB returns for that batch.
        /// </summary>
        public override int DeleteData(object o)
        {
            int retVal = 0;
            string strSQLStatement = "";
            if (o is Hashtable)
            {
                Hashtable pHash = (Hashtable)o;
                // DeleteCommanAttachment removes every stored file of one attachment and then the
                // attachment itself. DeleteCommanAttachmentStore removes a single stored file by
                // its store id. Any other Type leaves retVal at 0, which shows the error text.
                if (C.Str(pHash["Type"]) == "DeleteCommanAttachment") {                   
                    strSQLStatement = " delete from tbl_commanattachmentstore where company_fid=" + Users.CompanyId + " and commanattachment_fid=" + C.Int(pHash["commanattachmentid"]) + "";
                    strSQLStatement += " ; delete from tbl_commanattachments where company_fid=" + Users.CompanyId + " and commanattachment_pid=" + C.Int(pHash["commanattachmentid"]) + "";
                    retVal = dtr.UpdateDB(strSQLStatement, out dtr.Err);
                }
                else if (C.Str(pHash["Type"]) == "DeleteCommanAttachmentStore") {
                    strSQLStatement = " delete from tbl_commanattachmentstore where company_fid=" + Users.CompanyId + " and commanattachmentstore_pid=" + C.Int(pHash["commanattachmentstoreid"]) + "";
                    retVal = dtr.UpdateDB(strSQLStatement, out dtr.Err);
                }

                if (retVal > 0)
                {
                    DisplayMessage.ShowMessage(1, "successfully deleted.", dtr.Err);
                }
                else
                {                    
                    DisplayMessage.ShowMessage(0, "There was an error while processing the request.", dtr.Err);
                }

            }
            else
            {
                AssetAttachments assetAttachment = (AssetAttachments)o;
                uni = "0425";
                uni = "0426";
                // As in the common case, the stored files of the attachment are deleted first and
                // the attachment row second, both keyed by AttachmentID.
                strSQLStatement = "delete from tbl_attachmentstore where attachment_fid=" + assetAttachment.AttachmentID + ";";
                strSQLStatement += "delete from tbl_assetattachments where attachment_pid=" + assetAttachment.AttachmentID + ";";
                retVal = dtr.UpdateDB(strSQLStatement, out dtr.Err);
            	if (retVal > 0)
                {
                    DisplayMessage.ShowMessage(1, "Attachment was successfully deleted.", dtr.Err);
                }
                else
                {
                    DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);                   
                }
            }
            return retVal;
        }
    }
}
