namespace ZalveZa.WebReference {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;


    public partial class WebRegister : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public event ChangePhoneCompletedEventHandler ChangePhoneCompleted;
        
        /// <remarks/>
        public event CheckRegisterInfoCompletedEventHandler CheckRegisterInfoCompleted;
        
        /// <remarks/>
        public event CheckPhoneCompletedEventHandler CheckPhoneCompleted;
        
        /// <remarks/>
        public event CheckRegisterInfo4GuideCompletedEventHandler CheckRegisterInfo4GuideCompleted;
        
        /// <remarks/>
        public event CheckRegisterInfo4DealerCompletedEventHandler CheckRegisterInfo4DealerCompleted;
        
        /// <remarks/>
        public event QueryInfo4DrawCompletedEventHandler QueryInfo4DrawCompleted;
        
        /// <remarks/>
        public event QueryDistributorInfoByIDCompletedEventHandler QueryDistributorInfoByIDCompleted;
        
        /// <remarks/>
        public event QueryDistributorInfoCompletedEventHandler QueryDistributorInfoCompleted;
        
        /// <remarks/>
        public event InsertInfo4DrawCompletedEventHandler InsertInfo4DrawCompleted;
        
        /// <remarks/>
        public event UpdateInfo4DrawCompletedEventHandler UpdateInfo4DrawCompleted;
    }
}
