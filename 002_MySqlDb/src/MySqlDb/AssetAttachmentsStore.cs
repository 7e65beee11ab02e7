/*
 * Implements the FamsData insert, select, update and delete operations for attachments over MySQL
 * through a DAL.DataTier instance. Inserts go through the sp_addattachment stored procedure with
 * typed parameters and an output id. The other operations build SQL text and run it through
 * ExecuteDataTable, UpdateDB or GetExecuteScalar. Each write reports its outcome via
 * DisplayMessage with the DataTier's error text. The uni code set by SelectData or UpdateData goes
 * into the failure detail and carries over between calls on the same instance.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections;
using MySql.Data.MySqlClient;
using Conversion;


namespace MySqlDb
{
    public class AssetAttachmentsStore : FamsData
    {
        /// <summary>
        /// Shared by every call on this instance; each call writes its error text into dtr.Err.
        /// </summary>
        DAL.DataTier dtr = new DAL.DataTier();

        string uni = "";
       
        /// <summary>
        /// Expects a Hashtable keyed by the stored procedure's parameter names. Htype gives each
        /// parameter's MySQL type, with the image bytes as LongBlob, and H1 declares s_id as the
        /// output. Returns the new id and treats any value not above 0 as a failure.
        /// </summary>
        public override int InsertData(object o)
        {
            Hashtable h = (Hashtable)o;
            Hashtable Htype = new Hashtable();
            Htype["companyid"] = MySqlDbType.VarChar;
            Htype["attachmentid"] = MySqlDbType.VarChar;
            Htype["documentname"] = MySqlDbType.VarChar;
            Htype["attachmentfilepath"] = MySqlDbType.VarChar;
            Htype["Image"] = MySqlDbType.LongBlob;
            Htype["username"] = MySqlDbType.VarChar;
            Htype["attachmentdate"] = MySqlDbType.Date;


            Hashtable H1 = new Hashtable();
            H1["s_id"] = MySqlDbType.Int32;

            string StrSp = "sp_addattachment";
           
            H1 = dtr.output(h, Htype, H1, StrSp, out dtr.Err);

            string sid = (H1["s_id"]).ToString();
            if (C.Int(sid) > 0)
            {
                DisplayMessage.ShowMessage(1, "Image successfuly added", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was a problem while inserting image", dtr.Err);
            }

            return C.Int(sid);
        }

        /// <summary>
        /// Accepts one of two inputs. A Hashtable with Type ShowAttachment and id lists one asset
        /// detail's attachments, joined to their attachment records, for the current company. An
        /// AssetAttachemntStore object with AttachmentstoreID 0 lists the company's stored files
        /// for one attachment, ordered by document name. Any other AssetAttachemntStore value
        /// fetches a single stored row by its id.
        /// </summary>
        public override DataTable SelectData(object o)
        {
            string  strSql = "";
            if (o is Hashtable)
            {
                Hashtable h = (Hashtable)o;

                if (h["Type"] == "ShowAttachment")
                {
                    strSql = "select  attachmentstore_pid,attachmentname,documentname,attachmentdate from tbl_attachmentstore " +
                                                                "inner join tbl_assetattachments on attachment_pid = attachment_fid where assetdetail_fid=" + C.Int(h["id"]) + " " +
                                                                " and  tbl_attachmentstore.company_fid=" + Users.CompanyId;
                }





            }
            else
            {
                FieldNames.AssetAttachemntStore a = (FieldNames.AssetAttachemntStore)o;

                if (a.AttachmentstoreID == 0)
                {

                    uni = "0422";
                    strSql = "select * from tbl_attachmentstore where company_fid=" + Users.CompanyId + " and attachment_fid='" + a.AttachmentID + "' order by documentname";

                }
                else
                {

                    uni = "0423";
                    strSql = "select * from tbl_attachmentstore where attachmentstore_pid='" + a.AttachmentstoreID + "'";

                }
            }
            return dtr.ExecuteDataTable(strSql, out dtr.Err);
        }

        /// <summary>
        /// Takes an AssetAttachments object and updates tbl_assetattachments rather than the store
        /// table. Text fields go through MySqlHelper.EscapeString, while the id and the embedded
        /// flag are written as they are.
        /// </summary>
        public override int UpdateData(object o)
        {
            string strSql = "";
            AssetAttachments aa = (AssetAttachments)o;
            uni = "0424";
            strSql = "update tbl_assetattachments" +
                                  " set attachmentname='" + MySqlHelper.EscapeString(C.Str(aa.AttachmentName)) +
                                  "',attachmentdescription='" + MySqlHelper.EscapeString(C.Str(aa.AttachmentDescription)) +
                                  "',isemebededinDB='" + aa.IsEmebededinDB +
                                  "',attachmentfilepath='" + MySqlHelper.EscapeString(C.Str(aa.AttachmentFilePath)) +
                                  "' where attachment_pid='" + aa.AttachmentID + "'";

            int i = dtr.UpdateDB(strSql, out dtr.Err);
            if (i > 0)
            {
                DisplayMessage.ShowMessage(1, "Attachments was successfully updated.", dtr.Err);
            }
            else
            {
                // The failure detail is M, the group name, the operation letter U, the uni code
                // and then the DataTier error.
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }
            return i;
        }

        /// <summary>
        /// Deletes one stored file by AttachmentstoreID; the failure detail reuses whatever uni
        /// value an earlier call on this instance left behind.
        /// </summary>
        public override int DeleteData(object o)
        {
            string strSql = "";
            FieldNames.AssetAttachemntStore aas = (FieldNames.AssetAttachemntStore)o;


            strSql = "delete from tbl_attachmentstore where attachmentstore_pid=" + aas.AttachmentstoreID + ";";

            int i = dtr.UpdateDB(strSql, out dtr.Err);
            if (i > 0)
            {
                DisplayMessage.ShowMessage(1, "Attachment was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            }

            return i;
        }

        /// <summary>
        /// When type is Image, returns one column of tbl_assetimage for an asset detail; the field
        /// entry names the column. For any other type the SQL text stays empty.
        /// </summary>
        public override object SelectObject(object o)
        {
            Hashtable h = (Hashtable)o;

            string strSql = "";
            if (C.Str(h["type"]) == "Image")
                strSql = "select " + QuoteIdentifier(C.Str(h["field"])) + " from tbl_assetimage where assetdetail_fid=" + C.Int(h["pid"]);

            return dtr.GetExecuteScalar(strSql, out dtr.Err);

        }

        /// <summary>
        /// Wraps the name in MySQL backticks and doubles any backtick inside it, so a`b becomes
        /// `a``b` and is read as one identifier.
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "`" + name.Replace("`", "``") + "`";
        }


    }
}
