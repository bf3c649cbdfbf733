/*
 * Describes one licence line: which feature from Funkcje it concerns, a status number and a
 * quantity, the last two never stored below zero. Brak is 1 and every later member is numbered
 * implicitly in order, so inserting or reordering a member shifts the numeric value of every
 * member after it, and 0 matches no member.
 */
namespace Licencja
{
    /// <summary>
    /// Informuje do czego mają zastosowanie te parametry linii
    /// </summary>
    public enum Funkcje
    {
        Brak = 1,
        GospodarkaMagazynowa,
        Sprzedaz,
        GastronomiaZamknieta,
        Faktury,
        CRM,
        TransmisjeECR,
        PlanowanieImprez,
        Raporty,
        KasaBank,
        SiecLokali,
        Zamowienia,
        Analizy,
        SprzedazPos,
        KDS,
        Bonowniki,
        KartyRabatowe,
        Deliverka,
        TransmisjeFK,
        RemanentZaPomocaWagi,
        TransmisjeHotel,
        Rezerwacje,
        SPA,
        SynchronizacjaPOS,
        AndroidMenu,
        WykorzystanieDrugiegoEkranuPOS,
        ZamowieniaProdukcji,
        ZALTARENOnline,
        Zalozenia,
        ProcesyProdukcyjne,
        ModulImportu,
        PodgladZKamer,
        TerminalPlatniczy,
        ZamkiHotelowe,
        InneSystemyOnline,
        ZapytaniaOfertowe,
        Promocje,
        ModulKontroliZywieniaWHotelu,
        POSLite,
        KontrolaStratZywnosci,
        ZALTARENBooking,
        CleanRoom,
        RaportyWWW,
        ModulZywieniaWHotelu,
        SmartDeliveryTruck,
        S4HAPP,
        LoyaltyPlant,
        PanelManager,
        RaportMenadzerskiHotelowy,
        WieleLokali,
        ZaleznoscZamowienZDrukarki,
        PROEnabled,
        PracaPOSNaPCLitetyp2,
        ModulFinansowoKsiegowy1,
        UsuniecieOgraniczeniaDlaWersjiLite,
        MaxIlePracownikow,
        PromocjaImprezowaWZmiennych,
        IloscZasobow,
        IloscMagazynow,
        IloscBonownikow,
        IloscMenuAndroid,
        IloscKDS,
        ModulZywienia,
    }

    public class Linia
    {
        private Funkcje m_Funkcja;

        public Funkcje Funkcja
        {
            get { return m_Funkcja; }
            set { m_Funkcja = value; }
        }

        private int m_Status;

        public int Status
        {
            get { return m_Status; }
            // Negative values are clamped to 0 (for example, -3 is stored as 0), while zero and
            // positive values are kept unchanged.
            set { m_Status = value>0?value:0; }
        }
        private int m_iIlosc;

        public int Ilosc
        {
            get { return m_iIlosc; }
            // The quantity is clamped in the same way as Status, so it is never negative.
            set { m_iIlosc = value > 0 ? value : 0; }
        }

        /// <summary>
        /// A new line has zero status, zero quantity and the Brak feature; the assignments go
        /// through the clamping setters.
        /// </summary>
        public Linia()
        {
            Ilosc = 0;
            Status = 0;
            Funkcja = Funkcje.Brak;
        }




    }
}
