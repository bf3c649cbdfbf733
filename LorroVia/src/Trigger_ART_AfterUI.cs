/*
 * Builds an AFTER INSERT, UPDATE trigger for ART_Artykuly that first stamps SEM_ZmianaArtykulow
 * for every session, even for statements that touch no rows. Outside the service and remoting
 * sessions it removes ARU_ArtykulyUkryte rows for articles not for sale or blocked from sale. It
 * then rejects the batch on an unknown VAT number, on a switch from stocked to non-stocked when
 * batch history exists, or on deleting an article with non-zero stock. Finally, set-based UPDATEs
 * correct dependent columns of the affected rows and mark the producer contractor for sending.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// After every insert or update of ART_Artykuly this stamps SEM_Semafor, then, except for the
    /// service and remoting sessions named in the APP_NAME check, rejects invalid changes and
    /// normalises dependent columns.
    /// </summary>
    public class Trigger_ART_AfterUI
    {
        /// <summary>
        /// Each call returns a new DBStoredObject; the trigger text is fixed.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The purchase VAT number is copied from ART_VATNr only where the inserted
            // ART_VATNrZakupu is 0. The recipe flag is rewritten only where it disagrees with the
            // presence of a REN_RecepturyNaglowki row; for example, an article flagged 0 that has
            // a recipe becomes 1. For ART_ARRID 20 or 21, sale precision and per-minute selling
            // are forced to 0. Non-stocked articles get both the own-stock and breakdown flags
            // cleared.
            DBStoredObject o = new DBStoredObject();
            // KON_Kontrahenci rows are marked for sending only where KON_CzyWysylac is 0. An
            // article with no producer maps to KON_ID 0 through isnull.
            o._Name = "Trigger_ART_AfterUI";
            // The VAT check uses NOT IN against vat_vat, so an article whose ART_VATNr is NULL is
            // not rejected by it. The stocked-type check counts an article as having history only
            // when one of its batches appears in DMP_DokumentyMagazynowePartie.
            o._Typ = DBStoredObjectTypes.TR;
            // The checks run before the UPDATE statements, so a rejected batch rolls back with
            // nothing normalised; on INSERT the DELETED table is empty, so the stocked-type and
            // deletion checks only fire on updates.
            o._Text = @"CREATE TRIGGER [dbo].[Trigger_ART_AfterUI]
ON [dbo].[ART_Artykuly]
AFTER UPDATE, INSERT
AS
BEGIN
    SET NOCOUNT ON
	UPDATE dbo.SEM_Semafor WITH (ROWLOCK) SET SEM_ZmianaArtykulow=GETDATE()
    DECLARE @Komunikat varchar(250)
    SET @Komunikat = ''

    DECLARE @AppName NVARCHAR(50) 
    SET @AppName = APP_NAME() 
    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
    BEGIN
		DELETE FROM dbo.ARU_ArtykulyUkryte WITH(ROWLOCK)
		WHERE ARU_ARTID IN (SELECT ART_ID FROM Inserted WHERE Inserted.ART_CzySprzedawany=0 OR Inserted.ART_CzyZablokowanySprzedazowo =1)

	    IF EXISTS(SELECT i.ART_VATNr FROM INSERTED i 
            WHERE ART_VATNr NOT in (select vat_nr from vat_vat))
        BEGIN
            SET @Komunikat = 'Nie można dodać artykułu. Powiązanie z nieistniejącą stawką VAT.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            
            RETURN
        END

		if exists 
        (
            select 1 from ART_Artykuly a WITH (NOLOCK)
            join INSERTED i on i.ART_ID = a.ART_ID
            join DELETED d on d.ART_ID = a.ART_ID
            WHERE i.ART_CzyMagazynowany = 0 and d.ART_CzyMagazynowany = 1
            and a.ART_ID in      
			(
                select PTM_ARTID 
                from PTM_PartieTowarowMagazynowych WITH (NOLOCK)
                JOIN dbo.DMP_DokumentyMagazynowePartie  WITH (NOLOCK) ON DMP_PTMID = ptm_id
            ) 
        )
        BEGIN
            SET @Komunikat = 'Nie można zmienić typu dla tego artykulu na niemagazynowany - istnieje historia obrotu magazynowego'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            
            RETURN
        END

		if exists 
        (
            select 1 from ART_Artykuly a  WITH (NOLOCK)
            join INSERTED i on i.ART_ID = a.ART_ID
            join DELETED d on d.ART_ID = a.ART_ID
            WHERE i.ART_CzyUsuniety = 1 and d.ART_CzyUsuniety = 0
            and a.ART_ID in      
			(
                select VSTA_ARTID 
                from vSTA_stany WITH (NOLOCK,NOEXPAND)
                where VSTA_STAN<>0
            ) 
        )
        BEGIN
            SET @Komunikat = 'Nie można usunąć artykulu z niezerowym stanem'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            
            RETURN
        END

        UPDATE ART_Artykuly WITH (ROWLOCK)
        set [ART_VATNrZakupu] = i.[ART_VATNr]
        FROM ART_Artykuly a
        JOIN INSERTED i on i.ART_ID = a.ART_ID
        where i.ART_VATNrZakupu = 0 

        /* S4H-8643 
        UPDATE ART_Artykuly
        set [ART_ZENID] = isnull(ZEND.ZEN_ID, ZENP.ZEN_ID)
        FROM ART_Artykuly a
        JOIN INSERTED i on i.ART_ID = a.ART_ID
        LEFT JOIN (select ZEN_ARTID, max(ZEN_ID) as ZEN_ID from ZEN_ZestawyNaglowki where ZEN_CzyDomyslny=1  group by ZEN_ARTID) zenD on zenD.ZEN_ARTID = a.ART_ID 
        LEFT JOIN (select ZEN_ARTID, max(ZEN_ID) as ZEN_ID from ZEN_ZestawyNaglowki where ZEN_CzyDomyslny=0  group by ZEN_ARTID) zenP on zenP.ZEN_ARTID = a.ART_ID 
        where isnull(a.ART_ZENID,0) <> isnull(isnull(ZEND.ZEN_ID, ZENP.ZEN_ID),0)
        */ 

        UPDATE ART_Artykuly WITH (ROWLOCK)
        set [ART_CzyMaRecepture] = case when REN_ID is null then 0 else 1 end
        FROM ART_Artykuly a
        JOIN INSERTED i on i.ART_ID = a.ART_ID
        LEFT JOIN REN_RecepturyNaglowki on REN_ARTID = a.ART_ID
        where 
        (a.[ART_CzyMaRecepture] = 1 and REN_ID is null)
        or
        (a.[ART_CzyMaRecepture] = 0 and REN_ID is not null)

        UPDATE ART_Artykuly WITH (ROWLOCK)
        set ART_PrecyzjaSprzedazy = 0
        FROM ART_Artykuly a
        JOIN INSERTED i on i.ART_ID = a.ART_ID
        WHERE i.ART_PrecyzjaSprzedazy <> 0 and (i.ART_ARRID = 20 OR i.ART_ARRID = 21)

        UPDATE ART_Artykuly WITH (ROWLOCK)
        set ART_CzySprzedazNaMinuty = 0
        FROM ART_Artykuly a
        JOIN INSERTED i on i.ART_ID = a.ART_ID
        WHERE i.ART_CzySprzedazNaMinuty <> 0 and (i.ART_ARRID = 20 OR i.ART_ARRID = 21)

		update ART_Artykuly WITH (ROWLOCK)
		set ART_CzyRozchodTylkoZWlasnegoStanu = 0, ART_CzyPodlegaRozbiorowi = 0 
		from ART_Artykuly a
		join inserted i on i.ART_ID = a.ART_ID
		where i.ART_CzyMagazynowany = 0


		UPDATE KON_Kontrahenci WITH (ROWLOCK) SET KON_CzyWysylac = 1
		WHERE KON_ID IN (SELECT isnull(ART_KONIDProducenta,0) FROM INSERTED) 
		AND KON_CzyWysylac = 0

	
    end

    

END
";
            // The trigger text is returned as data; the caller decides when it is created in the
            // database.
            return o;
        }
    }
}
