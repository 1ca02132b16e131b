/*
 * Holds a chart marker's size string, optional style and marker type. The RDL constructor sorts an
 * untyped item array into these three by the runtime type of each element. A binary serialization
 * constructor and GetObjectData round-trip the same three fields by name.
 */
using System;
using System.Web.UI.WebControls;
using System.Runtime.Serialization;

namespace ZalveZa.Report
{
	[Serializable]
    public partial class MarkerType :  ISerializable
	{
		private string _Size;
		private StyleType _Style;
		private MarkerTypeType _Type;

		public string Size
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Size; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _Size = value; }
		}

		public StyleType Style
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Style; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _Style = value; }
		}

		public MarkerTypeType Type
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Type; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _Type = value; }
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MarkerType()
		{
			
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MarkerType(ZalveZa.RdlReport.MarkerType rdlMarkerType)
		{
			// A null rdlMarkerType throws NullReferenceException here. A null Items array leaves
			// all three properties at their defaults.
			if (rdlMarkerType.Items != null)
			{
				for (int i = 0; i < rdlMarkerType.Items.Length; i++)
				{
					object obj = rdlMarkerType.Items[i];

					// Items are matched by runtime type and not by position, so their order in the
					// array does not matter. A repeated type lets the last item win, and unmatched
					// types are ignored.
					if (obj is string)
						Size = (string)obj;
                    else if (obj is ZalveZa.RdlReport.StyleType)
						Style = new StyleType((ZalveZa.RdlReport.StyleType)obj);
					else if (obj is ZalveZa.RdlReport.MarkerTypeType)
						Type = (MarkerTypeType)obj;
				}
			}
		}

        #region ISerializable Members
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected MarkerType(SerializationInfo info, StreamingContext context)
		{
			// The keys "Size", "Style" and "Type" must match those written in GetObjectData below.
			// Fields are assigned directly, bypassing the property setters.
			_Size = (string)info.GetValue("Size", typeof(string));
			_Style = (StyleType)info.GetValue("Style", typeof(StyleType));
			_Type = (MarkerTypeType)info.GetValue("Type", typeof(MarkerTypeType));
		}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Stores the raw fields under the names that the protected constructor reads back. A
			// null size or style is written as null.
			info.AddValue("Size", _Size);
			info.AddValue("Style", _Style);
			info.AddValue("Type", _Type);
		}
     
     
        #endregion
    }
}
