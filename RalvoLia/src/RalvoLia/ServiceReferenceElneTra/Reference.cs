namespace RalvoLia.ServiceReferenceElneTra {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class rejectOrderRequest1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.garlenor.pl/ws/schema/s4h", Order=0)]
        public RalvoLia.ServiceReferenceElneTra.rejectOrderRequest rejectOrderRequest;
        
        public rejectOrderRequest1() {
        }
        
        public rejectOrderRequest1(RalvoLia.ServiceReferenceElneTra.rejectOrderRequest rejectOrderRequest) {
            this.rejectOrderRequest = rejectOrderRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class S4HPortClient : System.ServiceModel.ClientBase<RalvoLia.ServiceReferenceElneTra.S4HPort>, RalvoLia.ServiceReferenceElneTra.S4HPort {
        
        public S4HPortClient() {
        }
        
        public S4HPortClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public S4HPortClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public S4HPortClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public S4HPortClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }


        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RalvoLia.ServiceReferenceElneTra.purchaseOrdersResponse1 RalvoLia.ServiceReferenceElneTra.S4HPort.purchaseOrders(RalvoLia.ServiceReferenceElneTra.purchaseOrdersRequest1 request) {
            return base.Channel.purchaseOrders(request);
        }
        
        public RalvoLia.ServiceReferenceElneTra.purchaseOrdersResponse purchaseOrders(RalvoLia.ServiceReferenceElneTra.purchaseOrdersRequest purchaseOrdersRequest) {
            RalvoLia.ServiceReferenceElneTra.purchaseOrdersRequest1 inValue = new RalvoLia.ServiceReferenceElneTra.purchaseOrdersRequest1();
            inValue.purchaseOrdersRequest = purchaseOrdersRequest;
            RalvoLia.ServiceReferenceElneTra.purchaseOrdersResponse1 retVal = ((RalvoLia.ServiceReferenceElneTra.S4HPort)(this)).purchaseOrders(inValue);
            return retVal.purchaseOrdersResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void RalvoLia.ServiceReferenceElneTra.S4HPort.confirmOrder(RalvoLia.ServiceReferenceElneTra.confirmOrderRequest1 request) {
            base.Channel.confirmOrder(request);
        }
        
        public void confirmOrder(RalvoLia.ServiceReferenceElneTra.confirmOrderRequest confirmOrderRequest) {
            RalvoLia.ServiceReferenceElneTra.confirmOrderRequest1 inValue = new RalvoLia.ServiceReferenceElneTra.confirmOrderRequest1();
            inValue.confirmOrderRequest = confirmOrderRequest;
            ((RalvoLia.ServiceReferenceElneTra.S4HPort)(this)).confirmOrder(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void RalvoLia.ServiceReferenceElneTra.S4HPort.rejectOrder(RalvoLia.ServiceReferenceElneTra.rejectOrderRequest1 request) {
            base.Channel.rejectOrder(request);
        }
        
        public void rejectOrder(RalvoLia.ServiceReferenceElneTra.rejectOrderRequest rejectOrderRequest) {
            RalvoLia.ServiceReferenceElneTra.rejectOrderRequest1 inValue = new RalvoLia.ServiceReferenceElneTra.rejectOrderRequest1();
            inValue.rejectOrderRequest = rejectOrderRequest;
            ((RalvoLia.ServiceReferenceElneTra.S4HPort)(this)).rejectOrder(inValue);
        }
    }
}
