/*
 * Authenticates a login against LDAP directory servers whose settings come from the database, then
 * picks the matching application user row. IsADUser loads server settings and user rows through
 * the "Login" data class. It binds with GetLDAPConnection using the first settings row, and if
 * that fails it retries with each user row's own server; it also accepts local rows by username
 * and password. GetLDAPConnection finds the account by SAMAccountName and, when a group list is
 * set, passes it to checkIfIsInGroup, which can walk parent groups through
 * FindParentGroupRecussive. GetGroupName, GetAuthtype and EscapeLdapFilterValue turn stored text
 * into the forms these calls need.
 */
using System;
using Conversion;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.DirectoryServices;
using System.Security.Principal;

  /// <summary>
  /// Holds no fields; each call works only from its arguments, the data class it loads and the
  /// directory it binds to.
  /// </summary>
  public class ActiveDirectory
{
    public ActiveDirectory()
	{
        	
	}    
     
    /// <summary>
    /// Function to check user with active directory.
    /// </summary>
    /// <param name="Hash">Hash table contain user specific parameter</param>
    /// <returns>return table with user record.</returns>
    public DataTable IsADUser(Hashtable Hash)
    {
        // Hash must carry Username and Password plus whatever the Login class selects on; the
        // returned DataSet must hold two tables, the first with directory server settings and the
        // second with candidate user rows.
        FamsData fdm = (FamsData)GetInstance.GetClass("Login");
        DataSet ds = fdm.SelectDataSet(Hash);
        DataTable UserAD = ds.Tables[0];
        DataTable User = ds.Tables[1];
        DataRow ResultUser = null;
        bool result=false;
        string Username = "";
        string Password = "";
        string ipaddress="";
        string applicablegroup="";
        bool Considernestedgroup=false;
        string portno = "";
        string ldaptype = "";
        string authenticationtype = "";
        DataTable ResultUserTable = new DataTable();
        // Clone copies only the column layout of the user table, so the caller gets a table with
        // the same columns and zero rows when nothing matches; a match adds exactly one row.
        ResultUserTable = User.Clone();

        // With no settings rows no check is made at all, not even against local passwords, and the
        // empty table is returned.
        if (UserAD.Rows.Count > 0)
        {

            DataRow dr = UserAD.Rows[0];
            Username = Conversion.C.Str(Hash["Username"]);
            Password = Conversion.C.Str(Hash["Password"]);
            ipaddress = Conversion.C.Str(dr["ipaddress"]);
            applicablegroup = Conversion.C.Str(dr["aplicablegroup"]);
            Considernestedgroup = Conversion.C.Bool(dr["considernestedgroup"]);
            portno = Conversion.C.Str(dr["portno"]);
            ldaptype = Conversion.C.Str(dr["ldaptype"]);
            authenticationtype = Conversion.C.Str(dr["authenticationtype"]);
            // The first settings row decides the first bind attempt; dr keeps that row so its
            // activedirectory_pid can be compared in the retry loop below.
            result = GetLDAPConnection(ipaddress, Username, Password, applicablegroup, Considernestedgroup, ldaptype, GetAuthtype(authenticationtype), portno);

            bool TempAD = false;
            if (result == true)
            {
                for (int i = 0; i < User.Rows.Count; i++)
                {
                    DataRow row = User.Rows[i];
                    // Rows with a negative useractivedirId are local accounts: the username is
                    // compared case-insensitively and the password exactly. Other rows are
                    // directory accounts matched on Adusername with a case-sensitive comparison,
                    // because the bind already accepted the credentials.
                    if (Conversion.C.Int(row["useractivedirId"]) < 0)
                    {
                        if (Conversion.C.Str(row["username"]).ToLower() == Username.ToLower() && Conversion.C.Str(row["password"]) == Password)
                        {
                            ResultUser = User.Rows[i];
                            ResultUserTable.ImportRow(ResultUser);
                            // The first matching row in table order wins.
                            return ResultUserTable;
                        }
                    }
                    else
                    {
                        TempAD = true;
                        if (Conversion.C.Str(row["Adusername"]) == Username)
                        {
                            ResultUser = User.Rows[i];
                            ResultUserTable.ImportRow(ResultUser);
                            return ResultUserTable;
                        }

                    }
                }
            }
            // Reached only when the first bind failed; a successful bind with no matching row
            // skips this block and returns the empty table.
            if (result == false)
            {
                for (int i = 0; i < User.Rows.Count; i++)
                {
                    DataRow dr1 = User.Rows[i];
                    // Local accounts can still log in here by username and password even though
                    // the directory rejected the credentials.
                    if (Conversion.C.Int(dr1["useractivedirId"]) < 0)
                    {
                        if (Conversion.C.Str(dr1["username"]).ToLower() == Username.ToLower() && Conversion.C.Str(dr1["password"]) == Password)
                        {
                            ResultUser = User.Rows[i];
                            ResultUserTable.ImportRow(ResultUser);
                            return ResultUserTable;
                        }
                    }
                    // Rows that point to the same settings as the first row are not tried again;
                    // any other row triggers a bind with that row's own server fields. Example:
                    // the first row's pid A fails, a user row with pid B binds, and that user row
                    // is returned without its username columns being compared.
                    string id = Conversion.C.Str(dr1["activedirectory_pid"]);
                    if(id != Conversion.C.Str(dr["activedirectory_pid"]))
                    {
                        Username = Conversion.C.Str(Hash["Username"]);
                        Password = Conversion.C.Str(Hash["Password"]);
                        ipaddress = Conversion.C.Str(dr1["ipaddress"]);
                        applicablegroup = Conversion.C.Str(dr1["aplicablegroup"]);
                        Considernestedgroup = Conversion.C.Bool(dr1["considernestedgroup"]);
                        portno = Conversion.C.Str(dr1["portno"]);
                        ldaptype = Conversion.C.Str(dr1["ldaptype"]);
                        authenticationtype = Conversion.C.Str(dr1["authenticationtype"]);
                        // A failed retry leaves result false and the loop moves to the next row,
                        // so one server may be tried once for each user row that references it.
                        result = GetLDAPConnection(ipaddress, Username, Password, applicablegroup, Considernestedgroup, ldaptype, GetAuthtype(authenticationtype), portno);
                        if (result == true)
                        {                            
                            ResultUser = User.Rows[i];
                            ResultUserTable.ImportRow(ResultUser);
                            return ResultUserTable;
                        }
                        
                    }
                }
            }
                
            

        }
        return ResultUserTable;
    }
    /// <summary>
    /// Function to check ldap connection
    /// </summary>
    /// <param name="Ipaddress">ipaddress</param>
    /// <param name="a_Username">username</param>
    /// <param name="a_Password">password</param>
    /// <param name="applicablegroup">grouplist</param>
    /// <param name="IsNestedGroup">ckeck for nestedgroup</param>
    /// <param name="LdapType">type of ldap i.e.  ldap such as ldap:// or ldaps://</param>
    /// <param name="Authtype">type of AuthenticationTypes like None, Secure, Encryption, SecureSocketsLayer, ReadonlyServer, FastBind, Signing, Sealing, Delegation, ServerBind</param>
    /// <param name="portno">port number</param>
    /// <returns>true or false</returns>
    public bool GetLDAPConnection(string Ipaddress,string a_Username, string a_Password,string applicablegroup,bool IsNestedGroup,string LdapType,AuthenticationTypes Authtype,string portno)
    {
        try
        {
            // An empty address means no server is configured, so no bind is attempted.
            if (Ipaddress == "")
                return false;
            string strLDAPpath = Ipaddress;        
            // A port is appended only when it converts to a positive number; address server with
            // port 636 gives server:636, while an empty or zero port leaves the scheme's default
            // port.
            if (Conversion.C.Int(portno) > 0)
            {
                strLDAPpath = strLDAPpath + ":" + portno;
            }       

            string strDN;
            string Path = string.Format(LdapType+"://{0}/rootDSE", strLDAPpath);
            //ldap://<servername>:<port>/dc=<reginal>,dc=<company>,dc=com,O=com
            using (DirectoryEntry entry1 = new DirectoryEntry(Path, a_Username, a_Password, Authtype))
            {
                strDN = entry1.Properties["defaultNamingContext"].Value.ToString();
                Path = string.Format(LdapType+"://{0}/{1}", strLDAPpath, strDN);
            }

            // The second entry points at the domain root so the searcher covers the whole domain
            // with the same credentials and authentication flags.
            DirectoryEntry entry = new DirectoryEntry(Path, a_Username, a_Password, Authtype);           
            
            DirectorySearcher searcher = new DirectorySearcher(entry);
            // The username is escaped before going into the filter, so characters such as * or (
            // match literally instead of changing the filter.
            searcher.Filter = string.Format("(SAMAccountName={0})", EscapeLdapFilterValue(a_Username));
            SearchResult result = searcher.FindOne();
            // No account with that SAMAccountName gives false even though the bind succeeded.
            if (result != null)
            {
                // An empty group list accepts any found account; otherwise group membership
                // decides.
                if (applicablegroup != "")
                return checkIfIsInGroup(applicablegroup, result, entry, IsNestedGroup);
                else
                    return true;
            }
         
        }
        catch (Exception)
        {
            // Every exception, whether from the bind, the search or the group checks, is reported
            // as a failed login.
            return false;
        }
        return false;
    }

