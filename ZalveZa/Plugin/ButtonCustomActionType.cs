// Custom action slots of a configured button.
namespace ZalveZa.Plugin
{
    public enum ButtonCustomActionType
    {
        C1,
        C2,
        C3
    }
}
