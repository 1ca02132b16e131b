// Page 31036 (door numbers of item colours): the constructor with the page parameters, which the factory opens it
// with, lost with a piece of the class; it lays the page out as the parameterless one does.
using ZalveZa.BaseType;

namespace ZalveZa.BD
{
    partial class MMItemColorDoorNum_q
    {
        public MMItemColorDoorNum_q(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }
    }
}
