using System;
using System.Runtime.InteropServices;

namespace Narzedzia
{
    /// <summary>
    /// Win32 DOC_INFO_1 layout passed to StartDocPrinter (level 1); field order must stay as it is.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct DOCINFO
    {
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pDocName;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pOutputFile;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pDataType;
    }
}
