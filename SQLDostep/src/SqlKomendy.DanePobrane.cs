using System;
using System.Data;
using System.IO;
using Narzedzia;

namespace SQLDostep
{
    /// <summary>
    /// Komendy startu programu (DanePobrane, 004): wersje, start bazy i systemu, licencje, konfiguracja stanowiska,
    /// porządki w bazie. Odczyty dają null (DataSet) albo wartość zastępczą opisaną przy komendzie, gdy się nie udały;
    /// zapisy rzucają SQLDostepException.
    /// </summary>
    public static partial class SqlKomendy
    {
        #region Czas i zmiany tabel
        /// <summary>
        /// Czas serwera cofnięty o 2 minuty: zmiana zapisana tuż przed odczytem liczy się jako nowsza przy następnym.
        /// </summary>
        public static DateTime CzasSQLMinus2Minuty(SqlPolaczenie p_sqlPolaczenie)
        {
            return CzasSQL(p_sqlPolaczenie).AddMinutes(-2);
        }

        /// <summary>
        /// Czas ostatniej zmiany tabeli (TZM_TabeleZmiany, zapisuje ją spTZM_ZapiszZmiane z triggerów tabel).
        /// Tabela bez zapisanej zmiany: 1900-01-01, więc pierwszy odczyt słownika się odbywa, a następne dopiero po zmianie.
        /// Błąd odczytu rzuca SQLDostepException (wołający wtedy nie odświeża słownika).
        /// </summary>
        public static DateTime DataZmianyTabeli(SqlPolaczenie p_sqlPolaczenie, string p_strNazwaTabeli)
        {
            object wynik = SqlExec.PobierzWartosc(p_sqlPolaczenie, SqlExec.Komenda(
                "select isnull(max(TZM_DataZmiany), convert(datetime, '19000101', 112)) from TZM_TabeleZmiany with (nolock) where TZM_NazwaTabeli = @p0",
                p_strNazwaTabeli));
            return wynik is DateTime ? (DateTime)wynik : new DateTime(1900, 1, 1);
        }

        /// <summary>
        /// Najpóźniejsza z dat: czas serwera i data zapisana z centrum (ZMI_LD) - cofnięcie zegara jej nie zmniejsza.
        /// </summary>
        public static DateTime OstatniaDataOperacji(SqlPolaczenie p_sqlPolaczenie)
        {
            object wynik = OdczytajWartosc(p_sqlPolaczenie,
                "select case when max(ZMI_LD) > getdate() then max(ZMI_LD) else getdate() end from ZMI_Zmienne with (nolock)");
            return wynik is DateTime ? (DateTime)wynik : DateTime.Now;
        }

        /// <summary>
        /// Zapisuje datę z centrum (ZMI_LD), gdy jest późniejsza od zapisanej.
        /// </summary>
        public static void ZapiszDateCentrum(SqlPolaczenie p_sqlPolaczenie, DateTime p_datCzasCentrum)
        {
            WykonajKomende(p_sqlPolaczenie,
                "update ZMI_Zmienne with (rowlock) set ZMI_LD = @p0 where ZMI_LD is null or ZMI_LD < @p0", p_datCzasCentrum);
        }
        #endregion

        #region Wersje
        /// <summary>
        /// Wersja bazy z ostatniego rozpoczętego uaktualnienia (LogInstalacji, "Installation started"); pusta, gdy brak.
        /// </summary>
        public static string WersjaBazyStarted(SqlPolaczenie p_sqlPolaczenie)
        {
            return WalkaZNullami.String2String(OdczytajWartosc(p_sqlPolaczenie,
                "select top 1 convert(varchar(50), Wersja) from LogInstalacji with (nolock) where Zdarzenie = 'Installation started' order by IDZapisu desc"));
        }

        /// <summary>
        /// Wersja bazy z ostatniego ukończonego uaktualnienia (LogInstalacji, "Installation finished"); pusta, gdy brak.
        /// </summary>
        public static string WersjaBazyFinished(SqlPolaczenie p_sqlPolaczenie)
        {
            return WalkaZNullami.String2String(OdczytajWartosc(p_sqlPolaczenie,
                "select top 1 convert(varchar(50), Wersja) from LogInstalacji with (nolock) where Zdarzenie = 'Installation finished' order by IDZapisu desc"));
        }

        /// <summary>
        /// Wersja serwera: kolumny Opis (@@VERSION) i Wersja (numer wydania).
        /// </summary>
        public static DataSet WersjaSQL(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select @@VERSION as Opis, convert(varchar(50), serverproperty('ProductVersion')) as Wersja");
        }

        /// <summary>
        /// Wpis do historii wersji (HIW_HistoriaWersji) dla tego stanowiska.
        /// </summary>
        public static void ZapiszHistorieWersji(SqlPolaczenie p_sqlPolaczenie, string p_strWersjaProgramu, string p_strWersjaBazy)
        {
            WykonajKomende(p_sqlPolaczenie,
                @"declare @ID bigint
                  exec spPodajIDDlaTabeli 'HIW_HistoriaWersji', @ID output
                  insert into HIW_HistoriaWersji with (rowlock) (HIW_ID, HIW_Data, HIW_STAID, HIW_WersjaProgramu, HIW_WersjaBazyDaych, HIW_WersjaSQL, HIW_WersjaPlikowWBazie)
                  values (@ID, getdate(), @p0, @p1, @p2, left(@@VERSION, 500), isnull((select max(rtrim(PLK_Wersja)) from PLK_Pliki with (nolock)), ''))",
                Parametry.STAID, p_strWersjaProgramu, p_strWersjaBazy);
        }
        #endregion

