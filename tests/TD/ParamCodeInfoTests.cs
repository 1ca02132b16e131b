using Xunit;
using ZalveZa.DoorDesign;
using ZalveZa.TD.BuildDesigner;

namespace Tests.TD
{
    /// <summary>
    /// A house or door parameter (ParamCodeInfo) keeps its value in the form of its database type.
    /// </summary>
    public class ParamCodeInfoTests
    {
        private static string Stored(enDoorParmDBType type, string value)
            => new ParamCodeInfo("W", type, "宽度", value, "", true).ParmValue;

        [Fact]
        public void ValueIsNormalisedByItsType()
        {
            Assert.Equal("1", Stored(enDoorParmDBType.Boolean, "True"));
            Assert.Equal("1", Stored(enDoorParmDBType.Boolean, "1"));
            Assert.Equal("0", Stored(enDoorParmDBType.Boolean, "yes"));

            Assert.Equal("2.50", Stored(enDoorParmDBType.Decimal, "2.50"));
            Assert.Equal("0", Stored(enDoorParmDBType.Decimal, "abc"));

            Assert.Equal("3", Stored(enDoorParmDBType.Long, "2.6"));
            Assert.Equal("abc", Stored(enDoorParmDBType.Long, "abc"));

            Assert.Equal("abc", Stored(enDoorParmDBType.String, "abc"));
        }

        [Fact]
        public void CopyKeepsValueButNotRelatedCodes()
        {
            var p = new ParamCodeInfo("L", enDoorParmDBType.Long, "长度", "1200.4", "W*2", false);
            p.DictRelateCode.Add("A", "B");
            ParamCodeInfo copy = p.Copy();
            Assert.Equal("1200", copy.ParmValue);
            Assert.Equal("W*2", copy.ParmFormula);
            Assert.False(copy.NeedCalculate);
            Assert.Empty(copy.DictRelateCode);
        }
    }
}
