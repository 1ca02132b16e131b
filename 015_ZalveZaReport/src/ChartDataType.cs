/*
 * Holds the series of a chart as a plain list and converts it to and from the RDL chart data
 * object, one ChartSeriesType per RDL series, in the same order. It is not a report node, so its
 * series carry no parent link. Serialization stores the whole list under the "ChartSeries" key.
 */
#pragma warning disable 1587

#region Using Statements
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
#endregion

namespace ZalveZa.Report
{
	[Serializable]
	public class ChartDataType : List<ChartSeriesType>, ISerializable
	{
		#region Class Constructors
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ChartDataType()
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ChartDataType(ZalveZa.RdlReport.ChartDataType rdlChartDataType)
		{
			// A null series array yields an empty list.
			if( rdlChartDataType.ChartSeries != null )
			{
				for(int i=0;i < rdlChartDataType.ChartSeries.Length; i++)
				{
					this.Add( new ChartSeriesType(rdlChartDataType.ChartSeries[i]) );
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ZalveZa.RdlReport.ChartDataType Create()
		{
			ZalveZa.RdlReport.ChartDataType ret = new ZalveZa.RdlReport.ChartDataType();

			ret.ChartSeries = this.CreateChartSeries();

			return ret;
		}

		/// <summary>
		/// Calls Create on each series in list order; an empty list gives an empty array rather
		/// than null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private ZalveZa.RdlReport.ChartSeriesType[] CreateChartSeries()
		{
			List<ZalveZa.RdlReport.ChartSeriesType> ret = new List<ZalveZa.RdlReport.ChartSeriesType>();

			foreach(ChartSeriesType o in this)
			{
				ret.Add( o.Create() );
			}

			return ret.ToArray();
		}
		#endregion
		
		#region ISerializable Members
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected ChartDataType(SerializationInfo info, StreamingContext context)
		{
			// Reads the values under the same key that GetObjectData writes.
			this.AddRange(UtilList<ChartSeriesType>.SIGetValues(info, context, "ChartSeries"));
		}

		/// <summary>
		/// Method GetObjectData.
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			UtilList<ChartSeriesType>.SIAddValues(info, context, "ChartSeries", this);
		}
		#endregion
	} /// End of Class ChartDataType
}
