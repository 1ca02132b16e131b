/*
 * Carries one prompt-data request between the editor and a handler. A constructor fixes either
 * typed input text or a lookup value. The handler writes back PromptData and Handled, and can
 * report an error through SetError. The caller reads these afterwards.
 */
using System;

using System.Data;
namespace ZalveZa.UIControl
{
    /// <summary>
    /// Event Args for the TSEditorInputPromptGetData delegate
    /// </summary>
    public class TSEditorInputPromptGetDataEventArgs : EventArgs
    {
        /// <summary>
        /// The value-based constructor stores an empty string here instead, so InputText is null
        /// only if null is passed in.
        /// </summary>
        private string _InputText;
        /// <summary>
        /// Stays null until a handler assigns PromptData; this class never fills it.
        /// </summary>
        private DataView _PromptData;
        private bool _Handled;

        private bool _GetDataByValue;
        private Object _Value;

        private bool _HasError;
        private string _ErrorMsg;
        public TSEditorInputPromptGetDataEventArgs(string strInputText)
        {
            _InputText = strInputText;
        }

        /// <summary>
        /// getDataByValue is stored as given, so passing false yields GetDataByValue false even
        /// though Value is set.
        /// </summary>
        public TSEditorInputPromptGetDataEventArgs(bool getDataByValue, Object value)
        {
            _InputText = "";
            _GetDataByValue = getDataByValue;
            _Value = value;
        }

        /// <summary>
        /// 输入文本，此属性只读
        /// </summary>
        public string InputText
        {
            get { return _InputText; }
        }

        /// <summary>
        /// 表示是否根据此Value获取Promptdata of TSEditor
        /// </summary>
        public bool GetDataByValue
        {
            get { return _GetDataByValue; }
        }
        /// <summary>
        /// 要设置的Value
        /// </summary>
        public Object Value
        {
            get { return _Value; }
        }
        /// <summary>
        /// 显示的编辑辅助项目集合
        /// </summary>
        public DataView PromptData
        {
            get { return _PromptData; }
            set { _PromptData = value; }
        }

        /// <summary>
        /// 此事件是否已经处理，如果没有处理，Editor将做一次默认处理
        /// </summary>
        public bool Handled
        {
            get { return _Handled; }
            set { _Handled = value; }
        }



        public bool HasError
        {
            get { return _HasError; }
        }

        public string ErrorMsg
        {
            get { return _ErrorMsg; }
        }

        /// <summary>
        /// This is the only way HasError and ErrorMsg change; both are overwritten together, so
        /// SetError(false, null) clears an earlier error.
        /// </summary>
        public void SetError(bool hasError, string errorMsg)
        {
            _HasError = hasError;
            _ErrorMsg = errorMsg;
        }

    }
}
