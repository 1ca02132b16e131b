using System;
using System.Data;
using System.IO;
using System.Runtime.Serialization;

namespace ZalveZa.Report
{
	/// <summary>
	/// Summary description for CategoryAxis.
	/// </summary>
	[Serializable]
	public class CategoryAxisType: ISerializable
	{
		private AxisType _Axis;	

		//
		// Public Properties
		//
		public AxisType Axis
		{
			get {return _Axis;}
			set {_Axis = value;}
		}

		//
		// Constructors
		//
		public CategoryAxisType(){}

		public CategoryAxisType(RdlReport.CategoryAxisType  rdlCategoryAxisType)
		{
			if (rdlCategoryAxisType.Items != null)
			{
				for(int ci=0; ci < rdlCategoryAxisType.Items.Length; ci++)
				{
					object oItem = rdlCategoryAxisType.Items[ci];
					if (oItem is RdlReport.AxisType)
					{
						this.Axis = new AxisType((RdlReport.AxisType)oItem);
					}
				}
			}
		}

		/// <summary>
		/// Creates a RdlReport.CategoryAxisType object from this object.
		/// </summary>
		internal RdlReport.CategoryAxisType  Create()
		{
			RdlReport.CategoryAxisType  rptCategoryAxisType = new RdlReport.CategoryAxisType ();
            rptCategoryAxisType.Items = new object[] { this._Axis == null? null: this._Axis.Create()};

			return rptCategoryAxisType;
		}

		protected CategoryAxisType(SerializationInfo info, StreamingContext context)
		{
			this._Axis = (AxisType)info.GetValue("Axis", typeof(AxisType));
		}

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Axis", this.Axis, typeof(AxisType));
		}
	}
}
