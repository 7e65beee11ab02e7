// Stands in for PrjSensysDLLFAMS.ClsSensysDLLFAMSClass, the licence COM component (not available).
// It always refuses: every key fails the check, and no hash, unlock code or decrypted text is produced.
namespace PrjSensysDLLFAMS
{
    public class ClsSensysDLLFAMSClass
    {
        /// <summary>Every key fails the check.</summary>
        public bool FAMSCheckFailed(string cdKey)
        {
            return true;
        }

        /// <summary>Produces no key.</summary>
        public string Hash(ref string cdKey, ref string piHash, ref string piAccount, ref string companyName)
        {
            return string.Empty;
        }

        /// <summary>Produces no unlock code.</summary>
        public string DHash(ref string key, ref string piHash, ref string piAccount, ref string companyName)
        {
            return string.Empty;
        }

        /// <summary>Decrypts nothing: the text is cleared.</summary>
        public string DecryptText(ref string text)
        {
            text = string.Empty;
            return text;
        }
    }
}
