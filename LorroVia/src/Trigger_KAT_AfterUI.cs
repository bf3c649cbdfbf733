/*
 * Builds a stored-object definition of type TR for an AFTER UPDATE, INSERT trigger on
 * KAT_Kategorie. The trigger checks the written category rows, corrects some of them and collects
 * messages in @Komunikat, each ending with CR LF. Sessions whose APP_NAME() is one of three listed
 * names skip it. Unlike the other trigger on this table, it raises the collected text without
 * ROLLBACK TRAN, and only after its corrective UPDATEs have already run.
 */
using TortaDor;

namespace LorroVia
{
    public class Trigger_KAT_AfterUI
    {
        static public DBStoredObject CreateStoredObject()
        {
            DBStoredObject o = new DBStoredObject();
            o._Name = @"Trigger_KAT_AfterUI";
            o._Typ = DBStoredObjectTypes.TR;
            // A category whose own ID equals its parent only adds a message. A group-1 category
            // whose parent is also in group 1 has its parent cleared to NULL; for example, KAT_ID
            // 12 with parent 4, both in group 1, ends up with a NULL parent. A row linked in
            // KCR_KategorieCechaR or KCK_KategorieCechaK whose matching flag is 0 has that flag
            // set back to 1.
            o._Text = @"CREATE TRIGGER [dbo].[Trigger_KAT_AfterUI]
ON dbo.KAT_Kategorie
AFTER UPDATE,INSERT
AS
BEGIN
    SET NOCOUNT ON

    DECLARE @Komunikat varchar(250)
    SET @Komunikat = ''
    DECLARE @NazwaTabeliMianownik varchar(50)
    SET @NazwaTabeliMianownik = 'KAT_Kategorie'
    DECLARE @NazwaTabeliDopelniacz varchar(50)
    SET @NazwaTabeliDopelniacz = 'KAT_Kategorie'

    DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit
    set @runCzyCentrala = 1
    set @runCzyWysylkaDwukierunkowa  = 1
    set @runCzyBylaZmianaIstotnychPol  = 1
    set @runCzyTabelaNieusuwalna  = 0
    set @runCzyWysylacDane  = 1
    DECLARE @AppName NVARCHAR(50) 
    SET @AppName = APP_NAME() 
    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
    BEGIN 
	     IF EXISTS(SELECT 1 FROM INSERTED i WHERE i.KAT_ID = isnull(i.KAT_KATIDNadrzednej,0))
			begin
				SET @Komunikat = 'Kategoria nie może być nadrzędna dla samej siebie.' + char(13) + char(10)
			end
		
		IF EXISTS(
		    SELECT 1 FROM INSERTED i 
		    WHERE i.KAT_KGRID = 1
		    AND ISNULL(i.KAT_KATIDNadrzednej,0) IN (SELECT KAT_ID FROM dbo.KAT_Kategorie  with (Nolock)  WHERE KAT_KGRID = 1)
            )
	    begin
            update KAT_Kategorie
            set KAT_KATIDNadrzednej = null 
		    WHERE KAT_KGRID = 1
            and KAT_KATIDNadrzednej is not null
		    AND KAT_ID IN 
            (
		        SELECT KAT_ID FROM INSERTED i 
		        WHERE i.KAT_KGRID = 1
		        AND ISNULL(i.KAT_KATIDNadrzednej,0) IN (SELECT KAT_ID FROM dbo.KAT_Kategorie  with (Nolock)  WHERE KAT_KGRID = 1)
            )



            SET @Komunikat = @Komunikat + 'Kategoria podstawowa nie może być nadrzędna dla innej kategorii podstawowej.' + char(13) + char(10)

	    end		
	
	    IF EXISTS(
		    SELECT 1 FROM INSERTED i 
		    join KCR_KategorieCechaR with (Nolock) on KAT_ID=KCR_KATID and KAT_CzyCechaR=0
            )
	    begin
            update KAT_Kategorie 
            set KAT_CzyCechaR=1
            where KAT_ID in (Select KAT_ID FROM INSERTED i  join KCR_KategorieCechaR with (Nolock) on KAT_ID=KCR_KATID and KAT_CzyCechaR=0)
            and KAT_CzyCechaR=0 

            SET @Komunikat = @Komunikat + 'Kategoria posiada zdefiniowane kolory - najpierw należy usunąć cechy.' + char(13) + char(10)
	    end		
	
	    IF EXISTS(
		    SELECT 1 FROM INSERTED i 
		    join KCK_KategorieCechaK with (NOLOCK) on KAT_ID=KCK_KATID and KAT_CzyCechaK=0
            )
	    begin
            update KAT_Kategorie 
            set KAT_CzyCechaK=1
            where KAT_ID in (Select KAT_ID FROM INSERTED i join KCK_KategorieCechaK with (NOLOCK) on KAT_ID=KCK_KATID and KAT_CzyCechaK=0)
            and KAT_CzyCechaK=0 

            SET @Komunikat = @Komunikat + 'Kategoria posiada zdefiniowane rozmiary - najpierw należy usunąć cechy.' + char(13) + char(10)

	    end		

        if( len(@Komunikat)) > 0
        begin
            RAISERROR(@Komunikat, 16, 1)
        end

    end 

    

END
";
            // RAISERROR runs only when at least one check has added text. Because the messages are
            // joined together, several problems in one statement come out as a single error,
            // listed in the order of the checks.
            return o;
        }
    }
}
