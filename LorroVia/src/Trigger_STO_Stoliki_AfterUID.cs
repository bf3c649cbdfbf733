/*
 * Builds the descriptor for a trigger on STO_Stoliki. After an insert or update, it refuses a
 * table whose number or abbreviation already belongs to another table in the same room layout
 * (STO_UKSID). Each INSERTED row is joined to the table as it stands after the change and excluded
 * from matching itself by STO_ID. The number is checked before the abbreviation. Sessions with one
 * of the three listed APP_NAME values skip both checks.
 */
using TortaDor;
namespace LorroVia
{
    public class Trigger_STO_Stoliki_AfterUID
    {
        public static DBStoredObject CreateStoredObject()
        {
            var dbStoredObject = new DBStoredObject();
            dbStoredObject._Name = "Trigger_STO_Stoliki_AfterUID";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // For a delete INSERTED is empty, so neither check can fail. Example: tables 1 and 2
            // in layout 7 have numbers 4 and 5; updating table 2 to number 4 matches table 1 and
            // is rolled back. Two rows inserted in one statement with the same number also match
            // each other. A NULL layout, number or abbreviation never matches, because = with NULL
            // is not true.
            dbStoredObject._Text = @"CREATE TRIGGER [dbo].[Trigger_STO_Stoliki_AfterUID]
ON dbo.STO_Stoliki
AFTER UPDATE, INSERT, DELETE
AS
BEGIN
        SET NOCOUNT ON

    DECLARE @Komunikat varchar(250)
    SET @Komunikat = ''
    DECLARE @NazwaTabeliMianownik varchar(50)
    SET @NazwaTabeliMianownik = 'STO_Stoliki'
    DECLARE @NazwaTabeliDopelniacz varchar(50)
    SET @NazwaTabeliDopelniacz = 'STO_Stoliki'


    DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit  
    set @runCzyCentrala = 1
    set @runCzyWysylkaDwukierunkowa  = 1
    set @runCzyBylaZmianaIstotnychPol  = 0
    set @runCzyTabelaNieusuwalna  = 0
    set @runCzyWysylacDane  = 1
    DECLARE @AppName NVARCHAR(50) 
    SET @AppName = APP_NAME() 
    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
    BEGIN 
        IF EXISTS (SELECT i.STO_ID FROM INSERTED i, STO_Stoliki x WHERE i.STO_UKSID = x.STO_UKSID AND i.STO_Nr = x.STO_Nr and i.STO_ID <> x.STO_ID)
        BEGIN
            SET @Komunikat = 'W tym układzie sali istnieje juz stolik o takim numerze.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            
            RETURN
        END

        IF EXISTS (SELECT i.STO_ID FROM INSERTED i, STO_Stoliki x WHERE i.STO_UKSID = x.STO_UKSID AND i.STO_Skrot = x.STO_Skrot and i.STO_ID <> x.STO_ID)
        BEGIN
            SET @Komunikat = 'W tym układzie sali istnieje juz stolik o takim skrócie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            
            RETURN
        END

    end
        
END
";
            return dbStoredObject;
        }
    }
}
