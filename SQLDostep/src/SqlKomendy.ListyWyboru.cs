using System;
using System.Data;
using System.IO;
using Narzedzia;

namespace SQLDostep
{
    /// <summary>
    /// Listy do wyboru i słowniki pomocnicze DanePobrane (004): listy wyboru (ListaWybor*) czytają kolumnę 0 jako
    /// identyfikator, 1 jako nazwę, 2 jako identyfikator nadrzędny; listy wartości (ID, OpisPola, CzyWybrany,
    /// IDNadrzedny) idą wprost do DSProsteWyswietlanieCombo.ListaWartosci. Null, gdy odczyt się nie udał.
    /// </summary>
    public static partial class SqlKomendy
    {
        #region Listy wyboru
        /// <summary>
        /// Operatorzy nieusunięci: ID, OpisPola (imię i nazwisko), OPR_Login.
        /// </summary>
        public static DataSet WyborOperatorow(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                @"select OPR_ID as ID, rtrim(isnull(OPR_Imie, '')) + ' ' + rtrim(isnull(OPR_Nazwisko, '')) as OpisPola, rtrim(OPR_Login) as OPR_Login
                  from OPR_Operatorzy with (nolock) where isnull(OPR_CzyUsuniety, 0) = 0 order by OPR_Nazwisko, OPR_Imie");
        }

        /// <summary>
        /// Operatorzy housekeepingu: nieusunięci operatorzy z uprawnieniem przeglądania housekeepingu.
        /// </summary>
        public static DataSet WyborOperatorowHouseKeepingu(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                @"select OPR_ID as ID, rtrim(isnull(OPR_Imie, '')) + ' ' + rtrim(isnull(OPR_Nazwisko, '')) as OpisPola
                  from OPR_Operatorzy with (nolock)
                  where isnull(OPR_CzyUsuniety, 0) = 0
                    and exists (select 1 from OXO_OpgXOpu with (nolock) join OPU_OperatorzyUprawnienia with (nolock) on OPU_ID = OXO_OPUID
                                where OXO_OPGID = OPR_OPGID and OPU_Nr = @p0 and OXO_OMUID >= 3)
                  order by OPR_Nazwisko, OPR_Imie", (int)EnumUprawnienia.HouseKeepingPrzegladanie);
        }

        /// <summary>
        /// Wszystkie artykuły (VART_ArtykulyWszystkie): VART_ARTID, VART_Nazwa.
        /// </summary>
        public static DataSet ArtykulyListaWszystkich(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie, "select distinct VART_ARTID, VART_Nazwa from VART_ArtykulyWszystkie with (nolock) order by VART_Nazwa");
        }

