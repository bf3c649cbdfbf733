using TortaDor;
namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF UPDATE trigger for RXO_RozXObr. The caller's UPDATE is replaced by one
    /// UPDATE per row from INSERTED, done in a cursor. The trigger also checks for key changes,
    /// NULL links and missing links, and enforces the head-office rule.
    /// </summary>
    public class AutoTrigger_RXO_RozXObr_Update
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dBStoredObject = new DBStoredObject();
            // The name must match the CREATE TRIGGER name in _Text.
            dBStoredObject._Name = "AutoTrigger_RXO_RozXObr_Update";
            dBStoredObject._Typ = DBStoredObjectTypes.TR;
            
            // @runCzyBylaZmianaIstotnychPol starts at 0. It becomes 1 as soon as one cursor row
            // differs from the stored row and is never reset, so any later rows are also checked
            // against the head-office rule. A change to or from NULL also counts as a change.
            // Updating RXO_ID, even to the same value, is rejected by IF UPDATE. Row lookups by ID
            // and the final UPDATE depend on the key staying fixed. The validation blocks and the
            // metadata lookup run only for application names other than S4HSerwis, S4HSerwisApp
            // and SQLRemoting. Those three callers therefore skip validation and the head-office
            // check, and their values are written as given. Because the trigger is INSTEAD OF,
            // reading RXO_RozXObr inside the loop returns the values before the change. Every
            // successful pass ends with spTZM_ZapiszZmiane.
            dBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_RXO_RozXObr_Update
ON RXO_RozXObr
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RXO_RozXObr'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RXO_RozXObr'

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
    IF UPDATE (RXO_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RXO_ID FROM INSERTED i WHERE i.RXO_OBRID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Zdjęcie do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RXO_ID FROM INSERTED i WHERE i.RXO_ROZID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Rodzaj zasobu do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (RXO_OBRID)
    BEGIN
        IF EXISTS(SELECT i.RXO_OBRID FROM INSERTED i 
            WHERE RXO_OBRID IS NOT NULL AND RXO_OBRID NOT IN (SELECT OBR_ID FROM OBR_Obrazki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OBR_Obrazki.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (RXO_ROZID)
    BEGIN
        IF EXISTS(SELECT i.RXO_ROZID FROM INSERTED i 
            WHERE RXO_ROZID IS NOT NULL AND RXO_ROZID NOT IN (SELECT ROZ_ID FROM ROZ_RodzajeZasobow))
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
    WHERE TAM_TabelaNazwa = 'RXO_RozXObr' 

END 

DECLARE 
    @RXO_ID int, 
    @RXO_OBRID int, 
    @RXO_ROZID int, 
    @RXO_Kolejnosc int 

DECLARE 
    @RXO_ID_old int, 
    @RXO_OBRID_old int, 
    @RXO_ROZID_old int, 
    @RXO_Kolejnosc_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    RXO_ID, 
    RXO_OBRID, 
    RXO_ROZID, 
    RXO_Kolejnosc FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @RXO_ID, 
       @RXO_OBRID, 
       @RXO_ROZID, 
       @RXO_Kolejnosc 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @RXO_ID_old = RXO_ID , 
            @RXO_OBRID_old = RXO_OBRID , 
            @RXO_ROZID_old = RXO_ROZID , 
            @RXO_Kolejnosc_old = RXO_Kolejnosc  
        FROM RXO_RozXObr
        WHERE RXO_ID = @RXO_ID

        if (
            @RXO_ID <> @RXO_ID_old or 
            @RXO_OBRID <> @RXO_OBRID_old or 
            @RXO_ROZID <> @RXO_ROZID_old or 
            (@RXO_Kolejnosc <> @RXO_Kolejnosc_old or (@RXO_Kolejnosc is null and @RXO_Kolejnosc_old is not null) or (@RXO_Kolejnosc is not null and @RXO_Kolejnosc_old is null)) 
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
    UPDATE RXO_RozXObr with (ROWLOCK) SET 
       RXO_ID = @RXO_ID, 
       RXO_OBRID = @RXO_OBRID, 
       RXO_ROZID = @RXO_ROZID, 
       RXO_Kolejnosc = @RXO_Kolejnosc 
    WHERE RXO_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT RXO_ID FROM DELETED) ELSE @RXO_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'RXO_RozXObr'

END
";
            
            return dBStoredObject;
            
        }

    }
}
