/*
 * Builds the SQL for an AFTER UPDATE trigger on DMN_DokumentyMagazynoweNaglowki that refreshes
 * DAK_DatyKalkulacji when DMN_DataDokumentu is assigned. A cursor walks each distinct warehouse,
 * article and delivery-flag triple reached through the updated documents' batches. For each triple
 * it finds the latest same-kind document holding a batch of that article with a nonzero price. It
 * then updates the DAK row for that triple or deletes it.
 */
using System.Data.SqlClient;
using TortaDor;

namespace LorroVia
{
    public class TriggerDMNPoUpdateNietypowy
    {
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            TortaDor.DBStoredObject _Trigger = new TortaDor.DBStoredObject();
            _Trigger._Name = "TriggerDMNPoUpdateNietypowy";
            _Trigger._Typ = TortaDor.DBStoredObjectTypes.TR;
            // UPDATE() is true whenever the column is in the SET list, even when it is set to the
            // same value. The flag is 1 only for DMN_DORID 1. Example: a delivery in warehouse 3
            // holding article 10 yields (3,10,1) from both Inserted and Deleted, and UNION keeps
            // one copy. The price is PTM_CenaNettoJMM divided by PTM_Zawartosc, so 12 / 4 gives 3.
            // @DATA is reset on each pass so an earlier triple's date cannot carry over. No match,
            // or a price at or below 0, deletes the DAK row; the UPDATE changes nothing where no
            // DAK row exists.
            _Trigger._Text = @"-- =============================================
-- Author:		<Author,,Name>
-- Create date: <Create Date,,>
-- Description:	<Description,,>
-- =============================================
CREATE TRIGGER [dbo].[TriggerDMNPoUpdateNietypowy]
   ON  [dbo].[DMN_DokumentyMagazynoweNaglowki]
   AFTER UPDATE
AS 
BEGIN
	SET NOCOUNT ON
	IF UPDATE(DMN_DataDokumentu)
	BEGIN
		DECLARE @MAG INT,@ART INT,@Data SMALLDATETIME,@PTMID BIGINT,@DMPID BIGINT,@Cena DECIMAL (19,9),
		@CZYDOSTAWA tinyint
		DECLARE KursorZapisu CURSOR LOCAL FAST_FORWARD FOR 
		SELECT DMN_MAGID,PTM_ARTID,case when DMN_DORID=1 then 1 else 0 end
		FROM Inserted
		JOIN dbo.DMP_DokumentyMagazynowePartie with (NOLOCK) ON DMP_DMNID=DMN_ID
		JOIN dbo.PTM_PartieTowarowMagazynowych with (NOLOCK) ON DMP_PTMID=PTM_ID
		UNION
		SELECT DMN_MAGID,PTM_ARTID,case when DMN_DORID=1 then 1 else 0 end
		FROM Deleted
		JOIN dbo.DMP_DokumentyMagazynowePartie with (NOLOCK) ON DMP_DMNID=DMN_ID
		JOIN dbo.PTM_PartieTowarowMagazynowych with (NOLOCK)ON DMP_PTMID=PTM_ID
		OPEN KursorZapisu
		WHILE 1=1
		BEGIN
			FETCH KursorZapisu INTO @MAG,@ART,@CZYDOSTAWA
			IF @@fetch_status<>0 BREAK
			SET @DATA = null
			SELECT TOP 1 @DATA=DMN_DataDokumentu,@DMPID=DMP_ID,
			@PTMID=PTM_ID,@CENA=PTM_CenaNettoJMM/PTM_Zawartosc
			FROM dbo.DMP_DokumentyMagazynowePartie with (NOLOCK)
			JOIN dbo.DMN_DokumentyMagazynoweNaglowki with (NOLOCK) ON DMP_DMNID = DMN_ID AND DMN_MAGID=@MAG
			and ((DMN_DORID=1 and @CZYDOSTAWA=1) or (DMN_DORID<>1 and @CZYDOSTAWA=0))
			JOIN dbo.PTM_PartieTowarowMagazynowych with (NOLOCK) ON PTM_ID=DMP_PTMID AND PTM_ARTID=@ART AND PTM_CenaNettoJMM<>0
			ORDER BY DMN_DataDokumentu DESC
			IF @data IS NULL OR @Cena<=0
				DELETE FROM dbo.DAK_DatyKalkulacji with (ROWLOCK) WHERE DAK_MAGID=@MAG AND DAK_ARTID=@ART 
				and DAK_CzyDostawa=@CZYDOSTAWA
			ELSE
				UPDATE dbo.DAK_DatyKalkulacji with (ROWLOCK)
				SET DAK_DataMax=@DATA,
				DAK_PTMID=@PTMID,
				DAK_DMPID=@DMPID,
				DAK_Cena=@Cena
				WHERE DAK_MAGID=@MAG AND DAK_ARTID=@ART and DAK_CzyDostawa=@CZYDostawa
		end		
		CLOSE KursorZapisu
		DEALLOCATE KursorZapisu	
	end	
END
";
            return _Trigger;
        }
    }
}
