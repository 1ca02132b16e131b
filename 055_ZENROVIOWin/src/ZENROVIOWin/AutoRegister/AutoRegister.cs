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

        public bool Result {
            get {
                ((System.ComponentModel.AsyncCompletedEventArgs)(this)).RaiseExceptionIfNecessary();
                return ((bool)(this.returnValues[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class InserSerialCodeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] returnValues;

        public bool Result {
            get {
                ((System.ComponentModel.AsyncCompletedEventArgs)(this)).RaiseExceptionIfNecessary();
                return ((bool)(this.returnValues[0]));
            }
        }

        public int TSQRCodeParm {
            get {
                ((System.ComponentModel.AsyncCompletedEventArgs)(this)).RaiseExceptionIfNecessary();
                return ((int)(this.returnValues[1]));
            }
        }
        
        public string strError {
            get {
                ((System.ComponentModel.AsyncCompletedEventArgs)(this)).RaiseExceptionIfNecessary();
                return ((string)(this.returnValues[2]));
            }
        }

        public string ImageValues {
            get {
                ((System.ComponentModel.AsyncCompletedEventArgs)(this)).RaiseExceptionIfNecessary();
                return ((string)(this.returnValues[3]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class InserSerialCodeHasInviteCodeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] returnValues;

        public bool Result {
            get {
                ((System.ComponentModel.AsyncCompletedEventArgs)(this)).RaiseExceptionIfNecessary();
                return ((bool)(this.returnValues[0]));
            }
        }

        public int TSQRCodeParm {
            get {
                ((System.ComponentModel.AsyncCompletedEventArgs)(this)).RaiseExceptionIfNecessary();
                return ((int)(this.returnValues[1]));
            }
        }
        
        public string strError {
            get {
                ((System.ComponentModel.AsyncCompletedEventArgs)(this)).RaiseExceptionIfNecessary();
                return ((string)(this.returnValues[2]));
            }
        }

        public string ImageValues {
            get {
                ((System.ComponentModel.AsyncCompletedEventArgs)(this)).RaiseExceptionIfNecessary();
                return ((string)(this.returnValues[3]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class InserSerialCodeByFunModuleCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] returnValues;

        public bool Result {
            get {
                ((System.ComponentModel.AsyncCompletedEventArgs)(this)).RaiseExceptionIfNecessary();
                return ((bool)(this.returnValues[0]));
            }
        }

        public int TSQRCodeParm {
            get {
                ((System.ComponentModel.AsyncCompletedEventArgs)(this)).RaiseExceptionIfNecessary();
                return ((int)(this.returnValues[1]));
            }
        }
        
        public string strError {
            get {
                ((System.ComponentModel.AsyncCompletedEventArgs)(this)).RaiseExceptionIfNecessary();
                return ((string)(this.returnValues[2]));
            }
        }

        public string ImageValues {
            get {
                ((System.ComponentModel.AsyncCompletedEventArgs)(this)).RaiseExceptionIfNecessary();
                return ((string)(this.returnValues[3]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RegisterCompleteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] returnValues;

        public bool Result {
            get {
                ((System.ComponentModel.AsyncCompletedEventArgs)(this)).RaiseExceptionIfNecessary();
                return ((bool)(this.returnValues[0]));
            }
        }
        
        public string strError {
            get {
                ((System.ComponentModel.AsyncCompletedEventArgs)(this)).RaiseExceptionIfNecessary();
                return ((string)(this.returnValues[1]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RegisterCompleteBySystemTypeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] returnValues;

        public bool Result {
            get {
                ((System.ComponentModel.AsyncCompletedEventArgs)(this)).RaiseExceptionIfNecessary();
                return ((bool)(this.returnValues[0]));
            }
        }
        
        public string strError {
            get {
                ((System.ComponentModel.AsyncCompletedEventArgs)(this)).RaiseExceptionIfNecessary();
                return ((string)(this.returnValues[1]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetRegisterCodeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] returnValues;

        public bool Result {
            get {
                ((System.ComponentModel.AsyncCompletedEventArgs)(this)).RaiseExceptionIfNecessary();
                return ((bool)(this.returnValues[0]));
            }
        }
        
        public string TSSpecialCode {
            get {
                ((System.ComponentModel.AsyncCompletedEventArgs)(this)).RaiseExceptionIfNecessary();
                return ((string)(this.returnValues[1]));
            }
        }

        public string TSRegisterCode {
            get {
                ((System.ComponentModel.AsyncCompletedEventArgs)(this)).RaiseExceptionIfNecessary();
                return ((string)(this.returnValues[2]));
            }
        }
        
        public string strError {
            get {
                ((System.ComponentModel.AsyncCompletedEventArgs)(this)).RaiseExceptionIfNecessary();
                return ((string)(this.returnValues[3]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetRegisterCodeBySystemTypeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] returnValues;

        public bool Result {
            get {
                ((System.ComponentModel.AsyncCompletedEventArgs)(this)).RaiseExceptionIfNecessary();
                return ((bool)(this.returnValues[0]));
            }
        }
        
        public string TSSpecialCode {
            get {
                ((System.ComponentModel.AsyncCompletedEventArgs)(this)).RaiseExceptionIfNecessary();
                return ((string)(this.returnValues[1]));
            }
        }

        public string TSRegisterCode {
            get {
                ((System.ComponentModel.AsyncCompletedEventArgs)(this)).RaiseExceptionIfNecessary();
                return ((string)(this.returnValues[2]));
            }
        }
        
        public string strError {
            get {
                ((System.ComponentModel.AsyncCompletedEventArgs)(this)).RaiseExceptionIfNecessary();
                return ((string)(this.returnValues[3]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.18408")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetMobliePhoneValidateCodeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] returnValues;

        public bool Result {
            get {
                ((System.ComponentModel.AsyncCompletedEventArgs)(this)).RaiseExceptionIfNecessary();
                return ((bool)(this.returnValues[0]));
            }
        }
        
        public string ValidateCode {
            get {
                ((System.ComponentModel.AsyncCompletedEventArgs)(this)).RaiseExceptionIfNecessary();
                return ((string)(this.returnValues[1]));
            }
        }
        
        public string strError {
            get {
                ((System.ComponentModel.AsyncCompletedEventArgs)(this)).RaiseExceptionIfNecessary();
                return ((string)(this.returnValues[2]));
            }
        }
    }
}
#pragma warning restore 1591
