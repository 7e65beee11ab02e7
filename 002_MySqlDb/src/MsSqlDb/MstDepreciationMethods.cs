/*
 * Keeps each company's names for depreciation methods in tbl_depmethodcompanywise, beside the
 * master list in tbl_depreciationmethods, by sending SQL text through DAL.MSDataTier and reporting
 * results through DisplayMessage. InsertData works as an upsert: in one batch it deletes any row
 * for that method and company, then inserts a fresh one. SelectData left-joins the master list
 * with the current company's names, so methods that have no company name still appear. The uni
 * code set in each method goes into the failure text.
 */
using System;
using System.Linq;
using System.Data;
namespace MsSqlDb
{
    /// <summary>
    /// Summary description for MstDepreciationMethods
    /// </summary>
    public class MstDepreciationMethods : FamsData
    {
        /// <summary>
        /// Each call writes its error text into dtr.Err through the out parameter, and that text is
        /// passed on to DisplayMessage.
        /// </summary>
        private DAL.MSDataTier dtr = new DAL.MSDataTier();
        private string uni = "";
        public MstDepreciationMethods()
        { }

        /// <summary>
        /// Doubles single quotes so the text can sit inside a SQL literal; null stays null and adds
        /// nothing when concatenated.
        /// </summary>
        private static string EscapeText(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        public override int InsertData(object o)
        {
            FieldNames.DepMethodCompWise obj = (FieldNames.DepMethodCompWise)o;

            uni = "0821";
            uni = "0822+";
            // Deleting first keeps a single row per method and company, so saving the same method
            // twice replaces its name instead of duplicating it.
            string strSql = "delete from tbl_depmethodcompanywise where DepMethod_Fid='" + EscapeText(obj.DepMethod_Fid) + "' and company_fid=" + Users.CompanyId +
                "; insert into tbl_depmethodcompanywise( DepMethod_Fid,depmethodname,company_fid) values('" +
                EscapeText(obj.DepMethod_Fid) + "', '" + EscapeText(obj.DepMethodName) + "'," + Users.CompanyId + ")";


            int rowsAffected = dtr.UpdateDB(strSql, out dtr.Err);
            if (rowsAffected > 0)
            {
                DisplayMessage.ShowMessage(1, "Depreciation method was successfully created.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "DI" + uni + dtr.Err);
            }
            return rowsAffected;
        }

        public override int DeleteData(object o)
        {
            uni = "0824";
            FieldNames.DepreciationMethods obj = (FieldNames.DepreciationMethods)o;
            string strSql = "delete from tbl_depreciationmethods where depmethod_pid = " + obj.DepMethod_Pid;

            strSql = "";
            int rowsAffected = dtr.UpdateDB(strSql, out dtr.Err);
            if (rowsAffected > 0)
            {
                DisplayMessage.ShowMessage(1, "Depreciation method was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            }
            return rowsAffected;
        }

        public override int UpdateData(object o)
        {
            FieldNames.DepMethodCompWise obj = (FieldNames.DepMethodCompWise)o;
            uni = "0825";
            uni = "0826";
            string strSql = "update tbl_depmethodcompanywise set depmethodname = '" + EscapeText(obj.DepMethodName) + "',company_fid=" + Users.CompanyId + " where depmethod_fid = '" + EscapeText(obj.DepMethod_Fid) + "' and company_fid=" + Users.CompanyId;
            strSql = "";
            int rowsAffected = dtr.UpdateDB(strSql, out dtr.Err);
            if (rowsAffected > 0)
            {
                DisplayMessage.ShowMessage(1, "Depreciation method was successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }
            return rowsAffected;
        }

        public override DataTable SelectData(object o)
        {
            FieldNames.DepMethodCompWise obj = (FieldNames.DepMethodCompWise)o;
            string strSql = "";
            // A null DepMethod_Fid returns all methods ordered by name. Otherwise it returns the
            // master row whose pid equals the given value, with the company's name if one exists.
            if (obj.DepMethod_Fid == null)
            {
                uni = "0827";
                // The company filter sits in the join condition rather than in WHERE, so master
                // rows without a company match are kept, with null company columns.
                strSql = "select * from tbl_depreciationmethods left join tbl_depmethodcompanywise on depmethod_fid=depmethod_pid and tbl_depmethodcompanywise.company_fid=" + Users.CompanyId + " order by depmethodname";
            }
            else
            {
                uni = "0828";
                strSql = "select * from tbl_depreciationmethods left join tbl_depmethodcompanywise on depmethod_fid=depmethod_pid  and tbl_depmethodcompanywise.company_fid=" + Users.CompanyId + " where depmethod_pid = '" + EscapeText(obj.DepMethod_Fid) + "'";
            }
            return dtr.ExecuteDataTable(strSql, out dtr.Err);
        }
    }
}
