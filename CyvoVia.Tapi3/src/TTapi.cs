using System;
using System.ComponentModel;     // For [Description], [DefaultEvent], [Category]
using System.Security.Permissions;
using System.Drawing;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using CyvoVia.Tapi3.Native;
using CyvoVia.Tapi3.Threads;

namespace CyvoVia.Tapi3
{
[Description("Telephony Component"),
    HostProtection(SecurityAction.LinkDemand,SharedState=true),
    DefaultEvent("TE_CALLNOTIFICATION"),
    ToolboxBitmap(typeof(TTapi))]
public sealed partial class TTapi : Component
{
    private unsafe CyvoVia.Tapi3.Native.ITTAPI* _p;
    private System.Collections.Generic.List<TAddress> _addr;
    private int _adviseCode;
    /// <summary>
    /// Static registry shared by every TTapi instance and guarded by locking the list itself.
    /// Entries are weak, so they can outlive their targets until pruned.
    /// </summary>
    private static System.Collections.Generic.List<System.WeakReference> _interfaces = new System.Collections.Generic.List<System.WeakReference>();
    private bool _shutdown;
    private bool _autoDestroyCalls;
    private System.ComponentModel.AsyncOperation _asyncOp;
    /// <summary>
    /// Bit mask of the event groups this instance wants. Bits are only ever set: removing the last
    /// handler of an event leaves its bit on.
    /// </summary>
    private int _activeEvents;

    private static readonly object _eventTE_TAPIOBJECT = new object();
    private static readonly object _eventTE_REQUEST = new object();
    private static readonly object _eventTE_ADDRESS = new object();
    private static readonly object _eventTE_CALLNOTIFICATION = new object();
    private static readonly object _eventTE_CALLSTATE = new object();
    private static readonly object _eventTE_CALLMEDIA = new object();
    private static readonly object _eventTE_CALLHUB = new object();
    private static readonly object _eventTE_CALLINFOCHANGE = new object();
    private static readonly object _eventTE_DIGITEVENT = new object();
    private static readonly object _eventTE_GENERATEEVENT = new object();
    private static readonly object _eventTE_TONEEVENT = new object();
    private static readonly object _eventTE_GATHERDIGITS = new object();
    private static readonly object _eventTE_QOSEVENT = new object();
    private static readonly object _eventTE_TTSTERMINAL = new object();
    private static readonly object _eventTE_ASRTERMINAL = new object();
    private static readonly object _eventTE_TONETERMINAL = new object();
    private static readonly object _eventTE_FILETERMINAL = new object();
    private static readonly object _eventTE_ADDRESSDEVSPECIFIC = new object();
    private static readonly object _eventTE_PRIVATE = new object();
    private static readonly object _eventTE_PHONEEVENT = new object();
    private static readonly object _eventTE_PHONEDEVSPECIFIC = new object();

    /// <summary>
    /// Adds the event handler used for events of type ObjectEvent (delegate TAPIObjectEvent).
    /// </summary>
    [Description("Reports changes in TAPI")]
    public event System.EventHandler<TapiObjectEventArgs> TE_TAPIOBJECT
    { 
        add 
        { 
            Events.AddHandler(_eventTE_TAPIOBJECT,value); 
            // Adding a handler sets this event's bit and recomputes the requested events; removing
            // one does not clear the bit, so the subscription remains requested.
            _activeEvents|=0x01; 
            AdjustRequestedEvents();
        }
        remove { Events.RemoveHandler(_eventTE_TAPIOBJECT, value); }
    }

    /// <summary>
    /// Raises the event handler delegate of type TAPIObjectEvent.
    /// </summary>
    public void raise_TE_TAPIOBJECT(object sender, TapiObjectEventArgs e) {System.EventHandler<TapiObjectEventArgs> eh = (System.EventHandler<TapiObjectEventArgs>)Events[_eventTE_TAPIOBJECT];  if (eh != null) eh(sender,e); }

    /// <summary>
    /// Adds the event handler used for events of type RequestEvent (delegate TAPIRequestEvent).
    /// </summary>
    [Description("Request object notifications")]
    public event System.EventHandler<TapiRequestEventArgs> TE_REQUEST
    { 
        add 
        { 
            Events.AddHandler(_eventTE_REQUEST,value); 
            // The bits are not in declaration order; for example TE_REQUEST uses 0x100 while
            // TE_QOSEVENT uses 0x800. A new event needs a bit no other event already uses.
            _activeEvents|=0x100; 
            AdjustRequestedEvents();
        }
        remove { Events.RemoveHandler(_eventTE_REQUEST, value); }
    }

