// 
// Message and data types of the S4HPort contract, in the form svcutil gives them. The service's
// schema (http://www.garlenor.pl/ws/schema/s4h) is not in the tree: the members are those the
// contract names (order with its delivery and payment type, items, promotions) and the ids the
// operations need.
// 

namespace RalvoLia.ServiceReferenceElneTra
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.garlenor.pl/ws/schema/s4h")]
    public partial class order
    {
        
        private string idField;
        
        private System.DateTime dateField;
        
        private orderDeliveryType deliveryTypeField;
        
        private orderPaymentType paymentTypeField;
        
        private item[] itemField;
        
        private promotion[] promotionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string id
        {
            get { return this.idField; }
            set { this.idField = value; }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime date
        {
            get { return this.dateField; }
            set { this.dateField = value; }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public orderDeliveryType deliveryType
        {
            get { return this.deliveryTypeField; }
            set { this.deliveryTypeField = value; }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public orderPaymentType paymentType
        {
            get { return this.paymentTypeField; }
            set { this.paymentTypeField = value; }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("item", Order=4)]
        public item[] item
        {
            get { return this.itemField; }
            set { this.itemField = value; }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("promotion", Order=5)]
        public promotion[] promotion
        {
            get { return this.promotionField; }
            set { this.promotionField = value; }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.garlenor.pl/ws/schema/s4h")]
    public partial class item
    {
        
        private string idField;
        
        private string nameField;
        
        private decimal quantityField;
        
        private decimal priceField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string id
        {
            get { return this.idField; }
            set { this.idField = value; }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string name
        {
            get { return this.nameField; }
            set { this.nameField = value; }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal quantity
        {
            get { return this.quantityField; }
            set { this.quantityField = value; }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public decimal price
        {
            get { return this.priceField; }
            set { this.priceField = value; }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.garlenor.pl/ws/schema/s4h")]
    public partial class promotion
    {
        
        private string idField;
        
        private string nameField;
        
        private decimal valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string id
        {
            get { return this.idField; }
            set { this.idField = value; }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string name
        {
            get { return this.nameField; }
            set { this.nameField = value; }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal value
        {
            get { return this.valueField; }
            set { this.valueField = value; }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.garlenor.pl/ws/schema/s4h")]
    public partial class purchaseOrdersRequest
    {
        
        private string restaurantIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string restaurantId
        {
            get { return this.restaurantIdField; }
            set { this.restaurantIdField = value; }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.garlenor.pl/ws/schema/s4h")]
    public partial class purchaseOrdersResponse
    {
        
        private order[] orderField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("order", Order=0)]
        public order[] order
        {
            get { return this.orderField; }
            set { this.orderField = value; }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.garlenor.pl/ws/schema/s4h")]
    public partial class confirmOrderRequest
    {
        
        private order[] orderField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("order", Order=0)]
        public order[] order
        {
            get { return this.orderField; }
            set { this.orderField = value; }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2612.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.garlenor.pl/ws/schema/s4h")]
    public partial class rejectOrderRequest
    {
        
        private string orderIdField;
        
        private string reasonField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string orderId
        {
            get { return this.orderIdField; }
            set { this.orderIdField = value; }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string reason
        {
            get { return this.reasonField; }
            set { this.reasonField = value; }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class purchaseOrdersRequest1
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.garlenor.pl/ws/schema/s4h", Order=0)]
        public RalvoLia.ServiceReferenceElneTra.purchaseOrdersRequest purchaseOrdersRequest;
        
        public purchaseOrdersRequest1()
        {
        }
        
        public purchaseOrdersRequest1(RalvoLia.ServiceReferenceElneTra.purchaseOrdersRequest purchaseOrdersRequest)
        {
            this.purchaseOrdersRequest = purchaseOrdersRequest;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class purchaseOrdersResponse1
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.garlenor.pl/ws/schema/s4h", Order=0)]
        public RalvoLia.ServiceReferenceElneTra.purchaseOrdersResponse purchaseOrdersResponse;
        
        public purchaseOrdersResponse1()
        {
        }
        
        public purchaseOrdersResponse1(RalvoLia.ServiceReferenceElneTra.purchaseOrdersResponse purchaseOrdersResponse)
        {
            this.purchaseOrdersResponse = purchaseOrdersResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class confirmOrderRequest1
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.garlenor.pl/ws/schema/s4h", Order=0)]
        public RalvoLia.ServiceReferenceElneTra.confirmOrderRequest confirmOrderRequest;
        
        public confirmOrderRequest1()
        {
        }
        
        public confirmOrderRequest1(RalvoLia.ServiceReferenceElneTra.confirmOrderRequest confirmOrderRequest)
        {
            this.confirmOrderRequest = confirmOrderRequest;
        }
    }
}
