/*
 * Managed copy of the Win32 PRINTER_INFO_2 structure. It is a C# struct, so its layout is
 * sequential and the field order must stay exactly as the native one. Every string field is
 * marshaled as an ANSI char pointer, so it fits the ANSI forms of the printer functions.
 * Wide-character functions would give strings that are read wrongly.
 */
using System;
using System.Security.Cryptography;
using System.Windows.Forms;
using Ionic.Zip;
using System.Runtime.InteropServices;

namespace Narzedzia
{
    public struct PRINTER_INFO_2
    {
        [MarshalAs(UnmanagedType.LPStr)]
        public string pServerName;
        [MarshalAs(UnmanagedType.LPStr)]
        public string pPrinterName;
        [MarshalAs(UnmanagedType.LPStr)]
        public string pShareName;
        [MarshalAs(UnmanagedType.LPStr)]
        public string pPortName;
        [MarshalAs(UnmanagedType.LPStr)]
        public string pDriverName;
        [MarshalAs(UnmanagedType.LPStr)]
        public string pComment;
        [MarshalAs(UnmanagedType.LPStr)]
        public string pLocation;
        /// <summary>
        /// Kept as a raw pointer to the native device mode data, which has to be read separately,
        /// for example with Marshal.PtrToStructure.
        /// </summary>
        public IntPtr pDevMode;
        [MarshalAs(UnmanagedType.LPStr)]
        public string pSepFile;
        [MarshalAs(UnmanagedType.LPStr)]
        public string pPrintProcessor;
        [MarshalAs(UnmanagedType.LPStr)]
        public string pDatatype;
        [MarshalAs(UnmanagedType.LPStr)]
        public string pParameters;
        /// <summary>
        /// Also a raw pointer; it is not marshaled.
        /// </summary>
        public IntPtr pSecurityDescriptor;
        public Int32 Attributes;
        public Int32 Priority;
        public Int32 DefaultPriority;
        public Int32 StartTime;
        public Int32 UntilTime;
        public Int32 Status;
        public Int32 cJobs;
        public Int32 AveragePPM;
    }
}
