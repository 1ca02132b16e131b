// Members of PluginEdit that its constructor calls and no piece declares.
namespace ZalveZa.Plugin
{
    public sealed partial class PluginEdit
    {
        /// <summary>
        /// Called first in the constructor, while pEdit and pAdvance are still null (PluginEdit.cs says so), so
        /// there is nothing yet for it to fix.
        /// </summary>
        private void FixBizObjInPlugin()
        {
        }
    }
}
