using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Collections;

namespace RightsControl
{
    // A collection of RightsProps items. A designer can add, remove, or edit
    // the items.
    public class RightsList : CollectionBase
    {
        RightsManager rights;
        public RightsList(RightsManager control)
        {
            this.rights = control;
        }

        /// <summary>
        /// Entries set through this indexer go directly to InnerList and bypass OnValidate, so
        /// their HostingControl is not set here.
        /// </summary>
        public RightsProps this[int index]
        {
            get { return ((RightsProps)(InnerList[index]));}
            set { InnerList[index] = value; }
        }

        //People will be making changes to the collection of RightsProps items based on rights ID, so this index enables usage 
        public RightsProps this[string ControlId]
        {
            // Linear search that returns the first entry with a matching ID, or null if none
            // matches. It also re-attaches the manager so later property changes notify the
            // designer.
            get {
                int cnt = 0;
                foreach(RightsProps prop in InnerList)
                {
                    if (prop.ControlId == ControlId)
                    {
                        prop.HostingControl = rights;
                        return (RightsProps)InnerList[cnt];
                    }
                    cnt++;
                }
                return null;
            }
        }

        /// <summary>
        /// Runs only for CollectionBase's own validated operations. Add and AddAt write to
        /// InnerList directly and skip it.
        /// </summary>
        protected override void OnValidate(object value)
        {
            (value as RightsProps).HostingControl = rights;
        }       

        /// <summary>
        /// Bypasses OnValidate, so callers must set HostingControl themselves, as initRights does.
        /// </summary>
        public void Add(RightsProps rightsProps)
        {
            InnerList.Add(rightsProps);
        }
        public void AddAt(int index, RightsProps rightsProps)
        {
            InnerList.Insert(index, rightsProps);
        }
    }
}
