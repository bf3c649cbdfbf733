using TortaDor;

namespace S4HdbFunctions
{
    /// <summary>
    /// The change markers 004 ObslugaSemafora polls (select * from fnSEM_Semafory()): the SEM_Semafor row with
    /// its row version as a number (SEM_Timestamp, which rises with every change), the server's time
    /// (AktualnyCzas) and the change time of each area.
    /// </summary>
    public class fnSEM_Semafory
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "fnSEM_Semafory";

            dbObj._Typ = DBStoredObjectTypes.IF;

            dbObj._Text = @"CREATE FUNCTION [dbo].[fnSEM_Semafory]
(
)
RETURNS TABLE
AS
RETURN
(
    SELECT CAST(SEM_Timestamp AS bigint) AS SEM_Timestamp, GETDATE() AS AktualnyCzas,
        SEM_ZmianaRachunkowPOS, SEM_ZmianaRachunkowPOSKDS, SEM_ZmianaRezerwacji, SEM_ZmianaMeldunkow,
        SEM_ZmianaDokumentowMagazynowych, SEM_ZmianaDokumentowSprzedazy, SEM_ZmianaParametrow,
        SEM_ZmianaRozkazowCentrali, SEM_ZmianaRozkazowBonownika, SEM_ZmianaPolecenDF,
        SEM_PrzyjecieRachunkuZZewnatrz, SEM_PrzyjecieRezerwacjiZZewnatrz, SEM_ZmienionoBazeTowarow,
        SEM_ZmienionoBazeKontrahentow, SEM_WyslanoWiadomosc, SEM_ZmianaFakturVAT,
        SEM_ZmianaTabeliRezerwacjiTymczasowych, SEM_WyjscieZRachunkuPOS, SEM_ZmianaWCRM,
        SEM_ZmianaHousekeeping, SEM_ZmianaStatusowPokoi, SEM_ZamkniecieZmiany, SEM_ZmianaSterowan,
        SEM_ZmianaArtykulowUkrytych, SEM_ZmianaOtwartejZmiany, SEM_ZmianaArtykulow, SEM_ZmianaKategorii,
        SEM_ZmianaINF, SEM_ZmianaPRC, SEM_ZmianaCen
    FROM SEM_Semafor
)
";

            return (dbObj);
        }
    }
}
