/*
 * Builds the printer objects for the first and second fiscal printer slots from the stored
 * settings and reads each printer's unique number. The two UstalRodzajDrukarki methods map a byte
 * setting to a concrete DF subclass and also store the result in shared static fields. The two
 * NumerUnikatowy properties use those fields differently. The first-printer object is built once
 * and reused. The second-printer object is rebuilt on every read.
 */
using Narzedzia;

namespace DrukarkaFiskalna
{
    public static class NumeryUnikatowe
    {
        #region Właściwości

        /// <summary>
        /// Cached first-printer object. It is set both by NumerUnikatowyDF1 and by
        /// UstalRodzajDrukarki1, so an outside call to that method replaces the cached instance.
        /// </summary>
        private static DF Drukarka1;
        /// <summary>
        /// Second-printer object. It is overwritten on each read of NumerUnikatowyDF2, so it only
        /// keeps the most recent instance.
        /// </summary>
        private static DF Drukarka2;
        /// <summary>
        /// Numer Unikatowy pierwszej drukarki
        /// </summary>
        public static string NumerUnikatowyDF1
        {
            get
            {
                // Communication is configured only when the field is null. An instance stored
                // earlier by a direct UstalRodzajDrukarki1 call is used as it is.
                if (Drukarka1 == null)
                {
                    Drukarka1 = UstalRodzajDrukarki1();
                    // A null result means no printer is configured and no earlier instance is
                    // held; the number is then empty.
                    if (Drukarka1 == null) return string.Empty;
                    try
                    {
                        // The DF1Polaczenie text is passed as the communication parameters. For an
                        // internal connection, DFPolaczenieWewnetrzne trims it into the target
                        // computer name.
                        Drukarka1.UstawKomunikacje(Parametry.DF1Polaczenie, 5);
                    }
                    catch
                    {
                        // Clearing the field after a failed setup makes the next read build and
                        // configure a fresh object instead of reusing a broken one.
                        Drukarka1 = null;
                        return string.Empty;
                    }
                } 
                // Reached with a configured instance. The number comes from the printer object, so
                // a later read can give a different value if that object changes it.
                return Drukarka1.NumerUnikatowy;
            }
        }

        /// <summary>
        /// Numer Unikatowy drugiej drukarki
        /// </summary>
        public static string NumerUnikatowyDF2
        {
            get
            {
                // No caching here. Each read builds a new object from DFTID2 and configures it
                // again.
                Drukarka2 = UstalRodzajDrukarki2();
                if (Drukarka2 == null) return string.Empty;
                // Unlike the first slot, an exception from UstawKomunikacje is not caught and
                // reaches the caller.
                Drukarka2.UstawKomunikacje(Parametry.DF2Polaczenie, 5);
                return Drukarka2.NumerUnikatowy;
            }
        }
        #endregion //Właściwości

