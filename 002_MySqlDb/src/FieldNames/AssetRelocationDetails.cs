/*
 * Plain data holder for one asset relocation line. It links a relocation record to an asset detail
 * row and carries the before and after ids of location, cost center, custodian, department, asset
 * user and asset. Every property reads and writes its field directly, with no checks. Every int
 * field starts at 0 until it is set.
 */
namespace FieldNames
{
	/// <summary>
	/// Summary description for AssetRelocationDetails.
	/// </summary>
	public class AssetRelocationDetails
	{
		#region Private Fields

		/// <summary>
		/// The _pid field is this row's own id, and each _fid field holds the id of a row
		/// elsewhere. The old/new pairs record the values before and after the move.
		/// </summary>
		private int assetrelocationdetail_pid;
		private int assetrelocation_fid;
		private int assetdetail_fid;
		private int oldlocation_fid;
		private int oldcostcenter_fid;
		private int oldcustodian_fid;
		private int olddepartment_fid;
		private int oldassetuser_fid;
		private int newlocation_fid;
		private int newcostcenter_fid;
		private int newcustodian_fid;
		private int newdepartment_fid;
		private int newassetuser_fid;
        private int oldasset_fid;
        private int newasset_fid;
		#endregion
        #region Properties

        public int AssetRelocationDetail_pid
		{
			get
			{
				return assetrelocationdetail_pid;
			}
			set
			{
				assetrelocationdetail_pid = value;
			}
		}

		public int AssetRelocation_Fid
		{
			get
			{
				return assetrelocation_fid;
			}
			set
			{
				assetrelocation_fid = value;
			}
		}

		public int AssetDetail_Fid
		{
			get
			{
				return assetdetail_fid;
			}
			set
			{
				assetdetail_fid = value;
			}
		}

		public int OldLocation_Fid
		{
			get
			{
				return oldlocation_fid;
			}
			set
			{
				oldlocation_fid = value;
			}
		}

		public int OldCostCenter_Fid
		{
			get
			{
				return oldcostcenter_fid;
			}
			set
			{
				oldcostcenter_fid = value;
			}
		}


		public int OldCustodian_Fid
		{
			get
			{
				return oldcustodian_fid;
			}
			set
			{
				oldcustodian_fid = value;
			}
		}

		public int OldDepartment_Fid
		{
			get
			{
				return olddepartment_fid;
			}
			set
			{
				olddepartment_fid = value;
			}
		}


		public int OldAssetUser_Fid
		{
			get
			{
				return oldassetuser_fid;
			}
			set
			{
				oldassetuser_fid = value;
			}
		}


		public int NewLocation_Fid
		{
			get
			{
				return newlocation_fid;
			}
			set
			{
				newlocation_fid = value;
			}
		}

		public int NewCostCenter_Fid
		{
			get
			{
				return newcostcenter_fid;
			}
			set
			{
				newcostcenter_fid = value;
			}
		}


		public int NewCustodian_Fid
		{
			get
			{
				return newcustodian_fid;
			}
			set
			{
				newcustodian_fid = value;
			}
		}
		

		public int NewDepartment_Fid
		{
			get
			{
				return newdepartment_fid;
			}
			set
			{
				newdepartment_fid = value;
			}
		}


		public int NewAssetUser_Fid
		{
			get
			{
				return newassetuser_fid;
			}
			set
			{
				newassetuser_fid = value;
			}
        }
        /// <summary>
        /// Unlike the other properties, this name keeps a lowercase fid suffix. Callers must write
        /// Oldasset_fid exactly, because C# member names are case-sensitive.
        /// </summary>
        public int Oldasset_fid
        {
            get
            {
                return oldasset_fid;
            }
            set
            {
                oldasset_fid = value;
            }
        }
        public int Newasset_Fid
        {
            get
            {
                return newasset_fid;
            }
            set
            {
                newasset_fid = value;
            }
        }
        #endregion
        #region  Constructor

        /// <summary>
        /// Leaves every field at 0, so callers fill in the properties one by one.
        /// </summary>
        public AssetRelocationDetails()
        {
        }
        #endregion
    }
}
