/*
 * Holds one chart series as its data points plus a plot type, filled either from an RDL series or
 * from serialized data. The RDL constructor picks both values out of the RDL object's untyped
 * Items array by their runtime type. Both fields are written and read under the fixed keys
 * "DataPoints" and "PlotType", which the serialization constructor and GetObjectData must keep in
 * step.
 */
#pragma warning disable 1587

#region Using Statements
using System;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
#endregion

namespace ZalveZa.Report
{
	[Serializable]
	public partial class ChartSeriesType : ISerializable
	{
		private DataPointsType _DataPoints;
		/// <summary>
		/// Enum value; stays at the value 0 when the RDL Items array holds no plot type.
		/// </summary>
		private ChartSeriesTypePlotType _PlotType;
		
		#region Class Properties
		/// <summary>
		/// Gets and sets the DataPoints property.
		/// </summary>
		public DataPointsType DataPoints
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this._DataPoints; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this._DataPoints = value; }
		}
		
		/// <summary>
		/// Gets and sets the PlotType property.
		/// </summary>
		public ChartSeriesTypePlotType PlotType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this._PlotType; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this._PlotType = value; }
		}
		#endregion		

		#region Class Constructors		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ChartSeriesType()
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ChartSeriesType(ZalveZa.RdlReport.ChartSeriesType rdlChartSeriesType)
		{
			// Each entry is matched by type; entries of other types are ignored, and a later entry
			// of the same type overwrites an earlier one. With a null Items array, DataPoints
			// stays null.
			if(rdlChartSeriesType.Items != null)
			{
				for (int i=0;i < rdlChartSeriesType.Items.Length; i++)
				{
					object iItem = rdlChartSeriesType.Items[i];
					if( iItem is ZalveZa.RdlReport.DataPointsType )
					{
						this.DataPoints = new DataPointsType((ZalveZa.RdlReport.DataPointsType)iItem);
					}
					else if( iItem is ZalveZa.RdlReport.ChartSeriesTypePlotType )
					{
						// The boxed RDL value is cast straight to this namespace's plot type enum,
						// not converted member by member.
						this.PlotType = (ChartSeriesTypePlotType) iItem;
					}
				}
			}
		}
		#endregion
		
		#region ISerializable Members
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected ChartSeriesType(SerializationInfo info, StreamingContext context)
		{
			// Keys here must match the names written by GetObjectData.
			this._DataPoints = (DataPointsType)info.GetValue("DataPoints", typeof(DataPointsType));
			this._PlotType = (ChartSeriesTypePlotType)info.GetValue("PlotType", typeof(ChartSeriesTypePlotType));
		}

		/// <summary>
		/// Method GetObjectData.
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("DataPoints", this._DataPoints, typeof(DataPointsType));
			info.AddValue("PlotType", this._PlotType, typeof(ChartSeriesTypePlotType));
		}
		#endregion
	} /// End of Class ChartSeriesType
}
