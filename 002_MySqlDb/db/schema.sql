-- AssetExpert MySQL/MariaDB schema: every table and column the MySQL code reads or writes.
-- Loaded by start-db.sh into a new database (lower_case_table_names=1, sql_mode='', see my.cnf).
-- Keys: int AUTO_INCREMENT <entity>_pid; string keys for books ('Book1'..'Book4'), depreciation methods
-- ('SLM','WDV','DDBM'), asset types, inward types and letter types.

CREATE TABLE `tbl_activedirectory` (
  `activedirectory_pid` int NOT NULL AUTO_INCREMENT,
  `adschema` varchar(255) DEFAULT NULL,
  `aplicablegroup` varchar(255) DEFAULT NULL,
  `authenticationtype` varchar(255) DEFAULT NULL,
  `company_fid` int DEFAULT 0,
  `considernestedgroup` int DEFAULT 0,
  `domaincontrollername` varchar(255) DEFAULT NULL,
  `ipaddress` varchar(1000) DEFAULT NULL,
  `ldaptype` varchar(255) DEFAULT NULL,
  `portno` int DEFAULT 0,
  PRIMARY KEY (`activedirectory_pid`)
);

CREATE TABLE `tbl_assetamc` (
  `assetamc_pid` int NOT NULL AUTO_INCREMENT,
  `amcamount` double DEFAULT 0,
  `amcdocdate` date DEFAULT NULL,
  `amcdocno` varchar(255) DEFAULT NULL,
  `amcfrom` date DEFAULT NULL,
  `amcremarks` varchar(1000) DEFAULT NULL,
  `amcupto` date DEFAULT NULL,
  `company_fid` int DEFAULT 0,
  `serviceprovider_fid` int DEFAULT 0,
  PRIMARY KEY (`assetamc_pid`)
);

CREATE TABLE `tbl_assetamcdetails` (
  `assetamcdetails_pid` int NOT NULL AUTO_INCREMENT,
  `assetamc_fid` int DEFAULT 0,
  `assetamcvalue` double DEFAULT 0,
  `assetdetail_fid` int DEFAULT 0,
  `company_fid` int DEFAULT 0,
  PRIMARY KEY (`assetamcdetails_pid`)
);

CREATE TABLE `tbl_assetattachments` (
  `attachment_pid` int NOT NULL AUTO_INCREMENT,
  `assetdetail_fid` int DEFAULT 0,
  `attachmentdescription` varchar(1000) DEFAULT NULL,
  `attachmentname` varchar(255) DEFAULT NULL,
  `company_fid` int DEFAULT 0,
  `isemebededindb` int DEFAULT 0,
  `oldid` varchar(255) DEFAULT NULL,
  PRIMARY KEY (`attachment_pid`)
);

CREATE TABLE `tbl_assetblockbalances` (
  `assetblockbalance_pid` int NOT NULL AUTO_INCREMENT,
  `addldepreciationfullrate` double DEFAULT 0,
  `addldepreciationhalfrate` double DEFAULT 0,
  `addldepreciationhalfrate_current` double DEFAULT 0,
  `block_fid` int DEFAULT 0,
  `blockclosingbal` double DEFAULT 0,
  `blockcostaddition180less` double DEFAULT 0,
  `blockcostaddition180more` double DEFAULT 0,
  `blockdepreciation` double DEFAULT 0,
  `blockforfullrate` double DEFAULT 0,
  `blockforhalfrate` double DEFAULT 0,
  `blockopeningbal` double DEFAULT 0,
  `blocksaleoutof180less` double DEFAULT 0,
  `blocksaleoutof180more` double DEFAULT 0,
  `book_fid` varchar(50) DEFAULT NULL,
  `depreciationfullrate` double DEFAULT 0,
  `depreciationhalfrate` double DEFAULT 0,
  `period_fid` int DEFAULT 0,
  PRIMARY KEY (`assetblockbalance_pid`)
);

CREATE TABLE `tbl_assetcategory` (
  `assetcategory_pid` int NOT NULL AUTO_INCREMENT,
  `assetcategory_parentid` int DEFAULT 0,
  `assetcategorycode` varchar(255) DEFAULT NULL,
  `assetcategoryname` varchar(255) DEFAULT NULL,
  `categorynature_fid` int DEFAULT 0,
  `categorynumber` int DEFAULT 0,
  `company_fid` int DEFAULT 0,
  `creditcode` varchar(255) DEFAULT NULL,
  `debitcode` varchar(255) DEFAULT NULL,
  `headcategory_fid` int DEFAULT 0,
  `prefix` varchar(255) DEFAULT NULL,
  `psoverride` int DEFAULT 0,
  `suffix` varchar(255) DEFAULT NULL,
  PRIMARY KEY (`assetcategory_pid`)
);

CREATE TABLE `tbl_assetcategorydetails` (
  `assetcategorydetail_pid` int NOT NULL AUTO_INCREMENT,
  `assetcategory_fid` int DEFAULT 0,
  `book_fid` varchar(50) DEFAULT NULL,
  `calculatedepronexpiry_category` int DEFAULT 0,
  `company_fid` int DEFAULT 0,
  `considerresidualwriteoff` int DEFAULT 0,
  `days180` int DEFAULT 0,
  `depmethod_fid` varchar(50) DEFAULT NULL,
  `deprate` double DEFAULT 0,
  `doubledeprate` double DEFAULT 0,
  `lessthan180rate` double DEFAULT 0,
  `noproratablock` int DEFAULT 0,
  `noproratablock_month` int DEFAULT 0,
  `nousageperiod` int DEFAULT 0,
  `period_fid` int DEFAULT 0,
  `residualtype` varchar(255) DEFAULT NULL,
  `residualvalue` double DEFAULT 0,
  `shiftapplicable` int DEFAULT 0,
  `tripledeprate` double DEFAULT 0,
  `writeoffbelowlimit` double DEFAULT 0,
  `writeoffwdvpercent` double DEFAULT 0,
  `writeoffwdvpercentforslmonly` double DEFAULT 0,
  PRIMARY KEY (`assetcategorydetail_pid`)
);

CREATE TABLE `tbl_assetcost` (
  `assetcost_pid` int NOT NULL AUTO_INCREMENT,
  `accdep` double DEFAULT 0,
  `assetdetail_fid` int DEFAULT 0,
  `astexrate` double DEFAULT 0,
  `astvalue` double DEFAULT 0,
  `book_fid` varchar(50) DEFAULT NULL,
  `company_fid` int DEFAULT 0,
  `cost` double DEFAULT 0,
  `currency_fid` int DEFAULT 0,
  `isnotprorata` int DEFAULT 0,
  `residualtype` varchar(255) DEFAULT NULL,
  `residualvalue` double DEFAULT 0,
  `usedate` date DEFAULT NULL,
  PRIMARY KEY (`assetcost_pid`)
);

CREATE TABLE `tbl_assetcostbreakup` (
  `costbreakup_pid` int NOT NULL AUTO_INCREMENT,
  `amount` double DEFAULT 0,
  `assetdetail_fid` int DEFAULT 0,
  `company_fid` int DEFAULT 0,
  `details` varchar(255) DEFAULT NULL,
  `iswip` int DEFAULT 0,
  PRIMARY KEY (`costbreakup_pid`)
);

CREATE TABLE `tbl_assetdetailbalances` (
  `assetdetailbalance_pid` int NOT NULL AUTO_INCREMENT,
  `assetdetail_fid` int DEFAULT 0,
  `book_fid` varchar(50) DEFAULT NULL,
  `closingbal` double DEFAULT 0,
  `company_fid` int DEFAULT 0,
  `costaddition` double DEFAULT 0,
  `currassetcategory_fid` int DEFAULT 0,
  `currassetuser_fid` int DEFAULT 0,
  `currcostcenter_fid` int DEFAULT 0,
  `currcustodian_fid` int DEFAULT 0,
  `currdepartment_fid` int DEFAULT 0,
  `currdepmethod_fid` varchar(50) DEFAULT NULL,
  `currdeprate` double DEFAULT 0,
  `currlocation_fid` int DEFAULT 0,
  `daysinuse` double DEFAULT 0,
  `depaddl` double DEFAULT 0,
  `depadj` double DEFAULT 0,
  `depdouble` double DEFAULT 0,
  `depreciation` double DEFAULT 0,
  `deptriple` double DEFAULT 0,
  `discardvalue` double DEFAULT 0,
  `imported` int DEFAULT 0,
  `locked` int DEFAULT 0,
  `monthsinuse` double DEFAULT 0,
  `openingbal` double DEFAULT 0,
  `period_fid` int DEFAULT 0,
  `progcost` double DEFAULT 0,
  `progdep` double DEFAULT 0,
  `reasonforzero` varchar(255) DEFAULT NULL,
  `salevalue` double DEFAULT 0,
  `subperiod_fid` int DEFAULT 0,
  `useenddate` date DEFAULT NULL,
  `usestartdate` date DEFAULT NULL,
  `valueadj` double DEFAULT 0,
  `writeoff` double DEFAULT 0,
  PRIMARY KEY (`assetdetailbalance_pid`)
);

CREATE TABLE `tbl_assetdetailbalancesview` (
  `assetdetailbalance_pid` int NOT NULL,
  `assetdetail_fid` int DEFAULT 0,
  `book_fid` varchar(50) DEFAULT NULL,
  `closingbal` double DEFAULT 0,
  `company_fid` int DEFAULT 0,
  `costaddition` double DEFAULT 0,
  `currassetcategory_fid` int DEFAULT 0,
  `currassetuser_fid` int DEFAULT 0,
  `currcostcenter_fid` int DEFAULT 0,
  `currcustodian_fid` int DEFAULT 0,
  `currdepartment_fid` int DEFAULT 0,
  `currdepmethod_fid` varchar(50) DEFAULT NULL,
  `currdeprate` double DEFAULT 0,
  `currlocation_fid` int DEFAULT 0,
  `daysinuse` double DEFAULT 0,
  `depaddl` double DEFAULT 0,
  `depadj` double DEFAULT 0,
  `depdouble` double DEFAULT 0,
  `depreciation` double DEFAULT 0,
  `deptriple` double DEFAULT 0,
  `discardvalue` double DEFAULT 0,
  `locked` int DEFAULT 0,
  `monthsinuse` double DEFAULT 0,
  `openingbal` double DEFAULT 0,
  `period_fid` int DEFAULT 0,
  `progcost` double DEFAULT 0,
  `progdep` double DEFAULT 0,
  `salevalue` double DEFAULT 0,
  `subperiod_fid` int DEFAULT 0,
  `useenddate` date DEFAULT NULL,
  `usestartdate` date DEFAULT NULL,
  `valueadj` double DEFAULT 0,
  `writeoff` double DEFAULT 0,
  PRIMARY KEY (`assetdetailbalance_pid`)
);