    /// <summary>
    /// Raises the event handler delegate of type TAPIRequestEvent.
    /// </summary>
    public void raise_TE_REQUEST(object sender, TapiRequestEventArgs e) {System.EventHandler<TapiRequestEventArgs> eh = (System.EventHandler<TapiRequestEventArgs>)Events[_eventTE_REQUEST];  if (eh != null) eh(sender,e); }

    /// <summary>
    /// Adds the event handler used for events of type AddressChangeEvent (delegate TAPIAddressChangeEvent).
    /// </summary>
    [Description("Reports Address object changes")]
    public event System.EventHandler<TapiAddressChangedEventArgs> TE_ADDRESS
    { 
        add 
        { 
            Events.AddHandler(_eventTE_ADDRESS,value); 
            _activeEvents|=0x02; 
            AdjustRequestedEvents();
        }
        remove { Events.RemoveHandler(_eventTE_ADDRESS, value); }
    }

    /// <summary>
    /// Raises the event handler delegate of type TAPIAddressChangeEvent.
    /// </summary>
    public void raise_TE_ADDRESS(object sender, TapiAddressChangedEventArgs e) {System.EventHandler<TapiAddressChangedEventArgs> eh = (System.EventHandler<TapiAddressChangedEventArgs>)Events[_eventTE_ADDRESS];  if (eh != null) eh(sender,e); }

    /// <summary>
    /// Adds the event handler used for events of type CallNotification (delegate TAPICallNotification).
    /// </summary>
    [Description("Reports new call notifications")]
    public event System.EventHandler<TapiCallNotificationEventArgs> TE_CALLNOTIFICATION
    { 
        add 
        { 
            Events.AddHandler(_eventTE_CALLNOTIFICATION,value); 
            _activeEvents|=0x04; 
            AdjustRequestedEvents();
        }
        remove { Events.RemoveHandler(_eventTE_CALLNOTIFICATION, value); }
    }

    /// <summary>
    /// Raises the event handler delegate of type TAPICallNotification.
    /// </summary>
    public void raise_TE_CALLNOTIFICATION(object sender, TapiCallNotificationEventArgs e) {System.EventHandler<TapiCallNotificationEventArgs> eh = (System.EventHandler<TapiCallNotificationEventArgs>)Events[_eventTE_CALLNOTIFICATION];  if (eh != null) eh(sender,e); }

    /// <summary>
    /// Adds the event handler used for events of type CallStateEvent (delegate TAPICallStateEvent).
    /// </summary>
    [Description("Call state change notifications")]
    public event System.EventHandler<TapiCallStateEventArgs> TE_CALLSTATE
    { 
        add 
        { 
            Events.AddHandler(_eventTE_CALLSTATE,value); 
            _activeEvents|=0x08; 
            AdjustRequestedEvents();
        }
        remove { Events.RemoveHandler(_eventTE_CALLSTATE, value); }
    }

    /// <summary>
    /// Raises the event handler delegate of type TAPICallStateEvent.
    /// </summary>
    public void raise_TE_CALLSTATE(object sender, TapiCallStateEventArgs e) {System.EventHandler<TapiCallStateEventArgs> eh = (System.EventHandler<TapiCallStateEventArgs>)Events[_eventTE_CALLSTATE];  if (eh != null) eh(sender,e); }

    /// <summary>
    /// Adds the event handler used for events of type CallMediaEvent (delegate TAPICallMediaEvent).
    /// </summary>
    [Description("Call media notifications")]
    public event System.EventHandler<TapiCallMediaEventArgs> TE_CALLMEDIA
    { 
        add 
        { 
            Events.AddHandler(_eventTE_CALLMEDIA,value); 
            _activeEvents|=0x10; 
            AdjustRequestedEvents();
        }
        remove { Events.RemoveHandler(_eventTE_CALLMEDIA, value); }
    }

