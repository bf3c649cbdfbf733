using System.Linq;
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Keeps DAK_DatyKalkulacji current when a batch line is moved to another stock batch: the new
    /// batches may raise the latest date, and the old ones are recalculated.
    /// </summary>
    public class TriggerDMPPoUpdateNietypowy
    {
        /// <summary>
        /// The whole body runs only when some row's DMP_PTMID actually changed; an update that
        /// leaves it alone, or sets it from or to NULL, skips it.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject storedObject = new DBStoredObject();
            storedObject._Name = "TriggerDMPPoUpdateNietypowy";
            storedObject._Typ = DBStoredObjectTypes.TR;
            // Price is net price divided by content, for example 12.50 / 5 = 2.5 per unit; batches
            // with zero net price are excluded so zero is never stored, though a zero content
            // would still raise a division error. A DORID of 1 marks a delivery, and delivery and
            // non-delivery dates are kept apart. The second cursor finds the newest remaining line
            // for each old warehouse and article, deletes the DAK row when none is left, or
            // otherwise overwrites it. When none is found, the CzyDostawa used in the delete still
            // holds the old line's value fetched by the cursor.
            storedObject._Text = @"
CREATE TRIGGER [dbo].[TriggerDMPPoUpdateNietypowy]
   ON  [dbo].[DMP_DokumentyMagazynowePartie]
   AFTER Update
AS 
BEGIN
	SET NOCOUNT ON
	
	IF EXISTS (SELECT * from INSERTED I join DELETED D on D.DMP_ID = I.DMP_ID and D.DMP_PTMID <> I.DMP_PTMID)
	BEGIN
		DECLARE 
			@MAG INT,
			@ART INT,
			@Data SMALLDATETIME,
			@PTMID BIGINT,
			@DMPID BIGINT,
			@Cena DECIMAL (19,9),
			@DAKID BIGINT,
			@DAKDATA SMALLDATETIME,
			@NEWID bigint,
			@CzyDostawa tinyint
		DECLARE KursorZapisu CURSOR LOCAL FAST_FORWARD FOR SELECT 
			DMN_MAGID,
			PTM_ARTID,
			DMP_ID,
			PTM_ID,
			DMN_DataDokumentu,
			PTM_CenaNettoJMM/PTM_Zawartosc,
			case when DMN_DORID=1 then 1 else 0 end
		FROM INSERTED
			JOIN dbo.DMN_DokumentyMagazynoweNaglowki WITH (NOLOCK) ON DMP_DMNID=DMN_ID
			JOIN dbo.PTM_PartieTowarowMagazynowych WITH (NOLOCK) ON DMP_PTMID=PTM_ID AND PTM_CenaNettoJMM<>0

		OPEN KursorZapisu
		WHILE 1=1
		BEGIN
			FETCH KursorZapisu INTO 
				@MAG,
				@ART,
				@DMPID,
				@PTMID,
				@DATA,
				@CENA,
				@CzyDostawa
			
			IF @@FETCH_STATUS<>0 
				BREAK
			IF @CENA<=0 CONTINUE
			SET @DAKID =null
			
			SELECT TOP 1 
				@DAKID=DAK_ID,
				@DAKDATA=DAK_DataMax
			FROM DAK_DatyKalkulacji WITH (NOLOCK)
			WHERE DAK_ARTID=@ART 
				AND DAK_MAGid=@MAG 
				and DAK_CzyDostawa=@CzyDostawa
			
			IF @DAKID IS NULL
			BEGIN
				EXEC spPodajIDDlaTabeli 'DAK_DatyKalkulacji', @NEWID OUTPUT 
				INSERT INTO dbo.DAK_DatyKalkulacji with (ROWLOCK)
					    ( 
					    DAK_ID ,
						DAK_MAGID ,
						DAK_ARTID ,
						DAK_DataMax ,
						DAK_DMPID ,
						DAK_PTMID ,
						DAK_Cena ,
						DAK_CzyWyslane,
						DAK_CzyDostawa 
						)
				VALUES  ( 
						@NEWID , -- DAK_ID - int
					    @MAG , -- DAK_MAGID - int
						@ART , -- DAK_ARTID - int
						@DATA , -- DAK_DataMax - smalldatetime
						@DMPID , -- DAK_DMPID - bigint
						@PTMID , -- DAK_PTMID - bigint
						@CENA , -- DAK_Cena - decimal
						0,  -- DAK_CzyWyslane - bit
						@CzyDostawa
						)
			END	
			ELSE
			BEGIN
				IF @DATA>@DAKDATA
				UPDATE dbo.DAK_DatyKalkulacji with (ROWLOCK) SET 
					DAK_DataMax=@DATA,
					DAK_PTMID=@PTMID,
					DAK_DMPID=@DMPID,
					DAK_Cena=@Cena
				WHERE DAK_ID=@DAKID
			end
		END
		CLOSE KursorZapisu
		DEALLOCATE KursorZapisu	

		DECLARE KursorZapisu CURSOR LOCAL FAST_FORWARD FOR SELECT 
			DMN_MAGID,
			PTM_ARTID,
			case when DMN_DORID=1 then 1 else 0 end
		FROM Deleted
			JOIN dbo.DMN_DokumentyMagazynoweNaglowki WITH (NOLOCK) ON DMP_DMNID=DMN_ID
			JOIN dbo.PTM_PartieTowarowMagazynowych WITH (NOLOCK) ON DMP_PTMID=PTM_ID
		
		OPEN KursorZapisu
		WHILE 1=1
		BEGIN
			FETCH KursorZapisu INTO @MAG,@ART,@CzyDostawa
			IF @@fetch_status<>0 
				BREAK
			
			SET @DATA = null
			
			SELECT TOP 1 
				@DATA=DMN_DataDokumentu,
				@DMPID=DMP_ID,
				@PTMID=PTM_ID,
				@CENA=PTM_CenaNettoJMM/PTM_Zawartosc,
				@CzyDostawa=case when DMN_DORID=1 then 1 else 0 end
			FROM dbo.DMP_DokumentyMagazynowePartie WITH (NOLOCK)
				JOIN dbo.DMN_DokumentyMagazynoweNaglowki WITH (NOLOCK) ON DMP_DMNID = DMN_ID AND DMN_MAGID=@MAG
				JOIN dbo.PTM_PartieTowarowMagazynowych WITH (NOLOCK) ON PTM_ID=DMP_PTMID AND PTM_ARTID=@ART AND PTM_CenaNettoJMM<>0
			ORDER BY DMN_DataDokumentu DESC
			
			IF @data IS NULL
			BEGIN
				DELETE FROM dbo.DAK_DatyKalkulacji with (ROWLOCK)
					WHERE DAK_MAGID=@MAG AND DAK_ARTID=@ART and DAK_CzyDostawa=@CzyDostawa
			end
			ELSE
			begin
				UPDATE dbo.DAK_DatyKalkulacji with (ROWLOCK) SET 
					DAK_DataMax=@DATA,
					DAK_PTMID=@PTMID,
					DAK_DMPID=@DMPID,
					DAK_Cena=@Cena
				WHERE DAK_MAGID=@MAG AND DAK_ARTID=@ART and DAK_CzyDostawa=@CzyDostawa
			end
		end	
		CLOSE KursorZapisu
		DEALLOCATE KursorZapisu	
	end	
END";


            // The caller installs the returned definition.
            return storedObject;
        }
    }
}
