/*
 * Produces an AFTER UPDATE, DELETE trigger on DSN_DokumentySprzedazyNaglowki that clears the
 * matching DAS_DashBoardKomunikacja entries.
 */
namespace LorroVia
{
    using TortaDor;

    public class Trigger_DSN_DlaDAS
    {
        // Metoda zwraca obiekt zawierajacy nazwe oraz tekst triggera/procedury skladowanej.
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name ="Trigger_DSN_DlaDAS";
            dbObj._Typ=DBStoredObjectTypes.TR;
            // Deleted holds the old rows for updates as well as deletes, so editing a header also
            // removes its dashboard rows. Only entries tagged with this table name are touched.
            dbObj._Text = @"-- =============================================
-- Author:		<Author,,Name>
-- Create date: <Create Date,,>
-- Description:	<Description,,>
-- =============================================
CREATE TRIGGER Trigger_DSN_DlaDAS 
   ON  dbo.DSN_DokumentySprzedazyNaglowki
   AFTER UPDATE,DELETE
AS 
BEGIN
	SET NOCOUNT ON
	DELETE FROM dbo.DAS_DashBoardKomunikacja WITH (ROWLOCK)
	WHERE DAS_DanaID IN (SELECT DSN_ID FROM Deleted) AND DAS_Tabela='DSN_DokumentySprzedazyNaglowki'
END
";
            return dbObj;
        }
    }
}
