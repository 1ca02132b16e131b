/*
 * Binds static delegate fields at run time through the assembly's own metadata. The static
 * constructor stores the manifest module in Info. load then resolves a type by token, walks its
 * fields and fills each field with a delegate built from a method token derived from that field's
 * token. Every helper is marked NoInlining, so each one stays a real call.
 */
using System;
using System.Security.Cryptography;
using System.Data.SqlClient;
using System.Reflection;
using System.Runtime.CompilerServices;

using CYSAREX.DWPUB;
using CYSAREX.DWPUB.BLL;

using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;

namespace ZENROVIO.DALFactoryWP.Runtime
{
	internal partial class DelegateLoader
	{
        /// <summary>
        /// The constructor first calls TargetLink, which forces LoaderStartup to initialise, and
        /// then passes this instance to aq.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public DelegateLoader()
        {
            TargetLink();
            aq(this);
        }

        #region Write using delegate dynamic to load dll
        /// <summary>
        /// Holds the manifest Module as a plain object. The resolve helpers cast it back to Module,
        /// and it is set once, in the static constructor.
        /// </summary>
        internal static object Info;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static DelegateLoader()
        {
            TargetLink();
            // The Type is obtained from the RuntimeTypeHandle through a helper call rather than
            // being used directly; the assembly that defines DelegateLoader supplies the module.
            Info = GetManifestModule(GetTypeFromHandle(typeof(DelegateLoader).TypeHandle).Assembly);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type ResolveType(object o, int methodToken)
        {
            // The as-cast yields null when o is not a Module, and the method call would then throw
            // a NullReferenceException.
            return (o as Module).ResolveType(methodToken);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMetadataToken(object o)
        {
            return (o as MemberInfo).MetadataToken;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ResolveMethod(object o, int methodToken)
        {
            return (o as Module).ResolveMethod(methodToken);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateInfo(Type Info, object methodToken)
        {
            // Creates a static delegate of the given delegate type, so the resolved method's
            // signature must match that type or CreateDelegate throws.
            return Delegate.CreateDelegate(Info, methodToken as MethodInfo);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetValue(object Info, object client, object methodToken)
        {
            (Info as FieldInfo).SetValue(client, methodToken);
        }
        /// <summary>
        /// A delegate type that takes one object argument and returns nothing.
        /// </summary>
        internal delegate void Info_Del(object client);
        /// <summary>
        /// GetTrue and GetFalse return constants through a local; NoInlining keeps each one a
        /// method call rather than a literal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetTrue()
        {
            bool sid = true;
            return sid;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetFalse()
        {
            bool sid = false;
            return sid;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void TargetLink()
        {
            // Initialize has an empty body. Calling it makes the runtime run LoaderStartup's
            // static constructor first, because an explicit static constructor runs before any
            // static member is first used.
            LoaderStartup.Initialize();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetManifestModule(object o)
        {
            return (o as Assembly).ManifestModule;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void load(int typemdt)
        {
            // 0x02000000 is the TypeDef table tag in a metadata token, so typemdt is a row number.
            // For example, typemdt 5 gives token 0x02000005, the fifth type definition.
            Type type = ResolveType(Info, 0x02000000 + typemdt);
            // Type.GetFields without binding flags returns only public fields.
            FieldInfo[] fieldInfos = type.GetFields();
            for (int i = 0; i < fieldInfos.Length; i++)
            {
                FieldInfo field = fieldInfos[i];
                // A field token has the form 0x04xxxxxx, so adding 0x06000000 gives 0x0Axxxxxx,
                // the MemberRef table with the same row. For example, field 0x04000003 resolves
                // member reference 0x0A000003.
                MethodInfo method = (MethodInfo)ResolveMethod(Info, GetMetadataToken(field) + 0x06000000);
                // The target is passed as null, so each field must be static. The delegate is
                // created with the resolved type itself, so that type must be a delegate type.
                SetValue(field, null, CreateInfo(type, method));
            }
        }
        #endregion Write using delegate dynamic to load dll
	}
}
