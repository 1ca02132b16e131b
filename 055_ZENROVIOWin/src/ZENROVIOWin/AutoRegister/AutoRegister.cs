namespace ZENROVIOWin.AutoRegister {
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;

    #pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TestLinkCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] returnValues;

        internal TestLinkCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.returnValues = results;
        }
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.returnValues[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class InserSerialCodeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] returnValues;

        internal InserSerialCodeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.returnValues = results;
        }
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.returnValues[0]));
            }
        }

        public int TSQRCodeParm {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.returnValues[1]));
            }
        }
        
        public string strError {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.returnValues[2]));
            }
        }

        public string ImageValues {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.returnValues[3]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class InserSerialCodeHasInviteCodeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] returnValues;

        internal InserSerialCodeHasInviteCodeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.returnValues = results;
        }
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.returnValues[0]));
            }
        }

        public int TSQRCodeParm {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.returnValues[1]));
            }
        }
        
        public string strError {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.returnValues[2]));
            }
        }

        public string ImageValues {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.returnValues[3]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class InserSerialCodeByFunModuleCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] returnValues;

        internal InserSerialCodeByFunModuleCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.returnValues = results;
        }
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.returnValues[0]));
            }
        }

        public int TSQRCodeParm {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.returnValues[1]));
            }
        }
        
        public string strError {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.returnValues[2]));
            }
        }

        public string ImageValues {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.returnValues[3]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RegisterCompleteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] returnValues;

        internal RegisterCompleteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.returnValues = results;
        }
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.returnValues[0]));
            }
        }
        
        public string strError {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.returnValues[1]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RegisterCompleteBySystemTypeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] returnValues;

        internal RegisterCompleteBySystemTypeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.returnValues = results;
        }
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.returnValues[0]));
            }
        }
        
        public string strError {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.returnValues[1]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetRegisterCodeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] returnValues;

        internal GetRegisterCodeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.returnValues = results;
        }
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.returnValues[0]));
            }
        }
        
        public string TSSpecialCode {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.returnValues[1]));
            }
        }

        public string TSRegisterCode {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.returnValues[2]));
            }
        }
        
        public string strError {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.returnValues[3]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetRegisterCodeBySystemTypeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] returnValues;

        internal GetRegisterCodeBySystemTypeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.returnValues = results;
        }
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.returnValues[0]));
            }
        }
        
        public string TSSpecialCode {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.returnValues[1]));
            }
        }

        public string TSRegisterCode {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.returnValues[2]));
            }
        }
        
        public string strError {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.returnValues[3]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetMobliePhoneValidateCodeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] returnValues;

        internal GetMobliePhoneValidateCodeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.returnValues = results;
        }
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.returnValues[0]));
            }
        }
        
        public string ValidateCode {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.returnValues[1]));
            }
        }
        
        public string strError {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.returnValues[2]));
            }
        }
    }
}
#pragma warning restore 1591
