namespace CYSAREX.DWPUB.BLL.Specifications
{
    public static class CommonSpecification
    {
        /// <summary>The customer data permission a check asks for; SM's sales order line save asks for the modify
        /// right, the level the other edit paths of the sales classes pass (4).</summary>
        public enum PermissionOperateOption : byte
        {
            ModifyPermission = 4,
        }
    }
}
