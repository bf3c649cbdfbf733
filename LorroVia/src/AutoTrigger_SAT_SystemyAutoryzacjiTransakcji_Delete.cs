/*
 * Builds the description of a SQL Server trigger that guards deletes on
 * SAT_SystemyAutoryzacjiTransakcji: CreateStoredObject fills a new DBStoredObject with the
 * trigger's name, the TR type and its CREATE TRIGGER script, then returns it.
 */
using System.Runtime.Remoting;

using TortaDor;

namespace LorroVia {
	public class AutoTrigger_SAT_SystemyAutoryzacjiTransakcji_Delete {
		public static DBStoredObject CreateStoredObject() {
			DBStoredObject oStoredObject = new DBStoredObject();
			oStoredObject._Name = "AutoTrigger_SAT_SystemyAutoryzacjiTransakcji_Delete";
			oStoredObject._Typ = DBStoredObjectTypes.TR;
			// The trigger runs INSTEAD OF DELETE. When APP_NAME() matches none of the three listed
			// names, it raises a severity 16 error and rolls the transaction back.
			oStoredObject._Text = "\r\nCREATE TRIGGER AutoTrigger_SAT_SystemyAutoryzacjiTransakcji_Delete\r\nON SAT_SystemyAutoryzacjiTransakcji\r\nINSTEAD OF DELETE\r\nAS\r\nBEGIN\r\nSET NOCOUNT ON\r\n\r\nDECLARE @Komunikat varchar(250)\r\nSET @Komunikat = ''\r\nDECLARE @NazwaTabeliMianownik varchar(50)\r\nSET @NazwaTabeliMianownik = 'SAT_SystemyAutoryzacjiTransakcji'\r\nDECLARE @NazwaTabeliDopelniacz varchar(50)\r\nSET @NazwaTabeliDopelniacz = 'SAT_SystemyAutoryzacjiTransakcji'\r\n\r\nDECLARE @AppName NVARCHAR(50) \r\nSET @AppName = APP_NAME() \r\nIF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') \r\nBEGIN \r\n  SET @Komunikat = 'Zakaz usuwania danych z tabeli ' + @NazwaTabeliMianownik \r\n  RAISERROR(@komunikat, 16, 1)\r\n  ROLLBACK TRAN\r\n  RETURN\r\n  END\r\nEND\r\n";
			return oStoredObject;
		}
	}
}
