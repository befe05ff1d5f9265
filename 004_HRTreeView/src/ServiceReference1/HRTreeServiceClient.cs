namespace HRTreeView.ServiceReference1 {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class HRTreeServiceClient : System.ServiceModel.ClientBase<IHRTreeService>, IHRTreeService {
        private System.ServiceModel.ClientBase<IHRTreeService>.BeginOperationDelegate onBeginGettTreeByLocationDelegate;
        
        private System.ServiceModel.ClientBase<IHRTreeService>.EndOperationDelegate onEndGettTreeByLocationDelegate;
        
        private System.Threading.SendOrPostCallback onGettTreeByLocationCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IHRTreeService>.BeginOperationDelegate onBeginGetTreeByPersonnelParentDelegate;
        
        private System.ServiceModel.ClientBase<IHRTreeService>.EndOperationDelegate onEndGetTreeByPersonnelParentDelegate;
        
        private System.Threading.SendOrPostCallback onGetTreeByPersonnelParentCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IHRTreeService>.BeginOperationDelegate onBeginGetTreeByPersonnelNameDelegate;
        
        private System.ServiceModel.ClientBase<IHRTreeService>.EndOperationDelegate onEndGetTreeByPersonnelNameDelegate;
        
        private System.Threading.SendOrPostCallback onGetTreeByPersonnelNameCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IHRTreeService>.BeginOperationDelegate onBeginGetTreeByDivisionDelegate;
        
        private System.ServiceModel.ClientBase<IHRTreeService>.EndOperationDelegate onEndGetTreeByDivisionDelegate;
        
        private System.Threading.SendOrPostCallback onGetTreeByDivisionCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IHRTreeService>.BeginOperationDelegate onBeginGetTreeDepartmentNdwDelegate;
        
        private System.ServiceModel.ClientBase<IHRTreeService>.EndOperationDelegate onEndGetTreeDepartmentNdwDelegate;
        
        private System.Threading.SendOrPostCallback onGetTreeDepartmentNdwCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IHRTreeService>.BeginOperationDelegate onBeginGetTreeByGrandNameDelegate;
        
        private System.ServiceModel.ClientBase<IHRTreeService>.EndOperationDelegate onEndGetTreeByGrandNameDelegate;
        
        private System.Threading.SendOrPostCallback onGetTreeByGrandNameCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IHRTreeService>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<IHRTreeService>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IHRTreeService>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<IHRTreeService>.EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public HRTreeServiceClient() {
        }
        
        public HRTreeServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public HRTreeServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public HRTreeServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public HRTreeServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Net.CookieContainer CookieContainer {
            get {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    return httpCookieContainerManager.CookieContainer;
                }
                else {
                    return null;
                }
            }
            set {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    httpCookieContainerManager.CookieContainer = value;
                }
                else {
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an HttpC" +
                            "ookieContainerBindingElement.");
                }
            }
        }
        
        public event System.EventHandler<GettTreeByLocationCompletedEventArgs> GettTreeByLocationCompleted;
        
        public event System.EventHandler<GetTreeByPersonnelParentCompletedEventArgs> GetTreeByPersonnelParentCompleted;
        
        public event System.EventHandler<GetTreeByPersonnelNameCompletedEventArgs> GetTreeByPersonnelNameCompleted;
        
        public event System.EventHandler<GetTreeByDivisionCompletedEventArgs> GetTreeByDivisionCompleted;
        
        public event System.EventHandler<GetTreeDepartmentNdwCompletedEventArgs> GetTreeDepartmentNdwCompleted;
        
        public event System.EventHandler<GetTreeByGrandNameCompletedEventArgs> GetTreeByGrandNameCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IHRTreeService.BeginGettTreeByLocation(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGettTreeByLocation(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<HRWebTreeMember> IHRTreeService.EndGettTreeByLocation(System.IAsyncResult result) {
            return base.Channel.EndGettTreeByLocation(result);
        }
        
        private System.IAsyncResult OnBeginGettTreeByLocation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IHRTreeService)(this)).BeginGettTreeByLocation(callback, asyncState);
        }
        
        private object[] OnEndGettTreeByLocation(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<HRWebTreeMember> retVal = ((IHRTreeService)(this)).EndGettTreeByLocation(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGettTreeByLocationCompleted(object state) {
            if ((this.GettTreeByLocationCompleted != null)) {
                System.ServiceModel.ClientBase<IHRTreeService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IHRTreeService>.InvokeAsyncCompletedEventArgs)(state));
                this.GettTreeByLocationCompleted(this, new GettTreeByLocationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GettTreeByLocationAsync() {
            this.GettTreeByLocationAsync(null);
        }
        
        public void GettTreeByLocationAsync(object userState) {
            if ((this.onBeginGettTreeByLocationDelegate == null)) {
                this.onBeginGettTreeByLocationDelegate = new System.ServiceModel.ClientBase<IHRTreeService>.BeginOperationDelegate(this.OnBeginGettTreeByLocation);
            }
            if ((this.onEndGettTreeByLocationDelegate == null)) {
                this.onEndGettTreeByLocationDelegate = new System.ServiceModel.ClientBase<IHRTreeService>.EndOperationDelegate(this.OnEndGettTreeByLocation);
            }
            if ((this.onGettTreeByLocationCompletedDelegate == null)) {
                this.onGettTreeByLocationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGettTreeByLocationCompleted);
            }
            base.InvokeAsync(this.onBeginGettTreeByLocationDelegate, null, this.onEndGettTreeByLocationDelegate, this.onGettTreeByLocationCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IHRTreeService.BeginGetTreeByPersonnelParent(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetTreeByPersonnelParent(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<HRWebTreeMember> IHRTreeService.EndGetTreeByPersonnelParent(System.IAsyncResult result) {
            return base.Channel.EndGetTreeByPersonnelParent(result);
        }
        
        private System.IAsyncResult OnBeginGetTreeByPersonnelParent(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IHRTreeService)(this)).BeginGetTreeByPersonnelParent(callback, asyncState);
        }
        
        private object[] OnEndGetTreeByPersonnelParent(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<HRWebTreeMember> retVal = ((IHRTreeService)(this)).EndGetTreeByPersonnelParent(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetTreeByPersonnelParentCompleted(object state) {
            if ((this.GetTreeByPersonnelParentCompleted != null)) {
                System.ServiceModel.ClientBase<IHRTreeService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IHRTreeService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetTreeByPersonnelParentCompleted(this, new GetTreeByPersonnelParentCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetTreeByPersonnelParentAsync() {
            this.GetTreeByPersonnelParentAsync(null);
        }
        
        public void GetTreeByPersonnelParentAsync(object userState) {
            if ((this.onBeginGetTreeByPersonnelParentDelegate == null)) {
                this.onBeginGetTreeByPersonnelParentDelegate = new System.ServiceModel.ClientBase<IHRTreeService>.BeginOperationDelegate(this.OnBeginGetTreeByPersonnelParent);
            }
            if ((this.onEndGetTreeByPersonnelParentDelegate == null)) {
                this.onEndGetTreeByPersonnelParentDelegate = new System.ServiceModel.ClientBase<IHRTreeService>.EndOperationDelegate(this.OnEndGetTreeByPersonnelParent);
            }
            if ((this.onGetTreeByPersonnelParentCompletedDelegate == null)) {
                this.onGetTreeByPersonnelParentCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetTreeByPersonnelParentCompleted);
            }
            base.InvokeAsync(this.onBeginGetTreeByPersonnelParentDelegate, null, this.onEndGetTreeByPersonnelParentDelegate, this.onGetTreeByPersonnelParentCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IHRTreeService.BeginGetTreeByPersonnelName(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetTreeByPersonnelName(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<HRWebTreeMember> IHRTreeService.EndGetTreeByPersonnelName(System.IAsyncResult result) {
            return base.Channel.EndGetTreeByPersonnelName(result);
        }
        
        private System.IAsyncResult OnBeginGetTreeByPersonnelName(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IHRTreeService)(this)).BeginGetTreeByPersonnelName(callback, asyncState);
        }
        
        private object[] OnEndGetTreeByPersonnelName(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<HRWebTreeMember> retVal = ((IHRTreeService)(this)).EndGetTreeByPersonnelName(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetTreeByPersonnelNameCompleted(object state) {
            if ((this.GetTreeByPersonnelNameCompleted != null)) {
                System.ServiceModel.ClientBase<IHRTreeService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IHRTreeService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetTreeByPersonnelNameCompleted(this, new GetTreeByPersonnelNameCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetTreeByPersonnelNameAsync() {
            this.GetTreeByPersonnelNameAsync(null);
        }
        
        public void GetTreeByPersonnelNameAsync(object userState) {
            if ((this.onBeginGetTreeByPersonnelNameDelegate == null)) {
                this.onBeginGetTreeByPersonnelNameDelegate = new System.ServiceModel.ClientBase<IHRTreeService>.BeginOperationDelegate(this.OnBeginGetTreeByPersonnelName);
            }
            if ((this.onEndGetTreeByPersonnelNameDelegate == null)) {
                this.onEndGetTreeByPersonnelNameDelegate = new System.ServiceModel.ClientBase<IHRTreeService>.EndOperationDelegate(this.OnEndGetTreeByPersonnelName);
            }
            if ((this.onGetTreeByPersonnelNameCompletedDelegate == null)) {
                this.onGetTreeByPersonnelNameCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetTreeByPersonnelNameCompleted);
            }
            base.InvokeAsync(this.onBeginGetTreeByPersonnelNameDelegate, null, this.onEndGetTreeByPersonnelNameDelegate, this.onGetTreeByPersonnelNameCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IHRTreeService.BeginGetTreeByDivision(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetTreeByDivision(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<HRWebTreeMember> IHRTreeService.EndGetTreeByDivision(System.IAsyncResult result) {
            return base.Channel.EndGetTreeByDivision(result);
        }
        
        private System.IAsyncResult OnBeginGetTreeByDivision(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IHRTreeService)(this)).BeginGetTreeByDivision(callback, asyncState);
        }
        
        private object[] OnEndGetTreeByDivision(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<HRWebTreeMember> retVal = ((IHRTreeService)(this)).EndGetTreeByDivision(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetTreeByDivisionCompleted(object state) {
            if ((this.GetTreeByDivisionCompleted != null)) {
                System.ServiceModel.ClientBase<IHRTreeService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IHRTreeService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetTreeByDivisionCompleted(this, new GetTreeByDivisionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetTreeByDivisionAsync() {
            this.GetTreeByDivisionAsync(null);
        }
        
        public void GetTreeByDivisionAsync(object userState) {
            if ((this.onBeginGetTreeByDivisionDelegate == null)) {
                this.onBeginGetTreeByDivisionDelegate = new System.ServiceModel.ClientBase<IHRTreeService>.BeginOperationDelegate(this.OnBeginGetTreeByDivision);
            }
            if ((this.onEndGetTreeByDivisionDelegate == null)) {
                this.onEndGetTreeByDivisionDelegate = new System.ServiceModel.ClientBase<IHRTreeService>.EndOperationDelegate(this.OnEndGetTreeByDivision);
            }
            if ((this.onGetTreeByDivisionCompletedDelegate == null)) {
                this.onGetTreeByDivisionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetTreeByDivisionCompleted);
            }
            base.InvokeAsync(this.onBeginGetTreeByDivisionDelegate, null, this.onEndGetTreeByDivisionDelegate, this.onGetTreeByDivisionCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IHRTreeService.BeginGetTreeDepartmentNdw(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetTreeDepartmentNdw(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<HRWebTreeMember> IHRTreeService.EndGetTreeDepartmentNdw(System.IAsyncResult result) {
            return base.Channel.EndGetTreeDepartmentNdw(result);
        }
        
        private System.IAsyncResult OnBeginGetTreeDepartmentNdw(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IHRTreeService)(this)).BeginGetTreeDepartmentNdw(callback, asyncState);
        }
        
        private object[] OnEndGetTreeDepartmentNdw(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<HRWebTreeMember> retVal = ((IHRTreeService)(this)).EndGetTreeDepartmentNdw(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetTreeDepartmentNdwCompleted(object state) {
            if ((this.GetTreeDepartmentNdwCompleted != null)) {
                System.ServiceModel.ClientBase<IHRTreeService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IHRTreeService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetTreeDepartmentNdwCompleted(this, new GetTreeDepartmentNdwCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetTreeDepartmentNdwAsync() {
            this.GetTreeDepartmentNdwAsync(null);
        }
        
        public void GetTreeDepartmentNdwAsync(object userState) {
            if ((this.onBeginGetTreeDepartmentNdwDelegate == null)) {
                this.onBeginGetTreeDepartmentNdwDelegate = new System.ServiceModel.ClientBase<IHRTreeService>.BeginOperationDelegate(this.OnBeginGetTreeDepartmentNdw);
            }
            if ((this.onEndGetTreeDepartmentNdwDelegate == null)) {
                this.onEndGetTreeDepartmentNdwDelegate = new System.ServiceModel.ClientBase<IHRTreeService>.EndOperationDelegate(this.OnEndGetTreeDepartmentNdw);
            }
            if ((this.onGetTreeDepartmentNdwCompletedDelegate == null)) {
                this.onGetTreeDepartmentNdwCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetTreeDepartmentNdwCompleted);
            }
            base.InvokeAsync(this.onBeginGetTreeDepartmentNdwDelegate, null, this.onEndGetTreeDepartmentNdwDelegate, this.onGetTreeDepartmentNdwCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IHRTreeService.BeginGetTreeByGrandName(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetTreeByGrandName(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<HRWebTreeMember> IHRTreeService.EndGetTreeByGrandName(System.IAsyncResult result) {
            return base.Channel.EndGetTreeByGrandName(result);
        }
        
        private System.IAsyncResult OnBeginGetTreeByGrandName(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IHRTreeService)(this)).BeginGetTreeByGrandName(callback, asyncState);
        }
        
        private object[] OnEndGetTreeByGrandName(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<HRWebTreeMember> retVal = ((IHRTreeService)(this)).EndGetTreeByGrandName(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetTreeByGrandNameCompleted(object state) {
            if ((this.GetTreeByGrandNameCompleted != null)) {
                System.ServiceModel.ClientBase<IHRTreeService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IHRTreeService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetTreeByGrandNameCompleted(this, new GetTreeByGrandNameCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetTreeByGrandNameAsync() {
            this.GetTreeByGrandNameAsync(null);
        }
        
        public void GetTreeByGrandNameAsync(object userState) {
            if ((this.onBeginGetTreeByGrandNameDelegate == null)) {
                this.onBeginGetTreeByGrandNameDelegate = new System.ServiceModel.ClientBase<IHRTreeService>.BeginOperationDelegate(this.OnBeginGetTreeByGrandName);
            }
            if ((this.onEndGetTreeByGrandNameDelegate == null)) {
                this.onEndGetTreeByGrandNameDelegate = new System.ServiceModel.ClientBase<IHRTreeService>.EndOperationDelegate(this.OnEndGetTreeByGrandName);
            }
            if ((this.onGetTreeByGrandNameCompletedDelegate == null)) {
                this.onGetTreeByGrandNameCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetTreeByGrandNameCompleted);
            }
            base.InvokeAsync(this.onBeginGetTreeByGrandNameDelegate, null, this.onEndGetTreeByGrandNameDelegate, this.onGetTreeByGrandNameCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }
        
        private object[] OnEndOpen(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }
        
        private void OnOpenCompleted(object state) {
            if ((this.OpenCompleted != null)) {
                System.ServiceModel.ClientBase<IHRTreeService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IHRTreeService>.InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new System.ServiceModel.ClientBase<IHRTreeService>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new System.ServiceModel.ClientBase<IHRTreeService>.EndOperationDelegate(this.OnEndOpen);
            }
            if ((this.onOpenCompletedDelegate == null)) {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }
            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
        }
        
        private object[] OnEndClose(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
            return null;
        }
        
        private void OnCloseCompleted(object state) {
            if ((this.CloseCompleted != null)) {
                System.ServiceModel.ClientBase<IHRTreeService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IHRTreeService>.InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new System.ServiceModel.ClientBase<IHRTreeService>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new System.ServiceModel.ClientBase<IHRTreeService>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override IHRTreeService CreateChannel() {
            return new HRTreeServiceClientChannel(this);
        }
        
        private class HRTreeServiceClientChannel : System.ServiceModel.ClientBase<IHRTreeService>.ChannelBase<IHRTreeService>, IHRTreeService {
            public HRTreeServiceClientChannel(System.ServiceModel.ClientBase<IHRTreeService> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginGettTreeByLocation(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GettTreeByLocation", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<HRWebTreeMember> EndGettTreeByLocation(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<HRWebTreeMember> _result = ((System.Collections.ObjectModel.ObservableCollection<HRWebTreeMember>)(base.EndInvoke("GettTreeByLocation", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetTreeByPersonnelParent(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetTreeByPersonnelParent", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<HRWebTreeMember> EndGetTreeByPersonnelParent(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<HRWebTreeMember> _result = ((System.Collections.ObjectModel.ObservableCollection<HRWebTreeMember>)(base.EndInvoke("GetTreeByPersonnelParent", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetTreeByPersonnelName(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetTreeByPersonnelName", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<HRWebTreeMember> EndGetTreeByPersonnelName(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<HRWebTreeMember> _result = ((System.Collections.ObjectModel.ObservableCollection<HRWebTreeMember>)(base.EndInvoke("GetTreeByPersonnelName", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetTreeByDivision(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetTreeByDivision", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<HRWebTreeMember> EndGetTreeByDivision(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<HRWebTreeMember> _result = ((System.Collections.ObjectModel.ObservableCollection<HRWebTreeMember>)(base.EndInvoke("GetTreeByDivision", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetTreeDepartmentNdw(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetTreeDepartmentNdw", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<HRWebTreeMember> EndGetTreeDepartmentNdw(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<HRWebTreeMember> _result = ((System.Collections.ObjectModel.ObservableCollection<HRWebTreeMember>)(base.EndInvoke("GetTreeDepartmentNdw", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetTreeByGrandName(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetTreeByGrandName", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<HRWebTreeMember> EndGetTreeByGrandName(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<HRWebTreeMember> _result = ((System.Collections.ObjectModel.ObservableCollection<HRWebTreeMember>)(base.EndInvoke("GetTreeByGrandName", _args, result)));
                return _result;
            }
        }
    }
}
