/*
 * Builds a trigger that deletes the KMR_KomunikacjaRekordy rows for table INF whose id is in
 * DELETED, after any change to dbo.INF_Informacje. Inserts leave DELETED empty and remove nothing,
 * while updates remove rows by the old INF_ID.
 */
using TortaDor;

namespace LorroVia
{
    public class Trigger_INF_Informacje_IUD_Komunikacja
    {   
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject myDBStoredObject = new DBStoredObject();
            myDBStoredObject._Name = "Trigger_INF_Informacje_IUD_Komunikacja";
            myDBStoredObject._Typ = DBStoredObjectTypes.TR;
            myDBStoredObject._Text = @"
CREATE TRIGGER [dbo].[Trigger_INF_Informacje_IUD_Komunikacja] 
    ON [dbo].[INF_Informacje] AFTER INSERT,UPDATE,DELETE 
AS
BEGIN


    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'INF' AND KMR_TabelaID = INF_ID

END
";
            return myDBStoredObject;
        }
    }
}
