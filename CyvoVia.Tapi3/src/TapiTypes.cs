/*
 * Wraps native TAPI 3 COM objects in managed classes and defines the enums and event-argument
 * types the rest of the library passes around. TapiBase holds the raw IUnknown pointer. Its
 * constructor registers the wrapper with TTapi, so TTapi can map a native pointer back to it
 * through Compare. Release unregisters the wrapper, releases the COM reference and clears the
 * pointer. TCall borrows an ITCallInfo interface only for the length of one query, and after
 * Release any member that goes through NativePointer throws ObjectDisposedException.
 */
using System;
using System.Diagnostics;
using CyvoVia.Tapi3.Native;

namespace CyvoVia.Tapi3
{
    /// <summary>
    /// TAPI 3 event groups; each value is the bit TTapi sets in its event filter.
    /// </summary>
    public enum TAPI_EVENT
    {
        /// <summary>
        /// Each value is a distinct single bit, so several groups combine with bitwise OR; e.g.
        /// TE_CALLNOTIFICATION | TE_CALLSTATE is 0x04 | 0x08 = 0x0C.
        /// </summary>
        TE_TAPIOBJECT = 0x01,
        TE_ADDRESS = 0x02,
        TE_CALLNOTIFICATION = 0x04,
        TE_CALLSTATE = 0x08,
        TE_CALLMEDIA = 0x10,
        TE_CALLHUB = 0x20,
        TE_CALLINFOCHANGE = 0x40,
        TE_PRIVATE = 0x80,
        TE_REQUEST = 0x100,
        TE_QOSEVENT = 0x800,
        TE_DIGITEVENT = 0x8000,
        TE_GENERATEEVENT = 0x10000,
        TE_ASRTERMINAL = 0x20000,
        TE_TTSTERMINAL = 0x40000,
        TE_FILETERMINAL = 0x80000,
        TE_TONETERMINAL = 0x100000,
        TE_TONEEVENT = 0x400000,
        TE_GATHERDIGITS = 0x800000,
        TE_ADDRESSDEVSPECIFIC = 0x1000000,
    }

    public enum CALL_STATE
    {
        CS_IDLE = 0,
        CS_INPROGRESS = 1,
        CS_CONNECTED = 2,
        CS_DISCONNECTED = 3,
        CS_OFFERING = 4,
        CS_HOLD = 5,
        CS_QUEUED = 6,
    }

    /// <summary>
    /// The call information strings of ITCallInfo (the first of TAPI's CALLINFO_STRING values).
    /// </summary>
    public enum CALLINFO_STRING
    {
        CIS_CALLERIDNAME = 0,
        CIS_CALLERIDNUMBER = 1,
        CIS_CALLEDIDNAME = 2,
        CIS_CALLEDIDNUMBER = 3,
    }

    public sealed class TAddress : Internal.TapiBase
    {
        internal unsafe TAddress(IUnknown* p) : base(p) { }
    }

    public sealed class TCall : Internal.TapiBase
    {
        /// <summary>
        /// Construction registers the call with TTapi through TapiBase; the native reference passed
        /// in is dropped by Release or Dispose.
        /// </summary>
        internal unsafe TCall(IUnknown* p) : base(p) { }

        /// <summary>
        /// A string of the call's information (ITCallInfo.CallInfoString), e.g. the caller's number for CIS_CALLERIDNUMBER.
        /// </summary>
        public unsafe string get_CallInfo(CALLINFO_STRING cis)
        {
            // The ITCallInfo reference returned by QueryInterface belongs to this method, and the
            // finally block releases it even when reading the string throws.
            ITCallInfo* pci = (ITCallInfo*)IUnknown.QueryInterface(NativePointer, ITCallInfo.IID);
            try
            {
                return ITCallInfo.get_CallInfoString(pci, cis);
            }
            finally
            {
                IUnknown.Release((IUnknown*)pci);
            }
        }
    }

