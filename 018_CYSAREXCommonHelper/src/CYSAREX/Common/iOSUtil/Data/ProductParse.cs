namespace CYSAREX.Common.iOSUtil.Data
{
    /// <summary>
    /// One device entry of DeviceInfoConfig. The files read none of its fields, so it declares none.
    /// </summary>
    internal class ProductParse
    {
    }
}
