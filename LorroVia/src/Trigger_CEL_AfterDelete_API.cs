/*
 * Builds the definition of an AFTER DELETE trigger on CEL_CennikiLinijki; the SQL does all the
 * work and is skipped entirely for the three service applications named in it. For other callers
 * the steps run in a fixed order: the semaphore stamp and deletion list, then a lookup of operator
 * and station, then a cursor over the deleted lines that writes one log entry per line.
 */
using TortaDor;


namespace LorroVia
{
    /// <summary>
    /// For non-service callers, stamps SEM_Semafor with the price-change time and records the
    /// deleted price lines for external systems. Deleted IDs that are already listed have their
    /// existing entries reset to 0. The other deleted IDs from the same statement
    /// get a new entry.
    /// </summary>
    public class Trigger_CEL_AfterDelete_API
    {
        /// <summary>
        /// Returns a new object on each call; the SQL text is not run here.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject Obiekt = new DBStoredObject();

            Obiekt._Name = "Trigger_CEL_AfterDelete_API";
            Obiekt._Typ = DBStoredObjectTypes.TR;
            // The UPDATE of SEM_Semafor has no WHERE clause, so every row in it gets the same
            // time. The log cursor joins ART_Artykuly, so a deleted line whose article row is
            // missing gets no entry. Each entry is keyed by CEL_CENID under table 'CEN_Cenniki'
            // with LOG_CzyWyslane = 0. Prices are formatted with STR and trimmed, and NULL becomes
            // '----': a net price of 12.5 with a NULL gross price gives '12.50/----'. Operator and
            // station stay NULL when no STA_Stanowiska row matches HOST_NAME().
            Obiekt._Text = @"CREATE TRIGGER [dbo].[Trigger_CEL_AfterDelete_API]
ON dbo.CEL_CennikiLinijki
AFTER DELETE
AS
BEGIN
    SET NOCOUNT ON
   
    DECLARE @AppName NVARCHAR(50) 
    SET @AppName = APP_NAME() 

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
    BEGIN 
		UPDATE dbo.SEM_Semafor WITH (ROWLOCK) SET SEM_ZmianaCen=GETDATE()
	    DECLARE  @runOPRID int, @runSTAID int

        SELECT TOP 1 
            @runOPRID = STA_OPRIDOstatnioZalogowany, 
            @runSTAID = STA_ID 
        FROM dbo.STA_Stanowiska  
        WHERE STA_NazwaKomputera = HOST_NAME() 
        ORDER BY STA_DataOstatniejAktywnosci desc 	

		if exists (select * from UDS_UsunieteDlaSystemowZewnetrznych with (nolock) where  UDS_TabelaID in (select CEL_ID from Deleted) and UDS_TabelaNazwa =  'CEL_CennikiLinijki')
		begin
			update UDS_UsunieteDlaSystemowZewnetrznych with (rowlock) set UDS_StanWysylki = 0
			where UDS_TabelaID in (select CEL_ID from Deleted) and UDS_TabelaNazwa = 'CEL_CennikiLinijki'
		end
		begin
			Insert  UDS_UsunieteDlaSystemowZewnetrznych with (rowlock)	(UDS_TabelaID, UDS_TabelaNazwa, UDS_StanWysylki)
			select  CEL_ID, 'CEL_CennikiLinijki',0 FROM Deleted 
			where not exists (select * from UDS_UsunieteDlaSystemowZewnetrznych u where u.UDS_TabelaID = Deleted.CEL_ID and u.UDS_TabelaNazwa = 'CEL_CennikiLinijki')
		end

      
        DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT 
           d.CEL_CENID, 
           ART_Nazwa, 
           d.CEL_Cena as StaraCena, 
           d.CEL_CenaNetto as StaraCenaNetto, 
           d.CEL_Zawartosc as StaraZawartosc
        from DELETED d
        join ART_Artykuly on ART_ID = D.CEL_ARTID
      
        OPEN Usuniete

        DECLARE 
            @CEL_CENID int, 
            @ART_Nazwa NVARCHAR(50),
            @StaraCena decimal(9, 2),
            @StaraCenaNetto decimal(9, 2),
            @StaraZawartosc decimal(9, 3)

        WHILE 1=1
        BEGIN
            FETCH NEXT FROM Usuniete INTO 
                @CEL_CENID , 
                @ART_Nazwa ,
                @StaraCena ,
                @StaraCenaNetto ,
                @StaraZawartosc 

            IF @@FETCH_STATUS <> 0
                BREAK

		    DECLARE @strZapis NVARCHAR(1000)

		    SET @strZapis = 'Usunięto cenę netto/brutto[' + isnull(LTRIM(rtrim(STR(@StaraCenaNetto,9,2))),'----')+'/'+isnull(LTRIM(rtrim(STR(@StaraCena,9,2))),'----') + '] dla [' +  @ART_Nazwa + '] w zawartości [' + isnull(LTRIM(RTRIM(STR(@StaraZawartosc,9,3))),'----') + ']'
        
            EXEC dbo.spLOG_ZapiszAuto
			    @LOG_OPRID = @runOPRID,
			    @LOG_LOTID = 2,
			    @LOG_LOPID = 1,
			    @LOG_STAID = @runSTAID,
			    @LOG_Klucz = @CEL_CENID,
			    @LOG_Tabela = 'CEN_Cenniki',
			    @LOG_Zapis = @strZapis,
                @LOG_CzyWyslane = 0
        end

        close Usuniete
        deallocate Usuniete
    END
    

END
";

            return Obiekt;

        }
    }
}
