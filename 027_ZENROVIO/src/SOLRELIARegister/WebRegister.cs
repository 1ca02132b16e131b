namespace ZENROVIO.SOLRELIARegister
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Threading;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    /// <summary>
    /// 类WebRegister的实现代码
    /// </summary>
    [GeneratedCode("System.Web.Services", "4.6.1055.0"), DebuggerStepThrough, DesignerCategory("code"), WebServiceBinding(Name="WebRegisterSoap", Namespace="http://tempuri.org/")]
    public partial class WebRegister : SoapHttpClientProtocol
    {
        private MySoapHeader mySoapHeaderValueField;
        private SendOrPostCallback GetUserInfoOperationCompleted;
        private SendOrPostCallback BuyedEncryptionOperationCompleted;
        private SendOrPostCallback ReadEncryptionOperationCompleted;
        private SendOrPostCallback GetEncryptionTxtOperationCompleted;
        private SendOrPostCallback GetMobliePhoneValidateCodeOperationCompleted;
        private SendOrPostCallback LoginOperationCompleted;
        private SendOrPostCallback CheckPhoneOperationCompleted;
        private SendOrPostCallback ChangePhoneOperationCompleted;
        private SendOrPostCallback CheckRegInfoOperationCompleted;
        private SendOrPostCallback RegisterOperationCompleted;
        private SendOrPostCallback CheckRegisterInfoOperationCompleted;
        private SendOrPostCallback CheckRegisterInfo4DealerOperationCompleted;
        private SendOrPostCallback CheckRegisterInfo4GuideOperationCompleted;
        private SendOrPostCallback TryRegister4DrawOperationCompleted;
        private SendOrPostCallback ChangeOldOperationCompleted;
        private SendOrPostCallback UpdateIsChangeOperationCompleted;
        private SendOrPostCallback ExitLoginOperationCompleted;
        private SendOrPostCallback GetTSFactoryInfoOperationCompleted;
        private SendOrPostCallback RegisterNewUserOperationCompleted;
        private SendOrPostCallback InsertLanviRexAutoUpdateLogOperationCompleted;
        private SendOrPostCallback InsertLanviRexUsedLogOperationCompleted;
        private SendOrPostCallback InsertLanviRexUsedLogNewOperationCompleted;
        private SendOrPostCallback GetMTCustomerIDOperationCompleted;
        private SendOrPostCallback PreGenEncryptionTxtOperationCompleted;
        private SendOrPostCallback GetSoftWareFunlistOperationCompleted;
        private SendOrPostCallback GetProFunListInfoOperationCompleted;
        private SendOrPostCallback GetFactoryFunctionRegOperationCompleted;
        private SendOrPostCallback GetFunctionRegOperationCompleted;
        private SendOrPostCallback GetProReg4TableNameOperationCompleted;
        private SendOrPostCallback GetRegCodeOperationCompleted;
        private SendOrPostCallback OnloadBuyRecordsDataOperationCompleted;
        private SendOrPostCallback UpdateBuyStatusOperationCompleted;
        private SendOrPostCallback GetFactoryCustomerOperationCompleted;
        private SendOrPostCallback GetTSBuyRecordOperationCompleted;
        private SendOrPostCallback AddTSProductFunctionRegOperationCompleted;
        private SendOrPostCallback AddProductInfo4OperationCompleted;
        private SendOrPostCallback GetLanviRexWareTypeInfoOperationCompleted;
        private SendOrPostCallback VerifySoftWareIsForbidOperationCompleted;
        private SendOrPostCallback QueryInfo4DrawOperationCompleted;
        private SendOrPostCallback QueryDistributorInfoByIDOperationCompleted;
        private SendOrPostCallback QueryDistributorInfoOperationCompleted;
        private SendOrPostCallback InsertInfo4DrawOperationCompleted;
        private SendOrPostCallback UpdateInfo4DrawOperationCompleted;
        private SendOrPostCallback ForbidSoftWareOperationCompleted;
        private SendOrPostCallback UnForbidSoftWareOperationCompleted;
        private SendOrPostCallback UpdateTSUserPWOperationCompleted;
        private SendOrPostCallback SaveTSFactoryOrderStatisticsOperationCompleted;
        private bool useDefaultCredentialsSetExplicitly;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public WebRegister(string strURL)
        {
            this.Url = strURL;
            if (this.IsLocalFileSystemWebService(this.Url))
            {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else
            {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        /// <remarks/>
        public MySoapHeader MySoapHeaderValue
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.mySoapHeaderValueField;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.mySoapHeaderValueField = value;
            }
        }

        /// <remarks/>
        public new string Url
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return base.Url;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (this.IsLocalFileSystemWebService(base.Url)
                    && !this.useDefaultCredentialsSetExplicitly
                    && !this.IsLocalFileSystemWebService(value))
                {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }

        /// <remarks/>
        public new bool UseDefaultCredentials
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return base.UseDefaultCredentials;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        /// <remarks/>
        public event GetUserInfoCompletedEventHandler GetUserInfoCompleted;

        /// <remarks/>
        public event BuyedEncryptionCompletedEventHandler BuyedEncryptionCompleted;

		/// <remarks/>
        public event ReadEncryptionCompletedEventHandler ReadEncryptionCompleted;

        /// <remarks/>
        public event GetEncryptionTxtCompletedEventHandler GetEncryptionTxtCompleted;

        /// <remarks/>
        public event GetMobliePhoneValidateCodeCompletedEventHandler GetMobliePhoneValidateCodeCompleted;

        /// <remarks/>
        public event LoginCompletedEventHandler LoginCompleted;
    }
}
