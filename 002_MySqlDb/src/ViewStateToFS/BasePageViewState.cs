/*
 * Web Forms base page that can keep view state in a file under the application's temp folder and
 * that checks the current user's rights on a page. When AppManager.PersistVSToFS is set, saving
 * serializes the state with LosFormatter into a file named for this page instance and sends its
 * path in a hidden field. On postback, loading takes that field, looks the file up by name in the
 * temp folder and deserializes it. SetPermissions finds the page id in the rights table kept in
 * Session["dtRights"] and matches the user's type id against pipe-delimited lists.
 */
using System;
using System.IO;
using System.Web.UI;
using Helper.Web;
using Conversion;
using System.Data;
using System.Web;

namespace ViewStateToFS
{
    public class BasePageViewState : BasePageDefault
    {
        private string ViewStateHiddenFieldName = "__ViewStateGuid";
        /// <summary>
        /// Each page instance gets a new GUID plus the 12-hour time of creation, for example
        /// "&lt;guid&gt;_031507", so each render writes its own file.
        /// </summary>
        private string uniqueID = System.Guid.NewGuid().ToString() + "_" + DateTime.Now.ToString("hhmmss");

        public string ViewStateFilePath
        {
            get
            {

                // The temp folder must already exist, because File.CreateText does not create
                // directories.
                return HttpRuntime.AppDomainAppPath + "\\temp\\" + uniqueID + ".config";


            }
        }

        protected override void SavePageStateToPersistenceMedium(object viewState)
        {
            // With file persistence off, both save and load fall back to the base behaviour and
            // nothing touches the disk.
            if (!AppManager.PersistVSToFS)
            {
                base.SavePageStateToPersistenceMedium(viewState);

                return;
            }
            LosFormatter formatter = new LosFormatter();

            StringWriter writer = new StringWriter();

            formatter.Serialize(writer, viewState);

            StreamWriter sWriter = File.CreateText(ViewStateFilePath);
            sWriter.Write(writer.ToString());
            sWriter.Close();

            // The full path goes to the browser in the hidden field. On load, only its file-name
            // part is used.
            ScriptManager.RegisterHiddenField(this, ViewStateHiddenFieldName, ViewStateFilePath);

        }
        protected override object LoadPageStateFromPersistenceMedium()
        {
            if (!AppManager.PersistVSToFS)
            {
                return (base.LoadPageStateFromPersistenceMedium());

            }
            // Path.GetFileName drops any directory in the posted value, so the file is always
            // looked up inside the temp folder.
            string vsFilePath = HttpRuntime.AppDomainAppPath + "\\temp\\" + Path.GetFileName(Request.Form[ViewStateHiddenFieldName]);

            // A missing file makes the page redirect to its own URL. Response.Redirect ends the
            // request by default, so the base load after it is normally not reached.
            if (!File.Exists(vsFilePath))
            {
                Response.Redirect(Request.RawUrl);
                return (base.LoadPageStateFromPersistenceMedium());
            }
            LosFormatter losFormatter = new LosFormatter();
            StreamReader streamReader = File.OpenText(vsFilePath);
            string viewStateString = streamReader.ReadToEnd();
            streamReader.Close();
            // A page with no state at all (Download.aspx) saved an empty file under Mono.
            if (viewStateString == "") return null;

            // Returns the object graph that SavePageStateToPersistenceMedium wrote.
            return losFormatter.Deserialize(viewStateString);
        }

        /// <summary>
        /// With no explicit page id, the id comes from the "pgID" query string.
        /// </summary>
        public bool SetPermissions(string type)
        {
            return SetPermissions(type, 0);
        }

        public bool SetPermissions(string type, int pg_id)
        {
            // Only 263 is kept as an explicit id. Any other value is reset to 0, so
            // SetPermissions("V", 12) still reads pgID from the URL.
            if (pg_id != 263)
            { pg_id = 0; }
            // An admin passes every check when the query string sets Ignore or Ign to true.
            if ((C.Bool(Request.QueryString["Ignore"]) || C.Bool(Request.QueryString["Ign"])) && C.Str(Users.UserRole).ToLower() == "admin")
            {
                return true;
            }
            type.ToUpper();
            int pgID = 0;
            if (pg_id == 0)
            {
                pgID = C.Int(Request.QueryString["pgID"]);
            }
            else
            {
                pgID = pg_id;
            }
            // -1 marks an admin-only page, granting admins and denying everyone else. Any other
            // negative id throws.
            if (pgID == -1)
            {
                return C.Str(Users.UserRole).ToLower() == "admin";
            }
            if (pgID < 0)
            {
                throw new Exception("Invalid Page Identifier.");
            }
            DataTable dt = (DataTable)Session["dtRights"];
            // The primary key is needed for Rows.Find, and Session["dtRights"] must already hold
            // the rights table. A page id missing from the table throws the same "Invalid Page
            // Identifier." exception.
            dt.PrimaryKey = new DataColumn[] { dt.Columns["page_id"] };

            DataRow dr = null;
            if (dr == null)
            {
                dr = dt.Rows.Find(pgID);
            }
            if (dr == null)
            {
                throw new Exception("Invalid Page Identifier.");
            }

            // A null user type id reaches the final return false, denying even admins.
            if (Users.UserTypeId != null)
            {
                if (C.Str(Users.UserRole).ToLower() != "admin")
                {
                    if (type == "A")
                    {
                        // Rights columns hold type ids wrapped in pipes, such as "|2|5|".
                        // Searching for "|5|" keeps 15 or 25 from matching.
                        if (C.Str(dr["addright"]).Contains("|" + Users.UserTypeId + "|"))
                        { return true; }
                    }
                    else if (type == "E")
                    {
                        if (C.Str(dr["editright"]).Contains("|" + Users.UserTypeId + "|"))
                        { return true; }
                    }
                    else if (type == "V")
                    {
                        if (C.Str(dr["viewright"]).Contains("|" + Users.UserTypeId + "|"))
                        { return true; }
                    }
                    else if (type == "D")
                    {
                        if (C.Str(dr["deleteright"]).Contains("|" + Users.UserTypeId + "|"))
                        { return true; }
                    }
                    else if (type == "AE")
                    {
                        // For "AE", the query-string "type" chooses the right: "A" needs add, "E"
                        // needs edit, and any other value accepts either. No "type" at all returns
                        // false.
                        if (Request.QueryString["type"] != null)
                        {

                            if (Request.QueryString["type"] == "A" && C.Str(dr["addright"]).Contains("|" + Users.UserTypeId + "|"))
                            {
                                return true;
                            }


                            if (Request.QueryString["type"] == "E" && C.Str(dr["editright"]).Contains("|" + Users.UserTypeId + "|"))
                            {
                                return true;
                            }

                            if (Request.QueryString["type"] != "A" && Request.QueryString["type"] != "E" && ((C.Str(dr["addright"]).Contains("|" + Users.UserTypeId + "|")) || (C.Str(dr["editright"]).Contains("|" + Users.UserTypeId + "|"))))
                            {
                                return true;
                            }
                        }
                    }
                    else if (type == "A/E")
                    {
                        // "A/E" accepts add or edit without looking at the query string.
                        if (C.Str(dr["addright"]).Contains("|" + Users.UserTypeId + "|") || C.Str(dr["editright"]).Contains("|" + Users.UserTypeId + "|"))
                        { return true; }

                    }

                }
                else
                {
                    // An admin role with a type id gets every right.
                    return true;
                }
            }
            return false;
        }
    }
}
