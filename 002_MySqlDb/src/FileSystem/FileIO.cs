using System;
using System.IO;
using System.Security.Cryptography;

namespace FileSystem
{
	public class FileIO
    {
        /// <summary>
        /// File types the web server would run or hand out as its own (pages, handlers, settings, code,
        /// programs): an uploaded or stored file of such a type is not written under the web root.
        /// </summary>
        public static readonly string[] ServerScriptExtensions =
        {
            ".aspx", ".asp", ".ashx", ".asmx", ".ascx", ".asax", ".asa", ".axd", ".cshtml", ".vbhtml",
            ".config", ".cer", ".cdx", ".svc", ".soap", ".rem", ".shtml", ".shtm", ".stm", ".master",
            ".php", ".cs", ".vb", ".xamlx", ".xoml", ".rules", ".exe", ".dll", ".bat", ".cmd"
        };

        /// <summary>
        /// Returns the whole file as text, or an empty string when the path does not exist, so
        /// callers cannot tell a missing file from an empty one.
        /// </summary>
        public static string ReadFile(string cfgPath)
        {
            if (File.Exists(cfgPath))
            {
                StreamReader sr = new StreamReader(cfgPath);
                string cont = sr.ReadToEnd();
                sr.Close();
                return cont;
            }
            return "";
        }
        /// <summary>
        /// Replaces any existing file with data. Exceptions are not thrown: it returns false and
        /// puts the message, plus the inner exception's message when there is one, into status. On
        /// success status stays empty.
        /// </summary>
        public static bool WriteFile(string path, string data,out string status)
        {
            status = "";
            try
            {
                if (File.Exists(path))
                {
                    File.Delete(path);
                }

                FileStream fs = new FileStream(path, FileMode.Create, FileAccess.ReadWrite);
                StreamWriter sw = new StreamWriter(fs);
                sw.Write(data);
                // Closing fs does not flush the StreamWriter's buffer, so without this Flush the
                // tail of data could be lost.
                sw.Flush();
                fs.Close();
                return true;
            }
            catch(Exception ex)
            {
                status = ex.Message + " " + ((ex.InnerException != null) ? (ex.InnerException.Message):"");
            }
            return false;
        }
    }
}
