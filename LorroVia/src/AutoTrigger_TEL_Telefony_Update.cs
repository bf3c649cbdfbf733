/*
 * Produces the definition of an INSTEAD OF UPDATE trigger on TEL_Telefony as a DBStoredObject
 * whose _Text holds the whole CREATE TRIGGER script. Inside the trigger, callers other than the
 * three service applications first pass statement-wide checks and load station and table metadata.
 * A cursor over INSERTED then compares each new row with the row still stored in TEL_Telefony,
 * which is unchanged because the trigger replaces the UPDATE, and writes the new values with one
 * UPDATE per row. After the cursor closes, spTZM_ZapiszZmiane runs once for the whole statement.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF UPDATE trigger on TEL_Telefony. For non-service callers it rejects key
    /// changes, null contractor, number or send flag, and a contractor missing from
    /// KON_Kontrahenci. Unlike the TNP trigger, it writes no log entry.
    /// </summary>
    public class AutoTrigger_TEL_Telefony_Update
    {
        /// <summary>
        /// Builds a new object on every call and runs nothing against the database; executing _Text
        /// is left to the code that receives the object.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Among the script's checks, the KON_Kontrahenci lookup runs only when TEL_KONID
            // appears in the SET list, because UPDATE() tests the column list and not whether the
            // values actually differ.
            DBStoredObject _dbstoredobject = new DBStoredObject();
            // Kept equal to the trigger name in the CREATE TRIGGER script below.
            _dbstoredobject._Name = "AutoTrigger_TEL_Telefony_Update";
            // Each trigger builder here sets this same TR type, and each of their scripts is a
            // CREATE TRIGGER.
            _dbstoredobject._Typ = DBStoredObjectTypes.TR;
            // The rules match the TNP trigger: service callers skip all checks. The head-office
            // block needs this station to be outside head office, the table to be one-way,
            // deletable and sent, and a changed field. A missing station row leaves
            // @runDataAktywnosci NULL, so the date test is unknown and the block does not fire.
            // DATEADD(month,11, GETDATE()) is eleven months ahead, so any past activity date
            // passes the test.
            _dbstoredobject._Text = @"
CREATE TRIGGER AutoTrigger_TEL_Telefony_Update
ON TEL_Telefony
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'TEL_Telefony'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'TEL_Telefony'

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
    IF UPDATE (TEL_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TEL_ID FROM INSERTED i WHERE i.TEL_KONID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kontrahent do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TEL_ID FROM INSERTED i WHERE i.TEL_Numer IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Telefon do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.TEL_ID FROM INSERTED i WHERE i.TEL_CzyWysylac IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H>Czy wysyłać w synchronizacji w sieci lokali do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (TEL_KONID)
    BEGIN
        IF EXISTS(SELECT i.TEL_KONID FROM INSERTED i 
            WHERE TEL_KONID IS NOT NULL AND TEL_KONID NOT IN (SELECT KON_ID FROM KON_Kontrahenci))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KON_Kontrahenci.'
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
    WHERE TAM_TabelaNazwa = 'TEL_Telefony' 

END 

DECLARE 
    @TEL_ID int, 
    @TEL_KONID int, 
    @TEL_Numer nvarchar(50), 
    @TEL_CzyWysylac bit 

DECLARE 
    @TEL_ID_old int, 
    @TEL_KONID_old int, 
    @TEL_Numer_old nvarchar(50), 
    @TEL_CzyWysylac_old bit 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    TEL_ID, 
    TEL_KONID, 
    TEL_Numer, 
    TEL_CzyWysylac FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @TEL_ID, 
       @TEL_KONID, 
       @TEL_Numer, 
       @TEL_CzyWysylac 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @TEL_ID_old = TEL_ID , 
            @TEL_KONID_old = TEL_KONID , 
            @TEL_Numer_old = TEL_Numer , 
            @TEL_CzyWysylac_old = TEL_CzyWysylac  
        FROM TEL_Telefony
        WHERE TEL_ID = @TEL_ID

        if (
            @TEL_ID <> @TEL_ID_old or 
            @TEL_KONID <> @TEL_KONID_old or 
            @TEL_Numer <> @TEL_Numer_old or 
            @TEL_CzyWysylac <> @TEL_CzyWysylac_old 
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
    UPDATE TEL_Telefony with (ROWLOCK) SET 
       TEL_ID = @TEL_ID, 
       TEL_KONID = @TEL_KONID, 
       TEL_Numer = @TEL_Numer, 
       TEL_CzyWysylac = @TEL_CzyWysylac 
    WHERE TEL_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT TEL_ID FROM DELETED) ELSE @TEL_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'TEL_Telefony'

END
";
            // In the script's loop, the row UPDATE matches on TEL_ID from DELETED when the
            // statement changed exactly one row, and otherwise on the new @TEL_ID. Example: a
            // service caller changing one row from TEL_ID 5 to 7 finds row 5 and sets it to 7,
            // while with two rows each is located by its new ID. The change flag is never reset
            // inside the loop, so after one changed row every later row counts as changed. A
            // ROLLBACK inside the loop also undoes rows already written by earlier iterations.
            return _dbstoredobject;
        }
    }
}
