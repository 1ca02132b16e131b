/*
 * Copies objects in three ways. SerializeClone round-trips the object through BinaryFormatter.
 * ReflectionClone builds a new instance, fills each field listed by VariableUtil.GetAllFieldInfos,
 * and recurses into reference fields. Copy writes a source's same-named fields or properties into
 * an existing target. Each public reflection call creates one HashSet of source objects already
 * visited and passes it down the recursion, so an object met again is not walked a second time.
 * Delegates are never copied. Failures inside the walk either become null fields or are swallowed
 * per member, depending on the path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;

namespace CYSAREX.Common.Helper.Reflection
{
    /// <summary>
    /// 克隆一个对象类
    /// </summary>
    public class CloneUtil
    {
        /// <summary>
        /// 对象必须支持序列化，否则将抛出异常
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static object SerializeClone(object obj)
        {
            // BinaryFormatter writes the whole reachable graph into memory and reads it back as
            // new objects, so every object the input references must be serializable too.
            using (Stream stream = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(stream, obj);
                // Rewind to the start: after Serialize the position sits at the end of the written
                // bytes, where Deserialize would find nothing to read.
                stream.Seek(0, SeekOrigin.Begin);
                return formatter.Deserialize(stream);
            }
        }

        /// <summary>
        /// 将资源对象拷贝到目标对象中(实际上不需要必须为引用类型，只要可以进行修改即可),否则将抛出异常
        /// 注意：ICloneable对象，将调用ICloneable对象的Clone方法克隆对象
        /// </summary>
        /// <typeparam name="T1">目标对象</typeparam>
        /// <typeparam name="T2">资源对象</typeparam>
        /// <param name="desObj">目标对象</param>
        /// <param name="resObj">资源对象</param>
        /// <param name="copyProperties">默认值为true，将拷贝字段和属性，反之仅拷贝字段</param>
        /// <param name="isIgnoreError">默认值为true，忽略拷贝过程的异常信息，反之将抛出异常</param>
        public static void Copy<T1, T2>(ref T1 desObj, T2 resObj, bool copyProperties = true, bool isIgnoreError = true)
        {
            // The visited set lives for this one Copy call and is used only by the field and
            // property walkers, not by the null-target clone below.
            HashSet<object> copyedObjects = new HashSet<object>();
            if (null == resObj)
            {
                // desObj is passed by ref, so the caller receives the cleared value here and the
                // clone below.
                desObj = default(T1);
                return;
            }
            if (null == desObj)
            {
                // With no target object to fill, the target becomes a full deep clone of the
                // source; the cast throws InvalidCastException if the clone's runtime type is not
                // a T1.
                desObj = (T1)ReflectionClone(resObj);
                return;
            }
            // copyProperties chooses one walker for the whole graph: true walks properties only,
            // false walks fields only.
            if (copyProperties)
            {
                CopyProperties(desObj, resObj, copyedObjects, isIgnoreError);
            }
            else
            {
                CopyFields(desObj, resObj, copyedObjects, isIgnoreError);
            }
        }

        /// <summary>
        /// 克隆一个对象
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static object ReflectionClone(object obj)
        {
            // A fresh visited set is made for each top-level clone, and isFirstLevel true makes
            // errors at the root propagate to the caller.
            HashSet<object> clonedObjects = new HashSet<object>();
            return ReflectionClone(obj, clonedObjects, true);
        }

        /// <summary>
        /// 克隆对象的所有值对象
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private static object ReflectionClone(object obj, HashSet<object> clonedObjects, bool isFirstLevel = false)
        {
            // Errors anywhere in this call land in the catch. At the root they are rethrown; at
            // deeper levels null is returned, so the field being cloned ends up null in its
            // parent.
            try
            {
                //处理空实例
                if (null == obj)
                {
                    return null;
                }
                // 自动记录
                // 每个对象的每一个所有子对象采用深度递归的方式克隆
                clonedObjects.Add(obj);

                Type type = obj.GetType();

                // With the default flag, CreateInstance takes a parameterless constructor, or else
                // the first constructor called with all-null arguments; it returns null for value
                // types and for generic types such as List<int>.
                object newObj = MethodUtil.CreateInstance(type, true);
                // Fields come keyed by name, and each one is copied on its own.
                Dictionary<string, FieldInfo> dicFieldInfos = VariableUtil.GetAllFieldInfos(type);

                foreach (var fi in dicFieldInfos)
                {
                    //循环创建各个子域对象
                    FieldInfo pi = fi.Value;
                    Type ftype = pi.FieldType;
                    //值类型可以直接赋值
                    if (ftype.IsValueType || ftype == typeof(string))
                    {
                        // Boxed values and immutable strings are assigned as they are, so
                        // reference fields inside a struct field are shared with the source, not
                        // deep-cloned.
                        pi.SetValue(newObj, pi.GetValue(obj));
                    }
                    else
                    {
                        object objField = pi.GetValue(obj);
                        // Null and delegate fields are skipped, so they keep whatever the new
                        // instance's constructor set, which is null unless the constructor assigns
                        // them.
                        if (null == objField || objField is Delegate)
                        {
                            continue;
                        }
                        // ICloneable is checked first, so such objects, arrays for example, use
                        // their own Clone even if already visited; for an array that is a shallow
                        // copy. A non-cloneable object that was already visited leaves value null,
                        // so a back-reference or a second reference to the same object is null in
                        // the clone.
                        object value = null;
                        // 循环引用会内存溢出(忽略)
                        if (objField is ICloneable)
                        {
                            // 如果字段可克隆（调用系统ICloneable接口）则克隆之
                            value = (objField as ICloneable).Clone();
                        }
                        else if (!clonedObjects.Contains(objField))
                        {
                            //引用类型再次重复进行操作
                            //以上过程对集合类进行的操作，在其中如果只有少量的自定义对象，
                            //那么我们可以考虑自己把自定义对象的克隆方法写好，这样系统只执行自己的
                            value = ReflectionClone(objField, clonedObjects);
                        }
                        pi.SetValue(newObj, value);
                    }
                }
                return newObj;
            }
            catch (Exception ex)
            {
                if (isFirstLevel)
                {
                    throw ex;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// 将资源对象的域特性进行拷贝到目标对象中
        /// </summary>
        /// <param name="desObj">目标对象</param>
        /// <param name="resObj">资源对象</param>
        private static void CopyFields(object desObj, object resObj, HashSet<object> copyedObjects, bool isIgnoreError)
        {
            // The source is marked before its members are walked, so a reference cycle leading
            // back to it stops at the Contains check below.
            copyedObjects.Add(resObj);
            // The loop runs over the target's field names. A target field with no same-named
            // source field is left untouched, and extra source fields are ignored.
            Dictionary<string, FieldInfo> dicResFieldInfos = VariableUtil.GetAllFieldInfos(desObj.GetType());
            Dictionary<string, FieldInfo> dicSrcFieldInfos = VariableUtil.GetAllFieldInfos(resObj.GetType());
            foreach (var fi in dicResFieldInfos)
            {
                try
                {
                    //循环创建各个子域对象
                    FieldInfo pi = fi.Value;
                    FieldInfo resFi;
                    if (!dicSrcFieldInfos.TryGetValue(fi.Key, out resFi))
                    {
                        continue;
                    }
                    Type ftype = pi.FieldType;
                    //值类型可以直接赋值
                    if (ftype.IsValueType || ftype == typeof(string))
                    {
                        // Same-named fields need compatible types; if they differ, SetValue throws
                        // and the catch below decides what happens.
                        pi.SetValue(desObj, resFi.GetValue(resObj));
                    }
                    else
                    {
                        var resObjField = resFi.GetValue(resObj);
                        var desObjField = pi.GetValue(desObj);
                        //引用类型再次重复进行操作
                        //以上过程对集合类进行的操作，在其中如果只有少量的自定义对象，
                        //那么我们可以考虑自己把自定义对象的克隆方法写好，这样系统只执行自己的
                        if (null == resObjField)
                        {
                            // A null source field clears the target field even when the target
                            // held an object.
                            pi.SetValue(desObj, null);
                            continue;
                        }
                        if (null == desObjField)
                        {
                            // A missing target object is filled with a fresh deep clone, which
                            // uses its own visited set rather than this one.
                            pi.SetValue(desObj, ReflectionClone(resObjField));
                            continue;
                        }
                        // Delegates and already-visited sources leave the target field as it was.
                        if (resObjField is Delegate || copyedObjects.Contains(resObjField))
                        {
                            continue;
                        }

                        // Otherwise the existing target object is updated in place and keeps its
                        // identity; only its fields change.
                        CopyFields(desObjField, resObjField, copyedObjects, isIgnoreError);
                    }
                }
                catch (Exception ex)
                {
                    // Each field has its own try. With isIgnoreError true, a failing field is
                    // skipped and the rest still copy; with false, the first error ends the whole
                    // Copy.
                    if (!isIgnoreError)
                    {
                        throw ex;
                    }
                }
            }
        }

        /// <summary>
        /// 将资源对象的属性特性进行拷贝到目标对象中
        /// </summary>
        /// <param name="desObj">目标对象</param>
        /// <param name="resObj">资源对象</param>
        private static void CopyProperties(object desObj, object resObj, HashSet<object> copyedObjects, bool isIgnoreError)
        {
            copyedObjects.Add(resObj);
            // Properties are matched by name from the target's list. A read-only target property
            // makes SetValue throw, which the per-property catch handles.
            Dictionary<string, PropertyInfo> dicResPropertyInfos = VariableUtil.GetAllPropertyInfos(desObj.GetType());
            Dictionary<string, PropertyInfo> dicSrcPropertyInfos = VariableUtil.GetAllPropertyInfos(resObj.GetType());
            foreach (var pi in dicResPropertyInfos)
            {
                try
                {
                    //循环创建各个子域对象
                    PropertyInfo _pi = pi.Value;
                    PropertyInfo resPi;
                    if (!dicSrcPropertyInfos.TryGetValue(pi.Key, out resPi))
                    {
                        continue;
                    }
                    Type ftype = _pi.PropertyType;
                    //值类型可以直接赋值
                    if (ftype.IsValueType || ftype == typeof(string))
                    {
                        _pi.SetValue(desObj, resPi.GetValue(resObj, null), null);
                    }
                    else
                    {
                        var resObjProperty = resPi.GetValue(resObj, null);
                        if (null == resObjProperty)
                        {
                            _pi.SetValue(desObj, null, null);
                            continue;
                        }
                        if (resObjProperty is Delegate || copyedObjects.Contains(resObjProperty))
                        {
                            continue;
                        }
                        // Unlike CopyFields, the target's current property object is never reused.
                        // A new instance of the source value's runtime type is built, filled
                        // recursively, and then assigned, replacing whatever the target held.
                        object desObjProperty = MethodUtil.CreateInstance(resObjProperty.GetType(), true);
                        //引用类型再次重复进行操作
                        //以上过程对集合类进行的操作，在其中如果只有少量的自定义对象，
                        //那么我们可以考虑自己把自定义对象的克隆方法写好，这样系统只执行自己的
                        CopyProperties(desObjProperty, resObjProperty, copyedObjects, isIgnoreError);
                        _pi.SetValue(desObj, desObjProperty, null);
                    }
                }
                catch (Exception ex)
                {
                    if (!isIgnoreError)
                    {
                        throw ex;
                    }
                }
            }
        }
    }
}
