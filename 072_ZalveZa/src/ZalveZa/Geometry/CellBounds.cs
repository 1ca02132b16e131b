/*
 * Holds a cell's top-left position and size as public fields.
 */
using System.Drawing;

namespace ZalveZa.Geometry
{
	internal class CellBounds
	{
		public Point Position;
		public Size Extent;
        public CellBounds(Point position, Size extent)
		{
			this.Position = position;
			this.Extent = extent;
		}
	}
}
