/*
 * Image load states: not loaded, loading, succeeded or failed.
 */
namespace CYSAREX.ControlLibV2.Enums
{
    public enum ImageState
    {
        NotLoaded,
        Loading,
        Success,
        Fail
    }
}
