/*
 * Answers a barcode client's POST with asset data serialised as XML. Page_Load reads the raw body
 * and splits it on | into a request kind, a database code and further fields. It then checks the
 * licence and asks the Asset_Sync data class for either asset details or barcode data. The result
 * tables are collected in dsBuildSQL and written out by ConvertDataTableToXML.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Data.Common;
using System.Security.Cryptography;

public partial class Barcode_Sync_Server : ViewStateToFS.BasePageViewState
{
    ///This program Syncs Barcode app with System.

    #region Varibles
    public DataSet dsBuildSQL = new DataSet();
    DataTable dt = new DataTable();
    public string dbcode = "";
    public string dbname = "";
    public string _dbcode = "";
    public string getRequest = "";
    public string _debug = "";
    #endregion varibles

    #region Properties
    public string Version
    {
        get
        {
            return Request.QueryString["Version"];
        }
    }
    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        ArrayList arr = new ArrayList();
        string strResult = "";
        string _input = "";
        string inputXML = "";
        getRequest = "";
        string[] nodeArray = null;
        string assetcodelist = "";

        _input = RequestInputStreamToString();
        inputXML = _input.ToString();

        // An empty body ends the request with nothing written.
        if (inputXML != "")
        {
            // Field layout: [0] request kind and [1] database code. For GetAssetDetails, [2] is an
            // optional code list; for AssetBarCode, [2] is the company id, [3] the barcode profile
            // id and [4] an optional code list. The kind is matched with Contains, and
            // GetAssetDetails is tested first.
            nodeArray = inputXML.Split('|');
            getRequest = nodeArray[0];
            _dbcode = nodeArray[1];
            if (getRequest.Contains("GetAssetDetails"))
            {
                if (nodeArray.Length > 2)
                {
                    assetcodelist = nodeArray[2];
                }

            }



            else if (getRequest.Contains("AssetBarCode"))
            {
                if (nodeArray.Length > 4)
                {
                    assetcodelist = nodeArray[4];
                }

            }



        }
        else
        {
            return;
        }

        // Unlicensed servers get the same reply text as a missing result, before any data access.
        if (!AppManager.IsLicensed)
        {
            Response.Write("Server not found.");
            return;
        }


        FamsData db = (FamsData)GetInstance.GetClass("Asset_Sync");
        Hashtable ht = new Hashtable();
        ht["Mode"] = "D";



        if (getRequest.Contains("GetAssetDetails"))
        {
            ht["Type"] = "GetAssetDetails";
            ht["DBTA"] = Conversion.C.Str(_dbcode);
            ht["Version"] = Version;
            ht["AssetCodeList"] = assetcodelist;



            dsBuildSQL = db.SelectDataSet(ht);
            if (dsBuildSQL != null)
            {
                strResult = ConvertDataTableToXML();
            }
            else
            {
                Response.Write("Server not found.");
            }


        }
        else if (getRequest.Contains("AssetBarCode"))
        {

            ht["Type"] = "AssetBarCode";
            ht["DBTA"] = Conversion.C.Str(_dbcode);
            ht["Version"] = Version;
            // These read the body's fields directly, so an AssetBarCode body needs at least four
            // fields.
            ht["CompId"] = _input.Split('|')[2];
            ht["AssetBarcodeProfileID"] = _input.Split('|')[3];
            ht["AssetCodeList"] = assetcodelist;


            DataTable dtr = db.SelectData(ht);
            dsBuildSQL.Tables.Add(dtr);
            if (dtr != null)
            {
                strResult = ConvertDataTableToXML();
            }
            else
            {
                Response.Write("Server not found.");
            }



        }

        // strResult is still empty if the kind matched neither branch or no data came back, so in
        // those cases only an empty string follows any message.
        Response.Write(strResult);



    }

    #region Functions


    /// <summary>
    /// Reads the whole body at once and turns each byte into the char with the same code, so
    /// non-ASCII text is not decoded as UTF-8.
    /// </summary>
    private string RequestInputStreamToString()
    {
        StringBuilder b = new StringBuilder();
        Stream s = Request.InputStream;
        int length = Convert.ToInt32(s.Length);
        byte[] buf = new byte[length];
        s.Read(buf, 0, length);
        for (int i = 0; i < length; i++)
        {
            b.Append(Convert.ToChar(buf[i]));
        }
        return b.ToString();
    }


    private string ConvertDataTableToXML()
    {
        StringBuilder sb = new StringBuilder();
        StringWriter writer = new StringWriter(sb);
        for (int t = 0; t < dsBuildSQL.Tables.Count; t++)
        {
            // Table 0 is named Table and later ones Table1, Table2 and so on; columns are written
            // as XML attributes, and the schema is included in the output.
            dsBuildSQL.Tables[t].TableName = Convert.ToString("Table" + t).Replace("0", "");
            foreach (DataColumn dtColumn in dsBuildSQL.Tables[t].Columns)
            {
                dtColumn.ColumnMapping = MappingType.Attribute;
            }
        }

        dsBuildSQL.WriteXml(writer, XmlWriteMode.WriteSchema);


        return sb.ToString();
    }
    #endregion
}