        #region Metody
        /// <summary>
        /// Ustala rodzaj pierwszej drukarki na podstawie parametrów.
        /// </summary>
        public static DF UstalRodzajDrukarki1()
        {
            // DFTID1 is the stored type code for the first printer, compared against
            // EnumRodzajDrukarki values cast to byte.
            switch (Parametry.DFTID1)
            {
                // Brak leaves the field unchanged, so the method returns whatever instance was
                // stored before, or null if none was.
                case (byte)EnumRodzajDrukarki.Brak: break;
                case (byte)EnumRodzajDrukarki.Wirtualna: Drukarka1 = new DFWirtualna(); break;
                // The service type gets the same virtual printer object as Wirtualna.
                case (byte)EnumRodzajDrukarki.DFSerwis: Drukarka1 = new DFWirtualna(); break; 
                case (byte)EnumRodzajDrukarki.PosnetThermal: Drukarka1 = new DFPosnetThermal(); break;
                case (byte)EnumRodzajDrukarki.FasyShamal: Drukarka1 = new DFFasyShamal(); break;
                case (byte)EnumRodzajDrukarki.ProtokolPOSNET: Drukarka1 = new DFProtokolPOSNET(); break;
                case (byte)EnumRodzajDrukarki.POSNETNOWYUSB: Drukarka1 = new DFProtokolPOSNETUSB(); break;
                case (byte)EnumRodzajDrukarki.InnovaProfit: Drukarka1 = new DFInnovaProfit(); break;
                case (byte)EnumRodzajDrukarki.DELIOPrime: Drukarka1 = new DFDelioPrime(); break;
                // For example, if DFTID1 holds the PolaczenieWewnetrzne code, commands for this
                // slot are stored for another computer rather than sent to a device.
                case (byte)EnumRodzajDrukarki.PolaczenieWewnetrzne: Drukarka1 = new DFPolaczenieWewnetrzne(); break;
                case (byte)EnumRodzajDrukarki.Quarto: Drukarka1 = new DFQuarto(); break;
                case (byte)EnumRodzajDrukarki.EMARPrinto: Drukarka1 = new DFEMARPrinto(); break;
                case (byte)EnumRodzajDrukarki.ELZABMera: Drukarka1 = new DFElzabMera(); break;
                case (byte)EnumRodzajDrukarki.ElzabMeraE: Drukarka1 = new DFElzabMeraE(); break;
                case (byte)EnumRodzajDrukarki.ELZABZETA: Drukarka1 = new DrukarkaELZABZETA(); break;
                case (byte)EnumRodzajDrukarki.Temo: Drukarka1 = new DFPosnetTemo(); break;
                case (byte)EnumRodzajDrukarki.TorellAndros: Drukarka1 = new DFTorellAndros(); break;
                case (byte)EnumRodzajDrukarki.Vento: Drukarka1 = new DFVento(); break;
                case (byte)EnumRodzajDrukarki.CleanCashA: Drukarka1 = new DFCleanCashA(); break;
                case (byte)EnumRodzajDrukarki.CleanCashTraining: Drukarka1 = new DFCleanCashTraining(); break;
                case (byte)EnumRodzajDrukarki.PosnetThermalBezOdczytuStawek: Drukarka1 = new DFPosnetThermalBezOdczytuStawek(); break;
                case (byte)EnumRodzajDrukarki.EmarTorellDuo: Drukarka1 = new DFEmarDUO(); break;
                case (byte)EnumRodzajDrukarki.ELZABFP600: Drukarka1 = new DFFP600(); break;
                case (byte)EnumRodzajDrukarki.FarexTOPAZ: Drukarka1 = new DFFarexTopaz(); break;
                case (byte)EnumRodzajDrukarki.FarexFLEX: Drukarka1 = new DFFarexFLEX(); break;
                case (byte)EnumRodzajDrukarki.CYGNUSFVA: Drukarka1 = new DFCYGNUS(); break;
                case (byte)EnumRodzajDrukarki.INNOVADF1FV: Drukarka1 = new DFInnovaDF1FVS(); break;
                case (byte)EnumRodzajDrukarki.OPTIMUSWikingTermik: Drukarka1 = new DFOptimusWikingTermik(); break;
                case (byte)EnumRodzajDrukarki.POSNETThermalUSB: Drukarka1 = new DFPosnetThermalUSB(); break;
                case (byte)EnumRodzajDrukarki.POSNETThermal2FP: Drukarka1 = new DFPosnetThermalZFormamiPlatnosci(); break;
                case (byte)EnumRodzajDrukarki.NOVITUSBONO: Drukarka1 = new DFNovitusBONO(); break;
                case (byte)EnumRodzajDrukarki.NOVITUSHDe: Drukarka1 = new DrukarkaNovitusHDe(); break;
                case (byte)EnumRodzajDrukarki.NOVITUSHDeEtnernet: Drukarka1 = new DFNOVITUSHDEEthernet(); break;
                case (byte)EnumRodzajDrukarki.UPOSFPT260FVA: Drukarka1 = new DFUPOSFPT260FVA(); break;
                case (byte)EnumRodzajDrukarki.UPOSERIDA: Drukarka1 = new DFUposERIDA(); break;
                case (byte)EnumRodzajDrukarki.EPSONTMT801FV: Drukarka1 = new DFEpsonTMT801FV(); break;
                case (byte)EnumRodzajDrukarki.POSNETEthernet: Drukarka1 = new DFPosnetNowyProtokolEthernet(); break;
                case (byte)EnumRodzajDrukarki.EMARTEMPO: Drukarka1 = new DFEmarTempo(); break;
                case (byte)EnumRodzajDrukarki.ELZABD10: Drukarka1 = new DFELZABD10(); break;
                case (byte)EnumRodzajDrukarki.NOVITUSHDeXML: Drukarka1 = new DFNovitusHDeXML(); break;
                case (byte)EnumRodzajDrukarki.ElcomEfoxRP80FT: Drukarka1 = new DFElcomEfoxRP80FT(); break;
                case (byte)EnumRodzajDrukarki.POSNETONLINE: Drukarka1 = new DFPOSNETONLINE(); break;
                case (byte)EnumRodzajDrukarki.POSNETONLINEETHERNET: Drukarka1 = new DFPOSNETONLINEEthernet(); break;
                case (byte)EnumRodzajDrukarki.NOVITUSONLINEXML: Drukarka1 = new DFNOVITUSONLINEXML(); break;
                case (byte)EnumRodzajDrukarki.ELZABESCRS232: Drukarka1 = new DFElzabESC(); break;
                case (byte)EnumRodzajDrukarki.ELZABESCETH: Drukarka1 = new DFElzabESCEth(); break;
                case (byte)EnumRodzajDrukarki.ELZABSTX: Drukarka1 = new DFElzabSTX(); break;
                case (byte)EnumRodzajDrukarki.WirtualnaKasaFiskalna: Drukarka1 = new DFWirtualnaKasaFiskalna(); break;
                // Any code not listed falls back to the virtual printer, so an unknown setting
                // still yields a non-null object.
                default: Drukarka1 = new DFWirtualna(); break;
            };
            // The object is returned without communication set up; callers must call
            // UstawKomunikacje before using it.
            return Drukarka1;
        }

