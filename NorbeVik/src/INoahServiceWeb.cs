/*
 * Declares a WCF contract with two GET operations: GetSessions returns the module's sessions as
 * JSON, and Close shuts the service down.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using MiraLio;

namespace EltetraNoahServiceWeb
{
    [ServiceContract]
    public interface INoahServiceWeb
    {
        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json)]
        List<EltetraSession> GetSessions();

        [OperationContract]
        [WebGet]
        void Close();
    }
}
