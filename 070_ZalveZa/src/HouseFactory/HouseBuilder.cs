/*
 * Maps a numeric house type code to a new BuildHourse instance built on the given page. The page
 * arrives as an object and is cast to BuildPage once, then that same page goes to whichever
 * constructor the code selects. Codes with no case yield null, so callers decide how to handle an
 * unknown type.
 */
using HouseModels;
using ZalveZa.TD.BuildDesigner;
using ZalveZa.TD.BuildDesigner.Hourse;

namespace HouseFactory
{
    /// <summary>
    /// Holds no state; its single static method can be called without an instance.
    /// </summary>
    internal class HouseBuilder
    {
        public static BuildHourse CreateHouse(int houseType, object page)
        {
            // The cast runs before the switch, so a non-null page of another type throws
            // InvalidCastException even for an unknown code; a null page passes the cast and
            // reaches the chosen constructor as null.
            BuildPage buildPage = (BuildPage)page;
            // Codes come in sparse blocks, for example 1001–1010, 1201–1208 and six-digit codes
            // such as 120101–120104; a code inside a block's range but without its own case, such
            // as 1011 or 1602, falls through to default.
            switch (houseType)
            {
                case 1001:
                    return new Hourse1001(buildPage);
                case 1002:
                    return new Hourse1002(buildPage);
                case 1003:
                    return new Hourse1003(buildPage);
                case 1004:
                    return new Hourse1004(buildPage);
                // Code 1005 is the one case whose class is not named after its code; it builds
                // HouseModel, so a class named Hourse1005 would not be reached from here.
                case 1005:
                    return new HouseModel(buildPage);
                case 1006:
                    return new Hourse1006(buildPage);
                case 1007:
                    return new Hourse1007(buildPage);
                case 1008:
                    return new Hourse1008(buildPage);
                case 1009:
                    return new Hourse1009(buildPage);
                case 1010:
                    return new Hourse1010(buildPage);
                case 1201:
                    return new Hourse1201(buildPage);
                case 1202:
                    return new Hourse1202(buildPage);
                case 1203:
                    return new Hourse1203(buildPage);
                case 1204:
                    return new Hourse1204(buildPage);
                case 1205:
                    return new Hourse1205(buildPage);
                case 1206:
                    return new Hourse1206(buildPage);
                case 1207:
                    return new Hourse1207(buildPage);
                case 1208:
                    return new Hourse1208(buildPage);
                case 1301:
                    return new Hourse1301(buildPage);
                case 1302:
                    return new Hourse1302(buildPage);
                case 1303:
                    return new Hourse1303(buildPage);
                case 1401:
                    return new Hourse1401(buildPage);
                case 1402:
                    return new Hourse1402(buildPage);
                case 1403:
                    return new Hourse1403(buildPage);
                case 1501:
                    return new Hourse1501(buildPage);
                case 1502:
                    return new Hourse1502(buildPage);
                case 1601:
                    return new Hourse1601(buildPage);
                case 1605:
                    return new Hourse1605(buildPage);
                case 1610:
                    return new Hourse1610(buildPage);
                case 1611:
                    return new Hourse1611(buildPage);
                case 1612:
                    return new Hourse1612(buildPage);
                case 1615:
                    return new Hourse1615(buildPage);
                case 1621:
                    return new Hourse1621(buildPage);
                case 1625:
                    return new Hourse1625(buildPage);
                case 1626:
                    return new Hourse1626(buildPage);
                case 1630:
                    return new Hourse1630(buildPage);
                case 2101:
                    return new Hourse2101(buildPage);
                case 100201:
                    return new Hourse100201(buildPage);
                case 100301:
                    return new Hourse100301(buildPage);
                case 120101:
                    return new Hourse120101(buildPage);
                case 120102:
                    return new Hourse120102(buildPage);
                case 120103:
                    return new Hourse120103(buildPage);
                case 120104:
                    return new Hourse120104(buildPage);
                // Unknown codes return null rather than throwing, so the result must be checked
                // before use.
                default:
                    return null;
            }
        }
    }
}
