/*
 * Converts loosely typed values into typed results, falling back to a default instead of throwing,
 * builds text pieces for MySQL statements, serializes objects with LosFormatter, and encrypts or
 * decrypts strings. The numeric converters share innerBool, so text that parses as the boolean
 * true becomes 1 and text that cannot be parsed becomes 0. LikeLiteral runs Unquote and then
 * StrDBSafe, so a term that arrives already quoted is unwrapped and quoted exactly once. Encrypt
 * writes the IV in front of the ciphertext and Decrypt reads it back from there. QSEncrypt and
 * QSDecrypt are a separate DES-based pair, each with its own key string.
 */
using System;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Web.UI;

namespace Conversion
{
    /// <summary>
    /// Members whose first parameter is marked this (IsEmpty, Bool, Dbl, Int, Str, Date) can be
    /// called on any object, as in value.Int(). Dec, Flt, Short and the rest must be called as
    /// C.Dec(value).
    /// </summary>
    public static class C
    {
        #region Verify anconvert obj to specified dt

        /// <summary>
        /// Logic:
        /// Checks whether a string is empty or not
        /// </summary>
        public static bool IsEmpty(this object o)
        {
            if (o == null) return true;
            // DBNull.Value prints as an empty string, so it counts as empty here too. A string of
            // spaces does not.
            if (o.ToString() == "") return true;
            return false;
        }

        /// <summary>
        /// Logic:
        /// Converts an string to boolean datatype for use in code
        /// Handles null values
        /// </summary>
        public static bool Bool(this object bl)
        {
            if (bl == null) return false;
            bool result = false;
            bool.TryParse(bl.ToString(), out result);
            // Int returns 1 for both "1" and "true", so those become true. "0", "2" and "yes" fail
            // both checks and give false.
            if (Int(bl) == 1)
                return true;
            return result;
        }

        /// <summary>
        /// Logic:
        /// Converts an string to decimal datatype for use in code
        /// Handles null values
        /// </summary>
        public static decimal Dec(object dec)
        {
            // "true" gives 1.00 and "false" gives 0, because "false" fails decimal parsing.
            // Parsing uses the current culture, so "12.5" may give 0 where the decimal separator
            // is a comma.
            if (innerBool(dec))
                return 1.00m;
            string ss = dec == null ? "0" : dec.ToString();
            decimal result = 0.0m;
            decimal.TryParse(ss, out result);
            return result;
        }

        /// <summary>
        /// Logic:
        /// Converts an string to double datatype for use in code
        /// Handles null values
        /// </summary>
        public static double Dbl(this object dbl)
        {
            if (innerBool(dbl))
                return 1.00;
            string ss = dbl == null ? "0" : dbl.ToString();
            double result = 0.0;
            double.TryParse(ss, out result);            
            // double.TryParse accepts the culture's NaN symbol, and that result is turned into 0
            // here. Infinity is passed through unchanged.
            if (Double.IsNaN(result))
                return 0.0;
            return result;
        }

        /// <summary>
        /// Logic:
        /// Converts an string to float datatype for use in code
        /// Handles null values
        /// </summary>
        public static float Flt(object flt)
        {
            if (innerBool(flt))
                return 1.00f;
            string ss = flt == null ? "0" : flt.ToString();
            float result = 0.0f;
            float.TryParse(ss, out result);
            return result;
        }

        /// <summary>
        /// Logic:
        /// Converts an string to int datatype for use in code
        /// Handles null values
        /// </summary>
        public static int Int(this object dbl)
        {
            // A value with a fraction such as "3.7", or one beyond the int range such as
            // "3000000000", fails to parse and gives 0. It is not rounded or clamped.
            string ss = dbl == null ? "0" : dbl.ToString();
            int result = 0;
            int.TryParse(ss, out result);
            // The boolean check runs after the numeric parse and overrides it, so "true" gives 1
            // even though it is not a number.
            if (innerBool(dbl))
                return 1;
            return result;
        }

        /// <summary>
        /// Logic:
        /// Converts an string to short datatype for use in code
        /// Handles null values
        /// </summary>
        public static short Short(object sh)
        {
            string ss = sh == null ? "0" : sh.ToString();
            short result = 0;
            // Values outside -32768 to 32767 fail to parse and give 0.
            short.TryParse(ss, out result);
            if (innerBool(sh))
                return 1;
            return result;
        }
        
        /// <summary>
        /// Logic:
        /// Converts an string to boolean datatype for use in code
        /// Handles null values
        /// </summary>
        private static bool innerBool(object obj)
        {
            if (obj == null) return false;
            bool result = false;
            // Only text that parses as true returns true. Numeric "1" returns false here, which is
            // why Bool also checks Int.
            bool.TryParse(obj.ToString(), out result);
            return result;
        }

