/*
 * Distinct bit values, so choices can be OR-ed together, for example JPG | LIVE_IN_MOV | H264 =
 * 0x15.
 */
namespace CYSAREX.Service.Database
{
    public enum PhotoExportType
    {
        NONE = 0x0,
        JPG  = 0x1,
        HEIC = 0x2,

        LIVE_IN_MOV     = 0x4,
        LIVE_JUST_PHOTOS = 0x8,

        H264 = 0x10,
        HEVC = 0x20,
    }
}
