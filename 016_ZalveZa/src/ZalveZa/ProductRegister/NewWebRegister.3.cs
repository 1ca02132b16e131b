namespace ZalveZa.ProductRegister {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class NewWebRegister : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public event GiveRechargeCompletedEventHandler GiveRechargeCompleted;
        
        /// <remarks/>
        public event UpdateIsAllowClearCompletedEventHandler UpdateIsAllowClearCompleted;
        
        /// <remarks/>
        public event CheckFunctionByFactoryCompletedEventHandler CheckFunctionByFactoryCompleted;
        
        /// <remarks/>
        public event GetOrderChargeModeCompletedEventHandler GetOrderChargeModeCompleted;
        
        /// <remarks/>
        public event GetSaasCustomerDataCompletedEventHandler GetSaasCustomerDataCompleted;
        
        /// <remarks/>
        public event InsertTSERPSoftUsedLogCompletedEventHandler InsertTSERPSoftUsedLogCompleted;
        
        /// <remarks/>
        public event RENVATORLoginInCompletedEventHandler RENVATORLoginInCompleted;
        
        /// <remarks/>
        public event MTGTSERPUserLogoutCompletedEventHandler MTGTSERPUserLogoutCompleted;
        
        /// <remarks/>
        public event GetSaasAnnualFeeRecordCompletedEventHandler GetSaasAnnualFeeRecordCompleted;
        
        /// <remarks/>
        public event SendTryUserEmailCompletedEventHandler SendTryUserEmailCompleted;
    }
}