CREATE TABLE `tbl_assetdetails` (
  `assetdetail_pid` int NOT NULL AUTO_INCREMENT,
  `acbrief` varchar(255) DEFAULT NULL,
  `asset_fid` int DEFAULT 0,
  `assetcode` varchar(255) DEFAULT NULL,
  `assetcode1` varchar(255) DEFAULT NULL,
  `assetcodenodate` varchar(255) DEFAULT NULL,
  `assetdetaildescription` varchar(1000) DEFAULT NULL,
  `assetgroup_fid` int DEFAULT 0,
  `assetremarks` varchar(1000) DEFAULT NULL,
  `assettype_fid` varchar(50) DEFAULT NULL,
  `assetuser_fid` int DEFAULT 0,
  `assetvendor_fid` int DEFAULT 0,
  `barcode` varchar(255) DEFAULT NULL,
  `brandname` varchar(255) DEFAULT NULL,
  `calculatedepronexpiry` int DEFAULT 0,
  `cenvat` double DEFAULT 0,
  `chassisno` varchar(255) DEFAULT NULL,
  `color` varchar(255) DEFAULT NULL,
  `company_fid` int DEFAULT 0,
  `docdate` date DEFAULT NULL,
  `docno` varchar(255) DEFAULT NULL,
  `estimatedlifeexpirydate` date DEFAULT NULL,
  `estimatedlifeinyears` double DEFAULT 0,
  `forexloss` double DEFAULT 0,
  `image1` longblob,
  `image2` longblob,
  `image3` longblob,
  `image4` longblob,
  `image5` longblob,
  `inwardtype_fid` varchar(50) DEFAULT NULL,
  `leasedate` date DEFAULT NULL,
  `madeof` varchar(255) DEFAULT NULL,
  `manufacturer_fid` int DEFAULT 0,
  `manufacturingdate` date DEFAULT NULL,
  `measurementunit_fid` int DEFAULT 0,
  `modelno` varchar(255) DEFAULT NULL,
  `newasset` int DEFAULT 0,
  `overrideleasemethod` int DEFAULT 0,
  `ownershiptype_fid` varchar(50) DEFAULT NULL,
  `parentid` int DEFAULT 0,
  `purchasedate` date DEFAULT NULL,
  `quantity` double DEFAULT 0,
  `quantitywisedepr` int DEFAULT 0,
  `serialno` varchar(255) DEFAULT NULL,
  `shape` varchar(255) DEFAULT NULL,
  `size` varchar(255) DEFAULT NULL,
  `subcategory_fid` int DEFAULT 0,
  `useparentdate` int DEFAULT 0,
  `warrantytype` varchar(255) DEFAULT NULL,
  `warrantyupto` date DEFAULT NULL,
  `wfstatus_fid` int DEFAULT 0,
  PRIMARY KEY (`assetdetail_pid`)
);

CREATE TABLE `tbl_assetdiscard` (
  `assetdiscard_pid` int NOT NULL AUTO_INCREMENT,
  `assetdiscarddate` date DEFAULT NULL,
  `assetdiscardremarks` varchar(1000) DEFAULT NULL,
  `company_fid` int DEFAULT 0,
  PRIMARY KEY (`assetdiscard_pid`)
);

CREATE TABLE `tbl_assetdiscarddetails` (
  `assetdiscarddetail_pid` int NOT NULL AUTO_INCREMENT,
  `assetdetail_fid` int DEFAULT 0,
  `assetdiscard_fid` int DEFAULT 0,
  `company_fid` int DEFAULT 0,
  `discardvalue` double DEFAULT 0,
  PRIMARY KEY (`assetdiscarddetail_pid`)
);

CREATE TABLE `tbl_assetgroup` (
  `assetgroup_pid` int NOT NULL AUTO_INCREMENT,
  `company_fid` int DEFAULT 0,
  `groupcode` varchar(255) DEFAULT NULL,
  `groupname` varchar(255) DEFAULT NULL,
  PRIMARY KEY (`assetgroup_pid`)
);

CREATE TABLE `tbl_assethistory` (
  `assethistory_pid` int NOT NULL AUTO_INCREMENT,
  `challanno` varchar(255) DEFAULT NULL,
  `changedate` date DEFAULT NULL,
  `company_fid` int DEFAULT 0,
  `newassetcategory_fid` int DEFAULT 0,
  `newassettype_fid` varchar(50) DEFAULT NULL,
  `newassetuser_fid` int DEFAULT 0,
  `newblock_fid` int DEFAULT 0,
  `newcostcenter_fid` int DEFAULT 0,
  `newcustodian_fid` int DEFAULT 0,
  `newdepartment_fid` int DEFAULT 0,
  `newinwardtype_fid` varchar(50) DEFAULT NULL,
  `newlocation_fid` int DEFAULT 0,
  `newownershiptype_fid` varchar(50) DEFAULT NULL,
  `newsubcategory_fid` int DEFAULT 0,
  `oldassetcategory_fid` int DEFAULT 0,
  `oldassettype_fid` varchar(50) DEFAULT NULL,
  `oldassetuser_fid` int DEFAULT 0,
  `oldblock_fid` int DEFAULT 0,
  `oldcostcenter_fid` int DEFAULT 0,
  `oldcustodian_fid` int DEFAULT 0,
  `olddepartment_fid` int DEFAULT 0,
  `oldinwardtype_fid` varchar(50) DEFAULT NULL,
  `oldlocation_fid` int DEFAULT 0,
  `oldownershiptype_fid` varchar(50) DEFAULT NULL,
  `oldsubcategory_fid` int DEFAULT 0,
  `remarks` varchar(1000) DEFAULT NULL,
  `transport` varchar(255) DEFAULT NULL,
  `type` varchar(255) DEFAULT NULL,
  `type_id` int DEFAULT 0,
  PRIMARY KEY (`assethistory_pid`)
);

CREATE TABLE `tbl_assetimage` (
  `assetimage_pid` int NOT NULL AUTO_INCREMENT,
  `assetdetail_fid` int DEFAULT 0,
  `company_fid` int DEFAULT 0,
  `image1` longblob,
  `image2` longblob,
  `image3` longblob,
  `image4` longblob,
  `image5` longblob,
  PRIMARY KEY (`assetimage_pid`),
  UNIQUE KEY `uk_assetimage` (`assetdetail_fid`)
);

CREATE TABLE `tbl_assetimpairment` (
  `imp_pid` int NOT NULL AUTO_INCREMENT,
  `book_fid` varchar(50) DEFAULT NULL,
  `company_fid` int DEFAULT 0,
  `impdate` date DEFAULT NULL,
  `impremarks` varchar(1000) DEFAULT NULL,
  `stopdep` int DEFAULT 0,
  PRIMARY KEY (`imp_pid`)
);

CREATE TABLE `tbl_assetimpairmentdetails` (
  `impdtl_pid` int NOT NULL AUTO_INCREMENT,
  `assetdetail_fid` int DEFAULT 0,
  `company_fid` int DEFAULT 0,
  `imp_fid` int DEFAULT 0,
  `impvalue` double DEFAULT 0,
  PRIMARY KEY (`impdtl_pid`)
);

CREATE TABLE `tbl_assetinsurance` (
  `assetinsurance_pid` int NOT NULL AUTO_INCREMENT,
  `assetinsurancedocdate` date DEFAULT NULL,
  `assetinsurancedocno` varchar(255) DEFAULT NULL,
  `company_fid` int DEFAULT 0,
  `insuranceauthority_fid` int DEFAULT 0,
  `insurancefrom` date DEFAULT NULL,
  `insurancepremium` double DEFAULT 0,
  `insuranceremarks` varchar(1000) DEFAULT NULL,
  `insuranceupto` date DEFAULT NULL,
  `insurancevalue` double DEFAULT 0,
  `policyno` varchar(255) DEFAULT NULL,
  PRIMARY KEY (`assetinsurance_pid`)
);

CREATE TABLE `tbl_assetinsurancedetails` (
  `assetinsurancedetail_pid` int NOT NULL AUTO_INCREMENT,
  `assetdetail_fid` int DEFAULT 0,
  `assetinsurance_fid` int DEFAULT 0,
  `assetinsurancevalue` double DEFAULT 0,
  `company_fid` int DEFAULT 0,
  PRIMARY KEY (`assetinsurancedetail_pid`)
);

CREATE TABLE `tbl_assetmarketvaluation` (
  `assetmarketvaluation_pid` int NOT NULL AUTO_INCREMENT,
  `assetmarketvaluationdate` date DEFAULT NULL,
  `assetmarketvaluationdoneby` varchar(255) DEFAULT NULL,
  `assetmarketvaluationremarks` varchar(1000) DEFAULT NULL,
  `book_fid` varchar(50) DEFAULT NULL,
  `company_fid` int DEFAULT 0,
  PRIMARY KEY (`assetmarketvaluation_pid`)
);

CREATE TABLE `tbl_assetmarketvaluationdetails` (
  `assetmarketvaluationdetails_pid` int NOT NULL AUTO_INCREMENT,
  `assetdetail_fid` int DEFAULT 0,
  `assetmarketvaluation_fid` int DEFAULT 0,
  `company_fid` int DEFAULT 0,
  `marketvalue` double DEFAULT 0,
  PRIMARY KEY (`assetmarketvaluationdetails_pid`)
);

CREATE TABLE `tbl_assetrates` (
  `assetrate_pid` int NOT NULL AUTO_INCREMENT,
  `addldeprate` double DEFAULT 0,
  `assetdetail_fid` int DEFAULT 0,
  `book_fid` varchar(50) DEFAULT NULL,
  `company_fid` int DEFAULT 0,
  `days180` int DEFAULT 0,
  `default180` int DEFAULT 0,
  `defaultdeprate` int DEFAULT 0,
  `defaultshift` int DEFAULT 0,
  `defaultwriteoff` int DEFAULT 0,
  `depmethod_fid` varchar(50) DEFAULT NULL,
  `deprate` double DEFAULT 0,
  `doubleshiftdeprate` double DEFAULT 0,
  `firstrecord` int DEFAULT 0,
  `lessthan180rate` double DEFAULT 0,
  `period_fid` int DEFAULT 0,
  `shiftapplicable` int DEFAULT 0,
  `tripleshiftdeprate` double DEFAULT 0,
  `writeoffbelowlimit` double DEFAULT 0,
  `writeoffwdvpercent` double DEFAULT 0,
  `writeoffwdvpercentforslmonly` double DEFAULT 0,
  PRIMARY KEY (`assetrate_pid`)
);

