/*
 * Holds the 3D display settings for charts and gauges as twelve plain properties, and fills them
 * either from an RdlReport ThreeDPropertiesType or from serialized data. The RdlReport constructor
 * pairs each entry of Items with the element kind at the same index of ItemsElementName.
 * GetObjectData and the protected constructor share one set of string keys and read and write the
 * fields directly. No setter records an undo unit.
 */
namespace ZalveZa.Report
{
	using System;
	using System.Web.UI.WebControls;
	using System.Xml.Serialization;
	using System.Runtime.Serialization;
	using RdlReport = ZalveZa.RdlReport;
	/// <summary>
	/// Describe 3D properties for charts and gauges.
	/// </summary>
	[Serializable()]
	public partial class ThreeDPropertiesType : ISerializable
	{
		/// <summary>
		/// Unset members keep their C# defaults: false, 0, null for the two strings, and the first
		/// enum value.
		/// </summary>
		private bool _Clustered;
		private uint _DepthRatio;
		private ThreeDPropertiesTypeDrawingStyle _DrawingStyle;
		private bool _Enabled;
		private uint _GapDepth;
		private uint _HeightRatio;
		private string _Inclination;
		private uint _Perspective;
		private ThreeDPropertiesTypeProjectionMode _ProjectionMode;
		private string _Rotation;
		private ThreeDPropertiesTypeShading _Shading;
		private uint _WallThickness;
		/// <summary>
		/// Plain accessors with no checks or side effects. Any uint or enum value is accepted as
		/// given.
		/// </summary>
		public bool Clustered 
		{
			get {return _Clustered; }
			set { _Clustered = value; }
		}

		public uint DepthRatio 
		{
			get {return _DepthRatio; }
			set { _DepthRatio = value; }
		}
		public ThreeDPropertiesTypeDrawingStyle DrawingStyle 
		{
			get {return _DrawingStyle; }
			set { _DrawingStyle = value; }
		}
		public bool Enabled 
		{
			get {return _Enabled; }
			set { _Enabled = value; }
		}

		public uint GapDepth 
		{
			get {return _GapDepth; }
			set { _GapDepth = value; }
		}

		public uint HeightRatio 
		{
			get {return _HeightRatio; }
			set { _HeightRatio = value; }
		}

		public string Inclination 
		{
			get {return _Inclination; }
			set { _Inclination = value; }
		}

		public uint Perspective 
		{
			get {return _Perspective; }
			set { _Perspective = value; }
		}

		public ThreeDPropertiesTypeProjectionMode ProjectionMode 
		{
			get {return _ProjectionMode; }
			set { _ProjectionMode = value; }
		}

		public string Rotation 
		{
			get {return _Rotation; }
			set { _Rotation = value; }
		}

		public ThreeDPropertiesTypeShading Shading 
		{
			get {return _Shading; }
			set { _Shading = value; }
		}

		public uint WallThickness 
		{
			get {return _WallThickness; }
			set { _WallThickness = value; }
		}

		/// <summary>
		/// Creates a new threeDPropertiesType.
		/// </summary>
		public ThreeDPropertiesType() { }

