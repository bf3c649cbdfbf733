// Stand-in for the COM objects of tapi3.dll (Windows TAPI 3) that CyvoVia.Tapi3 reaches through native pointers
// (ITTAPI*, IUnknown*): the TAPI object and the objects it hands out, such as calls. Each object is a block of
// unmanaged memory whose first word points to a table of stdcall functions laid out as COM lays them out
// (IUnknown, then for the TAPI object IDispatch and ITTAPI's own methods). The methods the wrapper calls do their
// work: Release counts references down, Shutdown and put_EventFilter keep what TAPI was told. Every other slot
// answers E_NOTIMPL. A block stays allocated after its last Release, so the stand-in can still report it.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

namespace Tapi3
{
    /// <summary>
    /// A TAPI object known to the caller only as IUnknown (a call, an address…).
    /// </summary>
    public class ObiektCom
    {
        private const int S_OK = 0;
        private const int E_NOTIMPL = unchecked((int)0x80004001);
        private const int E_NOINTERFACE = unchecked((int)0x80004002);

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

        /// <summary>
        /// A new object holding one reference, as TAPI hands it to the caller.
        /// </summary>
        public ObiektCom() : this(m_TablicaIUnknown) { }

        protected ObiektCom(IntPtr p_tablica)
        {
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

        protected static ObiektCom Znajdz(IntPtr p_this)
        {
            lock (m_Obiekty)
                return m_Obiekty[p_this];
        }

        private static int QueryInterface(IntPtr p_this, IntPtr p_riid, IntPtr p_ppv)
        {
            Guid iid = (Guid)Marshal.PtrToStructure(p_riid, typeof(Guid));
            if (iid == new Guid("00000000-0000-0000-C000-000000000046"))
            {
                AddRef(p_this);
                Marshal.WriteIntPtr(p_ppv, p_this);
                return S_OK;
            }
            Marshal.WriteIntPtr(p_ppv, IntPtr.Zero);
            return E_NOINTERFACE;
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
    /// The TAPI object (ITTAPI): the slots of Shutdown (8) and put_EventFilter (21) keep what they were told.
    /// </summary>
    public sealed class ObiektTapi : ObiektCom
    {
        private static readonly MetodaFn m_Shutdown = p_this => ((ObiektTapi)Znajdz(p_this)).Shutdown();
        private static readonly MetodaIntFn m_PutEventFilter = (p_this, p_iFiltr) => ((ObiektTapi)Znajdz(p_this)).PutEventFilter(p_iFiltr);
        private static readonly IntPtr m_TablicaITTAPI = Tablica(23, new Dictionary<int, Delegate> { { 8, m_Shutdown }, { 21, m_PutEventFilter } });

        public ObiektTapi() : base(m_TablicaITTAPI) { }

        /// <summary>
        /// The last event filter set (TAPI_EVENT bits), 0 before any.
        /// </summary>
        public int FiltrZdarzen { get; private set; }

        public int LiczbaZamkniec { get; private set; }

        private int Shutdown()
        {
            LiczbaZamkniec++;
            return 0;
        }

        private int PutEventFilter(int p_iFiltr)
        {
            FiltrZdarzen = p_iFiltr;
            return 0;
        }
    }
}
