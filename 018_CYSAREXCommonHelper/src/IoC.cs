/*
 * Static locator. Get<T> forwards to the GetInstance delegate, which must be assigned before use,
 * and casts its result. GetOrNewSigton and AddSigtonInstance share one dictionary of single
 * instances keyed by Type.
 */
using System;
using System.Collections.Generic;

namespace CYSAREX.Common.Helper
{
    public static class IoC
    {
        /// <summary>
        /// 简单工厂中的IoC
        /// </summary>
        public static Func<Type, string, object> GetInstance;
        public static Func<Type, IEnumerable<object>> GetAllInstances;
        public static Action<object> BuildUp;
        public static T Get<T>()
        {
            // If GetInstance was never assigned, invoking it throws NullReferenceException. A
            // result of a different type throws InvalidCastException.
            return (T)GetInstance(typeof(T), null);
        }

        public static T Get<T>(string key)
        {
            return (T)GetInstance(typeof(T), key);
        }

        static Dictionary<Type, object> dicInstance = new Dictionary<Type, object>();

        /// <summary>
        /// 获取单实例或新建一个
        /// </summary>
        public static T GetOrNewSigton<T>(bool isCreateIfNotExist = true)
        {
            try
            {
                if (!dicInstance.ContainsKey(typeof(T)))
                {
                    if (isCreateIfNotExist)
                    {
                        // Activator.CreateInstance needs a public parameterless constructor;
                        // without one it throws, and the catch rethrows.
                        var client = Activator.CreateInstance(typeof(T));
                        dicInstance.Add(typeof(T), client);
                    }
                    else
                    {
                        return default(T);
                    }
                }
                return (T)dicInstance[typeof(T)];
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 添加单例实例，一般用于主Service、主业务类等，必须在最开始注册，如果已存在会覆盖
        /// </summary>
        /// <param name="obj"></param>
        public static void AddSigtonInstance(object obj)
        {
            if (obj == null) { return; }
            // Entries are keyed by runtime type, so an instance of a subclass is not found by
            // GetOrNewSigton of its base type.
            var type = obj.GetType();
            if (dicInstance.ContainsKey(type) && dicInstance[type] != obj)
                dicInstance.Remove(type);
            // Registering the same object again leaves the entry unchanged, because AddUtil skips
            // keys that already exist.
            dicInstance.AddUtil(type, obj);
        }
    }
}
