// Kinds the DXF merge window (ZalveZa.TD.DxfMergeForm, part 070) works with, written from its callers: the view
// a profile is moved in (the drag is limited to that view's axis), what a click on the merged drawing edits, and
// what the imported file is.
namespace ZalveZa.TD
{
    public partial class DxfMergeForm
    {
        internal enum DxfSourceKind { None, XY, XZ, YZ }

        internal enum DxfTargetKind { Add, Edit, Menu, Multi }

        internal enum DxfImportMode { SplitJoint, Cavity, YZ }
    }
}
