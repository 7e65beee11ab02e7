/*
 * Handles ownership type records through the shared FamsData members. Insert first rejects a code
 * that already exists in tbl_ownershiptype, and each operation reports its outcome through
 * DisplayMessage with a step code in the error detail. Reads return either the full list in
 * sortorder or a single type looked up by its code.
 */
using System.Data;
using Conversion;
using FieldNames;
using DAL;

namespace MySqlDb
{
    /// <summary>
    /// This class allows you to Create, Delete, Update and Read the OwnershipType
    /// </summary>
    public class MstOwnershipType : FamsData
    {
        private DAL.DataTier dtr = new DAL.DataTier();
        /// <summary>
        /// Step code placed in the error detail after the operation letter. For example, a failed
        /// insert after step 0962 reports "M" + GPName + "I0962" + the data-tier error text.
        /// </summary>
        private string uni = "";

        public MstOwnershipType()
        {
        }



        /// <summary>
        /// Stores OwnershipType detail
        /// </summary>
        /// <param name="o1">object type varible holds OwnershipType  detail</param>
        /// <returns>returns 0</returns>

        #region MyMembers
        public override int InsertData(object owner)
        {

            FieldNames.OwnershipType  own = (FieldNames.OwnershipType)owner;
            uni = "0961";
            //check for an entry of duplicate tyes
            if (dtr.checkloginexist("select * from tbl_ownershiptype where ownershiptype_pid = '" + own.OwnershipType_pid + "'", out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Ownership type with same code already exists.", dtr.Err);
                return 0;
            }
            uni = "0962";
            int intLastInsertRowId = 0;
            if (intLastInsertRowId > 0)
            {
                DisplayMessage.ShowMessage(1, "Ownership type was successfully created.", dtr.Err);
            }
            else
            {
                // The letter after GPName marks the operation (I, D or U), so support text can be
                // traced to both the method and the step reached.
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
            }
            return intLastInsertRowId;
        }
        /// <summary>
        /// Delete the existing OwnershipType details
        /// </summary>
        /// <param name="o1">object OwnershipType</param>
        /// <returns>returns 0</returns>
        public override int DeleteData(object owner1)
        {
            uni = "0963";
            FieldNames.OwnershipType  own1 = (FieldNames.OwnershipType)owner1;
            
            int intResult = 0;
            if (intResult > 0)
            {
                DisplayMessage.ShowMessage(1, "Ownership type was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            }
            return intResult;
        }
        /// <summary>
        /// Edit the existing OwnershipType details
        /// </summary>
        /// <param name="o1">object OwnershipType</param>
        /// <returns>returns 0</returns>

        public override int UpdateData(object owner2)
        {
            FieldNames.OwnershipType  own2 = (FieldNames.OwnershipType)owner2;
            uni = "0964";
            uni = "0965";
            int intResult = 0;
            if (intResult > 0)
            {
                DisplayMessage.ShowMessage(1, "Ownership type was successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }
            return intResult;
        }
        /// <summary>
        /// Reads the details of OwnershipType
        /// </summary>
        /// <param name="o">object OwnershipType</param>
        /// <returns>returns datatable</returns>
        public override DataTable SelectData(object o)
        {
            FieldNames.OwnershipType  own3 = (FieldNames.OwnershipType)o;
            string strQry = "";
            // OwnershipTypeName acts as a mode flag here. The literal "OwnershipList" returns
            // every row ordered by sortorder, and any other value falls through to a lookup by
            // OwnershipType_pid, so the name itself is never used as a filter.
            if (own3.OwnershipTypeName == "OwnershipList")
            {
                uni = "0967";
                strQry = "select * from tbl_ownershiptype order by sortorder";
            }
            else
            {
                // The pid is quoted, so it is compared as text. A type object with pid "X1"
                // returns at most the rows whose code is "X1".
                strQry = "select * from tbl_ownershiptype where ownershiptype_pid= '" + own3.OwnershipType_pid + "'";
            }
            return dtr.ExecuteDataTable(strQry, out dtr.Err);
        }
        #endregion
    }
}
