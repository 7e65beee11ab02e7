using System;
using System.Collections;
using System.Data;
using DAL;
using Conversion;

namespace MySqlDb
{
    public class MstMeasurementUnit : FamsData
    {
        DataTier dtr = new DataTier();
        string uni = "";

        // MeasurementUnitName doubles its quotes for concatenated SQL; parameters take the plain text.
        private static string Plain(string value)
        {
            // Turns doubled quotes back into single ones, so "a''b" becomes "a'b". A null name
            // stays null.
            return value == null ? null : value.Replace("''", "'");
        }

        public override int InsertData(Object measurment)
        {
            FieldNames.MeasurementUnit Measurement = (FieldNames.MeasurementUnit)measurment;
            uni = "0941";
            // Names only need to be unique within Users.CompanyId.
            DataTable dt = dtr.ParamaterizedGetTable("select measurementunit_pid from tbl_measurementunit where measurementunitname=?name and company_fid=?company", out dtr.Err, "name", Plain(Measurement.MeasurementUnitName), "company", Users.CompanyId);
            if (dt != null && dt.Rows.Count > 0)
            {
                DisplayMessage.ShowMessage(2, "Measurement unit with same name already exists.", dtr.Err);
                return 0;
            }
            uni = "0942";
            int returnID = dtr.ParamaterizedUpdateDB("insert into tbl_measurementunit(measurementunitname,company_fid) values(?name,?company)", out dtr.Err, "name", Plain(Measurement.MeasurementUnitName), "company", Users.CompanyId);
            // The result is only compared with 0.
            if (returnID > 0)
            {
                DisplayMessage.ShowMessage(1, "Measurement unit was successfully created.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
            }
            return returnID;
        }

        // The page hands the selected ids as one comma-separated "MeasurementUnit_Pid".
        public override int DeleteData(Object measurment1)
        {
            Hashtable htParam = (Hashtable)measurment1;
            // An empty value still splits into one element, so the lists below are never empty.
            string[] ids = C.Str(htParam["MeasurementUnit_Pid"]).Split(',');
            // Name/value pairs are interleaved: the name at 2i, its value at 2i+1. For "3,7" the
            // placeholders are "?id0,?id1" and the pairs are id0=3, id1=7. Only the generated
            // names enter the SQL text.
            object[] parameters = new object[ids.Length * 2];
            string names = "";
            for (int i = 0; i < ids.Length; i++)
            {
                names += (i > 0 ? "," : "") + "?id" + i;
                parameters[2 * i] = "id" + i;
                parameters[2 * i + 1] = C.Int(ids[i]);
            }
            uni = "0943";
            // If any listed unit is used by an asset detail, nothing is deleted, not even the
            // unused ones.
            DataTable dt = dtr.ParamaterizedGetTable("select measurementunit_fid from tbl_assetdetails where measurementunit_fid in (" + names + ")", out dtr.Err, parameters);
            if (dt != null && dt.Rows.Count > 0)
            {
                DisplayMessage.ShowMessage(2, "Cannot delete measurement unit, it is in use.", dtr.Err);
                return 0;
            }
            uni = "0944";
            // Reuses the placeholders and pairs built for the usage check.
            int returnID = dtr.ParamaterizedUpdateDB("delete from tbl_measurementunit where measurementunit_pid in (" + names + ")", out dtr.Err, parameters);
            // Any count above 0 reports success, even if fewer rows went than were listed.
            if (returnID > 0)
            {
                DisplayMessage.ShowMessage(1, "Measurement unit was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            }
            return returnID;
        }

        public override int UpdateData(Object measurment1)
        {
            FieldNames.MeasurementUnit Measurement = (FieldNames.MeasurementUnit)measurment1;
            uni = "0945";
            // The row's own pid is excluded, so keeping its name is not a clash.
            DataTable dt = dtr.ParamaterizedGetTable("select measurementunit_pid from tbl_measurementunit where measurementunitname=?name and measurementunit_pid<>?pid and company_fid=?company", out dtr.Err, "name", Plain(Measurement.MeasurementUnitName), "pid", Measurement.MeasurementUnit_Pid, "company", Users.CompanyId);
            if (dt != null && dt.Rows.Count > 0)
            {
                DisplayMessage.ShowMessage(2, "Measurement unit with same name already exists.", dtr.Err);
                return 0;
            }
            uni = "0946";
            int returnID = dtr.ParamaterizedUpdateDB("update tbl_measurementunit set measurementunitname=?name where measurementunit_pid=?pid", out dtr.Err, "name", Plain(Measurement.MeasurementUnitName), "pid", Measurement.MeasurementUnit_Pid);
            if (returnID > 0)
            {
                DisplayMessage.ShowMessage(1, "Measurement unit was successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }
            return returnID;
        }

        // The company's units (no pid) or the one unit the pid names.
        public override DataTable SelectData(Object o)
        {
            FieldNames.MeasurementUnit Measurement = (FieldNames.MeasurementUnit)o;
            // A pid of 0 lists the company's units by name. Any other pid is looked up without a
            // company filter.
            if (Measurement.MeasurementUnit_Pid == 0)
            {
                uni = "0947";
                return dtr.ParamaterizedGetTable("select * from tbl_measurementunit where company_fid=?company order by measurementunitname", out dtr.Err, "company", Users.CompanyId);
            }
            uni = "0948";
            return dtr.ParamaterizedGetTable("select * from tbl_measurementunit where measurementunit_pid=?pid", out dtr.Err, "pid", Measurement.MeasurementUnit_Pid);
        }
    }
}
