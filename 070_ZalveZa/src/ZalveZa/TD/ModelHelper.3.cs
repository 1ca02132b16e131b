/*
 * Reads profile files made of key=value lines: the file text is read whole, passed through
 * CommonFuntion.UnZip, then cut at each CRLF and matched against fixed prefixes such as Start=, W=
 * or IP=. TryParseGeometry fills eleven out values and succeeds only when each of its keys has
 * appeared and parsed. LoadDxfInfo fills a DxfInfo from a wider key set, accepts missing keys, and
 * returns null on any failure. Both round every double to four decimals and read points as two
 * comma-separated numbers. The wrappers at the end carry out the string, parsing and
 * DxfInfo-setter steps both readers share.
 */
using devDept.Eyeshot;
using System.Xml.Serialization;
using devDept.Eyeshot.Entities;
using System.Runtime.CompilerServices;
using ZalveZa.UIControl;


namespace ZalveZa.TD
{
    public partial class ModelHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool TryParseGeometry(object path, out double startX, out double endX, out double width, out double height, out devDept.Geometry.Point3D innerMidPoint, out devDept.Geometry.Point3D glassMidPoint, out double wallWidth, out double bodyWidth, out double glassWidth, out double originX, out double originY)
        {
            // All outs are assigned up front, as the language requires before any return; on a
            // false return, outs parsed before the failing line already hold their values while
            // the rest keep these zeros and nulls.
            startX = 0.0;
            endX = 0.0;
            width = 0.0;
            height = 0.0;
            innerMidPoint = null;
            glassMidPoint = null;
            wallWidth = 0.0;
            bodyWidth = 0.0;
            glassWidth = 0.0;
            originX = 0.0;
            originY = 0.0;

            if (!FileExists(path))
            {
                return false;
            }

            // One flag per key records that its line was seen and parsed, and the final result
            // needs every flag. A key that appears twice is parsed again and the last value wins.
            bool hasStartX = false;
            bool hasEndX = false;
            bool hasWidth = false;
            bool hasHeight = false;
            bool hasInnerMidPoint = false;
            bool hasGlassMidPoint = false;
            bool hasWallWidth = false;
            bool hasBodyWidth = false;
            bool hasGlassWidth = false;
            bool hasOriginX = false;
            bool hasOriginY = false;

