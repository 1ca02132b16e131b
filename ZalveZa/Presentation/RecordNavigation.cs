namespace ZalveZa.Presentation
{
    /// <summary>The moves through the record sequence of an edit page (the NF/NP/NN/NL button actions).</summary>
    public enum RecordNavigation
    {
        First,
        Previous,
        Next,
        Last
    }
}
