using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using AssetExpert.Tests;
using Xunit;

// The web import utility (DataImportUtility.aspx, menu "Import Data") through the running site, logged in as the first
// company's admin: choose what to import, upload a workbook (read through the OleDb stand-in), map the sheet's columns
// in the grid, then the import step lands the rows through GetInstanceImport's classes.
[Collection("web")]
public class ImportUtilityTests
{
    const string P = "ctl00$ContentPlaceHolder1$ImportWizard$";

    class Site : WebSession.Browser
    {
        public Site() { AllFields = true; LogIn(WebSession.Password); }
        public string Post(Dictionary<string, string> values) { return PostBack(values); }
    }

    /// <summary>Goes through the wizard: type, workbook, mapping (each field mapped to the column of its name); gives the import step's page.</summary>
    static string Import(Site site, Dictionary<string, string> type, string workbook)
    {
        site.Get("DataImportUtility.aspx?pgID=49&lvl=1");
        type[P + "StartNavigationTemplateContainerID$StartNextButton"] = "Next";
        site.Post(type);
       
        site.Upload(new Dictionary<string, string> { { P + "btnUploadButton", "Upload" } }, P + "FileUploadControl", "book.xlsx", File.ReadAllBytes(workbook));
       
        site.Post(new Dictionary<string, string> { { P + "StepNavigationTemplateContainerID$StepNextButton", "Next" } });
       
        site.Post(new Dictionary<string, string> { { P + "StepNavigationTemplateContainerID$StepNextButton", "Next" } });
       
        Assert.Contains("DataImportStatus.aspx", site.Html);
        site.Get("DataImportStatus.aspx?pgID=49"); return site.Html;
    }

    [Fact]
    public void Masters_DepartmentsLand()
    {
        var site = new Site();
        string name = "Dept " + Guid.NewGuid().ToString("N").Substring(0, 8);
        string book = Xlsx.Write("Sheet1", new[] { "Department Name" }, new[] { name });
        Import(site, new Dictionary<string, string> { { P + "type", "rdoMasters" }, { P + "ddlMasters", "Department" } }, book);
        Assert.Equal(1L, Convert.ToInt64(WebSession.Scalar("select count(*) from tbl_department where departmentname = @p0", name)));
    }
}
