using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// The configuration switches kept in the database (exec spKNF_Konfiguracja @OPR_ID, @NrStanowiska: 032
    /// Program and 004 OdczytKonfiguracji add them to Semafory, where they win over Semafory.ini): the name
    /// and value of each switch not blocked. KNF_Konfiguracja holds no operator or station column, so the
    /// switches are the same for every caller.
    /// </summary>
    public class spKNF_Konfiguracja
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spKNF_Konfiguracja";

            dbObj._Typ = DBStoredObjectTypes.P;

            dbObj._Text = @"CREATE PROCEDURE [dbo].[spKNF_Konfiguracja]
    @OPR_ID int = 0,
    @NrStanowiska int = 0
AS
BEGIN
    SET NOCOUNT ON

    SELECT KNF_Nazwa, KNF_Wartosc
    FROM KNF_Konfiguracja
    WHERE KNF_CzyZablokowany = 0
    ORDER BY KNF_Nazwa

    RETURN 0
END
";

            return (dbObj);
        }
    }
}
