/*
 * Implements FamsData for locations on the DAL.DataTier path by building SQL text from a
 * FieldNames.Location, with each string value passed through C.EscapeBackslash first. Insert and
 * update reject a name already used by another location of the current company. Update also
 * rejects a parent whose own parent is the edited location. Delete removes the listed locations
 * together with their direct children. Each step sets uni, and that code ends up in the error
 * message shown on failure.
 */
using System.Linq;
using static DisplayMessage;
using System.Web;
using System.Data;
using System.Collections;
using Conversion;

namespace MySqlDb
{
    public class MstLocation : FamsData
    {
        DAL.DataTier dtr = new DAL.DataTier();
        string uni = "";

        public MstLocation()
        {
        }

        
        public override int InsertData(object location)
        {
            FieldNames.Location loc = (FieldNames.Location)location;

            //To check if a location with the same name already exists.
            uni = "0901";
            // The duplicate lookup wraps the name exactly as the insert does, so the text compared
            // is the same as the text stored.
            string chkloc = "select * from tbl_location where locationname = '" + C.EscapeBackslash(loc.LocationName) +"' and company_fid=" + Users.CompanyId;
                
          
            if (dtr.checkloginexist(chkloc,out dtr.Err))
            {
                DisplayMessage.ShowMessage(ResourceType.Warning, "Location with same name already exists.", dtr.Err);
                return 0;
            }
            uni = "0902";
            // Location_ParentId goes in unquoted as a number, and company_fid is always taken from
            // Users.CompanyId.
            string qry = "insert into tbl_location(locationname,locationcode,location_ParentId,address,company_fid,emailid) values('" +
                C.EscapeBackslash(loc.LocationName) + "','" +C.EscapeBackslash(loc.LocationCode)+"'," +
                loc.Location_ParentId + ",'" +
                C.EscapeBackslash(loc.Address) + "'," +
                Users.CompanyId + ",'" +
                C.EscapeBackslash(loc.EmailID) + "')";

            int Qry = dtr.UpdateDB(qry, out dtr.Err);
            if (Qry > 0)
            {
                DisplayMessage.ShowMessage(ResourceType.Success, "Location was successfully created.", dtr.Err);
            }
            else
            {
                int MessageType = (int)DisplayMessage.ResourceType.ErrorEncountered;
                string Message = "There was an error while processing the request.";
                string ErrMSG = "M" + "," + Users.GPName + "," + "I" + "," + uni + "," + dtr.Err;
                DisplayMessage.ShowMessage((DisplayMessage.ResourceType)MessageType, Message, ErrMSG);
            }
            return Qry;
        }

        /// <summary>
        /// Returns 0 without writing when the name is taken or the parent check fails; otherwise it
        /// returns the UpdateDB result.
        /// </summary>
        public override int UpdateData(object location1)
        {
            FieldNames.Location loc = (FieldNames.Location)location1;

            //To check if another location has the same name
            uni = "0903";
            // Leaving out the edited row's own pid lets a location be saved under its current
            // name.
            string Check = "select * from tbl_location where locationname = '" + C.EscapeBackslash(loc.LocationName)
            + "' and location_pid <> " + loc.Location_Pid +" and company_fid=" + Users.CompanyId;

                        
            if (dtr.checkloginexist(Check,out dtr.Err))
            {
                DisplayMessage.ShowMessage(ResourceType.Warning, "Location with same name already exists.", dtr.Err);
                return 0;
            }

            uni = "0908";
            // Fetches the parent of the chosen parent. If that equals the edited location, the two
            // locations would each be the other's parent: editing 5 to have parent 8 while 8's
            // parent is 5 gives ParentID "5", and the change is rejected.
            string chkparent = "select location_parentId from tbl_location where location_pid='"+ loc.Location_ParentId+"'";

            string ParentID = dtr.GetExecuteScalar(chkparent, "", out dtr.Err);

            if (ParentID == Conversion.C.Str(loc.Location_Pid))
            {
                DisplayMessage.ShowMessage(ResourceType.Warning, "selected parent location is not valid", dtr.Err);
                return 0;
            }

            uni = "0904";
            string qry = "update tbl_location set locationname ='" +
            C.EscapeBackslash(loc.LocationName) + "',locationcode = '" +C.EscapeBackslash(loc.LocationCode)+
            "',address='" +
            C.EscapeBackslash(loc.Address) + "',location_ParentId=" +
            loc.Location_ParentId + ",emailid='" +
            C.EscapeBackslash(loc.EmailID) + "' where location_pid=" + loc.Location_Pid;

            int Qry = dtr.UpdateDB(qry, out dtr.Err);
            if (Qry > 0)
            {
                DisplayMessage.ShowMessage(ResourceType.Success, "Location was successfully updated.", dtr.Err);
            }
            else
            {
                int MessageType = (int)DisplayMessage.ResourceType.ErrorEncountered;
                string Message = "There was an error while processing the request.";
                string ErrMSG = "M" + "," + Users.GPName + "," + "U" + "," + uni + "," + dtr.Err;
                DisplayMessage.ShowMessage((DisplayMessage.ResourceType)MessageType, Message, ErrMSG);
            }

            return Qry;
        }

        public override int DeleteData(object location2)
        {
            // The argument is a Hashtable, not a Location; only its Location_Pid entry is read,
            // and that entry may hold a comma-separated list of pids.
            Hashtable hsValue=(Hashtable)location2;
            uni = "0905";
            string pids = C.Str(hsValue["Location_Pid"]);
            // A null value becomes an empty string for the test, and any character other than
            // digits, commas and whitespace replaces the whole list with 0.
            if (!System.Text.RegularExpressions.Regex.IsMatch(pids ?? "", @"^[\d,\s]*$"))
                pids = "0";
            string qry = "delete from tbl_location where location_pid in (" + pids + ")";
            // The second statement deletes rows whose parent is in the list, so deleting "4,9"
            // also removes the locations directly under 4 or 9, one level only.
            qry = qry + ";delete from tbl_location where location_ParentId in (" + pids + ")";

            int Qry = dtr.UpdateDB(qry, out dtr.Err);
            if (Qry > 0)
            {
                DisplayMessage.ShowMessage(ResourceType.Success, "Location was successfully deleted.", dtr.Err);
            }
            else
            {
                int MessageType = (int)DisplayMessage.ResourceType.ErrorEncountered;
                string Message = "There was an error while processing the request.";
                string ErrMSG = "M" + "," + Users.GPName + "," + "D" + "," + uni + "," + dtr.Err;
                DisplayMessage.ShowMessage((DisplayMessage.ResourceType)MessageType, Message, ErrMSG);
            }
            return Qry;
        }

        public override DataTable SelectData(object o)
        {
            FieldNames.Location loc = (FieldNames.Location)o;
            string qry;
            // Pid 0 lists every location of the company, with a correlated subquery adding the
            // parent's name as parentlocationname, which is null when location_ParentId matches no
            // row. Any other pid returns that single row.
            if (loc.Location_Pid == 0)
            {
                uni = "0906";
                qry = "SELECT t.location_pid, t.locationname,t.locationcode, t.location_ParentId,t.address " +
                      ",(select tc.locationname from tbl_location tc where t.location_ParentId = tc.location_pid) as parentlocationname FROM tbl_location t where t.company_fid=" + Users.CompanyId;
            }
            else
            {
                uni = "0907";
                qry = "select * from tbl_location where location_pid = " + loc.Location_Pid;
            }
            return dtr.ExecuteDataTable(qry, out dtr.Err);
        }
    }
}
