using System.CodeDom.Compiler;

namespace ZENROVIO.WebService
{
    /// <summary>
    /// <para>表示处理异步完成事件的方法。</para>
    /// </summary>
    /// <param name="sender">事件的源。</param>
    /// <param name="e">包含事件数据的 <see cref="T:System.ComponentModel.AsyncCompletedEventArgs" />。</param>
    [GeneratedCode("System.Web.Services", "4.0.30319.18408")]
    public delegate void GetUpdateFileUrlCompletedEventHandler(object sender, GetUpdateFileUrlCompletedEventArgs e);
}
