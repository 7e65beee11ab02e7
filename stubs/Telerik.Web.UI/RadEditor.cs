// Working replacement for Telerik.Web.UI (an outside UI library that is not served): RadEditor, the
// HTML editor of the letter templates, as a plain text area whose text is the editor's Content.
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    /// <summary>An editor of HTML text: Content is kept in ViewState and posts back from its text area.</summary>
    public class RadEditor : WebControl, IPostBackDataHandler
    {
        public RadEditor() : base(HtmlTextWriterTag.Textarea) { }

        public string Content { get { return (string)ViewState["Content"] ?? ""; } set { ViewState["Content"] = value; } }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Rows, "20");
            writer.AddAttribute(HtmlTextWriterAttribute.Cols, "80");
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer) { writer.Write(HttpUtility.HtmlEncode(Content)); }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string posted = postCollection[postDataKey];
            if (posted == null) return false;
            Content = posted;
            return false;
        }
        public void RaisePostDataChangedEvent() { }
    }
}
