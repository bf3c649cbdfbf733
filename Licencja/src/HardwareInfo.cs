/*
 * Reads identifying strings for the BIOS serial, motherboard product and maker, and processor.
 * Each public getter checks the platform flag and either reads a DMI file or /proc/cpuinfo on
 * Linux, or runs a WMI query on Windows. Both readers swallow every exception and fall back to an
 * empty string, so callers always get a trimmed, non-null string that may be empty. The class
 * keeps no state, so the getters can be called in any order.
 */
using System;
using System.IO;
using System.Management;

namespace Licencja
{
    /// <summary>
    /// Dane sprzętu komputera (BIOS, płyta główna, procesor) - WMI w Windows, /sys/class/dmi i /proc/cpuinfo w Linux
    /// </summary>
    public static class HardwareInfo
    {
        private static bool CzyLinux
        {
            // Every platform reported as Unix takes the Linux file paths.
            get { return Environment.OSVersion.Platform == PlatformID.Unix; }
        }

        private static String OdczytajWMI(String Klasa, String Wlasciwosc)
        {
            String wynik = String.Empty;
            try
            {
                using (ManagementObjectSearcher mos = new ManagementObjectSearcher("SELECT " + Wlasciwosc + " FROM " + Klasa))
                {
                    // Only the first instance with a non-null value is used, so a machine with
                    // several processors reports just one.
                    foreach (ManagementObject mo in mos.Get())
                    {
                        object o = mo[Wlasciwosc];
                        if (o != null)
                        {
                            wynik = o.ToString().Trim();
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return wynik;
        }

        private static String OdczytajPlik(String Plik)
        {
            try
            {
                // A missing file or a failed read returns the empty string below.
                if (File.Exists(Plik))
                    return File.ReadAllText(Plik).Trim();
            }
            catch (Exception)
            {
            }
            return String.Empty;
        }

        public static String GetBIOSserNo()
        {
            if (CzyLinux)
                return OdczytajPlik("/sys/class/dmi/id/product_serial");
            return OdczytajWMI("Win32_BIOS", "SerialNumber");
        }

        public static String GetBoardProductId()
        {
            if (CzyLinux)
                return OdczytajPlik("/sys/class/dmi/id/board_name");
            return OdczytajWMI("Win32_BaseBoard", "Product");
        }

        public static String GetBoardMaker()
        {
            if (CzyLinux)
                return OdczytajPlik("/sys/class/dmi/id/board_vendor");
            return OdczytajWMI("Win32_BaseBoard", "Manufacturer");
        }

        /// <summary>
        /// W Linux: pola opisujące pierwszy procesor w /proc/cpuinfo (x86 i ARM)
        /// </summary>
        public static String GetProcessorId()
        {
            if (!CzyLinux)
                return OdczytajWMI("Win32_Processor", "ProcessorId");

            // The list holds both x86 and ARM field names. Matching is exact on the trimmed text
            // before the colon, so "model" does not match "model name".
            String[] klucze = { "vendor_id", "cpu family", "model", "stepping", "CPU implementer", "CPU architecture", "CPU variant", "CPU part", "CPU revision", "Serial" };
            String wynik = String.Empty;
            foreach (String linia in OdczytajPlik("/proc/cpuinfo").Split('\n'))
            {
                // A blank line ends the first processor's block, but only after something has been
                // collected.
                if (linia.Trim().Length == 0 && wynik.Length > 0)
                    break;
                int i = linia.IndexOf(':');
                if (i < 0)
                    continue;
                if (Array.IndexOf(klucze, linia.Substring(0, i).Trim()) >= 0)
                    wynik += linia.Substring(i + 1).Trim();
            }
            return wynik;
        }
    }
}
