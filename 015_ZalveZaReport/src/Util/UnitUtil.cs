/*
 * Converts WebControls Unit lengths to centimetres or points, and compares two lengths after
 * converting both to centimetres. Compare depends on ConvertToCm, so changing a factor there
 * changes which lengths count as equal. Empty units stay empty through both conversions.
 */
namespace ZalveZa.Report.Util {
    using System;
    using System.Web.UI.WebControls;

    public class UnitUtil {

        /// <summary>
        /// 转换为厘米
        /// 1 Point = 2.54/72 cm
        /// 1 Inch = 2.54 Cm
        /// 1 Cm = 1 Cm
        /// 1 Mm = 0.1 Cm
        /// 1 Pica = 2.54/6
        /// </summary>
        /// <param name="u"></param>
        public static Unit ConvertToCm(Unit u) {
            if (!u.IsEmpty) {
                double value;
                switch (u.Type) {
                    case UnitType.Point: {
                            // 2.54f is a float literal widened to double, so results carry a small
                            // error: 72pt gives about 2.5399999618 cm rather than exactly 2.54.
                            value = u.Value * 2.54f / 72.0;
                            break;
                        }
                    case UnitType.Inch: {
                            value = u.Value * 2.54f;
                            break;
                        }
                    case UnitType.Cm: {
                            value = u.Value;
                            break;
                        }
                    case UnitType.Mm: {
                            value = u.Value / 10;
                            break;
                        }
                    case UnitType.Pica: {
                            value = u.Value * 2.54f / 6.0;
                            break;
                        }
                    // Units with no factor here, such as pixels, percent or em, keep their number
                    // and are only relabelled as centimetres.
                    default: {
                            value = u.Value;
                            break;
                        }
                }
                return new Unit(value, UnitType.Cm);
            }
            else {
                // An empty unit stays empty rather than becoming zero centimetres.
                return Unit.Empty;
            }
        }

        /// <summary>
        /// 比较两个数值
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns>-1 或者 +1或零</returns>
        public static int Compare(Unit a, Unit b) {
            Unit cm = ConvertToCm(a);
            // Rounding to five decimals absorbs the float error from the conversion: 1in becomes
            // about 2.5399999618 cm and 2.54cm stays 2.54; both round to 2.54, so the result is 0.
            float f1 = (float)Math.Round(cm.Value, 5);
            float f2 = (float)Math.Round(ConvertToCm(b).Value, 5);
            if (f1 < f2) {
                return -1;
            }
            else if (f1 > f2) {
                return 1;
            }
            else {
                return 0;
            }
        }

        /// <summary>
        /// 转换为点
        /// 1 Point = 1 Point
        /// 1 Inch = 72
        /// 1 Cm = 72/2.54
        /// 1 Mm = 7.2/2.54
        /// 1 Pica = 12
        /// </summary>
        /// <param name="u"></param>
        public static Unit ConvertToPt(Unit u) {
            if (!u.IsEmpty) {
                double value;
                switch (u.Type) {
                    case UnitType.Point: {
                            value = u.Value;
                            break;
                        }
                    case UnitType.Inch: {
                            value = u.Value * 72.0;
                            break;
                        }
                    case UnitType.Cm: {
                            // Example: 2.54cm times 72 over 2.54f gives about 72.000001pt, again
                            // off by the float literal's error.
                            value = u.Value * 72 / 2.54f;
                            break;
                        }
                    case UnitType.Mm: {
                            // Millimetres use a tenth of the centimetre factor, so 10mm gives
                            // about 28.35pt.
                            value = u.Value * 7.2f / 2.54f;
                            break;
                        }
                    case UnitType.Pica: {
                            value = u.Value * 12.0;
                            break;
                        }
                    // As in ConvertToCm, units with no factor keep their number and are only
                    // relabelled, here as points.
                    default: {
                            value = u.Value;
                            break;
                        }
                }
                return new Unit(value, UnitType.Point);
            }
            else {
                return Unit.Empty;
            }

        }

        /// <summary>
        /// Wraps a point count without any conversion; for example, 12 gives a 12pt Unit.
        /// </summary>
        public static Unit FromPt(float value) {
            return new Unit(value, UnitType.Point);
        }

    }
}
