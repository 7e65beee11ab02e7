// Working replacement for Telerik.Web.UI (an outside UI library that is not served), built on
// System.Web.UI.WebControls: the grid's columns, written from the calls AssetExpert makes.
using System;
using System.Collections;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    /// <summary>A grid column: fills the cell of each item it owns.</summary>
    public abstract class GridColumn
    {
        private string uniqueName;
        private TableItemStyle headerStyle;
        public GridColumn() { Visible = true; Display = true; HeaderText = ""; }

        public virtual string UniqueName { get { return uniqueName ?? ""; } set { uniqueName = value; } }
        internal string RawUniqueName { get { return uniqueName; } }
        public string HeaderText { get; set; }
        public bool Visible { get; set; }
        /// <summary>False keeps the column's cells in the page but hidden.</summary>
        public bool Display { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public TableItemStyle HeaderStyle { get { return headerStyle ?? (headerStyle = new TableItemStyle()); } }

        /// <summary>Builds the cell for one item; data cells get their value in FillCell.</summary>
        internal virtual void InitializeCell(TableCell cell, GridItem item)
        {
            if (item is GridHeaderItem)
            {
                cell.Text = HeaderText;
                if (headerStyle != null) cell.ApplyStyle(headerStyle);
            }
        }
        internal virtual void FillCell(TableCell cell, object dataItem) { }
    }

    /// <summary>Shows one field of the data item as the cell text.</summary>
    public class GridBoundColumn : GridColumn
    {
        public GridBoundColumn() { DataField = ""; DataFormatString = ""; }
        public string DataField { get; set; }
        public string DataFormatString { get; set; }
        [TypeConverter(typeof(TypeNameConverter))]
        public Type DataType { get; set; }
        public override string UniqueName
        {
            get { string u = base.UniqueName; return u.Length > 0 ? u : DataField; }
            set { base.UniqueName = value; }
        }
        internal override void FillCell(TableCell cell, object dataItem)
        {
            object value = DataField.Length > 0 ? DataBinder.GetPropertyValue(dataItem, DataField) : null;
            string text = value == null || value == DBNull.Value ? ""
                : DataFormatString.Length > 0 ? string.Format(DataFormatString, value) : Convert.ToString(value);
            cell.Text = text.Length == 0 ? "&nbsp;" : text;
        }
    }

    /// <summary>Cells built from templates; the template controls bind through the item's DataItem.</summary>
    public class GridTemplateColumn : GridColumn
    {
        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridItem))]
        public ITemplate ItemTemplate { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridItem))]
        public ITemplate HeaderTemplate { get; set; }
        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridItem))]
        public ITemplate FooterTemplate { get; set; }
        internal override void InitializeCell(TableCell cell, GridItem item)
        {
            ITemplate t = item is GridHeaderItem ? HeaderTemplate : item is GridFooterItem ? FooterTemplate
                : item is GridDataItem ? ItemTemplate : null;
            if (t != null) t.InstantiateIn(cell);
            else base.InitializeCell(cell, item);
        }
    }

    /// <summary>A check box per data row; a checked box marks the row as selected (SelectedItems).</summary>
    public class GridClientSelectColumn : GridColumn
    {
        internal override void InitializeCell(TableCell cell, GridItem item)
        {
            if (item is GridDataItem) cell.Controls.Add(new CheckBox { ID = "SelectCheckBox" });
            else base.InitializeCell(cell, item);
        }
    }

    /// <summary>Lets markup give a column's DataType as a type name.</summary>
    public class TypeNameConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        { return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType); }
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        { return value is string ? Type.GetType((string)value, true, true) : base.ConvertFrom(context, culture, value); }
    }

    public class GridColumnCollection : IList
    {
        private readonly ArrayList list = new ArrayList();
        public GridColumn this[int index] { get { return (GridColumn)list[index]; } }
        public int Count { get { return list.Count; } }
        public void Add(GridColumn column) { list.Add(column); }
        public void Clear() { list.Clear(); }
        /// <summary>
        /// An unknown name gives null in this stub. Telerik's FindByUniqueName throws instead, and
        /// its FindByUniqueNameSafe is the one that returns null.
        /// </summary>
        public GridColumn FindByUniqueName(string uniqueName)
        {
            foreach (GridColumn c in list)
                if (string.Equals(c.UniqueName, uniqueName, StringComparison.OrdinalIgnoreCase)) return c;
            return null;
        }
        internal int IndexOf(GridColumn c) { return list.IndexOf(c); }

        object IList.this[int index] { get { return list[index]; } set { list[index] = (GridColumn)value; } }
        int IList.Add(object value) { return list.Add((GridColumn)value); }
        bool IList.Contains(object value) { return list.Contains(value); }
        int IList.IndexOf(object value) { return list.IndexOf(value); }
        void IList.Insert(int index, object value) { list.Insert(index, (GridColumn)value); }
        void IList.Remove(object value) { list.Remove(value); }
        void IList.RemoveAt(int index) { list.RemoveAt(index); }
        bool IList.IsFixedSize { get { return false; } }
        bool IList.IsReadOnly { get { return false; } }
        void ICollection.CopyTo(Array array, int index) { list.CopyTo(array, index); }
        bool ICollection.IsSynchronized { get { return false; } }
        object ICollection.SyncRoot { get { return list; } }
        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }
}
