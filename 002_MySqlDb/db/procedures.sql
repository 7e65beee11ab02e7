-- Stored procedures the MySQL code calls through DAL.DataTier (CommandType.StoredProcedure,
-- parameter names as the callers' Hashtable keys). Loaded by start-db.sh after schema.sql.
DELIMITER $$

-- Runs one statement built by the caller (insert, update or "Select 1;") and returns the id of
-- the row it inserted (LAST_INSERT_ID()); callers treat s_id > 0 as the new primary key.
DROP PROCEDURE IF EXISTS sp_output $$
CREATE PROCEDURE sp_output(IN s_query LONGTEXT, OUT s_id INT)
BEGIN
    SET @sp_output_query = TRIM(TRAILING ';' FROM TRIM(s_query));
    PREPARE sp_output_stmt FROM @sp_output_query;
    EXECUTE sp_output_stmt;
    DEALLOCATE PREPARE sp_output_stmt;
    SET s_id = LAST_INSERT_ID();
END $$

-- Creates a company with its admin role and admin user (Company.InsertData passes every value as
-- text), the company's books and depreciation method names, and grants every menu page to the new
-- admin role. rc1 = company_pid, rc2 = admin usertype_id_pk, rc3 = admin user_id_pk.
DROP PROCEDURE IF EXISTS sp_company $$
CREATE PROCEDURE sp_company(
    IN companyname VARCHAR(255), IN companycode VARCHAR(255), IN companyaddr VARCHAR(1000),
    IN contactno VARCHAR(255), IN username VARCHAR(255), IN pass VARCHAR(255), IN s_usertype VARCHAR(255),
    IN currency VARCHAR(255), IN autoasset VARCHAR(255), IN calctype VARCHAR(255), IN excpurch VARCHAR(20),
    IN excsale VARCHAR(20), IN roundoff VARCHAR(20), IN prefix VARCHAR(255), IN suffix VARCHAR(255),
    IN width VARCHAR(255), IN startnumberwith VARCHAR(20), IN prefillwithzero VARCHAR(255),
    IN reminderdays VARCHAR(20), IN excdiscard VARCHAR(20), IN excsplit VARCHAR(20),
    IN city VARCHAR(255), IN pincode VARCHAR(255), IN state VARCHAR(255), IN country VARCHAR(255),
    IN fax VARCHAR(255), IN mobile VARCHAR(255), IN email VARCHAR(255), IN website VARCHAR(255),
    IN contactno2 VARCHAR(255), IN exclease VARCHAR(20), IN openingbalsp VARCHAR(20),
    IN nosalediscdepr VARCHAR(20), IN ItDepDetails VARCHAR(20), IN EnableWorkflow VARCHAR(20),
    IN lessthan15days VARCHAR(20), IN leap365 VARCHAR(20), IN showDeprDays VARCHAR(20),
    IN recoverDepr VARCHAR(20), IN isSeasonal VARCHAR(20), IN carryforwardITDep VARCHAR(20),
    IN transfertoGeneralReserve VARCHAR(255), IN tranferfromGeneralReserve VARCHAR(255),
    IN slmExpiryRateConstant VARCHAR(20), IN slmResidualValueAfterDepr VARCHAR(20),
    IN wdvResidualValueBeforeDepr VARCHAR(20), IN residualvalueroundoff VARCHAR(20),
    IN amcexpiryreminder VARCHAR(20), IN insuranceexpiryreminder VARCHAR(20),
    IN considerAccDeponLease VARCHAR(20), IN ddbmResidualValueAfterDepr VARCHAR(20),
    IN devideBydaysIfAssetExpire VARCHAR(20), IN autoassetcodeifdependent VARCHAR(20),
    IN matchcostbreakup VARCHAR(20), IN EnableCurrency VARCHAR(20),
    OUT rc1 INT, OUT rc2 INT, OUT rc3 INT)
BEGIN
    DECLARE cid INT;
    DECLARE utid INT;
    INSERT INTO tbl_company(companyname, companycode, address, contactno, currency, autoasset, calctype,
        excpurch, excsale, roundoff, prefix, suffix, width, startnumberwith, prefillwithzero, reminderdays,
        excdiscard, excsplit, city, pincode, state, country, fax, mobile, email, website, contactno2,
        exclease, subperiodwisedepr, nodiscardsaledepr, itbookdetails, enableworkflow, lessthan15days,
        `365days`, savedeprdays, recoverdepr, isseasonal, carryforwarditdepr, transfertogeneralreserve,
        tranferfromgeneralreserve, slmexpiryrateconstant, slmresidualvalueafterdepr,
        wdvresidualvaluebeforedepr, residualvalueroundoff, amcexpiryreminder, insuranceexpiryreminder,
        consideraccdeponlease, ddbmresidualvalueafterdepr, devidebydaysifassetexpire,
        autoassetcodeifdependent, matchcostbreakup, enablecurrency, loginmode, activedirectory_fid)
    VALUES (companyname, companycode, companyaddr, contactno, currency, autoasset, calctype,
        excpurch, excsale, roundoff, prefix, suffix, width, startnumberwith, prefillwithzero, reminderdays,
        excdiscard, excsplit, city, pincode, state, country, fax, mobile, email, website, contactno2,
        exclease, openingbalsp, nosalediscdepr, ItDepDetails, EnableWorkflow, lessthan15days,
        leap365, showDeprDays, recoverDepr, isSeasonal, carryforwardITDep, transfertoGeneralReserve,
        tranferfromGeneralReserve, slmExpiryRateConstant, slmResidualValueAfterDepr,
        wdvResidualValueBeforeDepr, residualvalueroundoff, amcexpiryreminder, insuranceexpiryreminder,
        considerAccDeponLease, ddbmResidualValueAfterDepr, devideBydaysIfAssetExpire,
        autoassetcodeifdependent, matchcostbreakup, EnableCurrency, 'Local', -1);
    SET cid = LAST_INSERT_ID();

    INSERT INTO tbl_usertypes(usertype, company_fid) VALUES (s_usertype, cid);
    SET utid = LAST_INSERT_ID();

    INSERT INTO tbl_usermaster(fname, lname, username, password, usertype_id_fk, locations, ismaker,
        ischecker, company_fid, activedirectory_fid)
    VALUES (username, '', username, pass, utid, '0', 0, 0, cid, -1);
    SET rc3 = LAST_INSERT_ID();

    INSERT INTO tbl_bookcompanywise(book_fid, book_name, inuse, company_fid)
        SELECT book_pid, systembookname, IF(book_pid IN ('Book1', 'Book2'), 1, 0), cid FROM tbl_books;
    INSERT INTO tbl_depmethodcompanywise(depmethod_fid, depmethodname, company_fid)
        SELECT depmethod_pid, CASE depmethod_pid WHEN 'SLM' THEN 'Straight Line Method'
            WHEN 'WDV' THEN 'Written Down Value' WHEN 'DDBM' THEN 'Double Declining Balance'
            ELSE systemdepmethodname END, cid FROM tbl_depreciationmethods;

    -- the new admin role sees every page, as UpdateDB grants new pages to the admin roles
    UPDATE tbl_pages SET usertype = CONCAT(IFNULL(NULLIF(usertype, ''), '|'), utid, '|'),
        addright = CONCAT(IFNULL(NULLIF(addright, ''), '|'), utid, '|'),
        editright = CONCAT(IFNULL(NULLIF(editright, ''), '|'), utid, '|'),
        viewright = CONCAT(IFNULL(NULLIF(viewright, ''), '|'), utid, '|'),
        deleteright = CONCAT(IFNULL(NULLIF(deleteright, ''), '|'), utid, '|');

    SET rc1 = cid;
    SET rc2 = utid;
END $$

-- Stores one asset image (ShowImages -> AddImages: "sp_add" + image1..image5); one tbl_assetimage
-- row per asset. The caller treats rows affected > 0 as success.
DROP PROCEDURE IF EXISTS sp_addimage1 $$
CREATE PROCEDURE sp_addimage1(IN assetid VARCHAR(50), IN Image LONGBLOB, IN companyid VARCHAR(50))
BEGIN
    INSERT INTO tbl_assetimage(assetdetail_fid, company_fid, image1) VALUES (assetid, companyid, Image)
        ON DUPLICATE KEY UPDATE image1 = VALUES(image1), company_fid = VALUES(company_fid);
END $$
DROP PROCEDURE IF EXISTS sp_addimage2 $$
CREATE PROCEDURE sp_addimage2(IN assetid VARCHAR(50), IN Image LONGBLOB, IN companyid VARCHAR(50))
BEGIN
    INSERT INTO tbl_assetimage(assetdetail_fid, company_fid, image2) VALUES (assetid, companyid, Image)
        ON DUPLICATE KEY UPDATE image2 = VALUES(image2), company_fid = VALUES(company_fid);
END $$
DROP PROCEDURE IF EXISTS sp_addimage3 $$
CREATE PROCEDURE sp_addimage3(IN assetid VARCHAR(50), IN Image LONGBLOB, IN companyid VARCHAR(50))
BEGIN
    INSERT INTO tbl_assetimage(assetdetail_fid, company_fid, image3) VALUES (assetid, companyid, Image)
        ON DUPLICATE KEY UPDATE image3 = VALUES(image3), company_fid = VALUES(company_fid);
END $$
DROP PROCEDURE IF EXISTS sp_addimage4 $$
CREATE PROCEDURE sp_addimage4(IN assetid VARCHAR(50), IN Image LONGBLOB, IN companyid VARCHAR(50))
BEGIN
    INSERT INTO tbl_assetimage(assetdetail_fid, company_fid, image4) VALUES (assetid, companyid, Image)
        ON DUPLICATE KEY UPDATE image4 = VALUES(image4), company_fid = VALUES(company_fid);
END $$
DROP PROCEDURE IF EXISTS sp_addimage5 $$
CREATE PROCEDURE sp_addimage5(IN assetid VARCHAR(50), IN Image LONGBLOB, IN companyid VARCHAR(50))
BEGIN
    INSERT INTO tbl_assetimage(assetdetail_fid, company_fid, image5) VALUES (assetid, companyid, Image)
        ON DUPLICATE KEY UPDATE image5 = VALUES(image5), company_fid = VALUES(company_fid);
END $$

-- Stores a document of an asset attachment (AssetAttachmentsStore); returns the new attachmentstore_pid.
DROP PROCEDURE IF EXISTS sp_addattachment $$
CREATE PROCEDURE sp_addattachment(IN companyid VARCHAR(50), IN attachmentid VARCHAR(50),
    IN documentname VARCHAR(255), IN attachmentfilepath VARCHAR(255), IN Image LONGBLOB,
    IN username VARCHAR(255), IN attachmentdate DATE, OUT s_id INT)
BEGIN
    INSERT INTO tbl_attachmentstore(company_fid, attachment_fid, documentname, attachmentfilepath,
        attachmentstored, username, attachmentdate)
    VALUES (companyid, attachmentid, documentname, attachmentfilepath, Image, username, attachmentdate);
    SET s_id = LAST_INSERT_ID();
END $$

-- Stores a document of a common attachment (AssetAttachments); returns the new commanattachmentstore_pid.
DROP PROCEDURE IF EXISTS sp_addCommanAttachment $$
CREATE PROCEDURE sp_addCommanAttachment(IN companyid VARCHAR(50), IN commanattachmentid VARCHAR(50),
    IN documentname VARCHAR(255), IN attachmentfilepath VARCHAR(255), IN Image LONGBLOB,
    IN username VARCHAR(255), IN attachmentdate DATE, OUT s_id INT)
BEGIN
    INSERT INTO tbl_commanattachmentstore(company_fid, commanattachment_fid, documentname,
        attachmentfilepath, attachmentstored, username, attachmentdate)
    VALUES (companyid, commanattachmentid, documentname, attachmentfilepath, Image, username, attachmentdate);
    SET s_id = LAST_INSERT_ID();
END $$

-- A checker's action on an asset waiting in tbl_assetdetailstemp (AddAsset -> MstAssetDetails
-- "WFStatusUpdate"): records the action as the asset's current workflow status; on ACCEPT the asset
-- moves to tbl_assetdetails. The caller treats rows affected > 0 as success.
DROP PROCEDURE IF EXISTS sp_WFAction_Asset $$
CREATE PROCEDURE sp_WFAction_Asset(IN `Type` VARCHAR(50), IN entityID VARCHAR(50),
    IN prevStatusID VARCHAR(50), IN wfStatus VARCHAR(50), IN remarks VARCHAR(1000),
    IN checkerID VARCHAR(50), IN makerID VARCHAR(50), IN entityType VARCHAR(50))
