/*
 * Holds two int values and four strings; each string getter returns null when nothing was set and
 * otherwise the text with every single quote doubled, leaving the stored field unchanged.
 */
using System;

namespace FieldNames
{
    #region ClassTrackChanges
    public class TrackChanges
    {
        #region Fields

        private int track_pid;
        private int user_fid;
        private string typem;
        private string typename;
        private string moddate;
        private string modtype;

        #endregion Fields

        #region Accessors

        public int Track_Pid
        {
            get{return track_pid;}
            set{track_pid = value;}
        }

        public int User_Fid
        {
            get{return user_fid;}
            set{user_fid = value;}
        }

        public string TypeM
        {
            // The null test lets an unset value read back as null instead of throwing; a value set
            // to "it's" reads back as "it''s".
            get { return typem == null ? null : typem.Replace("'", "''");; }
            set{typem = value;}
        }

        public string TypeName
        {
            get{return typename == null ? null : typename.Replace("'", "''");; }
            set{typename = value;}
        }

        public string ModDate
        {
            // ModDate is plain text: no date parsing or format check happens here, only the same
            // quote doubling.
            get { return moddate == null ? null : moddate.Replace("'", "''"); ; }
            set{moddate = value;}
        }

        public string ModType
        {
            get { return modtype == null ? null : modtype.Replace("'", "''"); ; }
            set{modtype = value;}
        }

        #endregion Accessors
    }
    #endregion ClassTrackChanges
}