CREATE TABLE `tbl_assetrelocation` (
  `assetrelocation_pid` int NOT NULL AUTO_INCREMENT,
  `assetrelocationchallanno` varchar(255) DEFAULT NULL,
  `assetrelocationdate` date DEFAULT NULL,
  `assetrelocationremarks` varchar(1000) DEFAULT NULL,
  `assetrelocationtransport` varchar(255) DEFAULT NULL,
  `company_fid` int DEFAULT 0,
  PRIMARY KEY (`assetrelocation_pid`)
);

CREATE TABLE `tbl_assetrelocationdetails` (
  `assetrelocationdetail_pid` int NOT NULL AUTO_INCREMENT,
  `assetdetail_fid` int DEFAULT 0,
  `assetrelocation_fid` int DEFAULT 0,
  `company_fid` int DEFAULT 0,
  `newasset_fid` int DEFAULT 0,
  `newassetuser_fid` int DEFAULT 0,
  `newcostcenter_fid` int DEFAULT 0,
  `newcustodian_fid` int DEFAULT 0,
  `newdepartment_fid` int DEFAULT 0,
  `newlocation_fid` int DEFAULT 0,
  `oldasset_fid` int DEFAULT 0,
  `oldassetuser_fid` int DEFAULT 0,
  `oldcostcenter_fid` int DEFAULT 0,
  `oldcustodian_fid` int DEFAULT 0,
  `olddepartment_fid` int DEFAULT 0,
  `oldlocation_fid` int DEFAULT 0,
  PRIMARY KEY (`assetrelocationdetail_pid`)
);

CREATE TABLE `tbl_assets` (
  `asset_pid` int NOT NULL AUTO_INCREMENT,
  `assetcategory_fid` int DEFAULT 0,
  `assetdescription` varchar(1000) DEFAULT NULL,
  `block_fid` int DEFAULT 0,
  `company_fid` int DEFAULT 0,
  `costcenter_fid` int DEFAULT 0,
  `currency_fid` int DEFAULT 0,
  `custodian_fid` int DEFAULT 0,
  `department_fid` int DEFAULT 0,
  `location_fid` int DEFAULT 0,
  `newasset` int DEFAULT 0,
  PRIMARY KEY (`asset_pid`)
);

CREATE TABLE `tbl_assetsale` (
  `assetsale_pid` int NOT NULL AUTO_INCREMENT,
  `assetsaledate` date DEFAULT NULL,
  `assetsaleremarks` varchar(1000) DEFAULT NULL,
  `company_fid` int DEFAULT 0,
  `party_fid` int DEFAULT 0,
  `voucherdate` date DEFAULT NULL,
  `voucherno` varchar(255) DEFAULT NULL,
  PRIMARY KEY (`assetsale_pid`)
);

CREATE TABLE `tbl_assetsaledetails` (
  `assetsaledetail_pid` int NOT NULL AUTO_INCREMENT,
  `assetdetail_fid` int DEFAULT 0,
  `assetsale_fid` int DEFAULT 0,
  `assetsalevalue` double DEFAULT 0,
  `company_fid` int DEFAULT 0,
  PRIMARY KEY (`assetsaledetail_pid`)
);

CREATE TABLE `tbl_assetshiftdetails` (
  `assetshift_pid` int NOT NULL AUTO_INCREMENT,
  `assetdetail_fid` int DEFAULT 0,
  `company_fid` int DEFAULT 0,
  `shiftdate` date DEFAULT NULL,
  `shiftused` int DEFAULT 0,
  PRIMARY KEY (`assetshift_pid`)
);

CREATE TABLE `tbl_assetsplit` (
  `assetsplit_pid` int NOT NULL AUTO_INCREMENT,
  `assetdetail_fid` int DEFAULT 0,
  `assetsplitcount` int DEFAULT 0,
  `assetsplitdate` date DEFAULT NULL,
  `assetsplitremarks` varchar(1000) DEFAULT NULL,
  `company_fid` int DEFAULT 0,
  `oldassetcode` varchar(255) DEFAULT NULL,
  `oldassetcode1` varchar(255) DEFAULT NULL,
  `oldassetdetaildescription` varchar(1000) DEFAULT NULL,
  `sqldump` longtext,
  PRIMARY KEY (`assetsplit_pid`)
);

CREATE TABLE `tbl_assetsplitdetails` (
  `assetsplit_fid` int DEFAULT 0,
  `company_fid` int DEFAULT 0,
  `newassetdetail_fid` int DEFAULT 0
);

CREATE TABLE `tbl_assettypes` (
  `assettype_pid` varchar(50) NOT NULL,
  `assettypename` varchar(255) DEFAULT NULL,
  `company_fid` int DEFAULT 0,
  `sortorder` int DEFAULT 0,
  PRIMARY KEY (`assettype_pid`)
);

CREATE TABLE `tbl_assetusers` (
  `assetuser_pid` int NOT NULL AUTO_INCREMENT,
  `address` varchar(1000) DEFAULT NULL,
  `assetusercode` varchar(255) DEFAULT NULL,
  `assetuserdepartment_fid` int DEFAULT 0,
  `assetuserlocation_fid` int DEFAULT 0,
  `assetusername` varchar(255) DEFAULT NULL,
  `city` varchar(255) DEFAULT NULL,
  `company_fid` int DEFAULT 0,
  `contactno1` varchar(255) DEFAULT NULL,
  `contactno2` varchar(255) DEFAULT NULL,
  `country` varchar(255) DEFAULT NULL,
  `email` varchar(255) DEFAULT NULL,
  `fax` varchar(255) DEFAULT NULL,
  `mobileno` varchar(255) DEFAULT NULL,
  `pincode` varchar(255) DEFAULT NULL,
  `state` varchar(255) DEFAULT NULL,
  `userdesignation` varchar(255) DEFAULT NULL,
  PRIMARY KEY (`assetuser_pid`)
);

CREATE TABLE `tbl_assetverification` (
  `assetverification_pid` int NOT NULL AUTO_INCREMENT,
  `assetverificationdate` date DEFAULT NULL,
  `company_fid` int DEFAULT 0,
  PRIMARY KEY (`assetverification_pid`)
);

CREATE TABLE `tbl_assetverificationdetail` (
  `assetverificationdetail_pid` int NOT NULL AUTO_INCREMENT,
  `assetcode_notfound` varchar(255) DEFAULT NULL,
  `assetdetail_fid` int DEFAULT NULL,
  `assetverification_fid` int DEFAULT 0,
  `assetverificationdoneby` varchar(255) DEFAULT NULL,
  `assetverificationremarks` varchar(1000) DEFAULT NULL,
  `company_fid` int DEFAULT 0,
  `notverified` int DEFAULT 0,
  PRIMARY KEY (`assetverificationdetail_pid`)
);

CREATE TABLE `tbl_assetvouchers` (
  `assetvoucher_pid` int NOT NULL AUTO_INCREMENT,
  `assetdetail_fid` int DEFAULT 0,
  `cin` varchar(255) DEFAULT NULL,
  `company_fid` int DEFAULT 0,
  `podate` date DEFAULT NULL,
  `pono` varchar(255) DEFAULT NULL,
  `voucheramount` double DEFAULT 0,
  `voucherbilldate` date DEFAULT NULL,
  `voucherbillno` varchar(255) DEFAULT NULL,
  `voucherdate` date DEFAULT NULL,
  `voucherno` varchar(255) DEFAULT NULL,
  `voucherparticulars` varchar(1000) DEFAULT NULL,
  `voucherremarks` varchar(1000) DEFAULT NULL,
  `vouchervendor_fid` int DEFAULT 0,
  PRIMARY KEY (`assetvoucher_pid`)
);

CREATE TABLE `tbl_assetvouchervendor` (
  `assetvouchervendor_pid` int NOT NULL AUTO_INCREMENT,
  `address` varchar(1000) DEFAULT NULL,
  `assetvouchervendorcode` varchar(255) DEFAULT NULL,
  `assetvouchervendorname` varchar(255) DEFAULT NULL,
  `city` varchar(255) DEFAULT NULL,
  `company_fid` int DEFAULT 0,
  `contactno1` varchar(255) DEFAULT NULL,
  `contactno2` varchar(255) DEFAULT NULL,
  `country` varchar(255) DEFAULT NULL,
  `email` varchar(255) DEFAULT NULL,
  `exciseno` varchar(255) DEFAULT NULL,
  `fax` varchar(255) DEFAULT NULL,
  `gstno` varchar(255) DEFAULT NULL,
  `mobileno` varchar(255) DEFAULT NULL,
  `panno` varchar(255) DEFAULT NULL,
  `pincode` varchar(255) DEFAULT NULL,
  `servicetaxno` varchar(255) DEFAULT NULL,
  `state` varchar(255) DEFAULT NULL,
  `vattinno` varchar(255) DEFAULT NULL,
  `website` varchar(255) DEFAULT NULL,
  PRIMARY KEY (`assetvouchervendor_pid`)
);

CREATE TABLE `tbl_assetwriteoff` (
  `assetwriteoff_pid` int NOT NULL AUTO_INCREMENT,
  `assetwriteoffdate` date DEFAULT NULL,
  `assetwriteoffremarks` varchar(1000) DEFAULT NULL,
  `company_fid` int DEFAULT 0,
  `isreserves` int DEFAULT 0,
  `type` varchar(255) DEFAULT NULL,
  PRIMARY KEY (`assetwriteoff_pid`)
);

CREATE TABLE `tbl_assetwriteoffdetails` (
  `assetwriteoffdetail_pid` int NOT NULL AUTO_INCREMENT,
  `assetdetail_fid` int DEFAULT 0,
  `assetwriteoff_fid` int DEFAULT 0,
  `assetwriteoffvalue` double DEFAULT 0,
  `company_fid` int DEFAULT 0,
  PRIMARY KEY (`assetwriteoffdetail_pid`)
);

