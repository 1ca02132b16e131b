namespace CYSAREX.ControlLibV2.Models.Structs
{
    /// <summary>
    /// A span of text: Start included, End excluded.
    /// </summary>
    public struct Range
    {
        public int Start { get; set; }

        public int End { get; set; }
    }
}
