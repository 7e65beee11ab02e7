/*
 * Encrypts and decrypts ASCII strings with Rijndael, deriving the key from a fixed password and
 * salt through Rfc2898DeriveBytes. Encrypt returns Base64 of the IV followed by the ciphertext,
 * and Decrypt splits that IV back off, so both must derive the same key.
 */
using System;
using System.Security.Cryptography;
using System.Text;

public class RegisterSoft
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }

    public static String Encrypt(String input)
    {
        byte[] inputArray = ASCIIEncoding.ASCII.GetBytes(input);
        RijndaelManaged tripleDES = new RijndaelManaged();
        byte[] salt = ASCIIEncoding.ASCII.GetBytes("SALT_PLACEHOLDER");
        Rfc2898DeriveBytes k1 = new Rfc2898DeriveBytes("PASSWORD", salt);
        // With the default 256-bit key and 128-bit block, the first 32 derived bytes become the
        // key and the next 16 the IV; swapping these calls changes both values.
        tripleDES.Key = k1.GetBytes(tripleDES.KeySize / 8);
        tripleDES.IV = k1.GetBytes(tripleDES.BlockSize / 8);

        ICryptoTransform cTransform = tripleDES.CreateEncryptor();
        byte[] resultArray = cTransform.TransformFinalBlock(inputArray, 0, inputArray.Length);

        // A 5-character input pads to 16 ciphertext bytes, giving 32 bytes in all and 44 Base64
        // characters.
        byte[] final = new byte[resultArray.Length + tripleDES.IV.Length];
        for (int a = 0; a < tripleDES.IV.Length; a++)
        {
            final[a] = tripleDES.IV[a];

        }
        for (int b = 0; b < resultArray.Length; b++)
        {
            final[tripleDES.IV.Length + b] = resultArray[b];
        }


        return Convert.ToBase64String(final);

    }

    public static String Decrypt(String output)
    {

        byte[] inputArray = ASCIIEncoding.ASCII.GetBytes(output);
        RijndaelManaged tripleDES = new RijndaelManaged();
        byte[] salt = ASCIIEncoding.ASCII.GetBytes("SALT_PLACEHOLDER");
        Rfc2898DeriveBytes k1 = new Rfc2898DeriveBytes("PASSWORD", salt);
        tripleDES.Key = k1.GetBytes(tripleDES.KeySize / 8);
        tripleDES.IV = k1.GetBytes(tripleDES.BlockSize / 8);

        byte[] inputvalue = Convert.FromBase64String(output);
        byte[] iv = new byte[tripleDES.IV.Length];
        // Input that decodes to fewer bytes than the IV gives a negative length, and the
        // allocation throws.
        byte[] actual = new byte[inputvalue.Length - tripleDES.IV.Length];
        for (int a = 0; a < iv.Length; a++)
        {
            iv[a] = inputvalue[a];
        }
        for (int b = 0; b < actual.Length; b++)
        {
            actual[b] = inputvalue[iv.Length + b];
        }
        // The IV read from the input replaces the derived one, so decryption matches what Encrypt
        // wrote.
        tripleDES.IV = iv;
        ICryptoTransform cTransform = tripleDES.CreateDecryptor();
        byte[] resultArray = cTransform.TransformFinalBlock(actual, 0, actual.Length);
        return ASCIIEncoding.ASCII.GetString(resultArray);
    }
}
