/*
 * Turns a numeric page type into a new UI page. AssemblyStart subscribes GetUIPage to
 * RequestPage.GetPageEvent. GetUIPage then reads PageType from the event arguments and stores in
 * PageResult a page built from PageParams.
 */
namespace ZalveZa.UIBase.Factory
{
    using System.Runtime.CompilerServices;
    using ZalveZa.BaseType;
    
    
    internal class UIPageFactory
    {
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetUIPage(object sender)
        {
            // The event passes its GetPageEventArgs in the sender position. Any other object makes
            // this cast throw InvalidCastException.
            GetPageEventArgs args = (GetPageEventArgs)sender;
            // A page type with no case, such as 102, matches nothing. PageResult is then left as
            // it was.
            switch(args.PageType)
            {
                case 100:
                    // Every case casts PageParams to StringDict. A value of another type throws
                    // here, while null passes the cast unchanged.
                    args.PageResult = new UIQuery((StringDict)args.PageParams);
                    break;
                case 101:
                    args.PageResult = new UIDefine((StringDict)args.PageParams);
                    break;
                case 105:
                    args.PageResult = new UIBill((StringDict)args.PageParams);
                    break;
                case 112:
                    args.PageResult = new UIGenTarget((StringDict)args.PageParams);
                    break;
                case 113:
                    args.PageResult = new UITest((StringDict)args.PageParams);
                    break;
                case 116:
                    args.PageResult = new BillMultiApprove_b((StringDict)args.PageParams);
                    break;
                case 117:
                    args.PageResult = new CriteriaFieldMultiValue_d((StringDict)args.PageParams);
                    break;
            }
        }
    }
}
