-- Rows a first start needs that nothing in the code inserts. Loaded by start-db.sh after
-- schema.sql and procedures.sql; the menu (mymenu.xml), the category natures (categorynature.xml)
-- and the first company (sp_company) follow in start-db.sh.

-- Book1 is the income-tax book (itbook=1); Book2 the companies-act book most reports use.
-- Each company names its books in tbl_bookcompanywise (sp_company starts them from systembookname).
INSERT INTO tbl_books(book_pid, systembookname, itbook) VALUES
    ('Book1', 'Income Tax', 1),
    ('Book2', 'Companies Act', 0),
    ('Book3', 'Book 3', 0),
    ('Book4', 'Book 4', 0);

INSERT INTO tbl_depreciationmethods(depmethod_pid, systemdepmethodname) VALUES
    ('SLM', 'SLM'), ('WDV', 'WDV'), ('DDBM', 'DDBM');

-- head asset, independent asset, dependent and other components (parentid), work in progress
INSERT INTO tbl_assettypes(assettype_pid, assettypename, sortorder, company_fid) VALUES
    ('head', 'Head Asset', 1, 0),
    ('ind', 'Independent', 2, 0),
    ('dependent', 'Dependent Component', 3, 0),
    ('other', 'Other Component', 4, 0),
    ('wip', 'Work In Progress', 5, 0);

INSERT INTO tbl_inwardtypes(inwardtype_pid, inwardtypename, sortorder, company_fid) VALUES
    ('purchase', 'Purchase', 1, 0),
    ('transfer', 'Transfer In', 2, 0),
    ('forex', 'Forex Fluctuation', 3, 0);

-- 'lease' is the code the depreciation compares with
INSERT INTO tbl_ownershiptype(ownershiptype_pid, ownershiptypename, sortorder, company_fid) VALUES
    ('owned', 'Owned', 1, 0),
    ('lease', 'Lease', 2, 0);

-- the same rows Repair writes on "Verify Database"
INSERT INTO tbl_remindermaster(remindermaster_pid, remindermaster_name) VALUES
    (1, 'Expiry of AMC'),
    (2, 'Expiry of Insurance'),
    (3, 'Expiry of Warranty'),
    (4, 'Miscellaneous'),
    (5, 'Ending Of Lease'),
    (6, 'Expiry Of Asset'),
    (7, 'Excise Certificate Pending');

INSERT INTO tbl_lettertype(lettertype_pid, lettertypename) VALUES ('informtoassetuser', 'Inform to Asset User');

-- AppManager.VersionNo; Index compares it and asks for "Verify Database" when the row is lower
INSERT INTO tbl_version(version) VALUES ('67200');

-- the data is already in the V3.0 shape (asset_pid = assetdetail_pid), so Repair_V3_0 must not run
INSERT INTO tbl_changelog(changecode) VALUES ('V3.0 Changes');
