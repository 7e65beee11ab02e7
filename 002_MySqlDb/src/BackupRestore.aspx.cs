/*
 * Backs up and restores a MySQL database from a web page by writing mysqldump or mysql command
 * lines into a temporary batch file under temp/ and running it through cmd.exe. Page_Load fills
 * the shared server, user, password and database fields, so the backup and restore methods depend
 * on it running first with the DB setting equal to mysql. A backup dump is zipped by Compress and
 * offered as a download link. A restore saves the uploaded zip, takes an automatic backup, and
 * then Decompress extracts each entry to a .sql file and passes it to RestoreDB. Successful manual
 * backups and restores are logged through the TrackChanges class.
 */
using System;
using static DisplayMessage;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Diagnostics;

using System.Diagnostics;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using DAL;
using System.Data;
using System.Collections;
using FieldNames;

public partial class BR : ViewStateToFS.BasePageViewState
{
    /// <summary>
    /// These connection values stay empty strings unless the DB setting is mysql, and the command
    /// lines below concatenate them as they are.
    /// </summary>
    string db = "", user = "", pwd = "", server = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        string dbType = System.Configuration.ConfigurationManager.AppSettings["DB"];

        btnClose.Attributes.Add("onclick", "MDI.Close();return false;");
        btnBackup.Attributes.Add("onclick", "showProgress();return true");
        // The restore button asks the user to confirm, and returning false cancels the postback.
        btnRestore.Attributes.Add("onclick", "if( confirm('Do you wish to continue?')){showProgress();return true;}else return false;");
        // ToLower makes the check case-insensitive, so MySQL and MYSQL also match.
        if (dbType.ToLower() == "mysql")
        {
            db = Users.DatabaseName;
            server = System.Configuration.ConfigurationManager.AppSettings["server"];
            // The appSettings key is itself the Conversion.C.Encrypt form of "uid" or "pwd", and
            // the stored value is passed through Conversion.C.Decrypt.
            user = Conversion.C.Decrypt(System.Configuration.ConfigurationManager.AppSettings[Conversion.C.Encrypt("uid")]);
            pwd = Conversion.C.Decrypt(System.Configuration.ConfigurationManager.AppSettings[Conversion.C.Encrypt("pwd")]);

            // Only the presence of the query-string key matters, and backup takes precedence if
            // both keys are given.
            if (Request.QueryString["backup"] != null)
            {
                this.pnlBackupMain.Visible = true;
            }
            else if (Request.QueryString["restore"] != null)
            {
                this.pnlRestore.Visible = true;
            }
        }
    }

    /// <summary>
    /// Follows the same flow as BackupDB, but types the commands into an interactive cmd.exe
    /// through redirected standard input and uses a fixed MySQL bin folder instead of querying
    /// basedir.
    /// </summary>
    public void BackupDB_old(bool auto)
    {
        DirectoryInfo dir = new DirectoryInfo(Server.MapPath("temp"));
        if (!auto)
        {
            
            foreach (FileSystemInfo f in dir.GetFileSystemInfos())
            {
                try
                {
                    // Only .pib files whose names lack "auto" are removed, so automatic backups
                    // survive a manual one.
                    if (f.Extension == ".pib" && !f.Name.ToLower().Contains("auto"))
                        f.Delete();
                }
                catch { }
            }
        }
        string pre = auto ? "Auto_" : "";
        
        // The hh format is 12-hour, so a backup at 15:05:09 and one at 03:05:09 on the same day
        // both get 03-05-09 as their time part.
        string file = pre+ @"Backup " + DateTime.Now.ToString("dd-MM-yy hh-mm-ss") + ".sql";
        string path = Server.MapPath("temp") + "/" + file;

        System.Diagnostics.ProcessStartInfo startInfo =
new System.Diagnostics.ProcessStartInfo("cmd.exe");
        startInfo.UseShellExecute = false;
        startInfo.RedirectStandardOutput = true;
        startInfo.RedirectStandardInput = true;
        startInfo.RedirectStandardError = true;
        startInfo.WorkingDirectory = Server.MapPath("");

        Process process = System.Diagnostics.Process.Start(startInfo);
        System.IO.StreamWriter SW = process.StandardInput;
        SW.WriteLine(@"cd \");
        SW.WriteLine(@"cd %windir%");
        SW.WriteLine(@"cd \");
        SW.WriteLine(@"cd ""Program Files\MySQL\MySQL Server 5.0\bin""");
        SW.WriteLine(@"mysqldump.exe --host=" + server + " --user=" + user + " --password=" + pwd + " "+db+" > \"" + path + @"""");

        SW.WriteLine(@"EXIT");

        process.WaitForExit();
        process.Close();
        SW.Close();

        System.Threading.Thread.Sleep(100);
        if (File.Exists(path))
        {
            Compress(path);
            if (!auto)
            {
                this.hplSave.NavigateUrl = "temp/" + file.Replace(".sql", ".pib");
                pnlBackup.Visible = true;
            }
        }
        else
        {
            if (!auto)
                lblError.Text = "Backup file could not be created.";
        }
    }

    public void BackupDB(bool auto)
    {
        DirectoryInfo dir = new DirectoryInfo(Server.MapPath("temp"));
        if (!auto)
        {

            // Before a manual backup, older non-automatic .pib and .zip files in temp are removed.
            // A failed delete is ignored, so a locked file simply stays.
            foreach (FileSystemInfo f in dir.GetFileSystemInfos())
            {
                try
                {
                    if (f.Extension == ".pib" || f.Extension == ".zip")
                        if (!f.Name.ToLower().Contains("auto"))
                            f.Delete();
                }
                catch { }
            }
        }
        string pre = auto ? "Auto_" : "";

        string file = pre + @"Backup " + DateTime.Now.ToString("dd-MM-yy hh-mm-ss") + ".sql";
        string path = Server.MapPath("temp") + "/" + file;

        String MySQLDir = "";
        DAL.DataTier dtf = new DataTier();

        // SHOW VARIABLES returns the variable name in column 0 and its value in column 1, which is
        // why index 1 is read.
        DataTable dt = dtf.ExecuteDataTable("show variables where variable_name ='basedir'", out dtf.Err);
        if (dt != null && dt.Rows.Count > 0)
        {
            MySQLDir = Conversion.C.Str(dt.Rows[0][1]);
        }
        if (MySQLDir == "")
        {
            // The fallback points at the default install folder. Any basedir value must end with a
            // separator because "bin\" is appended directly.
            MySQLDir = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\MySQL\\MySQL Server 5.0\\";
        }

        string batFile = "backup_";
        // The name uses only hhmmss, so two backups started within the same second write to the
        // same batch file.
        batFile += DateTime.Now.ToString("hhmmss") + ".bat";
        StreamWriter bat;
        
        

        bat = new StreamWriter(Server.MapPath("temp") + "\\" + batFile);
        // The shell redirection writes the dump to path. The exit code is never read, and success
        // is judged only by whether that file exists afterwards.
        bat.WriteLine("\"" + MySQLDir + @"bin\mysqldump.exe"" --host=" + server + " --user=" + user + " --password=" + pwd + " " + db + " > \"" + path + @"""");

        bat.Flush();
        bat.Close();

        // a .bat file runs through the command shell (what Windows does when it is started itself)
        System.Diagnostics.ProcessStartInfo startInfo =
         new System.Diagnostics.ProcessStartInfo("cmd.exe", "/c \"" + Server.MapPath("temp") + "\\" + batFile + "\"");
        startInfo.WorkingDirectory = Server.MapPath("temp");
        startInfo.UseShellExecute = false;
        startInfo.CreateNoWindow = true;

        Process process = System.Diagnostics.Process.Start(startInfo);

        // The request thread blocks here until mysqldump finishes.
        process.WaitForExit();
        process.Close();


        try
        {
            // The batch file holds the credentials in plain text and is removed after the run; a
            // failed delete is ignored.
            File.Delete(Server.MapPath("temp") + "\\" + batFile);
        }
        catch { }

        System.Threading.Thread.Sleep(100);
        if (File.Exists(path))
        {
            // Compress writes the .zip beside the .sql and deletes the .sql, which is why the link
            // below uses the .zip name.
            Compress(path);
            if (!auto)
            {
                this.hplSave.NavigateUrl = "temp/" + file.Replace(".sql", ".zip");
                pnlBackup.Visible = true;

                // Only manual backups write an audit row; automatic ones taken before a restore do
                // not.
                Hashtable htf1 = new Hashtable();
                htf1["parenttype"] = "Options";
                htf1["typem"] = "Data Backup ";
                htf1["modnum"] = "07";
                htf1["modtype"] = "Data is Backup";
                htf1["typeid"] = Users.UserId;
                htf1["typename"] = "'Data Backup'";
                FamsData tbl1 = (FamsData)GetInstance.GetClass("TrackChanges");
                tbl1.InsertData(htf1);
            }
        }
        else
        {
            if (!auto)
                lblError.Text = "Backup file could not be created.";
        }
    }


    /// <summary>
    /// Pipes the mysql command into an interactive shell and always reports success, because no
    /// exit code is read.
    /// </summary>
    public void RestoreDB_old(string sqlFile)
    {
        System.Diagnostics.ProcessStartInfo startInfo =
  new System.Diagnostics.ProcessStartInfo("cmd.exe");
        startInfo.UseShellExecute = false;
        startInfo.RedirectStandardOutput = true;
        startInfo.RedirectStandardInput = true;
        startInfo.RedirectStandardError = true;
        startInfo.WorkingDirectory = Server.MapPath("");

        Process process = System.Diagnostics.Process.Start(startInfo);
        System.IO.StreamWriter SW = process.StandardInput;
        SW.WriteLine(@"cd \");
        SW.WriteLine(@"cd %windir%");
        SW.WriteLine(@"cd \");
        SW.WriteLine(@"cd ""Program Files\MySQL\MySQL Server 5.0\bin""");
        SW.WriteLine(@"mysql -h " + server + " -u " + user + " -p" + pwd + " " + db + "<\"" + sqlFile + "\"");

        SW.WriteLine(@"EXIT");
        process.WaitForExit();
        process.Close();
        SW.Close();
        DisplayMessage.ShowMessage(MessageType.INFORMATION, "Database successfully restored.", "Database successfully restored.");
    }

    /// <summary>
    /// sqlFile is fed to mysql.exe through input redirection, using the same basedir lookup as
    /// BackupDB. The batch writer stays open during that query.
    /// </summary>
    public void RestoreDB(string sqlFile)
    {
        String batFile = "restore_";
        batFile += DateTime.Now.ToString("hhmmss") + ".bat";
        StreamWriter bat;
        bat = new StreamWriter(Server.MapPath("temp") + "\\" + batFile);
        
        String MySQLDir = "";
        DAL.DataTier dtf = new DataTier();

        DataTable dt = dtf.ExecuteDataTable("show variables where variable_name ='basedir'", out dtf.Err);
        if (dt != null && dt.Rows.Count > 0)
        {
            MySQLDir = Conversion.C.Str(dt.Rows[0][1]);
        }

        if (MySQLDir == "")
        {
            MySQLDir = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\MySQL\\MySQL Server 5.0\\";
        }
        bat.WriteLine("\"" + MySQLDir + @"bin\mysql.exe"" -h " + server + " -u " + user + " -p" + pwd + " " + db + "<\"" + sqlFile + "\"");

        bat.Flush();
        bat.Close();

        System.Diagnostics.ProcessStartInfo startInfo =
      new System.Diagnostics.ProcessStartInfo("cmd.exe", "/c \"" + Server.MapPath("temp") + "\\" + batFile + "\"");
        startInfo.WorkingDirectory = Server.MapPath("temp");
        startInfo.UseShellExecute = false;
        startInfo.CreateNoWindow = true;

        Process process = System.Diagnostics.Process.Start(startInfo);

        process.WaitForExit();
        // ExitCode must be read before Close, because a closed Process no longer exposes it. cmd
        // /c returns the exit code of the last command, here mysql.exe.
        int exitCode = process.ExitCode;
        process.Close();


        try
        {
            File.Delete(Server.MapPath("temp") + "\\" + batFile);
        }
        catch { }
        // On a nonzero exit code the method returns early, so no audit row is written.
        if (exitCode != 0)
        {
            DisplayMessage.ShowMessage(MessageType.ERROR, "Database could not be restored.", "Database could not be restored.");
            return;
        }
        DisplayMessage.ShowMessage(MessageType.INFORMATION, "Database successfully restored.", "Database successfully restored.");

        Hashtable htf1 = new Hashtable();
        htf1["parenttype"] = "Options";
        htf1["typem"] = "Data Restored ";
        htf1["modnum"] = "07";
        htf1["modtype"] = "Data is Restored";
        htf1["typeid"] = Users.UserId;
        htf1["typename"] = "'Data Restored'";
        FamsData tbl1 = (FamsData)GetInstance.GetClass("TrackChanges");
        tbl1.InsertData(htf1);
    }

    public void Compress(String mdb)
    {
        try
        {
            // The archive path is the input path with ".sql" replaced by ".zip". Level 9 gives the
            // strongest compression, and the single entry is named after the bare .sql file name.
            using (ZipOutputStream zipOut = new ZipOutputStream(File.Create(mdb.Replace(".sql", ".zip"))))
            {
                zipOut.SetLevel(9);
                byte[] data = new byte[4096];
                ZipEntry zipEntry = new ZipEntry(Path.GetFileName(mdb));
                zipEntry.DateTime = DateTime.Now;
                zipOut.PutNextEntry(zipEntry);

                using (FileStream fileStream = File.OpenRead(mdb))
                {
                    int sourceBytes;
                    do
                    {
                        // The last pass reads 0 bytes and writes nothing before the loop ends.
                        sourceBytes = fileStream.Read(data, 0, data.Length);
                        zipOut.Write(data, 0, sourceBytes);
                    } while (sourceBytes > 0);
                }
                zipOut.Finish();
                zipOut.Close();
            }
            // The .sql file is deleted only after the zip is finished. If zipping throws, the
            // message is shown and the .sql file is kept.
            File.Delete(mdb);
        }
        catch (Exception ee)
        {
            DisplayMessage.ShowMessage(MessageType.ERROR, "There was an error while processing the request.", ee.Message);
        }
    }

    public void Decompress(String file)
    {
        try
        {
            // Each archive entry is extracted and restored in archive order. Read returns 0 at the
            // end of the current entry, not the end of the whole archive.
            using (ZipInputStream filetoDecompress = new ZipInputStream(File.OpenRead(file)))
            {
                ZipEntry entry = filetoDecompress.GetNextEntry();
                int entryIndex = 0;
                while (entry != null)
                {
                    entryIndex++;
                    // entryIndex keeps names distinct within one archive, for example
                    // Restore_031509_1.sql and Restore_031509_2.sql. The extracted files are not
                    // deleted here.
                    string newFile = Server.MapPath("temp") + "/Restore_" + DateTime.Now.ToString("hhmmss") + "_" + entryIndex + ".sql";
                    using (FileStream streamWriter = File.Create(newFile))
                    {
                        int size = 2048;
                        byte[] data = new byte[2048];
                        while (true)
                        {
                            size = filetoDecompress.Read(data, 0, data.Length);
                            if (size > 0)
                            {
                                streamWriter.Write(data, 0, size);
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                    // RestoreDB reports its own failure, and the loop continues with the next
                    // entry. An exception stops all remaining entries.
                    this.RestoreDB(newFile);
                    entry = filetoDecompress.GetNextEntry();
                }
            }
        }
        catch (Exception ee)
        {
            DisplayMessage.ShowMessage(MessageType.ERROR, "There was an error while processing the request.", ee.Message);
        }
    }

    protected void btnRestore_Click(object sender, EventArgs e)
    {
        if (FileUpload1.PostedFile != null)
        {
            // Saved under a name of the server's own, not the client's (a page of that name would run from temp/).
            string file = Server.MapPath("temp") + "/Restore_" + AppManager.GetUniqueString() + ".zip";
            FileUpload1.PostedFile.SaveAs(file);
            // The current data is saved first as an Auto_ backup, which the manual cleanup in
            // BackupDB leaves alone.
            BackupDB(true);
            Decompress(file);
            // Decompress catches its own exceptions, so the uploaded zip is deleted even after a
            // failed restore.
            File.Delete(file);

        }

    }

    protected void btnBackup_Click(object sender, EventArgs e)
    {
        // A manual backup removes earlier manual files and shows the download link on success.
        BackupDB(false);
    }
}
