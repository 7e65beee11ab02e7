// AssetExpert client script shared by the master pages and the pages: form checks, the MDI
// windows of the home page, popups and filters.

// $(window).load(fn) and $(fn), the two jQuery forms the server code writes into the pages.
if (typeof window.$ === 'undefined') {
    window.$ = function (x) {
        if (typeof x === 'function') { window.addEventListener('DOMContentLoaded', x); return; }
        return { load: function (fn) { if (x === window) window.addEventListener('load', fn); return this; } };
    };
}

// Sys.WebForms.PageRequestManager.getInstance().add_endRequest(fn), which the server code writes after a full
// postback ahead of the Ajax library (which then replaces this Sys): fn runs when the page has loaded.
if (typeof window.Sys === 'undefined') {
    window.Sys = { WebForms: { PageRequestManager: { getInstance: function () {
        return { add_endRequest: function (fn) { window.addEventListener('load', function () { fn(); }); } };
    } } } };
}
// A page's window.onload (hdnClose checks after a postback) also runs after a partial (UpdatePanel) postback, and the
// message of an ActionMessage inside the panel shows then: its field holds the call that shows it, emptied once run.
window.addEventListener('load', function () {
    var msgs = function (show) { var f = document.querySelectorAll('input[value^="showActionMessage("]'); for (var i = 0; i < f.length; i++) { if (show) eval(f[i].value); f[i].value = ''; } };
    msgs(false);
    if (window.Sys && Sys.Application) Sys.WebForms.PageRequestManager.getInstance().add_endRequest(function () { msgs(true); if (window.onload) window.onload(); });
});

function el(id) { return document.getElementById(id); }

// checkForm(form, 'ctl:Label:rule:required', ...): rule is '' (text), 'number', 'list',
// 'date(dmy)' or 'comp(otherCtl)' (must equal the other control); required is '1'.
function checkForm(form) {
    var errors = [];
    for (var i = 1; i < arguments.length; i++) {
        var p = String(arguments[i]).split(':');
        var c = el(p[0]);
        if (!c) continue;
        var label = p[1], rule = p[2] || '', req = p[3] == '1';
        var v = (c.value || '').replace(/^\s+|\s+$/g, '');
        if (rule == 'list') {
            if (req && (!(c.selectedIndex > 0) && (v == '' || v == '0' || v == '-1')))
                errors.push('Please select ' + label + '.');
            continue;
        }
        if (v == '') { if (req) errors.push('Please enter ' + label + '.'); continue; }
        if (rule == 'number' && isNaN(Number(v.replace(/,/g, ''))))
            errors.push(label + ' must be a number.');
        else if (rule.indexOf('date') == 0 && !isDate(v))
            errors.push(label + ' must be a date (dd/mm/yyyy).');
        else if (rule.indexOf('comp(') == 0) {
            var o = el(rule.substring(5, rule.length - 1)) || el(p[0].replace(/[^_]*$/, '') + rule.substring(5, rule.length - 1));
            if (o && o.value != c.value) errors.push(label + ' does not match.');
        }
    }
    if (errors.length > 0) { alert(errors.join('\n')); return false; }
    return true;
}

function isDate(s) {
    var m = /^(\d{1,2})[\/\-.](\d{1,2})[\/\-.](\d{4})$/.exec(s);
    if (!m) return false;
    var d = new Date(m[3], m[2] - 1, m[1]);
    return d.getFullYear() == m[3] && d.getMonth() == m[2] - 1 && d.getDate() == m[1];
}

// g_Calendar.show(event, textBoxId, showTime, format): a date picker beside the button writes the chosen
// date into the text box in the format given ('dd-mm-yyyy', 'dd/mm/yyyy').
var g_Calendar = {
    show: function (evt, id, time, format) {
        var t = el(id), d = document.createElement('input'), sep = (format || 'dd/').charAt(2);
        d.type = 'date'; d.style.position = 'absolute'; d.style.opacity = 0;
        (evt.target || evt.srcElement).parentNode.appendChild(d);
        d.onchange = function () { var p = d.value.split('-'); if (p.length == 3) t.value = p[2] + sep + p[1] + sep + p[0]; d.remove(); };
        try { d.showPicker(); } catch (e) { d.focus(); }
    }
};

// MDI: pages open in framed windows on the home page; a page inside one closes it with MDI.Close(),
// which reloads the window that opened it (a list shows what its Add page saved).
var MDI = {
    count: 0,
    area: function () { return el('mdiArea') || document.body; },
    Open: function (pgID, url, from) {
        if (window.parent != window && window.parent.MDI) return window.parent.MDI.Open(pgID, url, window);
        var src = url + (url.indexOf('?') < 0 ? '?' : '&') + 'pgID=' + pgID + '&lvl=1';
        var n = ++MDI.count;
        var w = document.createElement('div');
        w.className = 'mdiWindow';
        w.id = 'mdiWin' + n;
        w.style.top = (20 * (n % 10)) + 'px'; w.style.left = (20 * (n % 10)) + 'px';
        w.innerHTML = '<div class="mdiTitle"><span></span><a href="#" class="mdiClose">x</a></div>' +
            '<iframe id="mdiFrame' + n + '" name="mdiFrame' + n + '" frameborder="0"></iframe>';
        w.firstChild.firstChild.appendChild(document.createTextNode(url.split('?')[0]));
        w.firstChild.lastChild.onclick = function () { MDI.CloseFrame(w.lastChild); return false; };
        w.onmousedown = function () { w.style.zIndex = ++MDI.count + 10; };
        w.from = from;
        MDI.area().appendChild(w);
        w.lastChild.src = src;
        return false;
    },
    CloseFrame: function (frame) {
        var w = frame && frame.parentNode;
        if (w && w.parentNode) w.parentNode.removeChild(w);
        try { if (w && w.from && w.from.frameElement) w.from.location.href = w.from.location.href; } catch (e) { }
    },
    Close: function () {
        if (window.frameElement && window.parent.MDI) window.parent.MDI.CloseFrame(window.frameElement);
        else if (window.opener) window.close();
        return false;
    },
    // Closes the window as Close does, first giving the window that opened it the saved record's Edit page (?type=E&pid=,
    // its other parameters such as pgID and lvl kept), which the close then reloads: an Add page shows what was saved to it.
    CloseToEdit: function (pid) {
        var f = window.frameElement, o = f && f.parentNode.from;
        if (o) o.history.replaceState(null, '', o.location.pathname + '?type=E&pid=' + pid + o.location.search.replace(/^\?/, '&').replace(/&(type|pid)=[^&]*/gi, ''));
        return MDI.Close();
    }
};