        /// <summary>
        /// Logic:
        /// Converts an string to String datatype for use in code
        /// Handles null values
        /// </summary>
        public static string Str(this object str)
        {
            if (str != null)
                return str.ToString();
            return "";
        }

        public static string StrDBSafe(object str)
        {
            // Doubles single quotes and backslashes so the text can sit inside a single-quoted
            // MySQL literal, for example O'Brien becomes O''Brien. The caller adds the surrounding
            // quotes.
            if (str != null)
                return str.ToString().Replace("'", "''").Replace("\\", "\\\\");
            return "";
        }

        /// <summary>
        /// Escapes only the backslashes, for MySQL text whose quotes a FieldNames getter has already doubled.
        /// </summary>
        public static string EscapeBackslash(object str)
        {
            // A null value gives an empty string. a\b becomes a\\b, and quotes are left as they
            // are.
            return Str(str).Replace("\\", "\\\\");
        }

        /// <summary>
        /// A search term as the page quotes it ('%text%', with quotes and backslashes doubled) back to its plain text.
        /// </summary>
        public static string Unquote(string term)
        {
            // A null term throws at Trim.
            string t = term.Trim();
            // The term is unwrapped only when it is at least two characters long and both ends are
            // quotes. "  'it''s'  " becomes it's, a lone "'" is returned as it is, and percent
            // signs are kept.
            if (t.Length >= 2 && t.StartsWith("'") && t.EndsWith("'"))
                t = t.Substring(1, t.Length - 2).Replace("''", "'").Replace("\\\\", "\\");
            return t;
        }

        /// <summary>
        /// A search term as a MySQL literal. A term the page has already quoted is unwrapped first, so it is quoted once.
        /// </summary>
        public static string LikeLiteral(string term)
        {
            // "'%a''b%'" unquotes to %a'b%, is escaped back to %a''b%, and is wrapped as '%a''b%'.
            // A plain 50% becomes '50%'.
            return "'" + StrDBSafe(Unquote(term)) + "'";
        }

        #endregion

        public static string Replace(object originalString, object oldValue, object newValue, StringComparison comparisonType)
        {
            // Null arguments become empty strings through Str. The -1 tells the private overload
            // to pick its own starting capacity.
            return Replace(Str(originalString), Str(oldValue), Str(newValue), comparisonType, -1);
        }

        private static string Replace(string original, string pattern, string replacement, StringComparison comparisonType, int stringBuilderInitialSize)
        {
            // An empty pattern returns the original unchanged. Otherwise IndexOf would find it at
            // every position and the loop would never move forward.
            if (original == "")
                return "";
            if (pattern == "")
                return original;
            int lastIndex = 0;
            int patternLength = pattern.Length;
            int foundIndex = original.IndexOf(pattern, comparisonType);
            // The capacity is only a starting size, capped at 4096. The builder grows as needed.
            StringBuilder result = new StringBuilder(stringBuilderInitialSize < 0 ? Math.Min(4096, original.Length) : stringBuilderInitialSize);
            // Matches are replaced left to right without overlap. The search resumes after each
            // match, so inserted text is never searched again. With pattern "x", replacement "-"
            // and OrdinalIgnoreCase, "aXbxc" becomes "a-b-c".
            while (foundIndex >= 0)
            {
                result.Append(original, lastIndex, foundIndex - lastIndex);
                result.Append(replacement);
                lastIndex = foundIndex + patternLength;
                foundIndex = original.IndexOf(pattern, lastIndex, comparisonType);
            }
            result.Append(original, lastIndex, original.Length - lastIndex);
            return result.ToString();
        }

        /// <summary>
        /// Logic:
        /// Specially used for database multiple value comparison
        /// Handles null and empty values
        /// </summary>
        public static string DBInt(object i)
        {
            // A value is returned as written, without quotes. For example 5 gives "5". Null, ""
            // and "0" give the SQL word null, so zero cannot be passed as a value.
            if (i != null && i.ToString() != "" && i.ToString() != "0")
                return i.ToString();
            return "null";
        }

        /// <summary>
        /// Logic:
        /// Specially used for database multiple value comparison
        /// Handles null and empty values
        /// </summary>
        public static string DBStr(object i)
        {
            if (i != null && i.ToString() != "" && i.ToString() != "0")
            {
                // "abc" gives 'abc'. Null, "" and "0" give an unquoted null.
                return "'" + i.ToString() + "'";
            }
            return "null";
        }

