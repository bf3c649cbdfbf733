/*
 * Produces the text of an INSTEAD OF UPDATE trigger on KAM_Kamery, wrapped in a DBStoredObject so
 * the caller gets the trigger's name, type and CREATE script together. For ordinary sessions the
 * script first validates the whole INSERTED set. It then looks up the caller's most recently
 * active workstation by HOST_NAME() and reads the table's exchange metadata. Next it walks
 * INSERTED with a cursor: each row is compared with its stored copy, the branch lock is rechecked,
 * and the row is written back and logged. After the loop it calls spTZM_ZapiszZmiane once per
 * statement, even when INSERTED is empty and no row was written.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF UPDATE trigger for KAM_Kamery; the trigger re-applies each row itself,
    /// so a rejected check means no row in the statement is changed.
    /// </summary>
    public class AutoTrigger_KAM_Kamery_Update
    {
        /// <summary>
        /// Returns a fresh descriptor on each call with the trigger's name, type and script.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // For ordinary sessions, any SET that names KAM_ID is refused even when the value
            // stays the same, because UPDATE(KAM_ID) tests the column list and not the data. Names
            // made only of spaces are refused too: LEN ignores trailing spaces, so LEN('   ') is
            // 0, which is below 1. A KAM_STAID in the SET list must be NULL or an existing STA_ID.
            DBStoredObject result = new DBStoredObject();
            // This string matches the name in the script's CREATE TRIGGER line, so a rename has to
            // change both.
            result._Name = "AutoTrigger_KAM_Kamery_Update";
            // If no workstation matches HOST_NAME(), @runOPRID and @runSTAID stay NULL and reach
            // the log as NULL, and @runCzyCentrala stays 1, so the branch lock cannot fire.
            // Without a TAM_TabeleMetadane row, the three metadata flags keep their defaults of 1,
            // 0 and 1. A NULL activity date becomes GETDATE(). Any date up to now is earlier than
            // eleven months from now, so that part of the lock test passes for every workstation
            // active up to now.
            result._Typ = DBStoredObjectTypes.TR;

            // The flag that marks changed key fields starts at 0 and is set per row only when some
            // column differs from the stored value. A change to or from NULL also counts as a
            // change (e.g. KAM_Folder NULL to 'x'). Once set it stays 1 for later rows.
            // Nr must be at least 1 only when that column is in the SET list; NULL Nr, Nazwa, IP
            // or Port are rejected on every update. Service sessions skip validation, the branch
            // lock and logging but still have their rows applied and spTZM_ZapiszZmiane called.
            result._Text = @"
CREATE TRIGGER AutoTrigger_KAM_Kamery_Update
ON KAM_Kamery
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'KAM_Kamery'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'KAM_Kamery'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime  
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 0
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF UPDATE (KAM_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KAM_ID FROM INSERTED i WHERE i.KAM_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Numer do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (KAM_Nr)
    BEGIN
        IF EXISTS (SELECT i.KAM_ID FROM INSERTED i WHERE i.KAM_Nr<1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić niedodatniego numeru do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.KAM_ID FROM INSERTED i WHERE i.KAM_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (KAM_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.KAM_ID FROM INSERTED i WHERE LEN(i.KAM_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.KAM_ID FROM INSERTED i WHERE i.KAM_IP IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Adres IP do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KAM_ID FROM INSERTED i WHERE i.KAM_Port IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Port do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (KAM_STAID)
    BEGIN
        IF EXISTS(SELECT i.KAM_STAID FROM INSERTED i 
            WHERE KAM_STAID IS NOT NULL AND KAM_STAID NOT IN (SELECT STA_ID FROM STA_Stanowiska))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem STA_Stanowiska.'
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
    WHERE TAM_TabelaNazwa = 'KAM_Kamery' 

END 

DECLARE 
    @KAM_ID int, 
    @KAM_Nr int, 
    @KAM_Nazwa nvarchar(50), 
    @KAM_IP nvarchar(50), 
    @KAM_Port smallint, 
    @KAM_Folder nvarchar(100), 
    @KAM_STAID int 

DECLARE 
    @KAM_ID_old int, 
    @KAM_Nr_old int, 
    @KAM_Nazwa_old nvarchar(50), 
    @KAM_IP_old nvarchar(50), 
    @KAM_Port_old smallint, 
    @KAM_Folder_old nvarchar(100), 
    @KAM_STAID_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    KAM_ID, 
    KAM_Nr, 
    KAM_Nazwa, 
    KAM_IP, 
    KAM_Port, 
    KAM_Folder, 
    KAM_STAID FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @KAM_ID, 
       @KAM_Nr, 
       @KAM_Nazwa, 
       @KAM_IP, 
       @KAM_Port, 
       @KAM_Folder, 
       @KAM_STAID 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @KAM_ID_old = KAM_ID , 
            @KAM_Nr_old = KAM_Nr , 
            @KAM_Nazwa_old = KAM_Nazwa , 
            @KAM_IP_old = KAM_IP , 
            @KAM_Port_old = KAM_Port , 
            @KAM_Folder_old = KAM_Folder , 
            @KAM_STAID_old = KAM_STAID  
        FROM KAM_Kamery
        WHERE KAM_ID = @KAM_ID

        if (
            @KAM_ID <> @KAM_ID_old or 
            @KAM_Nr <> @KAM_Nr_old or 
            @KAM_Nazwa <> @KAM_Nazwa_old or 
            @KAM_IP <> @KAM_IP_old or 
            @KAM_Port <> @KAM_Port_old or 
            (@KAM_Folder <> @KAM_Folder_old or (@KAM_Folder is null and @KAM_Folder_old is not null) or (@KAM_Folder is not null and @KAM_Folder_old is null)) or 
            (@KAM_STAID <> @KAM_STAID_old or (@KAM_STAID is null and @KAM_STAID_old is not null) or (@KAM_STAID is not null and @KAM_STAID_old is null)) 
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
    UPDATE KAM_Kamery with (ROWLOCK) SET 
       KAM_ID = @KAM_ID, 
       KAM_Nr = @KAM_Nr, 
       KAM_Nazwa = @KAM_Nazwa, 
       KAM_IP = @KAM_IP, 
       KAM_Port = @KAM_Port, 
       KAM_Folder = @KAM_Folder, 
       KAM_STAID = @KAM_STAID 
    WHERE KAM_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT KAM_ID FROM DELETED) ELSE @KAM_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @KAM_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @KAM_ID,
            @LOG_Tabela = 'KAM_Kamery',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'KAM_Kamery'

END
";
            // Rows are written one at a time. If the branch lock fires on, say, the third row, the
            // two rows already updated are undone only because ROLLBACK TRAN reverts the whole
            // transaction. The re-applied UPDATE matches on the DELETED key when exactly one row
            // was changed, and on the INSERTED key otherwise. For ordinary sessions the log text
            // is never NULL, since a NULL KAM_Nazwa is rejected before the loop starts.
            return result;
        }
    }
}