CREATE TABLE `tbl_attachmentstore` (
  `attachmentstore_pid` int NOT NULL AUTO_INCREMENT,
  `attachment_fid` int DEFAULT 0,
  `attachmentfilepath` varchar(255) DEFAULT NULL,
  `attachmentstored` longblob,
  `company_fid` int DEFAULT 0,
  `documentname` varchar(255) DEFAULT NULL,
  `username` varchar(255) DEFAULT NULL,
  `attachmentdate` date DEFAULT NULL,
  PRIMARY KEY (`attachmentstore_pid`)
);

CREATE TABLE `tbl_barcodeprofile` (
  `barcodeprofile_pid` int NOT NULL AUTO_INCREMENT,
  `barcode_col1` varchar(255) DEFAULT NULL,
  `barcode_col1_sep` varchar(255) DEFAULT NULL,
  `barcode_col2` varchar(255) DEFAULT NULL,
  `barcode_col2_sep` varchar(255) DEFAULT NULL,
  `barcode_col3` varchar(255) DEFAULT NULL,
  `barcode_col3_sep` varchar(255) DEFAULT NULL,
  `barcode_col4` varchar(255) DEFAULT NULL,
  `barcode_col4_sep` varchar(255) DEFAULT NULL,
  `barcode_col5` varchar(255) DEFAULT NULL,
  `barcode_col5_sep` varchar(255) DEFAULT NULL,
  `barcodeleft` int DEFAULT 0,
  `barcodelength` int DEFAULT 0,
  `barcodenarrow` int DEFAULT 0,
  `barcodeprofilename` varchar(255) DEFAULT NULL,
  `barcodeprofilesymbology` varchar(255) DEFAULT NULL,
  `barcodewide` int DEFAULT 0,
  `barheight` int DEFAULT 0,
  `colspacing` int DEFAULT 0,
  `company_fid` int DEFAULT 0,
  `footer_col1` varchar(255) DEFAULT NULL,
  `footer_col1_sep` varchar(255) DEFAULT NULL,
  `footer_col2` varchar(255) DEFAULT NULL,
  `footer_col2_sep` varchar(255) DEFAULT NULL,
  `footer_col3` varchar(255) DEFAULT NULL,
  `footer_col3_sep` varchar(255) DEFAULT NULL,
  `footer_col4` varchar(255) DEFAULT NULL,
  `footer_col4_sep` varchar(255) DEFAULT NULL,
  `footer_col5` varchar(255) DEFAULT NULL,
  `footer_col5_sep` varchar(255) DEFAULT NULL,
  `footerappend` varchar(255) DEFAULT NULL,
  `footerleft` int DEFAULT 0,
  `footerlength` int DEFAULT 0,
  `gap` int DEFAULT 0,
  `header_col1` varchar(255) DEFAULT NULL,
  `header_col1_sep` varchar(255) DEFAULT NULL,
  `header_col2` varchar(255) DEFAULT NULL,
  `header_col2_sep` varchar(255) DEFAULT NULL,
  `header_col3` varchar(255) DEFAULT NULL,
  `header_col3_sep` varchar(255) DEFAULT NULL,
  `header_col4` varchar(255) DEFAULT NULL,
  `header_col4_sep` varchar(255) DEFAULT NULL,
  `header_col5` varchar(255) DEFAULT NULL,
  `header_col5_sep` varchar(255) DEFAULT NULL,
  `headerappend` varchar(255) DEFAULT NULL,
  `headerleft` int DEFAULT 0,
  `headerlength` int DEFAULT 0,
  `height` int DEFAULT 0,
  `iszebraprinter` int DEFAULT 0,
  `maxwidth` int DEFAULT 0,
  `minwidth` int DEFAULT 0,
  `pagecol` int DEFAULT 0,
  `pageheight` int DEFAULT 0,
  `pagemarginbottom` int DEFAULT 0,
  `pagemarginleft` int DEFAULT 0,
  `pagemarginright` int DEFAULT 0,
  `pagemargintop` int DEFAULT 0,
  `pagerow` int DEFAULT 0,
  `pagewidth` int DEFAULT 0,
  `reptype` varchar(255) DEFAULT NULL,
  `rowspacing` int DEFAULT 0,
  `scaleheight` int DEFAULT 0,
  `scalewidth` int DEFAULT 0,
  PRIMARY KEY (`barcodeprofile_pid`)
);

CREATE TABLE `tbl_block` (
  `block_pid` int NOT NULL AUTO_INCREMENT,
  `blockcode` varchar(255) DEFAULT NULL,
  `blockname` varchar(255) DEFAULT NULL,
  `company_fid` int DEFAULT 0,
  `headblock_fid` int DEFAULT 0,
  PRIMARY KEY (`block_pid`)
);

CREATE TABLE `tbl_blockcalc` (
  `addldep` double DEFAULT 0,
  `assetdetail_fid` int DEFAULT 0,
  `block_fid` int DEFAULT 0,
  `closingbal` double DEFAULT 0,
  `company_fid` int DEFAULT 0,
  `costadd` double DEFAULT 0,
  `depreciation` double DEFAULT 0,
  `morethan180` int DEFAULT 0,
  `openingbal` double DEFAULT 0,
  `period_fid` int DEFAULT 0,
  `progcost` double DEFAULT 0,
  `progdep` double DEFAULT 0,
  `sold` int DEFAULT 0
);

CREATE TABLE `tbl_blockdetails` (
  `blockdetails_pid` int NOT NULL AUTO_INCREMENT,
  `additionalrate_acquisitionyear` double DEFAULT 0,
  `addldeprate` double DEFAULT 0,
  `block_fid` int DEFAULT 0,
  `company_fid` int DEFAULT 0,
  `depmethod_fid` varchar(50) DEFAULT NULL,
  `deprate` double DEFAULT 0,
  `opwdv` double DEFAULT 0,
  `period_fid` int DEFAULT 0,
  PRIMARY KEY (`blockdetails_pid`)
);

CREATE TABLE `tbl_bookcompanywise` (
  `book_fid` varchar(50) DEFAULT NULL,
  `book_name` varchar(255) DEFAULT NULL,
  `company_fid` int DEFAULT 0,
  `inuse` int DEFAULT 0,
  UNIQUE KEY `uk_bookcompanywise` (`book_fid`,`company_fid`)
);

CREATE TABLE `tbl_books` (
  `book_pid` varchar(50) NOT NULL,
  `itbook` int DEFAULT 0,
  `systembookname` varchar(255) DEFAULT NULL,
  PRIMARY KEY (`book_pid`)
);

CREATE TABLE `tbl_categorynature` (
  `categorynature_pid` int NOT NULL AUTO_INCREMENT,
  `nature` varchar(255) DEFAULT NULL,
  `subnature` varchar(255) DEFAULT NULL,
  `usefullife` int DEFAULT 0,
  PRIMARY KEY (`categorynature_pid`)
);

CREATE TABLE `tbl_changelog` (
  `changelog_pid` int NOT NULL AUTO_INCREMENT,
  `changecode` varchar(255) DEFAULT NULL,
  PRIMARY KEY (`changelog_pid`)
);

CREATE TABLE `tbl_commanattachments` (
  `commanattachment_pid` int NOT NULL AUTO_INCREMENT,
  `assetcomptype_fid` int DEFAULT 0,
  `attachmentdescription` varchar(1000) DEFAULT NULL,
  `attachmentname` varchar(255) DEFAULT NULL,
  `company_fid` int DEFAULT 0,
  `comptype` varchar(255) DEFAULT NULL,
  PRIMARY KEY (`commanattachment_pid`)
);

CREATE TABLE `tbl_commanattachmentstore` (
  `commanattachmentstore_pid` int NOT NULL AUTO_INCREMENT,
  `commanattachment_fid` int DEFAULT 0,
  `company_fid` int DEFAULT 0,
  `documentname` varchar(255) DEFAULT NULL,
  `attachmentfilepath` varchar(255) DEFAULT NULL,
  `attachmentstored` longblob,
  `username` varchar(255) DEFAULT NULL,
  `attachmentdate` date DEFAULT NULL,
  PRIMARY KEY (`commanattachmentstore_pid`)
);

CREATE TABLE `tbl_company` (
  `company_pid` int NOT NULL AUTO_INCREMENT,
  `companyname` varchar(255) DEFAULT NULL,
  `activedirectory_fid` int DEFAULT 0,
  `address` varchar(1000) DEFAULT NULL,
  `amcexpiryreminder` int DEFAULT 0,
  `autoasset` varchar(255) DEFAULT NULL,
  `autoassetcodeifdependent` int DEFAULT 0,
  `calctype` varchar(255) DEFAULT NULL,
  `carryforwarditdepr` int DEFAULT 0,
  `city` varchar(255) DEFAULT NULL,
  `companycode` varchar(255) DEFAULT NULL,
  `companylogo` longblob,
  `consideraccdeponlease` int DEFAULT 0,
  `contactno` varchar(255) DEFAULT NULL,
  `contactno2` varchar(255) DEFAULT NULL,
  `country` varchar(255) DEFAULT NULL,
  `currency` varchar(255) DEFAULT NULL,
  `ddbmresidualvalueafterdepr` int DEFAULT 0,
  `devidebydaysifassetexpire` int DEFAULT 0,
  `email` varchar(255) DEFAULT NULL,
  `enablecurrency` int DEFAULT 0,
  `enableworkflow` int DEFAULT 0,
  `excdiscard` int DEFAULT 0,
  `exclease` int DEFAULT 0,
  `excpurch` int DEFAULT 0,
  `excsale` int DEFAULT 0,
  `excsplit` int DEFAULT 0,
  `fax` varchar(255) DEFAULT NULL,
  `insuranceexpiryreminder` int DEFAULT 0,
  `isseasonal` int DEFAULT 0,
  `itbookdetails` int DEFAULT 0,
  `lessthan15days` int DEFAULT 0,
  `loginmode` varchar(255) DEFAULT NULL,
  `matchcostbreakup` int DEFAULT 0,
  `mobile` varchar(255) DEFAULT NULL,
  `nodiscardsaledepr` int DEFAULT 0,
  `pincode` varchar(255) DEFAULT NULL,
  `prefillwithzero` varchar(255) DEFAULT NULL,
  `prefix` varchar(255) DEFAULT NULL,
  `recoverdepr` int DEFAULT 0,
  `reminderdays` int DEFAULT 0,
  `residualvalueroundoff` int DEFAULT 0,
  `roundoff` int DEFAULT 0,
  `savedeprdays` int DEFAULT 0,
  `slmexpiryrateconstant` int DEFAULT 0,
  `slmresidualvalueafterdepr` int DEFAULT 0,
  `startnumberwith` int DEFAULT 0,
  `state` varchar(255) DEFAULT NULL,
  `subperiodwisedepr` int DEFAULT 0,
  `suffix` varchar(255) DEFAULT NULL,
  `tranferfromgeneralreserve` varchar(255) DEFAULT NULL,
  `transfertogeneralreserve` varchar(255) DEFAULT NULL,
  `wdvresidualvaluebeforedepr` int DEFAULT 0,
  `website` varchar(255) DEFAULT NULL,
  `width` varchar(255) DEFAULT NULL,
  `365days` int DEFAULT 0,
  PRIMARY KEY (`company_pid`)
);

