/*
 * Builds a descriptor whose name, type and text define a SQL Server INSTEAD OF UPDATE trigger on
 * ZGM_ZestawyGrupyModyfikacji; the C# method only fills three fields and returns the object. The
 * SQL runs in three stages. First come set-based checks over INSERTED and lookups of the
 * workstation and table metadata, then a cursor over INSERTED that handles each new row, then one
 * call to dbo.spTZM_ZapiszZmiane with the table name. The first stage fills @run variables that
 * the cursor loop reads, so it must stay first. Connections whose APP_NAME is ZALTARENSerwis,
 * ZALTARENSerwisApp or SQLRemoting skip every check and the log entry but still reach the write
 * and the closing call.
 */
using System.Data.SqlClient;

namespace LorroVia
{
	/// <summary>
	/// Wraps the INSTEAD OF UPDATE trigger for ZGM_ZestawyGrupyModyfikacji, which validates
	/// modifier-group sets, writes rows back one at a time and logs each one.
	/// </summary>
	public class AutoTrigger_ZGM_ZestawyGrupyModyfikacji_Update
	{
        /// <summary>
        /// Returns a fresh descriptor each time it is called.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // In the trigger text the @run flags start at values that let the branch rule pass:
            // head office 1, bidirectional 1, changed 0. Each TOP 1 lookup assigns nothing when no
            // row matches, so a host name missing from STA_Stanowiska, or a table missing from
            // TAM_TabeleMetadane, keeps those defaults. Among several rows for one host, the
            // descending sort picks the latest activity date, and a NULL date becomes GETDATE().
            // The date test holds for any activity before now plus eleven months, so a workstation
            // last active today passes it and only the other flags decide.
            TortaDor.DBStoredObject SO = new TortaDor.DBStoredObject();
            // IF UPDATE(column) is true whenever the column is named in the SET list, even with an
            // unchanged value, so SET ZGM_ID = ZGM_ID is refused too. LEN ignores trailing spaces,
            // so a Skrot or Nazwa made only of spaces has length 0 and is rejected as empty, while
            // 'AB' padded to nchar(10) has LEN 2. Each failed check raises severity 16, rolls back
            // the caller's whole transaction and returns before the cursor opens, so no row of the
            // statement is written. The cursor is LOCAL, so a RETURN inside the loop leaves it to
            // be freed when the trigger ends.
            SO._Name = "AutoTrigger_ZGM_ZestawyGrupyModyfikacji_Update";
            // Inside the loop the old values come from the table itself, which an INSTEAD OF
            // trigger has not yet changed, looked up by the new ID since key changes are refused
            // on that path. @runCzyBylaZmianaIstotnychPol is never cleared, so once one row
            // differs it stays 1 for all later rows. The write's WHERE uses DELETED's ID when the
            // statement touched exactly one row, else the new ID: a single-row service update from
            // ID 5 to 7 matches row 5 and sets it to 7. With an empty INSERTED the first FETCH
            // ends the loop, so nothing is written and only the closing call follows.
            SO._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The cursor loop's UPDATE performs the actual write, so it must stay after the
            // checks. Skrot and Nazwa reject NULL on every update. The non-empty and unique-
            // abbreviation checks run only when Skrot or Nazwa is in the SET list. Uniqueness is
            // tested against existing rows with a different ID, so rewriting a row's own
            // abbreviation passes. Min, Max and the voucher flag must be non-NULL; KATID may be
            // NULL but must otherwise exist in KAT_Kategorie. A change to or from NULL also counts
            // as a change. If Nazwa is NULL, the concatenated log text becomes NULL. Log entries
            // use LOTID 1 and LOPID 1 as in the code, plus the workstation and operator found by
            // HOST_NAME; they are written only for non-service connections.
            SO._Text = @"
CREATE TRIGGER AutoTrigger_ZGM_ZestawyGrupyModyfikacji_Update
ON ZGM_ZestawyGrupyModyfikacji
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZGM_ZestawyGrupyModyfikacji'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZGM_ZestawyGrupyModyfikacji'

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
    IF UPDATE (ZGM_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZGM_ID FROM INSERTED i WHERE i.ZGM_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola skrót do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ZGM_Skrot)
    BEGIN
        IF EXISTS (SELECT i.ZGM_ID from inserted i where len(i.ZGM_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.ZGM_ID FROM INSERTED i, ZGM_ZestawyGrupyModyfikacji x WHERE i.ZGM_Skrot = x.ZGM_Skrot and i.ZGM_ID <> x.ZGM_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.ZGM_ID FROM INSERTED i WHERE i.ZGM_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ZGM_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.ZGM_ID FROM INSERTED i WHERE LEN(i.ZGM_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.ZGM_ID FROM INSERTED i WHERE i.ZGM_MinIloscDoWybrania IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Min do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZGM_ID FROM INSERTED i WHERE i.ZGM_MaxIloscDoWybrania IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Max do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZGM_ID FROM INSERTED i WHERE i.ZGM_CzyBonyDlaZawartosci IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy bony dla zawartości do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ZGM_KATID)
    BEGIN
        IF EXISTS(SELECT i.ZGM_KATID FROM INSERTED i 
            WHERE ZGM_KATID IS NOT NULL AND ZGM_KATID NOT IN (SELECT KAT_ID FROM KAT_Kategorie))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KAT_Kategorie.'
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
    WHERE TAM_TabelaNazwa = 'ZGM_ZestawyGrupyModyfikacji' 

END 

DECLARE 
    @ZGM_ID int, 
    @ZGM_Skrot nchar(10), 
    @ZGM_Nazwa nvarchar(50), 
    @ZGM_KATID int, 
    @ZGM_MinIloscDoWybrania tinyint, 
    @ZGM_MaxIloscDoWybrania tinyint, 
    @ZGM_MinZawartoscDoWybrania decimal(9, 3), 
    @ZGM_MaxZawartoscDoWybrania decimal(9, 3), 
    @ZGM_TolerancjaZawartosci decimal(9, 3), 
    @ZGM_CzyBonyDlaZawartosci bit, 
    @ZGM_Opis nvarchar(1000) 

DECLARE 
    @ZGM_ID_old int, 
    @ZGM_Skrot_old nchar(10), 
    @ZGM_Nazwa_old nvarchar(50), 
    @ZGM_KATID_old int, 
    @ZGM_MinIloscDoWybrania_old tinyint, 
    @ZGM_MaxIloscDoWybrania_old tinyint, 
    @ZGM_MinZawartoscDoWybrania_old decimal(9, 3), 
    @ZGM_MaxZawartoscDoWybrania_old decimal(9, 3), 
    @ZGM_TolerancjaZawartosci_old decimal(9, 3), 
    @ZGM_CzyBonyDlaZawartosci_old bit, 
    @ZGM_Opis_old nvarchar(1000) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    ZGM_ID, 
    ZGM_Skrot, 
    ZGM_Nazwa, 
    ZGM_KATID, 
    ZGM_MinIloscDoWybrania, 
    ZGM_MaxIloscDoWybrania, 
    ZGM_MinZawartoscDoWybrania, 
    ZGM_MaxZawartoscDoWybrania, 
    ZGM_TolerancjaZawartosci, 
    ZGM_CzyBonyDlaZawartosci, 
    ZGM_Opis FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @ZGM_ID, 
       @ZGM_Skrot, 
       @ZGM_Nazwa, 
       @ZGM_KATID, 
       @ZGM_MinIloscDoWybrania, 
       @ZGM_MaxIloscDoWybrania, 
       @ZGM_MinZawartoscDoWybrania, 
       @ZGM_MaxZawartoscDoWybrania, 
       @ZGM_TolerancjaZawartosci, 
       @ZGM_CzyBonyDlaZawartosci, 
       @ZGM_Opis 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @ZGM_ID_old = ZGM_ID , 
            @ZGM_Skrot_old = ZGM_Skrot , 
            @ZGM_Nazwa_old = ZGM_Nazwa , 
            @ZGM_KATID_old = ZGM_KATID , 
            @ZGM_MinIloscDoWybrania_old = ZGM_MinIloscDoWybrania , 
            @ZGM_MaxIloscDoWybrania_old = ZGM_MaxIloscDoWybrania , 
            @ZGM_MinZawartoscDoWybrania_old = ZGM_MinZawartoscDoWybrania , 
            @ZGM_MaxZawartoscDoWybrania_old = ZGM_MaxZawartoscDoWybrania , 
            @ZGM_TolerancjaZawartosci_old = ZGM_TolerancjaZawartosci , 
            @ZGM_CzyBonyDlaZawartosci_old = ZGM_CzyBonyDlaZawartosci , 
            @ZGM_Opis_old = ZGM_Opis  
        FROM ZGM_ZestawyGrupyModyfikacji
        WHERE ZGM_ID = @ZGM_ID

        if (
            @ZGM_ID <> @ZGM_ID_old or 
            @ZGM_Skrot <> @ZGM_Skrot_old or 
            @ZGM_Nazwa <> @ZGM_Nazwa_old or 
            (@ZGM_KATID <> @ZGM_KATID_old or (@ZGM_KATID is null and @ZGM_KATID_old is not null) or (@ZGM_KATID is not null and @ZGM_KATID_old is null)) or 
            @ZGM_MinIloscDoWybrania <> @ZGM_MinIloscDoWybrania_old or 
            @ZGM_MaxIloscDoWybrania <> @ZGM_MaxIloscDoWybrania_old or 
            (@ZGM_MinZawartoscDoWybrania <> @ZGM_MinZawartoscDoWybrania_old or (@ZGM_MinZawartoscDoWybrania is null and @ZGM_MinZawartoscDoWybrania_old is not null) or (@ZGM_MinZawartoscDoWybrania is not null and @ZGM_MinZawartoscDoWybrania_old is null)) or 
            (@ZGM_MaxZawartoscDoWybrania <> @ZGM_MaxZawartoscDoWybrania_old or (@ZGM_MaxZawartoscDoWybrania is null and @ZGM_MaxZawartoscDoWybrania_old is not null) or (@ZGM_MaxZawartoscDoWybrania is not null and @ZGM_MaxZawartoscDoWybrania_old is null)) or 
            (@ZGM_TolerancjaZawartosci <> @ZGM_TolerancjaZawartosci_old or (@ZGM_TolerancjaZawartosci is null and @ZGM_TolerancjaZawartosci_old is not null) or (@ZGM_TolerancjaZawartosci is not null and @ZGM_TolerancjaZawartosci_old is null)) or 
            @ZGM_CzyBonyDlaZawartosci <> @ZGM_CzyBonyDlaZawartosci_old or 
            (@ZGM_Opis <> @ZGM_Opis_old or (@ZGM_Opis is null and @ZGM_Opis_old is not null) or (@ZGM_Opis is not null and @ZGM_Opis_old is null)) 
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
    UPDATE ZGM_ZestawyGrupyModyfikacji with (ROWLOCK) SET 
       ZGM_ID = @ZGM_ID, 
       ZGM_Skrot = @ZGM_Skrot, 
       ZGM_Nazwa = @ZGM_Nazwa, 
       ZGM_KATID = @ZGM_KATID, 
       ZGM_MinIloscDoWybrania = @ZGM_MinIloscDoWybrania, 
       ZGM_MaxIloscDoWybrania = @ZGM_MaxIloscDoWybrania, 
       ZGM_MinZawartoscDoWybrania = @ZGM_MinZawartoscDoWybrania, 
       ZGM_MaxZawartoscDoWybrania = @ZGM_MaxZawartoscDoWybrania, 
       ZGM_TolerancjaZawartosci = @ZGM_TolerancjaZawartosci, 
       ZGM_CzyBonyDlaZawartosci = @ZGM_CzyBonyDlaZawartosci, 
       ZGM_Opis = @ZGM_Opis 
    WHERE ZGM_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT ZGM_ID FROM DELETED) ELSE @ZGM_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @ZGM_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ZGM_ID,
            @LOG_Tabela = 'ZGM_ZestawyGrupyModyfikacji',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'ZGM_ZestawyGrupyModyfikacji'

END
";
            // The installer uses _Name to identify this object, so it must match the trigger name
            // inside _Text.
            return SO;
        }
    }
}
