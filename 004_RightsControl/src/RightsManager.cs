/*
 * Records rights settings for Button and LinkButton controls and carries them between server and
 * browser in a hidden field. As an extender provider it gives each such control a RightsProps
 * entry, which GetRightsManager creates on first request and keeps in the Rights list. Render
 * serializes the entries whose ApplyRights is true into Value: the page name, then one '$$'-ended
 * record per control with its fields split by '||'. GetControls and GetCallingPage parse Value
 * back, and SetRights hides or disables controls from a table with the same column names.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.Design;
using System.IO;

[assembly: WebResource("RightsManager.rightsMgr.js", "text/javascript")]

namespace RightsControl
{
    /// <summary>
    /// Manager for Rights. This is inserted on the page via a HiddenField
    /// to record rights information
    /// </summary>
    [ProvideProperty("RightsManager", typeof(Button))]
    [ProvideProperty("RightsManager", typeof(LinkButton))]
    [ParseChildren(true, "Rights")]
    public class RightsManager : HiddenField, IExtenderProvider
    {
        /// <summary>
        /// The owned list, built in the constructor with this control as owner so that items
        /// reached through it can point back here.
        /// </summary>
        RightsList rightsColl;

        /// <summary>
        /// UI Front end used to display rights UI
        /// Defaults to AssignRights.aspx
        /// </summary>
        [Description("The page that will be called for applying rights")]
        public string UIPage
        {
            get { return uIPage; }
            set { uIPage = value; }
        }
        /// <summary>
        /// Default UI page, passed to the client InitRights call in Load.
        /// </summary>
        string uIPage = "AssignRights.aspx";

        public RightsManager()
        {
            // Load registers the client script; PreRender is hooked but does nothing.
            base.Load += new EventHandler(RightsManager_Load);
            base.PreRender += new EventHandler(RightsManager_PreRender);
            rightsColl = new RightsList(this);
        }

        void RightsManager_Load(object sender, EventArgs e)
        {
            this.Page.RequiresControlState(this);
            // Includes the embedded script declared by the WebResource attribute above; the submit
            // hook and startup call below invoke RM_Submit and InitRights, passing the hidden
            // field's client ID and UIPage.
            string script = Page.ClientScript.GetWebResourceUrl(this.GetType(), "RightsManager.rightsMgr.js");
            this.Page.ClientScript.RegisterClientScriptInclude("RightsManager.rightsMgr.js", script);
            this.Page.ClientScript.RegisterOnSubmitStatement(this.GetType(),"RM_Sub","RM_Submit();");
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), 
                "RM", " <script type=\"text/javascript\"  >" + 
                "InitRights('" + this.ClientID + "','" + this.UIPage + "');</script>");
            
        }

        /// <summary>
        /// Sets rights on the page
        /// </summary>
        public void SetRights(DataTable dtRights)
        {
            // A null table changes nothing. Rows need controlid, render and ctltype columns, the
            // same names GetControls produces.
            if (dtRights != null)
            {
                for (int i = 0; i < dtRights.Rows.Count; i++)
                {
                    DataRow dr = dtRights.Rows[i];
                    // Page.FindControl searches only the page's own naming scope, so a control
                    // inside a nested naming container is found by the recursive search from the
                    // form instead; rows that name no control are skipped.
                    Control ctl = this.Page.FindControl(dr["controlid"].ToString());
                    if (ctl == null)
                        ctl = FindControlRecursive(this.Page.Form, dr["controlid"].ToString());
                    if (ctl != null)
                    {
                        // Only the exact strings "Disabled" and "Hidden" act, matching the
                        // DisplayType names Render writes; any other render value or ctltype
                        // leaves the control unchanged.
                        if (dr["render"].ToString() == "Disabled")
                        {
                            if (dr["ctltype"].ToString() == "Button")
                                ((Button)ctl).Enabled = false;
                            else if (dr["ctltype"].ToString() == "LinkButton")
                                ((LinkButton)ctl).Enabled = false;
                        }
                        else if (dr["render"].ToString() == "Hidden")
                        {
                            if (dr["ctltype"].ToString() == "Button")
                                ((Button)ctl).Visible = false;
                            else if (dr["ctltype"].ToString() == "LinkButton")
                                ((LinkButton)ctl).Visible = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns a datatable collection of all controls on the page
        /// Useful to display the controls on the UI page
        /// </summary>
        public DataTable GetControls()
        {
            // The column names match the fields Render writes and SetRights reads, so a table
            // edited on the UI page can be passed back to SetRights.
            DataTable dtControls = new DataTable();
            dtControls.Columns.Add("control");
            dtControls.Columns.Add("description");
            dtControls.Columns.Add("controlid");
            dtControls.Columns.Add("ctltype");
            dtControls.Columns.Add("render");

            string controls = this.Value;
            // Without a '$$' there are no records, and the empty table is returned.
            if (controls.IndexOf("$$") > -1)
            {
                // Drops the page-name prefix. For 'Orders$$btnSave||Save||Saves||Button||Hidden$$'
                // the split yields one five-field record and a trailing empty string.
                controls = controls.Substring(controls.IndexOf("$$") + 2);
                string[] ctlArray = controls.Split(new string[] { "$$" }, StringSplitOptions.None);
                for (int i = 0; i < ctlArray.Length; i++)
                {
                    string[] props = ctlArray[i].Split(new string[] { "||" }, StringSplitOptions.None);
                    DataRow dr = dtControls.NewRow();
                    
                    // Anything that is not exactly five fields, such as that trailing empty string
                    // or a field that itself contains '||', is skipped.
                    if (props.Length == 5)
                    {
                        dr["controlid"] = props[0];
                        dr["control"] = props[1];
                        dr["description"] = props[2];
                        dr["ctltype"] = props[3];
                        dr["render"] = props[4];
                        dtControls.Rows.Add(dr);
                    }
                }
            }
            return dtControls;
        }

        public string GetCallingPage()
        {
            string ctlValue = this.Value;
            // Returns the page name that Render put before the first '$$', or an empty string when
            // Value has no '$$'.
            if (ctlValue.IndexOf("$$") > -1)
                return ctlValue.Substring(0, ctlValue.IndexOf("$$"));
            else
                return "";
       }

        void RightsManager_PreRender(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Recursively finds a control with a specific ID
        /// </summary>
        public static Control FindControlRecursive(Control Root, string Id)
        {
            if (Root.ID == Id)
                return Root;

            foreach (Control Ctl in Root.Controls)
            {
                Control FoundCtl = FindControlRecursive(Ctl, Id);
                if (FoundCtl != null)
                    return FoundCtl;
            }

            return null;
        }

        protected override void Render(HtmlTextWriter output)
        {
            //***** Iterate through the collection and retrieve data
            string filename = Path.GetFileNameWithoutExtension(this.Page.Request.RawUrl) + "$$";
            // filename starts as the requested file name without its extension plus '$$', so
            // '/Orders.aspx' gives 'Orders$$'; each entry below appends one record.
            foreach(RightsProps prop in rightsColl)
            {
                // New entries start with ApplyRights false, so a control is recorded only once it
                // is switched on.
                if (!prop.ApplyRights)
                    continue;

                Control ctl = this.Page.FindControl(prop.ControlId);
                if (ctl == null)
                    ctl = FindControlRecursive(this.Page.Form, prop.ControlId);
                
                // Entries whose control is not on the page are left out of the record string.
                if (ctl == null)
                    continue;

                filename += prop.ControlId + "||";
                filename += prop.ControlName + "||";
                filename += prop.Description + "||";
                // Base type name, so a subclass of Button or LinkButton is recorded under the
                // name that SetRights matches.
                filename += (ctl is LinkButton ? "LinkButton" : ctl is Button ? "Button" : ctl.GetType().Name) + "||";
                // The enum writes its name, 'Hidden' or 'Disabled', and '$$' ends the record.
                filename += prop.ControlVisibility + "$$";
            }
            // A Value that is already non-empty, for example one loaded back from the posted
            // hidden field, is kept, and the string built here is discarded.
            if (this.Value == "")
                this.Value = filename;
            base.Render(output);
        }

        /// <summary>
        /// Exposes the text based rights collection to page developers
        /// This collection is used when the controls are extended using the extender properties
        /// </summary>
        [PersistenceMode(PersistenceMode.InnerProperty),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        Browsable(false)]
        public RightsList Rights
        {
            // Always the one list created in the constructor; with ParseChildren(true, "Rights"),
            // inner markup items fill it, and initRights adds to it too.
            get
            {
                return this.rightsColl;
            }
        }

        internal void NotifyDesigner()
        {
            // Only in design mode, reports the Rights collection as changed to this control's
            // designer through OnComponentChanged; at run time it does nothing.
            if (DesignMode)
            {
                IDesignerHost designerHost = this.Site.Container as IDesignerHost;
                ControlDesigner designer = designerHost.GetDesigner(this) as ControlDesigner;
                PropertyDescriptor pd = TypeDescriptor.GetProperties(this)["rightsColl"];
                ComponentChangedEventArgs e = new ComponentChangedEventArgs(this, pd, null, this.Rights);
                designer.OnComponentChanged(this, e);
            }
        }

        RightsProps initRights(Control ctl)
        {
            foreach (RightsProps prop in rightsColl)
            {
                // Matches by control ID, so repeated calls for the same control return one shared
                // entry.
                if (prop.ControlId == ctl.ID)
                {
                    // *** Already a valid item
                    return prop;
                }
            }
            // *** Initialize from the ASP.Net Control
            string ctlName = "";
            // A subclass of Button or LinkButton, which GetRightsManager accepts, gets its text too.
            if (ctl is Button)
                ctlName = ((Button)ctl).Text;
            else if (ctl is LinkButton)
                ctlName = ((LinkButton)ctl).Text;

            RightsProps newProp = new RightsProps();

            newProp.ControlId = ctl.ID;
            newProp.ControlName = ctlName;
            // Set here because RightsList.Add writes straight to InnerList, which skips the
            // OnValidate hook that would otherwise set the owner.
            newProp.HostingControl = this;
            rightsColl.Add(newProp);

            // Reports the new entry to the designer; this has no effect at run time.
            this.NotifyDesigner();
            return newProp;
        }

        [Category("RightsManager")]
        public RightsProps GetRightsManager(Control ctl)
        {
            // Other controls get null and no entry; subclasses of either type pass the is checks.
            if (ctl is LinkButton || ctl is Button)
                return initRights(ctl);
            else
                return null;
        }
        public bool CanExtend(object extendee)
        {
            // Limits the extender property to Button, LinkButton and their subclasses, matching
            // the checks in GetRightsManager.
            if (extendee is Button || extendee is LinkButton)
                return true;
            else
                return false;
        }

        protected override void CreateChildControls()
        {
            base.CreateChildControls();
        }


    }
}
