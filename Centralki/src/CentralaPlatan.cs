/*
 * Drives a hotel telephone exchange through the native PlatanHotel.dll. It reads call charge
 * records and room statuses into the database, and it sets and reads phone locks and wake-up
 * alarms. Each native function can be reached two ways: through the static DllImport externs, or
 * through delegates built with GetProcAddress on a handle from LoadLibrary;
 * m_bCzyOdslugaPrzezDelegatow picks the path inside each method. Ustaw must run first, since it
 * stores the connection data, loads the library in delegate mode and refuses to go on when the
 * exchange clock differs too much; Zakoncz releases the handle. Records cross the boundary as
 * packed fixed-size structs whose character arrays are allocated before each call and rebuilt into
 * strings after it, while dates and durations travel as packed bit fields handled by the private
 * helpers at the end.
 */
using Narzedzia;
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using Kontrolki;
using System.Runtime.InteropServices;

namespace Centralki
{
    /// <summary>
    /// The bool and string overrides catch exceptions, log them and report failure through their
    /// result, while Ustaw lets exceptions reach its caller.
    /// </summary>
    public class CentralaPlatan : CentralaAbstrakcyjna
    {
        /// <summary>
        /// One lock record of 6 bytes: with Pack 1 and the default ANSI struct character set each
        /// char marshals as one byte, so 5 number bytes plus the nBlokada byte; Size must stay
        /// equal to the native layout.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 6)]
        struct ST_REKBL
        {
            /// <summary>
            /// Must be allocated with exactly REKTAR_AB_SIZE characters before marshalling; unused
            /// positions stay NUL and are skipped when the number is read back.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = REKTAR_AB_SIZE)]
            public char[] sNumKat; // Numer telefonu [5 bajtow lancuch]
            /// <summary>
            /// PodajStan counts any nonzero value as locked, so BL_TYPE_ONLY_IN_LOK and
            /// BL_TYPE_BLOCKADE read as locked as well.
            /// </summary>
            public byte nBlokada;  // Blokada telefonu [1 bajt] - BL_TYPE
        }

