using System;
namespace g {	//------------1
	internal partial class x {
		public static object BillState;
		public static object EditState;
		public static object DefineState;
		public x() {
			n.aj.qyr();
			jcm(this);
		}	//Constructor public
		/// <summary>
		/// The three keys are set once, here, before any member of x is first used. They are typed
		/// as object so callers can compare them by reference as well as by value.
		/// </summary>
		static x(){
			n.aj.qyr();
			BillState="BillState";
			EditState="EditState";
			DefineState="DefineState";
		}	//Method private
	}
}

namespace ZalveZa.CM.ParmModule {	//------------1
	public partial class MyRectangle {	//------------2
		/// <summary>
		/// public _X=0
		/// </summary>
		public int X = 0;
		/// <summary>
		/// public _Y=0
		/// </summary>
		public int Y = 0;
		/// <summary>
		/// public _Row=0
		/// </summary>
		public int Row = 0;
		/// <summary>
		/// public _Column=0
		/// </summary>
		public int Column = 0;
		/// <summary>
		/// public _Width=0
		/// </summary>
		public int Width = 0;
		/// <summary>
		/// public _Index=0
		/// </summary>
		public int Index = 0;
		public MyRectangle(int X,int Y,int iRow,int iColumn,int iWidth,int iIndex) {
			n.aj.qyr();
			jcq(this);
			// this. is needed because the X and Y parameters hide the fields. Without it the
			// assignment would write the parameter to itself and leave the field at 0.
			this.X=X;
			this.Y=Y;
			Row=iRow;
			Column=iColumn;
			Width=iWidth;
			Index=iIndex;
		}	//Constructor public
	}	//Class public

	public partial class RegionRectangle {	//------------2
		/// <summary>
		/// public _X=0
		/// </summary>
		public int X = 0;
		/// <summary>
		/// public _Y=0
		/// </summary>
		public int Y = 0;
		/// <summary>
		/// public _Row=0
		/// </summary>
		public int Row = 0;
		/// <summary>
		/// public _Column=0
		/// </summary>
		public int Column = 0;
		/// <summary>
		/// This takes the same position, row and column as MyRectangle but has no width or index.
		/// </summary>
		public RegionRectangle(int X,int Y,int iRow,int iColumn) {
			n.aj.qyr();
			jcu(this);
			this.X=X;
			this.Y=Y;
			Row=iRow;
			Column=iColumn;
		}	//Constructor public
	}	//Class public
}	//Namespace
