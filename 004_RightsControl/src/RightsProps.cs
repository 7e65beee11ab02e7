/*
 * Holds the rights settings for one control, keyed by ControlId: its display name, its
 * description, whether rights apply and whether it is hidden or disabled. The setters of the
 * designer-visible properties call back to the owning RightsManager through HostingControl so that
 * design-time edits are reported; with no owner set they only store the value.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace RightsControl
{
    /// <summary>
    /// Rights Properties
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class RightsProps
    {
        private string controlId = "";
        private string description = "";
        private string controlName = "";
        private string controlType = "";
        private bool applyRights = false;
        /// <summary>
        /// Not initialized, so it defaults to the first enum member, Hidden.
        /// </summary>
        private DisplayType controlVisibility;

        private RightsManager rights;
        /// <summary>
        /// Set by RightsList and RightsManager.initRights; it stays null for an item no owner has
        /// touched, and NotifyDesigner then does nothing.
        /// </summary>
        internal RightsManager HostingControl
        {
            get { return rights; }
            set { rights = value; }
        }

        public enum DisplayType
        {
            Hidden,
            Disabled
        }

        public RightsProps()
        {
        }

        /// <summary>
        /// Id of Control
        /// </summary>
        [Browsable(false)]
        public string ControlId
        {
            get { return controlId; }
            // Unlike the other setters, changing the ID reports nothing to the designer.
            set { controlId = value; }
        }

        /// <summary>
        /// Description of Control
        /// </summary>
        [Description("Description of control")]
        public string Description
        {
            get { return description; }
            set { description = value; NotifyDesigner(); }
        }

        /// <summary>
        /// Name of Control
        /// </summary>
        [Description("Name of control")]
        public string ControlName
        {
            get { return controlName; }
            set { controlName = value; NotifyDesigner(); }
        }

        /// <summary>
        /// Whether to apply rights for this control
        /// </summary>
        [Description("Apply rights to this control")]
        public bool ApplyRights
        {
            get { return applyRights; }
            set { applyRights = value; NotifyDesigner(); }
        }

        /// <summary>
        /// Whether to hide or disable control, if no rights are available
        /// </summary>
        [Description("Whether control is disabled or invisible after rights are applied")]
        public DisplayType ControlVisibility
        {
            get { return controlVisibility; }
            set { controlVisibility = value; NotifyDesigner();  }
        }

        private void NotifyDesigner()
        {
            if (rights != null)
            {
                rights.NotifyDesigner();
            }
        }

        /// <summary>
        /// Recursively finds a control with specific ID
        /// </summary>
        public static Control FindControlRecursive(Control Root, string Id)
        {
            // Depth-first from Root, returns the first control whose ID equals Id, or null; this
            // is the same search as RightsManager.FindControlRecursive.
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
    }
}
