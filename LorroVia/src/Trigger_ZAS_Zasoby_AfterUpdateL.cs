/*
 * Defines an AFTER INSERT, UPDATE trigger on ZAS_Zasoby that caps how many resources may be
 * unblocked, and returns it as a TR-typed DBStoredObject.
 */
using TortaDor;

namespace LorroVia
{
    public class Trigger_ZAS_Zasoby_AfterUpdateL
    {
        static public DBStoredObject CreateStoredObject()
        {
            DBStoredObject storedObject = new DBStoredObject();
            storedObject._Name = "Trigger_ZAS_Zasoby_AfterUpdateL";
            storedObject._Typ = DBStoredObjectTypes.TR;
            // Except for the three service applications, the count from spZAS_IloscUzywanych for
            // the caller's workstation is paired with ZMI_DataZas. The hour and minute of that
            // date give the limit, so 01:30 means 90. If ZMI_DataZas is NULL or the procedure
            // returns no row, the trigger exits. When the count exceeds the limit and some row was
            // unblocked, or inserted unblocked, it raises an error and rolls back.
            storedObject._Text = @"CREATE TRIGGER [dbo].[Trigger_ZAS_Zasoby_AfterUpdateL]
ON [dbo].[ZAS_Zasoby]
AFTER UPDATE, INSERT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @AppName NVARCHAR(50) 
    SET @AppName = APP_NAME()
    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
    BEGIN 
        declare @h nvarchar(250)
        set @h = host_name()

        declare @STA_ID int, @p int, @dt datetime, @l int 
        
        select @STA_ID = STA_ID  from STA_Stanowiska where  STA_NazwaKomputera = @h order by STA_DataOstatniejAktywnosci desc
        
        declare @T table (w int)
        insert into @T exec [spZAS_IloscUzywanych] @STA_ID
        
        select @p = isnull(w,0), @dt = ZMI_DataZas from ZMI_ZMienne join @T on 1=1 

        if @dt is null
            return 

        set @l = datepart(hour,@dt)*60 + datepart(minute,@dt) 

        if (@p > @l)
        begin
            if exists(select * from INSERTED i left join DELETED d on i.ZAS_ID = d.ZAS_ID where (i.ZAS_CzyZablokowany = 0 and d.ZAS_CzyZablokowany = 1) or (i.ZAS_CzyZablokowany = 0  and d.ZAS_ID is null))
            begin
                declare @komunikat nvarchar(1000)
                SET @Komunikat = 'Licencja ogranicza liczbę zasobów do [' + rtrim(ltrim(str(@l))) + '] aktualnie aktywnych jest [' + rtrim(ltrim(str(@p))) + ']. Zablokuj nadmiarowe.' 
                RAISERROR(@Komunikat, 16, 1)
                ROLLBACK TRAN
                RETURN        
            end
        end
    END
end";

            return storedObject;
        }
    }
}
