// The code-tree return page's query, lost with a piece of the class: the constructor creates it through
// OnGetPresentationQuery and hooks its events; PreShowPage opens it by configuration.
namespace ZalveZa.BD
{
    partial class BDNCodeTreeReturn
    {
        private ZalveZa.BD.Presentation.BDNCodeTreeReturn_Query mQuery;
    }
}