CREATE TABLE `tbl_costcenter` (
  `costcenter_pid` int NOT NULL AUTO_INCREMENT,
  `company_fid` int DEFAULT 0,
  `costcenter_parentid` int DEFAULT 0,
  `costcentercode` varchar(255) DEFAULT NULL,
  `costcentername` varchar(255) DEFAULT NULL,
  PRIMARY KEY (`costcenter_pid`)
);

CREATE TABLE `tbl_currency` (
  `currency_pid` int NOT NULL AUTO_INCREMENT,
  `currencycode` varchar(255) DEFAULT NULL,
  `currencyname` varchar(255) DEFAULT NULL,
  PRIMARY KEY (`currency_pid`)
);

CREATE TABLE `tbl_custodian` (
  `custodian_pid` int NOT NULL AUTO_INCREMENT,
  `address` varchar(1000) DEFAULT NULL,
  `city` varchar(255) DEFAULT NULL,
  `company_fid` int DEFAULT 0,
  `contactno1` varchar(255) DEFAULT NULL,
  `contactno2` varchar(255) DEFAULT NULL,
  `country` varchar(255) DEFAULT NULL,
  `custodiancode` varchar(255) DEFAULT NULL,
  `custodianname` varchar(255) DEFAULT NULL,
  `email` varchar(255) DEFAULT NULL,
  `fax` varchar(255) DEFAULT NULL,
  `mobileno` varchar(255) DEFAULT NULL,
  `pincode` varchar(255) DEFAULT NULL,
  `state` varchar(255) DEFAULT NULL,
  `website` varchar(255) DEFAULT NULL,
  PRIMARY KEY (`custodian_pid`)
);

CREATE TABLE `tbl_datewise` (
  `assetdetail_fid` int DEFAULT 0,
  `book_fid` varchar(50) DEFAULT NULL,
  `company_fid` int DEFAULT 0,
  `currassetcategory_fid` int DEFAULT 0,
  `currassetuser_fid` int DEFAULT 0,
  `currcostcenter_fid` int DEFAULT 0,
  `currcustodian_fid` int DEFAULT 0,
  `currdepartment_fid` int DEFAULT 0,
  `currdepmethod_fid` varchar(50) DEFAULT NULL,
  `currlocation_fid` int DEFAULT 0,
  `period_fid` int DEFAULT 0
);

CREATE TABLE `tbl_department` (
  `department_pid` int NOT NULL AUTO_INCREMENT,
  `address` varchar(1000) DEFAULT NULL,
  `assetuserdepartment_fid` int DEFAULT 0,
  `city` varchar(255) DEFAULT NULL,
  `company_fid` int DEFAULT 0,
  `contactno1` varchar(255) DEFAULT NULL,
  `contactno2` varchar(255) DEFAULT NULL,
  `country` varchar(255) DEFAULT NULL,
  `departmentcode` varchar(255) DEFAULT NULL,
  `departmentname` varchar(255) DEFAULT NULL,
  `email` varchar(255) DEFAULT NULL,
  `fax` varchar(255) DEFAULT NULL,
  `mobileno` varchar(255) DEFAULT NULL,
  `pincode` varchar(255) DEFAULT NULL,
  `state` varchar(255) DEFAULT NULL,
  PRIMARY KEY (`department_pid`)
);

CREATE TABLE `tbl_depmethodcompanywise` (
  `company_fid` int DEFAULT 0,
  `depmethod_fid` varchar(50) DEFAULT NULL,
  `depmethodname` varchar(255) DEFAULT NULL,
  UNIQUE KEY `uk_depmethodcompanywise` (`depmethod_fid`,`company_fid`)
);

CREATE TABLE `tbl_depreciationasondate` (
  `action_fid` int DEFAULT 0,
  `book_fid` varchar(50) DEFAULT NULL,
  `period_fid` int DEFAULT 0,
  `subperiod_fid` int DEFAULT 0
);

CREATE TABLE `tbl_depreciationmethods` (
  `depmethod_pid` varchar(50) NOT NULL,
  `systemdepmethodname` varchar(255) DEFAULT NULL,
  PRIMARY KEY (`depmethod_pid`)
);

CREATE TABLE `tbl_emailconfig` (
  `emailconfig_pid` int NOT NULL AUTO_INCREMENT,
  `auto_discovery` int DEFAULT 0,
  `company_fid` int DEFAULT 0,
  `emailbcc` varchar(255) DEFAULT NULL,
  `emailcc` varchar(255) DEFAULT NULL,
  `emailconfigname` varchar(255) DEFAULT NULL,
  `emailid` varchar(255) DEFAULT NULL,
  `exchange_server_type` varchar(255) DEFAULT NULL,
  `exchangeserverurl` varchar(255) DEFAULT NULL,
  `isssl` int DEFAULT 0,
  `loginpassword` varchar(255) DEFAULT NULL,
  `loginuserid` varchar(255) DEFAULT NULL,
  `portno` int DEFAULT 0,
  `server_type` varchar(255) DEFAULT NULL,
  `smtpserver` varchar(255) DEFAULT NULL,
  PRIMARY KEY (`emailconfig_pid`)
);

CREATE TABLE `tbl_entityworkflowstatus` (
  `entityid` int DEFAULT 0,
  `entitytype` varchar(255) DEFAULT NULL,
  `maker_user_fid` int DEFAULT 0,
  `wfaction` varchar(255) DEFAULT NULL,
  `wfstatus` varchar(255) DEFAULT NULL,
  `wfstatusdate` datetime DEFAULT NULL,
  `wfstatus_pid` int NOT NULL AUTO_INCREMENT,
  `checker_user_fid` int DEFAULT 0,
  `wfremarks` varchar(1000) DEFAULT NULL,
  PRIMARY KEY (`wfstatus_pid`)
);

CREATE TABLE `tbl_epcg` (
  `address` varchar(1000) DEFAULT NULL,
  `assetdetail_fid` int DEFAULT 0,
  `company_fid` int DEFAULT 0,
  `dutypaid` double DEFAULT 0,
  `dutysaved` double DEFAULT 0,
  `exportproduct` varchar(255) DEFAULT NULL,
  `hascertificate` int DEFAULT 0,
  `installedat` varchar(255) DEFAULT NULL,
  `isepcg` int DEFAULT 0,
  `licenseno` varchar(255) DEFAULT NULL,
  `obligationfactor` int DEFAULT 0,
  `purchaseprice` double DEFAULT 0,
  `totalobligation` varchar(255) DEFAULT NULL,
  `totalyears` int DEFAULT 0
);

CREATE TABLE `tbl_epcgexportdetails` (
  `exp_pid` int NOT NULL AUTO_INCREMENT,
  `amount` double DEFAULT 0,
  `assetdetail_fid` int DEFAULT 0,
  `company_fid` int DEFAULT 0,
  `description` varchar(1000) DEFAULT NULL,
  `invoicedate` date DEFAULT NULL,
  `invoiceno` varchar(255) DEFAULT NULL,
  PRIMARY KEY (`exp_pid`)
);

CREATE TABLE `tbl_headblock` (
  `headblock_pid` int NOT NULL AUTO_INCREMENT,
  `company_fid` int DEFAULT 0,
  `headblockname` varchar(255) DEFAULT NULL,
  PRIMARY KEY (`headblock_pid`)
);

CREATE TABLE `tbl_headcategory` (
  `headcategory_pid` int NOT NULL AUTO_INCREMENT,
  `company_fid` int DEFAULT 0,
  `headcategoryname` varchar(255) DEFAULT NULL,
  PRIMARY KEY (`headcategory_pid`)
);

CREATE TABLE `tbl_insuranceauthority` (
  `insuranceauthority_pid` int NOT NULL AUTO_INCREMENT,
  `address` varchar(1000) DEFAULT NULL,
  `city` varchar(255) DEFAULT NULL,
  `company_fid` int DEFAULT 0,
  `contactno1` varchar(255) DEFAULT NULL,
  `contactno2` varchar(255) DEFAULT NULL,
  `country` varchar(255) DEFAULT NULL,
  `email` varchar(255) DEFAULT NULL,
  `fax` varchar(255) DEFAULT NULL,
  `insuranceauthorityname` varchar(255) DEFAULT NULL,
  `mobileno` varchar(255) DEFAULT NULL,
  `pincode` varchar(255) DEFAULT NULL,
  `state` varchar(255) DEFAULT NULL,
  `website` varchar(255) DEFAULT NULL,
  PRIMARY KEY (`insuranceauthority_pid`)
);

CREATE TABLE `tbl_inwardtypes` (
  `inwardtype_pid` varchar(50) NOT NULL,
  `company_fid` int DEFAULT 0,
  `inwardtypename` varchar(255) DEFAULT NULL,
  `sortorder` int DEFAULT 0,
  PRIMARY KEY (`inwardtype_pid`)
);

CREATE TABLE `tbl_letter` (
  `company_fid` int DEFAULT 0,
  `isactive` int DEFAULT 0,
  `lettertype_fid` varchar(50) DEFAULT NULL,
  `letter_pid` int NOT NULL AUTO_INCREMENT,
  `lettercode` varchar(255) DEFAULT NULL,
  `lettername` varchar(255) DEFAULT NULL,
  `lettersubject` varchar(255) DEFAULT NULL,
  `letterdesigntext` longtext,
  `issuedonce` int DEFAULT 0,
  PRIMARY KEY (`letter_pid`)
);

CREATE TABLE `tbl_lettertype` (
  `lettertype_pid` varchar(50) NOT NULL,
  `lettertypename` varchar(255) DEFAULT NULL,
  PRIMARY KEY (`lettertype_pid`)
);

