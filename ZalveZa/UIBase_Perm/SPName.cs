namespace ZalveZa.UIBase_Perm
{
    /// <summary>
    /// The server procedure codes the data-permission helpers call, as the server's
    /// BLLSBPermissionCustomerData / BLLSBPermissionDepartmentData map them to the methods whose
    /// parameters the helpers' input tables carry.
    /// </summary>
    internal static class SPName
    {
        /// <summary>VerifyCostomerPermission(UserID, CustomerNCodeID, out CustomerNCodeName, out HasPermission)</summary>
        public const int CDP4VerifyCustomerPermission = 1010707;
        /// <summary>GetPermissionCustomerData(UserID, out HasAllCustomerRight, out CustomerNCodeNameStr)</summary>
        public const int CDP4CustomerData_Get = 1010708;
        /// <summary>VerifyDepartmentPermission(UserID, DepartmentNCodeID, out DepartmentNCodeName, out HasPermission)</summary>
        public const int CDP4VerifyDepartmentPermission = 1021704;
        /// <summary>GetPermissionDepartmentData(UserID, out HasAllDepartmentRight, out DepartmentNCodeNameStr)</summary>
        public const int CDP4DepartmentData_Get = 1021702;
    }
}
