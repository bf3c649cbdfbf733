/*
 * Sends a string directly to a Windows printer through the spooler functions in winspool.drv, and
 * reads a printer's status. An instance keeps the printer name, document name and text. Print
 * opens the printer, starts a document and a page, writes the text as raw data, then ends the page
 * and document and closes the handle. Each failure along the way throws an exception whose text is
 * passed through Napisy.Napis. The static Status method opens the printer on its own and returns a
 * PRINTER_INFO_2 read at level 2.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing.Printing;

namespace Narzedzia
{
    public class PrintDirect
    {
        #region DLLImport z winspool.drv
        /// <summary>
        /// OpenPrinter fills phPrinter with a handle. The third argument is passed as 0, so no
        /// default settings structure is supplied.
        /// </summary>
        [DllImport("winspool.drv", EntryPoint = "OpenPrinter", CharSet = CharSet.Unicode, ExactSpelling = false, CallingConvention = CallingConvention.StdCall)]
        public static extern bool OpenPrinter(string pPrinterName, ref IntPtr phPrinter, int pDefault);

        [DllImport("winspool.drv", EntryPoint = "StartDocPrinter", CharSet = CharSet.Unicode, ExactSpelling = false, CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 StartDocPrinter(IntPtr hPrinter, Int32 Level, ref DOCINFO pDocInfo);

        [DllImport("winspool.drv", EntryPoint = "StartPagePrinter", CharSet = CharSet.Unicode, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool StartPagePrinter(IntPtr hPrinter);

        /// <summary>
        /// WritePrinter is declared with CharSet.Ansi, so the string is marshalled as ANSI bytes,
        /// and the count argument is a number of bytes.
        /// </summary>
        [DllImport("winspool.drv", EntryPoint = "WritePrinter", CharSet = CharSet.Ansi, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool WritePrinter(IntPtr hPrinter, string data, Int32 buf, ref int pcWritten);

        [DllImport("winspool.drv", EntryPoint = "EndPagePrinter", CharSet = CharSet.Unicode, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool EndPagePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", EntryPoint = "EndDocPrinter", CharSet = CharSet.Unicode, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool EndDocPrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", EntryPoint = "ClosePrinter", CharSet = CharSet.Unicode, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool ClosePrinter(IntPtr hPrinter);

        /// <summary>
        /// When called with a null buffer, GetPrinterA reports the required size in dwNeeded.
        /// SetLastError lets callers read the Win32 error code afterwards.
        /// </summary>
        [DllImport("winspool.Drv", EntryPoint = "GetPrinterA", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool GetPrinter(IntPtr hPrinter, Int32 dwLevel, IntPtr pPrinter, Int32 dwBuf, out Int32 dwNeeded);
        #endregion

        #region Status drukarki (publiczne staty)
        /// <summary>
        /// Each status constant is a different single bit, from bit 0 to bit 22, so several
        /// conditions can be tested at once with a bitwise AND against a status value.
        /// </summary>
        public const Int32 PRINTER_STATUS_BUSY = 0x00000200;
        public const Int32 PRINTER_STATUS_DOOR_OPEN = 0x00400000;
        public const Int32 PRINTER_STATUS_ERROR = 0x00000002;
        public const Int32 PRINTER_STATUS_INITIALIZING = 0x00008000;
        public const Int32 PRINTER_STATUS_IO_ACTIVE = 0x00000100;
        public const Int32 PRINTER_STATUS_MANUAL_FEED = 0x00000020;
        public const Int32 PRINTER_STATUS_NO_TONER = 0x00040000;
        public const Int32 PRINTER_STATUS_NOT_AVAILABLE = 0x00001000;
        public const Int32 PRINTER_STATUS_OFFLINE = 0x00000080;
        public const Int32 PRINTER_STATUS_OUT_OF_MEMORY = 0x00200000;
        public const Int32 PRINTER_STATUS_OUTPUT_BIN_FULL = 0x00000800;        
        public const Int32 PRINTER_STATUS_PAGE_PUNT = 0x00080000;
        public const Int32 PRINTER_STATUS_PAPER_JAM = 0x00000008;
        public const Int32 PRINTER_STATUS_PAPER_OUT = 0x00000010;
        public const Int32 PRINTER_STATUS_PAPER_PROBLEM = 0x00000040;
        public const Int32 PRINTER_STATUS_PAUSED = 0x00000001;
        public const Int32 PRINTER_STATUS_PENDING_DELETION = 0x00000004;
        public const Int32 PRINTER_STATUS_PRINTING = 0x00000400;
        public const Int32 PRINTER_STATUS_PROCESSING = 0x00004000;        
        public const Int32 PRINTER_STATUS_TONER_LOW = 0x00020000;
        public const Int32 PRINTER_STATUS_USER_INTERVENTION = 0x00100000;
        public const Int32 PRINTER_STATUS_WAITING = 0x00002000;
        public const Int32 PRINTER_STATUS_WARMING_UP = 0x00010000;        
        #endregion

        #region Pola prywatne
        /// <summary>
        /// Holds the handle from OpenPrinter; it is used only inside Print, between opening and
        /// closing.
        /// </summary>
        private IntPtr m_hPrinter;
        private DOCINFO m_DocInfo;
        private string m_strPrinterName;
        private string m_strPrintText;
        #endregion

        #region Konstruktor
        public PrintDirect(string p_strPrinterName, string p_strDocName, string p_strPrintText)
        {
            m_hPrinter = new System.IntPtr();
            m_DocInfo = new DOCINFO();
            // An empty document name falls back to a fixed job name. The name must not be null,
            // because its Length is read here.
            if (p_strDocName.Length > 0) m_DocInfo.pDocName = p_strDocName;
            else m_DocInfo.pDocName = "PRINT JOB";
            // The RAW data type makes the spooler pass the bytes to the device without conversion.
            m_DocInfo.pDataType = "RAW";
            m_strPrinterName = p_strPrinterName;
            m_strPrintText = p_strPrintText;
        }
        #endregion

        #region Status drukarki
        /// <summary>
        /// Returns a default PRINTER_INFO_2 in three cases: the printer cannot be opened, the size
        /// query reports zero bytes, or the second GetPrinter call fails.
        /// </summary>
        public static PRINTER_INFO_2 Status(string p_strPrinterName)
        {
            IntPtr hPrinter = new System.IntPtr();
            PRINTER_INFO_2 pPI = new PRINTER_INFO_2();
            try
            {
                bool bIsPrinter = Narzedzia.PrintDirect.OpenPrinter(p_strPrinterName, ref hPrinter, 0);
                if (bIsPrinter == false) return pPI;
            }
            catch
            {
                return pPI;
            };
            int pcbNeeded; pcbNeeded = 0;
            // This first call, with a null buffer and size 0, only asks for the required byte
            // count.
            Narzedzia.PrintDirect.GetPrinter(hPrinter, 2, System.IntPtr.Zero, 0, out pcbNeeded);
            if (pcbNeeded == 0) { Narzedzia.PrintDirect.ClosePrinter(hPrinter); return pPI; }
            // The buffer is unmanaged memory. Both return paths below free it and close the
            // handle.
            IntPtr pAddr = System.Runtime.InteropServices.Marshal.AllocHGlobal(pcbNeeded);
            int pcbNeeded2; pcbNeeded2 = 0;
            // Convert.ToInt32 turns the bool result into 1 or 0.
            int iRC = Convert.ToInt32(Narzedzia.PrintDirect.GetPrinter(hPrinter, 2, pAddr, pcbNeeded, out pcbNeeded2));
            if (iRC == 0)
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(pAddr);
                Narzedzia.PrintDirect.ClosePrinter(hPrinter);
                return pPI;
            }

            // PtrToStructure copies the fields into a managed struct, so the native buffer can be
            // freed right after this line.
            pPI = (PRINTER_INFO_2)System.Runtime.InteropServices.
                Marshal.PtrToStructure(pAddr, typeof(PRINTER_INFO_2));
            System.Runtime.InteropServices.Marshal.FreeHGlobal(pAddr);
            Narzedzia.PrintDirect.ClosePrinter(hPrinter);
            return pPI;
        }        
        #endregion

        #region Print
        /// <summary>
        /// Returns true or throws. Both the printer name and the text must be non-empty. The steps
        /// run strictly in order, because each spooler call needs the previous one to have
        /// succeeded on the same handle.
        /// </summary>
        public bool Print()
        {
            if (m_strPrinterName.Length == 0) throw (new System.Exception(Napisy.Napis("Nie ustawiono drukarki")));
            if (m_strPrintText.Length == 0) throw (new System.Exception(Napisy.Napis("Nie ustawiono nazwy dokumentu")));
            try 
	        {
                // A false return throws inside this try, so the catch below wraps that exception
                // again and appends its message after a details line. The next steps follow the
                // same pattern.
                if (Narzedzia.PrintDirect.OpenPrinter(m_strPrinterName, ref m_hPrinter, 0) == false) throw (new System.Exception(Napisy.Napis("Nie udało się otworzyć wydruku")));
	        }
	        catch (System.Exception e)
	        {
                throw (new System.Exception(Napisy.Napis("Nie udało się otworzyć wydruku")+"\n" + Napisy.Napis("Szczegóły:")+"\n" + e.Message));
	        }

            try
            {
                // StartDocPrinter at level 1 takes the DOCINFO holding the document name and the
                // RAW type, and returns 0 on failure. The handle is closed before the exception is
                // thrown.
                if (Narzedzia.PrintDirect.StartDocPrinter(m_hPrinter, 1, ref m_DocInfo) == 0)
                {
                    Narzedzia.PrintDirect.ClosePrinter(m_hPrinter);
                    throw (new System.Exception(Napisy.Napis("Nie udało się rozpocząć wydruku")));
                }
            }
            catch (System.Exception e)
            {
                throw (new System.Exception(Napisy.Napis("Nie udało się rozpocząć wydruku") + "\n" + Napisy.Napis("Szczegóły:") + "\n" + e.Message));
            }

            try
            {
                // If a page cannot be started, the document is ended and the handle closed before
                // the error is raised.
                if (Narzedzia.PrintDirect.StartPagePrinter(m_hPrinter) == false)
                {
                    Narzedzia.PrintDirect.EndDocPrinter(m_hPrinter);
                    Narzedzia.PrintDirect.ClosePrinter(m_hPrinter);
                    throw (new System.Exception(Napisy.Napis("Nie udało się rozpocząć wydruku strony")));
                }
            }
            catch (System.Exception e)
            {
                Narzedzia.PrintDirect.EndDocPrinter(m_hPrinter);
                Narzedzia.PrintDirect.ClosePrinter(m_hPrinter);
                throw (new System.Exception(Napisy.Napis("Nie udało się rozpocząć wydruku strony") + "\n" + Napisy.Napis("Szczegóły:")+"\n" + e.Message));
            }

            bool bIsWrited = false;
            int iBytesWrited = 0;
            try
            {
                // The length in characters is passed as the byte count and is compared below with
                // the bytes actually written. For one-byte ANSI text such as "ABC", both values
                // are 3.
                bIsWrited = Narzedzia.PrintDirect.WritePrinter(m_hPrinter, m_strPrintText, m_strPrintText.Length, ref iBytesWrited);
            }
            catch(System.Exception e)
            {
                throw (new System.Exception(Napisy.Napis("Nie udało się zapisać do drukarki") + "\n" + Napisy.Napis("Szczegóły:") + "\n" + e.Message));
            }
            // A partial write counts as a failure even when WritePrinter returned true.
            if (m_strPrintText.Length != iBytesWrited) bIsWrited = false;

            // The page, document and handle are closed before the result is checked, so a failed
            // write still ends the job.
            Narzedzia.PrintDirect.EndPagePrinter(m_hPrinter);
            Narzedzia.PrintDirect.EndDocPrinter(m_hPrinter);
            Narzedzia.PrintDirect.ClosePrinter(m_hPrinter);

            if (bIsWrited == false) throw (new System.Exception(Napisy.Napis("Nie udało się wydrukować")));
            return true;
        }
        #endregion
    }
}
