/*
 * Creates, renames, deletes and lists measurement units for the current company in SQL Server
 * through DAL.MSDataTier. Each write first runs a check query through checkloginexist and stops
 * with a level-2 message when that returns true. Otherwise it runs the statement through UpdateDB
 * and reports success when the result is above zero. Before each query the uni field is set to a
 * step code. That code is appended to the error detail after an I, D or U letter, so a failure
 * message shows which operation and step ran last.
 */
using System;
using System.Data;
using Conversion;
using System.Security.Cryptography;
namespace MsSqlDb
{
    public class MstMeasurementUnit : FamsData
    {
        /// <summary>
        /// The argument must be a FieldNames.MeasurementUnit, or the cast throws
        /// InvalidCastException. Names only need to be unique within Users.CompanyId, so two
        /// companies may each have a unit with the same name.
        /// </summary>
        public override int InsertData(Object measurment)
        {
            FieldNames.MeasurementUnit Measurement = (FieldNames.MeasurementUnit)measurment;
            uni = "0941";
            String  loginexist1 = "select * from tbl_measurementunit " +
       " where measurementunitname = '" + SqlText(Measurement.MeasurementUnitName) + "' and company_fid=" + Users.CompanyId + "";
            bool x1 = dtr.checkloginexist(loginexist1, out dtr.Err);
            if (x1)
            {
                DisplayMessage.ShowMessage(2, "Measurement unit with same name already exists.", dtr.Err);
                return 0;
            }
            uni = "0942";
            String insertStr = "insert into tbl_measurementunit(measurementunitname,company_fid) values('"
                 + SqlText(Measurement.MeasurementUnitName) + "'," + Users.CompanyId + ")";
            int returnID = dtr.UpdateDB(insertStr, out dtr.Err);
            if (returnID > 0)
            {
                DisplayMessage.ShowMessage(1, "Measurement unit was successfully created.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.",
                "M" + Users.GPName + "I" + uni + dtr.Err);
            }
            return returnID;
        }
        public override int DeleteData(Object measurment1)
        {
            FieldNames.MeasurementUnit Measurement = (FieldNames.MeasurementUnit)measurment1;
            uni = "0943";
            // Refuses the delete while any asset detail row still references this unit's key. The
            // check matches on the key alone.
            String  Checkparent = "SELECT measurementunit_fid FROM tbl_assetdetails where " +
                            "measurementunit_fid =" + Measurement.MeasurementUnit_Pid + "";
            bool parentUsed = dtr.checkloginexist(Checkparent, out dtr.Err);
            if (parentUsed)
            {
                DisplayMessage.ShowMessage(2, "Cannot delete measurement unit, it is in use.", dtr.Err);
                return 0;
            }
            uni = "0944";
            String DelStr = "delete from tbl_measurementunit where measurementunit_pid='" +
            Measurement.MeasurementUnit_Pid + "'";
            int returnID = dtr.UpdateDB(DelStr, out dtr.Err);
            if (returnID > 0)
            {
                DisplayMessage.ShowMessage(1, "Measurement unit was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.",
                "M" + Users.GPName + "D" + uni + dtr.Err);
            }
            return returnID;
        }
        public override int UpdateData(Object measurment1)
        {
            FieldNames.MeasurementUnit Measurement = (FieldNames.MeasurementUnit)measurment1;
            uni = "0945";
            // Same uniqueness rule as insert, but the row being edited is excluded by its own key.
            // Saving a unit without changing its name therefore does not count as a clash.
            String  loginexist1 = "select * from tbl_measurementunit " +
            " where measurementunitname = '" + SqlText(Measurement.MeasurementUnitName) + "' and measurementunit_pid <> " + Measurement.MeasurementUnit_Pid + " and company_fid=" + Users.CompanyId + "";
            bool x1 = dtr.checkloginexist(loginexist1, out dtr.Err);
            if (x1)
            {
                DisplayMessage.ShowMessage(2, "Measurement unit with same name already exists.", dtr.Err);
                return 0;
            }
            uni = "0946";
            // Only the name changes; company_fid keeps the value set at insert.
            String updateStr = "update tbl_measurementunit set measurementunitname='" + SqlText(Measurement.MeasurementUnitName) +
                                "' where  measurementunit_pid=" + Measurement.MeasurementUnit_Pid + "";
            int returnID = dtr.UpdateDB(updateStr, out dtr.Err);
            if (returnID > 0)
            {
                DisplayMessage.ShowMessage(1, "Measurement unit was successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.",
                "M" + Users.GPName + "U" + uni + dtr.Err);
            }
            return returnID;
        }
        public override DataTable SelectData(Object o)
        {
            FieldNames.MeasurementUnit Measurement = (FieldNames.MeasurementUnit)o;
            string selectStr = "";
            // A key of 0 lists every unit of the current company, sorted by name. Any other key
            // returns that single row, with no company filter.
            if (Measurement.MeasurementUnit_Pid == 0)
            {
                uni = "0947";
                selectStr = "select * from tbl_measurementunit where " +
                " company_fid=" + Users.CompanyId + " order by measurementunitname";
            }
            else
            {
                uni = "0948";
                selectStr = "select * from tbl_measurementunit where measurementunit_pid = " + Measurement.MeasurementUnit_Pid + "";
            }
            return dtr.ExecuteDataTable(selectStr, out dtr.Err);
        }
        /// <summary>
        /// Doubles single quotes, so a name such as Kg's becomes Kg''s inside a quoted SQL literal.
        /// </summary>
        private static String SqlText(Object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
        /// <summary>
        /// One data-tier instance per object. Its Err field receives each call's error text, which
        /// is then passed to the messages.
        /// </summary>
        DAL.MSDataTier dtr = new DAL.MSDataTier();
        String uni = "";
    }
}
