/*
 * Builds the definition of an INSTEAD OF UPDATE trigger on ZXS_ZadXSta. Outside the three service
 * applications, the trigger refuses key changes, NULL task or station IDs and links to missing
 * rows, then reads the station and metadata flags. A cursor over INSERTED compares each row with
 * its stored version and applies the update row by row. spTZM_ZapiszZmiane runs once at the end.
 */
using TortaDor;

namespace LorroVia
{

    public class AutoTrigger_ZXS_ZadXSta_Update
    {
        /// <summary>
        /// Every call returns a new object carrying the same fixed name, type and text.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
        	DBStoredObject theStoredObject = new DBStoredObject();
        	theStoredObject._Name = "AutoTrigger_ZXS_ZadXSta_Update";
            theStoredObject._Typ = DBStoredObjectTypes.TR;
            // UPDATE(column) is true when the column appears in the SET list, even if its value is
            // unchanged, so setting ZXS_ID to itself is refused too, and the link checks run only
            // for columns that were set. @runCzyBylaZmianaIstotnychPol starts at 0 here and
            // becomes 1 at the first row whose values differ from the stored row. It is never
            // reset, so it stays 1 for the rows after. The table still holds the old values while
            // the cursor runs, which is why reading by ZXS_ID yields the pre-update row.
            theStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_ZXS_ZadXSta_Update
ON ZXS_ZadXSta
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZXS_ZadXSta'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZXS_ZadXSta'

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
    IF UPDATE (ZXS_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZXS_ID FROM INSERTED i WHERE i.ZXS_ZADID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZXS_ID FROM INSERTED i WHERE i.ZXS_STAID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ZXS_ZADID)
    BEGIN
        IF EXISTS(SELECT i.ZXS_ZADID FROM INSERTED i 
            WHERE ZXS_ZADID IS NOT NULL AND ZXS_ZADID NOT IN (SELECT ZAD_ID FROM ZAD_Zadania))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZAD_Zadania.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ZXS_STAID)
    BEGIN
        IF EXISTS(SELECT i.ZXS_STAID FROM INSERTED i 
            WHERE ZXS_STAID IS NOT NULL AND ZXS_STAID NOT IN (SELECT STA_ID FROM STA_Stanowiska))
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
    WHERE TAM_TabelaNazwa = 'ZXS_ZadXSta' 

END 

DECLARE 
    @ZXS_ID int, 
    @ZXS_ZADID int, 
    @ZXS_STAID int, 
    @ZXS_OstatnioWykonano smalldatetime 

DECLARE 
    @ZXS_ID_old int, 
    @ZXS_ZADID_old int, 
    @ZXS_STAID_old int, 
    @ZXS_OstatnioWykonano_old smalldatetime 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    ZXS_ID, 
    ZXS_ZADID, 
    ZXS_STAID, 
    ZXS_OstatnioWykonano FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @ZXS_ID, 
       @ZXS_ZADID, 
       @ZXS_STAID, 
       @ZXS_OstatnioWykonano 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @ZXS_ID_old = ZXS_ID , 
            @ZXS_ZADID_old = ZXS_ZADID , 
            @ZXS_STAID_old = ZXS_STAID , 
            @ZXS_OstatnioWykonano_old = ZXS_OstatnioWykonano  
        FROM ZXS_ZadXSta
        WHERE ZXS_ID = @ZXS_ID

        if (
            @ZXS_ID <> @ZXS_ID_old or 
            @ZXS_ZADID <> @ZXS_ZADID_old or 
            @ZXS_STAID <> @ZXS_STAID_old or 
            (@ZXS_OstatnioWykonano <> @ZXS_OstatnioWykonano_old or (@ZXS_OstatnioWykonano is null and @ZXS_OstatnioWykonano_old is not null) or (@ZXS_OstatnioWykonano is not null and @ZXS_OstatnioWykonano_old is null)) 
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
    UPDATE ZXS_ZadXSta with (ROWLOCK) SET 
       ZXS_ID = @ZXS_ID, 
       ZXS_ZADID = @ZXS_ZADID, 
       ZXS_STAID = @ZXS_STAID, 
       ZXS_OstatnioWykonano = @ZXS_OstatnioWykonano 
    WHERE ZXS_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT ZXS_ID FROM DELETED) ELSE @ZXS_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'ZXS_ZadXSta'

END
";
            // The branch refusal is checked per row, after the comparison: an update that writes
            // back the same values leaves the flag at 0 and passes even at a branch station. Only
            // the ZXS_OstatnioWykonano comparison handles NULL explicitly on either side. When
            // exactly one row was updated, the final UPDATE finds its row by the old ID from
            // DELETED; otherwise it uses the ID from INSERTED. For example, a one-row update
            // moving ID 5 to 7 rewrites row 5.
            return theStoredObject;
		}
	}
}
