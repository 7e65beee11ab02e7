using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;
using static AssetExpert.Tests.WebSession;

namespace AssetExpert.Tests
{
    /// <summary>
    /// "Verify Database" (UpdateDB.aspx) on the site test.sh starts: it compares the live schema with
    /// the shipped mysql.db snapshot and reloads the menu from mymenu.xml (Pages.UpdateData), the way
    /// start.sh fills a new database.
    /// </summary>
    public class VerifyDbTests
    {
        [Fact]
        public void VerifyDatabaseBringsBackARemovedMenuPageForTheAdminAndFindsTheSchemaUpToDate()
        {
            Scalar("delete from tbl_pages where page_id=117");      // Change Password
            var b = new Browser();
            b.LogIn(Password);
            Assert.False(b.OnLogin, b.Url);
            b.Get("UpdateDB.aspx?pgID=120");
            b.PostBack(new Dictionary<string, string> { { "ctl00$ContentPlaceHolder1$btnVerify", "Verify Database" } });

            Assert.Contains("Database verified successfully.", b.Html);
            // the change script the page shows: none, the schema matches mysql.db
            Assert.Equal("", Regex.Match(b.Html, "<textarea[^>]*>(.*?)</textarea>", RegexOptions.Singleline).Groups[1].Value.Trim());
            object adminRole = Scalar("select usertype_id_fk from tbl_usermaster inner join tbl_company on company_pid=company_fid"
                + " where companycode='DEMO' and username='Admin'");
            Assert.Contains("|" + adminRole + "|", Convert.ToString(Scalar("select usertype from tbl_pages where page_id=117 and url='ChangePwd.aspx'")));
        }

        [Fact]
        public void VerifyDatabaseWorksOnTheSignedInDatabaseWhenTheAddressNamesAnother()
        {
            var b = new Browser();
            b.LogIn(Password);
            b.Get("UpdateDB.aspx?pgID=120&Database=" + Database + "_copy");
            b.PostBack(new Dictionary<string, string> { { "ctl00$ContentPlaceHolder1$btnVerify", "Verify Database" } });
            Assert.Contains("Database verified successfully.", b.Html);
        }

        [Fact]
        public void VerifyDatabaseOfSqlServerReportsItsFailureAndNotSuccess()
        {
            var b = new Browser();
            b.LogIn(Password);
            b.Get("UpdateDB.aspx?pgID=120&DB=mssql");      // no mssql.db snapshot ships
            b.PostBack(new Dictionary<string, string> { { "ctl00$ContentPlaceHolder1$btnVerify", "Verify Database" } });
            Assert.DoesNotContain("Database verified successfully.", b.Html);
            Assert.Matches("showActionMessage\\(&#39;[^&]*mssql\\.db", b.Html);
        }
    }
}
