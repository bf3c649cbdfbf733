/*
 * Builds a stored-object definition of type TR for an AFTER DELETE trigger on
 * DSN_DokumentySprzedazyNaglowki that records each deleted sales document header in
 * UND_UsunieteNaglowkiDokumentow. A cursor walks DELETED by DSN_ID and takes a new UND_ID from
 * spPodajIDDlaTabeli for each row. It then copies the header along with the deletion time and a
 * sent flag of 0.
 */
using System.Linq;
using TortaDor;

namespace LorroVia
{
    public class Trigger_DSN_AfterDelete
    {
        static public DBStoredObject CreateStoredObject()
        {
            DBStoredObject o = new DBStoredObject();
            o._Name = @"Trigger_DSN_AfterDelete";
            o._Typ = DBStoredObjectTypes.TR;
            // The operator and station come from the most recently active STA_Stanowiska row for
            // HOST_NAME(). When no row matches, isnull stores both as 0, which keeps the columns
            // marked NOT NULL filled. UND_FVRID and UND_MAGID are always written as NULL.
            o._Text = @"
CREATE TRIGGER [dbo].[Trigger_DSN_AfterDelete]
ON [dbo].[DSN_DokumentySprzedazyNaglowki]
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
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT DSN_ID FROM DELETED 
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
            'DSN_DokumentySprzedazyNaglowki',
            @id,
            DSN_DORID,
            null, -- [UND_FVRID],
            DSN_NrDokumentu,
            DSN_PelnyNrDokumentu,
	        DSN_DataDokumentu,
	        DSN_OpisDokumentu,
	        DSN_SSPID,
	        null, --[UND_MAGID]
	        DSN_KONID,
	        GETDATE(),
	        isnull(@runOPRID,0),
	        isnull(@runSTAID,0),
	        0
        from DELETED
        where DSN_ID = @id
    END
END 



END
";
            // Sessions with one of the three listed APP_NAME() values skip the whole block, so the
            // deletions they make are not recorded in UND_UsunieteNaglowkiDokumentow.
            return o;
        }
    }
}
