/*
 * Holds a position (X, Y), a row and column, a width and an index as public fields, all set by the
 * constructor.
 */
using System;
namespace ZalveZa.Controls
{
	public class MyRectangle
	{
		public int X;
		public int Y;
		public int Row;
		public int Column;
		public int Width;
		public int Index;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MyRectangle(int X, int Y, int iRow, int iColumn, int iWidth, int iIndex)
        {
            this.X = X;
            this.Y = Y;
            Row = iRow;
            Column = iColumn;
            Width = iWidth;
            Index = iIndex;
        }
    }
}
