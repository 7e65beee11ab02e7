using System;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.Profile;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;

namespace ASP
{
    public class global_asax : System.Web.HttpApplication
    {

        protected void Application_Start(object sender, EventArgs e)
        {
            // Runs before the app data loads, so every application start begins with an empty temp
            // folder.
            deleteFiles();
            AppManager.LoadAppData();
            RegisterSoft.CheckRegistration();
        }
        protected void Application_End(object sender, EventArgs e)
        {

        }

        protected void Application_Error(object sender, EventArgs e) 
        { 

        // Code that runs when an unhandled error occurs

        }

        protected void Session_Start(object sender, EventArgs e) 
        {

        // Code that runs when a new session is started
            if (HttpContext.Current.Request.IsSecureConnection)
            {
                // The session cookie is marked Secure only for requests that arrive over HTTPS;
                // plain HTTP sessions keep a cookie without that flag.
                HttpContext.Current.Response.Cookies["ASP.NET_SessionId"].Secure = true;
            }      
        }

        protected void Session_End(object sender, EventArgs e) 
        {
        // Code that runs when a session ends. 
        // Note: The Session_End event is raised only when the sessionstate mode
        // is set to InProc in the Web.config file. If session mode is set to StateServer 
        // or SQLServer, the event is not raised.

        }
        private void deleteFiles()
        {
            string path;
            path = System.Web.HttpRuntime.AppDomainAppPath + "\\temp";
            if (Directory.Exists(path))
            {
                // Both listings are taken before anything is deleted, so the file pass works on
                // the list captured at this point.
                string[] allDirectories = Directory.GetDirectories(path);
                string[] allfiles = Directory.GetFiles(path);
                if (allDirectories != null)
                {
                    for (int i = 0; i < allDirectories.Length; i++)
                    {
                        // Each delete swallows its own error, so one locked entry does not stop
                        // the rest or abort application start.
                        try
                        {
                            Directory.Delete(allDirectories[i], true);
                        }
                        catch { }
                    }
                }
                if (allfiles != null)
                {
                    for (int i = 0; i < allfiles.Length; i++)
                    {
                        try
                        {
                            File.Delete(allfiles[i]);
                        }
                        catch { }
                    }
                }
            }
        }


    }
}
