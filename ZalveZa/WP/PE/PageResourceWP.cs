// The page-element column captions that WP's AssemblyStart loads once when the module starts (its only caller).
// No file holds the captions or says where they are read from: the load finds none to add.
namespace ZalveZa.WP.PE
{
    public static class PageResourceWP
    {
        public static void LoadPEColumnsCaption()
        {
        }
    }
}
