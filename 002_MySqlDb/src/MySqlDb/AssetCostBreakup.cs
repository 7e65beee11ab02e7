/*
 * Maintains the cost breakup lines of an asset detail with MySQL-dialect SQL through one
 * DAL.DataTier instance. It keeps the asset's total in tbl_assetcost in step with lines flagged as
 * work in progress. Insert and update accept either a single FieldNames.CostBreakup or a Hashtable
 * of arrays, which are folded into one multi-statement string and sent in a single UpdateDB call.
 * Only the single-object WIP insert, the WIP delete and the WIP batch update change tbl_assetcost;
 * the other paths touch only tbl_assetcostbreakup.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;

namespace MySqlDb
{
    public class AssetCostBreakup : FamsData
    {
        DAL.DataTier dtr = new DAL.DataTier();
        string uni = "";

        public AssetCostBreakup()
        { }

        public override int InsertData(Object owner)
        {
            // The batch form needs CostBreakup arrays under "Add", "Edit" and "Del"; a missing key
            // gives a null array whose Length throws.
            if (owner is Hashtable)
            {
                Hashtable ht = (Hashtable)owner;
                int assetdetailid = Conversion.C.Int(ht["AssetDetailID"]);
                FieldNames.CostBreakup[] adds = (FieldNames.CostBreakup[])ht["Add"];
                FieldNames.CostBreakup[] edits = (FieldNames.CostBreakup[])ht["Edit"];
                FieldNames.CostBreakup[] dels = (FieldNames.CostBreakup[])ht["Del"];

                uni = "0961";
                string res = "";
                // Each statement is prefixed with a semicolon, so one add and one edit give
                // ";insert ...;update ...". Each added row takes its own item's Assetdetailid.
                for (int i = 0; i < adds.Length; i++)
                {
                    res = res + ";" + "insert into tbl_assetcostbreakup(details, amount, assetdetail_fid, company_fid) values ('" + adds[i].Description + "'," + adds[i].Amount + "," + adds[i].Assetdetailid+ "," + Users.CompanyId + ")";
                }
                for (int i = 0; i < edits.Length; i++)
                {
                    res = res + ";" + "update tbl_assetcostbreakup set details='" + edits[i].Description + "', amount=" + edits[i].Amount + " where  costbreakup_pid=" + edits[i].Costbreakupid;
                }
                for (int i = 0; i < dels.Length; i++)
                {
                    // Items with no saved id (0 or less) are skipped, because there is no row to
                    // delete.
                    if (dels[i].Costbreakupid > 0)
                        res = res + ";" + "delete from tbl_assetcostbreakup where costbreakup_pid= '" + dels[i].Costbreakupid + "'";
                }

                int x = dtr.UpdateDB(res, out dtr.Err);
                if (x > 0)
                {
                    DisplayMessage.ShowMessage(DisplayMessage.msgType.Success, "Cost breakup successfully saved.", dtr.Err);
                }
                else
                {
                    DisplayMessage.ShowMessage(DisplayMessage.msgType.Error, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
                }
                return x;
            }
            else
            {
                FieldNames.CostBreakup s = (FieldNames.CostBreakup)owner;
                string ins = "";
                ins = "insert into tbl_assetcostbreakup(details, amount, assetdetail_fid, company_fid,isWip) values ('" + s.Description + "'," + s.Amount + "," + s.Assetdetailid + "," + Users.CompanyId + "," + Conversion.C.Int(s.IsWip) + ")";
                int i = dtr.UpdateDB(ins, out dtr.Err);
                if (i > 0)
                {
                    // A WIP amount is added to the asset cost only after the line is saved, so a
                    // 500 line on an asset costing 10000 raises it to 10500. The result of this
                    // second update is not checked.
                    if (Conversion.C.Bool(s.IsWip))
                    {
                        ins = "update tbl_assetcost set cost=Cost+" + s.Amount + " where assetdetail_fid=" + s.Assetdetailid + " and company_fid=" + Users.CompanyId + ";";
                        dtr.UpdateDB(ins, out dtr.Err);
                    }
                    DisplayMessage.ShowMessage(DisplayMessage.msgType.Success, "Record was successfully Created.", dtr.Err);
                }
                else
                {
                    DisplayMessage.ShowMessage(DisplayMessage.msgType.Error, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
                }
                return i;
            }
        }

        public override int DeleteData(Object owner)
        { 
            uni = "0963";
            FieldNames.CostBreakup s = (FieldNames.CostBreakup)owner;
            string q = "";
            // For a WIP line the cost is reduced before the delete in the same batch, because the
            // subquery reads the line's amount and would find nothing once the row is gone. With a
            // 500 line, a cost of 10500 drops back to 10000.
            if (Conversion.C.Bool(s.IsWip))
            {
                q = " update tbl_assetcost set cost=Cost-(select amount from tbl_assetcostbreakup where  assetdetail_fid=" + s.Assetdetailid + " and costbreakup_pid= '" + s.Costbreakupid + "' and ifnull(iswip,0)=1 and company_fid="+ Users.CompanyId +") where assetdetail_fid=" + s.Assetdetailid + " and company_fid=" + Users.CompanyId + ";";
                q = q + "delete from tbl_assetcostbreakup where costbreakup_pid= '" + s.Costbreakupid + "'";
            }
            else
            {
                // A non-WIP line is removed without touching tbl_assetcost.
                q = "delete from tbl_assetcostbreakup where costbreakup_pid= '" + s.Costbreakupid + "'";
            }
            int i = dtr.UpdateDB(q, out dtr.Err);
            if (i > 0)
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Success, "Record was successfully deleted.", dtr.Err);
            else
            {
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Error, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            }
            return i;
        }

        public override int UpdateData(Object owner)
        {
            int x = 0;
            if (owner is Hashtable)
            {
                Hashtable h = (Hashtable)owner;
                // Needs a non-empty array under "Save"; c[0] alone decides whether the whole batch
                // takes the WIP path and which asset detail's cost is adjusted.
                FieldNames.CostBreakup[] c = (FieldNames.CostBreakup[])h["Save"];
                string q = "";
                if (Conversion.C.Bool(c[0].IsWip))
                {
                    // The batch subtracts the current WIP total, applies the line updates, then
                    // adds the new WIP total, so the cost moves by the difference. For example,
                    // cost 1000 with WIP lines summing 300 goes to 700, and if the lines now sum
                    // 450 it ends at 1150. ifnull turns an empty sum into 0.
                    q = " update tbl_assetcost set cost=Cost-(select ifnull(sum(amount),0) from tbl_assetcostbreakup where  assetdetail_fid=" + c[0].Assetdetailid + " and ifnull(iswip,0)=1 and  company_fid=" + Users.CompanyId + ") where assetdetail_fid=" + c[0].Assetdetailid + " and company_fid=" + Users.CompanyId + ";";
                    for (int i = 0; i < c.Length; i++)
                    {
                        q = q + " update tbl_assetcostbreakup set details='" + c[i].Description + "', amount=" + c[i].Amount + ",isWip=" + Conversion.C.Int(c[i].IsWip) + " where  costbreakup_pid=" + c[i].Costbreakupid + ";";
                    }
                    q = q + " update tbl_assetcost set cost=Cost+(select ifnull(sum(amount),0) from tbl_assetcostbreakup where  assetdetail_fid=" + c[0].Assetdetailid + " and ifnull(iswip,0)=1 and company_fid=" + Users.CompanyId + ") where assetdetail_fid=" + c[0].Assetdetailid + " and company_fid=" + Users.CompanyId + ";";
                }
                else
                {
                    for (int i = 0; i < c.Length; i++)
                    {
                        q = q + "update tbl_assetcostbreakup set details='" + c[i].Description + "', amount=" + c[i].Amount + ",isWip=" + Conversion.C.Int(c[i].IsWip) + " where  costbreakup_pid=" + c[i].Costbreakupid + ";";
                    }
                }

                x = dtr.UpdateDB(q, out dtr.Err);
            }
            else
            {
                FieldNames.CostBreakup s = (FieldNames.CostBreakup)owner;
                uni = "0964";
                // The single-object update changes only details and amount; the isWip flag and
                // tbl_assetcost stay as they are.
                string upd = "update tbl_assetcostbreakup set details='" + s.Description + "', amount=" + s.Amount + " where  costbreakup_pid=" + s.Costbreakupid;
                x = dtr.UpdateDB(upd, out dtr.Err);
            }
            if (x > 0)
            {
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Success, "Record was successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Error, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }
            return x;
        }

        public override DataTable SelectData(Object o)
        {
            string p = Conversion.C.Str(o);
            string sel = "";
            // Expects "mode|id" or "mode|id|wip"; for example, "BreakupList|12|1" lists the WIP
            // lines of asset detail 12. An unrecognised mode leaves sel empty.
            string[] w = p.Split('|');
            p = w[0];
            if (p == "BreakupList")
            {
                uni = "0967";
                // ifnull(iswip,0) counts lines with a null flag as non-WIP, so a w[2] of 0 returns
                // them too.
                sel = "select * from tbl_assetcostbreakup  where assetdetail_fid =" + Conversion.C.Int(w[1]) + " and ifnull(iswip,0)="+Conversion.C.Int(w[2]);
            }
            else if (p == "BreakupDetail")
            {
                uni = "0967";
                sel = "select * from tbl_assetcostbreakup  where costbreakup_pid =" + Conversion.C.Int(w[1]);
            }
            else if (p == "TotalBreakup")
            {
                uni = "0967";
                // SUM yields NULL in the amount column when the asset detail has no lines.
                sel = "select sum(amount) as amount from tbl_assetcostbreakup  where assetdetail_fid =" + Conversion.C.Int(w[1])+ " and company_fid="+ Users.CompanyId;
            }
            DataTable dt = dtr.ExecuteDataTable(sel, out dtr.Err);

            return dt;
        }

    }
}
