namespace ZalveZa.IM
{
    internal partial class MMItemCompanyQP
    {
    }
}
