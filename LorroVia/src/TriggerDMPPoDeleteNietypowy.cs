using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// After DMP_DokumentyMagazynowePartie rows are deleted, this trigger refreshes
    /// DAK_DatyKalkulacji for every distinct warehouse, article and delivery flag the deleted rows
    /// touched, so DAK points at the newest remaining priced batch.
    /// </summary>
    public class TriggerDMPPoDeleteNietypowy
    {
         public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject adbObj = new DBStoredObject();

            // This name must match the CREATE TRIGGER name inside _Text.
            adbObj._Name = "TriggerDMPPoDeleteNietypowy";
            adbObj._Typ = DBStoredObjectTypes.TR;

            // For each cursor row there are two passes. The first considers only documents with
            // DMN_DORID 1 or 15; the second considers any document type. Each pass either updates
            // the DAK row whose DAK_CzyDostawa matches that document's flag, or deletes the deleted
            // line's row when no priced batch remains.
            adbObj._Text = @"
CREATE TRIGGER [dbo].[TriggerDMPPoDeleteNietypowy]
   ON  [dbo].[DMP_DokumentyMagazynowePartie]
   AFTER DELETE
AS 
BEGIN
	SET NOCOUNT ON
	DECLARE @MAG INT,@ART INT,@Data SMALLDATETIME,@PTMID BIGINT,@DMPID BIGINT,@Cena DECIMAL (19,9),
	@CZYDOSTAWA tinyint
	DECLARE KursorZapisu CURSOR LOCAL FAST_FORWARD FOR 
	SELECT distinct DMN_MAGID,PTM_ARTID,case when DMN_DORID=1 then 1 else 0 end
	FROM Deleted
	JOIN dbo.DMN_DokumentyMagazynoweNaglowki with (NOLOCK) ON DMP_DMNID=DMN_ID
	JOIN dbo.PTM_PartieTowarowMagazynowych with (NOLOCK) ON DMP_PTMID=PTM_ID
	OPEN KursorZapisu
	WHILE 1=1
	BEGIN
		FETCH KursorZapisu INTO @MAG,@ART,@CZYDOSTAWA
		IF @@fetch_status<>0 
            BREAK
		
        SET @DATA = null
		SELECT TOP 1 @DATA=DMN_DataDokumentu,@DMPID=DMP_ID,
		@PTMID=PTM_ID,@CENA=PTM_CenaNettoJMM/PTM_Zawartosc,
		@CZYDOSTAWA =case when DMN_DORID=1 then 1 else 0 end
		FROM dbo.DMP_DokumentyMagazynowePartie with (NOLOCK)
		JOIN dbo.DMN_DokumentyMagazynoweNaglowki with (NOLOCK) ON DMP_DMNID = DMN_ID AND DMN_MAGID=@MAG AND( DMN_DORID=1 OR DMN_DORID=15)
		JOIN dbo.PTM_PartieTowarowMagazynowych with (NOLOCK) ON PTM_ID=DMP_PTMID AND PTM_ARTID=@ART AND PTM_CenaNettoJMM<>0
		ORDER BY DMN_DataDokumentu DESC
        option (RECOMPILE)
		IF @data IS NULL OR @CENA<=0
        BEGIN
			SET @CZYDOSTAWA=ISNULL(@CZYDOSTAWA,0)
			DELETE FROM dbo.DAK_DatyKalkulacji with (ROWLOCK) 
			WHERE DAK_MAGID=@MAG AND DAK_ARTID=@ART and @CZYDOSTAWA=DAK_CZYDOSTAWA
        end
		ELSE
			UPDATE dbo.DAK_DatyKalkulacji with (ROWLOCK)
			SET DAK_DataMax=@DATA,
			DAK_PTMID=@PTMID,
			DAK_DMPID=@DMPID,
			DAK_Cena=@Cena
			WHERE DAK_MAGID=@MAG AND DAK_ARTID=@ART and DAK_CzyDostawa=@CZYDOSTAWA
		SET @DATA = null
		SELECT TOP 1 @DATA=DMN_DataDokumentu,@DMPID=DMP_ID,
		@PTMID=PTM_ID,@CENA=PTM_CenaNettoJMM/PTM_Zawartosc,
		@CZYDOSTAWA =case when DMN_DORID=1 then 1 else 0 end
		FROM dbo.DMP_DokumentyMagazynowePartie with (NOLOCK)
		JOIN dbo.DMN_DokumentyMagazynoweNaglowki with (NOLOCK) ON DMP_DMNID = DMN_ID AND DMN_MAGID=@MAG 
		JOIN dbo.PTM_PartieTowarowMagazynowych with (NOLOCK) ON PTM_ID=DMP_PTMID AND PTM_ARTID=@ART AND PTM_CenaNettoJMM<>0
		ORDER BY DMN_DataDokumentu DESC
        option (RECOMPILE)

		IF @data IS NULL OR @Cena<=0
			DELETE FROM dbo.DAK_DatyKalkulacji with (ROWLOCK) 
			WHERE DAK_MAGID=@MAG AND DAK_ARTID=@ART and @CZYDOSTAWA=DAK_CZYDOSTAWA
		ELSE
			UPDATE dbo.DAK_DatyKalkulacji with (ROWLOCK)
			SET DAK_DataMax=@DATA,
			DAK_PTMID=@PTMID,
			DAK_DMPID=@DMPID,
			DAK_Cena=@Cena
			WHERE DAK_MAGID=@MAG AND DAK_ARTID=@ART and DAK_CzyDostawa=@CZYDOSTAWA
	end	
	CLOSE KursorZapisu
	DEALLOCATE KursorZapisu	
END";

            // The trigger text is only returned here; creating it on the server is left to the
            // caller.
            return adbObj;
        }
        
    }
}
