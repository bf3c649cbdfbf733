/*
 * Builds a TortaDor.DBStoredObject that holds the name and CREATE TRIGGER text of an INSTEAD OF
 * DELETE trigger on KCK_KategorieCechaK, and returns it. The trigger checks the calling station
 * and the table's metadata, refuses any delete that touches KCK_ID 1, and otherwise deletes the
 * requested rows itself before calling dbo.spTZM_ZapiszZmiane.
 */
namespace LorroVia
{
    public class AutoTrigger_KCK_KategorieCechaK_Delete
    {
        /// <summary>
        /// Each call builds a new object. _Name repeats the trigger name used in the CREATE TRIGGER
        /// statement, and nothing here runs the SQL, so errors in _Text are not caught at this
        /// point.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject DBStoredObject;

            DBStoredObject = new TortaDor.DBStoredObject();
            DBStoredObject._Name = "AutoTrigger_KCK_KategorieCechaK_Delete";
            DBStoredObject._Typ = TortaDor.DBStoredObjectTypes.TR;

            // Both checks run only when APP_NAME() is none of the three listed names. If no
            // station row matches HOST_NAME(), or no metadata row exists, the defaults keep the
            // blocking condition false. A NULL activity date becomes GETDATE(), which is earlier
            // than now plus 11 months. One DELETED row with KCK_ID 1 rolls back the whole
            // transaction: deleting IDs 1, 2 and 3 removes none of them. The inner DELETE does not
            // fire this INSTEAD OF trigger again. spTZM_ZapiszZmiane runs for every caller, even
            // when no row was deleted.
            DBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_KCK_KategorieCechaK_Delete
ON KCK_KategorieCechaK
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'KCK_KategorieCechaK'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'KCK_KategorieCechaK'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime 
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 1
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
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
    FROM dbo.TAM_TabeleMetadane 
    WHERE TAM_TabelaNazwa = 'KCK_KategorieCechaK' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    IF EXISTS (SELECT d.KCK_ID FROM DELETED d WHERE KCK_ID = 1)
    BEGIN
        RAISERROR('Obiekt domyślny - nie można usunąć.', 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
DELETE FROM KCK_KategorieCechaK WHERE KCK_ID IN (SELECT d.KCK_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'KCK_KategorieCechaK'

END
";




            return DBStoredObject;
        }
    }
}
