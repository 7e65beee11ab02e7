// This file implements the code-behind class for AddLocation.aspx.
namespace FAMS
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Web;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using ViewStateToFS;
    using Conversion;
    using FieldNames;

    /// <summary>
    /// Summary description for AddLocation.
    /// </summary>
    public class AddLocation : BasePageViewState
    {
        /// <summary>
        /// Adds, edits or shows one location record, chosen by the "type" query value: A for a new
        /// record, E for edit and V for a read-only view, each gated by SetPermissions. On first
        /// load, E and V load the record named by "pid" into the boxes and keep its id in
        /// ViewState, and then the parent list is filled. Submit saves through the "MstLocation"
        /// FamsData object, choosing insert or update from the button's text. On success it writes
        /// a "TrackChanges" entry and sets hidden fields that report the outcome to the page. When
        /// the page is opened from asset entry with mode "Assetmode", the save uses a different
        /// change code and result field.
        /// </summary>
        protected Label Label1;
        protected TextBox txtName;
        protected Label lblLocation;
        protected TextBox txtCode;
        protected Label Label61;
        protected TextBox txtAddress;
        protected Label Label2;
        protected DropDownList ddlData;
        protected Label lblEmailId;
        protected TextBox txtEmailId;
        protected Button btnSubmit;
        protected Button btnCancel;
        protected Panel pnlButton;
        protected HtmlInputHidden hdnSuccess;
        protected HtmlInputHidden hdnasset;
        protected RightsControl.RightsManager RightsManager1;
        protected msg.ActionMessage ActionMessage1;
        protected Global Global1;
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
            bool reslt = false;
            // Returning the script's result lets CloseWindow and SubmitCheck cancel the postback.
            this.btnCancel.Attributes.Add("onclick", "return CloseWindow();");
            this.btnSubmit.Attributes.Add("onclick", "return SubmitCheck();");

            // Check if the location master is used in the asset data entry depending on the mode

            if (Request.QueryString["type"] == "A" && Request.QueryString["mode"] == "Assetmode")
            {
                // This runs on every request, not only the first, because the mode field is not
                // kept between requests and the submit postback needs it.
                this.mode = Request.QueryString["mode"];
                btnSubmit.Text = "Submit";
                btnCancel.Text = "Cancel";
            }

            if (!this.IsPostBack)
            {
                // Type A set the permissions for location master with user rights

                if (Request.QueryString["type"] == "A")
                {
                    // The Submit button is shown only if SetPermissions grants rights for this
                    // mode.
                    reslt = SetPermissions("A");
                    btnSubmit.Visible = reslt;
                    btnSubmit.Text = "Submit";
                    btnCancel.Text = "Cancel";
                }

                // Type E is used for an update

                else if (Request.QueryString["type"] == "E")
                {
                    reslt = SetPermissions("E");
                    btnSubmit.Visible = reslt;
                    // The id is kept in ViewState so that the update and the parent filter in
                    // LoadDdl can use it on later postbacks.
                    this.ViewState["upid"] = Request.QueryString["pid"];
                    LoadData(Request.QueryString["pid"]);
                    btnSubmit.Text = "Update";
                    btnCancel.Text = "Close";
                }

                // View mode

                else if (Request.QueryString["type"] == "V")
                {
                    // View mode checks add-or-edit rights but leaves the button disabled, so
                    // nothing can be saved from this view.
                    reslt = SetPermissions("A/E");
                    btnSubmit.Visible = reslt;
                    this.ViewState["upid"] = Request.QueryString["pid"];
                    LoadData(Request.QueryString["pid"]);
                    btnSubmit.Text = "Update";
                    btnSubmit.Enabled = false;
                    btnCancel.Text = "Close";
                }
                // The list is filled after the record is loaded and, in E and V modes, after upid
                // is stored, so the location itself is left out of the parent list.
                LoadDdl();
            }
        }
        protected void btnSubmit_Click(object sender, System.EventArgs e)
        {

            // To add the location master 

            FamsData objFamsSE = (FamsData)GetInstance.GetClass("MstLocation");
            Location objDLocation = new Location();

            objDLocation.LocationName = this.txtName.Text;
            // The parent id comes from the drop-down; both the "None" item and the empty-list
            // message carry "0".
            objDLocation.Location_ParentId = C.Int(ddlData.SelectedValue);
            objDLocation.Address = this.txtAddress.Text;
            objDLocation.LocationCode = this.txtCode.Text;
            objDLocation.EmailID = this.txtEmailId.Text;
            int result = 0;
            Hashtable ht = new Hashtable();
            ht["parenttype"] = "Master";
            ht["typem"] = "Location";
            // The name is wrapped in single quotes with each inner quote doubled, so St. John's
            // becomes 'St. John''s'.
            ht["typename"] = "'" + this.txtName.Text.Replace("'", "''") + "'";

            //modificaton number for Save set to 1

            if (this.btnSubmit.Text == "Submit")
            {
                // The button text, set on first load and kept across postbacks, decides between
                // insert and update.
                result = objFamsSE.InsertData(objDLocation);

                // Change code "05" marks a location added from asset entry and "01" a plain add;
                // "02" below marks an update.
                if (this.mode == "Assetmode")
                    ht["modnum"] = "05";
                else
                    ht["modnum"] = "01";
            }

            //modification number for Update set to 2
            else if (this.btnSubmit.Text == "Update")
            {
                // The update targets the id stored in ViewState on first load.
                objDLocation.Location_Pid = C.Int(C.Str(this.ViewState["upid"]));
                result = objFamsSE.UpdateData(objDLocation);
                ht["modnum"] = "02";
            }

            // A change entry is written only when the save reports a result above zero.
            if (result > 0)
            {
                FamsData objectDFamsSE = (FamsData)GetInstance.GetClass("TrackChanges");
                objectDFamsSE.InsertData(ht);
                this.btnSubmit.Enabled = false;
                // The hidden values report the result to the page: "5" for a save from asset
                // entry, "1" for a plain success and "2" for failure.
                if (this.mode == "Assetmode")
                {
                    this.hdnasset.Value = "5";
                }
                else
                {
                    this.hdnSuccess.Value = "1";
                }
            }
            else
            {
                // On failure the button stays enabled so the user can submit again.
                this.btnSubmit.Enabled = true;
                this.hdnSuccess.Value = "2";
            }
        }
        #endregion End of Event Handlers

        #region Methods declaration

        /// <summary>
        /// Method to Load Data in Drop Down List on load of page
        /// </summary>
        public void LoadDdl()
        {
            FamsData objDFamsSE = (FamsData)GetInstance.GetClass("MstLocation");
            Location objDLocation = new Location();
            DataTable dtData = objDFamsSE.SelectData(objDLocation);

            // Exclude the location being edited from the parent list

            if (!C.IsEmpty(this.ViewState["upid"]))
            {
                // Leaving out the edited location keeps it from being chosen as its own parent;
                // for a upid of 7 the filter is "location_pid <>7".
                dtData.DefaultView.RowFilter = "location_pid <>" + C.Int(C.Str(this.ViewState["upid"]));
            }

            // Check if the table has a row with the actual data

            if (dtData.DefaultView.Count > 0)
            {
                // The count is taken on the filtered view, and binding the table lists the rows of
                // its DefaultView, so the same filter applies to the items.
                ddlData.DataSource = dtData;
                ddlData.DataTextField = C.Str(dtData.Columns["locationname"]);
                ddlData.DataValueField = C.Str(dtData.Columns["location_pid"]);
                ddlData.DataBind();
                // "None" goes first with value "0", meaning no parent.
                ListItem liData = new ListItem("None", "0");
                ddlData.Items.Insert(0, liData);
            }
            else
            {
                //first time when no location exists, the drop box should be disabled
                // and error message should be displayed saying no locations defined so far. Insert new location. 

                ListItem liData = new ListItem("No location's defined so far.", "0");
                // With no locations the list holds only this message, and its value "0" is saved
                // as the parent.
                ddlData.Items.Insert(0, liData);
            }
        }

        /// <summary>
        /// Method to Load Data in Text Box on click of Edit button in the grid
        /// </summary>
        /// <param name="id">Location_Pid from which the data is to be populated in text box</param>
        public void LoadData(string id)
        {
            try
            {
                FamsData objDFamsSE = (FamsData)GetInstance.GetClass("MstLocation");
                Location objDLocation = new Location();
                objDLocation.Location_Pid = C.Int(id);
                DataTable dtData = objDFamsSE.SelectData(objDLocation);

                // Reads the first returned row; if none comes back, the index throws and the catch
                // shows the error message.
                this.txtName.Text = C.Str(dtData.Rows[0]["locationname"]);
                this.txtCode.Text = C.Str(dtData.Rows[0]["locationcode"]);
                this.txtAddress.Text = C.Str(dtData.Rows[0]["address"]);
                this.txtEmailId.Text = C.Str(dtData.Rows[0]["emailid"]);

                // A parent id of "0" means no parent, so the list keeps its default item.
                if (C.Str(dtData.Rows[0]["location_ParentId"]) != "0")
                {
                    ddlData.SelectedValue = C.Str(dtData.Rows[0]["location_ParentId"]);
                }
            }
            catch (Exception ex)
            {
                DisplayMessage.ShowMessage(DisplayMessage.MessageType.Error, "", ex.Message);
            }
        }
        #endregion End of Methods

        #region Member variables

        /// <summary>
        /// Set only for requests from asset entry; it stays empty otherwise.
        /// </summary>
        private string mode = "";

        #endregion
        protected Panel pnlDataEntry;

    }
}
