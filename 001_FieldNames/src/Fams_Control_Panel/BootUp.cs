/*
 * Holds application-wide settings in static fields that any code can read once a BootUp has been
 * constructed.
 */
using System.Drawing;
namespace Fams_Control_Panel
{
    class BootUp
    {
        #region Common Session Variables
        public static string DateFormat;
        public static string VersionName;
        public static string UserId;
        public static string Password;
        public static string UserType;
        public static string Folder;
        public static string BillType;
        public static string AssetId;
        public static string UserName;
        public static string Assessee;
        public static string Title;
        public static string AssessYear;
        public static string FinYear;
        public static string VersionNo;
        
        #endregion

        #region Common Variables
        public static int MaxR;
        public static int MaxB;
        public static bool Demo;
        public System.Drawing.Color SelectedColor;
        private static string CString;
        #endregion

        /// <summary>
        /// Each construction resets MaxB and MaxR to 10 and restores the version and title strings,
        /// overwriting any values other code stored. Only SelectedColor belongs to the instance,
        /// set to RGB (231, 227, 198).
        /// </summary>
        public BootUp()
        {
            MaxB = 10;
            MaxR = 10;
            VersionNo = "3.0.6";
            Title = "AssetExpert";

            VersionName = "AssetExpert";


            this.SelectedColor = Color.FromArgb(231, 227, 198);
        }
    }
}
