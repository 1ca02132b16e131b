// The coding-tree selection editor that SMSSend's designer places (customer picked from the coding tree):
// the framework's editor with the tree's coding class beside the editor's own. Written from its caller.
using ZalveZa.Controls;

namespace ZalveZa.BD
{
    public class NCodeTreeSelEditor : TSEditor
    {
        /// <summary>The coding class whose tree the prompt shows.</summary>
        public int fTVNCodeClassID { get; set; }
    }
}
