/*
 * Builds a descriptor whose text is an INSTEAD OF UPDATE trigger for
 * WAR_WartosciRaportuManagerskiego. Sessions whose APP_NAME() is not in the three-name list first
 * pass set-based checks over INSERTED: the key is unchanged, required fields are present and
 * non-empty, the short code and name are unique, and referenced IDs exist. Those sessions then
 * read the workstation and table metadata flags. A cursor then walks INSERTED row by row, compares
 * each row with the stored one, may refuse the change, writes the row itself and logs it.
 * spTZM_ZapiszZmiane is called once at the end for every session.
 */
using System.Linq;
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// The class name, the _Name value and the name after CREATE TRIGGER are the same string, so
    /// renaming one means renaming all three.
    /// </summary>
    public class AutoTrigger_WAR_WartosciRaportuManagerskiego_Update
    {
        /// <summary>
        /// Each call returns a new DBStoredObject. The trigger text is a fixed verbatim string with
        /// no values substituted, and nothing is shared between calls.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject so = new DBStoredObject();
            so._Name = "AutoTrigger_WAR_WartosciRaportuManagerskiego_Update";
            // _Typ is TR, which matches the CREATE TRIGGER statement carried in _Text.
            so._Typ = DBStoredObjectTypes.TR;
            // The trigger runs INSTEAD OF UPDATE, so the caller's statement never touches the
            // table. Rows change only through the UPDATE inside the cursor loop, and without it
            // every edit would be discarded. SQL Server does not re-fire an INSTEAD OF trigger for
            // the update it issues on its own table, so that inner UPDATE does not recurse.
            so._Text = 
@"
CREATE TRIGGER AutoTrigger_WAR_WartosciRaportuManagerskiego_Update
ON WAR_WartosciRaportuManagerskiego
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'WAR_WartosciRaportuManagerskiego'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'WAR_WartosciRaportuManagerskiego'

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
    IF UPDATE (WAR_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.WAR_ID FROM INSERTED i WHERE i.WAR_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Skrót do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (WAR_Skrot)
    BEGIN
        IF EXISTS (SELECT i.WAR_ID from inserted i where len(i.WAR_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.WAR_ID FROM INSERTED i, WAR_WartosciRaportuManagerskiego x WHERE i.WAR_Skrot = x.WAR_Skrot and i.WAR_ID <> x.WAR_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.WAR_ID FROM INSERTED i WHERE i.WAR_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (WAR_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.WAR_ID FROM INSERTED i WHERE LEN(i.WAR_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.WAR_ID FROM INSERTED i, WAR_WartosciRaportuManagerskiego x WHERE i.WAR_Nazwa = x.WAR_Nazwa and i.WAR_ID <> x.WAR_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.WAR_ID FROM INSERTED i WHERE i.WAR_TWKID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Typ wartości do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.WAR_ID FROM INSERTED i WHERE i.WAR_CzySzczegoly IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy szczegółowe dane ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.WAR_ID FROM INSERTED i WHERE i.WAR_StalyMnoznik IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Stały mnożnik do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.WAR_ID FROM INSERTED i WHERE i.WAR_StalyWspolczynnikDodawany IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Stała wartość dodawana do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (WAR_DORID)
    BEGIN
        IF EXISTS(SELECT i.WAR_DORID FROM INSERTED i 
            WHERE WAR_DORID IS NOT NULL AND WAR_DORID NOT IN (SELECT DOR_ID FROM DOR_DokumentyRodzaje))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem DOR_DokumentyRodzaje.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (WAR_KONID)
    BEGIN
        IF EXISTS(SELECT i.WAR_KONID FROM INSERTED i 
            WHERE WAR_KONID IS NOT NULL AND WAR_KONID NOT IN (SELECT KON_ID FROM KON_Kontrahenci))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KON_Kontrahenci.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (WAR_TWKID)
    BEGIN
        IF EXISTS(SELECT i.WAR_TWKID FROM INSERTED i 
            WHERE WAR_TWKID IS NOT NULL AND WAR_TWKID NOT IN (SELECT TWK_ID FROM TWK_TypyWartosciKsiegowych))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem TWK_TypyWartosciKsiegowych.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (WAR_LOKID)
    BEGIN
        IF EXISTS(SELECT i.WAR_LOKID FROM INSERTED i 
            WHERE WAR_LOKID IS NOT NULL AND WAR_LOKID NOT IN (SELECT LOK_ID FROM LOK_Lokale))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LOK_Lokale.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (WAR_MAGID)
    BEGIN
        IF EXISTS(SELECT i.WAR_MAGID FROM INSERTED i 
            WHERE WAR_MAGID IS NOT NULL AND WAR_MAGID NOT IN (SELECT MAG_ID FROM MAG_Magazyny))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem MAG_Magazyny.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (WAR_SSPID)
    BEGIN
        IF EXISTS(SELECT i.WAR_SSPID FROM INSERTED i 
            WHERE WAR_SSPID IS NOT NULL AND WAR_SSPID NOT IN (SELECT SSP_ID FROM SSP_StanowiskaSprzedazy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSP_StanowiskaSprzedazy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (WAR_KATID)
    BEGIN
        IF EXISTS(SELECT i.WAR_KATID FROM INSERTED i 
            WHERE WAR_KATID IS NOT NULL AND WAR_KATID NOT IN (SELECT KAT_ID FROM KAT_Kategorie))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KAT_Kategorie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (WAR_ARTID)
    BEGIN
        IF EXISTS(SELECT i.WAR_ARTID FROM INSERTED i 
            WHERE WAR_ARTID IS NOT NULL AND WAR_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (WAR_ZGZID)
    BEGIN
        IF EXISTS(SELECT i.WAR_ZGZID FROM INSERTED i 
            WHERE WAR_ZGZID IS NOT NULL AND WAR_ZGZID NOT IN (SELECT ZGZ_ID FROM ZGZ_ZywienieGrupyZywieniowe))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZGZ_ZywienieGrupyZywieniowe.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (WAR_POSID)
    BEGIN
        IF EXISTS(SELECT i.WAR_POSID FROM INSERTED i 
            WHERE WAR_POSID IS NOT NULL AND WAR_POSID NOT IN (SELECT POS_ID FROM POS_Posilki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem POS_Posilki.'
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
    WHERE TAM_TabelaNazwa = 'WAR_WartosciRaportuManagerskiego' 

END 

DECLARE 
    @WAR_ID int, 
    @WAR_Skrot nchar(10), 
    @WAR_Nazwa varchar(50), 
    @WAR_DORID tinyint, 
    @WAR_KONID int, 
    @WAR_TWKID tinyint, 
    @WAR_LOKID int, 
    @WAR_MAGID int, 
    @WAR_SSPID int, 
    @WAR_KATID int, 
    @WAR_ARTID int, 
    @WAR_ZGZID int, 
    @WAR_POSID tinyint, 
    @WAR_CzySzczegoly bit, 
    @WAR_StalyMnoznik decimal(19, 6), 
    @WAR_StalyWspolczynnikDodawany decimal(19, 6) 

DECLARE 
    @WAR_ID_old int, 
    @WAR_Skrot_old nchar(10), 
    @WAR_Nazwa_old varchar(50), 
    @WAR_DORID_old tinyint, 
    @WAR_KONID_old int, 
    @WAR_TWKID_old tinyint, 
    @WAR_LOKID_old int, 
    @WAR_MAGID_old int, 
    @WAR_SSPID_old int, 
    @WAR_KATID_old int, 
    @WAR_ARTID_old int, 
    @WAR_ZGZID_old int, 
    @WAR_POSID_old tinyint, 
    @WAR_CzySzczegoly_old bit, 
    @WAR_StalyMnoznik_old decimal(19, 6), 
    @WAR_StalyWspolczynnikDodawany_old decimal(19, 6) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    WAR_ID, 
    WAR_Skrot, 
    WAR_Nazwa, 
    WAR_DORID, 
    WAR_KONID, 
    WAR_TWKID, 
    WAR_LOKID, 
    WAR_MAGID, 
    WAR_SSPID, 
    WAR_KATID, 
    WAR_ARTID, 
    WAR_ZGZID, 
    WAR_POSID, 
    WAR_CzySzczegoly, 
    WAR_StalyMnoznik, 
    WAR_StalyWspolczynnikDodawany FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @WAR_ID, 
       @WAR_Skrot, 
       @WAR_Nazwa, 
       @WAR_DORID, 
       @WAR_KONID, 
       @WAR_TWKID, 
       @WAR_LOKID, 
       @WAR_MAGID, 
       @WAR_SSPID, 
       @WAR_KATID, 
       @WAR_ARTID, 
       @WAR_ZGZID, 
       @WAR_POSID, 
       @WAR_CzySzczegoly, 
       @WAR_StalyMnoznik, 
       @WAR_StalyWspolczynnikDodawany 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @WAR_ID_old = WAR_ID , 
            @WAR_Skrot_old = WAR_Skrot , 
            @WAR_Nazwa_old = WAR_Nazwa , 
            @WAR_DORID_old = WAR_DORID , 
            @WAR_KONID_old = WAR_KONID , 
            @WAR_TWKID_old = WAR_TWKID , 
            @WAR_LOKID_old = WAR_LOKID , 
            @WAR_MAGID_old = WAR_MAGID , 
            @WAR_SSPID_old = WAR_SSPID , 
            @WAR_KATID_old = WAR_KATID , 
            @WAR_ARTID_old = WAR_ARTID , 
            @WAR_ZGZID_old = WAR_ZGZID , 
            @WAR_POSID_old = WAR_POSID , 
            @WAR_CzySzczegoly_old = WAR_CzySzczegoly , 
            @WAR_StalyMnoznik_old = WAR_StalyMnoznik , 
            @WAR_StalyWspolczynnikDodawany_old = WAR_StalyWspolczynnikDodawany  
        FROM WAR_WartosciRaportuManagerskiego
        WHERE WAR_ID = @WAR_ID

        if (
            @WAR_ID <> @WAR_ID_old or 
            @WAR_Skrot <> @WAR_Skrot_old or 
            @WAR_Nazwa <> @WAR_Nazwa_old or 
            (@WAR_DORID <> @WAR_DORID_old or (@WAR_DORID is null and @WAR_DORID_old is not null) or (@WAR_DORID is not null and @WAR_DORID_old is null)) or 
            (@WAR_KONID <> @WAR_KONID_old or (@WAR_KONID is null and @WAR_KONID_old is not null) or (@WAR_KONID is not null and @WAR_KONID_old is null)) or 
            @WAR_TWKID <> @WAR_TWKID_old or 
            (@WAR_LOKID <> @WAR_LOKID_old or (@WAR_LOKID is null and @WAR_LOKID_old is not null) or (@WAR_LOKID is not null and @WAR_LOKID_old is null)) or 
            (@WAR_MAGID <> @WAR_MAGID_old or (@WAR_MAGID is null and @WAR_MAGID_old is not null) or (@WAR_MAGID is not null and @WAR_MAGID_old is null)) or 
            (@WAR_SSPID <> @WAR_SSPID_old or (@WAR_SSPID is null and @WAR_SSPID_old is not null) or (@WAR_SSPID is not null and @WAR_SSPID_old is null)) or 
            (@WAR_KATID <> @WAR_KATID_old or (@WAR_KATID is null and @WAR_KATID_old is not null) or (@WAR_KATID is not null and @WAR_KATID_old is null)) or 
            (@WAR_ARTID <> @WAR_ARTID_old or (@WAR_ARTID is null and @WAR_ARTID_old is not null) or (@WAR_ARTID is not null and @WAR_ARTID_old is null)) or 
            (@WAR_ZGZID <> @WAR_ZGZID_old or (@WAR_ZGZID is null and @WAR_ZGZID_old is not null) or (@WAR_ZGZID is not null and @WAR_ZGZID_old is null)) or 
            (@WAR_POSID <> @WAR_POSID_old or (@WAR_POSID is null and @WAR_POSID_old is not null) or (@WAR_POSID is not null and @WAR_POSID_old is null)) or 
            @WAR_CzySzczegoly <> @WAR_CzySzczegoly_old or 
            @WAR_StalyMnoznik <> @WAR_StalyMnoznik_old or 
            @WAR_StalyWspolczynnikDodawany <> @WAR_StalyWspolczynnikDodawany_old 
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
    UPDATE WAR_WartosciRaportuManagerskiego with (ROWLOCK) SET 
       WAR_ID = @WAR_ID, 
       WAR_Skrot = @WAR_Skrot, 
       WAR_Nazwa = @WAR_Nazwa, 
       WAR_DORID = @WAR_DORID, 
       WAR_KONID = @WAR_KONID, 
       WAR_TWKID = @WAR_TWKID, 
       WAR_LOKID = @WAR_LOKID, 
       WAR_MAGID = @WAR_MAGID, 
       WAR_SSPID = @WAR_SSPID, 
       WAR_KATID = @WAR_KATID, 
       WAR_ARTID = @WAR_ARTID, 
       WAR_ZGZID = @WAR_ZGZID, 
       WAR_POSID = @WAR_POSID, 
       WAR_CzySzczegoly = @WAR_CzySzczegoly, 
       WAR_StalyMnoznik = @WAR_StalyMnoznik, 
       WAR_StalyWspolczynnikDodawany = @WAR_StalyWspolczynnikDodawany 
    WHERE WAR_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT WAR_ID FROM DELETED) ELSE @WAR_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @WAR_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @WAR_ID,
            @LOG_Tabela = 'WAR_WartosciRaportuManagerskiego',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'WAR_WartosciRaportuManagerskiego'

END
";
            // Only the descriptor is returned; the trigger text is not executed here.
            return so;
        }

    }

}
