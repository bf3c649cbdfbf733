using System;
using System.Data;
using Narzedzia;

namespace SQLDostep
{
    /// <summary>
    /// Słowniki, które DanePobrane trzyma w pamięci (DanePobraneKlasa): każda komenda zwraca kolumny tabeli
    /// typowanego DataSetu z Zestawienia.DataSety w jej kolejności (DanePobraneKlasa.UzupelnijDane przepisuje je po
    /// kolejności), identyfikator jako pierwszą. Null, gdy odczyt się nie udał.
    /// </summary>
    public static partial class SqlKomendy
    {
        /// <summary>
        /// Sposoby wyceny rezerwacji (SWR_SposobyWycenyRezerwacji)
        /// </summary>
        public static DataSet SWR_SposobyWycenyRezerwacji(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select SWR_ID, SWR_Nazwa from SWR_SposobyWycenyRezerwacji with (nolock) order by SWR_ID");
        }

        /// <summary>
        /// Pomieszczenia dodatkowe hotelu (POD)
        /// </summary>
        public static DataSet PobierzPomieszczeniaDodatkowe(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select POD_ID, POD_Nazwa from POD_PomieszczeniaDodatkowe with (nolock) order by POD_ID");
        }

        /// <summary>
        /// Usługi dodatkowe hotelu (UslugiDodatkowe)
        /// </summary>
        public static DataSet PobierzUslugiDodatkowe(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select UDH_ID, UDH_Nazwa from UDH_UslugiDodatkoweHotel with (nolock) order by UDH_ID");
        }

        /// <summary>
        /// Państwa (PAN_Panstwa)
        /// </summary>
        public static DataSet ListaPanstw(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select PAN_ID, PAN_Nazwa, PAN_CzyDomyslne from PAN_Panstwa with (nolock) order by PAN_ID");
        }

        /// <summary>
        /// Sposoby potwierdzenia rezerwacji (SPR_SposobyPotwierdzeniaRezerwacji)
        /// </summary>
        public static DataSet PobierzSposobyPotwierdzeniaRezerwacji(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select SPR_ID, SPR_Nazwa from SPR_SposobyPotwierdzeniaRezerwacji with (nolock) order by SPR_ID");
        }

        /// <summary>
        /// Zabiegi (ZAB_Zabiegi)
        /// </summary>
        public static DataSet ZAB_Zabiegi(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select ZAB_ID, ZAB_Nazwa from ZAB_Zabiegi with (nolock) order by ZAB_ID");
        }

        /// <summary>
        /// Zasoby (pokoje, stanowiska) (ZAS_Zasoby)
        /// </summary>
        public static DataSet ZAS_Zasoby(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select ZAS_ID, ZAS_Nazwa, ZAS_ROZID, ZAS_NumerPietra, ZAS_Kolor, ZAS_CzyZablokowany from ZAS_Zasoby with (nolock) order by ZAS_ID");
        }

        /// <summary>
        /// Rodzaje zasobów; dostęp zdalny, gdy lokal rodzaju ma podany serwer (ROZ_RodzajeZasobow)
        /// </summary>
        public static DataSet ROZ_RodzajeZasobow(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select ROZ_ID, ROZ_Nazwa, ROZ_LOKID, ROZ_KolejnoscNaGrafiku, ROZ_KolejnoscNaGrafikuHotel, ROZ_CzyPokojWHotelu, ROZ_CzyAktywny, ROZ_CzyWymagaObslugi, ROZ_Kolor, ROZ_CzyPokojWirtualny, convert(bit, case when exists (select 1 from LOK_Lokale with (nolock) where LOK_ID = ROZ_LOKID and isnull(LOK_Serwer, '') <> '') then 1 else 0 end) as ROZ_CzyDostepZdalny from ROZ_RodzajeZasobow with (nolock) order by ROZ_ID");
        }

        /// <summary>
        /// Kody zewnętrzne artykułów (ARZ_ArtykulyKodyZewnetrzne)
        /// </summary>
        public static DataSet ListaArtykulyKodyZewnetrzne(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select ARZ_ID from ARZ_ArtykulyKodyZewnetrzne with (nolock) order by ARZ_ID");
        }

        /// <summary>
        /// Grupy kontrahentów (KOG_KontrahenciGrupy)
        /// </summary>
        public static DataSet ListaGrupKontrahentow(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select KOG_ID, KOG_Nazwa, KOG_Skrot from KOG_KontrahenciGrupy with (nolock) order by KOG_ID");
        }

        /// <summary>
        /// Typy kontrahentów (KOT_KontrahenciTypy)
        /// </summary>
        public static DataSet ListaTypowKontrahentow(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select KOT_ID, KOT_Nazwa from KOT_KontrahenciTypy with (nolock) order by KOT_ID");
        }