CREATE TABLE `tbl_location` (
  `location_pid` int NOT NULL AUTO_INCREMENT,
  `address` varchar(1000) DEFAULT NULL,
  `assetuserlocation_fid` int DEFAULT 0,
  `city` varchar(255) DEFAULT NULL,
  `company_fid` int DEFAULT 0,
  `contactno1` varchar(255) DEFAULT NULL,
  `contactno2` varchar(255) DEFAULT NULL,
  `country` varchar(255) DEFAULT NULL,
  `email` varchar(255) DEFAULT NULL,
  `emailid` varchar(255) DEFAULT NULL,
  `fax` varchar(255) DEFAULT NULL,
  `location_parentid` int DEFAULT 0,
  `locationcode` varchar(255) DEFAULT NULL,
  `locationname` varchar(255) DEFAULT NULL,
  `mobileno` varchar(255) DEFAULT NULL,
  `pincode` varchar(255) DEFAULT NULL,
  `state` varchar(255) DEFAULT NULL,
  PRIMARY KEY (`location_pid`)
);

CREATE TABLE `tbl_manufacturer` (
  `manufacturer_pid` int NOT NULL AUTO_INCREMENT,
  `address` varchar(1000) DEFAULT NULL,
  `city` varchar(255) DEFAULT NULL,
  `company_fid` int DEFAULT 0,
  `contactno1` varchar(255) DEFAULT NULL,
  `contactno2` varchar(255) DEFAULT NULL,
  `country` varchar(255) DEFAULT NULL,
  `email` varchar(255) DEFAULT NULL,
  `fax` varchar(255) DEFAULT NULL,
  `manufacturercode` varchar(255) DEFAULT NULL,
  `manufacturername` varchar(255) DEFAULT NULL,
  `mobileno` varchar(255) DEFAULT NULL,
  `pincode` varchar(255) DEFAULT NULL,
  `state` varchar(255) DEFAULT NULL,
  `website` varchar(255) DEFAULT NULL,
  PRIMARY KEY (`manufacturer_pid`)
);

CREATE TABLE `tbl_measurementunit` (
  `measurementunit_pid` int NOT NULL AUTO_INCREMENT,
  `company_fid` int DEFAULT 0,
  `measurementunitname` varchar(255) DEFAULT NULL,
  PRIMARY KEY (`measurementunit_pid`)
);

CREATE TABLE `tbl_ownershiptype` (
  `ownershiptype_pid` varchar(50) NOT NULL,
  `company_fid` int DEFAULT 0,
  `ownershiptypename` varchar(255) DEFAULT NULL,
  `sortorder` int DEFAULT 0,
  PRIMARY KEY (`ownershiptype_pid`)
);

CREATE TABLE `tbl_pages` (
  `addright` varchar(1000) DEFAULT NULL,
  `deleteright` varchar(1000) DEFAULT NULL,
  `editright` varchar(1000) DEFAULT NULL,
  `elemtype` varchar(255) DEFAULT NULL,
  `img` varchar(255) DEFAULT NULL,
  `isparent` int DEFAULT 0,
  `isroot` int DEFAULT 0,
  `menuindex` int DEFAULT 0,
  `page_id` int NOT NULL,
  `parentid` int DEFAULT 0,
  `prefix` varchar(255) DEFAULT NULL,
  `suffix` varchar(255) DEFAULT NULL,
  `tgt` varchar(255) DEFAULT NULL,
  `tip` varchar(255) DEFAULT NULL,
  `title` varchar(255) DEFAULT NULL,
  `url` varchar(255) DEFAULT NULL,
  `usertype` varchar(1000) DEFAULT NULL,
  `viewright` varchar(1000) DEFAULT NULL,
  PRIMARY KEY (`page_id`)
);

CREATE TABLE `tbl_party` (
  `party_pid` int NOT NULL AUTO_INCREMENT,
  `address` varchar(1000) DEFAULT NULL,
  `city` varchar(255) DEFAULT NULL,
  `company_fid` int DEFAULT 0,
  `contactno1` varchar(255) DEFAULT NULL,
  `contactno2` varchar(255) DEFAULT NULL,
  `country` varchar(255) DEFAULT NULL,
  `email` varchar(255) DEFAULT NULL,
  `fax` varchar(255) DEFAULT NULL,
  `mobileno` varchar(255) DEFAULT NULL,
  `party_id` int DEFAULT 0,
  `partyname` varchar(255) DEFAULT NULL,
  `pincode` varchar(255) DEFAULT NULL,
  `state` varchar(255) DEFAULT NULL,
  `website` varchar(255) DEFAULT NULL,
  PRIMARY KEY (`party_pid`)
);

CREATE TABLE `tbl_periods` (
  `period_pid` int NOT NULL AUTO_INCREMENT,
  `book_fid` varchar(50) DEFAULT NULL,
  `company_fid` int DEFAULT 0,
  `numberofdays` int DEFAULT 0,
  `opening` int DEFAULT 0,
  `periodfrom` date DEFAULT NULL,
  `periodlocked` int DEFAULT 0,
  `periodto` date DEFAULT NULL,
  PRIMARY KEY (`period_pid`)
);

CREATE TABLE `tbl_remindermaster` (
  `remindermaster_pid` int NOT NULL AUTO_INCREMENT,
  `remindermaster_name` varchar(255) DEFAULT NULL,
  PRIMARY KEY (`remindermaster_pid`)
);

CREATE TABLE `tbl_reminders` (
  `reminder_pid` int NOT NULL AUTO_INCREMENT,
  `company_fid` int DEFAULT 0,
  `description` varchar(1000) DEFAULT NULL,
  `isanswered` int DEFAULT 0,
  `reminder_date` date DEFAULT NULL,
  `remindermaster_fid` int DEFAULT 0,
  `set_date` date DEFAULT NULL,
  `type_fid` int DEFAULT 0,
  `user_fid` int DEFAULT 0,
  PRIMARY KEY (`reminder_pid`)
);

CREATE TABLE `tbl_reportmain` (
  `rptmain_pid` int NOT NULL AUTO_INCREMENT,
  `amountin` varchar(255) DEFAULT NULL,
  `columninfo` longtext,
  `company_fid` int DEFAULT 0,
  `conditions` longtext,
  `defaultdateformat` varchar(255) DEFAULT NULL,
  `defaultnumberformat` varchar(255) DEFAULT NULL,
  `footerleft` varchar(255) DEFAULT NULL,
  `footermiddle` varchar(255) DEFAULT NULL,
  `footerright` varchar(255) DEFAULT NULL,
  `groupinfo` varchar(1000) DEFAULT NULL,
  `orderby` varchar(1000) DEFAULT NULL,
  `rpt_fid` int DEFAULT 0,
  `rptname` varchar(255) DEFAULT NULL,
  `rptoption_fid` int DEFAULT 0,
  `rpttitle` varchar(255) DEFAULT NULL,
  `summaryreport` int DEFAULT 0,
  PRIMARY KEY (`rptmain_pid`)
);

CREATE TABLE `tbl_reportmaster` (
  `rpt_pid` int NOT NULL AUTO_INCREMENT,
  `conditionspage` varchar(255) DEFAULT NULL,
  `default_amountin` varchar(255) DEFAULT NULL,
  `default_conditions` longtext,
  `default_dateformat` varchar(255) DEFAULT NULL,
  `default_fields` varchar(1000) DEFAULT NULL,
  `default_group` varchar(1000) DEFAULT NULL,
  `default_numberformat` varchar(255) DEFAULT NULL,
  `default_order` varchar(255) DEFAULT NULL,
  `default_title` varchar(255) DEFAULT NULL,
  `field_list` longtext,
  `filters` varchar(1000) DEFAULT NULL,
  `fromcode` int DEFAULT 0,
  `query` longtext,
  `querylang` varchar(255) DEFAULT NULL,
  `rptname` varchar(255) DEFAULT NULL,
  PRIMARY KEY (`rpt_pid`)
);

CREATE TABLE `tbl_reportoptions` (
  `rptoption_pid` int NOT NULL AUTO_INCREMENT,
  `company_fid` int DEFAULT 0,
  `fromreportwriter` int DEFAULT 0,
  `inactive` int DEFAULT 0,
  `islandscape` int DEFAULT 0,
  `marginbottom` double DEFAULT 0,
  `marginleft` double DEFAULT 0,
  `marginright` double DEFAULT 0,
  `margintop` double DEFAULT 0,
  `optionname` varchar(255) DEFAULT NULL,
  `papersize` varchar(255) DEFAULT NULL,
  `rpt_fid` int DEFAULT 0,
  `style_alternating` varchar(255) DEFAULT NULL,
  `style_groupfooter` varchar(255) DEFAULT NULL,
  `style_groupheader` varchar(255) DEFAULT NULL,
  `style_item` varchar(255) DEFAULT NULL,
  `style_reportfooter` varchar(255) DEFAULT NULL,
  `style_reportheader` varchar(255) DEFAULT NULL,
  `style_reporttitle` varchar(255) DEFAULT NULL,
  PRIMARY KEY (`rptoption_pid`)
);

CREATE TABLE `tbl_retrochangedetails` (
  `rcd_pid` int NOT NULL AUTO_INCREMENT,
  `company_fid` int DEFAULT 0,
  `entityid` int DEFAULT 0,
  `newcategory_fid` int DEFAULT 0,
  `newdepmethod` varchar(255) DEFAULT NULL,
  `newrate` double DEFAULT 0,
  `oldcategory_fid` int DEFAULT 0,
  `olddepmethod` varchar(255) DEFAULT NULL,
  `oldrate` double DEFAULT 0,
  `rcm_fid` int DEFAULT 0,
  PRIMARY KEY (`rcd_pid`)
);

CREATE TABLE `tbl_retrochangemaster` (
  `rcm_pid` int NOT NULL AUTO_INCREMENT,
  `book_fid` varchar(50) DEFAULT NULL,
  `company_fid` int DEFAULT 0,
  `dateofchange` date DEFAULT NULL,
  `dateofeffect` date DEFAULT NULL,
  `description` varchar(1000) DEFAULT NULL,
  `rcmtype` varchar(255) DEFAULT NULL,
  `subperiod_fid` int DEFAULT 0,
  `updatechanges` int DEFAULT 0,
  PRIMARY KEY (`rcm_pid`)
);

