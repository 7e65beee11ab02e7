/*
 * Adds client-side behavior to DataGrid controls on a page, using a hidden field whose value
 * carries grid state between the browser and the server in both directions. During Load it
 * registers the embedded script, raises the sort, paging and save events that it decodes from the
 * standard postback form fields, and then copies the posted selection and sort state into each
 * grid's GridProps. During PreRender it builds one JavaScript constructor call per enabled grid
 * into the init string, which Render writes as a Code attribute and a startup script evaluates. It
 * also removes the posted edit data from Value, and it serves the designer as an extender provider
 * for DataGrid.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Util;
using System.Web.Security;
using SuperGrid;
using System.Web.UI.Design;

[assembly: WebResource("SuperGridExtender.SuperGrid.js", "text/javascript")]

namespace SuperGrid
{
    /// <summary>
    /// Hidden-field control that extends DataGrids, and whose inner Grids collection holds one
    /// GridProps per extended grid, keyed by GridId.
    /// </summary>
    [ProvideProperty("AdvancedProperties", typeof(System.Web.UI.WebControls.DataGrid))]
    [ParseChildren(true, "Grids")]
    public class GridExtender : HiddenField, IExtenderProvider, IPostBackEventHandler
    {
        /// <summary>
        /// Shared by the parsing, event-raising and script-building code; its string indexer maps a
        /// grid id to its GridProps when events are raised.
        /// </summary>
        private GridCollection gridColl;
        public delegate void SortColumnEventHandler(GridProps sender, SortColumnEventArgs e);
        public delegate void PageIndexChangedEventHandler(GridProps sender, PageIndexChangedEventArgs e);
        public delegate void SaveGridDataEventHandler(GridProps sender, SaveGridDataEventArgs e); 
        
        /// <summary>
        /// Handlers are wired here so Load does the postback parsing and PreRender builds the
        /// client script, in that page-lifecycle order.
        /// </summary>
        public GridExtender()
        {
            Load += GridExtender_Load;            
            PreRender += GridExtender_PreRender;
            gridColl=new GridCollection(this);
        }
        
        void GridExtender_Load(object sender, EventArgs e)
        {            
            // Asks the page to keep control state for this control across postbacks.
            Page.RequiresControlState(this);
            // The script resource name must match the WebResource attribute above, or the URL will
            // not resolve to the embedded file.
            string wrUrl=Page.ClientScript.GetWebResourceUrl(GetType(), "SuperGridExtender.SuperGrid.js");
            Page.ClientScript.RegisterClientScriptInclude("SuperGridExtender.SuperGrid.js", wrUrl);
            // SG_Submit runs in the browser before every form submit, and its job is to write the
            // grid state into this hidden field.
            Page.ClientScript.RegisterOnSubmitStatement(GetType(), "sg_sub", "SG_Submit();");                        
            // The argument formats are expected to be like SGPaging$Next$Grid1, SGSave$Grid1 and
            // SGSort$Grid1$Name, where each piece is separated by a dollar sign. All three checks
            // run, so an argument that matches more than one of them raises more than one event.
            if (Page.Request.Form["__EVENTARGUMENT"]!=null)
            {
                // Paging is raised only when the event target also contains SG_, so an ordinary
                // postback that happens to carry a matching argument does not trigger it.
                if (Page.Request.Form["__EVENTARGUMENT"].Contains("SGPaging$") && Page.Request.Form["__EVENTTARGET"].Contains("SG_"))
                {
                    PageIndexChangedEventArgs e1=new PageIndexChangedEventArgs(Page.Request.Form["__EVENTTARGET"], Page.Request.Form["__EVENTARGUMENT"], Page);
                    OnPageIndexChanged(e1);
                }
                if (Page.Request.Form["__EVENTARGUMENT"].Contains("SGSave$"))
                {
                    // Save args read the posted edit data from this control's Value, which is why
                    // the extender itself is passed in.
                    SaveGridDataEventArgs e1 = new SaveGridDataEventArgs(Page.Request.Form["__EVENTTARGET"], Page.Request.Form["__EVENTARGUMENT"],this);
                    OnSaveGridData(e1);                        
                }
                // Sorting requires the exact target SG_SortLink, which is stricter than the
                // substring test used for paging.
                if (Page.Request.Form["__EVENTARGUMENT"].Contains("SGSort$") && Page.Request.Form["__EVENTTARGET"] == "SG_SortLink")
                {
                    SortColumnEventArgs e1 = new SortColumnEventArgs(Page.Request.Form["__EVENTTARGET"], Page.Request.Form["__EVENTARGUMENT"]);
                    OnSort(e1);
                }
            }
            // Runs after the events are raised, so handlers still see the GridProps values from
            // before this postback's selection and sort data are applied.
            LoadGridData();
        }

        /// <summary>
        /// Parses the section after the |PostData| marker. Grids are separated by &amp;&amp;, and
        /// each grid looks like Grid1{activeKey##sortedCols##,k1,k2}. A grid entry without a brace,
        /// or with an id that matches no GridProps, is skipped.
        /// </summary>
        public void LoadGridData()
        {
            string wholeText = Value;
            if (wholeText.Contains("|PostData|"))
            {
                // Adding 10 skips the marker itself, because |PostData| is ten characters long.
                wholeText=wholeText.Substring(wholeText.IndexOf("|PostData|") + 10);                
                string[] gridsData = wholeText.Split(new string[] { "&&" }, StringSplitOptions.None);                
                for (int i = 0; i < gridsData.Length; i++)
                {                    
                    if (gridsData[i].Contains("{"))
                    {                        
                        string gridId=gridsData[i].Substring(0, gridsData[i].IndexOf("{"));
                        foreach (GridProps p in gridColl)
                        {
                            if (p.GridId == gridId)
                            {
                                // Takes the text between the first { and the first }, then splits
                                // it on ##. If there are fewer than three parts, the GridProps is
                                // left unchanged.
                                string [] nums=gridsData[i].Substring(gridsData[i].IndexOf("{")+1, gridsData[i].IndexOf("}")-gridsData[i].IndexOf("{")-1).Split(new string[]{"##"}, StringSplitOptions.None);
                                if (nums.Length > 2)
                                {
                                    p.ActiveDataKey = nums[0];
                                    p.SortedCols = nums[1];
                                    string selectedKeys = "";
                                    // The key list is written with a leading comma, so element 0
                                    // is always skipped, and empty entries are dropped. For
                                    // example, ,5,7, splits to "",5,7,"" and becomes the string
                                    // 5,7.
                                    string[] keys = nums[2].Split(',');
                                    for (int k = 1; k < keys.Length; k++)
                                    {
                                        if (keys[k] != "")
                                        {
                                            selectedKeys += keys[k] + ",";
                                        }
                                    }
                                    // Removes the trailing comma. For example, 5,7, becomes 5,7.
                                    if (selectedKeys.Length > 1)
                                    {
                                        selectedKeys = selectedKeys.Substring(0, selectedKeys.Length - 1);
                                    }
                                    // An empty string would split into one empty element, so the
                                    // no-selection case is given an empty array instead.
                                    p.SelectedKeys = selectedKeys == "" ? new string[0] : selectedKeys.Split(',');
                                }
                                // Stops at the first GridProps whose id matches, so only one entry
                                // per grid id is updated.
                                break;
                            };
                        }
                    }                    
                }
            }
        }
                

        /// <summary>
        /// Produces the init script for each enabled grid that can be found. It must run before
        /// Render, which is why it is called at PreRender, because Render reads the init field.
        /// </summary>
        public void IterateGrids()
        {
            DataGrid dg;
            foreach (GridProps gp in gridColl)
            {
                if (gp.EnableExtender)
                {
                    dg=new DataGrid();
                    // Page.FindControl only searches the page's own naming scope, so grids inside
                    // other naming containers fall through to the depth-first search below.
                    dg = (DataGrid)Page.FindControl(gp.GridId);
                    if (dg == null)
                    {
                        dg = (DataGrid)FindControlRecursive(Page.Form, gp.GridId);
                    }
                    if (dg != null)
                    {
                        // Writes the selection back in the same ,k1,k2, form that LoadGridData
                        // parses, with leading and trailing commas. An empty array produces a
                        // single comma.
                        string selectedKeys = ",";
                        if (gp.SelectedKeys != null)
                        {
                            for (int k = 0; k < gp.SelectedKeys.Length; k++)
                            {
                                 selectedKeys = selectedKeys+gp.SelectedKeys[k]+",";
                            }
                            dg.Attributes.Add("SelectedKeys", selectedKeys);
                        }
                        if(gp.SortedCols !=null)
                        {
                        dg.Attributes.Add("SortedCols", gp.SortedCols);
                        }
                        // These values are passed by position to the client SuperGrid constructor,
                        // so their order must match its parameter list exactly. Strings are
                        // wrapped in single quotes, and booleans are lowercased so they read as
                        // JavaScript true and false.
                        string str="";
                        str = str  + "'" + ClientID + "',";
                        str = str + "'" + gp.GridId + "',";                              
                        str = str + "'" + dg.ClientID + "',";                                       
                        str = str + dg.ShowFooter.ToString().ToLower() + ",";                        
                        str = str + dg.AllowPaging.ToString().ToLower() + ",";
                        str = str + gp.ShowRowHeader.ToString().ToLower() + ",";
                        str = str + gp.RowHeaderSelectable.ToString().ToLower() + ",";
                        str = str + "'" + gp.RowHeaderCheckEvent + "',";
                        
                        
                        str = str + "'" + gp.RowHeaderCss + "',";
                        str = str + gp.GridHeight.ToString() + ",";
                        str = str + gp.GridWidth.ToString() + ",";
                        str = str + gp.AutoWidth.ToString().ToLower().ToLower() + ",";
                        str = str + gp.RowHeight + ",";
                        str = str + dg.PageSize + ",";
                        str = str + dg.CurrentPageIndex.ToString() + ",";
                        // When VirtualItemCount is set, the page count is derived from it. For
                        // example, 95 items with a PageSize of 10 gives ceil(9.5), which is 10
                        // pages.
                        str = str + (dg.VirtualItemCount > 0 ? Math.Ceiling(Convert.ToDouble(dg.VirtualItemCount) / Convert.ToDouble(dg.PageSize)).ToString() : dg.PageCount.ToString()) + ",";
                        str = str + gp.Resizable.ToString().ToLower() + ",";
                        // Only NoRecordsMessage and Title go through JavaScriptStringEncode. The
                        // other quoted values are inserted exactly as they are.
                        str = str + "'" + HttpUtility.JavaScriptStringEncode(gp.NoRecordsMessage) + "',";
                        str = str + "'" + gp.NoRecordsMessageCss + "',";
                        str = str + "'" + gp.SelectType+ "',";
                        str = str + "'" + gp.RowHoverCss + "',";
                        str = str + "'" + gp.CellHoverCss + "',";
                        str = str + "'" + gp.RowSelectCss + "',";
                        str = str + "'" + gp.CellSelectCss + "',";
                        str = str + "'" + gp.CellClickEvent + "',";
                        str = str + "'" + gp.CellDoubleClickEvent + "',";
                        str = str + "'" + gp.CellMouseOver + "',";
                        str = str + "'" + gp.CellMouseOut + "',";
                        str = str + "'" + gp.EditMode.ToString() + "',";
                        str = str + "'" + gp.CellEndEditEvent + "',";
                        str = str + "'" + gp.BeforeCellEndEditEvent + "',";
                        str = str + "'" + gp.BeginCellEditEvent + "',";
                        str = str + "'" + gp.BeforeCellEditEvent + "',";
                        str = str + "'" + gp.OnSaveDataEvent + "',";
                        str = str + "'" + gp.OnAddDataEvent + "',";
                        str = str + "'" + gp.OnDeleteDataEvent + "',";
                        str = str + "'" + gp.OnError + "',";
                        str = str + "'" + gp.SaveMode.ToString() + "',";
                        str = str + gp.FirstRecordIsTemplate.ToString().ToLower() + ",";                        
                        str = str + gp.ToolBar_Enabled.ToString().ToLower() + ",";
                        str = str + "'" + gp.ToolBar_Position.ToString() + "',";
                        // Pager buttons are always sent as false when the DataGrid has paging
                        // turned off, whatever ToolBar_PagerButtons says.
                        if (dg.AllowPaging)
                        {
                            str = str + gp.ToolBar_PagerButtons.ToString().ToLower() + ",";
                        }
                        else
                        {
                            str = str + "false,";
                        }
                        str = str + gp.ToolBar_AddButton.ToString().ToLower() + ",";
                        str = str + gp.ToolBar_InsertButton.ToString().ToLower() + ",";
                        str = str + gp.ToolBar_DeleteButton.ToString().ToLower() + ",";
                        str = str + gp.ToolBar_SaveButton.ToString().ToLower() + ",";
                        str = str + "'" + gp.AddedRowCss + "',";
                        str = str + "'" + gp.DeleteRowCss + "',";
                        str = str + gp.EnableSorting.ToString().ToLower() + ",";
                        str = str + "'" + HttpUtility.JavaScriptStringEncode(gp.Title) + "',";
                        str = str + "'" + gp.BeforeSaveData + "',";
                        str = str + "'" + gp.GridLoaded + "'";
                        
                        // Each new constructor call is appended, so init ends up holding one
                        // statement per enabled grid that was found.
                        init = init + " new SuperGrid(" + str + ");";                        
                    }
                }
            }
            // The browser reads the Code attribute from this control's own element and evaluates
            // it. Because the script is registered with a fixed key, it is emitted only once per
            // page.
            Page.ClientScript.RegisterStartupScript(GetType(), "key", " <script type=\"text/javascript\"  >function initSuperGrid(){ (eval(document.getElementById('" + this.ClientID + "').getAttribute('Code')));};initSuperGrid()</script>");
        }

   
        
        /// <summary>
        /// Built from an argument like SGSort$Grid1$Name. Part 1 is the grid id and part 2 is the
        /// sort expression.
        /// </summary>
        public class SortColumnEventArgs
        {
            private string sortExpression;
            private string gridId;

            public string GridId
            {
                get
                {
                    return gridId;
                }
                set
                {
                    gridId = value;
                }
            }

            public string SortExpression
            {
                get
                {
                    return sortExpression;
                }
                set
                {
                    sortExpression = value;
                }
            }

            public SortColumnEventArgs(string target, string data)
            {
                string[] params1 = data.Split('$');
                this.GridId = params1[1];
                this.SortExpression = params1[2];
            }
       }

        [Category("GridEvents")]
        public event SortColumnEventHandler SortColumn;

        /// <summary>
        /// Not raised when there is no subscriber or the grid id is empty. The sender is the
        /// GridProps found by its id.
        /// </summary>
        protected virtual void OnSort(SortColumnEventArgs e)
        {
            if (SortColumn != null && e.GridId != "")
            {                
                SortColumn(gridColl[e.GridId], e);
            }
        }

        /// <summary>
        /// Built from an argument like SGPaging$Action$Grid1$Index. It works out the new page from
        /// the grid's current page and its total page count.
        /// </summary>
        public class PageIndexChangedEventArgs
        {
            private int newPageIndex;
            private string gridId;

            public string GridId
            {
                get
                {
                    return gridId;
                }
                set
                {
                    gridId = value;
                }
            }

            public int NewPageIndex
            {
                get
                {
                    return newPageIndex;
                }
                set
                {
                    newPageIndex = value;
                }
            }

            public PageIndexChangedEventArgs(string target, string data, Page pg)
            {
                int pagIndex = 0;
                string[] params1 = data.Split('$');
                this.GridId = params1[2];
                DataGrid dg = new DataGrid();
                dg = (DataGrid)pg.FindControl(this.GridId);
                if (dg == null)
                {
                    dg = (DataGrid)FindControlRecursive(pg.Form, this.GridId);
                }
                // A VirtualItemCount overrides PageCount, using the same ceiling calculation as
                // the client script arguments.
                int totalPagesCount = dg.PageCount;
                if (dg.VirtualItemCount > 0)
                {
                    totalPagesCount = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(dg.VirtualItemCount) / Convert.ToDouble(dg.PageSize)));
                }
                if (params1[1] == "First")
                {
                    NewPageIndex = 0;
                }
                else if (params1[1] == "Prev")
                {

                    // Prev and Next are clamped to the valid range. For example, Prev on page 0
                    // stays at 0, and Next on the last page stays on the last page.
                    NewPageIndex = (dg.CurrentPageIndex > 0) ? dg.CurrentPageIndex - 1 : 0;
                }
                else if (params1[1] == "List")
                {
                    if (params1.Length > 3 && params1[3] != null)
                    {
                        // If the index is missing or cannot be parsed, pagIndex stays at 0.
                        int.TryParse(params1[3], out pagIndex);
                    }
                    // An index equal to or greater than the page count leaves NewPageIndex at its
                    // default of 0. An unknown action does the same.
                    if (pagIndex < totalPagesCount)
                    {
                        NewPageIndex = pagIndex;
                    }
                }
                else if (params1[1] == "Next")
                {
                    NewPageIndex = (dg.CurrentPageIndex < totalPagesCount - 1) ? dg.CurrentPageIndex + 1 : totalPagesCount-1;
                }
                else if (params1[1] == "Last")
                {
                    // With zero pages this gives -1. Next also gives -1 in that case.
                    NewPageIndex = totalPagesCount-1;
                }
            }
        }

        [Category("GridEvents")]
        public event PageIndexChangedEventHandler PageIndexChanged;

        protected virtual void OnPageIndexChanged(PageIndexChangedEventArgs e)
        {
            if (PageIndexChanged != null&&e.GridId!="")
            {
                PageIndexChanged(gridColl[e.GridId], e);
            }
        }

        /// <summary>
        /// Holds the posted rows of one grid, each as an array with one row per record and one
        /// column per value. All four arrays start empty, so a grid with no posted data gives
        /// zero-row arrays.
        /// </summary>
        public class SaveGridDataEventArgs
        {
            string[,] allRecords=new string[0,0];
            string[,] editedRecords=new string[0,0];
            string[,] insertedRecords=new string[0,0];
            string[,] deletedRecords=new string[0,0];
            string gridId;

            public string GridId
            {
                get
                {
                    return gridId;
                }
                set
                {
                    gridId = value;
                }
            }

            public string[,] AllRecords
            {
                get
                {
                    return allRecords;
                }
                set
                {
                    allRecords = value;
                }
            }

            public string[,] EditedRecords
            {
                get
                {
                    return editedRecords;
                }
                set
                {
                    editedRecords = value;
                }
            }

            public string[,] InsertedRecords
            {
                get
                {
                    return insertedRecords;
                }
                set
                {
                    insertedRecords = value;
                }
            }

            public string[,] DeletedRecords
            {
                get
                {
                    return deletedRecords;
                }
                set
                {
                    deletedRecords = value;
                }
            }

            public SaveGridDataEventArgs(string target, string argument, GridExtender extender)
            {
                // The edit data comes before |PostData| in Value. Grids are separated by $$,
                // records by ||, and fields by %%, with the first field being a flag.
                string wholeText = extender.Value;
                string[] params1 = argument.Split('$');
                this.GridId = params1[1];
                if (wholeText.Contains("|PostData|"))
                {
                  wholeText= wholeText.Substring(0, wholeText.IndexOf("|PostData|"));                  
                }
                string[] gridsData = wholeText.Split(new string[] { "$$" }, StringSplitOptions.None);                
                string[] records;
                string[] values;
                for (int i = 0; i < gridsData.Length; i++)
                {
                    // The match is on the grid id prefix followed by ||, and every block for this
                    // grid is processed.
                    if (gridsData[i].StartsWith(this.GridId+"||"))
                    {
                        string data =gridsData[i].Substring(gridsData[i].IndexOf("||")+2);
                        records=data.Split(new string[] { "||" }, StringSplitOptions.None);                        
                        for (int k = 0; k < records.Length; k++)
                        {
                            values=records[k].Split(new string[]{"%%"}, StringSplitOptions.None);
                            if  (k==0)
                            {
                                // The column count is taken from the first record, as its field
                                // count minus one for the flag. Each block that matches resets all
                                // four arrays here.
                                this.AllRecords = new string[0, values.Length - 1];
                                this.EditedRecords = new string[0, values.Length - 1];
                                this.InsertedRecords = new string[0, values.Length - 1];
                                this.DeletedRecords = new string[0, values.Length - 1];
                            }
                            // Every record gets a row in AllRecords. Rows go to EditedRecords when
                            // the flag is E, InsertedRecords when it is A, and DeletedRecords when
                            // it is D. For example, Grid1||E%%1%%x||A%%2%%y gives a 2x2
                            // AllRecords, and one row each in Edited and Inserted.
                            this.AllRecords = Redim(this.AllRecords);
                            if (values[0] == "E")
                            {
                                this.EditedRecords = Redim(this.EditedRecords);
                            }
                            else if (values[0] == "A")
                            {
                                this.InsertedRecords = Redim(this.InsertedRecords);
                            }
                            else if (values[0] == "D")
                            {
                                this.DeletedRecords = Redim(this.DeletedRecords);
                            }
                            // Values from field 1 onward go into column l-1, and the flagged array
                            // is filled in its newly added last row.
                            for (int l = 1; l < values.Length; l++)
                            {
                                this.AllRecords[k,l-1]=values[l];
                                if (values[0] == "E")
                                {
                                    this.EditedRecords[this.EditedRecords.GetLength(0) - 1, l - 1] = values[l];
                                }
                                else if (values[0] == "A")
                                {
                                    this.InsertedRecords[this.InsertedRecords.GetLength(0) - 1, l - 1] = values[l];
                                }
                                else if (values[0] == "D")
                                {
                                    this.DeletedRecords[this.DeletedRecords.GetLength(0) - 1, l - 1] = values[l];
                                }
                            }
                        }                        
                    }                    

                }                
            }
        }

        [Category("GridEvents")]
        public event SaveGridDataEventHandler SaveGridData;

        /// <summary>
        /// Not raised when there is no subscriber or the grid id is empty. Handlers get the
        /// GridProps that matches the posted id.
        /// </summary>
        protected virtual void OnSaveGridData(SaveGridDataEventArgs e)
        {
            if (SaveGridData != null && e.GridId != "")
            {
                SaveGridData(gridColl[e.GridId], e);
            }
        }

        /// <summary>
        /// Returns a copy with one extra row at the end, whose cells are null. For example, a 2x3
        /// array becomes 3x3. A column count of zero gives back rows with no columns.
        /// </summary>
        public static string[,] Redim(string[,] array)
        {
            string[,] result = new string[array.GetLength(0)  + 1, array.GetLength(1)];
            for (int i = 0; i < array.GetLength(0); i++)
            {
                for (int j = 0; j < array.GetLength(1); j++)
                {
                    result[i, j] = array[i, j];
                }
            }
            return result;
        }

        private void GridExtender_PreRender(object sender, EventArgs e)
        {
           // The client script is built first, and after that the posted edit section is removed
           // from Value.
           IterateGrids();
           string wholeText = Value;
           if (wholeText.Contains("|PostData|"))
           {
               // Only the part before |PostData| is removed, so the posted selection and sort
               // section stays in Value. Replace removes every occurrence of that text.
               wholeText = wholeText.Substring(0, wholeText.IndexOf("|PostData|"));
               if (wholeText.Length > 0)
               {
                   Value = Value.Replace(wholeText, "");
               }
           }
        }

        /// <summary>
        /// A depth-first, pre-order search that returns the first control whose ID matches, or null
        /// if none is found. Naming-container boundaries are ignored.
        /// </summary>
        public static Control FindControlRecursive( Control Root, string Id )
        {
          if( Root.ID == Id )
            return Root ;

          foreach( Control Ctl in Root.Controls )
          {
            Control FoundCtl = FindControlRecursive( Ctl, Id ) ;
            if( FoundCtl != null )
              return FoundCtl ;
          }

          return null ;
        }
        
        protected override void Render(HtmlTextWriter output)
        {
            // Adds the init script as a Code attribute on the hidden input. This is the attribute
            // that the startup script evaluates.
            output.AddAttribute("Code", init);
            base.Render(output);
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [Browsable(false)]
        public GridCollection Grids
        {
            get
            {
                return gridColl;
            }
        }

        /// <summary>
        /// Collects the SuperGrid constructor calls for this request. IterateGrids fills it and
        /// Render emits it.
        /// </summary>
        private string init ="";
        
        /// <summary>
        /// Only does anything at design time, when it tells the designer that the grid collection
        /// has changed so the markup gets persisted.
        /// </summary>
        internal void NotifyDesigner()
        {
            if (DesignMode)
            {
                IDesignerHost host1 = Site.Container as IDesignerHost;
                ControlDesigner designer = host1.GetDesigner(this) as ControlDesigner;
                PropertyDescriptor descriptor = TypeDescriptor.GetProperties(this)["GridColl"];
                ComponentChangedEventArgs e = new ComponentChangedEventArgs(this, descriptor, null, Grids);
                designer.OnComponentChanged(this, e);
            }
        }

        /// <summary>
        /// Returns the existing GridProps for this DataGrid's ID. If there is none, it creates one,
        /// seeds its footer and pager flags from the grid, and adds it to the collection.
        /// </summary>
        private GridProps initGrid(DataGrid dg)
        {
            foreach(GridProps gp in gridColl)
            {
                if (gp.GridId == dg.ID)
                {
                    return gp;
                }
            }
            GridProps newGp = new GridProps();
            newGp.GridId = dg.ID;
            newGp.HasFooter=dg.ShowFooter;
            newGp.HasPager=dg.AllowPaging;
            newGp.HostingControl = this;
            gridColl.Add(newGp);
            NotifyDesigner();
            return newGp;
        }

        /// <summary>
        /// The getter for the AdvancedProperties extender property that is declared on the class,
        /// so the designer calls it for each DataGrid.
        /// </summary>
        [Category("AdvancedProperties")]
        public GridProps GetAdvancedProperties(DataGrid dg)
        {
            return initGrid(dg);
        }

     
        /// <summary>
        /// Limits the extender property to DataGrid controls.
        /// </summary>
        public bool CanExtend(object extendee)
        {
            return (extendee is DataGrid);
        }

        protected override void CreateChildControls()
        {
            base.CreateChildControls();
        }

        public void RaisePostBackEvent(string eventArgument)
        {            
        }
    }   
    

}