        #region Start bazy i systemu
        /// <summary>
        /// Znacznik nowej bazy (ZMI_Poczatek): większy od zera, gdy baza czeka na start.
        /// </summary>
        public static int CzyStartBazy(SqlPolaczenie p_sqlPolaczenie)
        {
            return WalkaZNullami.Int2Int(OdczytajWartosc(p_sqlPolaczenie, "select top 1 ZMI_Poczatek from ZMI_Zmienne with (nolock)"));
        }

        /// <summary>
        /// Start bazy (spStartBazyDanych) i zdjęcie znacznika nowej bazy.
        /// </summary>
        public static void StartBazy(SqlPolaczenie p_sqlPolaczenie)
        {
            SqlExec.WykonajProcedure(p_sqlPolaczenie, "spStartBazyDanych");
            WykonajKomende(p_sqlPolaczenie, "update ZMI_Zmienne with (rowlock) set ZMI_Poczatek = 0");
        }

        /// <summary>
        /// Start systemu na tym stanowisku: pierwszy start zapisuje dzień rozpoczęcia pracy (ZMI_US), stanowisko
        /// zapisuje nazwę komputera i czas aktywności.
        /// </summary>
        public static void StartSystemu(SqlPolaczenie p_sqlPolaczenie)
        {
            WykonajKomende(p_sqlPolaczenie,
                @"update ZMI_Zmienne with (rowlock) set ZMI_US = getdate() where ZMI_US is null
                  update STA_Stanowiska with (rowlock) set STA_NazwaKomputera = host_name(), STA_DataOstatniejAktywnosci = getdate() where STA_Nr = @p0",
                KonfiguracjaPolaczenia.NrStanowiska);
        }

        /// <summary>
        /// Dni pracy programu od pierwszego startu systemu (ZMI_US) do dziś; 0 przed pierwszym startem.
        /// </summary>
        public static int IleDniPracuje(SqlPolaczenie p_sqlPolaczenie)
        {
            return WalkaZNullami.Int2Int(OdczytajWartosc(p_sqlPolaczenie,
                "select top 1 case when ZMI_US is null then 0 else datediff(day, ZMI_US, getdate()) end from ZMI_Zmienne with (nolock)"));
        }

        /// <summary>
        /// Sprawdzenie wiersza semaforów (SEM_Semafor); zakłada go, gdy go brak. False, gdy tabela nie odpowiada.
        /// </summary>
        public static bool KontrolaSemafora(SqlPolaczenie p_sqlPolaczenie)
        {
            try
            {
                WykonajKomende(p_sqlPolaczenie, "if not exists (select 1 from SEM_Semafor) insert into SEM_Semafor (SEM_ID) values (1)");
                return true;
            }
            catch (SQLDostepException)
            {
                return false;
            }
        }

        /// <summary>
        /// Liczba blokad sesji (sp_getapplock) o nazwie kończącej się typem, np. "NrStanowiska": uruchomione stanowiska.
        /// </summary>
        public static int IloscBlokadZadanegoTypu(SqlPolaczenie p_sqlPolaczenie, string p_strTyp)
        {
            return WalkaZNullami.Int2Int(OdczytajWartosc(p_sqlPolaczenie,
                "select count(*) from sys.dm_tran_locks where resource_type = 'APPLICATION' and resource_description like '%' + @p0 + '%'",
                "_" + p_strTyp));
        }

        /// <summary>
        /// Przebudowa indeksów widoku stanów (VSTA_Stany), gdy serwer ma błąd noexpand.
        /// </summary>
        public static void KontrolaIndeksuWidokuStany(SqlPolaczenie p_sqlPolaczenie)
        {
            WykonajKomende(p_sqlPolaczenie, "alter index all on VSTA_Stany rebuild");
        }

        /// <summary>
        /// Zadanie przenoszenia zestawień sprzedaży do magazynu danych (procedura spBackgroundTaskInstal).
        /// </summary>
        public static void spBackgroundTaskInstal(SqlPolaczenie p_sqlPolaczenie)
        {
            SqlExec.WykonajProcedure(p_sqlPolaczenie, "spBackgroundTaskInstal");
        }

        public static void spBackgroundTaskUnInstal(SqlPolaczenie p_sqlPolaczenie)
        {
            SqlExec.WykonajProcedure(p_sqlPolaczenie, "spBackgroundTaskUnInstal");
        }

        /// <summary>
        /// Opcje bazy: wiersze Parametr (4 - weryfikacja stron, 9 - maksymalny rozmiar pliku danych w kB, -1 bez
        /// ograniczeń, 10 - model odtwarzania) i Opis.
        /// </summary>
        public static DataSet StanBazyDanych(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                @"select 4 as Parametr, convert(nvarchar(100), databasepropertyex(db_name(), 'PageVerify')) as Opis
                  union all
                  select 9, convert(nvarchar(100), case when max(max_size) = -1 then -1 else max(max_size) * 8 end) from sys.database_files where type = 0
                  union all
                  select 10, convert(nvarchar(100), databasepropertyex(db_name(), 'Recovery'))");
        }

        /// <summary>
        /// Czy serwer ma włączone xp_cmdshell.
        /// </summary>
        public static bool CzyMaWlaczoneUzywanieShella(SqlPolaczenie p_sqlPolaczenie)
        {
            return WalkaZNullami.Int2Int(OdczytajWartosc(p_sqlPolaczenie,
                "select convert(int, value_in_use) from sys.configurations where name = 'xp_cmdshell'")) == 1;
        }

