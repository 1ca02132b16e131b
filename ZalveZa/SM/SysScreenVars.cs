// The page-parameter keys a page reads by name (SysScreenVars.X.ToString()): sySceneByMenu, the menu scene a page was
// opened under (SM's stock-out and sale order page opens the sale view under scene 20024). Lost with its file.
namespace ZalveZa.SM.MaterialSell
{
    public enum SysScreenVars
    {
        sySceneByMenu
    }
}
