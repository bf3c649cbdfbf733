/*
 * Builds the definition of an INSTEAD OF UPDATE trigger on RXB_RopXRozXArt and hands it back as a
 * DBStoredObject whose SQL text the caller deploys. For sessions other than S4HSerwis,
 * S4HSerwisApp and SQLRemoting, the trigger first rejects the whole statement on a key change, a
 * NULL link field or a link to a missing row. It then reads the station and table metadata flags.
 * Next, a cursor over INSERTED compares each new row with the stored one, may refuse the change
 * outside head office, and writes it back. spTZM_ZapiszZmiane runs once after the loop.
 */
using TortaDor;

namespace LorroVia
{
	//Trigger operujący na tabeli RXB_RopXRozXArt przy aktualizacji rekordu
	public class AutoTrigger_RXB_RopXRozXArt_Update
	{ 
		/// <summary>
		/// Builds an INSTEAD OF UPDATE trigger for RXB_RopXRozXArt, with the same flow as the RXU
		/// update trigger. It checks the key, the required fields and the links, blocks changes
		/// outside head office, and then writes each row by RXB_ID.
		/// </summary>
		public static DBStoredObject CreateStoredObject()
		{
			// The object carries only the name, type and SQL text.
			DBStoredObject newtrigger = new DBStoredObject();
			// The string matches the name in the CREATE TRIGGER text below, so both refer to the
			// same database object.
			newtrigger._Name = "AutoTrigger_RXB_RopXRozXArt_Update";
			// In the text, the station lookup takes the row for HOST_NAME() with the latest
			// activity date, and a NULL date becomes GETDATE(). The head-office block also needs
			// that date to be earlier than eleven months after now. In the final UPDATE, a
			// statement whose DELETED holds exactly one row matches the stored row by the old
			// RXB_ID from DELETED. For example, updating row 7 gives WHERE RXB_ID = 7. With two or
			// more rows, each cursor row is matched by its own RXB_ID from INSERTED. Service
			// sessions pass none of the checks and go straight to this UPDATE.
			newtrigger._Typ = DBStoredObjectTypes.TR;
			// The links to ROP_RodzajePobytu, ROZ_RodzajeZasobow and ART_Artykuly are checked only
			// when UPDATE() reports that column in the SET list. Columns left out are not checked
			// again. The NULL checks run on every update, whatever columns it names. The change
			// flag starts at 0 and stays set for the rest of the statement once one row differs.
			// Comparisons with <> miss changes to or from NULL.
			newtrigger._Text = @"
CREATE TRIGGER AutoTrigger_RXB_RopXRozXArt_Update
ON RXB_RopXRozXArt
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RXB_RopXRozXArt'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RXB_RopXRozXArt'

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
    IF UPDATE (RXB_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RXB_ID FROM INSERTED i WHERE i.RXB_ROPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Rodzaj pobytu do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RXB_ID FROM INSERTED i WHERE i.RXB_ROZID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Rodzaj zasobów do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RXB_ID FROM INSERTED i WHERE i.RXB_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Artykuł sprzedawany do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (RXB_ROPID)
    BEGIN
        IF EXISTS(SELECT i.RXB_ROPID FROM INSERTED i 
            WHERE RXB_ROPID IS NOT NULL AND RXB_ROPID NOT IN (SELECT ROP_ID FROM ROP_RodzajePobytu))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ROP_RodzajePobytu.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (RXB_ROZID)
    BEGIN
        IF EXISTS(SELECT i.RXB_ROZID FROM INSERTED i 
            WHERE RXB_ROZID IS NOT NULL AND RXB_ROZID NOT IN (SELECT ROZ_ID FROM ROZ_RodzajeZasobow))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ROZ_RodzajeZasobow.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (RXB_ARTID)
    BEGIN
        IF EXISTS(SELECT i.RXB_ARTID FROM INSERTED i 
            WHERE RXB_ARTID IS NOT NULL AND RXB_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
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
    WHERE TAM_TabelaNazwa = 'RXB_RopXRozXArt' 

END 

DECLARE 
    @RXB_ID int, 
    @RXB_ROPID int, 
    @RXB_ROZID int, 
    @RXB_ARTID int 

DECLARE 
    @RXB_ID_old int, 
    @RXB_ROPID_old int, 
    @RXB_ROZID_old int, 
    @RXB_ARTID_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    RXB_ID, 
    RXB_ROPID, 
    RXB_ROZID, 
    RXB_ARTID FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @RXB_ID, 
       @RXB_ROPID, 
       @RXB_ROZID, 
       @RXB_ARTID 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @RXB_ID_old = RXB_ID , 
            @RXB_ROPID_old = RXB_ROPID , 
            @RXB_ROZID_old = RXB_ROZID , 
            @RXB_ARTID_old = RXB_ARTID  
        FROM RXB_RopXRozXArt
        WHERE RXB_ID = @RXB_ID

        if (
            @RXB_ID <> @RXB_ID_old or 
            @RXB_ROPID <> @RXB_ROPID_old or 
            @RXB_ROZID <> @RXB_ROZID_old or 
            @RXB_ARTID <> @RXB_ARTID_old 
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
    UPDATE RXB_RopXRozXArt with (ROWLOCK) SET 
       RXB_ID = @RXB_ID, 
       RXB_ROPID = @RXB_ROPID, 
       RXB_ROZID = @RXB_ROZID, 
       RXB_ARTID = @RXB_ARTID 
    WHERE RXB_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT RXB_ID FROM DELETED) ELSE @RXB_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'RXB_RopXRozXArt'

END
";
			// A new instance is returned on every call.
			return newtrigger;
		}
	}
}
