namespace com.phoenix.v3 {
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class getChangedItemIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getChangedItemIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.DateTime endTime {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.DateTime)(this.results[0]));
            }
        }
        
        public bool endTimeSpecified {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[1]));
            }
        }
        
        public ChangedItemType[] changedKeywordIds {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ChangedItemType[])(this.results[2]));
            }
        }
        
        public ChangedItemType[] changedCreativeIds {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ChangedItemType[])(this.results[3]));
            }
        }
    }
}
