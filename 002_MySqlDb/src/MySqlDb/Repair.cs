/*
 * Runs maintenance on the MySQL schema through a DataTier instance, with the task chosen by the
 * string passed to the FamsData overrides. SelectData lists the indexed columns of the current
 * database, and InsertData runs a statement carried after a pipe. UpdateData's "PreRepair" key
 * does a column probe and drops a view, while "RecreateBalances" rebuilds the balances view. The
 * "Repair" key runs a long fixed sequence: company-scoped data fixes, schema changes, reseeding of
 * lookup tables, delete_incorrect_date for orphaned or zero-date rows, and Repair_V3_0 for a
 * restructuring logged in tbl_changelog. Each statement's error text goes into dtr.Err and is
 * overwritten by the next call, so a failing step does not stop later ones.
 */
using System;
using System.Data;
using Conversion;

namespace MySqlDb
{
    public class Repair : FamsData
    {
        /// <summary>
        /// Shared by every method. The out arguments write into its own Err field, which several
        /// steps read right after a call.
        /// </summary>
        DAL.DataTier dtr = new DAL.DataTier();
        public Repair() { }

        public override DataTable SelectData(Object o)
        {
            // The value of C.Str(o) is compared with fixed keys. Any other key returns null, not
            // an empty table.
            if (C.Str(o) == "GetIndexForDatabase")
            {
                // information_schema.STATISTICS has one row per column per index, so a column in
                // several indexes appears once for each.
                string sql = "SELECT column_name,table_name FROM information_schema.STATISTICS where table_schema='" + Users.DatabaseName + "';";
                return dtr.ExecuteDataTable(sql, out dtr.Err);
            }
            
            return null;
        }