		/// <summary>
		/// Creates a new threeDPropertiesType.
		/// </summary>
		public ThreeDPropertiesType(RdlReport.ThreeDPropertiesType rdlThreeDPropertiesType)
		{
			// When Items is null every property keeps its default value.
			if (rdlThreeDPropertiesType.Items != null)
			{
				// The loop length comes from ItemsElementName, so Items must hold at least as many
				// entries and be in the same order. A repeated element overwrites the earlier one,
				// and element kinds without a case are ignored.
				for(int i=0; i<rdlThreeDPropertiesType.ItemsElementName.Length; i++)
				{
					// Each value is untyped; the matching case casts it to the property's type, so
					// a value of the wrong type makes the cast throw.
					object obj=(rdlThreeDPropertiesType.Items as object[])[i];
					switch(rdlThreeDPropertiesType.ItemsElementName[i])
					{
						case RdlReport.ItemsChoiceType26.Clustered:
							Clustered = (bool)obj;
							break;
						case RdlReport.ItemsChoiceType26.DepthRatio :
							DepthRatio = (uint)obj;
							break;
						case RdlReport.ItemsChoiceType26.DrawingStyle:
							DrawingStyle = (ThreeDPropertiesTypeDrawingStyle)obj;
							break;
						case RdlReport.ItemsChoiceType26.Enabled :
							Enabled = (bool)obj;
							break;
						case RdlReport.ItemsChoiceType26.GapDepth :
							GapDepth = (uint)obj;
							break;
						case RdlReport.ItemsChoiceType26.HeightRatio :
							HeightRatio = (uint)obj;
							break;
						case RdlReport.ItemsChoiceType26.Inclination :
							// Inclination and Rotation are kept as the strings given, with no
							// parsing or range check.
							Inclination = (string)obj;
							break;
						case RdlReport.ItemsChoiceType26.Perspective :
							Perspective = (uint)obj;
							break;
						case RdlReport.ItemsChoiceType26.ProjectionMode:
							ProjectionMode = (ThreeDPropertiesTypeProjectionMode)obj;
							break;
						case RdlReport.ItemsChoiceType26.Rotation :
							Rotation = (string)obj;
							break;
						case RdlReport.ItemsChoiceType26.Shading:
							Shading = (ThreeDPropertiesTypeShading)obj;
							break;
						case RdlReport.ItemsChoiceType26.WallThickness:
							WallThickness = (uint)obj;
							break;
					}
				}
			}
		}

		/// <summary>
		/// Deserialize constructor for the class.
		/// </summary>
		protected ThreeDPropertiesType(SerializationInfo info, StreamingContext context)
		{
			// Reads by the same keys that GetObjectData writes. All twelve must be present in the
			// stream, since each GetValue call asks for its key by name.
			this._Clustered = (bool)info.GetValue("Clustered", typeof(bool));
			this._DepthRatio = (uint)info.GetValue("DepthRatio", typeof(uint));
			this._DrawingStyle = (ThreeDPropertiesTypeDrawingStyle)info.GetValue("DrawingStyle", typeof(ThreeDPropertiesTypeDrawingStyle));
			this._Enabled = (bool)info.GetValue("Enabled", typeof(bool));
			this._GapDepth = (uint)info.GetValue("GapDepth", typeof(uint));
			this._HeightRatio = (uint)info.GetValue("HeightRatio", typeof(uint));
			this._Inclination = (string)info.GetValue("Inclination", typeof(string));
			this._Perspective = (uint)info.GetValue("Perspective", typeof(uint));
			this._ProjectionMode = (ThreeDPropertiesTypeProjectionMode)info.GetValue("ProjectionMode", typeof(ThreeDPropertiesTypeProjectionMode));
			this._Rotation = (string)info.GetValue("Rotation", typeof(string));
			this._Shading = (ThreeDPropertiesTypeShading)info.GetValue("Shading", typeof(ThreeDPropertiesTypeShading));
			this._WallThickness = (uint)info.GetValue("WallThickness", typeof(uint));
		}

		/// <summary>
		/// Serialize method for the class
		/// </summary>
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Virtual so a derived type can add its own values. Any key added or renamed here must
			// also change in the deserializing constructor.
			info.AddValue("Clustered", this._Clustered, typeof(bool));
			info.AddValue("DepthRatio", this._DepthRatio, typeof(uint));
			info.AddValue("DrawingStyle", this._DrawingStyle, typeof(ThreeDPropertiesTypeDrawingStyle));
			info.AddValue("Enabled", this._Enabled, typeof(bool));
			info.AddValue("GapDepth", this._GapDepth, typeof(uint));
			info.AddValue("HeightRatio", this._HeightRatio, typeof(uint));
			info.AddValue("Inclination", this._Inclination, typeof(string));
			info.AddValue("Perspective", this._Perspective, typeof(uint));
			info.AddValue("ProjectionMode", this._ProjectionMode, typeof(ThreeDPropertiesTypeProjectionMode));
			info.AddValue("Rotation", this._Rotation, typeof(string));
			info.AddValue("Shading", this._Shading, typeof(ThreeDPropertiesTypeShading));
			info.AddValue("WallThickness", this._WallThickness, typeof(uint));
		}
	}
}
