namespace ZENROVIO.DALFactoryWP.Runtime
{
    // The obfuscator's instance-setup hooks that the constructors call; the files show no work for them.
    internal partial class LoaderStartup
    {
        private static void aw(LoaderStartup instance) { }
    }

    internal partial class DelegateLoader
    {
        private static void aq(DelegateLoader instance) { }
    }
}
