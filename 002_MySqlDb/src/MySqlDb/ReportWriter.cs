/*
 * Reads and writes report definitions, report option rows and report master data in MySQL, and
 * runs report queries. Each FamsData override receives a Hashtable and branches on its "Type"
 * entry. Every branch builds one SQL batch as a string and sends it through the shared DataTier,
 * passing its Err field as the out argument. Most branches then report the outcome through
 * DisplayMessage. For "FireSql", SelectDataSet applies parameter and global-value replacement to a
 * caller-supplied query, then wraps it with the WHERE and grouping text built by GetSelectedFields
 * and GetWhereCondition.
 */
using Conversion;
using DAL;
using System;
using System.Collections;
using System.Data;
using System.Xml;

namespace MySqlDb
{
    public class ReportWriter : FamsData
    {
        #region INIT

        /// <summary>
        /// The one DataTier used by every method; its Err field receives the error text of each
        /// call and is read back when the messages are shown.
        /// </summary>
        private DataTier dtr=new DataTier();
        /// <summary>
        /// A code placed into failure details between the GPName and Err text. Only DeleteData and
        /// UpdateData assign it, so InsertData appends "" on a fresh instance, or whatever code an
        /// earlier call left here.
        /// </summary>
        string uni = "";

        public ReportWriter()
        {

        }

        #endregion

        #region OVERRIDE FUNCTIONS

