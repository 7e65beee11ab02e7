// Client side of RightsControl.RightsManager. On a page, Ctrl+Alt+R opens the rights page
// (UIPage) in a window; the rights page takes over its opener's list of controls (the
// manager's field value "page$$id||name||description||type||render$$...") and posts it back.
var RM_FieldId = "";
var RM_UIPage = "";

function InitRights(fieldId, uiPage)
{
    RM_FieldId = fieldId;
    RM_UIPage = uiPage;
    RM_CopyOpener();
    var handler = function (e)
    {
        e = e || window.event;
        var key = e.keyCode || e.which;
        if (e.ctrlKey && e.altKey && key == 82)
        {
            window.open(RM_UIPage, "RM_Rights", "width=700,height=500,scrollbars=yes,resizable=yes");
            return false;
        }
        return true;
    };
    if (document.addEventListener)
        document.addEventListener("keydown", handler, false);
    else if (document.attachEvent)
        document.attachEvent("onkeydown", handler);
}

// On the rights page, copies the opener's list of controls into this page's field
function RM_CopyOpener()
{
    var fld = document.getElementById(RM_FieldId);
    var path = window.location.pathname.toLowerCase();
    var ui = RM_UIPage.toLowerCase();
    if (fld == null || path.substring(path.length - ui.length) != ui)
        return;
    try
    {
        if (window.opener && window.opener.RM_FieldId)
        {
            var src = window.opener.document.getElementById(window.opener.RM_FieldId);
            if (src != null && src.value != "")
                fld.value = src.value;
        }
    }
    catch (ex)
    {
    }
}

function RM_Submit()
{
    RM_CopyOpener();
    return true;
}