        /// <summary>
        /// Czy połączenie ma uprawnienia administratora serwera.
        /// </summary>
        public static bool CzyPracujeJakoSA(SqlPolaczenie p_sqlPolaczenie)
        {
            return WalkaZNullami.Int2Int(OdczytajWartosc(p_sqlPolaczenie, "select is_srvrolemember('sysadmin')")) == 1;
        }

        /// <summary>
        /// Wyłącza (p_bWylaczyc false) albo włącza xp_cmdshell; false przy błędzie.
        /// </summary>
        public static bool PrzelaczUzywanieSQLShella(SqlPolaczenie p_sqlPolaczenie, bool p_bWlaczyc)
        {
            try
            {
                WykonajKomende(p_sqlPolaczenie,
                    @"exec sp_configure 'show advanced options', 1
                      reconfigure
                      exec sp_configure 'xp_cmdshell', @p0
                      reconfigure", p_bWlaczyc ? 1 : 0);
                return true;
            }
            catch (SQLDostepException)
            {
                return false;
            }
        }
        #endregion

        #region Licencje
        /// <summary>
        /// Licencje aktywne bez klucza wiersza (LIC_Klucz), do naprawy.
        /// </summary>
        public static DataSet PobierzZepsuteLicencje(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select LIC_ID, LIC_Nr, LIC_LOKID, LIC_DataWaznosci, LIC_Tresc from LIC_Licencje with (nolock) where LIC_CzyAktywna = 1 and isnull(LIC_Klucz, '') = '' order by LIC_ID");
        }

        /// <summary>
        /// Zapisane licencje (tylko aktywne albo wszystkie); null, gdy odczyt się nie udał.
        /// </summary>
        public static DataSet PobierzWszystkieLicencje(SqlPolaczenie p_sqlPolaczenie, bool p_bTylkoAktywne)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select LIC_ID, LIC_Nr, LIC_LOKID, LIC_DataWaznosci, LIC_Tresc, LIC_Klucz, LIC_CzyAktywna from LIC_Licencje with (nolock) where @p0 = 0 or LIC_CzyAktywna = 1 order by LIC_ID",
                p_bTylkoAktywne);
        }

        /// <summary>
        /// Treść najnowszej aktywnej licencji tego lokalu; pusta, gdy brak.
        /// </summary>
        public static string PobierzLicencje(SqlPolaczenie p_sqlPolaczenie)
        {
            return WalkaZNullami.String2String(OdczytajWartosc(p_sqlPolaczenie,
                "select top 1 LIC_Tresc from LIC_Licencje with (nolock) where LIC_CzyAktywna = 1 and (LIC_LOKID = @p0 or LIC_LOKID is null) order by LIC_ID desc",
                Parametry.LOKID));
        }

        /// <summary>
        /// Zapis licencji lokalu (procedura spLIC_ZapiszLicencje: numer, lokal, ważność, treść, klucz wiersza);
        /// wynik procedury, większy od zera po zapisie.
        /// </summary>
        public static int spLIC_ZapiszLicencje(SqlPolaczenie p_sqlPolaczenie, long p_lNumer, int p_iLOKID, DateTime p_datWaznaDo, string p_strTresc, string p_strKlucz)
        {
            return SqlExec.WykonajProcedure(p_sqlPolaczenie, "spLIC_ZapiszLicencje", p_lNumer, p_iLOKID, p_datWaznaDo, p_strTresc, p_strKlucz);
        }

        /// <summary>
        /// Klucz licencji Lite (ZMI_LicLite); pusty, gdy brak.
        /// </summary>
        public static string PobierzLicencjeLite(SqlPolaczenie p_sqlPolaczenie)
        {
            return WalkaZNullami.String2String(OdczytajWartosc(p_sqlPolaczenie, "select top 1 ZMI_LicLite from ZMI_Zmienne with (nolock)")).Trim();
        }

        /// <summary>
        /// Zapisuje klucz licencji Lite; 1 po zapisie, 0 przy błędzie.
        /// </summary>
        public static int ZapiszLicencjeLite(SqlPolaczenie p_sqlPolaczenie, string p_strKlucz)
        {
            try
            {
                return WykonajKomende(p_sqlPolaczenie, "update ZMI_Zmienne with (rowlock) set ZMI_LicLite = @p0", (p_strKlucz ?? string.Empty).Trim()) > 0 ? 1 : 0;
            }
            catch (SQLDostepException)
            {
                return 0;
            }
        }

        /// <summary>
        /// Zaszyfrowana data ważności licencji Lite (ZMI_DataLicLite); pusta, gdy brak.
        /// </summary>
        public static string OdczytajDateLicencjiLite(SqlPolaczenie p_sqlPolaczenie)
        {
            return WalkaZNullami.String2String(OdczytajWartosc(p_sqlPolaczenie, "select top 1 ZMI_DataLicLite from ZMI_Zmienne with (nolock)"));
        }

        public static void ZapiszDateLicencjiLite(SqlPolaczenie p_sqlPolaczenie, string p_strData)
        {
            WykonajKomende(p_sqlPolaczenie, "update ZMI_Zmienne with (rowlock) set ZMI_DataLicLite = @p0", p_strData);
        }

        /// <summary>
        /// Znacznik promocji imprezowej z licencji (ZMI_LPR).
        /// </summary>
        public static void LIC_ZaznaczPromocjeWZmiennych(SqlPolaczenie p_sqlPolaczenie, bool p_bCzyPromocja)
        {
            WykonajKomende(p_sqlPolaczenie, "update ZMI_Zmienne with (rowlock) set ZMI_LPR = @p0 where isnull(ZMI_LPR, 0) <> @p0", p_bCzyPromocja);
        }

