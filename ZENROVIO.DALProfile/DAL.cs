namespace ZENROVIO.DALProfile
{
    /// <summary>The data layer's work log (DAL.InfoShow), as the auto-update job writes it.</summary>
    public static class DAL
    {
        public static void InfoShow(string info)
        {
            System.Diagnostics.Trace.WriteLine(info, "ZENROVIO.DALProfile");
        }
    }
}
