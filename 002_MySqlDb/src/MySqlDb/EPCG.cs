/*
 * Reads and writes EPCG licence data for assets and the export entries logged against it, through
 * DAL.DataTier. The SQL uses ifnull, which is MySQL syntax. Every method takes a Hashtable whose
 * "Type" entry picks the statement. For write methods, input that is not a Hashtable or has an
 * unknown Type returns 0 and runs nothing. Write results are reported through DisplayMessage, and
 * failures are tagged with Users.GPName, an operation letter and uni.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Collections;

namespace MySqlDb 
{	
	public class EPCG : FamsData
	{
		DAL.DataTier dtr = new DAL.DataTier();
		string uni="";
		public EPCG() {}		
		public override int InsertData(object o)
		{
			int res = 0;
			string query="";
			if(o is Hashtable)
			{
				Hashtable ht = (Hashtable)o;				
				if(Conversion.C.Str(ht["Type"])=="SaveExportDetail") 
				{
					string invoicedate = Conversion.C.Str(ht["invoicedate"]).Trim();
					// An empty invoice date is stored as SQL null; otherwise it is reformatted by
					// yy_mm_dd and quoted.
					if(invoicedate=="")
						invoicedate = "null";
					else
						invoicedate = "'"+DAL.DataTier.yy_mm_dd(invoicedate)+"'";
					query = "insert into tbl_epcgexportdetails(assetdetail_fid, invoiceno, invoicedate, amount,description, company_fid) values("+Conversion.C.Int(ht["AID"])+",'"+Conversion.C.StrDBSafe(ht["invoiceno"])+"' , "+invoicedate+", "+Conversion.C.Dbl(ht["amount"])+",'"+Conversion.C.StrDBSafe(ht["description"])+"', "+Users.CompanyId+")";					
					res = this.dtr.UpdateDB(query, out dtr.Err);
					if(res > 0)
					{
						DisplayMessage.ShowMessage(1,"EPCG details were successfully saved.",dtr.Err);
					}
					else
					{
					    DisplayMessage.ShowMessage(0,"There was an error while processing the request.","M|"+Users.GPName+"|I|"+uni+"|"+dtr.Err);
					}
				}
				else if(Conversion.C.Str(ht["Type"])=="SaveEPCG") 
				{
					// The delete and insert are sent as one batch, so saving replaces any existing
					// EPCG row for the asset instead of adding a second one. Several numeric
					// values are sent as quoted text.
					query = "delete from tbl_epcg where assetdetail_fid="+Conversion.C.Int(ht["ID"])+";insert into tbl_epcg(assetdetail_fid, isepcg, licenseno, purchaseprice, dutypaid, dutysaved, obligationfactor,totalobligation, exportproduct, installedat, address, hascertificate, totalyears, company_fid) values("+Conversion.C.Int(ht["ID"])+",'"+Conversion.C.Int(ht["isepcg"])+"','"+Conversion.C.StrDBSafe(ht["licenseno"])+"','"+Conversion.C.Dbl(ht["purchaseprice"])+"','"+Conversion.C.Dbl(ht["dutypaid"])+"','"+Conversion.C.Dbl(ht["dutysaved"])+"','"+Conversion.C.Int(ht["obligationfactor"])+"',"+Conversion.C.Dbl(ht["totalobligation"])+",'"+Conversion.C.StrDBSafe(ht["exportproduct"])+"','"+Conversion.C.StrDBSafe(ht["installedat"])+"','"+Conversion.C.StrDBSafe(ht["address"])+"','"+Conversion.C.Int(ht["hascertificate"])+"','"+Conversion.C.Int(ht["totalyears"])+"',"+Users.CompanyId+")";
					res = this.dtr.UpdateDB(query, out dtr.Err);
					if(res > 0)
					{
						DisplayMessage.ShowMessage(1,"EPCG details were successfully saved.",dtr.Err);
					}
					else
					{
					    DisplayMessage.ShowMessage(0,"There was an error while processing the request.","M|"+Users.GPName+"|I|"+uni+"|"+dtr.Err);
					}
				}			
			}
			return res;
		}
		public override int UpdateData(object o) 
		{
			int res = 0;
			string query="";
			if(o is Hashtable)
			{
				Hashtable ht = (Hashtable)o;		
				if(Conversion.C.Str(ht["Type"])=="SaveExportDetail") 
				{
					string invoicedate = Conversion.C.Str(ht["invoicedate"]).Trim();
					if(invoicedate=="")
						invoicedate = "null";
					else
						invoicedate = "'"+DAL.DataTier.yy_mm_dd(invoicedate)+"'";
					// Changes only the invoice fields of the entry matched by exp_pid; the asset
					// link stays as it was.
					query = "update tbl_epcgexportdetails set  invoiceno='"+Conversion.C.StrDBSafe(ht["invoiceno"])+"', invoicedate="+invoicedate+", amount="+Conversion.C.Dbl(ht["amount"])+",description='"+Conversion.C.StrDBSafe(ht["description"])+"' where exp_pid="+Conversion.C.Int(ht["ExpID"])+"";					
					res = this.dtr.UpdateDB(query, out dtr.Err);
					if(res > 0)
					{
						DisplayMessage.ShowMessage(1,"EPCG details were successfully saved.",dtr.Err);
					}
					else
					{
						DisplayMessage.ShowMessage(0,"There was an error while processing the request.","M|"+Users.GPName+"|I|"+uni+"|"+dtr.Err);
					}
				}
			}
			return res;
		}
		public override int DeleteData(object o) 
		{
			int res = 0;
			string query="";
			if(o is Hashtable)
			{
				Hashtable ht = (Hashtable)o;
				if(Conversion.C.Str(ht["Type"])=="DeleteExportDetail") 
				{
					query = "delete from tbl_epcgexportdetails  where exp_pid="+Conversion.C.Int(ht["ExpID"])+"";					
					res = this.dtr.UpdateDB(query, out dtr.Err);
					if(res > 0)
					{
						DisplayMessage.ShowMessage(1,"Export details was successfully deleted.",dtr.Err);
					}
					else
					{
						DisplayMessage.ShowMessage(0,"There was an error while processing the request.","M|"+Users.GPName+"|D|"+uni+"|"+dtr.Err);
					}
				}				
            }
			return res;
		}
		public override DataTable SelectData(object o) 
		{
			DataTable dtbl = null;
			string query = "";
			if(o is Hashtable)
			{
				Hashtable ht = (Hashtable)o;
				if(Conversion.C.Str(ht["Type"])=="ExportDetailList")
				{
					// Lists every export entry recorded for one asset detail ("AID").
					query = "select * from tbl_epcgexportdetails where assetdetail_fid="+Conversion.C.Int(ht["AID"])+"";								
				}
				if(Conversion.C.Str(ht["Type"])=="ExportDetailMainList")
				{
					string filter = Conversion.C.StrDBSafe(ht["Filter"]).Trim();
					string filtertype = Conversion.C.Str(ht["FilterType"]);
					
					// FilterType "0" means equals, "1" starts with, "2" contains and "3" ends
					// with; any other value falls back to "=". For example, filter "PUMP" with
					// type 2 becomes like '%PUMP%'.
					string qop = "=";
					string startwith="";
					string endwith="";

					if(filtertype == "0")
						qop = "=";
					if(filtertype == "1")
					{
						qop = " like ";
						endwith = "%";				
					}
					if(filtertype == "2")
					{
						qop = " like ";
						startwith = "%";
						endwith = "%";
					}
					if(filtertype == "3")
					{
						qop = " like ";
						startwith = "%";
					}					

					// The same pattern is tested against the asset code, licence number and
					// description, and a match on any of them keeps the row.
					if(filter != "")	filter=" and ( assetcode "+qop+" '"+startwith+filter+endwith+"' or licenseno "+qop+" '"+startwith+filter+endwith+"' or assetdetaildescription "+qop+" '"+startwith+filter+endwith+"' )";
					// Pending is the obligation minus the sum of its export amounts, with null
					// counted as 0. For example, an obligation of 1000 with exports of 300 and 200
					// leaves 500. Only assets with isepcg = 1 are listed.
					query="select assetdetaildescription,assetdetail_pid,assetcode,licenseno,totalobligation,(ifnull(totalobligation,0)-ifnull((select sum(amount) from tbl_epcgexportdetails where assetdetail_fid=assetdetail_pid),0)) as pending from tbl_assetdetails join tbl_epcg on assetdetail_fid=assetdetail_pid where tbl_assetdetails.company_fid="+Users.CompanyId+" and  ifnull(isepcg,0)=1 "+filter;
				}
				if(Conversion.C.Str(ht["Type"])=="ExportDetailItem")
				{
					query = "select * from tbl_epcgexportdetails where exp_pid="+Conversion.C.Int(ht["ExpID"])+"";								
				}
			}
			// If no Type matched, or o is not a Hashtable, the empty query string is still passed
			// to ExecuteDataTable.
			return dtbl = this.dtr.ExecuteDataTable(query, out dtr.Err);					
		}		
	}
		
}
