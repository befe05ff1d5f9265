/*
 * Declares one GET operation mapped to /clientaccesspolicy.xml. It returns a raw Stream, so the
 * bytes are sent as the response body without serialization.
 */
namespace HRTreeService
{
    using System.IO;
    using System.ServiceModel;
    using System.ServiceModel.Web;

    [ServiceContract]
    public interface IClientAccessPolicy
    {
        /// <summary>
        /// Clients the access policy.
        /// </summary>
        /// <returns>policy acceess</returns>
        [WebGet(UriTemplate = "/clientaccesspolicy.xml")]
        [OperationContract]
        Stream GetClientAccessPolicy();
    }
}