        /// <summary>
        /// Branches on ht["Type"]; a type that matches no branch runs no SQL and returns 0.
        /// ReportSubmit returns the report id. ExportMaster and ImportMaster return 1 or 0. The
        /// other branches return UpdateDB's result.
        /// </summary>
        public override int InsertData(object o)
        {
            Hashtable ht = (Hashtable)o;
            int res=0;
            string Sql="";

            if(C.Str(ht["Type"])=="ReportSubmit")
            {
                // Each serialized array gets a line break between adjacent objects before storage;
                // for example "{a},{b}" is saved as "{a}" and "{b}" on separate lines.
                // ReportMasterUpdate stores the same inputs without this split.
                string DetailColumnArray =  C.Str(ht["DetailColumnArray"]).Replace("},{", "}\r\n{");
                string GroupColumnArray =  C.Str(ht["GroupColumnArray"]).Replace("},{", "}\r\n{");
                string OrderByArray =  C.Str(ht["OrderByArray"]).Replace("},{", "}\r\n{");
                string ConditionsArray =  C.Str(ht["ConditionsArray"]).Replace("},{", "}\r\n{");
                
                // A RptMainID that converts to zero or less means a new report row; a positive one
                // updates that row.
                if(C.Int(ht["RptMainID"])<=0)
                {
                    // The batch ends with select LAST_INSERT_ID(), so the scalar read back is the
                    // new rptmain_pid. The report is tied to MasterID through rpt_fid and to the
                    // current company.
                    Sql = "insert into tbl_reportmain (rptname,rpttitle, rpt_fid, company_fid, orderby, conditions,columninfo,groupinfo, summaryreport, footerleft, footermiddle, footerright,amountin,defaultdateformat,defaultnumberformat) " + 
                        "values('" + C.StrDBSafe(ht["RptName"]) + "','" + C.StrDBSafe(ht["RptTitle"]) + "', '" + C.StrDBSafe(ht["MasterID"]) + "', " + Users.CompanyId + ", '" + C.StrDBSafe(OrderByArray) + "', '" + C.StrDBSafe(ConditionsArray) + "','"+ C.StrDBSafe(DetailColumnArray) + "','"+C.StrDBSafe(GroupColumnArray) + "', " + C.Int(ht["SummaryReport"]) + 
                        ", '" + C.StrDBSafe(ht["FooterLeft"]) + "', '" + C.StrDBSafe(ht["FooterMiddle"]) + "', '" + C.StrDBSafe(ht["FooterRight"]) + "'," + C.Dbl(ht["AmountIn"]) + ",'" + C.StrDBSafe(ht["DefaultDateFormat"]) + "','" + C.StrDBSafe(ht["DefaultNumberFormat"]) + "') ;" +
                           "select LAST_INSERT_ID()";
                }
                else
                {
                    // rpt_fid and company_fid are not touched on update. The batch ends by
                    // selecting the id itself, so res carries that id here too, and the single
                    // res>0 test below serves both paths.
                    Sql = "update tbl_reportmain set rptname='" + C.StrDBSafe(ht["RptName"]) + "',rpttitle='" + C.StrDBSafe(ht["RptTitle"]) + "',orderby='" + C.StrDBSafe(OrderByArray) + "', conditions='" + C.StrDBSafe(ConditionsArray) + "',columninfo='"+ C.StrDBSafe(DetailColumnArray) + "',groupinfo='" + C.StrDBSafe(GroupColumnArray) + "', summaryreport=" + C.Int(ht["SummaryReport"]) +
                        ", footerleft='" + C.StrDBSafe(ht["FooterLeft"]) + "', footermiddle='" + C.StrDBSafe(ht["FooterMiddle"]) + "', footerright='" + C.StrDBSafe(ht["FooterRight"]) + "'" +
                            ",amountin=" + C.Dbl(ht["AmountIn"]) + 
                            ",defaultdateformat='" + C.StrDBSafe(ht["DefaultDateFormat"]) + "'" + 
                            ",defaultnumberformat='" + C.StrDBSafe(ht["DefaultNumberFormat"]) + "'" + 
                            " where rptmain_pid=" + C.Int(ht["RptMainID"]) + ";" +
                          "select " + C.Int(ht["RptMainID"]);
                }
                
                // res is the id converted by C.Int, not an affected-row count; zero or less is
                // treated as failure.
                res = C.Int(dtr.GetExecuteScalar(Sql,out dtr.Err));
                if(res>0)
                {
                    DisplayMessage.ShowMessage(1, "Report was successfully created.", dtr.Err);
                }
                else
                {
                    // The detail is built as "M", then GPName, then "I", then uni, then the
                    // DataTier error text.
                    DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
                }
            }
            else if(C.Str(ht["Type"])=="ReportMasterUpdate"){

                // Copies the submitted arrays into the master's DEFAULT_ columns. It then replaces
                // the master's options: rows with rpt_fid=MasterID are deleted, and one copy of
                // the options linked to report RptMainID is inserted with fromreportwriter forced
                // to 1. If that report has no options row, the delete still runs and nothing is
                // inserted.
                Sql = "update tbl_reportmaster set DEFAULT_ORDER='" + C.StrDBSafe(ht["OrderByArray"]) + "',DEFAULT_GROUP='" + C.StrDBSafe(ht["GroupColumnArray"]) + "',DEFAULT_FIELDS='" + C.StrDBSafe(ht["DetailColumnArray"]) + "',DEFAULT_CONDITIONS='" + C.StrDBSafe(ht["ConditionsArray"]) + "',DEFAULT_AMOUNTIN=" + C.Dbl(ht["AmountIn"]) +
                     ", DEFAULT_DATEFORMAT='" + C.StrDBSafe(ht["DefaultDateFormat"]) + "', DEFAULT_NUMBERFORMAT='" + C.StrDBSafe(ht["DefaultNumberFormat"]) + "', DEFAULT_TITLE='" + C.StrDBSafe(ht["RptTitle"]) +
                     "' where rpt_pid='" + C.StrDBSafe(ht["MasterID"]) + "'" +
                     "; delete from tbl_reportoptions where rpt_fid='" + C.StrDBSafe(ht["MasterID"]) +
                     "' ; insert into tbl_reportoptions(Style_ReportTitle, Style_ReportHeader, Style_GroupHeader, Style_Item, Style_Alternating, Style_GroupFooter, Style_ReportFooter, fromreportwriter, " + 
                    "papersize, islandscape, marginleft, marginright, margintop, marginbottom, RPT_FID) " +
                     " select Style_ReportTitle, Style_ReportHeader, Style_GroupHeader, Style_Item, Style_Alternating, Style_GroupFooter, Style_ReportFooter, 1, "+
                        "papersize, islandscape, marginleft, marginright, margintop, marginbottom, '" + C.StrDBSafe(ht["MasterID"]) + "' from tbl_reportoptions join tbl_reportmain on rptoption_fid=rptoption_pid where rptmain_pid=" + C.Int(ht["RptMainID"]) + " limit 1";

                // Success depends on UpdateDB returning a positive value for the whole
                // multi-statement batch.
                res = dtr.UpdateDB(Sql, out dtr.Err);
                if (res > 0)
                {
                    DisplayMessage.ShowMessage(1, "Report Master successfully updated.", dtr.Err);
                }
                else
                {
                    DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
                }

            }
            else if(C.Str(ht["Type"])=="CopyReport")
            {

                // Duplicates a tbl_reportmain row under the new RptName, then copies its options
                // row. @RptMainID must be set right after the first insert, because the options
                // insert replaces LAST_INSERT_ID. @OptRows records whether an options row was
                // copied. Only then is the copy relinked to the new options id. Otherwise
                // rptoption_fid stays as the first insert set it, since that column is not in the
                // copied list.
                Sql = "insert into tbl_reportmain(rpttitle,rpt_fid,company_fid,orderby,conditions,summaryreport,footerleft,footermiddle,footerright,rptname,columninfo,groupinfo,amountin,defaultdateformat,defaultnumberformat) " +
                     "select rpttitle,rpt_fid,company_fid,orderby,conditions,summaryreport,footerleft,footermiddle,footerright,'" + C.StrDBSafe(ht["RptName"]) + "',columninfo,groupinfo,amountin,defaultdateformat,defaultnumberformat " +
                     "from tbl_reportmain where rptmain_pid=" + C.Int(ht["RptMainID"])+
                     ";" + 
                     "set @RptMainID=LAST_INSERT_ID()" +
                     ";" + 
                     "insert into tbl_reportoptions(Style_ReportTitle, Style_ReportHeader, Style_GroupHeader, Style_Item, Style_Alternating, Style_GroupFooter, " +
                     "Style_ReportFooter, fromreportwriter, papersize, islandscape, marginleft, marginright, margintop, marginbottom, company_fid,inactive) " +
                     " select Style_ReportTitle, Style_ReportHeader, Style_GroupHeader, Style_Item, Style_Alternating, Style_GroupFooter, Style_ReportFooter," +
                     " fromreportwriter, papersize, islandscape, marginleft, marginright, margintop, marginbottom, tbl_reportoptions.company_fid,inactive " +
                     "from tbl_reportoptions join tbl_reportmain on rptoption_fid=rptoption_pid where rptmain_pid=" + C.Int(ht["RptMainID"]) + " limit 1" + 
                     ";set @OptRows=ROW_COUNT();"+ "update tbl_reportmain set rptoption_fid=LAST_INSERT_ID() where rptmain_pid=@RptMainID and @OptRows>0";

                res = dtr.UpdateDB(Sql, out dtr.Err);
                if (res > 0)
                {
                    DisplayMessage.ShowMessage(1, "A copy of the Report was successfully created.", dtr.Err);
                }
                else
                {
                    DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
                }
            }
            else if (C.Str(ht["Type"]) == "ReportOptionSave")
            {
                // With FromRPt true, the report's current options row is deleted, a new one
                // inserted and the report relinked to it. With FromRPt false, only a standalone
                // named configuration is inserted.
                if (C.Bool(ht["FromRPt"]))
                {
                    // When FromRPt is false, Sql is still "" here, so the insert below becomes the
                    // first statement of the batch.
                    Sql = "delete from tbl_reportoptions where rptoption_pid=(select rptoption_fid from tbl_reportmain where rptmain_pid=" + C.Int(ht["RptMainID"]) + ");";
              
                }
                // fromreportwriter stores the same FromRPt flag as an integer. ReportOptionList
                // later filters on this column to list only the standalone configurations.
                Sql = Sql + "insert into tbl_reportoptions(optionname, Style_ReportTitle, Style_ReportHeader, Style_GroupHeader, Style_Item, Style_Alternating, "+
                    "Style_GroupFooter, Style_ReportFooter, fromreportwriter, papersize, islandscape, marginleft, marginright, margintop, marginbottom,inactive,company_fid) " +
                     "values('" + C.StrDBSafe(ht["ConfigName"]) + "', '" + C.StrDBSafe(ht["Style_ReportTitle"]) + "', '" + C.StrDBSafe(ht["Style_ReportHeader"]) + "', '" + C.StrDBSafe(ht["Style_GroupHeader"]) + "', '" + C.StrDBSafe(ht["Style_Item"]) + 
                     "', '" + C.StrDBSafe(ht["Style_Alternating"]) + "', '" + C.StrDBSafe(ht["Style_GroupFooter"]) + "', '" + C.StrDBSafe(ht["Style_ReportFooter"]) +
                     "', "+C.Int(ht["FromRPt"])+", '"+C.StrDBSafe(ht["PaperSize"]) + "', "+ C.Int(ht["islandscape"]) + ", "+ C.Dbl(ht["LeftM"]) + ", "+
                        C.Dbl(ht["RightM"]) + ", " + C.Dbl(ht["TopM"]) + ", " +  C.Dbl(ht["BottomM"]) + "," + C.Int(ht["Inactive"]) + "," + Users.CompanyId + ");";
                    
                if (C.Bool(ht["FromRPt"]))
                {
                    // LAST_INSERT_ID here is the id from the options insert just above in the same
                    // batch, so this statement must stay directly after it.
                    Sql = Sql + "update tbl_reportmain set rptoption_fid=LAST_INSERT_ID() where  rptmain_pid=" + C.Int(ht["RptMainID"])+"";
                }
                res = dtr.UpdateDB(Sql, out dtr.Err);
                if (res > 0)
                {

                    DisplayMessage.ShowMessage(1, "Report Configuration was successfully saved.", dtr.Err);
                }
                else
                {
                    DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
                }

            }
            else if (C.Str(ht["Type"]) == "ExportMaster")
            {
                // Msg stays "" unless an exception is thrown, and res becomes 1 only when the file
                // write completes.
                string Msg="";
                try
                {
                    // Exports masters whose querylang is not 'test', and only option rows linked
                    // to a master.
                    Sql = "select * from tbl_reportmaster where querylang <>'test';select * from tbl_reportoptions where ifnull(rpt_fid,'') <>''";
                    DataSet ds=dtr.ExecuteDataSet(Sql, out dtr.Err);
                    // Naming the tables makes them appear under these names in the XML.
                    // ImportMaster still reads them back by position, master table first.
                    ds.Tables[0].TableName = "tbl_reportmaster";
                    ds.Tables[1].TableName = "tbl_reportoptions";
                    // WriteSchema embeds the schema, so ImportMaster's ReadSchema restores the
                    // same tables and columns.
                    ds.WriteXml(C.Str(ht["FName"]),XmlWriteMode.WriteSchema);
                    res = 1;
                }
                catch(Exception ex)
                {
                    Msg = ex.Message;
                }
                if(Msg== "")
                {
                    DisplayMessage.ShowMessage(1, "Report Master Exported.", dtr.Err);
                }
                else
                {
                    // The exception text passes through C.JsStr and is used as both the message
                    // and the detail.
                    DisplayMessage.ShowMessage(0, C.JsStr(Msg), C.JsStr(Msg));
                }
            }
            else if (C.Str(ht["Type"]) == "ImportMaster")
            {
                string Msg = "";
                // The batch starts by deleting every tbl_reportmaster row, so an import replaces
                // all masters and does not merge them. Nothing runs until the full batch is built.
                // A failure while reading the file therefore leaves the tables untouched.
                Sql = "delete from tbl_reportmaster;";
                
                try
                {
                    DataSet ds = new DataSet();
                    XmlReaderSettings settings = new XmlReaderSettings();
                    // Any DTD in the file makes the reader throw, and a null resolver means no
                    // external resources are fetched.
                    settings.DtdProcessing = DtdProcessing.Prohibit;
                    settings.XmlResolver = null;
                    using (XmlReader reader = XmlReader.Create(C.Str(ht["FName"]), settings))
                    {
                        ds.ReadXml(reader, XmlReadMode.ReadSchema);
                    }
                    // Expects at least two tables in export order. A file with fewer makes
                    // Tables[1] throw, and the catch turns that into Msg.
                    DataTable dt0 = ds.Tables[0];
                    DataTable dt1 = ds.Tables[1];

                    // Each imported master row becomes one insert appended to the batch; an empty
                    // table adds none, leaving only the delete.
                    for (int i = 0; i < dt0.Rows.Count; i++)
                    {
                        DataRow dr = dt0.Rows[i];
                        Sql = Sql+"insert into tbl_reportmaster(RPT_PID, RptName, QUERY, FIELD_LIST, DEFAULT_CONDITIONS, QueryLang, FromCode, "+
                        "ConditionsPage, DEFAULT_ORDER, FILTERS, DEFAULT_GROUP, DEFAULT_FIELDS) " +
                        " values('"+ C.StrDBSafe(dr["RPT_PID"]) + "','" + C.StrDBSafe(dr["RptName"]) + "','" +
                        C.StrDBSafe(dr["QUERY"]) + "','" + C.StrDBSafe(dr["FIELD_LIST"]) + "','" +
                        C.StrDBSafe(dr["DEFAULT_CONDITIONS"]) + "','" + C.StrDBSafe(dr["QueryLang"]) + "','" +
                        C.Int(dr["FromCode"]) + "','" + C.StrDBSafe(dr["ConditionsPage"]) + "','" +
                        C.StrDBSafe(dr["DEFAULT_ORDER"]) + "','" + C.StrDBSafe(dr["FILTERS"]) + "','" +
                        C.StrDBSafe(dr["DEFAULT_GROUP"]) + "','" + C.StrDBSafe(dr["DEFAULT_FIELDS"]) + "');";
                    }
                    // Only master-linked option rows are cleared, matching the rows ExportMaster
                    // writes; standalone and report-owned options remain.
                    Sql = Sql + "delete from tbl_reportoptions where ifnull(rpt_fid,'') <>'';";
                    for (int i = 0; i < dt1.Rows.Count; i++)
                    {
                        DataRow dr = dt1.Rows[i];
                        // Whatever the file holds, fromreportwriter is written as 1, company_fid
                        // as 0 and inactive as 0.
                        Sql = Sql + "insert into tbl_reportoptions(Style_ReportTitle, Style_ReportHeader, Style_GroupHeader, Style_Item, Style_Alternating, "+
                            "Style_GroupFooter, Style_ReportFooter, fromreportwriter, papersize, islandscape, marginleft, marginright, margintop, marginbottom, " +
                            "company_fid, RPT_FID, inactive) " +
                            " values('" + 
                            C.StrDBSafe(dr["Style_ReportTitle"]) + "','" +
                            C.StrDBSafe(dr["Style_ReportHeader"]) + "','" +
                            C.StrDBSafe(dr["Style_GroupHeader"]) + "','" +
                            C.StrDBSafe(dr["Style_Item"]) + "','" +
                            C.StrDBSafe(dr["Style_Alternating"]) + "','" +
                            C.StrDBSafe(dr["Style_GroupFooter"]) + "','" +
                            C.StrDBSafe(dr["Style_ReportFooter"]) + "',1,'" +
                            C.StrDBSafe(dr["papersize"]) + "','" +
                            C.Int(dr["islandscape"]) + "','" +
                            C.Dbl(dr["marginleft"]) + "','" +
                            C.Dbl(dr["marginright"]) + "','" +
                            C.Dbl(dr["margintop"]) + "','" +
                            C.Dbl(dr["marginbottom"]) + "',0,'" +
                            C.StrDBSafe(dr["RPT_FID"]) + "',0);";
                    }

                    // Removes the trailing semicolon left by the last appended statement.
                    Sql = Sql.Trim(';');
                    // UpdateDB's result is collapsed to 1 or 0, so callers see a flag, not a row
                    // count.
                    res = dtr.UpdateDB(Sql, out dtr.Err) > 0 ? 1 : 0;
                    if (res == 0) Msg = "There was an error while processing the request.";
                }
                catch (Exception ex)
                {
                    Msg = ex.Message;
                }
                // With FromVerify set, no message is shown either way; the caller relies on the
                // return value alone.
                if (!C.Bool(ht["FromVerify"]))
                {
                    if (Msg == "")
                    {
                        DisplayMessage.ShowMessage(1, "Report Master Succesfully Updated.", dtr.Err);
                    }
                    else
                    {
                        DisplayMessage.ShowMessage(0, C.JsStr(Msg), C.JsStr(Msg));
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Only ReportMasterDelete builds SQL; any other type sends an empty string to UpdateDB.
        /// The options row is deleted first because its id is looked up through the tbl_reportmain
        /// row. Deleting the report first would leave the lookup empty and the options row behind.
        /// </summary>
        public override int DeleteData(object o)
        {
             uni = "0743";
            string Sql ="";
            Hashtable ht = (Hashtable)o;
            if (C.Str(ht["Type"]) == "ReportMasterDelete")
            {
                Sql = "delete from tbl_reportoptions where rptoption_pid=(select rptoption_fid from tbl_reportmain where rptmain_pid=" + C.Int(ht["RptMainID"]) + ")";
                Sql = Sql + ";delete from tbl_reportmain where rptmain_pid=" + C.Int(ht["RptMainID"]);
            }
          
            int res = dtr.UpdateDB(Sql, out dtr.Err);
            if (res > 0)
            {
                DisplayMessage.ShowMessage(1, "Report was successfully deleted.", dtr.Err);
            }
            else
            {
                // Same detail layout as in InsertData, with "D" in place of "I".
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" +uni+ dtr.Err);
            }

            return res;
        }

        /// <summary>
        /// Receives a FieldNames.BooksCompanyWise rather than a Hashtable.
        /// </summary>
        public override int UpdateData(object o)
        {
            FieldNames.BooksCompanyWise Bks = (FieldNames.BooksCompanyWise)o;
            uni = "0744";
            //check bookname exists
            string Sql = "select * from tbl_books where book_pid <> '" + C.StrDBSafe(Bks.Book_Fid) + "' and book_name = '" + C.StrDBSafe(Bks.Book_Name) + "'";
            // A true result means another book with a different id already has this name. The
            // method then shows a type 2 message and returns 0 without writing.
            if (dtr.checkloginexist(Sql,out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Book with same code already exists.",dtr.Err);
                return 0;
            }
            // A different uni value separates failures after the name check from those before it.
            uni = "0745"; 

            //update 
            Sql = "update tbl_books set book_name='" + Bks.Book_Name + "', inuse=" + Bks.InUse + " where book_pid='" + Bks.Book_Fid + "'";
            Sql = "";
            int res = dtr.UpdateDB(Sql, out dtr.Err);
            if (res > 0)
            {
                DisplayMessage.ShowMessage(1, "Book was successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni+dtr.Err);
            }

            return res;
        }

        /// <summary>
        /// Each Type maps to one SELECT. A type with no match sends an empty string to
        /// ExecuteDataTable.
        /// </summary>
        public override DataTable SelectData(object o)
        {
            string Sql ="";
            Hashtable ht = (Hashtable)o;
            if (C.Str(ht["Type"]) == "ReportMasterList")
            {

                // Lists only masters whose querylang is 'mysql'; ExportMaster uses a different
                // filter.
                Sql = "select * from tbl_reportmaster where querylang='mysql'";
            }
            else if(C.Str(ht["Type"]) == "ReportMasterDetails")
            {
                Sql = "select * from tbl_reportmaster where rpt_pid='" + C.StrDBSafe(ht["RptMasterID"]) + "'";
            }
            else if (C.Str(ht["Type"]) == "ReportMainGrid")
            {
                // Joins the master so each report row carries its ConditionsPage, and limits the
                // rows to the current company.
                Sql = "select tbl_reportmain.*,ConditionsPage from tbl_reportmain join tbl_reportmaster on rpt_pid=rpt_fid  where rpt_fid='" + C.StrDBSafe(ht["RptID"]) + "' and company_fid=" + Users.CompanyId;
            }
            else if (C.Str(ht["Type"]) == "ReportOptions")
            {
                // With FromRPt, returns the master's own option rows plus the options row linked
                // to the report. Ordering by ifnull(rpt_fid,'') puts rows with an empty or null
                // rpt_fid, such as the report's own row, before master-linked rows.
                if (C.Bool(ht["FromRPt"]))
                {
                    Sql = "select * from tbl_reportoptions where rpt_fid='" + C.StrDBSafe(ht["MasterID"]) + "' or  rptoption_pid=(select rptoption_fid from tbl_reportmain where rptmain_pid="+C.Int(ht["RptMainID"])+
                    ") order by ifnull(rpt_fid,'') asc";
                }
                else
                {
                    // Without FromRPt, returns the single configuration named by OptionID.
                    Sql = "select * from tbl_reportoptions where rptoption_pid=" + C.Int(ht["OptionID"]);
                }
            }
            else if (C.Str(ht["Type"]) == "ReportOptionList")
            {
                // Lists the standalone configurations, those saved by ReportOptionSave with
                // FromRPt false or left null, for the current company.
                Sql = "select * from tbl_reportoptions where ifnull(fromreportwriter,0)=0 and company_fid="+Users.CompanyId;
            }
            else if (C.Str(ht["Type"]) == "LoadControlData")
            {
                // The SQL comes straight from ht["Query"] and is run as given.
                Sql = C.Str(ht["Query"]);
            }
            else if (C.Str(ht["Type"])=="PeriodList")
            {
                // The union adds a fixed first choice with value '0'. MySQL names the result
                // columns after this first select's values.
                Sql = "select 'Please Select','0' union select periodfrom,period_pid from tbl_periods where book_fid='" + C.StrDBSafe(ht["BookID"]) + "' and company_fid="+Users.CompanyId;
            }
            return dtr.ExecuteDataTable(Sql,out dtr.Err);
        }

        /// <summary>
        /// ReportData returns four tables in order: master, report, options and UDF master. FireSql
        /// returns the report rows, plus the group values when grouping is on. Any other type sends
        /// an empty string.
        /// </summary>
        public override DataSet SelectDataSet(object o)
        {
            string Sql = "";
            Hashtable ht = (Hashtable)o;

            if (C.Str(ht["Type"]) == "ReportData")
            {
                Sql = "select * from tbl_reportmaster where rpt_pid='" + C.StrDBSafe(ht["RptMasterID"]) + "'";
                Sql = Sql + ";select * from tbl_reportmain where rptmain_pid=" + C.Int(ht["RptMainID"]);
                // Keeps the report's linked options row only while it is not inactive, plus the
                // master's option rows. The ifnull ordering puts rows without rpt_fid first.
                Sql = Sql + ";select * from tbl_reportoptions where (rptoption_pid=(select rptoption_fid from tbl_reportmain where rptmain_pid=" + C.Int(ht["RptMainID"]) + " limit 1)"+
                    " and ifnull(inactive,0)=0) or rpt_fid='" + C.StrDBSafe(ht["RptMasterID"]) + "'  order by ifnull(rpt_fid,'') asc";
                Sql = Sql + ";select * from tbl_udfmaster where company_fid="+Users.CompanyId;
               
            }
            else if (C.Str(ht["Type"]) == "FireSql")
            {
                // FireSql needs both DataTables in the Hashtable; Parameters is optional and
                // ignored unless it is a Hashtable.
                DataTable dtFields = (DataTable)ht["DtFields"];
                DataTable dtConditions = (DataTable)ht["DtConditions"];

                Hashtable PARAMETERS = null;
                if (ht["Parameters"] is Hashtable)
                {
                    PARAMETERS = (Hashtable)ht["Parameters"];
                }
                string Query = C.Str(ht["Query"]);
               
                string SortingFields = C.Str(ht["SortingFields"]);
                bool HasGroups = false;
                //param replacements

                if(PARAMETERS!=null)
                foreach (DictionaryEntry val in PARAMETERS)
                {
                    // A plain text replace of every occurrence. For example, key "{Book}" with
                    // value "5" turns "book_fid={Book}" into "book_fid=5". Hashtable enumeration
                    // order is unspecified, so keys that contain one another can replace in either
                    // order.
                    Query = Query.Replace(C.Str(val.Key), C.Str(val.Value));
                }
                // Global placeholders are replaced after the caller's parameters, so a parameter
                // value can itself contain a global placeholder.
                Query=ReportWriterEngine.ReplaceGlobalValues(Query);
                

                string DisplayFields="";
                string GroupFields="";
                string GroupOrder = "";

                GetSelectedFields(dtFields, out DisplayFields, out GroupFields, out GroupOrder, out HasGroups);
                string WhereCondition = GetWhereCondition(dtConditions);


                // With grouping, the query is materialized into a temporary table. " group by
                // assetdetail_pid limit 100000" is appended to the query text, so the query must
                // end where a GROUP BY clause can follow. The batch yields the filtered, sorted
                // detail rows, then the distinct group values, then drops the table.
                if (HasGroups)
                {
                    Sql = "CREATE  TEMPORARY TABLE tmpRpt \r\n";
                    Sql =Sql + Query + " group by assetdetail_pid limit 100000; ";
                    Sql = Sql+" SELECT  * FROM tmpRpt  " + WhereCondition + "  " + (SortingFields .Trim()== "" ? "" : " order by " + SortingFields);
                    // GroupFields and GroupOrder list grouping fields by raw name, so those fields
                    // must exist as columns of tmpRpt.
                    Sql = Sql + ";SELECT DISTINCT " + GroupFields + " from tmpRpt  " + WhereCondition + "  " + (GroupOrder.Trim() == "" ? "" : " order by " + GroupOrder);
                    Sql = Sql + ";DROP TABLE tmpRpt";
                }
                else
                {
                    // Without grouping, the query is wrapped as a derived table. WHERE and ORDER
                    // BY then apply to its output column names, not to its source tables.
                    Sql = " select  * from ("+Query+") as tmpRpt "+ WhereCondition + "  " + (SortingFields.Trim() == "" ? "" : " order by " + SortingFields);
                }
            }

            return dtr.ExecuteDataSet(Sql, out dtr.Err);
        }

        /// <summary>
        /// Collects visible, non-empty fields other than RecordSerialNo. For example, FieldName
        /// "amount", ColIndex 3 and a grouping flag give "amount  as amount___CI3___GRP". "amount"
        /// is then added to groupFields, and "amount" plus its GroupDirection to groupOrder.
        /// </summary>
        private static void GetSelectedFields(DataTable dtFields, out string displayFields, out string groupFields, out string groupOrder, out bool hasGroups)
        {
            displayFields = "";
            groupFields = "";
            groupOrder = "";
            hasGroups = false;
            for (int i = 0; i < dtFields.Rows.Count; i++)
            {
                DataRow dr = dtFields.Rows[i];
                // A hidden column is skipped even when it is a grouping field, so it never sets
                // hasGroups.
                if (!C.Bool(dr["HideColumn"]))
                    if (C.Str(dr["FieldName"]).Trim() != "" && C.Str(dr["FieldName"]).Trim() != "RecordSerialNo")
                    {
                        displayFields = displayFields + C.Str(dr["FieldName"]).Trim() + "  as " + C.Str(dr["FieldName"]).Trim() + "___CI" + C.Int(dr["ColIndex"]) + "___" + (C.Bool(dr["IsGroupingField"]) ? "GRP" : "FLD") + ",";

                        if (C.Bool(dr["IsGroupingField"]))
                        {
                            hasGroups = true;
                            groupFields = groupFields + C.Str(dr["FieldName"]).Trim() + ",";
                            groupOrder = groupOrder + C.Str(dr["FieldName"]).Trim() + " " + C.Str(dr["GroupDirection"]) + ",";
                        }
                    }
            }
            // Strips the trailing comma from each list; a list with no entries stays "".
            displayFields = displayFields.Trim(',');
            groupFields = groupFields.Trim(',');
            groupOrder = groupOrder.Trim(',');
        }

        /// <summary>
        /// Turns each condition row into one clause and joins the clauses with "and". A Condition
        /// code that matches no branch adds nothing for that row. An empty table returns "".
        /// </summary>
        private static string GetWhereCondition(DataTable dtConditions)
        {
            string WhereCondition = "";
            string FieldName = "";
            string Condition = "";
            string DataType = "";
            string Value1 = "";
            string Value2 = "";

            for (int i = 0; i < dtConditions.Rows.Count; i++)
            {
                DataRow dr = dtConditions.Rows[i];
                FieldName = C.Str(dr["FieldName"]);
                Condition = C.Str(dr["Condition"]);
                DataType = C.Str(dr["DataType"]);
                Value1 = C.Str(dr["Value1"]);
                Value2 = C.Str(dr["Value2"]);

                // A date value that is blank or has neither '-' nor '/' becomes the fixed low
                // bound for Value1 or high bound for Value2. An open-ended between therefore still
                // covers everything past the given end.
                if (DataType == "date")
                {
                    if (Value1.Trim() != "" && (Value1.IndexOfAny(new char[] { '-', '/' }) > -1))
                    {
                        // A date containing a separator is reformatted by DataTier.yymmdd before
                        // it is quoted.
                        Value1 = DataTier.yymmdd(Value1);
                    }
                    else
                    {
                        Value1 = "1900-01-01";
                    }

                    if (Value2.Trim() != "" && (Value2.IndexOfAny(new char[] { '-', '/' }) > -1))
                    {
                        Value2 = DataTier.yymmdd(Value2);
                    }
                    else
                    {
                        Value2 = "2900-01-01";
                    }
                }
                else if (DataType == "number" || DataType == "amount")
                {
                    // A blank number becomes "0". So a between with an empty Value2 compares
                    // against '0' and does not leave the range open.
                    if (Value1.Trim() == "") Value1 = "0";
                    if (Value2.Trim() == "") Value2 = "0";
                }

                // FieldName is inserted as written, and every value is emitted as a quoted string,
                // numbers included.
                if (Condition == "null")
                {
                    WhereCondition = WhereCondition + FieldName + " is null and ";
                }
                else if (Condition == "!null")
                {
                    WhereCondition = WhereCondition + FieldName + " is not null and ";
                }
                else if (Condition == "=")
                {
                    WhereCondition = WhereCondition + FieldName + "='" + C.StrDBSafe(Value1) + "' and ";
                }
                else if (Condition == "!=")
                {
                    WhereCondition = WhereCondition + FieldName + " <> '" + C.StrDBSafe(Value1) + "' and ";
                }
                else if (Condition == "()")
                {
                    // Escaping happens before the split, so every comma in Value1 splits the list:
                    // "A,B" becomes in ('A','B').
                    WhereCondition = WhereCondition + FieldName + "  in ('" + C.StrDBSafe(Value1).Replace(",", "','") + "') and ";
                }
                else if (Condition == "!()")
                {
                    WhereCondition = WhereCondition + FieldName + "  not in ('" + C.StrDBSafe(Value1).Replace(",", "','") + "') and ";
                }
                else if (Condition == "<")
                {
                    WhereCondition = WhereCondition + FieldName + " <'" + C.StrDBSafe(Value1) + "' and ";
                }
                else if (Condition == "<e")
                {
                    WhereCondition = WhereCondition + FieldName + " <='" + C.StrDBSafe(Value1) + "' and ";
                }
                else if (Condition == ">")
                {
                    WhereCondition = WhereCondition + FieldName + " >'" + C.StrDBSafe(Value1) + "' and ";
                }
                else if (Condition == ">e")
                {
                    WhereCondition = WhereCondition + FieldName + " >='" + C.StrDBSafe(Value1) + "' and ";
                }
                else if (Condition == ",")
                {
                    // MySQL's between includes both ends, so Value1 and Value2 themselves match.
                    WhereCondition = WhereCondition + "(" + FieldName + " between '" + C.StrDBSafe(Value1) + "' and '" + C.StrDBSafe(Value2) + "') and ";
                }
                else if (Condition == "!,")
                {
                    WhereCondition = WhereCondition + "(" + FieldName + " not between '" + C.StrDBSafe(Value1) + "' and '" + C.StrDBSafe(Value2) + "') and ";
                }
                else if (Condition == "%")
                {
                    // "%" matches text anywhere in the field, "[" text at the end and "]" text at
                    // the start. Each "!" form negates its match.
                    WhereCondition = WhereCondition + FieldName + " like '%" + C.StrDBSafe(Value1) + "%' and ";
                }
                else if (Condition == "!%")
                {
                    WhereCondition = WhereCondition + FieldName + " not like '%" + C.StrDBSafe(Value1) + "%' and ";
                }
                else if (Condition == "[")
                {
                    WhereCondition = WhereCondition + FieldName + " like '%" + C.StrDBSafe(Value1) + "' and ";
                }
                else if (Condition == "![")
                {
                    WhereCondition = WhereCondition + FieldName + " not like '%" + C.StrDBSafe(Value1) + "' and ";
                }
                else if (Condition == "]")
                {
                    WhereCondition = WhereCondition + FieldName + " like '" + C.StrDBSafe(Value1) + "%' and ";
                }
                else if (Condition == "!]")
                {
                    WhereCondition = WhereCondition + FieldName + " not like '" + C.StrDBSafe(Value1) + "%' and ";
                }
            }

            // Removes the final five-character " and " and prefixes WHERE. For example, "a is null
            // and b='x' and " becomes " WHERE a is null and b='x'".
            if (WhereCondition.EndsWith(" and "))
            {
                WhereCondition = " WHERE " + WhereCondition.Substring(0, WhereCondition.Length - 5);
            }

            return WhereCondition;
        }
        #endregion
    }
}