    /// <summary>
    /// Raises the event handler delegate of type TAPICallMediaEvent.
    /// </summary>
    public void raise_TE_CALLMEDIA(object sender, TapiCallMediaEventArgs e) {System.EventHandler<TapiCallMediaEventArgs> eh = (System.EventHandler<TapiCallMediaEventArgs>)Events[_eventTE_CALLMEDIA];  if (eh != null) eh(sender,e); }

    /// <summary>
    /// Adds the event handler used for events of type CallHubEvent (delegate TAPICallHubEvent).
    /// </summary>
    [Description("Call Hub notifications")]
    public event System.EventHandler<TapiCallHubEventArgs> TE_CALLHUB
    { 
        add 
        { 
            Events.AddHandler(_eventTE_CALLHUB,value); 
            _activeEvents|=0x20; 
            AdjustRequestedEvents();
        }
        remove { Events.RemoveHandler(_eventTE_CALLHUB, value); }
    }

    /// <summary>
    /// Raises the event handler delegate of type TAPICallHubEvent.
    /// </summary>
    public void raise_TE_CALLHUB(object sender, TapiCallHubEventArgs e) {System.EventHandler<TapiCallHubEventArgs> eh = (System.EventHandler<TapiCallHubEventArgs>)Events[_eventTE_CALLHUB];  if (eh != null) eh(sender,e); }

    /// <summary>
    /// Adds the event handler used for events of type CallInfoChangeEvent (delegate TAPICallInfoChangeEvent).
    /// </summary>
    [Description("Reports call information change notifications")]
    public event System.EventHandler<TapiCallInfoChangeEventArgs> TE_CALLINFOCHANGE
    { 
        add 
        { 
            Events.AddHandler(_eventTE_CALLINFOCHANGE,value); 
            _activeEvents|=0x40; 
            AdjustRequestedEvents();
        }
        remove { Events.RemoveHandler(_eventTE_CALLINFOCHANGE, value); }
    }

    /// <summary>
    /// Raises the event handler delegate of type TAPICallInfoChangeEvent.
    /// </summary>
    public void raise_TE_CALLINFOCHANGE(object sender, TapiCallInfoChangeEventArgs e) {System.EventHandler<TapiCallInfoChangeEventArgs> eh = (System.EventHandler<TapiCallInfoChangeEventArgs>)Events[_eventTE_CALLINFOCHANGE];  if (eh != null) eh(sender,e); }

    /// <summary>
    /// Adds the event handler used for events of type DigitEvent (delegate TAPIDigitDetected).
    /// </summary>
    [Description("Raised when digits are detected")]
    public event System.EventHandler<TapiDigitDetectionEventArgs> TE_DIGITEVENT
    { 
        add 
        { 
            Events.AddHandler(_eventTE_DIGITEVENT,value); 
            _activeEvents|=0x8000; 
            AdjustRequestedEvents();
        }
        remove { Events.RemoveHandler(_eventTE_DIGITEVENT, value); }
    }

    /// <summary>
    /// Raises the event handler delegate of type TAPIDigitDetected.
    /// </summary>
    public void raise_TE_DIGITEVENT(object sender, TapiDigitDetectionEventArgs e) {System.EventHandler<TapiDigitDetectionEventArgs> eh = (System.EventHandler<TapiDigitDetectionEventArgs>)Events[_eventTE_DIGITEVENT];  if (eh != null) eh(sender,e); }

    /// <summary>
    /// Adds the event handler used for events of type GenerateEvent (delegate TAPIDigitGenerationEvent).
    /// </summary>
    [Description("Raised when digits are generated")]
    public event System.EventHandler<TapiDigitGenerationEventArgs> TE_GENERATEEVENT
    { 
        add 
        { 
            Events.AddHandler(_eventTE_GENERATEEVENT,value); 
            _activeEvents|=0x10000; 
            AdjustRequestedEvents();
        }
        remove { Events.RemoveHandler(_eventTE_GENERATEEVENT, value); }
    }

    /// <summary>
    /// Raises the event handler delegate of type TAPIDigitGenerationEvent.
    /// </summary>
    public void raise_TE_GENERATEEVENT(object sender, TapiDigitGenerationEventArgs e) {System.EventHandler<TapiDigitGenerationEventArgs> eh = (System.EventHandler<TapiDigitGenerationEventArgs>)Events[_eventTE_GENERATEEVENT];  if (eh != null) eh(sender,e); }

