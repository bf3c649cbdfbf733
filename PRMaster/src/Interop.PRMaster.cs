/*
 * Declares a managed view of a COM automation class, plus the enumerations its methods take or
 * return, so .NET code can create the COM object and call it through the runtime's COM interop.
 * Creating PRMasterAutomationClass activates the COM class identified by its Guid. Each extern
 * method has no managed body: the runtime forwards the call to the COM object and marshals strings
 * as BSTRs. Most methods move data as XML strings keyed by an int ID or, for users, a GUID string,
 * while the enums carry fixed numeric codes that reach the COM side unchanged. Events raised by
 * the COM object reach managed handlers through the event interface the class implements.
 */
namespace PRMaster
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;


    /// <summary>
    /// ComImport with FCanCreate means that new PRMasterAutomationClass() creates the COM object
    /// registered under this class Guid rather than running managed code. ClassInterfaceType.None
    /// gives the class no interface of its own, so callers reach it through the three interfaces it
    /// implements. The ComSourceInterfaces string is a null-separated list of source interface
    /// names ended by a double null, and here it names one event interface. Changing the Guid or
    /// that name breaks activation or event hookup.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("51DF19CC-6DC3-4E59-B198-F9F499ACE047")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("PRMaster.IPRMasterAutomationEvents\0\0")]
    [ComImport]
    public class PRMasterAutomationClass : IPRMasterAutomation, PRMasterAutomation, IPRMasterAutomationEvents_Event
    {
        /// <summary>
        /// Each DispId identifies its member to late-bound IDispatch callers and must match the
        /// type library. Across the class the IDs cover 201 through 258 with none missing, which
        /// makes 58 members. They are declared out of numeric order, for example 218 to 221 come
        /// after 255, and a DispId lookup does not depend on where a member is declared.
        /// </summary>
        [DispId(201)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetPRMasterVersion();
        /// <summary>
        /// InternalCall with MethodCodeType.Runtime marks the body as supplied by the runtime,
        /// which forwards the call to the COM object; every method in the class carries this same
        /// pair. Both string arguments are marshaled as BSTRs, so a null string arrives as a null
        /// BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(202)]
        public virtual extern bool Login([MarshalAs(UnmanagedType.BStr), In] string @operator, [MarshalAs(UnmanagedType.BStr), In] string password);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(203)]
        public virtual extern void Logout();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(204)]
        public virtual extern void CreateNewConfig();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(205)]
        public virtual extern void ImportFromXmlFile([MarshalAs(UnmanagedType.BStr), In] string fileName, [In] FileTypesEnum fileType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(206)]
        public virtual extern void ExportToXmlFile([MarshalAs(UnmanagedType.BStr), In] string fileName, [In] FileTypesEnum fileType);
        /// <summary>
        /// Read methods like this one return the COM side's data as a single BSTR of XML for the
        /// caller to parse; the structure of that XML is set by the COM object, not by this
        /// declaration.
        /// </summary>
        [DispId(207)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string GetGroupsXml();
        [DispId(208)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string GetGroupXml([In] int groupID);
        /// <summary>
        /// Add methods take the new item's XML and return its int ID. That ID is the key passed to
        /// the matching Get, Update and Delete methods; for example, the value AddNewGroup returns
        /// is the groupID for UpdateGroup and DeleteGroup.
        /// </summary>
        [DispId(209)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int AddNewGroup([MarshalAs(UnmanagedType.BStr), In] string xml);
        [DispId(210)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void UpdateGroup([In] int groupID, [MarshalAs(UnmanagedType.BStr), In] string xml);
        [DispId(211)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DeleteGroup([In] int groupID);
        [DispId(212)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetUsersXml();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(213)]
        public virtual extern string GetUserXml([MarshalAs(UnmanagedType.BStr), In] string userGUID);
        /// <summary>
        /// Unlike the other Add methods, this one returns the new user's int ID through the out
        /// parameter, and its return value is a string. GetUserXml, UpdateUser and DeleteUser
        /// address users by a GUID string, not by that int.
        /// </summary>
        [DispId(214)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string AddNewUser([In] UserTypesEnum userType, [MarshalAs(UnmanagedType.BStr), In] string xml, out int userID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(215)]
        public virtual extern void UpdateUser([MarshalAs(UnmanagedType.BStr), In] string userGUID, [MarshalAs(UnmanagedType.BStr), In] string xml);
        [DispId(216)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DeleteUser([MarshalAs(UnmanagedType.BStr), In] string userGUID);
        [DispId(217)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DeleteAllUsers();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(222)]
        public virtual extern string GetSchedulesXml();
        [DispId(223)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string GetScheduleXml([In] int scheduleID);
        /// <summary>
        /// AddNewSchedule is the only Add method that also takes a type, one of the
        /// ScheduleTypesEnum codes 0 to 4 declared below.
        /// </summary>
        [DispId(224)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int AddNewSchedule([In] ScheduleTypesEnum scheduleType, [MarshalAs(UnmanagedType.BStr), In] string xml);
        [DispId(225)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void UpdateSchedule([In] int scheduleID, [MarshalAs(UnmanagedType.BStr), In] string xml);
        [DispId(226)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DeleteSchedule([In] int scheduleID);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(227)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string GetZonesXml();
        [DispId(228)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string GetZoneXml([In] int zoneID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(229)]
        public virtual extern int AddNewZone([MarshalAs(UnmanagedType.BStr), In] string xml);
        [DispId(230)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void UpdateZone([In] int zoneID, [MarshalAs(UnmanagedType.BStr), In] string xml);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(231)]
        public virtual extern void DeleteZone([In] int zoneID);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(232)]
        public virtual extern string GetNetworksXml();
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(233)]
        public virtual extern string GetNetworkXml([In] int networkID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(234)]
        public virtual extern int AddNewNetwork([MarshalAs(UnmanagedType.BStr), In] string xml);
        [DispId(235)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void UpdateNetwork([In] int networkID, [MarshalAs(UnmanagedType.BStr), In] string xml);
        [DispId(236)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DeleteNetwork([In] int networkID);
        /// <summary>
        /// The Send methods take an EventsBuffersAction and return a BSTR result from the COM side.
        /// SendConfigToSystem, SendConfigToController, SendUserConfigToSystem and
        /// SendUserConfigToController follow the same pattern for different targets.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(237)]
        public virtual extern string SendConfigToNetwork([In] int networkID, [In] EventsBuffersAction bufferAction);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(238)]
        public virtual extern string GetControllersXml();
        [DispId(239)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string GetControllerXml([In] int controllerID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(241)]
        public virtual extern void UpdateController([In] int controllerID, [MarshalAs(UnmanagedType.BStr), In] string xml);
        [DispId(242)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DeleteController([In] int controllerID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(244)]
        public virtual extern string SendConfigToController([In] int controllerID, [In] EventsBuffersAction bufferAction);
        /// <summary>
        /// DateTime arguments are marshaled by default as COM DATE values, which carry no
        /// DateTimeKind, so the Kind of fromDate and toDate does not cross the boundary.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(245)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string GetEventsHistoryPeriodXml([In] DateTime fromDate, [In] DateTime toDate);
        [DispId(246)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string ExecuteControllerCommand([In] ControllerCommandsEnum command, [In] int controllerID);
        /// <summary>
        /// Commands cross only as their numeric enum value. For example,
        /// ZoneCommandsEnum.ZoneSwitchToARM sends 144 along with the zoneID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(247)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ExecuteZoneCommand([In] ZoneCommandsEnum command, [In] int zoneID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(248)]
        public virtual extern string ExecuteSystemCommand([In] SystemCommandsEnum command);
        [DispId(249)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ImportFromZIPFile([MarshalAs(UnmanagedType.BStr), In] string fileName, [MarshalAs(UnmanagedType.BStr), In] string zipPassword);
        /// <summary>
        /// The two bools choose what goes into the archive, and the password is passed as a BSTR
        /// like the file name. ImportFromZIPFile at DispId 249 takes a file name and password but
        /// no bools.
        /// </summary>
        [DispId(250)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ExportToZIPFile([MarshalAs(UnmanagedType.BStr), In] string fileName, [In] bool includeConfigurationFile, [In] bool includeEventsHistoryFile, [MarshalAs(UnmanagedType.BStr), In] string zipPassword);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(252)]
        public virtual extern void StartMonitoring();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(253)]
        public virtual extern void StopMonitoring();
        /// <summary>
        /// The result is one of the PRMasterStateEnum codes 5000 to 5003 declared below, not a
        /// zero-based index.
        /// </summary>
        [DispId(254)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern PRMasterStateEnum GetPRMasterState();
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(255)]
        public virtual extern string GetDBTableXml([In] DBTableNamesEnum tableName, [MarshalAs(UnmanagedType.BStr), In] string filter);
        /// <summary>
        /// The SQL text goes to the COM object as given. This select variant returns its result as
        /// a BSTR, ExecuteChangeSQL returns nothing, and ExecuteChangeSQL2 returns an int.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(218)]
        public virtual extern string ExecuteSelectSQL([MarshalAs(UnmanagedType.BStr), In] string sql);
        [DispId(219)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ExecuteChangeSQL([MarshalAs(UnmanagedType.BStr), In] string sql);
        [DispId(220)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string SendUserConfigToSystem([MarshalAs(UnmanagedType.BStr), In] string userGUID, [In] EventsBuffersAction bufferAction);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(221)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string GetEventsHistoryXml([MarshalAs(UnmanagedType.BStr), In] string filter);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(243)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string SendConfigToSystem([In] EventsBuffersAction bufferAction);
        /// <summary>
        /// Returns a new BSTR produced by the COM side from str. The transformation is not defined
        /// in managed code.
        /// </summary>
        [DispId(240)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string EncodeString([MarshalAs(UnmanagedType.BStr), In] string str);
        /// <summary>
        /// Pairs with StopReadingCardCode at DispId 256, which takes no controller ID.
        /// </summary>
        [DispId(251)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StartReadingCardCode([In] int controllerID);
        [DispId(256)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StopReadingCardCode();
        /// <summary>
        /// Takes the same input as ExecuteChangeSQL at DispId 219 but returns an int, whose meaning
        /// the COM side defines.
        /// </summary>
        [DispId(257)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int ExecuteChangeSQL2([MarshalAs(UnmanagedType.BStr), In] string sql);
        /// <summary>
        /// Combines the two keying schemes used above, a user GUID string and a controller int ID,
        /// with the same EventsBuffersAction as the other Send methods.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(258)]
        public virtual extern string SendUserConfigToController([MarshalAs(UnmanagedType.BStr), In] string userGUID, [In] int controllerID, [In] EventsBuffersAction bufferAction);
    }

    /// <summary>
    /// Each enum's Guid ties it to its type-library definition. These state codes start at 5000, so
    /// default(PRMasterStateEnum) is 0, which matches no named member.
    /// </summary>
    [Guid("DA380461-F43C-494D-8B78-60FB7F4F1F73")]
    public enum PRMasterStateEnum
    {
        StateIdle = 5000,
        StateMonitoring = 5001,
        StateBusy = 5002,
        StateReadingCardCode = 5003
    }
    /// <summary>
    /// These values are passed to AddNewSchedule. default(ScheduleTypesEnum) is 0, which is
    /// GeneralPurposeSchedule, so a field that is never set selects that type.
    /// </summary>
    [Guid("13CA81A5-BDA5-4C75-BDBF-5B61E61A5593")]
    public enum ScheduleTypesEnum
    {
        GeneralPurposeSchedule = 0,
        TandAModeSchedule = 1,
        APBResetSchedule = 2,
        DoorModeSchedule = 3,
        IdentificationModeSchedule = 4
    }

    /// <summary>
    /// Each system command code is its zone counterpart plus 30. For example, ZoneSwitchToARM is
    /// 144 and SystemSwitchToARM is 174, and ZoneSetNormalMode is 148 while SystemSetNormalMode is
    /// 178.
    /// </summary>
    [Guid("C518239C-A231-4ABB-A7F2-210C8573873E")]
    public enum SystemCommandsEnum
    {
        SystemSwitchToDISARM = 173,
        SystemSwitchToARM = 174,
        /// <summary>
        /// The members are not in numeric order, but every value is explicit. Reordering them
        /// changes nothing, while renumbering one changes the code ExecuteSystemCommand sends.
        /// </summary>
        SystemSetNormalMode = 178,
        SystemSetUnlockMode = 175,
        SystemSetConditionalUnlockMode = 176,
        SystemSetBarriedMode = 177,
        /// <summary>
        /// SystemCancelAllAlarms (171) and SystemSetSystemClocks (150) have no counterpart in
        /// ZoneCommandsEnum.
        /// </summary>
        SystemCancelAllAlarms = 171,
        SystemSetSystemClocks = 150
    }

    /// <summary>
    /// User type codes go up in steps of 16 from 0 to 64. A value in between, such as 8, has no
    /// name, but it can still be cast to this enum and passed to AddNewUser.
    /// </summary>
    [Guid("99DA5D56-4E47-4EBA-B62D-4D9B47CBE00F")]
    public enum UserTypesEnum
    {
        Master = 0,
        SwitcherFull = 16,
        SwitcherLimited = 32,
        Normal = 48,
        Normal3999 = 64
    }

    /// <summary>
    /// These codes, 143 to 148, go to ExecuteZoneCommand with a zone ID. default(ZoneCommandsEnum)
    /// is 0, which is not a named command.
    /// </summary>
    [Guid("8952BD22-8DBC-4B4F-9505-C38A55023931")]
    public enum ZoneCommandsEnum
    {
        ZoneSwitchToDISARM = 143,
        ZoneSwitchToARM = 144,
        ZoneSetNormalMode = 148,
        ZoneSetUnlockMode = 145,
        ZoneSetConditionalUnlockMode = 146,
        ZoneSetBarriedMode = 147
    }
}
