/*
 * Builds the SQL for an AFTER DELETE trigger on FVN_FakturyVATNaglowki that copies each deleted
 * invoice header into UND_UsunieteNaglowkiDokumentow. For connections from any application other
 * than the three named ones, it finds the caller's station and last operator through HOST_NAME().
 * It then walks DELETED with a cursor, writing one audit row per header with the deletion time and
 * who deleted it.
 */
using System.Linq;
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    public class Trigger_FVN_AfterDelete
    {

        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject _Trigger = new TortaDor.DBStoredObject();
            _Trigger._Name = "Trigger_FVN_AfterDelete";
            _Trigger._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The station lookup takes the row for the host with the latest activity; if none
            // matches, operator and station are stored as 0 through isnull. Each header gets its
            // own UND_ID from spPodajIDDlaTabeli before its insert, so deleting three invoices
            // makes three calls and three rows. UND_DORID and UND_MAGID are written as null and
            // UND_CzyWyslane as 0. Deletes from the named applications record nothing.
            _Trigger._Text = @"CREATE TRIGGER [dbo].[Trigger_FVN_AfterDelete]
ON dbo.FVN_FakturyVATNaglowki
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
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT FVN_ID FROM DELETED 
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
            'FVN_FakturyVATNaglowki',
            @id,
            null, --DSN_DORID,
            FVN_FVRID,
            FVN_NrDokumentu,
            FVN_PelnyNrDokumentu,
	        FVN_DataDokumentu,
	        FVN_OpisDokumentu,
	        FVN_SSPID,
	        null, --[UND_MAGID]
	        FVN_KONID,
	        GETDATE(),
	        isnull(@runOPRID,0),
	        isnull(@runSTAID,0),
	        0
        from DELETED
        where FVN_ID = @id
    END
END 



END
";
            return _Trigger;
        }
    }
}
