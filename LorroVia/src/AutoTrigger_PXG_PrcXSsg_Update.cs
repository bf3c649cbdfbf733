/*
 * Builds an INSTEAD OF UPDATE trigger on PXG_PrcXSsg as a DBStoredObject of type TR. For sessions
 * outside the three listed application names, it rejects key changes and NULL PXG_PRCID or
 * PXG_SSGID, and it loads station and table flags. It then walks INSERTED with a cursor, compares
 * each row with the stored row and applies it with its own UPDATE. spTZM_ZapiszZmiane is called
 * once at the end.
 */
using TortaDor;

	/// <summary>
	/// Klasa tworzy wyzwalacz PXG_PrcXSsg_Update
	/// </summary>
	

namespace LorroVia
{

	public class AutoTrigger_PXG_PrcXSsg_Update
	{
        /// <summary>
        /// UPDATE(PXG_ID) is true whenever the statement's SET list names PXG_ID, even if the value
        /// stays the same. Such statements are rolled back as well.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // @runCzyBylaZmianaIstotnychPol starts at 0 and becomes 1 when any of the three
            // columns differs from the stored row. It is not reset inside the loop, so once set it
            // stays 1 for the remaining rows.
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_PXG_PrcXSsg_Update" ;
            // Suppose a row is updated to the values it already has. The flag stays 0, so even a
            // non-central station passes. If PXG_SSGID changes instead, the flag becomes 1 and the
            // remaining central-only conditions decide.
            dbObj._Typ = DBStoredObjectTypes.TR ;
            // When exactly one row was updated, the final WHERE uses the DELETED row's ID;
            // otherwise it uses the ID from INSERTED. Outside the listed applications the key
            // cannot change, so both point to the same row.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_PXG_PrcXSsg_Update
ON PXG_PrcXSsg
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PXG_PrcXSsg'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PXG_PrcXSsg'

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
    IF UPDATE (PXG_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PXG_ID FROM INSERTED i WHERE i.PXG_PRCID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PXG_ID FROM INSERTED i WHERE i.PXG_SSGID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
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
    WHERE TAM_TabelaNazwa = 'PXG_PrcXSsg' 

END 

DECLARE 
    @PXG_ID int, 
    @PXG_PRCID int, 
    @PXG_SSGID int 

DECLARE 
    @PXG_ID_old int, 
    @PXG_PRCID_old int, 
    @PXG_SSGID_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    PXG_ID, 
    PXG_PRCID, 
    PXG_SSGID FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @PXG_ID, 
       @PXG_PRCID, 
       @PXG_SSGID 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @PXG_ID_old = PXG_ID , 
            @PXG_PRCID_old = PXG_PRCID , 
            @PXG_SSGID_old = PXG_SSGID  
        FROM PXG_PrcXSsg
        WHERE PXG_ID = @PXG_ID

        if (
            @PXG_ID <> @PXG_ID_old or 
            @PXG_PRCID <> @PXG_PRCID_old or 
            @PXG_SSGID <> @PXG_SSGID_old 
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
    UPDATE PXG_PrcXSsg with (ROWLOCK) SET 
       PXG_ID = @PXG_ID, 
       PXG_PRCID = @PXG_PRCID, 
       PXG_SSGID = @PXG_SSGID 
    WHERE PXG_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT PXG_ID FROM DELETED) ELSE @PXG_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'PXG_PrcXSsg'

END
";

            // Because the trigger is INSTEAD OF, the UPDATE inside the loop writes the table
            // directly without firing this trigger again.
            return dbObj;
        }
    }
}
