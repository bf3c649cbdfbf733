/*
 * Builds a stored-object descriptor for an INSTEAD OF UPDATE trigger on SXE_SspXFep, which
 * validates the statement, re-applies it row by row through a cursor, and finally calls
 * spTZM_ZapiszZmiane with the table name. Callers outside the three exempt application names first
 * pass a fixed chain of checks: SXE_ID must not appear in the SET list, none of the five data
 * columns may be NULL, and changed links must point at existing SSP_StanowiskaSprzedazy and
 * FEP_FunkcjeEkranuPos rows. The first failure raises an error and rolls back the transaction.
 * Those callers then load station and metadata flags once for the per-row test, while exempt
 * callers skip every check and only have their rows written.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_SXE_SspXFep_Update
    {
        /// <summary>
        /// Only assembles the descriptor in memory and touches no database; each call returns a
        /// fresh object.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            // Keep this value equal to the name after CREATE TRIGGER in the text below, so the
            // descriptor and the created trigger carry the same name.
            dbObj._Name = "AutoTrigger_SXE_SspXFep_Update";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // Inside the cursor each INSERTED row is compared with the stored row of the same
            // SXE_ID, and any differing column sets @runCzyBylaZmianaIstotnychPol to 1. The flag
            // starts at 0 and is never reset, so once one row has changed, every later row in the
            // statement is also tested as changed. A row is then blocked only if VSSP_CzyCentrala
            // is 0, TAM_CzyWysylkaDwukierunkowa is 0, TAM_CzyTabelaNieusuwalna is 0,
            // TAM_CzyWysylacDane is 1, and the activity date is earlier than now plus eleven
            // months. When no STA row matches HOST_NAME(), @runCzyCentrala keeps its default of 1
            // and no row is blocked.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_SXE_SspXFep_Update
ON SXE_SspXFep
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SXE_SspXFep'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SXE_SspXFep'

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
    IF UPDATE (SXE_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXE_ID FROM INSERTED i WHERE i.SXE_SSPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXE_ID FROM INSERTED i WHERE i.SXE_FEPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXE_ID FROM INSERTED i WHERE i.SXE_PozycjaX IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXE_ID FROM INSERTED i WHERE i.SXE_PozycjaY IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXE_ID FROM INSERTED i WHERE i.SXE_CzyUkryty IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (SXE_SSPID)
    BEGIN
        IF EXISTS(SELECT i.SXE_SSPID FROM INSERTED i 
            WHERE SXE_SSPID IS NOT NULL AND SXE_SSPID NOT IN (SELECT SSP_ID FROM SSP_StanowiskaSprzedazy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSP_StanowiskaSprzedazy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SXE_FEPID)
    BEGIN
        IF EXISTS(SELECT i.SXE_FEPID FROM INSERTED i 
            WHERE SXE_FEPID IS NOT NULL AND SXE_FEPID NOT IN (SELECT FEP_ID FROM FEP_FunkcjeEkranuPos))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FEP_FunkcjeEkranuPos.'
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
    WHERE TAM_TabelaNazwa = 'SXE_SspXFep' 

END 

DECLARE 
    @SXE_ID int, 
    @SXE_SSPID int, 
    @SXE_FEPID tinyint, 
    @SXE_PozycjaX smallint, 
    @SXE_PozycjaY smallint, 
    @SXE_CzyUkryty bit 

DECLARE 
    @SXE_ID_old int, 
    @SXE_SSPID_old int, 
    @SXE_FEPID_old tinyint, 
    @SXE_PozycjaX_old smallint, 
    @SXE_PozycjaY_old smallint, 
    @SXE_CzyUkryty_old bit 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    SXE_ID, 
    SXE_SSPID, 
    SXE_FEPID, 
    SXE_PozycjaX, 
    SXE_PozycjaY, 
    SXE_CzyUkryty FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @SXE_ID, 
       @SXE_SSPID, 
       @SXE_FEPID, 
       @SXE_PozycjaX, 
       @SXE_PozycjaY, 
       @SXE_CzyUkryty 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @SXE_ID_old = SXE_ID , 
            @SXE_SSPID_old = SXE_SSPID , 
            @SXE_FEPID_old = SXE_FEPID , 
            @SXE_PozycjaX_old = SXE_PozycjaX , 
            @SXE_PozycjaY_old = SXE_PozycjaY , 
            @SXE_CzyUkryty_old = SXE_CzyUkryty  
        FROM SXE_SspXFep
        WHERE SXE_ID = @SXE_ID

        if (
            @SXE_ID <> @SXE_ID_old or 
            @SXE_SSPID <> @SXE_SSPID_old or 
            @SXE_FEPID <> @SXE_FEPID_old or 
            @SXE_PozycjaX <> @SXE_PozycjaX_old or 
            @SXE_PozycjaY <> @SXE_PozycjaY_old or 
            @SXE_CzyUkryty <> @SXE_CzyUkryty_old 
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
    UPDATE SXE_SspXFep with (ROWLOCK) SET 
       SXE_ID = @SXE_ID, 
       SXE_SSPID = @SXE_SSPID, 
       SXE_FEPID = @SXE_FEPID, 
       SXE_PozycjaX = @SXE_PozycjaX, 
       SXE_PozycjaY = @SXE_PozycjaY, 
       SXE_CzyUkryty = @SXE_CzyUkryty 
    WHERE SXE_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT SXE_ID FROM DELETED) ELSE @SXE_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'SXE_SspXFep'

END
";
            // In the returned text, the loop's UPDATE targets the DELETED row's SXE_ID when the
            // statement touched exactly one row, and the fetched SXE_ID otherwise. For example, a
            // one-row statement from an exempt caller that sets SXE_ID from 7 to 9 writes 9 into
            // the row keyed 7. In a multi-row statement, each row is matched by its value from
            // INSERTED.
            return dbObj;
        }
    }
}
