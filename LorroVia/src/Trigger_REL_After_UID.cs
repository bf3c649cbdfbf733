/*
 * Builds the definition of an AFTER INSERT, UPDATE, DELETE trigger on REL_RecepturyLinijki, whose
 * rows belong to a header in REN_RecepturyNaglowki through REL_RENID. For sessions other than the
 * three service application names, it rejects two kinds of row: those whose REL_RELIDPodstawowej
 * names a row under a different header, and those whose REL_ARTID equals the header's REN_ARTID.
 * For every session it then writes one entry per added, removed or changed row through
 * spLOG_ZapiszAuto. Each entry is keyed by the header's REN_ARTID in ART_Artykuly and carries the
 * STA_Stanowiska IDs found by HOST_NAME().
 */
using System.Linq;

namespace LorroVia
{
    public class Trigger_REL_After_UID
    {
        /// <summary>
        /// Returns a new object on each call. In an AFTER trigger the change is already in the
        /// table when the checks run, so a failing check has to undo it with ROLLBACK TRAN. On
        /// DELETE, INSERTED is empty and the checks cannot fail.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject obj = new TortaDor.DBStoredObject();
            obj._Name = "Trigger_REL_After_UID";
            obj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Rows found only in DELETED are typed D and rows found only in INSERTED are typed I.
            // Rows in both are typed U only if REL_ARTID or REL_IloscJMZ changed, so an update
            // touching neither writes no log entry. The inner joins drop any row whose article or
            // header has no match, and such a row is not logged. Column 6, the ART_Nazwa of the
            // header's article, orders the cursor. For a U row whose quantity goes from 2 to 3,
            // str(...,19,6) with ltrim and rtrim gives 2.000000 and 3.000000 in the text. With no
            // STA_Stanowiska row for the computer, both IDs passed to the log stay null.
            obj._Text = @"

CREATE TRIGGER [dbo].[Trigger_REL_After_UID]
ON [dbo].[REL_RecepturyLinijki]
AFTER INSERT, UPDATE, DELETE
AS
BEGIN
    SET NOCOUNT ON

    DECLARE @Komunikat varchar(250)
    SET @Komunikat = ''

	DECLARE @strZapis NVARCHAR(1000)
    set @strZapis = ''

	DECLARE @AppName NVARCHAR(50) 
	SET @AppName = APP_NAME() 
	
    declare
        @runOPRID int, 
        @runSTAID INT

	SELECT TOP 1 
		@runOPRID = STA_OPRIDOstatnioZalogowany, 
		@runSTAID = STA_ID 
	FROM dbo.STA_Stanowiska  
	WHERE STA_NazwaKomputera = HOST_NAME() 
	ORDER BY STA_DataOstatniejAktywnosci desc 
			
	IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
	BEGIN 
        DECLARE 
            @ART_NazwaL nvarchar(100), 
            @ART_NazwaN nvarchar(100)

        if exists(
            select 1 from INSERTED i 
            where i.REL_RELIDPodstawowej in (SELECT b.REL_ID FROM REL_RecepturyLinijki b WHERE b.REL_RENID<>i.REL_RENID)
        )
		BEGIN
            declare @strARTNazwaN nvarchar(50), @strARTNazwaL nvarchar(50)
            
            select top 1 
                @strARTNazwaL = L.ART_Nazwa,
                @strARTNazwaN = N.ART_Nazwa
            from INSERTED i 
            join ART_Artykuly L with (nolock) on L.ART_ID = i.REL_ARTID
            join REN_RecepturyNaglowki H with (nolock) on H.REN_ID = i.REL_RENID
            join ART_Artykuly N with (nolock) on H.REN_ARTID = N.ART_ID
            where i.REL_RELIDPodstawowej in (SELECT b.REL_ID FROM REL_RecepturyLinijki b WHERE b.REL_RENID<>i.REL_RENID)

            SET @Komunikat = 'Problem z artykułem [' + @strARTNazwaN + '] - zamiennik [' + @strARTNazwaL + '] nie może odnosić się do innej receptury '
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            
            RETURN
        END

	    IF EXISTS (
            SELECT 1 FROM INSERTED i
            JOIN dbo.REN_RecepturyNaglowki n ON i.REL_RENID=n.REN_ID AND i.REL_ARTID=n.REN_ARTID)
	    BEGIN
            SET @Komunikat = 'Zapętlona receptura'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            
            RETURN
        END
    end