function CascadeAll() {
    var ws = document.querySelectorAll('.mdiWindow');
    for (var i = 0; i < ws.length; i++) { ws[i].style.display = ''; ws[i].style.top = (20 * i) + 'px'; ws[i].style.left = (20 * i) + 'px'; }
}
function MinimizeAll() {
    var ws = document.querySelectorAll('.mdiWindow');
    for (var i = 0; i < ws.length; i++) ws[i].style.display = 'none';
}
function CloseAll(all) {
    var ws = document.querySelectorAll('.mdiWindow'), top = null;
    for (var i = 0; i < ws.length; i++) if (!top || (ws[i].style.zIndex | 0) >= (top.style.zIndex | 0)) top = ws[i];
    for (var i = 0; i < ws.length; i++) if (all || ws[i] != top) ws[i].parentNode.removeChild(ws[i]);
}

function LogOut() { window.top.location = 'Logout.aspx'; return false; }
function openReg() { return OpenPopup('register.aspx?home=1'); }
function updater() { return MDI.Open('120', 'UpdateDB.aspx'); }

// Closes the page: its MDI window, or the popup window it was opened in.
function CloseWindow() { return MDI.Close(); }
function gotoroot() { return MDI.Close(); }
function GotoRoot() { return MDI.Close(); }
function closeRoot() { return MDI.Close(); }

// A popup window; a page name alone opens it with its usual size.
function OpenPopup(url, w, h) {
    window.open(url, '_blank', 'width=' + (w || 800) + ',height=' + (h || 600) + ',resizable=yes,scrollbars=yes');
    return false;
}

// The common filter (AssetFilter.aspx) for the page's report type, set by the page in ReportType.
function OpenCommonFilter() {
    return OpenPopup('AssetFilter.aspx?type=report&reptype=' + encodeURIComponent(window.ReportType || ''));
}
function OpenFilter() { return OpenPopup('AssetFilter.aspx?type=query'); }
function CallFilter(type) { return OpenPopup('AssetFilter.aspx?type=' + encodeURIComponent(type || 'query')); }
function OpenPrint() { return OpenPopup('Print.aspx'); }

function showProgress() {
    var p = el('divProgress');
    if (!p) { p = document.createElement('div'); p.id = 'divProgress'; p.className = 'progress'; p.innerHTML = 'Please wait...'; document.body.appendChild(p); }
    p.style.display = 'block';
    return true;
}

// A tree with check boxes: checking a node checks or clears the nodes under it.
function OnTreeClick(evt) {
    var src = evt.target || evt.srcElement;
    if (!src || src.tagName != 'INPUT' || src.type != 'checkbox') return;
    var table = src.parentNode; while (table && table.tagName != 'TABLE') table = table.parentNode;
    var nodes = table && table.nextSibling;
    while (nodes && nodes.nodeType != 1) nodes = nodes.nextSibling;
    if (nodes && (nodes.tagName == 'DIV' || nodes.tagName == 'SPAN')) { // Mono's TreeView holds child nodes in a span
        var boxes = nodes.getElementsByTagName('input');
        for (var i = 0; i < boxes.length; i++) if (boxes[i].type == 'checkbox') boxes[i].checked = src.checked;
    }
}

// Tells the server a session flag (KillSession.aspx?mode=...).
function SetSession(mode) {
    var x = new XMLHttpRequest();
    x.open('GET', 'KillSession.aspx?mode=' + encodeURIComponent(mode), true);
    x.send();
}

// The login form: checks database and company code, finds the user's company through
// ServiceLogin.asmx, then lets the form post to the login code.
function Login(form) {
    function ask(method, name, data) {
        var x = new XMLHttpRequest();
        x.open('GET', 'ServiceLogin.asmx/' + method + '?' + name + '=' + encodeURIComponent(JSON.stringify(data)), false);
        x.send();
        var t = x.responseText;
        return JSON.parse(t.substring(0, t.lastIndexOf('}') + 1));
    }
    var db = el('txtDB').value, code = el('txtCompanyCode').value, user = el('txtUser').value;
    var msg = el('lblMessage');
    try {
        var r = ask('Register', 'regData', { SoftKey: '', DBName: db, CompanyCode: code });
        if (!r.IsSuccess || !r.ShowLogin) { msg.innerHTML = r.ResultMsg; msg.className = 'lblmsgerr'; return false; }
        var u = ask('Login', 'LogDet', { UserName: user, DBName: db, CompanyCode: code, Password: el('txtLoginPassword').value });
        el('hdnCompanyID').value = u.IsValid ? u.CompanyId : '0';
    } catch (e) { msg.innerHTML = 'The login service did not answer.'; msg.className = 'lblmsgerr'; return false; }
    el('hdnDB').value = db; el('hdnUsr').value = user;
    return true;
}
