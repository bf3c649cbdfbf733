/*
 * Relays events raised by a COM automation server to .NET code, and declares the numeric codes
 * used for controller commands, database tables, errors, event buffer actions and file types. The
 * sink class implements the events interface; each of its four methods checks its matching public
 * delegate field and, if one is set, calls it with the same arguments in the same order. Unset
 * delegates make the matching event a no-op, so a consumer can subscribe to any subset. The enums
 * carry explicit values and COM GUIDs, so the numbers, not the declaration order, define each
 * member.
 */
#pragma warning disable 1591

namespace PRMaster
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;


    /// <summary>
    /// Обработка событий в приложении <c>PRMaster Automation Server</c>
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IPRMasterAutomationEvents_SinkHelper : IPRMasterAutomationEvents
    {
        /// <summary>
        /// Идентификатор обработчика событий
        /// </summary>
        public int m_dwCookie;

        # region Делегаты

        /// <summary>
        /// Выполняется при возникновении контроллерного события
        /// </summary>
        public IPRMasterAutomationEvents_OnMonitoringEventEventHandler m_OnMonitoringEventDelegate;

        /// <summary>
        /// Выполняется при изменении состояния приложения
        /// </summary>
        public IPRMasterAutomationEvents_OnChangePRMasterStateEventHandler m_OnChangePRMasterStateDelegate;

        /// <summary>
        /// Выполняется при обновлении таблицы событий
        /// </summary>
        public IPRMasterAutomationEvents_OnEventsCacheTableNewRecordEventHandler m_OnEventsCacheTableNewRecordDelegate;

        /// <summary>
        /// Выполняется при сканировании карты доступа
        /// </summary>
        public IPRMasterAutomationEvents_OnReadCardCodeEventHandler m_OnReadCardCodeDelegate;

        # endregion


        /// <summary>
        /// Содержит обработку событий COM-объекта
        /// </summary>
        public void OnMonitoringEvent(System.DateTime EventTime, System.DateTime EvReceiveTime, int ControllerAddress,
            int ControllerSN, int RDrvAddr, int ALogicProgNo, int DevAType, int DevAddr, int EventName, string DevName, string KeyName,
            string UserSurname, string UserForename, string UserParent, string CardNo, string Rest)
        {
            // When no handler is assigned the event is dropped without error; otherwise all
            // sixteen arguments are forwarded unchanged, so the delegate's signature must keep
            // this exact parameter order.
            if (this.m_OnMonitoringEventDelegate != null)
                this.m_OnMonitoringEventDelegate(EventTime, EvReceiveTime, ControllerAddress, ControllerSN, RDrvAddr, ALogicProgNo,
                    DevAType, DevAddr, EventName, DevName, KeyName, UserSurname, UserForename, UserParent, CardNo, Rest);
        }

        /// <summary>
        /// Содержит обработку событий COM-объекта
        /// </summary>
        public void OnChangePRMasterState(PRMasterStateEnum NewState)
        {
            // The new state is passed through as the enum value received, with no filtering of
            // repeated or unchanged states.
            if (this.m_OnChangePRMasterStateDelegate != null)
                this.m_OnChangePRMasterStateDelegate(NewState);
        }

        /// <summary>
        /// Содержит обработку событий COM-объекта
        /// </summary>
        public void OnEventsCacheTableNewRecord(int TimeTurn, System.DateTime EventTime, System.DateTime EvReceiveTime,int Address,int EventName,string Rest,int IsProcessed,int Result)
        {
            // Forwards the eight cache-table record values unchanged; IsProcessed and Result
            // arrive as plain integers and are not interpreted here.
            if (this.m_OnEventsCacheTableNewRecordDelegate != null)
                this.m_OnEventsCacheTableNewRecordDelegate(TimeTurn,EventTime,EvReceiveTime,Address,EventName,Rest,IsProcessed,Result);
        }

        /// <summary>
        /// Содержит обработку событий COM-объекта
        /// </summary>
        public void OnReadCardCode(string CardCode)
        {
            // A null or empty card code is passed to the handler as is; this method does no
            // validation.
            if (this.m_OnReadCardCodeDelegate != null)
                this.m_OnReadCardCodeDelegate(CardCode);
        }

        /// <summary>
        /// The constructor is internal, so only code in the same assembly can create sinks; outside
        /// code can only assign the public delegate fields on an existing instance.
        /// </summary>
        internal IPRMasterAutomationEvents_SinkHelper()
        {
            // The cookie starts at zero and nothing in this class changes it afterwards; it stays
            // zero until code outside the class assigns it.
            this.m_dwCookie = 0;
            // Every delegate starts null, so a fresh sink ignores all four events until handlers
            // are assigned.
            this.m_OnMonitoringEventDelegate = null;
            this.m_OnChangePRMasterStateDelegate = null;
            this.m_OnEventsCacheTableNewRecordDelegate = null;
            this.m_OnReadCardCodeDelegate = null;
        }
    }

    /// <summary>
    /// Описывает команды контроллера
    /// </summary>
    [Guid("3FB711FC-795B-4029-89AB-97EE07C19041")]
    public enum ControllerCommandsEnum
    {
        /// <summary>
        /// Values run from 161 to 169 but are not declared in numeric order: the door mode codes
        /// are 165 to 168, and CheckDoorMode is 169. Changing a number changes the code every user
        /// of this enum sees.
        /// </summary>
        CancelControllerAlarm = 161,
        OpenDoor = 162,
        SwitchToDISARM = 163,
        SwitchToARM = 164,
        CheckDoorMode = 169,
        SetNormalMode = 168,
        SetUnlockMode = 165,
        SetConditionalUnlockMode = 166,
        SetBarriedMode = 167,
    }
    /// <summary>
    /// Содержит названия всех таблиц базы данных СКУД
    /// </summary>
    [Guid("91708643-BA5E-465B-B265-E739504DE5B2")]
    public enum DBTableNamesEnum
    {
        /// <summary>
        /// The values form a contiguous range from 0 to 30, one per table, so a table can also be
        /// identified by its integer index.
        /// </summary>
        APBZones = 0,
        Areas = 1,
        ARMZones = 2,
        Event_Names = 3,
        F7Readers = 4,
        FingerprintTemplates = 5,
        FunCards = 6,
        Groups = 7,
        GroupZoneSched = 8,
        Holidays = 9,
        Input_Functions = 10,
        Keyboard_Codes = 11,
        Output_Functions = 12,
        RdrsARMZone = 13,
        RdrsEnterToAPBZone = 14,
        RdrsExitFromAPBZone = 15,
        Reader_Types = 16,
        ReaderProgs = 17,
        Readers = 18,
        ReadersEnterToArea = 19,
        ReadersExitFromArea = 20,
        ReaderSwitchers = 21,
        Schedules = 22,
        Sections = 23,
        Time_Zones = 24,
        Transponder_Codes = 25,
        Users = 26,
        UsersOptions = 27,
        Zones = 28,
        Conditions = 29,
        EventsCache = 30
    }
    /// <summary>
    /// Описывает коды ошибок
    /// </summary>
    [Guid("8AB94832-7371-49E1-B82D-5E8EEFF1E2D8")]
    public enum ErrorCodesEnum
    {
        /// <summary>
        /// Error codes form a contiguous range from 200 to 212; an integer outside this range has
        /// no named member.
        /// </summary>
        FunctionNotImplementedJet = 200,
        PRMasterNotInIdleState = 201,
        PRMasterNotInMonitoringState = 202,
        PRMasterIsBusy = 203,
        NotLoggedIn = 204,
        InvalidXmlSyntax = 205,
        DatabaseUpdatingError = 206,
        UnexpectedError = 207,
        InvalidSQLSyntax = 208,
        SystemUpdatingError = 209,
        InvalidParamValue = 210,
        ExecutingCommandError = 211,
        PRMasterNotInReadingCardCodeState = 212,
    }
    /// <summary>
    /// Описывает действие с буфером событий
    /// </summary>
    [Guid("358A3AFD-1D41-4EE3-8635-54A5EA2DF35E")]
    public enum EventsBuffersAction
    {
        /// <summary>
        /// None is 0, the default value of the enum, so an unassigned field of this type means no
        /// buffer action.
        /// </summary>
        None = 0,
        ReadEvents = 1,
        ClearEvents = 2,
    }
    /// <summary>
    /// Описывает типы файлов
    /// </summary>
    [Guid("DAAEDC56-0A8E-41FA-BFE0-5B7DBCE65AE1")]
    public enum FileTypesEnum
    {
        /// <summary>
        /// File type codes start at 1000 rather than 0, so a default-initialised value (0) matches
        /// neither member.
        /// </summary>
        ConfigurationFile = 1000,
        EventsHistoryFile = 1001,
    }
}
