/*
 * Builds the stored-object description whose text is an INSTEAD OF UPDATE trigger for
 * PRG_PromocjeGrupy, so the table changes only through the trigger's own statements. For
 * connections outside the three bypass application names, set-wide checks on INSERTED run first. A
 * workstation lookup by HOST_NAME() and a TAM_TabeleMetadane lookup then fill the run flags once.
 * A cursor walks INSERTED, writes each row with its own UPDATE and, for checked connections,
 * compares the row with the stored one, may reject the statement and logs it. The table change is
 * recorded after the cursor is closed.
 */
using System.Linq;
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Defines the INSTEAD OF UPDATE trigger on PRG_PromocjeGrupy. It applies the same
    /// application-name bypass and headquarters rule as the PRL trigger, adds value checks, and
    /// writes a log entry for each row.
    /// </summary>
    public class AutoTrigger_PRG_PromocjeGrupy_Update
    {
        /// <summary>
        /// Returns only the trigger text. In the script, checks run in this order: key, then NOT
        /// NULL, then PRG_Nr of at least 1, then non-empty Skrot and Nazwa. The first failure stops
        /// the statement.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Inside the script, each cursor row is written by a separate UPDATE, and its WHERE
            // picks the target this way: when DELETED holds exactly one row it uses that row's
            // PRG_ID, otherwise it uses the cursor's own @PRG_ID. For a one-row update of ID 7 the
            // target is 7, and in a three-row update each row finds itself by its INSERTED key. A
            // rejection inside the loop comes after earlier rows were already written, and
            // ROLLBACK TRAN undoes those writes too. SET NOCOUNT ON stops these per-row updates
            // from returning row-count messages.
            DBStoredObject obj = new DBStoredObject();
            // In the script, the workstation query takes the STA_Stanowiska row for HOST_NAME()
            // with the latest STA_DataOstatniejAktywnosci, and a NULL activity date is read as the
            // current time. If no row matches, @runOPRID and @runSTAID stay NULL, and the log
            // calls get NULL for operator and workstation. The TAM_TabeleMetadane query likewise
            // leaves the defaults in place when the table has no metadata row. Both lookups run
            // once per statement, before the cursor opens, so every row in the statement is judged
            // with the same flags.
            obj._Name = "AutoTrigger_PRG_PromocjeGrupy_Update";
            // In the script, the NULL tests on PRG_Nr, PRG_Skrot, PRG_Nazwa and the two bit
            // columns always run, but the range and length tests run only when UPDATE() reports
            // that column in the SET list. An update that sets only PRG_DataOd still rejects a
            // NULL name but skips its length test. LEN ignores trailing spaces, so a PRG_Skrot of
            // only spaces gives LEN 0 and is refused. Bypass connections skip the old-row read and
            // write no log entry, because the log call sits inside the same APP_NAME() test.
            obj._Typ = DBStoredObjectTypes.TR;
            // The headquarters rule fires only when the matched workstation is not headquarters,
            // two-way sending is off, the table is deletable, data sending is on, and a field
            // differs. The run flags default to headquarters and two-way, so a HOST_NAME() with no
            // STA_Stanowiska row is never blocked. Once one row differs, the changed-field flag
            // stays set for the rows after it. A change to or from NULL also counts as a change.
            // The log text concatenates PRG_Nazwa, which the earlier NOT NULL check guarantees for
            // checked connections.
            obj._Text =
@"
CREATE TRIGGER AutoTrigger_PRG_PromocjeGrupy_Update
ON PRG_PromocjeGrupy
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PRG_PromocjeGrupy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PRG_PromocjeGrupy'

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
    IF UPDATE (PRG_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRG_ID FROM INSERTED i WHERE i.PRG_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nr do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (PRG_Nr)
    BEGIN
        IF EXISTS (SELECT i.PRG_ID FROM INSERTED i WHERE i.PRG_Nr<1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić niedodatniego numeru do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.PRG_ID FROM INSERTED i WHERE i.PRG_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Symbol do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (PRG_Skrot)
    BEGIN
        IF EXISTS (SELECT i.PRG_ID from inserted i where len(i.PRG_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.PRG_ID FROM INSERTED i WHERE i.PRG_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (PRG_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.PRG_ID FROM INSERTED i WHERE LEN(i.PRG_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.PRG_ID FROM INSERTED i WHERE i.PRG_PrzyEdycjiUsuwaPoprzednie IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Usuwanie poprzedniej definicji do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PRG_ID FROM INSERTED i WHERE i.PRG_DostepneDlaOgraniczonejEdycji IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Dostępne dla ograniczonej edycji do tabeli ' + @NazwaTabeliMianownik + '.'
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
    FROM dbo.TAM_TabeleMetadane with (NOLOCK)
    WHERE TAM_TabelaNazwa = 'PRG_PromocjeGrupy' 

END 

DECLARE 
    @PRG_ID int, 
    @PRG_Nr int, 
    @PRG_Skrot nchar(10), 
    @PRG_Nazwa nvarchar(50), 
    @PRG_DataOd smalldatetime, 
    @PRG_DataDo smalldatetime, 
    @PRG_SchematNazwy nvarchar(50), 
    @PRG_IloscDni tinyint, 
    @PRG_IloscMiesiecy tinyint, 
    @PRG_PrzyEdycjiUsuwaPoprzednie bit, 
    @PRG_NrOd int, 
    @PRG_NrDo int, 
    @PRG_DostepneDlaOgraniczonejEdycji bit 

DECLARE 
    @PRG_ID_old int, 
    @PRG_Nr_old int, 
    @PRG_Skrot_old nchar(10), 
    @PRG_Nazwa_old nvarchar(50), 
    @PRG_DataOd_old smalldatetime, 
    @PRG_DataDo_old smalldatetime, 
    @PRG_SchematNazwy_old nvarchar(50), 
    @PRG_IloscDni_old tinyint, 
    @PRG_IloscMiesiecy_old tinyint, 
    @PRG_PrzyEdycjiUsuwaPoprzednie_old bit, 
    @PRG_NrOd_old int, 
    @PRG_NrDo_old int, 
    @PRG_DostepneDlaOgraniczonejEdycji_old bit 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    PRG_ID, 
    PRG_Nr, 
    PRG_Skrot, 
    PRG_Nazwa, 
    PRG_DataOd, 
    PRG_DataDo, 
    PRG_SchematNazwy, 
    PRG_IloscDni, 
    PRG_IloscMiesiecy, 
    PRG_PrzyEdycjiUsuwaPoprzednie, 
    PRG_NrOd, 
    PRG_NrDo, 
    PRG_DostepneDlaOgraniczonejEdycji FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @PRG_ID, 
       @PRG_Nr, 
       @PRG_Skrot, 
       @PRG_Nazwa, 
       @PRG_DataOd, 
       @PRG_DataDo, 
       @PRG_SchematNazwy, 
       @PRG_IloscDni, 
       @PRG_IloscMiesiecy, 
       @PRG_PrzyEdycjiUsuwaPoprzednie, 
       @PRG_NrOd, 
       @PRG_NrDo, 
       @PRG_DostepneDlaOgraniczonejEdycji 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @PRG_ID_old = PRG_ID , 
            @PRG_Nr_old = PRG_Nr , 
            @PRG_Skrot_old = PRG_Skrot , 
            @PRG_Nazwa_old = PRG_Nazwa , 
            @PRG_DataOd_old = PRG_DataOd , 
            @PRG_DataDo_old = PRG_DataDo , 
            @PRG_SchematNazwy_old = PRG_SchematNazwy , 
            @PRG_IloscDni_old = PRG_IloscDni , 
            @PRG_IloscMiesiecy_old = PRG_IloscMiesiecy , 
            @PRG_PrzyEdycjiUsuwaPoprzednie_old = PRG_PrzyEdycjiUsuwaPoprzednie , 
            @PRG_NrOd_old = PRG_NrOd , 
            @PRG_NrDo_old = PRG_NrDo , 
            @PRG_DostepneDlaOgraniczonejEdycji_old = PRG_DostepneDlaOgraniczonejEdycji  
        FROM PRG_PromocjeGrupy
        WHERE PRG_ID = @PRG_ID

        if (
            @PRG_ID <> @PRG_ID_old or 
            @PRG_Nr <> @PRG_Nr_old or 
            @PRG_Skrot <> @PRG_Skrot_old or 
            @PRG_Nazwa <> @PRG_Nazwa_old or 
            (@PRG_DataOd <> @PRG_DataOd_old or (@PRG_DataOd is null and @PRG_DataOd_old is not null) or (@PRG_DataOd is not null and @PRG_DataOd_old is null)) or 
            (@PRG_DataDo <> @PRG_DataDo_old or (@PRG_DataDo is null and @PRG_DataDo_old is not null) or (@PRG_DataDo is not null and @PRG_DataDo_old is null)) or 
            (@PRG_SchematNazwy <> @PRG_SchematNazwy_old or (@PRG_SchematNazwy is null and @PRG_SchematNazwy_old is not null) or (@PRG_SchematNazwy is not null and @PRG_SchematNazwy_old is null)) or 
            (@PRG_IloscDni <> @PRG_IloscDni_old or (@PRG_IloscDni is null and @PRG_IloscDni_old is not null) or (@PRG_IloscDni is not null and @PRG_IloscDni_old is null)) or 
            (@PRG_IloscMiesiecy <> @PRG_IloscMiesiecy_old or (@PRG_IloscMiesiecy is null and @PRG_IloscMiesiecy_old is not null) or (@PRG_IloscMiesiecy is not null and @PRG_IloscMiesiecy_old is null)) or 
            @PRG_PrzyEdycjiUsuwaPoprzednie <> @PRG_PrzyEdycjiUsuwaPoprzednie_old or 
            (@PRG_NrOd <> @PRG_NrOd_old or (@PRG_NrOd is null and @PRG_NrOd_old is not null) or (@PRG_NrOd is not null and @PRG_NrOd_old is null)) or 
            (@PRG_NrDo <> @PRG_NrDo_old or (@PRG_NrDo is null and @PRG_NrDo_old is not null) or (@PRG_NrDo is not null and @PRG_NrDo_old is null)) or 
            @PRG_DostepneDlaOgraniczonejEdycji <> @PRG_DostepneDlaOgraniczonejEdycji_old 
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
    UPDATE PRG_PromocjeGrupy with (ROWLOCK) SET 
       PRG_ID = @PRG_ID, 
       PRG_Nr = @PRG_Nr, 
       PRG_Skrot = @PRG_Skrot, 
       PRG_Nazwa = @PRG_Nazwa, 
       PRG_DataOd = @PRG_DataOd, 
       PRG_DataDo = @PRG_DataDo, 
       PRG_SchematNazwy = @PRG_SchematNazwy, 
       PRG_IloscDni = @PRG_IloscDni, 
       PRG_IloscMiesiecy = @PRG_IloscMiesiecy, 
       PRG_PrzyEdycjiUsuwaPoprzednie = @PRG_PrzyEdycjiUsuwaPoprzednie, 
       PRG_NrOd = @PRG_NrOd, 
       PRG_NrDo = @PRG_NrDo, 
       PRG_DostepneDlaOgraniczonejEdycji = @PRG_DostepneDlaOgraniczonejEdycji 
    WHERE PRG_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT PRG_ID FROM DELETED) ELSE @PRG_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @PRG_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @PRG_ID,
            @LOG_Tabela = 'PRG_PromocjeGrupy',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'PRG_PromocjeGrupy'

END
";
            // The trigger also calls spTZM_ZapiszZmiane once per statement, after all rows are
            // processed, and it does so even when the statement updated no rows.
            return obj;
        }

    }


}
