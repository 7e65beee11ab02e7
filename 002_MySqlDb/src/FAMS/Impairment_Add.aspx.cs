/*
 * Edits an impairment header (book, date, remarks, stop-depreciation flag) and a grid of component
 * rows, each with an impairment value. ImpID comes from the query string pid when it is positive
 * and from view state otherwise, so a header inserted on a postback keeps its id afterwards.
 * Submit inserts or updates the header, then calls SaveData to write each grid row's value.
 * btnSubmitComp_Click adds components from ids in hdnComps, and the toolbar delete removes the
 * selected detail rows. The grid always loads the detail rows of the current ImpID through
 * BindGridIntermediate.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections;

using Conversion;
using Telerik.Web.UI;

namespace FAMS
{
	public class Impairment_Add : ViewStateToFS.BasePageViewState, System.Web.SessionState.IRequiresSessionState
	{
		protected Label Label1;
		protected DropDownList ddlBook;
		protected Label Label2;
		protected TextBox txtDate;
		protected Label Label4;
		protected TextBox txtRemarks;
		protected CheckBox chkStop;
		protected Label lblGH;
		protected Panel pnlDataEntry;
		protected RadGrid dgData;
		protected Button btnSubmit;
		protected Button btnCancel;
		protected Panel pnlButton;
		protected msg.ActionMessage ActionMessage1;
		protected Global Global1;
		protected HtmlInputHidden hdnId;
		protected HtmlInputHidden hdnIdD;
		protected HtmlInputHidden hdnIsClose;
		protected HtmlInputHidden hdnComps;
		protected Button btnSave;
		protected Button btnSubmitComp;
		protected System.Web.UI.UpdatePanel UpdatePanel1;

		/*
		 * User code begins here
		 */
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

		public int QsId
		{
			get
			{
				return C.Int(Request.QueryString["pid"]);
			}
		}

		public int Hiddenvalue
		{
			get
			{
				return C.Int(hdnId.Value);
			}
		}

		public string Qstype
		{
			get
			{
				return Request.QueryString["type"];
			}
		}
        
        /// <summary>
        /// pid=12 returns 12 whatever is in view state. With no pid it returns the view state
        /// value, which is 0 before the first save. The setter writes only view state, so it has no
        /// effect while a positive pid is in the query string.
        /// </summary>
        public int ImpID
		{
			get
			{
				if(C.Int(Request.QueryString["pid"])>0)
				{
					return C.Int(Request.QueryString["pid"]);
				}
				else
				{
					return C.Int(ViewState["ImpID"]);
				}
			}
			set
			{
				ViewState["ImpID"] = value;
			}
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Runs on every request. btnSave is hidden on each load, and later code only changes
			// its Enabled state.
			bool Isvalid=SetPermissions("A/E");
			btnSubmit.Visible=Isvalid;
			btnSave.Visible=false;

			btnCancel.Attributes.Add("onclick","return CloseWindow();");
			// The string embeds the rendered client IDs of ddlBook and txtDate, so renaming them
			// breaks the client-side check.
			btnSubmit.Attributes.Add("onclick","return checkForm('aspnetForm','ctl00_ContentPlaceHolder1_ddlBook:Book:list:1','ctl00_ContentPlaceHolder1_txtDate:Date:date(dmy):1');");
			
			if(!IsPostBack)
			{
				if(Request.QueryString["type"] == "A")
				{
					btnSubmit.Text = "Submit";
					btnCancel.Text = "Cancel";
				}
				else if(Request.QueryString["type"] == "E")
				{
					btnSubmit.Text = "Update";
				}
				else if(Request.QueryString["type"] == "V")
				{
					btnSubmit.Enabled=false;				
					btnSave.Enabled=false;
				}

				LoadDdl();
				// An existing impairment locks the book choice, copies its id to hdnId and loads
				// the header. A new one keeps Save disabled until a header exists.
				if(ImpID>0)
				{
					ddlBook.Enabled=false;
					hdnId.Value=ImpID.ToString();
					LoadData();
				}
				else
				{
					btnSave.Enabled=false;				
				}

				// Binds the grid directly on first load; later binds come through NeedDataSource.
				BindGridIntermediate();
			}
		}

		protected void dgData_NeedDataSource(Object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
		{
			BindGridIntermediate();
		}

		protected void RadToolBar1_ButtonClick(Object sender, RadToolBarEventArgs e)
		{
			if(((RadToolBarButton)e.Item).CommandName == "D")
			{
				FamsData obj;
				obj = (FamsData)GetInstance.GetClass("Impairment");
				
				Hashtable hsbl = new Hashtable();
				// Detail ids are taken from cell 3 of each selected row and comma-joined with the
				// trailing comma trimmed, e.g. 5 and 8 give "5,8"; with no selection an empty
				// string is sent.
				hsbl["Type"] = "ImpDetailDelete";

		
				string comps="";
				for(int i=0;i<this.dgData.SelectedItems.Count;i++)
				{
					GridItem Item = dgData.SelectedItems[i];
					comps=comps + Item.Cells[3].Text+",";
				}
				

				hsbl["ImpDetailID"] = comps.Trim(',');
				int temp = obj.DeleteData(hsbl);
				if(temp>0)
				{
					dgData.Rebind();
				}
			}
		}

		public void LoadDdl()
		{
			FamsData objDDL;
			objDDL = (FamsData)GetInstance.GetClass("LoadDdl");
			DataTable dt = objDDL.SelectData("NonITBook");
			if(dt.Rows.Count>0)  
			{
				ddlBook.DataSource = dt;
				ddlBook.DataTextField = dt.Columns["book_name"].ToString();  
				ddlBook.DataValueField = dt.Columns["book_pid"].ToString(); 
				ddlBook.DataBind(); 
             
				// A placeholder with value "0" goes at index 0, and the no-books case also uses
				// value "0".
				ListItem li = new ListItem("<Select Book>" , "0");
				ddlBook.Items.Insert(0 , li);
			}
			else
			{
				ListItem li = new ListItem("No books defined so far.", "0");
				ddlBook.Items.Insert(0 , li);
			}
		}
        
		public void LoadData()
		{
			FamsData obj;

			obj = (FamsData)GetInstance.GetClass("Impairment");
			Hashtable hsbl = new Hashtable();
			
			hsbl["Type"] = "ImpairmentData";

			hsbl["ImpID"] = ImpID;
			System.Data.DataTable dt = obj.SelectData(hsbl);

			if(dt!=null && dt.Rows.Count > 0)
			{	
				txtRemarks.Text=C.Str(dt.Rows[0]["impremarks"]);
				// The date is shown as dd-MM-yyyy, and as empty text when the column is empty.
				txtDate.Text=C.IsEmpty(dt.Rows[0]["impdate"])?"":C.Date(dt.Rows[0]["impdate"]).ToString("dd-MM-yyyy");
				ddlBook.SelectedValue=C.Str(dt.Rows[0]["book_fid"]);
				chkStop.Checked = C.Bool(dt.Rows[0]["stopdep"]);
			}
		}

		public void BindGridIntermediate()
		{
			FamsData obj;

			obj = (FamsData)GetInstance.GetClass("Impairment");
			Hashtable hsbl = new Hashtable();
			
			hsbl["Type"] = "ImpairmentDetails";

			hsbl["ImpID"] = ImpID;
			System.Data.DataTable dt = obj.SelectData(hsbl);

			dgData.DataSource=dt;

			// Types A and E set hdnIsClose to "1" each time the grid binds.
			if(Request.QueryString["type"] == "A" || Request.QueryString["type"] == "E" )
			{
				hdnIsClose.Value="1";
			}
			
		}
		
		protected void btnSubmit_Click(object sender, System.EventArgs e)
		{
			int temp=0;
			
			FamsData objTrans;
			objTrans = (FamsData)GetInstance.GetClass("Impairment");
			
			Hashtable hsbl = new Hashtable();
                   
			hsbl["Type"] = "ImpairmentSave";

			hsbl["ImpID"] = ImpID;
			hsbl["ImpRemarks"]=txtRemarks.Text;
			hsbl["BookID"]=ddlBook.SelectedValue;
			hsbl["ImpDate"]=txtDate.Text;
			hsbl["StopDep"]=C.Int(chkStop.Checked);
			// A positive ImpID updates the header; otherwise the header is inserted and the page
			// switches to edit captions.
			if(ImpID>0)
			{
				temp=objTrans.UpdateData(hsbl);
				hdnIsClose.Value="1";  
			}
			else
			{
				btnSave.Enabled=true;
				ddlBook.Enabled = false;
				btnCancel.Text = "Close";
				btnSubmit.Text = "Update";
				hdnIsClose.Value="1";

				// The insert result is both the success flag and the new id; it goes into view
				// state through the setter and into hdnId so later postbacks update this header.
				temp=ImpID=objTrans.InsertData(hsbl);
				hdnId.Value=ImpID.ToString();
			}
			if(temp>0)
			{
				// Detail values are saved only after the header write succeeds.
				SaveData();
				dgData.Rebind();
			}
		}

		protected void btnSubmitComp_Click(object sender, System.EventArgs e)
		{
			FamsData objTrans;
			objTrans = (FamsData)GetInstance.GetClass("Impairment");
			
			Hashtable hsbl = new Hashtable();
			hsbl["Type"] = "AddComponents";

			hsbl["ImpID"] = this.ImpID;
			hsbl["CompIDs"]=hdnComps.Value;
			int temp = objTrans.InsertData(hsbl);
			if(temp>0)
			{
				dgData.Rebind();
			}
		}

		/// <summary>
		/// Builds one detail object per row in dgData.Items, taking the id from cell 3 and the
		/// value from the txtimpvalue box in cell 6, and sends them all in one update. An empty
		/// grid sends nothing.
		/// </summary>
		private void SaveData()
		{
			FieldNames.ImpairmentDetails[] objImpair;
			FamsData objData;

			if(dgData.Items.Count>0)
			{
				objImpair = new FieldNames.ImpairmentDetails[dgData.Items.Count] ;
				for(int i=0;i<dgData.Items.Count;i++)
				{
					objImpair[i] = new FieldNames.ImpairmentDetails();
					GridDataItem Item=dgData.Items[i];	
					RadNumericTextBox rntImpValue = (RadNumericTextBox)Item.Cells[6].FindControl("txtimpvalue");

					objImpair[i].ImpDetail_pid = C.Int(Item.Cells[3].Text);
					objImpair[i].ImpValue = C.Dbl(rntImpValue.Text);
				}

				Hashtable hsbl = new Hashtable();
				hsbl["Type"] = "ImpairmentDetailsSave";
				hsbl["ImpDetails"] = objImpair;

				objData = (FamsData)GetInstance.GetClass("Impairment");
				int temp = objData.UpdateData(hsbl);
				if(temp>0)
				{
					dgData.Rebind();
				}
			}
		}

		protected void btnSave_Click(object sender, System.EventArgs e)
		{
			SaveData();
		}
	}

}