        /// <summary>
        /// Ustala rodzaj drugiej drukarki na podstawie parametrów.
        /// </summary>
        public static DF UstalRodzajDrukarki2()
        {
            // Same mapping as the first slot, read from DFTID2 and stored in the second-printer
            // field.
            switch (Parametry.DFTID2)
            {
                // As with the first slot, Brak keeps the previous second-printer instance, or null
                // if none exists.
                case (byte)EnumRodzajDrukarki.Brak: break;
                case (byte)EnumRodzajDrukarki.Wirtualna: Drukarka2 = new DFWirtualna(); break;
                case (byte)EnumRodzajDrukarki.DFSerwis: Drukarka2 = new DFWirtualna(); break;
                case (byte)EnumRodzajDrukarki.PosnetThermal: Drukarka2 = new DFPosnetThermal(); break;
                case (byte)EnumRodzajDrukarki.FasyShamal: Drukarka2 = new DFFasyShamal(); break;
                case (byte)EnumRodzajDrukarki.ProtokolPOSNET: Drukarka2 = new DFProtokolPOSNET(); break;
                case (byte)EnumRodzajDrukarki.POSNETNOWYUSB: Drukarka2 = new DFProtokolPOSNETUSB(); break;
                case (byte)EnumRodzajDrukarki.InnovaProfit: Drukarka2 = new DFInnovaProfit(); break;
                case (byte)EnumRodzajDrukarki.DELIOPrime: Drukarka2 = new DFDelioPrime(); break;
                case (byte)EnumRodzajDrukarki.PolaczenieWewnetrzne: Drukarka2 = new DFPolaczenieWewnetrzne(); break;
                case (byte)EnumRodzajDrukarki.Quarto: Drukarka2 = new DFQuarto(); break;
                case (byte)EnumRodzajDrukarki.EMARPrinto: Drukarka2 = new DFEMARPrinto(); break;
                case (byte)EnumRodzajDrukarki.ELZABMera: Drukarka2 = new DFElzabMera(); break;
                // The ELZABZETA and ElzabMeraE cases appear in a different order than in the
                // first-slot switch. Both map to the same classes, so the result is unchanged.
                case (byte)EnumRodzajDrukarki.ELZABZETA: Drukarka2 = new DrukarkaELZABZETA(); break;
                case (byte)EnumRodzajDrukarki.ElzabMeraE: Drukarka2 = new DFElzabMeraE(); break;
                case (byte)EnumRodzajDrukarki.Temo: Drukarka2 = new DFPosnetTemo(); break;
                case (byte)EnumRodzajDrukarki.TorellAndros: Drukarka2 = new DFTorellAndros(); break;
                case (byte)EnumRodzajDrukarki.Vento: Drukarka2 = new DFVento(); break;
                case (byte)EnumRodzajDrukarki.CleanCashA: Drukarka2 = new DFCleanCashA(); break;
                case (byte)EnumRodzajDrukarki.CleanCashTraining: Drukarka2 = new DFCleanCashTraining(); break;
                case (byte)EnumRodzajDrukarki.PosnetThermalBezOdczytuStawek: Drukarka2 = new DFPosnetThermalBezOdczytuStawek(); break;
                case (byte)EnumRodzajDrukarki.EmarTorellDuo: Drukarka2 = new DFEmarDUO(); break;
                case (byte)EnumRodzajDrukarki.ELZABFP600: Drukarka2 = new DFFP600(); break;
                case (byte)EnumRodzajDrukarki.FarexTOPAZ: Drukarka2 = new DFFarexTopaz(); break;
                case (byte)EnumRodzajDrukarki.FarexFLEX: Drukarka2 = new DFFarexFLEX(); break;
                case (byte)EnumRodzajDrukarki.CYGNUSFVA: Drukarka2 = new DFCYGNUS(); break;
                case (byte)EnumRodzajDrukarki.INNOVADF1FV: Drukarka2 = new DFInnovaDF1FVS(); break;
                case (byte)EnumRodzajDrukarki.OPTIMUSWikingTermik: Drukarka2 = new DFOptimusWikingTermik(); break;
                case (byte)EnumRodzajDrukarki.POSNETThermalUSB: Drukarka2 = new DFPosnetThermalUSB(); break;
                case (byte)EnumRodzajDrukarki.POSNETThermal2FP: Drukarka2 = new DFPosnetThermalZFormamiPlatnosci(); break;
                case (byte)EnumRodzajDrukarki.NOVITUSBONO: Drukarka2 = new DFNovitusBONO(); break;
                case (byte)EnumRodzajDrukarki.NOVITUSHDe: Drukarka2 = new DrukarkaNovitusHDe(); break;
                case (byte)EnumRodzajDrukarki.NOVITUSHDeEtnernet: Drukarka2 = new DFNOVITUSHDEEthernet(); break;
                case (byte)EnumRodzajDrukarki.UPOSFPT260FVA: Drukarka2 = new DFUPOSFPT260FVA(); break;
                case (byte)EnumRodzajDrukarki.UPOSERIDA: Drukarka2 = new DFUposERIDA(); break;
                case (byte)EnumRodzajDrukarki.EPSONTMT801FV: Drukarka2 = new DFEpsonTMT801FV(); break;
                case (byte)EnumRodzajDrukarki.POSNETEthernet: Drukarka2 = new DFPosnetNowyProtokolEthernet(); break;
                case (byte)EnumRodzajDrukarki.EMARTEMPO: Drukarka2 = new DFEmarTempo(); break;
                case (byte)EnumRodzajDrukarki.ELZABD10: Drukarka2 = new DFELZABD10(); break;
                case (byte)EnumRodzajDrukarki.NOVITUSHDeXML: Drukarka2 = new DFNovitusHDeXML(); break;
                case (byte)EnumRodzajDrukarki.ElcomEfoxRP80FT: Drukarka2 = new DFElcomEfoxRP80FT(); break;
                case (byte)EnumRodzajDrukarki.POSNETONLINE: Drukarka2 = new DFPOSNETONLINE(); break;
                case (byte)EnumRodzajDrukarki.POSNETONLINEETHERNET: Drukarka2 = new DFPOSNETONLINEEthernet(); break;
                case (byte)EnumRodzajDrukarki.NOVITUSONLINEXML: Drukarka2 = new DFNOVITUSONLINEXML(); break;
                case (byte)EnumRodzajDrukarki.ELZABESCRS232: Drukarka2 = new DFElzabESC(); break;
                case (byte)EnumRodzajDrukarki.ELZABESCETH: Drukarka2 = new DFElzabESCEth(); break;
                case (byte)EnumRodzajDrukarki.ELZABSTX: Drukarka2 = new DFElzabSTX(); break;
                case (byte)EnumRodzajDrukarki.WirtualnaKasaFiskalna: Drukarka2 = new DFWirtualnaKasaFiskalna(); break;
                // Unknown codes again give a virtual printer rather than null.
                default: Drukarka2 = new DFWirtualna(); break;
            };
            // Returned unconfigured; NumerUnikatowyDF2 configures it right after this call.
            return Drukarka2;
        }
        #endregion //Metody
    }
}
