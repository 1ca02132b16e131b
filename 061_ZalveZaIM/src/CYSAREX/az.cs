/*
 * Fills the static delegate fields of a chosen type by resolving metadata tokens against the
 * assembly's manifest module. The static constructor calls RuntimeGuard.Initialize and then caches
 * that module, and the runtime runs it before any use of the type. InitializeDelegates resolves
 * the delegate type, pairs each public field with a method token computed from the field's own
 * token, and stores a delegate to that method in the field. The other static methods each wrap a
 * single reflection call and take or return object.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;



namespace CYSAREX
{
    internal partial class DelegateBinder
    {
        internal delegate void InstanceHandler(object o);

        /// <summary>
        /// Held as object, set once by the static constructor and read by every InitializeDelegates
        /// call.
        /// </summary>
        internal static object manifestModule;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeDelegates(int typeToken)
        {
            // Adding 0x2000000 turns a row number into a TypeDef token, so typeToken 5 resolves
            // 0x02000005.
            Type delegateType = ResolveType(manifestModule, 0x2000000 + typeToken);
            FieldInfo[] fields = delegateType.GetFields();
            for (int index = 0; index < fields.Length; index++)
            {
                FieldInfo field = fields[index];
                // A Field token (0x04 table) plus 0x6000000 lands in the 0x0A MemberRef table with
                // the same row, so field 0x04000003 resolves method reference 0x0A000003.
                MethodInfo method = (MethodInfo)ResolveMethod(manifestModule, GetMetadataToken(field) + 0x6000000);
                // The null target means each field must be static, and Delegate.CreateDelegate
                // throws if the method's signature does not match the field's delegate type.
                SetFieldValue(field, null, (MulticastDelegate)CreateDelegate(delegateType, method));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static DelegateBinder()
        {
            // RuntimeGuard is initialized before the module is read and cached.
            EnsureInitialized();
            manifestModule = GetManifestModule(GetTypeFromHandle(typeof(DelegateBinder).TypeHandle).Assembly);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DelegateBinder()
        {
            EnsureInitialized();
            kvj(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type ResolveType(object module, int token)
        {
            return ((Module)module).ResolveType(token);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMetadataToken(object member)
        {
            return ((MemberInfo)member).MetadataToken;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ResolveMethod(object module, int token)
        {
            return ((Module)module).ResolveMethod(token);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateDelegate(Type type, object method)
        {
            return Delegate.CreateDelegate(type, (MethodInfo)method);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFieldValue(object field, object target, object value)
        {
            ((FieldInfo)field).SetValue(target, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EnsureInitialized()
        {
            RuntimeGuard.Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetManifestModule(object assembly)
        {
            return ((Assembly)assembly).ManifestModule;
        }
    }

    internal partial class RuntimeGuard
    {
        private static bool initialized;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static RuntimeGuard()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RuntimeGuard()
        {
            kvo(this);
        }
    }
}
