namespace ZalveZa.SM.MaterialSell
{
    /// <summary>
    /// CirterialArgs
    /// </summary>
    public class CirterialArgs
    {
        /// <summary>
        /// CirterialArgs
        /// </summary>
        /// <param name="str">str</param>
        public CirterialArgs(string str)
        {
            this.CirterialFilterString = "";
            // Stores the caller's filter text as given, so a null argument leaves the field null.
            this.CirterialFilterString = str;
        }

        /// <summary>
        /// CirterialFilterString
        /// </summary>
        public string CirterialFilterString;
    }
}
