using System;
using System.CodeDom.Compiler;
using System.Data;
using System.Diagnostics;

public partial class dsReports
{
    public partial class dtItDepRow : DataRow
    {
        [DebuggerNonUserCode]
        public double addDepFull
        {
            get
            {
                try
                {
                    return (double)base[tabledtItDep.addDepFullColumn];
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("The value for column 'addDepFull' in table 'dtItDep' is DBNull.", e);
                }
            }
            set
            {
                base[tabledtItDep.addDepFullColumn] = value;
            }
        }

        [DebuggerNonUserCode]
        public double addDepHalf
        {
            get
            {
                try
                {
                    return (double)base[tabledtItDep.addDepHalfColumn];
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("The value for column 'addDepHalf' in table 'dtItDep' is DBNull.", e);
                }
            }
            set
            {
                base[tabledtItDep.addDepHalfColumn] = value;
            }
        }

        [DebuggerNonUserCode]
        public bool soldOut
        {
            get
            {
                try
                {
                    return (bool)base[tabledtItDep.soldOutColumn];
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("The value for column 'soldOut' in table 'dtItDep' is DBNull.", e);
                }
            }
            set
            {
                base[tabledtItDep.soldOutColumn] = value;
            }
        }

        [DebuggerNonUserCode]
        public double fullBlock
        {
            get
            {
                try
                {
                    return (double)base[tabledtItDep.fullBlockColumn];
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("The value for column 'fullBlock' in table 'dtItDep' is DBNull.", e);
                }
            }
            set
            {
                base[tabledtItDep.fullBlockColumn] = value;
            }
        }

        [DebuggerNonUserCode]
        public double halfBlock
        {
            get
            {
                try
                {
                    return (double)base[tabledtItDep.halfBlockColumn];
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("The value for column 'halfBlock' in table 'dtItDep' is DBNull.", e);
                }
            }
            set
            {
                base[tabledtItDep.halfBlockColumn] = value;
            }
        }

        [DebuggerNonUserCode]
        public double totalDep
        {
            get
            {
                try
                {
                    return (double)base[tabledtItDep.totalDepColumn];
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("The value for column 'totalDep' in table 'dtItDep' is DBNull.", e);
                }
            }
            set
            {
                base[tabledtItDep.totalDepColumn] = value;
            }
        }

        [DebuggerNonUserCode]
        public double closingBal
        {
            get
            {
                try
                {
                    return (double)base[tabledtItDep.closingBalColumn];
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("The value for column 'closingBal' in table 'dtItDep' is DBNull.", e);
                }
            }
            set
            {
                base[tabledtItDep.closingBalColumn] = value;
            }
        }

        [DebuggerNonUserCode]
        public string assetStatus
        {
            get
            {
                try
                {
                    return (string)base[tabledtItDep.assetStatusColumn];
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("The value for column 'assetStatus' in table 'dtItDep' is DBNull.", e);
                }
            }
            set
            {
                base[tabledtItDep.assetStatusColumn] = value;
            }
        }

        [DebuggerNonUserCode]
        public int assetblockbalance_pid
        {
            get
            {
                try
                {
                    return (int)base[tabledtItDep.assetblockbalance_pidColumn];
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("The value for column 'assetblockbalance_pid' in table 'dtItDep' is DBNull.", e);
                }
            }
            set
            {
                base[tabledtItDep.assetblockbalance_pidColumn] = value;
            }
        }

        [DebuggerNonUserCode]
        public bool Isblock_pidNull()
        {
            return IsNull(tabledtItDep.block_pidColumn);
        }

        [DebuggerNonUserCode]
        public void Setblock_pidNull()
        {
            base[tabledtItDep.block_pidColumn] = Convert.DBNull;
        }

        [DebuggerNonUserCode]
        public bool IsblocknameNull()
        {
            return IsNull(tabledtItDep.blocknameColumn);
        }

        [DebuggerNonUserCode]
        public void SetblocknameNull()
        {
            base[tabledtItDep.blocknameColumn] = Convert.DBNull;
        }

        [DebuggerNonUserCode]
        public bool Isheadblock_fidNull()
        {
            return IsNull(tabledtItDep.headblock_fidColumn);
        }

        [DebuggerNonUserCode]
        public void Setheadblock_fidNull()
        {
            base[tabledtItDep.headblock_fidColumn] = Convert.DBNull;
        }

