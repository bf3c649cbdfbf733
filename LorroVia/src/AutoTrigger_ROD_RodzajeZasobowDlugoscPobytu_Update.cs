/*
 * Builds the definition of an INSTEAD OF UPDATE trigger as a name, a type and script text, without
 * touching the database. For sessions outside the three service application names, the trigger
 * first runs set-wide checks on INSERTED. It then reads the workstation row for HOST_NAME() and
 * the table's TAM_TabeleMetadane row. Finally it walks INSERTED with a cursor, compares each row
 * with its stored copy and writes it back. Because the trigger replaces the update, the stored
 * rows still hold the old values when they are read, and nothing changes unless the cursor's
 * UPDATE runs.
 */
using TortaDor;

namespace LorroVia
{
	/// <summary>
	/// Builds the INSTEAD OF UPDATE trigger for ROD_RodzajeZasobowDlugoscPobytu. Outside the three
	/// service applications it forbids changing ROD_ID and requires ROD_ROZID, both dates and
	/// ROD_MinDlugoscPobytu to be set.
	/// </summary>
	public class AutoTrigger_ROD_RodzajeZasobowDlugoscPobytu_Update
	{	
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dbObject = new DBStoredObject();
			// Keep this name equal to the one in the CREATE TRIGGER line of the script below;
			// nothing in this method ties the two together.
			dbObject._Name = "AutoTrigger_ROD_RodzajeZasobowDlugoscPobytu_Update";
			// The cursor's UPDATE finds its target by the single DELETED row's ROD_ID when exactly
			// one row was updated, and by the row's own ROD_ID otherwise. Only service sessions
			// can change ROD_ID. A one-row key change from them finds the stored row by its old
			// key and writes the new key into it. In a multi-row key change, each row is looked up
			// by its new key instead. Service sessions also skip the station and metadata reads,
			// so their rows are written as sent.
			dbObject._Typ = DBStoredObjectTypes.TR;
			// The ROZ_RodzajeZasobow lookup runs only when ROD_ROZID is in the SET list. The
			// headquarters rule is checked per row inside the cursor, and only after a real change
			// is detected. @runCzyBylaZmianaIstotnychPol is never reset between rows, so once one
			// row has changed, every later row is treated as changed. The <> comparisons are not
			// true when either side is null, so a move to or from null is not seen as a change.
			// Rows are written back in place by ROD_ID. spTZM_ZapiszZmiane runs once after the
			// loop.
			dbObject._Text = @"
CREATE TRIGGER AutoTrigger_ROD_RodzajeZasobowDlugoscPobytu_Update
ON ROD_RodzajeZasobowDlugoscPobytu
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ROD_RodzajeZasobowDlugoscPobytu'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ROD_RodzajeZasobowDlugoscPobytu'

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
    IF UPDATE (ROD_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROD_ID FROM INSERTED i WHERE i.ROD_ROZID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H> ROZ_ID do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROD_ID FROM INSERTED i WHERE i.ROD_DataOd IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Data od do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROD_ID FROM INSERTED i WHERE i.ROD_DataDo IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Data do do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ROD_ID FROM INSERTED i WHERE i.ROD_MinDlugoscPobytu IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Min długość pobytu do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ROD_ROZID)
    BEGIN
        IF EXISTS(SELECT i.ROD_ROZID FROM INSERTED i 
            WHERE ROD_ROZID IS NOT NULL AND ROD_ROZID NOT IN (SELECT ROZ_ID FROM ROZ_RodzajeZasobow))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ROZ_RodzajeZasobow.'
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
    WHERE TAM_TabelaNazwa = 'ROD_RodzajeZasobowDlugoscPobytu' 

END 

DECLARE 
    @ROD_ID int, 
    @ROD_ROZID int, 
    @ROD_DataOd smalldatetime, 
    @ROD_DataDo smalldatetime, 
    @ROD_MinDlugoscPobytu tinyint 

DECLARE 
    @ROD_ID_old int, 
    @ROD_ROZID_old int, 
    @ROD_DataOd_old smalldatetime, 
    @ROD_DataDo_old smalldatetime, 
    @ROD_MinDlugoscPobytu_old tinyint 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    ROD_ID, 
    ROD_ROZID, 
    ROD_DataOd, 
    ROD_DataDo, 
    ROD_MinDlugoscPobytu FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @ROD_ID, 
       @ROD_ROZID, 
       @ROD_DataOd, 
       @ROD_DataDo, 
       @ROD_MinDlugoscPobytu 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @ROD_ID_old = ROD_ID , 
            @ROD_ROZID_old = ROD_ROZID , 
            @ROD_DataOd_old = ROD_DataOd , 
            @ROD_DataDo_old = ROD_DataDo , 
            @ROD_MinDlugoscPobytu_old = ROD_MinDlugoscPobytu  
        FROM ROD_RodzajeZasobowDlugoscPobytu
        WHERE ROD_ID = @ROD_ID

        if (
            @ROD_ID <> @ROD_ID_old or 
            @ROD_ROZID <> @ROD_ROZID_old or 
            @ROD_DataOd <> @ROD_DataOd_old or 
            @ROD_DataDo <> @ROD_DataDo_old or 
            @ROD_MinDlugoscPobytu <> @ROD_MinDlugoscPobytu_old 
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
    UPDATE ROD_RodzajeZasobowDlugoscPobytu with (ROWLOCK) SET 
       ROD_ID = @ROD_ID, 
       ROD_ROZID = @ROD_ROZID, 
       ROD_DataOd = @ROD_DataOd, 
       ROD_DataDo = @ROD_DataDo, 
       ROD_MinDlugoscPobytu = @ROD_MinDlugoscPobytu 
    WHERE ROD_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT ROD_ID FROM DELETED) ELSE @ROD_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'ROD_RodzajeZasobowDlugoscPobytu'

END
";
			// Only the description is returned; the trigger exists in a database once the _Text
			// batch is executed there.
			return dbObject;
		}
	}
}