        public static DateTime Date(this object dt)
        {
            // 1 January 0001 is the fallback for null and for unparseable text, since a failed
            // TryParse also leaves this value. Boxed DateTime values are returned directly, and
            // other values are parsed in the current culture.
            DateTime date = new DateTime(1, 1, 1);
            if (dt == null)
                return date;
            if (dt is DateTime)
                return (DateTime)dt;
            DateTime.TryParse(dt.ToString(), out date);
            return date;
        }

        public static string Join(string[] arr)
        {
            string joined = "";
            if (arr.Length > 0)
            {
                for (int k = 0; k < arr.Length; k++)
                {
                    // Each element is followed by a comma, and the last comma is then cut off.
                    // {"a","b"} becomes "a,b," and then "a,b". A null array throws at Length.
                    joined = joined + arr[k] + ",";
                }
                joined = joined.Substring(0, joined.LastIndexOf(','));
            }
            else
            {
                joined = "";
            }
            return joined;
        }

        public static void Serialize(string path, object obj)
        {
            try
            {
                // The object is serialized to a string in memory first, then written to a file
                // that is created or overwritten. Any exception ends the method without notice.
                LosFormatter formatter = new LosFormatter();
                StringWriter writer = new StringWriter();
                formatter.Serialize(writer, obj);
                FileStream fs = new FileStream(path, FileMode.Create, FileAccess.ReadWrite);
                StreamWriter sw = new StreamWriter(fs);
                sw.Write(writer.ToString());
                sw.Flush();
                fs.Close();
                writer.Close();
            }
            catch
            {
            }
        }

        public static string Serialize(object obj)
        {
            try
            {
                // Returns the LosFormatter text, or "" on failure. Deserialize(object) takes this
                // text back.
                LosFormatter formatter = new LosFormatter();
                StringWriter writer = new StringWriter();
                formatter.Serialize(writer, obj);
                return writer.ToString();
            }
            catch
            {
            }
            return "";
        }

        public static object Deserialize(string path)
        {
            // On failure a plain new object() is returned rather than null, so callers must check
            // the type of the result.
            object result = new object();
            try
            {
                LosFormatter formatter = new LosFormatter();
                FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
                StreamReader sr = new StreamReader(fs);
                // Reads a file written by Serialize(path, obj).
                result = formatter.Deserialize(sr.BaseStream);
                sr.Close();
                fs.Close();
            }
            catch (Exception)
            {
            }
            return result;
        }

        public static object Deserialize(object data)
        {
            object result = new object();
            try
            {
                LosFormatter formatter = new LosFormatter();
                result = formatter.Deserialize(Str(data));
            }
            catch (Exception)
            {
            }
            return result;
        }

        public static string Encrypt(string input)
        {
            return Encrypt(input, "SALT_PLACEHOLDER", "PASSWORD_PLACEHOLDER");
        }

        /// <summary>
        /// Text is taken as ASCII, so characters outside it become '?' and are lost on decryption.
        /// Rfc2898DeriveBytes derives the key and IV from pass and salt. With RijndaelManaged's
        /// default 256-bit key and 128-bit block, that is 32 key bytes and 16 IV bytes.
        /// </summary>
        public static string Encrypt(string input, string salt, string pass)
        {
            string data = input;
            byte[] dataBytes = Encoding.ASCII.GetBytes(data);
            RijndaelManaged rijndael = new RijndaelManaged();
            byte[] saltBytes = Encoding.ASCII.GetBytes(salt);
            Rfc2898DeriveBytes keyGenerator = new Rfc2898DeriveBytes(pass, saltBytes);
            rijndael.Key = keyGenerator.GetBytes(rijndael.KeySize / 8);
            rijndael.IV = keyGenerator.GetBytes(rijndael.BlockSize / 8);
            byte[] encrypted = rijndael.CreateEncryptor().TransformFinalBlock(dataBytes, 0, dataBytes.Length);
            // The output is the 16-byte IV followed by the ciphertext. A 5-character input pads to
            // 16 bytes, giving 32 bytes and 44 Base64 characters.
            byte[] result = new byte[encrypted.Length + rijndael.IV.Length];
            for (int k = 0; k < rijndael.IV.Length; k++)
            {
                result[k] = rijndael.IV[k];
            }
            for (int k = 0; k < encrypted.Length; k++)
            {
                result[rijndael.IV.Length + k] = encrypted[k];
            }
            return Convert.ToBase64String(result);
        }

        public static string Decrypt(object output)
        {
            return Decrypt(Str(output), "SALT_PLACEHOLDER", "PASSWORD_PLACEHOLDER");
        }