    /// <summary>
    /// function for checking the group
    /// </summary>
    /// <param name="applicablegroup">applicable groups</param>
    /// <param name="result">aduser</param>
    /// <param name="entry">domain entry</param>
    /// <param name="IsNestedGroup">nested group</param>
    /// <returns></returns>
    public bool checkIfIsInGroup(string applicablegroup, SearchResult result, DirectoryEntry entry , bool IsNestedGroup)
    {
        // tokenGroups is a constructed attribute that the directory returns only on request, so
        // RefreshCache must load it before Properties can be read; each value is the binary SID of
        // a group the user belongs to.
        DirectoryEntry user = result.GetDirectoryEntry();

        user.RefreshCache(new string[] { "tokenGroups" });

        foreach (byte[] resultBytes in user.Properties["tokenGroups"])
        {
            SecurityIdentifier mySID = new SecurityIdentifier(resultBytes, 0);

            // The token holds only SIDs, so each one is looked up under the domain entry to get
            // the group's distinguished name; SIDs with no matching object are skipped.
            DirectorySearcher deSearch = new DirectorySearcher(entry);
            deSearch.Filter = "(objectSid=" + mySID.Value + ")";
            deSearch.PropertiesToLoad.Add("distinguishedName");
            SearchResult groupResult = deSearch.FindOne();
            if (groupResult != null)
            {
                string group = GetGroupName((string)groupResult.Properties["distinguishedName"][0]);
                // applicablegroup is a comma-separated list of names. Wrapping both sides in
                // commas makes the match whole-name and case-insensitive: Admins,Finance becomes
                // ,admins,finance, which contains ,finance, but not ,fin,. Spaces after the commas
                // become part of the names.
                if (Conversion.C.Str("," + applicablegroup + ",").ToLower().Contains("," + group.ToLower() + ","))
                {
                    return true;
                }
                // Without the nested flag only groups in the token count; with it, each token
                // group's parents are also searched before moving on to the next SID.
                if (IsNestedGroup)
                {
                    if (FindParentGroupRecussive(applicablegroup, group, entry))
                    {
                        return true;
                    }
                }

            }
        }
        return false;
    }
    /// <summary>
    /// function for checking the group for recussive
    /// </summary>
    /// <param name="applicablegroup">applicable groups</param>
    /// <param name="Group">aduser groups</param>
    /// <param name="entry">domain entry</param>
    /// <returns></returns>
    public bool FindParentGroupRecussive(string applicablegroup,string Group,DirectoryEntry entry)
    {
        // Starts the walk with an empty visited set that ignores case, matching how group names
        // are compared.
        return FindParentGroupRecussive(applicablegroup, Group, entry, new HashSet<string>(StringComparer.OrdinalIgnoreCase));
    }