	DECLARE curREL CURSOR LOCAL FAST_FORWARD FOR 
    SELECT 
		d.REL_ID, 
        d.REL_IloscJMZ,
		ART_D.ART_Nazwa,
        0,
        '',
		ART_N.ART_Nazwa,
		ART_N.ART_ID,
        'D'
	FROM DELETED d 
	JOIN dbo.ART_Artykuly ART_D with (nolock) ON d.REL_ARTID = ART_D.ART_ID
	JOIN dbo.REN_RecepturyNaglowki with (nolock) ON d.REL_RENID = REN_ID
	JOIN dbo.ART_Artykuly ART_N with (nolock) ON REN_ARTID = ART_N.ART_ID
    where d.REL_ID not in (select REL_ID from INSERTED)
    union all
    SELECT
		i.REL_ID, 
        0,
        '',
        i.REL_IloscJMZ,
		ART_I.ART_Nazwa,
		ART_N.ART_Nazwa,
		ART_N.ART_ID,
        'I'
	FROM INSERTED i
	JOIN dbo.ART_Artykuly ART_I with (nolock) ON i.REL_ARTID = ART_I.ART_ID
	JOIN dbo.REN_RecepturyNaglowki with (nolock) ON i.REL_RENID = REN_ID
	JOIN dbo.ART_Artykuly ART_N with (nolock) ON REN_ARTID = ART_N.ART_ID
    where i.REL_ID not in (select REL_ID from DELETED)
    union all
    SELECT
		i.REL_ID, 
        d.REL_IloscJMZ,
        ART_D.ART_Nazwa,
        i.REL_IloscJMZ,
		ART_I.ART_Nazwa,
		ART_N.ART_Nazwa,
		ART_N.ART_ID,
        'U'
	FROM INSERTED i
    JOIN DELETED d on i.REL_ID = d.REL_ID
	JOIN dbo.ART_Artykuly ART_I with (nolock) ON i.REL_ARTID = ART_I.ART_ID
	JOIN dbo.ART_Artykuly ART_D with (nolock) ON d.REL_ARTID = ART_D.ART_ID
	JOIN dbo.REN_RecepturyNaglowki with (nolock) ON i.REL_RENID = REN_ID
	JOIN dbo.ART_Artykuly ART_N with (nolock) ON REN_ARTID = ART_N.ART_ID
    where (i.REL_ARTID <> d.REL_ARTID or i.REL_IloscJMZ <> d.REL_IloscJMZ)
    order by 6

    declare 
		@REL_ID int, 
        @DelIlosc decimal(19,6),
        @DelNazwa nvarchar(50),
        @InsIlosc decimal(19,6),
		@InsNazwa nvarchar(50),
		@ART_Nazwa nvarchar(50),
		@ART_ID int,
        @Typ char(1)       

	OPEN curREL
	WHILE 1=1
	BEGIN
		FETCH NEXT FROM curREL INTO 
		    @REL_ID, 
            @DelIlosc,
            @DelNazwa,
            @InsIlosc,
		    @InsNazwa,
		    @ART_Nazwa,
		    @ART_ID,
            @Typ

		IF @@FETCH_STATUS <> 0
			BREAK

        set @strZapis = '('+@AppName + ') receptura dla [' + @ART_Nazwa + '] -'

        if @Typ = 'D'
        begin
            set @strZapis = @strZapis + ' usunięto [' + ltrim(rtrim(str(@DelIlosc,19,6))) + ' x ' + @DelNazwa + ']'
        end
        else if @Typ = 'I'
        begin
            set @strZapis = @strZapis + ' dodano [' + ltrim(rtrim(str(@InsIlosc,19,6))) + ' x ' + @InsNazwa + ']'
        end
        else if @Typ = 'U'
        begin
            set @strZapis = @strZapis + ' zmieniono z [' + ltrim(rtrim(str(@DelIlosc,19,6))) + ' x ' + @DelNazwa + '] na [' + ltrim(rtrim(str(@InsIlosc,19,6))) + ' x ' + @InsNazwa + ']'
        end

		EXEC dbo.spLOG_ZapiszAuto
			@LOG_OPRID = @runOPRID,
			@LOG_LOTID = 3,
			@LOG_LOPID = 1,
			@LOG_STAID = @runSTAID,
			@LOG_Klucz = @ART_ID,
			@LOG_Tabela = 'ART_Artykuly',
			@LOG_Zapis = @strZapis
	END
	CLOSE curREL
	DEALLOCATE curREL

		
	


    

END







";
            return obj;
        }
    }
}