        public override int InsertData(Object o)
        {
            string oString = C.Str(o);
            // Expects "UpdateIndexForDatabase|statement". Only the second pipe segment is run, so
            // any text after a further pipe is dropped. Other headers return 0 without touching
            // the database.
            string header = oString.Split('|')[0];
            if (header == "UpdateIndexForDatabase")
            {
                string query = oString.Split('|')[1];
                return dtr.UpdateDB(query, out dtr.Err);
            }
            return 0;
        }
        public override int UpdateData(Object o)
        {
            string sql = "";
            if (C.Str(o) == "PreRepair")
            {
                // The scalar result is ignored. All that matters is whether the error text left in
                // dtr.Err names the itbookdetails column.
                sql = "select itbookdetails from tbl_company";
                dtr.GetExecuteScalar(sql, out dtr.Err);

                if (dtr.Err.ToLower().Contains("itbookdetails"))
                {
                    // Runs only in that case, zeroing accdep on book1 cost rows.
                    sql = "update tbl_assetcost set accdep=0 where book_fid='book1'";
                    dtr.UpdateDB(sql, out dtr.Err);
                }

                // Runs every time; "if exists" keeps it from failing when the view is already
                // gone.
                sql = "drop view if exists tbl_assetdetailbalancesview;";
                dtr.UpdateDB(sql, out dtr.Err);
            }
            else if (C.Str(o) == "Repair")
            {
                // The batch below is built only when the company id, passed through C.Int, is
                // above zero. Otherwise sql stays empty, the check further down skips it, and the
                // later steps still run.
                if (C.Int(Users.CompanyId) > 0)
                {
                    sql = "select count(subperiod_pid) from tbl_subperiods where company_fid=" + Users.CompanyId;
                    // The subperiod count is read here but tested further down. No database call
                    // happens in between, so dtr.Err at that test still belongs to this query.
                    Object ret = dtr.GetExecuteScalar(sql, out dtr.Err);

                    // Each insert selects from the table it fills, using NOT EXISTS and LIMIT 1,
                    // so it adds at most one row and only when the id is absent. If that table has
                    // no rows at all, the SELECT returns nothing and nothing is added.
                    sql = "insert into tbl_inwardtypes(inwardtype_pid, inwardtypename, sortorder) select 'forex','Forex Fluctuation',3 from tbl_inwardtypes where not exists(select * from tbl_inwardtypes where  inwardtype_pid='forex') limit 1";
                    sql += ";insert into tbl_assettypes(assettype_pid, assettypename,  sortorder) select 'ind','Independent',2 from tbl_assettypes where not exists(select * from tbl_assettypes where assettype_pid='ind') limit 1";
                    // Fixed sort order for the current company: head 1, ind 2, dependent 3, other
                    // 4, wip 5.
                    sql += ";update tbl_assettypes set sortorder=1 where assettype_pid='head' and company_fid=" + Users.CompanyId;
                    sql += ";update tbl_assettypes set sortorder=2 where assettype_pid='ind' and company_fid=" + Users.CompanyId;
                    sql += ";update tbl_assettypes set sortorder=3 where assettype_pid='dependent' and company_fid=" + Users.CompanyId;
                    sql += ";update tbl_assettypes set sortorder=4 where assettype_pid='other' and company_fid=" + Users.CompanyId;
                    sql += ";update tbl_assettypes set sortorder=5 where assettype_pid='wip' and company_fid=" + Users.CompanyId;
                    // Dependent or other assets with no parent (null, empty or 0) become head
                    // assets.
                    sql += ";update tbl_assetdetails set assettype_fid = 'head' where (assettype_fid='dependent' or assettype_fid ='other') and (parentid is null or parentid='' or parentid=0) and company_fid=" + Users.CompanyId;
                    // Fills assetcodenodate from assetcode where it is null or empty; the next
                    // statement sets a null default180 to 1.
                    sql += ";update tbl_assetdetails set assetcodenodate=assetcode where ifnull(assetcodenodate,'')=''";
                    sql += ";update tbl_assetrates set default180=1 where default180 is null";
                    // Points each sale-based retrospective row at the period and subperiod, of the
                    // same book and company, whose date ranges contain the sale date. The next
                    // statement does the same for discards, using the discard date.
                    sql += @"; update tbl_retrospectivedata
                                inner join tbl_retrospectivedataview on tbl_retrospectivedataview.retrospective_pid=tbl_retrospectivedata.retrospective_pid
                                inner join tbl_periods on tbl_periods.book_fid=tbl_retrospectivedataview.book_fid
                                inner join tbl_subperiods on tbl_subperiods.period_fid = tbl_periods.period_pid
                                inner join tbl_assetsaledetails on tbl_retrospectivedataview.rcd_fid=assetsaledetail_pid
                                inner join tbl_assetsale on assetsale_pid=assetsale_fid
                                and assetsaledate >= tbl_periods.periodfrom  and assetsaledate<=tbl_periods.periodto
                                and assetsaledate >= tbl_subperiods.subperiodfrom  and assetsaledate<=tbl_subperiods.subperiodto
                                and tbl_periods.company_fid=tbl_retrospectivedataview.company_fid
                                and tbl_subperiods.company_fid=tbl_periods.company_fid
                                set tbl_retrospectivedata.period_fid=tbl_periods.period_pid,
                                tbl_retrospectivedata.subperiod_fid=tbl_subperiods.subperiod_pid where tbl_retrospectivedata.company_fid=" + Users.CompanyId;
                    sql += @"; update tbl_retrospectivedata
                            inner join tbl_retrospectivedataview on tbl_retrospectivedataview.retrospective_pid=tbl_retrospectivedata.retrospective_pid
                            inner join tbl_periods on tbl_periods.book_fid=tbl_retrospectivedataview.book_fid
                            inner join tbl_subperiods on tbl_subperiods.period_fid = tbl_periods.period_pid
                            inner join tbl_assetdiscarddetails on tbl_retrospectivedataview.rcd_fid=assetdiscarddetail_pid
                            inner join tbl_assetdiscard on assetdiscard_pid=assetdiscard_fid
                            and assetdiscarddate >= tbl_periods.periodfrom  and assetdiscarddate<=tbl_periods.periodto
                            and assetdiscarddate >= tbl_subperiods.subperiodfrom  and assetdiscarddate<=tbl_subperiods.subperiodto
                            and tbl_periods.company_fid=tbl_retrospectivedataview.company_fid
                            and tbl_subperiods.company_fid=tbl_periods.company_fid
                            set tbl_retrospectivedata.period_fid=tbl_periods.period_pid,
                            tbl_retrospectivedata.subperiod_fid=tbl_subperiods.subperiod_pid where tbl_retrospectivedata.company_fid=" + Users.CompanyId;

                    // Runs only when the company has no subperiods and the count query gave no
                    // error. Each period of every book except book1 gets one subperiod with the
                    // same from and to dates. Balance rows are then linked to the subperiod that
                    // starts on their period's start.
                    if (C.Int(ret) <= 0 && C.IsEmpty(dtr.Err))
                    {
                        sql += ";insert into tbl_subperiods(period_fid, subperiodto, subperiodfrom, company_fid) select period_pid, periodto,periodfrom," + Users.CompanyId + " from tbl_periods where book_fid <> 'book1' and company_fid = " + Users.CompanyId;
                        sql += ";update tbl_assetdetailbalances join tbl_periods on period_pid=tbl_assetdetailbalances.period_fid join tbl_subperiods on period_pid=tbl_subperiods.period_fid and periodfrom=subperiodfrom set subperiod_fid=subperiod_pid where tbl_assetdetailbalances.company_fid=" + Users.CompanyId;
                    }
                    // Removes this company's retrospective rows whose sale or discard detail no
                    // longer exists.
                    sql += ";delete from tbl_retrospectivedata where rcdtype='SALE' and rcd_fid not in (select assetsaledetail_pid from tbl_assetsaledetails) and company_fid=" + Users.CompanyId;
                    sql += ";delete from tbl_retrospectivedata where rcdtype='DISCARD' and rcd_fid not in (select assetdiscarddetail_pid from tbl_assetdiscarddetails) and company_fid=" + Users.CompanyId;
                }
                // Empty only when the company-id check failed.
                if (sql != "")
                {
                    dtr.UpdateDB(sql, out dtr.Err);
                }
                sql = "ALTER TABLE tbl_assetamc DROP COLUMN dfgdfg";
                dtr.UpdateDB(sql, out dtr.Err);

                // First deletes image rows with no company. It then copies the five image columns
                // of asset details missing from tbl_assetimage, and finally clears those columns
                // on every asset detail, so copying must come before clearing.
                sql = @"delete from tbl_assetimage where ifnull(company_fid,0)=0;insert into  tbl_assetimage(assetdetail_fid,company_fid,image1,image2,image3,image4,image5)
                    select assetdetail_pid,company_fid,image1,image2,image3,image4,image5 from tbl_assetdetails 
                    where (image1 is not null or image2 is not null or image3 is not null or image4 is not null or image5 is not null) 
                    and assetdetail_pid not in (select assetdetail_fid from tbl_assetimage);update tbl_assetdetails set image1=null,image2=null,image3=null,image4=null,image5=null";

                dtr.UpdateDB(sql, out dtr.Err);


                // Replaces all reminder types with seven fixed rows, ids 1 to 7.
                sql = @"delete from tbl_remindermaster;
                 INSERT INTO `tbl_remindermaster` (`remindermaster_pid`,`remindermaster_name`) VALUES 
                 (1,'Expiry of AMC'),
                 (2,'Expiry of Insurance'),
                 (3,'Expiry of Warranty'),
                 (4,'Miscellaneous'),
                 (5,'Ending Of Lease'),
                 (6,'Expiry Of Asset'),
                 (7,'Excise Certificate Pending')";
                dtr.UpdateDB(sql, out dtr.Err);

                // If a column change fails, for instance because it was already applied, the error
                // only lands in dtr.Err. Nothing reads it before the next call overwrites it.
                sql = @"ALTER TABLE tbl_company MODIFY COLUMN prefix VARCHAR(255);                      
                      ALTER TABLE tbl_company MODIFY COLUMN suffix VARCHAR(255)";
                dtr.UpdateDB(sql, out dtr.Err);

                sql = @"ALTER TABLE tbl_assetverificationdetail ADD COLUMN notverified bit;;                      
                      ALTER TABLE tbl_assetverificationdetail ADD COLUMN assetcode_notfound varchar(250);";
                dtr.UpdateDB(sql, out dtr.Err);

                sql = @"alter table tbl_company add enablecurrency int null;
                        alter table tbl_assetcost add currency_fid int null;
                        alter table tbl_assetcost add astvalue double null;
                        alter table tbl_assetcost add astexrate double null;";
                dtr.UpdateDB(sql, out dtr.Err);
                
                // The truncate is only part of the batch, so it runs together with the inserts
                // after categorynature.xml is read. Any exception in this block is caught and
                // discarded, leaving the table as it was, and the later steps still run.
                sql = " TRUNCATE TABLE tbl_categorynature; ";
                try
                {
                    DataTable dt = new DataTable();
                    // The path is resolved through HttpContext.Current, so this needs a current
                    // web request; without one the access throws and the step is skipped.
                    dt.ReadXml(System.Web.HttpContext.Current.Server.MapPath("categorynature.xml"));
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        DataRow dr = dt.Rows[i];
                        // One insert per XML row, each ending in ";". nature and subnature pass
                        // through C.StrDBSafe before quoting, and usefullife through C.Int.
                        sql = sql + " insert into tbl_categorynature(nature, subnature, usefullife) " +
                            " values('" + C.StrDBSafe(dr["nature"]) +
                            "','" + C.StrDBSafe(dr["subnature"]) +
                            "'," + C.Int(dr["usefullife"]) +
                            ");";
                    }

                    // Strips the trailing ";" of the last insert. With no XML rows the string ends
                    // in a space, so nothing is trimmed and only the truncate runs.
                    sql = sql.Trim(';');
                    dtr.UpdateDB(sql, out dtr.Err);
                }
                catch (Exception ex) { }

                try
                {
                    // Letter types are cut down to the single informtoassetuser row.
                    sql = " delete from tbl_lettertype ; ";
                    sql = sql + " insert into tbl_lettertype(lettertype_pid,lettertypename)values ('informtoassetuser','Inform to Asset User') ;";
                    dtr.UpdateDB(sql, out dtr.Err);
                }
                catch (Exception ex) { }
                try
                {
                    // Adds DDBM, or on a duplicate key sets its system name back to DDBM, so
                    // running it again is harmless.
                    sql = "INSERT INTO tbl_depreciationmethods (depmethod_pid, systemdepmethodname) VALUES('DDBM','DDBM') ON DUPLICATE KEY UPDATE systemdepmethodname='DDBM' ;";
                    dtr.UpdateDB(sql, out dtr.Err);
                }
                catch (Exception ex) { }

                // Both run on every Repair call after all the steps above; Repair_V3_0 decides for
                // itself whether its batch runs.
                delete_incorrect_date();
                Repair_V3_0();
            }
            else if (C.Str(o) == "RecreateBalances")
            {
                // The SQL comes from Depreciation.FillAssetdetailsBalancesView with empty and zero
                // arguments and is run as one batch.
                sql = Depreciation.FillAssetdetailsBalancesView("", 0, 0, "");
                dtr.UpdateDB(sql, out dtr.Err);
            }
            // Returns 1 for every key, including unknown ones and failed statements.
            return 1;
        }

