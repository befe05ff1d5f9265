/*
 * Six parameterless operations, each split into a Begin and End pair of the asynchronous
 * programming model: Begin starts the call with a callback and a state object, and End, given the
 * IAsyncResult that Begin returned, yields the member collection or throws the call's fault. With
 * AsyncPattern set, each pair is one operation on the wire, named without the Begin prefix.
 * ConfigurationName is the name the client configuration uses to tie an endpoint to this contract.
 */
namespace HRTreeView.ServiceReference1 {
    
    /// <summary>
    /// Client side of part 003's IHRTreeService contract (same name and namespace), in the async pattern the client calls.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://tempuri.org/", ConfigurationName="ServiceReference1.IHRTreeService")]
    public interface IHRTreeService {
        
        /// <summary>
        /// asyncState comes back unchanged as the AsyncState of the IAsyncResult passed to the
        /// callback.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGettTreeByLocation(System.AsyncCallback callback, object asyncState);
        
        /// <summary>
        /// End methods carry no attribute; WCF pairs each with its Begin method by name, so the two
        /// names must keep matching.
        /// </summary>
        System.Collections.ObjectModel.ObservableCollection<HRWebTreeMember> EndGettTreeByLocation(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetTreeByPersonnelParent(System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<HRWebTreeMember> EndGetTreeByPersonnelParent(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetTreeByPersonnelName(System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<HRWebTreeMember> EndGetTreeByPersonnelName(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetTreeByDivision(System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<HRWebTreeMember> EndGetTreeByDivision(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetTreeDepartmentNdw(System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<HRWebTreeMember> EndGetTreeDepartmentNdw(System.IAsyncResult result);
        
        /// <summary>
        /// Each call's action is built from the contract namespace, the contract name and the
        /// operation name, so renaming a Begin method changes the message the service is asked to
        /// match.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginGetTreeByGrandName(System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<HRWebTreeMember> EndGetTreeByGrandName(System.IAsyncResult result);
    }
}
