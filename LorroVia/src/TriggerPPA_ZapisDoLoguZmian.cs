/*
 * Produces the definition of an AFTER INSERT, DELETE and UPDATE trigger on
 * PPA_ProcesyProdukcyjneAsygnaty, as a DBStoredObject holding the whole CREATE TRIGGER text. For
 * sessions other than the three service application names, the trigger builds one process
 * description, pairs INSERTED and DELETED rows by PPA_ID with a full outer join, and passes each
 * pair whose article or drawn quantity differs to spLOG_ZapiszAuto. A pair that differs in neither
 * column is not logged.
 */
namespace LorroVia {
    using TortaDor;
    
    
    /// <summary>
    /// Builds the trigger that logs changes of article and drawn quantity in production-process
    /// lines under log type 43.
    /// </summary>
    public class TriggerPPA_ZapisDoLoguZmian {
        
        /// <summary>
        /// The process description joins four parts: the production date as yyyy-mm-dd (style 120
        /// cut to 10 characters), the article name, the quantity from STR with width 10 and 3
        /// decimals, and the ID as text from fnBigInt2String.
        /// </summary>
        public static DBStoredObject CreateStoredObject() {
            // The station lookup uses inner joins up to LOK_Lokale, so a station is found only
            // when its sales station, group and location rows all exist.
            DBStoredObject objDBStoredObject = new DBStoredObject();
            objDBStoredObject._Name = "TriggerPPA_ZapisDoLoguZmian";
            // The Dodano and Usunięto entries are both written whenever the two article IDs differ
            // with null read as 0, which covers an added line, a removed line and an article swap.
            // Zmieniono ilość is written only when both sides hold the same article, and it
            // reports the old quantity minus the new one: 5 drawn reduced to 3 logs 2.000, and 3
            // raised to 5 logs -2.000. Every entry uses log type 43 and the PPA_ID from whichever
            // side exists.
            objDBStoredObject._Typ = DBStoredObjectTypes.TR;
            // The station and operator are taken from the most recently active row for HOST_NAME()
            // and may stay null. Only the largest PPA_PPNID is described, so a statement touching
            // several processes is logged against one of them.
            objDBStoredObject._Text = @"-- =============================================
-- Author:		<Author,,Name>
-- Create date: <Create Date,,>
-- Description:	<Description,,>
-- =============================================
CREATE TRIGGER [dbo].[TriggerPPA_ZapisDoLoguZmian]
   ON  [dbo].[PPA_ProcesyProdukcyjneAsygnaty]
   AFTER INSERT,DELETE,UPDATE
AS 
BEGIN
	SET NOCOUNT ON
	DECLARE @AppName NVARCHAR(50) 
	SET @AppName = APP_NAME() 
	IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
	BEGIN 
		declare @PPNID bigint,@OpisProcesu nvarchar(200),@Operacja nvarchar(50),
		@IARTID int,@IIlosc decimal(19,9),@DARTID int,@DILosc decimal(19,9),
		@runOPRID int,@runSTAID int,@strZapis nvarchar(1000),
		@IARTNAZWA nvarchar(50),@DARTNazwa nvarchar(50),
		@USTALONY_ID bigint
		SELECT TOP 1 
        @runOPRID = STA_OPRIDOstatnioZalogowany, 
        @runSTAID = STA_ID 
	    FROM dbo.STA_Stanowiska WITH (NOLOCK)  
        JOIN SSP_StanowiskaSprzedazy WITH (NOLOCK) on SSP_ID = STA_SSPID 
        JOIN SSG_StanowiskaSprzedazyGrupy  WITH (NOLOCK) on SSG_ID = SSP_SSGID 
        JOIN LOK_Lokale on LOK_ID = SSG_LOKID AND STA_NazwaKomputera = HOST_NAME() 
		ORDER BY STA_DataOstatniejAktywnosci desc 
		select @PPNID=max(PPA_PPNID) from Inserted
		if @PPNID is null
			select @PPNID=max(PPA_PPNID) from Deleted
		SELECT @OpisProcesu=CONVERT(varchar(10),PPN_DataProdukcji,120)
		+' '+ART_Nazwa+' '+STR(PPN_Ilosc,10,3)+' '+ dbo.fnBigInt2String(PPN_ID) 
		from PPN_ProcesyProdukcyjneNaglowki WITH (NOLOCK)  
		JOIN ART_Artykuly WITH (NOLOCK) ON PPN_ARTID=ART_ID and  PPN_ID=@PPNID
		DECLARE P CURSOR LOCAL FAST_FORWARD
		FOR SELECT I.PPA_ARTID,I.PPA_IloscPobrana,
		D.PPA_ARTID,D.PPA_IloscPobrana,ai.ART_Nazwa,
		ad.ART_Nazwa,ISNULL(I.PPA_ID,D.PPA_ID)
		from INSERTED I
		FULL OUTER JOIN DELETED D
		ON I.PPA_ID=D.PPA_ID
		LEFT OUTER JOIN ART_Artykuly ai WITH (NOLOCK) ON I.PPA_ARTID=ai.ART_ID
		LEFT OUTER JOIN ART_Artykuly ad WITH (NOLOCK) ON D.PPA_ARTID=ad.ART_ID
		WHERE ISNULL(I.PPA_ARTID,0) <>ISNULL(D.PPA_ARTID,0)
		OR ISNULL(I.PPA_IloscPobrana,0) <>ISNULL(D.PPA_IloscPobrana,0)
		
		OPEN P
		WHILE 1=1
		BEGIN
			FETCH P INTO @IARTID,@IIlosc,@DARTID,@DILosc,@IARTNAZWA,@DARTNazwa,@Ustalony_ID
			IF @@fetch_status<>0 BREAK
			PRINT STR(ISNULL(@IARTID,0))+' '+STR(ISNULL(@DARTID,0))
			IF @IARTID IS NOT NULL AND @DARTID IS NULL or (ISNULL(@IARTID,0)<>isnull(@DARTID,0))
			BEGIN
			    SET @strZapis = 'Dodano [' +  @IARTNazwa +' '+STR(@IIlosc,10,3)+ '] do procesu [' + @OpisProcesu + ']'
				EXEC dbo.spLOG_ZapiszAuto
				@LOG_OPRID = @runOPRID,
				@LOG_LOTID = 43,
				@LOG_LOPID = 1,
				@LOG_STAID = @runSTAID,
				@LOG_Klucz = @ustalony_id,
				@LOG_Tabela = 'PPA_ProcesyProdukcyjneAsygnaty',
				 @LOG_Zapis = @strZapis
			 END
			IF @DARTID IS NOT NULL AND @IARTID IS NULL OR (ISNULL(@IARTID,0)<>isnull(@DARTID,0))
			BEGIN
			    SET @strZapis = 'Usunięto [' +  @DARTNazwa +' '+STR(@DIlosc,10,3)+  '] z procesu [' + @OpisProcesu + ']'
		
				EXEC dbo.spLOG_ZapiszAuto
				@LOG_OPRID = @runOPRID,
				@LOG_LOTID = 43,
				@LOG_LOPID = 1,
				@LOG_STAID = @runSTAID,
				@LOG_Klucz = @ustalony_id,
				@LOG_Tabela = 'PPA_ProcesyProdukcyjneAsygnaty',
				@LOG_Zapis = @strZapis
			 END
	 		IF @DARTID IS NOT NULL AND @IARTID IS Not NULL and @DARTID=@IARTID
			BEGIN
			    SET @strZapis = 'Zmieniono ilość [' +  @DARTNazwa +' '+STR(@DILosc-@IIlosc,10,3)+  '] w procesie [' + @OpisProcesu + ']'
				EXEC dbo.spLOG_ZapiszAuto
				@LOG_OPRID = @runOPRID,
				@LOG_LOTID = 43,
				@LOG_LOPID = 1,
				@LOG_STAID = @runSTAID,
				@LOG_Klucz = @ustalony_id,
				@LOG_Tabela = 'PPA_ProcesyProdukcyjneAsygnaty',
				 @LOG_Zapis = @strZapis
			 END
		END
		CLOSE P
		DEALLOCATE P
	end
END
";
            return objDBStoredObject;
        }
    }
}