        [DebuggerNonUserCode]
        public bool Iscompany_fidNull()
        {
            return IsNull(tabledtItDep.company_fidColumn);
        }

        [DebuggerNonUserCode]
        public void Setcompany_fidNull()
        {
            base[tabledtItDep.company_fidColumn] = Convert.DBNull;
        }

        [DebuggerNonUserCode]
        public bool Isblockdetails_pidNull()
        {
            return IsNull(tabledtItDep.blockdetails_pidColumn);
        }

        [DebuggerNonUserCode]
        public void Setblockdetails_pidNull()
        {
            base[tabledtItDep.blockdetails_pidColumn] = Convert.DBNull;
        }

        [DebuggerNonUserCode]
        public bool Isperiod_fidNull()
        {
            return IsNull(tabledtItDep.period_fidColumn);
        }

        [DebuggerNonUserCode]
        public void Setperiod_fidNull()
        {
            base[tabledtItDep.period_fidColumn] = Convert.DBNull;
        }

        [DebuggerNonUserCode]
        public bool Isdepmethod_fidNull()
        {
            return IsNull(tabledtItDep.depmethod_fidColumn);
        }

        [DebuggerNonUserCode]
        public void Setdepmethod_fidNull()
        {
            base[tabledtItDep.depmethod_fidColumn] = Convert.DBNull;
        }

        [DebuggerNonUserCode]
        public bool IsdeprateNull()
        {
            return IsNull(tabledtItDep.deprateColumn);
        }

        [DebuggerNonUserCode]
        public void SetdeprateNull()
        {
            base[tabledtItDep.deprateColumn] = Convert.DBNull;
        }

        [DebuggerNonUserCode]
        public bool IsaddldeprateNull()
        {
            return IsNull(tabledtItDep.addldeprateColumn);
        }

        [DebuggerNonUserCode]
        public void SetaddldeprateNull()
        {
            base[tabledtItDep.addldeprateColumn] = Convert.DBNull;
        }

        [DebuggerNonUserCode]
        public bool Isblock_fidNull()
        {
            return IsNull(tabledtItDep.block_fidColumn);
        }

        [DebuggerNonUserCode]
        public void Setblock_fidNull()
        {
            base[tabledtItDep.block_fidColumn] = Convert.DBNull;
        }

        [DebuggerNonUserCode]
        public bool IsopwdvNull()
        {
            return IsNull(tabledtItDep.opwdvColumn);
        }

        [DebuggerNonUserCode]
        public void SetopwdvNull()
        {
            base[tabledtItDep.opwdvColumn] = Convert.DBNull;
        }

        [DebuggerNonUserCode]
        public bool Iscompany_fid1Null()
        {
            return IsNull(tabledtItDep.company_fid1Column);
        }

        [DebuggerNonUserCode]
        public void Setcompany_fid1Null()
        {
            base[tabledtItDep.company_fid1Column] = Convert.DBNull;
        }

        [DebuggerNonUserCode]
        public bool Isheadblock_pidNull()
        {
            return IsNull(tabledtItDep.headblock_pidColumn);
        }

        [DebuggerNonUserCode]
        public void Setheadblock_pidNull()
        {
            base[tabledtItDep.headblock_pidColumn] = Convert.DBNull;
        }

        [DebuggerNonUserCode]
        public bool IsheadblocknameNull()
        {
            return IsNull(tabledtItDep.headblocknameColumn);
        }

        [DebuggerNonUserCode]
        public void SetheadblocknameNull()
        {
            base[tabledtItDep.headblocknameColumn] = Convert.DBNull;
        }

        [DebuggerNonUserCode]
        public bool Iscompany_fid2Null()
        {
            return IsNull(tabledtItDep.company_fid2Column);
        }

        [DebuggerNonUserCode]
        public void Setcompany_fid2Null()
        {
            base[tabledtItDep.company_fid2Column] = Convert.DBNull;
        }

        [DebuggerNonUserCode]
        public bool IsactOpWdvNull()
        {
            return IsNull(tabledtItDep.actOpWdvColumn);
        }

        [DebuggerNonUserCode]
        public void SetactOpWdvNull()
        {
            base[tabledtItDep.actOpWdvColumn] = Convert.DBNull;
        }

        [DebuggerNonUserCode]
        public bool Iscost180Null()
        {
            return IsNull(tabledtItDep.cost180Column);
        }

        [DebuggerNonUserCode]
        public void Setcost180Null()
        {
            base[tabledtItDep.cost180Column] = Convert.DBNull;
        }

