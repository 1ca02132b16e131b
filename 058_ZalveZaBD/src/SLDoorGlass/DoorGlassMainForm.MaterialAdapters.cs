// Lost pieces of the aluminium series page (DoorGlassMainForm, page 31032): the material query it creates
// (GetMaterialByFactorySeries) and the material grid's result adapter its open handler creates, declared from their use.
using ZalveZa.BD.Adapter;
using ZalveZa.BD.Presentation;

namespace ZalveZa.BD.SLDoorGlass
{
    public partial class DoorGlassMainForm
    {
        private MaterialManager_Query mMaterialQuery;
        private MaterialManager_Result mMaterialManager;
    }
}
