// Client side of SuperGrid.GridExtender: row header checkboxes, row selection, hover, sorting,
// paging, toolbar, cell editing, add/insert/delete rows and saving.
// What it posts back in the extender's hidden field (read by GridExtender):
//   save data (SG_SaveData): gridId||FLAG%%cell%%...%%datakey:KEY%%true|false||...$$gridId2||...
//     FLAG is N (unchanged), E (edited), A (added) or D (deleted); the last two values are the
//     row's data key and its check state
//   then "|PostData|" and per grid: gridId{activeKey##sortedCols##,key1,key2,}&&...
// Postbacks: SG_SortLink / SGSort$gridId$expr ASC|DESC, SG_Pager / SGPaging$First|Prev|Next|Last$gridId
// or SGPaging$List$gridId$index, SG_Save / SGSave$gridId.
var SG_Grids = {};
var SG_FieldId = "";
var SG_SaveText = "";

function SuperGrid(extId, gridId, clientId, hasFooter, hasPager, showRowHeader, rowHeaderSelectable,
    rowHeaderCheckEvent, rowHeaderCss, gridHeight, gridWidth, autoWidth, rowHeight, pageSize, pageIndex,
    pageCount, resizable, noRecordsMessage, noRecordsMessageCss, selectType, rowHoverCss, cellHoverCss,
    rowSelectCss, cellSelectCss, cellClickEvent, cellDoubleClickEvent, cellMouseOver, cellMouseOut,
    editMode, cellEndEditEvent, beforeCellEndEditEvent, beginCellEditEvent, beforeCellEditEvent,
    onSaveDataEvent, onAddDataEvent, onDeleteDataEvent, onError, saveMode, firstRecordIsTemplate,
    toolbarEnabled, toolbarPosition, pagerButtons, addButton, insertButton, deleteButton, saveButton,
    addedRowCss, deleteRowCss, enableSorting, title, beforeSaveData, gridLoaded)
{
    var g = this;
    SG_FieldId = extId;
    g.table = document.getElementById(clientId);
    if (g.table == null)
        return;
    SG_Grids[gridId] = g;
    g.gridId = gridId;
    g.showRowHeader = showRowHeader;
    g.rowHeaderSelectable = rowHeaderSelectable;
    g.rowHeaderCheckEvent = rowHeaderCheckEvent;
    g.rowHeaderCss = rowHeaderCss;
    g.selectType = selectType;
    g.rowHoverCss = rowHoverCss;
    g.cellHoverCss = cellHoverCss;
    g.rowSelectCss = rowSelectCss;
    g.cellSelectCss = cellSelectCss;
    g.cellClickEvent = cellClickEvent;
    g.cellDoubleClickEvent = cellDoubleClickEvent;
    g.cellMouseOver = cellMouseOver;
    g.cellMouseOut = cellMouseOut;
    g.editMode = editMode;
    g.cellEndEditEvent = cellEndEditEvent;
    g.beforeCellEndEditEvent = beforeCellEndEditEvent;
    g.beginCellEditEvent = beginCellEditEvent;
    g.beforeCellEditEvent = beforeCellEditEvent;
    g.onSaveDataEvent = onSaveDataEvent;
    g.onAddDataEvent = onAddDataEvent;
    g.onDeleteDataEvent = onDeleteDataEvent;
    g.onError = onError;
    g.saveMode = saveMode;
    g.addedRowCss = addedRowCss;
    g.deleteRowCss = deleteRowCss;
    g.beforeSaveData = beforeSaveData;
    g.rowHeight = rowHeight;
    g.activeKey = "";
    g.activeRow = null;
    g.activeCell = null;
    g.sortedCols = g.table.getAttribute("SortedCols") || "";
    g.selected = g.table.getAttribute("SelectedKeys") || ",";
    g.header = null;
    g.template = null;
    g.rows = [];

    var rows = [];
    for (var i = 0; i < g.table.rows.length; i++)
        rows.push(g.table.rows[i]);
    for (var i = 0; i < rows.length; i++)
    {
        var r = rows[i];
        if (r.getAttribute("sgpager") != null)
        {
            if (showRowHeader)
                r.cells[0].colSpan = r.cells[0].colSpan + 1;
            if (hasPager && pagerButtons && toolbarEnabled)
                r.style.display = "none";
        }
        else if (r.getAttribute("datakey") != null)
        {
            if (firstRecordIsTemplate && g.template == null)
            {
                g.template = r;
                r.style.display = "none";
            }
            else
                g.rows.push(r);
            g.initRow(r, r.getAttribute("datakey"), "N");
        }
        else if (g.header == null && g.rows.length == 0 && g.template == null)
        {
            g.header = r;
            g.initHeader(r, enableSorting);
        }
        else if (showRowHeader)
            r.insertBefore(document.createElement("td"), r.cells[0]);
    }

    if (g.rows.length == 0 && noRecordsMessage != "")
    {
        var tr = g.table.insertRow(g.header != null ? g.header.rowIndex + 1 : 0);
        var td = tr.insertCell(0);
        td.colSpan = g.header != null ? g.header.cells.length : 1;
        td.className = noRecordsMessageCss;
        td.innerHTML = noRecordsMessage;
    }

    if (autoWidth)
        g.table.style.width = "100%";
    var box = g.table;
    if (gridHeight > 0 || gridWidth > 0)
    {
        box = document.createElement("div");
        box.style.overflow = "auto";
        if (gridHeight > 0)
            box.style.height = gridHeight + "px";
        if (gridWidth > 0)
            box.style.width = gridWidth + "px";
        if (resizable)
            box.style.resize = "both";
        g.table.parentNode.insertBefore(box, g.table);
        box.appendChild(g.table);
    }
    if (toolbarEnabled)
        g.initToolBar(box, toolbarPosition, title, hasPager && pagerButtons, pageIndex, pageCount,
            addButton, insertButton, deleteButton, saveButton);
    SG_Fire(gridLoaded, [g]);
}