CREATE TABLE `tbl_retrospectivedata` (
  `retrospective_pid` int NOT NULL AUTO_INCREMENT,
  `assetdetail_fid` int DEFAULT 0,
  `book_fid` varchar(50) DEFAULT NULL,
  `closingbal` double DEFAULT 0,
  `company_fid` int DEFAULT 0,
  `costaddition` double DEFAULT 0,
  `currassetcategory_fid` int DEFAULT 0,
  `currassetuser_fid` int DEFAULT 0,
  `currcostcenter_fid` int DEFAULT 0,
  `currcustodian_fid` int DEFAULT 0,
  `currdepartment_fid` int DEFAULT 0,
  `currdepmethod_fid` varchar(50) DEFAULT NULL,
  `currdeprate` double DEFAULT 0,
  `currlocation_fid` int DEFAULT 0,
  `daysinuse` double DEFAULT 0,
  `depaddl` double DEFAULT 0,
  `depadj` double DEFAULT 0,
  `depdouble` double DEFAULT 0,
  `depreciation` double DEFAULT 0,
  `deptriple` double DEFAULT 0,
  `discardvalue` double DEFAULT 0,
  `monthsinuse` double DEFAULT 0,
  `openingbal` double DEFAULT 0,
  `period_fid` int DEFAULT 0,
  `progcost` double DEFAULT 0,
  `progdep` double DEFAULT 0,
  `rcd_fid` int DEFAULT 0,
  `rcdtype` varchar(255) DEFAULT NULL,
  `reasonforzero` varchar(255) DEFAULT NULL,
  `salevalue` double DEFAULT 0,
  `subperiod_fid` int DEFAULT 0,
  `useenddate` date DEFAULT NULL,
  `usestartdate` date DEFAULT NULL,
  `valueadj` double DEFAULT 0,
  `writeoff` double DEFAULT 0,
  PRIMARY KEY (`retrospective_pid`)
);

CREATE TABLE `tbl_rights` (
  `controlid` varchar(255) DEFAULT NULL,
  `ctltype` varchar(255) DEFAULT NULL,
  `page` varchar(255) DEFAULT NULL,
  `render` varchar(255) DEFAULT NULL,
  `usertype_id_fk` int DEFAULT 0
);

CREATE TABLE `tbl_serviceprovider` (
  `serviceprovider_pid` int NOT NULL AUTO_INCREMENT,
  `address` varchar(1000) DEFAULT NULL,
  `city` varchar(255) DEFAULT NULL,
  `company_fid` int DEFAULT 0,
  `contactno1` varchar(255) DEFAULT NULL,
  `contactno2` varchar(255) DEFAULT NULL,
  `country` varchar(255) DEFAULT NULL,
  `email` varchar(255) DEFAULT NULL,
  `fax` varchar(255) DEFAULT NULL,
  `mobileno` varchar(255) DEFAULT NULL,
  `pan` varchar(255) DEFAULT NULL,
  `pincode` varchar(255) DEFAULT NULL,
  `serviceprovidername` varchar(255) DEFAULT NULL,
  `servicetaxno` varchar(255) DEFAULT NULL,
  `state` varchar(255) DEFAULT NULL,
  `vat` varchar(255) DEFAULT NULL,
  `website` varchar(255) DEFAULT NULL,
  PRIMARY KEY (`serviceprovider_pid`)
);

CREATE TABLE `tbl_subperiods` (
  `subperiod_pid` int NOT NULL AUTO_INCREMENT,
  `company_fid` int DEFAULT 0,
  `locked` int DEFAULT 0,
  `period_fid` int DEFAULT 0,
  `subperiodfrom` date DEFAULT NULL,
  `subperiodto` date DEFAULT NULL,
  PRIMARY KEY (`subperiod_pid`)
);

CREATE TABLE `tbl_trackchanges` (
  `company_fid` int DEFAULT 0,
  `entityid` int DEFAULT 0,
  `moddate` datetime DEFAULT NULL,
  `moddatenew` datetime DEFAULT NULL,
  `modtype` varchar(255) DEFAULT NULL,
  `parenttype` varchar(255) DEFAULT NULL,
  `typem` varchar(255) DEFAULT NULL,
  `typename` varchar(255) DEFAULT NULL,
  `user_fid` int DEFAULT 0
);

CREATE TABLE `tbl_udfdetails` (
  `assetdetail_fid` int DEFAULT 0,
  `udf_fid` int DEFAULT 0,
  `udfdata` varchar(255) DEFAULT NULL,
  UNIQUE KEY `uk_udfdetails` (`udf_fid`,`assetdetail_fid`)
);

CREATE TABLE `tbl_udfmaster` (
  `udf_pid` int NOT NULL AUTO_INCREMENT,
  `company_fid` int DEFAULT 0,
  `fieldname` varchar(255) DEFAULT NULL,
  PRIMARY KEY (`udf_pid`)
);

CREATE TABLE `tbl_usermaster` (
  `user_id_pk` int NOT NULL AUTO_INCREMENT,
  `activedirectory_fid` int DEFAULT 0,
  `adusername` varchar(255) DEFAULT NULL,
  `company_fid` int DEFAULT 0,
  `fname` varchar(255) DEFAULT NULL,
  `ischecker` int DEFAULT 0,
  `ismaker` int DEFAULT 0,
  `lname` varchar(255) DEFAULT NULL,
  `locations` varchar(1000) DEFAULT NULL,
  `password` varchar(255) DEFAULT NULL,
  `remainderlist` varchar(1000) DEFAULT NULL,
  `useremailid` varchar(255) DEFAULT NULL,
  `username` varchar(255) DEFAULT NULL,
  `usertype_id_fk` int DEFAULT 0,
  PRIMARY KEY (`user_id_pk`)
);

CREATE TABLE `tbl_usertypes` (
  `usertype_id_pk` int NOT NULL AUTO_INCREMENT,
  `company_fid` int DEFAULT 0,
  `usertype` varchar(255) DEFAULT NULL,
  PRIMARY KEY (`usertype_id_pk`)
);

CREATE TABLE `tbl_version` (
  `version` varchar(255) DEFAULT NULL
);

CREATE TABLE `tbl_wipstatus` (
  `assetdetail_fid` int DEFAULT 0,
  `changedate` date DEFAULT NULL,
  `company_fid` int DEFAULT 0,
  `description` varchar(1000) DEFAULT NULL
);

