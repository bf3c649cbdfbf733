/*
 * Declares the COM interop types for the PRMaster automation server. PRMasterAutomation joins the
 * command interface with the event side, so one object created through the coclass both takes
 * calls and raises events. The server calls back through the IDispatch interface
 * IPRMasterAutomationEvents with four callbacks, and the two delegates give handlers the
 * signatures of the monitoring and card-read callbacks.
 */
namespace PRMaster
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// CoClass interface of the automation server: what callers cast the created object to.
    /// </summary>
    [ComImport]
    [Guid("B891CFB0-E382-4831-83BA-70F7C47460A6")]
    [CoClass(typeof(PRMasterAutomationClass))]
    public interface PRMasterAutomation : IPRMasterAutomation, IPRMasterAutomationEvents_Event
    {
    }

    /// <summary>
    /// Outgoing dispinterface of the server; IPRMasterAutomationEvents_SinkHelper implements it.
    /// Its IID is the one IPRMasterAutomationEvents_EventProvider.Init() asks the connection point for.
    /// </summary>
    [ComImport]
    [Guid("C8F10660-C440-43AD-9E05-09F914A4F483")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType((short)0x1000)]
    public interface IPRMasterAutomationEvents
    {
        /// <summary>
        /// Parameter order and types must stay as the server sends them, because an IDispatch
        /// callback is matched by position; the strings arrive as BSTRs.
        /// </summary>
        void OnMonitoringEvent(DateTime EventTime, DateTime EvReceiveTime, int ControllerAddress, int ControllerSN, int RDrvAddr,
            int ALogicProgNo, int DevAType, int DevAddr, int EventName, [MarshalAs(UnmanagedType.BStr)] string DevName,
            [MarshalAs(UnmanagedType.BStr)] string KeyName, [MarshalAs(UnmanagedType.BStr)] string UserSurname,
            [MarshalAs(UnmanagedType.BStr)] string UserForename, [MarshalAs(UnmanagedType.BStr)] string UserParent,
            [MarshalAs(UnmanagedType.BStr)] string CardNo, [MarshalAs(UnmanagedType.BStr)] string Rest);

        void OnChangePRMasterState(PRMasterStateEnum NewState);

        void OnEventsCacheTableNewRecord(int TimeTurn, DateTime EventTime, DateTime EvReceiveTime, int Address, int EventName,
            [MarshalAs(UnmanagedType.BStr)] string Rest, int IsProcessed, int Result);

        void OnReadCardCode([MarshalAs(UnmanagedType.BStr)] string CardCode);
    }

    /// <summary>
    /// Event side of the coclass; IPRMasterAutomationEvents_EventProvider carries its add_/remove_ methods.
    /// </summary>
    [ComEventInterface(typeof(IPRMasterAutomationEvents), typeof(IPRMasterAutomationEvents_EventProvider))]
    [TypeLibType((short)0x10)]
    [ComVisible(false)]
    public interface IPRMasterAutomationEvents_Event
    {
    }

    /// <summary>
    /// Repeats the parameters of OnMonitoringEvent in the same order, so a handler receives each
    /// value the server passed.
    /// </summary>
    public delegate void IPRMasterAutomationEvents_OnMonitoringEventEventHandler(DateTime EventTime, DateTime EvReceiveTime,
        int ControllerAddress, int ControllerSN, int RDrvAddr, int ALogicProgNo, int DevAType, int DevAddr, int EventName,
        string DevName, string KeyName, string UserSurname, string UserForename, string UserParent, string CardNo, string Rest);

    /// <summary>
    /// Takes the single card-code string of OnReadCardCode, marked input-only.
    /// </summary>
    public delegate void IPRMasterAutomationEvents_OnReadCardCodeEventHandler([In, MarshalAs(UnmanagedType.BStr)] string CardCode);
}
