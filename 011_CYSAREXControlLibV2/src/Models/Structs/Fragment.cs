namespace CYSAREX.ControlLibV2.Models.Structs
{
    /// <summary>
    /// A piece of a text cut for highlighting; IsQuery marks a piece that matched the search.
    /// </summary>
    public struct Fragment
    {
        public string Text { get; set; }

        public bool IsQuery { get; set; }
    }
}
