using System;
using System.Runtime.InteropServices;

namespace CyvoVia.Tapi3.Native
{
    /// <summary>
    /// Native COM IUnknown of a TAPI 3 object (tapi3.dll): the vtable pointer only.
    /// </summary>
    public unsafe struct IUnknown
    {
        public static readonly Guid IID = new Guid("00000000-0000-0000-C000-000000000046");

        public void** lpVtbl;

        public static IUnknown* QueryInterface(IUnknown* p, Guid riid) { IUnknown* q; Marshal.ThrowExceptionForHR(((delegate* unmanaged[Stdcall]<IUnknown*, Guid*, IUnknown**, int>)p->lpVtbl[0])(p, &riid, &q)); return q; }
        public static uint Release(IUnknown* p) { return ((delegate* unmanaged[Stdcall]<IUnknown*, uint>)p->lpVtbl[2])(p); }
    }

    /// <summary>
    /// ole32's CoCreateInstance, through which a process gets the TAPI object (CLSID_TAPI).
    /// </summary>
    public static unsafe class Ole32
    {
        public const uint CLSCTX_INPROC_SERVER = 1;

        [DllImport("ole32.dll")]
        public static extern int CoCreateInstance(Guid* rclsid, IUnknown* pUnkOuter, uint dwClsContext, Guid* riid, void** ppv);
    }

    /// <summary>
    /// Native ITTAPI (IDispatch-derived) of TAPI 3: the slots TTapi calls.
    /// </summary>
    public unsafe struct ITTAPI
    {
        public static readonly Guid CLSID_TAPI = new Guid("21D6D48E-A88B-11D0-83DD-00AA003CCABD");
        public static readonly Guid IID = new Guid("B1EFC382-9355-11D0-835C-00AA003CCABD");

        public void** lpVtbl;

        public static uint Release(ITTAPI* p) { return ((delegate* unmanaged[Stdcall]<ITTAPI*, uint>)p->lpVtbl[2])(p); }
        public static void Initialize(ITTAPI* p) { Marshal.ThrowExceptionForHR(((delegate* unmanaged[Stdcall]<ITTAPI*, int>)p->lpVtbl[7])(p)); }
        public static int Shutdown(ITTAPI* p) { return ((delegate* unmanaged[Stdcall]<ITTAPI*, int>)p->lpVtbl[8])(p); }
        public static void put_EventFilter(ITTAPI* p, int lFilterMask) { Marshal.ThrowExceptionForHR(((delegate* unmanaged[Stdcall]<ITTAPI*, int, int>)p->lpVtbl[21])(p, lFilterMask)); }
    }

    /// <summary>
    /// Native IConnectionPointContainer of the TAPI object: finds the point of its outgoing ITTAPIEventNotification.
    /// </summary>
    public unsafe struct IConnectionPointContainer
    {
        public static readonly Guid IID = new Guid("B196B284-BAB4-101A-B69C-00AA00341D07");

        public void** lpVtbl;

        public static IConnectionPoint* FindConnectionPoint(IConnectionPointContainer* p, Guid riid) { IConnectionPoint* q; Marshal.ThrowExceptionForHR(((delegate* unmanaged[Stdcall]<IConnectionPointContainer*, Guid*, IConnectionPoint**, int>)p->lpVtbl[4])(p, &riid, &q)); return q; }
    }

    /// <summary>
    /// Native IConnectionPoint: Advise hands TAPI the event sink and answers its cookie, Unadvise takes it back.
    /// </summary>
    public unsafe struct IConnectionPoint
    {
        public void** lpVtbl;

        public static int Advise(IConnectionPoint* p, IUnknown* pUnkSink) { int cookie; Marshal.ThrowExceptionForHR(((delegate* unmanaged[Stdcall]<IConnectionPoint*, IUnknown*, int*, int>)p->lpVtbl[5])(p, pUnkSink, &cookie)); return cookie; }
        public static void Unadvise(IConnectionPoint* p, int dwCookie) { Marshal.ThrowExceptionForHR(((delegate* unmanaged[Stdcall]<IConnectionPoint*, int, int>)p->lpVtbl[6])(p, dwCookie)); }
    }

    /// <summary>
    /// The outgoing interface TAPI calls (Event, slot 3); TTapi's sink implements it.
    /// </summary>
    public static class ITTAPIEventNotification
    {
        public static readonly Guid IID = new Guid("EDDB9426-3B91-11D1-8F30-00C04FB6809F");
    }

    /// <summary>
    /// Native ITCallNotificationEvent (IDispatch-derived): the event object of TE_CALLNOTIFICATION.
    /// </summary>
    public unsafe struct ITCallNotificationEvent
    {
        public static readonly Guid IID = new Guid("895801DF-3DD6-11D1-8F30-00C04FB6809F");

        public void** lpVtbl;

        public static ITCallInfo* get_Call(ITCallNotificationEvent* p) { ITCallInfo* q; Marshal.ThrowExceptionForHR(((delegate* unmanaged[Stdcall]<ITCallNotificationEvent*, ITCallInfo**, int>)p->lpVtbl[7])(p, &q)); return q; }
    }

    /// <summary>
    /// Native ITCallInfo (IDispatch-derived) of a call: its information strings.
    /// </summary>
    public unsafe struct ITCallInfo
    {
        public static readonly Guid IID = new Guid("350F85D1-1227-11D3-83D4-00C04FB6809F");

        public void** lpVtbl;

        public static string get_CallInfoString(ITCallInfo* p, CALLINFO_STRING CallInfoString)
        {
            IntPtr bstr;
            Marshal.ThrowExceptionForHR(((delegate* unmanaged[Stdcall]<ITCallInfo*, CALLINFO_STRING, IntPtr*, int>)p->lpVtbl[13])(p, CallInfoString, &bstr));
            try { return Marshal.PtrToStringBSTR(bstr); } finally { Marshal.FreeBSTR(bstr); }
        }
    }
}
