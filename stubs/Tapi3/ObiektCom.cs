// Stand-in for the COM objects of tapi3.dll (Windows TAPI 3) that CyvoVia.Tapi3 reaches through native pointers
// (ITTAPI*, IUnknown*): the TAPI object and the objects it hands out, such as calls. Each object is a block of
// unmanaged memory whose first word points to a table of stdcall functions laid out as COM lays them out
// (IUnknown, then for the TAPI object IDispatch and ITTAPI's own methods). The methods the wrapper calls do their
// work: Release counts references down, Initialize, Shutdown and put_EventFilter keep what TAPI was told, the
// connection point takes and gives back the ITTAPIEventNotification sink. Every other slot answers E_NOTIMPL. A block
// stays allocated after its last Release, so the stand-in can still report it.
// A process gets the TAPI object as on Windows, through CoCreateInstance of CLSID_TAPI: libole32.so (ole32.c), built
// beside this assembly, calls ObiektTapi.Utworz. Incoming calls come from outside, as a line's would: once a sink is
// advised, each line of the file or FIFO named by the environment variable TAPI3_POLACZENIA is the calling number of a
// new call offered to the sink as TE_CALLNOTIFICATION (an ITCallNotificationEvent whose call answers ITCallInfo's
// CIS_CALLERIDNUMBER), if the event filter asks for it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace Tapi3
{
    /// <summary>
    /// A TAPI object known to the caller only as IUnknown (a call, an address…).
    /// </summary>
    public class ObiektCom
    {
        protected const int S_OK = 0;
        protected static readonly Guid IID_IUnknown = new Guid("00000000-0000-0000-C000-000000000046");
        private const int E_NOTIMPL = unchecked((int)0x80004001);
        protected const int E_NOINTERFACE = unchecked((int)0x80004002);

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate int QueryInterfaceFn(IntPtr p_this, IntPtr p_riid, IntPtr p_ppv);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate uint RefFn(IntPtr p_this);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        protected delegate int MetodaFn(IntPtr p_this);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        protected delegate int MetodaIntFn(IntPtr p_this, int p_wartosc);

        // The delegates are held for the life of the process: native code keeps their addresses in the tables.
        private static readonly QueryInterfaceFn m_QueryInterface = QueryInterface;
        private static readonly RefFn m_AddRef = AddRef;
        private static readonly RefFn m_Release = Release;
        private static readonly MetodaFn m_NieZaimplementowano = NieZaimplementowano;

        private static readonly Dictionary<IntPtr, ObiektCom> m_Obiekty = new Dictionary<IntPtr, ObiektCom>();
        private static readonly IntPtr m_TablicaIUnknown = Tablica(3, null);

        private int m_iReferencje = 1;
        private readonly Guid m_Iid;

        /// <summary>
        /// A new object holding one reference, as TAPI hands it to the caller.
        /// </summary>
        public ObiektCom() : this(m_TablicaIUnknown, IID_IUnknown) { }

        /// <summary>
        /// An object whose table p_tablica is that of interface p_Iid.
        /// </summary>
        protected ObiektCom(IntPtr p_tablica, Guid p_Iid)
        {
            m_Iid = p_Iid;
            Wskaznik = Marshal.AllocHGlobal(IntPtr.Size);
            Marshal.WriteIntPtr(Wskaznik, p_tablica);
            lock (m_Obiekty)
                m_Obiekty.Add(Wskaznik, this);
        }

        /// <summary>
        /// The object's native address (what the wrapper holds as IUnknown* or ITTAPI*).
        /// </summary>
        public IntPtr Wskaznik { get; private set; }

        public int Referencje { get { return Volatile.Read(ref m_iReferencje); } }

        /// <summary>
        /// True once the last reference is released.
        /// </summary>
        public bool Zwolniony { get { return Referencje == 0; } }

        /// <summary>
        /// A table of p_iSlotow functions: IUnknown's three, the given methods at their slots, E_NOTIMPL elsewhere.
        /// </summary>
        protected static IntPtr Tablica(int p_iSlotow, IDictionary<int, Delegate> p_metody)
        {
            IntPtr tablica = Marshal.AllocHGlobal(p_iSlotow * IntPtr.Size);
            for (int i = 0; i < p_iSlotow; i++)
            {
                Delegate metoda;
                if (i == 0)
                    metoda = m_QueryInterface;
                else if (i == 1)
                    metoda = m_AddRef;
                else if (i == 2)
                    metoda = m_Release;
                else if (p_metody == null || !p_metody.TryGetValue(i, out metoda))
                    metoda = m_NieZaimplementowano;
                Marshal.WriteIntPtr(tablica, i * IntPtr.Size, Marshal.GetFunctionPointerForDelegate(metoda));
            }
            return tablica;
        }

        /// <summary>
        /// The object's pointer for interface p_Iid (no reference added), zero when it has none.
        /// </summary>
        protected virtual IntPtr Interfejs(Guid p_Iid)
        {
            return p_Iid == IID_IUnknown || p_Iid == m_Iid ? Wskaznik : IntPtr.Zero;
        }

        /// <summary>
        /// Adds a reference and gives the object's pointer, as a method handing it out does.
        /// </summary>
        internal IntPtr Referencja()
        {
            AddRef(Wskaznik);
            return Wskaznik;
        }

        /// <summary>
        /// Releases one reference held by the stand-in itself.
        /// </summary>
        public void Zwolnij()
        {
            Release(Wskaznik);
        }

        protected static ObiektCom Znajdz(IntPtr p_this)
        {
            lock (m_Obiekty)
                return m_Obiekty[p_this];
        }

        private static int QueryInterface(IntPtr p_this, IntPtr p_riid, IntPtr p_ppv)
        {
            IntPtr wynik = Znajdz(p_this).Interfejs((Guid)Marshal.PtrToStructure(p_riid, typeof(Guid)));
            Marshal.WriteIntPtr(p_ppv, wynik);
            if (wynik == IntPtr.Zero)
                return E_NOINTERFACE;
            AddRef(wynik);
            return S_OK;
        }

        private static uint AddRef(IntPtr p_this)
        {
            return (uint)Interlocked.Increment(ref Znajdz(p_this).m_iReferencje);
        }

        private static uint Release(IntPtr p_this)
        {
            ObiektCom obiekt = Znajdz(p_this);
            if (obiekt.Referencje == 0)
                throw new InvalidOperationException("Release of an object already released");
            return (uint)Interlocked.Decrement(ref obiekt.m_iReferencje);
        }

        private static int NieZaimplementowano(IntPtr p_this)
        {
            return E_NOTIMPL;
        }
    }

    /// <summary>
    /// The TAPI object (ITTAPI): Initialize (7), Shutdown (8) and put_EventFilter (21) keep what they were told; its
    /// IConnectionPointContainer gives the connection point of ITTAPIEventNotification, which takes one sink.
    /// </summary>
    public sealed class ObiektTapi : ObiektCom
    {
        private const int TE_CALLNOTIFICATION = 0x04;
        private const int REGDB_E_CLASSNOTREG = unchecked((int)0x80040154);
        private const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);
        private const int CONNECT_E_ADVISELIMIT = unchecked((int)0x80040201);
        private static readonly Guid CLSID_TAPI = new Guid("21D6D48E-A88B-11D0-83DD-00AA003CCABD");
        private static readonly Guid IID_ITTAPI = new Guid("B1EFC382-9355-11D0-835C-00AA003CCABD");
        private static readonly Guid IID_IConnectionPointContainer = new Guid("B196B284-BAB4-101A-B69C-00AA00341D07");
        private static readonly Guid IID_IConnectionPoint = new Guid("B196B286-BAB4-101A-B69C-00AA00341D07");
        private static readonly Guid IID_ITTAPIEventNotification = new Guid("EDDB9426-3B91-11D1-8F30-00C04FB6809F");

        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate int SzukajPunktuFn(IntPtr p_this, ref Guid p_riid, out IntPtr p_ppcp);
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate int AdviseFn(IntPtr p_this, IntPtr p_odbiorca, out int p_iCookie);

        private static readonly MetodaFn m_Initialize = p_this => ((ObiektTapi)Znajdz(p_this)).Initialize();
        private static readonly MetodaFn m_Shutdown = p_this => ((ObiektTapi)Znajdz(p_this)).Shutdown();
        private static readonly MetodaIntFn m_PutEventFilter = (p_this, p_iFiltr) => ((ObiektTapi)Znajdz(p_this)).PutEventFilter(p_iFiltr);
        private static readonly SzukajPunktuFn m_FindConnectionPoint = FindConnectionPoint;
        private static readonly AdviseFn m_Advise = (IntPtr p_this, IntPtr p_odbiorca, out int p_iCookie) => ((Nakladka)Znajdz(p_this)).Tapi.Advise(p_odbiorca, out p_iCookie);
        private static readonly MetodaIntFn m_Unadvise = (p_this, p_iCookie) => ((Nakladka)Znajdz(p_this)).Tapi.Unadvise(p_iCookie);
        private static readonly IntPtr m_TablicaITTAPI = Tablica(23, new Dictionary<int, Delegate> { { 7, m_Initialize }, { 8, m_Shutdown }, { 21, m_PutEventFilter } });
        private static readonly IntPtr m_TablicaKontenera = Tablica(5, new Dictionary<int, Delegate> { { 4, m_FindConnectionPoint } });
        private static readonly IntPtr m_TablicaPunktu = Tablica(8, new Dictionary<int, Delegate> { { 5, m_Advise }, { 6, m_Unadvise } });

        private readonly Nakladka m_Kontener, m_Punkt;
        private readonly object m_Zamek = new object();
        private IntPtr m_Odbiorca;

        public ObiektTapi() : base(m_TablicaITTAPI, IID_ITTAPI)
        {
            m_Kontener = new Nakladka(m_TablicaKontenera, IID_IConnectionPointContainer, this);
            m_Punkt = new Nakladka(m_TablicaPunktu, IID_IConnectionPoint, this);
        }

        /// <summary>
        /// Called by the ole32 stand-in's CoCreateInstance: a new TAPI object for CLSID_TAPI, as interface p_Iid.
        /// </summary>
        public static int Utworz(Guid p_Clsid, Guid p_Iid, out IntPtr p_Obiekt)
        {
            p_Obiekt = p_Clsid == CLSID_TAPI ? new ObiektTapi().Interfejs(p_Iid) : IntPtr.Zero;
            return p_Clsid != CLSID_TAPI ? REGDB_E_CLASSNOTREG : p_Obiekt == IntPtr.Zero ? E_NOINTERFACE : S_OK;
        }

        /// <summary>
        /// The last event filter set (TAPI_EVENT bits), 0 before any.
        /// </summary>
        public int FiltrZdarzen { get; private set; }

        public bool Zainicjowany { get; private set; }

        public int LiczbaZamkniec { get; private set; }

        protected override IntPtr Interfejs(Guid p_Iid)
        {
            return p_Iid == IID_IConnectionPointContainer ? m_Kontener.Wskaznik : base.Interfejs(p_Iid);
        }

        private int Initialize()
        {
            Zainicjowany = true;
            return S_OK;
        }

        private int Shutdown()
        {
            Zainicjowany = false;
            LiczbaZamkniec++;
            return S_OK;
        }

        private int PutEventFilter(int p_iFiltr)
        {
            FiltrZdarzen = p_iFiltr;
            return S_OK;
        }

        private static int FindConnectionPoint(IntPtr p_this, ref Guid p_riid, out IntPtr p_ppcp)
        {
            p_ppcp = p_riid == IID_ITTAPIEventNotification ? ((Nakladka)Znajdz(p_this)).Tapi.m_Punkt.Referencja() : IntPtr.Zero;
            return p_ppcp == IntPtr.Zero ? CONNECT_E_NOCONNECTION : S_OK;
        }

        /// <summary>
        /// Keeps the sink's ITTAPIEventNotification (cookie 1) and starts reading the incoming calls for it.
        /// </summary>
        private unsafe int Advise(IntPtr p_odbiorca, out int p_iCookie)
        {
            p_iCookie = 0;
            lock (m_Zamek)
            {
                if (m_Odbiorca != IntPtr.Zero)
                    return CONNECT_E_ADVISELIMIT;
                Guid iid = IID_ITTAPIEventNotification;
                IntPtr odbiorca;
                int hr = ((delegate* unmanaged[Stdcall]<IntPtr, Guid*, IntPtr*, int>)Metoda(p_odbiorca, 0))(p_odbiorca, &iid, &odbiorca);
                if (hr != S_OK)
                    return hr;
                m_Odbiorca = odbiorca;
            }
            p_iCookie = 1;
            new Thread(CzytajPolaczenia) { IsBackground = true, Name = "TAPI3_POLACZENIA" }.Start();
            return S_OK;
        }

        private unsafe int Unadvise(int p_iCookie)
        {
            lock (m_Zamek)
            {
                if (p_iCookie != 1 || m_Odbiorca == IntPtr.Zero)
                    return CONNECT_E_NOCONNECTION;
                ((delegate* unmanaged[Stdcall]<IntPtr, uint>)Metoda(m_Odbiorca, 2))(m_Odbiorca);
                m_Odbiorca = IntPtr.Zero;
            }
            return S_OK;
        }

        /// <summary>
        /// Reads the calling numbers of $TAPI3_POLACZENIA (a file, or a FIFO that a line writes to) while a sink is advised.
        /// </summary>
        private void CzytajPolaczenia()
        {
            string strPlik = Environment.GetEnvironmentVariable("TAPI3_POLACZENIA");
            if (String.IsNullOrEmpty(strPlik))
                return;
            using (StreamReader czytnik = new StreamReader(strPlik))
            {
                string strNumer;
                while (m_Odbiorca != IntPtr.Zero && (strNumer = czytnik.ReadLine()) != null)
                    if (strNumer.Trim().Length > 0)
                        Zglos(strNumer.Trim());
            }
        }

        /// <summary>
        /// Offers a new call from p_strNumer to the sink (ITTAPIEventNotification.Event, slot 3) if TAPI is initialized
        /// and the filter asks for TE_CALLNOTIFICATION; the call then lives on the caller's references only.
        /// </summary>
        private unsafe void Zglos(string p_strNumer)
        {
            ObiektPolaczenie polaczenie = new ObiektPolaczenie(p_strNumer);
            ObiektPowiadomienie zdarzenie = new ObiektPowiadomienie(polaczenie);
            lock (m_Zamek)
                if (m_Odbiorca != IntPtr.Zero && Zainicjowany && (FiltrZdarzen & TE_CALLNOTIFICATION) != 0)
                    ((delegate* unmanaged[Stdcall]<IntPtr, int, IntPtr, int>)Metoda(m_Odbiorca, 3))(m_Odbiorca, TE_CALLNOTIFICATION, zdarzenie.Wskaznik);
            zdarzenie.Zwolnij();
            polaczenie.Zwolnij();
        }

        private static unsafe void* Metoda(IntPtr p_obiekt, int p_iSlot)
        {
            return (*(void***)p_obiekt)[p_iSlot];
        }

        /// <summary>
        /// A further interface of the TAPI object on a block of its own (IConnectionPointContainer, IConnectionPoint).
        /// </summary>
        private sealed class Nakladka : ObiektCom
        {
            public readonly ObiektTapi Tapi;

            public Nakladka(IntPtr p_tablica, Guid p_Iid, ObiektTapi p_Tapi) : base(p_tablica, p_Iid) { Tapi = p_Tapi; }
        }
    }

    /// <summary>
    /// A call (ITCallInfo): get_CallInfoString (13) answers CIS_CALLERIDNUMBER (1) with the calling number.
    /// </summary>
    public sealed class ObiektPolaczenie : ObiektCom
    {
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate int CallInfoStringFn(IntPtr p_this, int p_iRodzaj, out IntPtr p_bstr);

        private static readonly CallInfoStringFn m_GetCallInfoString = GetCallInfoString;
        private static readonly IntPtr m_TablicaITCallInfo = Tablica(20, new Dictionary<int, Delegate> { { 13, m_GetCallInfoString } });

        public ObiektPolaczenie(string p_strNumer) : base(m_TablicaITCallInfo, new Guid("350F85D1-1227-11D3-83D4-00C04FB6809F"))
        {
            Numer = p_strNumer;
        }

        public string Numer { get; private set; }

        private static int GetCallInfoString(IntPtr p_this, int p_iRodzaj, out IntPtr p_bstr)
        {
            p_bstr = p_iRodzaj == 1 ? Marshal.StringToBSTR(((ObiektPolaczenie)Znajdz(p_this)).Numer) : IntPtr.Zero;
            return p_iRodzaj == 1 ? S_OK : unchecked((int)0x80070057);     // E_INVALIDARG
        }
    }

    /// <summary>
    /// The event object of TE_CALLNOTIFICATION (ITCallNotificationEvent): get_Call (7) hands out the call.
    /// </summary>
    public sealed class ObiektPowiadomienie : ObiektCom
    {
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate int GetCallFn(IntPtr p_this, out IntPtr p_polaczenie);

        private static readonly GetCallFn m_GetCall = (IntPtr p_this, out IntPtr p_polaczenie) => { p_polaczenie = ((ObiektPowiadomienie)Znajdz(p_this)).m_Polaczenie.Referencja(); return S_OK; };
        private static readonly IntPtr m_TablicaZdarzenia = Tablica(10, new Dictionary<int, Delegate> { { 7, m_GetCall } });

        private readonly ObiektPolaczenie m_Polaczenie;

        public ObiektPowiadomienie(ObiektPolaczenie p_Polaczenie) : base(m_TablicaZdarzenia, new Guid("895801DF-3DD6-11D1-8F30-00C04FB6809F"))
        {
            m_Polaczenie = p_Polaczenie;
        }
    }
}
