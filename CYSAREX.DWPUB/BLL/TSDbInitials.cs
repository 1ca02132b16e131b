namespace CYSAREX.DWPUB.BLL
{
    // The initial values SM's change-request reset passes (t_Status.InitModifyStatus(), t_BigID.Initialization()).
    public partial struct t_BigID
    {
        /// <summary>An empty (null) id.</summary>
        public static t_BigID Initialization() { return new t_BigID(); }
    }

    public partial struct t_Status
    {
        /// <summary>The change state of a line that is not being changed (0).</summary>
        public static t_Status InitModifyStatus() { return new t_Status((byte)0); }
    }
}
