/*
 * Declares the managed view of a COM automation server and two handler delegates, so .NET code can
 * call the server through an ordinary interface. No member has a managed body: the runtime's COM
 * interop layer marshals each call to the COM object and converts strings, booleans and dates on
 * the way. Most data travels as XML text in BSTR strings. The Get*Xml methods return it, the Add
 * and Update methods accept it, and int IDs select single records, except users, which are picked
 * by a GUID string. The delegates describe the shape of two callbacks: one carries a new state
 * value and one carries the fields of a new record.
 */
namespace PRMaster {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;


    /// <summary>
    /// ComImport means the runtime supplies no implementation and instead queries the COM object
    /// for the interface whose IID is in the Guid attribute. If that GUID differs from the
    /// server's, casting the COM object to this interface throws InvalidCastException. With no
    /// InterfaceType attribute the interface is treated as dual, so early-bound calls go through
    /// vtable slots taken from declaration order. Reordering, inserting or removing members shifts
    /// every later slot and sends calls to the wrong server method. Declaration order is
    /// deliberately not DispId order, for example 0xda follows 0xff, so do not sort members by
    /// DispId.
    /// </summary>
    [ComImport]
    [TypeLibType((short)0x1040)]
    [Guid("B891CFB0-E382-4831-83BA-70F7C47460A6")]
    public interface IPRMasterAutomation
    {
        /// <summary>
        /// Every member carries these InternalCall and Runtime flags, which mark the body as
        /// supplied by interop. Without PreserveSig, a failing HRESULT from the server is thrown as
        /// an exception, and the declared return value is the method's out-retval. A returned BSTR
        /// is copied into a managed string and then released by the marshaller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xc9)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPRMasterVersion();

