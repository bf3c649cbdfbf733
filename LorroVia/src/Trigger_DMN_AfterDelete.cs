/*
 * Builds the definition of a SQL Server trigger as plain data. The trigger fires after rows are
 * deleted from DMN_DokumentyMagazynoweNaglowki and copies each removed header into a deletion log
 * table. The C# side only fills a DBStoredObject with a name, a type and T-SQL text, and all the
 * row logic runs inside that text. The trigger reads the caller's workstation once, then walks
 * DELETED with a cursor, drawing a fresh key from spPodajIDDlaTabeli before each insert.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Writes one UND_UsunieteNaglowkiDokumentow row for each deleted warehouse document header, so
    /// the deletion can be sent on. Service callers are skipped. If no workstation matches
    /// HOST_NAME(), operator and workstation are stored as 0 to satisfy the NOT NULL columns. FVRID
    /// and SSPID are always NULL here.
    /// </summary>
    public class Trigger_DMN_AfterDelete
    {
        /// <summary>
        /// Creates a new DBStoredObject on every call; nothing is cached or shared between calls.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            // Same name as in the CREATE TRIGGER statement inside _Text.
            dbObj._Name = "Trigger_DMN_AfterDelete";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // The workstation lookup runs once, before the cursor, so every row of a multi-row
            // delete gets the same operator and workstation. TOP 1 ordered by last activity
            // descending picks the most recently active workstation when several share one host
            // name. Keys are drawn one per row inside the loop, and each INSERT selects from
            // DELETED by the current DMN_ID, so deleting three headers in one statement writes
            // three log rows. Each log row starts with UND_CzyWyslane = 0.
            dbObj._Text = @"
CREATE TRIGGER [dbo].[Trigger_DMN_AfterDelete]
ON [dbo].[DMN_DokumentyMagazynoweNaglowki]
AFTER DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @runOPRID int, @runSTAID int
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SELECT TOP 1 
        @runOPRID = STA_OPRIDOstatnioZalogowany, 
        @runSTAID = STA_ID 
    FROM dbo.STA_Stanowiska with (NOLOCK) 
    WHERE STA_NazwaKomputera = HOST_NAME() 
    ORDER BY STA_DataOstatniejAktywnosci desc 

    DECLARE @id bigint, @UND_ID bigint
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT DMN_ID FROM DELETED 
    OPEN Usuniete 
    WHILE 1=1
    BEGIN
        FETCH NEXT FROM Usuniete INTO @id
        IF @@FETCH_STATUS <> 0
            BREAK

        EXEC spPodajIDDlaTabeli 'UND_UsunieteNaglowkiDokumentow', @UND_ID OUTPUT 

        INSERT INTO  [UND_UsunieteNaglowkiDokumentow]
        (
	        [UND_ID],-- [bigint] NOT NULL,
	        [UND_TabelaNazwa],-- [nvarchar](250) NOT NULL,
	        [UND_TabelaID],-- [bigint] NOT NULL,
	        [UND_DORID],-- [tinyint] NULL,
	        [UND_FVRID],-- [bigint] NULL,
	        [UND_NrDokumentu],-- [int] NOT NULL,
	        [UND_PelnyNrDokumentu],-- [nvarchar](50) NOT NULL,
	        [UND_DataDokumentu],-- [smalldatetime] NOT NULL,
	        [UND_OpisDokumentu],-- [nvarchar](1000) NULL,
	        [UND_SSPID],-- [int] NULL,
	        [UND_MAGID],-- [int] NULL,
	        [UND_KONID],-- [int] NULL,
	        [UND_DataUsuniecia],-- [datetime] NOT NULL,
	        [UND_OPRIDUsuwajacy],-- [int] NOT NULL,
	        [UND_STAIDUsuwajace],-- [int] NOT NULL,
	        [UND_CzyWyslane]-- [bit] NOT NULL,
        )
        select 
           
           
            @UND_ID,
            'DMN_DokumentyMagazynoweNaglowki',
            @id,
            DMN_DORID,
            null, -- [UND_FVRID],
            DMN_NrDokumentu,
            DMN_PelnyNrDokumentu,
	        DMN_DataDokumentu,
	        DMN_OpisDokumentu,
	        null, -- DMN_SSPID,
	        DMN_MAGID, --[UND_MAGID]
	        DMN_KONID,
	        GETDATE(),
	        isnull(@runOPRID,0),
	        isnull(@runSTAID,0),
	        0
        from DELETED
        where DMN_ID = @id
    END
END 



END
";
            return dbObj;
        }
    }
}
