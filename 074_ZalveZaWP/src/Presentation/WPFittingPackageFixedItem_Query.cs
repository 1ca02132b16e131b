namespace ZalveZa.WP.Presentation
{
    using ZalveZa.Presentation;
    using ZalveZa.UserService;

    public class WPFittingPackageFixedItem_Query : PresentationQuery
    {
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            
        }
    }
}
