/*
 * Holds a measurement unit's id and name as plain properties.
 */
using System;
using System.Web;

namespace FieldNames
{
    public class MeasurementUnit
    {
        private int measurementunit_pid;
        private string measurementunitname;

        public MeasurementUnit()
        {


        }
        public string MeasurementUnitName
        {
            // Each read doubles single quotes so the name can sit inside a quoted SQL literal,
            // while the stored value stays as it was set.
            get { return measurementunitname.Replace("'", "''"); }
            set { measurementunitname = value; }
        }

        public int MeasurementUnit_Pid
        {
            get { return measurementunit_pid; }
            set { measurementunit_pid = value; }
        }
    }
}
