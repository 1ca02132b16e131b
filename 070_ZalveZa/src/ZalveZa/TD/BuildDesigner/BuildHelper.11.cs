/*
 * Part of the static BuildHelper class, holding three kinds of code. Two plane-geometry helpers on
 * System.Drawing float types find a point on the circle inscribed in a square and the angle at a
 * vertex. BuildParameters turns a formula into a number: ReplaceFormulaVariables first substitutes
 * variable values into the text, then a whitelist check runs, and only then does the JScript
 * engine evaluate the result. The rest are thin internal wrappers that take object arguments, cast
 * them to Eyeshot types or designer types (BuildLine, BuildPoint, BuildSurface, BuildPage,
 * BuildItem, DxfInfo), and forward to one member or helper. The wrappers keep no state, and a
 * wrongly typed argument throws InvalidCastException at the cast.
 */
using System;
using System.Collections.Generic;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ZalveZa.TD.BuildDesigner.Utils;


namespace ZalveZa.TD.BuildDesigner
{
    public partial class BuildHelper
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static System.Drawing.PointF GetArcPointByX(float fX, System.Drawing.RectangleF rectF, bool bBottom)
        {
            float y = default, rX = default, dX = default;

            // The method only works when fX lies inside the rectangle horizontally and the
            // rectangle is square, so that it bounds one circle. Otherwise y still holds its
            // default of 0 and the result is (fX, 0).
            if (!(fX >= rectF.X && fX <= rectF.Right) || rectF.Width != rectF.Height)
            {
                return new System.Drawing.PointF(fX, y);
            }

            // The circle's radius is half the square's side, and its centre sits at (X + rX, Y +
            // rX).
            rX = rectF.Width / 2;
            dX = Math.Abs(fX - rectF.X - rX);
            // This gives the upper intersection of the vertical line x = fX with the circle. For a
            // square (0, 0, 10, 10): fX = 5 gives dX = 0 and y = 0 + 5 - 5 = 0, the top. fX = 0
            // gives dX = 5 and y = 5, level with the centre.
            y = rectF.Y + rX - System.Convert.ToSingle(Math.Sqrt(rX * rX - dX * dX));

            if (bBottom)
            {
                // Mirrors y about the square's horizontal mid-line to get the lower intersection.
                // In the 10 by 10 example, the top y of 0 becomes 0 + 10 - 0 = 10.
                y = rectF.Top + rectF.Bottom - y;
            }

            return new System.Drawing.PointF(fX, y);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double GetTwoLinesAngle(System.Drawing.PointF pCross, System.Drawing.PointF pA, System.Drawing.PointF pB)
        {
            double A = default, B = default, C = default;
            // These are the two arm vectors, from the vertex pCross to pA and to pB.
            double aX = pA.X - pCross.X, aY = pA.Y - pCross.Y, bX = pB.X - pCross.X, bY = pB.Y - pCross.Y;
            // The dot product of the arms; dividing it by the product of their lengths gives the
            // cosine of the angle. For pCross (0,0), pA (1,0) and pB (0,1), the dot product is 0,
            // the cosine is 0 and the result is 90.
            A = aX * bX + aY * bY;
            // This holds the product of the squared lengths, so a single square root yields the
            // product of the lengths. If either arm has zero length, this is 0 and the division
            // gives NaN. NaN fails both clamp tests, so the method returns NaN.
            C = (aX * aX + aY * aY) * (bX * bX + bY * bY);
            A = A / Math.Sqrt(C);
            // Rounding can push the cosine slightly past plus or minus 1, where Math.Acos would
            // return NaN. The clamps map those cases straight to 180 and 0 degrees.
            if (A <= -1)
            {
                return 180;
            }
            else
                if (A >= 1)
            {
                return 0;
            }

            // Math.Acos returns radians in [0, π], and the lines below convert that to degrees.
            B = Math.Acos(A);

            // Since B is at most π, the degree value is at most 180, so the first branch covers
            // everything below 180. Exactly 180 falls to the else branch, and 360 - 180 is again
            // 180, so every result stays within 0 to 180.
            if (180 * B / 3.141592653589793 < 180)
            {
                return 180 * B / 3.141592653589793;
            }
            else
            {
                return 360 - 180 * B / 3.141592653589793;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BuildParameters(string strFormula, Dictionary<string, string> dictValue,
            out double calValue)
        {
            // Stays 0 if the formula is empty, fails the whitelist, yields a result that does not
            // parse, or throws anywhere inside the try.
            calValue = 0;

            try
            {
                if (strFormula != "")
                {
                    // The substituted text is written back into strFormula. From here on, the rest
                    // of the method sees values instead of variable names.
                    ReplaceFormulaVariables(strFormula, dictValue, out strFormula);
                  
                    // The whole substituted text must consist of digits, whitespace, dots, e or E,
                    // the listed operator characters, and the listed Math. members. Any unresolved
                    // variable name fails the test, and so does any restored quoted string because
                    // the quote character is not allowed; calValue then stays 0. Because the group
                    // is repeated with *, an all-whitespace string also passes.
                    if (System.Text.RegularExpressions.Regex.IsMatch(strFormula, @"^(?:[0-9eE\.\s\+\-\*/%\(\)<>=!&|\?:\^~,]|Math\.(?:abs|acos|asin|atan2?|ceil|cos|exp|floor|log|max|min|pow|round|sin|sqrt|tan|PI|E|LN2|LN10|LOG2E|LOG10E|SQRT2|SQRT1_2)\b)*$"))
                    {
                        // A new JScript engine is created for every call, and no engine is shared
                        // between evaluations.
                        Microsoft.JScript.Vsa.VsaEngine _VsaEngine = Microsoft.JScript.Vsa.VsaEngine.CreateEngine();
                        // The evaluated result is converted to text and parsed, and TryParse
                        // leaves calValue at 0 if parsing fails. A comparison formula such as
                        // "3>2" evaluates to a boolean, whose text is not a number, so the result
                        // is 0.
                        double.TryParse(Microsoft.JScript.Eval.JScriptEvaluate(strFormula, _VsaEngine).ToString(), out calValue);
                    }
                }

            }
            catch (Exception)
            {

            }
        }


        /// <summary>
        /// Works in two phases. First, single-quoted text is moved out behind numbered
        /// placeholders, so words inside quotes are never looked up as variables. Then every
        /// identifier is replaced by its value from dictValue, and finally the quoted text is put
        /// back in place.
        /// </summary>
        private static void ReplaceFormulaVariables(object objFormula, Dictionary<string, string> dictValue,
     out string strVale)
        {

            // A null formula is treated as an empty string. A non-string object throws
            // InvalidCastException here.
            strVale = objFormula == null ? "" : (string)objFormula;
            string strSource = strVale;

            // An empty formula returns at once with strVale set to "".
            if ((string)objFormula == "")
            {
                return;
            }

            //'交替替换式子中的每一个参数

            //'一、变量计算，先将变量中的字符串用替代的方法得到只含变量的式子。
            System.Collections.Generic.Dictionary<int, string> dictValues = new System.Collections.Generic.Dictionary<int, string>();
            // The unchanged formula is kept so the error message for an unmatched quote can show
            // it.
            string strSourceT = strSource;
            string strDsp = strSource;
            strSource = "";

            // Each pass of the loop consumes one opening quote and its matching closing quote from
            // strDsp. Text outside the quotes is collected in strSource.
            int intStart = strDsp.IndexOf('\'');
            int intLoop = 0;
            while (intStart >= 0)
            {
                // Copies the text before the opening quote; strDsp then continues just after that
                // quote.
                strSource = strSource + strDsp.Substring(0, intStart);
                strDsp = strDsp.Substring(intStart + 1);
                intStart = strDsp.IndexOf('\'');
                if (intStart < 0)
                {
                    // An opening quote with no closing quote throws. Through BuildParameters, this
                    // exception is caught and the formula yields 0.
                    throw new Exception(string.Format("变量{0}的公式[{1}]所包含的字符串书写不正确：单引号不匹配。", "", strSourceT));
                }
                else
                {
                    //'保存该字符串
                    string strValue = strDsp.Substring(0, intStart);
                    //'保存并替换
                    intLoop++;
                    // Keys run 1, 2, 3 in the order the strings appear, so they never collide.
                    dictValues.Add(intLoop, strValue);
                    //'替换式
                    strSource = strSource + "公式所含字符串" + intLoop.ToString().PadLeft(5, '0');
                    strDsp = strDsp.Substring(intStart + 1);
                }
                intStart = strDsp.IndexOf('\'');
            }
            // Appends whatever follows the last closing quote, or the whole formula if it had no
            // quotes.
            strSource = strSource + strDsp;

            //'二、替换变量为数值。
            strVale = "";

            //'使用正则表达式解析式子参数并替换
            System.Text.RegularExpressions.Match regKey = (new System.Text.RegularExpressions.Regex(@"[A-Za-z_\u4E00-\uFA29]+[0-9A-Za-z_\u4E00-\uFA29]*", System.Text.RegularExpressions.RegexOptions.IgnoreCase)).Match(strSource);
            // With no identifier at all, the text passes through unchanged.
            if (regKey.Success == false)
            {
                //不含参数
                strVale = strSource;
            }
            else
            {
                int intLoop1 = 0;
                while (regKey.Success == true)
                {
                    // The matched name and its start position are used below to cut out the plain
                    // text between matches.
                    string strParam = regKey.Value;
                    int intStt = regKey.Index;

                    //'二．1先复制参数表达式公式开始的非参数的符串
                    if (intLoop1 == 0 && intStt != 0)
                    {
                        strVale = strSource.Substring(0, intStt);
                    }
                    intLoop1 = 1;

                    // Names are looked up in upper case, so dictValue needs upper-case keys. For
                    // example, "w*2" with the key "W" mapped to "300" becomes "300*2".
                    if (dictValue.ContainsKey(strParam.ToUpper()))
                    {
                        if (intStt > 0 && strVale == "")
                        {
                            strVale = strVale + strSource.Substring(0, intStt);
                        }
                        strVale = strVale + dictValue[strParam.ToUpper()];
                    }
                    else
                    {
                        //不能解析的用原参数名
                        strVale = strVale + strParam;
                    }

                    //'下一个搜索
                    regKey = regKey.NextMatch();

                    // After the last identifier, the remainder of the text is appended. Otherwise,
                    // only the text up to the next match is appended.
                    if (regKey.Success == false)
                    {
                        //'若后面为非参数
                        strVale = strVale + strSource.Substring(intStt + strParam.Length);
                    }
                    else
                    {
                        //'提取之间的非参数部分
                        strVale = strVale + strSource.Substring(intStt + strParam.Length, regKey.Index - intStt - strParam.Length);
                    }

                }
            }

            //'再将原字符串部分恢复
            foreach (System.Collections.Generic.KeyValuePair<int, string> item in dictValues)
            {
                // Each placeholder is rebuilt exactly as phase one made it and replaced by the
                // original text wrapped back in single quotes. Because every index is distinct,
                // the order of replacement does not matter.
                string strKey = "公式所含字符串" + item.Key.ToString().PadLeft(5, '0');
                strVale = strVale.Replace(strKey, "'" + item.Value + "'");
            }

        }

        /// <summary>
        /// Like all the wrappers below, this one takes object parameters and casts them back to
        /// their concrete types. It returns the Eyeshot distance between two Point3D instances.
        /// </summary>
        internal static double DistanceBetweenPoint3Ds(object point1, object point2)
        {
            return ((devDept.Geometry.Point3D)point1).DistanceTo((devDept.Geometry.Point3D)point2);
        }

        internal static double GetPoint2DX(object point)
        {
            return ((devDept.Geometry.Point2D)point).X;
        }

        /// <summary>
        /// This compiles only because Point2D is a class, so X is set on the very object the caller
        /// passed in. The same holds for the Point3D, Vector3D and BuildLine setters that follow.
        /// </summary>
        internal static void SetPoint2DX(object point, double value)
        {
            ((devDept.Geometry.Point2D)point).X = value;
        }

        internal static double GetPoint2DY(object point)
        {
            return ((devDept.Geometry.Point2D)point).Y;
        }

        internal static void SetPoint2DY(object point, double value)
        {
            ((devDept.Geometry.Point2D)point).Y = value;
        }

        internal static double GetPoint3DZ(object point)
        {
            return ((devDept.Geometry.Point3D)point).Z;
        }

        internal static void SetPoint3DZ(object point, double value)
        {
            ((devDept.Geometry.Point3D)point).Z = value;
        }

        /// <summary>
        /// The angle, axis and centre are passed unchanged to Entity.Rotate, which changes the
        /// entity in place.
        /// </summary>
        internal static void RotateEntity(object entity, double angle, object axis, object center)
        {
            ((devDept.Eyeshot.Entities.Entity)entity).Rotate(angle, (devDept.Geometry.Vector3D)axis, (devDept.Geometry.Point3D)center);
        }

        /// <summary>
        /// The result is typed as object, so callers cast it back to Point2D.
        /// </summary>
        internal static object ClonePoint2D(object point)
        {
            return ((devDept.Geometry.Point2D)point).Clone();
        }

        /// <summary>
        /// Setting Length rescales the caller's Vector3D object.
        /// </summary>
        internal static void SetVector3DLength(object vector, double length)
        {
            ((devDept.Geometry.Vector3D)vector).Length = length;
        }

        internal static void TranslateEntity(object entity, object vector)
        {
            ((devDept.Eyeshot.Entities.Entity)entity).Translate((devDept.Geometry.Vector3D)vector);
        }

        internal static object GetBuildItemPage(object item)
        {
            return ((BuildItem)item).FindPage();
        }

        internal static object GetLineStartBasePoint(object line)
        {
            return ((BuildLine)line).StartBasePoint;
        }

        internal static object GetPointBasePoint3D(object point)
        {
            return ((BuildPoint)point).BasePoint3D;
        }

        internal static object GetLineEndBasePoint(object line)
        {
            return ((BuildLine)line).EndBasePoint;
        }

        /// <summary>
        /// Forwards to GetLineOtherPoint with the line and one of its points.
        /// </summary>
        internal static object GetOtherPointOfLine(object line, object point)
        {
            return GetLineOtherPoint((BuildLine)line, (BuildPoint)point);
        }

        internal static object CrossProductVectors(object vector1, object vector2)
        {
            // Vector3D.Cross builds a new vector from the two inputs.
            return devDept.Geometry.Vector3D.Cross((devDept.Geometry.Vector3D)vector1, (devDept.Geometry.Vector3D)vector2);
        }

        internal static double GetVectorsAngle(object vector1, object vector2, object normal)
        {
            // The normal vector is passed through to Utility.VectorsAngle along with the two
            // vectors.
            return devDept.Geometry.Utility.VectorsAngle((devDept.Geometry.Vector3D)vector1, (devDept.Geometry.Vector3D)vector2, (devDept.Geometry.Vector3D)normal);
        }

        internal static double AbsoluteValue(double value)
        {
            return Math.Abs(value);
        }

        /// <summary>
        /// Same computation as GetFloorLinesAngle; both forward to GetBuildLinesAngle.
        /// </summary>
        internal static double GetAngleBetweenBuildLines(object line1, object line2)
        {
            return GetBuildLinesAngle((BuildLine)line1, (BuildLine)line2);
        }

        /// <summary>
        /// Convert.ToDecimal parses with the current culture. A null string gives 0, and text that
        /// is not a number throws FormatException.
        /// </summary>
        internal static decimal ToDecimalFromString(object value)
        {
            return System.Convert.ToDecimal((string)value);
        }

        /// <summary>
        /// The explicit conversion rounds to the nearest double, so digits beyond double precision
        /// are lost.
        /// </summary>
        internal static double DecimalToDouble(decimal value)
        {
            return (double)value;
        }

        internal static enFaceSide GetLeftFaceSide(object line)
        {
            return ((BuildLine)line).LeftFaceSide;
        }

        /// <summary>
        /// Compares with the Point3D == operator. PointsNotEqual below uses object.Equals instead,
        /// so the two follow different comparison paths.
        /// </summary>
        internal static bool ArePoint3DsEqual(object point1, object point2)
        {
            return (devDept.Geometry.Point3D)point1 == (devDept.Geometry.Point3D)point2;
        }

        internal static enPointMode GetPointMode(object point)
        {
            return ((BuildPoint)point).PointMode;
        }

        internal static object GetBaseLine(object line)
        {
            return ((BuildLine)line).BaseLine;
        }

        internal static object GetLineStartPoint(object line)
        {
            return ((devDept.Eyeshot.Entities.Line)line).StartPoint;
        }

        internal static object GetLineEndPoint(object line)
        {
            return ((devDept.Eyeshot.Entities.Line)line).EndPoint;
        }

        internal static enLineMode GetLineMode(object line)
        {
            return ((BuildLine)line).LineMode;
        }

        internal static object GetParentItem(object item)
        {
            return ((BuildItem)item).ParentItem;
        }

        internal static object GetPlaneXY()
        {
            return devDept.Geometry.Plane.XY;
        }

        internal static double GetActualTopHeight(object line)
        {
            return ((BuildLine)line).ActuallyTopHeight;
        }

        internal static double GetActualBottomHeight(object line)
        {
            return ((BuildLine)line).ActuallyBottomHeight;
        }

        internal static double GetSurfaceClipAngleValue(object surface)
        {
            return GetSurfaceClipAngle((BuildSurface)surface);
        }

        /// <summary>
        /// These four setters assign the corner points at the start of a BuildLine.
        /// </summary>
        internal static void SetStartTopLeft(object line, object point)
        {
            ((BuildLine)line).StartTopLeft = (devDept.Geometry.Point3D)point;
        }

        internal static void SetStartTopRight(object line, object point)
        {
            ((BuildLine)line).StartTopRight = (devDept.Geometry.Point3D)point;
        }

        internal static void SetStartBottomLeft(object line, object point)
        {
            ((BuildLine)line).StartBottomLeft = (devDept.Geometry.Point3D)point;
        }

        internal static void SetStartBottomRight(object line, object point)
        {
            ((BuildLine)line).StartBottomRight = (devDept.Geometry.Point3D)point;
        }

        internal static bool IsCompositeCurveClosed(object curve)
        {
            return ((devDept.Eyeshot.Entities.CompositeCurve)curve).IsClosed;
        }

        /// <summary>
        /// The direction, tolerance, draft angle and cap flag go straight to
        /// CompositeCurve.Extrude. The overloads near the end of the file build the direction and
        /// route here.
        /// </summary>
        internal static object ExtrudeCompositeCurve(object curve, object direction, double tolerance, double draftAngle, bool cap)
        {
            return ((devDept.Eyeshot.Entities.CompositeCurve)curve).Extrude((devDept.Geometry.Vector3D)direction, tolerance, draftAngle, cap);
        }

        internal static double GetActualInWidth(object line)
        {
            return ((BuildLine)line).ActuallyInWidth;
        }

        internal static double GetActualOutWidth(object line)
        {
            return ((BuildLine)line).ActuallyOutWidth;
        }

        internal static object GetOriginPoint3D()
        {
            return devDept.Geometry.Point3D.Origin;
        }

        /// <summary>
        /// Uses the Plane != operator.
        /// </summary>
        internal static bool ArePlanesDifferent(object plane1, object plane2)
        {
            return (devDept.Geometry.Plane)plane1 != (devDept.Geometry.Plane)plane2;
        }

        internal static object GetChildItems(object item)
        {
            return ((BuildItem)item).ChildItems;
        }

        internal static object GetInputLengthFormula(object line)
        {
            return ((BuildLine)line).InputLengthFormula;
        }

        /// <summary>
        /// String == compares ordinally, and two nulls count as equal.
        /// </summary>
        internal static bool AreStringsEqual(object text1, object text2)
        {
            return (string)text1 == (string)text2;
        }

        internal static void SetLeftFaceSide(object line, enFaceSide value)
        {
            ((BuildLine)line).LeftFaceSide = value;
        }

        internal static void SetRightFaceSide(object line, enFaceSide value)
        {
            ((BuildLine)line).RightFaceSide = value;
        }

        internal static void SetActualInWidth(object line, double value)
        {
            ((BuildLine)line).ActuallyInWidth = value;
        }

        internal static void SetActualOutWidth(object line, double value)
        {
            ((BuildLine)line).ActuallyOutWidth = value;
        }

        internal static void SetActualTopHeight(object line, double value)
        {
            ((BuildLine)line).ActuallyTopHeight = value;
        }

        internal static void SetActualBottomHeight(object line, double value)
        {
            ((BuildLine)line).ActuallyBottomHeight = value;
        }

        internal static void SetLeftFaceWidth(object pillar, float value)
        {
            ((BuildLinePillar)pillar).LeftFaceWidth = value;
        }

        internal static void SetRightFaceWidth(object pillar, float value)
        {
            ((BuildLinePillar)pillar).RightFaceWidth = value;
        }

        internal static void SetDxfBodyWidth(object line, double value)
        {
            ((BuildLine)line).DxfBodyWidth = value;
        }

        internal static void SetDxfBodyHeight(object line, double value)
        {
            ((BuildLine)line).DxfBodyHeight = value;
        }

        /// <summary>
        /// List&lt;T&gt; is not covariant, so these count helpers accept only a list of exactly the
        /// named element type. A List&lt;BuildLinePillar&gt; passed to GetBuildLineListCount throws
        /// InvalidCastException.
        /// </summary>
        internal static int GetPoint3DListCount(object list)
        {
            return ((List<devDept.Geometry.Point3D>)list).Count;
        }

        internal static double GetVector3DAngleFromXY(object vector)
        {
            return ((devDept.Geometry.Vector3D)vector).AngleFromXY;
        }

        internal static int GetBuildLineListCount(object list)
        {
            return ((List<BuildLine>)list).Count;
        }

        internal static int GetBuildPointListCount(object list)
        {
            return ((List<BuildPoint>)list).Count;
        }

        internal static int GetVector3DListCount(object list)
        {
            return ((List<devDept.Geometry.Vector3D>)list).Count;
        }

        internal static double GetAngleBetweenVectors(object vector1, object vector2)
        {
            return devDept.Geometry.Vector3D.AngleBetween((devDept.Geometry.Vector3D)vector1, (devDept.Geometry.Vector3D)vector2);
        }

        internal static double GetLineLength(object line)
        {
            return ((devDept.Eyeshot.Entities.Line)line).Length();
        }

        internal static object GetLineMidPoint(object line)
        {
            return ((devDept.Eyeshot.Entities.Line)line).MidPoint;
        }

        /// <summary>
        /// GetLinePointAtDistance below makes the same PointAt call with the same argument.
        /// </summary>
        internal static object GetLinePointAt(object line, double parameter)
        {
            return ((devDept.Eyeshot.Entities.Line)line).PointAt(parameter);
        }

        internal static void SetBaseArc(object line, object arc)
        {
            ((BuildLine)line).BaseArc = (devDept.Eyeshot.Entities.Arc)arc;
        }

        internal static object GetViewLayout(object page)
        {
            return ((BuildPage)page).ViewLayout;
        }

        /// <summary>
        /// Delegates to TDLayerIndex.RemoveWithLayerIndex for the given viewport layout.
        /// </summary>
        internal static void RemoveLayerIndexFromViewport(object viewportLayout, enTDLayerIndex eLayerIndex)
        {
            TDLayerIndex.RemoveWithLayerIndex((devDept.Eyeshot.ViewportLayout)viewportLayout, eLayerIndex);
        }

        internal static enSurfaceMode GetSurfaceMode(object surface)
        {
            return ((BuildSurface)surface).SurfaceMode;
        }

        internal static void BuildSolidFromSurface(object surface)
        {
            ((BuildSurface)surface).BuildSurfaceSolid();
        }

        internal static object GetViewportEntities(object viewportLayout)
        {
            return ((devDept.Eyeshot.ViewportLayout)viewportLayout).Entities;
        }

        internal static object GetBaseEntity(object item)
        {
            return ((BuildItem)item).BaseEntity;
        }

        /// <summary>
        /// Adds the entity to the EntityList with an explicit layer index and colour.
        /// </summary>
        internal static void AddEntityToList(object entityList, object entity, int layerIndex, System.Drawing.Color color)
        {
            ((devDept.Eyeshot.EntityList)entityList).Add((devDept.Eyeshot.Entities.Entity)entity, layerIndex, color);
        }

        internal static void ClearBuildItemList(object list)
        {
            ((List<BuildItem>)list).Clear();
        }

        /// <summary>
        /// Casts the four arguments and forwards to ReBuildTopSurfaceStile.
        /// </summary>
        internal static void ReBuildTopSurfaceStile2(object page, object line1, object line2, object surface)
        {
            ReBuildTopSurfaceStile((BuildPage)page, (BuildLine)line1, (BuildLine)line2, (BuildSurface)surface);
        }

        internal static void ReBuildTopSurfaceStileType4(object page, object surface)
        {
            ReBuildTopSurfaceStile4TType((BuildPage)page, (BuildSurface)surface);
        }

        /// <summary>
        /// Delegates to Round4d. RoundToFloat further down rounds on its own with Math.Round.
        /// </summary>
        internal static double RoundTo4Decimals(double value)
        {
            return Round4d(value);
        }

        internal static bool IsArcLine(object line)
        {
            return ((BuildLine)line).IsArc;
        }

        internal static object GetBaseArc(object line)
        {
            return ((BuildLine)line).BaseArc;
        }

        internal static double GetArcLength(object arc)
        {
            return ((devDept.Eyeshot.Entities.Arc)arc).Length();
        }

        internal static int GetHorizontalCellCount(object surface)
        {
            return ((BuildSurface)surface).HorizontalCellCount;
        }

        internal static double GetCellHorizontalSpan(object surface)
        {
            return ((BuildSurface)surface).CellHorizontalSpan;
        }

        internal static int GetVerticalCellCount(object surface)
        {
            return ((BuildSurface)surface).VerticalCellCount;
        }

        internal static double GetCellVerticalSpan(object surface)
        {
            return ((BuildSurface)surface).CellVerticalSpan;
        }

        /// <summary>
        /// Returns Eyeshot's GetPointsByLength result for the line, typed as object.
        /// </summary>
        internal static object GetLinePointsByLength(object line, double length)
        {
            return ((devDept.Eyeshot.Entities.Line)line).GetPointsByLength(length);
        }

        internal static bool IsOblique(object line)
        {
            return ((BuildLine)line).IsOblique;
        }

        internal static object GetLinePointAtDistance(object line, double parameter)
        {
            return ((devDept.Eyeshot.Entities.Line)line).PointAt(parameter);
        }

        /// <summary>
        /// Point3D.DistanceTo here takes a Segment3D, measuring to the segment rather than to a
        /// point.
        /// </summary>
        internal static double DistancePoint3DToSegment3D(object point, object segment)
        {
            return ((devDept.Geometry.Point3D)point).DistanceTo((devDept.Geometry.Segment3D)segment);
        }

    
        #region wrappers the other BuildHelper parts call (lost pieces, written from their calls)
        /// <summary>
        /// The length is narrowed to float before GetTranslatePoint3D is called, so it carries only
        /// float precision; 0.1, for example, becomes the nearest float.
        /// </summary>
        internal static object GetVectorLocation(object point, object vector, double length) => GetTranslatePoint3D((Point3D)point, (Vector3D)vector, (float)length);
        /// <summary>
        /// Both vector operators return a new Vector3D computed from their operands.
        /// </summary>
        internal static object ScaleVector(object vector, double factor) => (Vector3D)vector * factor;
        internal static object AddVectors(object vector1, object vector2) => (Vector3D)vector1 + (Vector3D)vector2;
        internal static double GetVectorLength(object vector) => ((Vector3D)vector).Length;
        /// <summary>
        /// Same as GetVectorLocation, except that a clone of the vector is handed on, so the
        /// caller's own vector object is not the one passed.
        /// </summary>
        internal static object TransformPointByVector(object point, object vector, double length) => GetTranslatePoint3D((Point3D)point, (Vector3D)((Vector3D)vector).Clone(), (float)length);
        internal static double GetPointDistance(object point1, object point2) => ((Point3D)point1).DistanceTo((Point3D)point2);
        /// <summary>
        /// object.Equals returns true when both arguments are null, false when only one is, and
        /// otherwise defers to the first argument's Equals.
        /// </summary>
        internal static bool PointsNotEqual(object point1, object point2) => !object.Equals(point1, point2);
        /// <summary>
        /// Builds a Mirror transformation from the plane and applies it to the point with the *
        /// operator.
        /// </summary>
        internal static object ReflectPlanePoint(object plane, object point) => new Mirror((Plane)plane) * (Point3D)point;
        internal static double MinOf(double a, double b) => Math.Min(a, b);
        internal static double MaxOf(double a, double b) => Math.Max(a, b);
        /// <summary>
        /// Math.Round(value, 4) rounds midpoints to even by default, and the result is then
        /// narrowed to float; for example, 1.23456 becomes 1.2346.
        /// </summary>
        internal static float RoundToFloat(double value) => (float)Math.Round(value, 4);
        internal static object GetCircleCenter(object arc) => ((Arc)arc).Center;
        internal static object GetArcPointsByLength(object arc, double length) => ((Arc)arc).GetPointsByLength(length);
        internal static object GetLineMidPoint2(object line) => ((Line)line).MidPoint;
        /// <summary>
        /// Curve.Intersection intersects the two ICurve instances within the given tolerance.
        /// </summary>
        internal static object IntersectCurves(object curve1, object curve2, double tolerance) => Curve.Intersection((ICurve)curve1, (ICurve)curve2, tolerance);
        internal static object GetPointPosition(object point) => ((devDept.Eyeshot.Entities.Point)point).Position;
        internal static object GetStartPoint(object entity) => ((devDept.Eyeshot.Entities.Point)entity).StartPoint;
        internal static object CloneEntity(object entity) => ((Entity)entity).Clone();
        internal static object GetEntityData(object entity) => ((Entity)entity).EntityData;
        internal static void TransformEntity(object entity, object transformation) => ((Entity)entity).TransformBy((Transformation)transformation);
        internal static void ReverseLinearPath(object path) => ((LinearPath)path).Reverse();
        /// <summary>
        /// The extrusion vector runs from the line's start point to its end point, so its length
        /// equals the line's length.
        /// </summary>
        internal static object ExtrudeCompositeCurveByLine(object curve, object line, double tolerance, double draftAngle, bool cap)
            => ((CompositeCurve)curve).Extrude(new Vector3D(((Line)line).StartPoint, ((Line)line).EndPoint), tolerance, draftAngle, cap);
        /// <summary>
        /// Builds the vector from three components and routes to the object-typed overload above.
        /// </summary>
        internal static object ExtrudeCompositeCurve(object curve, double dx, double dy, double dz, double tolerance, double draftAngle, bool cap)
            => ExtrudeCompositeCurve(curve, new Vector3D(dx, dy, dz), tolerance, draftAngle, cap);
        internal static void TranslateEntity(object entity, double dx, double dy, double dz) => ((Entity)entity).Translate(dx, dy, dz);
        /// <summary>
        /// Region.ExtrudeAsSolid is given the vector and tolerance.
        /// </summary>
        internal static object ExtrudeRegion(object region, object vector, double tolerance) => ((Region)region).ExtrudeAsSolid((Vector3D)vector, tolerance);
        internal static object CreateBoxSolid(double width, double depth, double height) => Solid.CreateBox(width, depth, height);
        internal static void ApplySolidMaterial(object entity, string materialName, textureMappingType mapping, double uScale, double vScale)
        {
            // Only Solid and Mesh receive the material; for any other entity type the call does
            // nothing. Solid is tested first.
            if (entity is Solid) ((Solid)entity).ApplyMaterial(materialName, mapping, uScale, vScale);
            else if (entity is Mesh) ((Mesh)entity).ApplyMaterial(materialName, mapping, uScale, vScale);
        }
        internal static System.Drawing.Color GetLightGrayColor() => System.Drawing.Color.LightGray;
        internal static object GetMaterialFormalEntity(object item) => ((BuildItem)item).MaterialFormalEntity;
        /// <summary>
        /// These three work on the EntityCollection type from ZalveZa.BuildDesigner.Utils, not on
        /// Eyeshot's EntityList.
        /// </summary>
        internal static void AddEntityToCollection(object collection, object entity) => ((ZalveZa.BuildDesigner.Utils.EntityCollection)collection).Add((Entity)entity);
        internal static void ClearEntities(object collection) => ((ZalveZa.BuildDesigner.Utils.EntityCollection)collection).Clear();
        internal static int GetEntityCount(object collection) => ((ZalveZa.BuildDesigner.Utils.EntityCollection)collection).Count;
        internal static object GetMaterialDxfInfo(object item) => ((BuildItem)item).MaterialDxfInfo;
        /// <summary>
        /// The argument is cast to DxfInfo, so a null argument passes and is stored as null.
        /// </summary>
        internal static void SetMaterialDxfInfo(object item, object dxfInfo) => ((BuildItem)item).MaterialDxfInfo = (DxfInfo)dxfInfo;
        /// <summary>
        /// Forwards to BuildItem.SetMoreMaterialDxfInfo along with the material type.
        /// </summary>
        internal static void SetMoreMaterialDxfInfo2(object item, enBuildMaterialType materialType, object dxfInfo) => ((BuildItem)item).SetMoreMaterialDxfInfo(materialType, (DxfInfo)dxfInfo);
        internal static object GetPageDxfHelper(object page) => ((BuildPage)page).PageBuildDxfHelper;
        internal static double GetInWidth(object dxfInfo) => ((DxfInfo)dxfInfo).InWidth;
        internal static double GetOutWidth(object dxfInfo) => ((DxfInfo)dxfInfo).OutWidth;
        internal static double GetTopHeight(object dxfInfo) => ((DxfInfo)dxfInfo).TopHeight;
        internal static double GetBottomHeight(object dxfInfo) => ((DxfInfo)dxfInfo).BottomHeight;
        internal static double GetBodyWidth(object dxfInfo) => ((DxfInfo)dxfInfo).BodyWidth;
        internal static double GetBodyHeight(object dxfInfo) => ((DxfInfo)dxfInfo).BodyHeight;
        internal static double GetDxfWidth(object dxfInfo) => ((DxfInfo)dxfInfo).Width;
        internal static double GetDxfHeight(object dxfInfo) => ((DxfInfo)dxfInfo).Height;
        internal static long GetDxfMaterialId(object dxfInfo) => ((DxfInfo)dxfInfo).MaterialID;
        internal static object GetBasePoint1(object dxfInfo) => ((DxfInfo)dxfInfo).BasePoint1;
        internal static object GetBasePoint2(object dxfInfo) => ((DxfInfo)dxfInfo).BasePoint2;
        internal static void SetMaterialId(object line, long materialId) => ((BuildLine)line).MaterialID = materialId;
        internal static double GetActualLength(object line) => ((BuildLine)line).ActuallyLength;
        internal static void SetActualLength(object line, double value) => ((BuildLine)line).ActuallyLength = value;
        internal static bool IsUsingPillarLength(object pillar) => ((BuildLinePillar)pillar).UsePillarLength;
        internal static double GetPillarLength(object pillar) => ((BuildLinePillar)pillar).PillarLength;
        internal static bool IsWaterChannel(object line) => ((BuildLine)line).IsWaterChannel;
        internal static enFaceSide GetRightFaceSide(object line) => ((BuildLine)line).RightFaceSide;
        internal static object GetStartTopLeft(object line) => ((BuildLine)line).StartTopLeft;
        internal static object GetStartTopRight(object line) => ((BuildLine)line).StartTopRight;
        internal static object GetStartLinkLine(object line) => ((BuildLine)line).StartLinkLine;
        internal static object GetEndLinkLine(object line) => ((BuildLine)line).EndLinkLine;
        internal static void SetStartLinkLine(object line, object link) => ((BuildLine)line).StartLinkLine = (BuildLine)link;
        internal static void SetEndLinkLine(object line, object link) => ((BuildLine)line).EndLinkLine = (BuildLine)link;
        /// <summary>
        /// Sets only the IsArc flag. ApplyLineBaseArc below calls the line's own ApplyBaseArc.
        /// </summary>
        internal static void SetLineArc(object line, bool value) => ((BuildLine)line).IsArc = value;
        internal static void ApplyLineBaseArc(object line) => ((BuildLine)line).ApplyBaseArc();
        /// <summary>
        /// ToArray returns a BuildLine array typed as object.
        /// </summary>
        internal static object ToLineArray(object lines) => ((List<BuildLine>)lines).ToArray();
        /// <summary>
        /// Same computation as GetAngleBetweenBuildLines.
        /// </summary>
        internal static double GetFloorLinesAngle(object line1, object line2) => GetBuildLinesAngle((BuildLine)line1, (BuildLine)line2);
        internal static bool IsSurfaceArc(object surface) => ((BuildSurface)surface).IsArc;
        internal static object GetSurfacePlane(object surface) => GetBuildSurfacePlane((BuildSurface)surface);
        internal static object FindSurface(object page, object line, enSurfaceMode mode) => ((BuildPage)page).FindBuildSurface((BuildLine)line, mode);
        internal static object GetTipSideLineCutBox2(object page, object line) => GetTipSideLineCutBox((BuildPage)page, (BuildLine)line);
        internal static void SetPageLineMaterialMore(object page) => SetPageBuiildLineMaterialMore((BuildPage)page);
        internal static void AddHousePillar(object page, object pillar) => BuildHousePillarSingle((BuildPage)page, (BuildLinePillar)pillar);
        /// <summary>
        /// The page inserts the point under the given parent item with the chosen point mode.
        /// </summary>
        internal static object InsertPointOnPage(object page, object parent, object point, enPointMode mode) => ((BuildPage)page).InsertPoint((BuildItem)parent, (Point3D)point, mode);
        /// <summary>
        /// Start and end must be Eyeshot Point entities, not Point3D values.
        /// </summary>
        internal static object InsertLineOnPage(object page, object parent, object start, object end, enLineMode mode)
            => ((BuildPage)page).InsertLine((BuildItem)parent, (devDept.Eyeshot.Entities.Point)start, (devDept.Eyeshot.Entities.Point)end, mode);
        /// <summary>
        /// These two forward to GetArcPointByX and GetTwoLinesAngle at the top of the file, with
        /// the same arguments.
        /// </summary>
        internal static System.Drawing.PointF GetArcPointByX2(float x, System.Drawing.RectangleF rect, bool bottom) => GetArcPointByX(x, rect, bottom);
        internal static double GetTwoLinesAngleF(System.Drawing.PointF cross, System.Drawing.PointF a, System.Drawing.PointF b) => GetTwoLinesAngle(cross, a, b);
        internal static System.Drawing.RectangleF CreateRectangleF2(float x, float y, float width, float height) => new System.Drawing.RectangleF(x, y, width, height);
        #endregion
    }
}
