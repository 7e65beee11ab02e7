/*
 * Manages the company's parties in tbl_party through MSDataTier, building SQL strings by
 * concatenation. SelectData either lists the company's parties by name or fetches one party by
 * key. Inserts and updates first reject a name already used by another party of the same company.
 * Deletes are refused while any asset sale row points at the party. Every outcome is reported
 * through DisplayMessage, and each failure detail includes the step code kept in uni.
 */
using System.Data;
using FieldNames;
using DAL;

namespace MsSqlDb
{
	public class MstParty : FamsData
	{
		private MSDataTier dtr = new MSDataTier();
        private string uni = "";
		public MstParty() { }

		public override DataTable SelectData(object o)
		{
            Party party = (Party)o;

            string mstrsql = "";

            // A zero key selects the company's whole party list sorted by name; any other key
            // fetches that one party without a company filter.
            if (party.Party_Pid == 0)
            {
                //--- populate combo
                uni = "0987";
                mstrsql = "select * from tbl_party where company_fid=" + Users.CompanyId + " order by partyname";
            }
            else
            {
                uni = "0988";
                mstrsql = "select * from tbl_party where party_pid = " + party.Party_Pid;
            }

            //--- execute select statement
            return dtr.ExecuteDataTable(mstrsql, out dtr.Err);
		}

        public override int InsertData(object party)
        {
            Party objParty = (Party)party;

            //--- Check for same Party Name
            uni = "0981";
            // Names must be unique per company; on a clash the method shows message type 2 and
            // returns 0 before inserting.
            string mSQL = "select * from tbl_party where partyname = '" + objParty.PartyName + "' and company_fid=" + Users.CompanyId;
            if (dtr.checkloginexist(mSQL, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Party with same name already exists.", dtr.Err);
                return 0;
            }

            uni = "0982";
            // The company comes from the logged-in user, not from the Party object, and every text
            // column is quoted as a string literal, pincode included.
            mSQL = "insert into tbl_party(partyname,company_fid,address,city,pincode,state,country,fax,contactno1,contactno2,mobileno,email,website)" +
                   "values('" + objParty.PartyName + "'," + Users.CompanyId + ",'" + objParty.Address + "','" + objParty.City + "','" + objParty.Pincode + "','" + objParty.State + "','" + objParty.Country + "','" +
                   objParty.Fax + "','" + objParty.ContactNo1 + "','" + objParty.ContactNo2 + "','" + objParty.MobileNo + "','" + objParty.Email + "','" + objParty.WebSite + "')";
            int ret = dtr.UpdateDB(mSQL, out dtr.Err);
            if (ret > 0)
            {
                DisplayMessage.ShowMessage(1, "Party was successfully created.", dtr.Err);
            }
            else
			{
			    DisplayMessage.ShowMessage(0,"There was an error while processing the request.","M" + Users.GPName + "I" + uni + dtr.Err);
			}
            return ret;
        }

        public override int UpdateData(object party1)
        {
            Party party = (Party)party1;

            //--- Check for same Party Name
            uni = "0983";
            // The party's own key is left out so that saving it unchanged does not count as a
            // duplicate of itself.
            string mSQL = "select * from tbl_party where partyname = '" + party.PartyName + "' and party_pid <> " + party.Party_Pid + " and company_fid=" + Users.CompanyId;
            if (dtr.checkloginexist(mSQL, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Party with same name already exists.", dtr.Err);
                return 0;
            }

            uni = "0984";
            // company_fid is not written, so an update never moves a party to another company.
            mSQL = " update tbl_party set partyname='" + party.PartyName + "',address = '" + party.Address + "',contactno1 = '" + party.ContactNo1 +
                "',contactno2 = '" + party.ContactNo2 + "',mobileno = '" + party.MobileNo + "',email = '" + party.Email + "',website = '" + party.WebSite + "',city = '" + party.City +
                "',pincode = '" + party.Pincode + "',state = '" + party.State + "',country = '" + party.Country + "',fax = '" + party.Fax + "'" +
                " where party_pid=" + party.Party_Pid;
            int ret = dtr.UpdateDB(mSQL, out dtr.Err);
            if (ret > 0)
            {
                DisplayMessage.ShowMessage(1, "Party was successfully updated.", dtr.Err);
            }
            else
			{
			    DisplayMessage.ShowMessage(0,"There was an error while processing the request.","M" + Users.GPName + "U" + uni + dtr.Err);
			}
            return ret;
        }

        public override int DeleteData(object party1)
        {
            Party party = (Party)party1;

            //--- check for Party existance
            uni = "0985";
            // Any tbl_assetsale row holding this party's key blocks the delete, so parties used in
            // sales stay in place.
            string mSQL = "SELECT t.party_fid FROM tbl_assetsale t where party_fid =" + party.Party_Pid;
            if (dtr.checkloginexist(mSQL, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Cannot delete party, it is in use.", dtr.Err);
                return 0;
            }

            uni = "0986";
            //--- delete data
            mSQL = "delete from tbl_party where party_pid= " + party.Party_Pid;
            int ret = dtr.UpdateDB(mSQL, out dtr.Err);
            if (ret > 0)
            {
                DisplayMessage.ShowMessage(1, "Party was successfully deleted.", dtr.Err);
            }
            else
			{
			    // The failure detail uses the letter D and the last step code; a delete refused at
			    // the check above returns 0 without reaching this message.
			    DisplayMessage.ShowMessage(0,"There was an error while processing the request.","M" + Users.GPName + "D" + uni + dtr.Err);
			}
            return ret;
        }
	}
}
