// Working replacement for Telerik.Web.UI (an outside UI library that is not served), built on
// System.Web.UI.WebControls: text inputs, date picker, combo box and check-box list box.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public class RadInputControl : TextBox { }
    public class RadTextBox : RadInputControl { }
    /// <summary>
    /// RadNumericTextBox here is a plain TextBox with no Value property and no number check,
    /// whereas Telerik's RadNumericTextBox exposes Value as a nullable double.
    /// </summary>
    public class RadNumericTextBox : RadInputControl { }

    /// <summary>A date input; the date posts as yyyy-MM-dd.</summary>
    public class RadDatePicker : WebControl, IPostBackDataHandler
    {
        public RadDatePicker() : base(HtmlTextWriterTag.Input) { }
        public DateTime? SelectedDate { get { return (DateTime?)ViewState["Date"]; } set { ViewState["Date"] = value; } }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "date");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            if (SelectedDate.HasValue) writer.AddAttribute(HtmlTextWriterAttribute.Value, SelectedDate.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            base.AddAttributesToRender(writer);
        }
        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string v = postCollection[postDataKey];
            DateTime d;
            SelectedDate = DateTime.TryParseExact(v, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? d : (DateTime?)null;
            // This always returns false, so no change event follows a new date; Telerik's
            // RadDatePicker raises SelectedDateChanged when the posted date differs.
            return false;
        }
        public void RaisePostDataChangedEvent() { }
    }

    public class RadComboBoxItem
    {
        public RadComboBoxItem() { Text = ""; Value = ""; }
        public RadComboBoxItem(string text) : this() { Text = text; }
        public RadComboBoxItem(string text, string value) { Text = text; Value = value; }
        public string Text { get; set; }
        public string Value { get; set; }
        public bool Selected { get; set; }
        internal string Key { get { return Value.Length > 0 ? Value : Text; } }
    }

    public class RadComboBoxItemCollection : List<RadComboBoxItem>
    {
        public RadComboBoxItem FindItemByValue(string value) { return Find(i => i.Value == value); }
        public RadComboBoxItem FindItemByText(string text) { return Find(i => i.Text == text); }
    }

    public class RadComboBoxSelectedIndexChangedEventArgs : EventArgs
    {
        public RadComboBoxSelectedIndexChangedEventArgs(string text, string oldText, string value, string oldValue)
        { Text = text; OldText = oldText; Value = value; OldValue = oldValue; }
        public string Text { get; private set; }
        public string OldText { get; private set; }
        public string Value { get; private set; }
        public string OldValue { get; private set; }
    }
    public delegate void RadComboBoxSelectedIndexChangedEventHandler(object sender, RadComboBoxSelectedIndexChangedEventArgs e);

    /// <summary>A drop-down list; its items and selection are kept in ViewState.</summary>
    [ParseChildren(true), PersistChildren(false)]
    public class RadComboBox : WebControl, IPostBackDataHandler
    {
        private readonly RadComboBoxItemCollection items = new RadComboBoxItemCollection();
        private RadComboBoxItem oldItem;
        public RadComboBox() : base(HtmlTextWriterTag.Select) { DataTextField = ""; DataValueField = ""; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public RadComboBoxItemCollection Items { get { return items; } }
        public object DataSource { get; set; }
        public string DataTextField { get; set; }
        public string DataValueField { get; set; }
        public bool AutoPostBack { get; set; }
        public event RadComboBoxSelectedIndexChangedEventHandler SelectedIndexChanged;

        public int SelectedIndex
        {
            get { int i = items.FindIndex(x => x.Selected); return i < 0 && items.Count > 0 ? 0 : i; }
            set { for (int i = 0; i < items.Count; i++) items[i].Selected = i == value; }
        }
        public RadComboBoxItem SelectedItem { get { int i = SelectedIndex; return i < 0 ? null : items[i]; } }
        public string SelectedValue
        {
            get { RadComboBoxItem s = SelectedItem; return s == null ? "" : s.Value; }
            set { int i = items.FindIndex(x => x.Value == value); if (i >= 0) SelectedIndex = i; }
        }
        /// <summary>The selected item's text; setting it selects the item with that text.</summary>
        public string Text
        {
            get { RadComboBoxItem s = SelectedItem; return s == null ? "" : s.Text; }
            set { int i = items.FindIndex(x => x.Text == value); if (i >= 0) SelectedIndex = i; }
        }

        public override void DataBind()
        {
            OnDataBinding(EventArgs.Empty);
            IEnumerable data = DataSource is System.Data.DataTable ? ((System.Data.DataTable)DataSource).DefaultView : DataSource as IEnumerable;
            if (data == null) return;
            items.Clear();
            foreach (object row in data)
            {
                string text = DataTextField.Length > 0 ? Convert.ToString(DataBinder.GetPropertyValue(row, DataTextField)) : Convert.ToString(row);
                string value = DataValueField.Length > 0 ? Convert.ToString(DataBinder.GetPropertyValue(row, DataValueField)) : text;
                items.Add(new RadComboBoxItem(text, value));
            }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            if (AutoPostBack && Page != null) writer.AddAttribute(HtmlTextWriterAttribute.Onchange, Page.ClientScript.GetPostBackEventReference(this, ""));
            base.AddAttributesToRender(writer);
        }
        protected override void RenderContents(HtmlTextWriter writer)
        {
            int sel = SelectedIndex;
            for (int i = 0; i < items.Count; i++)
                writer.Write("<option value=\"" + HttpUtility.HtmlAttributeEncode(items[i].Key) + "\"" + (i == sel ? " selected=\"selected\"" : "") + ">" + HttpUtility.HtmlEncode(items[i].Text) + "</option>");
        }

        protected override object SaveViewState()
        {
            string[] t = new string[items.Count], v = new string[items.Count];
            for (int i = 0; i < items.Count; i++) { t[i] = items[i].Text; v[i] = items[i].Value; }
            return new object[] { base.SaveViewState(), t, v, SelectedIndex };
        }
        protected override void LoadViewState(object savedState)
        {
            object[] s = (object[])savedState;
            base.LoadViewState(s[0]);
            items.Clear();
            string[] t = (string[])s[1], v = (string[])s[2];
            for (int i = 0; i < t.Length; i++) items.Add(new RadComboBoxItem(t[i], v[i]));
            SelectedIndex = (int)s[3];
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string posted = postCollection[postDataKey];
            int i = items.FindIndex(x => x.Key == posted);
            if (posted == null || i < 0 || i == SelectedIndex) return false;
            oldItem = SelectedItem;
            SelectedIndex = i;
            return true;
        }
        public void RaisePostDataChangedEvent()
        {
            RadComboBoxItem s = SelectedItem;
            if (SelectedIndexChanged != null)
                SelectedIndexChanged(this, new RadComboBoxSelectedIndexChangedEventArgs(s.Text, oldItem == null ? "" : oldItem.Text, s.Value, oldItem == null ? "" : oldItem.Value));
        }
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page != null && AutoPostBack) Page.ClientScript.GetPostBackEventReference(this, "");
        }
    }

    public class RadListBoxItem
    {
        public RadListBoxItem() { Text = ""; Value = ""; }
        public RadListBoxItem(string text, string value) { Text = text; Value = value; }
        public string Text { get; set; }
        public string Value { get; set; }
        public bool Checked { get; set; }
    }

    public class RadListBoxItemCollection : List<RadListBoxItem> { }

    /// <summary>A list of items, each with a check box; CheckedItems are the checked ones.</summary>
    [ParseChildren(true), PersistChildren(false)]
    public class RadListBox : WebControl, IPostBackDataHandler
    {
        private readonly RadListBoxItemCollection items = new RadListBoxItemCollection();
        public RadListBox() : base(HtmlTextWriterTag.Div) { DataTextField = ""; DataValueField = ""; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public RadListBoxItemCollection Items { get { return items; } }
        public IList<RadListBoxItem> CheckedItems { get { return items.FindAll(i => i.Checked); } }
        /// <summary>
        /// CheckBoxes is kept but ignored: RenderContents always draws a check box per item, while
        /// Telerik's RadListBox shows check boxes only when CheckBoxes is true.
        /// </summary>
        public bool CheckBoxes { get; set; }
        public object DataSource { get; set; }
        public string DataTextField { get; set; }
        public string DataValueField { get; set; }
        public RadListBoxItem FindItemByValue(string value) { return items.Find(i => i.Value == value); }

        public override void DataBind()
        {
            OnDataBinding(EventArgs.Empty);
            IEnumerable data = DataSource is System.Data.DataTable ? ((System.Data.DataTable)DataSource).DefaultView : DataSource as IEnumerable;
            if (data == null) return;
            items.Clear();
            foreach (object row in data)
                items.Add(new RadListBoxItem(Convert.ToString(DataBinder.GetPropertyValue(row, DataTextField)),
                    Convert.ToString(DataBinder.GetPropertyValue(row, DataValueField))));
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            for (int i = 0; i < items.Count; i++)
            {
                string id = ClientID + "_" + i;
                writer.Write("<div><input type=\"checkbox\" id=\"" + id + "\" name=\"" + UniqueID + "\" value=\"" + i + "\"" + (items[i].Checked ? " checked=\"checked\"" : "") + " />");
                writer.Write("<label for=\"" + id + "\">" + HttpUtility.HtmlEncode(items[i].Text) + "</label></div>");
            }
        }

        protected override object SaveViewState()
        {
            object[] rows = new object[items.Count];
            for (int i = 0; i < items.Count; i++) rows[i] = new object[] { items[i].Text, items[i].Value, items[i].Checked };
            return new object[] { base.SaveViewState(), rows };
        }
        protected override void LoadViewState(object savedState)
        {
            object[] s = (object[])savedState;
            base.LoadViewState(s[0]);
            items.Clear();
            foreach (object[] r in (object[])s[1]) items.Add(new RadListBoxItem((string)r[0], (string)r[1]) { Checked = (bool)r[2] });
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string[] posted = postCollection.GetValues(postDataKey) ?? new string[0];
            for (int i = 0; i < items.Count; i++) items[i].Checked = Array.IndexOf(posted, i.ToString(CultureInfo.InvariantCulture)) >= 0;
            return false;
        }
        public void RaisePostDataChangedEvent() { }
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page != null) Page.RegisterRequiresPostBack(this);
        }
    }
}