SuperGrid.prototype.initHeader = function (r, enableSorting)
{
    var g = this;
    for (var i = 0; i < r.cells.length; i++)
    {
        var c = r.cells[i];
        var expr = c.getAttribute("sortexpr");
        if (!enableSorting || expr == null || c.getElementsByTagName("a").length > 0)
            continue;
        c.style.cursor = "pointer";
        if (g.sortedCols == expr + " ASC")
            c.innerHTML += " &#9650;";
        else if (g.sortedCols == expr + " DESC")
            c.innerHTML += " &#9660;";
        c.onclick = (function (e) { return function () { g.sort(e); }; })(expr);
    }
    if (!g.showRowHeader)
        return;
    var h = document.createElement("td");
    h.className = g.rowHeaderCss;
    if (g.rowHeaderSelectable)
    {
        var all = document.createElement("input");
        all.type = "checkbox";
        all.onclick = function () { g.checkAll(all.checked); };
        h.appendChild(all);
    }
    r.insertBefore(h, r.cells[0]);
};

SuperGrid.prototype.initRow = function (r, key, flag)
{
    var g = this;
    r.sgKey = key;
    r.sgFlag = flag;
    if (g.rowHeight > 0)
        r.style.height = g.rowHeight + "px";
    if (g.showRowHeader)
    {
        var h = document.createElement("td");
        h.className = g.rowHeaderCss;
        if (g.rowHeaderSelectable)
        {
            var chk = document.createElement("input");
            chk.type = "checkbox";
            chk.checked = key != "" && g.selected.indexOf("," + key + ",") >= 0;
            chk.onclick = function (e)
            {
                g.check(r, chk.checked);
                (e || window.event).cancelBubble = true;
            };
            h.appendChild(chk);
            r.sgCheck = chk;
        }
        r.insertBefore(h, r.cells[0]);
    }
    for (var i = (g.showRowHeader ? 1 : 0); i < r.cells.length; i++)
    {
        (function (c)
        {
            c.onclick = function () { g.select(r, c); SG_Fire(g.cellClickEvent, [g, r, c]); };
            c.ondblclick = function ()
            {
                if (SG_Fire(g.cellDoubleClickEvent, [g, r, c]) != false && g.editMode == "Cell")
                    g.edit(r, c);
            };
            c.onmouseover = function ()
            {
                SG_AddCss(r, g.rowHoverCss);
                SG_AddCss(c, g.cellHoverCss);
                SG_Fire(g.cellMouseOver, [g, r, c]);
            };
            c.onmouseout = function ()
            {
                SG_RemoveCss(r, g.rowHoverCss);
                SG_RemoveCss(c, g.cellHoverCss);
                SG_Fire(g.cellMouseOut, [g, r, c]);
            };
        })(r.cells[i]);
    }
};

