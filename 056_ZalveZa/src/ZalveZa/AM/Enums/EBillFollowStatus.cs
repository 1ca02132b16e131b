/*
 * Lists three follow states, numbered 0 to 2 in declared order.
 */
namespace ZalveZa.AM.Enums
{
    public enum EBillFollowStatus
    {
        UnFollow,
        Followed,
        CurrentFollow
    }
}
