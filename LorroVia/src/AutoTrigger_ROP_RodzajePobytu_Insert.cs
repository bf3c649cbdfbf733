/*
 * Returns a description of a SQL Server INSTEAD OF INSERT trigger for ROP_RodzajePobytu, made of a
 * name, a type flag and the full CREATE TRIGGER text, built again on each call. Once created, the
 * trigger replaces every insert into the table. Unless APP_NAME() is one of three exempt names, it
 * checks the whole batch and stops at the first failing check with an error and a rollback. It
 * then copies the rows one at a time through a cursor, gives each a final id, and calls
 * spTZM_ZapiszZmiane for the table at the end.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF INSERT trigger for ROP_RodzajePobytu. It uses the same check, id
    /// assignment and change-logging pattern as the RPC trigger, with a longer column list.
    /// </summary>
    public class AutoTrigger_ROP_RodzajePobytu_Insert
    {
        /// <summary>
        /// Besides the id and foreign key checks, ROP_Nazwa must be non-null, have LEN &gt;= 1 and
        /// be unique against names already in the table. LEN ignores trailing spaces, so a name
        /// made only of spaces counts as empty. Uniqueness is checked only against stored rows, not
        /// between rows in the same batch. The foreign keys checked are ZDI, POS (start and end),
        /// CEN, SWH and ZGZ. Each is only checked when non-null, so null references pass. The
        /// column list in the INSERT and in the SELECT must stay the same length and in the same
        /// order, because values are matched by position. A column missing from both lists is left
        /// at its table default.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Each call builds a new DBStoredObject and sets only _Name, _Typ and _Text on it. Any
            // other members keep whatever the constructor gives them.
            DBStoredObject obj = new DBStoredObject();
            // The name must match the CREATE TRIGGER name inside _Text.
            obj._Name = "AutoTrigger_ROP_RodzajePobytu_Insert";
            // Every trigger builder in this document uses TR, whether its trigger is INSERT,
            // UPDATE or DELETE. Which event fires the trigger, and whether it runs INSTEAD OF or
            // AFTER, is set only in the SQL text below.
            obj._Typ = DBStoredObjectTypes.TR;
            // The ID check compares against stored rows only. For a batch with ROP_ID NULL, 5 and
            // -1, only an existing row 5 stops it. The loop then gives rows 1 and 3 new ids from
            // spPodajIDDlaTabeli and keeps 5 for row 2. The headquarters rule reads the most
            // recently active workstation for this HOST_NAME(). Its activity date, or now if that
            // is null, must be before now plus 11 months, and any past date is. An empty INSERTED
            // passes every check, inserts nothing, and still calls spTZM_ZapiszZmiane.
            obj._Text =  @"
CREATE TRIGGER AutoTrigger_ROP_RodzajePobytu_Insert
ON ROP_RodzajePobytu
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ROP_RodzajePobytu'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ROP_RodzajePobytu'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 1
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i, ROP_RodzajePobytu x WHERE i.ROP_ID = x.ROP_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE i.ROP_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i WHERE LEN(i.ROP_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROP_ID FROM INSERTED i, ROP_RodzajePobytu x WHERE i.ROP_Nazwa = x.ROP_Nazwa)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ROP_ZDIID FROM INSERTED i 
        WHERE ROP_ZDIID IS NOT NULL AND ROP_ZDIID NOT IN (SELECT ZDI_ID FROM ZDI_ZywienieDiety))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZDI_ZywienieDiety.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ROP_POSIDPoczatek FROM INSERTED i 
        WHERE ROP_POSIDPoczatek IS NOT NULL AND ROP_POSIDPoczatek NOT IN (SELECT POS_ID FROM POS_Posilki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem POS_Posilki.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ROP_POSIDKoniec FROM INSERTED i 
        WHERE ROP_POSIDKoniec IS NOT NULL AND ROP_POSIDKoniec NOT IN (SELECT POS_ID FROM POS_Posilki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem POS_Posilki.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ROP_CENID FROM INSERTED i 
        WHERE ROP_CENID IS NOT NULL AND ROP_CENID NOT IN (SELECT CEN_ID FROM CEN_Cenniki))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem CEN_Cenniki.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ROP_SWHID FROM INSERTED i 
        WHERE ROP_SWHID IS NOT NULL AND ROP_SWHID NOT IN (SELECT SWH_ID FROM SWH_SposobyWycenyHotel))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SWH_SposobyWycenyHotel.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.ROP_ZGZID FROM INSERTED i 
        WHERE ROP_ZGZID IS NOT NULL AND ROP_ZGZID NOT IN (SELECT ZGZ_ID FROM ZGZ_ZywienieGrupyZywieniowe))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZGZ_ZywienieGrupyZywieniowe.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END


    SELECT TOP 1 
        @runCzyCentrala = VSSP_CzyCentrala, 
        @runOPRID = STA_OPRIDOstatnioZalogowany, 
        @runSTAID = STA_ID, 
        @runDataAktywnosci = isnull(STA_DataOstatniejAktywnosci, getdate()) 
    FROM dbo.STA_Stanowiska with (NOLOCK) 
        JOIN VSSP_WidokStanowiskSprzedazy WITH (NOLOCK,NOEXPAND) ON STA_SSPID=VSSP_SSPID 
    WHERE STA_NazwaKomputera = HOST_NAME() 
    ORDER BY STA_DataOstatniejAktywnosci desc 

    SELECT TOP 1 
        @runCzyWysylkaDwukierunkowa  = TAM_CzyWysylkaDwukierunkowa 
        ,@runCzyTabelaNieusuwalna  = TAM_CzyTabelaNieusuwalna 
        ,@runCzyWysylacDane  = TAM_CzyWysylacDane
    FROM dbo.TAM_TabeleMetadane 
    WHERE TAM_TabelaNazwa = 'ROP_RodzajePobytu' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #ROP_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, ROP_ID FROM #ROP_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'ROP_RodzajePobytu', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO ROP_RodzajePobytu with (ROWLOCK) (
       ROP_ID, 
       ROP_Nazwa, 
       ROP_ZDIID, 
       ROP_CzyZywienieOdDrugiegoDnia, 
       ROP_POSIDPoczatek, 
       ROP_POSIDKoniec, 
       ROP_CzyOrganizatorPlaciZaNocleg, 
       ROP_CzyOrganizatorPlaciZaZywienie, 
       ROP_CzyOrganizatorPlaciZaUslugiDodatkoweWPakiecie, 
       ROP_CzyOrganizatorPlaciZaTelefony, 
       ROP_CzyOrganizatorPlaciZaGastronomie, 
       ROP_CzyOrganizatorPlaciZaUslugiDodatkowePonadPakiet, 
       ROP_CzyOrganizatorPlaciZaOplKlimatyczna, 
       ROP_CzyOrganizatorPlaciZaInneZakupy, 
       ROP_CzyOrganizatorPlaciZaRachunkiSPA, 
       ROP_CzyOdraczacRachunkiZaNocleg, 
       ROP_CzyOdraczacRachunkiZaZywienie, 
       ROP_CzyOdraczacRachunkiZaUslugiDodatkoweWPakiecie, 
       ROP_CzyOdraczacRachunkiZaUslugiDodatkowePonadPakiet, 
       ROP_CzyOdraczacRachunkiZaGastronomie, 
       ROP_CzyOdraczacRachunkiZaTelefony, 
       ROP_CzyOdraczacRachunkiZaOplKlimatyczna, 
       ROP_CzyOdraczacRachunkiInneZakupy, 
       ROP_CzyOdraczacRachunkiSPA, 
       ROP_CzyOdraczacRachunkiZaliczki, 
       ROP_CzyDomyslny, 
       ROP_CENID, 
       ROP_ObowiazujeOdDnia, 
       ROP_ObowiazujeDoDnia, 
       ROP_IloscDniPobytu, 
       ROP_SWHID, 
       ROP_Cena, 
       ROP_ZGZID, 
       ROP_NazwaScalonaNocleg, 
       ROP_ScalonaStawkaVATNocleg, 
       ROP_WyliczenieCenScaloneNocleg, 
       ROP_NazwaScalonaWyzywienie, 
       ROP_ScalonaStawkaVATWyzywienie, 
       ROP_WyliczenieCenScaloneWyzywienie, 
       ROP_NazwaScalonaRozmowyTelefoniczne, 
       ROP_ScalonaStawkaVATRozmowyTelefoniczne, 
       ROP_WyliczenieCenScaloneRozmowyTelefoniczne, 
       ROP_NazwaScalonaUslugiDodatkowe, 
       ROP_ScalonaStawkaVATUslugiDodatkowe, 
       ROP_WyliczenieCenScaloneUslugiDodatkowe, 
       ROP_NazwaScalonaInneZakupy, 
       ROP_ScalonaStawkaVATInneZakupy, 
       ROP_WyliczenieCenScaloneInneZakupy, 
       ROP_NazwaScalonaSPA, 
       ROP_ScalonaStawkaVATSPA, 
       ROP_WyliczenieCenScaloneSPA, 
       ROP_NazwaScalonaOplKlim, 
       ROP_ScalonaStawkaVATOplKlim, 
       ROP_WyliczenieCenScaloneOplKlim, 
       ROP_CzyScalanieNoclegWedlugGosci, 
       ROP_CzyScalanieRozmowWedlugGosci, 
       ROP_CzyScalanieWyzywienieWedlugGosci, 
       ROP_CzyScalanieUslugDodatkowychWedlugGosci, 
       ROP_CzyScalanieZakupowWedlugGosci, 
       ROP_CzyScalanieSPAWedlugGosci, 
       ROP_CzyScalanieOplKlimWedlugGosci, 
       ROP_CoIleDniSprzatanie, 
       ROP_CzyDostepneOnline, 
       ROP_Kolor, 
       ROP_CzyPobytNaMiejsca, 
       ROP_CzyZablokowany, 
       ROP_RestrykcjeLimitow, 
       ROP_NazwaScalonaWgVAT, 
       ROP_CzyScalanieWgVATWedlugGosci, 
       ROP_KwotaZaliczki, 
       ROP_ProcentZaliczki, 
       ROP_CzyBlokowacNaliczanieOplatyKlimatycznej, 
       ROP_WysylanieObciazenNaPokoj, 
       ROP_LimitObciazen, 
       ROP_OdliczajWarotscWyzywieniaOdCenyPobytu ) 
    SELECT
       @ustalony_id, 
       ROP_Nazwa, 
       ROP_ZDIID, 
       ROP_CzyZywienieOdDrugiegoDnia, 
       ROP_POSIDPoczatek, 
       ROP_POSIDKoniec, 
       ROP_CzyOrganizatorPlaciZaNocleg, 
       ROP_CzyOrganizatorPlaciZaZywienie, 
       ROP_CzyOrganizatorPlaciZaUslugiDodatkoweWPakiecie, 
       ROP_CzyOrganizatorPlaciZaTelefony, 
       ROP_CzyOrganizatorPlaciZaGastronomie, 
       ROP_CzyOrganizatorPlaciZaUslugiDodatkowePonadPakiet, 
       ROP_CzyOrganizatorPlaciZaOplKlimatyczna, 
       ROP_CzyOrganizatorPlaciZaInneZakupy, 
       ROP_CzyOrganizatorPlaciZaRachunkiSPA, 
       ROP_CzyOdraczacRachunkiZaNocleg, 
       ROP_CzyOdraczacRachunkiZaZywienie, 
       ROP_CzyOdraczacRachunkiZaUslugiDodatkoweWPakiecie, 
       ROP_CzyOdraczacRachunkiZaUslugiDodatkowePonadPakiet, 
       ROP_CzyOdraczacRachunkiZaGastronomie, 
       ROP_CzyOdraczacRachunkiZaTelefony, 
       ROP_CzyOdraczacRachunkiZaOplKlimatyczna, 
       ROP_CzyOdraczacRachunkiInneZakupy, 
       ROP_CzyOdraczacRachunkiSPA, 
       ROP_CzyOdraczacRachunkiZaliczki, 
       ROP_CzyDomyslny, 
       ROP_CENID, 
       ROP_ObowiazujeOdDnia, 
       ROP_ObowiazujeDoDnia, 
       ROP_IloscDniPobytu, 
       ROP_SWHID, 
       ROP_Cena, 
       ROP_ZGZID, 
       ROP_NazwaScalonaNocleg, 
       ROP_ScalonaStawkaVATNocleg, 
       ROP_WyliczenieCenScaloneNocleg, 
       ROP_NazwaScalonaWyzywienie, 
       ROP_ScalonaStawkaVATWyzywienie, 
       ROP_WyliczenieCenScaloneWyzywienie, 
       ROP_NazwaScalonaRozmowyTelefoniczne, 
       ROP_ScalonaStawkaVATRozmowyTelefoniczne, 
       ROP_WyliczenieCenScaloneRozmowyTelefoniczne, 
       ROP_NazwaScalonaUslugiDodatkowe, 
       ROP_ScalonaStawkaVATUslugiDodatkowe, 
       ROP_WyliczenieCenScaloneUslugiDodatkowe, 
       ROP_NazwaScalonaInneZakupy, 
       ROP_ScalonaStawkaVATInneZakupy, 
       ROP_WyliczenieCenScaloneInneZakupy, 
       ROP_NazwaScalonaSPA, 
       ROP_ScalonaStawkaVATSPA, 
       ROP_WyliczenieCenScaloneSPA, 
       ROP_NazwaScalonaOplKlim, 
       ROP_ScalonaStawkaVATOplKlim, 
       ROP_WyliczenieCenScaloneOplKlim, 
       ROP_CzyScalanieNoclegWedlugGosci, 
       ROP_CzyScalanieRozmowWedlugGosci, 
       ROP_CzyScalanieWyzywienieWedlugGosci, 
       ROP_CzyScalanieUslugDodatkowychWedlugGosci, 
       ROP_CzyScalanieZakupowWedlugGosci, 
       ROP_CzyScalanieSPAWedlugGosci, 
       ROP_CzyScalanieOplKlimWedlugGosci, 
       ROP_CoIleDniSprzatanie, 
       ROP_CzyDostepneOnline, 
       ROP_Kolor, 
       ROP_CzyPobytNaMiejsca, 
       ROP_CzyZablokowany, 
       ROP_RestrykcjeLimitow, 
       ROP_NazwaScalonaWgVAT, 
       ROP_CzyScalanieWgVATWedlugGosci, 
       ROP_KwotaZaliczki, 
       ROP_ProcentZaliczki, 
       ROP_CzyBlokowacNaliczanieOplatyKlimatycznej, 
       ROP_WysylanieObciazenNaPokoj, 
       ROP_LimitObciazen, 
       ROP_OdliczajWarotscWyzywieniaOdCenyPobytu 
    FROM #ROP_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'ROP_RodzajePobytu'

END
";
            // The SQL is returned as plain text and is never parsed or run here. A mistake in it,
            // such as INSERT and SELECT column lists that no longer line up, only shows up when
            // the text is run against a database.
            return obj;
        }
    }
}