    /// <summary>
    /// Adds the event handler used for events of type ToneEvent (delegate TAPIToneDetectionEvent).
    /// </summary>
    [Description("Raised when tones are detected")]
    public event System.EventHandler<TapiToneDetectionEventArgs> TE_TONEEVENT
    { 
        add 
        { 
            Events.AddHandler(_eventTE_TONEEVENT,value); 
            _activeEvents|=0x400000; 
            AdjustRequestedEvents();
        }
        remove { Events.RemoveHandler(_eventTE_TONEEVENT, value); }
    }

    /// <summary>
    /// Raises the event handler delegate of type TAPIToneDetectionEvent.
    /// </summary>
    public void raise_TE_TONEEVENT(object sender, TapiToneDetectionEventArgs e) {System.EventHandler<TapiToneDetectionEventArgs> eh = (System.EventHandler<TapiToneDetectionEventArgs>)Events[_eventTE_TONEEVENT];  if (eh != null) eh(sender,e); }

    /// <summary>
    /// Adds the event handler used for events of type GatherDigits (delegate TAPIDigitsGatheredEvent).
    /// </summary>
    [Description("Raised when digits are gathered")]
    public event System.EventHandler<TapiDigitsGatheredEventArgs> TE_GATHERDIGITS
    { 
        add 
        { 
            Events.AddHandler(_eventTE_GATHERDIGITS,value); 
            _activeEvents|=0x800000; 
            AdjustRequestedEvents();
        }
        remove { Events.RemoveHandler(_eventTE_GATHERDIGITS, value); }
    }

    /// <summary>
    /// Raises the event handler delegate of type TAPIDigitsGatheredEvent.
    /// </summary>
    public void raise_TE_GATHERDIGITS(object sender, TapiDigitsGatheredEventArgs e) {System.EventHandler<TapiDigitsGatheredEventArgs> eh = (System.EventHandler<TapiDigitsGatheredEventArgs>)Events[_eventTE_GATHERDIGITS];  if (eh != null) eh(sender,e); }

    /// <summary>
    /// Adds the event handler used for events of type QOSEvent (delegate TAPIQOSEvent).
    /// </summary>
    [Description("QOS events")]
    public event System.EventHandler<TapiQOSEventArgs> TE_QOSEVENT
    { 
        add 
        { 
            Events.AddHandler(_eventTE_QOSEVENT,value); 
            _activeEvents|=0x800; 
            AdjustRequestedEvents();
        }
        remove { Events.RemoveHandler(_eventTE_QOSEVENT, value); }
    }

    /// <summary>
    /// Raises the event handler delegate of type TAPIQOSEvent.
    /// </summary>
    public void raise_TE_QOSEVENT(object sender, TapiQOSEventArgs e) {System.EventHandler<TapiQOSEventArgs> eh = (System.EventHandler<TapiQOSEventArgs>)Events[_eventTE_QOSEVENT];  if (eh != null) eh(sender,e); }

    /// <summary>
    /// Adds the event handler used for events of type TTSTerminalEvent (delegate TAPITTSTerminalEvent).
    /// </summary>
    [Description("Events occurring on TTS terminals")]
    public event System.EventHandler<TapiTTSTerminalEventArgs> TE_TTSTERMINAL
    { 
        add 
        { 
            Events.AddHandler(_eventTE_TTSTERMINAL,value); 
            _activeEvents|=0x40000; 
            AdjustRequestedEvents();
        }
        remove { Events.RemoveHandler(_eventTE_TTSTERMINAL, value); }
    }

    /// <summary>
    /// Raises the event handler delegate of type TAPITTSTerminalEvent.
    /// </summary>
    public void raise_TE_TTSTERMINAL(object sender, TapiTTSTerminalEventArgs e) {System.EventHandler<TapiTTSTerminalEventArgs> eh = (System.EventHandler<TapiTTSTerminalEventArgs>)Events[_eventTE_TTSTERMINAL];  if (eh != null) eh(sender,e); }

    /// <summary>
    /// Adds the event handler used for events of type ASRTerminalEvent (delegate TAPIASRTerminalEvent).
    /// </summary>
    [Description("Events occurring on ASR terminals")]
    public event System.EventHandler<TapiASRTerminalEventArgs> TE_ASRTERMINAL
    { 
        add 
        { 
            Events.AddHandler(_eventTE_ASRTERMINAL,value); 
            _activeEvents|=0x20000; 
            AdjustRequestedEvents();
        }
        remove { Events.RemoveHandler(_eventTE_ASRTERMINAL, value); }
    }

