/*
 * Implements FamsData for custodian records by turning a FieldNames.Custodian into SQL text that
 * runs through a DAL.MSDataTier instance. Insert and update first run a duplicate-name lookup
 * scoped to Users.CompanyId, delete first checks tbl_assets for references, and each write reports
 * success or failure through DisplayMessage.ShowMessage. Before each query the method stores a
 * short code in uni; that code is folded into the error message so a failure can be traced to the
 * exact step.
 */
using System.Linq;
using static DisplayMessage;
using System.Web;
using System.Data;

namespace MsSqlDb
{
    public class MstCustodian : FamsData
    {
        /// <summary>
        /// There is one data tier per instance; its Err field receives the error text from each
        /// call and is passed on to every message.
        /// </summary>
        DAL.MSDataTier Dtr = new DAL.MSDataTier();
        string uni = "";

        public MstCustodian()
        {
        }

        /// <summary>
        /// Returns 0 either when the name already exists or when the insert affects no rows, and
        /// shows a different message in each case; otherwise it returns the UpdateDB result.
        /// </summary>
        public override int InsertData(object o)
        {
            FieldNames.Custodian cust = (FieldNames.Custodian)o;

            //To check if a custodian with the same name already exists
            uni = "0781";
            string chkcustdesc = "select * from tbl_custodian where custodianname = '" + cust.CustodianName + "' and company_fid=" + Users.CompanyId ;
            // A true result is treated as the name being taken and stops the method before any
            // insert.
            if (Dtr.checkloginexist(chkcustdesc, out Dtr.Err))
            {
                DisplayMessage.ShowMessage(ResourceType.Warning, "Custodian with same name already exists.", Dtr.Err);
                return 0;
            }

            uni = "0782";
            // Company_fid comes from Users.CompanyId, not from the Custodian object, so the new
            // row always belongs to the current user's company.
            string qry = "insert into tbl_custodian(custodianname,company_fid,address,city,pincode,state,country,fax,contactno1,contactno2,mobileno,email,website) values('" +
                cust.CustodianName + "'," +
                Users.CompanyId + ",'" +
                cust.Address + "','" +
                cust.City + "','" +
                cust.Pincode + "','" +
                cust.State + "','" +
                cust.Country + "','" +
                cust.Fax + "','" +
                cust.ContactNo1 + "','" +
                cust.ContactNo2 + "','" +
                cust.MobileNo + "','" +
                cust.Email + "','" +
                cust.WebSite + "')";

            int Qry = Dtr.UpdateDB(qry,out Dtr.Err);
            if (Qry > 0)
            {
                DisplayMessage.ShowMessage(ResourceType.Success, "Custodian was successfully created.", Dtr.Err);
            }
            else
            {
                int MessageType = (int)DisplayMessage.ResourceType.ErrorEncountered;
                string Message = "There was an error while processing the request.";
                // The error text is comma-separated: M, the GPName, the operation letter I, the
                // step code and the data tier error, for example M,name,I,0782,error text.
                string ErrMSG = "M" + "," + Users.GPName + "," + "I" + "," + uni + "," + Dtr.Err;
                DisplayMessage.ShowMessage((DisplayMessage.ResourceType)MessageType, Message, ErrMSG);
            }
            return Qry;
        }

        public override int DeleteData(object o)
        {
            FieldNames.Custodian cust = (FieldNames.Custodian)o;

            //To check if the resource is in use or not 
            uni = "0783";
            // Any tbl_assets row that points at this custodian blocks the delete, so custodians
            // still assigned to assets are not removed here.
            string chckiscusty = "SELECT custodian_fid FROM tbl_assets where custodian_fid = " + cust.Custodian_Pid;
            if (Dtr.checkloginexist(chckiscusty, out Dtr.Err))
            {
                DisplayMessage.ShowMessage(ResourceType.Warning, "Cannot delete custodian, it is in use", Dtr.Err);
                return 0;
            }

            uni = "0784";
            string qry = "delete from tbl_custodian where custodian_pid = " + cust.Custodian_Pid;

            int Qry = Dtr.UpdateDB(qry, out Dtr.Err);
            if (Qry > 0)
            {
                DisplayMessage.ShowMessage(ResourceType.Success, "Custodian was successfully deleted.", Dtr.Err);
            }
            else
            {
                int MessageType = (int)DisplayMessage.ResourceType.ErrorEncountered;
                string Message = "There was an error while processing the request.";
                string ErrMSG = "M" + "," + Users.GPName + "," + "D" + "," + uni + "," + Dtr.Err;
                DisplayMessage.ShowMessage((DisplayMessage.ResourceType)MessageType, Message, ErrMSG);
            }
            return Qry;
        }

        public override int UpdateData(object o)
        {
            FieldNames.Custodian cust = (FieldNames.Custodian)o;
            uni = "0785";
            // Excluding the custodian's own pid lets a record keep its current name: when
            // custodian 12 is saved under its existing name, the lookup finds no other row and the
            // update goes ahead.
            string Check = "select * from tbl_custodian where custodianname = '" + cust.CustodianName
                            + "' and custodian_pid <> " + cust.Custodian_Pid + " and company_fid=" + Users.CompanyId;
            if (Dtr.checkloginexist(Check, out Dtr.Err))
            {
                DisplayMessage.ShowMessage(ResourceType.Warning, "Custodian with same name already exists.", Dtr.Err);
                return 0;
            }

            uni = "0786";
            // Company_fid is not part of the update, so an update never moves a custodian to
            // another company.
            string qry = "update tbl_custodian set custodianname = '" + cust.CustodianName + "',address = '" + cust.Address +
                         "',contactno1 = '" + cust.ContactNo1 + "',contactno2 = '" + cust.ContactNo2 + "',mobileno = '" +
                         cust.MobileNo  + "',email = '" + cust.Email + "',website = '" + cust.WebSite + "',city = '" + cust.City +
                         "',pincode = '" + cust.Pincode + "',state = '" + cust.State + "',country = '" + cust.Country + 
                         "',fax = '" + cust.Fax + "' where custodian_pid = " + cust.Custodian_Pid;

            int Qry = Dtr.UpdateDB(qry, out Dtr.Err);
            if (Qry > 0)
            {
                DisplayMessage.ShowMessage(ResourceType.Success, "Custodian was successfully updated.", Dtr.Err);
            }
            else
            {
                int MessageType = (int)DisplayMessage.ResourceType.ErrorEncountered;
                string Message = "There was an error while processing the request.";
                string ErrMSG = "M" + "," + Users.GPName + "," + "U" + "," + uni + "," + Dtr.Err;
                DisplayMessage.ShowMessage((DisplayMessage.ResourceType)MessageType, Message, ErrMSG);
            }
            return Qry;
        }

        public override DataTable SelectData(object o)
        {
            FieldNames.Custodian cust = (FieldNames.Custodian)o;
            string qry = "";

            // A pid of 0 lists every custodian of the current company, ordered by name; any other
            // pid fetches that single row with no company filter.
            if (cust.Custodian_Pid == 0)
            {
                uni = "0787";
                qry = "select * from tbl_custodian where company_fid=" + Users.CompanyId + " order by custodianname";
            }
            else
            {
                uni = "0788";
                qry = "select * from tbl_custodian where custodian_pid = " + cust.Custodian_Pid;
            }

            return Dtr.ExecuteDataTable(qry, out Dtr.Err);
        }

    }
}