        /// <summary>
        /// Removes rows pointing at periods or subperiods that no longer exist. It also removes
        /// Book2 to Book4 balance rows whose subperiod belongs to another book, retrospective rows
        /// whose source record is gone, and balance-view rows with no matching balance row, and it
        /// sets zero dates to null. Orphan subperiods are deleted first, so the later subperiod
        /// checks see only subperiods of existing periods.
        /// </summary>
        public void delete_incorrect_date()
        {
            string sql = @"delete from tbl_subperiods where period_fid not in (select period_pid from tbl_periods);
                delete from tbl_assetdetailbalances where subperiod_fid not in (select subperiod_pid from tbl_subperiods);
                delete from tbl_assetdetailbalancesview where subperiod_fid not in (select subperiod_pid from tbl_subperiods);
                delete from tbl_retrochangemaster where subperiod_fid not in (select subperiod_pid from tbl_subperiods);

                delete from tbl_assetdetailbalances where period_fid not in (select period_pid from tbl_periods);
                delete from tbl_assetdetailbalancesview where period_fid not in (select period_pid from tbl_periods);
                delete from tbl_assetrates where period_fid not in (select period_pid from tbl_periods);
                delete from tbl_assetblockbalances where period_fid not in (select period_pid from tbl_periods);
                delete from tbl_assetcategorydetails where period_fid not in (select period_pid from tbl_periods);
                delete from tbl_blockcalc where period_fid not in (select period_pid from tbl_periods);
                delete from tbl_blockdetails where period_fid not in (select period_pid from tbl_periods);
                delete from tbl_retrospectivedata where period_fid not in (select period_pid from tbl_periods) and ifnull(period_fid,0)<>0;

                delete from tbl_assetdetailbalances where book_fid='Book2' and subperiod_fid not in (select subperiod_pid from tbl_subperiods inner join tbl_periods on period_pid=period_fid where tbl_periods.book_fid='Book2');
                delete from tbl_assetdetailbalances where book_fid='Book3' and subperiod_fid not in (select subperiod_pid from tbl_subperiods inner join tbl_periods on period_pid=period_fid where tbl_periods.book_fid='Book3');
                delete from tbl_assetdetailbalances where book_fid='Book4' and subperiod_fid not in (select subperiod_pid from tbl_subperiods inner join tbl_periods on period_pid=period_fid where tbl_periods.book_fid='Book4');

                delete from tbl_assetdetailbalancesview where book_fid='Book2' and subperiod_fid not in (select subperiod_pid from tbl_subperiods inner join tbl_periods on period_pid=period_fid where tbl_periods.book_fid='Book2');
                delete from tbl_assetdetailbalancesview where book_fid='Book3' and subperiod_fid not in (select subperiod_pid from tbl_subperiods inner join tbl_periods on period_pid=period_fid where tbl_periods.book_fid='Book3');
                delete from tbl_assetdetailbalancesview where book_fid='Book4' and subperiod_fid not in (select subperiod_pid from tbl_subperiods inner join tbl_periods on period_pid=period_fid where tbl_periods.book_fid='Book4');

                update tbl_assetdetails set docdate=null where docdate ='0000-00-00';
                update tbl_assetdetails set estimatedlifeexpirydate=null where estimatedlifeexpirydate ='0000-00-00';
                update tbl_assetdetails set purchasedate=null where purchasedate ='0000-00-00';
                update tbl_assetdetails set leasedate=null where leasedate ='0000-00-00';
                update tbl_assetdetails set manufacturingdate=null where manufacturingdate ='0000-00-00';
                update tbl_assetcost set usedate=null where usedate ='0000-00-00'";
            sql += "; delete from tbl_retrospectivedata where rcdtype='SALE' and rcd_fid not in (select assetsaledetail_pid from tbl_assetsaledetails)";
            sql += "; delete from tbl_retrospectivedata where rcdtype='DISCARD' and rcd_fid not in (select assetdiscarddetail_pid from tbl_assetdiscarddetails)";
            // CAT, ASSET and COMP rows point at tbl_retrochangemaster rather than at sale or
            // discard details.
            sql += "; delete from tbl_retrospectivedata where rcdtype in ('CAT','ASSET','COMP') and rcd_fid not in (select rcm_pid from tbl_retrochangemaster)";
            // View rows whose asset, book, period and subperiod match no balance row are collected
            // in a temporary table and then deleted. The staging is needed because MySQL rejects a
            // DELETE whose subquery reads the same table.
            sql += @"; drop  table if exists tempbalanceview;
                    create temporary table tempbalanceview
                    (INDEX my_index_name (assetdetailbalance_pid))
                    as (
                    select tbl_assetdetailbalancesview.assetdetailbalance_pid from tbl_assetdetailbalancesview
                     left join tbl_assetdetailbalances on tbl_assetdetailbalancesview.assetdetail_fid = tbl_assetdetailbalances.assetdetail_fid
                    and tbl_assetdetailbalancesview.book_fid = tbl_assetdetailbalances.book_fid
                    and tbl_assetdetailbalancesview.period_fid = tbl_assetdetailbalances.period_fid
                    and tbl_assetdetailbalancesview.subperiod_fid = tbl_assetdetailbalances.subperiod_fid
                    where tbl_assetdetailbalances.assetdetailbalance_pid is null);
                    delete from  tbl_assetdetailbalancesview where assetdetailbalance_pid in
                    (
                    select assetdetailbalance_pid from  tempbalanceview
                    );";
            // All statements go in one call, and the outcome is left only in dtr.Err.
            dtr.UpdateDB(sql, out dtr.Err);
        }

