/*
 * Writes database snapshots to files in the application folder. One button loads the schema
 * objects of the MySQL or SQL Server database chosen by the radio buttons and saves them,
 * serialized with LosFormatter, as mysql.db or mssql.db. The other exports tbl_pages from the
 * chosen database and tbl_Categorynature from MySQL as XML files with their schema.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Web.UI.Design;
using System.Web.UI.Design.WebControls;
using MySql.Data.MySqlClient;
using System.Data.SqlClient;


public partial class serializer : ViewStateToFS.BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// The checked radio button selects the database class and the output file; LoadObjects fills
    /// the object before it is serialized.
    /// </summary>
    protected void btnSerializer_Click(object sender, EventArgs e)
    {
        string connStr = System.Configuration.ConfigurationManager.AppSettings["DB"];
        string serFileName = "";

        object objDb = new object();

        if (rdoMy.Checked)
        {
            serFileName = "mysql.db";
            objDb = new DatabaseCompare.MyDatabase(GetConnString("mysql"), "assetexpert");
            ((DatabaseCompare.MyDatabase)objDb).LoadObjects();
        }
        else if (rdoMs.Checked)
        {
            serFileName = "mssql.db";
            objDb = new DatabaseCompare.MsDatabase(GetConnString("mssql"), "");
            ((DatabaseCompare.MsDatabase)objDb).LoadObjects();
        }


        System.Web.UI.LosFormatter d = new System.Web.UI.LosFormatter();
        System.IO.StringWriter sw1 = new System.IO.StringWriter();
        d.Serialize(sw1, objDb);

        string strdb = sw1.ToString();

        // FileMode.Create replaces any existing snapshot file of the same name.
        System.IO.FileStream fs = new System.IO.FileStream(Server.MapPath(serFileName), System.IO.FileMode.Create);
        System.IO.StreamWriter sWriter = new System.IO.StreamWriter(fs);
        sw1.Close();
        sWriter.Write(strdb);

        sWriter.Close();
        fs.Close();

    }

    /// <summary>
    /// Returns the connection string for "mysql" or "mssql", and "" for anything else. The MySQL
    /// string is built from AppManager settings, with Allow User Variables=True so that statements
    /// may use @ variables.
    /// </summary>
    private string GetConnString(string dbtype)
    {
        if (dbtype == "mysql")
        {
            return "server=" + AppManager.Server + ";database=assetexpert;uid=" + AppManager.DBUser + ";pwd=" + AppManager.DBPassword + ";Allow User Variables=True";
        }
        else if (dbtype == "mssql")
        {
            return "server=dbserver.example\\DEVMSSQL2000;database=assetexpert;uid=sa;pwd=<password>";
        }
        return "";
    }
    protected void btnMenu(object sender, EventArgs e)
    {
        DataTable dt = new DataTable();

        string query = "select * from tbl_pages";

        string serFileName = "";

        if (rdoMy.Checked)
        {
            serFileName = "mymenu.xml";
            MySqlConnection conn = new MySqlConnection(GetConnString("mysql"));
            MySqlDataAdapter da = new MySqlDataAdapter(query, conn);
            da.Fill(dt);
            conn.Close();
        }
        else if (rdoMs.Checked)
        {
            serFileName = "msmenu.xml";
            SqlConnection conn = new SqlConnection(GetConnString("mssql"));
            SqlDataAdapter da = new SqlDataAdapter(query, conn);
            da.Fill(dt);
            conn.Close();
        }

        // WriteXml needs a TableName to write the schema, and this name is the one recorded in the
        // file.
        dt.TableName = "tbl_pages";
        dt.WriteXml(Server.MapPath(serFileName), XmlWriteMode.WriteSchema);

        // This table is read from MySQL whichever radio button is checked; any exception here is
        // caught and ignored, and the tbl_pages file already written remains.
        try
        {
            DataTable dtCategoryNature = new DataTable();
            string query2 = "select * from tbl_Categorynature";
            string serFileName2 = "categorynature.xml";
            MySqlConnection conn2 = new MySqlConnection(GetConnString("mysql"));
            MySqlDataAdapter da2 = new MySqlDataAdapter(query2, conn2);
            da2.Fill(dtCategoryNature);
            conn2.Close();
            dtCategoryNature.TableName = "tbl_categorynature";
            dtCategoryNature.WriteXml(Server.MapPath(serFileName2), XmlWriteMode.WriteSchema);
        }
        catch (Exception ex)
        {
        }
    }

}
