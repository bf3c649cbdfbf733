/*
 * Supplies the name and SQL text of an INSTEAD OF DELETE trigger on
 * DLT_DokumentySprzedazyLinijkiTypyPozycji, packed into a DBStoredObject by one static factory
 * method.
 */
using System.Windows.Forms;
using TortaDor;


namespace LorroVia
{
    public class AutoTrigger_DLT_DokumentySprzedazyLinijkiTypyPozycji_Delete
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject dBStoredObject = new TortaDor.DBStoredObject();
            dBStoredObject._Name = "AutoTrigger_DLT_DokumentySprzedazyLinijkiTypyPozycji_Delete";
            dBStoredObject._Typ = DBStoredObjectTypes.TR;
            // The trigger replaces the DELETE and never issues its own, so sessions under the
            // three exempt application names get no error but remove no rows. Every other session
            // gets a severity 16 error and a rolled-back transaction.
            dBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_DLT_DokumentySprzedazyLinijkiTypyPozycji_Delete
ON DLT_DokumentySprzedazyLinijkiTypyPozycji
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'DLT_DokumentySprzedazyLinijkiTypyPozycji'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'DLT_DokumentySprzedazyLinijkiTypyPozycji'

DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
  SET @Komunikat = 'Zakaz usuwania danych z tabeli ' + @NazwaTabeliMianownik 
  RAISERROR(@komunikat, 16, 1)
  ROLLBACK TRAN
  RETURN
  END
END
";
            return dBStoredObject;
        }
    }
}
