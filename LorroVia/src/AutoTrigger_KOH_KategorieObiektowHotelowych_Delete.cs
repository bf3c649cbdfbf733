/*
 * Builds a DBStoredObject holding an INSTEAD OF DELETE trigger on KOH_KategorieObiektowHotelowych
 * that rejects deletes from other clients. When APP_NAME() is not one of the three listed
 * application names, the trigger raises a severity-16 error naming the table. It then rolls back
 * the whole transaction, so earlier work in that transaction is undone too.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_KOH_KategorieObiektowHotelowych_Delete
    {

        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject result = new DBStoredObject();

            result._Name = "AutoTrigger_KOH_KategorieObiektowHotelowych_Delete";
            result._Typ = DBStoredObjectTypes.TR;
            result._Text = "\r\nCREATE TRIGGER AutoTrigger_KOH_KategorieObiektowHotelowych_Delete\r\nON KOH_KategorieObiektowHotelowych\r\nINSTEAD OF DELETE\r\nAS\r\nBEGIN\r\nSET NOCOUNT ON\r\n\r\nDECLARE @Komunikat varchar(250)\r\nSET @Komunikat = ''\r\nDECLARE @NazwaTabeliMianownik varchar(50)\r\nSET @NazwaTabeliMianownik = 'KOH_KategorieObiektowHotelowych'\r\nDECLARE @NazwaTabeliDopelniacz varchar(50)\r\nSET @NazwaTabeliDopelniacz = 'KOH_KategorieObiektowHotelowych'\r\n\r\nDECLARE @AppName NVARCHAR(50) \r\nSET @AppName = APP_NAME() \r\nIF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') \r\nBEGIN \r\n  SET @Komunikat = 'Zakaz usuwania danych z tabeli ' + @NazwaTabeliMianownik \r\n  RAISERROR(@komunikat, 16, 1)\r\n  ROLLBACK TRAN\r\n  RETURN\r\n  END\r\nEND\r\n";
            return result;
        }
        
    }

}
