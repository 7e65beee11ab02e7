/*
 * Holds one block: an int id, a name whose getter doubles single quotes and throws if never set,
 * and an int HeadBlock_Fid stored without any check against existing ids.
 */
namespace FieldNames
{
    public class Block
    {
        private int block_pid;
        private string blockname;
        private int headblock_fid;

        public int Block_Pid
        {
            get { return block_pid; }
            set { block_pid = value; }
        }

        public string BlockName
        {
            get { return blockname.Replace("'", "''"); }
            set { blockname = value; }
        }

        public int HeadBlock_Fid
        {
            get { return headblock_fid; }
            set { headblock_fid = value; }
        }

        public Block()
        {
        }
    }
}