    /// <summary>
    /// Raises the event handler delegate of type TAPIASRTerminalEvent.
    /// </summary>
    public void raise_TE_ASRTERMINAL(object sender, TapiASRTerminalEventArgs e) {System.EventHandler<TapiASRTerminalEventArgs> eh = (System.EventHandler<TapiASRTerminalEventArgs>)Events[_eventTE_ASRTERMINAL];  if (eh != null) eh(sender,e); }

    /// <summary>
    /// Adds the event handler used for events of type ToneTerminalEvent (delegate TAPIToneTerminalEvent).
    /// </summary>
    [Description("Events occurring on tone terminals")]
    public event System.EventHandler<TapiToneTerminalEventArgs> TE_TONETERMINAL
    { 
        add 
        { 
            Events.AddHandler(_eventTE_TONETERMINAL,value); 
            _activeEvents|=0x100000; 
            AdjustRequestedEvents();
        }
        remove { Events.RemoveHandler(_eventTE_TONETERMINAL, value); }
    }

    /// <summary>
    /// Raises the event handler delegate of type TAPIToneTerminalEvent.
    /// </summary>
    public void raise_TE_TONETERMINAL(object sender, TapiToneTerminalEventArgs e) {System.EventHandler<TapiToneTerminalEventArgs> eh = (System.EventHandler<TapiToneTerminalEventArgs>)Events[_eventTE_TONETERMINAL];  if (eh != null) eh(sender,e); }

    /// <summary>
    /// Adds the event handler used for events of type FileTerminalEvent (delegate TAPIFileTerminalEvent).
    /// </summary>
    [Description("Events occurring on file-based terminals")]
    public event System.EventHandler<TapiFileTerminalEventArgs> TE_FILETERMINAL
    { 
        add 
        { 
            Events.AddHandler(_eventTE_FILETERMINAL,value); 
            _activeEvents|=0x80000; 
            AdjustRequestedEvents();
        }
        remove { Events.RemoveHandler(_eventTE_FILETERMINAL, value); }
    }

    /// <summary>
    /// Raises the event handler delegate of type TAPIFileTerminalEvent.
    /// </summary>
    public void raise_TE_FILETERMINAL(object sender, TapiFileTerminalEventArgs e) {System.EventHandler<TapiFileTerminalEventArgs> eh = (System.EventHandler<TapiFileTerminalEventArgs>)Events[_eventTE_FILETERMINAL];  if (eh != null) eh(sender,e); }

    /// <summary>
    /// Adds the event handler used for events of type AddressDevSpecific (delegate TAPIAddressDeviceSpecific).
    /// </summary>
    [Description("Device specific events")]
    public event System.EventHandler<TapiAddressDeviceSpecificEventArgs> TE_ADDRESSDEVSPECIFIC
    { 
        add 
        { 
            Events.AddHandler(_eventTE_ADDRESSDEVSPECIFIC,value); 
            _activeEvents|=0x1000000; 
            AdjustRequestedEvents();
        }
        remove { Events.RemoveHandler(_eventTE_ADDRESSDEVSPECIFIC, value); }
    }

    /// <summary>
    /// Raises the event handler delegate of type TAPIAddressDeviceSpecific.
    /// </summary>
    public void raise_TE_ADDRESSDEVSPECIFIC(object sender, TapiAddressDeviceSpecificEventArgs e) {System.EventHandler<TapiAddressDeviceSpecificEventArgs> eh = (System.EventHandler<TapiAddressDeviceSpecificEventArgs>)Events[_eventTE_ADDRESSDEVSPECIFIC];  if (eh != null) eh(sender,e); }

    /// <summary>
    /// Adds the event handler used for events of type Private (delegate TAPIDeviceSpecific).
    /// </summary>
    [Description("Device specific events")]
    public event System.EventHandler<TapiDeviceSpecificEventArgs> TE_PRIVATE
    { 
        add 
        { 
            Events.AddHandler(_eventTE_PRIVATE,value); 
            _activeEvents|=0x80; 
            AdjustRequestedEvents();
        }
        remove { Events.RemoveHandler(_eventTE_PRIVATE, value); }
    }

