/*
 * Returns a DBStoredObject of type TR holding the CREATE TRIGGER text for a delete guard on
 * SWR_SposobyWycenyRezerwacji.
 */
using TortaDor;
namespace LorroVia
{ public class AutoTrigger_SWR_SposobyWycenyRezerwacji_Delete
{
/// <summary>
/// INSTEAD OF DELETE trigger on SWR_SposobyWycenyRezerwacji. Sessions not named ZALTARENSerwis,
/// ZALTARENSerwisApp or SQLRemoting get an error and a rollback.
/// </summary>
public static DBStoredObject CreateStoredObject()
{
DBStoredObject myobj = new DBStoredObject();
myobj._Name = "AutoTrigger_SWR_SposobyWycenyRezerwacji_Delete";
myobj._Typ = DBStoredObjectTypes.TR;
// The session name comes from APP_NAME(), which the client connection supplies. A refused delete
// raises an error of severity 16 whose message names the table. ROLLBACK TRAN then undoes the
// caller's whole open transaction, not only this DELETE, and RETURN ends the trigger.
myobj._Text = "\r\nCREATE TRIGGER AutoTrigger_SWR_SposobyWycenyRezerwacji_Delete\r\nON SWR_SposobyWycenyRezerwacji\r\nINSTEAD OF DELETE\r\nAS\r\nBEGIN\r\nSET NOCOUNT ON\r\n\r\nDECLARE @Komunikat varchar(250)\r\nSET @Komunikat = ''\r\nDECLARE @NazwaTabeliMianownik varchar(50)\r\nSET @NazwaTabeliMianownik = 'SWR_SposobyWycenyRezerwacji'\r\nDECLARE @NazwaTabeliDopelniacz varchar(50)\r\nSET @NazwaTabeliDopelniacz = 'SWR_SposobyWycenyRezerwacji'\r\n\r\nDECLARE @AppName NVARCHAR(50) \r\nSET @AppName = APP_NAME() \r\nIF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') \r\nBEGIN \r\n  SET @Komunikat = 'Zakaz usuwania danych z tabeli ' + @NazwaTabeliMianownik \r\n  RAISERROR(@komunikat, 16, 1)\r\n  ROLLBACK TRAN\r\n  RETURN\r\n  END\r\nEND\r\n";
return myobj;
} 
} }
