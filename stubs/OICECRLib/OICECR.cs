// Stand-in for the Novitus OICECR ActiveX (COM server OICECRLib, its interop assembly Interop.OICECRLib): the members
// ECRNovitus of KasyECR calls. A plain register in memory, one per device address and port: Connect always
// succeeds, a PLU written is held and read back (read kind 8), a unit of measure written is held, the identifier is
// fixed, the sales records (read kinds 22 and 27) are none, flags are 0.
using System.Collections.Generic;

namespace OICECRLib
{
    public class OICECRCommOptions
    {
        public string Port { get; set; } = string.Empty;
        public int Speed { get; set; }
        public int DataBits { get; set; }
        public int StopBits { get; set; }
        public int Parity { get; set; }
        public int FlowControl { get; set; }
        public int TimeOut { get; set; }
        public int WaitTimeOut { get; set; }
        public int ConnectionTimeOut { get; set; }
        public string DeviceAddress { get; set; } = string.Empty;
    }

    public class OICECRFlags
    {
        public int Misc { get; set; }
    }

    public class OICECRPLU
    {
        public string Code { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public decimal Price { get; set; }
        public int Precision { get; set; }
        public string TaxRateName { get; set; } = string.Empty;
        public int PLUAttributes { get; set; }
        public int PLUType { get; set; }
        public int DepartmentIndex { get; set; }
        public int HALOIndex { get; set; }
        public int UnitIndex { get; set; }
        public string LinkedCode { get; set; } = string.Empty;
    }

    public class OICECRPLUSaleRec
    {
        public string Code { get; set; } = string.Empty;
        public double Quantity { get; set; }
        public double ReturnedQuantity { get; set; }
        public decimal Amount { get; set; }
        public decimal ReturnedAmount { get; set; }
        public decimal AveragePrice { get; set; }
    }

    public class OICECR
    {
        private static readonly Dictionary<string, SortedDictionary<string, OICECRPLU>> m_Kasy = new Dictionary<string, SortedDictionary<string, OICECRPLU>>();
        private readonly OICECRCommOptions m_Opcje = new OICECRCommOptions();
        private readonly OICECRFlags m_Flagi = new OICECRFlags();
        private Queue<OICECRPLU> m_Odczyt = new Queue<OICECRPLU>();
        private int m_iRodzajOdczytu;

        public string PacketLibraryFile { get; set; } = string.Empty;
        public bool AutoReadNativeError { get; set; }
        public OICECRCommOptions CommOptions { get { return m_Opcje; } }
        public OICECRFlags Flags { get { return m_Flagi; } }
        public string Version { get { return "OICECR stand-in 1.0"; } }
        public string LastNativeErrorMessage { get; private set; } = string.Empty;

        private SortedDictionary<string, OICECRPLU> Pamiec
        {
            get
            {
                string Klucz = CommOptions.DeviceAddress + ":" + CommOptions.Port;
                lock (m_Kasy)
                {
                    if (!m_Kasy.ContainsKey(Klucz)) m_Kasy[Klucz] = new SortedDictionary<string, OICECRPLU>();
                    return m_Kasy[Klucz];
                }
            }
        }

        public void ChangeDevice(int Device) { }

        public bool Connect() { return true; }

        public void Disconnect() { }

        public bool PerformReset(int Kind)
        {
            if (Kind == 2) Pamiec.Clear();
            return true;
        }

        public bool BeginRead(int Kind, object From, object To, int Mode, int Option)
        {
            m_iRodzajOdczytu = Kind;
            m_Odczyt = Kind == 8 ? new Queue<OICECRPLU>(Pamiec.Values) : new Queue<OICECRPLU>();
            return true;
        }

        public bool EOF { get { return m_Odczyt.Count == 0; } }

        public bool ConfirmRead() { return true; }

        public bool ReadFlags() { return true; }

        public bool ReadIdentifier(ref object Identifier)
        {
            Identifier = "NOV00000000";
            return true;
        }

        public bool ReadPLU(OICECRPLU PLU)
        {
            if (m_Odczyt.Count == 0) { LastNativeErrorMessage = "Brak danych"; return false; }
            OICECRPLU Zapisany = m_Odczyt.Dequeue();
            PLU.Code = Zapisany.Code; PLU.Name = Zapisany.Name; PLU.Price = Zapisany.Price; PLU.Precision = Zapisany.Precision;
            PLU.TaxRateName = Zapisany.TaxRateName; PLU.PLUAttributes = Zapisany.PLUAttributes; PLU.PLUType = Zapisany.PLUType;
            PLU.DepartmentIndex = Zapisany.DepartmentIndex; PLU.HALOIndex = Zapisany.HALOIndex; PLU.UnitIndex = Zapisany.UnitIndex;
            PLU.LinkedCode = Zapisany.LinkedCode;
            return true;
        }

        public bool ReadPLUSaleRec(OICECRPLUSaleRec Record)
        {
            LastNativeErrorMessage = "Brak danych";
            return false;
        }

        public bool BeginWrite(int Kind) { return true; }

        public bool EndWrite() { return true; }

        /// <summary>Mode 0 writes the PLU, 3 deletes it.</summary>
        public bool WritePLU(OICECRPLU PLU, int Mode)
        {
            // The caller's object itself is held, not a copy, so changing that OICECRPLU after the
            // write also changes what a later read of kind 8 returns; the real control sends the
            // fields to the register.
            if (Mode == 3) Pamiec.Remove(PLU.Code);
            else Pamiec[PLU.Code] = PLU;
            return true;
        }

        /// <summary>
        /// The index and name are ignored and nothing is kept, so no unit can be read back from
        /// this stub, unlike the real control, which writes the unit to the register.
        /// </summary>
        public bool WritePLUUnit(int Index, string Name) { return true; }
    }
}