        /// <summary>
        /// Diety żywienia: ZDI_ID, ZDI_Skrot, ZDI_Nazwa (lista czyta identyfikator i kolumnę 2).
        /// </summary>
        public static DataSet PobierzDiety(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie, "select ZDI_ID, ZDI_Skrot, ZDI_Nazwa from ZDI_ZywienieDiety with (nolock) order by ZDI_Nazwa");
        }

        /// <summary>
        /// Wszystkie formy płatności: FPL_ID, FPL_Nazwa.
        /// </summary>
        public static DataSet ListaFormPlatnosciWszystkich(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie, "select FPL_ID, FPL_Nazwa from FPL_FormyPlatnosci with (nolock) order by FPL_Nr, FPL_ID");
        }

        /// <summary>
        /// Grupy lokali.
        /// </summary>
        public static DataSet WyborGrupLokali(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie, "select LGR_ID, LGR_Nazwa from LGR_LokaleGrupy with (nolock) order by LGR_Nazwa");
        }

        /// <summary>
        /// Grupy stanowisk sprzedaży z lokalem (nadrzędnym).
        /// </summary>
        public static DataSet WyborGrupPunktowSprzedazy(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie, "select SSG_ID, SSG_Nazwa, SSG_LOKID from SSG_StanowiskaSprzedazyGrupy with (nolock) where isnull(SSG_CzyZablokowana, 0) = 0 order by SSG_Nazwa");
        }

        /// <summary>
        /// Grupy dokumentów wszystkich typów.
        /// </summary>
        public static DataSet WyborGrupDokumentow(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie, "select DOG_ID, DOG_Nazwa from DOG_DokumentyGrupy with (nolock) order by DOG_Nazwa");
        }

        /// <summary>
        /// Grupy dokumentów jednego typu (DOG_DOTID).
        /// </summary>
        public static DataSet WyborGrupDokumentow(SqlPolaczenie p_sqlPolaczenie, byte p_byTypDokumentu)
        {
            return OdczytajDS(p_sqlPolaczenie, "select DOG_ID, DOG_Nazwa from DOG_DokumentyGrupy with (nolock) where DOG_DOTID = @p0 order by DOG_Nazwa", p_byTypDokumentu);
        }

        /// <summary>
        /// Grupy kontrahentów.
        /// </summary>
        public static DataSet WyborKOG(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie, "select KOG_ID, KOG_Nazwa from KOG_KontrahenciGrupy with (nolock) order by KOG_Nazwa");
        }

        /// <summary>
        /// Stanowiska sprzedaży będące kasami ECR (typy 3-6, 8, 10-12, 14) z grupą stanowisk.
        /// </summary>
        public static DataSet WyborPunktowSprzedazyECR(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select SSP_ID, SSP_Nazwa, SSP_SSGID from SSP_StanowiskaSprzedazy with (nolock) where SSP_SSTID in (3, 4, 5, 6, 8, 10, 11, 12, 14) and isnull(SSP_CzyZablokowane, 0) = 0 order by SSP_Nazwa");
        }

        /// <summary>
        /// Niezablokowane lokale operatora (LXO_LokXOpr); wszystkie, gdy operator nie ma przypisań.
        /// </summary>
        public static DataSet WyborLokali(SqlPolaczenie p_sqlPolaczenie, int p_iOPRID)
        {
            return OdczytajDS(p_sqlPolaczenie,
                @"select LOK_ID, LOK_Nazwa, isnull(LOK_LGRID, 0) as LOK_LGRID from LOK_Lokale with (nolock)
                  where isnull(LOK_CzyZablokowany, 0) = 0
                    and (not exists (select 1 from LXO_LokXOpr with (nolock) where LXO_OPRID = @p0)
                         or exists (select 1 from LXO_LokXOpr with (nolock) where LXO_OPRID = @p0 and LXO_LOKID = LOK_ID))
                  order by LOK_Nazwa", p_iOPRID);
        }

        /// <summary>
        /// Magazyny operatora (OXM_OprXMag; wszystkie, gdy nie ma przypisań) z lokalem; p_bTylkoAktywne pomija zablokowane.
        /// </summary>
        public static DataSet WyborMagazynow(SqlPolaczenie p_sqlPolaczenie, int p_iOPRID, bool p_bTylkoAktywne)
        {
            return OdczytajDS(p_sqlPolaczenie,
                @"select MAG_ID, MAG_Nazwa, MAG_LOKID from MAG_Magazyny with (nolock)
                  where (@p1 = 0 or isnull(MAG_CzyZablokowany, 0) = 0)
                    and (not exists (select 1 from OXM_OprXMag with (nolock) where OXM_OPRID = @p0)
                         or exists (select 1 from OXM_OprXMag with (nolock) where OXM_OPRID = @p0 and OXM_MAGID = MAG_ID))
                  order by MAG_Nazwa", p_iOPRID, p_bTylkoAktywne);
        }

        /// <summary>
        /// Poziomy informacji logu.
        /// </summary>
        public static DataSet WyborPoziomuInformacji(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie, "select LOP_ID, LOP_Nazwa from LOP_LogPoziomyInformacji with (nolock) order by LOP_ID");
        }

        /// <summary>
        /// Rodzaje informacji (typy) logu.
        /// </summary>
        public static DataSet WyborRodzajuInformacji(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie, "select LOT_ID, LOT_TypLogu from LOT_LogTypy with (nolock) order by LOT_ID");
        }

        /// <summary>
        /// Rejestry faktur VAT typów podanych po przecinku (FVR_FVTID); wszystkie, gdy lista jest pusta.
        /// </summary>
        public static DataSet WyborRejestrowVAT(SqlPolaczenie p_sqlPolaczenie, string p_strTypy)
        {
            return OdczytajDS(p_sqlPolaczenie,
                @"select FVR_ID, FVR_Nazwa from FVR_FakturyVATRejestry with (nolock)
                  where @p0 = '' or charindex(',' + convert(varchar(10), FVR_FVTID) + ',', ',' + @p0 + ',') > 0
                  order by FVR_Nazwa", (p_strTypy ?? string.Empty).Replace(" ", string.Empty));
        }

        /// <summary>
        /// Rodzaje dokumentów.
        /// </summary>
        public static DataSet WyborRodzajuDokumentow(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie, "select DOR_ID, DOR_Nazwa from DOR_DokumentyRodzaje with (nolock) order by DOR_Nazwa");
        }

        /// <summary>
        /// Stanowiska: STA_ID, STA_Nazwa.
        /// </summary>
        public static DataSet WyborStanowiska(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie, "select STA_ID, STA_Nazwa from STA_Stanowiska with (nolock) order by STA_Nr");
        }

        /// <summary>
        /// Statusy zasobów: ZST_ID, ZST_Nazwa, ZST_Kolor.
        /// </summary>
        public static DataSet ListaStatusowZasobu(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie, "select ZST_ID, ZST_Nazwa, ZST_Kolor from ZST_ZasobyStatusy with (nolock) order by ZST_ID");
        }

        /// <summary>
        /// Wyposażenie zasobów: ZWY_ID, ZWY_Nazwa.
        /// </summary>
        public static DataSet PobierzWyposazenieZasobow(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie, "select ZWY_ID, ZWY_Nazwa from ZWY_ZasobyWyposazenie with (nolock) order by ZWY_Nazwa");
        }

        /// <summary>
        /// Pulpity: PUL_ID, PUL_Nazwa.
        /// </summary>
        public static DataSet ListaPulpitow(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie, "select PUL_ID, PUL_Nazwa from PUL_Pulpity with (nolock) order by PUL_Nr, PUL_ID");
        }

        /// <summary>
        /// Analizy cen operatora z okresu (funkcja fnACN_Lista): ACN_ID, ACN_Opis.
        /// </summary>
        public static DataSet fnACN_Lista(SqlPolaczenie p_sqlPolaczenie, int p_iOPRID, DateTime p_datOd, DateTime p_datDo)
        {
            return OdczytajDS(p_sqlPolaczenie, "select * from dbo.fnACN_Lista(@p0, @p1, @p2) order by ACN_ID", p_iOPRID, p_datOd, p_datDo);
        }
        #endregion

        #region Listy wartości (ID, OpisPola, CzyWybrany, IDNadrzedny)
        private const string KolumnyListy = " as OpisPola, convert(bit, 0) as CzyWybrany, 0 as IDNadrzedny";

        /// <summary>
        /// Rodzaje płatników w hotelu (RPH).
        /// </summary>
        public static DataSet PobierzRPH(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie, "select convert(int, RPH_ID) as ID, RPH_Nazwa" + KolumnyListy + " from RPH_RodzajePlatnikowHotel with (nolock) order by RPH_ID");
        }

        /// <summary>
        /// Źródła rezerwacji.
        /// </summary>
        public static DataSet PobierzRZR(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie, "select RZR_ID as ID, RZR_Nazwa" + KolumnyListy + " from RZR_RezerwacjeZrodla with (nolock) order by RZR_ID");
        }

        /// <summary>
        /// Kanały rezerwacji.
        /// </summary>
        public static DataSet PobierzRKA(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie, "select RKA_ID as ID, RKA_Nazwa" + KolumnyListy + " from RKA_RezerwacjeKanaly with (nolock) order by RKA_ID");
        }

        /// <summary>
        /// Segmenty rezerwacji.
        /// </summary>
        public static DataSet PobierzRSG(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie, "select RSG_ID as ID, RSG_Nazwa" + KolumnyListy + " from RSG_RezerwacjeSegmenty with (nolock) order by RSG_ID");
        }

        /// <summary>
        /// Statusy rezerwacji; domyślny zaznaczony (CzyWybrany).
        /// </summary>
        public static DataSet PobierzRST(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select RST_ID as ID, RST_Nazwa as OpisPola, convert(bit, isnull(RST_CzyDomyslny, 0)) as CzyWybrany, 0 as IDNadrzedny from RST_RezerwacjeStatusy with (nolock) order by RST_ID");
        }

        /// <summary>
        /// Powody przyjazdu do hotelu.
        /// </summary>
        public static DataSet PobierzPOP(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie, "select POP_ID, POP_Nazwa from POP_PowodyPrzyjazduDoHotelu with (nolock) order by POP_ID");
        }
        #endregion

        #region Słowniki pomocnicze
        /// <summary>
        /// Czy jest sposób autoryzacji transakcji systemem Holiday (SAU_SATID).
        /// </summary>
        public static bool CzyMamySystemHoliday(SqlPolaczenie p_sqlPolaczenie)
        {
            return WalkaZNullami.Int2Int(OdczytajWartosc(p_sqlPolaczenie, "select count(*) from SAU_SposobyAutoryzacjiTransakcji with (nolock) where SAU_SATID = @p0",
                (int)EnumSystemyAutoryzacjiTransakcji.HolidayHotel)) > 0;
        }

        /// <summary>
        /// Sposób autoryzacji transakcji (funkcja fnSAU_SposobyAutoryzacjiTransakcji): kolumny SAU_*.
        /// </summary>
        public static DataSet fnSAU_SposobyAutoryzacjiTransakcji(SqlPolaczenie p_sqlPolaczenie, byte p_bySAUID)
        {
            return OdczytajDS(p_sqlPolaczenie, "select * from dbo.fnSAU_SposobyAutoryzacjiTransakcji(@p0)", p_bySAUID);
        }

        /// <summary>
        /// Skrót waluty podstawowej (WAL_ID 1); pusty, gdy brak.
        /// </summary>
        public static string DomyslnaWaluta(SqlPolaczenie p_sqlPolaczenie)
        {
            return WalkaZNullami.String2String(OdczytajWartosc(p_sqlPolaczenie, "select rtrim(WAL_Skrot) from WAL_Waluty with (nolock) where WAL_ID = 1"));
        }

        /// <summary>
        /// Kategorie JPK (KJP).
        /// </summary>
        public static DataSet KJP_Pobierz(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie, "select KJP_ID, KJP_Nazwa, KJP_Opis, KJP_CzyWidocznyWSprzedazy, KJP_CzyWidocznyWZakupie from KJP_KategorieJPK with (nolock) order by KJP_ID");
        }

        /// <summary>
        /// Przedziały wiekowe kontrahentów (KPW), niezablokowane.
        /// </summary>
        public static DataSet PobierzPrzedzialyWiekowe(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select KPW_ID, KPW_Nr, KPW_Nazwa, KPW_CzyDomyslny, KPW_OdLat, KPW_DoLat, KPW_CzyDorosly, KPW_CzyEmeryt from KPW_KontrahenciPrzedzialyWiekowe with (nolock) where isnull(KPW_CzyZablokowany, 0) = 0 order by KPW_Nr");
        }

        /// <summary>
        /// Opakowania artykułów (ARO): ARTID, ARTIDJEM (artykuł i nazwa jednostki), Zawartosc, ARO_WielkoscOpakowania, JEM_Nazwa.
        /// </summary>
        public static DataSet PobierzAROWszystkie(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                @"select ARO_ARTID as ARTID, convert(varchar(20), ARO_ARTID) + rtrim(JEM_Nazwa) as ARTIDJEM, ARO_Zawartosc as Zawartosc, ARO_WielkoscOpakowania, rtrim(JEM_Nazwa) as JEM_Nazwa
                  from ARO_ArtykulyOpakowania with (nolock) join JEM_JednostkiMiary with (nolock) on JEM_ID = ARO_JEMID
                  order by ARO_ARTID, ARO_ID");
        }

        /// <summary>
        /// Promocje cenowe niezablokowane, obowiązujące dziś, dla dnia tygodnia (albo święta): kolumny PRC_*.
        /// </summary>
        public static DataSet PobierzBiezacePromocjeCenowa(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                @"declare @Dzis smalldatetime, @Dzien int, @Swieto bit
                  set @Dzis = convert(smalldatetime, convert(varchar(8), getdate(), 112))
                  set @Dzien = (datepart(weekday, @Dzis) + @@DATEFIRST - 2) % 7
                  set @Swieto = case when exists (select 1 from KAL_Kalendarz with (nolock) where KAL_Data = @Dzis and KAL_CzySwieto = 1) then 1 else 0 end
                  select PRC_ID, PRC_Nazwa, PRC_ARTID, PRC_KATID, PRC_OdGodz, PRC_DoGodz, PRC_CenaSprzedazy, PRC_ProcentRabatu, PRC_KwotaRabatu
                  from PRC_PromocjeCenowe with (nolock)
                  where isnull(PRC_CzyZablokowana, 0) = 0 and PRC_DataOd <= @Dzis and (PRC_DataDo is null or PRC_DataDo >= @Dzis)
                    and ((@Swieto = 1 and PRC_Sw = 1)
                      or (@Swieto = 0 and ((@Dzien = 0 and PRC_Pn = 1) or (@Dzien = 1 and PRC_Wt = 1) or (@Dzien = 2 and PRC_Sr = 1) or (@Dzien = 3 and PRC_Cz = 1)
                                        or (@Dzien = 4 and PRC_Pt = 1) or (@Dzien = 5 and PRC_So = 1) or (@Dzien = 6 and PRC_Nd = 1))))
                  order by PRC_ARTID, PRC_ID");
        }

        /// <summary>
        /// Stawki VAT innych państw niż podstawowe (VAT_PANID różne od 1), po państwach.
        /// </summary>
        public static DataSet ListaVATDlaInnychPanstw(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                @"select VAT_PANID, VAT_ID, VAT_Okres, VAT_Nr, VAT_Symbol, VAT_Procent, VAT_DataOd, VAT_DataDo, VAT_CzyZwolniona, VAT_CzyNiePodlega, VAT_CzyStawkaDlaRolnika
                  from VAT_VAT with (nolock) where VAT_PANID <> 1 order by VAT_PANID, VAT_ID");
        }

        /// <summary>
        /// Stoliki nieusunięte: STO_ID, STO_Nazwa.
        /// </summary>
        public static DataSet ListaStolikowWszystkich(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie, "select STO_ID, STO_Nazwa from STO_Stoliki with (nolock) where isnull(STO_CzyUsuniety, 0) = 0 order by STO_ID");
        }

        /// <summary>
        /// Dni świąteczne kalendarza: KAL_Data.
        /// </summary>
        public static DataSet PobierzKalendarz(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie, "select KAL_Data from KAL_Kalendarz with (nolock) where KAL_CzySwieto = 1 order by KAL_Data");
        }

        /// <summary>
        /// Funkcje pulpitów nowego POS: PUF_ID, PUF_Nazwa, PUF_EnumFunkcjeID.
        /// </summary>
        public static DataSet ListaFunkcjiNowegoPOS(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie, "select PUF_ID, PUF_Nazwa, PUF_EnumFunkcjeID from PUF_PulpityFunkcje with (nolock) order by PUF_ID");
        }

        /// <summary>
        /// Obiekty pulpitów nowego POS (PUO).
        /// </summary>
        public static DataSet ListaObiektowNowegoPOS(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie, "select * from PUO_PulpityObiekty with (nolock) order by PUO_PULID, PUO_ID");
        }

        /// <summary>
        /// Opisy storn: OST_ID, OST_Nazwa.
        /// </summary>
        public static DataSet ListaOpisowStorn(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie, "select OST_ID, OST_Nazwa from OST_OpisyStorn with (nolock) order by OST_ID");
        }

        /// <summary>
        /// Kolory artykułów: wartości cechy o skrócie KOLOR (ID kolejne, Nazwa).
        /// </summary>
        public static DataSet PobierzKolory(SqlPolaczenie p_sqlPolaczenie)
        {
            return WartosciCechy(p_sqlPolaczenie, "KOLOR");
        }

        /// <summary>
        /// Rozmiary artykułów: wartości cechy o skrócie ROZMIAR (ID kolejne, Nazwa).
        /// </summary>
        public static DataSet PobierzRozmiary(SqlPolaczenie p_sqlPolaczenie)
        {
            return WartosciCechy(p_sqlPolaczenie, "ROZMIAR");
        }

        private static DataSet WartosciCechy(SqlPolaczenie p_sqlPolaczenie, string p_strSkrotCechy)
        {
            return OdczytajDS(p_sqlPolaczenie,
                @"select convert(int, row_number() over (order by AXA_WartoscText)) as ID, AXA_WartoscText as Nazwa
                  from (select distinct AXA_WartoscText from AXA_ArtXArc with (nolock) join ARC_ArtykulyCechy with (nolock) on ARC_ID = AXA_ARCID
                        where rtrim(ARC_Skrot) = @p0 and isnull(AXA_WartoscText, '') <> '') W", p_strSkrotCechy);
        }

        /// <summary>
        /// Kody artykułów w programie Nexu (kody zewnętrzne typu systemu "Nexu"): ARTID, Wartosc.
        /// </summary>
        public static DataSet KodyNexu(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                @"select ARZ_ARTID as ARTID, ARZ_Kod as Wartosc from ARZ_ArtykulyKodyZewnetrzne with (nolock)
                  join KON_Kontrahenci with (nolock) on KON_ID = ARZ_KONID
                  where upper(rtrim(KON_Skrot)) = 'NEXU' order by ARZ_ARTID");
        }

        /// <summary>
        /// Czy operatorowi pokazywać gospodarkę magazynową (funkcja fnLOK_CzyPokazywacGospodarkeMagazynowa).
        /// </summary>
        public static bool fnLOK_CzyPokazywacGospodarkeMagazynowa(SqlPolaczenie p_sqlPolaczenie, int p_iOPRID)
        {
            return WalkaZNullami.Bool2Bool(OdczytajWartosc(p_sqlPolaczenie, "select dbo.fnLOK_CzyPokazywacGospodarkeMagazynowa(@p0)", p_iOPRID));
        }

        /// <summary>
        /// Raporty rachunków (RAD) w kolumnach DSListaRaportowDevEx.RAD_RaportyDevEx.
        /// </summary>
        public static DataSet PobierzRaportyRachunkow(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select RAD_ID, RAD_Nazwa, RAD_NazwaRaportu, RAD_Plik, RAD_CzyDomyslny, RAD_CzyWbudowany, RAD_CzyUkryty from RAD_RaportyDevEx with (nolock) order by RAD_ID");
        }
        #endregion

        #region Słowniki wołane przez delegata (SqlKomendyDelegate)
        public static DataSet AKT_ArtykulyKodyKreskoweTypy_Lista(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie, "select AKT_ID, AKT_Nazwa, AKT_Skrot from AKT_ArtykulyKodyKreskoweTypy with (nolock) order by AKT_ID");
        }

        public static DataSet ListaGrupLokali(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie, "select LGR_ID, LGR_Nazwa, LGR_Skrot from LGR_LokaleGrupy with (nolock) order by LGR_ID");
        }

        public static DataSet Miasta(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie, "select MIA_ID, MIA_Nazwa, MIA_Skrot, MIA_Kod from MIA_Miasta with (nolock) order by MIA_ID");
        }

        public static DataSet Obszary(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie, "select OBS_ID, OBS_Nazwa, OBS_Skrot, OBS_MIAID from OBS_Obszary with (nolock) order by OBS_ID");
        }

        /// <summary>
        /// Ulice z nazwą obszaru.
        /// </summary>
        public static DataSet Ulice(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select ULI_ID, ULI_Nazwa, ULI_OBSID, OBS_Nazwa from ULI_Ulice with (nolock) left join OBS_Obszary with (nolock) on OBS_ID = ULI_OBSID order by ULI_ID");
        }

        /// <summary>
        /// Ulice z obszarami i miastami (funkcja fnULI_ListaUlic_Szczegolowa).
        /// </summary>
        public static DataSet fnULI_ListaUlic_Szczegolowa(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie, "select * from dbo.fnULI_ListaUlic_Szczegolowa() order by ULI_ID");
        }

        public static DataSet PKW_PoziomKwalifikacji(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie, "select PKW_ID, PKW_Nazwa, PKW_Nr from PKW_PoziomKwalifikacji with (nolock) order by PKW_Nr");
        }

        public static DataSet SPO_StanowiskaPracyOperatorow(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie, "select SPO_ID, SPO_Nazwa, SPO_Skrot, SPO_KolorStanowiska, SPO_CzyZablokowane from SPO_StanowiskaPracyOperatorow with (nolock) order by SPO_ID");
        }

        public static DataSet ZST_ZasobyStatusy(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie, "select ZST_ID, ZST_Nazwa, ZST_Skrot, ZST_Kolor from ZST_ZasobyStatusy with (nolock) order by ZST_ID");
        }
        #endregion

        #region Waluty
        /// <summary>
        /// Waluty z ostatnim kursem nie późniejszym od dnia (DSWaluty.WAK_ListaKursowWalut); waluta bez kursu ma kurs 1.
        /// </summary>
        public static DataSet ListaKursowWalut(SqlPolaczenie p_sqlPolaczenie, DateTime p_datDzien)
        {
            return OdczytajDS(p_sqlPolaczenie,
                @"select WAL_ID, WAL_Nazwa, WAL_Skrot, WAL_MinimalnaJednostka,
                         isnull((select top 1 WAK_Kurs from WAK_WalutyKursy with (nolock) where WAK_WALID = WAL_ID and WAK_DataKursu <= @p0 order by WAK_DataKursu desc, WAK_ID desc), 1) as WAK_Kurs,
                         (select top 1 WAK_DataKursu from WAK_WalutyKursy with (nolock) where WAK_WALID = WAL_ID and WAK_DataKursu <= @p0 order by WAK_DataKursu desc, WAK_ID desc) as WAK_DataKursu
                  from WAL_Waluty with (nolock) order by WAL_ID", p_datDzien);
        }

        private const string KursWaluty =
            @"declare @Kurs decimal(19, 6), @Jednostki decimal(9, 3), @Minimalna decimal(9, 2)
              select @Jednostki = isnull(nullif(WAL_KursZaIloscJednostek, 0), 1), @Minimalna = isnull(nullif(WAL_MinimalnaJednostka, 0), 0.01)
              from WAL_Waluty with (nolock) where WAL_ID = @p1
              select top 1 @Kurs = WAK_Kurs from WAK_WalutyKursy with (nolock) where WAK_WALID = @p1 and WAK_DataKursu <= @p2 order by WAK_DataKursu desc, WAK_ID desc
              ";

        /// <summary>
        /// Kwota w walucie podstawowej przeliczona na walutę: kwota * jednostki kursu / kurs z ostatniej daty nie
        /// późniejszej od dnia, zaokrąglona do minimalnej jednostki waluty; bez kursu - kwota bez zmian.
        /// </summary>
        public static decimal WAK_PrzeliczKwoteWWalucie(SqlPolaczenie p_sqlPolaczenie, decimal p_decKwota, byte p_byWALID, DateTime p_datDzien)
        {
            return WalkaZNullami.Decimal2Decimal(OdczytajWartosc(p_sqlPolaczenie, KursWaluty +
                "select case when isnull(@Kurs, 0) = 0 then @p0 else round(@p0 * @Jednostki / @Kurs / @Minimalna, 0) * @Minimalna end",
                p_decKwota, p_byWALID, p_datDzien));
        }

        /// <summary>
        /// Kwota w walucie przeliczona na walutę podstawową: kwota * kurs z ostatniej daty nie późniejszej od dnia /
        /// jednostki kursu, zaokrąglona do groszy; bez kursu - kwota bez zmian.
        /// </summary>
        public static decimal WAK_PrzeliczKwoteZWaluty(SqlPolaczenie p_sqlPolaczenie, decimal p_decKwota, byte p_byWALID, DateTime p_datDzien)
        {
            return WalkaZNullami.Decimal2Decimal(OdczytajWartosc(p_sqlPolaczenie, KursWaluty +
                "select case when isnull(@Kurs, 0) = 0 then @p0 else round(@p0 * @Kurs / @Jednostki, 2) end",
                p_decKwota, p_byWALID, p_datDzien));
        }
        #endregion

        #region Obrazki
        /// <summary>
        /// Obrazek: OBR_ID, OBR_Nazwa, OBR_Image (kolumna 2).
        /// </summary>
        public static DataSet PobierzObrazek(SqlPolaczenie p_sqlPolaczenie, int p_iOBRID)
        {
            return OdczytajDS(p_sqlPolaczenie, "select OBR_ID, OBR_Nazwa, OBR_Image from OBR_Obrazki with (nolock) where OBR_ID = @p0", p_iOBRID);
        }

        /// <summary>
        /// Obraz o nazwie jako strumień; pusty strumień, gdy go brak.
        /// </summary>
        public static MemoryStream PobierzObrazekStreamPoNazwie(SqlPolaczenie p_sqlPolaczenie, string p_strNazwa)
        {
            object obraz = OdczytajWartosc(p_sqlPolaczenie, "select top 1 OBR_Image from OBR_Obrazki with (nolock) where OBR_Nazwa = @p0 order by OBR_ID desc", p_strNazwa);
            return obraz is byte[] ? new MemoryStream((byte[])obraz) : new MemoryStream();
        }

        /// <summary>
        /// Zapisuje obrazek (nowy, gdy ID 0); zwraca jego ID, 0 przy błędzie.
        /// </summary>
        public static int EdytujObrazek(SqlPolaczenie p_sqlPolaczenie, int p_iOBRID, byte[] p_aObraz, string p_strNazwa)
        {
            try
            {
                return WalkaZNullami.Int2Int(SqlExec.PobierzWartosc(p_sqlPolaczenie, SqlExec.Komenda(
                    @"declare @ID bigint
                      set @ID = @p0
                      if @ID > 0 and exists (select 1 from OBR_Obrazki where OBR_ID = @ID)
                          update OBR_Obrazki with (rowlock) set OBR_Image = @p1, OBR_Nazwa = @p2 where OBR_ID = @ID
                      else
                      begin
                          exec spPodajIDDlaTabeli 'OBR_Obrazki', @ID output
                          insert into OBR_Obrazki with (rowlock) (OBR_ID, OBR_Nazwa, OBR_Image) values (@ID, @p2, @p1)
                      end
                      select @ID", p_iOBRID, p_aObraz, p_strNazwa)));
            }
            catch (SQLDostepException)
            {
                return 0;
            }
        }

        /// <summary>
        /// Usuwa obrazek; zwraca jego ID po usunięciu, 0 gdy go nie było albo przy błędzie.
        /// </summary>
        public static int UsunObrazek(SqlPolaczenie p_sqlPolaczenie, int p_iOBRID)
        {
            try
            {
                return WykonajKomende(p_sqlPolaczenie, "delete from OBR_Obrazki with (rowlock) where OBR_ID = @p0", p_iOBRID) > 0 ? p_iOBRID : 0;
            }
            catch (SQLDostepException)
            {
                return 0;
            }
        }
        #endregion
    }
}