        [DebuggerNonUserCode]
        public bool Is_cost180Null()
        {
            return IsNull(tabledtItDep._cost180Column);
        }

        [DebuggerNonUserCode]
        public void Set_cost180Null()
        {
            base[tabledtItDep._cost180Column] = Convert.DBNull;
        }

        [DebuggerNonUserCode]
        public bool Issale180Null()
        {
            return IsNull(tabledtItDep.sale180Column);
        }

        [DebuggerNonUserCode]
        public void Setsale180Null()
        {
            base[tabledtItDep.sale180Column] = Convert.DBNull;
        }

        [DebuggerNonUserCode]
        public bool Is_sale180Null()
        {
            return IsNull(tabledtItDep._sale180Column);
        }

        [DebuggerNonUserCode]
        public void Set_sale180Null()
        {
            base[tabledtItDep._sale180Column] = Convert.DBNull;
        }

        [DebuggerNonUserCode]
        public bool IsdepFullNull()
        {
            return IsNull(tabledtItDep.depFullColumn);
        }

        [DebuggerNonUserCode]
        public void SetdepFullNull()
        {
            base[tabledtItDep.depFullColumn] = Convert.DBNull;
        }

        [DebuggerNonUserCode]
        public bool IsdepHalfNull()
        {
            return IsNull(tabledtItDep.depHalfColumn);
        }

        [DebuggerNonUserCode]
        public void SetdepHalfNull()
        {
            base[tabledtItDep.depHalfColumn] = Convert.DBNull;
        }

        [DebuggerNonUserCode]
        public bool IsaddDepFullNull()
        {
            return IsNull(tabledtItDep.addDepFullColumn);
        }

        [DebuggerNonUserCode]
        public void SetaddDepFullNull()
        {
            base[tabledtItDep.addDepFullColumn] = Convert.DBNull;
        }

        [DebuggerNonUserCode]
        public bool IsaddDepHalfNull()
        {
            return IsNull(tabledtItDep.addDepHalfColumn);
        }

        [DebuggerNonUserCode]
        public void SetaddDepHalfNull()
        {
            base[tabledtItDep.addDepHalfColumn] = Convert.DBNull;
        }

        [DebuggerNonUserCode]
        public bool IssoldOutNull()
        {
            return IsNull(tabledtItDep.soldOutColumn);
        }

        [DebuggerNonUserCode]
        public void SetsoldOutNull()
        {
            base[tabledtItDep.soldOutColumn] = Convert.DBNull;
        }

        [DebuggerNonUserCode]
        public bool IsfullBlockNull()
        {
            return IsNull(tabledtItDep.fullBlockColumn);
        }

        [DebuggerNonUserCode]
        public void SetfullBlockNull()
        {
            base[tabledtItDep.fullBlockColumn] = Convert.DBNull;
        }

        [DebuggerNonUserCode]
        public bool IshalfBlockNull()
        {
            return IsNull(tabledtItDep.halfBlockColumn);
        }

        [DebuggerNonUserCode]
        public void SethalfBlockNull()
        {
            base[tabledtItDep.halfBlockColumn] = Convert.DBNull;
        }

        [DebuggerNonUserCode]
        public bool IstotalDepNull()
        {
            return IsNull(tabledtItDep.totalDepColumn);
        }

        [DebuggerNonUserCode]
        public void SettotalDepNull()
        {
            base[tabledtItDep.totalDepColumn] = Convert.DBNull;
        }

        [DebuggerNonUserCode]
        public bool IsclosingBalNull()
        {
            return IsNull(tabledtItDep.closingBalColumn);
        }

        [DebuggerNonUserCode]
        public void SetclosingBalNull()
        {
            base[tabledtItDep.closingBalColumn] = Convert.DBNull;
        }

        [DebuggerNonUserCode]
        public bool IsassetStatusNull()
        {
            return IsNull(tabledtItDep.assetStatusColumn);
        }

        [DebuggerNonUserCode]
        public void SetassetStatusNull()
        {
            base[tabledtItDep.assetStatusColumn] = Convert.DBNull;
        }

        [DebuggerNonUserCode]
        public bool Isassetblockbalance_pidNull()
        {
            return IsNull(tabledtItDep.assetblockbalance_pidColumn);
        }

        [DebuggerNonUserCode]
        public void Setassetblockbalance_pidNull()
        {
            base[tabledtItDep.assetblockbalance_pidColumn] = Convert.DBNull;
        }
    }

