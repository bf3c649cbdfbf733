/*
 * Builds a DBStoredObject for a trigger that runs after updates on OPG_OperatorzyGrupy and deletes
 * the KMR_KomunikacjaRekordy rows filed under 'OPG' for the updated ids.
 */
using System;
using TortaDor;


namespace LorroVia
{
    public class AutoTrigger_OPG_OperatorzyGrupy_Update_Komunikacja
    {

      public static DBStoredObject CreateStoredObject()
      {
        DBStoredObject obj = new DBStoredObject();

        obj._Name = "AutoTrigger_OPG_OperatorzyGrupy_Update_Komunikacja";
        obj._Typ = DBStoredObjectTypes.TR;
        // Unlike the insert script, this text starts with a blank line. Inserted carries the
        // post-update values, so if OPG_ID itself changes, only records matching the new id are
        // deleted.
        obj._Text = "" + Environment.NewLine + 
        "CREATE TRIGGER AutoTrigger_OPG_OperatorzyGrupy_Update_Komunikacja " + Environment.NewLine + 
        "    ON OPG_OperatorzyGrupy AFTER UPDATE " + Environment.NewLine + 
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