        /// <summary>
        /// A restructuring guarded by the "V3.0 Changes" row in tbl_changelog. The batch runs only
        /// when checkloginexist reports no such row and the lookup left Err empty.
        /// </summary>
        public void Repair_V3_0()
        {
            string changecode = "V3.0 Changes";
            string sql = "select changelog_pid from tbl_changelog where changecode='" + changecode + "' ";
            if (!dtr.checkloginexist(sql, out dtr.Err) && dtr.Err == "")
            {
              
           // Foreign key checks are off for the batch. Descriptions shared by more than one detail
           // of a company become tbl_assetgroup rows, then every asset detail gets its own
           // tbl_assets row with asset_pid equal to assetdetail_pid, with the old mapping kept in
           // tbl_assetstemp. Type A history rows and ASSET retro details are re-keyed from the old
           // asset id to the detail id, and relocations are copied into history as type C.
           // Example: asset 7 with details 20 and 21 becomes assets 20 and 21, and one history row
           // for asset 7 becomes two, for 20 and 21.
           sql=@"SET FOREIGN_KEY_CHECKS = 0;
delete from tbl_assetgroup;
insert into tbl_assetgroup(groupname,company_fid)
select assetdescription,company_fid from ( select assetdescription,tbl_assets.company_fid,count(assetdescription) as ctr from tbl_assets join tbl_assetdetails on asset_pid=asset_fid group by assetdescription,tbl_assets.company_fid) as tbl 
where tbl.ctr>1;

update tbl_assetdetails 
set assetgroup_fid=(select assetgroup_pid from tbl_assetgroup join tbl_assets on assetdescription=groupname and tbl_assetgroup.company_fid=tbl_assets.company_fid where asset_pid=tbl_assetdetails.asset_fid limit 1);

DROP TABLE IF EXISTS tbl_assetstemp;
create  table tbl_assetstemp 
select  block_fid, assetcategory_fid, location_fid, costcenter_fid, custodian_fid, 

department_fid, assetdescription, tbl_assets.company_fid,assetdetail_pid as assetdetailid,asset_pid as oldassetid from 

tbl_assets join tbl_assetdetails on asset_pid=asset_fid;
truncate table tbl_assets;

insert into tbl_assets(asset_pid,block_fid, assetcategory_fid, location_fid, costcenter_fid, custodian_fid, department_fid, 

assetdescription, company_fid)
select assetdetailid,block_fid, assetcategory_fid, location_fid, costcenter_fid, custodian_fid, department_fid, 

assetdescription, company_fid from tbl_assetstemp;

update tbl_assetdetails set asset_fid=assetdetail_pid;

DROP TABLE IF EXISTS tbl_assethistorytemp;
create temporary table tbl_assethistorytemp select * from tbl_assethistory where type='A';

delete from tbl_assethistory where type='A';

insert into tbl_assethistory(type, type_id, oldlocation_fid, oldcostcenter_fid, oldcustodian_fid, olddepartment_fid, 

oldassetuser_fid, newlocation_fid, newcostcenter_fid, newcustodian_fid, newdepartment_fid, newassetuser_fid, company_fid, 

changedate, oldblock_fid, oldassetcategory_fid, newblock_fid, newassetcategory_fid, oldAssetType_Fid, oldInwardType_Fid, 

oldOwnershipType_Fid, oldSubCategory_fid, newAssetType_Fid, newInwardType_Fid, newOwnershipType_Fid, newSubCategory_fid)
select 'C', assetdetailid, oldlocation_fid, oldcostcenter_fid, oldcustodian_fid, olddepartment_fid, oldassetuser_fid, 

newlocation_fid, newcostcenter_fid, newcustodian_fid, newdepartment_fid, newassetuser_fid, tbl_assethistorytemp.company_fid, 

changedate, oldblock_fid, oldassetcategory_fid, newblock_fid, newassetcategory_fid, oldAssetType_Fid, oldInwardType_Fid, 

oldOwnershipType_Fid, oldSubCategory_fid, newAssetType_Fid, newInwardType_Fid, newOwnershipType_Fid, newSubCategory_fid
from tbl_assethistorytemp join tbl_assetstemp on type_id=oldassetid;

drop table tbl_assethistorytemp;

DROP TABLE IF EXISTS tbl_retrochangedetailstemp;
create temporary table tbl_retrochangedetailstemp select tbl_retrochangedetails.* from tbl_retrochangedetails join 

tbl_retrochangemaster on rcm_pid=rcm_fid where rcmtype='ASSET';

delete tbl_retrochangedetails from tbl_retrochangedetails join tbl_retrochangemaster on rcm_pid=rcm_fid where 

rcmtype='ASSET';

insert into tbl_retrochangedetails(olddepmethod, newrate, entityid, oldrate, rcm_fid, newdepmethod, company_fid, 

newcategory_fid, oldcategory_fid)
select olddepmethod, newrate, assetdetailid, oldrate, rcm_fid, newdepmethod, tbl_assetstemp.company_fid, newcategory_fid, 

oldcategory_fid from 
tbl_retrochangedetailstemp join tbl_assetstemp on entityid=oldassetid;

drop table tbl_retrochangedetailstemp;
-- keep for future reference drop table tbl_assetstemp


insert into tbl_assethistory(type, type_id, changedate,challanno, transport, remarks, company_fid,oldlocation_fid, 

oldcostcenter_fid, oldcustodian_fid, olddepartment_fid, oldassetuser_fid, newlocation_fid, newcostcenter_fid, 

newcustodian_fid, newdepartment_fid, newassetuser_fid)
select 'C',assetdetail_fid, assetrelocationdate, assetrelocationchallanno, assetrelocationtransport, assetrelocationremarks, 

tbl_assetrelocation.company_fid,oldlocation_fid, oldcostcenter_fid, oldcustodian_fid, olddepartment_fid, oldassetuser_fid, 

newlocation_fid, newcostcenter_fid, newcustodian_fid, newdepartment_fid, newassetuser_fid from tbl_assetrelocation join 

tbl_assetrelocationdetails on assetrelocation_pid=assetrelocation_fid;

SET FOREIGN_KEY_CHECKS = 1";
                dtr.UpdateDB(sql, out dtr.Err);
                // The change code is logged only when the batch gave no error. Otherwise the guard
                // lets the batch run again on the next Repair.
                if (dtr.Err == "")
                {
                    sql = "insert into tbl_changelog(changecode) values('" + changecode + "')";
                    dtr.UpdateDB(sql, out dtr.Err);
                }
            }
        }
    }
}
