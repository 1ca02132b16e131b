/*
 * Wraps reflection lookups and calls. Constructors and parameter arrays are cached in static
 * dictionaries, and a scoring pass picks which overload to invoke. IsParasTypeMatch scores one
 * parameter list against runtime argument values, using CanConvert's widening table for value
 * types. GetBestMatchMethod keeps the best score across the candidates, and CreateInstance and
 * InvokeMethod then invoke the chosen constructor or method with those same arguments. The
 * remaining methods format C#-style names and declarations from types, methods and parameters,
 * using short type names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace CYSAREX.Common.Helper.Reflection
{
    /// <summary>
    /// 这个类用于提供反射的优化类（性能及易用性）
    /// 主要目的是实现创建构造函数和创建类型
    /// </summary>
    public class MethodUtil
    {
        /// <summary>
        /// Reflection caches shared by all threads. Each cache is checked and filled under a lock
        /// on itself, and the entries are never evicted.
        /// </summary>
        private static Dictionary<System.Type, System.Reflection.ConstructorInfo[]> dicConstructors = new Dictionary<System.Type, ConstructorInfo[]>();
        private static Dictionary<System.Type, System.Reflection.MethodInfo[]> dicMethods = new Dictionary<System.Type, MethodInfo[]>();
        private static Dictionary<System.Reflection.MethodBase, System.Reflection.ParameterInfo[]> dicMethodParams = new Dictionary<MethodBase, ParameterInfo[]>();

        public static ConstructorInfo[] GetInstanceConstructors(System.Type t)
        {
            lock (dicConstructors)
            {
                var cifs = DictionaryUtil.GetValue(dicConstructors, t);
                if (null == cifs)
                {
                    // Takes instance constructors, public and non-public; a static constructor is
                    // not included.
                    BindingFlags bf = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
                    cifs = t.GetConstructors(bf);
                    DictionaryUtil.AddUtil(dicConstructors, t, cifs);
                }
                return cifs;
            }
        }

        /// <summary>
        /// 检查指定类型的值能否转换
        /// </summary>
        /// <param name="from">输入类型</param>
        /// <param name="to">目标类型</param>
        /// <returns></returns>
        public static bool CanConvert(Type from, Type to)
        {
            // Only primitive pairs can convert. Decimal, enums and every non-primitive type give
            // false here.
            if (from.IsPrimitive && to.IsPrimitive)
            {
                // The same TypeCode, such as Int32 to Int32, is always convertible.
                if (Type.GetTypeCode(from) == Type.GetTypeCode(to))
                {
                    return true;
                }
                // The cases follow C#'s implicit numeric widenings: Byte to Int32 is true, Int32
                // to UInt32 or Int16 is false, and Boolean and Double convert to no other type.
                switch (Type.GetTypeCode(from))
                {
                    case TypeCode.Boolean://Boolean转成什么都不可以
                        break;

                    // Char widens to UInt16, to the larger integers and to the floating types, but
                    // not to Byte, SByte or Int16.
                    case TypeCode.Char://Char转xxxx
                        switch (Type.GetTypeCode(to))
                        {
                            case TypeCode.UInt16:
                            case TypeCode.UInt32:
                            case TypeCode.Int32:
                            case TypeCode.UInt64:
                            case TypeCode.Int64:
                            case TypeCode.Single:
                            case TypeCode.Double:
                                return true;
                        }
                        break;

                    case TypeCode.Byte://Byte转xxxx
                        switch (Type.GetTypeCode(to))
                        {
                            case TypeCode.Char:
                            case TypeCode.UInt16:
                            case TypeCode.Int16:
                            case TypeCode.UInt32:
                            case TypeCode.Int32:
                            case TypeCode.UInt64:
                            case TypeCode.Int64:
                            case TypeCode.Single:
                            case TypeCode.Double:
                                return true;
                        }
                        break;

                    case TypeCode.SByte://SByte转xxxx
                        switch (Type.GetTypeCode(to))
                        {
                            case TypeCode.Int16:
                            case TypeCode.Int32:
                            case TypeCode.Int64:
                            case TypeCode.Single:
                            case TypeCode.Double:
                                return true;
                        }
                        break;

                    case TypeCode.UInt16://UInt16转xxxx
                        switch (Type.GetTypeCode(to))
                        {
                            case TypeCode.UInt32:
                            case TypeCode.Int32:
                            case TypeCode.UInt64:
                            case TypeCode.Int64:
                            case TypeCode.Single:
                            case TypeCode.Double:
                                return true;
                        }
                        break;

                    case TypeCode.Int16://Int16转xxxx
                        switch (Type.GetTypeCode(to))
                        {
                            case TypeCode.Int32:
                            case TypeCode.Int64:
                            case TypeCode.Single:
                            case TypeCode.Double:
                                return true;
                        }
                        break;

                    case TypeCode.UInt32://UInt32转xxxx
                        switch (Type.GetTypeCode(to))
                        {
                            case TypeCode.UInt64:
                            case TypeCode.Int64:
                            case TypeCode.Single:
                            case TypeCode.Double:
                                return true;
                        }
                        break;

                    case TypeCode.Int32://Int32转xxxx
                        switch (Type.GetTypeCode(to))
                        {
                            case TypeCode.Int64:
                            case TypeCode.Single:
                            case TypeCode.Double:
                                return true;
                        }
                        break;

                    case TypeCode.UInt64://UInt64转xxxx
                        switch (Type.GetTypeCode(to))
                        {
                            case TypeCode.Single:
                            case TypeCode.Double:
                                return true;
                        }
                        break;

                    case TypeCode.Int64://Int64转xxxx
                        switch (Type.GetTypeCode(to))
                        {
                            case TypeCode.Single:
                            case TypeCode.Double:
                                return true;
                        }
                        break;

                    case TypeCode.Single://Single转xxxx
                        switch (Type.GetTypeCode(to))
                        {
                            case TypeCode.Double:
                                return true;
                        }
                        break;

                    case TypeCode.Double://Double转xxxx
                        break;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns -2 on a count mismatch, -1 when a value cannot be passed, or else the number of
        /// arguments that need conversion, where 0 means an exact match. A null argument list is
        /// treated as one null argument, so it fits only methods with a single reference or nullable parameter.
        /// </summary>
        public static int IsParasTypeMatch(ParameterInfo[] paraTypes, object[] paraMeters)
        {
            if (paraMeters == null)
            {
                paraMeters = new object[1];
            }
            if (paraMeters.Length != paraTypes.Length)
            {
                return -2;
            }
            int result = 0;
            for (int i = 0; i < paraTypes.Length; i++)
            {
                Type para1 = paraTypes[i].ParameterType;
                object para = paraMeters[i];
                if (para == null)
                {
                    if (para1.IsValueType && Nullable.GetUnderlyingType(para1) == null)
                    {
                        // null cannot be passed to a non-nullable value-type parameter.
                        return -1;
                    }
                    else
                    {
                        continue;
                    }
                }
                Type type = para.GetType();
                // An exact runtime type match adds nothing to the score.
                if (para1 != type)
                {
                    //判断是否为Object,或class,接口，委托
                    if ((para1.IsValueType && CanConvert(type, para1)) || para1.IsAssignableFrom(type))
                    {
                        result++;
                    }
                    else
                    {
                        return -1;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Scans the candidates in array order, skipping other names unless methodName is blank. An
        /// exact fit (score 0) is returned at once; otherwise the lowest positive score wins, and a
        /// tie keeps the earlier candidate. Example: with Foo(long) then Foo(int) and argument 5,
        /// Foo(long) scores 1 and is remembered, then Foo(int) scores 0 and is returned. The result
        /// is null when no candidate fits.
        /// </summary>
        private static MethodBase GetBestMatchMethod(MethodBase[] methods, string methodName, object[] paraMeters)
        {
            // A null argument list becomes one null argument, matching IsParasTypeMatch's rule, so
            // it fits only single-parameter methods.
            if (paraMeters == null)
            {
                paraMeters = new object[1];
            }
            int tmpMin = int.MaxValue;
            MethodBase result = null;
            foreach (MethodBase method in methods)
            {
                if (!string.IsNullOrWhiteSpace(methodName))
                {
                    if (method.Name != methodName)
                    {
                        continue;
                    }
                }
                var paramInfos = GetParameters(method);
                int weigth = IsParasTypeMatch(paramInfos, paraMeters);
                if (weigth == 0)
                {
                    return method;
                }
                else if (weigth > 0 && weigth < tmpMin)
                {
                    result = method;
                    tmpMin = weigth;
                }
            }
            return result;
        }

        /// <summary>
        /// Parameter arrays are cached per MethodBase for the life of the process.
        /// </summary>
        private static ParameterInfo[] GetParameters(MethodBase mb)
        {
            // The check and the add on the shared cache run under one lock.
            lock (dicMethodParams)
            {
                if (!dicMethodParams.Keys.Contains(mb))
                {
                    ParameterInfo[] pfs = mb.GetParameters();
                    DictionaryUtil.AddUtil(dicMethodParams, mb, pfs);
                }
                return DictionaryUtil.GetValue(dicMethodParams, mb);
            }
        }

        public static MethodBase GetBestMatchMethod(Type t, string methodName, object[] paraMeters)
        {
            // Only instance methods, public and non-public, are candidates, so static methods are
            // never chosen; the order from GetMethods decides ties.
            BindingFlags bf = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            MethodBase[] mbs = t.GetMethods(bf);
            return GetBestMatchMethod(mbs, methodName, paraMeters);
        }

        public static object InvokeMethod(string methodName, object obj, object[] paraMeters)
        {
            if (paraMeters == null)
            {
                // The same one-null substitution is made here, so the array handed to Invoke is
                // the same one that was scored.
                paraMeters = new object[1];
            }
            Type t = obj.GetType();
            MethodInfo mi = GetBestMatchMethod(t, methodName, paraMeters) as MethodInfo;
            return mi.Invoke(obj, paraMeters);
        }

        public static object CreateInstance(System.Type t, bool isReturnDefaultIfNotExist = false, params object[] paraMeters)
        {
            // Any non-class or generic type returns null at once, for example a struct or
            // List<int>.
            if (!t.IsClass || t.IsGenericType)
            {
                return null;
            }
            ConstructorInfo[] cifs = GetInstanceConstructors(t);

            var mbs = cifs;
            // A blank name makes every constructor a candidate. A call with no extra arguments
            // passes an empty array, so only a parameterless constructor scores 0.
            var mb = GetBestMatchMethod(mbs, "", paraMeters);
            // This fallback runs only when no constructor fits and the flag is set. The first
            // cached constructor is invoked with every argument null, which reflection passes as
            // null for references and as the zero value for value types; any failure returns null.
            if (mb == null && isReturnDefaultIfNotExist)
            {
                try
                {
                    mb = mbs[0];
                    var cb = mb as ConstructorInfo;
                    object[] p = new object[cb.GetParameters().Length];
                    return cb.Invoke(p);
                }
                catch
                {
                    return null;
                }
            }
            else
            {
                var cb = mb as ConstructorInfo;
                return cb.Invoke(paraMeters);
            }
        }

        /// <summary>
        /// 获得类型中的所有方法
        /// </summary>
        /// <param name="type">类型</param>
        /// <returns>方法集</returns>
        public static MethodInfo[] GetDeclareOnlyMethodInfos(Type type)
        {
            //获取所有方法
            BindingFlags bf = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public;
            // Returns the public instance methods declared on this type, excluding inherited ones;
            // property accessors such as get_Name are methods and are included.
            return type.GetMethods(bf);
        }

        /// <summary>
        /// Joins the names with a bare comma and drops the last comma. It is only called for
        /// generic types or methods, which always have at least one argument.
        /// </summary>
        private static string GetGenericArgs(Type[] args)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Type arg in args)
            {
                sb.Append(GetGenericTypeName(arg) + ",");
            }
            sb = sb.Remove(sb.Length - 1, 1);
            return sb.ToString();
        }

        /// <summary>
        /// 获得带有泛型的类型名称
        /// </summary>
        /// <param name="t">类型</param>
        /// <returns>带有泛型的类型名称</returns>
        public static string GetGenericTypeName(Type t)
        {
            // Works recursively for nested arguments. For Dictionary<string, List<int>>, Name is
            // Dictionary`2, the `2 tag is removed, and the result is
            // Dictionary<String,List<Int32>>.
            if (t.IsGenericType)
            {
                Type[] genericArgs = t.GetGenericArguments();
                string str = GetGenericArgs(genericArgs);
                string tag = "`" + genericArgs.Length.ToString();
                return string.Format("{0}<{1}>", t.Name.Replace(tag, ""), str);
            }
            else if (t.IsByRef)//参数带有ref关键字
            {
                // By-ref types use the full name from ToString instead, so an int passed by ref
                // prints as "ref System.Int32 " with a trailing space where the & was.
                return GetRefTypeName(t);
            }
            return t.Name;
        }

        public static string GetRefTypeName(Type t)
        {
            string typeFullName = t.ToString();
            StringBuilder sb = new StringBuilder(typeFullName);
            // A generic by-ref name such as System.Collections.Generic.List`1[System.Int32]& has
            // its brackets turned into angle brackets and the `1 removed, giving ref
            // System.Collections.Generic.List<System.Int32> plus the trailing space.
            if (typeFullName.IndexOf("`") >= 0)
            {
                sb = sb.Replace('[', '<').Replace(']', '>');
                sb = new StringBuilder(Regex.Replace(sb.ToString(), @"`\d*<", "<"));
            }
            sb.Replace('&', ' ');
            return "ref " + sb.ToString();
        }

        public static string GetGenricMethodName(MethodInfo mi)
        {
            //如果存在泛型参数，将泛型名称写入（特么还有泛型参数！！！），例如：Invoke<string>()
            string methodname = mi.Name;
            //如果方法是泛型方法，将泛型类型列出
            if (mi.IsGenericMethod)
            {
                // A generic method closed over string prints as Invoke<String>; an open one prints
                // its parameter name, as in Invoke<T>.
                Type[] genericArgs = mi.GetGenericArguments();
                string str = GetGenericArgs(genericArgs);
                methodname += string.Format("<{0}>", str);
            }
            return methodname;
        }

        public static Type GetGenericType(Type baseType)
        {
            if (baseType == null)
            {
                return null;
            }

            // A closed generic type is rebuilt from its definition and its own arguments, which
            // yields an equal type; non-generic types pass through unchanged.
            if (baseType.IsGenericType)
            {
                Type[] genericArgs = baseType.GetGenericArguments();
                baseType = baseType.GetGenericTypeDefinition().MakeGenericType(genericArgs);
            }
            return baseType;
        }

        /// <summary>
        /// 获得构造函数声明
        /// </summary>
        /// <param name="t"></param>
        /// <param name="ci"></param>
        /// <returns></returns>
        public static string GetConstructorDeclare(Type t, ConstructorInfo ci)
        {
            // An empty return type leaves two spaces in the result, as in "public  Foo(Int32 id)".
            return GetMethodDeclare("", t.Name, ci);
        }

        /// <summary>
        /// 获得方法声明
        /// </summary>
        /// <param name="mi"></param>
        /// <returns></returns>
        public static string GetMethodDeclare(MethodInfo mi)
        {
            return GetMethodDeclare(GetGenericTypeName(mi.ReturnType), GetGenricMethodName(mi), mi);
        }

        private static string GetMethodDeclare(string returntype, string methodname, MethodBase mi)
        {
            string para = GetParasString(mi);
            string modify = GetModify(mi);
            // The result has the shape modifier, return type, name, then parameters, for example
            // "public String GetStr(Int32 id)".
            return string.Format("{0} {1} {2}({3})", modify, returntype, methodname, para);
        }

        /// <summary>
        /// 获得参数信息
        /// </summary>
        /// <param name="mi"></param>
        /// <returns></returns>
        public static string GetParasString(MethodBase mi)
        {
            StringBuilder sb = new StringBuilder();
            ParameterInfo[] paras = GetParameters(mi);
            // No parameters gives an empty string. Otherwise each entry is the type and the name,
            // and the final ", " is trimmed, as in "Int32 a, String b".
            if (paras.Length > 0)
            {
                StringBuilder sbpara = new StringBuilder();
                foreach (ParameterInfo para in paras)
                {
                    string paraName = GetGenericTypeName(para.ParameterType);
                    sbpara.Append(paraName + " " + para.Name + ", ");
                }
                sbpara = sbpara.Remove(sbpara.Length - 2, 2);
                sb.Append(sbpara.ToString());
            }
            return sb.ToString();
        }

        private static string GetModify(MethodBase mi)
        {
            // The checks run in exactly this order, so protected internal is reached only after
            // the family and assembly tests fail; private protected and any other access fall back
            // to private.
            string modify = "private";
            if (mi.IsPublic)
            {
                modify = "public";
            }
            else if (mi.IsFamily)
            {
                modify = "protected";
            }
            else if (mi.IsAssembly)
            {
                modify = "internal";
            }
            else if (mi.IsFamilyOrAssembly)
            {
                modify = "protected internal";
            }
            return modify;
        }
    }
}
