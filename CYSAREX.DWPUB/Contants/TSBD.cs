namespace CYSAREX.DWPUB.Contants
{
    /// <summary>The base-data codes the BD classes name: each the code BD's AssemblyStart registers for the class, in the class's case order
    /// (the item locations' as the client sends them: 1021600 insert, 1021601 update, 1021602 delete; their query's code no file shows).</summary>
    public static class TSBD
    {
        public static class SP
        {
            public enum BD
            {
                Location = -1021600,
                InsertLocation = 1021600,
                UpdateLocation = 1021601,
                DeleteLocation = 1021602,
                BDMSBossModuleSetting = 1017500,
                InsertBDMSBossModuleSetting = 1017501,
                UpdateBDMSBossModuleSetting = 1017502,
                DeleteBDMSBossModuleSetting = -1017503,
                BDMSBossModuleReceiver = 1017600,
                InsertBDMSBossModuleReceiver = 1017601,
                UpdateBDMSBossModuleReceiver = 1017602,
                DeleteBDMSBossModuleReceiver = -1017603,
            }
        }
    }

    /// <summary>The codes under which other BLL classes are fetched through BLLHelper.RaiseGetBLLObjectEvent.</summary>
    public enum BLLObjectIndexs
    {
        BDNCodeBLL = 1001700,
    }

    /// <summary>The employee requests' codes (BD's AssemblyStart registers 1001100-1001102 for them, in this order).</summary>
    public enum DB_OPType
    {
        DB_OP_ADD = 1001100,
        DB_OP_UPDATE = 1001101,
        DB_OP_DELETE = 1001102,
    }

    /// <summary>The codes of other parts' BLL classes: the first code SB's AssemblyStart hands each class out for (BLLBDCustomer fetches the user class by 1003600).</summary>
    public enum BLLObjID
    {
        TS_DW_IBLLSBBase_IBLLSBUser = 1003600,
        TS_DW_IBLLSBBase_IBLLSBPermissionEmployeeData = 1028700,
    }

    /// <summary>NCodeClassID of a dictionary class (the client opens its employee page for class 9).</summary>
    public enum NCodeClassType
    {
        Employee = 9,
    }

    /// <summary>A dictionary record's upload state for mobile clients, as BLLBDCustomer passes it (1 saved, 2 deleted).</summary>
    public enum NodeState : byte
    {
        Normal = 1,
        Deleted = 2,
    }
}

namespace CYSAREX.DWPUB.BLL
{
    /// <summary>The user-group requests' codes (SB's AssemblyStart registers 1005000-1005002 for BLLSBUserGroup, in this order).</summary>
    public enum DBOpeartionTypes
    {
        New = 1005000,
        Modify = 1005001,
        Delete = 1005002,
    }
}
