// Working replacement for Telerik.Web.UI (an outside UI library that is not served), built on
// System.Web.UI.WebControls: grid rows (items), their collections and the grid's event arguments.
using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    /// <summary>
    /// Only the item types this stub builds. Telerik's enum also has others, such as Pager and
    /// FilteringItem, and this stub's pager row is not an item, so it cannot be found that way.
    /// </summary>
    public enum GridItemType { Item, AlternatingItem, SelectedItem, Header, Footer, CommandItem }

    /// <summary>
    /// A grid row. Cells[0] and Cells[1] are hidden structure cells; the cell of column i is
    /// Cells[i + 2], and item["UniqueName"] finds it by the column's name.
    /// </summary>
    public class GridItem : TableRow, INamingContainer, IDataItemContainer
    {
        internal const int StructureCells = 2;
        private readonly GridItemType itemType;
        private readonly int itemIndex;
        internal GridColumnCollection OwnerColumns;
        private bool selected;

        public GridItem(GridItemType itemType, int itemIndex) { this.itemType = itemType; this.itemIndex = itemIndex; }
        public GridItemType ItemType { get { return itemType; } }
        /// <summary>Position of the item among the data items of the shown page.</summary>
        public int ItemIndex { get { return itemIndex; } }
        public object DataItem { get; set; }
        int IDataItemContainer.DataItemIndex { get { return itemIndex; } }
        int IDataItemContainer.DisplayIndex { get { return itemIndex; } }

        public TableCell this[string columnUniqueName]
        {
            get
            {
                GridColumn c = OwnerColumns == null ? null : OwnerColumns.FindByUniqueName(columnUniqueName);
                if (c == null) throw new ArgumentException("No column named " + columnUniqueName);
                return Cells[OwnerColumns.IndexOf(c) + StructureCells];
            }
        }

        /// <summary>Selected follows the row's select check box when the grid has one.</summary>
        public virtual bool Selected
        {
            get { CheckBox box = SelectBox(); return box != null ? box.Checked : selected; }
            set { CheckBox box = SelectBox(); if (box != null) box.Checked = value; selected = value; }
        }
        private CheckBox SelectBox()
        {
            if (OwnerColumns == null) return null;
            for (int i = 0; i < OwnerColumns.Count && i + StructureCells < Cells.Count; i++)
                if (OwnerColumns[i] is GridClientSelectColumn)
                    return Cells[i + StructureCells].FindControl("SelectCheckBox") as CheckBox;
            return null;
        }

        protected override bool OnBubbleEvent(object source, EventArgs args)
        {
            CommandEventArgs ce = args as CommandEventArgs;
            if (ce == null) return false;
            RaiseBubbleEvent(this, new GridCommandEventArgs(this, source, ce));
            return true;
        }
    }

    public class GridEditableItem : GridItem
    {
        public GridEditableItem(GridItemType itemType, int itemIndex) : base(itemType, itemIndex) { }
    }
    public class GridDataItem : GridEditableItem
    {
        public GridDataItem(GridItemType itemType, int itemIndex) : base(itemType, itemIndex) { }
        /// <summary>Position of the item's row in the whole data source.</summary>
        public int DataSetIndex { get; internal set; }
    }
    public class GridHeaderItem : GridItem
    {
        public GridHeaderItem() : base(GridItemType.Header, -1) { }
    }
    public class GridFooterItem : GridItem
    {
        public GridFooterItem() : base(GridItemType.Footer, -1) { }
    }
    public class GridCommandItem : GridItem
    {
        public GridCommandItem() : base(GridItemType.CommandItem, -1) { }
    }

    public class GridDataItemCollection : IEnumerable
    {
        private readonly ArrayList list = new ArrayList();
        internal GridDataItemCollection() { }
        internal GridDataItemCollection(IEnumerable items) { foreach (object o in items) list.Add(o); }
        internal void Add(GridDataItem item) { list.Add(item); }
        internal void Clear() { list.Clear(); }
        public GridDataItem this[int index] { get { return (GridDataItem)list[index]; } }
        public int Count { get { return list.Count; } }
        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    public class GridItemCollection : IEnumerable
    {
        private readonly ArrayList list = new ArrayList();
        internal GridItemCollection(IEnumerable items) { foreach (object o in items) list.Add(o); }
        public GridItem this[int index] { get { return (GridItem)list[index]; } }
        public int Count { get { return list.Count; } }
        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    /// <summary>The key values of each data item on the shown page, by item index.</summary>
    public class GridDataKeyArray : IEnumerable
    {
        private readonly ArrayList list;
        internal GridDataKeyArray(ArrayList list) { this.list = list; }
        public Hashtable this[int index] { get { return (Hashtable)list[index]; } }
        public int Count { get { return list.Count; } }
        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    public class GridNeedDataSourceEventArgs : EventArgs { }
    public delegate void GridNeedDataSourceEventHandler(object sender, GridNeedDataSourceEventArgs e);

    public class GridItemEventArgs : EventArgs
    {
        public GridItemEventArgs(GridItem item) { Item = item; }
        public GridItem Item { get; private set; }
    }
    public delegate void GridItemEventHandler(object sender, GridItemEventArgs e);

    public class GridPageChangedEventArgs : EventArgs
    {
        public GridPageChangedEventArgs(int newPageIndex) { NewPageIndex = newPageIndex; }
        public int NewPageIndex { get; private set; }
    }
    public delegate void GridPageChangedEventHandler(object sender, GridPageChangedEventArgs e);

    /// <summary>
    /// This stub has no Canceled property, which Telerik's command arguments offer to stop the
    /// grid's own handling of a command.
    /// </summary>
    public class GridCommandEventArgs : CommandEventArgs
    {
        public GridCommandEventArgs(GridItem item, object commandSource, CommandEventArgs e) : base(e)
        { Item = item; CommandSource = commandSource; }
        public GridItem Item { get; private set; }
        public object CommandSource { get; private set; }
    }
    public delegate void GridCommandEventHandler(object sender, GridCommandEventArgs e);
}