        public static string Decrypt(string output, string salt, string pass)
        {
            // Bad Base64, a wrong salt or password, or bad padding all end in the catch and return
            // "".
            string decrypted = "";
            try
            {
                string data = output;
                Encoding.ASCII.GetBytes(data);
                RijndaelManaged rijndael = new RijndaelManaged();
                byte[] saltBytes = Encoding.ASCII.GetBytes(salt);
                Rfc2898DeriveBytes keyGenerator = new Rfc2898DeriveBytes(pass, saltBytes);
                rijndael.Key = keyGenerator.GetBytes(rijndael.KeySize / 8);
                rijndael.IV = keyGenerator.GetBytes(rijndael.BlockSize / 8);
                byte[] allBytes = Convert.FromBase64String(data);
                byte[] iv = new byte[rijndael.IV.Length];
                // Input shorter than the IV gives a negative length here, which throws and returns
                // "".
                byte[] cipher = new byte[allBytes.Length - rijndael.IV.Length];
                for (int k = 0; k < iv.Length; k++)
                {
                    iv[k] = allBytes[k];
                }
                for (int k = 0; k < cipher.Length; k++)
                {
                    cipher[k] = allBytes[iv.Length + k];
                }
                // The IV comes from the prefix that Encrypt wrote, so a message is read with the
                // IV it was encrypted under.
                rijndael.IV = iv;
                decrypted = Encoding.ASCII.GetString(rijndael.CreateDecryptor().TransformFinalBlock(cipher, 0, cipher.Length));
            }
            catch
            {
            }
            return decrypted;
        }

        public static string FormatDate(object dmy)
        {
            string formatted = "";
            if (!IsEmpty(dmy))
            {
                string date = Str(dmy);
                string[] parts = date.Split(new char[] { '/', '-' });
                // Splits on '/' or '-' and reverses the first three parts, so "25/12/2020" becomes
                // "2020-12-25". A non-empty value with fewer than three parts throws.
                formatted = parts[2] + "-" + parts[1] + "-" + parts[0];
            }
            return formatted;
        }

        public static string PlainDate(object dmy)
        {
            string plain = "";
            string date = Str(dmy);
            // Only one kind of separator is removed, with '/' checked first. "25-12-2020" gives
            // "25122020" and "25/12-2020" gives "2512-2020". A value with neither separator gives
            // "".
            if (date.Contains("/"))
                plain = date.Replace("/", "");
            else if (date.Contains("-"))
                plain = date.Replace("-", "");
            return plain;
        }

        public static string QSDecrypt(string stringToDecrypt)
        {
            string key = "DECRYPT_KEY_PLACEHOLDER";
            byte[] inputBytes = new byte[stringToDecrypt.Length + 1];
            byte[] keyBytes = new byte[0];
            // A fixed 8-byte IV, the same one QSEncrypt uses.
            byte[] iv = new byte[] { 18, 52, 86, 120, 144, 171, 205, 239 };
            try
            {
                // Only the first 8 characters of the key string become the 8-byte DES key.
                keyBytes = Encoding.UTF8.GetBytes(key.Substring(0, 8));
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                inputBytes = Convert.FromBase64String(stringToDecrypt);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(keyBytes, iv), CryptoStreamMode.Write);
                cs.Write(inputBytes, 0, inputBytes.Length);
                cs.FlushFinalBlock();
                Encoding encoding = Encoding.UTF8;
                return encoding.GetString(ms.ToArray());
            }
            catch (Exception ex)
            {
                // On any failure the exception's message text is returned in place of plaintext.
                return ex.Message;
            }
        }

        public static string QSEncrypt(string stringToEncrypt)
        {
            string key = "ENCRYPT_KEY_PLACEHOLDER";
            byte[] keyBytes = new byte[0];
            byte[] iv = new byte[] { 18, 52, 86, 120, 144, 171, 205, 239 };
            try
            {
                // Uses the same 8-character key rule and IV as QSDecrypt. The input is taken as
                // UTF-8 and the result is Base64.
                keyBytes = Encoding.UTF8.GetBytes(key.Substring(0, 8));
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                byte[] inputBytes = Encoding.UTF8.GetBytes(stringToEncrypt);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(keyBytes, iv), CryptoStreamMode.Write);
                cs.Write(inputBytes, 0, inputBytes.Length);
                cs.FlushFinalBlock();
                return Convert.ToBase64String(ms.ToArray());
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        public static string JsStr(string str)
        {
            // Backslashes are doubled first, so those added later before quotes are not doubled
            // again. He said "hi" followed by a newline becomes He said \"hi\"<br />, and carriage
            // returns are left as they are. A null string throws.
            return str.Replace("\\", "\\\\").Replace("\n", "<br />").Replace("'", "\\'").Replace("\"", "\\\"");
        }
    }
}
