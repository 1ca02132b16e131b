// The constructor UICriteria.CreateAdapter calls through Activator.CreateInstance(type, AdapterCriteriaCreatorArgs)
// and RedBillCriteriaGrid chains to.
namespace ZalveZa.Adapter
{
    public partial class AdapterCriteriaGrid
    {
        public AdapterCriteriaGrid(AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }
    }
}