    public class TapiException : Exception
    {
        /// <summary>
        /// One static source is shared by every caller; listeners configured for the name
        /// "CyvoVia.Tapi3" receive what TraceOut writes.
        /// </summary>
        private static readonly TraceSource _trace = new TraceSource("CyvoVia.Tapi3");

        public static void TraceOut(TraceEventType type, string format, params object[] args)
        {
            // The event id is always 0, so entries are told apart only by their type and message
            // text.
            _trace.TraceEvent(type, 0, format, args);
        }
    }

    public class TapiObjectEventArgs : EventArgs { }
    public class TapiRequestEventArgs : EventArgs { }
    public class TapiAddressChangedEventArgs : EventArgs { }
    public class TapiCallNotificationEventArgs : EventArgs
    {
        public TapiCallNotificationEventArgs(TCall call) { Call = call; }
        public TCall Call { get; private set; }
    }
    public class TapiCallStateEventArgs : EventArgs
    {
        public TapiCallStateEventArgs(TCall call, CALL_STATE state) { Call = call; State = state; }
        public TCall Call { get; private set; }
        public CALL_STATE State { get; private set; }
    }
    public class TapiCallMediaEventArgs : EventArgs { }
    public class TapiCallHubEventArgs : EventArgs { }
    public class TapiCallInfoChangeEventArgs : EventArgs { }
    public class TapiDigitDetectionEventArgs : EventArgs { }
    public class TapiDigitGenerationEventArgs : EventArgs { }
    public class TapiToneDetectionEventArgs : EventArgs { }
    public class TapiDigitsGatheredEventArgs : EventArgs { }
    public class TapiQOSEventArgs : EventArgs { }
    public class TapiTTSTerminalEventArgs : EventArgs { }
    public class TapiASRTerminalEventArgs : EventArgs { }
    public class TapiToneTerminalEventArgs : EventArgs { }
    public class TapiFileTerminalEventArgs : EventArgs { }
    public class TapiAddressDeviceSpecificEventArgs : EventArgs { }
    public class TapiDeviceSpecificEventArgs : EventArgs { }
    public class TapiPhoneEventArgs : EventArgs { }
    public class TapiPhoneDeviceSpecificEventArgs : EventArgs { }
}

namespace CyvoVia.Tapi3.Threads
{
    /// <summary>
    /// A TAPI event queued for TTapi.ThreadedProcessTapiMessage.
    /// </summary>
    internal sealed class TapiRequest
    {
        /// <summary>
        /// te names the event group the queued item belongs to; ea holds the arguments handed on
        /// for it.
        /// </summary>
        public TAPI_EVENT te;
        public EventArgs ea;
    }
}

namespace CyvoVia.Tapi3.Internal
{
    /// <summary>
    /// Base of the wrappers over native TAPI objects, registered with TTapi so a native pointer maps back to its wrapper.
    /// </summary>
    public abstract unsafe class TapiBase : IDisposable
    {
        private IUnknown* _p;

        protected TapiBase(IUnknown* p)
        {
            // Registration happens in the base constructor, before a derived constructor's body
            // runs, so the wrapper is in TTapi's registry as soon as it exists.
            _p = p;
            TTapi.AddInterface(this);
        }

        /// <summary>
        /// Compares by pointer identity only; once Release has set _p to null, this returns false
        /// for any non-null pointer.
        /// </summary>
        internal bool Compare(IUnknown* p) { return _p == p; }

        protected IUnknown* NativePointer
        {
            get
            {
                if (_p == null)
                    throw new ObjectDisposedException(GetType().Name);
                return _p;
            }
        }

        /// <summary>
        /// Releases the native object; unregister is false when TTapi has already cleared its registry.
        /// </summary>
        internal void Release(bool unregister)
        {
            // A second call skips IUnknown.Release because _p is already null, so the native
            // reference is dropped only once.
            if (unregister)
                TTapi.RemoveInterface(this);
            if (_p != null)
            {
                IUnknown.Release(_p);
                _p = null;
            }
        }

        public void Dispose() { Release(true); }
    }
}
