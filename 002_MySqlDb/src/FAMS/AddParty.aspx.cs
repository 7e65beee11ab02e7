/*
 * Backs a form that adds, edits or views one party record with its address and contact details. On
 * first load Page_Load reads the query string "type": "A" starts a blank entry captioned Submit,
 * while "E" and "V" store the pid in view state and fill the fields through LoadData, and "V" also
 * disables the submit button. btnSubmit_Click builds a party object from the text boxes and picks
 * insert or update from the submit button's caption, so the captions set in Page_Load decide which
 * operation runs. On success it writes a change-log record and sets a hidden field for client
 * script to read.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections;

using Conversion;

namespace FAMS
{	
	public class AddParty : ViewStateToFS.BasePageViewState, System.Web.SessionState.IRequiresSessionState
	{
		protected Label Label1;
		protected TextBox txtName;
		protected Label Label3;
		protected TextBox txtContactNo2;
		protected Label Label12;
		protected TextBox txtAddress;
		protected Label Label7;
		protected TextBox txtCity;
		protected Label Label8;
		protected TextBox txtPincode;
		protected Label Label9;
		protected TextBox txtState;
		protected Label Label10;
		protected TextBox txtCountry;
		protected Label Label2;
		protected TextBox txtContactNo1;
		protected Label Label11;
		protected TextBox txtFax;
		protected Label Label4;
		protected TextBox txtMobileNo;
		protected Label Label5;
		protected TextBox txtEmail;
		protected Label Label6;
		protected TextBox txtWebsite;
		protected Button btnSubmit;
		protected Button btnCancel;
		protected Panel pnlButton;
		protected Global Global1;
		protected msg.ActionMessage ActionMessage1;
		protected RightsControl.RightsManager RightsManager1;
		protected HtmlInputHidden hdnSuccess;
		protected HtmlInputHidden hdnasset;
		protected Panel pnlDataEntry;
		protected System.Web.UI.UpdatePanel UpdatePanel1;

		/*
		 * User code begins here
		 */
		private string mode = "";
		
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

		protected void Page_Load(object sender, System.EventArgs e)
		{
			bool Isvalid = false;
			
			btnCancel.Attributes.Add("onclick","return CloseWindow();");
			// The string embeds the rendered client ID of txtName, so renaming the control or its
			// content placeholder breaks the client-side check.
			btnSubmit.Attributes.Add("onclick","return checkForm('aspnetForm','ctl00_ContentPlaceHolder1_txtName:Party Name::1');");

			// Runs on postbacks as well, so mode is already "Assetmode" when the Submit postback
			// reaches btnSubmit_Click.
			if(Request.QueryString["type"] == "A" && Request.QueryString["mode"] == "Assetmode")
			{
				mode= Request.QueryString["mode"];
				btnSubmit.Text = "Submit";
				btnCancel.Text = "Cancel";			
				
			}
			if(!IsPostBack)
			{
				if(Request.QueryString["type"] == "A")
				{
					Isvalid = SetPermissions("A");
					btnSubmit.Visible=Isvalid;
					btnSubmit.Text = "Submit";
					btnCancel.Text = "Cancel";
				}
				else if(Request.QueryString["type"] == "E")
				{
					Isvalid = SetPermissions("E");
					btnSubmit.Visible=Isvalid;
					
					// The pid is kept in view state because the update in btnSubmit_Click runs on
					// a later postback, when this branch does not run.
					ViewState["upid"] = Request.QueryString["pid"];
					LoadData(Request.QueryString["pid"]);
					btnSubmit.Text = "Update";
					btnCancel.Text = "Close";
				}
				else if(Request.QueryString["type"] == "V")
				{
					// View mode checks the combined "A/E" permission but then disables the button,
					// so the page is read-only whatever the result.
					Isvalid = SetPermissions("A/E");
					btnSubmit.Visible=Isvalid;
					
					ViewState["upid"] = Request.QueryString["pid"];
					LoadData(Request.QueryString["pid"]);
					btnSubmit.Text = "Update";
					btnSubmit.Enabled=false;
					btnCancel.Text = "Close";
				}
			}	
		}

		/// <summary>
		/// This method inserts or updates the party details.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void btnSubmit_Click(object sender, System.EventArgs e)
		{
			int temp = 0;
			FamsData objFam;
			objFam = (FamsData)GetInstance.GetClass("MstParty");
			FieldNames.Party objPar = new FieldNames.Party();
			objPar.PartyName = txtName.Text;
			objPar.Address = txtAddress.Text;
			objPar.City = txtCity.Text;
			objPar.Pincode = txtPincode.Text;
			objPar.State = txtState.Text;
			objPar.Country = txtCountry.Text;
			objPar.Fax = txtFax.Text;
			objPar.ContactNo1 = txtContactNo1.Text;
			objPar.ContactNo2 = txtContactNo2.Text;
			objPar.MobileNo = txtMobileNo.Text;
			objPar.Email = txtEmail.Text;
			objPar.WebSite = txtWebsite.Text;

			Hashtable hstParam = new Hashtable();
			hstParam["parenttype"] = "Master";
			hstParam["typem"] = "Party";
			// The name is wrapped in single quotes with inner quotes doubled, e.g. O'Neil becomes
			// 'O''Neil', and is passed to the change log in that form.
			hstParam["typename"] = "'" + txtName.Text.Replace("'","''") + "'";

			// The caption chooses the operation; any other caption leaves temp at 0, which falls
			// through to the failure branch.
			if(btnSubmit.Text=="Submit")
			{
				temp = objFam.InsertData(objPar);
				// modnum "01" marks an insert and "02" an update in the change log; AssetSale uses
				// "03" for a delete.
				hstParam["modnum"] = "01";
			}
			else if(btnSubmit.Text=="Update")
			{
				objPar.Party_Pid = C.Int(ViewState["upid"]);
				temp = objFam.UpdateData(objPar);
				hstParam["modnum"] = "02";
			}

			// Only a positive result counts as success. The log entry is written and Submit
			// disabled to stop a second post; in asset mode hdnasset gets "5" in place of
			// hdnSuccess "1", and a failure sets hdnSuccess "2" and re-enables Submit.
			if(temp>0){
				FamsData objData = (FamsData)GetInstance.GetClass("TrackChanges");
				objData.InsertData(hstParam);

				btnSubmit.Enabled = false;
				if(mode=="Assetmode")
				{
					hdnasset.Value="5";
				}
				else
				{
					hdnSuccess.Value="1";
				}
			}
			else
			{
				btnSubmit.Enabled = true;
				hdnSuccess.Value="2";
			}	
			
		}

		/// <summary>
		/// This method loads the data of selected record.
		/// </summary>
		/// <param name="id">This contains the id of the selected record.</param>
		public void LoadData(string id)
		{
			FamsData objFam;
			objFam = (FamsData)GetInstance.GetClass("MstParty");
			FieldNames.Party objPar = new FieldNames.Party();
			objPar.Party_Pid = C.Int(id);
			DataTable dt = objFam.SelectData(objPar);
			
			// Only the first row is read, and an empty result makes Rows[0] throw, so the pid must
			// match an existing party.
			txtName.Text = C.Str(dt.Rows[0]["partyname"]);
			txtAddress.Text = C.Str(dt.Rows[0]["address"]);
			txtContactNo1.Text = C.Str(dt.Rows[0]["contactno1"]);
			txtContactNo2.Text = C.Str(dt.Rows[0]["contactno2"]);
			txtMobileNo.Text = C.Str(dt.Rows[0]["mobileno"]);
			txtEmail.Text = C.Str(dt.Rows[0]["email"]);
			txtWebsite.Text = C.Str(dt.Rows[0]["website"]);
			txtCity.Text = C.Str(dt.Rows[0]["city"]);
			txtPincode.Text = C.Str(dt.Rows[0]["pincode"]);
			txtState.Text = C.Str(dt.Rows[0]["state"]);
			txtCountry.Text = C.Str(dt.Rows[0]["country"]);
			txtFax.Text = C.Str(dt.Rows[0]["fax"]);
		}
	}

}
