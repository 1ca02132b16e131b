/*
 * A combo box that tracks prompt forms opened for it and copies the first column of the row chosen
 * in one into its own text. OnPromptPageCreated is the entry point: it subscribes FormReturnEvent
 * to the new page's PromptReturn, remembers the page in a list, and then raises PromptPageCreated
 * to outside listeners. When a page reports a return, FormReturnEvent sets Text from the selected
 * row and reports any failure through CommonFuntion.ShowError. Both public events use
 * compare-and-swap add and remove accessors rather than locks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.UIControl;

namespace PromptCombo
{
    /// <summary>
    /// 提供打开请求窗体的能力
    /// </summary>
    internal class PromptComboBox : ComboBox, ICreatePromptPageControl
    {
        private PromptPageCreatedEventHandler _promptPageCreated;
        /// <summary>
        /// 打开一个请求窗体后发生
        /// </summary>
        public event PromptPageCreatedEventHandler PromptPageCreated
        {
            // Retries until CompareExchange confirms that no other thread replaced the delegate
            // between the read and the write, so concurrent subscriptions are not lost.
            add
            {
                PromptPageCreatedEventHandler oldHandler, evnentDelegate;
                do
                {
                    oldHandler = this._promptPageCreated;
                    evnentDelegate = (PromptPageCreatedEventHandler)Delegate.Combine(oldHandler, value);
                }
                while (!object.ReferenceEquals(oldHandler,
                    System.Threading.Interlocked.CompareExchange(ref _promptPageCreated, evnentDelegate, oldHandler)));
            }
            remove
            {
                PromptPageCreatedEventHandler oldHandler, evnentDelegate;
                do
                {
                    oldHandler = _promptPageCreated;
                    evnentDelegate = (PromptPageCreatedEventHandler)Delegate.Remove(oldHandler, value);
                }
                while (!object.ReferenceEquals(oldHandler,
                    System.Threading.Interlocked.CompareExchange(ref _promptPageCreated,
                    evnentDelegate, oldHandler)));
            }
        }

        private PromptReturnEventHandler _promptReturn;
        /// <summary>
        /// 当请求窗体的返回按钮被命中时发生
        /// </summary>
        public event PromptReturnEventHandler PromptReturn
        {
            add
            {
                PromptReturnEventHandler oldHandler, evnentDelegate;
                do
                {
                    oldHandler = this._promptReturn;
                    evnentDelegate = (PromptReturnEventHandler)Delegate.Combine(oldHandler, value);
                }
                while (!object.ReferenceEquals(oldHandler,
                    System.Threading.Interlocked.CompareExchange(ref _promptReturn, evnentDelegate, oldHandler)));
            }
            remove
            {
                PromptReturnEventHandler oldHandler, evnentDelegate;
                do
                {
                    oldHandler = _promptReturn;
                    evnentDelegate = (PromptReturnEventHandler)Delegate.Remove(oldHandler, value);
                }
                while (!object.ReferenceEquals(oldHandler,
                    System.Threading.Interlocked.CompareExchange(ref _promptReturn, evnentDelegate, oldHandler)));
            }
        }

        /// <summary>
        /// Pages already wired to FormReturnEvent, checked with Contains so the same page object is
        /// subscribed only once even if it is reported again.
        /// </summary>
        private List<ITSPromptForm> _loginFormList;
        /// <summary>
        /// 引发PromptPageCreated事件
        /// </summary>
        /// <param name="e">事件数据</param>
        public void OnPromptPageCreated(PromptPageCreatedArgs e)
        {
            ITSPromptForm iPromptPage = null;
            // The cast throws if PromptPage is not an ITSPromptForm. A null page passes the cast
            // and skips registration, but the event is still raised.
            iPromptPage = (ITSPromptForm)e.PromptPage;
           
            if (iPromptPage != null)
            {
                if (!_loginFormList.Contains(iPromptPage))
                {
                    iPromptPage.PromptReturn +=
                        new PromptReturnEventHandler(FormReturnEvent);
                    _loginFormList.Add(iPromptPage);
                }
            }

            // Raised after registration, so listeners receive a page that is already wired to
            // update this combo box.
            if (_promptPageCreated != null)
                _promptPageCreated(this, e);
        }

        private void FormReturnEvent(object sender, PromptReturnArgs pmtEventArgs)
        {
            try
            {
                // Only column 0 is used, with trailing spaces trimmed: a first value of "A01  "
                // sets Text to "A01". A null row or a non-DataRow value throws here and is shown
                // to the user instead of propagating.
                DataRow dr=  (DataRow)pmtEventArgs.SelectedDataRow;
                this.Text = dr[0].ToString().TrimEnd();
            }
            catch (Exception exc)
            {
                CommonFuntion.ShowError(this, exc);
            }
        }

        /// <summary>
        /// PromptComboBox类的构造函数
        /// </summary>
        public PromptComboBox() : base()
        {
            // Must exist before OnPromptPageCreated runs, because that method calls Contains on
            // it.
            _loginFormList = new List<ITSPromptForm>();
        }
    }
}
