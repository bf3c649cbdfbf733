/*
 * Builds and returns a descriptor holding a name, a type tag and the T-SQL text of an INSTEAD OF
 * UPDATE trigger on KPD_KontrahenciPowiazaniaDefinicje. For sessions other than S4HSerwis,
 * S4HSerwisApp and SQLRemoting, the trigger first checks the whole batch and looks up the
 * workstation and the table metadata. For each row it then compares the new values with the stored
 * ones, applies the update and writes a log entry. The three service sessions skip the checks, the
 * comparison and the logging, and only get the row updates. spTZM_ZapiszZmiane runs once, after
 * the cursor is released.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_KPD_KontrahenciPowiazaniaDefinicje_Update
    {
        public static DBStoredObject CreateStoredObject() {
        	DBStoredObject dbStoredObject = new DBStoredObject();
            dbStoredObject._Name = "AutoTrigger_KPD_KontrahenciPowiazaniaDefinicje_Update";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // IF UPDATE(KPD_ID) is true whenever the key appears in the SET list, so even SET
            // KPD_ID = KPD_ID is refused. A NULL name is always refused, while the empty-name and
            // uniqueness checks run only when KPD_Nazwa is in the SET list. The changed-fields
            // flag starts at 0 and is not reset per row: once one row's name differs from the
            // stored value, every later row in the batch counts as changed too. A branch
            // workstation saving an unchanged name therefore passes, while a rename is refused.
            dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_KPD_KontrahenciPowiazaniaDefinicje_Update
ON KPD_KontrahenciPowiazaniaDefinicje
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'KPD_KontrahenciPowiazaniaDefinicje'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'KPD_KontrahenciPowiazaniaDefinicje'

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
    IF UPDATE (KPD_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KPD_ID FROM INSERTED i WHERE i.KPD_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (KPD_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.KPD_ID FROM INSERTED i WHERE LEN(i.KPD_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.KPD_ID FROM INSERTED i, KPD_KontrahenciPowiazaniaDefinicje x WHERE i.KPD_Nazwa = x.KPD_Nazwa and i.KPD_ID <> x.KPD_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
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
    WHERE TAM_TabelaNazwa = 'KPD_KontrahenciPowiazaniaDefinicje' 

END 

DECLARE 
    @KPD_ID int, 
    @KPD_Nazwa nvarchar(50) 

DECLARE 
    @KPD_ID_old int, 
    @KPD_Nazwa_old nvarchar(50) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    KPD_ID, 
    KPD_Nazwa FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @KPD_ID, 
       @KPD_Nazwa 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @KPD_ID_old = KPD_ID , 
            @KPD_Nazwa_old = KPD_Nazwa  
        FROM KPD_KontrahenciPowiazaniaDefinicje
        WHERE KPD_ID = @KPD_ID

        if (
            @KPD_ID <> @KPD_ID_old or 
            @KPD_Nazwa <> @KPD_Nazwa_old 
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
    UPDATE KPD_KontrahenciPowiazaniaDefinicje with (ROWLOCK) SET 
       KPD_ID = @KPD_ID, 
       KPD_Nazwa = @KPD_Nazwa 
    WHERE KPD_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT KPD_ID FROM DELETED) ELSE @KPD_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @KPD_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @KPD_ID,
            @LOG_Tabela = 'KPD_KontrahenciPowiazaniaDefinicje',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'KPD_KontrahenciPowiazaniaDefinicje'

END
";
			// The UPDATE in the text finds its target by the single DELETED key when exactly one
			// row is updated, and by the row's own KPD_ID otherwise. For ordinary sessions the key
			// cannot change, so both give the same row. The log entry quotes the new name and
			// takes the operator and workstation IDs from the lookup. These IDs stay NULL when no
			// workstation matched HOST_NAME().
			return dbStoredObject;
		}
    }
}
