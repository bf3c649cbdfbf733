/*
 * Builds a DBStoredObject that holds the name and script of a SQL Server trigger; the trigger runs
 * after inserts into OPG_OperatorzyGrupy and deletes the matching rows from
 * KMR_KomunikacjaRekordy.
 */
using System;
using TortaDor;


namespace LorroVia
{
    public class AutoTrigger_OPG_OperatorzyGrupy_Insert_Komunikacja
    {

      public static DBStoredObject CreateStoredObject()
      {
        DBStoredObject obj = new DBStoredObject();

        obj._Name = "AutoTrigger_OPG_OperatorzyGrupy_Insert_Komunikacja";
        obj._Typ = DBStoredObjectTypes.TR;
        // Inserted holds the new rows, so each new OPG_ID removes any KMR_KomunikacjaRekordy row
        // filed under table name 'OPG' with that same id; ROWLOCK asks for row-level locks.
        obj._Text = "CREATE TRIGGER AutoTrigger_OPG_OperatorzyGrupy_Insert_Komunikacja " + Environment.NewLine + 
        "    ON OPG_OperatorzyGrupy AFTER INSERT " + Environment.NewLine + 
        "AS" + Environment.NewLine + 
        "BEGIN" + Environment.NewLine + 
        "" + Environment.NewLine + 
        "    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) " + Environment.NewLine + 
        "    FROM KMR_KomunikacjaRekordy " + Environment.NewLine + 
        "    JOIN Inserted ON KMR_TabelaNazwa = 'OPG' AND KMR_TabelaID = OPG_ID" + Environment.NewLine + 
        "" + Environment.NewLine + 
        "END" + Environment.NewLine + 
        "";

        return obj;

      }

    }
}