    [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class dtNonItDepRow : DataRow
    {
        private dtNonItDepDataTable tabledtNonItDep;

        [DebuggerNonUserCode]
        internal dtNonItDepRow(DataRowBuilder rb) : base(rb)
        {
            tabledtNonItDep = (dtNonItDepDataTable)this.Table;
        }

        [DebuggerNonUserCode]
        public DateTime periodfrom
        {
            get
            {
                try
                {
                    return (DateTime)base[tabledtNonItDep.periodfromColumn];
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("The value for column 'periodfrom' in table 'dtNonItDep' is DBNull.", e);
                }
            }
            set
            {
                base[tabledtNonItDep.periodfromColumn] = value;
            }
        }

        [DebuggerNonUserCode]
        public short opening
        {
            get
            {
                try
                {
                    return (short)base[tabledtNonItDep.openingColumn];
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("The value for column 'opening' in table 'dtNonItDep' is DBNull.", e);
                }
            }
            set
            {
                base[tabledtNonItDep.openingColumn] = value;
            }
        }

        [DebuggerNonUserCode]
        public DateTime periodto
        {
            get
            {
                try
                {
                    return (DateTime)base[tabledtNonItDep.periodtoColumn];
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("The value for column 'periodto' in table 'dtNonItDep' is DBNull.", e);
                }
            }
            set
            {
                base[tabledtNonItDep.periodtoColumn] = value;
            }
        }

        [DebuggerNonUserCode]
        public int assetdetail_pid
        {
            get
            {
                try
                {
                    return (int)base[tabledtNonItDep.assetdetail_pidColumn];
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("The value for column 'assetdetail_pid' in table 'dtNonItDep' is DBNull.", e);
                }
            }
            set
            {
                base[tabledtNonItDep.assetdetail_pidColumn] = value;
            }
        }

        [DebuggerNonUserCode]
        public string assetdetaildescription
        {
            get
            {
                try
                {
                    return (string)base[tabledtNonItDep.assetdetaildescriptionColumn];
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("The value for column 'assetdetaildescription' in table 'dtNonItDep' is DBNull.", e);
                }
            }
            set
            {
                base[tabledtNonItDep.assetdetaildescriptionColumn] = value;
            }
        }

        [DebuggerNonUserCode]
        public string assetcode
        {
            get
            {
                try
                {
                    return (string)base[tabledtNonItDep.assetcodeColumn];
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("The value for column 'assetcode' in table 'dtNonItDep' is DBNull.", e);
                }
            }
            set
            {
                base[tabledtNonItDep.assetcodeColumn] = value;
            }
        }

        [DebuggerNonUserCode]
        public string barcode
        {
            get
            {
                try
                {
                    return (string)base[tabledtNonItDep.barcodeColumn];
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("The value for column 'barcode' in table 'dtNonItDep' is DBNull.", e);
                }
            }
            set
            {
                base[tabledtNonItDep.barcodeColumn] = value;
            }
        }

        [DebuggerNonUserCode]
        public double cost
        {
            get
            {
                try
                {
                    return (double)base[tabledtNonItDep.costColumn];
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("The value for column 'cost' in table 'dtNonItDep' is DBNull.", e);
                }
            }
            set
            {
                base[tabledtNonItDep.costColumn] = value;
            }
        }

        [DebuggerNonUserCode]
        public double accdep
        {
            get
            {
                try
                {
                    return (double)base[tabledtNonItDep.accdepColumn];
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("The value for column 'accdep' in table 'dtNonItDep' is DBNull.", e);
                }
            }
            set
            {
                base[tabledtNonItDep.accdepColumn] = value;
            }
        }

        [DebuggerNonUserCode]
        public double addldeprate
        {
            get
            {
                try
                {
                    return (double)base[tabledtNonItDep.addldeprateColumn];
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("The value for column 'addldeprate' in table 'dtNonItDep' is DBNull.", e);
                }
            }
            set
            {
                base[tabledtNonItDep.addldeprateColumn] = value;
            }
        }

        [DebuggerNonUserCode]
        public DateTime usedate
        {
            get
            {
                try
                {
                    return (DateTime)base[tabledtNonItDep.usedateColumn];
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("The value for column 'usedate' in table 'dtNonItDep' is DBNull.", e);
                }
            }
            set
            {
                base[tabledtNonItDep.usedateColumn] = value;
            }
        }

        [DebuggerNonUserCode]
        public DateTime purchasedate
        {
            get
            {
                try
                {
                    return (DateTime)base[tabledtNonItDep.purchasedateColumn];
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("The value for column 'purchasedate' in table 'dtNonItDep' is DBNull.", e);
                }
            }
            set
            {
                base[tabledtNonItDep.purchasedateColumn] = value;
            }
        }

        [DebuggerNonUserCode]
        public int Location_fid
        {
            get
            {
                try
                {
                    return (int)base[tabledtNonItDep.Location_fidColumn];
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("The value for column 'Location_fid' in table 'dtNonItDep' is DBNull.", e);
                }
            }
            set
            {
                base[tabledtNonItDep.Location_fidColumn] = value;
            }
        }

        [DebuggerNonUserCode]
        public int Costcenter_fid
        {
            get
            {
                try
                {
                    return (int)base[tabledtNonItDep.Costcenter_fidColumn];
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("The value for column 'Costcenter_fid' in table 'dtNonItDep' is DBNull.", e);
                }
            }
            set
            {
                base[tabledtNonItDep.Costcenter_fidColumn] = value;
            }
        }

        [DebuggerNonUserCode]
        public int Custodian_fid
        {
            get
            {
                try
                {
                    return (int)base[tabledtNonItDep.Custodian_fidColumn];
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("The value for column 'Custodian_fid' in table 'dtNonItDep' is DBNull.", e);
                }
            }
            set
            {
                base[tabledtNonItDep.Custodian_fidColumn] = value;
            }
        }

        [DebuggerNonUserCode]
        public int Department_fid
        {
            get
            {
                try
                {
                    return (int)base[tabledtNonItDep.Department_fidColumn];
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("The value for column 'Department_fid' in table 'dtNonItDep' is DBNull.", e);
                }
            }
            set
            {
                base[tabledtNonItDep.Department_fidColumn] = value;
            }
        }

        [DebuggerNonUserCode]
        public int Assetuser_fid
        {
            get
            {
                try
                {
                    return (int)base[tabledtNonItDep.Assetuser_fidColumn];
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("The value for column 'Assetuser_fid' in table 'dtNonItDep' is DBNull.", e);
                }
            }
            set
            {
                base[tabledtNonItDep.Assetuser_fidColumn] = value;
            }
        }

        [DebuggerNonUserCode]
        public int AssetCategory_Fid
        {
            get
            {
                try
                {
                    return (int)base[tabledtNonItDep.AssetCategory_FidColumn];
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("The value for column 'AssetCategory_Fid' in table 'dtNonItDep' is DBNull.", e);
                }
            }
            set
            {
                base[tabledtNonItDep.AssetCategory_FidColumn] = value;
            }
        }

        [DebuggerNonUserCode]
        public double deprate
        {
            get
            {
                try
                {
                    return (double)base[tabledtNonItDep.deprateColumn];
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("The value for column 'deprate' in table 'dtNonItDep' is DBNull.", e);
                }
            }
            set
            {
                base[tabledtNonItDep.deprateColumn] = value;
            }
        }

        [DebuggerNonUserCode]
        public string depmethod_fid
        {
            get
            {
                try
                {
                    return (string)base[tabledtNonItDep.depmethod_fidColumn];
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("The value for column 'depmethod_fid' in table 'dtNonItDep' is DBNull.", e);
                }
            }
            set
            {
                base[tabledtNonItDep.depmethod_fidColumn] = value;
            }
        }

        [DebuggerNonUserCode]
        public short shiftapplicable
        {
            get
            {
                try
                {
                    return (short)base[tabledtNonItDep.shiftapplicableColumn];
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("The value for column 'shiftapplicable' in table 'dtNonItDep' is DBNull.", e);
                }
            }
            set
            {
                base[tabledtNonItDep.shiftapplicableColumn] = value;
            }
        }

        [DebuggerNonUserCode]
        public double doubleshiftdeprate
        {
            get
            {
                try
                {
                    return (double)base[tabledtNonItDep.doubleshiftdeprateColumn];
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("The value for column 'doubleshiftdeprate' in table 'dtNonItDep' is DBNull.", e);
                }
            }
            set
            {
                base[tabledtNonItDep.doubleshiftdeprateColumn] = value;
            }
        }

        [DebuggerNonUserCode]
        public double tripleshiftdeprate
        {
            get
            {
                try
                {
                    return (double)base[tabledtNonItDep.tripleshiftdeprateColumn];
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("The value for column 'tripleshiftdeprate' in table 'dtNonItDep' is DBNull.", e);
                }
            }
            set
            {
                base[tabledtNonItDep.tripleshiftdeprateColumn] = value;
            }
        }

        [DebuggerNonUserCode]
        public double writeoffbelowlimit
        {
            get
            {
                try
                {
                    return (double)base[tabledtNonItDep.writeoffbelowlimitColumn];
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("The value for column 'writeoffbelowlimit' in table 'dtNonItDep' is DBNull.", e);
                }
            }
            set
            {
                base[tabledtNonItDep.writeoffbelowlimitColumn] = value;
            }
        }

        [DebuggerNonUserCode]
        public double writeoffwdvpercent
        {
            get
            {
                try
                {
                    return (double)base[tabledtNonItDep.writeoffwdvpercentColumn];
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("The value for column 'writeoffwdvpercent' in table 'dtNonItDep' is DBNull.", e);
                }
            }
            set
            {
                base[tabledtNonItDep.writeoffwdvpercentColumn] = value;
            }
        }

        [DebuggerNonUserCode]
        public short writeoffwdvpercentForSlmOnly
        {
            get
            {
                try
                {
                    return (short)base[tabledtNonItDep.writeoffwdvpercentForSlmOnlyColumn];
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("The value for column 'writeoffwdvpercentForSlmOnly' in table 'dtNonItDep' is DBNull.", e);
                }
            }
            set
            {
                base[tabledtNonItDep.writeoffwdvpercentForSlmOnlyColumn] = value;
            }
        }

        [DebuggerNonUserCode]
        public double assetsalevalue
        {
            get
            {
                try
                {
                    return (double)base[tabledtNonItDep.assetsalevalueColumn];
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("The value for column 'assetsalevalue' in table 'dtNonItDep' is DBNull.", e);
                }
            }
            set
            {
                base[tabledtNonItDep.assetsalevalueColumn] = value;
            }
        }

        [DebuggerNonUserCode]
        public DateTime assetsaledate
        {
            get
            {
                try
                {
                    return (DateTime)base[tabledtNonItDep.assetsaledateColumn];
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("The value for column 'assetsaledate' in table 'dtNonItDep' is DBNull.", e);
                }
            }
            set
            {
                base[tabledtNonItDep.assetsaledateColumn] = value;
            }
        }

        [DebuggerNonUserCode]
        public DateTime assetdiscarddate
        {
            get
            {
                try
                {
                    return (DateTime)base[tabledtNonItDep.assetdiscarddateColumn];
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("The value for column 'assetdiscarddate' in table 'dtNonItDep' is DBNull.", e);
                }
            }
            set
            {
                base[tabledtNonItDep.assetdiscarddateColumn] = value;
            }
        }

        [DebuggerNonUserCode]
        public DateTime assetsplitdate
        {
            get
            {
                try
                {
                    return (DateTime)base[tabledtNonItDep.assetsplitdateColumn];
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("The value for column 'assetsplitdate' in table 'dtNonItDep' is DBNull.", e);
                }
            }
            set
            {
                base[tabledtNonItDep.assetsplitdateColumn] = value;
            }
        }

        [DebuggerNonUserCode]
        public double openingbal
        {
            get
            {
                try
                {
                    return (double)base[tabledtNonItDep.openingbalColumn];
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("The value for column 'openingbal' in table 'dtNonItDep' is DBNull.", e);
                }
            }
            set
            {
                base[tabledtNonItDep.openingbalColumn] = value;
            }
        }

        [DebuggerNonUserCode]
        public double costadd
        {
            get
            {
                try
                {
                    return (double)base[tabledtNonItDep.costaddColumn];
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("The value for column 'costadd' in table 'dtNonItDep' is DBNull.", e);
                }
            }
            set
            {
                base[tabledtNonItDep.costaddColumn] = value;
            }
        }

        [DebuggerNonUserCode]
        public double assetcostact
        {
            get
            {
                try
                {
                    return (double)base[tabledtNonItDep.assetcostactColumn];
                }
                catch (InvalidCastException e)
                {
                    throw new StrongTypingException("The value for column 'assetcostact' in table 'dtNonItDep' is DBNull.", e);
                }
            }
            set
            {
                base[tabledtNonItDep.assetcostactColumn] = value;
            }
        }
    }
}
