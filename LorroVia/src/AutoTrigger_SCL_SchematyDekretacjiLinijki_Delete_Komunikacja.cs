namespace LorroVia
{
    /// <summary>
    /// Builds an AFTER DELETE trigger on SCL_SchematyDekretacjiLinijki. It queues the deleted ids
    /// in URE and clears their 'SCL' KMR markers.
    /// </summary>
    public class AutoTrigger_SCL_SchematyDekretacjiLinijki_Delete_Komunikacja
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject o = new TortaDor.DBStoredObject();
            o._Name = "AutoTrigger_SCL_SchematyDekretacjiLinijki_Delete_Komunikacja";
            o._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The IF NOT EXISTS governs only the INSERT. The KMR delete always runs. Only deleted
            // IDs not already in URE_UsunieteRekordy are inserted. For example, deleting ids 5 and
            // 6 when 5 is already in URE records nothing for 6.
            o._Text = "\r\nCREATE TRIGGER AutoTrigger_SCL_SchematyDekretacjiLinijki_Delete_Komunikacja \r\n    ON SCL_SchematyDekretacjiLinijki AFTER DELETE \r\nAS\r\nBEGIN\r\n\r\nIF EXISTS(SELECT 1 FROM DELETED)\r\n    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (\r\n        URE_TabelaNazwa, \r\n        URE_TabelaID, \r\n        URE_CzyWyslane)\r\n    SELECT \r\n        'SCL_SchematyDekretacjiLinijki', \r\n        SCL_ID, \r\n        0 \r\n    FROM Deleted WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'SCL_SchematyDekretacjiLinijki' and URE_TabelaID = SCL_ID) \r\n\r\n    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) \r\n    FROM KMR_KomunikacjaRekordy \r\n    JOIN DELETED ON KMR_TabelaNazwa = 'SCL' AND KMR_TabelaID = SCL_ID\r\n\r\nEND\r\n";
            return o;
        }
    }
}
