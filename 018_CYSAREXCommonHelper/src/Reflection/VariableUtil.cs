/*
 * Looks up and caches reflection metadata for fields and properties, and reads or writes a
 * property of an object by name. Fields and properties each have two static per-type caches: one
 * for the whole type hierarchy and one for members declared on the type alone. Each cache is
 * filled the first time a type is requested and reused on later calls. Field lookups walk up
 * through the base types, but property lookups make one GetProperties call. The by-name get and
 * set helpers skip the caches and resolve the property again on every call.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace CYSAREX.Common.Helper.Reflection
{
    public class VariableUtil
    {
        #region field
        /// <summary>
        /// Maps each type to its field-name-to-FieldInfo dictionary. There is one cache per
        /// binding-flag set, so declared-only results and full-hierarchy results never mix.
        /// </summary>
        private static Dictionary<Type, Dictionary<string, FieldInfo>> dicTypeAllFields = new Dictionary<Type, Dictionary<string, FieldInfo>>();
        private static Dictionary<Type, Dictionary<string, FieldInfo>> dicTypeDeclareOnlyFields = new Dictionary<Type, Dictionary<string, FieldInfo>>();
        /// <summary>从当前父类型向上检索得到的 fieldinfo，性能会更差</summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public static Dictionary<string, FieldInfo> GetAllFieldInfos(Type t)
        {
            // Without DeclaredOnly, GetFieldInfos recurses into every base type. This adds private
            // fields of ancestors, which GetFields on the derived type does not return.
            var bf = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            return getfieldinfos(dicTypeAllFields, t, bf);
        }

        public static Dictionary<string, FieldInfo> GetDeclaredOnlyFieldInfos(Type t)
        {
            var bf = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            return getfieldinfos(dicTypeDeclareOnlyFields, t, bf);
        }

        private static Dictionary<string, FieldInfo> getfieldinfos(Dictionary<Type, Dictionary<string, FieldInfo>> dic, Type t, BindingFlags bf)
        {
            // A null result means t has not been cached yet. In that case the dictionary is built
            // once and stored under t.
            var fields = DictionaryUtil.GetValue(dic, t);
            if (fields == null)
            {
                fields = new Dictionary<string, FieldInfo>();
                GetFieldInfos(fields, t, bf);
                DictionaryUtil.AddUtil(dic, t, fields);
            }
            return fields;
        }

        /// <summary>从当前父类型向上检索得到的 fieldinfo，性能会更差</summary>
        /// <param name="dicFields"></param>
        /// <param name="t"></param>
        /// <param name="bf"></param>
        public static void GetFieldInfos(Dictionary<string, FieldInfo> dicFields, Type t, BindingFlags bf = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
        {
            // Fields of t are added before the fields of its base types, so when a name is
            // declared at several levels, the most derived field is passed to AddUtil first.
            var fields = t.GetFields(bf);
            foreach (FieldInfo f in fields)
            {
                DictionaryUtil.AddUtil(dicFields, f.Name, f);
            }
            var declareonlyflag = bf & BindingFlags.DeclaredOnly;
            // Recursion stops when it reaches a type whose BaseType is null. When DeclaredOnly was
            // requested it stops at once, so only t's own fields are collected.
            if (t.BaseType != null && declareonlyflag != BindingFlags.DeclaredOnly)
            {
                GetFieldInfos(dicFields, t.BaseType, bf);
            }
        }
        #endregion

        #region Property
        /// <summary>
        /// These use the same lazy per-type caching as the field caches. The wrappers below pass
        /// only Public, so non-public properties never enter these caches.
        /// </summary>
        private static Dictionary<Type, Dictionary<string, PropertyInfo>> dicTypeAllProperties = new Dictionary<Type, Dictionary<string, PropertyInfo>>();
        private static Dictionary<Type, Dictionary<string, PropertyInfo>> dicTypeDeclareOnlyProperties = new Dictionary<Type, Dictionary<string, PropertyInfo>>();

        public static Dictionary<string, PropertyInfo> GetAllPropertyInfos(Type t)
        {
            var bf = BindingFlags.Instance | BindingFlags.Public;
            return GetPropertyInfos(dicTypeAllProperties, t, bf);
        }
        /// <summary>仅当前类型的成员</summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public static Dictionary<string, PropertyInfo> GetDeclaredOnlyPropertyInfos(Type t)
        {
            var bf = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public;
            return GetPropertyInfos(dicTypeDeclareOnlyProperties, t, bf);
        }

        private static Dictionary<string, PropertyInfo> GetPropertyInfos(Dictionary<Type, Dictionary<string, PropertyInfo>> dicTypeProperties, Type t, BindingFlags bf)
        {
            var pis = DictionaryUtil.GetValue(dicTypeProperties, t);
            if (pis == null)
            {
                pis = GetPropertyInfos(t, bf);
                DictionaryUtil.AddUtil(dicTypeProperties, t, pis);
            }
            return pis;
        }

        /// <summary>
        /// Builds a new, uncached dictionary from a single GetProperties call. Unlike the cached
        /// wrappers, its default flags include NonPublic.
        /// </summary>
        public static Dictionary<string, PropertyInfo> GetPropertyInfos(Type t, BindingFlags bf = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
        {
            var pis = t.GetProperties(bf);
            var dic = new Dictionary<string, PropertyInfo>();
            foreach (var pi in pis)
            {
                DictionaryUtil.AddUtil(dic, pi.Name, pi);
            }
            return dic;
        }
        #endregion

        /// <summary>得到属性名称列表。格式为：“a”,"b"。英文双引号。逗号分割</summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public static string GetProertyNamesString(Type t, bool withquotes = true)
        {
            // Uses the uncached default flags, so non-public instance properties are listed too.
            // For properties A and B, the result is "A","B" with quotes or A,B without.
            var pis = GetPropertyInfos(t);
            var sb = new StringBuilder();
            foreach (var kv in pis)
            {
                if (withquotes)
                {
                    sb.Append("\"" + kv.Value.Name + "\",");
                }
                else
                {
                    sb.Append(kv.Value.Name + ",");
                }
            }
            // Removes the trailing comma left by the loop. A type with no properties gives an
            // empty string.
            if (sb.Length > 0) sb.Remove(sb.Length - 1, 1);
            return sb.ToString();
        }

        /// <summary>得到对象中指定属性的对象值</summary>
        /// <param name="obj"></param>
        /// <param name="propertyname"></param>
        /// <returns></returns>
        public static object GetObjectPropertyValue(object obj, string propertyname)
        {
            // An unknown name also returns null, so callers cannot tell it apart from a property
            // whose value is null.
            if (obj == null) return null;
            var pi = GetPropertyInfo(obj, propertyname);
            if (pi == null) return null;
            return pi.GetValue(obj, null);
        }

        public static void SetObjectPropertyValue(object obj, string propertyname, object value)
        {
            if (obj == null) return;
            var pi = GetPropertyInfo(obj, propertyname);
            // An unknown name is ignored. A found property still goes through SetValue, which
            // throws for a read-only property or a value of an incompatible type.
            if (pi != null) pi.SetValue(obj, value, null);
        }

        public static PropertyInfo GetPropertyInfo(object obj, string propertyname)
        {
            // obj must not be null here. GetProperty(string) matches public properties only and
            // compares names case-sensitively, and both the get and set helpers inherit these
            // rules.
            var t = obj.GetType();
            return t.GetProperty(propertyname);
        }
    }
}
