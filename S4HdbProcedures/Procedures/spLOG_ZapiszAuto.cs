/*
 * Produces the definition of spLOG_ZapiszAuto, which takes LOG_ID from spPodajIDDlaTabeli first
 * and then inserts exactly one LOG_Log row with it.
 */
using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// A log entry written by a trigger. The triggers of 030 pass @LOG_OPRID, @LOG_LOTID, @LOG_LOPID,
    /// @LOG_STAID, @LOG_Klucz, @LOG_Tabela, @LOG_Zapis by name, Trigger_PAR_Parametry_After passes
    /// them by position in that order, and Trigger_CEL_AfterDelete_API adds @LOG_CzyWyslane = 0.
    /// </summary>
    public class spLOG_ZapiszAuto
    {
        /// <summary>
        /// A new object per call, holding the name, the kind tag and the procedure text.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spLOG_ZapiszAuto";

            dbObj._Typ = DBStoredObjectTypes.P;

            // LEFT(@LOG_Tabela, 3) makes both 'KOS_KontrahenciSalda' and 'KOS' store 'KOS', so a
            // table name and its prefix are stored alike. The parameter default covers only an
            // omitted argument; the ISNULL also turns an explicit NULL into 1, so no caller can
            // store NULL there. The return value is always 0.
            dbObj._Text = @"CREATE PROCEDURE [dbo].[spLOG_ZapiszAuto]
    @LOG_OPRID int,
    @LOG_LOTID tinyint,
    @LOG_LOPID tinyint,
    @LOG_STAID int,
    @LOG_Klucz bigint,
    @LOG_Tabela varchar(100),
    @LOG_Zapis nvarchar(1000),
    @LOG_CzyWyslane bit = 1
AS
BEGIN
    SET NOCOUNT ON

    -- One row in LOG_Log: operator and station, the type of the event (LOT), the record it concerns
    -- (key, and the table's three-letter prefix: callers pass the table's name or its prefix) and
    -- the text, at the server's time. @LOG_LOPID, the level of the information (1 information,
    -- 2 warning, 3 error), has no column in LOG_Log and is not stored. LOG_CzyWyslane is 1 (the
    -- column's default) unless the caller gives it. A text built from a NULL is stored empty, so a
    -- log entry never stops the caller's change. LOG_ID comes from the table's counter.
    DECLARE @LOG_ID bigint
    EXEC spPodajIDDlaTabeli 'LOG_Log', @LOG_ID OUTPUT

    INSERT INTO LOG_Log WITH (ROWLOCK) (LOG_ID, LOG_OPRID, LOG_Czas, LOG_LOTID, LOG_STAID, LOG_Klucz, LOG_Tabela, LOG_Zapis, LOG_CzyWyslane)
    VALUES (@LOG_ID, @LOG_OPRID, GETDATE(), @LOG_LOTID, @LOG_STAID, @LOG_Klucz, LEFT(@LOG_Tabela, 3), ISNULL(@LOG_Zapis, ''), ISNULL(@LOG_CzyWyslane, 1))

    RETURN 0
END
";

            return (dbObj);
        }
    }
}
