namespace LorroVia
{
    // 1 class per file
    public class AutoTrigger_OXM_OprXMag_Update
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject o = new TortaDor.DBStoredObject();
            o._Name = "AutoTrigger_OXM_OprXMag_Update";
            o._Typ = TortaDor.DBStoredObjectTypes.TR;

    //the Text string is automatically generated from SQL. Do not edit manually.

    //~~~~~~Generator_Text~~~~~~
            o._Text =
@"
CREATE TRIGGER AutoTrigger_OXM_OprXMag_Update
ON OXM_OprXMag
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'OXM_OprXMag'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'OXM_OprXMag'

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
    IF UPDATE (OXM_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OXM_ID FROM INSERTED i WHERE i.OXM_OPRID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Operator do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OXM_ID FROM INSERTED i WHERE i.OXM_MAGID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Magazyn do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (OXM_OPRID)
    BEGIN
        IF EXISTS(SELECT i.OXM_OPRID FROM INSERTED i 
            WHERE OXM_OPRID IS NOT NULL AND OXM_OPRID NOT IN (SELECT OPR_ID FROM OPR_Operatorzy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OPR_Operatorzy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (OXM_MAGID)
    BEGIN
        IF EXISTS(SELECT i.OXM_MAGID FROM INSERTED i 
            WHERE OXM_MAGID IS NOT NULL AND OXM_MAGID NOT IN (SELECT MAG_ID FROM MAG_Magazyny))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem MAG_Magazyny.'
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
    WHERE TAM_TabelaNazwa = 'OXM_OprXMag' 

END 

DECLARE 
    @OXM_ID bigint, 
    @OXM_OPRID int, 
    @OXM_MAGID int 

DECLARE 
    @OXM_ID_old bigint, 
    @OXM_OPRID_old int, 
    @OXM_MAGID_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    OXM_ID, 
    OXM_OPRID, 
    OXM_MAGID FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @OXM_ID, 
       @OXM_OPRID, 
       @OXM_MAGID 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @OXM_ID_old = OXM_ID , 
            @OXM_OPRID_old = OXM_OPRID , 
            @OXM_MAGID_old = OXM_MAGID  
        FROM OXM_OprXMag
        WHERE OXM_ID = @OXM_ID

        if (
            @OXM_ID <> @OXM_ID_old or 
            @OXM_OPRID <> @OXM_OPRID_old or 
            @OXM_MAGID <> @OXM_MAGID_old 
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
    UPDATE OXM_OprXMag with (ROWLOCK) SET 
       OXM_ID = @OXM_ID, 
       OXM_OPRID = @OXM_OPRID, 
       OXM_MAGID = @OXM_MAGID 
    WHERE OXM_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT OXM_ID FROM DELETED) ELSE @OXM_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'OXM_OprXMag'

END
";
    //~~~~~~End_Generator_Text~~~~~~


            return o;
        }
    }
}
