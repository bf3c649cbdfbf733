/*
 * Builds the SQL definition of a trigger that takes over inserts into FKZ_FKZaksiegowaneDokumenty
 * and writes each new row itself, with its FKZ_ID taken from spPodajIDDlaTabeli.
 */
using TortaDor;

namespace LorroVia
{
    public class Trigger_FKZ_FKZaksiegowaneDokumenty_InsertNietypowy
    {
        /// <summary>
        /// Each call returns a new DBStoredObject with only its name, type and SQL text set.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "Trigger_FKZ_FKZaksiegowaneDokumenty_InsertNietypowy";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // The left join drops any inserted row whose FKZ_UnikalnyIdentyfikator already exists
            // in the table. For each remaining row, only the identifier is kept, with the current
            // date and FKZ_CzyWyslane set to 0. All other supplied columns are discarded.
            dbObj._Text = @"

CREATE TRIGGER [dbo].[Trigger_FKZ_FKZaksiegowaneDokumenty_InsertNietypowy]
ON [dbo].[FKZ_FKZaksiegowaneDokumenty]
INSTEAD OF INSERT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @Komunikat varchar(250)
    SET @Komunikat = ''
    DECLARE @NazwaTabeliMianownik varchar(50)
    SET @NazwaTabeliMianownik = 'FKZ_FKZaksiegowaneDokumenty'
    DECLARE @NazwaTabeliDopelniacz varchar(50)
    SET @NazwaTabeliDopelniacz = 'FKZ_FKZaksiegowaneDokumenty'
    DECLARE @id BIGINT, @ustalony_id BIGINT 
    DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT i.FKZ_UnikalnyIdentyfikator 
    FROM INSERTED  i
    left outer join FKZ_FKZaksiegowaneDokumenty X WITH (NOLOCK)
	 on I.FKZ_UnikalnyIdentyfikator=X.FKZ_UnikalnyIdentyfikator
    where X.FKZ_ID is null
    OPEN Dodane
    WHILE 1=1
    BEGIN
        FETCH NEXT FROM Dodane INTO @id
        IF @@FETCH_STATUS <> 0
            BREAK
        EXEC spPodajIDDlaTabeli 'FKZ_FKZaksiegowaneDokumenty', @ustalony_id OUTPUT 
        INSERT INTO FKZ_FKZaksiegowaneDokumenty (
           FKZ_ID, FKZ_UnikalnyIdentyfikator, FKZ_DataZaksiegowania, 
           FKZ_CzyWyslane ) 
        VALUES(
               @ustalony_id, @ID, GETDATE(),  0 )
               
    END
    CLOSE Dodane
    DEALLOCATE Dodane
    
END
";
            return dbObj;
        }
    }
}
