/*
 * Supplies the definition of a SQL Server trigger that takes over every DELETE on AXK_ArtXKat. The
 * script's only guard is the workstation and table-metadata lookup. When that passes, the trigger
 * deletes the same IDs itself and records the change. When it fails, the error and rollback leave
 * every row in place.
 */
namespace LorroVia
{
   /// <summary>
   /// Builds the INSTEAD OF DELETE trigger for AXK_ArtXKat. It applies only the headquarters rule,
   /// with no reference checks or logging.
   /// </summary>
   public class AutoTrigger_AXK_ArtXKat_Delete
   {
      /// <summary>
      /// Returns a new object on each call. Nothing touches a database here; the CREATE TRIGGER
      /// text takes effect only once it is executed.
      /// </summary>
      public static TortaDor.DBStoredObject CreateStoredObject()
      {
         TortaDor.DBStoredObject dbTrigger = new TortaDor.DBStoredObject();
         // _Name repeats the identifier after CREATE TRIGGER in _Text. Both are plain literals, so
         // renaming one without the other leaves them disagreeing.
         dbTrigger._Name = "AutoTrigger_AXK_ArtXKat_Delete";
         dbTrigger._Typ = TortaDor.DBStoredObjectTypes.TR;
         // Blocking needs a matching workstation that is not headquarters plus metadata marking
         // the table one-way, deletable and sent. Service connections always delete.
         // spTZM_ZapiszZmiane is recorded once per statement.
         dbTrigger._Text = @"
CREATE TRIGGER AutoTrigger_AXK_ArtXKat_Delete
ON AXK_ArtXKat
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'AXK_ArtXKat'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'AXK_ArtXKat'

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
    WHERE TAM_TabelaNazwa = 'AXK_ArtXKat' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM AXK_ArtXKat WHERE AXK_ID IN (SELECT d.AXK_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'AXK_ArtXKat'

END
";
         // In the script, the flags start at headquarters 1 and two-way 1, and a SELECT that finds
         // no row leaves variables unchanged. So an unknown HOST_NAME() or a table absent from
         // TAM_TabeleMetadane lets the delete go ahead. The DELETE inside this INSTEAD OF trigger
         // does not fire it again, so that statement performs the real removal.
         return dbTrigger;
      }

   }
}
