/*
 * Writes and reads an audit trail of record changes in a SQL Server table. InsertData turns a
 * hashtable of codes into a readable action text and a description. The description is either
 * fetched from the related record by a subquery or taken as given. One row is then inserted,
 * stamped with the current user, company and server time. SelectData lists the trail for one
 * record kind with user names, and DeleteData purges entries up to a date and reports the outcome
 * through DisplayMessage.
 */
using System;
using System.Collections;
using DAL;
using System.Data;
using Conversion;

namespace MsSqlDb
{
    public class TrackChanges : FamsData
    {
        MSDataTier dtr = new MSDataTier();

        /// <summary>
        /// Doubles single quotes so a value can sit inside a T-SQL string literal; null stays null.
        /// </summary>
        private static string Esc(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public override int InsertData(Object o)
        {
            string sqlCmd = "";
            Hashtable htData = (Hashtable)o;
            string modtype = "";
            // modnum picks the action text. Codes 01 to 03 describe the record named by typem, 04
            // to 06 describe a details entry with the asset code in modtype, and 07 uses modtype
            // verbatim. For example, 02 with typem Asset gives "Asset record is updated."; an
            // unknown code leaves the text empty.
            if (C.Str(htData["modnum"]) == "01")
            {
                modtype = C.Str(htData["typem"]) + " record is created.";

            }
            else if (C.Str(htData["modnum"]) == "02")
            {
                modtype = C.Str(htData["typem"]) + " record is updated.";
            }
            else if (C.Str(htData["modnum"]) == "03")
            {
                modtype = C.Str(htData["typem"]) + " record is deleted.";
            }
            else if (C.Str(htData["modnum"]) == "04")
            {
                modtype = "Details for " + C.Str(htData["typem"]) + " with assetcode " + C.Str(htData["modtype"]) + " is added.";
            }
            else if (C.Str(htData["modnum"]) == "05")
            {
                modtype = "Details for " + C.Str(htData["typem"]) + " with assetcode " + C.Str(htData["modtype"]) + " is deleted.";
            }
            else if (C.Str(htData["modnum"]) == "06")
            {
                modtype = "Details for " + C.Str(htData["typem"]) + " with assetcode " + C.Str(htData["modtype"]) + " is updated.";
            }
            else if (C.Str(htData["modnum"]) == "07")
            {
                modtype = C.Str(htData["modtype"]);
            }

            // For the named kinds, typename becomes a parenthesised scalar subquery that builds
            // the description from the row whose key is typeid. The case expressions substitute ''
            // or 'NA' because, under T-SQL's default null handling, a null operand makes the whole
            // + concatenation null.
            string typename = "";
            if (C.Str(htData["typename"]) == "Challan")
            {
                typename = "(select 'Challan No '+ case when (assetrelocationchallanno is null) then '' else assetrelocationchallanno  end   as name from tbl_assetrelocation,tbl_assetrelocationdetails where assetrelocation_pid=assetrelocation_fid and assetrelocationdetail_pid='" + Esc(C.Str(htData["typeid"])) + "' )";
            }
            else if (C.Str(htData["typename"]) == "AssetCode")
            {
                typename = "(select 'Asset Code  -' + case when (assetcode is null) then '' else assetcode  end  from tbl_assetdetails where assetdetail_pid='" + Esc(C.Str(htData["typeid"])) + "')";
            }
            else if (C.Str(htData["typename"]) == "DiscardDesc")
            {
                typename = "(select top 1 ('Discard date - '+case when (assetdiscarddate is null) then 'NA' else cast(assetdiscarddate as varchar)  end + ' Remarks - ' + case when (assetdiscardremarks is null) then '' else assetdiscardremarks  end) as disc from tbl_assetdiscard where assetdiscard_pid='" + Esc(C.Str(htData["typeid"])) + "')";
            }
            else if (C.Str(htData["typename"]) == "InsuranceDesc")
            {
                typename = "(select top 1 ('Doc No - '+case when (assetinsurancedocno is null) then 'NA' else assetinsurancedocno end)as assetinsurancedocno  from tbl_assetinsurance where assetinsurance_pid='" + Esc(C.Str(htData["typeid"])) + "' )";
            }
            else if (C.Str(htData["typename"]) == "VerificationDesc")
            {
                typename = "(SELECT top 1 ('Verification date - '+ case when (assetverificationdate is null) then 'NA' else cast(assetverificationdate as varchar)  end) FROM tbl_assetverification where  assetverification_pid='" + Esc(C.Str(htData["typeid"])) + "' )";
            }
            else if (C.Str(htData["typename"]) == "AmcDesc")
            {
                typename = "(select  top 1 ('Doc No -'+case when (amcdocno is null) then 'NA' else amcdocno end) as amcdocno from tbl_assetamc where assetamc_pid='" + Esc(C.Str(htData["typeid"])) + "')";
            }
            else if (C.Str(htData["typename"]) == "WriteOffDesc")
            {
                typename = "(SELECT top 1('Date - '+case when (assetwriteoffdate is null) then 'NA' else cast(assetwriteoffdate as varchar)  end + ' Remarks - '+case when (assetwriteoffremarks is null) then 'NA' else assetwriteoffremarks end) as des FROM tbl_assetwriteoff  where assetwriteoff_pid='" + Esc(C.Str(htData["typeid"])) + "' )";
            }
            else if (C.Str(htData["typename"]) == "SaleDesc")
            {
                typename = "(SELECT top 1 ('Sale Date - '+case when (assetsaledate is null) then 'NA' else cast(assetsaledate as varchar)  end+' Party Name - ' +case when (partyname is null) then 'NA' else partyname end) FROM tbl_assetsale,tbl_party where party_pid=party_fid  and assetsale_pid='" + Esc(C.Str(htData["typeid"])) + "' )";
            }
            else if (C.Str(htData["typename"]) == "MarketValuationDesc")
            {
                typename = "(SELECT top 1 ('Date - '+case when (assetmarketvaluationdate is null) then 'NA' else cast(assetmarketvaluationdate as varchar)  end+' Remarks - '+case when (assetmarketvaluationremarks is null) then 'NA' else assetmarketvaluationremarks end) FROM tbl_assetmarketvaluation where assetmarketvaluation_pid='" + Esc(C.Str(htData["typeid"])) + "' )";
            }
            else if (C.Str(htData["typename"]) == "Password")
            {
                typename = "(SELECT top 1('User name - '+ case when (fname is null) then 'NA' else fname end+' '+case when (lname is null) then 'NA' else lname end )as name FROM tbl_usermaster where user_id_pk='" + Esc(C.Str(htData["typeid"])) + "')";
            }
            else if (C.Str(htData["typename"]) == "RelocationDesc")
            {
                // Style 105 in convert formats the date as dd-mm-yyyy.
                typename = "(select ('Relocation Date - '+case when (assetrelocationdate is null) then 'NA' else convert(varchar,assetrelocationdate,105)  end+' Challan No - '+case when (assetrelocationchallanno is null) then 'NA' else assetrelocationchallanno end ) as modtype from tbl_assetrelocation where assetrelocation_pid='" + Esc(C.Str(htData["typeid"])) + "')";
            }
            else
            {
                // Any other value is placed into the statement unquoted, so the caller must pass a
                // valid SQL expression, such as an already quoted literal.
                typename = C.Str(htData["typename"]);
            }

            // A single-row select without a FROM feeds INSERT ... SELECT, so the server evaluates
            // the description subquery and getdate() in the same statement. If the subquery finds
            // no row, the stored description is null.
            string insertstr = "(select top 1 '" + C.Int(Users.UserId) + "' as user_fid,'" + Esc(C.Str(htData["parenttype"])) + "' as parenttype,'" + Esc(C.Str(htData["typem"])) + "' as typem," + typename + " as typename,getdate() as moddate,'" + Esc(modtype) + "' as modtype,'" + Users.CompanyId + "' company_fid) ";
            sqlCmd = "insert into tbl_trackchanges(user_fid,parenttype,typem,typename,moddate,modtype,company_fid)" + insertstr;

            return dtr.UpdateDB(sqlCmd, out dtr.Err);
        }

        /// <summary>
        /// Without a value key, only entries whose typem is empty are returned. The join to the
        /// user table supplies the username and a full name with NA for missing parts, and rows
        /// come oldest first.
        /// </summary>
        public override DataTable SelectData(Object o)
        {
            string sqlCmd = "";
            Hashtable htData = (Hashtable)o;
            if(htData["value"] != null)
            {
                sqlCmd = " select username, (case when (fname is null) then 'NA' else fname end + ' '+ case when (lname is null) then 'NA' else lname end ) as name, typename, moddate, modtype from tbl_trackchanges,tbl_usermaster where user_id_pk = user_fid and tbl_trackchanges.company_fid='" + Users.CompanyId + "' and typem = '"+ Esc(htData["value"].ToString()) +"' order by moddate;";
            }
            else
            {
                sqlCmd = " select username, (case when (fname is null) then 'NA' else fname end + ' '+ case when (lname is null) then 'NA' else lname end ) as name, typename, moddate, modtype from tbl_trackchanges,tbl_usermaster where user_id_pk = user_fid and tbl_trackchanges.company_fid='" + Users.CompanyId + "' and typem = '' order by moddate;";
            }
            return dtr.ExecuteDataTable(sqlCmd, out dtr.Err);
        }

        public override int DeleteData(Object o)
        {
            // o must be text of the form parenttype|typem|date with at least three parts, or
            // indexing trn throws. Every entry for that parenttype and typem dated on or before
            // the converted date is removed.
            string reason = o.ToString();
            string[] trn = reason.Split('|');
            string sqlCmd = "delete from tbl_trackchanges where moddate <= '" + MSDataTier.yymmdd(trn[2]) + "' and parenttype='" + Esc(trn[0]) + "' and typem='" + Esc(trn[1]) + "';";
            int d = dtr.UpdateDB(sqlCmd, out dtr.Err);
            // Zero rows deleted is reported with the same error message as a failure.
            if (d > 0)
            {
                DisplayMessage.ShowMessage(1, "Track changes was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", dtr.Err);
            }
            return d;
        }
    }
}
