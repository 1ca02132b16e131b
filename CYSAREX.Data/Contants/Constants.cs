namespace CYSAREX.Data.Contants
{
    public enum enWPYNType
    {
        Yes = 1
    }

    /// <summary>Table names, used by their names (TableNameEnum.X + "").</summary>
    public enum TableNameEnum
    {
        SMVCONSTPARMLIST,
        BMVCONSTPARMTYPELIST
    }

    public static class Constant
    {
        public const long PRODUCTTYPE_1 = 1;
        public const int UNITPROGRAMTYPE_3 = 3;
    }
}
