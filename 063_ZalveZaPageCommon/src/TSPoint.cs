/*
 * Holds input points, each with a position, a size, a value and a code, and a list of them that
 * can be written out as text or summed. ToString writes each point's Width and Value as a pair,
 * with commas between them, and GetValueTotal adds up every Value.
 */
using System.Collections.Generic;

namespace ZalveZa.PageCommon
{
    /// <summary>
    /// 输入点信息
    /// </summary>
    public class TSPoint
    {
        int x;
        int y;
        int width;
        int height;
        int value;
        string code;

        public TSPoint()
        { }

        public TSPoint(int x, int y)
        {
            this.y = y;
            this.x = x;
        }

        public int X { get => x; set => x = value; }
        public int Y { get => y; set => y = value; }
        public int Width { get => width; set => width = value; }
        public int Height { get => height; set => height = value; }
        public int Value { get => value; set => this.value = value; }
        public string Code { get => code; set => code = value; }
    }

    /// <summary>
    /// 输入点信息集合
    /// </summary>
    public class TSPoints: List<TSPoint>
    {
        public override string ToString()
        {
            string rval = "";
            bool isStart = true;

            foreach (TSPoint tp in this)
            {
                if (isStart)
                {
                    isStart = false;
                    // The first point starts the text with no leading comma, and each later point
                    // appends ", width, value". Widths 3 and 5 with values 1 and 2 give "3, 1, 5,
                    // 2".
                    rval = Width(tp) + ", " + Value(tp);
                    continue;
                }

                rval = rval + ", " + Width(tp) + ", " + Value(tp);
            }

            // An empty list returns an empty string.
            return rval;
        }

        public string GetValueString()
        {
            return ToString();
        }

        public int GetValueTotal()
        {
            int xVal = 0;

            foreach (TSPoint tp in this)
                xVal = xVal + Value(tp);

            // An empty list totals 0.
            return xVal;
        }

        protected int Width(object obj)
        {
            return ((TSPoint)obj).Width;
        }

        protected int Value(object obj)
        {
            return ((TSPoint)obj).Value;
        }
    }
}
