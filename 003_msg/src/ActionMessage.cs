/*
 * A hidden-field control that shows one error or success message in the browser. A Show method
 * stores the message text and CSS class as an escaped, quoted JavaScript argument pair. During
 * PreRender that pair, the control ID, fade time, fade style and top offset become a
 * showActionMessage call, which runs on window load through a startup script and is also copied
 * into the field's value. On Load the control includes the embedded script and registers
 * hideActMsg to run on form submit. If no Show method ran during the request, no message script is
 * emitted.
 */
using System;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;

[assembly: WebResource("msg.message.js", "text/javascript")]

namespace msg
{
    [DefaultProperty("Text")]
    public class ActionMessage : HiddenField
    {
        private String errorText;
        private String successText;

        private String errorCssClass;
        private String successCssClass;


        [System.ComponentModel.Category("Appearance"),
        System.ComponentModel.DefaultValue(""),
        System.ComponentModel.Description("Error Message")]
        public String ErrorMessage
        {
            get { return errorText; }
            set { errorText = value; }
        }

        [System.ComponentModel.Category("Appearance"),
        System.ComponentModel.DefaultValue(""),
        System.ComponentModel.Description("Success Message")]
        public String SuccessMessage
        {
            get { return successText; }
            set { successText = value; }
        }

        [System.ComponentModel.Category("Appearance"),
        System.ComponentModel.DefaultValue(""),
        System.ComponentModel.Description("Success Css")]
        public String SuccessCss
        {
            get { return successCssClass; }
            set { successCssClass = value; }
        }

        [System.ComponentModel.Category("Appearance"),
        System.ComponentModel.DefaultValue(""),
        System.ComponentModel.Description("Error Css")]
        public String ErrorCss
        {
            get { return errorCssClass; }
            set { errorCssClass = value; }
        }

        private int fadeOut = 8500;
        [System.ComponentModel.Category("Appearance"), System.ComponentModel.Description("Time in millisec after which message fades out")]
        public int FadeOut
        {
            get { return fadeOut; }
            set { fadeOut = value; }
        }

        private int offsetTop=0;
        [System.ComponentModel.Category("Appearance"), System.ComponentModel.Description("Offset Top")]
        public int OffsetTop
        {
            get { return offsetTop; }
            set { offsetTop = value; }
        }

        public enum fadeStyleEnum
        {
            Blur, Blinds, CheckerBoard, RandomDissolve
        }

        private fadeStyleEnum fadeStyle = fadeStyleEnum.RandomDissolve;
        [System.ComponentModel.Category("Appearance"), System.ComponentModel.Description("Fadeout style")]
        public fadeStyleEnum FadeOutStyle
        {
            get { return fadeStyle; }
            set { fadeStyle = value; }
        }

        /// <summary>
        /// Holds the argument text "'message','css'", or is empty when no message is pending. It is
        /// a plain field, not view state, so it starts empty on each request.
        /// </summary>
        private String constructor = "";

        public ActionMessage()
        {
            // Load runs before postback event handlers and PreRender runs after them, so Show
            // calls made in button handlers still reach PreRender.
            Load += new EventHandler(ActionMessage_Load);
            PreRender += new EventHandler(ActionMessage_PreRender);
        }

        private void ActionMessage_Load(object sender, EventArgs e)
        {
            String jsPath = Page.ClientScript.GetWebResourceUrl(this.GetType(), "msg.message.js");
            Page.ClientScript.RegisterClientScriptInclude("msg.message.js", jsPath);
            Page.ClientScript.RegisterOnSubmitStatement(
                    this.GetType(), "sub", "hideActMsg();");
        }



        private void ActionMessage_PreRender(object sender, EventArgs e)
        {

            // Skips all output when no Show method was called.
            if (constructor != "")
            {
                // For example, ShowError("Saved","err") on control "msg1" with default settings
                // gives showActionMessage('Saved','err','msg1',8500,'RandomDissolve','0').
                String script = "showActionMessage("+constructor+",'" + this.ID + "'," + FadeOut + ",'" + fadeStyle.ToString() + "','"+OffsetTop.ToString()+"')";
                String funcJs = "function initMsg(){"+script+";}";
                String jsAdd = "msgAddEvent(window, 'load', initMsg);";

                // The type and key pair is fixed, so ASP.NET registers this startup script only
                // once per page for this control type.
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "key",
                     @" <script type=""text/javascript""  >"+jsAdd+funcJs+@"</script>");
                // Puts the same call, followed by initTimer, into the hidden field's value so it
                // is posted with the form.
                Value = script+";initTimer();";
            }
        }

        /// <summary>
        /// Prepares text for a single-quoted JavaScript string inside a script block. It returns ""
        /// for null. Backslashes are doubled so they cannot escape the closing quote. Angle
        /// brackets become \x3C and \x3E so the text cannot close the surrounding script tag. For
        /// example, It's &lt;b&gt; becomes It\'s \x3Cb\x3E.
        /// </summary>
        private static String EscapeJs(String text)
        {
            if (text == null)
                return "";
            StringBuilder sb = new StringBuilder(text.Length);
            foreach (char ch in text)
            {
                switch (ch)
                {
                    case '\\': sb.Append("\\\\"); break;
                    case '\'': sb.Append("\\'"); break;
                    case '"': sb.Append("\\\""); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '<': sb.Append("\\x3C"); break;
                    case '>': sb.Append("\\x3E"); break;
                    default: sb.Append(ch); break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Uses the configured ErrorMessage and ErrorCss. Each Show call overwrites the pending
        /// pair, so the last call before PreRender wins.
        /// </summary>
        public void ShowError()
        {
            constructor = "'" + EscapeJs(ErrorMessage) + "','" + EscapeJs(ErrorCss) + "'";
        }
        public void ShowError(string error, string css)
        {
            constructor = "'" + EscapeJs(error) + "','" + EscapeJs(css) + "'";
        }
        public void ShowError(string error)
        {
            constructor = "'" + EscapeJs(error) + "','" + EscapeJs(ErrorCss) + "'";
        }

        public void ShowSuccess()
        {
            // Reads the backing field, which holds the same value that SuccessCss returns.
            constructor = "'" + EscapeJs(SuccessMessage) + "','" + EscapeJs(successCssClass) + "'";
        }
        public void ShowSuccess(string success, string css)
        {
            constructor = "'" + EscapeJs(success) + "','" + EscapeJs(css) + "'";
        }
        public void ShowSuccess(string success)
        {
            constructor = "'" + EscapeJs(success) + "','" + EscapeJs(SuccessCss) + "'";
        }




    }
}
