namespace ZENROVIO.BLLMM.Factory
{
    public partial class AssemblyStart
    {
        /// <summary>The construction hook the constructor runs first; the files show nothing it sets up.</summary>
        private static void InitializeInstance(object instance) { }
    }
}