    /// <summary>
    /// Raises the event handler delegate of type TAPIDeviceSpecific.
    /// </summary>
    public void raise_TE_PRIVATE(object sender, TapiDeviceSpecificEventArgs e) {System.EventHandler<TapiDeviceSpecificEventArgs> eh = (System.EventHandler<TapiDeviceSpecificEventArgs>)Events[_eventTE_PRIVATE];  if (eh != null) eh(sender,e); }

    /// <summary>
    /// Adds the event handler used for events of type PhoneEvent (delegate TAPIPhoneEvent).
    /// </summary>
    [Description("Events occurring on phone devices")]
    public event System.EventHandler<TapiPhoneEventArgs> TE_PHONEEVENT
    { 
        add 
        { 
            Events.AddHandler(_eventTE_PHONEEVENT,value); 
            _activeEvents|=0x200000; 
            AdjustRequestedEvents();
        }
        remove { Events.RemoveHandler(_eventTE_PHONEEVENT, value); }
    }

    /// <summary>
    /// Raises the event handler delegate of type TAPIPhoneEvent.
    /// </summary>
    public void raise_TE_PHONEEVENT(object sender, TapiPhoneEventArgs e) {System.EventHandler<TapiPhoneEventArgs> eh = (System.EventHandler<TapiPhoneEventArgs>)Events[_eventTE_PHONEEVENT];  if (eh != null) eh(sender,e); }

    /// <summary>
    /// Adds the event handler used for events of type PhoneDevSpecific (delegate TAPIPhoneDeviceSpecific).
    /// </summary>
    [Description("Device specific events")]
    public event System.EventHandler<TapiPhoneDeviceSpecificEventArgs> TE_PHONEDEVSPECIFIC
    { 
        add 
        { 
            Events.AddHandler(_eventTE_PHONEDEVSPECIFIC,value); 
            _activeEvents|=0x2000000; 
            AdjustRequestedEvents();
        }
        remove { Events.RemoveHandler(_eventTE_PHONEDEVSPECIFIC, value); }
    }

    /// <summary>
    /// Raises the event handler delegate of type TAPIPhoneDeviceSpecific.
    /// </summary>
    public void raise_TE_PHONEDEVSPECIFIC(object sender, TapiPhoneDeviceSpecificEventArgs e) {System.EventHandler<TapiPhoneDeviceSpecificEventArgs> eh = (System.EventHandler<TapiPhoneDeviceSpecificEventArgs>)Events[_eventTE_PHONEDEVSPECIFIC];  if (eh != null) eh(sender,e); }

    public unsafe TTapi()
    {
        // The native pointer starts null; code that uses _p must handle the state before anything
        // assigns it.
        _p=null;
        bool release = false;
        try
        {
            _addr = new System.Collections.Generic.List<TAddress>();
            _autoDestroyCalls = true;
            // 0x03 enables the TE_TAPIOBJECT (0x01) and TE_ADDRESS (0x02) bits by default, so
            // those two groups are requested before any handler is attached.
            _activeEvents=0x03;     // Enable basic operation events.
            release = true;
        }
        finally
        {
            // release is set true only as the last step of the try, so any exception before it
            // disposes the base component before the exception leaves the constructor.
            if (!release)
                base.Dispose(true);
        }
    }

    /// <summary>
    /// Dispose(true) ends up here, so shutdown happens only on explicit disposal and never from the
    /// finalizer.
    /// </summary>
    private void DisposeChildren()
    {
        Shutdown();
    }

    /// <summary>
    /// Gets the list of addresses on the Tapi object.
    /// </summary>
    public TAddress[] Addresses { get { lock(_addr) { return _addr.ToArray(); } } }

    /// <summary>
    /// Gets or sets whether TCall objects are automatically disposed when they disconnect from a call.
    /// </summary>
    [Description("Determines whether TCall objects are disposed when they disconnect."),
     Category("Behavior"),
     DefaultValue(true)]
    public bool AutoDestroyCalls { get { return _autoDestroyCalls; } set { _autoDestroyCalls=value; } }

