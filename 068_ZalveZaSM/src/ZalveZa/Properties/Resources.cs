using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;
using RuntimeSupport.Startup;

namespace ZalveZa.Properties
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[DebuggerNonUserCode]
	internal partial class Resources
	{
		private static object resourceMan;

		private static object resourceCulture;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal Resources()
		{
			EnsureRuntime();
			azhn(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void EnsureRuntime()
		{
			RuntimeStartup.Initialize();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AlwaysTrue()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AlwaysFalse()
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type GetTypeFromHandle(RuntimeTypeHandle e)
		{
			return Type.GetTypeFromHandle(e);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					resourceMan = new ResourceManager("ZalveZa.Properties.Resources", GetTypeFromHandle(typeof(Resources).TypeHandle).Assembly);
				}
				return (ResourceManager)resourceMan;
			}
		}

		internal static CultureInfo Culture
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (CultureInfo)resourceCulture;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				resourceCulture = value;
			}
		}

		internal static Bitmap _01BeforeDayAgrQty
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (Bitmap)GetResourceObject(GetResourceManager(), "_01BeforeDayAgrQty", resourceCulture);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceManager()
		{
			return ResourceManager;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceObject(object e, object o, object s)
		{
			return ((ResourceManager)e).GetObject((string)o, (CultureInfo)s);
		}

		internal static Bitmap _01DayAgrQty
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (Bitmap)GetResourceObject(GetResourceManager(), "_01DayAgrQty", resourceCulture);
			}
		}

		internal static Bitmap _01SaftyStorage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (Bitmap)GetResourceObject(GetResourceManager(), "_01SaftyStorage", resourceCulture);
			}
		}

		internal static Bitmap _01SameDayAgrQty
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (Bitmap)GetResourceObject(GetResourceManager(), "_01SameDayAgrQty", resourceCulture);
			}
		}

		internal static Bitmap _02BeforeDayAgrQty
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (Bitmap)GetResourceObject(GetResourceManager(), "_02BeforeDayAgrQty", resourceCulture);
			}
		}

		internal static Bitmap _02DayAgrQty
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (Bitmap)GetResourceObject(GetResourceManager(), "_02DayAgrQty", resourceCulture);
			}
		}

		internal static Bitmap _02SaftyStorage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (Bitmap)GetResourceObject(GetResourceManager(), "_02SaftyStorage", resourceCulture);
			}
		}

		internal static Bitmap _02SameDayAgrQty
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (Bitmap)GetResourceObject(GetResourceManager(), "_02SameDayAgrQty", resourceCulture);
			}
		}

		internal static Bitmap ATabClose
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (Bitmap)GetResourceObject(GetResourceManager(), "ATabClose", resourceCulture);
			}
		}

		internal static Bitmap ATabCloseHot
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (Bitmap)GetResourceObject(GetResourceManager(), "ATabCloseHot", resourceCulture);
			}
		}

		internal static Bitmap btnClose
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (Bitmap)GetResourceObject(GetResourceManager(), "btnClose", resourceCulture);
			}
		}

		internal static Bitmap btnDelete
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (Bitmap)GetResourceObject(GetResourceManager(), "btnDelete", resourceCulture);
			}
		}

		internal static Bitmap btnEdit
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (Bitmap)GetResourceObject(GetResourceManager(), "btnEdit", resourceCulture);
			}
		}

		internal static Bitmap btnEnterEdit
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (Bitmap)GetResourceObject(GetResourceManager(), "btnEnterEdit", resourceCulture);
			}
		}

		internal static Bitmap btnEnterEditNew
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (Bitmap)GetResourceObject(GetResourceManager(), "btnEnterEditNew", resourceCulture);
			}
		}

		internal static Bitmap btnNewSave3
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (Bitmap)GetResourceObject(GetResourceManager(), "btnNewSave3", resourceCulture);
			}
		}

		internal static Bitmap btnOpenAdd
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (Bitmap)GetResourceObject(GetResourceManager(), "btnOpenAdd", resourceCulture);
			}
		}

		internal static Bitmap btnStop
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (Bitmap)GetResourceObject(GetResourceManager(), "btnStop", resourceCulture);
			}
		}

		internal static Bitmap Checked
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (Bitmap)GetResourceObject(GetResourceManager(), "Checked", resourceCulture);
			}
		}

		internal static Bitmap Empty
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (Bitmap)GetResourceObject(GetResourceManager(), "Empty", resourceCulture);
			}
		}

		internal static Bitmap NullImage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (Bitmap)GetResourceObject(GetResourceManager(), "NullImage", resourceCulture);
			}
		}

		internal static Bitmap SeparatorArrow
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (Bitmap)GetResourceObject(GetResourceManager(), "SeparatorArrow", resourceCulture);
			}
		}

		internal static Bitmap SeparatorArrow2
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (Bitmap)GetResourceObject(GetResourceManager(), "SeparatorArrow2", resourceCulture);
			}
		}

		internal static Bitmap Setting
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (Bitmap)GetResourceObject(GetResourceManager(), "Setting", resourceCulture);
			}
		}
	}
}
