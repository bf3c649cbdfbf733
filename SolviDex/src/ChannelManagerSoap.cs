using System;


[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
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

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="XmlServices")]
public enum OperationType {
    
    Insert,
    
    Update,
    
    Delete,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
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

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="XmlServices")]
public enum PaymentType {
    
    Unspecified,
    
    DirectPayment,
    
    Prepayment,
    
    PartPayment,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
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
    
    PartiallySuccess,
    
    Ignored,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(Namespace="XmlServices", ConfigurationName="ChannelManagerSoap")]
public interface ChannelManagerSoap {
    
    [System.ServiceModel.OperationContractAttribute(Action="XmlServices/GetAPIVersion", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    string GetAPIVersion();
    
    [System.ServiceModel.OperationContractAttribute(Action="XmlServices/GetAPIVersion", ReplyAction="*")]
    System.Threading.Tasks.Task<string> GetAPIVersionAsync();
    
    // CODEGEN: Generating message contract since the operation GetPartners is neither RPC nor document wrapped.
    [System.ServiceModel.OperationContractAttribute(Action="XmlServices/GetPartners", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    GetPartnersResponse GetPartners(GetPartnersRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="XmlServices/GetPartners", ReplyAction="*")]
    System.Threading.Tasks.Task<GetPartnersResponse> GetPartnersAsync(GetPartnersRequest request);
    
    // CODEGEN: Generating message contract since the operation CheckAvailability is neither RPC nor document wrapped.
    [System.ServiceModel.OperationContractAttribute(Action="XmlServices/CheckAvailability", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    CheckAvailabilityResponse CheckAvailability(CheckAvailabilityRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="XmlServices/CheckAvailability", ReplyAction="*")]
    System.Threading.Tasks.Task<CheckAvailabilityResponse> CheckAvailabilityAsync(CheckAvailabilityRequest request);
    
    // CODEGEN: Generating message contract since the operation ConfirmOrders is neither RPC nor document wrapped.
    [System.ServiceModel.OperationContractAttribute(Action="XmlServices/ConfirmOrders", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    ConfirmOrdersResponse ConfirmOrders(ConfirmOrdersRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="XmlServices/ConfirmOrders", ReplyAction="*")]
    System.Threading.Tasks.Task<ConfirmOrdersResponse> ConfirmOrdersAsync(ConfirmOrdersRequest request);
    
    // CODEGEN: Generating message contract since the operation GetModifiedRates is neither RPC nor document wrapped.
    [System.ServiceModel.OperationContractAttribute(Action="XmlServices/GetModifiedRates", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    GetModifiedRatesResponse GetModifiedRates(GetModifiedRatesRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="XmlServices/GetModifiedRates", ReplyAction="*")]
    System.Threading.Tasks.Task<GetModifiedRatesResponse> GetModifiedRatesAsync(GetModifiedRatesRequest request);
    
    // CODEGEN: Generating message contract since the operation GetOrders is neither RPC nor document wrapped.
    [System.ServiceModel.OperationContractAttribute(Action="XmlServices/GetOrders", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    GetOrdersResponse GetOrders(GetOrdersRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="XmlServices/GetOrders", ReplyAction="*")]
    System.Threading.Tasks.Task<GetOrdersResponse> GetOrdersAsync(GetOrdersRequest request);
    
    // CODEGEN: Generating message contract since the operation GetProducts is neither RPC nor document wrapped.
    [System.ServiceModel.OperationContractAttribute(Action="XmlServices/GetProducts", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    GetProductsResponse GetProducts(GetProductsRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="XmlServices/GetProducts", ReplyAction="*")]
    System.Threading.Tasks.Task<GetProductsResponse> GetProductsAsync(GetProductsRequest request);
    
    // CODEGEN: Generating message contract since the operation GetProperties is neither RPC nor document wrapped.
    [System.ServiceModel.OperationContractAttribute(Action="XmlServices/GetProperties", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    GetPropertiesResponse GetProperties(GetPropertiesRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="XmlServices/GetProperties", ReplyAction="*")]
    System.Threading.Tasks.Task<GetPropertiesResponse> GetPropertiesAsync(GetPropertiesRequest request);
    
    // CODEGEN: Generating message contract since the operation GetRateInfo is neither RPC nor document wrapped.
    [System.ServiceModel.OperationContractAttribute(Action="XmlServices/GetRateInfo", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    GetRateInfoResponse GetRateInfo(GetRateInfoRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="XmlServices/GetRateInfo", ReplyAction="*")]
    System.Threading.Tasks.Task<GetRateInfoResponse> GetRateInfoAsync(GetRateInfoRequest request);
    
    // CODEGEN: Generating message contract since the operation GetRatePlans is neither RPC nor document wrapped.
    [System.ServiceModel.OperationContractAttribute(Action="XmlServices/GetRatePlans", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    GetRatePlansResponse GetRatePlans(GetRatePlansRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="XmlServices/GetRatePlans", ReplyAction="*")]
    System.Threading.Tasks.Task<GetRatePlansResponse> GetRatePlansAsync(GetRatePlansRequest request);
    
    // CODEGEN: Generating message contract since the operation GetRooms is neither RPC nor document wrapped.
    [System.ServiceModel.OperationContractAttribute(Action="XmlServices/GetRooms", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    GetRoomsResponse GetRooms(GetRoomsRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="XmlServices/GetRooms", ReplyAction="*")]
    System.Threading.Tasks.Task<GetRoomsResponse> GetRoomsAsync(GetRoomsRequest request);
    
    // CODEGEN: Generating message contract since the operation GetSupplements is neither RPC nor document wrapped.
    [System.ServiceModel.OperationContractAttribute(Action="XmlServices/GetSupplements", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    GetSupplementsResponse GetSupplements(GetSupplementsRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="XmlServices/GetSupplements", ReplyAction="*")]
    System.Threading.Tasks.Task<GetSupplementsResponse> GetSupplementsAsync(GetSupplementsRequest request);
    
    // CODEGEN: Generating message contract since the operation InsertOrder is neither RPC nor document wrapped.
    [System.ServiceModel.OperationContractAttribute(Action="XmlServices/InsertOrder", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    InsertOrderResponse InsertOrder(InsertOrderRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="XmlServices/InsertOrder", ReplyAction="*")]
    System.Threading.Tasks.Task<InsertOrderResponse> InsertOrderAsync(InsertOrderRequest request);
    
    // CODEGEN: Generating message contract since the operation CancelOrder is neither RPC nor document wrapped.
    [System.ServiceModel.OperationContractAttribute(Action="XmlServices/CancelOrder", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    CancelOrderResponse CancelOrder(CancelOrderRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="XmlServices/CancelOrder", ReplyAction="*")]
    System.Threading.Tasks.Task<CancelOrderResponse> CancelOrderAsync(CancelOrderRequest request);
    
    // CODEGEN: Generating message contract since the operation ManageHotel is neither RPC nor document wrapped.
    [System.ServiceModel.OperationContractAttribute(Action="XmlServices/ManageHotel", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    ManageHotelResponse ManageHotel(ManageHotelRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="XmlServices/ManageHotel", ReplyAction="*")]
    System.Threading.Tasks.Task<ManageHotelResponse> ManageHotelAsync(ManageHotelRequest request);
    
    // CODEGEN: Generating message contract since the operation ManageHotelRatePlan is neither RPC nor document wrapped.
    [System.ServiceModel.OperationContractAttribute(Action="XmlServices/ManageHotelRatePlan", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    ManageHotelRatePlanResponse ManageHotelRatePlan(ManageHotelRatePlanRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="XmlServices/ManageHotelRatePlan", ReplyAction="*")]
    System.Threading.Tasks.Task<ManageHotelRatePlanResponse> ManageHotelRatePlanAsync(ManageHotelRatePlanRequest request);
    
    // CODEGEN: Generating message contract since the operation ManageHotelRoom is neither RPC nor document wrapped.
    [System.ServiceModel.OperationContractAttribute(Action="XmlServices/ManageHotelRoom", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    ManageHotelRoomResponse ManageHotelRoom(ManageHotelRoomRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="XmlServices/ManageHotelRoom", ReplyAction="*")]
    System.Threading.Tasks.Task<ManageHotelRoomResponse> ManageHotelRoomAsync(ManageHotelRoomRequest request);
    
    // CODEGEN: Generating message contract since the operation SetMultipleOccupancyRates is neither RPC nor document wrapped.
    [System.ServiceModel.OperationContractAttribute(Action="XmlServices/SetMultipleOccupancyRates", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    SetMultipleOccupancyRatesResponse SetMultipleOccupancyRates(SetMultipleOccupancyRatesRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="XmlServices/SetMultipleOccupancyRates", ReplyAction="*")]
    System.Threading.Tasks.Task<SetMultipleOccupancyRatesResponse> SetMultipleOccupancyRatesAsync(SetMultipleOccupancyRatesRequest request);
    
    // CODEGEN: Generating message contract since the operation SetMultipleRates is neither RPC nor document wrapped.
    [System.ServiceModel.OperationContractAttribute(Action="XmlServices/SetMultipleRates", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    SetMultipleRatesResponse SetMultipleRates(SetMultipleRatesRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="XmlServices/SetMultipleRates", ReplyAction="*")]
    System.Threading.Tasks.Task<SetMultipleRatesResponse> SetMultipleRatesAsync(SetMultipleRatesRequest request);
    
    // CODEGEN: Generating message contract since the operation GetMultipleRatesRequestState is neither RPC nor document wrapped.
    [System.ServiceModel.OperationContractAttribute(Action="XmlServices/GetMultipleRatesRequestState", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    GetMultipleRatesRequestStateResponse GetMultipleRatesRequestState(GetMultipleRatesRequestStateRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="XmlServices/GetMultipleRatesRequestState", ReplyAction="*")]
    System.Threading.Tasks.Task<GetMultipleRatesRequestStateResponse> GetMultipleRatesRequestStateAsync(GetMultipleRatesRequestStateRequest request);
    
    // CODEGEN: Generating message contract since the operation SetOccupancyRates is neither RPC nor document wrapped.
    [System.ServiceModel.OperationContractAttribute(Action="XmlServices/SetOccupancyRates", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    SetOccupancyRatesResponse SetOccupancyRates(SetOccupancyRatesRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="XmlServices/SetOccupancyRates", ReplyAction="*")]
    System.Threading.Tasks.Task<SetOccupancyRatesResponse> SetOccupancyRatesAsync(SetOccupancyRatesRequest request);
    
    // CODEGEN: Generating message contract since the operation SetRate is neither RPC nor document wrapped.
    [System.ServiceModel.OperationContractAttribute(Action="XmlServices/SetRate", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    SetRateResponse SetRate(SetRateRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="XmlServices/SetRate", ReplyAction="*")]
    System.Threading.Tasks.Task<SetRateResponse> SetRateAsync(SetRateRequest request);
}