    /// <summary>
    /// Entry point for work items: the argument must be a TapiRequest. Any exception from dispatch
    /// or from a handler is traced and swallowed, so a failing handler cannot end the worker
    /// thread.
    /// </summary>
    private void ThreadedProcessTapiMessage(object o) 
    {
        TapiRequest ti = (TapiRequest)o;
        try
        {
            ProcessTapiMessage(ti.te, ti.ea);
        }
        catch (System.Exception ex) 
        {
            TapiException.TraceOut(TraceEventType.Error, ex.ToString());
        }
    }


    /// <summary>
    /// Raises the event that matches te, with this component as sender. A TAPI_EVENT value with no
    /// case is ignored without notice. TE_PHONEEVENT and TE_PHONEDEVSPECIFIC have no case here, so
    /// those handlers are not raised by this method.
    /// </summary>
    private void ProcessTapiMessage(TAPI_EVENT te, System.EventArgs ea)
    {
        TapiCallStateEventArgs tcs;
        // ea.ToString() is evaluated before the switch, so a null ea throws here for every event
        // type.
        TapiException.TraceOut(TraceEventType.Verbose,"Processing {0}", ea.ToString());
        switch (te) 
        {
            case TAPI_EVENT.TE_TAPIOBJECT: 
                raise_TE_TAPIOBJECT(this, (TapiObjectEventArgs)ea); 
                break;
            case TAPI_EVENT.TE_ADDRESS: 
                raise_TE_ADDRESS(this, (TapiAddressChangedEventArgs)ea); 
                break;
            case TAPI_EVENT.TE_CALLNOTIFICATION: 
                raise_TE_CALLNOTIFICATION(this, (TapiCallNotificationEventArgs)ea); 
                break;
            case TAPI_EVENT.TE_CALLSTATE: 
                // A mismatched type throws InvalidCastException here, before any handler runs
                // and before the auto-dispose step.
                tcs = (TapiCallStateEventArgs)ea;
                try
                {
                    raise_TE_CALLSTATE(this, tcs);
                }
                finally
                {
                    // The call is disposed in a finally block, so it happens even when a
                    // TE_CALLSTATE handler throws; handlers must not keep using tcs.Call after a
                    // disconnect while AutoDestroyCalls is true. The null check covers an ea that
                    // is not a TapiCallStateEventArgs only if the cast above let it through as
                    // null.
                    if (_autoDestroyCalls && tcs != null && tcs.State==CALL_STATE.CS_DISCONNECTED)
                        tcs.Call.Dispose();
                }
                break;
            case TAPI_EVENT.TE_CALLMEDIA: 
                raise_TE_CALLMEDIA(this, (TapiCallMediaEventArgs)ea); 
                break;
            case TAPI_EVENT.TE_CALLHUB: 
                raise_TE_CALLHUB(this, (TapiCallHubEventArgs)ea); 
                break;
            case TAPI_EVENT.TE_CALLINFOCHANGE: 
                raise_TE_CALLINFOCHANGE(this, (TapiCallInfoChangeEventArgs)ea); 
                break;
            case TAPI_EVENT.TE_DIGITEVENT: 
                raise_TE_DIGITEVENT(this, (TapiDigitDetectionEventArgs)ea); 
                break;
            case TAPI_EVENT.TE_GENERATEEVENT: 
                raise_TE_GENERATEEVENT(this, (TapiDigitGenerationEventArgs)ea); 
                break;
            case TAPI_EVENT.TE_TONEEVENT: 
                raise_TE_TONEEVENT(this, (TapiToneDetectionEventArgs)ea); 
                break;
            case TAPI_EVENT.TE_GATHERDIGITS: 
                raise_TE_GATHERDIGITS(this, (TapiDigitsGatheredEventArgs)ea); 
                break;
            case TAPI_EVENT.TE_QOSEVENT: 
                raise_TE_QOSEVENT(this, (TapiQOSEventArgs)ea); 
                break;
            case TAPI_EVENT.TE_TTSTERMINAL: 
                raise_TE_TTSTERMINAL(this, (TapiTTSTerminalEventArgs)ea); 
                break;
            case TAPI_EVENT.TE_ASRTERMINAL: 
                raise_TE_ASRTERMINAL(this, (TapiASRTerminalEventArgs)ea); 
                break;
            case TAPI_EVENT.TE_TONETERMINAL: 
                raise_TE_TONETERMINAL(this, (TapiToneTerminalEventArgs)ea); 
                break;
            case TAPI_EVENT.TE_FILETERMINAL: 
                raise_TE_FILETERMINAL(this, (TapiFileTerminalEventArgs)ea); 
                break;
            case TAPI_EVENT.TE_ADDRESSDEVSPECIFIC: 
                raise_TE_ADDRESSDEVSPECIFIC(this, (TapiAddressDeviceSpecificEventArgs)ea); 
                break;
            case TAPI_EVENT.TE_PRIVATE: 
                raise_TE_PRIVATE(this, (TapiDeviceSpecificEventArgs)ea); 
                break;
            case TAPI_EVENT.TE_REQUEST: 
                raise_TE_REQUEST(this, (TapiRequestEventArgs)ea); 
                break;
        }
    }

