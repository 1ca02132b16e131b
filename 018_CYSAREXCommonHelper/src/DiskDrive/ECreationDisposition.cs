/*
 * Creation modes whose values 1 to 5 match the Win32 CreateFile disposition constants.
 */
namespace CYSAREX.Common.Helper.DiskDrive
{
    /// <summary>
    /// 创建方式
    /// </summary>
    public enum ECreationDisposition : uint
    {
        New = 1,
        CreateAlways = 2,
        OpenExisting = 3,
        OpenAlways = 4,
        TruncateExisting = 5
    }
}