            // The whole file is read into one string, and the string returned by UnZip is what
            // gets consumed line by line below.
            string content = (string)UnzipFile(ReadFileText(path));
            // Only text followed by CRLF becomes a line: for "W=3\r\nH=4" the loop reads W=3, is
            // left with "H=4", finds no CRLF and stops, so a last line without a trailing CRLF is
            // not parsed.
            while (StringContains(content, "\r\n"))
            {
                // The line is the text before the first CRLF; the +2 on the next line skips both
                // the CR and the LF so the following pass starts on the next line.
                string line = (string)ExtractSubstring(content, 0, FindSubstringIndex(content, "\r\n"));
                content = (string)ExtractSubstringFrom(content, FindSubstringIndex(content, "\r\n") + 2);

                // Lines holding nothing but whitespace are skipped without touching any flag.
                if (IsBlankString(line))
                {
                    continue;
                }

                // Each prefix ends with '=', so no key is the start of another, and lines with any
                // other key fall through every branch and are ignored. This includes StartY=,
                // EndY=, BH=, BP1=, BP2= and CurveCount=, which only LoadDxfInfo reads.
                if (StringStartsWith(line, "Start="))
                {
                    // The number follows the six-character prefix and is rounded to four decimals,
                    // so Start=12.345678 gives 12.3457. A value that will not parse ends the whole
                    // method with false instead of skipping the line.
                    try
                    {
                        startX = RoundDouble(ParseDouble(ExtractSubstringFrom(line, 6)), 4);
                        hasStartX = true;
                    }
                    catch
                    {
                        return false;
                    }
                }
                else if (StringStartsWith(line, "End="))
                {
                    try
                    {
                        endX = RoundDouble(ParseDouble(ExtractSubstringFrom(line, 4)), 4);
                        hasEndX = true;
                    }
                    catch
                    {
                        return false;
                    }
                }
                else if (StringStartsWith(line, "W="))
                {
                    try
                    {
                        width = RoundDouble(ParseDouble(ExtractSubstringFrom(line, 2)), 4);
                        hasWidth = true;
                    }
                    catch
                    {
                        return false;
                    }
                }
                else if (StringStartsWith(line, "H="))
                {
                    try
                    {
                        height = RoundDouble(ParseDouble(ExtractSubstringFrom(line, 2)), 4);
                        hasHeight = true;
                    }
                    catch
                    {
                        return false;
                    }
                }
                else if (StringStartsWith(line, "IP="))
                {
                    try
                    {
                        // The value is split at commas and only the first two parts become X and
                        // Y; extra parts are ignored, while a value with no comma throws on
                        // parts[1] and is caught as a failure.
                        object[] parts = (object[])SplitString(ExtractSubstringFrom(line, 3), new char[] { ',' });
                        double pointX = ParseDouble(parts[0]);
                        double pointY = ParseDouble(parts[1]);
                        pointX = RoundDouble(pointX, 4);
                        pointY = RoundDouble(pointY, 4);
                        // X and Y are rounded to four decimals before the point is built from
                        // them.
                        innerMidPoint = new devDept.Geometry.Point3D(pointX, pointY);
                        hasInnerMidPoint = true;
                    }
                    catch
                    {
                        return false;
                    }
                }
                else if (StringStartsWith(line, "GP="))
                {
                    try
                    {
                        object[] parts = (object[])SplitString(ExtractSubstringFrom(line, 3), new char[] { ',' });
                        double pointX = ParseDouble(parts[0]);
                        double pointY = ParseDouble(parts[1]);
                        pointX = RoundDouble(pointX, 4);
                        pointY = RoundDouble(pointY, 4);
                        glassMidPoint = new devDept.Geometry.Point3D(pointX, pointY);
                        hasGlassMidPoint = true;
                    }
                    catch
                    {
                        return false;
                    }
                }
                else if (StringStartsWith(line, "WW="))
                {
                    try
                    {
                        wallWidth = RoundDouble(ParseDouble(ExtractSubstringFrom(line, 3)), 4);
                        hasWallWidth = true;
                    }
                    catch
                    {
                        return false;
                    }
                }
                else if (StringStartsWith(line, "BW="))
                {
                    try
                    {
                        bodyWidth = RoundDouble(ParseDouble(ExtractSubstringFrom(line, 3)), 4);
                        hasBodyWidth = true;
                    }
                    catch
                    {
                        return false;
                    }
                }
                else if (StringStartsWith(line, "GW="))
                {
                    try
                    {
                        glassWidth = RoundDouble(ParseDouble(ExtractSubstringFrom(line, 3)), 4);
                        hasGlassWidth = true;
                    }
                    catch
                    {
                        return false;
                    }
                }
                else if (StringStartsWith(line, "OX="))
                {
                    try
                    {
                        originX = RoundDouble(ParseDouble(ExtractSubstringFrom(line, 3)), 4);
                        hasOriginX = true;
                    }
                    catch
                    {
                        return false;
                    }
                }
                else if (StringStartsWith(line, "OY="))
                {
                    try
                    {
                        originY = RoundDouble(ParseDouble(ExtractSubstringFrom(line, 3)), 4);
                        hasOriginY = true;
                    }
                    catch
                    {
                        return false;
                    }
                }
            }

            // The non-short-circuit & is true only when every flag is set, so a file missing any
            // one of the eleven keys fails even though every line it does have parsed.
            return hasStartX & hasEndX & hasWidth & hasHeight & hasInnerMidPoint & hasGlassMidPoint & hasWallWidth & hasBodyWidth & hasGlassWidth & hasOriginX & hasOriginY;
        }