        /// <summary>
        /// Lokale; pokoje hotelowe, gdy lokal ma rodzaj zasobu będący pokojem (LOK_Lokale)
        /// </summary>
        public static DataSet ListaLokali(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select LOK_ID, LOK_Nazwa, LOK_Nr, LOK_Skrot, LOK_CzyZablokowany, LOK_CzyCentrala, isnull(LOK_Serwer, '') as LOK_Serwer, LOK_Uzytkownik, LOK_Haslo, LOK_BazaDanych, convert(bit, case when exists (select 1 from ROZ_RodzajeZasobow with (nolock) where ROZ_LOKID = LOK_ID and ROZ_CzyPokojWHotelu = 1) then 1 else 0 end) as LOK_CzyMaPokojeHotelowe from LOK_Lokale with (nolock) order by LOK_ID");
        }

        /// <summary>
        /// Poziomy mocy uprawnień (OMU_OperatorzyMocUprawnien)
        /// </summary>
        public static DataSet OMU_OperatorzyMocUprawnien(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select OMU_ID, OMU_Nazwa from OMU_OperatorzyMocUprawnien with (nolock) order by OMU_ID");
        }

        /// <summary>
        /// Typy systemów zewnętrznych (TSZ_TypySystemowZewnetrznych)
        /// </summary>
        public static DataSet TSZ_TypySystemowZewnetrznych(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select TSZ_ID, TSZ_Nazwa from TSZ_TypySystemowZewnetrznych with (nolock) order by TSZ_ID");
        }

        /// <summary>
        /// Stanowiska pracy operatorów (SPO_StanowiskaPracyOperatorow)
        /// </summary>
        public static DataSet ListaStanowiskPracy(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select SPO_ID, SPO_Nazwa from SPO_StanowiskaPracyOperatorow with (nolock) order by SPO_ID");
        }

        /// <summary>
        /// Operatorzy (bez haseł) (OPR_Operatorzy)
        /// </summary>
        public static DataSet ListaOperatorow(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select OPR_ID, OPR_Skrot, OPR_Imie, OPR_Nazwisko, OPR_Telefon, OPR_OPGID, OPR_JEZID, OPR_Login, OPR_Karta, OPR_CzyUsuniety, OPR_Email, OPR_CzyMozliwaAutoryzacjaPrzezInternet from OPR_Operatorzy with (nolock) order by OPR_ID");
        }

        /// <summary>
        /// Grupy operatorów (OPG_OperatorzyGrupy)
        /// </summary>
        public static DataSet OPG_OperatorzyGrupy(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select OPG_ID, OPG_Nazwa, OPG_Skrot from OPG_OperatorzyGrupy with (nolock) order by OPG_ID");
        }

        /// <summary>
        /// Rodzaje dokumentów (DOR_DokumentyRodzaje)
        /// </summary>
        public static DataSet ListaRodzajowDokumentow(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select DOR_ID, DOR_Nazwa, DOR_Skrot from DOR_DokumentyRodzaje with (nolock) order by DOR_ID");
        }

        /// <summary>
        /// Stanowiska (punkty) sprzedaży (SSP_StanowiskaSprzedazy)
        /// </summary>
        public static DataSet ListaPunktowSprzedazy(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select SSP_ID, SSP_Nazwa, SSP_Nr, SSP_Skrot, SSP_SSGID, SSP_SSTID, SSP_OpisTypu, SSP_OpisPolaczenia from SSP_StanowiskaSprzedazy with (nolock) order by SSP_ID");
        }

        /// <summary>
        /// Typy otwarcia rachunku; najpierw przypisane do tego stanowiska sprzedaży, w ich kolejności (TOR_TypyOtwarciaRachunku)
        /// </summary>
        public static DataSet ListaTypowOtwarciaRachunku(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select TOR_ID, TOR_Nazwa, TOR_CzyWymagaWskazaniaStolika, TOR_CzyGrupowy, TOR_CzyNaWynos, TOR_CzyNaKarte, TOR_CzyZDostawa, TOR_CzyWymagaWskazaniaKontrahenta, TOR_CzyZRezerwacji, TOR_IloscEgzemplarzyWydrukuRachunku, TOR_SAUIDPrzedOtwarciem from TOR_TypyOtwarciaRachunku with (nolock) left join SXT_SspXTor with (nolock) on SXT_TORID = TOR_ID and SXT_SSPID = @p0 order by case when SXT_ID is null then 1 else 0 end, SXT_Kolejnosc, TOR_ID", Parametry.SSPID);
        }

