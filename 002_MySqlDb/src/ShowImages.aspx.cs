/*
 * Shows and manages up to five stored images for the asset whose id comes in the "adid" query
 * string. Every request, postbacks included, runs CheckImage. CheckImage asks ImageDisplay for
 * each slot's bytes through the "AddImages" data class, then sets each slot's image, Add/Modify
 * caption and delete button from whether bytes came back. Uploads go through ImageUpload, which
 * writes to the slot named in hdnId and then redirects to the same URL so the page reloads with
 * fresh data. Delete handlers clear one field and call CheckImage again.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DAL;
using Telerik.Web.UI;
using System.IO;

public partial class ShowImages : ViewStateToFS.BasePageViewState
{
    protected string sql;
    private DataTier dtr = new DataTier();
    /// <summary>
    /// These are the lowercase names of the only slots ImageUpload accepts; the chosen name also
    /// forms the stored procedure name.
    /// </summary>
    private static readonly string[] ImageFields = { "image1", "image2", "image3", "image4", "image5" };
    protected void Page_Load(object sender, EventArgs e)
    {
        // Keeps the browser from reusing a cached copy, so a reload after an upload or delete
        // shows the current images.
        Response.CacheControl = "no-cache";
        // View mode ("type" V) disables every modify and delete button but still shows the images.
        if (Request.QueryString["type"] == "V")
        {
            btnModify1.Enabled = false;
            btnModify2.Enabled = false;
            btnModify3.Enabled = false;
            btnModify4.Enabled = false;
            btnModify5.Enabled = false;

            btnDelete1.Enabled = false;
            btnDelete2.Enabled = false;
            btnDelete3.Enabled = false;
            btnDelete4.Enabled = false;
            btnDelete5.Enabled = false;
        }
        btnModify1.Attributes.Add("onclick", "return display('Image1');");
        btnModify2.Attributes.Add("onclick", "return display('Image2');");
        btnModify3.Attributes.Add("onclick", "return display('Image3');");
        btnModify4.Attributes.Add("onclick", "return display('Image4');");
        btnModify5.Attributes.Add("onclick", "return display('Image5');");
        // Hides the upload panel on the client and returns false so no postback happens.
        btnCancel.Attributes.Add("onclick", "document.getElementById('ctl00_ContentPlaceHolder1_pImage').style.display = 'none'; return false;");
        btnClose.Attributes.Add("onclick", "MDI.Close(); return false;");

        CheckImage();
    }
    public void CheckImage()
    {
        // Assigns the fetched bytes and tests them in one step: null means the slot is empty, so
        // the image and delete button are hidden and the modify button reads Add.
        if ((diImage1.ImageBytes = ImageDisplay("Image1", Conversion.C.Int(Request.QueryString["adid"]))) == null)
        {
            diImage1.Visible = false;
            btnModify1.Text = "Add";
            btnDelete1.Visible = false;
        }
        else
        {
            // The index passed to ShowAttachment is zero-based, so slot Image1 sends '0' and
            // Image5 sends '4'.
            diImage1.Attributes.Add("ondblclick", " return ShowAttachment('0','" + Conversion.C.Int(Request.QueryString["adid"]) + "');");
            diImage1.Visible = true;
            btnModify1.Text = "Modify";
        }
        if ((diImage2.ImageBytes = ImageDisplay("Image2", Conversion.C.Int(Request.QueryString["adid"]))) == null)
        {
            diImage2.Visible = false;
            btnModify2.Text = "Add";
            btnDelete2.Visible = false;
        }
        else
        {
            diImage2.Attributes.Add("ondblclick", " return ShowAttachment('1','" + Conversion.C.Int(Request.QueryString["adid"]) + "');");
            diImage2.Visible = true;
            btnModify2.Text = "Modify";
        }
        if ((diImage3.ImageBytes = ImageDisplay("Image3", Conversion.C.Int(Request.QueryString["adid"]))) == null)
        {
            diImage3.Visible = false;
            btnModify3.Text = "Add";
            btnDelete3.Visible = false;
        }
        else
        {
            diImage3.Attributes.Add("ondblclick", " return ShowAttachment('2','" + Conversion.C.Int(Request.QueryString["adid"]) + "');");
            diImage3.Visible = true;
            btnModify3.Text = "Modify";
        }
        if ((diImage4.ImageBytes = ImageDisplay("Image4", Conversion.C.Int(Request.QueryString["adid"]))) == null)
        {
            diImage4.Visible = false;
            btnModify4.Text = "Add";
            btnDelete4.Visible = false;
        }
        else
        {
            diImage4.Attributes.Add("ondblclick", " return ShowAttachment('3','" + Conversion.C.Int(Request.QueryString["adid"]) + "');");
            diImage4.Visible = true;
            btnModify4.Text = "Modify";
        }
        if ((diImage5.ImageBytes = ImageDisplay("Image5", Conversion.C.Int(Request.QueryString["adid"]))) == null)
        {
            diImage5.Visible = false;
            btnModify5.Text = "Add";
            btnDelete5.Visible = false;
        }
        else
        {
            diImage5.Attributes.Add("ondblclick", " return ShowAttachment('4','" + Conversion.C.Int(Request.QueryString["adid"]) + "');");
            diImage5.Visible = true;
            btnModify5.Text = "Modify";
        }
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {

        ImageUpload(fiUpload);
    }
    public byte[] ImageDisplay(string image, int id)
    {
        FamsData fd = (FamsData)GetInstance.GetClass("AddImages");
        // The key joins the asset id and slot name with a comma: for example, id 42 and "Image3"
        // give "42,Image3".
        object objimage = fd.SelectObject(id + "," + image);
        // A database null and a plain null both count as no image and yield null, which CheckImage
        // treats as an empty slot.
        if (objimage != DBNull.Value && objimage != null)
        {
            byte[] Imagebytes = (byte[])objimage;
            // ToArray returns a new array holding the same bytes.
            System.IO.MemoryStream ms = new MemoryStream(Imagebytes, 0, Imagebytes.Length);
            return ms.ToArray();
        }
        else
            return null;
    }

    public void ImageUpload(FileUpload iupload)
    {
        string strhtml = "";
        if (iupload != null)
        {
            // hdnId holds the slot name chosen on the client; lowercasing lets "Image3" match
            // "image3" in ImageFields.
            string imageField = hdnId.Value.ToLower();
            // The upload goes ahead only when a non-empty file arrived and the slot name is one of
            // the five allowed names; anything else shows an error.
            if (iupload.PostedFile != null && iupload.PostedFile.ContentLength > 0 && Array.IndexOf(ImageFields, imageField) >= 0)
            {
                byte[] bites = new byte[iupload.PostedFile.ContentLength];
                iupload.PostedFile.InputStream.Read(bites, 0, bites.Length);

                Hashtable htparam = new Hashtable();
                // Builds the procedure name from the checked slot: for example, "image3" gives
                // "sp_addimage3", so only five names can result.
                htparam["sp"] = "sp_add" + imageField;
                htparam["assetid"] = Request.QueryString["adid"];
                htparam["Image"] = bites;
                htparam["companyid"] = Users.CompanyId;
                FamsData fd = (FamsData)GetInstance.GetClass("AddImages");
                fd.UpdateData(htparam);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was a problem while inserting image", strhtml);
            }
            // The redirect runs after both the save and the error branch, reloading the page with
            // a fresh GET.
            Response.Redirect(this.Page.Request.RawUrl.ToString());
        }
        else
            DisplayMessage.ShowMessage(0, "Please insert the file name", strhtml);
    }
    public void ImageUpload1(FileUpload iupload)
    {
    }
    protected void btnDelete1_Click(object sender, EventArgs e)
    {
        Hashtable ht = new Hashtable();
        ht["AssetId"] = Conversion.C.Int(Request.QueryString["adid"]);
        // Field takes the lowercase slot name, matching the entries in ImageFields.
        ht["Field"] = "image1";
        FamsData fd = (FamsData)GetInstance.GetClass("AddImages");
        fd.DeleteData(ht);
        // CheckImage runs again because Page_Load ran it before this click handler, while the
        // image still existed; the second pass hides the now empty slot.
        CheckImage();
    }
    protected void btnDelete2_Click(object sender, EventArgs e)
    {
        Hashtable ht = new Hashtable();
        ht["AssetId"] = Conversion.C.Int(Request.QueryString["adid"]);
        ht["Field"] = "image2";
        FamsData fd = (FamsData)GetInstance.GetClass("AddImages");
        fd.DeleteData(ht);
        CheckImage();
    }
    protected void btnDelete3_Click(object sender, EventArgs e)
    {
        Hashtable ht = new Hashtable();
        ht["AssetId"] = Conversion.C.Int(Request.QueryString["adid"]);
        ht["Field"] = "image3";
        FamsData fd = (FamsData)GetInstance.GetClass("AddImages");
        fd.DeleteData(ht);
        CheckImage();
    }
    protected void btnDelete4_Click(object sender, EventArgs e)
    {
        Hashtable ht = new Hashtable();
        ht["AssetId"] = Conversion.C.Int(Request.QueryString["adid"]);
        ht["Field"] = "image4";
        FamsData fd = (FamsData)GetInstance.GetClass("AddImages");
        fd.DeleteData(ht);
        CheckImage();
    }
    protected void btnDelete5_Click(object sender, EventArgs e)
    {
        Hashtable ht = new Hashtable();
        ht["AssetId"] = Conversion.C.Int(Request.QueryString["adid"]);
        ht["Field"] = "image5";
        FamsData fd = (FamsData)GetInstance.GetClass("AddImages");
        fd.DeleteData(ht);
        CheckImage();
    }
}
