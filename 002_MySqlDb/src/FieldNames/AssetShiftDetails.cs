/*
 * Holds one asset shift record as plain get/set properties: its own id, the id of the asset detail
 * it belongs to, a shift date string and a shift-used count.
 */
using System;
using System.Web.UI.WebControls;
using System.Web;
using System.Web.UI;
using Conversion;

namespace FieldNames
{
    public class AssetShiftDetails
    {
        private double assetshift_pid;
        private double assetdetail_fid;
        private string shiftdate;
        private int shiftused;

        public double AssetShift_Pid
        {
            get { return this.assetshift_pid; }
            set { this.assetshift_pid = value; }
        }

        public double AssetDetail_Fid
        {
            get { return this.assetdetail_fid; }
            set { this.assetdetail_fid = value; }
        }
        public string ShiftDate
        {
            // Returns the stored date with each single quote doubled, so "a'b" reads back as
            // "a''b". The field itself keeps the raw value.
            get { return this.shiftdate.Replace("'", "''"); }
            set { this.shiftdate = value; }
        }
        public int ShiftUsed
        {
            get { return this.shiftused; }
            set { this.shiftused = value; }
        }
    }
}
