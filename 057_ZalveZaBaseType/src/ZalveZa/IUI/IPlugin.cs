/*
 * Exposes a plugin's passed parameters as a getter-only dictionary of objects keyed by string.
 */
using System.Collections.Generic;

namespace ZalveZa.IUI
{
    public interface IPlugin
    {
        /// <summary>
        /// 传递参数
        /// </summary>
        Dictionary<string, object> PassValue
        {
            get;
        }

    }
}