-- the indexes the "Verify Database" page (UpdateDB.MySqlRepairIndex) adds, under the same names
ALTER TABLE `tbl_assetdetailbalancesview` ADD INDEX index_assetdetail_fid (`assetdetail_fid`), ADD INDEX index_currassetcategory_fid (`currassetcategory_fid`), ADD INDEX index_book_fid (`book_fid`), ADD INDEX index_assetdetailbalance_pid (`assetdetailbalance_pid`), ADD INDEX index_currassetuser_fid (`currassetuser_fid`), ADD INDEX index_period_fid (`period_fid`), ADD INDEX index_currdepmethod_fid (`currdepmethod_fid`), ADD INDEX index_currdepartment_fid (`currdepartment_fid`), ADD INDEX index_currlocation_fid (`currlocation_fid`), ADD INDEX index_company_fid (`company_fid`), ADD INDEX index_subperiod_fid (`subperiod_fid`), ADD INDEX index_currcostcenter_fid (`currcostcenter_fid`), ADD INDEX index_currcustodian_fid (`currcustodian_fid`);
ALTER TABLE `tbl_assetamc` ADD INDEX index_company_fid (`company_fid`), ADD INDEX index_serviceprovider_fid (`serviceprovider_fid`);
ALTER TABLE `tbl_assetamcdetails` ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_assetattachments` ADD INDEX index_company_fid (`company_fid`), ADD INDEX index_assetdetail_fid (`assetdetail_fid`);
ALTER TABLE `tbl_assetblockbalances` ADD INDEX index_period_fid (`period_fid`), ADD INDEX index_book_fid (`book_fid`), ADD INDEX index_block_fid (`block_fid`);
ALTER TABLE `tbl_assetcategory` ADD INDEX index_company_fid (`company_fid`), ADD INDEX index_headcategory_fid (`headcategory_fid`), ADD INDEX index_assetcategory_ParentId (`assetcategory_ParentId`);
ALTER TABLE `tbl_assetcategorydetails` ADD INDEX index_book_fid (`book_fid`), ADD INDEX index_depmethod_fid (`depmethod_fid`), ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_assetcost` ADD INDEX index_book_fid (`book_fid`), ADD INDEX index_company_fid (`company_fid`), ADD INDEX index_usedate (`usedate`);
ALTER TABLE `tbl_assetcostbreakup` ADD INDEX index_assetdetail_fid (`assetdetail_fid`), ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_assetdetailbalances` ADD INDEX index_assetdetail_fid (`assetdetail_fid`), ADD INDEX index_period_fid (`period_fid`), ADD INDEX index_book_fid (`book_fid`), ADD INDEX index_company_fid (`company_fid`), ADD INDEX index_currLocation_fid (`currLocation_fid`), ADD INDEX index_currCostcenter_fid (`currCostcenter_fid`), ADD INDEX index_currCustodian_fid (`currCustodian_fid`), ADD INDEX index_currDepartment_fid (`currDepartment_fid`), ADD INDEX index_currAssetuser_fid (`currAssetuser_fid`), ADD INDEX index_currAssetCategory_Fid (`currAssetCategory_Fid`), ADD INDEX index_currDepMethod_Fid (`currDepMethod_Fid`), ADD INDEX index_subperiod_fid (`subperiod_fid`);
ALTER TABLE `tbl_assetdetails` ADD INDEX index_assettype_fid (`assettype_fid`), ADD INDEX index_inwardtype_fid (`inwardtype_fid`), ADD INDEX index_ownershiptype_fid (`ownershiptype_fid`), ADD INDEX index_assetcode (`assetcode`), ADD INDEX index_assetdetaildescription (`assetdetaildescription`), ADD INDEX index_measurementunit_fid (`measurementunit_fid`), ADD INDEX index_manufacturer_fid (`manufacturer_fid`), ADD INDEX index_assetuser_fid (`assetuser_fid`), ADD INDEX index_company_fid (`company_fid`), ADD INDEX index_subcategory_fid (`subcategory_fid`), ADD INDEX index_assetgroup_fid (`assetgroup_fid`), ADD INDEX index_parentid (`parentid`);
ALTER TABLE `tbl_assetdiscard` ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_assetdiscarddetails` ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_assethistory` ADD INDEX index_type_id (`type_id`), ADD INDEX index_oldlocation_fid (`oldlocation_fid`), ADD INDEX index_oldcostcenter_fid (`oldcostcenter_fid`), ADD INDEX index_oldcustodian_fid (`oldcustodian_fid`), ADD INDEX index_olddepartment_fid (`olddepartment_fid`), ADD INDEX index_oldassetuser_fid (`oldassetuser_fid`), ADD INDEX index_newlocation_fid (`newlocation_fid`), ADD INDEX index_newcostcenter_fid (`newcostcenter_fid`), ADD INDEX index_newcustodian_fid (`newcustodian_fid`), ADD INDEX index_newdepartment_fid (`newdepartment_fid`), ADD INDEX index_newassetuser_fid (`newassetuser_fid`), ADD INDEX index_company_fid (`company_fid`), ADD INDEX index_oldblock_fid (`oldblock_fid`), ADD INDEX index_oldassetcategory_fid (`oldassetcategory_fid`), ADD INDEX index_newblock_fid (`newblock_fid`), ADD INDEX index_newassetcategory_fid (`newassetcategory_fid`), ADD INDEX index_oldAssetType_Fid (`oldAssetType_Fid`), ADD INDEX index_oldInwardType_Fid (`oldInwardType_Fid`), ADD INDEX index_oldOwnershipType_Fid (`oldOwnershipType_Fid`), ADD INDEX index_oldSubCategory_fid (`oldSubCategory_fid`), ADD INDEX index_newAssetType_Fid (`newAssetType_Fid`), ADD INDEX index_newInwardType_Fid (`newInwardType_Fid`), ADD INDEX index_newOwnershipType_Fid (`newOwnershipType_Fid`), ADD INDEX index_newSubCategory_fid (`newSubCategory_fid`);
ALTER TABLE `tbl_assetimpairment` ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_assetimpairmentdetails` ADD INDEX index_assetdetail_fid (`assetdetail_fid`), ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_assetinsurance` ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_assetinsurancedetails` ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_assetmarketvaluation` ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_assetmarketvaluationdetails` ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_assetrates` ADD INDEX index_period_fid (`period_fid`), ADD INDEX index_book_fid (`book_fid`), ADD INDEX index_depmethod_fid (`depmethod_fid`), ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_assetrelocation` ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_assetrelocationdetails` ADD INDEX index_assetdetail_fid (`assetdetail_fid`), ADD INDEX index_oldlocation_fid (`oldlocation_fid`), ADD INDEX index_oldcostcenter_fid (`oldcostcenter_fid`), ADD INDEX index_oldcustodian_fid (`oldcustodian_fid`), ADD INDEX index_olddepartment_fid (`olddepartment_fid`), ADD INDEX index_oldassetuser_fid (`oldassetuser_fid`), ADD INDEX index_newlocation_fid (`newlocation_fid`), ADD INDEX index_newcostcenter_fid (`newcostcenter_fid`), ADD INDEX index_newcustodian_fid (`newcustodian_fid`), ADD INDEX index_newdepartment_fid (`newdepartment_fid`), ADD INDEX index_newassetuser_fid (`newassetuser_fid`), ADD INDEX index_company_fid (`company_fid`), ADD INDEX index_oldasset_fid (`oldasset_fid`), ADD INDEX index_newasset_fid (`newasset_fid`);
ALTER TABLE `tbl_assets` ADD INDEX index_assetdescription (`assetdescription`), ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_assetgroup` ADD INDEX index_groupname (`groupname`), ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_assetsale` ADD INDEX index_company_fid (`company_fid`), ADD INDEX index_voucherno (`voucherno`);
ALTER TABLE `tbl_assetsaledetails` ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_assetshiftdetails` ADD INDEX index_assetdetail_fid (`assetdetail_fid`), ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_assetsplit` ADD INDEX index_assetdetail_fid (`assetdetail_fid`);
ALTER TABLE `tbl_assetsplitdetails` ADD INDEX index_assetsplit_fid (`assetsplit_fid`), ADD INDEX index_newassetdetail_fid (`newassetdetail_fid`), ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_assettypes` ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_assetusers` ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_assetverification` ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_assetverificationdetail` ADD INDEX index_assetverification_fid (`assetverification_fid`), ADD INDEX index_assetdetail_fid (`assetdetail_fid`), ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_assetvouchers` ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_assetvouchervendor` ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_assetwriteoff` ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_assetwriteoffdetails` ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_attachmentstore` ADD INDEX index_attachment_fid (`attachment_fid`), ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_block` ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_blockcalc` ADD INDEX index_assetdetail_fid (`assetdetail_fid`), ADD INDEX index_period_fid (`period_fid`);
ALTER TABLE `tbl_blockdetails` ADD INDEX index_depmethod_fid (`depmethod_fid`), ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_bookcompanywise` ADD INDEX index_book_fid (`book_fid`), ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_books` ADD INDEX index_systembookname (`systembookname`), ADD INDEX index_ITBook (`ITBook`);
ALTER TABLE `tbl_costcenter` ADD INDEX index_costcenter_ParentId (`costcenter_ParentId`), ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_custodian` ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_datewise` ADD INDEX index_assetdetail_fid (`assetdetail_fid`), ADD INDEX index_period_fid (`period_fid`), ADD INDEX index_book_fid (`book_fid`), ADD INDEX index_company_fid (`company_fid`), ADD INDEX index_currLocation_fid (`currLocation_fid`), ADD INDEX index_currCostcenter_fid (`currCostcenter_fid`), ADD INDEX index_currCustodian_fid (`currCustodian_fid`), ADD INDEX index_currDepartment_fid (`currDepartment_fid`), ADD INDEX index_currAssetuser_fid (`currAssetuser_fid`), ADD INDEX index_currAssetCategory_Fid (`currAssetCategory_Fid`), ADD INDEX index_currDepMethod_Fid (`currDepMethod_Fid`);
ALTER TABLE `tbl_department` ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_depmethodcompanywise` ADD INDEX index_depmethod_fid (`depmethod_fid`), ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_depreciationasondate` ADD INDEX index_book_fid (`book_fid`), ADD INDEX index_period_fid (`period_fid`), ADD INDEX index_subperiod_fid (`subperiod_fid`), ADD INDEX index_action_fid (`action_fid`);
ALTER TABLE `tbl_epcg` ADD INDEX index_assetdetail_fid (`assetdetail_fid`), ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_epcgexportdetails` ADD INDEX index_company_fid (`company_fid`), ADD INDEX index_assetdetail_fid (`assetdetail_fid`);
ALTER TABLE `tbl_headblock` ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_headcategory` ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_insuranceauthority` ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_inwardtypes` ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_location` ADD INDEX index_location_ParentId (`location_ParentId`), ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_manufacturer` ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_ownershiptype` ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_party` ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_periods` ADD INDEX index_book_fid (`book_fid`), ADD INDEX index_company_fid (`company_fid`), ADD INDEX index_periodfrom (`periodfrom`), ADD INDEX index_periodto (`periodto`);
ALTER TABLE `tbl_reminders` ADD INDEX index_remindermaster_fid (`remindermaster_fid`), ADD INDEX index_user_fid (`user_fid`), ADD INDEX index_company_fid (`company_fid`), ADD INDEX index_type_fid (`type_fid`);
ALTER TABLE `tbl_reportmain` ADD INDEX index_rptoption_fid (`rptoption_fid`), ADD INDEX index_rpt_fid (`rpt_fid`), ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_retrochangedetails` ADD INDEX index_rcm_fid (`rcm_fid`), ADD INDEX index_company_fid (`company_fid`), ADD INDEX index_newcategory_fid (`newcategory_fid`), ADD INDEX index_oldcategory_fid (`oldcategory_fid`);
ALTER TABLE `tbl_retrochangemaster` ADD INDEX index_book_fid (`book_fid`), ADD INDEX index_company_fid (`company_fid`), ADD INDEX index_subperiod_fid (`subperiod_fid`);
ALTER TABLE `tbl_retrospectivedata` ADD INDEX index_currDepMethod_Fid (`currDepMethod_Fid`), ADD INDEX index_currAssetCategory_Fid (`currAssetCategory_Fid`), ADD INDEX index_currAssetuser_fid (`currAssetuser_fid`), ADD INDEX index_rcd_fid (`rcd_fid`), ADD INDEX index_currCustodian_fid (`currCustodian_fid`), ADD INDEX index_book_fid (`book_fid`), ADD INDEX index_currLocation_fid (`currLocation_fid`), ADD INDEX index_currCostcenter_fid (`currCostcenter_fid`), ADD INDEX index_subperiod_fid (`subperiod_fid`), ADD INDEX index_company_fid (`company_fid`), ADD INDEX index_currDepartment_fid (`currDepartment_fid`), ADD INDEX index_assetdetail_fid (`assetdetail_fid`), ADD INDEX index_period_fid (`period_fid`);
ALTER TABLE `tbl_serviceprovider` ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_subperiods` ADD INDEX index_period_fid (`period_fid`), ADD INDEX index_company_fid (`company_fid`), ADD INDEX index_subperiodfrom (`subperiodfrom`), ADD INDEX index_subperiodto (`subperiodto`);
ALTER TABLE `tbl_trackchanges` ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_udfdetails` ADD INDEX index_assetdetail_fid (`assetdetail_fid`);
ALTER TABLE `tbl_usertypes` ADD INDEX index_company_fid (`company_fid`);
ALTER TABLE `tbl_measurementunit` ADD INDEX index_measurementunitname (`measurementunitname`);

-- workflow assets wait here until a checker accepts them (same columns as tbl_assetdetails)
CREATE TABLE `tbl_assetdetailstemp` LIKE `tbl_assetdetails`;

-- read by Repair and Depreciation; TEMPTABLE so that UPDATE tbl_retrospectivedata ... IN (SELECT ... FROM the view) works
CREATE ALGORITHM=TEMPTABLE VIEW `tbl_retrospectivedataview` AS SELECT * FROM `tbl_retrospectivedata`;

-- read by the location-wise depreciation report (DepCalculationLoc): each relocation of an asset (compid) with its date, the date
-- of the asset's next relocation (relenddate, null for the last), the new location (locid) and the old one
CREATE VIEW `vw_reloc` AS SELECT d.assetdetail_fid AS compid, r.assetrelocationdate AS reldate,
  (SELECT MIN(r2.assetrelocationdate) FROM tbl_assetrelocationdetails d2 JOIN tbl_assetrelocation r2 ON r2.assetrelocation_pid = d2.assetrelocation_fid
    WHERE d2.assetdetail_fid = d.assetdetail_fid AND r2.assetrelocationdate > r.assetrelocationdate) AS relenddate,
  d.newlocation_fid AS locid, d.oldlocation_fid
  FROM tbl_assetrelocationdetails d JOIN tbl_assetrelocation r ON r.assetrelocation_pid = d.assetrelocation_fid;
