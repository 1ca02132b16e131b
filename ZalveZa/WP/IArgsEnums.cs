// The lock position, fan name and leaf kinds that the fitting editor arguments (074 IArgs TSFittingEditorCreatedArgs,
// TSFittingEditorValueArgs) carry: no file names a value of them, so they are declared without members.
namespace ZalveZa.WP.IArgs
{
    public enum enLockPositionType
    {
    }

    public enum enDoorFanNameType
    {
    }

    public enum enLeafActiveType
    {
    }
}
