/*
 * Builds the definition of an AFTER INSERT, UPDATE, DELETE trigger on JEM_JednostkiMiary that
 * keeps JEK_JednostkiMiaryKopiaTabelaGenerowana in step and carries unit renames into
 * PTM_PartieTowarowMagazynowych. A row counts as gone when it has no INSERTED match and as new
 * when it has no DELETED match, tested by a NULL name on the outer-joined side. Updated rows get
 * their copied name refreshed.
 */
using TortaDor;

namespace LorroVia
{
    public class Trigger_JEM_JednostkiMiary_AfterUID
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "Trigger_JEM_JednostkiMiary_AfterUID";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // Renames run only for updates whose old name was non-empty and differs from the new
            // one; each rewrites PTM_JMM and PTM_JMZ from old to new. The names pass through
            // char(3) variables, so only their first three characters are used.
            dbObj._Text = @"CREATE TRIGGER [dbo].[Trigger_JEM_JednostkiMiary_AfterUID]
ON dbo.JEM_JednostkiMiary
AFTER UPDATE, INSERT, DELETE
AS
BEGIN
    SET NOCOUNT ON

    DECLARE @Komunikat varchar(250)
    SET @Komunikat = ''

    DELETE FROM dbo.JEK_JednostkiMiaryKopiaTabelaGenerowana 
    WHERE JEK_ID IN 
    (
        SELECT d.JEM_ID 
        FROM DELETED d
        LEFT OUTER JOIN INSERTED i on d.JEM_ID = i.JEM_ID
        WHERE i.JEM_Nazwa is null 
    )

    INSERT INTO dbo.JEK_JednostkiMiaryKopiaTabelaGenerowana
	    (JEK_ID, JEK_Nazwa ) 
    SELECT
        i.JEM_id, i.JEM_Nazwa 
    FROM INSERTED i
    left outer join DELETED d on i.JEM_ID = d.JEM_ID
    where d.JEM_Nazwa is null

    UPDATE dbo.JEK_JednostkiMiaryKopiaTabelaGenerowana
    set JEK_Nazwa = i.JEM_NAZWA
    from JEK_JednostkiMiaryKopiaTabelaGenerowana
    join INSERTED i on JEK_ID = i.JEM_ID
    join DELETED d on d.JEM_ID = i.JEM_ID


    declare curJM cursor local fast_forward for select
        i.JEM_ID,
        d.JEM_Nazwa as StaraNazwa,
        i.JEM_Nazwa as NowaNazwa
    from INSERTED i
    join DELETED d on d.JEM_ID = i.JEM_ID
    where i.JEM_Nazwa <> d.JEM_Nazwa
    and len(ISNULL(d.JEM_Nazwa, '')) > 0

    declare @ID tinyint, @Stara char(3), @Nowa char(3)

    open curJM
    while 1=1
    begin
        fetch from curJM into @ID, @Stara, @Nowa
        
        if @@fetch_status <> 0
            break

		UPDATE PTM_PartieTowarowMagazynowych WITH (ROWLOCK)
		SET PTM_JMM = @Nowa
		WHERE PTM_JMM = @Stara
				
		UPDATE PTM_PartieTowarowMagazynowych  WITH (ROWLOCK)
		SET PTM_JMZ = @Nowa
		WHERE PTM_JMZ = @Stara
    end
    close curJM
    deallocate curJM
      
      

    
END
";
            return dbObj;
        }
    }
}
