// Working replacement for Telerik.Web.UI (an outside UI library that is not served), built on
// System.Web.UI.WebControls: a link menu kept in ViewState, a tab strip that posts back its
// clicked tab, and a tooltip panel.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public class RadMenuItem
    {
        private readonly RadMenuItemCollection items;
        public RadMenuItem() { items = new RadMenuItemCollection(this); Text = ""; Value = ""; NavigateUrl = ""; Target = ""; ImageUrl = ""; Visible = true; }
        public RadMenuItem(string text) : this() { Text = text; }
        public RadMenuItem(string text, string navigateUrl) : this(text) { NavigateUrl = navigateUrl; }
        public string Text { get; set; }
        public string Value { get; set; }
        public string NavigateUrl { get; set; }
        public string Target { get; set; }
        public string ImageUrl { get; set; }
        public bool IsSeparator { get; set; }
        public bool Visible { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public RadMenuItemCollection Items { get { return items; } }
        /// <summary>The RadMenuItem or RadMenu that holds this item.</summary>
        public object Parent { get; internal set; }
        public int Index { get { RadMenuItemCollection c = Parent is RadMenuItem ? ((RadMenuItem)Parent).Items : Parent is RadMenu ? ((RadMenu)Parent).Items : null; return c == null ? -1 : c.IndexOf(this); } }

        internal object Save()
        {
            object[] children = new object[items.Count];
            for (int i = 0; i < items.Count; i++) children[i] = items[i].Save();
            return new object[] { Text, Value, NavigateUrl, Target, ImageUrl, IsSeparator, Visible, children };
        }
        internal static RadMenuItem Load(object state)
        {
            object[] s = (object[])state;
            RadMenuItem m = new RadMenuItem((string)s[0]) { Value = (string)s[1], NavigateUrl = (string)s[2], Target = (string)s[3], ImageUrl = (string)s[4], IsSeparator = (bool)s[5], Visible = (bool)s[6] };
            foreach (object c in (object[])s[7]) m.Items.Add(Load(c));
            return m;
        }
        internal void Render(HtmlTextWriter w, Control owner)
        {
            if (!Visible) return;
            if (IsSeparator) { w.Write("<li class=\"rmSeparator\"><hr /></li>"); return; }
            w.Write("<li class=\"rmItem\"><a href=\"" + HttpUtility.HtmlAttributeEncode(NavigateUrl.Length > 0 ? owner.ResolveClientUrl(NavigateUrl) : "#") + "\"");
            if (Target.Length > 0) w.Write(" target=\"" + HttpUtility.HtmlAttributeEncode(Target) + "\"");
            w.Write(">");
            if (ImageUrl.Length > 0) w.Write("<img src=\"" + HttpUtility.HtmlAttributeEncode(owner.ResolveClientUrl(ImageUrl)) + "\" alt=\"\" />");
            w.Write(Text + "</a>");
            if (items.Count > 0) { w.Write("<ul class=\"rmGroup\">"); foreach (RadMenuItem i in items) i.Render(w, owner); w.Write("</ul>"); }
            w.Write("</li>");
        }
    }

    public class RadMenuItemCollection : List<RadMenuItem>, IList
    {
        private readonly object owner;
        internal RadMenuItemCollection(object owner) { this.owner = owner; }
        public new void Add(RadMenuItem item) { item.Parent = owner; base.Add(item); }
        int IList.Add(object value) { Add((RadMenuItem)value); return Count - 1; }
    }

    /// <summary>A menu of links; items added in code are kept in ViewState.</summary>
    [ParseChildren(true), PersistChildren(false)]
    public class RadMenu : WebControl
    {
        private readonly RadMenuItemCollection items;
        public RadMenu() : base(HtmlTextWriterTag.Ul) { items = new RadMenuItemCollection(this); CssClass = "RadMenu"; }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public RadMenuItemCollection Items { get { return items; } }

        protected override object SaveViewState()
        {
            object[] s = new object[items.Count];
            for (int i = 0; i < items.Count; i++) s[i] = items[i].Save();
            return new object[] { base.SaveViewState(), s };
        }
        protected override void LoadViewState(object savedState)
        {
            object[] s = (object[])savedState;
            base.LoadViewState(s[0]);
            items.Clear();
            foreach (object i in (object[])s[1]) items.Add(RadMenuItem.Load(i));
        }
        protected override void RenderContents(HtmlTextWriter writer) { foreach (RadMenuItem i in items) i.Render(writer, this); }
    }

    public class RadTab
    {
        public RadTab() { Text = ""; Value = ""; }
        public RadTab(string text) : this() { Text = text; }
        public string Text { get; set; }
        public string Value { get; set; }
        internal RadTabStrip Owner;
        public bool Selected
        {
            get { return Owner != null && Owner.SelectedTab == this; }
            set { if (Owner != null) Owner.SelectedIndex = value ? Owner.Tabs.IndexOf(this) : (Selected ? -1 : Owner.SelectedIndex); }
        }
    }

    public class RadTabCollection : List<RadTab>, IList
    {
        private readonly RadTabStrip owner;
        internal RadTabCollection(RadTabStrip owner) { this.owner = owner; }
        public new void Add(RadTab tab) { tab.Owner = owner; base.Add(tab); }
        int IList.Add(object value) { Add((RadTab)value); return Count - 1; }
    }

    public class RadTabStripEventArgs : EventArgs
    {
        public RadTabStripEventArgs(RadTab tab) { Tab = tab; }
        public RadTab Tab { get; private set; }
    }
    public delegate void RadTabStripEventHandler(object sender, RadTabStripEventArgs e);

    /// <summary>Tabs as links; a click selects the tab and raises TabClick.</summary>
    [ParseChildren(true), PersistChildren(false)]
    public class RadTabStrip : WebControl, IPostBackEventHandler
    {
        private readonly RadTabCollection tabs;
        public RadTabStrip() : base(HtmlTextWriterTag.Ul) { tabs = new RadTabCollection(this); CssClass = "RadTabStrip"; }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public RadTabCollection Tabs { get { return tabs; } }
        public int SelectedIndex { get { return (int?)ViewState["Selected"] ?? -1; } set { ViewState["Selected"] = value; } }
        public RadTab SelectedTab { get { int i = SelectedIndex; return i >= 0 && i < tabs.Count ? tabs[i] : null; } }
        public event RadTabStripEventHandler TabClick;

        public void RaisePostBackEvent(string eventArgument)
        {
            int i;
            if (!int.TryParse(eventArgument, NumberStyles.Integer, CultureInfo.InvariantCulture, out i) || i < 0 || i >= tabs.Count) return;
            SelectedIndex = i;
            if (TabClick != null) TabClick(this, new RadTabStripEventArgs(tabs[i]));
        }
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page != null) Page.ClientScript.GetPostBackEventReference(this, "");
        }
        protected override void RenderContents(HtmlTextWriter writer)
        {
            for (int i = 0; i < tabs.Count; i++)
                writer.Write("<li" + (i == SelectedIndex ? " class=\"rtsSelected\"" : "") + "><a href=\"" + HttpUtility.HtmlAttributeEncode(Page.ClientScript.GetPostBackClientHyperlink(this, i.ToString(CultureInfo.InvariantCulture))) + "\">" + HttpUtility.HtmlEncode(tabs[i].Text) + "</a></li>");
        }
    }

    /// <summary>A tooltip: its content is rendered in a hidden panel.</summary>
    [ParseChildren(false), PersistChildren(true)]
    public class RadToolTip : WebControl
    {
        /// <summary>
        /// No script ever shows this panel, so its content stays hidden; Telerik's RadToolTip pops
        /// up over its target control.
        /// </summary>
        public RadToolTip() : base(HtmlTextWriterTag.Div) { Style["display"] = "none"; }
    }
}
