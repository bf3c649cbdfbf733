namespace SolviDex.YieldPlanet {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="XmlServices", ConfigurationName="YieldPlanet.ChannelManagerSoap")]
    public interface ChannelManagerSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="XmlServices/CheckAvailability", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CheckAvailabilityResponse CheckAvailability(CheckAvailabilityRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="XmlServices/GetModifiedRates", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetModifiedRatesResponse GetModifiedRates(GetModifiedRatesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="XmlServices/GetProperties", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetPropertiesResponse GetProperties(GetPropertiesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="XmlServices/GetRateInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetRateInfoResponse GetRateInfo(GetRateInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="XmlServices/GetSupplements", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetSupplementsResponse GetSupplements(GetSupplementsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="XmlServices/IncreaseRate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        IncreaseRateResponse IncreaseRate(IncreaseRateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="XmlServices/IncreaseRateForSingleDateRange", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        IncreaseRateForSingleDateRangeResponse IncreaseRateForSingleDateRange(IncreaseRateForSingleDateRangeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="XmlServices/InsertOrder", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        InsertOrderResponse InsertOrder(InsertOrderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="XmlServices/CancelOrder", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CancelOrderResponse CancelOrder(CancelOrderRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="XmlServices/ManageHotel", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ManageHotelResponse ManageHotel(ManageHotelRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="XmlServices/ManageHotelRatePlan", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ManageHotelRatePlanResponse ManageHotelRatePlan(ManageHotelRatePlanRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="XmlServices/ManageHotelRoom", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ManageHotelRoomResponse ManageHotelRoom(ManageHotelRoomRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="XmlServices/GetAPIVersion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetAPIVersion();
        
        [System.ServiceModel.OperationContractAttribute(Action="XmlServices/GetPartners", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetPartnersResponse GetPartners(GetPartnersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="XmlServices/GetOrders", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetOrdersResponse GetOrders(GetOrdersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="XmlServices/GetRatePlans", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetRatePlansResponse GetRatePlans(GetRatePlansRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="XmlServices/GetRooms", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetRoomsResponse GetRooms(GetRoomsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="XmlServices/SetRate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetRateResponse SetRate(SetRateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="XmlServices/SetMultipleRates", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetMultipleRatesResponse SetMultipleRates(SetMultipleRatesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="XmlServices/GetMultipleRatesRequestState", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetMultipleRatesRequestStateResponse GetMultipleRatesRequestState(GetMultipleRatesRequestStateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="XmlServices/SetRateForSingleDateRange", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetRateForSingleDateRangeResponse SetRateForSingleDateRange(SetRateForSingleDateRangeRequest request);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="XmlServices")]
    public enum IncreasePriceUnit {
        
        ByPercent,
        
        ByAmount,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="XmlServices")]
    public enum MealType {
        
        None,
        
        Breakfast,
        
        HalfBoard,
        
        FullBoard,
        
        AllInclusive,
        
        Unspecified,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="XmlServices")]
    public enum OperationType {
        
        Insert,
        
        Update,
        
        Delete,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="XmlServices")]
    public enum OrderStatus {
        
        NotGuaranted,
        
        Submitted,
        
        Confirmed,
        
        Cancelled,
        
        CustomChargeFailed,
        
        Modified,
        
        Avans,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="XmlServices")]
    public enum PaymentType {
        
        Unspecified,
        
        DirectPayment,
        
        Prepayment,
        
        PartPayment,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="XmlServices")]
    public enum RateUnitProcessState {
        
        Pending,
        
        Processing,
        
        Completed,
        
        PriceEqual,
        
        NotFound,
        
        Failed,
        
        AllotmentSpecific,
    }
}
