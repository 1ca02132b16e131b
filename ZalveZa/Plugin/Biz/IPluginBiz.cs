// The contracts of the plugin assemblies a business object's configuration names (PluginDLLName, PluginClass), as
// WinFunction's loaders run them: a query plugin is run against a menu group, an edit plugin with the sender.
namespace ZalveZa.Plugin.Biz
{
    public interface IPluginQuery
    {
        void ExecutePlugin(object menuGroup);
    }

    public interface IPluginEdit
    {
        void Execute(object sender);
    }
}
