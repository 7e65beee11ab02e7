-- The first company and its admin user, made by the code's own sp_company with the values
-- Company.InsertData passes for the admin (username "Admin", password "123", role "admin").
-- Log in with company code DEMO, user Admin, password 123.
CALL sp_company(
    'Demo Company', 'DEMO', '', '',          -- companyname, companycode, companyaddr, contactno
    'Admin', '123', 'admin',                 -- username, pass, s_usertype
    'INR', 'N', 'D', '0', '0', '0',          -- currency, autoasset, calctype, excpurch, excsale, roundoff
    '', '', '5', '1', '0', '30', '0', '0',   -- prefix, suffix, width, startnumberwith, prefillwithzero, reminderdays, excdiscard, excsplit
    '', '', '', '', '', '', '', '', '',      -- city, pincode, state, country, fax, mobile, email, website, contactno2
    '0', '0', '0', '0', '0', '0', '0', '0',  -- exclease, openingbalsp, nosalediscdepr, ItDepDetails, EnableWorkflow, lessthan15days, leap365, showDeprDays
    '0', '0', '0', '', '',                   -- recoverDepr, isSeasonal, carryforwardITDep, transfertoGeneralReserve, tranferfromGeneralReserve
    '0', '0', '0', '0', '30', '30',          -- slmExpiryRateConstant, slmResidualValueAfterDepr, wdvResidualValueBeforeDepr, residualvalueroundoff, amcexpiryreminder, insuranceexpiryreminder
    '0', '0', '0', '0', '0', '0',            -- considerAccDeponLease, ddbmResidualValueAfterDepr, devideBydaysIfAssetExpire, autoassetcodeifdependent, matchcostbreakup, EnableCurrency
    @rc1, @rc2, @rc3);