BEGIN
    DECLARE sid INT;
    INSERT INTO tbl_entityworkflowstatus(entityid, entitytype, maker_user_fid, checker_user_fid, wfstatus,
        wfstatusdate, wfaction, wfremarks)
    VALUES (entityID, entityType, makerID, checkerID, UPPER(wfStatus), NOW(), UPPER(wfStatus), remarks);
    SET sid = LAST_INSERT_ID();
    IF UPPER(wfStatus) = 'ACCEPT' THEN
        UPDATE tbl_assetdetailstemp SET wfstatus_fid = sid WHERE assetdetail_pid = entityID;
        INSERT INTO tbl_assetdetails SELECT * FROM tbl_assetdetailstemp WHERE assetdetail_pid = entityID;
        DELETE FROM tbl_assetdetailstemp WHERE assetdetail_pid = entityID;
    ELSE
        UPDATE tbl_assetdetailstemp SET wfstatus_fid = sid WHERE assetdetail_pid = entityID;
    END IF;
END $$

-- AddUser with "New role" ticked (ViewUser.UpdateData, s_type adduser / updateuser): the role
-- s_usertype is made for company s_companyid, then the user is added (adduser) or updated
-- (updateuser; an empty s_password keeps the old one) with it. Both take the same parameters.
DROP PROCEDURE IF EXISTS adduser $$
CREATE PROCEDURE adduser(IN s_userid VARCHAR(20), IN s_fname VARCHAR(255), IN s_lname VARCHAR(255),
    IN s_username VARCHAR(255), IN s_password VARCHAR(255), IN s_maker VARCHAR(20), IN s_checker VARCHAR(20),
    IN s_Adusername VARCHAR(255), IN s_ActiveDirectoryID VARCHAR(20), IN useremailid VARCHAR(255),
    IN remainderlist VARCHAR(1000), IN s_locid VARCHAR(1000), IN s_usertype VARCHAR(255), IN s_type VARCHAR(20),
    IN s_oldnew VARCHAR(20), IN s_companyid VARCHAR(20))