        /// <summary>
        /// Wake-up record of 12 packed bytes, 5 + 2 + 4 + 1; UstawBudzik and WylaczBudzik send one
        /// such record and PodajStan reads one back.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 12)]
        struct ST_REKBU
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = REKTAR_AB_SIZE)]
            public char[] sNumKat;  // Numer telefonu [5 bajtow lancuch]
            public ushort nIdentyfikator; // Identyfikator alarmu [unused]
            /// <summary>
            /// Packed by PodajIntZaCzas and unpacked by PodajCzasZaInt; WylaczBudzik writes zero
            /// here and PodajStan ignores records whose value is zero.
            /// </summary>
            public uint nData;      // Data ustawionego alarmu [dosDateTime odczytane jak uint]
            /// <summary>
            /// Holds a BU_TYPE value; only BU_TYPE_ONCE and BU_TYPE_OFF are written by this class.
            /// </summary>
            public byte nRodzaj;    // Rodzaj nadzoru (wylaczony; budzenie jednokrotne; budzenie codzienne; budzenie: pon-pt; budzenie: sb-nd)
        }

        /// <summary>
        /// Call charge record of 40 packed bytes, 5 + 4 + 2 + 21 + 4 + 4; OdczytajRozmowy fills a
        /// whole buffer of these on each read pass.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 40)]
        struct ST_REKTAR
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = REKTAR_AB_SIZE)]
            public char[] sNumKat; // Numer telefonu 
            public uint nDataBegt; // Data rozpoczecia [dosDateTime jako uint]
            /// <summary>
            /// Packed hours, minutes and seconds turned into a second count by PodajCzasTrwania; a
            /// zero value marks the record as incomplete so it is not saved.
            /// </summary>
            public ushort nTimeTrw;  // Czas trwania [czas jak int; bez odnosnikow czasowych]
            /// <summary>
            /// REKTAR_NUM_SIZE is 21, the same as BUFS in OdczytajRozmowy, which allocates this
            /// array and loops over it; the two must stay equal.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = REKTAR_NUM_SIZE)]
            public char[] sWybNum; // Numer wybierany
            public uint nCountImpl;  // Ilosc impulsow
            /// <summary>
            /// Held in hundredths of the currency unit; OdczytajRozmowy divides by 100, so 1234 is
            /// saved as 12.34.
            /// </summary>
            public uint nCostGR;    // Koszt rozmowy
        }

        /// <summary>
        /// Room status record of 7 packed bytes: 5 number bytes plus the 2-byte status bit set.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 7)]
        struct ST_REKROOM
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = REKTAR_AB_SIZE)]
            public char[] sNumKat;   // Numer telefonu [5 bajtow lancuch] 
            /// <summary>
            /// OdczytajRozmowy decodes only bits 1 and 0; the bits left over are passed on with the
            /// status, and a set with neither bit is logged as unacceptable.
            /// </summary>
            public ushort nServiceTab; //  nStatus ; BIT 0=U; BIT 1=MU 
        }

        /// <summary>
        /// Exchange identity of 97 packed bytes: three 31-byte texts and two 2-byte line counts.
        /// Only the static-import path of Ustaw reads it, and only the three texts are logged.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 97)]
        struct ST_CENTRALA_INFO
        {

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = CENINFO_TEXT_SIZE)]
            public char[] sNazwa;           //[31 bajtow lancuch] Nazwa centrali
            public ushort nCLiniiWewn;      // Ilosc linii wewnetrznych  
            public ushort nCLiniiZewn;      // Ilosc linii zewnetrznych   
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = CENINFO_TEXT_SIZE)]
            public char[] sWersjaProg;      //[31 bajtow lancuch] Wersja programu sterującego centralki
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = CENINFO_TEXT_SIZE)]
            public char[] sWersjaHard;      //[31 bajtow lancuch] Wersja hardware centralki
        }


        /// <summary>
        /// The delegate types copy the extern signatures below, so a pointer from GetProcAddress is
        /// called with the same cdecl marshalling; they come into play only when
        /// m_bCzyOdslugaPrzezDelegatow is true.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate FUN_RESULT fn_odczyt_rektar([Out] ST_REKTAR[] lpRecTable, ushort nCountRec, out ushort pReadRec);

        /// <summary>
        /// SizeParamIndex 1 ties the marshalled array length to nCountRec, and In plus Out copy the
        /// caller's records to native memory and back, so the number PodajStan places in the array
        /// is sent with the request.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate FUN_RESULT fn_odczyt_blokad([MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.Struct, SizeParamIndex = 1)][In][Out] ST_REKBL[] lpRecTable, ushort nCountRec, out ushort pReadRec);

        /// <summary>
        /// Write functions take the array in only; every caller passes a one-element array with a
        /// count of 1.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate FUN_RESULT fn_zapis_blokad(ST_REKBL[] lpRecTable, ushort nCountRec);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate FUN_RESULT fn_odczyt_budzenia([MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.Struct, SizeParamIndex = 1)][In][Out] ST_REKBU[] lpRecTable, ushort nCountRec, out ushort pReadRec);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate FUN_RESULT fn_zapis_budzenia(ST_REKBU[] lpRecTable, ushort nCountRec);

        /// <summary>
        /// Out only, so the prepared records are not copied to native memory; the results come back
        /// in the first pReadRec entries.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate FUN_RESULT fn_statusy_pokoi([Out] ST_REKROOM[] lpRecTable, ushort nCountRec, out ushort pReadRec);

        /// <summary>
        /// Returns the exchange clock as one packed value in the layout PodajCzasZaInt decodes.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate FUN_RESULT fn_odczyt_daty(out uint nDataAndTime);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate FUN_RESULT fn_centrala_info([Out] ST_CENTRALA_INFO lpCentralaInfo);


        /// <summary>
        /// The kernel32 functions back the delegate mode: Ustaw loads the library, each operation
        /// looks up its export by name and Zakoncz frees the handle.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr LoadLibrary(string dllToLoad);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool FreeLibrary(IntPtr hModule);

        /// <summary>
        /// Each extern binds to the export with its own method name, the same name the delegate
        /// path passes to GetProcAddress, so both modes reach the same functions. P/Invoke resolves
        /// an extern only on its first call, so in delegate mode these bindings are never resolved.
        /// </summary>
        [DllImport("PlatanHotel.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, SetLastError = true)]
        /* DWORD FunHotelOdczytRekTar(ST_REKTAR FAR * lpRecTable, unsigned short nCountRec, unsigned short FAR * pReadRec); */
        private static extern FUN_RESULT odczyt_rektar(
            [Out] ST_REKTAR[] lpRecTable,
            ushort nCountRec,
            out ushort pReadRec
        );

        [DllImport("PlatanHotel.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, SetLastError = true)]
        /* DWORD FunHotelOdczytajBlokad(ST_REKBL FAR * lpRecTable, unsigned short nCountRec, unsigned short FAR * pReadRec); */
        private static extern FUN_RESULT odczyt_blokad(
            [In][Out]
            [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1, ArraySubType = UnmanagedType.Struct)]
            ST_REKBL[] lpRecTable,
            ushort nCountRec,
            out ushort pReadRec
        );

        [DllImport("PlatanHotel.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, SetLastError = true)]
        /* DWORD FunHotelZapisBlokad(ST_REKBL FAR * lpRecTable, unsigned short nCountRec); */
        private static extern FUN_RESULT zapis_blokad(
            ST_REKBL[] lpRecTable,
            ushort nCountRec
        );

        [DllImport("PlatanHotel.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, SetLastError = true)]
        /* DWORD FunHotelOdczytajBudzenia(ST_REKBU FAR * lpRecTable, unsigned short nCountRec, unsigned short FAR * pReadRec); */
        private static extern FUN_RESULT odczyt_budzenia(
            [In][Out]
            [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1, ArraySubType = UnmanagedType.Struct)]
            ST_REKBU[] lpRecTable,
            ushort nCountRec,
            out ushort pReadRec
        );

        [DllImport("PlatanHotel.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, SetLastError = true)]
        /* DWORD FunHotelZapisBudzenia(ST_REKBU FAR * lpRecTable, unsigned short nCountRec); */
        private static extern FUN_RESULT zapis_budzenia(
            ST_REKBU[] lpRecTable,
            ushort nCountRec
        );

        [DllImport("PlatanHotel.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, SetLastError = true)]
        /* DWORD FunHotelOdczytajStRm(ST_REKROOM FAR * lpRecTable, unsigned short nCountRec, unsigned short FAR * pReadRec); */
        private static extern FUN_RESULT odczyt_statusu_pokoju(
            [Out]
           ST_REKROOM[] lpRecTable,
            ushort nCountRec,
            out ushort pReadRec
        );

        [DllImport("PlatanHotel.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern FUN_RESULT skasowanie_statusu_pokoju(
           [Out]
           ST_REKROOM[] lpRecTable,
            ushort nCountRec
        );

        [DllImport("PlatanHotel.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, SetLastError = true)]
        /* DWORD FunHotelRoomStatuses(ST_REKROOM FAR * lpRecTable, unsigned short nCountRec, unsigned short FAR * pReadRec); */
        private static extern FUN_RESULT statusy_pokoi(
           [Out]
           ST_REKROOM[] lpRecTable,
            ushort nCountRec,
            out ushort pReadRec
        );

        [DllImport("PlatanHotel.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, SetLastError = true)]
        /* DWORD FunHotelOdczytajDateTime(DWORD FAR * pDataAndTime); */
        private static extern FUN_RESULT odczyt_daty(
            out uint nDataAndTime
        );

        [DllImport("PlatanHotel.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, SetLastError = true)]
        /* DWORD FunHotelZapisDateTime(DWORD nDataAndTime); */
        private static extern FUN_RESULT zapis_daty(
            uint nDataAndTime
        );

        /// <summary>
        /// Declared with out, so the struct is only marshalled back from native memory, and each
        /// ByValArray text arrives as a 31-character array.
        /// </summary>
        [DllImport("PlatanHotel.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, SetLastError = true)]
        /* DWORD FunHotelCentralaInfo(ST_CENTRALA_INFO FAR * lpCentralaInfo); */
        private static extern FUN_RESULT centrala_info(
            out ST_CENTRALA_INFO lpCentralaInfo
        );

        [DllImport("PlatanHotel.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, SetLastError = true)]
        /* DWORD FunFeature(enumFEATURE nFeature); */
        private static extern FUN_RESULT features(
            FUN_FEATURE nFeature
        );

        [DllImport("PlatanHotel.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, SetLastError = true)]
        /* DWORD FunSetup(void);  */
        private static extern FUN_RESULT setup(
        );

        /// <summary>
        /// Stores the connection data, picks the call mode, checks the link and compares the two
        /// clocks; each failure is thrown to the caller.
        /// </summary>
        public override void Ustaw(string p_strAdresIP, string p_strHaslo, SqlPolaczenie p_sqlPolaczenie)
        {
            // The "Slican" semaphore overrides the call mode: "load" selects delegates and
            // "import" the static externs, while an empty or any other value keeps the current
            // setting, which starts as delegates.
            if (Narzedzia.Semafory._WartoscSemafora("Slican").Length > 0)
            {
                switch (Narzedzia.Semafory._WartoscSemafora("Slican"))
                {
                    case "load": m_bCzyOdslugaPrzezDelegatow = true; break;
                    case "import": m_bCzyOdslugaPrzezDelegatow = false; break;
                }
            }

            ZapiszDoLogu("Init komunikacji");
            m_strAdresIPCentrali = p_strAdresIP;
            m_strHasloCentrali = p_strHaslo;
            m_sqlPolaczenie = p_sqlPolaczenie;
            try
            {
                if (m_bCzyOdslugaPrzezDelegatow)
                {
                    ZapiszDoLogu("Zaladowanie biblioteki");
                    // The handle is kept in m_dll for every later GetProcAddress and is released
                    // by Zakoncz.
                    this.m_dll = LoadLibrary(@"PlatanHotel.dll");
                }
                // The identity read runs only in static mode, and a failed read throws here before
                // the clock is checked.
                if (!m_bCzyOdslugaPrzezDelegatow)
                {
                    ZapiszDoLogu("Pobranie informacji o centrali");
                    CentralaPlatan.ST_CENTRALA_INFO sCentralaInfo = new CentralaPlatan.ST_CENTRALA_INFO();
                    FUN_RESULT fun_result = centrala_info(out sCentralaInfo);
                    if (fun_result != CentralaPlatan.FUN_RESULT.nFunOK)
                        throw new Exception(Napisy.Napis("Nie udało się odczytać informacji o centrali"));
                    else
                    {
                        // Each text is rebuilt by skipping every NUL in the fixed array rather
                        // than stopping at the first one, so the characters 'A', NUL, 'B' give
                        // "AB".
                        String sNazwa = String.Empty;
                        for (int i = 0; i < sCentralaInfo.sNazwa.Length; i++)
                            if (sCentralaInfo.sNazwa[i] != 0)
                                sNazwa += sCentralaInfo.sNazwa[i].ToString();
                        String sWersjaProg = String.Empty;
                        for (int i = 0; i < sCentralaInfo.sWersjaProg.Length; i++)
                            if (sCentralaInfo.sWersjaProg[i] != 0)
                                sWersjaProg += sCentralaInfo.sWersjaProg[i].ToString();
                        String sWersjaHard = String.Empty;
                        for (int i = 0; i < sCentralaInfo.sWersjaHard.Length; i++)
                            if (sCentralaInfo.sWersjaHard[i] != 0)
                                sWersjaHard += sCentralaInfo.sWersjaHard[i].ToString();
                        ZapiszDoLogu(Napisy.Napis("Komunikacja z centralą") + ": " + sNazwa + " v." + sWersjaProg + " " + sWersjaHard);
                    }
                }
                // The computer time is taken before the exchange call, so the time the call takes
                // counts toward the measured difference.
                DateTime dtNow = DateTime.Now;
                uint nCzasCentrali = 0;
                ZapiszDoLogu("Pobranie czasu z centrali");
                FUN_RESULT result = CentralaPlatan.FUN_RESULT.nFunOK;
                if (m_bCzyOdslugaPrzezDelegatow)
                {
                    IntPtr Handle = GetProcAddress(m_dll, @"odczyt_daty");
                    fn_odczyt_daty fn = (fn_odczyt_daty)Marshal.GetDelegateForFunctionPointer(Handle, typeof(fn_odczyt_daty));
                    result = fn.Invoke(out nCzasCentrali);
                }
                else
                    result = odczyt_daty(out nCzasCentrali);

                if (result != CentralaPlatan.FUN_RESULT.nFunOK)
                    throw new Exception(Napisy.Napis("Nie udało się odczytać informacji o czasie ustawionym w centrali"));


                // A zero clock value would decode to month 0 and day 0, which the DateTime
                // constructor rejects, and that exception would also reach the caller.
                DateTime dtCzasCentrali = PodajCzasZaInt(nCzasCentrali);
                ZapiszDoLogu("Czas centrali: " + dtCzasCentrali.ToShortDateString() + " " + dtCzasCentrali.ToShortTimeString());
                // The check allows up to 180 seconds in either direction: an exchange 2 minutes
                // ahead passes, while one 4 minutes behind gives 240 seconds and throws with both
                // times in the message.
                if (Math.Abs(dtCzasCentrali.Subtract(dtNow).TotalSeconds) > 180)
                {
                    string strMsg = Napisy.Napis("Występuje znacząca różnica czasu między komputerem, a centralą.") + "\r\n" +
                                         dtNow.ToShortDateString() + " " + dtNow.ToShortTimeString() + " <- " + Napisy.Napis("Czas komputera") + "\r\n" +
                                         dtCzasCentrali.ToShortDateString() + " " + dtCzasCentrali.ToShortTimeString() + " <- " + Napisy.Napis("Czas centrali") + "\r\n" +
                                         Napisy.Napis("Proszę zsynchronizować zegary.");
                    throw new Exception(strMsg);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        

        /// <summary>
        /// Frees the handle only in delegate mode, where Ustaw set it; m_dll keeps its old value
        /// afterwards, so Ustaw must run again before any further delegate call.
        /// </summary>
        public override void Zakoncz()
        {
            if (m_bCzyOdslugaPrzezDelegatow)
            {
                FreeLibrary(this.m_dll);
            }
        }

        /// <summary>
        /// Pulls call charge records in passes of PAR_WielkoscBuforaCentrali records and saves each
        /// complete one through ZapiszRozmowe. It then reads room statuses and saves each one
        /// through ZapiszZmianeStatusu. The result becomes false when a native call fails, a call
        /// record cannot be saved or an exception occurs; in the first two cases the work still
        /// goes on.
        /// </summary>
        public override bool OdczytajRozmowy()
        {
            // Must equal REKTAR_NUM_SIZE, the SizeConst of sWybNum, because it sizes both the
            // allocated array and the loop that reads it.
            const int BUFS = 21; //lldzWYBN z dokumentacji 20+1

            bool bWynik = true;
            try
            {
                // Counts the follow-up passes the user has agreed to; it is zero on the first pass
                // and decides which messages are shown.
                int iPoziomOdczytuUzupelniajacego = 0;
                bool bWiecejDoOdczytania = true;
                while (bWiecejDoOdczytania)
                {
                    ZapiszDoLogu("Odczyt rozmow >>>");
                    // Cleared at the start of every pass, so the loop ends unless the full-buffer
                    // question below is answered Yes.
                    bWiecejDoOdczytania = false;
                    // Each pass gets a fresh buffer, and every record's arrays are allocated at
                    // their SizeConst lengths before marshalling.
                    CentralaPlatan.ST_REKTAR[] sRektarTab = new CentralaPlatan.ST_REKTAR[Narzedzia.Parametry.PAR_WielkoscBuforaCentrali];
                    for (int i = 0; i < sRektarTab.Length; i++)
                    {
                        sRektarTab[i].sNumKat = new char[REKTAR_AB_SIZE];
                        sRektarTab[i].sWybNum = new char[BUFS];
                    }
                    UInt16 iIloscOdczytanychRozmow = 0;

                    FUN_RESULT wynikOdczytuRozmow = CentralaPlatan.FUN_RESULT.nFunOK;
                    if (m_bCzyOdslugaPrzezDelegatow)
                    {
                        // The export is looked up again on every pass; nothing is cached between
                        // calls.
                        IntPtr Handle = GetProcAddress(m_dll, @"odczyt_rektar");
                        fn_odczyt_rektar fn = (fn_odczyt_rektar)Marshal.GetDelegateForFunctionPointer(Handle, typeof(fn_odczyt_rektar));
                        wynikOdczytuRozmow = fn.Invoke(sRektarTab, (ushort)sRektarTab.Length, out iIloscOdczytanychRozmow);

                    }
                    else
                        wynikOdczytuRozmow = odczyt_rektar(sRektarTab, (ushort)sRektarTab.Length, out iIloscOdczytanychRozmow);

                    // A failed read only lowers the result, and the count returned with it is
                    // still processed below.
                    if (wynikOdczytuRozmow != CentralaPlatan.FUN_RESULT.nFunOK)
                    {
                        ZapiszDoLogu("Porazka");
                        bWynik = false;
                    }
                    else
                    {
                        ZapiszDoLogu("Sukces");
                    }
                    // On a follow-up pass, data means success and an empty read shows an error
                    // advising a larger buffer; on the first pass only the count is logged.
                    if (iIloscOdczytanychRozmow > 0)
                    {
                        if (iPoziomOdczytuUzupelniajacego > 0)
                        {
                            ZapiszDoLogu(iPoziomOdczytuUzupelniajacego + ". Odczyt uzupełniający zwrócił dane w ilości" + iIloscOdczytanychRozmow);
                            Kontrolki.MBox.Show(Napisy.Napis("Faza odczytu uzupełniającego zakończyła się sukcesem."),
                                Napisy.Napis("Odczyt centrali"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            ZapiszDoLogu("Ilość odczytanych rozmów: " + iIloscOdczytanychRozmow);
                        }
                    }
                    else if (iPoziomOdczytuUzupelniajacego > 0)
                    {
                        ZapiszDoLogu(iPoziomOdczytuUzupelniajacego + ". Odczyt uzupełniający nie zwrócił danych");
                        string strBlad = Napisy.Napis("Odczyt uzupełniający nie powiódł się!") + "\r\n" +
                                         Napisy.Napis("Zaleca się powiększenie bufora transmisji") + "\r\n" +
                                         Napisy.Napis("i odblokowanie danych o rozmowach do ponownego odczytu") + "\r\n" +
                                         Napisy.Napis("za pomocą programu dostarczonego przez producenta.");
                        Kontrolki.MBox.Show(strBlad, Napisy.Napis("Odczyt centrali"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    if (iIloscOdczytanychRozmow > 0)
                    {
                        for (ushort i = 0; i < iIloscOdczytanychRozmow; i++)
                        {
                            String strWybierajacy = string.Empty;
                            // Characters are collected with NULs skipped and then trimmed, so
                            // padding of spaces or NULs never reaches the saved numbers.
                            for (int j = 0; j < CentralaPlatan.REKTAR_AB_SIZE; j++)
                                if (sRektarTab[i].sNumKat[j] != 0)
                                    strWybierajacy += sRektarTab[i].sNumKat[j].ToString();

                            strWybierajacy = strWybierajacy.Trim();
                            String strWybierany = string.Empty;
                            for (int k = 0; k < BUFS; k++)
                                if (sRektarTab[i].sWybNum[k] != 0)
                                    strWybierany += sRektarTab[i].sWybNum[k].ToString();
                            strWybierany = strWybierany.Trim();

                            uint nDataBegt = sRektarTab[i].nDataBegt;
                            ushort nTimeTrw = sRektarTab[i].nTimeTrw;
                            uint nCountImpl = sRektarTab[i].nCountImpl;
                            uint nCostGR = sRektarTab[i].nCostGR;
                            // A record missing either number, a start time or a duration is logged
                            // and skipped, and the result is not lowered.
                            if (strWybierajacy.Length == 0 || strWybierany.Length == 0 || nDataBegt == 0 || nTimeTrw == 0)
                            {
                                String strTxt = "Brak potrzebnej informacji o rozmowie \r\n";
                                strTxt += "Numer wybierajacy: " + strWybierajacy + "\r\n";
                                strTxt += "Numer wybierany: " + strWybierany + "\r\n";
                                // The start is decoded only when nonzero, because zero has month
                                // and day 0, which the DateTime constructor rejects.
                                strTxt += "Czas rozpoczęcia: " + (nDataBegt > 0 ? PodajCzasZaInt(nDataBegt).ToShortDateString() + " " + PodajCzasZaInt(nDataBegt).ToShortTimeString() : "----") + "\r\n";
                                strTxt += "Czas trwania: " + PodajCzasTrwania(nTimeTrw).ToString();
                                ZapiszDoLogu(strTxt);
                            }
                            else
                            {
                                // The dialed number is passed first, then the dialing one. The end
                                // is the start plus the decoded duration in seconds, and the cost
                                // is nCostGR / 100, so 1234 becomes 12.34. A failed save is logged
                                // and lowers the result, and the loop goes on.
                                if (!ZapiszRozmowe(strWybierany, strWybierajacy, PodajCzasZaInt(nDataBegt), PodajCzasZaInt(nDataBegt).AddSeconds(PodajCzasTrwania(nTimeTrw)), (int)nCountImpl, (decimal)nCostGR / 100M))
                                {
                                    String strTxt = "Nie udało się zapisać rozmowy do bazy danych \r\n";
                                    strTxt += "Numer wybierajacy: " + strWybierajacy + "\r\n";
                                    strTxt += "Numer wybierany: " + strWybierany + "\r\n";
                                    strTxt += "Czas rozpoczęcia: " + (nDataBegt > 0 ? PodajCzasZaInt(nDataBegt).ToShortDateString() + " " + PodajCzasZaInt(nDataBegt).ToShortTimeString() : "----") + "\r\n";
                                    strTxt += "Czas trwania: " + PodajCzasTrwania(nTimeTrw).ToString();
                                    ZapiszDoLogu(strTxt);
                                    bWynik = false;
                                }
                            }
                        }
                    }
                    // A completely filled buffer is taken as a sign that more records wait: with a
                    // buffer of 100, reading 100 asks the user, while reading 99 ends the loop.
                    if (iIloscOdczytanychRozmow == sRektarTab.Length)
                    {
                        string strMsg = Napisy.Napis("Ilość danych o rozmowach zawartych w centrali") + "\r\n" +
                                                                Napisy.Napis("przekracza zdefiniowaną wielkość bufora.") + "\r\n" +
                                                                Napisy.Napis("Centrala telefoniczna posiada jeszcze dane do odczytania.") + "\r\n" +
                                                                Napisy.Napis("Program może wykonać próbę ich odczytania") + "\r\n" +
                                                                Napisy.Napis("ale próba ta może być nieskuteczna.") + "\r\n" +
                                                                Napisy.Napis("Zaleca się powiększenie bufora transmisji") + "\r\n" +
                                                                Napisy.Napis("i odblokowanie danych o rozmowach do ponownego odczytu") + "\r\n" +
                                                                Napisy.Napis("za pomocą programu dostarczonego przez producenta.") + "\r\n" +
                                                                Napisy.Napis("Czy wykonać próbę odczytu brakujących danych?");
                        ZapiszDoLogu(strMsg);
                        // Yes starts another pass at the next follow-up level; No lets the loop
                        // end.
                        if (Kontrolki.MBox.Show(strMsg, Napisy.Napis("Odczyt centrali"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            ZapiszDoLogu("Odp. TAK");
                            bWiecejDoOdczytania = true;
                            iPoziomOdczytuUzupelniajacego++;
                        }
                        else
                            ZapiszDoLogu("Odp. NIE");
                    }
                }
                /* statusy */

                ZapiszDoLogu("Odczyt statusow >>>");
                // Statuses are read once, whatever happened to the call records, into a buffer of
                // the same size.
                CentralaPlatan.ST_REKROOM[] srStatusyTab = new CentralaPlatan.ST_REKROOM[Narzedzia.Parametry.PAR_WielkoscBuforaCentrali];
                for (int i = 0; i < srStatusyTab.Length; i++)
                {
                    srStatusyTab[i].sNumKat = new char[REKTAR_AB_SIZE];
                    srStatusyTab[i].nServiceTab = 0;
                }
                UInt16 nIloscOdczytanychStatusow = 0;

                FUN_RESULT wynikOdczytuStatusow = CentralaPlatan.FUN_RESULT.nFunOK;
                if (m_bCzyOdslugaPrzezDelegatow)
                {
                    IntPtr Handle = GetProcAddress(m_dll, @"statusy_pokoi");
                    fn_statusy_pokoi fn = (fn_statusy_pokoi)Marshal.GetDelegateForFunctionPointer(Handle, typeof(fn_statusy_pokoi));
                    
                    wynikOdczytuStatusow = fn.Invoke(srStatusyTab, (ushort)(srStatusyTab.Length), out nIloscOdczytanychStatusow);
                }
                else
                    wynikOdczytuStatusow = statusy_pokoi(srStatusyTab, (ushort)(srStatusyTab.Length), out nIloscOdczytanychStatusow);

                // On failure no status is processed and the result is lowered.
                if (wynikOdczytuStatusow != CentralaPlatan.FUN_RESULT.nFunOK)
                {
                    ZapiszDoLogu("Porazka");
                    bWynik = false;
                }
                else
                {
                    ZapiszDoLogu("Sukces");
                    if (nIloscOdczytanychStatusow > 0)
                    {
                        ZapiszDoLogu("Ilość odczytanych statusow: " + nIloscOdczytanychStatusow);
                    }
                    // Only the first nIloscOdczytanychStatusow entries are examined; the rest of
                    // the buffer is ignored.
                    for (ushort iRekord = 0; iRekord < nIloscOdczytanychStatusow; iRekord++)
                    {
                        UInt16 nZestawStatusow = srStatusyTab[iRekord].nServiceTab;
                        // A zero status set is skipped without logging.
                        if (nZestawStatusow != 0)
                        {
                            String strNumerKat = string.Empty;
                            for (int j = 0; j < REKTAR_AB_SIZE; j++)
                                if (srStatusyTab[iRekord].sNumKat[j] != 0)
                                    strNumerKat += srStatusyTab[iRekord].sNumKat[j].ToString();
                            strNumerKat = strNumerKat.Trim();
                            // A status without a number is logged and not saved.
                            if (strNumerKat.Length == 0)
                                ZapiszDoLogu("Brak informacji o numerze wybierającym dla statusu: " + nZestawStatusow);
                            else
                            {
                                Int32 iStatus = 0;
                                // (x | 0x02) == x holds exactly when bit 1 is set; that bit is
                                // then cleared with XOR, so only unmatched bits remain.
                                if ((srStatusyTab[iRekord].nServiceTab | 0x02) == srStatusyTab[iRekord].nServiceTab) // MU
                                {
                                    iStatus = 0x02;
                                    srStatusyTab[iRekord].nServiceTab = (ushort)(srStatusyTab[iRekord].nServiceTab ^ 0x02);
                                }
                                // Bit 0 (U) is tested after MU. If both bits are set, iStatus ends
                                // as 0x01 and the remainder passed on is 0.
                                if ((srStatusyTab[iRekord].nServiceTab | 0x01) == srStatusyTab[iRekord].nServiceTab) // U
                                {
                                    iStatus = 0x01;
                                    srStatusyTab[iRekord].nServiceTab = (ushort)(srStatusyTab[iRekord].nServiceTab ^ 0x01);
                                }
                                // Reached when neither bit 0 nor bit 1 is set, for example a set
                                // of 0x04; such a value is logged and not saved.
                                if (iStatus == 0)
                                    ZapiszDoLogu("Nieakceptowalna wartość statusu: " + nZestawStatusow);
                                else
                                {
                                    // The change time is the computer's clock at the moment of
                                    // reading, not a time reported by the exchange.
                                    DateTime dtCzasZmiany = DateTime.Now;
                                    // The status goes out with the remaining bits, so 0x06 gives
                                    // status 0x02 and remainder 0x04; a failed save is only logged
                                    // and leaves the result unchanged.
                                    if (!ZapiszZmianeStatusu(iStatus, srStatusyTab[iRekord].nServiceTab, strNumerKat, dtCzasZmiany))
                                        ZapiszDoLogu(Napisy.Napis("Nie udało się zapisać zmiany statusu do bazy danych"));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception ends both phases, is logged by its message and makes the result
                // false.
                ZapiszDoLogu(e.Message);
                bWynik = false;
            }
            return bWynik;
        }

        /// <summary>
        /// Sends one lock record with BL_TYPE_ONLY_IN for the phone and returns true only when the
        /// DLL reports nFunOK; a failed call or an exception is logged and gives false.
        /// </summary>
        public override bool Zablokuj(int p_iTelefon)
        {
            ZapiszDoLogu("Blokowanie. Telefon: " + p_iTelefon.ToString());
            CentralaPlatan.ST_REKBL[] stTablicaBlokad = new CentralaPlatan.ST_REKBL[1];
            stTablicaBlokad[0].sNumKat = new char[CentralaPlatan.REKTAR_AB_SIZE];
            // The decimal digits fill the number field from the start, and digits past
            // REKTAR_AB_SIZE are dropped: 123456 is sent as "12345", while 42 leaves three NULs
            // after "42".
            String strTemp = p_iTelefon.ToString();
            for (int i = 0; i < strTemp.Length; i++)
                if (i < CentralaPlatan.REKTAR_AB_SIZE)
                    stTablicaBlokad[0].sNumKat[i] = Convert.ToChar(strTemp.Substring(i, 1));
            stTablicaBlokad[0].nBlokada = (byte)CentralaPlatan.BL_TYPE.BL_TYPE_ONLY_IN;
            try
            {
                ZapiszDoLogu("Blokowanie >>>");
                CentralaPlatan.FUN_RESULT fun_result = CentralaPlatan.FUN_RESULT.nFunOK;
                if (m_bCzyOdslugaPrzezDelegatow)
                {
                    IntPtr Handle = GetProcAddress(m_dll, @"zapis_blokad");
                    fn_zapis_blokad fn = (fn_zapis_blokad)Marshal.GetDelegateForFunctionPointer(Handle, typeof(fn_zapis_blokad));
                    fun_result = fn.Invoke(stTablicaBlokad, 1);

                }
                else
                    fun_result = zapis_blokad(stTablicaBlokad, 1);

                // Any result other than nFunOK, including the declared error value 0, falls
                // through to the failure log below.
                if (fun_result == CentralaPlatan.FUN_RESULT.nFunOK)
                {
                    ZapiszDoLogu("Sukces");
                    return true;
                }
            }
            catch (Exception e)
            {
                ZapiszDoLogu(e.Message);
            }
            ZapiszDoLogu("Porazka");
            return false;
        }

        /// <summary>
        /// Works like Zablokuj but writes BL_TYPE_ACTIVE, the lock-off value, for the same
        /// truncated number.
        /// </summary>
        public override bool Odblokuj(int p_iTelefon)
        {
            ZapiszDoLogu("Odblokowanie. Telefon: " + p_iTelefon.ToString());
            CentralaPlatan.ST_REKBL[] stTablicaBlokad = new CentralaPlatan.ST_REKBL[1];
            stTablicaBlokad[0].sNumKat = new char[CentralaPlatan.REKTAR_AB_SIZE];
            String strTemp = p_iTelefon.ToString();
            for (int i = 0; i < strTemp.Length; i++)
                if (i < CentralaPlatan.REKTAR_AB_SIZE)
                    stTablicaBlokad[0].sNumKat[i] = Convert.ToChar(strTemp.Substring(i, 1));
            stTablicaBlokad[0].nBlokada = (byte)CentralaPlatan.BL_TYPE.BL_TYPE_ACTIVE;
            try
            {
                ZapiszDoLogu("Odblokowanie >>>");
                CentralaPlatan.FUN_RESULT fun_result = CentralaPlatan.FUN_RESULT.nFunOK;
                if (m_bCzyOdslugaPrzezDelegatow)
                {
                    IntPtr Handle = GetProcAddress(m_dll, @"zapis_blokad");
                    fn_zapis_blokad fn = (fn_zapis_blokad)Marshal.GetDelegateForFunctionPointer(Handle, typeof(fn_zapis_blokad));
                    fun_result = fn.Invoke(stTablicaBlokad, 1);

                }
                else
                    fun_result = zapis_blokad(stTablicaBlokad, 1);

                if (fun_result == CentralaPlatan.FUN_RESULT.nFunOK)
                {
                    ZapiszDoLogu("Sukces");
                    return true;
                }
            }
            catch (Exception e)
            {
                ZapiszDoLogu(e.Message);
            }
            ZapiszDoLogu("Porazka");
            return false;
        }

        /// <summary>
        /// Returns true without calling the exchange, so a limit request is always reported as
        /// done.
        /// </summary>
        public override bool UstawLimit(int p_iTelefon, decimal p_decLimit)
        {
            return true;
        }

        /// <summary>
        /// Sends one BU_TYPE_ONCE wake-up record for the phone at the given time, with the number
        /// truncated as in Zablokuj; returns true only on nFunOK.
        /// </summary>
        public override bool UstawBudzik(int p_iTelefon, DateTime p_dtCzasBudzenia)
        {
            ZapiszDoLogu("Budzenie. Telefon: " + p_iTelefon.ToString() + " Czas: " + p_dtCzasBudzenia.ToShortDateString() + " " + p_dtCzasBudzenia.ToShortTimeString());
            CentralaPlatan.ST_REKBU[] stBudzenieTab = new CentralaPlatan.ST_REKBU[1];
            stBudzenieTab[0].sNumKat = new char[CentralaPlatan.REKTAR_AB_SIZE];
            String strTemp = p_iTelefon.ToString();
            for (int i = 0; i < strTemp.Length; i++)
                if (i < CentralaPlatan.REKTAR_AB_SIZE)
                    stBudzenieTab[0].sNumKat[i] = Convert.ToChar(strTemp.Substring(i, 1));
            // Packed by PodajIntZaCzas into the layout that PodajCzasZaInt decodes when PodajStan
            // reads the alarm back.
            stBudzenieTab[0].nData = PodajIntZaCzas(p_dtCzasBudzenia);
            stBudzenieTab[0].nRodzaj = (byte)CentralaPlatan.BU_TYPE.BU_TYPE_ONCE;
            stBudzenieTab[0].nIdentyfikator = 0;
            try
            {
                ZapiszDoLogu("Ustawienie budzenia >>>");
                CentralaPlatan.FUN_RESULT fun_result = CentralaPlatan.FUN_RESULT.nFunOK;
                if (m_bCzyOdslugaPrzezDelegatow)
                {
                    IntPtr Handle = GetProcAddress(m_dll, @"zapis_budzenia");
                    fn_zapis_budzenia fn = (fn_zapis_budzenia)Marshal.GetDelegateForFunctionPointer(Handle, typeof(fn_zapis_budzenia));
                    fun_result = fn.Invoke(stBudzenieTab, 1);

                }
                else
                    fun_result = zapis_budzenia(stBudzenieTab, 1);

                if (fun_result == CentralaPlatan.FUN_RESULT.nFunOK)
                {
                    ZapiszDoLogu("Sukces");
                    return true;
                }
            }
            catch (Exception e)
            {
                ZapiszDoLogu(e.Message);
            }
            ZapiszDoLogu("Porazka");
            return false;
        }

        /// <summary>
        /// Clears the alarm by writing a BU_TYPE_OFF record with a zero time through the same write
        /// export that UstawBudzik uses.
        /// </summary>
        public override bool WylaczBudzik(int p_iTelefon)
        {
            ZapiszDoLogu("Wylaczenie budzenia. Telefon: " + p_iTelefon.ToString());
            CentralaPlatan.ST_REKBU[] stBudzenieTab = new CentralaPlatan.ST_REKBU[1];
            stBudzenieTab[0].sNumKat = new char[CentralaPlatan.REKTAR_AB_SIZE];
            String strTemp = p_iTelefon.ToString();
            for (int i = 0; i < strTemp.Length; i++)
                if (i < CentralaPlatan.REKTAR_AB_SIZE)
                    stBudzenieTab[0].sNumKat[i] = Convert.ToChar(strTemp.Substring(i, 1));
            stBudzenieTab[0].nData = 0;
            stBudzenieTab[0].nRodzaj = (byte)CentralaPlatan.BU_TYPE.BU_TYPE_OFF;
            stBudzenieTab[0].nIdentyfikator = 0;
            try
            {
                ZapiszDoLogu("Kasowanie budzenia >>>");
                CentralaPlatan.FUN_RESULT fun_result = CentralaPlatan.FUN_RESULT.nFunOK;
                if (m_bCzyOdslugaPrzezDelegatow)
                {
                    IntPtr Handle = GetProcAddress(m_dll, @"zapis_budzenia");
                    fn_zapis_budzenia fn = (fn_zapis_budzenia)Marshal.GetDelegateForFunctionPointer(Handle, typeof(fn_zapis_budzenia));
                    fun_result = fn.Invoke(stBudzenieTab, 1);

                }
                else
                    fun_result = zapis_budzenia(stBudzenieTab, 1);

                if (fun_result == CentralaPlatan.FUN_RESULT.nFunOK)
                {
                    ZapiszDoLogu("Sukces");
                    return true;
                }
            }
            catch (Exception e)
            {
                ZapiszDoLogu(e.Message);
            }
            ZapiszDoLogu("Porazka");
            return false;

        }

        /// <summary>
        /// Reads the phone's lock and wake-up state and returns a short text. It holds the
        /// Napisy.Napis text for locked or unlocked when the lock read succeeded, then the alarm
        /// text and time when a future alarm is found. Either part may be missing, so the result
        /// can be partial or empty; an exception gives "----".
        /// </summary>
        public override string PodajStan(int p_iTelefon)
        {
            ZapiszDoLogu("Stan. Telefon: " + p_iTelefon.ToString());
            try
            {
                String strTelefon = p_iTelefon.ToString();
                DateTime dtBudzenie = DateTime.MinValue;
                // Null means the lock read failed, so no lock text is added.
                Nullable<bool> bZablokowany = null;

                // Both one-element buffers are filled with the phone number beforehand, and the
                // read calls marshal them In and Out, so the number goes along with each request.
                CentralaPlatan.ST_REKBL[] stTablicaBlokad = new CentralaPlatan.ST_REKBL[1];
                CentralaPlatan.ST_REKBU[] stBudzenie = new CentralaPlatan.ST_REKBU[1];
                stTablicaBlokad[0].sNumKat = new char[CentralaPlatan.REKTAR_AB_SIZE];
                stBudzenie[0].sNumKat = new char[CentralaPlatan.REKTAR_AB_SIZE];
                for (int i = 0; i < strTelefon.Length; i++)
                    if (i < CentralaPlatan.REKTAR_AB_SIZE)
                    {
                        stTablicaBlokad[0].sNumKat[i] = Convert.ToChar(strTelefon.Substring(i, 1));
                        stBudzenie[0].sNumKat[i] = Convert.ToChar(strTelefon.Substring(i, 1));
                    }

                UInt16 nIlosc = 0;
                ZapiszDoLogu("Odczyt blokady >>>");
                FUN_RESULT fun_result = CentralaPlatan.FUN_RESULT.nFunOK;
                if (m_bCzyOdslugaPrzezDelegatow)
                {
                    IntPtr Handle = GetProcAddress(m_dll, @"odczyt_blokad");
                    fn_odczyt_blokad fn = (fn_odczyt_blokad)Marshal.GetDelegateForFunctionPointer(Handle, typeof(fn_odczyt_blokad));
                    fun_result = fn.Invoke(stTablicaBlokad, (ushort)(stTablicaBlokad.Length), out nIlosc);

                }
                else
                    fun_result = odczyt_blokad(stTablicaBlokad, (ushort)(stTablicaBlokad.Length), out nIlosc);

                // A successful read starts from unlocked; only a returned record with a nonzero
                // lock type and an exactly equal number sets it to locked.
                if (fun_result == CentralaPlatan.FUN_RESULT.nFunOK)
                {
                    bZablokowany = false;
                    ZapiszDoLogu("Sukces");
                    for (int i = 0; i < nIlosc; i++)
                    {
                        if (stTablicaBlokad[i].nBlokada > 0)
                        {
                            String strTelefonBlokadaTab = string.Empty;
                            for (int j = 0; j < CentralaPlatan.REKTAR_AB_SIZE; j++)
                                if (stTablicaBlokad[i].sNumKat[j] != 0)
                                    strTelefonBlokadaTab += stTablicaBlokad[i].sNumKat[j].ToString();
                            // The comparison is exact and untrimmed, and record numbers hold at
                            // most five characters, so a phone number of more than five digits
                            // never matches.
                            if (strTelefonBlokadaTab.Equals(strTelefon))
                                bZablokowany = true;
                        }
                    }
                }
                else
                    ZapiszDoLogu("Porażka");
                UInt16 nIloscOdczytaneBudzenia = 0;
                ZapiszDoLogu("Odczyt budzenia >>>");
                fun_result = CentralaPlatan.FUN_RESULT.nFunOK;
                if (m_bCzyOdslugaPrzezDelegatow)
                {
                    IntPtr Handle = GetProcAddress(m_dll, @"odczyt_budzenia");
                    fn_odczyt_budzenia fn = (fn_odczyt_budzenia)Marshal.GetDelegateForFunctionPointer(Handle, typeof(fn_odczyt_budzenia));
                    fun_result = fn.Invoke(stBudzenie, (ushort)(stBudzenie.Length), out nIloscOdczytaneBudzenia);

                }
                else
                    fun_result = odczyt_budzenia(stBudzenie, (ushort)(stBudzenie.Length), out nIloscOdczytaneBudzenia);
                if (fun_result == CentralaPlatan.FUN_RESULT.nFunOK)
                {
                    ZapiszDoLogu("Sukces");
                    for (int i = 0; i < nIloscOdczytaneBudzenia; i++)
                    {
                        String strTelefonBudzeniaTab = string.Empty;
                        for (int j = 0; j < CentralaPlatan.REKTAR_AB_SIZE; j++)
                            if (stBudzenie[i].sNumKat[j] != 0)
                                strTelefonBudzeniaTab += stBudzenie[i].sNumKat[j].ToString();
                        // A matching record with a zero time is ignored, which also keeps zero
                        // away from PodajCzasZaInt.
                        if ((strTelefonBudzeniaTab.Equals(strTelefon)) && (stBudzenie[i].nData > 0))
                            dtBudzenie = PodajCzasZaInt(stBudzenie[i].nData);
                    }
                }
                else
                    ZapiszDoLogu("Porażka");
                String strWynik = string.Empty;
                if (bZablokowany.HasValue)
                {
                    if (bZablokowany.Value)
                        strWynik += " " + Napisy.Napis("ZABLOK.");
                    else
                        strWynik += " " + Napisy.Napis("ODBLOK.");
                }
                // Only an alarm later than now is shown; a past alarm, or none, leaves
                // DateTime.MinValue and adds nothing.
                if (dtBudzenie > DateTime.Now)
                    strWynik += " " + Napisy.Napis("BUDZENIE") + " " + dtBudzenie.ToShortTimeString();
                // Trim removes the leading space that each appended part brings.
                strWynik = strWynik.Trim();
                return strWynik;
            }
            catch (Exception e)
            {
                ZapiszDoLogu(e.Message);
            }
            ZapiszDoLogu("Porazka");
            return "----";
        }

        /// <summary>
        /// Unpacks the exchange date-time: bits 0-4 are seconds, 5-10 minutes, 11-15 hours, 16-20
        /// the day, 21-24 the month, and the rest years after DOSDATE_BASE_YEAR. Each field is
        /// taken with % of its range before the value is shifted past it, so low bits of 20 * 32 +
        /// 5 = 645 give minute 20 and second 5. Out-of-range fields, such as a month or day of 0,
        /// make the DateTime constructor throw.
        /// </summary>
        private DateTime PodajCzasZaInt(uint p_int)
        {
            int iSek = (int)(p_int % 32);
            p_int >>= 5;
            int iMin = (int)(p_int % 64);
            p_int >>= 6;
            int iHour = (int)(p_int % 32);
            p_int >>= 5;
            int iDay = (int)(p_int % 32);
            p_int >>= 5;
            int iMonth = (int)(p_int % 16);
            p_int >>= 4;
            int iYear = (int)(p_int + CentralaPlatan.DOSDATE_BASE_YEAR);
            return new DateTime(iYear, iMonth, iDay, iHour, iMin, iSek);
        }

        /// <summary>
        /// Packs a DateTime into the same layout, starting from the year offset: each shift makes
        /// room for the next field, 4 bits for the month, 5 for the day, 5 for the hour, 6 for the
        /// minute and 5 for the second.
        /// </summary>
        private uint PodajIntZaCzas(DateTime p_dt)
        {
            uint iWynik = 0;
            iWynik = (uint)(p_dt.Year - CentralaPlatan.DOSDATE_BASE_YEAR);
            iWynik <<= 4;
            iWynik += (uint)(p_dt.Month);
            iWynik <<= 5;
            iWynik += (uint)p_dt.Day;
            iWynik <<= 5;
            iWynik += (uint)p_dt.Hour;
            iWynik <<= 6;
            iWynik += (uint)p_dt.Minute;
            iWynik <<= 5;
            iWynik += (uint)p_dt.Second;
            return iWynik;
        }

        /// <summary>
        /// Turns the packed duration into seconds using the date's low fields, 5 bits of seconds, 6
        /// of minutes and 5 of hours: 2115 = 1 * 2048 + 2 * 32 + 3 gives 3600 + 120 + 3 = 3723
        /// seconds.
        /// </summary>
        private int PodajCzasTrwania(ushort p_short)
        {
            int iWynik = p_short;
            int iSek = iWynik % 32;
            iWynik >>= 5;
            int iMin = iWynik % 64;
            iWynik >>= 6;
            int iHour = iWynik % 32;
            return iHour * 60 * 60 + iMin * 60 + iSek;
        }

        /// <summary>
        /// The native DWORD result is read as this enum; callers treat only nFunOK (1) as success,
        /// so every other value counts as failure.
        /// </summary>
        enum FUN_RESULT
        {
            nFunErr = 0,
            nFunOK
        };

        /// <summary>
        /// Length of every phone number field: the SizeConst of each sNumKat and the limit on
        /// digits written into a record.
        /// </summary>
        private const int REKTAR_AB_SIZE = 5;

        /// <summary>
        /// Lock types stored in nBlokada; only BL_TYPE_ACTIVE and BL_TYPE_ONLY_IN are written here,
        /// and any nonzero value reads as locked.
        /// </summary>
        enum BL_TYPE
        {
            BL_TYPE_ACTIVE = 0,	// blokada wyłączona (kasowanie blokady)
            BL_TYPE_ONLY_IN = 1,	// zasadnicza blokada wychodzących połączeń (połączenia wewnętrzne dozwolone)
            BL_TYPE_ONLY_IN_LOK = 2, // zasadnicza blokada połączeń wyjściowych lokalnych i grup (miejskich i regioonalnych)
            //  krajowych, międzynarodowych,  ii operatora wszystkich połączeń wyjściowych formie alarmu) 
            BL_TYPE_BLOCKADE = 3		// blokada wszystkich połączeń: wejściowego i wyjściowego wewnętrznych dozwolone) 
        };

        /// <summary>
        /// Only BU_TYPE_OFF and BU_TYPE_ONCE are written; PodajStan reports an alarm by its time
        /// alone, without looking at its kind.
        /// </summary>
        enum BU_TYPE
        {
            BU_TYPE_OFF = 0,  // wyłączony   
            BU_TYPE_ONCE = 1,  // budzenie jednokrotne  
            BU_TYPE_EVERYDAY = 2,  // budzenie codzienne 
            BU_TYPE_EVERYWORK = 3,  // budzenie w dnie powszednie (poniedzialek - piatek)   
            BU_TYPE_WEEKEND = 4   // budzenie w soboty i niedziele    
        };


        /// <summary>
        /// SizeConst of sWybNum in ST_REKTAR; kept equal to BUFS.
        /// </summary>
        private const int REKTAR_NUM_SIZE = 21;

        /// <summary>
        /// Year from which the packed date's year field counts, used by both conversion helpers.
        /// </summary>
        private const int DOSDATE_BASE_YEAR = 1980;

        /// <summary>
        /// SizeConst of each of the three texts in ST_CENTRALA_INFO.
        /// </summary>
        private const int CENINFO_TEXT_SIZE = 31;

        /// <summary>
        /// Codes for the features extern; the values go to native code unchanged, so they must not
        /// be renumbered.
        /// </summary>
        enum FUN_FEATURE
        {
            nFtOdczytTaryfikacji = 0, //można pominąć
            nFtOdczytBlokad = 1,      //obsługiwane
            nFtZapisBlokad = 2,       //obługiwane
            nFtOdczytBudzenia = 3,    //obsługiwane
            nFtZapisBudzenia = 4,     //obsługiwane
            nFtOdczytDatyCzasu = 5,   //obsługiwane
            nFtZapisDatyCzasu = 6,    //obsługiwane
            nFtOdczytInformacji = 7,  //obługiwane
            nFtOdczytStatusuPokoju = 8, //można pomínąć
            nFtSkasowanieStatusuPokoju = 9, // można pomínąć
            nFtSetup = 10, // można pomínąć
            nFtStatusyPokoi = 11 // obsługiwane
        };

        /// <summary>
        /// True selects the LoadLibrary and GetProcAddress delegate path, false the static externs;
        /// Ustaw may change it from the semaphore before anything is loaded.
        /// </summary>
        private bool m_bCzyOdslugaPrzezDelegatow = true;
        /// <summary>
        /// Module handle from LoadLibrary, zero until Ustaw runs in delegate mode; every delegate
        /// lookup uses it and Zakoncz frees it.
        /// </summary>
        private IntPtr m_dll = IntPtr.Zero;
    }
}
