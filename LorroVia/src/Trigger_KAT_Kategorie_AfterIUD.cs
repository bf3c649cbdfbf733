/*
 * Produces a trigger on KAT_Kategorie that fires after any insert, update or delete. It stamps
 * SEM_ZmianaKategorii and keeps KAW_KategorieWyplaszczone in line with the category tree. Removed
 * categories lose their KAW rows, while new categories and the parents affected by a move are
 * rebuilt through spKAT_BudujKAW. Changes to a category's number or group are copied into KAW.
 */
namespace LorroVia
{
    using System.Linq;
    using TortaDor;

    public class Trigger_KAT_Kategorie_AfterIUD
    {
        // Metoda zwraca obiekt zawierajacy nazwe oraz tekst triggera/procedury skladowanej.
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name ="Trigger_KAT_Kategorie_AfterIUD";
            dbObj._Typ=DBStoredObjectTypes.TR;
            // A row counts as deleted only when its ID is in DELETED but not in INSERTED, and as
            // new only in the reverse case, so an update falls into neither. For parent changes,
            // both the new and the old parent are rebuilt, and UNION drops repeats. Moving
            // category 5 from parent 2 to 3 rebuilds 3 and 2, while moving it from no parent to 3
            // rebuilds only 3. The last update copies KAT_Nr and KAT_KGRID into the KAW rows where
            // the category is the upper one.
            dbObj._Text = @"CREATE TRIGGER [dbo].[Trigger_KAT_Kategorie_AfterIUD]
ON dbo.KAT_Kategorie
AFTER UPDATE, INSERT, DELETE
AS
BEGIN
    SET NOCOUNT ON
	UPDATE dbo.SEM_Semafor WITH (ROWLOCK) SET SEM_ZmianaKategorii=GETDATE()
	-- usuniete

	DELETE FROM KAW_KategorieWyplaszczone WITH (ROWLOCK)
	where 
    (KAW_KATIDPod in (SELECT d.KAT_ID FROM DELETED d) and KAW_KATIDPod not in (SELECT i.KAT_ID FROM INSERTED i))
    or
    (KAW_KATIDNad in (SELECT d.KAT_ID FROM DELETED d) and KAW_KATIDNad not in (SELECT i.KAT_ID FROM INSERTED i))

    declare @KAT_ID int

    --wpisane

	declare Ki cursor local fast_forward for
	select I.KAT_ID
	from inserted I 
	left join deleted D on I.KAT_ID = D.KAT_ID
	where D.KAT_ID is null
    
	open Ki
	while 1=1
	begin
		fetch from Ki into @KAT_ID
        
        if @@fetch_status <> 0
            break

        exec spKAT_BudujKAW @KAT_ID
	end
	close Ki
	deallocate Ki


    --zmienione
	
    if UPDATE(KAT_KATIDNadrzednej)
    begin
	    declare Ku cursor local fast_forward for
	    select I.KAT_KATIDNadrzednej
	    from inserted I 
	    join deleted D on I.KAT_ID = D.KAT_ID
	    where 
            I.KAT_KATIDNadrzednej is not null
            and 
            (
                D.KAT_KATIDNadrzednej is null
                or
                I.KAT_KATIDNadrzednej <> D.KAT_KATIDNadrzednej
            )
	    union 
        select D.KAT_KATIDNadrzednej
	    from inserted I 
	    join deleted D on I.KAT_ID = D.KAT_ID
	    where 
            D.KAT_KATIDNadrzednej is not null
            and
            (
                I.KAT_KATIDNadrzednej is null 
                or
                I.KAT_KATIDNadrzednej <> D.KAT_KATIDNadrzednej
             )

	    open Ku
	    while 1=1
	    begin
		    fetch from Ku into @KAT_ID
        
            if @@fetch_status <> 0
                break

            exec spKAT_BudujKAW @KAT_ID
	    end
	    close Ku
	    deallocate Ku
	end

    if UPDATE(KAT_Nr) or UPDATE(KAT_KGRID) 
    begin
        update KAW_KategorieWyplaszczone WITH (ROWLOCK) set 
            KAW_KATNrNad = I.KAT_Nr,
            KAW_KGRIDNad = I.KAT_KGRID
        from KAW_KategorieWyplaszczone W
        join INSERTED I on I.KAT_ID = W.KAW_KATIDNad

    end

    

END
";
            return dbObj;
        }
    }
}
