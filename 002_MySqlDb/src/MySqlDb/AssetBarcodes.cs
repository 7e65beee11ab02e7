/*
 * Creates, updates, deletes and reads barcode label profiles in tbl_barcodeprofile for the
 * signed-in user's company. Each write method casts its argument to a Hashtable of field values
 * and builds one SQL statement by string concatenation. Text values go through Esc and numbers
 * through Conversion.C.Int. It runs the statement on the shared DAL.DataTier, shows a success or
 * error message based on the returned count, and returns that count. Every statement is limited to
 * Users.CompanyId, never a company id taken from the Hashtable. SelectData picks one of two
 * queries by the "Type" key.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections;
using System.Linq;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using System.Data.SqlClient;
namespace MySqlDb
{
    /// <summary>
    /// Implements the FamsData insert, update, delete and select overrides for barcode profile
    /// rows.
    /// </summary>
    public class AssetBarcodes : FamsData
    {
        /// <summary>
        /// One data-tier instance is shared by all methods. Each call writes its error text into
        /// dtr.Err through the out parameter, and the message step then reads dtr.Err.
        /// </summary>
        private DAL.DataTier dtr = new DAL.DataTier();
        /// <summary>
        /// Code added to the error detail text. Insert and update set it to "0541" and delete sets
        /// it to "0543" before running their statements. Until one of them runs, it is empty.
        /// </summary>
        private string uni = "";

        /// <summary>
        /// Text values are written inside single-quoted SQL literals, so each one is escaped here.
        /// Null is first replaced with "", so a missing key is stored as an empty string.
        /// </summary>
        private static string Esc(string value)
        {
            return MySqlHelper.EscapeString(value ?? "");
        }

        /// <summary>
        /// Inserts into Barcode profile..
        /// </summary>
        public override int InsertData(object o)
        {
            uni = "0541";
            Hashtable ht = (Hashtable)o;

            // The order of this column list must match the order of the values appended below,
            // position by position. Adding or moving a column means editing both in the same
            // place.
            string s_sql = @"insert into tbl_barcodeprofile

                    (barcodeprofilename,barcodeprofilesymbology,header_col1,header_col2,header_col3,
                    header_col4,header_col5,barcode_col1,barcode_col2,barcode_col3,barcode_col4,barcode_col5,footer_col1,
                    footer_col2,footer_col3,footer_col4,footer_col5,header_col1_sep,header_col2_sep,header_col3_sep,
                    header_col4_sep,header_col5_sep,barcode_col1_sep,barcode_col2_sep,barcode_col3_sep,barcode_col4_sep,
                    barcode_col5_sep,footer_col1_sep,footer_col2_sep,footer_col3_sep,footer_col4_sep,footer_col5_sep
                    ,minwidth,height ,maxwidth,company_fid,pagecol,pagerow,pagemargintop,pagemarginbottom,pagemarginleft
                    ,pagemarginright,barheight,scalewidth,scaleheight,pagewidth,pageheight,rowspacing,colspacing,reptype
                    ,iszebraprinter,HeaderAppend,HeaderLength,FooterAppend,BarcodeLength,FooterLength,BarcodeNarrow
                    ,BarcodeWide,Gap,HeaderLeft,BarcodeLeft,FooterLeft) values ";

            // Text columns are quoted and escaped, and numeric columns are written bare.
            // header_col5_sep, barcode_col5_sep and footer_col5_sep always receive the literal ''
            // and never read from the Hashtable. company_fid comes from Users.CompanyId, between
            // maxwidth and pagecol, following the column list.
            s_sql += "('" + Esc(Conversion.C.Str(ht["ProfileName"])) + "','"
                    + Esc(Conversion.C.Str(ht["barcodeprofilesymbology"])) + "','"
                    + Esc(Conversion.C.Str(ht["header_col1"]))
                    + "','" + Esc(Conversion.C.Str(ht["header_col2"])) + "','"
                    + Esc(Conversion.C.Str(ht["header_col3"])) + "','"
                    + Esc(Conversion.C.Str(ht["header_col4"])) + "','"
                    + Esc(Conversion.C.Str(ht["header_col5"])) + "','"
                    + Esc(Conversion.C.Str(ht["barcode_col1"])) + "','"
                    + Esc(Conversion.C.Str(ht["barcode_col2"])) + "','"
                    + Esc(Conversion.C.Str(ht["barcode_col3"])) + "','"
                    + Esc(Conversion.C.Str(ht["barcode_col4"])) + "','"
                    + Esc(Conversion.C.Str(ht["barcode_col5"])) + "','"
                    + Esc(Conversion.C.Str(ht["footer_col1"])) + "','"
                    + Esc(Conversion.C.Str(ht["footer_col2"])) + "','"
                    + Esc(Conversion.C.Str(ht["footer_col3"])) + "','"
                    + Esc(Conversion.C.Str(ht["footer_col4"])) + "','"
                    + Esc(Conversion.C.Str(ht["footer_col5"])) + "','"
                    + Esc(Conversion.C.Str(ht["header_col1_sep"])) + "','"
                    + Esc(Conversion.C.Str(ht["header_col2_sep"])) + "','"
                    + Esc(Conversion.C.Str(ht["header_col3_sep"])) + "','"
                    + Esc(Conversion.C.Str(ht["header_col4_sep"])) + "','',"
                    + "'" + Esc(Conversion.C.Str(ht["barcode_col1_sep"])) + "','"
                    + Esc(Conversion.C.Str(ht["barcode_col2_sep"])) + "','"
                    + Esc(Conversion.C.Str(ht["barcode_col3_sep"])) + "','"
                    + Esc(Conversion.C.Str(ht["barcode_col4_sep"])) + "','',"
                    + "'" + Esc(Conversion.C.Str(ht["footer_col1_sep"])) + "','"
                    + Esc(Conversion.C.Str(ht["footer_col2_sep"])) + "','"
                    + Esc(Conversion.C.Str(ht["footer_col3_sep"])) + "','"
                    + Esc(Conversion.C.Str(ht["footer_col4_sep"])) + "','',"
                    + Conversion.C.Int(ht["minwidth"]) + ","
                    + Conversion.C.Int(ht["height"]) + ","
                    + Conversion.C.Int(ht["maxwidth"]) + ","
                    + Users.CompanyId + ","
                    + Conversion.C.Int(ht["pagecol"]) + ","
                    + Conversion.C.Int(ht["pagerow"]) + ","
                    + Conversion.C.Int(ht["pagemargintop"]) + ","
                    + Conversion.C.Int(ht["pagemarginbottom"]) + ","
                    + Conversion.C.Int(ht["pagemarginleft"]) + ","
                    + Conversion.C.Int(ht["pagemarginright"]) + ","
                    + Conversion.C.Int(ht["barheight"]) + ","
                    + Conversion.C.Int(ht["scalewidth"]) + ","
                    + Conversion.C.Int(ht["scaleheight"]) + ","
                    + Conversion.C.Int(ht["pagewidth"]) + ","
                    + Conversion.C.Int(ht["pageheight"]) + ","
                    + Conversion.C.Int(ht["rowspacing"]) + ","
                    + Conversion.C.Int(ht["colspacing"]) + ",'"
                    + Esc(Conversion.C.Str(ht["Reptype"])) + "',"
                    + Conversion.C.Int(ht["IsZebra"]) + ",'"
                    + Esc(Conversion.C.Str(ht["HeaderAppend"])) + "',"
                    + Conversion.C.Int(ht["HeaderLength"]) + ",'"
                    + Esc(Conversion.C.Str(ht["FooterAppend"])) + "',"
                    + Conversion.C.Int(ht["BarcodeLength"]) + ","
                    + Conversion.C.Int(ht["FooterLength"]) + ","
                    + Conversion.C.Int(ht["BarcodeNarrow"]) + ","
                    + Conversion.C.Int(ht["BarcodeWide"]) + ","
                    + Conversion.C.Int(ht["Gap"]) + ","
                    + Conversion.C.Int(ht["HeaderLeft"]) + ","
                    + Conversion.C.Int(ht["BarcodeLeft"]) + ","
                    + Conversion.C.Int(ht["FooterLeft"]) + ");";

            // The statement runs as a non-query, and its result is the only success signal used. A
            // result above zero counts as success, and zero or below triggers the error message.
            int iout = dtr.UpdateDB(s_sql, out dtr.Err);
            if (iout > 0)
            {
                DisplayMessage.ShowMessage(1, "Barcode Profile was successfully created.", dtr.Err);
            }
            else
            {
                // The error detail is built as "M" + group name + "U" + the code in uni + the
                // data-tier error. "U" marks insert or update here, and delete uses "D" instead.
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }
            // The count is returned unchanged, so callers can run their own success check as well
            // as the message shown here.
            return iout;
        }
        public override int UpdateData(object o)
        {
            // Update reuses the same code as insert, so both write the same error detail prefix.
            uni = "0541";
            Hashtable ht = (Hashtable)o;
            // The SET list covers the same fields as the insert except company_fid. The three
            // *_col5_sep columns are not assigned, so an update leaves whatever they already hold.
            string s_sql = @"update tbl_barcodeprofile set barcodeprofilename='";
            // The WHERE clause needs both the profile id and the current company. A pid that
            // belongs to another company matches no rows, gives a count of zero and shows the
            // error message.
            s_sql += Esc(Conversion.C.Str(ht["ProfileName"])) + "',barcodeprofilesymbology='"
                    + Esc(Conversion.C.Str(ht["barcodeprofilesymbology"])) + "',header_col1='"
                    + Esc(Conversion.C.Str(ht["header_col1"]))
                    + "',header_col2='" + Esc(Conversion.C.Str(ht["header_col2"])) + "',header_col3='"
                    + Esc(Conversion.C.Str(ht["header_col3"])) + "',header_col4='"
                    + Esc(Conversion.C.Str(ht["header_col4"])) + "',header_col5='"
                    + Esc(Conversion.C.Str(ht["header_col5"])) + "',barcode_col1='"
                    + Esc(Conversion.C.Str(ht["barcode_col1"])) + "',barcode_col2='"
                    + Esc(Conversion.C.Str(ht["barcode_col2"])) + "',barcode_col3='"
                    + Esc(Conversion.C.Str(ht["barcode_col3"])) + "',barcode_col4='"
                    + Esc(Conversion.C.Str(ht["barcode_col4"])) + "',barcode_col5='"
                    + Esc(Conversion.C.Str(ht["barcode_col5"])) + "',footer_col1='"
                    + Esc(Conversion.C.Str(ht["footer_col1"])) + "',footer_col2='"
                    + Esc(Conversion.C.Str(ht["footer_col2"])) + "',footer_col3='"
                    + Esc(Conversion.C.Str(ht["footer_col3"])) + "',footer_col4='"
                    + Esc(Conversion.C.Str(ht["footer_col4"])) + "',footer_col5='"
                    + Esc(Conversion.C.Str(ht["footer_col5"])) + "',header_col1_sep='"
                    + Esc(Conversion.C.Str(ht["header_col1_sep"])) + "',header_col2_sep='"
                    + Esc(Conversion.C.Str(ht["header_col2_sep"])) + "',header_col3_sep='"
                    + Esc(Conversion.C.Str(ht["header_col3_sep"])) + "',header_col4_sep='"
                    + Esc(Conversion.C.Str(ht["header_col4_sep"])) + "',barcode_col1_sep='"
                    + Esc(Conversion.C.Str(ht["barcode_col1_sep"])) + "',barcode_col2_sep='"
                    + Esc(Conversion.C.Str(ht["barcode_col2_sep"])) + "',barcode_col3_sep='"
                    + Esc(Conversion.C.Str(ht["barcode_col3_sep"])) + "',barcode_col4_sep='"
                    + Esc(Conversion.C.Str(ht["barcode_col4_sep"])) + "',footer_col1_sep='"
                    + Esc(Conversion.C.Str(ht["footer_col1_sep"])) + "',footer_col2_sep='"
                    + Esc(Conversion.C.Str(ht["footer_col2_sep"])) + "',footer_col3_sep='"
                    + Esc(Conversion.C.Str(ht["footer_col3_sep"])) + "',footer_col4_sep='"
                    + Esc(Conversion.C.Str(ht["footer_col4_sep"])) + "',maxwidth="
                    + Conversion.C.Int(ht["maxwidth"]) + ",height ="
                    + Conversion.C.Int(ht["height"]) + ",minwidth="
                    + Conversion.C.Int(ht["minwidth"]) + ",pagecol="
                    + Conversion.C.Int(ht["pagecol"]) + ",pagerow="
                    + Conversion.C.Int(ht["pagerow"]) + ",pagemargintop="
                    + Conversion.C.Int(ht["pagemargintop"]) + ",pagemarginbottom="
                    + Conversion.C.Int(ht["pagemarginbottom"]) + ",pagemarginleft="
                    + Conversion.C.Int(ht["pagemarginleft"]) + ",pagemarginright="
                    + Conversion.C.Int(ht["pagemarginright"]) + ",barheight="
                    + Conversion.C.Int(ht["barheight"]) + ",scalewidth="
                    + Conversion.C.Int(ht["scalewidth"]) + ",scaleheight="
                    + Conversion.C.Int(ht["scaleheight"]) + ",pagewidth="
                    + Conversion.C.Int(ht["pagewidth"]) + ",pageheight="
                    + Conversion.C.Int(ht["pageheight"]) + ",rowspacing="
                    + Conversion.C.Int(ht["rowspacing"]) + ",colspacing="
                    + Conversion.C.Int(ht["colspacing"]) + ",reptype='"
                    + Esc(Conversion.C.Str(ht["Reptype"])) + "',iszebraprinter="
                    + Conversion.C.Int(ht["IsZebra"]) + ",HeaderAppend='"
                    + Esc(Conversion.C.Str(ht["HeaderAppend"])) + "',HeaderLength="
                    + Conversion.C.Int(ht["HeaderLength"]) + ",FooterAppend='"
                    + Esc(Conversion.C.Str(ht["FooterAppend"])) + "',BarcodeLength="
                    + Conversion.C.Int(ht["BarcodeLength"]) + ",FooterLength="
                    + Conversion.C.Int(ht["FooterLength"]) + ",BarcodeNarrow="
                    + Conversion.C.Int(ht["BarcodeNarrow"]) + ",BarcodeWide="
                    + Conversion.C.Int(ht["BarcodeWide"]) + ",Gap="
                    + Conversion.C.Int(ht["Gap"]) + ",FooterLeft="
                    + Conversion.C.Int(ht["FooterLeft"]) + ",HeaderLeft="
                    + Conversion.C.Int(ht["HeaderLeft"]) + ",BarcodeLeft="
                    + Conversion.C.Int(ht["BarcodeLeft"]) + "  where barcodeprofile_pid="
                    + Conversion.C.Int(ht["pid"]) + " and company_fid=" + Users.CompanyId;
            // A count of zero here usually means no matching row; MySQL may also count an
            // unchanged row as zero, depending on connection settings. Either way the generic
            // error message is shown.
            int iout = dtr.UpdateDB(s_sql, out dtr.Err);
            if (iout > 0)
            {
                DisplayMessage.ShowMessage(1, "Barcode Profile was successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }
            return iout;
        }

        public override int DeleteData(object o)
        {
            // Only the "pid" key is read. The delete is limited to the current company in the same
            // way as the update.
            Hashtable ht = (Hashtable)o;
            // The delete uses its own code, so its error detail shows "D0543" instead of the
            // "U0541" used by insert and update.
            uni = "0543";
            // The pid is converted to an integer before it is concatenated, so this statement has
            // no quoted text value.
            string s_sql = @"delete from tbl_barcodeprofile where barcodeprofile_pid=" + Conversion.C.Int(ht["pid"])
                    + " and company_fid=" + Users.CompanyId;
            int iout = dtr.UpdateDB(s_sql, out dtr.Err);
            if (iout > 0)
            {
                DisplayMessage.ShowMessage(1, "Barcode Profile was successfully deleted.", dtr.Err);
            }
            else
            {
                // The failure message uses "D" where insert and update use "U", so the detail text
                // shows which kind of operation failed.
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            }
            return iout;
        }

        /// <summary>
        /// Reads never show a message. Any error text stays in dtr.Err, and what comes back is
        /// whatever ExecuteDataTable returns for the query.
        /// </summary>
        public override DataTable SelectData(object o)
        {
            string s_sql = "";
            Hashtable ht = (Hashtable)o;
            // "Type" is compared with exact string equality, so any other value or a missing key
            // falls through to the null return.
            if (Conversion.C.Str(ht["Type"]) == "BarcodeProfile")
            {
                // Returns only the id and name of the company's profiles for the given Reptype.
                // Reptype is escaped and quoted, just as it is when stored.
                s_sql = "SELECT barcodeprofile_pid,barcodeprofilename FROM tbl_barcodeprofile "
                      + "  where company_fid=" + Users.CompanyId + " and reptype='"
                      + Esc(Conversion.C.Str(ht["Reptype"])) + "'";
                return dtr.ExecuteDataTable(s_sql, out dtr.Err);

            }
            else if (Conversion.C.Str(ht["Type"]) == "BarcodeProfileID")
            {
                // Loads every column of one profile by "Id", not the "pid" key used by update and
                // delete. The company filter means an id from another company returns no rows.
                s_sql = "SELECT * FROM tbl_barcodeprofile where barcodeprofile_pid= " + Conversion.C.Int(ht["Id"])
                      + " and company_fid=" + Users.CompanyId + ";";
                return dtr.ExecuteDataTable(s_sql, out dtr.Err);
            }
            // Callers must handle null when "Type" is not one of the two recognised values.
            return null;
        }
    }
}