        /// <summary>
        /// Returns null when FileExists rejects the path or when anything inside the try throws,
        /// whether reading, unzipping, a number that will not parse or a point with fewer than two
        /// parts; values set before the failure are discarded with the object. Unlike
        /// TryParseGeometry it has no required keys: a key never seen leaves that DxfInfo member as
        /// DxfInfo itself initialises it, and a repeated key overwrites the earlier value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DxfInfo LoadDxfInfo(string strPath)
        {
            if (!FileExists(strPath))
            {
                return null;
            }

            DxfInfo info = new DxfInfo();
            try
            {
                // Lines are cut exactly as in TryParseGeometry, so text after the final CRLF is
                // not read here either.
                string content = (string)UnzipFile(ReadFileText(strPath));
                while (StringContains(content, "\r\n"))
                {
                    string line = (string)ExtractSubstring(content, 0, FindSubstringIndex(content, "\r\n"));
                    content = (string)ExtractSubstringFrom(content, FindSubstringIndex(content, "\r\n") + 2);

                    if (IsBlankString(line))
                    {
                        continue;
                    }

                    // Start= and StartY= cannot both match one line, since the character after
                    // Start is '=' in one and 'Y' in the other; End= and EndY= differ the same
                    // way. Each offset passed to ExtractSubstringFrom is its prefix's length.
                    if (StringStartsWith(line, "Start="))
                    {
                        SetDxfStartX(info, RoundDouble(ParseDouble(ExtractSubstringFrom(line, 6)), 4));
                    }
                    else if (StringStartsWith(line, "End="))
                    {
                        SetDxfEndX(info, RoundDouble(ParseDouble(ExtractSubstringFrom(line, 4)), 4));
                    }
                    else if (StringStartsWith(line, "StartY="))
                    {
                        SetDxfStartY(info, RoundDouble(ParseDouble(ExtractSubstringFrom(line, 7)), 4));
                    }
                    else if (StringStartsWith(line, "EndY="))
                    {
                        SetDxfEndY(info, RoundDouble(ParseDouble(ExtractSubstringFrom(line, 5)), 4));
                    }
                    else if (StringStartsWith(line, "W="))
                    {
                        SetDxfWidth(info, RoundDouble(ParseDouble(ExtractSubstringFrom(line, 2)), 4));
                    }
                    else if (StringStartsWith(line, "H="))
                    {
                        SetDxfHeight(info, RoundDouble(ParseDouble(ExtractSubstringFrom(line, 2)), 4));
                    }
                    else if (StringStartsWith(line, "IP="))
                    {
                        // Points take the first two comma-separated parts as X and Y, each rounded
                        // to four decimals; a value without a comma throws and the load returns
                        // null.
                        object[] parts = (object[])SplitString(ExtractSubstringFrom(line, 3), new char[] { ',' });
                        double pointX = RoundDouble(ParseDouble(parts[0]), 4);
                        double pointY = RoundDouble(ParseDouble(parts[1]), 4);
                        SetDxfInnerMidPoint(info, new devDept.Geometry.Point3D(pointX, pointY));
                    }
                    else if (StringStartsWith(line, "GP="))
                    {
                        object[] parts = (object[])SplitString(ExtractSubstringFrom(line, 3), new char[] { ',' });
                        double pointX = RoundDouble(ParseDouble(parts[0]), 4);
                        double pointY = RoundDouble(ParseDouble(parts[1]), 4);
                        SetDxfGlassMidPoint(info, new devDept.Geometry.Point3D(pointX, pointY));
                    }
                    else if (StringStartsWith(line, "WW="))
                    {
                        SetDxfWallWidth(info, RoundDouble(ParseDouble(ExtractSubstringFrom(line, 3)), 4));
                    }
                    else if (StringStartsWith(line, "BW="))
                    {
                        SetDxfBodyWidth(info, RoundDouble(ParseDouble(ExtractSubstringFrom(line, 3)), 4));
                    }
                    else if (StringStartsWith(line, "GW="))
                    {
                        SetDxfGlassWidth(info, RoundDouble(ParseDouble(ExtractSubstringFrom(line, 3)), 4));
                    }
                    else if (StringStartsWith(line, "BH="))
                    {
                        // BH= is read here but has no counterpart in TryParseGeometry.
                        SetDxfBodyHeight(info, RoundDouble(ParseDouble(ExtractSubstringFrom(line, 3)), 4));
                    }
                    else if (StringStartsWith(line, "OX="))
                    {
                        SetDxfOriginX(info, RoundDouble(ParseDouble(ExtractSubstringFrom(line, 3)), 4));
                    }
                    else if (StringStartsWith(line, "OY="))
                    {
                        SetDxfOriginY(info, RoundDouble(ParseDouble(ExtractSubstringFrom(line, 3)), 4));
                    }
                    else if (StringStartsWith(line, "BP1="))
                    {
                        // BP1= and BP2= are four characters long, so the point text starts at
                        // offset 4 rather than 3.
                        object[] parts = (object[])SplitString(ExtractSubstringFrom(line, 4), new char[] { ',' });
                        double pointX = RoundDouble(ParseDouble(parts[0]), 4);
                        double pointY = RoundDouble(ParseDouble(parts[1]), 4);
                        SetDxfBasePoint1(info, new devDept.Geometry.Point3D(pointX, pointY));
                    }
                    else if (StringStartsWith(line, "BP2="))
                    {
                        object[] parts = (object[])SplitString(ExtractSubstringFrom(line, 4), new char[] { ',' });
                        double pointX = RoundDouble(ParseDouble(parts[0]), 4);
                        double pointY = RoundDouble(ParseDouble(parts[1]), 4);
                        SetDxfBasePoint2(info, new devDept.Geometry.Point3D(pointX, pointY));
                    }
                    else if (StringStartsWith(line, "CurveCount="))
                    {
                        // CurveCount is the only integer key and is not rounded; a value such as
                        // 3.0 makes int.Parse throw, so the whole load returns null.
                        SetDxfCurveCount(info, ParseInt(ExtractSubstringFrom(line, 11)));
                    }
                }
            }
            catch
            {
                return null;
            }

            return info;
        }
    