        /// <summary>
        /// Typy zamknięcia rachunku; przypisany do stanowiska, gdy ma go forma płatności tego stanowiska sprzedaży (TZR_TypyZamknieciaRachunku)
        /// </summary>
        public static DataSet ListaTypowZamknieciaRachunku(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select TZR_ID, TZR_Nazwa, TZR_CzyFaktura, convert(bit, case when exists (select 1 from SXF_SspXFpl with (nolock) join FPL_FormyPlatnosci with (nolock) on FPL_ID = SXF_FPLID where SXF_SSPID = @p0 and FPL_TZRID = TZR_ID) then 1 else 0 end) as TZR_CzyPrzypisanaDoSSP from TZR_TypyZamknieciaRachunku with (nolock) order by TZR_ID", Parametry.SSPID);
        }

        /// <summary>
        /// Kierunki rozchodów magazynowych (KRM_KierunkiRozchodowMagazynowych)
        /// </summary>
        public static DataSet KRM_KierunkiRozchodowMagazynowych_Lista(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select KRM_ID, KRM_Nazwa from KRM_KierunkiRozchodowMagazynowych with (nolock) order by KRM_ID");
        }

        /// <summary>
        /// Rodzaje artykułów (ARR_ArtykulyRodzaje)
        /// </summary>
        public static DataSet ARR_ArtykulyRodzaje_Lista(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select ARR_ID, ARR_Nazwa from ARR_ArtykulyRodzaje with (nolock) order by ARR_ID");
        }

        /// <summary>
        /// Typy cen artykułów (ATC_ArtykulyTypCeny)
        /// </summary>
        public static DataSet ATC_ArtykulyTypCeny_Lista(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select ATC_ID, ATC_Nazwa from ATC_ArtykulyTypCeny with (nolock) order by ATC_ID");
        }

        /// <summary>
        /// Cenniki (CEN_Cenniki)
        /// </summary>
        public static DataSet ListaCennikow(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select CEN_ID, CEN_Nazwa, CEN_Nr, CEN_Skrot, CEN_CzyZablokowany from CEN_Cenniki with (nolock) order by CEN_ID");
        }

        /// <summary>
        /// Formy płatności; najpierw te tego stanowiska sprzedaży, w ich kolejności (FPL_FormyPlatnosci)
        /// </summary>
        public static DataSet ListaFormPlatnosci(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select FPL_ID, FPL_Nazwa, FPL_Nr, FPL_Skrot, FPL_FPTID, FPL_FRBID, FPL_TZRID, FPL_TerminPlatnosciDni, FPL_Opis, FPL_WALID, FPL_CzyWymagaPodaniaNominalow, FPL_SAUID, FPL_CzyWymagaPodaniaNumeru, FPL_CzyZastrzezona, FPL_IlePunktowKosztujeGrosz, FPL_IleGroszyKosztujePunkt, FPL_CzyOpisujeStraty, FPL_CzyPytacOKwoteWPos from FPL_FormyPlatnosci with (nolock) left join SXF_SspXFpl with (nolock) on SXF_FPLID = FPL_ID and SXF_SSPID = @p0 order by case when SXF_ID is null then 1 else 0 end, SXF_Numer, FPL_Nr, FPL_ID", Parametry.SSPID);
        }

        /// <summary>
        /// Nominały form płatności (FPN_FormyPlatnosciNominaly)
        /// </summary>
        public static DataSet ListaNominalowFormPlatnosci(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select FPN_ID from FPN_FormyPlatnosciNominaly with (nolock) order by FPN_ID");
        }

        /// <summary>
        /// Limity kwot form płatności dla grup operatorów (FXO_FplXOpg)
        /// </summary>
        public static DataSet FXO_ListaLimitowKwot(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select FXO_ID, FXO_OPGID, FXO_Kwota, FXO_MinimalnaKwota from FXO_FplXOpg with (nolock) order by FXO_ID");
        }

        /// <summary>
        /// Formy rabatowania (FRB_FormyRabatowania)
        /// </summary>
        public static DataSet ListaFormRabatowania(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select FRB_ID, FRB_Nazwa, FRB_Skrot, FRB_ProcentRabatu, FRB_Kwota, FRB_CzyRabatujePobytHotelowy, FRB_CzyRabatujeWyzywienieHotelowe, FRB_CzyRabatujeUslugiDodatkoweHotelowe, FRB_CzyRabatujeInneHotel from FRB_FormyRabatowania with (nolock) order by FRB_ID");
        }

        /// <summary>
        /// Grupy dokumentów (DOG_DokumentyGrupy)
        /// </summary>
        public static DataSet ListaGrupDokumentow(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select DOG_ID, DOG_Nazwa, DOG_Skrot from DOG_DokumentyGrupy with (nolock) order by DOG_ID");
        }

        /// <summary>
        /// Przypisania grup dokumentów do rodzajów dokumentów (DXD_DorXDog)
        /// </summary>
        public static DataSet ListaGrupDokumentowPrzypisanychdoDORID(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select DXD_ID from DXD_DorXDog with (nolock) order by DXD_ID");
        }

