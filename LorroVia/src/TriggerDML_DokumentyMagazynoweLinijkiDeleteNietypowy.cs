using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the install script for an INSTEAD OF DELETE trigger that performs the stock line
    /// delete itself after clearing or undoing dependent data.
    /// </summary>
    public class TriggerDML_DokumentyMagazynoweLinijkiDeleteNietypowy
    {   
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject myDBStoredObject = new DBStoredObject();
            myDBStoredObject._Name = "TriggerDML_DokumentyMagazynoweLinijkiDeleteNietypowy";
            myDBStoredObject._Typ = DBStoredObjectTypes.TR;
            // The service applications delete the lines directly with no dependent cleanup or
            // checks. For other callers the order matters. Loan lines and headers, production
            // order links, ZXD links, ideal issue rows and assignments are removed first, so the
            // final DML delete does not hit rows still referencing it. The issued-line check runs
            // after that cleanup, but its rollback undoes the cleanup as well. Each rollback ends
            // the caller's whole transaction. For lines that changed stock, the quantity each line
            // took is summed back onto its source DMP row, and the row is marked unsent. If that
            // update fails, the catch builds a message listing the deleted ids separated by "|",
            // the article name with % replaced by _ so RAISERROR does not read it as a format
            // mark, and the earliest other document using that batch. The production price block
            // runs only when a deleted line has a parent line.
            myDBStoredObject._Text = @"
CREATE TRIGGER [dbo].[TriggerDML_DokumentyMagazynoweLinijkiDeleteNietypowy]
   ON  [dbo].[DML_DokumentyMagazynoweLinijki]
   instead of DELETE
AS 
BEGIN
    SET NOCOUNT ON
    DECLARE @Komunikat varchar(250)
    IF APP_NAME() IN('ZALTARENSerwis','ZALTARENSerwisApp','SQLRemoting') 
	BEGIN
		delete from DML_DokumentyMagazynoweLinijki with (rowlock) where DML_ID in (select DML_ID from Deleted)    
	end      
    ELSE
    BEGIN 
		DECLARE @DWN TABLE(ID BIGINT)
		INSERT @DWN SELECT DWL_DWNID FROM dbo.DWL_DokumentyWypozyczeniaLinijki WITH (NOLOCK)
		JOIN Deleted ON Deleted.DML_ID=DWL_DMLID GROUP BY DWL_DWNID
		IF EXISTS (SELECT ID FROM @DWN)
		BEGIN
			DELETE FROM dbo.DWL_DokumentyWypozyczeniaLinijki WHERE DWL_DWNID IN (SELECT id FROM @DWN)
			if @@error<>0
			BEGIN
			  SET @Komunikat = 'Błąd podczas usuwania informacji o powiązaniu z linijką wypożyczenia' 
			  RAISERROR(@komunikat, 16, 1)
			  ROLLBACK TRAN
			  
			  RETURN
			END     
			DELETE FROM dbo.DWN_DokumentyWypozyczeniaNaglowki WHERE DWN_ID IN (SELECT id FROM @DWN)
			if @@error<>0
			BEGIN
			  SET @Komunikat = 'Błąd podczas usuwania informacji o powiązaniu z nagłowkiem wypożyczenia' 
			  RAISERROR(@komunikat, 16, 1)
			  ROLLBACK TRAN
			  
			  RETURN
			END     
		end
		UPDATE dbo.ZPL_ZamowieniaProdukcjiLinijki WITH (ROWLOCK) SET ZPL_DMLID=NULL
		WHERE ZPL_DMLID IN (SELECT DML_ID FROM Deleted)
		if @@error<>0
		BEGIN
			  SET @Komunikat = 'Błąd podczas usuwania informacji o powiązaniu z linijką zamówienia produkcji' 
			  RAISERROR(@komunikat, 16, 1)
			  ROLLBACK TRAN
			  
			  RETURN
		END     
		
		DELETE FROM ZXD_DzlXDml with (rowlock) WHERE ZXD_DMLID IN (SELECT DML_ID FROM DELETED)
		if @@error<>0
		BEGIN
			  SET @Komunikat = 'Błąd podczas usuwania informacji o tworzeniu linijki z zamówienia' 
			  RAISERROR(@komunikat, 16, 1)
			  ROLLBACK TRAN
			  
			  RETURN
		END     
		DELETE FROM dbo.ROI_RozchodIdealny with (ROWLOCK)  WHERE ROI_DMLID IN (SELECT DML_ID FROM DELETED)
		if @@error<>0
		BEGIN
			  SET @Komunikat = 'Błąd podczas usuwania asygnat' 
			  RAISERROR(@komunikat, 16, 1)
			  ROLLBACK TRAN
			  
			  RETURN
		END          
		
		delete from ASY_ASYGNATY WITH (ROWLOCK) where ASY_DMLID in (select DML_ID from Deleted)
		if @@error<>0
		BEGIN
			  SET @Komunikat = 'Błąd podczas usuwania asygnat' 
			  RAISERROR(@komunikat, 16, 1)
			  ROLLBACK TRAN
			  
			  RETURN
		END          
		
		if exists( select * from Deleted where DML_CZyRozchodowana=1)
		BEGIN
			  SET @Komunikat = 'Nie można usuwac linijki rozchodowanej' 
			  RAISERROR(@komunikat, 16, 1)
			  ROLLBACK TRAN
			  
			  RETURN
		END
		
		delete from DML_DokumentyMagazynoweLinijki with (ROWLOCK) where DML_ID in (select DML_ID from Deleted)
		if @@error<>0
		BEGIN
			SET @Komunikat = 'Błąd podczas usuwania linijek partii magazynowych' 
			RAISERROR(@komunikat, 16, 1)
			ROLLBACK TRAN
			
			RETURN
		END

		IF EXISTS (SELECT * FROM deleted WHERE DML_CzyZmieniloStan=1)
		BEGIN
			delete from DMP_DokumentyMagazynowePartie with (ROWLOCK) where DMP_ID in (select DML_ID from Deleted)
			if @@error<>0
			BEGIN
				SET @Komunikat = 'Błąd podczas usuwania linijek partii magazynowych' 
				RAISERROR(@komunikat, 16, 1)
				ROLLBACK TRAN
				
				RETURN
			END
	
				begin try
				UPDATE dbo.DMP_DokumentyMagazynowePartie with (ROWLOCK) 
				SET 
					DMP_IloscZdjeta=DMP_IloscZdjeta+(
						SELECT SUM(DML_IloscJMZ) 
						FROM DELETED 
						WHERE DML_DMLIDSkadZdjal=DMP_ID),
					DMP_CzyWyslane=0
				WHERE DMP_ID IN (SELECT DML_DMLIDSkadZdjal FROM DELETED)
			end try
			BEGIN CATCH
			
				DECLARE 
					@strError NVARCHAR(MAX), 
					@strART_Nazwa NVARCHAR(50),
					@biDMP_ID bigint,
					@komunikat_DMN_PelnyNrDokumentu nvarchar(50),
					@komunikat_DMN_DataDokumentu smalldatetime,
					@komunikat_MAG_Nazwa nvarchar(50)
				SET @strerror=''	
				DECLARE KursorBledu CURSOR LOCAL FAST_FORWARD FOR SELECT DML_ID FROM DELETED
				OPEN KursorBledu
				WHILE 1=1
				BEGIN
					FETCH KursorBledu INTO 	@biDMP_ID
					IF @@FETCH_STATUS<>0 BREAK
					SET @strerror=@strerror+dbo.fnBigInt2String(@bidmp_id)+'|'
				END
				CLOSE KursorBledu
				DEALLOCATE KursorBledu	
				SET @strError = 'Nie można usunąć linijki dokumentu magazynowego.' + CHAR(13)+CHAR(10)+ISNULL(@strerror,'')+CHAR(13)+CHAR(10)
				SELECT 
					@biDMP_ID = max(DMP_ID),
					@strART_Nazwa = REPLACE(MAX(ART_Nazwa),'%','_') 
				FROM dbo.DMP_DokumentyMagazynowePartie with (NOLOCK)
					JOIN dbo.PTM_PartieTowarowMagazynowych with (NOLOCK) ON DMP_PTMID = PTM_ID
					JOIN dbo.ART_Artykuly with (NOLOCK) ON PTM_ARTID = ART_ID
				WHERE DMP_ID IN (SELECT DML_DMLIDSkadZdjal FROM DELETED)

				SET @strError = @strError  + 'Zbyt mały stan artykułu [' + isnull(@strART_Nazwa,'') + ']'+ CHAR(13)+CHAR(10)
				
				select 
					@komunikat_DMN_PelnyNrDokumentu = DMN_PelnyNrDokumentu,
					@komunikat_DMN_DataDokumentu = DMN_DataDokumentu,
					@komunikat_MAG_Nazwa = MAG_Nazwa
				FROM DML_DokumentyMagazynoweLinijki with (NOLOCK)
				join DMN_DokumentyMagazynoweNaglowki with (NOLOCK) on DMN_ID = DML_DMNID
				join MAG_Magazyny with (NOLOCK) on DMN_MAGID = MAG_ID
				where DML_DMLIDSkadZdjal = @biDMP_ID AND DML_IloscJMZ<0
				and DML_DMNID not in (SELECT DML_DMNID FROM DELETED)
				order by DMN_DataDokumentu
				
				SET @strError = isnull(@strError,'')  + 'Użyty na dokumencie [' + isnull(@komunikat_DMN_PelnyNrDokumentu,'') + ']'
				SET @strError = @strError  + ' z dnia [' + convert(nvarchar(10),isnull(@komunikat_DMN_DataDokumentu,'2001.01.01'),120) + ']'
				SET @strError = @strError  + ' na magazynie [' + isnull(@komunikat_MAG_Nazwa,'') + ']'
				
				RAISERROR(@strError, 16, 1)
				ROLLBACK TRAN
				
				RETURN
			END catch
			
			IF dbo.fnROC_RodzajCenPrzyjeciaZProdukcji()=5 AND 
			EXISTS (SELECT * FROM DELETED WHERE DML_DMLIDNadrzedny IS NOT NULL)
			BEGIN
				UPDATE dbo.PTM_PartieTowarowMagazynowych with (rowlock)
				 SET PTM_CenaNettoJMM=CASE WHEN DML_IloscJMZ<>0 THEN ISNULL(ABS(ROUND(VKOP_KosztRzeczywisty/DML_IloscJMZ*PTM_Zawartosc,4)),0) ELSE 0 END
				 ,PTM_CzyWyslane=0
				FROM dbo.PTM_PartieTowarowMagazynowych with (rowlock)
				LEFT OUTER JOIN DML_DokumentyMagazynoweLinijki with (NOLOCK) ON PTM_ID=DML_PTMID
				LEFT OUTER JOIN VKOP_KOSZTPRODUKCJI WITH (NOEXPAND,nolock)
				 ON VKOP_DMLID=DML_ID
				WHERE DML_ID IN (SELECT DML_DMLIDNAdrzedny FROM INSERTED UNION ALL SELECT DML_DMLIDNadrzedny FROM DELETED )
				
				if @@error<>0
				BEGIN
					SET @Komunikat = 'Błąd podczas wpisywania ceny PP' 
					RAISERROR(@komunikat, 16, 1)
					ROLLBACK TRAN
					
					RETURN
				END
			END
		end	
      end 
return
END";
            return myDBStoredObject;
        }
    }
}
