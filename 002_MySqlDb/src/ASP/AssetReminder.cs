/*
 * Sends asset reminder e-mails for every database listed in the ReminderDatabase app setting, and
 * does so whenever the page loads. CheckReminders sets Users.DatabaseName to each configured name
 * in turn and calls SendReminder. SendReminder loads companies, then for each one reads three
 * result tables: reminder rows, sender mail settings, and per-user reminder-type lists. Mail goes
 * out in two passes. The first sends each address found in the reminder rows a table of its own
 * reminders. The second sends each user list's recipients the reminders whose type appears in that
 * list.
 */
namespace ASP {
    using System;
    using System.Collections;
    using System.Configuration;
    using System.Data;
    using System.Linq;
    using System.Web;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using Conversion;
    
    
    public partial class AssetReminder : System.Web.UI.Page {
        #region Previously automatic properties
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        /// <summary>
        /// Typed view of Context.Profile; the explicit cast throws if the profile is not a
        /// DefaultProfile.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        #endregion

        /// <summary>
        /// Every request, postbacks included, runs the whole reminder run, so each page load sends
        /// mail again.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e) {
            CheckReminders();
        }
        
        public void CheckReminders() {
            // Commas at the ends are trimmed before splitting, so "db1,db2," gives two names; an
            // empty setting still gives one empty name, which is assigned and processed.
            string[] DatabaseName = ConfigurationManager.AppSettings["ReminderDatabase"].ToString().Trim(',').Split(',');
            if (DatabaseName.Length > 0) {
                for (int i = 0; i < DatabaseName.Length; i++) {
                    // Assigned before each SendReminder call so that call runs with this name in
                    // place; after the loop it keeps the last configured name.
                    Users.DatabaseName = DatabaseName[i];
                    SendReminder();
                }
            }
        }

