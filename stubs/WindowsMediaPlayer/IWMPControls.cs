// A stand-in for the Windows Media Player type library's IWMPControls (WMPLib, imported from the player, which
// is not in the project and not served): the player controls of the AxWindowsMediaPlayer stand-in, with the one
// call 058's BDTeachVideo makes.
namespace WMPLib
{
    public interface IWMPControls
    {
        void play();
    }
}
