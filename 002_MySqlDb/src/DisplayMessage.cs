/// <summary>
/// Shows a status message on the current page through the control with ID ActionMessage1, which
/// FindControlRecursive finds by walking the page's control tree. The enum overload turns its value
/// into an int and passes it to the int overload, where 0 means error, 1 success and 2 warning.
/// </summary>
public class DisplayMessage
{
    public DisplayMessage()
    {
    }

    public enum msgType { Error = 0, Success = 1, Warning = 2, Information = 2 }
    public enum MsgType { ERROR = 0, Error = 0, SUCCESS = 1, Warning = 2 }
    public enum MessageType { ERROR = 0, Error = 0, Err = 0, Sucess = 1, Warning = 2, INFORMATION = 2 }
    public enum ResourceType { ErrorEncountered = 0, Success = 1, Warning = 2 }
    public enum MessageIcon { Error = 0, Success = 1, Warning = 2 }
    public enum Status { Failure = 0, Success = 1, Warning = 2 }
    public enum MType { W = 2 }
    public enum message { OnlyMessageBox = 2 }

    public static void ShowMessage(System.Enum type, string msg, string error)
    {
        ShowMessage(System.Convert.ToInt32(type), msg, error);
    }

    /// <summary>
    /// Any other code shows nothing. For code 0 the text shown is the cleaned error argument, not
    /// msg. The error argument must not be null, because Replace is called on it.
    /// </summary>
    public static void ShowMessage(int success, string msg, string error = "")
    {
        System.Web.UI.Page objPage = PageInstance.GetPage();
        global::msg.ActionMessage objMessage = (global::msg.ActionMessage)FindControlRecursive(objPage, "ActionMessage1");
        objMessage.OffsetTop = 24;
        objMessage.FadeOut = 15000;
        // Quotes are dropped and CRLF becomes <br>, so a'b followed by CRLF and c is shown as
        // ab<br>c.
        string strError = error.Replace("\"", "").Replace("'", "").Replace("\r\n", "<br>");

        if (success == 0)
        {
            objMessage.ShowError(strError, "error");
        }
        else if (success == 1)
        {
            objMessage.ShowSuccess(msg, "success");
        }
        else if (success == 2)
        {
            objMessage.ShowError(msg, "alert");
        }
    }


    /// <summary>
    /// Searches depth-first and checks each control before its children, so the first match in that
    /// order wins. Returns null when no control has the ID.
    /// </summary>
    public static System.Web.UI.Control FindControlRecursive(System.Web.UI.Control Root, string Id)
    {
        if (Root.ID == Id)
            return Root;

        foreach (System.Web.UI.Control Ctl in Root.Controls)
        {
            System.Web.UI.Control FoundCtl = FindControlRecursive(Ctl, Id);
            if (FoundCtl != null)
                return FoundCtl;
        }
        return null;
    }

}
