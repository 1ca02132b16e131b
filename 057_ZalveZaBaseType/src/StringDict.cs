/*
 * Extends a string-to-string dictionary with bulk merges and conversion to a flat key/value array.
 * AddRange merges either another dictionary, keeping existing keys unless bOverride is set, or a
 * flat pair array, which always overwrites. ToPageParmsArray and Combine flatten leading pairs
 * followed by the dictionary's entries, and Create builds a dictionary from a flat array.
 */
using System;
using System.Collections.Generic;

namespace ZalveZa.BaseType
{
    public class StringDict : Dictionary<string, string>
    {

        #region///互迁移

        public void AddRange(Dictionary<string, string> range)
        {
            // Passes false, so keys already present keep their current values over those in range.
            AddRange(range, false);
        }

        public void AddRange(Dictionary<string, string> range, bool bOverride)
        {
            foreach (KeyValuePair<string, string> kv in range)
            {
                if (this.ContainsKey(kv.Key))
                {
                    if (bOverride)
                        this[kv.Key] = kv.Value;
                }
                else
                    this.Add(kv.Key, kv.Value);
            }
        }

        /// <summary>
        /// 将参数值放置在前，而将字典参值放在末尾
        /// 上层字典参与将覆盖下层字典参数
        /// </summary>
        /// <param name="parmsAtFront">参数数组必须成对出现 key/value</param>
        public void AddRange(params string[] parmsAtFront)
        {
            // Pairs are read by index, and Length / 2 rounds down, so an odd trailing key is
            // dropped; for example {"a","1","b"} adds only a=1, and a repeated key keeps its last
            // value.
            for (int i =0; i < parmsAtFront.Length / 2; i++)
            {
                string key = parmsAtFront[i * 2];
                string val = parmsAtFront[i * 2 + 1];

                if (!ContainsKey(key))
                    this.Add(key, val);
                else
                    this[key] = val;
            }
        }

        public static string[] ToPageParmsArray(StringDict dictParmsAtBack, params string[] parmsAtFront)
        {
            // With parmsAtFront null, count stays 0 and the result holds only the dictionary
            // pairs; for example two leading strings plus a three-entry dictionary give 2 + 3 * 2
            // = 8 elements.
            int count = 0, start = 0;
            string[] parmsPage;

            if (parmsAtFront != null)
            {
                count = parmsAtFront.Length;
            
            }

            parmsPage = new string[count + dictParmsAtBack.Count * 2];

            if (parmsAtFront != null)
                parmsAtFront.CopyTo(parmsPage, 0);
            start = count;
            foreach (KeyValuePair<string, string> kv in dictParmsAtBack)
            {
                parmsPage[start] = kv.Key;
                parmsPage[start + 1] = kv.Value;
                start += 2;
            }
            return parmsPage;
        }

        #endregion

        public StringDict()
        {
            
        }

        /// <summary>
        /// parmsAtFront followed by this dictionary's pairs, as one flat key/value array (ToPageParmsArray)
        /// </summary>
        public string[] Combine(params string[] parmsAtFront)
        {
            return ToPageParmsArray(this, parmsAtFront);
        }

        /// <summary>
        /// A dictionary of the given key/value pairs (read as AddRange reads them).
        /// </summary>
        public static StringDict Create(params string[] keyValues)
        {
            StringDict dict = new StringDict();
            dict.AddRange(keyValues);
            return dict;
        }
    }
}
