/*
 * Stages of an update run: checking, its three outcomes, downloading and its two outcomes.
 */
namespace UpdateCom.EnumAndTemplateSelector
{
    public enum UpdateState : int
    {
        None,
        Checking,
        CheckDone_Fail,
        CheckDone_Latest,
        CheckDone_HasNew,

        Downloading,
        DownloadDone_Fail,
        DownloadDone_Success
    }
}
