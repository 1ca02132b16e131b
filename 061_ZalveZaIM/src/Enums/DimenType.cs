/*
 * Chooses between the SingleDimenType and TwainDimenType dimension modes.
 */
namespace ZalveZa.IM.Enums
{
    public enum DimenType
    {
        SingleDimenType,

        TwainDimenType
    }
}
