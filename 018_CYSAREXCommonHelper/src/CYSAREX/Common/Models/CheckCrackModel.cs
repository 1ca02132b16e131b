namespace CYSAREX.Common.Models
{
    /// <summary>
    /// One entry of the entry assembly's embedded CheckFiles.json, read by CheckCrackHelper: a file
    /// beside the program (optionally under SubFolder) and the signer text its signature must carry.
    /// </summary>
    public class CheckCrackModel
    {
        public string FileName { get; set; }

        public string SubFolder { get; set; }

        public string SignInfo { get; set; }
    }
}
