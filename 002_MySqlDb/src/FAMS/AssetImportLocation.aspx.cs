// This file implements the code-behind class for AssetVerificationImport.aspx.
namespace FAMS
{
    using System;
    using System.IO;
    using System.Collections;
    using System.Data;
    using System.Web;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Telerik.Web.UI; //For Grid
    using System.Data.OleDb;
    using ViewStateToFS;

    /// <summary>
    /// Summary description for AssetVerificationImport.
    /// </summary>
    public class AssetVerificationImport : BasePageViewState
    {
        /// <summary>
        /// Maps the columns of an uploaded CSV or Excel file to asset fields and imports its rows
        /// as verification, market valuation, AMC, insurance, sale or discard details, chosen by
        /// the "Type" query value. On first load, LoadDdl reads the file named by "FilePath" into
        /// Session["ImportData"], deletes the file, and fills the column drop-downs with column
        /// indices as their values. Page_Load then relabels or hides controls to suit the import
        /// type. Submit reads the same session data back and turns each row into a "key
        /// field|key|value|verify" string built from the chosen columns. It then passes these
        /// strings to the "AssetImportDetailData" object. LoadDdl must run before submit, because
        /// after it the rows exist only in the session.
        /// </summary>
        protected Label lblVerificationDate;
        protected TextBox txtAssetVerificationDate;
        protected Label lblVerificationDoneBy;
        protected TextBox txtAssetVerificationDoneBy;
        protected HtmlTableRow trDoneBy;
        protected Label lblPrimaryKey;
        protected Label lblAssetCode;
        protected DropDownList ddlAssetcode;
        protected Label lblPhysicalCode;
        protected DropDownList ddlPhysicalcode;
        protected Label lblBarCode;
        protected DropDownList ddlBarcode;
        protected Label lblVer;
        protected DropDownList ddlVerify;
        protected Label lblValue;
        protected DropDownList ddlValue;
        protected Button btnSubmit;
        protected Button btnCancel;
        protected Panel pnlButton;
        protected Global Global1;
        protected msg.ActionMessage ActionMessage1;
        protected RightsControl.RightsManager RightsManager1;
        protected HtmlInputHidden hdnSuccess;
        protected UpdatePanel UpdatePanel1;

