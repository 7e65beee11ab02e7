// Working replacement for Telerik.Web.UI (an outside UI library that is not served), built on
// System.Web.UI.WebControls: a toolbar whose buttons post back and raise ButtonClick with the
// clicked item; a button may hold a template (e.g. a drop-down list) instead.
using System;
using System.Collections;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    [ParseChildren(true), PersistChildren(false)]
    public class RadToolBarItem : WebControl
    {
        public RadToolBarItem() : base(HtmlTextWriterTag.Li) { }
        public string Text { get { return (string)ViewState["Text"] ?? ""; } set { ViewState["Text"] = value; } }
        public string Value { get { return (string)ViewState["Value"] ?? ""; } set { ViewState["Value"] = value; } }
        public string CommandName { get { return (string)ViewState["CommandName"] ?? ""; } set { ViewState["CommandName"] = value; } }
        public string ImageUrl { get { return (string)ViewState["ImageUrl"] ?? ""; } set { ViewState["ImageUrl"] = value; } }
        public bool IsSeparator { get { return (bool?)ViewState["IsSeparator"] ?? false; } set { ViewState["IsSeparator"] = value; } }
        internal RadToolBar ToolBar;
    }

    public class RadToolBarButton : RadToolBarItem
    {
        public RadToolBarButton() { }
        public RadToolBarButton(string text) { Text = text; }
        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(RadToolBarButton))]
        public ITemplate ItemTemplate { get; set; }

        protected override void OnInit(EventArgs e) { EnsureChildControls(); base.OnInit(e); }
        protected override void CreateChildControls()
        {
            Controls.Clear();
            if (ItemTemplate != null) ItemTemplate.InstantiateIn(this);
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            if (!Enabled) Attributes.Remove("onclick");
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (IsSeparator) { writer.Write("|"); return; }
            if (!Enabled)
            {
                // a disabled item does nothing: its text only (a template's without its links, scripts or inputs)
                string text = Text;
                if (ItemTemplate != null)
                {
                    var sw = new System.IO.StringWriter();
                    base.RenderContents(new HtmlTextWriter(sw));
                    text = HttpUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Replace(sw.ToString(), "<[^>]*>", ""));
                }
                writer.Write("<span class=\"rtbDisabled\">" + HttpUtility.HtmlEncode(text) + "</span>");
                return;
            }
            if (ItemTemplate != null) { base.RenderContents(writer); return; }
            string href = ToolBar != null && Page != null ? Page.ClientScript.GetPostBackClientHyperlink(ToolBar, ToolBar.Items.IndexOf(this).ToString(CultureInfo.InvariantCulture)) : "#";
            writer.AddAttribute(HtmlTextWriterAttribute.Href, href);
            writer.RenderBeginTag(HtmlTextWriterTag.A);
            if (ImageUrl.Length > 0) writer.Write("<img src=\"" + HttpUtility.HtmlAttributeEncode(ResolveClientUrl(ImageUrl)) + "\" alt=\"\" />");
            writer.Write(HttpUtility.HtmlEncode(Text));
            writer.RenderEndTag();
        }
    }

    public class RadToolBarItemCollection : IList
    {
        private readonly RadToolBar owner;
        private readonly ArrayList list = new ArrayList();
        internal RadToolBarItemCollection(RadToolBar owner) { this.owner = owner; }
        public RadToolBarItem this[int index] { get { return (RadToolBarItem)list[index]; } }
        public int Count { get { return list.Count; } }
        public void Add(RadToolBarItem item) { item.ToolBar = owner; list.Add(item); owner.Controls.Add(item); }
        public int IndexOf(RadToolBarItem item) { return list.IndexOf(item); }
        public RadToolBarItem FindItemByValue(string value)
        {
            foreach (RadToolBarItem i in list) if (i.Value == value) return i;
            return null;
        }

        object IList.this[int index] { get { return list[index]; } set { throw new NotSupportedException(); } }
        int IList.Add(object value) { Add((RadToolBarItem)value); return list.Count - 1; }
        bool IList.Contains(object value) { return list.Contains(value); }
        int IList.IndexOf(object value) { return list.IndexOf(value); }
        /// <summary>
        /// Insert, Remove, RemoveAt and Clear throw NotSupportedException here; Telerik's
        /// RadToolBarItemCollection allows them.
        /// </summary>
        void IList.Insert(int index, object value) { throw new NotSupportedException(); }
        void IList.Remove(object value) { throw new NotSupportedException(); }
        void IList.RemoveAt(int index) { throw new NotSupportedException(); }
        void IList.Clear() { throw new NotSupportedException(); }
        bool IList.IsFixedSize { get { return false; } }
        bool IList.IsReadOnly { get { return false; } }
        void ICollection.CopyTo(Array array, int index) { list.CopyTo(array, index); }
        bool ICollection.IsSynchronized { get { return false; } }
        object ICollection.SyncRoot { get { return list; } }
        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    public class RadToolBarEventArgs : EventArgs
    {
        public RadToolBarEventArgs(RadToolBarItem item) { Item = item; }
        public RadToolBarItem Item { get; private set; }
    }
    public delegate void RadToolBarEventHandler(object sender, RadToolBarEventArgs e);

    [ParseChildren(true), PersistChildren(false)]
    public class RadToolBar : WebControl, INamingContainer, IPostBackEventHandler
    {
        private RadToolBarItemCollection items;
        public RadToolBar() : base(HtmlTextWriterTag.Ul) { CssClass = "RadToolBar"; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public RadToolBarItemCollection Items { get { return items ?? (items = new RadToolBarItemCollection(this)); } }
        public RadToolBarItem FindItemByValue(string value) { return Items.FindItemByValue(value); }

        public event RadToolBarEventHandler ButtonClick;

        /// <summary>A button's link posts its position in Items.</summary>
        public void RaisePostBackEvent(string eventArgument)
        {
            int index;
            if (!int.TryParse(eventArgument, NumberStyles.Integer, CultureInfo.InvariantCulture, out index) || index < 0 || index >= Items.Count) return;
            if (!Items[index].Enabled || !Items[index].Visible) return;
            if (ButtonClick != null) ButtonClick(this, new RadToolBarEventArgs(Items[index]));
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page != null) Page.ClientScript.GetPostBackEventReference(this, "");
        }
    }
}
