namespace CYSAREX.UI.Converters
{
    //Support m° 1; not support m° 2;

    public enum FunctionUnSupportFlag
    {
        /// <summary>
        /// Per the note above, Enable marks support and Disable marks no support.
        /// </summary>
        FSF_None,
        FSF_Enable,
        FSF_Disable
    }
}
