/*
 * Declares the six tree operations. Each returns a flat list of HRWebTreeMember rather than nested
 * nodes. The implementing class answers each one by reading a different database view.
 */
namespace HRTreeService
{
    using System.Collections.Generic;
    using System.ServiceModel;
    using System.ServiceModel.Web;

    /// <summary>
    /// Contract of the HR tree service.
    /// </summary>
    [ServiceContract]
    public interface IHRTreeService
    {

        /// <summary>
        /// The double "t" in GettTreeByLocation must match the implementing method exactly, or the
        /// class no longer implements this interface.
        /// </summary>
        [OperationContract]
        List<HRWebTreeMember> GettTreeByLocation();

        [OperationContract]

        List<HRWebTreeMember> GetTreeByPersonnelParent();

        [OperationContract]

        List<HRWebTreeMember> GetTreeByPersonnelName();
        [OperationContract]

        List<HRWebTreeMember> GetTreeByDivision();

        [OperationContract]

        List<HRWebTreeMember> GetTreeDepartmentNdw();

        [OperationContract]

        List<HRWebTreeMember> GetTreeByGrandName();
    }

}
