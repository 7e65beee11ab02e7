/*
 * Reads and writes insurance authority records and reads ownership-type records, each through a
 * FamsData subclass whose overrides take an untyped object and cast it to a FieldNames type. The
 * insurance authority write methods build SQL text, run a guard query through checkloginexist, and
 * then run the write through UpdateDB. They report the outcome through DisplayMessage.ShowMessage
 * with 1 on success, 0 on a failed write and 2 when the guard refuses. Each method sets the step
 * code in uni before each database call, so error detail can show where it stopped. Insurance
 * authority names are unique per Users.CompanyId, and listings are filtered by it.
 */
using System;
using System.Data;
using Conversion;
using FieldNames;
using DAL;

namespace MsSqlDb
{

    /// <summary>
    /// This class allows you to Create, Update, Read, Delete the InsuranceAuthority
    /// </summary>
    public class MstInsuranceAuthority : FamsData
    {
        /// <summary>
        /// One data-tier instance serves every method of this object, and each call writes its
        /// error text into the shared dtr.Err, which the next message then shows.
        /// </summary>
        private DAL.MSDataTier dtr = new DAL.MSDataTier();
        /// <summary>
        /// Step code for the current database call, written into error detail as "M" + Users.GPName
        /// + a letter (I, U or D) + uni. For example, a failed insert writes "M" + GPName + "I0862"
        /// followed by dtr.Err.
        /// </summary>
        private string uni = "";

        public MstInsuranceAuthority()
        { }

        /// <summary>
        /// Turns each field into SQL literal text, and a null field becomes '' in the statement.
        /// Values are pasted in as they are, so a quote inside a value changes the SQL text.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? "" : value.ToString();
        }


        /// <summary>
        /// Stores InsuranceAuthority detail
        /// </summary>
        /// <param name="o">object type varible holds InsuranceAuthority detail</param>
        /// <returns>returns 1, 0, 2</returns>
        #region MyMembers
        public override int InsertData(object o)
        {

            // The cast throws InvalidCastException for any other type. A null o passes the cast
            // and then fails at the first property read.
            FieldNames.InsuranceAuthority  mInsAuthority1 = (FieldNames.InsuranceAuthority)o;

            uni = "0861";
            //check for an entry of duplicate types
            if (dtr.checkloginexist("select * from tbl_insuranceauthority where insuranceauthorityname = '" + SqlText(mInsAuthority1.InsuranceAuthorityName) + "' and company_fid=" + Users.CompanyId + "", out dtr.Err))
            {
                // A row with the same name in the current company already exists. The method shows
                // status 2 and returns 0 without inserting, so callers cannot tell this apart from
                // a failed insert by the return value alone.
                DisplayMessage.ShowMessage(2, "Insurance authority with same name already exists.", dtr.Err);
                return 0;
            }
            uni = "0862";
            String mInsFields1 = "insert into tbl_insuranceauthority(insuranceauthorityname,company_fid," +
            "address,city,pincode,state,country,fax,contactno1,contactno2,mobileno,email,website)" +
            " values('" + SqlText(mInsAuthority1.InsuranceAuthorityName) + "'," + Users.CompanyId + ",'" + SqlText(mInsAuthority1.Address) + "','" + SqlText(mInsAuthority1.City) + "','" + SqlText(mInsAuthority1.Pincode) + "'" +
            ",'" + SqlText(mInsAuthority1.State) + "','" + SqlText(mInsAuthority1.Country) + "','" + SqlText(mInsAuthority1.Fax) + "'" +
            ",'" + SqlText(mInsAuthority1.ContactNo1) + "','" + SqlText(mInsAuthority1.ContactNo2) + "','" + SqlText(mInsAuthority1.MobileNo) + "'" +
            ",'" + SqlText(mInsAuthority1.Email) + "','" + SqlText(mInsAuthority1.WebSite) + "')";
            // The count from UpdateDB is returned unchanged, and only a value above 0 counts as
            // success.
            int intResult = dtr.UpdateDB(mInsFields1, out dtr.Err);
            if (intResult > 0)
            {
                DisplayMessage.ShowMessage(1, "Insurance authority was successfully created.", Users.GPName + dtr.Err);
            }
            else
            {
                // The detail carries the "I" letter and step code 0862, so the message points to
                // the insert statement rather than the duplicate check.
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
            }
            return intResult;
        }

