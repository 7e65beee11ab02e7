// Stands in for MsdnMag.ImageControl (an image control from magazine sample code, not served):
// an Image whose picture is given as bytes (Index.aspx shows the company logo with it); the
// bytes are written into the page as a data URL.
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace MsdnMag
{
    public class ImageControl : Image
    {
        public byte[] ImageBytes
        {
            get { return (byte[])ViewState["ImageBytes"]; }
            set { ViewState["ImageBytes"] = value; }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            if (ImageBytes != null && ImageBytes.Length > 0)
                ImageUrl = "data:image;base64," + Convert.ToBase64String(ImageBytes);
            base.AddAttributesToRender(writer);
        }
    }
}
