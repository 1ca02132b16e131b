using System;
using System.Collections.Generic;
using System.Linq;

namespace CYSAREX.Common.Helper
{
    /// <summary>
    /// 2019.12.3
    /// 增加DictionaryUtil扩展添加、判存、移除、获得value的val
    /// </summary>
    public static class DictionaryUtil
    {
        /// <summary>
        /// 解决已存在问题的添加
        /// </summary>
        /// <typeparam name="TValue"></typeparam>
        /// <typeparam name="TKey"></typeparam>
        /// <param name="dic"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void AddUtil<TKey, TValue>(this IDictionary<TKey, TValue> dic, TKey key, TValue value)
        {
            if (!dic.Keys.Contains(key))
            {
                dic.Add(key, value);
            }
        }

        /// <summary>
        /// 添加或者重置
        /// </summary>
        public static void AddOrReplace<TKey, TValue>(this IDictionary<TKey, TValue> dic, TKey key, TValue value)
        {
            if (!dic.Keys.Contains(key))
            {
                dic.Add(key, value);
            }
            else
            {
                dic[key] = value;
            }
        }

        /// <summary>
        /// 解决不存在时移除会报错的问题
        /// </summary>
        /// <typeparam name="TKey"></typeparam>
        /// <typeparam name="TValue"></typeparam>
        /// <param name="dic"></param>
        /// <param name="key"></param>
        /// <returns>当此key没有存在时也返回false</returns>
        public static bool Remove<TKey, TValue>(this IDictionary<TKey, TValue> dic, TKey key)
        {
            return (object)key != null && dic.Remove(key);
        }

        /// <summary>
        /// 防止越界的获得，如果key不存在会返回空，但不会报错
        /// </summary>
        /// <typeparam name="TKey"></typeparam>
        /// <typeparam name="TValue"></typeparam>
        /// <param name="dic"></param>
        /// <param name="key"></param>
        public static TValue GetValue<TKey, TValue>(this IDictionary<TKey, TValue> dic, TKey key)
        {
            if (!dic.Keys.Contains(key))
            {
                return default(TValue);
            }
            else
            {
                return dic[key];
            }

        }
    }
}