    private bool FindParentGroupRecussive(string applicablegroup, string Group, DirectoryEntry entry, HashSet<string> visited)
    {
        // A group already seen returns false, which stops loops when groups are members of each
        // other and avoids repeat work on shared parents.
        if (!visited.Add(Group))
            return false;
        // The group is found by its escaped common name, and only memberof is loaded; it holds the
        // distinguished names of its parent groups.
        DirectorySearcher groupSearch = new DirectorySearcher(entry, "(&(objectcategory=group)(cn=" + EscapeLdapFilterValue(Group) + "))", new string[] { "memberof" });

        SearchResult groupResult = groupSearch.FindOne();

        // Works depth first: each parent is tested against the list and, if not listed, its own
        // parents are searched before the next sibling. Exceptions raised here propagate to the
        // caller.
        foreach (string groupmember in groupResult.Properties["memberof"])
        {
            string group = GetGroupName(groupmember);
            if (Conversion.C.Str("," + applicablegroup + ",").ToLower().Contains("," + group.ToLower() + ","))
            {
                return true;
            }
            else if (FindParentGroupRecussive(applicablegroup, group, entry, visited))
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// function for escaping a value used inside an ldap search filter
    /// </summary>
    /// <param name="value">filter value</param>
    /// <returns>escaped value</returns>
    private static string EscapeLdapFilterValue(string value)
    {
        // Null passes through unchanged.
        if (value == null)
            return value;
        StringBuilder escaped = new StringBuilder();
        // Only backslash, asterisk, both parentheses and NUL are replaced, each by a backslash and
        // its two-digit hex code. Each character is handled once, so the backslashes added here
        // are never escaped again. Example: a*(b) becomes a\2a\28b\29.
        foreach (char ch in value)
        {
            switch (ch)
            {
                case '\\':
                    escaped.Append("\\5c");
                    break;
                case '*':
                    escaped.Append("\\2a");
                    break;
                case '(':
                    escaped.Append("\\28");
                    break;
                case ')':
                    escaped.Append("\\29");
                    break;
                case '\0':
                    escaped.Append("\\00");
                    break;
                default:
                    escaped.Append(ch);
                    break;
            }
        }
        return escaped.ToString();
    }
    /// <summary>
    /// function for Get the group name
    /// </summary>
    /// <param name="group">group string</param>
    /// <returns>group</returns>
    public string GetGroupName(string group)
    {
        // Keeps the value of the first component of a distinguished name, so
        // CN=Finance,OU=Groups,DC=example,DC=com gives Finance. A first component without = makes
        // GetValue(1) throw.
        group = group.Split(',').GetValue(0).ToString();
        group = group.Split('=').GetValue(1).ToString();
        return group;
    }
    /// <summary>
    /// function for getting the enum value of the authentication types
    /// </summary>
    /// <param name="AuthType">string of Authentication Type</param>
    /// <returns>AuthenticationTypes</returns>
    public AuthenticationTypes GetAuthtype(string AuthType)
    {
        // The stored text is compared, case-sensitively, with each enum member passed through
        // Conversion.C.Str, and the first equal member is returned. Text that matches none of
        // them, such as a misspelled name, falls through to Signing.
        if (AuthType == Conversion.C.Str(AuthenticationTypes.Anonymous))
        {
            return AuthenticationTypes.Anonymous;
        }
        else if (AuthType == Conversion.C.Str(AuthenticationTypes.Delegation))
        {
            return AuthenticationTypes.Delegation;
        }
        else if (AuthType == Conversion.C.Str(AuthenticationTypes.Encryption))
        {
            return AuthenticationTypes.Encryption;
        }
        else if (AuthType == Conversion.C.Str(AuthenticationTypes.FastBind))
        {
            return AuthenticationTypes.FastBind;
        }
        else if (AuthType == Conversion.C.Str(AuthenticationTypes.None))
        {
            return AuthenticationTypes.None;
        }
        else if (AuthType == Conversion.C.Str(AuthenticationTypes.ReadonlyServer))
        {
            return AuthenticationTypes.ReadonlyServer;
        }
        else if (AuthType == Conversion.C.Str(AuthenticationTypes.Sealing))
        {
            return AuthenticationTypes.Sealing;
        }
        else if (AuthType == Conversion.C.Str(AuthenticationTypes.Secure))
        {
            return AuthenticationTypes.Secure;
        }
        else if (AuthType == Conversion.C.Str(AuthenticationTypes.Encryption))
        {
            return AuthenticationTypes.Encryption;
        }
        else if (AuthType == Conversion.C.Str(AuthenticationTypes.ServerBind))
        {
            return AuthenticationTypes.ServerBind;
        }
        return AuthenticationTypes.Signing;
    }
   
}
