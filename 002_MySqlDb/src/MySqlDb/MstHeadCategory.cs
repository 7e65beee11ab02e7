using System.Data;
using Conversion;
namespace MySqlDb
{
    public class MstHeadCategory : FamsData
    {
        DAL.DataTier dtr = new DAL.DataTier();
        string uni = "";

        public MstHeadCategory()
        {
        }



        /// <summary>
        /// Returns the number of inserted rows, or 0 when the name is already taken in the company
        /// or the insert fails. HeadBlock_Pid is not used here.
        /// </summary>
        public override int InsertData(object HeadBlock)
        {
            FieldNames.HeadBlock ht = (FieldNames.HeadBlock)HeadBlock;

            uni = "0841";
            string pcrit = "select * from tbl_headcategory where headcategoryname = '" + C.EscapeBackslash(ht.HeadBlockName) + "' and company_fid="+Users.CompanyId;
            if (dtr.checkloginexist(pcrit, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Head category with same name already exists.", dtr.Err);
                return 0;
            }

            uni = "0842";
            string sql = "insert into tbl_headcategory(headcategoryname,company_fid) values('" + C.EscapeBackslash(ht.HeadBlockName) + "'," + Users.CompanyId + ")";
            int result = dtr.UpdateDB(sql, out dtr.Err);
            if (result > 0)
            {
                DisplayMessage.ShowMessage(1, "Head category was successfully created.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
            }
            return result;
        }

        public override int UpdateData(object HeadBlock1)
        {
            FieldNames.HeadBlock ht = (FieldNames.HeadBlock)HeadBlock1;

            uni = "0843";
            // Excluding the category's own pid lets an update keep its current name while still
            // blocking a name held by another category of the same company.
            string pcrit = "select * from tbl_headcategory where headcategoryname = '" + C.EscapeBackslash(ht.HeadBlockName) + "' and headcategory_pid <>" + ht.HeadBlock_Pid + " and company_fid="+Users.CompanyId;
            if (dtr.checkloginexist(pcrit, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Head category with same name already exists.", dtr.Err);
                return 0;
            }

            uni = "0844";
            string sql = "update tbl_headcategory set headcategoryname='" + C.EscapeBackslash(ht.HeadBlockName) + "' where headcategory_pid=" + ht.HeadBlock_Pid;
            int result = dtr.UpdateDB(sql, out dtr.Err);
            if (result > 0)
            {
                DisplayMessage.ShowMessage(1, "Head category was successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }
            return result;
        }

        public override int DeleteData(object HeadBlock2)
        {
            FieldNames.HeadBlock ht = (FieldNames.HeadBlock)HeadBlock2;

            uni = "0845";
            // Unlike the group delete, no reference check runs first; the row is removed by
            // headcategory_pid alone and the affected row count is returned.
            string sql = "delete from tbl_headcategory where headcategory_pid=" + ht.HeadBlock_Pid;
            int result = dtr.UpdateDB(sql, out dtr.Err);
            if (result > 0)
            {
                DisplayMessage.ShowMessage(1, "Head category was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            }
            return result;
        }

        public override DataTable SelectData(object o)
        {
            FieldNames.HeadBlock ht = (FieldNames.HeadBlock)o;
            string sql = "";
            // A HeadBlock_Pid of 0 lists every category of the company sorted by name. Any other
            // value selects the one row with that pid, which is quoted as text in the query and
            // has no company filter.
            if (ht.HeadBlock_Pid == 0)
            {
                uni = "0846";
                sql = "select * from tbl_headcategory where company_fid=" + Users.CompanyId + " order by headcategoryname";
            }
            else
            {
                uni = "0847";
                sql = "select * from tbl_headcategory where headcategory_pid = '" + ht.HeadBlock_Pid + "'";
            }

            return dtr.ExecuteDataTable(sql, out dtr.Err);
        }
    }
}
