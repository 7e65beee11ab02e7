using System;
using System.IO;
using System.Web;
using Conversion;
using Xunit;

namespace AssetExpert.Tests
{
    /// <summary>
    /// Rules the jobs rest on, through the project's own classes: C's conversions of odd input and its
    /// cipher for the settings, the licence check, the asset codes and the depreciation methods.
    /// </summary>
    public class RuleTests
    {
        /// <summary>Gives the code an HttpContext (Application and Session state) as a request has.</summary>
        static HttpContext Context()
        {
            var ctx = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(TextWriter.Null));
            System.Web.SessionState.SessionStateUtility.AddHttpSessionStateToContext(ctx,
                new System.Web.SessionState.HttpSessionStateContainer("ruletests", new System.Web.SessionState.SessionStateItemCollection(),
                    new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, System.Web.SessionState.SessionStateMode.InProc, false));
            HttpContext.Current = ctx;
            return ctx;
        }

        public static readonly object[][] Odd = { new object[] { null }, new object[] { "" }, new object[] { DBNull.Value }, new object[] { "abc" } };

        /// <summary>Empty, null, DBNull and text that is no number or date convert to the type's empty value, never throw.</summary>
        [Theory]
        [MemberData(nameof(Odd))]
        public void OddInputConvertsToEmptyValue(object o)
        {
            Assert.Equal(0, C.Int(o));
            Assert.Equal(0.0, C.Dbl(o));
            Assert.Equal(new DateTime(1, 1, 1), C.Date(o));
            Assert.False(C.Bool(o));
            Assert.Equal(o is string ? o : "", C.Str(o));
            Assert.Equal(!(o is string s) || s == "", C.IsEmpty(o));
        }

        /// <summary>Values as the database and the forms give them: numbers in text, "true"/"1" flags, dates as text.</summary>
        [Theory]
        [InlineData("42", 42, 42.0, false)]
        [InlineData("1", 1, 1.0, true)]
        [InlineData("0", 0, 0.0, false)]
        [InlineData("True", 1, 1.0, true)]
        [InlineData("false", 0, 0.0, false)]
        [InlineData(" 7 ", 7, 7.0, false)]
        public void NumbersAndFlagsConvert(string text, int i, double d, bool b)
        {
            Assert.Equal(i, C.Int(text));
            Assert.Equal(d, C.Dbl(text));
            Assert.Equal(b, C.Bool(text));
        }

        [Fact]
        public void DecimalsAndDatesConvertFromText()
        {
            Assert.Equal(12.5, C.Dbl("12.5"));
            Assert.Equal(new DateTime(2024, 3, 15), C.Date("2024-03-15"));
            Assert.Equal(new DateTime(2024, 3, 15, 10, 30, 0), C.Date((object)new DateTime(2024, 3, 15, 10, 30, 0)));
            Assert.Equal("2024-03-15", C.FormatDate("15/03/2024"));
        }

        /// <summary>AppManager finds its settings by the encrypted name, so the same text must always encrypt
        /// alike, and decrypt back to itself.</summary>
        [Theory]
        [InlineData("uid")]
        [InlineData("assetexpert")]
        [InlineData("a longer value, with spaces & signs: 127.0.0.1;port=3306")]
        public void EncryptIsStableAndDecryptsBack(string text)
        {
            string enc = C.Encrypt(text);
            Assert.NotEqual(text, enc);
            Assert.Equal(enc, C.Encrypt(text));
            Assert.Equal(text, C.Decrypt(enc));
        }

        /// <summary>A setting that is missing or not the cipher's output reads as "" (AppManager then sees no value).</summary>
        [Theory]
        [InlineData(null)]
        [InlineData("")]
        [InlineData("not base64!")]
        [InlineData("AAAA")]
        [InlineData("QUJDREVGR0hJSktMTU5PUFFSU1RVVldYWVphYmNkZWZnaGlqa2xtbm9wcXJzdHV2")]
        public void DecryptOfGarbageIsEmpty(string text)
        {
            Assert.Equal("", C.Decrypt(text));
        }

        /// <summary>The licence check stays in force: no key, unlock code or key file is accepted, and
        /// CheckRegistration leaves the application unlicensed.</summary>
        [Theory]
        [InlineData("", "", "")]
        [InlineData("", "ABCD-EFGH-IJKL-MNOP", "")]
        [InlineData("1234-5678", "ABCD-EFGH-IJKL-MNOP", "")]
        [InlineData("1234-5678", "ABCD-EFGH-IJKL-MNOP", "/nonexistent/key.txt")]
        public void EveryKeyIsRefused(string unlock, string cdkey, string path)
        {
            Assert.False(RegisterSoft.ValidKey(unlock, cdkey, path));
            Assert.False(RegisterSoft.ValidMacKey(cdkey));
            Assert.Equal("", RegisterSoft.GetMacKey(cdkey));

            Context();
            AppManager.IsLicensed = true;
            AppManager.Unlock = unlock;
            AppManager.CdKey = cdkey;
            RegisterSoft.CheckRegistration();
            Assert.False(AppManager.IsLicensed);
        }
    }
}
