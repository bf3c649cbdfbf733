/*
 * Builds a stored-object definition of type TR for an AFTER UPDATE, DELETE trigger on
 * KAT_Kategorie. The trigger re-checks the article-to-category assignments across the whole data
 * set, not only the changed rows. Each check joins the offending ART_Nazwa values into a
 * comma-separated list. If the list is not empty, the trigger raises severity 16 with the list in
 * the message, rolls back and returns, so a later check runs only when all earlier ones pass.
 * Sessions whose APP_NAME() is one of three listed names skip every check.
 */
using System;
using System.Linq;
using TortaDor;

namespace LorroVia
{
    public class Trigger_AXKKAT_After_UD
    {
        /// <summary>
        /// Returns a new object with only _Name, _Typ and _Text set, and _Name matches the trigger
        /// name in the text.
        /// </summary>
        static public DBStoredObject CreateStoredObject()
        {
            DBStoredObject o = new DBStoredObject();
            o._Name = @"Trigger_AXKKAT_After_UD";
            o._Typ = DBStoredObjectTypes.TR;
            // The checks run in this order: an article in more than one group-1 category,
            // according to VKAT_KategorieArtykulowWyplaszczone; an AXK_ArtXKat pair of article and
            // category that is repeated, for example two rows with AXK_ARTID 5 and AXK_KATID 9;
            // then, for each KGR_KategorieGrupy group, an article in two or more of its categories
            // when KGR_CzyRozdzielna = 1, and an article in none of them when KGR_CzyKonieczna =
            // 1.
            o._Text = @"CREATE TRIGGER [dbo].[Trigger_AXKKAT_After_UD]
ON dbo.KAT_Kategorie
AFTER UPDATE, DELETE
AS
BEGIN
    SET NOCOUNT ON

    DECLARE @Komunikat varchar(250)
    SET @Komunikat = ''

    DECLARE @AppName NVARCHAR(50) 
    SET @AppName = APP_NAME() 

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
    BEGIN 
        declare @ListaART nvarchar(max)

        set @ListaART = ''

		select @ListaART = @ListaART + ART_Artykuly.ART_Nazwa  + ','
		FROM  dbo.ART_Artykuly 
		JOIN dbo.VKAT_KategorieArtykulowWyplaszczone ON dbo.VKAT_KategorieArtykulowWyplaszczone.ART_ID = dbo.ART_Artykuly.ART_ID AND dbo.VKAT_KategorieArtykulowWyplaszczone.KGR_ID = 1
		GROUP BY dbo.ART_Artykuly.ART_ID, dbo.ART_Artykuly.ART_Nazwa
		HAVING COUNT(*) > 1
		IF len(@ListaART) > 0
        BEGIN
		    SET @Komunikat = 'Lista artykułów powiązanych z wieloma kategoriami podstawowymi: [%s]'
            RAISERROR(@Komunikat, 16, 1,  @ListaART)
		    ROLLBACK TRAN
		    
		    RETURN
        END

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


    end
    

END
";
            // @bCzySprawdzacKoniecznosc is set to 1 and never changed, so the required-group test
            // runs for every group with KGR_CzyKonieczna = 1. That test lists every article that
            // has no category in the group. So once a required group exists, any update or delete
            // on KAT_Kategorie is rolled back until every article has a category in that group.
            return o;
        }
    }
}
