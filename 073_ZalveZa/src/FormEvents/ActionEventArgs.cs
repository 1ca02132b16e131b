/*
 * Carries a form instance through an event: the constructor stores the form untyped, and OwnerForm
 * casts it back to Form on each read.
 */
using System;
using System.Windows.Forms;

namespace FormEvents
{
    //定义弹出窗体的类型实例
    internal class ActionEventArgs : EventArgs
    {

        private object  _Form;
        /// <summary>
        /// 弹出窗体的实例
        /// </summary>
        public Form OwnerForm
        {
            get { return (_Form as Form); }
        }
        public ActionEventArgs(Form e)
        {
            _Form = e;
        }
    }
}
