/*
 * Holds one block row's id, name, code and head block reference. The two text getters return their
 * values with single quotes doubled, so the values can be placed inside quoted SQL literals.
 */
using System;


namespace FieldNames
{
	public class Block
	{
		#region Fields
        
        private int block_pid;
        private string blockname;
        private string blockcode;
        private int headblock_fid;

		#endregion

		#region Properties

		public int Block_Pid
		{
			get
			{
                return block_pid;
			}
			set
			{
                block_pid = value;
			}
		}
        
        public string BlockName
        {
            get
            {
                // Each ' becomes '', so O'Neil reads back as O''Neil while the field keeps the
                // original text; reading before any value has been set throws, because the field
                // is still null.
                return blockname.Replace("'", "''");
            }
            set
            {
                blockname = value;
            }
        }
        
        public string BlockCode
        {
            get
            {
                return blockcode.Replace("'", "''");
            }
            set
            {
                blockcode = value;
            }
        }
        
		public int HeadBlock_Fid
		{
			get
			{
				return headblock_fid;
			}
			set
			{
				headblock_fid = value;
			}
		}

		#endregion
	}
}