        /// <summary>
        /// In COM interfaces a bool return marshals by default as VARIANT_BOOL. Both strings are
        /// [In] only, so the server's changes to them never flow back to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xca)]
        bool Login([In, MarshalAs(UnmanagedType.BStr)] string @operator, [In, MarshalAs(UnmanagedType.BStr)] string password);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xcb)]
        void Logout();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xcc)]
        void CreateNewConfig();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xcd)]
        void ImportFromXmlFile([In, MarshalAs(UnmanagedType.BStr)] string fileName, [In] FileTypesEnum fileType);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xce)]
        void ExportToXmlFile([In, MarshalAs(UnmanagedType.BStr)] string fileName, [In] FileTypesEnum fileType);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xcf)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGroupsXml();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xd0)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGroupXml([In] int groupID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xd1)]
        int AddNewGroup([In, MarshalAs(UnmanagedType.BStr)] string xml);

        /// <summary>
        /// 210 written in decimal is 0xd2, which fills the gap between 0xd1 and 0xd3. The decimal
        /// values elsewhere (220, 230, 240, 250) fill their hex neighbours' gaps in the same way.
        /// Each DispId must stay unique and match the server, because late-bound IDispatch calls
        /// find methods by this number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(210)]
        void UpdateGroup([In] int groupID, [In, MarshalAs(UnmanagedType.BStr)] string xml);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xd3)]
        void DeleteGroup([In] int groupID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xd4)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUsersXml();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xd5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUserXml([In, MarshalAs(UnmanagedType.BStr)] string userGUID);

        /// <summary>
        /// This member returns two results: a string through retval and an int through the [Out]
        /// parameter. Because userID is [Out] only, nothing is sent in it, and the caller's prior
        /// value is overwritten on success.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xd6)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string AddNewUser([In] UserTypesEnum userType, [In, MarshalAs(UnmanagedType.BStr)] string xml, [Out] out int userID);

        /// <summary>
        /// Users are addressed by GUID string here and in GetUserXml, DeleteUser and the
        /// SendUserConfig calls, even though AddNewUser also hands back an int ID.
        /// </summary>
        [DispId(0xd7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void UpdateUser([In, MarshalAs(UnmanagedType.BStr)] string userGUID, [In, MarshalAs(UnmanagedType.BStr)] string xml);

        [DispId(0xd8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DeleteUser([In, MarshalAs(UnmanagedType.BStr)] string userGUID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xd9)]
        void DeleteAllUsers();

        /// <summary>
        /// DispIds jump from 0xd9 to 0xde at this point. The skipped values 0xda to 0xdd belong to
        /// members declared further down (ExecuteSelectSQL, ExecuteChangeSQL,
        /// SendUserConfigToSystem, GetEventsHistoryXml).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xde)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSchedulesXml();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xdf)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetScheduleXml([In] int scheduleID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xe0)]
        int AddNewSchedule([In] ScheduleTypesEnum scheduleType, [In, MarshalAs(UnmanagedType.BStr)] string xml);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xe1)]
        void UpdateSchedule([In] int scheduleID, [In, MarshalAs(UnmanagedType.BStr)] string xml);

        [DispId(0xe2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DeleteSchedule([In] int scheduleID);

        [DispId(0xe3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetZonesXml();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xe4)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetZoneXml([In] int zoneID);

        [DispId(0xe5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int AddNewZone([In, MarshalAs(UnmanagedType.BStr)] string xml);

        [DispId(230)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void UpdateZone([In] int zoneID, [In, MarshalAs(UnmanagedType.BStr)] string xml);

        [DispId(0xe7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DeleteZone([In] int zoneID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xe8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetNetworksXml();

        [DispId(0xe9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetNetworkXml([In] int networkID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xea)]
        int AddNewNetwork([In, MarshalAs(UnmanagedType.BStr)] string xml);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xeb)]
        void UpdateNetwork([In] int networkID, [In, MarshalAs(UnmanagedType.BStr)] string xml);

        [DispId(0xec)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DeleteNetwork([In] int networkID);

        /// <summary>
        /// The send methods for network, controller, system and user all take the same
        /// EventsBuffersAction value and return a BSTR result.
        /// </summary>
        [DispId(0xed)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string SendConfigToNetwork([In] int networkID, [In] EventsBuffersAction bufferAction);

        [DispId(0xee)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string GetControllersXml();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xef)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetControllerXml([In] int controllerID);

        /// <summary>
        /// 0xf0 is skipped here because EncodeString near the end uses it (written as 240). DispId
        /// 0xf3 likewise belongs to SendConfigToSystem, declared later.
        /// </summary>
        [DispId(0xf1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void UpdateController([In] int controllerID, [In, MarshalAs(UnmanagedType.BStr)] string xml);

        [DispId(0xf2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DeleteController([In] int controllerID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xf4)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string SendConfigToController([In] int controllerID, [In] EventsBuffersAction bufferAction);

        /// <summary>
        /// DateTime arguments on a COM interface marshal by default as OLE Automation DATE values,
        /// so both bounds are converted before they reach the server.
        /// </summary>
        [DispId(0xf5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string GetEventsHistoryPeriodXml([In] DateTime fromDate, [In] DateTime toDate);

        [DispId(0xf6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ExecuteControllerCommand([In] ControllerCommandsEnum command, [In] int controllerID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xf7)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ExecuteZoneCommand([In] ZoneCommandsEnum command, [In] int zoneID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xf8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ExecuteSystemCommand([In] SystemCommandsEnum command);

        /// <summary>
        /// The ZIP password goes across as a plain BSTR, exactly like the file name.
        /// </summary>
        [DispId(0xf9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ImportFromZIPFile([In, MarshalAs(UnmanagedType.BStr)] string fileName, [In, MarshalAs(UnmanagedType.BStr)] string zipPassword);

        /// <summary>
        /// The two bool flags marshal as VARIANT_BOOL. Each flag independently decides whether one
        /// kind of content is included in the archive.
        /// </summary>
        [DispId(250)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ExportToZIPFile([In, MarshalAs(UnmanagedType.BStr)] string fileName, [In] bool includeConfigurationFile, [In] bool includeEventsHistoryFile, [In, MarshalAs(UnmanagedType.BStr)] string zipPassword);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xfc)]
        void StartMonitoring();

        [DispId(0xfd)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void StopMonitoring();

        /// <summary>
        /// This returns the same enum type that the state-change delegate below receives, so a
        /// polled value and a notified value can be compared directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xfe)]
        PRMasterStateEnum GetPRMasterState();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xff)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDBTableXml([In] DBTableNamesEnum tableName, [In, MarshalAs(UnmanagedType.BStr)] string filter);

        /// <summary>
        /// The SQL text goes to the server unchanged, and the result comes back as a single string.
        /// </summary>
        [DispId(0xda)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string ExecuteSelectSQL([In, MarshalAs(UnmanagedType.BStr)] string sql);

        /// <summary>
        /// This has no return value. ExecuteChangeSQL2 further down takes the same kind of input
        /// and returns an int instead.
        /// </summary>
        [DispId(0xdb)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ExecuteChangeSQL([In, MarshalAs(UnmanagedType.BStr)] string sql);

        [DispId(220)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string SendUserConfigToSystem([In, MarshalAs(UnmanagedType.BStr)] string userGUID, [In] EventsBuffersAction bufferAction);

        [DispId(0xdd)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetEventsHistoryXml([In, MarshalAs(UnmanagedType.BStr)] string filter);

        [DispId(0xf3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string SendConfigToSystem([In] EventsBuffersAction bufferAction);

        [DispId(240)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string EncodeString([In, MarshalAs(UnmanagedType.BStr)] string str);

        /// <summary>
        /// The reading started here is keyed by a controller ID, but StopReadingCardCode takes no
        /// argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0xfb)]
        void StartReadingCardCode([In] int controllerID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x100)]
        void StopReadingCardCode();

        /// <summary>
        /// This member was added at the end with DispId 0x101 and occupies the final vtable slots
        /// together with SendUserConfigToController. New members therefore belong after these, not
        /// in the middle.
        /// </summary>
        [DispId(0x101)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ExecuteChangeSQL2([In, MarshalAs(UnmanagedType.BStr)] string sql);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(0x102)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string SendUserConfigToController([In, MarshalAs(UnmanagedType.BStr)] string userGUID, [In] int controllerID, [In] EventsBuffersAction bufferAction);
    }

    /// <summary>
    /// ComVisible(false) keeps this delegate out of any exported type library, so it exists only
    /// for managed subscribers. Its single argument uses the same enum that GetPRMasterState
    /// returns.
    /// </summary>
    [ComVisible(false)]
    public delegate void IPRMasterAutomationEvents_OnChangePRMasterStateEventHandler([In] PRMasterStateEnum state);

    /// <summary>
    /// All eight arguments are [In]. The two DateTime values arrive as separate date and time
    /// parameters and are converted from DATE. The GUID string ECUserGUID accompanies the int
    /// ECUserID, matching the two ways users are identified in the interface above.
    /// </summary>
    [ComVisible(false)]
    public delegate void IPRMasterAutomationEvents_OnEventsCacheTableNewRecordEventHandler([In] int ECID, [In] DateTime ECDate, [In] DateTime ECTime, [In] int ECCode, [In] int ECUserID, [In, MarshalAs(UnmanagedType.BStr)] string ECUserGUID, [In] int ECReaderID, [In] int ECDoorType);
}