SuperGrid.prototype.initToolBar = function (box, position, title, pager, pageIndex, pageCount,
    addButton, insertButton, deleteButton, saveButton)
{
    var g = this;
    var bar = document.createElement("div");
    bar.className = "SGToolBar";
    var left = document.createElement("span");
    var right = document.createElement("span");
    right.style.cssFloat = "right";
    right.style.styleFloat = "right";
    bar.appendChild(right);
    bar.appendChild(left);
    if (title != "")
    {
        var t = document.createElement("b");
        t.innerHTML = title + " ";
        left.appendChild(t);
    }
    SG_MoveControls(g.table.getAttribute("ToolBarLeft"), left);
    if (pager && pageCount > 1)
    {
        var p = document.createElement("span");
        p.className = "SGPager";
        SG_Button(p, "|<", function () { g.page("First"); }, pageIndex == 0);
        SG_Button(p, "<", function () { g.page("Prev"); }, pageIndex == 0);
        var list = document.createElement("select");
        for (var i = 0; i < pageCount; i++)
            list.options[i] = new Option("Page " + (i + 1) + " of " + pageCount, i);
        list.selectedIndex = pageIndex;
        list.onchange = function () { g.page("List", list.value); };
        p.appendChild(list);
        SG_Button(p, ">", function () { g.page("Next"); }, pageIndex >= pageCount - 1);
        SG_Button(p, ">|", function () { g.page("Last"); }, pageIndex >= pageCount - 1);
        left.appendChild(p);
    }
    SG_MoveControls(g.table.getAttribute("ToolBarRight"), right);
    if (addButton)
        SG_Button(right, "Add", function () { g.addRow(false); }, false);
    if (insertButton)
        SG_Button(right, "Insert", function () { g.addRow(true); }, false);
    if (deleteButton)
        SG_Button(right, "Delete", function () { g.deleteRows(); }, false);
    if (saveButton)
        SG_Button(right, "Save", function () { if (SG_SaveData(g.gridId)) SG_PostBack("SG_Save", "SGSave$" + g.gridId); }, false);
    if (position == "Bottom")
        box.parentNode.insertBefore(bar, box.nextSibling);
    else
        box.parentNode.insertBefore(bar, box);
};

SuperGrid.prototype.select = function (r, c)
{
    if (this.activeRow != null)
        SG_RemoveCss(this.activeRow, this.rowSelectCss);
    if (this.activeCell != null)
        SG_RemoveCss(this.activeCell, this.cellSelectCss);
    this.activeRow = r;
    this.activeCell = c;
    this.activeKey = r.sgKey;
    SG_AddCss(r, this.rowSelectCss);
    if (this.selectType == "Cell")
        SG_AddCss(c, this.cellSelectCss);
};

SuperGrid.prototype.check = function (r, checked)
{
    if (r.sgKey != "")
    {
        this.selected = this.selected.replace("," + r.sgKey + ",", ",");
        if (checked)
            this.selected += r.sgKey + ",";
    }
    if (r.sgCheck)
        r.sgCheck.checked = checked;
    SG_Fire(this.rowHeaderCheckEvent, [this, r, checked]);
};

SuperGrid.prototype.checkAll = function (checked)
{
    for (var i = 0; i < this.rows.length; i++)
        this.check(this.rows[i], checked);
};

SuperGrid.prototype.sort = function (expr)
{
    this.sortedCols = (this.sortedCols == expr + " ASC") ? expr + " DESC" : expr + " ASC";
    SG_PostBack("SG_SortLink", "SGSort$" + this.gridId + "$" + this.sortedCols);
};

