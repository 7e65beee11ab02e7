/*
 * Changes the signed-in user's password by passing the old, new and confirm values to the
 * ChangePwd data class's UpdateData. hdnSuccess reports 1 on a positive result and 2 otherwise.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using msg;
using ViewStateToFS;

public partial class ChangePwd : BasePageViewState
{
    protected  void Page_Load(object sender, EventArgs e)
    {
     btnCancel.Attributes.Add("onclick", "return CloseWindow();");
    }
    

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        FamsData d = (FamsData)GetInstance.GetClass("ChangePwd");
       // HashTable case
        Hashtable htddl = new Hashtable();
        // Audit entry for the change, keyed by the current user id, written to TrackChanges only
        // after a successful update.
        htddl["parenttype"] = "Options";
        htddl["typem"] = "Password Changed ";        
        htddl["modnum"] = "07";
        htddl["modtype"] = "Password is changed";
        htddl["typeid"] = Users.UserId;
        htddl["typename"] = "Password";
        Hashtable ht = new Hashtable();
        ht["old"] = txtOld.Text;
        ht["new"] = txtNew.Text;
        ht["confirm"] = txtConfirm.Text;
        int iResult = 0;
            iResult = d.UpdateData(ht);
            if (iResult > 0)
            {
                // Submit stays disabled after success and is re-enabled on failure so the user can
                // try again.
                btnSubmit.Enabled = false;

                hdnSuccess.Value = "1";
                FamsData dd = (FamsData)GetInstance.GetClass("TrackChanges");
                int iResult1 = dd.InsertData(htddl);

            }
            else
            {
                btnSubmit.Enabled = true;
                hdnSuccess.Value = "2";
            }
        }
    }
