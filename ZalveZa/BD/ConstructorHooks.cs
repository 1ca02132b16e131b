// Constructor hooks that 058 classes call with the new instance (the obfuscator's per-class init calls, some
// renamed), for the classes that are built; their bodies are in no file, so they do nothing here.
namespace u
{
    internal static class ba
    {
        internal static void ytt() { }
    }
}

namespace Internal
{
    partial class ValueEntry
    {
        private static void abv(ValueEntry target) { }
    }
}

namespace ZalveZa.BD
{
    partial class MakePriceItemFormula
    {
        private static void gzv(MakePriceItemFormula target) { }
    }
    partial class MakePriceItemAddPriceAll
    {
        private static void gzq(MakePriceItemAddPriceAll target) { }
    }
    partial class MakeBOMDoorAddPriceFormula
    {
        private static void gzl(MakeBOMDoorAddPriceFormula target) { }
    }
    partial class MakeBOMDoorAddPriceAll
    {
        private static void gzf(MakeBOMDoorAddPriceAll target) { }
    }
}

namespace ZalveZa.BD.Alarm
{
    partial class AlarmPage4ReceiveBill
    {
        private static void initBusiness(AlarmPage4ReceiveBill target) { }
    }
    partial class AlarmPage4CommonBill
    {
        private static void ApplyControlStyle(AlarmPage4CommonBill target) { }
    }
    partial class AlarmPage4ReturnBill
    {
        private static void InitializePage(AlarmPage4ReturnBill target) { }
    }
    partial class AlarmPage4InceptBill
    {
        private static void InitUIManager() { }
    }
}

namespace d
{
    partial class y
    {
        private static void pc(y target) { }
    }
}


namespace ZalveZa.BD
{
    partial class BDPageFactory
    {
        private static void nae(BDPageFactory target) { }
    }
}

namespace ZalveZa.BD.SLDoorGlass
{
    partial class frmWoodSetting
    {
        private static void PrepareForm(frmWoodSetting target) { }
    }
}

namespace ZalveZa.BD
{
    partial class BDNCodeTreeReturn
    {
        private static void InitializeBasePage(BDNCodeTreeReturn target) { }
    }
}

namespace k
{
    partial class af
    {
        private static void gyi(af target) { }
    }
}

namespace ZalveZa.BD.TeachVideo
{
    partial class BDTeachVideo
    {
        private static void khs(BDTeachVideo target) { }
    }
}
