namespace ZalveZa.WebServer1 {
   using System.Data;



      [System.Diagnostics.DebuggerStepThroughAttribute()]
      [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
      public class GetFromServerSoapClient : System.ServiceModel.ClientBase<ZalveZa.WebServer1.GetFromServerSoap>, ZalveZa.WebServer1.GetFromServerSoap {
         
         public GetFromServerSoapClient() {
         }


         public GetFromServerSoapClient(string endpointConfigurationName) : 
         base(endpointConfigurationName) {
         }


         public GetFromServerSoapClient(string endpointConfigurationName, string remoteAddress) : 
         base(endpointConfigurationName, remoteAddress) {
         }


         public GetFromServerSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
         base(endpointConfigurationName, remoteAddress) {
         }


         public GetFromServerSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
         base(binding, remoteAddress) {
         }


         public string HelloWorld() {
              return base.Channel.HelloWorld();
         }


         public System.Data.DataTable getFactorySeriseLevel(int CustomType) {
              return base.Channel.getFactorySeriseLevel(CustomType);
         }


         public System.Data.DataTable getFactorySeriseList(string mstrDoorStructSeriesID, string mstrFactorySeriseLevel, int CustomType) {
              return base.Channel.getFactorySeriseList(mstrDoorStructSeriesID, mstrFactorySeriseLevel, CustomType);
         }


         public System.Data.DataSet getFactorySeriseMoreInfo(string FactorySeriesStr, int CustomType) {
              return base.Channel.getFactorySeriseMoreInfo(FactorySeriesStr, CustomType);
         }


         public System.Data.DataTable getFactorySerise(string FactorySeriesStr, int CustomType) {
              return base.Channel.getFactorySerise(FactorySeriesStr, CustomType);
         }


         public System.Data.DataTable getBOMDoorTree(string strNCodeClassID, int CustomType) {
              return base.Channel.getBOMDoorTree(strNCodeClassID, CustomType);
         }


         public System.Data.DataTable getBOMDoorList(string mItemPropertyNCodeID01, int CustomType) {
              return base.Channel.getBOMDoorList(mItemPropertyNCodeID01, CustomType);
         }


         public System.Data.DataSet getSingleBOMDoorInfo(string ItemNCodeID, int CustomType) {
              return base.Channel.getSingleBOMDoorInfo(ItemNCodeID, CustomType);
         }


         public System.Data.DataSet getAllBOMDoorInfo(int CustomType) {
              return base.Channel.getAllBOMDoorInfo(CustomType);
         }
      }
   }