BEGIN
    INSERT INTO tbl_usertypes(company_fid, usertype) VALUES (s_companyid, s_usertype);
    INSERT INTO tbl_usermaster(fname, lname, username, password, usertype_id_fk, locations, ismaker, ischecker,
        company_fid, adusername, activedirectory_fid, useremailid, remainderlist)
    VALUES (s_fname, s_lname, s_username, s_password, LAST_INSERT_ID(), s_locid, s_maker, s_checker,
        s_companyid, s_Adusername, s_ActiveDirectoryID, useremailid, remainderlist);
END $$

DROP PROCEDURE IF EXISTS updateuser $$
CREATE PROCEDURE updateuser(IN s_userid VARCHAR(20), IN s_fname VARCHAR(255), IN s_lname VARCHAR(255),
    IN s_username VARCHAR(255), IN s_password VARCHAR(255), IN s_maker VARCHAR(20), IN s_checker VARCHAR(20),
    IN s_Adusername VARCHAR(255), IN s_ActiveDirectoryID VARCHAR(20), IN useremailid VARCHAR(255),
    IN remainderlist VARCHAR(1000), IN s_locid VARCHAR(1000), IN s_usertype VARCHAR(255), IN s_type VARCHAR(20),
    IN s_oldnew VARCHAR(20), IN s_companyid VARCHAR(20))
BEGIN
    INSERT INTO tbl_usertypes(company_fid, usertype) VALUES (s_companyid, s_usertype);
    UPDATE tbl_usermaster SET fname = s_fname, lname = s_lname, username = s_username,
        password = IF(IFNULL(s_password, '') = '', password, s_password), usertype_id_fk = LAST_INSERT_ID(),
        locations = s_locid, ismaker = s_maker, ischecker = s_checker, adusername = s_Adusername,
        activedirectory_fid = s_ActiveDirectoryID, tbl_usermaster.useremailid = useremailid,
        tbl_usermaster.remainderlist = remainderlist
    WHERE user_id_pk = s_userid;
END $$

DELIMITER ;
