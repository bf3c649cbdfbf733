/*
 * Supplies an AFTER INSERT trigger for ODK_OdsetkiKarne whose only effect is to delete
 * KMR_KomunikacjaRekordy rows whose KMR_TabelaID equals an inserted ODK_ID.
 */
using System.Data.SqlClient;

using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_ODK_OdsetkiKarne_Insert_Komunikacja
    {
        #region Definicja procedury: ODK_OdsetkiKarne_Insert_Komunikacja_AutoTrigger

        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "AutoTrigger_ODK_OdsetkiKarne_Insert_Komunikacja";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // The join matches KMR_TabelaNazwa on the short code 'ODK', not on the full table
            // name.
            dbObj._Text = @"CREATE TRIGGER AutoTrigger_ODK_OdsetkiKarne_Insert_Komunikacja 
    ON ODK_OdsetkiKarne AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'ODK' AND KMR_TabelaID = ODK_ID

END
";

            return dbObj;
        }


        #endregion

    }
}
