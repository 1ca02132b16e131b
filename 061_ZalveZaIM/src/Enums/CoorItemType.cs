/*
 * Three coordinate item categories, Meterial, Glass and Fitting, numbered zero to two.
 */
namespace ZalveZa.IM.Enums
{
    public enum CoorItemType
    {
        Meterial,

        Glass,

        Fitting
    }
}
