/*
 * Two small payload classes, one holding a filter string and one a boolean flag, each set from its
 * constructor argument into a public field.
 */
using System.Windows.Forms;

namespace ZalveZa.PageCommon.Controls
{
    public class ProductionCirterialArgs
    {
        public string CirterialFilterString = "";
        /// <summary>
        /// The argument replaces the empty default unchanged, so a null passed here leaves the
        /// field null.
        /// </summary>
        public ProductionCirterialArgs(string str)
        {
            this.CirterialFilterString = str;
        }
    }

    public class MakeKnownCheckEventArgs
    {
        public bool bMakeKnownCheck;

        public MakeKnownCheckEventArgs(bool MakeKnownCheck)
        {
            this.bMakeKnownCheck = MakeKnownCheck;
        }
    }
}
