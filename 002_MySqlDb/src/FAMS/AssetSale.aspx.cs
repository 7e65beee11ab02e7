/*
 * Lists asset sales in a grid with text search, a date-range filter and deletion, and prepares
 * report settings in the session. The grid's NeedDataSource calls BindGrid, which picks one of
 * three queries: a date hashtable when the date filter is ticked, the session "Reports" hashtable
 * when hdnSubFilter is "1", or a pipe-delimited string built from the search box and hdnFilterIds.
 * The search and date buttons only Rebind, so the filter state lives in the controls. The
 * toolbar's init fills the report list from .rpt files on disk, and btnSetSession_Click writes the
 * chosen report and selected rows into Session["Reports"], which BindGrid can reuse.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections;
using System.Data.SqlClient;
using System.IO;

using Conversion;
using Telerik.Web.UI;

namespace FAMS
{
	public class AssetSale : ViewStateToFS.BasePageViewState, System.Web.SessionState.IRequiresSessionState
	{

		#region " Web Form Designer Generated Code "

		protected Label lblSearch;
		protected RadTextBox txtSearch;
		protected Label Label7;
		protected DropDownList ddlSearch;
		protected Button btnSearch;
		protected Button btnFilter;
		protected CheckBox chkSelectAll;
		protected CheckBox chkFilterDate;
		protected HtmlTableRow trDateFilter;
		protected Label lblFromDate;
		protected RadDatePicker txtFromDate;
		protected CheckBox chkTo;
		protected Label lblToDate;
		protected RadDatePicker txtToDate;
		protected Button btnDateFilter;
		protected HtmlTableRow trDateFilter2;
		protected RadGrid dgData;
		protected msg.ActionMessage ActionMessage1;
		protected HtmlInputHidden hdnId;
		protected Global Global1;
		protected HtmlInputHidden hdnIdD;
		protected HtmlInputHidden hdnSubFilter;
		protected HtmlInputHidden hdnFilterIds;
		protected HtmlInputHidden hdnFilterType;
		protected HtmlInputHidden hdnExportType;
		protected Button btnSetSession;
		protected HtmlInputHidden hdnClose;
		protected System.Web.UI.UpdatePanel UpdatePanel1;

		protected System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				return (System.Web.Profile.DefaultProfile)this.Context.Profile;
			}
		} 

		protected ASP.global_asax ApplicationInstance
		{
			get
			{
				return (ASP.global_asax)this.Context.ApplicationInstance;
			}
		}

		/// <summary>
		/// Returns the raw "type" query value, null when it is absent.
		/// </summary>
		public string PageType
		{
			get
			{
				return(Request.QueryString["type"]);
			}
		}

		#endregion

		/// <summary>
		/// Runs when the grid toolbar initialises; it expects a toolbar item with value "dropdown"
		/// holding a DropDownList named ddlReportType, and lists only reports whose file names
		/// match "sales".
		/// </summary>
		public void OnInittoolbar(Object sender, EventArgs e)  
		{    
			//get the RadToolBar
			RadToolBar Toolbar = (RadToolBar)sender; 
			//find the combo inside the toolbar
			RadToolBarButton comboItem = (RadToolBarButton)Toolbar.FindItemByValue("dropdown");
			DropDownList reports = (DropDownList)comboItem.FindControl("ddlReportType");
			LoadReports("sales",reports);
			
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			btnFilter.Attributes.Add("onclick","return OpenFilter();");

			// Runs on every request: only type "R" shows select-all and keeps the date filter
			// rows; any other type hides them and shrinks the select column to zero width.
			if(Request.QueryString["type"] == "R")
			{
                chkSelectAll.Visible = true;
				dgData.Columns.FindByUniqueName("SelectColumn").HeaderStyle.Width=Unit.Percentage(10);
			}
			else
			{
                chkSelectAll.Visible = false;
				dgData.Columns.FindByUniqueName("SelectColumn").HeaderStyle.Width=Unit.Percentage(0);
				trDateFilter.Visible = false;
				trDateFilter2.Visible = false;					
			}
		}

		protected void dgData_NeedDataSource(Object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
		{
			BindGrid();
		}
		public void BindGrid()
		{
			string strFltr="";
			string strInt="";
			Hashtable hstable = new Hashtable();
			if(chkFilterDate.Checked)
			{
				// Dates are sent as dd/MM/yyyy, and an empty picker sends "". "salesto" is added
				// only when chkTo is ticked, so a from-only range has no end key.
				hstable["salesfrom"]=C.IsEmpty(txtFromDate.SelectedDate)?"":txtFromDate.SelectedDate.Value.ToString("dd/MM/yyyy");
				if(chkTo.Checked)
				{
					hstable["salesto"]=C.IsEmpty(txtToDate.SelectedDate)?"":txtToDate.SelectedDate.Value.ToString("dd/MM/yyyy");
				}
			}
			else
			{
				if(txtSearch.Text!="")
				{
					// Quotes are doubled, then the text is split on ';' so several terms can be
					// searched at once.
					strFltr=txtSearch.Text.Replace("'","''");
					string val=ddlSearch.SelectedValue;
					string[] strVal=strFltr.Split(';');
					strFltr="";
					for(int i=0;i<strVal.GetLength(0);i++)
					{
						if(strVal[i]!="")
						{
							// val picks the pattern: 0 exact, 1 starts-with (term%), 2 contains
							// (%term%), 3 ends-with (%term). Any other value adds nothing, and
							// empty pieces are skipped, so "ab;;" gives one term.
							if(val=="0")
							{
								strFltr=strFltr+""+"'"+strVal[i]+"';";
							}
							else if(val=="1")
							{
								strFltr=strFltr+""+"'"+strVal[i]+"%';";
							}
							else if(val=="2")
							{
								strFltr=strFltr+""+"'%"+strVal[i]+"%';";
							}
							else if(val=="3")
							{
								strFltr=strFltr+""+"'%"+strVal[i]+"';";
							}
						}
					}
					// Drops the trailing separator: "ab;cd" with val 1 builds "'ab%';'cd%';" and
					// ends as "'ab%';'cd%'".
					if(strFltr.Length>0)strFltr=strFltr.Substring(0,strFltr.Length-1);
					// Format is "AssetSales|codefilter|<terms>|<filter ids>"; an empty search box
					// gives "AssetSales|all|<filter ids>".
					strInt="AssetSales|codefilter|"+strFltr+"|"+hdnFilterIds.Value;
				}
				else
				{
					strInt = "AssetSales|all|"+hdnFilterIds.Value;
				}
			}

			FamsData objInv = (FamsData)GetInstance.GetClass("AssetSale");
			FieldNames.AssetSale objPrt = new FieldNames.AssetSale();

			DataTable dt = new DataTable();
			if(chkFilterDate.Checked)
			{
				dt = objInv.SelectData(hstable);
			}
			else
			{
				// With hdnSubFilter "1" the grid reuses the hashtable that btnSetSession_Click
				// stored in the session.
				if(hdnSubFilter.Value=="1")
				{
					dt = objInv.SelectData((Hashtable)Session["Reports"]);
				}
				else
				{
					dt = objInv.SelectData(strInt);
				}
			}
			// Only sets DataSource; the grid binds it itself, since this runs from NeedDataSource.
			dgData.DataSource = dt;
			
		}

		protected void RadToolBar1_ButtonClick(Object sender, RadToolBarEventArgs e)
		{
			if(((RadToolBarButton)e.Item).CommandName == "D")
			{
				Hashtable hstParam = new Hashtable();
				hstParam["parenttype"] = "Asset";
				hstParam["typem"] = "Sale";
				hstParam["modnum"] = "03";

				// Only the first selected row is deleted, even when several are selected.
				if(dgData.SelectedItems.Count == 0)
				{
					DisplayMessage.ShowMessage(2,"No record selected...","");
					return;
				}
				GridItem comDel = dgData.SelectedItems[0];
				// Cells 4 and 7 are read by position as the sale date and party name, so
				// reordering grid columns changes what is logged and which date is checked.
				hstParam["typename"] = "'Sale date "+comDel.Cells[4].Text.Replace("'","''") +" and Party name " + comDel.Cells[7].Text.Replace("'","''") +"'";

				// The same date cell text is the period passed to checkPeriodLocked; a locked
				// period stops the delete before any data call.
				if(checkPeriodLocked(comDel.Cells[4].Text)==true)
				{
					DisplayMessage.ShowMessage(2,"Record cannot be deleted for the locked period...","");	
					return;
				}

				
				FamsData objData;
				objData = (FamsData)GetInstance.GetClass("AssetSale");
				FieldNames.AssetSale objComp = new FieldNames.AssetSale();
				
				// The pid comes from the grid's data keys for the selected item's index, under the
				// first client data key name.
				objComp.AssetSale_Pid = C.Int(((Hashtable)dgData.MasterTableView.DataKeyValues[dgData.SelectedItems[0].ItemIndex])[dgData.MasterTableView.ClientDataKeyNames[0]]);
				int temp = objData.DeleteData(objComp);
				if(temp>0)
				{
					// The grid is rebound and the change logged only when the delete reports a
					// positive count.
					dgData.Rebind();
					FamsData objData1 = (FamsData)GetInstance.GetClass("TrackChanges");
					objData1.InsertData(hstParam);
				}
			}
		}

		/// <summary>
		/// Sends "&lt;period&gt;|PeriodLocked" as the query string; any returned row means the
		/// period is locked.
		/// </summary>
		private bool checkPeriodLocked(string period)
		{
			FamsData objData;
			objData = (FamsData)GetInstance.GetClass("AssetSale");
			DataTable dt = objData.SelectData(period + "|PeriodLocked");

			if(dt.Rows.Count >0)
			{
				return true;
			}
			return false;
		}

		protected void btnSearch_Click(object sender, System.EventArgs e)
		{
			// Clears ids left by an earlier filter dialog so a new search is not narrowed by them.
			hdnFilterIds.Value="";
			dgData.Rebind();
		}

		

		/// <summary>
		/// Finds the report dropdown inside the grid's command item, then starts from any existing
		/// session hashtable, so earlier keys stay unless they are overwritten here.
		/// </summary>
		protected void btnSetSession_Click(object sender, System.EventArgs e)
		{
			GridTableView DataTableView = dgData.MasterTableView;
			GridCommandItem CommandItem = (GridCommandItem)DataTableView.GetItems(GridItemType.CommandItem)[0];
			RadToolBar TBar = (RadToolBar)CommandItem.FindControl("RadToolBar1");
			RadToolBarButton comboItem = (RadToolBarButton)TBar.FindItemByValue("dropdown");
			DropDownList cmbr = (DropDownList)comboItem.FindControl("ddlReportType");
			Hashtable hstab = new Hashtable();

			if(Session["Reports"]!=null)
			{
				hstab = (Hashtable)Session["Reports"];
			}

			string comfilterids=hdnFilterIds.Value;
			hstab["type"]="sales";
			string selreportname=C.Str(cmbr.SelectedItem.Value);
			// The report value is a file name split on '_', and its second piece, "With" or
			// "Without", picks the branch; e.g. "ABsales_With_Detail.rpt" gives "With". A name
			// with no '_' makes sepparts[1] throw, and any other piece sets only the keys that
			// follow this block.
			string[] sepparts = selreportname.Split('_');
            if (sepparts[1] == "With")
            {
                hstab["reptype"] = "WithDetails";
                hstab["repname"] = cmbr.SelectedItem.Value;
                // In the "With" case hdnFilterIds must hold at least four '|' parts in the order
                // filter ids, book, amount and amount in words; fewer parts throw.
                string[] parts = comfilterids.Split('|');

                hstab["commonfilterids"] = parts[0];
                hstab["book"] = parts[1];
                hstab["amount"] = parts[2];
                hstab["amountinwords"] = parts[3];
                hdnClose.Value = "1";
            }
            else if (sepparts[1] == "Without")
            {
                hstab["amountinwords"] = "Actual";
                // "Without" reports use fixed values: amount 1 and amount in words "Actual".
                hstab["amount"] = 1;
                hstab["reptype"] = "WithoutDetails";
                hstab["repname"] = cmbr.SelectedItem.Value;
                hdnClose.Value = "2";
            }
			// Without select-all, the selected row ids are joined with commas, e.g. ids 4 and 9
			// give "4,9", and no selection stores "0". With select-all the key is removed so no
			// sub-filter applies.
			if(!chkSelectAll.Checked)
			{
				string subselectids="";
				for(int i=0;i<dgData.SelectedItems.Count;i++)
				{
					subselectids=subselectids+C.Str(((Hashtable)dgData.MasterTableView.DataKeyValues[dgData.SelectedItems[i].ItemIndex])[dgData.MasterTableView.ClientDataKeyNames[0]]);
					if(i<dgData.SelectedItems.Count-1)
					{
						subselectids=subselectids+",";
					}
				}
				if(subselectids.Length>0)
				{
					hstab["subfilterids"]=subselectids;
				}
				else
				{
					hstab["subfilterids"]="0";
				}
			}
			else
			{
				if(hstab.Contains("subfilterids"))
				{
					hstab.Remove("subfilterids");
				}
			}
			if(chkFilterDate.Checked)
			{
				hstab["salesfrom"]=C.IsEmpty(txtFromDate.SelectedDate)?"":txtFromDate.SelectedDate.Value.ToString("dd/MM/yyyy");
				if(chkTo.Checked)
				{
					hstab["salesto"]=C.IsEmpty(txtToDate.SelectedDate)?"":txtToDate.SelectedDate.Value.ToString("dd/MM/yyyy");
				}
			}
			// Excel export overrides the hdnClose value set by the report branch.
			if(hdnExportType.Value=="Excel")
			{
				hdnClose.Value="3";
			}
			Session["Reports"]=hstab;
		}

		protected void btnDateFilter_Click(object sender, System.EventArgs e)
		{
			dgData.Rebind();
		}
		

		/// <summary>
		/// Scans the Reports folder under the page's mapped path for .rpt files. It keeps files
		/// whose name, from index 2 for the length of reptype, matches reptype case-insensitively.
		/// The list shows the text after the first '_' with ".rpt" removed and underscores as
		/// spaces, and the value is the full file name: "ABsales_With_Detail.rpt" shows "With
		/// Detail". A name shorter than 2 plus that length throws in Substring.
		/// </summary>
		public void LoadReports(string reptype,DropDownList ddlReportType)
		{
			ddlReportType.Items.Clear();
			int strlen=reptype.Length;
			DirectoryInfo dir;
			dir=new DirectoryInfo(Server.MapPath(@"")+"\\Reports");
			FileSystemInfo[] fileinf=dir.GetFiles("*.rpt");
			foreach(FileSystemInfo fin in fileinf)
			{
				string temp=fin.Name.Substring(2,strlen).ToLower();
				if(fin.Name.Substring(2,strlen).ToLower()==reptype.ToLower())
				{
					string reportName=fin.Name.Substring(fin.Name.IndexOf("_")+1).Replace(".rpt","").Replace("_"," ");
					ListItem listitem=new ListItem(reportName,fin.Name);
					ddlReportType.Items.Add(listitem);
				}
			}
		}
	}

}
