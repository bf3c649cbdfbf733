/*
 * Produces a stored-object description whose SQL text defines an AFTER INSERT, UPDATE trigger on
 * ZAB_Zabiegi. The trigger rejects any row that is linked to both an article and a category.
 */
namespace LorroVia {
    using TortaDor;
    
    
    public class Trigger_ZAB_Zabiegi_AfterIU {
        
        public static DBStoredObject CreateStoredObject() {
            DBStoredObject objDBStoredObject = new DBStoredObject();
            objDBStoredObject._Name = "Trigger_ZAB_Zabiegi_AfterIU";
            objDBStoredObject._Typ = DBStoredObjectTypes.TR;
            // If the application name is not exempt and any inserted or updated row has both
            // ZAB_ARTID and ZAB_KATID non-null, the trigger raises a severity 16 error and rolls
            // back the whole statement. A row with only one of them set, or with neither, passes.
            objDBStoredObject._Text = @"CREATE TRIGGER [dbo].[Trigger_ZAB_Zabiegi_AfterIU]
ON dbo.ZAB_Zabiegi
AFTER INSERT, UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 1
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
	IF EXISTS (SELECT * FROM INSERTED WHERE ZAB_ARTID IS NOT NULL AND ZAB_KATID IS NOT NULL)
	BEGIN
        SET @Komunikat = 'Nie można dodać zabiegu z przypisanym artykułem i kategorią równocześnie'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        
        RETURN
    END
END 



END
";
            return objDBStoredObject;
        }
    }
}
