/*
 * Supplies the text of an INSTEAD OF UPDATE trigger on KGO_KontrahenciGrupyXOperatorzyGrupy,
 * wrapped in a DBStoredObject. Because the trigger replaces the update, it first validates the
 * change, then writes each row from INSERTED itself, and finally calls dbo.spTZM_ZapiszZmiane with
 * the table name. Sessions whose APP_NAME() is one of the three listed names skip every validation
 * and the branch check and go straight to the write. Any failed check raises severity 16, rolls
 * back the whole transaction and returns, so no row of the statement is written.
 */
namespace LorroVia
{
	using System.Xml.Serialization;
	using TortaDor;

	public class AutoTrigger_KGO_KontrahenciGrupyXOperatorzyGrupy_Update
	{
		public static DBStoredObject CreateStoredObject()
		{
			DBStoredObject dSO = new DBStoredObject();
			// The _Name value repeats the name used in CREATE TRIGGER, and the two must stay
			// equal.
			dSO._Name = "AutoTrigger_KGO_KontrahenciGrupyXOperatorzyGrupy_Update";
			// The checks in the text run in this order. A change to KGO_ID is refused outright.
			// Next, a NULL KGO_KOGID or KGO_OPGID in any inserted row is refused. Then foreign
			// values missing from KOG_KontrahenciGrupy or OPG_OperatorzyGrupy are refused, checked
			// only when that column is in the SET list. After that the station row for HOST_NAME()
			// is read, latest activity first, along with the TAM_TabeleMetadane row. If either row
			// is absent the defaults stay, and @runCzyCentrala = 1 or @runCzyWysylkaDwukierunkowa
			// = 1 alone keeps the branch check from firing.
			dSO._Typ = DBStoredObjectTypes.TR;
			// The cursor walks INSERTED row by row. Old values are read from the table itself,
			// which still holds them because the real UPDATE has not run yet. A differing column
			// sets @runCzyBylaZmianaIstotnychPol to 1, and it is not reset for later rows. When
			// exactly one row is updated, the write targets DELETED's key, so a listed application
			// can change that row's key; with several rows it matches on the new KGO_ID. Example:
			// an activity date of today gives today < today + 11 months, so a non-central station
			// with both metadata flags 0 is refused.
			dSO._Text = 
@"
CREATE TRIGGER AutoTrigger_KGO_KontrahenciGrupyXOperatorzyGrupy_Update
ON KGO_KontrahenciGrupyXOperatorzyGrupy
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'KGO_KontrahenciGrupyXOperatorzyGrupy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'KGO_KontrahenciGrupyXOperatorzyGrupy'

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
    IF UPDATE (KGO_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KGO_ID FROM INSERTED i WHERE i.KGO_KOGID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Grupa kontrahentów do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KGO_ID FROM INSERTED i WHERE i.KGO_OPGID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Grupa operatorów do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (KGO_KOGID)
    BEGIN
        IF EXISTS(SELECT i.KGO_KOGID FROM INSERTED i 
            WHERE KGO_KOGID IS NOT NULL AND KGO_KOGID NOT IN (SELECT KOG_ID FROM KOG_KontrahenciGrupy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KOG_KontrahenciGrupy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (KGO_OPGID)
    BEGIN
        IF EXISTS(SELECT i.KGO_OPGID FROM INSERTED i 
            WHERE KGO_OPGID IS NOT NULL AND KGO_OPGID NOT IN (SELECT OPG_ID FROM OPG_OperatorzyGrupy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OPG_OperatorzyGrupy.'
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
    WHERE TAM_TabelaNazwa = 'KGO_KontrahenciGrupyXOperatorzyGrupy' 

END 

DECLARE 
    @KGO_ID int, 
    @KGO_KOGID int, 
    @KGO_OPGID int 

DECLARE 
    @KGO_ID_old int, 
    @KGO_KOGID_old int, 
    @KGO_OPGID_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    KGO_ID, 
    KGO_KOGID, 
    KGO_OPGID FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @KGO_ID, 
       @KGO_KOGID, 
       @KGO_OPGID 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @KGO_ID_old = KGO_ID , 
            @KGO_KOGID_old = KGO_KOGID , 
            @KGO_OPGID_old = KGO_OPGID  
        FROM KGO_KontrahenciGrupyXOperatorzyGrupy
        WHERE KGO_ID = @KGO_ID

        if (
            @KGO_ID <> @KGO_ID_old or 
            @KGO_KOGID <> @KGO_KOGID_old or 
            @KGO_OPGID <> @KGO_OPGID_old 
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
    UPDATE KGO_KontrahenciGrupyXOperatorzyGrupy with (ROWLOCK) SET 
       KGO_ID = @KGO_ID, 
       KGO_KOGID = @KGO_KOGID, 
       KGO_OPGID = @KGO_OPGID 
    WHERE KGO_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT KGO_ID FROM DELETED) ELSE @KGO_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'KGO_KontrahenciGrupyXOperatorzyGrupy'

END
";
			return dSO;
		}
	}
}
