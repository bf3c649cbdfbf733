/*
 * Produces the stored descriptor of a SQL Server trigger that takes over every update of
 * SCK_SchematyDekretacjiKontaKsiegowe. Unless APP_NAME() is one of the three names listed in the
 * SQL, the trigger first raises an error and rolls back on any of these: a key change, a NULL in
 * SCK_KontoKsiegowe, SCK_CzyStronaWinien or SCK_CzyStronaMa, or a changed reference with no
 * matching row in its lookup table. It then loads the station flags for HOST_NAME() and the
 * table's row in TAM_TabeleMetadane. Next it walks INSERTED with a cursor, may refuse a row whose
 * tracked columns changed, and writes each row itself. Last it runs dbo.spTZM_ZapiszZmiane with
 * the table name.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the definition of an INSTEAD OF UPDATE trigger on
    /// SCK_SchematyDekretacjiKontaKsiegowe. Because it replaces the update, the table only changes
    /// through the per-row UPDATE at the end of the trigger body, so removing that loop would
    /// silently discard every edit.
    /// </summary>
    public class AutoTrigger_SCK_SchematyDekretacjiKontaKsiegowe_Update
    {
        /// <summary>
        /// Returns a descriptor holding only the name, the object type and the SQL text. Nothing
        /// here runs against the database, so the name in _Name must stay equal to the name in the
        /// CREATE TRIGGER statement.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // Only _Name, _Typ and _Text are assigned below; any other member of the descriptor
            // keeps whatever its constructor sets.
            DBStoredObject storedObject = new DBStoredObject();
            // Must match the trigger name inside _Text, or the object is tracked under one name
            // and created under another.
            storedObject._Name = "AutoTrigger_SCK_SchematyDekretacjiKontaKsiegowe_Update";
            // TR marks the object as a trigger, as in the two delete-logging builders above, and
            // has to agree with the CREATE TRIGGER statement held in _Text.
            storedObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Defaults hold when lookups find nothing: with no STA_Stanowiska row for HOST_NAME(),
            // @runCzyCentrala stays 1 and no row is refused. For the listed apps, validation,
            // lookups and comparisons are skipped and rows are written unchecked. The NULL-aware
            // tests count NULL to 5 as a change, and the change flag, once 1, stays 1 for later
            // rows. A row is refused only when the centrala, two-way and non-deletable flags are
            // 0, the send flag is 1 and the activity date is before now plus 11 months. The final
            // WHERE uses the DELETED key when exactly one row was updated, else the new @SCK_ID.
            storedObject._Text = @"
CREATE TRIGGER AutoTrigger_SCK_SchematyDekretacjiKontaKsiegowe_Update
ON SCK_SchematyDekretacjiKontaKsiegowe
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SCK_SchematyDekretacjiKontaKsiegowe'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SCK_SchematyDekretacjiKontaKsiegowe'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime  
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 0
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF UPDATE (SCK_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SCK_ID FROM INSERTED i WHERE i.SCK_KontoKsiegowe IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SCK_ID FROM INSERTED i WHERE i.SCK_CzyStronaWinien IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Strona Winien do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SCK_ID FROM INSERTED i WHERE i.SCK_CzyStronaMa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola StronaMa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (SCK_LOKID)
    BEGIN
        IF EXISTS(SELECT i.SCK_LOKID FROM INSERTED i 
            WHERE SCK_LOKID IS NOT NULL AND SCK_LOKID NOT IN (SELECT LOK_ID FROM LOK_Lokale))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LOK_Lokale.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SCK_DORID)
    BEGIN
        IF EXISTS(SELECT i.SCK_DORID FROM INSERTED i 
            WHERE SCK_DORID IS NOT NULL AND SCK_DORID NOT IN (SELECT DOR_ID FROM DOR_DokumentyRodzaje))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem DOR_DokumentyRodzaje.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SCK_KATID)
    BEGIN
        IF EXISTS(SELECT i.SCK_KATID FROM INSERTED i 
            WHERE SCK_KATID IS NOT NULL AND SCK_KATID NOT IN (SELECT KAT_ID FROM KAT_Kategorie))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KAT_Kategorie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SCK_MAGID)
    BEGIN
        IF EXISTS(SELECT i.SCK_MAGID FROM INSERTED i 
            WHERE SCK_MAGID IS NOT NULL AND SCK_MAGID NOT IN (SELECT MAG_ID FROM MAG_Magazyny))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem MAG_Magazyny.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SCK_KONID)
    BEGIN
        IF EXISTS(SELECT i.SCK_KONID FROM INSERTED i 
            WHERE SCK_KONID IS NOT NULL AND SCK_KONID NOT IN (SELECT KON_ID FROM KON_Kontrahenci))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KON_Kontrahenci.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SCK_SSPID)
    BEGIN
        IF EXISTS(SELECT i.SCK_SSPID FROM INSERTED i 
            WHERE SCK_SSPID IS NOT NULL AND SCK_SSPID NOT IN (SELECT SSP_ID FROM SSP_StanowiskaSprzedazy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSP_StanowiskaSprzedazy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SCK_VATID)
    BEGIN
        IF EXISTS(SELECT i.SCK_VATID FROM INSERTED i 
            WHERE SCK_VATID IS NOT NULL AND SCK_VATID NOT IN (SELECT VAT_ID FROM VAT_VAT))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem VAT_VAT.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SCK_FPLID)
    BEGIN
        IF EXISTS(SELECT i.SCK_FPLID FROM INSERTED i 
            WHERE SCK_FPLID IS NOT NULL AND SCK_FPLID NOT IN (SELECT FPL_ID FROM FPL_FormyPlatnosci))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FPL_FormyPlatnosci.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SCK_DOGID)
    BEGIN
        IF EXISTS(SELECT i.SCK_DOGID FROM INSERTED i 
            WHERE SCK_DOGID IS NOT NULL AND SCK_DOGID NOT IN (SELECT DOG_ID FROM DOG_DokumentyGrupy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem DOG_DokumentyGrupy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SCK_ZGZID)
    BEGIN
        IF EXISTS(SELECT i.SCK_ZGZID FROM INSERTED i 
            WHERE SCK_ZGZID IS NOT NULL AND SCK_ZGZID NOT IN (SELECT ZGZ_ID FROM ZGZ_ZywienieGrupyZywieniowe))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZGZ_ZywienieGrupyZywieniowe.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SCK_ZDIID)
    BEGIN
        IF EXISTS(SELECT i.SCK_ZDIID FROM INSERTED i 
            WHERE SCK_ZDIID IS NOT NULL AND SCK_ZDIID NOT IN (SELECT ZDI_ID FROM ZDI_ZywienieDiety))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZDI_ZywienieDiety.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SCK_OPRID)
    BEGIN
        IF EXISTS(SELECT i.SCK_OPRID FROM INSERTED i 
            WHERE SCK_OPRID IS NOT NULL AND SCK_OPRID NOT IN (SELECT OPR_ID FROM OPR_Operatorzy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OPR_Operatorzy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SCK_MAGIDPrzyjecia)
    BEGIN
        IF EXISTS(SELECT i.SCK_MAGIDPrzyjecia FROM INSERTED i 
            WHERE SCK_MAGIDPrzyjecia IS NOT NULL AND SCK_MAGIDPrzyjecia NOT IN (SELECT MAG_ID FROM MAG_Magazyny))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem MAG_Magazyny.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SCK_KOGID)
    BEGIN
        IF EXISTS(SELECT i.SCK_KOGID FROM INSERTED i 
            WHERE SCK_KOGID IS NOT NULL AND SCK_KOGID NOT IN (SELECT KOG_ID FROM KOG_KontrahenciGrupy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KOG_KontrahenciGrupy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SCK_TWKID)
    BEGIN
        IF EXISTS(SELECT i.SCK_TWKID FROM INSERTED i 
            WHERE SCK_TWKID IS NOT NULL AND SCK_TWKID NOT IN (SELECT TWK_ID FROM TWK_TypyWartosciKsiegowych))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem TWK_TypyWartosciKsiegowych.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SCK_WALID)
    BEGIN
        IF EXISTS(SELECT i.SCK_WALID FROM INSERTED i 
            WHERE SCK_WALID IS NOT NULL AND SCK_WALID NOT IN (SELECT WAL_ID FROM WAL_Waluty))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem WAL_Waluty.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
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
    FROM dbo.TAM_TabeleMetadane with (NOLOCK)
    WHERE TAM_TabelaNazwa = 'SCK_SchematyDekretacjiKontaKsiegowe' 

END 

DECLARE 
    @SCK_ID int, 
    @SCK_LOKID int, 
    @SCK_DORID tinyint, 
    @SCK_KATID int, 
    @SCK_MAGID int, 
    @SCK_KONID int, 
    @SCK_SSPID int, 
    @SCK_VATID int, 
    @SCK_FPLID tinyint, 
    @SCK_DOGID smallint, 
    @SCK_ZGZID int, 
    @SCK_ZDIID smallint, 
    @SCK_OPRID int, 
    @SCK_MAGIDPrzyjecia int, 
    @SCK_Miesiac tinyint, 
    @SCK_KontoKsiegowe varchar(50), 
    @SCK_CzyStronaWinien bit, 
    @SCK_CzyStronaMa bit, 
    @SCK_KOGID int, 
    @SCK_TWKID tinyint, 
    @SCK_WALID tinyint 

DECLARE 
    @SCK_ID_old int, 
    @SCK_LOKID_old int, 
    @SCK_DORID_old tinyint, 
    @SCK_KATID_old int, 
    @SCK_MAGID_old int, 
    @SCK_KONID_old int, 
    @SCK_SSPID_old int, 
    @SCK_VATID_old int, 
    @SCK_FPLID_old tinyint, 
    @SCK_DOGID_old smallint, 
    @SCK_ZGZID_old int, 
    @SCK_ZDIID_old smallint, 
    @SCK_OPRID_old int, 
    @SCK_MAGIDPrzyjecia_old int, 
    @SCK_Miesiac_old tinyint, 
    @SCK_KontoKsiegowe_old varchar(50), 
    @SCK_CzyStronaWinien_old bit, 
    @SCK_CzyStronaMa_old bit, 
    @SCK_KOGID_old int, 
    @SCK_TWKID_old tinyint, 
    @SCK_WALID_old tinyint 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    SCK_ID, 
    SCK_LOKID, 
    SCK_DORID, 
    SCK_KATID, 
    SCK_MAGID, 
    SCK_KONID, 
    SCK_SSPID, 
    SCK_VATID, 
    SCK_FPLID, 
    SCK_DOGID, 
    SCK_ZGZID, 
    SCK_ZDIID, 
    SCK_OPRID, 
    SCK_MAGIDPrzyjecia, 
    SCK_Miesiac, 
    SCK_KontoKsiegowe, 
    SCK_CzyStronaWinien, 
    SCK_CzyStronaMa, 
    SCK_KOGID, 
    SCK_TWKID, 
    SCK_WALID FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @SCK_ID, 
       @SCK_LOKID, 
       @SCK_DORID, 
       @SCK_KATID, 
       @SCK_MAGID, 
       @SCK_KONID, 
       @SCK_SSPID, 
       @SCK_VATID, 
       @SCK_FPLID, 
       @SCK_DOGID, 
       @SCK_ZGZID, 
       @SCK_ZDIID, 
       @SCK_OPRID, 
       @SCK_MAGIDPrzyjecia, 
       @SCK_Miesiac, 
       @SCK_KontoKsiegowe, 
       @SCK_CzyStronaWinien, 
       @SCK_CzyStronaMa, 
       @SCK_KOGID, 
       @SCK_TWKID, 
       @SCK_WALID 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @SCK_ID_old = SCK_ID , 
            @SCK_LOKID_old = SCK_LOKID , 
            @SCK_DORID_old = SCK_DORID , 
            @SCK_KATID_old = SCK_KATID , 
            @SCK_MAGID_old = SCK_MAGID , 
            @SCK_KONID_old = SCK_KONID , 
            @SCK_SSPID_old = SCK_SSPID , 
            @SCK_VATID_old = SCK_VATID , 
            @SCK_FPLID_old = SCK_FPLID , 
            @SCK_DOGID_old = SCK_DOGID , 
            @SCK_ZGZID_old = SCK_ZGZID , 
            @SCK_ZDIID_old = SCK_ZDIID , 
            @SCK_OPRID_old = SCK_OPRID , 
            @SCK_MAGIDPrzyjecia_old = SCK_MAGIDPrzyjecia , 
            @SCK_Miesiac_old = SCK_Miesiac , 
            @SCK_KontoKsiegowe_old = SCK_KontoKsiegowe , 
            @SCK_CzyStronaWinien_old = SCK_CzyStronaWinien , 
            @SCK_CzyStronaMa_old = SCK_CzyStronaMa , 
            @SCK_KOGID_old = SCK_KOGID , 
            @SCK_TWKID_old = SCK_TWKID , 
            @SCK_WALID_old = SCK_WALID  
        FROM SCK_SchematyDekretacjiKontaKsiegowe
        WHERE SCK_ID = @SCK_ID

        if (
            @SCK_ID <> @SCK_ID_old or 
            (@SCK_LOKID <> @SCK_LOKID_old or (@SCK_LOKID is null and @SCK_LOKID_old is not null) or (@SCK_LOKID is not null and @SCK_LOKID_old is null)) or 
            (@SCK_DORID <> @SCK_DORID_old or (@SCK_DORID is null and @SCK_DORID_old is not null) or (@SCK_DORID is not null and @SCK_DORID_old is null)) or 
            (@SCK_KATID <> @SCK_KATID_old or (@SCK_KATID is null and @SCK_KATID_old is not null) or (@SCK_KATID is not null and @SCK_KATID_old is null)) or 
            (@SCK_MAGID <> @SCK_MAGID_old or (@SCK_MAGID is null and @SCK_MAGID_old is not null) or (@SCK_MAGID is not null and @SCK_MAGID_old is null)) or 
            (@SCK_KONID <> @SCK_KONID_old or (@SCK_KONID is null and @SCK_KONID_old is not null) or (@SCK_KONID is not null and @SCK_KONID_old is null)) or 
            (@SCK_SSPID <> @SCK_SSPID_old or (@SCK_SSPID is null and @SCK_SSPID_old is not null) or (@SCK_SSPID is not null and @SCK_SSPID_old is null)) or 
            (@SCK_VATID <> @SCK_VATID_old or (@SCK_VATID is null and @SCK_VATID_old is not null) or (@SCK_VATID is not null and @SCK_VATID_old is null)) or 
            (@SCK_FPLID <> @SCK_FPLID_old or (@SCK_FPLID is null and @SCK_FPLID_old is not null) or (@SCK_FPLID is not null and @SCK_FPLID_old is null)) or 
            (@SCK_DOGID <> @SCK_DOGID_old or (@SCK_DOGID is null and @SCK_DOGID_old is not null) or (@SCK_DOGID is not null and @SCK_DOGID_old is null)) or 
            (@SCK_ZGZID <> @SCK_ZGZID_old or (@SCK_ZGZID is null and @SCK_ZGZID_old is not null) or (@SCK_ZGZID is not null and @SCK_ZGZID_old is null)) or 
            (@SCK_ZDIID <> @SCK_ZDIID_old or (@SCK_ZDIID is null and @SCK_ZDIID_old is not null) or (@SCK_ZDIID is not null and @SCK_ZDIID_old is null)) or 
            (@SCK_OPRID <> @SCK_OPRID_old or (@SCK_OPRID is null and @SCK_OPRID_old is not null) or (@SCK_OPRID is not null and @SCK_OPRID_old is null)) or 
            (@SCK_MAGIDPrzyjecia <> @SCK_MAGIDPrzyjecia_old or (@SCK_MAGIDPrzyjecia is null and @SCK_MAGIDPrzyjecia_old is not null) or (@SCK_MAGIDPrzyjecia is not null and @SCK_MAGIDPrzyjecia_old is null)) or 
            (@SCK_Miesiac <> @SCK_Miesiac_old or (@SCK_Miesiac is null and @SCK_Miesiac_old is not null) or (@SCK_Miesiac is not null and @SCK_Miesiac_old is null)) or 
            @SCK_KontoKsiegowe <> @SCK_KontoKsiegowe_old or 
            @SCK_CzyStronaWinien <> @SCK_CzyStronaWinien_old or 
            @SCK_CzyStronaMa <> @SCK_CzyStronaMa_old or 
            (@SCK_KOGID <> @SCK_KOGID_old or (@SCK_KOGID is null and @SCK_KOGID_old is not null) or (@SCK_KOGID is not null and @SCK_KOGID_old is null)) or 
            (@SCK_TWKID <> @SCK_TWKID_old or (@SCK_TWKID is null and @SCK_TWKID_old is not null) or (@SCK_TWKID is not null and @SCK_TWKID_old is null)) or 
            (@SCK_WALID <> @SCK_WALID_old or (@SCK_WALID is null and @SCK_WALID_old is not null) or (@SCK_WALID is not null and @SCK_WALID_old is null)) 
        )
        BEGIN 
            set @runCzyBylaZmianaIstotnychPol = 1 
        END 

        if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1  and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
        BEGIN 
            SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END 
    END
    UPDATE SCK_SchematyDekretacjiKontaKsiegowe with (ROWLOCK) SET 
       SCK_ID = @SCK_ID, 
       SCK_LOKID = @SCK_LOKID, 
       SCK_DORID = @SCK_DORID, 
       SCK_KATID = @SCK_KATID, 
       SCK_MAGID = @SCK_MAGID, 
       SCK_KONID = @SCK_KONID, 
       SCK_SSPID = @SCK_SSPID, 
       SCK_VATID = @SCK_VATID, 
       SCK_FPLID = @SCK_FPLID, 
       SCK_DOGID = @SCK_DOGID, 
       SCK_ZGZID = @SCK_ZGZID, 
       SCK_ZDIID = @SCK_ZDIID, 
       SCK_OPRID = @SCK_OPRID, 
       SCK_MAGIDPrzyjecia = @SCK_MAGIDPrzyjecia, 
       SCK_Miesiac = @SCK_Miesiac, 
       SCK_KontoKsiegowe = @SCK_KontoKsiegowe, 
       SCK_CzyStronaWinien = @SCK_CzyStronaWinien, 
       SCK_CzyStronaMa = @SCK_CzyStronaMa, 
       SCK_KOGID = @SCK_KOGID, 
       SCK_TWKID = @SCK_TWKID, 
       SCK_WALID = @SCK_WALID 
    WHERE SCK_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT SCK_ID FROM DELETED) ELSE @SCK_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'SCK_SchematyDekretacjiKontaKsiegowe'

END
";
            // The caller owns the returned descriptor, and each call builds a new one.
            return storedObject;
        }
    }
}
