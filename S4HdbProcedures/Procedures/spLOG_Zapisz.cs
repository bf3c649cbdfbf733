using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// A log entry written by the program (SqlKomendy.spLOG_Zapisz: FrmTransmisjaECR, the fiscal printer loop, the
    /// export to accounting) and by Trigger_OPG_OperatorzyGrupy_After_Insert, all passing by position: operator, type
    /// of the event (LOT), level of the information, station, key, table, text. The row is the one spLOG_ZapiszAuto
    /// writes.
    /// </summary>
    public class spLOG_Zapisz
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spLOG_Zapisz";

            dbObj._Typ = DBStoredObjectTypes.P;

            dbObj._Text = @"CREATE PROCEDURE [dbo].[spLOG_Zapisz]
    @LOG_OPRID int,
    @LOG_LOTID tinyint,
    @LOG_LOPID tinyint,
    @LOG_STAID int,
    @LOG_Klucz bigint,
    @LOG_Tabela varchar(100),
    @LOG_Zapis nvarchar(1000)
AS
BEGIN
    SET NOCOUNT ON

    EXEC dbo.spLOG_ZapiszAuto @LOG_OPRID, @LOG_LOTID, @LOG_LOPID, @LOG_STAID, @LOG_Klucz, @LOG_Tabela, @LOG_Zapis

    RETURN 0
END
";

            return (dbObj);
        }
    }
}
