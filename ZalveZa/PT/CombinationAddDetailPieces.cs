// PTOuterOrderDetail4CombinationAddDetail's pieces lost with a part of the class: the query presentation it
// opens on load (typed from its use) and ApplyResource(), the obfuscator runtime's start-up call its
// constructor makes first (not part of the project: it does nothing here).
namespace ZalveZa.PT.OuterOrder
{
    public partial class PTOuterOrderDetail4CombinationAddDetail
    {
        private ZalveZa.PT.Presentation.PTOuterOrderDetail4CombinationAddDetail_Query djk;

        private void ApplyResource() { }
    }
}
