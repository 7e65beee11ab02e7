/*
 * Manages the licence state held in AppManager and persisted in the site's web.config.
 * Registration stores an encrypted CD key and unlock code, and ReduceTrials writes a lowered trial
 * count. CheckRegistration sets IsLicensed by comparing the stored unlock code with one derived
 * from the CD key. Key derivation goes through ClsSensysDLLFAMSClass: a key check, then Hash, then
 * DHash, each fed the two static strings below.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Windows.Forms;
using Conversion;
using System.Web.Configuration;
using System.Security.Cryptography;


public class RegisterSoft
{
    #region Varaibles

    private static string piHash = "17";
    private static string piAccount = "2714";

    #endregion

    #region Methods

    public static void SuccessfullyRegistered(string cdkey, string unlock)
    {
        AppManager.IsLicensed = true;
        AppManager.IsDemo = false;

        // Opens the application root configuration. Names and values both pass through C.Encrypt,
        // so the settings are looked up under their encrypted names.
        System.Configuration.Configuration conf = WebConfigurationManager.OpenWebConfiguration("~");

        // Removing first matters because adding to an existing key in this collection appends to
        // its value instead of replacing it.
        conf.AppSettings.Settings.Remove(C.Encrypt("cdkey"));
        conf.AppSettings.Settings.Remove(C.Encrypt("unlock"));
        conf.AppSettings.Settings.Add(C.Encrypt("cdkey"), C.Encrypt(cdkey));
        conf.AppSettings.Settings.Add(C.Encrypt("unlock"), C.Encrypt(unlock));

        // Nothing reaches disk until Save; the AppManager flags above change even if saving
        // throws.
        conf.Save();
    }
    public static void ReduceTrials()
    {
        AppManager.IsLicensed = false;
        AppManager.IsDemo = true;

        // Clamped at zero: a stored count of 3 becomes 2, while 0 stays 0 rather than -1.
        int val = AppManager.Trials - 1;

        if (val < 0)
        {
            val = 0;
        }
        System.Configuration.Configuration conf = WebConfigurationManager.OpenWebConfiguration("~");

        conf.AppSettings.Settings.Remove(C.Encrypt("trials"));
        conf.AppSettings.Settings.Add(C.Encrypt("trials"), C.Encrypt(val.ToString())); ;

        conf.Save();
        
    }
    public static void CheckRegistration()
    {
        AppManager.IsLicensed = false;

        // If either value is empty, the method returns unlicensed without loading the key library.
        if (AppManager.Unlock == "" || AppManager.CdKey == "")
        {
            AppManager.IsLicensed = false;
            return;
        }

        // An empty path tells ValidKey to skip reading a key file.
        if (ValidKey(AppManager.Unlock, AppManager.CdKey, ""))
        {
            AppManager.IsLicensed = true;
        }
    }
    public static bool ValidKey(string unLock, string cdKey, string path)
    {
        string unLockKey = string.Empty;
        string ussiKey = null;
        string decryptedKey = null;
        string sentCompanyName = string.Empty;
        string receiveCompanyName = string.Empty;
        
        try
        {
            PrjSensysDLLFAMS.ClsSensysDLLFAMSClass sens = new PrjSensysDLLFAMS.ClsSensysDLLFAMSClass();

            // A CD key that fails this check is rejected before any hashing.
            if (sens.FAMSCheckFailed(cdKey))
            {
                return false;
            }

            if (path != "")
            {
                ussiKey = CreateFile.ReadFile(path);
                sens.DecryptText(ref ussiKey);
            }

            string[] all = new string[7];

            all[0] = Convert.ToChar(251).ToString();
            all[1] = Convert.ToChar(252).ToString();
            all[2] = Convert.ToChar(253).ToString();
            all[3] = Convert.ToChar(254).ToString();
            all[4] = Convert.ToChar(255).ToString();
            all[5] = Convert.ToChar(9).ToString();
            all[6] = Convert.ToChar(13).ToString();

            sentCompanyName = string.Concat(all);

            // The DHash call below receives the same seven characters in reverse order.
            decryptedKey = sens.Hash(ref cdKey, ref piHash, ref piAccount, ref sentCompanyName);
            all[0] = Convert.ToChar(13).ToString();
            all[1] = Convert.ToChar(9).ToString();
            all[2] = Convert.ToChar(255).ToString();
            all[3] = Convert.ToChar(254).ToString();
            all[4] = Convert.ToChar(253).ToString();
            all[5] = Convert.ToChar(252).ToString();
            all[6] = Convert.ToChar(251).ToString();
            receiveCompanyName = string.Concat(all);
            unLockKey = sens.DHash(ref decryptedKey, ref piHash, ref piAccount, ref receiveCompanyName);
            sens = null;
        }
        catch (Exception)
        {
        }

        // Any exception is swallowed above, and control then reaches this ordinal, case-sensitive
        // comparison of the supplied unlock code against the derived one.
        if (unLock == unLockKey)
        {
            return true;
        }

        else
        {
            return false;
        }


    }

    public static bool ValidMacKey(string cdKey)
    {
        // Returns true exactly when the CD key passes FAMSCheckFailed; no hashing is done.
        PrjSensysDLLFAMS.ClsSensysDLLFAMSClass sens = new PrjSensysDLLFAMS.ClsSensysDLLFAMSClass();
        if (sens.FAMSCheckFailed(cdKey))
        {
            sens = null;
            return false;
        }
        sens = null;
        return true;
    }

    public static string GetMacKey(string cdkey)
    {
        PrjSensysDLLFAMS.ClsSensysDLLFAMSClass sens = new PrjSensysDLLFAMS.ClsSensysDLLFAMSClass();
        string[] all = new string[7];

        all[0] = Convert.ToChar(251).ToString();
        all[1] = Convert.ToChar(252).ToString();
        all[2] = Convert.ToChar(253).ToString();
        all[3] = Convert.ToChar(254).ToString();
        all[4] = Convert.ToChar(255).ToString();
        all[5] = Convert.ToChar(9).ToString();
        all[6] = Convert.ToChar(13).ToString();

        string companyName = string.Concat(all);
        string ussiKey = string.Empty;
        // Repeats the first stage of ValidKey with the same inputs and returns its output, or an
        // empty string when the key fails the check.
        if (!sens.FAMSCheckFailed(cdkey))
        {
            ussiKey = sens.Hash(ref cdkey, ref piHash, ref piAccount, ref companyName);
        }
        sens = null;
        return ussiKey;
    }

    #endregion

}
