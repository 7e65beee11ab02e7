// Client side of msg.ActionMessage: shows the message banner and fades it out.
var actMsg = null;
var actMsgTimer = null;
var actMsgFadeOut = 8500;

function msgAddEvent(obj, evType, fn)
{
    if (obj.addEventListener)
        obj.addEventListener(evType, fn, false);
    else if (obj.attachEvent)
        obj.attachEvent("on" + evType, fn);
}

// text, css class, id of the ActionMessage field, time in ms before it fades, fade style, offset top
function showActionMessage(text, css, id, fadeOut, fadeStyle, offsetTop)
{
    hideActMsg();
    actMsg = document.getElementById(id + "_msg");
    if (actMsg == null)
    {
        actMsg = document.createElement("div");
        actMsg.id = id + "_msg";
        document.body.appendChild(actMsg);
        msgAddEvent(actMsg, "click", hideActMsg);
    }
    actMsg.className = css;
    actMsg.innerHTML = text;
    actMsg.style.position = "absolute";
    actMsg.style.left = "0px";
    actMsg.style.width = "100%";
    actMsg.style.top = ((parseInt(offsetTop, 10) || 0) + (document.documentElement.scrollTop || document.body.scrollTop)) + "px";
    actMsg.style.opacity = 1;
    actMsg.style.display = "block";
    actMsgFadeOut = fadeOut;
    initTimer();
}

// Starts the countdown after which the shown message fades out
function initTimer()
{
    if (actMsgTimer != null)
        clearTimeout(actMsgTimer);
    if (actMsg != null && actMsgFadeOut > 0)
        actMsgTimer = setTimeout(fadeActMsg, actMsgFadeOut);
}

function fadeActMsg()
{
    if (actMsg == null)
        return;
    var op = parseFloat(actMsg.style.opacity) - 0.1;
    if (op <= 0)
    {
        hideActMsg();
        return;
    }
    actMsg.style.opacity = op;
    actMsgTimer = setTimeout(fadeActMsg, 50);
}

function hideActMsg()
{
    if (actMsgTimer != null)
        clearTimeout(actMsgTimer);
    actMsgTimer = null;
    if (actMsg != null)
        actMsg.style.display = "none";
}
