/*
 * Holds the major grid line settings of a chart axis: a show flag and an optional style. It can be
 * built from the matching RDL object, turned back into one with Create, or binary-serialized by
 * field name.
 */
using System;
using System.Web.UI.WebControls;
using System.Runtime.Serialization;

namespace ZalveZa.Report
{
	[Serializable]
    public class MajorGridLinesType : ISerializable
	{
		private bool _ShowGridLines;
		private StyleType _Style;

		public bool ShowGridLines
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _ShowGridLines; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _ShowGridLines = value; }
		}

		public StyleType Style
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Style; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _Style = value; }
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MajorGridLinesType()
		{
			
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MajorGridLinesType(ZalveZa.RdlReport.MajorGridLinesType rdlMajorGridLinesType)
		{
			// A null rdlMajorGridLinesType throws NullReferenceException here. A null Items array
			// leaves both properties at their defaults.
			if (rdlMajorGridLinesType.Items != null)
			{
				for (int i = 0; i < rdlMajorGridLinesType.Items.Length; i++)
				{
					object obj = rdlMajorGridLinesType.Items[i];

					// Each item is matched by its runtime type rather than by position. If a type
					// repeats, the last one wins, and objects of any other type are ignored.
					if (obj is bool)
						ShowGridLines = (bool)obj;
					else if (obj is ZalveZa.RdlReport.StyleType)
						Style = new StyleType((ZalveZa.RdlReport.StyleType)obj);

				}
			}

		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal ZalveZa.RdlReport.MajorGridLinesType Create()
		{
			ZalveZa.RdlReport.MajorGridLinesType rdlMajorGridLinesType = new ZalveZa.RdlReport.MajorGridLinesType();
			// Always emits two entries, the flag first and then the style. The second entry is
			// null when no style is set.
			rdlMajorGridLinesType.Items = new object[] { _ShowGridLines, 
			_Style == null ? null : _Style.Create() };

			return rdlMajorGridLinesType;
		}

        #region ISerializable Members
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected MajorGridLinesType(SerializationInfo info, StreamingContext context)
		{
			// The keys must match those written in GetObjectData. The fields are set directly,
			// with no setter logic involved.
			_ShowGridLines = (bool)info.GetValue("ShowGridLines", typeof(bool));
			_Style = (StyleType)info.GetValue("Style", typeof(StyleType));
		}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("ShowGridLines", _ShowGridLines);
			info.AddValue("Style", _Style);
		}

     
        #endregion
    }
}
