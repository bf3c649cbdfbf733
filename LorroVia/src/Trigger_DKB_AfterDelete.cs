/*
 * Produces an AFTER DELETE trigger on DKB_DokumentyKasowoBankowe that copies the header of each
 * deleted document into UND_UsunieteNaglowkiDokumentow. Each copy is stamped with the deletion
 * time and with the operator and workstation found for the current host. When APP_NAME() is one of
 * the three listed names, the trigger records nothing.
 */
namespace LorroVia
{
    using System.Linq;
    using TortaDor;

    /// <summary>
    /// Holds no state; CreateStoredObject builds a new object on each call.
    /// </summary>
    public class Trigger_DKB_AfterDelete
    {
        // Metoda zwraca obiekt zawierajacy nazwe oraz tekst triggera/procedury skladowanej.
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name ="Trigger_DKB_AfterDelete";
            dbObj._Typ=DBStoredObjectTypes.TR;
            // The workstation lookup takes the STA_Stanowiska row for HOST_NAME() with the latest
            // activity. If none exists, both IDs stay null and are written as 0, since those
            // columns are NOT NULL. Each deleted row gets its own UND_ID from spPodajIDDlaTabeli
            // before its insert, so a three-row delete calls it three times. UND_FVRID and
            // UND_MAGID are left null, and UND_CzyWyslane starts at 0.
            dbObj._Text = @"CREATE TRIGGER [dbo].[Trigger_DKB_AfterDelete]
ON [dbo].[DKB_DokumentyKasowoBankowe]
AFTER DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @runOPRID int, @runSTAID int
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SELECT TOP 1 
        @runOPRID = STA_OPRIDOstatnioZalogowany, 
        @runSTAID = STA_ID 
    FROM dbo.STA_Stanowiska with (NOLOCK) 
    WHERE STA_NazwaKomputera = HOST_NAME() 
    ORDER BY STA_DataOstatniejAktywnosci desc 

    DECLARE @id bigint, @UND_ID bigint
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT DKB_ID FROM DELETED 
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
            'DKB_DokumentyKasowoBankowe',
            @id,
            DKB_DORID,
            null, -- [UND_FVRID],
            DKB_NrDokumentu,
            DKB_PelnyNrDokumentu,
	        DKB_DataDokumentu,
	        DKB_Opis,
	        DKB_SSPID,
	        null, --[UND_MAGID]
	        DKB_KONID,
	        GETDATE(),
	        isnull(@runOPRID,0),
	        isnull(@runSTAID,0),
	        0
        from DELETED
        where DKB_ID = @id
    END
END 



END
";
            return dbObj;
        }
    }
}
