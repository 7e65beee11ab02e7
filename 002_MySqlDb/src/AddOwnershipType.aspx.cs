/*
 * Edits one ownership type record through a data object fetched by name from GetInstance. A first
 * load with type=V fills the code and name boxes for the pid in the query string and disables
 * submit. The submit handler inserts or updates depending on the button's caption.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;

public partial class AddOwnershipType : ViewStateToFS.BasePageViewState 
{
	protected void Page_Load(object sender, EventArgs e)
	{
		btnCancel.Attributes.Add("onclick", "return gotoroot();");
		if ((!IsPostBack))
		{
			if ((Request.QueryString["type"] == "V"))
			{
				// btnSubmit_Click reads this value back as the pid when it performs an Update.
				ViewState["upid"] = Request.QueryString["pid"];
				LoadData(Request.QueryString["pid"]);
				btnSubmit.Enabled = false;
			}
		}
	}

	protected void btnSubmit_Click(object sender, EventArgs e)
	{
		FamsData famsData = (FamsData)GetInstance.GetClass("MstOwnershipType");
		FieldNames.OwnershipType ownershipType = new FieldNames.OwnershipType();
		ownershipType.OwnershipTypeName = txtName.Text;
		int o_id = 0;
		// The caption, not a mode flag, picks insert or update, and any other caption does
		// nothing.
		if (btnSubmit.Text == "Submit")
		{
			o_id = famsData.InsertData(ownershipType);
		}
		else if (btnSubmit.Text == "Update")
		{
			ownershipType.OwnershipType_pid = Conversion.C.Str(ViewState["upid"]);
			o_id = famsData.UpdateData(ownershipType);
		}
	}

	public void LoadData(string id)
	{
		try
		{
			FamsData famsData = (FamsData)GetInstance.GetClass("MstOwnershipType");
			FieldNames.OwnershipType ownershipType = new FieldNames.OwnershipType();
			ownershipType.OwnershipType_pid = Conversion.C.Str(id);
			ownershipType.OwnershipTypeName = "";
			DataTable dt = famsData.SelectData(ownershipType);


			// If no row comes back, Rows[0] throws and the catch below shows the exception
			// message.
			txtCode.Text = Conversion.C.Str(dt.Rows[0]["ownershiptype_pid"]);
			txtName.Text = Conversion.C.Str(dt.Rows[0]["ownershiptypename"]);
		}
		catch (Exception exp)
		{
            DisplayMessage.ShowMessage(0, "", exp.Message);
		}
	}
}
