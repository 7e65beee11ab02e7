using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Hosting;
using Xunit;

// Drives the Telerik.Web.UI replacement in a real ASP.NET page (markup with the telerik tag
// prefix, as 002's pages use it), hosted in-process and posted back like a browser would.
public class TelerikTests
{
    /// <summary>
    /// 25 rows, where asset_pid is i x 10 and assetcode is "A" + i. At 10 rows a page, page one
    /// shows A1..A10 and the third page shows A21..A25. The checked A12 and A14 carry the keys 120
    /// and 140.
    /// </summary>
    const string Markup = @"<%@ Page Language=""C#"" %>
<script runat=""server"">
void dgData_NeedDataSource(object s, Telerik.Web.UI.GridNeedDataSourceEventArgs e) {
  var t = new System.Data.DataTable(); t.Columns.Add(""asset_pid"", typeof(int)); t.Columns.Add(""assetcode"");
  for (int i = 1; i <= 25; i++) t.Rows.Add(i * 10, ""A"" + i);
  dgData.DataSource = t;
}
void RadToolBar1_ButtonClick(object s, Telerik.Web.UI.RadToolBarEventArgs e) {
  if (((Telerik.Web.UI.RadToolBarButton)e.Item).CommandName == ""EX"") {
    dgData.ExportSettings.IgnorePaging = true;
    dgData.ExportSettings.OpenInNewWindow = true;
    dgData.ExportSettings.Excel.Format = Telerik.Web.UI.GridExcelExportFormat.ExcelML;
    dgData.ExportSettings.FileName = ""assets"";
    dgData.MasterTableView.ExportToExcel();
  }
  string ids = """";
  for (int i = 0; i < dgData.SelectedItems.Count; i++)
    ids += dgData.MasterTableView.DataKeyValues[dgData.SelectedItems[i].ItemIndex][dgData.MasterTableView.ClientDataKeyNames[0]] + "","";
  lbl.Text = ((Telerik.Web.UI.RadToolBarButton)e.Item).CommandName + "":"" + ids;
}
</script>
<html><body><form id=""form1"" runat=""server""><asp:Label ID=""lbl"" runat=""server"" />
<telerik:RadGrid ID=""dgData"" runat=""server"" AllowPaging=""true"" PageSize=""10"" AutoGenerateColumns=""false"" OnNeedDataSource=""dgData_NeedDataSource"">
 <MasterTableView ClientDataKeyNames=""asset_pid"" CommandItemDisplay=""Top"">
  <CommandItemTemplate>
   <telerik:RadToolBar ID=""RadToolBar1"" runat=""server"" OnButtonClick=""RadToolBar1_ButtonClick""><Items>
    <telerik:RadToolBarButton Text=""Delete"" CommandName=""D"" /><telerik:RadToolBarButton Text=""Excel"" CommandName=""EX"" />
   </Items></telerik:RadToolBar>
  </CommandItemTemplate>
  <Columns>
   <telerik:GridClientSelectColumn UniqueName=""SelectColumn"" />
   <telerik:GridBoundColumn DataField=""assetcode"" HeaderText=""Asset Code"" />
  </Columns>
 </MasterTableView>
</telerik:RadGrid></form></body></html>";

    /// <summary>
    /// CreateApplicationHost creates this in the ASP.NET application's own domain. Calls reach it
    /// across the domain boundary, so the type must also be loadable from the site's bin.
    /// </summary>
    public class Host : MarshalByRefObject
    {
        public string Process(string page, string post)
        {
            StringWriter sw = new StringWriter();
            // The response body and the headers written by SendUnknownResponseHeader both end up
            // in one string.
            HttpRuntime.ProcessRequest(new Request(page, sw, post));
            return sw.ToString();
        }
    }

    class Request : SimpleWorkerRequest
    {
        readonly byte[] body;
        readonly TextWriter output;
        public Request(string page, TextWriter output, string post) : base(page, "", output)
        { this.output = output; body = post == null ? null : Encoding.UTF8.GetBytes(post); }
        public override string GetHttpVerbName() { return body == null ? "GET" : "POST"; }
        public override string GetKnownRequestHeader(int index)
        {
            // The form content type makes ASP.NET parse the body into the posted form fields.
            if (body != null && index == HeaderContentType) return "application/x-www-form-urlencoded";
            if (body != null && index == HeaderContentLength) return body.Length.ToString();
            return base.GetKnownRequestHeader(index);
        }
        public override byte[] GetPreloadedEntityBody() { return body; }
        public override int GetPreloadedEntityBodyLength() { return body == null ? 0 : body.Length; }
        /// <summary>
        /// The whole body is handed over up front, so the runtime never asks to read more of it.
        /// </summary>
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        public override void SendUnknownResponseHeader(string name, string value) { output.WriteLine(name + ": " + value); }
    }

    /// <summary>
    /// One site serves the whole test run. Its folder is deleted when the test domain unloads.
    /// </summary>
    static readonly Lazy<Host> host = new Lazy<Host>(() =>
    {
        string dir = Path.Combine(Path.GetTempPath(), "telerik-site-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(dir, "bin"));
        AppDomain.CurrentDomain.DomainUnload += (s, e) => Directory.Delete(dir, true);
        // The test assembly holds Host, and Telerik.Web.UI holds the controls. The hosted domain
        // loads both from the site's bin.
        foreach (string f in new[] { "AssetExpert.Tests.dll", "Telerik.Web.UI.dll" })
            File.Copy(Path.Combine(Path.GetDirectoryName(new Uri(typeof(TelerikTests).Assembly.CodeBase).LocalPath), f), Path.Combine(dir, "bin", f));
        // Registers the telerik tag prefix for every page, so the markup needs no Register
        // directive.
        File.WriteAllText(Path.Combine(dir, "web.config"), "<configuration><system.web><pages><controls>"
            + "<add tagPrefix=\"telerik\" namespace=\"Telerik.Web.UI\" assembly=\"Telerik.Web.UI\" />"
            + "</controls></pages></system.web></configuration>");
        File.WriteAllText(Path.Combine(dir, "Grid.aspx"), Markup);
        return (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", dir);
    });

    /// <summary>Posts the page's form back with its hidden fields and the given fields.</summary>
    static string PostBack(string html, params string[] fields)
    {
        var form = new List<string>();
        // The pattern assumes hidden fields are rendered with type, name, id and value in that
        // order. The event target and argument are dropped so only the caller's values are sent.
        foreach (Match m in Regex.Matches(html, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            if (m.Groups[1].Value != "__EVENTTARGET" && m.Groups[1].Value != "__EVENTARGUMENT")
                form.Add(HttpUtility.UrlEncode(m.Groups[1].Value) + "=" + HttpUtility.UrlEncode(HttpUtility.HtmlDecode(m.Groups[2].Value)));
        // fields come in name, value pairs. An odd count throws on fields[i + 1].
        for (int i = 0; i < fields.Length; i += 2) form.Add(HttpUtility.UrlEncode(fields[i]) + "=" + HttpUtility.UrlEncode(fields[i + 1]));
        return host.Value.Process("Grid.aspx", string.Join("&", form));
    }

    static string CheckBoxOf(string html, string code)
    {
        // The name of the checkbox in the cell just before the given code's cell, or "" when there
        // is no such row.
        return Regex.Match(html, "name=\"([^\"]+)\" /></td><td>" + code + "</td>").Groups[1].Value;
    }

    [Fact]
    public void GridIsFilledByNeedDataSourceAndPaged()
    {
        string first = host.Value.Process("Grid.aspx", null);
        Assert.Contains("<td>A10</td>", first);
        Assert.DoesNotContain("<td>A11</td>", first);

        // Page$2 is zero-based, so this is the third page: A21..A25 and not A20.
        string third = PostBack(first, "__EVENTTARGET", "dgData", "__EVENTARGUMENT", "Page$2");
        Assert.Contains("<td>A21</td>", third);
        Assert.Contains("<td>A25</td>", third);
        Assert.DoesNotContain("<td>A20</td>", third);
    }

    [Fact]
    public void ToolbarClickSeesTheRowsCheckedOnThePage()
    {
        // Page$1 opens the second page, A11..A20, so A12 and A14 can be checked there.
        string second = PostBack(host.Value.Process("Grid.aspx", null), "__EVENTTARGET", "dgData", "__EVENTARGUMENT", "Page$1");
        string after = PostBack(second, CheckBoxOf(second, "A12"), "on", CheckBoxOf(second, "A14"), "on",
            "__EVENTTARGET", "dgData$ctl00$RadToolBar1", "__EVENTARGUMENT", "0");
        Assert.Contains("<span id=\"lbl\">D:120,140,</span>", after);
    }

    [Fact]
    public void ExportSendsEveryRowAsSpreadsheetML()
    {
        string first = host.Value.Process("Grid.aspx", null);
        // Argument "1" is the Excel button. IgnorePaging means every row is exported, not only
        // page one.
        string file = PostBack(first, "__EVENTTARGET", "dgData$ctl00$RadToolBar1", "__EVENTARGUMENT", "1");
        Assert.Contains("Content-Disposition: attachment; filename=assets.xls", file);
        Assert.Contains("urn:schemas-microsoft-com:office:spreadsheet", file);
        Assert.Contains("<Data ss:Type=\"String\">Asset Code</Data>", file);
        Assert.Contains("<Data ss:Type=\"String\">A25</Data>", file);
        // 25 data rows plus the header row make 26 Row elements.
        Assert.Equal(26, Regex.Matches(file, "<Row>").Count);
        // The response carries only the spreadsheet, not the page's HTML.
        Assert.DoesNotContain("<html>", file);
    }
}
