/*
 * Event arguments for the asynchronous tree calls: the base class keeps the output array handed
 * over when a call completes and exposes its first entry as the member collection, and each
 * subclass gives one operation's completed event its own type. Reading Result first rethrows the
 * call's error or cancellation, so handlers should check Error and Cancelled before touching it.
 */
namespace HRTreeView.ServiceReference1 {
    
    /// <summary>
    /// What each tree operation's completed event carries: the tree it returned.
    /// </summary>
    public class TreeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// Only index 0 is read, so it must hold an ObservableCollection of HRWebTreeMember or
        /// null.
        /// </summary>
        private object[] results;
        
        public TreeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Collections.ObjectModel.ObservableCollection<HRWebTreeMember> Result {
            get {
                // Throws InvalidOperationException when the call was cancelled, or
                // TargetInvocationException wrapping Error when it failed.
                base.RaiseExceptionIfNecessary();
                // A null or empty array throws here, and an entry of another type fails the cast.
                return ((System.Collections.ObjectModel.ObservableCollection<HRWebTreeMember>)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// The subclasses add no members and pass the array, error, cancel flag and user state
    /// unchanged to the base.
    /// </summary>
    public class GettTreeByLocationCompletedEventArgs : TreeCompletedEventArgs {
        public GettTreeByLocationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    public class GetTreeByPersonnelParentCompletedEventArgs : TreeCompletedEventArgs {
        public GetTreeByPersonnelParentCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    public class GetTreeByPersonnelNameCompletedEventArgs : TreeCompletedEventArgs {
        public GetTreeByPersonnelNameCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    public class GetTreeByDivisionCompletedEventArgs : TreeCompletedEventArgs {
        public GetTreeByDivisionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    public class GetTreeDepartmentNdwCompletedEventArgs : TreeCompletedEventArgs {
        public GetTreeDepartmentNdwCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
    
    public class GetTreeByGrandNameCompletedEventArgs : TreeCompletedEventArgs {
        public GetTreeByGrandNameCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
}