    /// <summary>
    /// Registers a wrapper so FindInterface can map a native pointer back to it later.
    /// </summary>
    protected internal static void AddInterface(CyvoVia.Tapi3.Internal.TapiBase o)
    {
        lock(_interfaces)
        {
            // Held weakly so this registry alone does not keep a wrapper alive; entries whose
            // targets are collected are removed later in FindInterface.
            _interfaces.Add(new WeakReference(o));
        }
    }

    protected internal static void RemoveInterface(CyvoVia.Tapi3.Internal.TapiBase o)
    {
        lock(_interfaces)
        {
            // Only the first entry whose live target is o is removed, so an object added twice
            // keeps one entry. Comparison is by reference; a dead entry is never matched and stays
            // until FindInterface prunes it.
            for (int i=0; i<_interfaces.Count; ++i)
            {
                WeakReference wr = (WeakReference)_interfaces[i];
                if (wr.IsAlive && wr.Target == o)
                {
                    _interfaces.RemoveAt(i);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Returns the first live wrapper whose Compare matches p, or null when none does. When several
    /// live wrappers match, the earlier registration wins.
    /// </summary>
    protected internal static unsafe T FindInterface<T>(IUnknown* p) where T : CyvoVia.Tapi3.Internal.TapiBase
    {
        WeakReference[] interfaces;
        lock(_interfaces)
        {
            // The list is copied under the lock and searched outside it, so Compare on each
            // wrapper never runs while the static lock is held, and other threads can add or
            // remove entries meanwhile.
            interfaces = _interfaces.ToArray();
        }

        foreach (WeakReference wr in interfaces)
        {
            if (wr.IsAlive)
            {
                // IsAlive can turn false between the check and reading Target if a collection runs
                // in between, leaving o null; the check narrows that window but does not close it.
                CyvoVia.Tapi3.Internal.TapiBase o = (CyvoVia.Tapi3.Internal.TapiBase)wr.Target;
                if (o.Compare(p))
                    return (T)(object)o;
            }
            else
            {
                // Dead references are pruned while iterating over a snapshot, so removing from the
                // shared list cannot invalidate this loop. The lock is taken again only for the
                // removal and is not held while Compare runs.
                lock(_interfaces)
                    _interfaces.Remove(wr);
            }
        }
        return null;
    }

    protected internal static void ReleaseAllInterfaces()
    {
        WeakReference[] interfaces;
        lock(_interfaces)
        {
            // The snapshot is taken and the shared list cleared in one lock, so an interface
            // registered afterwards is kept and not released by this pass.
            interfaces = _interfaces.ToArray();
            _interfaces.Clear();
        }

        // Only wrappers still alive are released; collected ones are skipped because their entries
        // were already cleared above.
        for (int i=0; i<interfaces.Length; ++i)
        {
            WeakReference wr = (WeakReference)interfaces[i];
            if (wr.IsAlive)
                ((CyvoVia.Tapi3.Internal.TapiBase)wr.Target).Release(false);
        }
    }

    /// <summary>
    /// This attribute lets the method's catch clauses see corrupted-state exceptions; there is no
    /// catch here, so finally blocks still run and the exception still propagates.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected sealed override void Dispose(bool disposing) 
    {
        if (disposing)
        {
            // base.Dispose(true) sits in finally so the component is marked disposed even when
            // shutting down the children throws.
            try 
            { 
                DisposeChildren(); 
            } 
            finally 
            { 
                base.Dispose(true); 
            }
        }
        else 
        {
            // On the finalizer path the children are not touched; only the base component is
            // disposed.
            base.Dispose(false);
        }
    }
}

}