        private void SendReminder() {
            FamsData fd = (FamsData)GetInstance.GetClass("Reminders");
            string company_pid = "", EmailId = "";
            string[] EMails;
            // Declared outside the company loop, so addresses collected for earlier companies stay
            // in the list; later companies loop over them too, but only addresses found in the
            // current company's rows get mail.
            ArrayList arrlst = new ArrayList();
            string EMailId = "",
                finalstr = "",
                tableStr = "",
                reminderDetails = "",
                reminderDate = "",
                refRemType = "",
                locationname = "";
            DataTable dtCompany = fd.SelectData("LoadCompany");
            if (dtCompany != null && dtCompany.Rows.Count > 0) {
                for (int i = 0; i < dtCompany.Rows.Count; i++) {
                    company_pid = C.Str(dtCompany.Rows[i]["company_pid"]);
                    // The request key is "AssetReminders|" plus the company id, and the result
                    // must hold at least three tables, since Tables[0] to Tables[2] are read
                    // without a count check.
                    DataSet ds = fd.SelectDataSet("AssetReminders" + "|" + company_pid);
                    if (ds != null) {
                        DataTable dt = ds.Tables[0];
                        DataTable dtEmail = ds.Tables[1];
                        DataTable dtRemainders = ds.Tables[2];
                        // Sender settings are always taken from row 0 of this table, so with no
                        // rows neither pass runs for this company.
                        if (dtEmail.Rows.Count > 0) {
                            if (dt != null && dt.Rows.Count > 0) {
                                for (int j = 0; j < dt.Rows.Count; j++) {

                                    EmailId = C.Str(dt.Rows[j]["emailid"]);
                                    // Each row's emailid is a comma list; end commas are trimmed,
                                    // and the Contains check below keeps each address once, so
                                    // "a,b," and "b" add only a and b.
                                    EMails = EmailId.Trim(',').Split(',');
                                    for (int ei = 0; ei < EMails.Length; ei++) {
                                        if (!arrlst.Contains(EMails[ei])) {
                                            arrlst.Add(EMails[ei]);
                                        }

                                    }
                                }

                                for (int TCount = 0; TCount < arrlst.Count; TCount++) {
                                    EMailId = C.Str(arrlst[TCount]);
                                    tableStr = "";
                                    // Rebuilds the table for one recipient by scanning every
                                    // reminder row and keeping those whose own address list
                                    // contains that recipient exactly.
                                    for (int ei = 0; ei < dt.Rows.Count; ei++) {
                                        DataRow dr = dt.Rows[ei];
                                        EmailId = C.Str(dr["emailid"]);
                                        // EMailId is the current recipient and EmailId is this
                                        // row's list; an empty recipient never matches.
                                        if (EMailId != "" && EmailId.Split(',').Contains(EMailId)) {
                                            refRemType = C.Str(dr["reminderdetails"]);
                                            reminderDate = C.Str(dr["reminder_date"]);
                                            reminderDetails= C.Str(dr["remindermaster_name"]);
                                            locationname = C.Str(dr["locationname"]);
                                            // Column order follows the header built below:
                                            // reminderdetails under Asset Code, reminder_date,
                                            // remindermaster_name under Reminder Type, then
                                            // locationname.
                                            tableStr = tableStr + "<tr><td>" + refRemType + "</td><td>" + reminderDate + "</td><td>" + reminderDetails+ "</td><td>" + locationname + "</td></tr>";
                                        }
                                    }
                                    // A recipient with no matching rows gets no mail.
                                    if (tableStr != "") {
                                        finalstr = "<table border='1'  cellpadding='2px' cellspacing='2px' ><tr><th>Asset Code</th><th>Reminder Date </th><th>Reminder Type</th><th>Location</th></tr>";
                                        finalstr = finalstr + tableStr;
                                        finalstr = finalstr + "</table>";
                                        // A new sender is built for every message from the same
                                        // first settings row.
                                        DispatchEmail dl = new DispatchEmail();
                                        dl.EmailID = C.Str(dtEmail.Rows[0]["emailid"]);
                                        dl.IsSSL = C.Bool(dtEmail.Rows[0]["isssl"]);
                                        dl.LoginUserId = C.Str(dtEmail.Rows[0]["loginuserid"]);
                                        dl.LoginPassword = C.Str(C.Str(dtEmail.Rows[0]["loginpassword"]));
                                        dl.SMTPServer = C.Str(dtEmail.Rows[0]["smtpserver"]);
                                        dl.PortNo = C.Int(dtEmail.Rows[0]["portno"]);
                                        dl.Exchange_Server_Type = C.Str(dtEmail.Rows[0]["Exchange_Server_Type"]);
                                        dl.Server_Type = C.Str(dtEmail.Rows[0]["Server_Type"]);
                                        dl.auto_discovery = C.Bool(dtEmail.Rows[0]["auto_discovery"]);
                                        dl.exchangeserverurl = C.Str(dtEmail.Rows[0]["exchangeserverurl"]);
                                        dl.ModuleInfo = "Assets Information";
                                        string sError = "";
                                        try {
                                            // The recipient is the To address and the configured
                                            // sender address is the From. Any exception is caught
                                            // here so one failed send does not stop the remaining
                                            // recipients or companies.
                                            dl.SendMail(EMailId, dl.EmailID, "", "", "Asset Reminder", finalstr, out sError);
                                        } catch (Exception) {
                                        }
                                    }
                                }
                            }
                            // The second pass runs after the first and independently of it, so an
                            // address can receive mail from both passes.
                            if (dt != null && dt.Rows.Count > 0 && dtRemainders != null && dtRemainders.Rows.Count > 0) {
                                // DataView.FindRows searches on the sort column and throws when no
                                // sort is set, so this must come before the lookups below.
                                dt.DefaultView.Sort = "remindertype";
                                for (int b = 0; b < dtRemainders.Rows.Count; b++) {
                                    // Reset for each user-list row, so each row's message holds
                                    // only the reminders for its own types.
                                    tableStr = "";
                                    // A list such as "T1,T2" gathers every reminder row whose
                                    // remindertype is T1, then those whose type is T2, into one
                                    // table.
                                    string URemainders = C.Str(dtRemainders.Rows[b]["remainderlist"]);
                                    EMails = URemainders.Split(',');
                                    if (EMails.Length > 0) {
                                        for (int i1 = 0; i1 < EMails.Length; i1++) {
                                            DataRowView[] rowView = dt.DefaultView.FindRows(C.Str(EMails[i1]));
                                            if (rowView.Length > 0) {
                                                for (int i2 = 0; i2 < rowView.Length; i2++) {
                                                    refRemType = C.Str(rowView[i2]["reminderdetails"]);
                                                    reminderDate = C.Str(rowView[i2]["reminder_date"]);
                                                    reminderDetails = C.Str(rowView[i2]["remindermaster_name"]);
                                                    locationname = C.Str(rowView[i2]["locationname"]);
                                                    tableStr = tableStr + "<tr><td>" + refRemType + "</td><td>" + reminderDate + "</td><td>" + reminderDetails + "</td><td>" + locationname + "</td></tr>";
                                                }
                                            }
                                        }
                                    }
                                    // finalstr is rebuilt only when rows were found; the send
                                    // below checks the same condition, so an earlier row's table
                                    // is never mailed with this row.
                                    if (tableStr != "") {
                                        finalstr = "<table border='1'  cellpadding='2px' cellspacing='2px' ><tr><th>Asset Code</th><th>Reminder Date </th><th>Reminder Type</th><th>Location</th></tr>";
                                        finalstr = finalstr + tableStr;
                                        finalstr = finalstr + "</table>";
                                    }
                                    
                                    // Every address in this row's useremailid list receives the
                                    // same table built from its reminder types.
                                    EmailId = C.Str(dtRemainders.Rows[b]["useremailid"]);
                                    EMails = EmailId.Trim(',').Split(',');
                                    foreach (string item in EMails) {
                                        EMailId = C.Str(item);
                                        if (tableStr!="") {
                                            DispatchEmail dl = new DispatchEmail();
                                            dl.EmailID = C.Str(dtEmail.Rows[0]["emailid"]);
                                            dl.IsSSL = C.Bool(dtEmail.Rows[0]["isssl"]);
                                            dl.LoginUserId = C.Str(dtEmail.Rows[0]["loginuserid"]);
                                            dl.LoginPassword = C.Str(C.Str(dtEmail.Rows[0]["loginpassword"]));
                                            dl.SMTPServer = C.Str(dtEmail.Rows[0]["smtpserver"]);
                                            dl.PortNo = C.Int(dtEmail.Rows[0]["portno"]);
                                            dl.Exchange_Server_Type = C.Str(dtEmail.Rows[0]["Exchange_Server_Type"]);
                                            dl.Server_Type = C.Str(dtEmail.Rows[0]["Server_Type"]);
                                            dl.auto_discovery = C.Bool(dtEmail.Rows[0]["auto_discovery"]);
                                            dl.exchangeserverurl = C.Str(dtEmail.Rows[0]["exchangeserverurl"]);
                                            dl.ModuleInfo = "Assets Information";
                                            string sError = "";
                                            try {
                                                dl.SendMail(EMailId, dl.EmailID, "", "", "Asset Reminder", finalstr, out sError);
                                            } catch (Exception) {
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
