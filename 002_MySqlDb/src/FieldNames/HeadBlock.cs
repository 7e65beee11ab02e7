/*
 * Holds a head block's id, its name and the id of a block it points to. Reading HeadBlockName
 * doubles each single quote for use inside a quoted SQL literal, and throws NullReferenceException
 * if no name was ever set.
 */
using System;

namespace FieldNames
{
	/// <summary>
	/// Summary description for HeadBlock.
	/// </summary>
	public class HeadBlock
	{
		#region Private Fileds

		private int headblock_pid;
		private string headblockname;
        private int block_fid;
		#endregion

		#region Properties

		public int HeadBlock_Pid
		{
			get
			{
				return headblock_pid;
			}
			set
			{
				headblock_pid = value ;
			}
		}

        public int Block_Fid
        {
            get
            {
                return block_fid;
            }
            set
            {
                block_fid = value;
            }
        }
		public string HeadBlockName
		{
			get
			{
				return headblockname.Replace("'", "''");
			}
			set
			{
				headblockname = value ;
			}
		}
		#endregion
    }
}
