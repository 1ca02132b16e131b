/*
 * 记录当前类中的所有对象
 * 本类可以帮助控制程序生成对象的方式（增/删/读取）
 */

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace CYSAREX.Common.Helper.Reflection
{
    /// <summary>
    /// Holds every type from the given assemblies and creates instances by short type name or by
    /// base type. With IsSingle on, CreateInstanceByType hands out one cached instance per type.
    /// </summary>
    public class Factory
    {
        /// <summary>
        /// Read on each CreateInstanceByType call, so changing it affects later calls only;
        /// instances already cached stay in _dicObjects.
        /// </summary>
        private bool _isSingle = true;
        /// <summary>
        /// Scanned in insertion order, so when several types qualify, the one added first wins.
        /// Passing the same assembly twice adds its types twice.
        /// </summary>
        private List<Type> _lstTypes = new List<Type>();
        /// <summary>
        /// Holds one instance per type while IsSingle is true; entries are never removed.
        /// </summary>
        private Dictionary<Type, object> _dicObjects = new Dictionary<Type, object>();
        private object _lockObj = new object();

        /// <summary>
        /// 实现一个工厂方法，这个方法提供单例对象并且提供单例判定以及手动指定名称的实例创建
        /// </summary>
        /// <param name="ass">需要遍历的所有类和方法的枚举</param>
        public Factory(Assembly ass)
        {
            AddTypes(ass);
        }

        /// <summary>
        /// 实现一个工厂方法，这个方法提供单例对象并且提供单例判定以及手动指定名称的实例创建
        /// </summary>
        /// <param name="assemblies">程序集</param>
        public Factory(IEnumerable<Assembly> assemblies)
        {
            foreach (Assembly ass in assemblies)
            {
                AddTypes(ass);
            }
        }

        /// <summary>
        /// 是否生成单实例类型
        /// </summary>
        public bool IsSingle
        {
            get { return _isSingle; }
            set { _isSingle = value; }
        }

        /// <summary>
        /// 遍历添加程序集的所有类型
        /// </summary>
        /// <param name="ass">程序集</param>
        private void AddTypes(Assembly ass)
        {
            // GetTypes throws ReflectionTypeLoadException if any type in the assembly fails to
            // load, which makes the constructor fail.
            Type[] ts = ass.GetTypes();
            foreach (Type t in ts)
            {
                _lstTypes.Add(t);
            }
        }

        /// <summary>
        /// 根据类名称创建指定类型，不提供指定名称，则返回的是传入参数类型的子类
        /// 比如：
        /// object obj = CreateInstance("AAA", typeof(IBLL)); //获得实现了IBLL接口的类型名为AAA对象
        /// object obj = CreateInstance(null, typeof(string)); //获得是string类型的一个随机类型   
        /// </summary>
        /// <param name="taskClassName">类型名称</param>
        /// <returns>对象实例</returns>
        public object CreateInstance(string taskClassName, Type baseType = null)
        {
            object result = null;
            // CreateInstanceByType takes the same lock around _dicObjects; the lock is reentrant.
            lock (_lockObj)
            {
                //如果没有提供类名，则提供一个传入参数类型的子类
                if (string.IsNullOrEmpty(taskClassName))
                {
                    // With no name, the result is the first concrete type assignable to baseType;
                    // if baseType is null as well, the result is null.
                    return CreateInstanceByBaseType(baseType);
                }
                baseType = MethodUtil.GetGenericType(baseType);

                foreach (Type ct in _lstTypes)
                {
                    //在类名匹配的情况下,如果传入参数类型，那么要继续考虑匹配类型
                    if (ct.Name == taskClassName)
                    {
                        //若传入是接口类型或虚基类，则继续寻找子类
                        if (ct.IsInterface || ct.IsAbstract)
                        {
                            // An interface or abstract type with this name returns its first
                            // concrete implementation; baseType is not checked on this path.
                            return CreateInstanceByBaseType(ct);
                        }
                        else if (ct.IsClass)
                        {
                            //如果没有约定父类，或者，约定了父类，且父类匹配，则返回
                            if (null == baseType || baseType.IsAssignableFrom(ct))
                            {
                                result = CreateInstanceByType(ct);
                                break;
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 根据类型创建指定类型
        /// </summary>
        /// <param name="type">类型</param>
        /// <returns>对象实例</returns>
        public object CreateInstanceByType(Type type)
        {
            object obj = null;
            if (IsSingle)
            {
                // The check and the add run under _lockObj so concurrent calls share one instance.
                lock (_lockObj)
                {
                    // A null from MethodUtil.CreateInstance, for a generic or non-class type, is
                    // cached like any other result.
                    if (_dicObjects.Keys.Contains(type))
                    {
                        obj = _dicObjects[type];
                    }
                    else
                    {
                        // No arguments are passed, so the type needs a constructor that fits an
                        // empty argument list.
                        obj = MethodUtil.CreateInstance(type);
                        _dicObjects.Add(type, obj);
                    }
                }
            }
            else
            {
                obj = MethodUtil.CreateInstance(type);
            }
            return obj;
        }

        /// <summary>
        /// 根据基类类型创建指定类型（非抽象类型，非接口类型）
        /// </summary>
        /// <param name="baseType">类型，若传入空，则返回null</param>
        /// <returns>若没有指定类型的类，则返回null</returns>
        public object CreateInstanceByBaseType(Type baseType)
        {
            if (baseType == null)
            {
                return null;
            }

            baseType = MethodUtil.GetGenericType(baseType);

            foreach (Type type in _lstTypes)
            {
                // The first concrete class assignable to baseType wins; an abstract or interface
                // baseType never yields itself.
                if (type.IsClass && !type.IsAbstract && baseType.IsAssignableFrom(type))
                {
                    if (baseType.IsInterface && baseType.IsGenericType)
                    {
                        if (!type.GetInterfaces().Contains(baseType))
                            continue;
                    }
                    return CreateInstanceByType(type);
                }
            }
            return null;
        }

        /// <summary>
        /// 调用类的方法
        /// 比如：object obj=InvokeMethod("AAA_GetStr",null);调用名称为AAA类的GetStr方法
        /// </summary>
        /// <param name="classMethodName">类名_方法名</param>
        /// <param name="paras">方法参数</param>
        /// <returns>所调用方法的返回值</returns>
        public object InvokeMethod(string classMethodName, params object[] paras)
        {
            // The name is split at every underscore and only the first two parts are used.
            // "Order_Save_All" calls Save on a type named Order, and a name with no underscore
            // throws IndexOutOfRangeException.
            string[] names = classMethodName.Split('_');
            string classname = names[0];
            string methodname = names[1];

            // No baseType is given, so the first class with that short name is used. With IsSingle
            // on, that same instance serves every call.
            var instance = CreateInstance(classname);
            return MethodUtil.InvokeMethod(methodname, instance, paras);
        }
    }
}
