// The door-structure data access of the door-glass parameter panel (058's TSHeaderParam creates one and keeps
// it under its interface). Written from its callers: the built files only create it; no member of it is called.
namespace ZalveZa.SLDBAction.IDBAction
{
    public interface IDBBOMDoorStruct
    {
    }
}

namespace ZalveZa.SLDBAction.DBAction
{
    public class DBBOMDoorStruct : ZalveZa.SLDBAction.IDBAction.IDBBOMDoorStruct
    {
    }
}