        /// <summary>
        /// Stawki VAT wszystkich okresów (VAT_VAT)
        /// </summary>
        public static DataSet ListaVAT(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select VAT_ID, VAT_Okres, VAT_Nr, VAT_Symbol, VAT_Procent, VAT_DataOd, VAT_DataDo, VAT_CzyZwolniona, VAT_CzyNiePodlega, VAT_CzyStawkaDlaRolnika from VAT_VAT with (nolock) order by VAT_ID");
        }

        /// <summary>
        /// Wagi (WAG_Wagi)
        /// </summary>
        public static DataSet WAG_Wagi_Lista(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select WAG_ID, WAG_Nazwa from WAG_Wagi with (nolock) order by WAG_ID");
        }

        /// <summary>
        /// Jednostki miary (JEM_JednostkiMiary)
        /// </summary>
        public static DataSet ListaJednostkiMiary(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select JEM_ID, JEM_Nazwa, JEM_Opis from JEM_JednostkiMiary with (nolock) order by JEM_ID");
        }

        /// <summary>
        /// Cechy artykułów (ARC_ArtykulyCechy)
        /// </summary>
        public static DataSet ARC_ArtykulyCechy_Lista(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select ARC_ID, ARC_Nazwa, ARC_Nr, ARC_Skrot, ARC_CzyKalkulowac from ARC_ArtykulyCechy with (nolock) order by ARC_ID");
        }

        /// <summary>
        /// Magazyny (MAG_Magazyny)
        /// </summary>
        public static DataSet ListaMagazynow(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select MAG_ID, MAG_Nazwa, MAG_Nr, MAG_Skrot from MAG_Magazyny with (nolock) order by MAG_ID");
        }

        /// <summary>
        /// Waluty (WAL_Waluty)
        /// </summary>
        public static DataSet ListaWaluty(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select WAL_ID, WAL_Nazwa, WAL_Skrot, WAL_MinimalnaJednostka from WAL_Waluty with (nolock) order by WAL_ID");
        }

        /// <summary>
        /// Długości interwałów rezerwacji (DIR_DlugoscInterwaluRezerwacji)
        /// </summary>
        public static DataSet ListaDlugosciInterwaluwRezerwacji(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select DIR_ID, DIR_Nazwa from DIR_DlugoscInterwaluRezerwacji with (nolock) order by DIR_ID");
        }

        /// <summary>
        /// Rodzaje pobytu (Pobyty)
        /// </summary>
        public static DataSet PobierzROP(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select ROP_ID, ROP_Nazwa, ROP_CzyDomyslny from ROP_RodzajePobytu with (nolock) order by ROP_ID");
        }

        /// <summary>
        /// Artykuły rodzajów pobytu dla rodzajów zasobów (RXB)
        /// </summary>
        public static DataSet PobierzRXB(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select RXB_ID from RXB_RopXRozXArt with (nolock) order by RXB_ID");
        }

        /// <summary>
        /// Posiłki rodzaju pobytu (RXP_RopXPos); p_iROPID 0 - wszystkich rodzajów
        /// </summary>
        public static DataSet PobierzRXP(SqlPolaczenie p_sqlPolaczenie, int p_iROPID)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select RXP_ID from RXP_RopXPos with (nolock) where @p0 = 0 or RXP_ROPID = @p0 order by RXP_ID", p_iROPID);
        }

        /// <summary>
        /// Usługi dodatkowe rodzaju pobytu (RXU_RopXUdh); p_iROPID 0 - wszystkich rodzajów
        /// </summary>
        public static DataSet PobierzRXU(SqlPolaczenie p_sqlPolaczenie, int p_iROPID)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select RXU_ID from RXU_RopXUdh with (nolock) where @p0 = 0 or RXU_ROPID = @p0 order by RXU_ID", p_iROPID);
        }

        /// <summary>
        /// Zabiegi rodzaju pobytu (RXZ_RopXZab); p_iROPID 0 - wszystkich rodzajów
        /// </summary>
        public static DataSet PobierzRXZ(SqlPolaczenie p_sqlPolaczenie, int p_iROPID)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select RXZ_ID from RXZ_RopXZab with (nolock) where @p0 = 0 or RXZ_ROPID = @p0 order by RXZ_ID", p_iROPID);
        }

        /// <summary>
        /// Lokale rodzaju pobytu (RXL_RopXLok); p_iROPID 0 - wszystkich rodzajów
        /// </summary>
        public static DataSet PobierzRXL(SqlPolaczenie p_sqlPolaczenie, int p_iROPID)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select RXL_ID, RXL_ROPID, RXL_LOKID from RXL_RopXLok with (nolock) where @p0 = 0 or RXL_ROPID = @p0 order by RXL_ID", p_iROPID);
        }
    }
}
