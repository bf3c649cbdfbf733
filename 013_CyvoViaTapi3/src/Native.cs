using System;
using System.Runtime.InteropServices;

namespace CyvoVia.Tapi3.Native
{
    /// <summary>
    /// Native COM IUnknown of a TAPI 3 object (tapi3.dll): the vtable pointer only.
    /// </summary>
    public unsafe struct IUnknown
    {
        public void** lpVtbl;

        public static uint Release(IUnknown* p) { return ((delegate* unmanaged[Stdcall]<IUnknown*, uint>)p->lpVtbl[2])(p); }
    }

    /// <summary>
    /// Native ITTAPI (IDispatch-derived) of TAPI 3: the slots TTapi calls.
    /// </summary>
    public unsafe struct ITTAPI
    {
        public void** lpVtbl;

        public static uint Release(ITTAPI* p) { return ((delegate* unmanaged[Stdcall]<ITTAPI*, uint>)p->lpVtbl[2])(p); }
        public static int Shutdown(ITTAPI* p) { return ((delegate* unmanaged[Stdcall]<ITTAPI*, int>)p->lpVtbl[8])(p); }
        public static void put_EventFilter(ITTAPI* p, int lFilterMask) { Marshal.ThrowExceptionForHR(((delegate* unmanaged[Stdcall]<ITTAPI*, int, int>)p->lpVtbl[21])(p, lFilterMask)); }
    }
}
