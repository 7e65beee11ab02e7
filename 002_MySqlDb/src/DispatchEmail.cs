/*
 * Sends an HTML email through System.Net.Mail, but only when Server_Type is blank or "SMTP" in any
 * letter case. A caller sets the server, port, SSL flag, login and password properties, then calls
 * SendMail. The short overload forwards to the full one with no attachments. The full one builds a
 * MailMessage, configures an SmtpClient from the properties and reports the outcome twice: as the
 * bool return and as the out message. HshCCBCC is separate from the send path; it keeps one
 * dictionary in the ASP.NET session, so every instance used within the same session shares it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Net.Mail;

public class DispatchEmail
    {

        #region Variables

        private string emailID;
        private string smtpServer;
        private string loginUserId;
        private string loginPassword;
        private bool isSSL;
        private int portNo;
        private string Exchangeserverurl;
        private string ExchangeServerType;
        private string ServerType;
        private bool autodiscovery;
        private int emailConfigId;

        private string moduleinfo;

        #endregion

        #region Properties

        public string EmailID
        {
            get { return this.emailID; }
            set { emailID = value; }
        }

        public string SMTPServer
        {
            get { return this.smtpServer; }
            set { smtpServer = value; }
        }

        public string LoginUserId
        {
            get { return this.loginUserId; }
            set { loginUserId = value; }
        }

        public string LoginPassword
        {
            get { return this.loginPassword; }
            set { loginPassword = value; }
        }

        public bool IsSSL
        {
            get { return this.isSSL; }
            set { isSSL = value; }
        }


        public int PortNo
        {
            get { return this.portNo; }
            set { portNo = value; }
        }

        public string  exchangeserverurl
        {
            get { return this.Exchangeserverurl; }
            set { Exchangeserverurl = value; }
        }

        public string Exchange_Server_Type
        {
            get { return this.ExchangeServerType; }
            set { ExchangeServerType = value; }
        }

        public string Server_Type
        {
            get { return this.ServerType; }
            set { ServerType = value; }
        }

        public Boolean auto_discovery
        {
            get { return this.autodiscovery; }
            set { autodiscovery = value; }
        }

    

        public int EmailConfigID
        {
            get { return this.emailConfigId; }
            set { emailConfigId = value; }
        }

        public string ModuleInfo
        {
            get { return this.moduleinfo; }
            set { moduleinfo = value; }
        }

        /// <summary>
        /// Creates the dictionary lazily under the session key "HshCCBCC". If that slot is empty or
        /// holds anything other than a Dictionary&lt;string, string&gt;, it is replaced with a new
        /// empty one. It can only be read during a request that has session state, because it goes
        /// through HttpContext.Current.Session.
        /// </summary>
        public Dictionary<string, string> HshCCBCC
        {
            get
            {
                if (!(HttpContext.Current.Session["HshCCBCC"] is Dictionary<string, string>))
                {
                    HttpContext.Current.Session["HshCCBCC"] = new Dictionary<string, string>();
                }

                return (Dictionary<string, string>)HttpContext.Current.Session["HshCCBCC"];
            }
        }

        #endregion


        #region Method(s)
        /// <summary>
        /// Blank strings here make the Server_Type == "" test in SendMail pass, so a fresh instance
        /// takes the SMTP path. A PortNo of 0 makes SendMail use port 25. EmailConfigID and
        /// ModuleInfo keep their defaults, 0 and null.
        /// </summary>
        public DispatchEmail()
        {
            emailID = string.Empty;
            smtpServer = string.Empty;
            loginUserId = string.Empty;
            loginPassword = string.Empty;
            isSSL = false;
            portNo = 0;

            auto_discovery=false;
            exchangeserverurl= String.Empty;
            Exchange_Server_Type = String.Empty;
            Server_Type = String.Empty;
            
        }

        /// <summary>
        /// Passes hasAttachment false and an empty array, so the full overload's attachment loops
        /// add nothing.
        /// </summary>
        public bool SendMail(string mailTo, string mailFrom, string mailCC, string mailBCC
          , string mailSubject, string mailBody, out string responseMsg)
        {
            responseMsg = "";
            string[] strAttachments = new string[] { };
            return SendMail(mailTo, mailFrom, mailCC, mailBCC, mailSubject, mailBody, false, strAttachments, out responseMsg);
        }





        public bool SendMail(string mailTo, string mailFrom, string mailCC, string mailBCC
        ,string mailSubject, string mailBody, bool hasAttachment, string[] arrAttachments, out string responseMsg)
        {

            // Collects the non-blank paths into a list that ends with a comma; for example
            // {"a.pdf", " ", "b.txt"} gives "a.pdf,b.txt,".
            string Attachments = "";
            if (hasAttachment)
            {
                for (int i = 0; i < arrAttachments.Length; i++)
                {
                    if (arrAttachments[i].Trim() != "")
                    {
                       Attachments = Attachments+arrAttachments[i]+",";
                    }

                }

            }

            responseMsg = "";
            // ToUpper makes the test case-insensitive, so "smtp" also matches. Any other type
            // skips the whole block and reaches the final return true with responseMsg still "".
            if (Server_Type == "" || Server_Type.ToUpper() == "SMTP")
            {
                if (mailTo.Contains("|"))
                {
                    mailTo = mailTo.Split('|')[0];
                }
                MailMessage mailMessage = new MailMessage();

                mailMessage.To.Add(new MailAddress(mailTo.Trim()));
                mailMessage.From = new MailAddress(mailFrom.Trim());
                mailMessage.Subject = mailSubject.Trim();
                mailMessage.ReplyTo = new MailAddress(mailFrom.Trim());
                mailMessage.Priority = MailPriority.Normal;

                if (mailCC != "")
                {
                    string[] strCCAddress = mailCC.Split(new String[] { ";", "," }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < strCCAddress.Length; i++)
                    {
                        if(Conversion.C.Str(strCCAddress[i].Trim()).IndexOf("@") !=-1)
                        {
                        mailMessage.CC.Add(new MailAddress(strCCAddress[i].Trim()));
                        }
                    }
                }
                if (mailBCC != "")
                {
                    // Uses the same splitting and "@" test as the CC list.
                    string[] strBCCAddress = mailBCC.Split(new string[] { ";", "," }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < strBCCAddress.Length; i++)
                    {
                        if (Conversion.C.Str(strBCCAddress[i].Trim()).IndexOf("@") != -1)
                        {
                            mailMessage.Bcc.Add(new MailAddress(strBCCAddress[i].Trim()));
                        }
                    }
                }
                mailMessage.Body = mailBody.Trim();
                // The trimmed body is always sent as HTML, never as plain text.
                mailMessage.IsBodyHtml = true;

                if (hasAttachment)
                {
                    for (int i = 0; i < arrAttachments.Length; i++)
                    {
                        // Each non-blank path is opened as an Attachment. This also happens
                        // outside the try, so a missing file throws to the caller.
                        if (arrAttachments[i].Trim() != "")
                        {
                            System.Net.Mail.Attachment attachment = new System.Net.Mail.Attachment(arrAttachments[i]); 
                            mailMessage.Attachments.Add(attachment);

                        }

                    }

                }

                SmtpClient smtpClient = new SmtpClient();

                String SMTPServerNew = Conversion.C.Str(SMTPServer);
                if (SMTPServerNew != "")
                {

                    smtpClient.Host = SMTPServer;

                    // A PortNo of 0 means port 25, so 0 works as "not set". When SMTPServer is
                    // blank, the port stays at SmtpClient's default.
                    if (PortNo == 0)
                    {
                        smtpClient.Port = 25;
                    }
                    else
                    {
                        smtpClient.Port = PortNo;
                    }

                }
                else
                {

                    smtpClient.Host = "";
                }

                smtpClient.Host = SMTPServer;
                smtpClient.EnableSsl = IsSSL;

                // The stored LoginPassword goes through Conversion.C.Decrypt, and the result is
                // paired with LoginUserId. UseDefaultCredentials is turned off so that only these
                // explicit credentials are offered to the server.
                string decryptedPassword = Conversion.C.Decrypt(LoginPassword);
                System.Net.NetworkCredential networkCredential = new System.Net.NetworkCredential(LoginUserId, decryptedPassword);
                smtpClient.UseDefaultCredentials = false;
                smtpClient.Credentials = networkCredential;
                smtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;
                // DefaultWebProxy is static, so this assignment affects every WebRequest in the
                // application domain, not just this send.
                System.Net.WebRequest.DefaultWebProxy = AppManager.GetProxy();
                try
                {
                    smtpClient.Send(mailMessage);
                    responseMsg = "Mail Sent.";
                }
                catch (SmtpFailedRecipientsException smtpExcep)
                {
                    responseMsg = smtpExcep.Message;
                    for (int a = 0; a < smtpExcep.InnerExceptions.Length; a++)
                    {
                        System.Net.Mail.SmtpStatusCode status = smtpExcep.InnerExceptions[a].StatusCode;
                        String innerMessage = "";

                        if (smtpExcep.InnerExceptions[a].InnerException != null)
                        {
                            innerMessage = smtpExcep.InnerExceptions[a].InnerException.Message;
                        }

                        responseMsg = responseMsg + " ; " + smtpExcep.InnerExceptions[a].FailedRecipient + " " + innerMessage;

                    }
                    return false;
                }
                catch (SmtpException smtpCatch)
                {
                    String innerMessage = "";
                    if (smtpCatch.InnerException != null)
                    {
                        innerMessage = smtpCatch.InnerException.Message;
                    }
                    // Joins the status code, the message and any inner message with ":\r\n"
                    // between them, and the send reports false.
                    responseMsg = Conversion.C.Str(smtpCatch.StatusCode) + ":\r\n" + Conversion.C.Str(smtpCatch.Message) + ":\r\n" + innerMessage;
                    return false;
                }
                catch (Exception exCatch)
                {
                    // Catches any other failure during Send, appends the inner message when there
                    // is one and returns false.
                    responseMsg = exCatch.Message + "\r\n" + ((exCatch.InnerException != null) ? exCatch.InnerException.Message : "");
                    return false;
                }           
            }

            // Reached after a successful send, and also when the server type was not SMTP and
            // nothing was sent.
            return true;
        }


        #endregion



    }
