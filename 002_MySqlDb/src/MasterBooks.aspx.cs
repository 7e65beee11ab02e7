/*
 * Shows a Telerik grid of books. The grid raises NeedDataSource whenever it needs rows, and
 * BindGrid answers by querying the MstBooks data class with a BooksCompanyWise field-name object.
 */
#region Using Directives

using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Security.Cryptography;
using MySql.Data.MySqlClient;
using ICSharpCode.SharpZipLib.Zip;
using System.Security;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Web.Security;
using Telerik.Web.UI;
using System.Net.Mail;



#endregion
public partial class MasterBooks : ViewStateToFS.BasePageViewState
{
    #region PageEvents
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {

        }
    }
    #endregion

    protected void dgData_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        BindGrid();
    }

    public void BindGrid()
    {
        FamsData clsData = (FamsData)GetInstance.GetClass("MstBooks");
        FieldNames.BooksCompanyWise clsF = new FieldNames.BooksCompanyWise();
        DataTable dtt = clsData.SelectData(clsF);
        // Only DataSource is set; inside NeedDataSource the grid performs the binding itself.
        dgData.DataSource = dtt;
	}
}
