/*
 * Builds a DBStoredObject for an INSTEAD OF UPDATE trigger on KAL_Kalendarz. For callers whose
 * APP_NAME is not one of the three listed, it rejects statements that name KAL_ID in their SET
 * list or leave KAL_Data or KAL_CzySwieto NULL, then reads the workstation and metadata flags. It
 * then walks INSERTED with a cursor, comparing each row with its stored version, applying the
 * central-only rule and writing the row back. Finally it calls spTZM_ZapiszZmiane once.
 */
using TortaDor;

namespace LorroVia
{
	public class AutoTrigger_KAL_Kalendarz_Update
	{
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject SO = new DBStoredObject();
            SO._Name = "AutoTrigger_KAL_Kalendarz_Update";
            SO._Typ = DBStoredObjectTypes.TR;
            // Unlike the insert and delete triggers, @runCzyBylaZmianaIstotnychPol starts at 0. It
            // becomes 1 only when a row's new KAL_ID, KAL_Data or KAL_CzySwieto differs from the
            // stored value, and it is not reset in the loop, so the rule then covers every later
            // row. UPDATE(KAL_ID) is true whenever the column is in the SET list, even if
            // unchanged. When DELETED holds exactly one row, the WHERE uses its key, so an
            // unchecked caller can change a key: updating KAL_ID 5 to 7 finds row 5 and writes 7.
            // With several rows, each is matched by its own KAL_ID.
            SO._Text = @"
CREATE TRIGGER AutoTrigger_KAL_Kalendarz_Update
ON KAL_Kalendarz
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'KAL_Kalendarz'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'KAL_Kalendarz'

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
    IF UPDATE (KAL_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KAL_ID FROM INSERTED i WHERE i.KAL_Data IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KAL_ID FROM INSERTED i WHERE i.KAL_CzySwieto IS NULL)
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
    WHERE TAM_TabelaNazwa = 'KAL_Kalendarz' 

END 

DECLARE 
    @KAL_ID int, 
    @KAL_Data smalldatetime, 
    @KAL_CzySwieto bit 

DECLARE 
    @KAL_ID_old int, 
    @KAL_Data_old smalldatetime, 
    @KAL_CzySwieto_old bit 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    KAL_ID, 
    KAL_Data, 
    KAL_CzySwieto FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @KAL_ID, 
       @KAL_Data, 
       @KAL_CzySwieto 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @KAL_ID_old = KAL_ID , 
            @KAL_Data_old = KAL_Data , 
            @KAL_CzySwieto_old = KAL_CzySwieto  
        FROM KAL_Kalendarz
        WHERE KAL_ID = @KAL_ID

        if (
            @KAL_ID <> @KAL_ID_old or 
            @KAL_Data <> @KAL_Data_old or 
            @KAL_CzySwieto <> @KAL_CzySwieto_old 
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
    UPDATE KAL_Kalendarz with (ROWLOCK) SET 
       KAL_ID = @KAL_ID, 
       KAL_Data = @KAL_Data, 
       KAL_CzySwieto = @KAL_CzySwieto 
    WHERE KAL_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT KAL_ID FROM DELETED) ELSE @KAL_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'KAL_Kalendarz'

END
";
            return SO;
        }
    }
}
