/*
 * Creating an AssemblyStart hooks this assembly in. It registers the page factory on
 * RequestPage.GetPageEvent and adds a DevError handler that prompts with the exception message and
 * stack trace.
 */
namespace ZalveZa.UIBase.Factory
{
    using ZalveZa.Helper;
    using ZalveZa.UIControl;
    using System;
    using System.Runtime.CompilerServices;
    
    
    public class AssemblyStart
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AssemblyStart()
        {
            // Each construction adds another subscription. Creating two instances makes GetUIPage
            // and the error prompt run twice per event.
            ZalveZa.BaseType.RequestPage.GetPageEvent += new ZalveZa.BaseType.RequestPage.GetPageEventHandle(UIPageFactory.GetUIPage);
            CommonFuntion.DevError += new TSDealErrorEventHandler(AddDevErrorEventHandler);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddDevErrorEventHandler(object sender, TSDealErrorEventArgs e)
        {
            // If the prompt throws, or e.Exception is null, the exception is swallowed. Handled
            // then stays unset.
            try
            {
                WinFunction.DevErrorPrompt(e.Exception.Message + Environment.NewLine + e.Exception.StackTrace);
                e.Handled = true;
            }
            catch(Exception)
            {
            }
        }
    }
}