        #region wrappers the profile readers call (lost pieces, written from their calls)
        /// <summary>
        /// Each wrapper takes object and casts it to its real type, so an argument of another type
        /// throws InvalidCastException; the readers pass strings from ReadFileText, UnzipFile and
        /// the substring wrappers.
        /// </summary>
        internal static object ReadFileText(object path) => System.IO.File.ReadAllText((string)path);
        internal static object UnzipFile(object text) => ZalveZa.UIControl.CommonFuntion.UnZip((string)text);
        internal static bool StringContains(object text, string value) => ((string)text).Contains(value);
        /// <summary>
        /// Returns -1 when the value is absent; the readers only call it after StringContains has
        /// found CRLF.
        /// </summary>
        internal static int FindSubstringIndex(object text, string value) => ((string)text).IndexOf(value);
        internal static object ExtractSubstring(object text, int start, int length) => ((string)text).Substring(start, length);
        internal static object ExtractSubstringFrom(object text, int start) => ((string)text).Substring(start);
        /// <summary>
        /// Trim strips whitespace, so a line of spaces or tabs counts as blank as well as an empty
        /// one.
        /// </summary>
        internal static bool IsBlankString(object text) => ((string)text).Trim() == "";
        internal static bool StringStartsWith(object text, string value) => ((string)text).StartsWith(value);
        /// <summary>
        /// Split returns a string[], which the readers cast to object[] and index directly.
        /// </summary>
        internal static object SplitString(object text, char[] separators) => ((string)text).Split(separators);
        /// <summary>
        /// Invariant culture makes '.' the decimal separator whatever the machine's regional
        /// settings, so W=1.5 reads the same on every system.
        /// </summary>
        internal static double ParseDouble(object text) => double.Parse((string)text, System.Globalization.CultureInfo.InvariantCulture);
        internal static int ParseInt(object text) => int.Parse((string)text, System.Globalization.CultureInfo.InvariantCulture);
        /// <summary>
        /// Math.Round with a digit count keeps four decimals in the readers; exact halfway values
        /// go to the even digit by default.
        /// </summary>
        internal static double RoundDouble(double value, int digits) => System.Math.Round(value, digits);
        internal static void SetDxfStartX(object info, double value) => ((DxfInfo)info).StartX = value;
        internal static void SetDxfStartY(object info, double value) => ((DxfInfo)info).StartY = value;
        internal static void SetDxfEndX(object info, double value) => ((DxfInfo)info).EndX = value;
        internal static void SetDxfEndY(object info, double value) => ((DxfInfo)info).EndY = value;
        internal static void SetDxfWidth(object info, double value) => ((DxfInfo)info).Width = value;
        internal static void SetDxfHeight(object info, double value) => ((DxfInfo)info).Height = value;
        internal static void SetDxfInnerMidPoint(object info, devDept.Geometry.Point3D value) => ((DxfInfo)info).InnerMidPoint = value;
        internal static void SetDxfGlassMidPoint(object info, devDept.Geometry.Point3D value) => ((DxfInfo)info).GlassMidPoint = value;
        internal static void SetDxfWallWidth(object info, double value) => ((DxfInfo)info).WallWidth = value;
        internal static void SetDxfBodyWidth(object info, double value) => ((DxfInfo)info).BodyWidth = value;
        internal static void SetDxfGlassWidth(object info, double value) => ((DxfInfo)info).GlassWidth = value;
        internal static void SetDxfBodyHeight(object info, double value) => ((DxfInfo)info).BodyHeight = value;
        /// <summary>
        /// OX= and OY= values are stored in the DxfInfo members OrginX and OrginY.
        /// </summary>
        internal static void SetDxfOriginX(object info, double value) => ((DxfInfo)info).OrginX = value;
        internal static void SetDxfOriginY(object info, double value) => ((DxfInfo)info).OrginY = value;
        internal static void SetDxfBasePoint1(object info, devDept.Geometry.Point3D value) => ((DxfInfo)info).BasePoint1 = value;
        internal static void SetDxfBasePoint2(object info, devDept.Geometry.Point3D value) => ((DxfInfo)info).BasePoint2 = value;
        internal static void SetDxfCurveCount(object info, int value) => ((DxfInfo)info).CurveCount = value;
        #endregion
    }
}