        /// <summary>
        /// Edit the existing InsuranceAuthority  details
        /// </summary>
        /// <param name="o">object InsuranceAuthority</param>
        /// <returns>returns 1, 0, 2</returns>
        public override int UpdateData(object o)
        {
            FieldNames.InsuranceAuthority mInsAuthority1 = (FieldNames.InsuranceAuthority)o;
            uni = "0863";
            // The pid <> clause leaves out the row being edited, so saving a record under its own
            // name passes. Another row of the same company with that name blocks the update.
            if (dtr.checkloginexist("select * from tbl_insuranceauthority where insuranceauthorityname = '" + SqlText(mInsAuthority1.InsuranceAuthorityName) + "' and insuranceauthority_pid <>" + mInsAuthority1.InsuranceAuthority_Pid + " and company_fid=" + Users.CompanyId + "", out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Insurance authority with same name already exists.", dtr.Err);
                return 0;
            }
            uni = "0864";
            // The WHERE clause uses only the pid and company_fid is not set, so the row keeps the
            // company it was created under.
            String mInsFields1 = "update tbl_insuranceauthority set insuranceauthorityname = '" + SqlText(mInsAuthority1.InsuranceAuthorityName) + "'," +
                "address = '" + SqlText(mInsAuthority1.Address) + "',contactno1 = '" + SqlText(mInsAuthority1.ContactNo1) + "'," +
                "contactno2 = '" + SqlText(mInsAuthority1.ContactNo2) + "',mobileno = '" + SqlText(mInsAuthority1.MobileNo) + "'," +
                "email = '" + SqlText(mInsAuthority1.Email) + "',website = '" + SqlText(mInsAuthority1.WebSite) + "',city = '" + SqlText(mInsAuthority1.City) + "',pincode = '" + SqlText(mInsAuthority1.Pincode) + "',state = '" + SqlText(mInsAuthority1.State) + "',country = '" + SqlText(mInsAuthority1.Country) + "',fax = '" + SqlText(mInsAuthority1.Fax) + "' where insuranceauthority_pid = " + mInsAuthority1.InsuranceAuthority_Pid + "";
            // The same result rule as insert applies: a count of 0, for example from a pid that
            // matches no row, is shown as an error with step code 0864.
            int intResult = dtr.UpdateDB(mInsFields1, out dtr.Err);
            if (intResult > 0)
            {
                DisplayMessage.ShowMessage(1, "Insurance authority was successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }
            return intResult;
        }
        /// <summary>
        /// Delete the existing InsuranceAuthority  details
        /// </summary>
        /// <param name="o">object InsuranceAuthority</param>
        /// <returns>returns 1, 0,2</returns>
        public override int DeleteData(object o)
        {
            uni = "0865";
            FieldNames.InsuranceAuthority  mInsAuthority1 = (FieldNames.InsuranceAuthority)o;
            // Any row in tbl_assetinsurance that points at this pid blocks the delete, whatever
            // the company. This keeps asset insurance rows from pointing at a missing authority.
            string strQry = "SELECT insuranceauthority_fid FROM tbl_assetinsurance where insuranceauthority_fid =" + mInsAuthority1.InsuranceAuthority_Pid;
            if (dtr.checkloginexist(strQry, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Cannot delete insurance authority, it is in use.", dtr.Err);
                return 0;
            }
            uni = "0866";
            // The delete runs only after the reference check finds nothing, and it matches by pid
            // alone.
            int intResult = dtr.UpdateDB("delete from tbl_insuranceauthority where insuranceauthority_pid = " + mInsAuthority1.InsuranceAuthority_Pid + "", out dtr.Err);
            if (intResult > 0)
            {
                DisplayMessage.ShowMessage(1, "Insurance authority was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            }
            return intResult;
        }
        /// <summary>
        /// Reads the details of  InsuranceAuthority
        /// </summary>
        /// <param name="o">object InsuranceAuthority</param>
        /// <returns>returns datatable</returns>
        public override DataTable SelectData(object o)
        {
            FieldNames.InsuranceAuthority  mInsAuthority1 = (FieldNames.InsuranceAuthority)o;
            string strQry = "";
            // A pid of 0 selects the list mode: every authority of the current company, sorted by
            // name. Any other pid fetches that single row without a company filter.
            if (mInsAuthority1.InsuranceAuthority_Pid == 0)
            {
                uni = "0867";
                strQry = "select * from tbl_insuranceauthority  where company_fid=" + Users.CompanyId + " order by insuranceauthorityname";
            }
            else
            {
                uni = "0868";
                strQry = "select * from tbl_insuranceauthority where insuranceauthority_pid = " + mInsAuthority1.InsuranceAuthority_Pid + "";
            }
            // No message is shown here, and any error text is left in dtr.Err for the caller to
            // read.
            return dtr.ExecuteDataTable(strQry, out dtr.Err);
        }
        #endregion
    }




    /// <summary>
    /// Ownership-type counterpart built on the same FamsData overrides, the same shared data tier
    /// and the same step-code scheme, with codes in the 096x range.
    /// </summary>
    public class MstOwnershipType : FamsData
    {
        private DAL.MSDataTier dtr = new DAL.MSDataTier();
        private string uni = "";
        public MstOwnershipType()
        {
        }

        public override int InsertData(object owner)
        {

            FieldNames.OwnershipType own = (FieldNames.OwnershipType)owner;
            uni = "0961";
            //check for an entry of duplicate tyes
            if (dtr.checkloginexist("select * from tbl_ownershiptype where ownershiptype_pid = " + own.OwnershipType_pid + "", out dtr.Err))
            {
                // The duplicate test matches on the primary key value given in the object, not on
                // a name.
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
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
            }


            return intLastInsertRowId;
        }

        public override int DeleteData(object owner1)
        {
            uni = "0963";
            FieldNames.OwnershipType own1 = (FieldNames.OwnershipType)owner1;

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

        public override int UpdateData(object owner2)
        {
            FieldNames.OwnershipType own2 = (FieldNames.OwnershipType)owner2;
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

        public override DataTable SelectData(object o)
        {
            FieldNames.OwnershipType own3 = (FieldNames.OwnershipType)o;
            string strQry = "";
            uni = "0967";
            // Returns all ownership types across companies, ordered by the sortorder column
            // instead of by name.
            strQry = "select * from tbl_ownershiptype order by sortorder";
            return dtr.ExecuteDataTable(strQry, out dtr.Err);
        }
    }
}