        protected DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile)this.Context.Profile;
            }
        }
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }
        #region Event Handlers declaration

        protected void Page_Load(object sender, System.EventArgs e)
        {
           
            // btn Cancel and Submit Attributes are used to call JS  

            btnCancel.Attributes.Add("onclick", "MDI.Close();return false();");
            // Returning the result of Validate lets the client stop the postback.
            btnSubmit.Attributes.Add("onclick", "return Validate();");

            if (!Page.IsPostBack)
            {
                //Set the Verification Date from the query string & load the drop down 

                this.txtAssetVerificationDate.Text = Request.QueryString["VerificationDate"];
               
                // This must run only on first load, because it deletes the file after reading it
                // and a later call would find nothing at FilePath.
                LoadDdl();
             
                // If there isn't any verification done by (if request type is market valuation import) the controls will be set accordingly

                if (Request.QueryString["Type"] == "MarketValuationImport")
                {
                    // Market valuation has no done-by field, so that whole row is hidden and the
                    // labels are renamed.
                    this.lblVerificationDoneBy.Text = "Market Valuation Done By";
                    this.lblVerificationDate.Text = "Market Valuation Date";
                    this.lblValue.Text = "Market Value";
                    trDoneBy.Visible = false;

                }

                else if ((Request.QueryString["Type"] == "AMCImport") || (Request.QueryString["Type"] == "AssetInsuranceImport") || (Request.QueryString["Type"] == "AssetSaleImport") || (Request.QueryString["Type"] == "AssetDiscardImport"))
                {
                    
                        if (Request.QueryString["Type"] == "AMCImport")
                        {
                            this.lblVerificationDate.Text = "Amc Document Date";
                        }
                        else if (Request.QueryString["Type"] == "AssetInsuranceImport")
                        {
                            this.lblVerificationDate.Text = "Asset Insurance Document Date";
                        }
                        else if (Request.QueryString["Type"] == "AssetSaleImport")
                        {
                            lblVerificationDate.Text = "Asset Sale Date";
                        }
                        else if (Request.QueryString["Type"] == "AssetDiscardImport")
                        {
                            this.lblVerificationDate.Text = "Asset Discard Date";
                        }
                        // These types record no verifier or verify column, so both are hidden;
                        // ddlVerify then keeps its first column, index 0, which submit still
                        // reads.
                        this.lblVerificationDoneBy.Visible = false;
                        this.txtAssetVerificationDoneBy.Visible = false;
                        this.lblVer.Visible = false;
                        this.ddlVerify.Visible = false;

                        if (Request.QueryString["Type"] == "AssetSaleImport")
                        {
                            this.lblValue.Text = "Sale Value";

                        }
                        else if (Request.QueryString["Type"] == "AMCImport")
                        {
                            this.lblValue.Text = "AMC Value";

                        }
                        else if (Request.QueryString["Type"] == "AssetInsuranceImport")
                        {
                            this.lblValue.Text = "Insurance Value";

                        }
                        else
                        {
                            // Only discard imports reach this branch; their value list is hidden
                            // and stays at column 0.
                            lblValue.Visible = false;
                            ddlValue.Visible = false;
                        }
                    }
                }
            }

        // On Button Submit click 

        protected void btnSubmit_Click(object sender, System.EventArgs e)
        {
            // Holds the result that InsertData reports.
            int s = 0;
            // Each import type maps to the record type stored with the rows, so "AMCImport"
            // becomes "AssetAMC"; any other value leaves "Type" unset.
            Hashtable htDetails = new Hashtable();

            // Feed The request type depending on the import file request 

            if (Request.QueryString["Type"] == "MarketValuationImport")
                htDetails["Type"] = "AssetMarketValuation";

            else if (Request.QueryString["Type"] == "VerificationImport")
                htDetails["Type"] = "AssetVerification";

            else if (Request.QueryString["Type"] == "AMCImport")
                htDetails["Type"] = "AssetAMC";

            else if (Request.QueryString["Type"] == "AssetInsuranceImport")
                htDetails["Type"] = "AssetInsurance";

            else if (Request.QueryString["Type"] == "AssetSaleImport")
                htDetails["Type"] = "AssetSale";

            else if (Request.QueryString["Type"] == "AssetDiscardImport")
                htDetails["Type"] = "AssetDiscard";

            // The "id" query value is passed as verificationid for every import type.
            htDetails["verificationid"] = Request.QueryString["id"];

            // Feed the Format (either Excel or CSV) and Verification done by 

            htDetails["FileFormat"] = Request.QueryString["FileFormat"];
            htDetails["VerificationDoneBy"] = this.txtAssetVerificationDoneBy.Text;

            // Feed the selected Asset code

            htDetails["AssetCode"] = ddlAssetcode.SelectedValue;
            // The three code lists are sent as chosen, including any "None".
            htDetails["Barcode"] = ddlBarcode.SelectedValue;
            htDetails["Physicalcode"] = ddlPhysicalcode.SelectedValue;

           // variable to set/store Assetcode

            int indexValue = 0;
            // The first code list not set to "None" wins, in the order asset code, physical code,
            // barcode. For example, asset code "None" with physical code "2" gives keyField
            // "assetcode1" and column 2. If all three are "None", keyField stays empty and column
            // 0 is used.
            string keyField = "";
            string valueColumn = "0";
            string ver = "0";

            // variable for AssetCode, Barcode, etc and its values

            if (ddlAssetcode.SelectedValue != "None")
            {
                indexValue = Conversion.C.Int(ddlAssetcode.SelectedValue);
                keyField = "assetcode";
            }

            else if (ddlPhysicalcode.SelectedValue != "None")
            {
                indexValue = Conversion.C.Int(ddlPhysicalcode.SelectedValue);
                keyField = "assetcode1";
            }

            else if (ddlBarcode.SelectedValue != "None")
            {
                indexValue = Conversion.C.Int(ddlBarcode.SelectedValue);
                keyField = "barcode";
            }

            // The value and verify columns are always taken, even when their lists are hidden.
            valueColumn = ddlValue.SelectedValue;
            ver = ddlVerify.SelectedValue;

            // AssetCode is picked up depending on the valu of Format is CVS or Excel...appended with the Assetcode

            string[] strData = null;
            int start = 0;
            int end = 0;

            // Check if has format as .csv

            double totalvalue = 0;
            // For CSV the session holds the raw lines stored by LoadDdl; any other format is read
            // back as the Excel DataTable.
            if (Request.QueryString["FileFormat"] == "CSV")
            {
                string[] importdata = (string[])Session["ImportData"];

                if (Conversion.C.Int(Request.QueryString["FirstRowHeader"]) == 1)
                {
                    start = 1;
                    end = importdata.GetLength(0) - 1;
                }
                else
                {
                    start = 0;
                    end = importdata.GetLength(0);
                }

                strData = new string[end];

                int i = 0;

                // this loop goes through the CSV lines

                for (int count = start; count < importdata.GetLength(0); count++)
                {
                    // Blank lines are skipped, but i still advances, leaving a null slot at that
                    // position.
                    if (importdata[count] != "")
                    {
                        // Fields come from splitting the line on commas, each at its chosen column
                        // index. With key column 0, value 2 and verify 3, the line "A1,x,500,Yes"
                        // gives "assetcode|A1|500|Yes" and adds 500 to totalvalue.
                        strData[i] = keyField + "|" + importdata[count].Split(',')[indexValue] + "|" + importdata[count].Split(',')[Conversion.C.Int(valueColumn)] + "|" + importdata[count].Split(',')[Conversion.C.Int(ver)];
                        totalvalue += Conversion.C.Dbl(importdata[count].Split(',')[Conversion.C.Int(valueColumn)]);
                    }
                    i = i + 1;
                }

            }
            else
            {
                // Data is read from the session as datatable if Format is Excel

                DataTable dt = (DataTable)Session["ImportData"];

                // When HDR=YES was used, the Excel rows already exclude the header, so every row
                // is taken.
                strData = new string[dt.Rows.Count];
                int i = 0;

                for (int count = 0; count < dt.Rows.Count; count++)
                {
                    // Same layout as the CSV branch, with cells read by column index.
                    strData[i] = keyField + "|" + dt.Rows[count][indexValue] + "|" + dt.Rows[count][Conversion.C.Int(valueColumn)] + "|" + dt.Rows[count][Conversion.C.Int(ver)];
                    totalvalue += Conversion.C.Dbl(dt.Rows[count][Conversion.C.Int(valueColumn)]);
                    i = i + 1;
                }
            }

            string check = "";

            // if the user loads AMC or Asset Insurance file

            if ((Request.QueryString["Type"] == "AMCImport") || (Request.QueryString["Type"] == "AssetInsuranceImport"))
            {
                // check only names the value type in the warning text.
                if (Request.QueryString["Type"] == "AMCImport")
                {
                    check = "AMC";
                }
                else
                {
                    check = "Insurance";
                }

                // If the check Amc/Insurance has the value for the asset is greater than the asset maintained price

                if (Conversion.C.Dbl(Request.QueryString["totalvalue"]) < totalvalue)
                {
                    // For AMC and insurance, the summed values may not exceed the totalvalue query
                    // value. A total of 1000 against rows of 600 and 500 (1100) shows this warning
                    // and stops before anything is saved.
                    DisplayMessage.ShowMessage(DisplayMessage.MessageType.Warning, "sum of " + check + " value cannot be greater than total value", "sum of " + check + " value cannot be greater than total value");
                    return;
                }
            }

            // This Data is added for import and insert into the db 

            htDetails["Data"] = strData;
            // The rows travel in htDetails["Data"] together with the type, format, verifier and
            // chosen code columns.
            FamsData objDFamsSE = (FamsData)GetInstance.GetClass("AssetImportDetailData");

            s = objDFamsSE.InsertData(htDetails);

            if (s > 0)
            {
                // The hidden value reports the outcome to the page: "1" when InsertData returns
                // above zero and "0" otherwise.
                hdnSuccess.Value = "1";
            }
            else
            {
                hdnSuccess.Value = "0";
            }
        }

        #endregion End of Event Handlers

        #region Methods declaration

        /// <summary>
        /// Method to Load Data in Drop Down List on load of page
        /// </summary>
        /// 

        public void LoadDdl()
        {
            string[] strData = null;
            DataTable dtData = new DataTable();

            // check if the format is in .csv 

            if (Request.QueryString["FileFormat"] == "CSV")
            {
                // CSV is kept as raw lines; splitting into fields happens on submit.
                strData = File.ReadAllLines(Request.QueryString["FilePath"]);
                Session["ImportData"] = strData;
            }

            // check if the format is in Excel 

            else if (Request.QueryString["FileFormat"] == "EXCEL")
            {
                // strFRH sets the HDR option: "YES" makes the provider take the first row as
                // column names, and "NO" makes it read every row as data.
                string strFRH = "";

                // Check if First Row is header is 1 

                if (Conversion.C.Int(Request.QueryString["FirstRowHeader"]) == 1)
                    strFRH = "YES";
                else
                    strFRH = "NO";
                // Jet OLE DB with "Excel 8.0" opens the workbook as a data source; the file path
                // comes straight from the query string.
                string strpath = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Request.QueryString["FilePath"] + ";Extended Properties=\"Excel 8.0;HDR=" + strFRH + ";\"";
                OleDbConnection excelConnection = new OleDbConnection(strpath);

                try
                {
                    excelConnection.Open();

                    // Data is read from the Excel Sheet

                    OleDbCommand cmd = new OleDbCommand("SELECT * FROM [Sheet1$]", excelConnection);

                    // Only the sheet named Sheet1 is read, and Fill creates the columns and rows
                    // in dtData.
                    OleDbDataAdapter dAdapter = new OleDbDataAdapter();
                    dAdapter.SelectCommand = cmd;
                    dAdapter.Fill(dtData);

                    excelConnection.Close();

                    // The data is stored in the session only when the read succeeds.
                    Session["ImportData"] = dtData;
                }
                catch (Exception ex)
                {
                    // On failure the connection is closed and dtData stays empty, so the EXCEL
                    // branch below returns before adding any items.
                    excelConnection.Close();
                }
            }

            // Check if the file exists at the path

            System.IO.FileInfo fi = new System.IO.FileInfo(Request.QueryString["FilePath"]);

            // The uploaded file is removed after reading, whatever the outcome, so from here on
            // the data lives only in the session.
            if (fi.Exists )
            {
                System.IO.File.Delete(Request.QueryString["FilePath"]);
            }

            // Loads Assetcode, barcode and Physical code on the load of page

            if (Request.QueryString["FileFormat"] == "CSV")
            {
                // Only the first line is split, to learn the column count and, when there is a
                // header, the column labels.
                string[] strHeader = strData[0].Split(',');

                for (int i = 0; i < strHeader.GetLength(0); i++)
                {
                    if (Conversion.C.Int(Request.QueryString["FirstRowHeader"]) == 1)
                    {
                        // Each list gets its own ListItem, and item values are column indices as
                        // strings, which submit converts back with C.Int.
                        ListItem Li = new ListItem(strHeader[i], Conversion.C.Str(i));
                        ddlAssetcode.Items.Add(Li);
                        Li = new ListItem(strHeader[i], Conversion.C.Str(i));
                        ddlBarcode.Items.Add(Li);
                        Li = new ListItem(strHeader[i], Conversion.C.Str(i));
                        ddlPhysicalcode.Items.Add(Li);
                        Li = new ListItem(strHeader[i], Conversion.C.Str(i));
                        ddlVerify.Items.Add(Li);
                        Li = new ListItem(strHeader[i], Conversion.C.Str(i));
                        ddlValue.Items.Add(Li);
                    }
                    else
                    {
                        // Without a header the labels are "column 1", "column 2" and so on, with
                        // values "0", "1" and so on.
                        ddlAssetcode.Items.Add(new ListItem("column " + (i + 1).ToString(), i.ToString()));
                        ddlBarcode.Items.Add(new ListItem("column " + (i + 1).ToString(), i.ToString()));
                        ddlPhysicalcode.Items.Add(new ListItem("column " + (i + 1).ToString(), i.ToString()));
                        ddlValue.Items.Add(new ListItem("column " + (i + 1).ToString(), i.ToString()));
                        ddlVerify.Items.Add(new ListItem("column " + (i + 1).ToString(), i.ToString()));
                    }
                }
            }
            else if (Request.QueryString["FileFormat"] == "EXCEL")
            {
                // An empty sheet leaves every list empty, and the return also skips the "None"
                // entries below.
                if (dtData.Rows.Count == 0)
                    return;
                for (int i = 0; i < dtData.Columns.Count; i++)
                {
                    if (Conversion.C.Int(Request.QueryString["FirstRowHeader"]) == 1)
                    {
                        // With HDR=YES the DataTable column names are the sheet's header cells.
                        ListItem Lis1 = new ListItem(dtData.Columns[i].ColumnName, i.ToString());
                        ddlAssetcode.Items.Add(Lis1);

                        ListItem Lis2 = new ListItem(dtData.Columns[i].ColumnName, i.ToString());
                        ddlBarcode.Items.Add(Lis2);

                        ListItem Lis3 = new ListItem(dtData.Columns[i].ColumnName, i.ToString());
                        ddlPhysicalcode.Items.Add(Lis3);

                        ListItem Lis4 = new ListItem(dtData.Columns[i].ColumnName, Conversion.C.Str(i));
                        ddlValue.Items.Add(Lis4);

                        ListItem Lis5 = new ListItem(dtData.Columns[i].ColumnName, Conversion.C.Str(i));
                        ddlVerify.Items.Add(Lis5);
                    }
                    else
                    {
                        ddlAssetcode.Items.Add(new ListItem("column " + (i + 1).ToString(), i.ToString()));
                        ddlBarcode.Items.Add(new ListItem("column " + (i + 1).ToString(), i.ToString()));
                        ddlPhysicalcode.Items.Add(new ListItem("column " + (i + 1).ToString(), i.ToString()));
                        ddlValue.Items.Add(new ListItem("column " + (i + 1).ToString(), i.ToString()));
                        ddlVerify.Items.Add(new ListItem("column " + (i + 1).ToString(), i.ToString()));
                    }
                }
            }
            // Only the three code lists get "None", so the key column can be left unset; the value
            // and verify lists always point at a real column.
            ListItem liData = new ListItem("None", "None");
            ddlAssetcode.Items.Insert(0, liData);
            liData = new ListItem("None", "None");
            ddlBarcode.Items.Insert(0, liData);
            liData = new ListItem("None", "None");
            ddlPhysicalcode.Items.Insert(0, liData);
        }
        #endregion End of Methods

    }
}
