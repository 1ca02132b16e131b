/*
 * Wraps the outcome of asynchronous web service calls so that completion handlers can read each
 * call's return value and extra output values as typed properties. Each class derives from
 * AsyncCompletedEventArgs and receives the raw object array along with the error, the cancellation
 * flag and the caller's state object. Every property first calls RaiseExceptionIfNecessary, so a
 * failed or cancelled call shows up as an exception on first read instead of as a wrong value.
 * Only after that check does the property cast one fixed slot of the array. Slot 0 always backs
 * Result, and each class fixes which type sits in every later slot.
 */
namespace ZENROVIOWin.WebReference {
    using System.Data;
    
    
    /// <summary>
    /// Holds the outcome of AddTSProductFunctionReg as a long in slot 0 and a message string in
    /// slot 1. DebuggerStepThrough makes the debugger step over these members rather than into
    /// them. DesignerCategory "code" makes the designer open this as plain code instead of a
    /// component surface.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AddTSProductFunctionRegCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Values are read by position only, and the length is never checked. An array with fewer
        /// than two elements makes strMsg throw IndexOutOfRangeException.
        /// </summary>
        private object[] results;
        /// <summary>
        /// The constructor is internal, so only code in this assembly can build the object. The
        /// exception, cancelled flag and userState go to the base class, which exposes them as
        /// Error, Cancelled and UserState.
        /// </summary>
        internal AddTSProductFunctionRegCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            // The reference is stored as given, not copied. If whoever built the array changes it
            // later, those changes show through the properties.
            this.results = results;
        }
        public long Result {
            // NoInlining keeps this getter as its own stack frame, so it stays a separate method
            // even after JIT optimisation.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // If Error is set, this throws a TargetInvocationException that wraps it. If
                // Cancelled is true, it throws InvalidOperationException. Handlers should check
                // e.Error and e.Cancelled before reading Result, because a failed call throws here
                // instead of giving a default.
                this.RaiseExceptionIfNecessary();
                // This unboxing cast needs the slot to hold exactly a boxed long. A boxed int such
                // as 5 throws InvalidCastException instead of widening, and a null slot throws
                // NullReferenceException.
                return ((long)(this.results[0]));
            }
        }
        public string strMsg {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                this.RaiseExceptionIfNecessary();
                // A reference cast, so a null slot comes back as null and no exception is thrown.
                // Only a non-string object in slot 1 throws InvalidCastException.
                return ((string)(this.results[1]));
            }
        }
    }
    
    /// <summary>
    /// Holds the outcome of AddProductInfo4, with the same layout as the class above: a long in
    /// slot 0 and a message string in slot 1.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AddProductInfo4CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Needs at least two elements; reading strMsg on a one-element array throws
        /// IndexOutOfRangeException.
        /// </summary>
        private object[] results;
        internal AddProductInfo4CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public long Result {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                this.RaiseExceptionIfNecessary();
                // Unboxes slot 0 as a long. A slot holding a boxed int, or null, throws instead of
                // converting.
                return ((long)(this.results[0]));
            }
        }
        public string strMsg {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    /// <summary>
    /// Result wrapper for GetLanviRexWareTypeInfo. Slot 0 is the DataTable and slot 1 is the message
    /// out parameter.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetLanviRexWareTypeInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetLanviRexWareTypeInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Data.DataTable Result {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                this.RaiseExceptionIfNecessary();
                // DataTable is a reference type, so a null table in slot 0 is returned as null.
                // Callers must null-check it before reading Rows or Columns.
                return ((System.Data.DataTable)(this.results[0]));
            }
        }
        public string msg {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                this.RaiseExceptionIfNecessary();
                // Unlike its siblings, this class names the slot 1 string msg; it is read the same
                // way, after the error and cancel check.
                return ((string)(this.results[1]));
            }
        }
    }
    
    /// <summary>
    /// Holds the outcome of VerifySoftWareIsForbid: a bool in slot 0 and a message string in slot
    /// 1.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class VerifySoftWareIsForbidCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal VerifySoftWareIsForbidCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public bool Result {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                this.RaiseExceptionIfNecessary();
                // Unboxing to bool needs a boxed Boolean. A null slot throws
                // NullReferenceException rather than reading as false.
                return ((bool)(this.results[0]));
            }
        }
        public string strMsg {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                this.RaiseExceptionIfNecessary();
                // This message is still reached only after RaiseExceptionIfNecessary. On a failed
                // call the text in slot 1 cannot be read through this property.
                return ((string)(this.results[1]));
            }
        }
    }
    
    /// <summary>
    /// Holds the outcome of SaveTSFactoryOrderStatistics: a bool in slot 0 and a string in slot 1,
    /// which this class exposes as Message instead of strMsg.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SaveTSFactoryOrderStatisticsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal SaveTSFactoryOrderStatisticsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public bool Result {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        public string Message {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                this.RaiseExceptionIfNecessary();
                // Message reads slot 1 exactly as strMsg does in the other classes; only the
                // property name differs.
                return ((string)(this.results[1]));
            }
        }
    }
    
    /// <summary>
    /// Holds the outcome of CheckHasOrderFunction: an int Result in slot 0 and a short
    /// TSRegisterStatus in slot 1.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CheckHasOrderFunctionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CheckHasOrderFunctionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public int Result {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                this.RaiseExceptionIfNecessary();
                // Slot 0 must hold a boxed Int32. A boxed long or short with the same number
                // throws InvalidCastException.
                return ((int)(this.results[0]));
            }
        }
        public short TSRegisterStatus {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                this.RaiseExceptionIfNecessary();
                // Unboxing to short needs a boxed Int16 exactly. A boxed Int32 holding 1 throws
                // InvalidCastException even though 1 fits in a short.
                return ((short)(this.results[1]));
            }
        }
    }
    
    /// <summary>
    /// Holds the outcome of CheckOrderFunction in three slots: an int Result in slot 0, a short
    /// TSRegisterStatus in slot 1 and a DateTime dtDeadLine in slot 2.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CheckOrderFunctionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Needs three elements. With only two, Result and TSRegisterStatus still read fine, but
        /// dtDeadLine throws IndexOutOfRangeException.
        /// </summary>
        private object[] results;
        internal CheckOrderFunctionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public int Result {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
        public short TSRegisterStatus {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                this.RaiseExceptionIfNecessary();
                // Same strict Int16 unboxing as in CheckHasOrderFunctionCompletedEventArgs. The
                // slot type must match exactly.
                return ((short)(this.results[1]));
            }
        }
        public System.DateTime dtDeadLine {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                this.RaiseExceptionIfNecessary();
                // DateTime is a value type, so a null slot throws NullReferenceException instead
                // of giving DateTime.MinValue. Any Kind or offset carried by the stored value is
                // returned unchanged.
                return ((System.DateTime)(this.results[2]));
            }
        }
    }
    
    /// <summary>
    /// Holds the outcome of GetAgentInfo, which has only one value: a DataTable in slot 0 and no
    /// message slot.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetAgentInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetAgentInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Data.DataTable Result {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                this.RaiseExceptionIfNecessary();
                // A single-element array is enough here because no other slot is read.
                return ((System.Data.DataTable)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Holds the outcome of MergeFactory: only a long in slot 0.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class MergeFactoryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal MergeFactoryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public long Result {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                this.RaiseExceptionIfNecessary();
                // Unboxes slot 0 as a long; the same exact-type rule applies as for the other long
                // results.
                return ((long)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Holds the outcome of AddBuyRecord. Result here is a string rather than a number, with
    /// ErrorMsg in slot 1.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AddBuyRecordCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AddBuyRecordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                this.RaiseExceptionIfNecessary();
                // A string Result may be null or empty without any exception. The error and cancel
                // check above is the only failure this getter reports on its own.
                return ((string)(this.results[0]));
            }
        }
        public string ErrorMsg {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                this.RaiseExceptionIfNecessary();
                // ErrorMsg is a plain string slot. Its content is not checked against Result or
                // Error.
                return ((string)(this.results[1]));
            }
        }
    }
    
    /// <summary>
    /// Holds the outcome of AddBuyRecordByProduct in three slots: a string Result in slot 0,
    /// ErrorMsg in slot 1 and a long TSBuyRecordID in slot 2.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AddBuyRecordByProductCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AddBuyRecordByProductCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
        public string ErrorMsg {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                this.RaiseExceptionIfNecessary();
                // Reads slot 1, the middle of the three values; the order is fixed by position,
                // not by name.
                return ((string)(this.results[1]));
            }
        }
        public long TSBuyRecordID {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                this.RaiseExceptionIfNecessary();
                // TSBuyRecordID unboxes slot 2 as a long. A null slot or a boxed int throws, so
                // the array must carry a real boxed Int64 here.
                return ((long)(this.results[2]));
            }
        }
    }
    
    /// <summary>
    /// Holds the outcome of UpdateBuyRecordByProduct: a string Result and a string ErrorMsg. Unlike
    /// the add variant, there is no record-ID slot.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class UpdateBuyRecordByProductCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateBuyRecordByProductCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                this.RaiseExceptionIfNecessary();
                // Returns slot 0 as a string; null passes through as null.
                return ((string)(this.results[0]));
            }
        }
        public string ErrorMsg {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    /// <summary>
    /// Holds the outcome of GetTSProductActivity: only a string Result in slot 0.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetTSProductActivityCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetTSProductActivityCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                this.RaiseExceptionIfNecessary();
                // A null or empty string here is returned as is; only a non-string object in the
                // slot throws.
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Holds the outcome of UploadRegSerialFile: a single string in slot 0.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class UploadRegSerialFileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UploadRegSerialFileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                this.RaiseExceptionIfNecessary();
                // Reads slot 0 only after the error and cancel check, like every getter in these
                // classes.
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Holds the outcome of SaveSoftWareSerialCode: a single string in slot 0.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SaveSoftWareSerialCodeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal SaveSoftWareSerialCodeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public string Result {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                this.RaiseExceptionIfNecessary();
                // Returns slot 0 as a string; null is passed through without an exception.
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Holds the outcome of GetRegBySoftWare: only a DataTable in slot 0.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetRegBySoftWareCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetRegBySoftWareCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public System.Data.DataTable Result {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                this.RaiseExceptionIfNecessary();
                // This reference cast allows null, so callers must check the table before using
                // it.
                return ((System.Data.DataTable)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Holds the outcome of GetRegVersionNo: an int Result in slot 0 and a message string in slot
    /// 1.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetRegVersionNoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetRegVersionNoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public int Result {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                this.RaiseExceptionIfNecessary();
                // Slot 0 must be a boxed Int32; a boxed long version number throws
                // InvalidCastException.
                return ((int)(this.results[0]));
            }
        }
        public string strMsg {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                this.RaiseExceptionIfNecessary();
                // Reads slot 1 as the message; a one-element array makes this getter throw
                // IndexOutOfRangeException.
                return ((string)(this.results[1]));
            }
        }
    }
    
    /// <summary>
    /// Holds the outcome of CheckHasLink: a single bool in slot 0.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CheckHasLinkCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CheckHasLinkCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public bool Result {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                this.RaiseExceptionIfNecessary();
                // Unboxes slot 0 as a bool. Null throws rather than reading as false.
                return ((bool)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Holds the outcome of VerifySpecialSourceVersion_Common: a single bool in slot 0.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class VerifySpecialSourceVersion_CommonCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal VerifySpecialSourceVersion_CommonCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public bool Result {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                this.RaiseExceptionIfNecessary();
                // The same strict bool unboxing applies; the slot must hold a boxed Boolean.
                return ((bool)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Holds the outcome of GetSpecialSourceUrl_Common in four slots: a bool Result in slot 0, then
    /// serverVersion, strUrl and strErrorMsg as strings in slots 1 to 3. The array therefore needs
    /// four elements for every property to read.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetSpecialSourceUrl_CommonCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Each of the four getters reads its own fixed index, so a three-element array serves
        /// Result, serverVersion and strUrl but throws IndexOutOfRangeException on strErrorMsg.
        /// </summary>
        private object[] results;
        internal GetSpecialSourceUrl_CommonCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public bool Result {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        public string serverVersion {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                this.RaiseExceptionIfNecessary();
                // serverVersion is slot 1, right after the bool. If two string slots were swapped,
                // the wrong text would come back with no exception, because all three string slots
                // cast the same way.
                return ((string)(this.results[1]));
            }
        }
        public string strUrl {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                this.RaiseExceptionIfNecessary();
                // strUrl is slot 2. A null value passes through, so callers must check it before
                // building a Uri from it.
                return ((string)(this.results[2]));
            }
        }
        public string strErrorMsg {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                this.RaiseExceptionIfNecessary();
                // strErrorMsg is slot 3, the last one. Like the others it is reachable only when
                // the call neither failed nor was cancelled.
                return ((string)(this.results[3]));
            }
        }
    }
}
