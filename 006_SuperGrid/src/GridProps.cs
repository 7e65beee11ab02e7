using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SuperGrid
{
    /// <summary>
    /// Settings of one DataGrid extended by the GridExtender, and the calls a page makes on it
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class GridProps
    {
        /// <summary>
        /// Member names form the attribute names ToolBarLeft and ToolBarRight in AddToToolBar, so
        /// renaming a member changes the attribute the list is kept in.
        /// </summary>
        public enum ControlPosition
        {
            Left,
            Right
        }

        /// <summary>
        /// Checked: every posted row, its data key ("datakey:KEY") and check state ("true"/"false")
        /// in the last two columns
        /// </summary>
        public enum RecordTypes
        {
            Checked
        }

        public enum SelectTypes
        {
            Row,
            Cell
        }

        public enum EditModes
        {
            None,
            Cell
        }

        /// <summary>
        /// All posts every row on save, Changed only the edited, added and deleted ones
        /// </summary>
        public enum SaveModes
        {
            All,
            Changed
        }

        public enum ToolBarPositions
        {
            Top,
            Bottom
        }

        private GridExtender hostingControl;
        /// <summary>
        /// Must be set before any call that looks up the grid, since GetGrid reads its Page.
        /// </summary>
        internal GridExtender HostingControl
        {
            get { return hostingControl; }
            set { hostingControl = value; }
        }

        private string gridId = "";
        [Description("ID of the DataGrid")]
        public string GridId
        {
            get { return gridId; }
            set { gridId = value; }
        }

        private bool enableExtender = true;
        public bool EnableExtender
        {
            get { return enableExtender; }
            set { enableExtender = value; }
        }

        private string activeDataKey = "";
        [Browsable(false)]
        public string ActiveDataKey
        {
            get { return activeDataKey; }
            set { activeDataKey = value; }
        }

        private string sortedCols = "";
        [Browsable(false)]
        public string SortedCols
        {
            get { return sortedCols; }
            set { sortedCols = value; }
        }

        private string[] selectedKeys;
        [Browsable(false)]
        public string[] SelectedKeys
        {
            get { return selectedKeys; }
            set { selectedKeys = value; }
        }

        private bool hasFooter;
        public bool HasFooter
        {
            get { return hasFooter; }
            set { hasFooter = value; }
        }

        private bool hasPager;
        public bool HasPager
        {
            get { return hasPager; }
            set { hasPager = value; }
        }

        private bool showRowHeader = true;
        public bool ShowRowHeader
        {
            get { return showRowHeader; }
            set { showRowHeader = value; }
        }

        private bool rowHeaderSelectable = true;
        [Description("Row header holds a checkbox")]
        public bool RowHeaderSelectable
        {
            get { return rowHeaderSelectable; }
            set { rowHeaderSelectable = value; }
        }

        private string rowHeaderCheckEvent = "";
        [Category("ClientEvents")]
        public string RowHeaderCheckEvent
        {
            get { return rowHeaderCheckEvent; }
            set { rowHeaderCheckEvent = value; }
        }

        private string rowHeaderCss = "";
        public string RowHeaderCss
        {
            get { return rowHeaderCss; }
            set { rowHeaderCss = value; }
        }

        private int gridHeight = 0;
        [Description("Height in px of the scrolling area, 0 for none")]
        public int GridHeight
        {
            get { return gridHeight; }
            set { gridHeight = value; }
        }

        private int gridWidth = 0;
        [Description("Width in px of the scrolling area, 0 for none")]
        public int GridWidth
        {
            get { return gridWidth; }
            set { gridWidth = value; }
        }

        private bool autoWidth = true;
        public bool AutoWidth
        {
            get { return autoWidth; }
            set { autoWidth = value; }
        }

        private int rowHeight = 0;
        public int RowHeight
        {
            get { return rowHeight; }
            set { rowHeight = value; }
        }

        private bool resizable = false;
        public bool Resizable
        {
            get { return resizable; }
            set { resizable = value; }
        }

        private string noRecordsMessage = "No records found";
        public string NoRecordsMessage
        {
            get { return noRecordsMessage; }
            set { noRecordsMessage = value; }
        }

        private string noRecordsMessageCss = "";
        public string NoRecordsMessageCss
        {
            get { return noRecordsMessageCss; }
            set { noRecordsMessageCss = value; }
        }

        private SelectTypes selectType = SelectTypes.Row;
        public SelectTypes SelectType
        {
            get { return selectType; }
            set { selectType = value; }
        }

        private string rowHoverCss = "";
        public string RowHoverCss
        {
            get { return rowHoverCss; }
            set { rowHoverCss = value; }
        }

        private string cellHoverCss = "";
        public string CellHoverCss
        {
            get { return cellHoverCss; }
            set { cellHoverCss = value; }
        }

        private string rowSelectCss = "";
        public string RowSelectCss
        {
            get { return rowSelectCss; }
            set { rowSelectCss = value; }
        }

        private string cellSelectCss = "";
        public string CellSelectCss
        {
            get { return cellSelectCss; }
            set { cellSelectCss = value; }
        }

        private string cellClickEvent = "";
        [Category("ClientEvents")]
        public string CellClickEvent
        {
            get { return cellClickEvent; }
            set { cellClickEvent = value; }
        }

        private string cellDoubleClickEvent = "";
        [Category("ClientEvents")]
        public string CellDoubleClickEvent
        {
            get { return cellDoubleClickEvent; }
            set { cellDoubleClickEvent = value; }
        }

        private string cellMouseOver = "";
        [Category("ClientEvents")]
        public string CellMouseOver
        {
            get { return cellMouseOver; }
            set { cellMouseOver = value; }
        }

        private string cellMouseOut = "";
        [Category("ClientEvents")]
        public string CellMouseOut
        {
            get { return cellMouseOut; }
            set { cellMouseOut = value; }
        }

        private EditModes editMode = EditModes.None;
        public EditModes EditMode
        {
            get { return editMode; }
            set { editMode = value; }
        }

        private string cellEndEditEvent = "";
        [Category("ClientEvents")]
        public string CellEndEditEvent
        {
            get { return cellEndEditEvent; }
            set { cellEndEditEvent = value; }
        }

        private string beforeCellEndEditEvent = "";
        [Category("ClientEvents")]
        public string BeforeCellEndEditEvent
        {
            get { return beforeCellEndEditEvent; }
            set { beforeCellEndEditEvent = value; }
        }

        private string beginCellEditEvent = "";
        [Category("ClientEvents")]
        public string BeginCellEditEvent
        {
            get { return beginCellEditEvent; }
            set { beginCellEditEvent = value; }
        }

        private string beforeCellEditEvent = "";
        [Category("ClientEvents")]
        public string BeforeCellEditEvent
        {
            get { return beforeCellEditEvent; }
            set { beforeCellEditEvent = value; }
        }

        private string onSaveDataEvent = "";
        [Category("ClientEvents")]
        public string OnSaveDataEvent
        {
            get { return onSaveDataEvent; }
            set { onSaveDataEvent = value; }
        }

        private string onAddDataEvent = "";
        [Category("ClientEvents")]
        public string OnAddDataEvent
        {
            get { return onAddDataEvent; }
            set { onAddDataEvent = value; }
        }

        private string onDeleteDataEvent = "";
        [Category("ClientEvents")]
        public string OnDeleteDataEvent
        {
            get { return onDeleteDataEvent; }
            set { onDeleteDataEvent = value; }
        }

        private string onError = "";
        [Category("ClientEvents")]
        public string OnError
        {
            get { return onError; }
            set { onError = value; }
        }

        private string beforeSaveData = "";
        [Category("ClientEvents")]
        public string BeforeSaveData
        {
            get { return beforeSaveData; }
            set { beforeSaveData = value; }
        }

        private string gridLoaded = "";
        [Category("ClientEvents")]
        public string GridLoaded
        {
            get { return gridLoaded; }
            set { gridLoaded = value; }
        }

        private SaveModes saveMode = SaveModes.All;
        public SaveModes SaveMode
        {
            get { return saveMode; }
            set { saveMode = value; }
        }

        private bool firstRecordIsTemplate = false;
        [Description("First row is the template for added rows and is not shown")]
        public bool FirstRecordIsTemplate
        {
            get { return firstRecordIsTemplate; }
            set { firstRecordIsTemplate = value; }
        }

        private bool toolBar_Enabled = true;
        public bool ToolBar_Enabled
        {
            get { return toolBar_Enabled; }
            set { toolBar_Enabled = value; }
        }

        private ToolBarPositions toolBar_Position = ToolBarPositions.Top;
        public ToolBarPositions ToolBar_Position
        {
            get { return toolBar_Position; }
            set { toolBar_Position = value; }
        }

        private bool toolBar_PagerButtons = true;
        public bool ToolBar_PagerButtons
        {
            get { return toolBar_PagerButtons; }
            set { toolBar_PagerButtons = value; }
        }

        private bool toolBar_AddButton = false;
        public bool ToolBar_AddButton
        {
            get { return toolBar_AddButton; }
            set { toolBar_AddButton = value; }
        }

        private bool toolBar_InsertButton = false;
        public bool ToolBar_InsertButton
        {
            get { return toolBar_InsertButton; }
            set { toolBar_InsertButton = value; }
        }

        private bool toolBar_DeleteButton = false;
        public bool ToolBar_DeleteButton
        {
            get { return toolBar_DeleteButton; }
            set { toolBar_DeleteButton = value; }
        }

        private bool toolBar_SaveButton = false;
        public bool ToolBar_SaveButton
        {
            get { return toolBar_SaveButton; }
            set { toolBar_SaveButton = value; }
        }

        private string addedRowCss = "";
        public string AddedRowCss
        {
            get { return addedRowCss; }
            set { addedRowCss = value; }
        }

        private string deleteRowCss = "";
        public string DeleteRowCss
        {
            get { return deleteRowCss; }
            set { deleteRowCss = value; }
        }

        private bool enableSorting = true;
        public bool EnableSorting
        {
            get { return enableSorting; }
            set { enableSorting = value; }
        }

        private string title = "";
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public GridProps()
        {
        }

        /// <summary>
        /// The hosted DataGrid, looked up by GridId on the extender's page
        /// </summary>
        private DataGrid GetGrid()
        {
            Page pg = hostingControl.Page;
            // FindControl on the page only sees controls in its own naming container. A grid
            // inside a master page content, user control or other naming container is left to the
            // recursive search from the form. The cast throws if the id names a control that is
            // not a DataGrid.
            DataGrid dg = (DataGrid)pg.FindControl(gridId);
            if (dg == null)
                dg = (DataGrid)GridExtender.FindControlRecursive(pg.Form, gridId);
            // Null when neither search finds the id.
            return dg;
        }

        /// <summary>
        /// Key of a row: its DataKeys entry, or the item index when the grid has no DataKeyField
        /// </summary>
        private static string GetKey(DataGrid dg, DataGridItem item)
        {
            // DataKeys is filled only when DataKeyField is set, and the count check keeps an index
            // past it from throwing. Example: DataKeyField Id and a row with Id 17 give "17";
            // without DataKeyField, the third row on the page gives "2".
            if (dg.DataKeyField != "" && item.ItemIndex < dg.DataKeys.Count)
                return Convert.ToString(dg.DataKeys[item.ItemIndex]);
            // The fallback is a position on the current page, so it names a row only until the
            // grid is rebound with other data, another page or another sort.
            return item.ItemIndex.ToString();
        }

        public void BindGrid(DataTable dt)
        {
            // Binds through the table's DefaultView, so any Sort and RowFilter set on that view
            // apply.
            BindGrid(dt.DefaultView);
        }

        /// <summary>
        /// Binds the DataGrid to the view, then marks its rows for the client script: data rows
        /// with their key, header cells with their sort expression, pager rows
        /// </summary>
        public void BindGrid(DataView dv)
        {
            // Bind first: the header, data and pager rows marked below exist only after DataBind.
            DataGrid dg = GetGrid();
            dg.DataSource = dv;
            dg.DataBind();

            ArrayList sortExprs = new ArrayList();
            foreach (DataGridColumn col in dg.Columns)
                sortExprs.Add(col.SortExpression);
            if (dg.AutoGenerateColumns)
            {
                foreach (DataColumn dc in dv.Table.Columns)
                {
                    // DataGrid auto-generates columns only for bindable types, so the same test
                    // keeps these indexes in step with the header cells.
                    if (BaseDataList.IsBindableType(dc.DataType))
                        sortExprs.Add(dc.ColumnName);
                }
            }

            // Without the child table nothing was rendered, so there is nothing to mark.
            if (dg.Controls.Count == 0)
                return;
            // Walks the child table rather than dg.Items, which holds only data rows, so header
            // and pager rows are reached too.
            foreach (Control ctl in dg.Controls[0].Controls)
            {
                DataGridItem item = ctl as DataGridItem;
                if (item == null)
                    continue;
                if (item.ItemType == ListItemType.Header)
                {
                    // Bounded by both counts, so surplus header cells or surplus expressions are
                    // skipped.
                    for (int i = 0; i < item.Cells.Count && i < sortExprs.Count; i++)
                    {
                        if (Convert.ToString(sortExprs[i]) != "")
                            item.Cells[i].Attributes["sortexpr"] = Convert.ToString(sortExprs[i]);
                    }
                }
                else if (item.ItemType == ListItemType.Pager)
                {
                    item.Attributes["sgpager"] = "1";
                }
                else if (item.ItemIndex >= 0)
                {
                    // Footer rows have ItemIndex -1 and get no key. The key comes from GetKey, as
                    // in GetActiveRow, so a key read from this attribute finds the same row there.
                    item.Attributes["datakey"] = GetKey(dg, item);
                }
            }
        }

        /// <summary>
        /// Moves the control into the grid's toolbar on the client; the DataGrid keeps the list
        /// (attributes ToolBarLeft/ToolBarRight) across postbacks
        /// </summary>
        public void AddToToolBar(Control ctl)
        {
            AddToToolBar(ctl, ControlPosition.Right);
        }

        public void AddToToolBar(Control ctl, ControlPosition position)
        {
            DataGrid dg = GetGrid();
            // Gives ToolBarLeft or ToolBarRight.
            string attr = "ToolBar" + position.ToString();
            string ids = dg.Attributes[attr];
            // An unset list starts as a lone comma so every id sits between two commas, for
            // example ",btnAdd,btnSave,".
            if (ids == null || ids == "")
                ids = ",";
            // Searching for ",id," rather than the bare id keeps btn from matching inside btnAdd,
            // and adding the same control twice does nothing.
            if (ids.IndexOf("," + ctl.ClientID + ",") < 0)
                dg.Attributes[attr] = ids + ctl.ClientID + ",";
        }

        /// <summary>
        /// The grid row whose key is dataKey, or null
        /// </summary>
        public DataGridItem GetActiveRow(string dataKey)
        {
            // Only rows of the current binding are searched; with duplicate keys the first row
            // wins, and the compare is ordinal and case-sensitive.
            DataGrid dg = GetGrid();
            foreach (DataGridItem item in dg.Items)
            {
                if (GetKey(dg, item) == dataKey)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Records posted for this grid by the client's SG_SaveData
        /// </summary>
        public string[,] GetRecords(RecordTypes type)
        {
            // The posted field is named SGSave$ followed by the grid id, for example
            // SGSave$dgOrders.
            GridExtender.SaveGridDataEventArgs e = new GridExtender.SaveGridDataEventArgs("", "SGSave$" + gridId, hostingControl);
            return e.AllRecords;
        }
    }
}
