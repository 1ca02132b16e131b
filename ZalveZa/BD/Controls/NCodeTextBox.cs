// The coding editors BD's formula pages (058) place: NCodeTextBox in the formula import (the factory and the
// database path), TVNCodeEditor in the formula export (the work procedure and door searches). Each is the
// client's editor with the tree coding class their designers set, as NCodeTreeSelEditor is. Written from their callers.
using ZalveZa.Controls;

namespace ZalveZa.BD
{
    public class NCodeTextBox : TSEditor
    {
        /// <summary>The coding class of the tree the box prompts from.</summary>
        public int fTVNCodeClassID { get; set; }
    }

    public class TVNCodeEditor : TSEditor
    {
        /// <summary>The coding class of the tree the editor prompts from.</summary>
        public int fTVNCodeClassID { get; set; }
    }
}
