using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using RuntimeSupport.Startup;

namespace RuntimeSupport.Binding
{
	internal partial class DelegateFieldBinder
	{
		/// <summary>
		/// The delegate type only needs to fit the methods that BindFields resolves for each field.
		/// </summary>
		internal delegate void ObjectCallback(object o);

		internal static object module;

		/// <summary>
		/// Fills every public field of the type with a delegate to the method whose row matches the
		/// field's own row.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void BindFields(int typeToken)
		{
			// Adding 0x02000000 turns a TypeDef row number into a full metadata token for
			// Module.ResolveType.
			Type type = ResolveType(module, 33554432 + typeToken);
			FieldInfo[] fields = type.GetFields();
			for (int i = 0; i < fields.Length; i++)
			{
				FieldInfo fieldInfo = fields[i];
				// The field token's row is reused with the MethodDef table prefix 0x06000000, so
				// field N pairs with method N; reordering either table breaks the pairing.
				MethodInfo methodInfo = (MethodInfo)ResolveMethod(module, GetMetadataToken(fieldInfo) + 100663296);
				// The null target means the fields must be static. CreateDelegate throws if the
				// method's signature does not match the delegate type.
				SetFieldValue(fieldInfo, null, (MulticastDelegate)CreateDelegate(type, methodInfo));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type ResolveType(object e, int o)
		{
			return ((Module)e).ResolveType(o);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DelegateFieldBinder()
		{
			EnsureRuntime();
			azih(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetMetadataToken(object e)
		{
			return ((MemberInfo)e).MetadataToken;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ResolveMethod(object e, int o)
		{
			return ((Module)e).ResolveMethod(o);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateDelegate(Type e, object o)
		{
			return Delegate.CreateDelegate(e, (MethodInfo)o);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFieldValue(object e, object o, object s)
		{
			((FieldInfo)e).SetValue(o, s);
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

		/// <summary>
		/// The module is cached once per AppDomain, and BindFields resolves every token against
		/// this assembly's manifest module.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static DelegateFieldBinder()
		{
			EnsureRuntime();
			module = GetManifestModule(GetTypeFromHandle(typeof(DelegateFieldBinder).TypeHandle).Assembly);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void EnsureRuntime()
		{
			RuntimeStartup.Initialize();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type GetTypeFromHandle(RuntimeTypeHandle e)
		{
			return Type.GetTypeFromHandle(e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetManifestModule(object e)
		{
			return ((Assembly)e).ManifestModule;
		}
	}
}