        /// <summary>
        /// Czy klucz sprzętowy sprawdza centrum klienta (ZMI_CzyKC).
        /// </summary>
        public static bool CzyKC(SqlPolaczenie p_sqlPolaczenie)
        {
            return WalkaZNullami.Bool2Bool(OdczytajWartosc(p_sqlPolaczenie, "select top 1 ZMI_CzyKC from ZMI_Zmienne with (nolock)"));
        }

        /// <summary>
        /// Liczba zasobów w użyciu (procedura spZAS_IloscUzywanych dla tego stanowiska, jej jedyna kolumna).
        /// Błąd rzuca SQLDostepException.
        /// </summary>
        public static int spZAS_IloscUzywanych(SqlPolaczenie p_sqlPolaczenie)
        {
            return WalkaZNullami.Int2Int(SqlExec.PobierzWartosc(p_sqlPolaczenie, SqlExec.Komenda("exec spZAS_IloscUzywanych @p0", Parametry.STAID)));
        }

        /// <summary>
        /// Data, od której liczy się praca z nadmiarem zasobów (ZMI_DataZas).
        /// </summary>
        public static DataSet ZMI_DataZasCzytaj(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie, "select top 1 ZMI_DataZas from ZMI_Zmienne with (nolock)");
        }

        public static void ZMI_DataZasPisz(SqlPolaczenie p_sqlPolaczenie, DateTime p_datDataZasobow)
        {
            WykonajKomende(p_sqlPolaczenie, "update ZMI_Zmienne with (rowlock) set ZMI_DataZas = @p0", p_datDataZasobow);
        }

        /// <summary>
        /// Liczba magazynów w użyciu (niezablokowanych).
        /// </summary>
        public static int IloscUzywanychMagazynow(SqlPolaczenie p_sqlPolaczenie)
        {
            return WalkaZNullami.Int2Int(OdczytajWartosc(p_sqlPolaczenie, "select count(*) from MAG_Magazyny with (nolock) where isnull(MAG_CzyZablokowany, 0) = 0"));
        }

        /// <summary>
        /// Dni pracy z większą liczbą magazynów, niż pozwala licencja: od dokumentu magazynowego, który pierwszy użył
        /// magazynu ponad tę liczbę (magazyny w kolejności pierwszego użycia); 0, gdy liczba nie jest przekroczona.
        /// </summary>
        public static int IleDniPracujeBezLicencjiNaMagazyny(SqlPolaczenie p_sqlPolaczenie, int p_iIloscWLicencji)
        {
            return WalkaZNullami.Int2Int(OdczytajWartosc(p_sqlPolaczenie,
                @"select isnull(datediff(day, min(Pierwszy), getdate()), 0) from
                  (select DMN_MAGID, min(DMN_DataDokumentu) as Pierwszy, row_number() over (order by min(DMN_DataDokumentu)) as Nr
                   from DMN_DokumentyMagazynoweNaglowki with (nolock) group by DMN_MAGID) M
                  where Nr > @p0", p_iIloscWLicencji));
        }

        /// <summary>
        /// Stanowiska podłączone do innych (bonowniki) i terminale z numerem seryjnym (menu Android): jeden wiersz, dwie liczby.
        /// </summary>
        public static DataSet IloscUzywanychStanowiskBonownikowAndroidow(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                @"select (select count(*) from STA_Stanowiska with (nolock) where STA_STAIDNadrzedne is not null and isnull(STA_CzyPobieracDane, 0) = 1) as IloscBonownikow,
                         (select count(*) from STA_Stanowiska with (nolock) where isnull(STA_NumerSeryjnyTerminala, '') <> '' and isnull(STA_CzyPobieracDane, 0) = 1) as IloscAndroidow");
        }

        /// <summary>
        /// Odcina wszystkie bonowniki od danych (ponad licencję).
        /// </summary>
        public static void ZablokujWszystkieBonowniki(SqlPolaczenie p_sqlPolaczenie)
        {
            WykonajKomende(p_sqlPolaczenie, "update STA_Stanowiska with (rowlock) set STA_CzyPobieracDane = 0, STA_CzyAutomatycznePobieranieDanych = 0 where STA_STAIDNadrzedne is not null");
        }

        /// <summary>
        /// Odcina wszystkie terminale menu Android od danych (ponad licencję).
        /// </summary>
        public static void ZablokujWszystkieAndroidy(SqlPolaczenie p_sqlPolaczenie)
        {
            WykonajKomende(p_sqlPolaczenie, "update STA_Stanowiska with (rowlock) set STA_CzyPobieracDane = 0, STA_CzyAutomatycznePobieranieDanych = 0 where isnull(STA_NumerSeryjnyTerminala, '') <> ''");
        }

        /// <summary>
        /// Liczba stanowisk KDS z licencji (ZMI_IloscKDS), którą czyta program KDS.
        /// </summary>
        public static void WpiszIloscKDS(SqlPolaczenie p_sqlPolaczenie, int p_iIloscKDS)
        {
            WykonajKomende(p_sqlPolaczenie, "update ZMI_Zmienne with (rowlock) set ZMI_IloscKDS = @p0", p_iIloscKDS);
        }
        #endregion

        #region Porządki w słownikach
        /// <summary>
        /// Artykuły do zamiany (AZA): ART_IDUsuwany, ART_IDZastepujacy i ich nazwy.
        /// </summary>
        public static DataSet AZA_Lista(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                @"select AZA_ARTIDUsuwany as ART_IDUsuwany, AZA_ARTIDZastepujacy as ART_IDZastepujacy, U.ART_Nazwa as ART_NazwaUsuwany, Z.ART_Nazwa as ART_NazwaZastepujacy
                  from AZA_ArtykulyZamianaArtykulow with (nolock)
                  left join ART_Artykuly U with (nolock) on U.ART_ID = AZA_ARTIDUsuwany
                  left join ART_Artykuly Z with (nolock) on Z.ART_ID = AZA_ARTIDZastepujacy
                  order by AZA_ID");
        }

        /// <summary>
        /// Zamiana artykułu usuwanego na zastępujący (procedura spART_Podmiana).
        /// </summary>
        public static void spART_Podmiana(SqlPolaczenie p_sqlPolaczenie, int p_iARTIDUsuwany, int p_iARTIDZastepujacy)
        {
            SqlExec.WykonajProcedure(p_sqlPolaczenie, "spART_Podmiana", p_iARTIDUsuwany, p_iARTIDZastepujacy);
        }

        /// <summary>
        /// Kontrahenci do zamiany (KZK): UKONID, ZKONID i ich nazwy.
        /// </summary>
        public static DataSet KZK_Lista(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                @"select KZK_KONIDUsuwany as UKONID, KZK_KONIDZastepujacy as ZKONID, U.KON_Nazwa1 as UNazwa, Z.KON_Nazwa1 as ZNazwa
                  from KZK_KontrahenciZamianaKontrahentow with (nolock)
                  left join KON_Kontrahenci U with (nolock) on U.KON_ID = KZK_KONIDUsuwany
                  left join KON_Kontrahenci Z with (nolock) on Z.KON_ID = KZK_KONIDZastepujacy
                  where isnull(KZK_KONIDZastepujacy, 0) > 0
                  order by KZK_ID");
        }

        /// <summary>
        /// Kontrahenci do anonimizacji (KZK bez zastępującego): AKONID i nazwa.
        /// </summary>
        public static DataSet KZK_ListaAnonimizowanych(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                @"select KZK_KONIDUsuwany as AKONID, KON_Nazwa1 as ANazwa
                  from KZK_KontrahenciZamianaKontrahentow with (nolock)
                  left join KON_Kontrahenci with (nolock) on KON_ID = KZK_KONIDUsuwany
                  where isnull(KZK_KONIDZastepujacy, 0) = 0
                  order by KZK_ID");
        }

        /// <summary>
        /// Zamiana kontrahenta (procedura spKON_Podmiana: usuwany, zastępujący, operator).
        /// </summary>
        public static void PodmianaKontrahenta(SqlPolaczenie p_sqlPolaczenie, int p_iKONIDUsuwany, int p_iKONIDZastepujacy, int p_iOPRID)
        {
            SqlExec.WykonajProcedure(p_sqlPolaczenie, "spKON_Podmiana", p_iKONIDUsuwany, p_iKONIDZastepujacy, p_iOPRID);
        }

        /// <summary>
        /// Anonimizacja danych osobowych kontrahenta (procedura spKON_Anonimizuj: kontrahent, operator).
        /// </summary>
        public static void AnonimizujKontrahenta(SqlPolaczenie p_sqlPolaczenie, int p_iKONID, int p_iOPRID)
        {
            SqlExec.WykonajProcedure(p_sqlPolaczenie, "spKON_Anonimizuj", p_iKONID, p_iOPRID);
        }

        /// <summary>
        /// Ulice do zamiany (UZU): ULI_IDUsuwany, ULI_IDZastepujacy i ich nazwy.
        /// </summary>
        public static DataSet UZU_Lista(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                @"select UZU_ULIIDUsuwany as ULI_IDUsuwany, UZU_ULIIDZastepujacy as ULI_IDZastepujacy, U.ULI_Nazwa as ULI_NazwaUsuwany, Z.ULI_Nazwa as ULI_NazwaZastepujacy
                  from UZU_UliceZamianaUlic with (nolock)
                  left join ULI_Ulice U with (nolock) on U.ULI_ID = UZU_ULIIDUsuwany
                  left join ULI_Ulice Z with (nolock) on Z.ULI_ID = UZU_ULIIDZastepujacy
                  order by UZU_ID");
        }

        /// <summary>
        /// Zamiana ulicy (procedura spULI_PodmianaByID: usuwana, zastępująca, czy usunąć usuwaną).
        /// </summary>
        public static void spULI_PodmianaByID(SqlPolaczenie p_sqlPolaczenie, int p_iULIIDUsuwany, int p_iULIIDZastepujacy, bool p_bCzyUsunac)
        {
            SqlExec.WykonajProcedure(p_sqlPolaczenie, "spULI_PodmianaByID", p_iULIIDUsuwany, p_iULIIDZastepujacy, p_bCzyUsunac);
        }
        #endregion

        #region Konfiguracja stanowiska
        /// <summary>
        /// Wiersz tego stanowiska (KonfiguracjaPolaczenia.NrStanowiska): stanowisko, stanowisko sprzedaży, grupa,
        /// lokal, grupa lokali, a za nimi kolumny parametrów (PAR_Parametry) najbliższych stanowisku: najpierw
        /// stanowiska, potem stanowiska sprzedaży, grupy stanowisk, lokalu, grupy lokali, na końcu globalne.
        /// Bez wiersza, gdy stanowiska nie ma; null przy błędzie.
        /// </summary>
        public static DataSet ParametryKonfiguracji(SqlPolaczenie p_sqlPolaczenie)
        {
            DataSet dsStanowisko = OdczytajDS(p_sqlPolaczenie,
                @"select STA_ID, STA_Nr, STA_Skrot, STA_Nazwa, SSP_ID, SSP_Nr, SSP_Skrot, SSP_Nazwa, SSG_ID, SSG_Nr, SSG_Skrot, SSG_Nazwa,
                         LOK_ID, LOK_Nr, LOK_Skrot, LOK_Nazwa, LOK_LGRID as LGR_ID
                  from STA_Stanowiska with (nolock)
                  join SSP_StanowiskaSprzedazy with (nolock) on SSP_ID = STA_SSPID
                  join SSG_StanowiskaSprzedazyGrupy with (nolock) on SSG_ID = SSP_SSGID
                  join LOK_Lokale with (nolock) on LOK_ID = SSG_LOKID
                  where STA_Nr = @p0", KonfiguracjaPolaczenia.NrStanowiska);
            if (dsStanowisko == null || dsStanowisko.Tables.Count == 0 || dsStanowisko.Tables[0].Rows.Count == 0)
                return dsStanowisko;

            DataRow drStanowisko = dsStanowisko.Tables[0].Rows[0];
            DataSet dsParametry = ListaParametrowDoKonfiguracji(p_sqlPolaczenie,
                WalkaZNullami.Int2Int(drStanowisko["LGR_ID"]), WalkaZNullami.Int2Int(drStanowisko["LOK_ID"]),
                WalkaZNullami.Int2Int(drStanowisko["SSG_ID"]), WalkaZNullami.Int2Int(drStanowisko["SSP_ID"]),
                WalkaZNullami.Int2Int(drStanowisko["STA_ID"]));
            if (dsParametry == null)
                return null;
            if (dsParametry.Tables[0].Rows.Count > 0)
            {
                DataRow drParametry = dsParametry.Tables[0].Rows[0];
                foreach (DataColumn kolumna in dsParametry.Tables[0].Columns)
                {
                    if (dsStanowisko.Tables[0].Columns.Contains(kolumna.ColumnName))
                        continue;
                    dsStanowisko.Tables[0].Columns.Add(kolumna.ColumnName, kolumna.DataType);
                    drStanowisko[kolumna.ColumnName] = drParametry[kolumna];
                }
            }
            return dsStanowisko;
        }

        /// <summary>
        /// Parametry globalne (wiersz PAR_Parametry bez grupy lokali, lokalu, grupy, stanowiska sprzedaży i stanowiska).
        /// </summary>
        public static DataSet ParametryKonfiguracjiGlowne(SqlPolaczenie p_sqlPolaczenie)
        {
            return ListaParametrowDoKonfiguracji(p_sqlPolaczenie, 0, 0, 0, 0, 0);
        }

        /// <summary>
        /// Wiersz parametrów (PAR_Parametry) najbliższy podanemu miejscu: ze stanowiska, stanowiska sprzedaży, grupy
        /// stanowisk, lokalu, grupy lokali (0 - nie podane), a gdy takiego brak - globalny.
        /// </summary>
        public static DataSet ListaParametrowDoKonfiguracji(SqlPolaczenie p_sqlPolaczenie, int p_iLGRID, int p_iLOKID, int p_iSSGID, int p_iSSPID, int p_iSTAID)
        {
            return OdczytajDS(p_sqlPolaczenie,
                @"select top 1 * from PAR_Parametry with (nolock)
                  where (PAR_LGRID is null or PAR_LGRID = @p0) and (PAR_LOKID is null or PAR_LOKID = @p1) and (PAR_SSGID is null or PAR_SSGID = @p2)
                    and (PAR_SSPID is null or PAR_SSPID = @p3) and (PAR_STAID is null or PAR_STAID = @p4)
                  order by case when PAR_STAID is null then 1 else 0 end, case when PAR_SSPID is null then 1 else 0 end,
                           case when PAR_SSGID is null then 1 else 0 end, case when PAR_LOKID is null then 1 else 0 end,
                           case when PAR_LGRID is null then 1 else 0 end",
                p_iLGRID, p_iLOKID, p_iSSGID, p_iSSPID, p_iSTAID);
        }

        /// <summary>
        /// Ustawienia (KNF_Konfiguracja: KNF_Nazwa, KNF_Wartosc) dla operatora i tego stanowiska (procedura spKNF_Konfiguracja).
        /// </summary>
        public static DataSet spKNF_Konfiguracja(SqlPolaczenie p_sqlPolaczenie, int p_iOPRID)
        {
            return OdczytajDS(p_sqlPolaczenie, "exec spKNF_Konfiguracja @p0, @p1", p_iOPRID, KonfiguracjaPolaczenia.NrStanowiska);
        }

        /// <summary>
        /// Cennik planowania imprez lokalu (LOK_CENIDPlanowanie); 0, gdy brak.
        /// </summary>
        public static int CENIDPlanowanieDlaLokalu(SqlPolaczenie p_sqlPolaczenie, int p_iLOKID)
        {
            return WalkaZNullami.Int2Int(OdczytajWartosc(p_sqlPolaczenie, "select LOK_CENIDPlanowanie from LOK_Lokale with (nolock) where LOK_ID = @p0", p_iLOKID));
        }

        /// <summary>
        /// Kwoty z trzema cyframi po przecinku (ZMI_TrzyCyfroweKwoty).
        /// </summary>
        public static bool Czy3CyfroweKwoty(SqlPolaczenie p_sqlPolaczenie)
        {
            return WalkaZNullami.Bool2Bool(OdczytajWartosc(p_sqlPolaczenie, "select top 1 ZMI_TrzyCyfroweKwoty from ZMI_Zmienne with (nolock)"));
        }

        /// <summary>
        /// Czy jest centrala serwisowa (parametr PAR_CzySerwisCentrali którejkolwiek konfiguracji).
        /// </summary>
        public static bool CzyMamySerwisCentral(SqlPolaczenie p_sqlPolaczenie)
        {
            return WalkaZNullami.Int2Int(OdczytajWartosc(p_sqlPolaczenie, "select count(*) from PAR_Parametry with (nolock) where PAR_CzySerwisCentrali = 1")) > 0;
        }

        /// <summary>
        /// Czy do tego stanowiska są podłączone liczniki alkoholi (LXS_LalXSta).
        /// </summary>
        public static bool CzyPodlaczoneLicznikiAlkoholi(SqlPolaczenie p_sqlPolaczenie)
        {
            return WalkaZNullami.Int2Int(OdczytajWartosc(p_sqlPolaczenie, "select count(*) from LXS_LalXSta with (nolock) where LXS_STAID = @p0", Parametry.STAID)) > 0;
        }

        /// <summary>
        /// Liczniki alkoholi.
        /// </summary>
        public static DataSet ListaLicznikowAlkoholi(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie, "select LAL_ID, LAL_Nazwa from LAL_LicznikiAlkoholi with (nolock) order by LAL_ID");
        }

        /// <summary>
        /// Czy pokazywać edycję ewidencji strat (są zdefiniowane rodzaje strat).
        /// </summary>
        public static bool CzyPokazywacEdycjeSmieci(SqlPolaczenie p_sqlPolaczenie)
        {
            return WalkaZNullami.Int2Int(OdczytajWartosc(p_sqlPolaczenie, "select count(*) from ESR_EwidencjaStratRodzaje with (nolock)")) > 0;
        }

        /// <summary>
        /// Czy są dane raportu managerskiego (WAR_WartosciRaportuManagerskiego).
        /// </summary>
        public static bool CzySaDaneDoRaportuManagera(SqlPolaczenie p_sqlPolaczenie)
        {
            return WalkaZNullami.Int2Int(OdczytajWartosc(p_sqlPolaczenie, "select count(*) from WAR_WartosciRaportuManagerskiego with (nolock)")) > 0;
        }

        /// <summary>
        /// Czy są zdefiniowane makra raportów (RMN_RaportyMakraNaglowki).
        /// </summary>
        public static bool CzySaDaneMakrRaportow(SqlPolaczenie p_sqlPolaczenie)
        {
            return WalkaZNullami.Int2Int(OdczytajWartosc(p_sqlPolaczenie, "select count(*) from RMN_RaportyMakraNaglowki with (nolock)")) > 0;
        }

        /// <summary>
        /// Nazwa kategorii obiektu hotelowego; pusta, gdy brak.
        /// </summary>
        public static string KOH_PodajKategorie(SqlPolaczenie p_sqlPolaczenie, int p_iKOHID)
        {
            return WalkaZNullami.String2String(OdczytajWartosc(p_sqlPolaczenie, "select KOH_Nazwa from KOH_KategorieObiektowHotelowych with (nolock) where KOH_ID = @p0", p_iKOHID));
        }

        /// <summary>
        /// Nazwa rodzaju obiektu hotelowego; pusta, gdy brak.
        /// </summary>
        public static string ROB_PodajRodzajObiektu(SqlPolaczenie p_sqlPolaczenie, int p_iROBID)
        {
            return WalkaZNullami.String2String(OdczytajWartosc(p_sqlPolaczenie, "select ROB_Nazwa from ROB_RodzajeObiektowHotelowych with (nolock) where ROB_ID = @p0", p_iROBID));
        }

        /// <summary>
        /// Stanowiska bonujące podłączone do stanowiska (STA_STAIDNadrzedne).
        /// </summary>
        public static DataSet ListaStanowiskBonownikow(SqlPolaczenie p_sqlPolaczenie, int p_iSTAID)
        {
            return OdczytajDS(p_sqlPolaczenie, "select STA_ID, STA_Nazwa from STA_Stanowiska with (nolock) where STA_STAIDNadrzedne = @p0 order by STA_ID", p_iSTAID);
        }

        /// <summary>
        /// Aktywne połączenia z internetowymi systemami rezerwacji.
        /// </summary>
        public static DataSet ProstaListaSystemowRezerwacyjnych(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie, "select ISP_ID, ISP_Nazwa from ISP_InternetoweSystemyRezerwacjiPolaczenia with (nolock) where isnull(ISP_CzyZablokowany, 0) = 0 order by ISP_ID");
        }

        /// <summary>
        /// Wagi programowalne (urządzenia programowalne).
        /// </summary>
        public static DataSet ListaWagProgramowalnych(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie, "select UPR_ID, UPR_Nazwa from UPR_UrzadzeniaProgramowalne with (nolock) order by UPR_ID");
        }

        /// <summary>
        /// Niezablokowane trasy dostaw.
        /// </summary>
        public static DataSet ListaTras(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie, "select TRA_ID, TRA_Nazwa from TRA_Trasy with (nolock) where isnull(TRA_CzyZablokowany, 0) = 0 order by TRA_Nr");
        }

        /// <summary>
        /// Numer drukarki fiskalnej wymuszony na tym stanowisku sprzedaży (SSP_NumerWymuszanejDrukarkiFiskalnej); 0, gdy brak.
        /// </summary>
        public static byte NumerDFDlaTegoStanowiska(SqlPolaczenie p_sqlPolaczenie)
        {
            return WalkaZNullami.Byte2Byte(OdczytajWartosc(p_sqlPolaczenie,
                "select SSP_NumerWymuszanejDrukarkiFiskalnej from SSP_StanowiskaSprzedazy with (nolock) where SSP_ID = @p0", Parametry.SSPID));
        }

        /// <summary>
        /// Identyfikator bazy (ZMI_UID), nadawany przy pierwszym odczycie.
        /// </summary>
        public static string PobierzUID(SqlPolaczenie p_sqlPolaczenie)
        {
            return WalkaZNullami.String2String(OdczytajWartosc(p_sqlPolaczenie,
                @"update ZMI_Zmienne with (rowlock) set ZMI_UID = convert(varchar(50), newid()) where isnull(ZMI_UID, '') = ''
                  select top 1 ZMI_UID from ZMI_Zmienne with (nolock)"));
        }

        /// <summary>
        /// Czy rachunki POS lokalu scala się z rachunkami pobytów: lokal ma pokoje hotelowe.
        /// </summary>
        public static bool CzyScalanieRachunkowPOSWHotelu(SqlPolaczenie p_sqlPolaczenie, int p_iLOKID)
        {
            return WalkaZNullami.Int2Int(OdczytajWartosc(p_sqlPolaczenie,
                "select count(*) from ROZ_RodzajeZasobow with (nolock) where ROZ_LOKID = @p0 and ROZ_CzyPokojWHotelu = 1 and ROZ_CzyAktywny = 1", p_iLOKID)) > 0;
        }

        /// <summary>
        /// Czy drukuje się potwierdzenia płatności kartą (są rozkazy ich wydruku w rachunkach).
        /// </summary>
        public static bool CzyDrukujemyPotwierdzeniaKK(SqlPolaczenie p_sqlPolaczenie)
        {
            return WalkaZNullami.Int2Int(OdczytajWartosc(p_sqlPolaczenie,
                "select count(*) from DSU_DokumentySprzedazyUzupelnienie with (nolock) where isnull(DSU_RozkazWydrukuPotwierdzeniaKartyKredytowej, '') <> ''")) > 0;
        }

        /// <summary>
        /// Czy są inne lokale (obiekty) niż ten.
        /// </summary>
        public static bool CzyMamInneLokale(SqlPolaczenie p_sqlPolaczenie)
        {
            return WalkaZNullami.Int2Int(OdczytajWartosc(p_sqlPolaczenie, "select count(*) from LOK_Lokale with (nolock) where LOK_ID <> @p0 and isnull(LOK_CzyZablokowany, 0) = 0", Parametry.LOKID)) > 0;
        }

        /// <summary>
        /// Grupa stanowisk (sala) i domyślny układ sali tego stanowiska sprzedaży: kolumny ssg_id, uks_id.
        /// </summary>
        public static DataSet NumerSaliIUklad(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                @"select SSP_SSGID as ssg_id, (select top 1 UKS_ID from UKS_UkladySali with (nolock) where UKS_SSGID = SSP_SSGID order by UKS_CzyDomyslny desc, UKS_ID) as uks_id
                  from SSP_StanowiskaSprzedazy with (nolock) where SSP_ID = @p0", Parametry.SSPID);
        }
        #endregion

        #region Parametry dodatkowe stanowiska
        /// <summary>
        /// Parametry dodatkowe tego stanowiska (STD_Typ, STD_Wartosc).
        /// </summary>
        public static DataSet PobierzStanowiskaParametry(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie, "select STD_Typ, STD_Wartosc from STD_StanowiskaDodatkoweDane with (nolock) where STD_STAID = @p0 order by STD_Typ", Parametry.STAID);
        }

        /// <summary>
        /// Zapisuje parametr dodatkowy tego stanowiska; false przy błędzie.
        /// </summary>
        public static bool EdytujStanowiskaParametry(SqlPolaczenie p_sqlPolaczenie, int p_iTyp, long p_lWartosc)
        {
            try
            {
                WykonajKomende(p_sqlPolaczenie,
                    @"update STD_StanowiskaDodatkoweDane with (rowlock) set STD_Wartosc = @p2 where STD_STAID = @p0 and STD_Typ = @p1
                      if @@rowcount = 0
                      begin
                          declare @ID bigint
                          exec spPodajIDDlaTabeli 'STD_StanowiskaDodatkoweDane', @ID output
                          insert into STD_StanowiskaDodatkoweDane with (rowlock) (STD_ID, STD_STAID, STD_Typ, STD_Wartosc) values (@ID, @p0, @p1, @p2)
                      end", Parametry.STAID, p_iTyp, p_lWartosc);
                return true;
            }
            catch (SQLDostepException)
            {
                return false;
            }
        }

        /// <summary>
        /// Usuwa parametr dodatkowy tego stanowiska; false przy błędzie.
        /// </summary>
        public static bool UsunStanowiskaParametry(SqlPolaczenie p_sqlPolaczenie, int p_iTyp, long p_lWartosc)
        {
            try
            {
                WykonajKomende(p_sqlPolaczenie, "delete from STD_StanowiskaDodatkoweDane with (rowlock) where STD_STAID = @p0 and STD_Typ = @p1", Parametry.STAID, p_iTyp);
                return true;
            }
            catch (SQLDostepException)
            {
                return false;
            }
        }
        #endregion
    }
}
