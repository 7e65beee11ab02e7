/*
 * Tests, over HTTP, that rights saved on AssignRights.aspx decide which buttons a page renders.
 * They log in as the only user of a company made for them. Company() makes the company and reads
 * that user's role id, and LogIn() gives a freshly logged-in Browser. Each test reads a page's
 * RightsManager1 value and posts it to AssignRights.aspx, with a role picked through ddlRoles. It
 * then saves the grid and checks the page or the grid's ticked keys. Rows changed in tbl_rights or
 * tbl_pages are put back in finally blocks, so a failed assertion does not leave the role's rights
 * changed for the next run.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using MySql.Data.MySqlClient;
using Xunit;
using static AssetExpert.Tests.WebSession;

/// <summary>
/// Control rights over HTTP: Ctrl+Alt+R on a page opens AssignRights.aspx, which takes the page's RightsManager1
/// list (rightsMgr.js); the boxes left unticked for a role hide those buttons from its users.
/// </summary>
public class ControlRightsTests
{
    /// <summary>
    /// P is the content placeholder's naming prefix, which __EVENTTARGET values carry in full.
    /// UserName and Pwd belong to the only user that Company() creates.
    /// </summary>
    const string P = "ctl00$ContentPlaceHolder1$", UserName = "rightsclerk", Pwd = "rights-Rpw";

    /// <summary>A company of this test's own, made by sp_company with its one user (role "Clerk"); gives its id and the role's.</summary>
    static int[] Company()
    {
        // OwnCompany gives the new company's id; its one user is made with the role "Clerk".
        int co = OwnCompany("RIGHTSCO", UserName, Pwd, "Clerk");
        // The result is always two ids: index 0 is the company and index 1 is the user's role, as
        // the tests use co[0] and co[1].
        return new[] { co, Convert.ToInt32(Scalar("select usertype_id_fk from tbl_usermaster where username=@p0 and company_fid=@p1", UserName, co)) };
    }

    static Browser LogIn(int company)
    {
        // Each call builds a new Browser and logs in again, so a later call does not reuse the
        // earlier session.
        var b = new Browser { Prefix = P };
        b.LogInAs(UserName, Pwd, company);
        return b;
    }

    [Fact]
    public void SubmitLeftUntickedOnAssignRightsIsHiddenFromTheRole()
    {
        int[] co = Company();
        const string page = "AddDepartment.aspx?type=A&pgID=23&lvl=1";
        try
        {
            var site = LogIn(co[0]);
            // Precondition: before any rights rows exist for the role, Submit is rendered; without
            // this, the final DoesNotContain would prove nothing.
            Assert.Contains("name=\"" + P + "btnSubmit\"", site.Get(page));
            // Ctrl+Alt+R: window.open("AssignRights.aspx"), which copies its opener's RightsManager1 field into its own
            string controls = HttpUtility.HtmlDecode(Regex.Match(site.Html, "name=\"" + Regex.Escape(P) + "RightsManager1\"[^>]*value=\"([^\"]*)\"").Groups[1].Value);
            // controls is the RightsManager1 value attribute, HTML-decoded as a browser would
            // submit it. AssignRights.aspx is fetched so the following postbacks go to its form.
            site.Get("AssignRights.aspx");
            // Setting __EVENTTARGET to ddlRoles makes this the dropdown's autopostback, which
            // loads the grid for the clerk's own role.
            site.PostBack(new Dictionary<string, string> { { "RightsManager1", controls }, { "ddlRoles", co[1].ToString() }, { "__EVENTTARGET", P + "ddlRoles" } });
            // The grid must list the Submit control before it can be left unticked.
            Assert.Contains(">Submit<", site.Html);
            // Save posts the grid state as the page's script would post it, with the btnSubmit row
            // present but not ticked, so the role's rights leave Submit out.
            site.PostBack(new Dictionary<string, string> { { "RightsManager1", controls }, { "btnSubmit", "Save" },
                { "GridExtender1", "dgData||N%%Submit%%%%Button%%Hidden%%datakey:btnSubmit%%false|PostData|dgData{####,}" } });
            Assert.Contains("Rights was successfuly applied.", site.Html);

            // A second login reads the role's rights afresh; Submit must no longer be rendered for
            // this user.
            Assert.DoesNotContain("name=\"" + P + "btnSubmit\"", LogIn(co[0]).Get(page));
        }
        finally
        {
            // Runs even if an assertion failed, removing every rights row of the role so the page
            // shows Submit again.
            Scalar("delete from tbl_rights where usertype_id_fk=@p0", co[1]);
        }
    }

    [Fact]
    public void PageIdMinusOneGivesNoAddRightTheRoleLacks()
    {
        int[] co = Company();
        // Removes "|role|" from page 23's addright list, leaving one "|" in its place; for
        // example, "|3|7|" with role 7 becomes "|3|".
        Scalar("update tbl_pages set addright=replace(addright, concat('|', @p0, '|'), '|') where page_id=23", co[1]);
        try
        {
            var site = LogIn(co[0]);
            // With the add right gone, Submit is hidden on the page's own id.
            Assert.DoesNotContain("name=\"" + P + "btnSubmit\"", site.Get("AddDepartment.aspx?type=A&pgID=23&lvl=1"));
            // pgID=-1 must not give the right back either.
            Assert.DoesNotContain("name=\"" + P + "btnSubmit\"", site.Get("AddDepartment.aspx?type=A&pgID=-1&lvl=1"));
        }
        finally
        {
            // Appends the role again; an empty or null list starts from "|", so "" becomes "|7|"
            // and "|3|" becomes "|3|7|".
            Scalar("update tbl_pages set addright=concat(ifnull(nullif(addright, ''), '|'), @p0, '|') where page_id=23", co[1]);
        }
    }

    [Fact]
    public void AssignRightsTicksTheRoleChosenNotTheUsersOwn()
    {
        int[] co = Company();
        // Creates the Viewer role only when the company has none, so a rerun reuses it.
        if (Convert.ToInt32(Scalar("select count(*) from tbl_usertypes where company_fid=@p0 and usertype='Viewer'", co[0])) == 0)
            Scalar("insert into tbl_usertypes(company_fid, usertype) values(@p0, 'Viewer')", co[0]);
        // Kept as a string because it is posted as the ddlRoles value and later passed to the
        // delete.
        string viewer = Scalar("select usertype_id_pk from tbl_usertypes where company_fid=@p0 and usertype='Viewer'", co[0]).ToString();
        try
        {
            var site = LogIn(co[0]);
            site.Get("AddDepartment.aspx?type=A&pgID=23&lvl=1");
            string controls = HttpUtility.HtmlDecode(Regex.Match(site.Html, "name=\"" + Regex.Escape(P) + "RightsManager1\"[^>]*value=\"([^\"]*)\"").Groups[1].Value);
            site.Get("AssignRights.aspx");
            // Picking the Viewer role loads its grid; the next post saves it with Submit left
            // unticked.
            site.PostBack(new Dictionary<string, string> { { "RightsManager1", controls }, { "ddlRoles", viewer }, { "__EVENTTARGET", P + "ddlRoles" } });
            site.PostBack(new Dictionary<string, string> { { "RightsManager1", controls }, { "btnSubmit", "Save" },
                { "GridExtender1", "dgData||N%%Submit%%%%Button%%Hidden%%datakey:btnSubmit%%false|PostData|dgData{####,}" } });
            // opened again, the Viewer's Submit, left unticked, shows unticked; the user's own role (no rights rows) has it ticked
            site.Get("AssignRights.aspx");
            // The page is opened again and the Viewer picked once more, so the grid is rebuilt
            // from the saved rows.
            site.PostBack(new Dictionary<string, string> { { "RightsManager1", controls }, { "ddlRoles", viewer }, { "__EVENTTARGET", P + "ddlRoles" } });
            // SelectedKeys on the grid lists the ticked controls; for the Viewer, it must lack
            // btnSubmit.
            Assert.DoesNotContain("btnSubmit", Regex.Match(site.Html, "SelectedKeys=\"([^\"]*)\"").Groups[1].Value);
            // Switching to the clerk's own role, which has no rights rows, must show Submit
            // ticked.
            site.PostBack(new Dictionary<string, string> { { "RightsManager1", controls }, { "ddlRoles", co[1].ToString() }, { "__EVENTTARGET", P + "ddlRoles" } });
            Assert.Contains("btnSubmit", Regex.Match(site.Html, "SelectedKeys=\"([^\"]*)\"").Groups[1].Value);
        }
        finally
        {
            // Deletes only the Viewer's rights rows; the Viewer role itself stays for later runs.
            Scalar("delete from tbl_rights where usertype_id_fk=@p0", viewer);
        }
    }
}
