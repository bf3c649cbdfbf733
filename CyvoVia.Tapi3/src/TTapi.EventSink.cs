using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using CyvoVia.Tapi3.Native;
using CyvoVia.Tapi3.Threads;

namespace CyvoVia.Tapi3
{
public sealed partial class TTapi
{
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    private delegate int SinkQueryInterface(IntPtr pThis, ref Guid riid, out IntPtr ppv);
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    private delegate uint SinkAddRefRelease(IntPtr pThis);
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    private delegate int SinkEvent(IntPtr pThis, TAPI_EVENT te, IntPtr pEvent);

    /// <summary>
    /// The functions of the ITTAPIEventNotification sink (QueryInterface, AddRef, Release, Event), held for the life of
    /// the process because TAPI keeps their addresses. A sink is a native block: this table, then a GCHandle of its TTapi.
    /// </summary>
    private static readonly Delegate[] _sinkMethods = { new SinkQueryInterface(SinkQI), new SinkAddRefRelease(p => 1), new SinkAddRefRelease(p => 1), new SinkEvent(SinkOnEvent) };
    private static readonly IntPtr _sinkVtbl = CreateSinkVtbl();
    private IntPtr _sink;

    /// <summary>
    /// Starts TAPI: creates the TAPI object (CoCreateInstance of CLSID_TAPI), initializes it, requests the event groups
    /// and registers the event sink with the TAPI object's connection point. Events reach the handlers through the
    /// AsyncOperation made here, so on the synchronization context of the calling thread.
    /// </summary>
    public unsafe void Initialize()
    {
        if (_p != null || _shutdown)
            throw new InvalidOperationException("TAPI is already initialized or shut down.");
        Guid clsid = ITTAPI.CLSID_TAPI, iid = ITTAPI.IID;
        ITTAPI* p;
        Marshal.ThrowExceptionForHR(Ole32.CoCreateInstance(&clsid, null, Ole32.CLSCTX_INPROC_SERVER, &iid, (void**)&p));
        _p = p;
        ITTAPI.Initialize(_p);
        _asyncOp = AsyncOperationManager.CreateOperation(null);
        AdjustRequestedEvents();

        _sink = Marshal.AllocHGlobal(2 * IntPtr.Size);
        Marshal.WriteIntPtr(_sink, _sinkVtbl);
        Marshal.WriteIntPtr(_sink, IntPtr.Size, GCHandle.ToIntPtr(GCHandle.Alloc(this)));
        IConnectionPoint* pcp = GetConnectionPoint();
        try
        {
            _adviseCode = IConnectionPoint.Advise(pcp, (IUnknown*)_sink);
        }
        finally
        {
            IUnknown.Release((IUnknown*)pcp);
        }
    }

    /// <summary>
    /// Takes the sink back from TAPI, releases every wrapper, then shuts TAPI down and releases the ITTAPI object; later
    /// calls do nothing.
    /// </summary>
    private unsafe void Shutdown()
    {
        if (_shutdown)
            return;
        _shutdown = true;
        if (_adviseCode != 0)
        {
            IConnectionPoint* pcp = GetConnectionPoint();
            try
            {
                IConnectionPoint.Unadvise(pcp, _adviseCode);
            }
            finally
            {
                IUnknown.Release((IUnknown*)pcp);
            }
            _adviseCode = 0;
        }
        ReleaseAllInterfaces();
        if (_p != null)
        {
            ITTAPI.Shutdown(_p);
            ITTAPI.Release(_p);
            _p = null;
        }
        if (_sink != IntPtr.Zero)
        {
            GCHandle.FromIntPtr(Marshal.ReadIntPtr(_sink, IntPtr.Size)).Free();
            Marshal.FreeHGlobal(_sink);
            _sink = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Hands the requested event groups (_activeEvents, TAPI_EVENT bits) to TAPI's event filter.
    /// </summary>
    private unsafe void AdjustRequestedEvents()
    {
        if (_p != null)
            ITTAPI.put_EventFilter(_p, _activeEvents);
    }

    /// <summary>
    /// The TAPI object's connection point for ITTAPIEventNotification, with a reference the caller releases.
    /// </summary>
    private unsafe IConnectionPoint* GetConnectionPoint()
    {
        IConnectionPointContainer* pcpc = (IConnectionPointContainer*)IUnknown.QueryInterface((IUnknown*)_p, IConnectionPointContainer.IID);
        try
        {
            return IConnectionPointContainer.FindConnectionPoint(pcpc, ITTAPIEventNotification.IID);
        }
        finally
        {
            IUnknown.Release((IUnknown*)pcpc);
        }
    }

    private static IntPtr CreateSinkVtbl()
    {
        IntPtr vtbl = Marshal.AllocHGlobal(_sinkMethods.Length * IntPtr.Size);
        for (int i = 0; i < _sinkMethods.Length; ++i)
            Marshal.WriteIntPtr(vtbl, i * IntPtr.Size, Marshal.GetFunctionPointerForDelegate(_sinkMethods[i]));
        return vtbl;
    }

    private static int SinkQI(IntPtr pThis, ref Guid riid, out IntPtr ppv)
    {
        ppv = (riid == IUnknown.IID || riid == ITTAPIEventNotification.IID) ? pThis : IntPtr.Zero;
        return ppv != IntPtr.Zero ? 0 : unchecked((int)0x80004002);     // E_NOINTERFACE
    }

    /// <summary>
    /// ITTAPIEventNotification.Event, called by TAPI on its own thread. Nothing may leave it but an HRESULT.
    /// </summary>
    private static unsafe int SinkOnEvent(IntPtr pThis, TAPI_EVENT te, IntPtr pEvent)
    {
        try
        {
            ((TTapi)GCHandle.FromIntPtr(Marshal.ReadIntPtr(pThis, IntPtr.Size)).Target).OnTapiEvent(te, (IUnknown*)pEvent);
            return 0;
        }
        catch (Exception ex)
        {
            TapiException.TraceOut(TraceEventType.Error, ex.ToString());
            return Marshal.GetHRForException(ex);
        }
    }

    /// <summary>
    /// Wraps a TAPI event in its EventArgs and posts it through _asyncOp to ThreadedProcessTapiMessage. Only
    /// TE_CALLNOTIFICATION is wrapped so far (its call as the TCall already known for it, else a new one); other events
    /// are traced and dropped.
    /// </summary>
    private unsafe void OnTapiEvent(TAPI_EVENT te, IUnknown* pEvent)
    {
        if (_shutdown)
            return;
        if (te != TAPI_EVENT.TE_CALLNOTIFICATION)
        {
            TapiException.TraceOut(TraceEventType.Verbose, "Dropping {0}", te);
            return;
        }
        ITCallNotificationEvent* pcn = (ITCallNotificationEvent*)IUnknown.QueryInterface(pEvent, ITCallNotificationEvent.IID);
        IUnknown* pCall;
        try
        {
            pCall = (IUnknown*)ITCallNotificationEvent.get_Call(pcn);
        }
        finally
        {
            IUnknown.Release((IUnknown*)pcn);
        }
        TCall call = FindInterface<TCall>(pCall);
        if (call == null)
            call = new TCall(pCall);
        else
            IUnknown.Release(pCall);
        _asyncOp.Post(ThreadedProcessTapiMessage, new TapiRequest { te = te, ea = new TapiCallNotificationEventArgs(call) });
    }
}
}
