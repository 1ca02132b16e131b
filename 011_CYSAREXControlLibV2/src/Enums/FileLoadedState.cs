/*
 * The three states of a file load: still loading, succeeded, or failed.
 */
namespace CYSAREX.ControlLibV2.Enums
{
    public enum FileLoadedState
    {
        Loading,
        Success,
        Fail,
    }
}