SuperGrid.prototype.page = function (cmd, index)
{
    SG_PostBack("SG_Pager", "SGPaging$" + cmd + "$" + this.gridId + (cmd == "List" ? "$" + index : ""));
};

SuperGrid.prototype.edit = function (r, c)
{
    var g = this;
    if (c.sgEditing || SG_Fire(g.beforeCellEditEvent, [g, r, c]) == false)
        return;
    var old = SG_Text(c);
    var box = document.createElement("input");
    box.type = "text";
    box.value = old;
    box.style.width = "95%";
    c.sgEditing = true;
    c.innerHTML = "";
    c.appendChild(box);
    box.focus();
    SG_Fire(g.beginCellEditEvent, [g, r, c]);
    var end = function ()
    {
        if (!c.sgEditing || SG_Fire(g.beforeCellEndEditEvent, [g, r, c, box.value]) == false)
            return;
        c.sgEditing = false;
        var val = box.value;
        c.innerHTML = "";
        c.appendChild(document.createTextNode(val));
        if (val != old && r.sgFlag == "N")
            r.sgFlag = "E";
        SG_Fire(g.cellEndEditEvent, [g, r, c]);
    };
    box.onblur = end;
    box.onkeydown = function (e)
    {
        if ((e || window.event).keyCode == 13)
        {
            end();
            return false;
        }
        return true;
    };
};

SuperGrid.prototype.addRow = function (insert)
{
    var g = this;
    var src = g.template != null ? g.template : g.rows[g.rows.length - 1];
    if (src == null)
    {
        g.error("There is no row to copy");
        return;
    }
    var r = src.cloneNode(true);
    r.style.display = "";
    r.removeAttribute("datakey");
    if (g.showRowHeader)
        r.deleteCell(0);
    if (g.template == null)
    {
        for (var i = 0; i < r.cells.length; i++)
            r.cells[i].innerHTML = "";
    }
    var last = g.rows.length > 0 ? g.rows[g.rows.length - 1] : src;
    var at = (insert && g.activeRow != null) ? SG_IndexOf(g.rows, g.activeRow) : g.rows.length;
    last.parentNode.insertBefore(r, at < g.rows.length ? g.rows[at] : last.nextSibling);
    g.initRow(r, "", "A");
    SG_AddCss(r, g.addedRowCss);
    g.rows.splice(at, 0, r);
    SG_Fire(g.onAddDataEvent, [g, r]);
};

// Deletes the checked rows, or the active row when none is checked
SuperGrid.prototype.deleteRows = function ()
{
    var g = this;
    var del = [];
    for (var i = 0; i < g.rows.length; i++)
    {
        if (g.rows[i].sgCheck && g.rows[i].sgCheck.checked)
            del.push(g.rows[i]);
    }
    if (del.length == 0 && g.activeRow != null)
        del.push(g.activeRow);
    if (del.length == 0)
    {
        g.error("Select a row to delete");
        return;
    }
    for (var i = 0; i < del.length; i++)
    {
        var r = del[i];
        if (r.sgFlag == "A")
        {
            r.parentNode.removeChild(r);
            g.rows.splice(SG_IndexOf(g.rows, r), 1);
        }
        else
        {
            r.sgFlag = "D";
            SG_AddCss(r, g.deleteRowCss);
        }
        SG_Fire(g.onDeleteDataEvent, [g, r]);
    }
};

SuperGrid.prototype.error = function (text)
{
    if (this.onError == "")
        alert(text);
    else
        SG_Fire(this.onError, [this, text]);
};

// The grid's rows as posted records; empty when nothing is to be posted
SuperGrid.prototype.records = function ()
{
    var recs = [];
    for (var i = 0; i < this.rows.length; i++)
    {
        var r = this.rows[i];
        if (this.saveMode == "Changed" && r.sgFlag == "N")
            continue;
        var vals = [r.sgFlag];
        for (var k = (this.showRowHeader ? 1 : 0); k < r.cells.length; k++)
            vals.push(SG_Text(r.cells[k]));
        vals.push("datakey:" + r.sgKey);
        vals.push(this.selected.indexOf("," + r.sgKey + ",") >= 0 && r.sgKey != "" ? "true" : "false");
        recs.push(vals.join("%%"));
    }
    return recs.length == 0 ? "" : this.gridId + "||" + recs.join("||");
};

