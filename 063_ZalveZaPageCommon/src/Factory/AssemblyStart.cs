/*
 * Construction subscribes two handlers to static events on RequestPage and WinFunction; because
 * the events are static, every AssemblyStart created adds another subscription.
 */
using ZalveZa.BaseType;
using ZalveZa.Helper;

namespace ZalveZa.PageCommon.Factory
{
    /// <summary>
    /// 程序集启动类
    /// </summary>
    public partial class AssemblyStart
    {
        /// <summary>
        /// 构造，注册页面请求事件
        /// </summary>
        public AssemblyStart()
        {
            RequestPage.GetPageEvent += new RequestPage.GetPageEventHandle(q.ao.hfo);
            WinFunction.ParsePredefineDefaultValue += new ParsePredefineDefaultValueEventHandler(ParsePredefineDefaultValue.GetValue);
        }
    }
}
