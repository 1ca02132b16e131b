// Page 31016 (transfer of a code item to another node, which the code trees open with NCodeItemID, NCodeClassID and
// TransferType): the code-tree return page over BDNCodeTreeReturn4Transfer_Query, whose actions move the item.
using System;
using ZalveZa.BaseType;
using ZalveZa.BD.Presentation;

namespace ZalveZa.BD
{
    public class BDNCodeTreeReturn4Transfer : BDNCodeTreeReturn
    {
        public BDNCodeTreeReturn4Transfer(StringDict pageParms)
            : base(pageParms)
        {
        }

        protected override Type PresentationQueryType
        {
            get { return typeof(BDNCodeTreeReturn4Transfer_Query); }
        }
    }
}