// Puts the grid's records in the extender's field for the coming postback. Returns false when
// the page's BeforeSaveData handler cancels.
function SG_SaveData(gridId)
{
    var g = SG_Grids[gridId];
    if (g == null)
        return true;
    if (SG_Fire(g.beforeSaveData, [g]) == false)
        return false;
    var parts = SG_SaveText == "" ? [] : SG_SaveText.split("$$");
    var kept = [];
    for (var i = 0; i < parts.length; i++)
    {
        if (parts[i].indexOf(gridId + "||") != 0)
            kept.push(parts[i]);
    }
    var recs = g.records();
    if (recs != "")
        kept.push(recs);
    SG_SaveText = kept.join("$$");
    SG_Fire(g.onSaveDataEvent, [g]);
    SG_Submit();
    return true;
}

// Writes the save data and each grid's state (active key, sort, checked keys) to the field
function SG_Submit()
{
    var fld = document.getElementById(SG_FieldId);
    if (fld == null)
        return true;
    var state = [];
    for (var id in SG_Grids)
    {
        var g = SG_Grids[id];
        state.push(id + "{" + g.activeKey + "##" + g.sortedCols + "##" + g.selected + "}");
    }
    fld.value = SG_SaveText + "|PostData|" + state.join("&&");
    return true;
}

function SG_PostBack(target, arg)
{
    if (typeof __doPostBack == "function")
    {
        __doPostBack(target, arg);
        return;
    }
    var f = document.forms[0];
    SG_SetInput(f, "__EVENTTARGET", target);
    SG_SetInput(f, "__EVENTARGUMENT", arg);
    if (!f.onsubmit || f.onsubmit() != false)
    {
        SG_Submit();
        f.submit();
    }
}

function SG_SetInput(f, name, value)
{
    var inp = f.elements[name];
    if (inp == null)
    {
        inp = document.createElement("input");
        inp.type = "hidden";
        inp.name = name;
        f.appendChild(inp);
    }
    inp.value = value;
}

// Calls the page's handler by name; true when there is none
function SG_Fire(name, args)
{
    if (name != "" && typeof window[name] == "function")
        return window[name].apply(window, args);
    return true;
}

// A cell's value: an input's or list's value, a checkbox's state, else its text
function SG_Text(c)
{
    var inp = c.getElementsByTagName("input");
    if (inp.length > 0)
        return (inp[0].type == "checkbox" || inp[0].type == "radio") ? String(inp[0].checked) : inp[0].value;
    var sel = c.getElementsByTagName("select");
    if (sel.length > 0)
        return sel[0].value;
    var txt = c.innerText != null ? c.innerText : c.textContent;
    return txt.replace(/^\s+|\s+$/g, "");
}

function SG_MoveControls(ids, target)
{
    if (ids == null)
        return;
    var list = ids.split(",");
    for (var i = 0; i < list.length; i++)
    {
        var ctl = list[i] == "" ? null : document.getElementById(list[i]);
        if (ctl != null)
        {
            target.appendChild(ctl);
            target.appendChild(document.createTextNode(" "));
        }
    }
}

function SG_Button(target, text, fn, disabled)
{
    var b = document.createElement("input");
    b.type = "button";
    b.value = text;
    b.disabled = disabled;
    b.onclick = fn;
    target.appendChild(b);
}

function SG_IndexOf(arr, item)
{
    for (var i = 0; i < arr.length; i++)
    {
        if (arr[i] == item)
            return i;
    }
    return -1;
}

function SG_AddCss(el, css)
{
    if (css != "" && (" " + el.className + " ").indexOf(" " + css + " ") < 0)
        el.className = (el.className + " " + css).replace(/^\s+/, "");
}

function SG_RemoveCss(el, css)
{
    if (css != "")
        el.className = (" " + el.className + " ").replace(" " + css + " ", " ").replace(/^\s+|\s+$/g, "");
}
