/*
 * Holds a report's classes as a plain list and converts them to and from the RDL classes object,
 * wrapping each RDL class in a ClassType and turning each back with ClassType.Create in list
 * order. Serialization keeps the entries under the single key "Class", which both the protected
 * constructor and GetObjectData use.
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
	public class ClassesType : List<ClassType>, ISerializable
	{
		#region ISerializable Members
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected ClassesType(SerializationInfo info, StreamingContext context)
		{
			this.AddRange(UtilList<ClassType>.SIGetValues(info, context, "Class"));
		}

		/// <summary>
		/// Method GetObjectData.
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			UtilList<ClassType>.SIAddValues(info, context, "Class", this);
		}
		#endregion

		/// <summary>
		/// Builds a new RDL object on each call; an empty list gives an empty Class array rather
		/// than null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ZalveZa.RdlReport.ClassesType Create()
		{
			ZalveZa.RdlReport.ClassesType ret = new ZalveZa.RdlReport.ClassesType();

			ret.Class = this.CreateClass();

			return ret;
		}
		
		#region Class Constructors
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ClassesType()
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ClassesType(ZalveZa.RdlReport.ClassesType rdlClassesType)
		{
			// A null Class array leaves the list empty.
			if( rdlClassesType.Class != null )
			{
				for(int i=0;i < rdlClassesType.Class.Length; i++)
				{
					this.Add( new ClassType(rdlClassesType.Class[i]) );
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private ZalveZa.RdlReport.ClassType[] CreateClass()
		{
			List<ZalveZa.RdlReport.ClassType> ret = new List<ZalveZa.RdlReport.ClassType>();

			foreach(ClassType o in this)
			{
				ret.Add( o.Create() );
			}

			return ret.ToArray();
		}
		#endregion	
	} /// End of Class ClassesType
}
