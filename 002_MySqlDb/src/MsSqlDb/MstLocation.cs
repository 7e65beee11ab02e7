/*
 * Maintains the current company's locations in SQL Server, which form a tree through
 * location_ParentId. Create and rename check first that the name is not already taken within the
 * company, and rename also checks the chosen parent. Delete removes a location together with its
 * direct children, and select returns either all locations with their parent names or one location
 * by id. Each method sets uni to a step code, which is appended with Users.GPName and dtr.Err to
 * failure messages, and reports the outcome through DisplayMessage.
 */
using System;
using DAL;
using System.Data;


namespace MsSqlDb
{
    public class MstLocation : FamsData
    {
        DAL.MSDataTier dtr = new DAL.MSDataTier();
        string uni = "";

        /// <summary>
        /// Doubles single quotes so a name can sit inside a quoted SQL literal.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        public override int InsertData(object location)
        {
            FieldNames.Location child = (FieldNames.Location)(location);
            uni = "0901";
            string q = "select * from tbl_location where locationname = '" + SqlText(child.LocationName) + "' and company_fid=" + Users.CompanyId;
            // When the lookup reports a location with this name in the company, returns 0 without
            // inserting.
            if (dtr.checkloginexist(q, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Location with same name already exists.", dtr.Err);
                return 0;
            }
            else
            {
                uni = "0902";
                // Location_ParentId is placed unquoted, so it must format as a number.
                q = "insert into tbl_location(locationname,location_ParentId,company_fid) values('" + SqlText(child.LocationName) + "'," + child.Location_ParentId + "," + Users.CompanyId + ")";
                int i = dtr.UpdateDB(q, out dtr.Err);
                if (i > 0)
                {
                    DisplayMessage.ShowMessage(1, "Location was successfully created.", dtr.Err);
                }
                else
                {
                    DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
                }
                return i;
            }
        }

        public override int UpdateData(object location1)
        {
            FieldNames.Location update = (FieldNames.Location)(location1);
            uni = "0903";
            // The location itself is excluded, so saving it under its unchanged name is not a
            // duplicate.
            string q = "select * from tbl_location where locationname = '" + SqlText(update.LocationName) + "' and location_pid <> " + update.Location_Pid + " and company_fid=" + Users.CompanyId;
            if (dtr.checkloginexist(q, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Location with same name already exists.", dtr.Err);
                return 0;
            }
            else
            {
                uni = "0908";
                // Reads the proposed parent's own parent; editing 5 with new parent 8 while 8's
                // parent is 5 would make each the parent of the other, so it is refused. Only this
                // one level is compared.
                q = "select location_parentId from tbl_location where location_pid=" + update.Location_ParentId;
                string s = dtr.GetExecuteScalar(q, "", out dtr.Err);
                if (s == Conversion.C.Str(update.Location_Pid))
                {
                    DisplayMessage.ShowMessage(2, "selected parent location is not valid", dtr.Err);
                    return 0;
                }
                
                uni = "0904";
                q = "update tbl_location set locationname ='" + SqlText(update.LocationName) + "',location_ParentId=" + update.Location_ParentId + " where location_pid=" + update.Location_Pid;
                int i = dtr.UpdateDB(q, out dtr.Err);
                if (i > 0)
                {
                    DisplayMessage.ShowMessage(1, "Location was successfully updated.", dtr.Err);
                }
                else
                {
                    DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
                }
                return i;
            }

        }

        public override int DeleteData(object location2)
        {
            FieldNames.Location delete = (FieldNames.Location)(location2);
            uni = "0905";
            // Removes the location and the locations whose parent it is; the statements reach no
            // further down the tree.
            string q = "delete from tbl_location where location_pid= " + delete.Location_Pid;
            q += ";delete from tbl_location where location_ParentId = " + delete.Location_Pid + "";

            // Both deletes run as one batch, and i is what UpdateDB returns for it.
            int i = dtr.UpdateDB(q, out dtr.Err);
            if (i > 0)
            {
                DisplayMessage.ShowMessage(1, "Location was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            }
            return i;
        }

        public override DataTable SelectData(object o)
        {
            FieldNames.Location select = (FieldNames.Location)(o);

            string q = "";
            // A Location_Pid of 0 requests the full list for the company.
            if (select.Location_Pid == 0)
            {
                uni = "0906";
                // The self-subquery yields the parent's name, or null when no location matches the
                // parent id.
                q = "SELECT t.location_pid, t.locationname, t.location_ParentId,(select tc.locationname from tbl_location tc where t.location_ParentId = tc.location_pid) as parentlocationname FROM tbl_location t where t.company_fid=" + Users.CompanyId + "";
            }
            else
            {
                uni = "0907";
                // Single lookup by id, without a company filter.
                q = "select * from tbl_location where location_pid = " + select.Location_Pid + "";
            }
            return dtr.ExecuteDataTable(q, out dtr.Err);
        }
    }
}
