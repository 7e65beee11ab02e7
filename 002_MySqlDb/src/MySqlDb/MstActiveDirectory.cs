/*
 * Keeps Active Directory connection settings in tbl_activedirectory, scoped to the current company
 * through Users.CompanyId. Each operation takes a Hashtable whose Type entry selects the
 * statement. Text values pass through C.StrDBSafe and numbers through C.Int before they are
 * written into the SQL. The insert stamps the company id, and the delete, update and both selects
 * filter on it. Writes run through DAL.DataTier.UpdateDB and report their outcome via
 * DisplayMessage with the DataTier's error text.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Conversion;

namespace MySqlDb
{
    public class MstActiveDirectory : FamsData
    {
        /// <summary>
        /// Shared by every call on this instance; each call writes its error text into dtr.Err.
        /// </summary>
        DAL.DataTier dtr = new DAL.DataTier();
        string uni = "";
     
        /// <summary>
        /// Type must be InsertActiveDirectory. Portno and IsNested are converted to integers, and
        /// considernestedgroup stores IsNested as a number.
        /// </summary>
        public override int InsertData(object o)
        {
            Hashtable o1 = (Hashtable)o;
            string strsql = "";
            if (C.Str(o1["Type"]) == "InsertActiveDirectory")
            {
                strsql = @" insert into tbl_activedirectory(domaincontrollername, adschema, ipaddress,aplicablegroup,portno,considernestedgroup,company_fid,ldaptype,authenticationtype)
                           values ('" + C.StrDBSafe(o1["DomainController"]) + "','" + C.StrDBSafe(o1["Schema"]) + "','" + C.StrDBSafe(o1["IPAddress"]) + "','" + C.StrDBSafe(o1["ApplicableGroup"]) + "'," + C.Int(o1["Portno"]) + "," + C.Int(o1["IsNested"]) + ","+ Users.CompanyId + ",'" + C.StrDBSafe(o1["LdapType"]) + "','" + C.StrDBSafe(o1["AuthType"]) + "')";
            }

            int i = dtr.UpdateDB(strsql, out dtr.Err);
            if (i > 0)
            {
                DisplayMessage.ShowMessage(1, "Active Directory was successfully created.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
            }
            return 1;

        }

        /// <summary>
        /// Type ActiveDirectoryDelete with ID removes that row only if it belongs to the current
        /// company. An ID from another company affects no rows and takes the error branch.
        /// </summary>
        public override int DeleteData(object o)
        {
            Hashtable o1 = (Hashtable)o;
            string strsql = "";
            if (C.Str(o1["Type"]) == "ActiveDirectoryDelete")
            {
                strsql = "delete  from tbl_activedirectory where activedirectory_pid=" + C.Int(o1["ID"]) + " and " +
                        "  company_fid=" + Users.CompanyId + "";
            }
            int i = dtr.UpdateDB(strsql, out dtr.Err);
            if (i > 0)
            {
                DisplayMessage.ShowMessage(1, "Active Directory was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            }



            return i;
        }

        /// <summary>
        /// Type UpdateActiveDirectory rewrites every editable column of the row named by ID within
        /// the current company. Returns UpdateDB's count; 0 or less, including when no row of this
        /// company matches, takes the error branch.
        /// </summary>
        public override int UpdateData(object o)
        {
            Hashtable o1 = (Hashtable)o;
            string strsql = "";
            if (C.Str(o1["Type"]) == "UpdateActiveDirectory")
            {
                strsql = @" update tbl_activedirectory set 
                             domaincontrollername = '" + C.StrDBSafe(o1["DomainController"]) + @"', 
                            adschema = '" + C.StrDBSafe(o1["Schema"]) + @"',
                            ipaddress = '" + C.StrDBSafe(o1["IPAddress"]) + @"', 
                            aplicablegroup = '" + C.StrDBSafe(o1["ApplicableGroup"]) + @"',
                            ldaptype = '" + C.StrDBSafe(o1["LdapType"]) + @"',
                            authenticationtype = '" + C.StrDBSafe(o1["AuthType"]) + @"',
                            portno = " + C.Int(o1["Portno"]) + @", 
                            considernestedgroup = " + C.Int(o1["IsNested"]) + @" where activedirectory_pid = "
                            + C.Int(o1["ID"]) + " and company_fid = " + Users.CompanyId;

            }

            int i = dtr.UpdateDB(strsql, out dtr.Err);
            if (i > 0)
            {
                DisplayMessage.ShowMessage(1, "Active Directory was successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }
            return i;
        }

        /// <summary>
        /// Activedirectorylist returns all of the company's entries. ActiveDirectoryItem returns
        /// the row with ID, and an empty result if that row belongs to another company. Type values
        /// are matched case-sensitively.
        /// </summary>
        public override DataTable SelectData(object o)
        {

            string strSql = "";
            Hashtable h = (Hashtable)o;

            if (C.Str(h["Type"]) == "Activedirectorylist")
            {
                strSql = "select * from tbl_activedirectory where  company_fid=" + Users.CompanyId;
            }
            else if (C.Str(h["Type"]) == "ActiveDirectoryItem")
            {
                strSql = "Select * from tbl_activedirectory where activedirectory_pid=" + C.Int(h["ID"]) + " and company_fid = " + Users.CompanyId;
            }
            return dtr.ExecuteDataTable(strSql, out dtr.Err);

        }

    }
}
