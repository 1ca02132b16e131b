using System;
using System.Data;

namespace ZalveZa.WebServer1
{
    [System.ServiceModel.ServiceContract(ConfigurationName = "WebServer1.GetFromServerSoap")]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public interface GetFromServerSoap
    {
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/HelloWorld", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        string HelloWorld();

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/getFactorySeriseLevel", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        DataTable getFactorySeriseLevel(int CustomType);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/getFactorySeriseList", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        DataTable getFactorySeriseList(string mstrDoorStructSeriesID, string mstrFactorySeriseLevel, int CustomType);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/getFactorySeriseMoreInfo", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        DataSet getFactorySeriseMoreInfo(string FactorySeriesStr, int CustomType);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/getFactorySerise", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        DataTable getFactorySerise(string FactorySeriesStr, int CustomType);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/getBOMDoorTree", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        DataTable getBOMDoorTree(string strNCodeClassID, int CustomType);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/getBOMDoorList", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        DataTable getBOMDoorList(string mItemPropertyNCodeID01, int CustomType);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/getSingleBOMDoorInfo", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        DataSet getSingleBOMDoorInfo(string ItemNCodeID, int CustomType);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/getAllBOMDoorInfo", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormat(SupportFaults = true)]
        DataSet getAllBOMDoorInfo(int CustomType);
    }
}
