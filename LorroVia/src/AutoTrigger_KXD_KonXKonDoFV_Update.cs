// AutoTrigger_KXD_KonXKonDoFV_Update
namespace LorroVia
{
    /// <summary>
    /// Holds only a static factory, with no fields, for the INSTEAD OF UPDATE trigger on
    /// KXD_KonXKonDoFV. Its text has the same layout as the KXA_KatXArt update trigger, with three
    /// columns.
    /// </summary>
    public class AutoTrigger_KXD_KonXKonDoFV_Update
    {
        /// <summary>
        /// Builds a new descriptor with the trigger's name, type and text. For a session whose
        /// APP_NAME() is not one of the three listed names, the trigger first refuses any statement
        /// with KXD_ID in its SET list, even when the value is unchanged. It then refuses any row
        /// with a null KXD_KONID or KXD_KONIDDoFV. Last, only for a column in SET, it refuses any
        /// value missing from KON_Kontrahenci, which both reference columns point at. It then reads
        /// the station flags for HOST_NAME() and this table's metadata flags. Each flag keeps its
        /// opening value when no row matches.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject DBStoredObjectRet = default(TortaDor.DBStoredObject);
            // Each call returns its own new object, so the method never returns null.
            DBStoredObjectRet = new TortaDor.DBStoredObject();
            DBStoredObjectRet._Name = "AutoTrigger_KXD_KonXKonDoFV_Update";
            // The name must match the one after CREATE TRIGGER in the text.
            DBStoredObjectRet._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Each cursor row is compared with the stored row of the same KXD_ID using plain <>.
            // Checked sessions have already refused nulls, so these comparisons never meet NULL
            // there. Once one row differs, @runCzyBylaZmianaIstotnychPol stays 1 for the rest of
            // the batch. Example: a station with VSSP_CzyCentrala 0, metadata flags 0, 0 and 1 and
            // a recent activity date changes KXD_KONIDDoFV from 10 to 12. It gets the head-office
            // error, and the statement rolls back. Every column is written back from INSERTED.
            // When DELETED holds exactly one row, that row's KXD_ID picks the target.
            DBStoredObjectRet._Text = @"
CREATE TRIGGER AutoTrigger_KXD_KonXKonDoFV_Update
ON KXD_KonXKonDoFV
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'KXD_KonXKonDoFV'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'KXD_KonXKonDoFV'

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
    IF UPDATE (KXD_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KXD_ID FROM INSERTED i WHERE i.KXD_KONID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KXD_ID FROM INSERTED i WHERE i.KXD_KONIDDoFV IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola  do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (KXD_KONID)
    BEGIN
        IF EXISTS(SELECT i.KXD_KONID FROM INSERTED i 
            WHERE KXD_KONID IS NOT NULL AND KXD_KONID NOT IN (SELECT KON_ID FROM KON_Kontrahenci))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KON_Kontrahenci.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (KXD_KONIDDoFV)
    BEGIN
        IF EXISTS(SELECT i.KXD_KONIDDoFV FROM INSERTED i 
            WHERE KXD_KONIDDoFV IS NOT NULL AND KXD_KONIDDoFV NOT IN (SELECT KON_ID FROM KON_Kontrahenci))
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
    WHERE TAM_TabelaNazwa = 'KXD_KonXKonDoFV' 

END 

DECLARE 
    @KXD_ID int, 
    @KXD_KONID int, 
    @KXD_KONIDDoFV int 

DECLARE 
    @KXD_ID_old int, 
    @KXD_KONID_old int, 
    @KXD_KONIDDoFV_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    KXD_ID, 
    KXD_KONID, 
    KXD_KONIDDoFV FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @KXD_ID, 
       @KXD_KONID, 
       @KXD_KONIDDoFV 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @KXD_ID_old = KXD_ID , 
            @KXD_KONID_old = KXD_KONID , 
            @KXD_KONIDDoFV_old = KXD_KONIDDoFV  
        FROM KXD_KonXKonDoFV
        WHERE KXD_ID = @KXD_ID

        if (
            @KXD_ID <> @KXD_ID_old or 
            @KXD_KONID <> @KXD_KONID_old or 
            @KXD_KONIDDoFV <> @KXD_KONIDDoFV_old 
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
    UPDATE KXD_KonXKonDoFV with (ROWLOCK) SET 
       KXD_ID = @KXD_ID, 
       KXD_KONID = @KXD_KONID, 
       KXD_KONIDDoFV = @KXD_KONIDDoFV 
    WHERE KXD_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT KXD_ID FROM DELETED) ELSE @KXD_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'KXD_KonXKonDoFV'

END
";
            // spTZM_ZapiszZmiane is called once per statement with the table name, after the
            // cursor closes, and only when no check has rolled back. The three listed sessions
            // reach it too.
            return DBStoredObjectRet;
        }
    }
}
