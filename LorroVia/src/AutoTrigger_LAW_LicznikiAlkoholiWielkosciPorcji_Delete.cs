/*
 * Builds a DBStoredObject of type TR holding an INSTEAD OF DELETE trigger on
 * LAW_LicznikiAlkoholiWielkosciPorcji that refuses deletes from any application except three
 * listed names.
 */
#pragma warning disable 108
namespace LorroVia {
    using TortaDor;

    public class AutoTrigger_LAW_LicznikiAlkoholiWielkosciPorcji_Delete {

        public static DBStoredObject CreateStoredObject() {
			DBStoredObject retVal = new DBStoredObject();
			retVal._Name = "AutoTrigger_LAW_LicznikiAlkoholiWielkosciPorcji_Delete";
			retVal._Typ = DBStoredObjectTypes.TR;
			// For other callers, the APP_NAME() check leads to RAISERROR severity 16, ROLLBACK
			// TRAN and RETURN. The body holds no DELETE statement, so for the listed applications
			// the trigger ends without error and without removing the rows.
			retVal._Text = ("\r\nCREATE TRIGGER AutoTrigger_LAW_LicznikiAlkoholiWielkosciPorcji_Delete\r\nON LAW_LicznikiAlkoholiWielkosciPorcji\r\nINSTEAD OF DELETE\r\nAS\r\nBEGIN\r\nSET NOCOUNT ON\r\n\r\nDECLARE @Komunikat varchar(250)\r\nSET @Komunikat = \'\'\r\nDECLARE @NazwaTabeliMianownik varchar(50)\r\nSET @NazwaTabeliMianownik = \'LAW_LicznikiAlkoholiWielkosciPorcji\'\r\nDECLARE @NazwaTabeliDopelniacz varchar(50)\r\nSET @NazwaTabeliDopelniacz = \'LAW_LicznikiAlkoholiWielkosciPorcji\'\r\n\r\nDECLARE @AppName NVARCHAR(50) \r\nSET @AppName = APP_NAME() \r\nIF(@AppName <> \'S4HSerwis\' AND @AppName <> \'S4HSerwisApp\' AND @AppName <> \'SQLRemoting\') \r\nBEGIN \r\n  SET @Komunikat = \'Zakaz usuwania danych z tabeli \' + @NazwaTabeliMianownik \r\n  RAISERROR(@komunikat, 16, 1)\r\n  ROLLBACK TRAN\r\n  RETURN\r\n  END\r\nEND\r\n");
			return retVal;
		}
	}
}
#pragma warning restore 108
