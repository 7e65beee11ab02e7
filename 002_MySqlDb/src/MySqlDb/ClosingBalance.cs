using System;
using System.Collections;
using System.Data;
using DAL;
using Conversion;

namespace MySqlDb
{
    // The IT (block-wise) closing balances of a period, listed and edited row by row.
    public class ClosingBalance : FamsData
    {
        DataTier dtr = new DataTier();
        string uni = "";

        /// <summary>
        /// "LoadITData" lists every block balance of PeriodID, ordered by head block and then
        /// block. "ITDetail" returns the one row whose pid is ID. Any other Type gets an empty
        /// table, never null.
        /// </summary>
        public override DataTable SelectData(Object o)
        {
            Hashtable ht = (Hashtable)o;
            if (C.Str(ht["Type"]) == "LoadITData")
            {
                return dtr.ParamaterizedGetTable("select tbl_assetblockbalances.*,headblockname,blockname from tbl_assetblockbalances join tbl_block on block_pid=block_fid join tbl_headblock on headblock_pid=headblock_fid where period_fid=?period order by headblockname,blockname", out dtr.Err, "period", C.Int(ht["PeriodID"]));
            }
            if (C.Str(ht["Type"]) == "ITDetail")
            {
                return dtr.ParamaterizedGetTable("select * from tbl_assetblockbalances where assetblockbalance_pid=?id", out dtr.Err, "id", C.Int(ht["ID"]));
            }
            return new DataTable();
        }

        public override int UpdateData(Object o)
        {
            Hashtable ht = (Hashtable)o;
            // Only "BlockSave" writes anything. Any other Type returns 0 without showing a
            // message.
            if (C.Str(ht["Type"]) != "BlockSave")
            {
                return 0;
            }
            FieldNames.assetblockbalances b = (FieldNames.assetblockbalances)ht["BlockData"];
            // uni ends up in the failure detail as "M" + GPName + "U" + uni + error, which tells
            // this update apart from the others.
            uni = "0991";
            // Every figure, the closing balance included, is stored exactly as supplied. Nothing
            // is derived from the other figures here.
            int res = dtr.ParamaterizedUpdateDB("update tbl_assetblockbalances set blockopeningbal=?opening, blockcostaddition180more=?add180more, blockcostaddition180less=?add180less, blocksaleoutof180more=?sale180more, blocksaleoutof180less=?sale180less, blockforfullrate=?fullrate, blockforhalfrate=?halfrate, depreciationfullrate=?depfull, depreciationhalfrate=?dephalf, addldepreciationfullrate=?addlfull, addldepreciationhalfrate=?addlhalf, blockclosingbal=?closing where assetblockbalance_pid=?id", out dtr.Err,
                "opening", b.BlockOpeningBal, "add180more", b.BlockCostAddition180More, "add180less", b.BlockCostAddition180Less,
                "sale180more", b.BlockSaleOutOf180More, "sale180less", b.BlockSaleOutOf180Less, "fullrate", b.BlockForFullRate, "halfrate", b.BlockForHalfRate,
                "depfull", b.DepreciationFullRate, "dephalf", b.DepreciationHalfRate, "addlfull", b.AddlDepreciationFullRate, "addlhalf", b.AddlDepreciationHalfRate,
                "closing", b.BlockClosingBal, "id", b.AssetBlockBalance_Pid);
            if (res > 0)
            {
                DisplayMessage.ShowMessage(1, "Closing balance was successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }
            return res;
        }
    }
}
