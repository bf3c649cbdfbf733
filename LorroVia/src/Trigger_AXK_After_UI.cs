/*
 * Produces a DBStoredObject whose text creates an AFTER INSERT, UPDATE, DELETE trigger on
 * AXK_ArtXKat that validates how articles are linked to categories. The one static method fills in
 * the name, the type and the SQL text in that order, then returns the object. Inside the trigger,
 * sessions whose APP_NAME() is not one of the three service names run four checks in a fixed
 * order. They check for a repeated article-category pair, then exclusive groups
 * (KGR_CzyRozdzielna), then required groups (KGR_CzyKonieczna), then a per-inserted-row group 1
 * test. The first check that fails raises severity 16, rolls back and returns.
 */
using System;
using System.Linq;
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the trigger on AXK_ArtXKat that enforces the article-category rules after insert,
    /// update or delete.
    /// </summary>
    public class Trigger_AXK_After_UI
    {
        /// <summary>
        /// Returns a new object on each call. The trigger's error lists join article names with a
        /// trailing comma, so articles A and B give 'A,B,'. An exclusive group flags an article
        /// linked to two or more categories of that group. A required group flags an article with
        /// no link to any category of that group. The last check calls spKAT_BudujKAW for each
        /// inserted row's category before reading VKAT_KategorieArtykulowWyplaszczone for group 1.
        /// It fails when the article maps to more than one category there, and lists each as
        /// 'article (category)' on its own line.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // The fields are filled on this fresh instance before it is returned.
            TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
            // Same name as in the CREATE TRIGGER header inside _Text.
            dbObj._Name = "Trigger_AXK_After_UI";
            // TR marks the stored object as a trigger.
            dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // SEM_ZmianaArtykulow is stamped before the service-name check, so every session
            // records an article change, including the excluded ones. The later checks look at the
            // whole table, not only the changed rows, and roll back with the names of the
            // offending articles:
            dbObj._Text = @"
CREATE TRIGGER [dbo].[Trigger_AXK_After_UI]
ON [dbo].[AXK_ArtXKat]
AFTER INSERT, UPDATE, DELETE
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
       DECLARE @ListaART nvarchar(max)

        set @ListaART = ''

        select @ListaART = @ListaART + ART_Nazwa + ','
        from ART_Artykuly
        where ART_ID in
        (
            select AXK_ARTID 
            from 
            (
                select AXK_ARTID, AXK_KATID
                from AXK_ARTXKAT
                group by AXK_ARTID, AXK_KATID
                having count(*) > 1
            ) A
        )

        IF len(@ListaART) > 0
        BEGIN
		    SET @Komunikat = 'Lista artykułów powiązanych z tą samą kategorią wielokrotnie: [%s]'
            RAISERROR(@Komunikat, 16, 1,  @ListaART)
		    ROLLBACK TRAN
		    
		    RETURN
        END


        DECLARE @KGR_ID INT, @KGR_Nazwa nvarchar(50), @KGR_CzyRozdzielna bit, @KGR_CzyKonieczna bit

        DECLARE curKGR CURSOR LOCAL FAST_FORWARD FOR SELECT distinct
               KGR_ID,
               KGR_Nazwa,
               KGR_CzyRozdzielna,
               KGR_CzyKonieczna
        FROM dbo.KGR_KategorieGrupy G 

        OPEN curKGR


        declare @contextCurrent varbinary, @contextTrigger_ART_DeleteNietypowy varbinary, @bCzySprawdzacKoniecznosc bit 
        set @bCzySprawdzacKoniecznosc  = 1
        --set @contextCurrent  = context_info()
        --set @contextTrigger_ART_DeleteNietypowy = Convert(varbinary,'Trigger_ART_DeleteNietypowy')
        --if @contextCurrent = @contextTrigger_ART_DeleteNietypowy
        --begin
        --    set @bCzySprawdzacKoniecznosc  = 0
        --end

        while 1=1
        begin
            fetch from curKGR into @KGR_ID, @KGR_Nazwa,  @KGR_CzyRozdzielna, @KGR_CzyKonieczna

            if @@fetch_status <> 0
                break;

            if @KGR_CzyRozdzielna = 1
            begin
                set @ListaART = ''

                select @ListaART = @ListaART + ART_Nazwa + ','
                from ART_Artykuly
                where ART_ID in
                (
			        SELECT AXK_ARTID
			        FROM dbo.AXK_ArtXKat
				        JOIN dbo.KAT_Kategorie ON AXK_KATID = KAT_ID and KAT_KGRID = @KGR_ID
                    GROUP BY AXK_ARTID
                    HAVING COunt(*) > 1
                )

                if len(@ListaART) > 1
                begin
		            SET @Komunikat = 'Grupa kategorii [%s] pozwala dodać artykuł tylko do jednej kategorii. Problem z: [%s]'
                    RAISERROR(@Komunikat, 16, 1, @KGR_nazwa, @ListaART)
			        ROLLBACK TRAN
			        
			        RETURN
                end
            end

            if @KGR_CzyKonieczna = 1 and @bCzySprawdzacKoniecznosc  = 1
            begin
                set @ListaART = ''

                select @ListaART = @ListaART + ART_Nazwa + ','
                from ART_Artykuly
                where ART_ID not in
                (
			        SELECT AXK_ARTID
			        FROM dbo.AXK_ArtXKat
				         JOIN dbo.KAT_Kategorie ON AXK_KATID = KAT_ID and KAT_KGRID = @KGR_ID
                )

                if len(@ListaART) > 1
                begin
		            SET @Komunikat = 'Grupa kategorii [%s] wymaga by artykuł należał do jednej z kategorii. Problem z: [%s]'
                    RAISERROR(@Komunikat, 16, 1, @KGR_nazwa, @ListaART)
			        ROLLBACK TRAN
			        
			        RETURN
                end
            end


        end

        close curKGR
        deallocate curKGR


        /* S4H-12319 >>> */ 

        declare @KAT_ID int, @ART_ID int 

	    declare Ku cursor local fast_forward for
	    select I.AXK_KATID, I.AXK_ARTID
	    from inserted I 

	    open Ku
	    while 1=1
	    begin
		    fetch from Ku into @KAT_ID, @ART_ID
        
            if @@fetch_status <> 0
                break

            exec spKAT_BudujKAW @KAT_ID

            DECLARE @AUX TABLE(NazwaArtykulu NVARCHAR(500))
	
            DELETE FROM @AUX

            INSERT @AUX ( NazwaArtykulu )
            select ART_Nazwa + ' (' + KAT_NAzwa +')'  from VKAT_KategorieArtykulowWyplaszczone V 
            JOIN ART_Artykuly A ON V.ART_ID = A.ART_ID AND V.KGR_ID = 1 
            JOIN KAT_Kategorie K on K.KAT_ID = V.KAT_ID
            where V.ART_ID in
            (
                SELECT MAX(ART_ID) 
                FROM VKAT_KategorieArtykulowWyplaszczone 
                where VKAT_KategorieArtykulowWyplaszczone.KGR_ID = 1 and VKAT_KategorieArtykulowWyplaszczone.ART_ID = @ART_ID
                GROUP BY ART_ID
                HAVING COUNT(*) > 1
            )
            order by 1

            declare @Ilosc int 
	        SELECT @Ilosc = COUNT(*) FROM @AUX
    
            if @Ilosc > 1
            begin
                set @Komunikat = '' 
                select @Komunikat  = @Komunikat + char(13) + char (10) + NazwaArtykulu from @AUX

		        SET @Komunikat = 'Artykuł należy do wielu kategorii podstawowych' + char(13) + char(10) + @Komunikat
                RAISERROR(@Komunikat, 16, 1)
		        ROLLBACK TRAN
		        
		        RETURN
            end
	    end
	    close Ku
	    deallocate Ku

        /* <<< S4H-12319 */ 


    end
    

END








";
            // The caller gets the object with all three fields set; nothing in this method
            // executes the SQL.
            return dbObj;
        }
    }
}
