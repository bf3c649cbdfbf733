/*
 * Holds the definition of spStartBazyDanych, the procedure that seeds the rows the rest of the
 * system expects to find. Every insert in it is guarded by its own NOT EXISTS, so a second run
 * after an update inserts nothing that is already there.
 */
using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// The start of the database: 027 DBCreator runs it at the end of CREATE and UPDATE
    /// (declare @i int exec @i=spStartBazyDanych select isnull(@i,0) as V) and 011 InstallHelper
    /// after an installation. It returns 0 on success and no result set (DBCreator reads the first
    /// one as the code).
    /// </summary>
    public class spStartBazyDanych
    {
        /// <summary>
        /// Only the definition is built here; the procedure runs when the caller executes the text
        /// on a database.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spStartBazyDanych";

            dbObj._Typ = DBStoredObjectTypes.P;

            // The SEM_Semafor and ZMI_Zmienne checks have no WHERE, so any existing row, whatever
            // its ID, stops the insert. The PLR checks look at IDs 1 and 4 only, so other kinds
            // don't matter. The global row is one with all five scope columns NULL; a row with any
            // of them set does not count, so it is still inserted when only such rows exist. No
            // transaction wraps the steps, so a failure leaves earlier inserts in place and the
            // next run adds the rest.
            dbObj._Text = @"CREATE PROCEDURE [dbo].[spStartBazyDanych]
AS
BEGIN
    SET NOCOUNT ON

    -- It runs again after every update, so each step only adds a row that is missing.
    -- A step that fails raises its error to the caller.

    -- SEM_Semafor: its one row (SEM_ID = 1). The triggers stamp change times on it with an UPDATE
    -- without WHERE, the programs read it back, and Trigger_SEM_Semafor_InsertNietypowy allows no
    -- other row.
    IF NOT EXISTS (SELECT 1 FROM SEM_Semafor)
        INSERT INTO SEM_Semafor (SEM_ID) VALUES (1)

    -- ZMI_Zmienne: its one row of global variables, which the programs read and update. Among them
    -- ZMI_DataZas, the resource limit that Trigger_ZAS_Zasoby_AfterUpdateL checks: it stays NULL
    -- until the program writes it from its licence.
    IF NOT EXISTS (SELECT 1 FROM ZMI_Zmienne)
        INSERT INTO ZMI_Zmienne (ZMI_ID) VALUES (1)

    -- PLR_PlikiRodzaje: the kinds of the stored files that the update uses: 1 the application files
    -- the stations download at start, 4 the files of an update not yet committed (011 InstallHelper
    -- stores them, spPLK_ZatwierdzPlikiTymczasoweAktualizacji makes them kind 1).
    IF NOT EXISTS (SELECT 1 FROM PLR_PlikiRodzaje WHERE PLR_ID = 1)
        INSERT INTO PLR_PlikiRodzaje (PLR_ID, PLR_Skrot, PLR_Nazwa) VALUES (1, 'APL', 'Pliki aplikacji')
    IF NOT EXISTS (SELECT 1 FROM PLR_PlikiRodzaje WHERE PLR_ID = 4)
        INSERT INTO PLR_PlikiRodzaje (PLR_ID, PLR_Skrot, PLR_Nazwa) VALUES (4, 'TMP', 'Pliki tymczasowe aktualizacji')

    -- PAR_Parametry: the global parameters row (no site group, site, station group, point of sale
    -- or station), which S4HdbStart reads for the backup folder and the Lite version reads its
    -- parameters from (004 OdczytKonfiguracji stops without it). Its columns stay NULL, so the
    -- programs use their own defaults. Its ID comes from the table's counter.
    IF NOT EXISTS (SELECT 1 FROM PAR_Parametry
                   WHERE PAR_LGRID IS NULL AND PAR_LOKID IS NULL AND PAR_SSGID IS NULL
                     AND PAR_SSPID IS NULL AND PAR_STAID IS NULL)
    BEGIN
        DECLARE @PAR_ID bigint
        EXEC spPodajIDDlaTabeli 'PAR_Parametry', @PAR_ID OUTPUT
        INSERT INTO PAR_Parametry (PAR_ID) VALUES (@PAR_ID)
    END

    RETURN 0
END
";

            return (dbObj);
        }
    }
}
