/*
 * Builds a trigger definition that rolls back inserts or updates of hotel offer headers whose
 * standard stay length exceeds the validity period. The three service applications are exempt.
 */
using TortaDor;

namespace LorroVia
{
    public class Trigger_OHN_OfertyHoteloweNaglowki_AfterUI
    {   
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject myDBStoredObject = new DBStoredObject();
            myDBStoredObject._Name = "Trigger_OHN_OfertyHoteloweNaglowki_AfterUI";
            myDBStoredObject._Typ = DBStoredObjectTypes.TR;
            // DATEDIFF counts day boundaries. An offer valid from the 1st to the 5th gives 4, so a
            // stay of 5 is rejected and a stay of 4 is allowed. The rollback ends the caller's
            // whole transaction.
            myDBStoredObject._Text = @"CREATE TRIGGER [dbo].[Trigger_OHN_OfertyHoteloweNaglowki_AfterUI]
ON dbo.OHN_OfertyHoteloweNaglowki
AFTER UPDATE, INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''

DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 

IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    IF EXISTS (SELECT i.OHN_ID FROM INSERTED i WHERE DATEDIFF(day,i.OHN_WaznaOd,i.OHN_WaznaDo)< i.OHN_IloscDniPobytu)
    BEGIN
        SET @Komunikat = 'Ustawiona Standardowa długość pobytu jest większa niż okres ważności oferty.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END
END

END
";
            return myDBStoredObject;
        }
    }
}
