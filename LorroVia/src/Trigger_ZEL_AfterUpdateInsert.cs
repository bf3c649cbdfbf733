using TortaDor;
namespace LorroVia
{
    /// <summary>
    /// Builds the AFTER INSERT/UPDATE trigger for ZEL_ZestawyLinijki. It keeps the price flags
    /// consistent within one set, identified by ZEL_ZENID.
    /// </summary>
    public class Trigger_ZEL_AfterUpdateInsert
    {
        public static DBStoredObject CreateStoredObject()
        {
            var dbStoredObject = new DBStoredObject();
            dbStoredObject._Name = "Trigger_ZEL_AfterUpdateInsert";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // Every set in INSERTED is handled; the cursor yields @ZEL_ZENID with each group.
            // Within each set, every line in a ZEL_ZGMID group gets the price-added
            // flag if any line in the group has it. The union covers the groups touched by the
            // statement and the other stored groups. After that, lines not chosen lose both
            // subtract flags. Then a line with the below-sale-price flag also gets the
            // subtract-from-price flag. The inner UPDATEs fire this trigger again only if nested
            // triggers are enabled; the "<>" filters leave nothing to change on a repeat pass.
            dbStoredObject._Text = @"CREATE TRIGGER [dbo].[Trigger_ZEL_AfterUpdateInsert]
ON [dbo].[ZEL_ZestawyLinijki]
AFTER UPDATE, INsert
AS
BEGIN
    SET NOCOUNT ON

	DECLARE @AppName NVARCHAR(50) 
	SET @AppName = APP_NAME() 
	IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
	BEGIN
		DECLARE @Komunikat varchar(250)
		SET @Komunikat = ''
		DECLARE @NazwaTabeliMianownik varchar(50)
		SET @NazwaTabeliMianownik = 'ZEL_ZestawyLinijki'
		DECLARE @NazwaTabeliDopelniacz varchar(50)
		SET @NazwaTabeliDopelniacz = 'ZEL_ZestawyLinijki'



	    

		DECLARE 
			   @ZEL_ZENID INT, @ZEL_ID int, @ZEL_ZGMID int, @Dodawany int 
	    
	    
		DECLARE ZGM CURSOR LOCAL FAST_FORWARD FOR 
			select 
				ZEL_ZGMID,
				MAX(CASE WHEN ZEL_CzyCenaDodawanaDoCenyArtykuluSprzedawanego = 1 THEN 1 ELSE 0 END) AS dodawany,
				ZEL_ZENID
			FROM INSERTED
			WHERE isnull(ZEL_ZGMID,0) <> 0                                                                                          
			GROUP BY ZEL_ZGMID, ZEL_ZENID
			union ALL
			SELECT  
				ZEL_ZGMID, 
				MAX(CASE WHEN ZEL_CzyCenaDodawanaDoCenyArtykuluSprzedawanego = 1 THEN 1 ELSE 0 END) AS dodawany,
				ZEL_ZENID
			FROM dbo.ZEL_ZestawyLinijki Z
			WHERE ZEL_ZENID IN (SELECT ZEL_ZENID FROM INSERTED) 
			and isnull(ZEL_ZGMID,0) <> 0         
			and NOT EXISTS (SELECT 1 FROM INSERTED I WHERE I.ZEL_ZENID = Z.ZEL_ZENID AND isnull(I.ZEL_ZGMID,0) = Z.ZEL_ZGMID)
			GROUP BY ZEL_ZGMID, ZEL_ZENID

		OPEN ZGM

		WHILE 1=1
		BEGIN
			FETCH NEXT FROM ZGM INTO 
			   @ZEL_ZGMID, @Dodawany, @ZEL_ZENID
	           
			IF @@FETCH_STATUS <> 0
				BREAK
	            
			UPDATE ZEL_ZestawyLinijki 
			SET ZEL_CzyCenaDodawanaDoCenyArtykuluSprzedawanego = 
				CASE WHEN @Dodawany > 0 THEN 1 ELSE 0 END 
			WHERE ZEL_ZENID = @ZEL_ZENID
				AND ZEL_ZGMID = @ZEL_ZGMID
				AND ZEL_CzyCenaDodawanaDoCenyArtykuluSprzedawanego <> CASE WHEN @Dodawany > 0 THEN 1 ELSE 0 END 
		END
	    
		UPDATE ZEL_ZestawyLinijki 
		SET ZEL_CzyCenaOdejmowanaOdCenyArtykuluSprzedawanego = 0,
		ZEL_CzyCenaOdejmowanaPonizejCenySprzedazyArtykulu = 0
		WHERE ZEL_ZENID IN (SELECT ZEL_ZENID FROM INSERTED)
			AND ZEL_CzyWybrany = 0
			AND (ZEL_CzyCenaOdejmowanaOdCenyArtykuluSprzedawanego = 1 OR ZEL_CzyCenaOdejmowanaPonizejCenySprzedazyArtykulu = 1)
	        
		UPDATE ZEL_ZestawyLinijki 
		SET ZEL_CzyCenaOdejmowanaOdCenyArtykuluSprzedawanego = 1
		WHERE ZEL_ZENID IN (SELECT ZEL_ZENID FROM INSERTED)
			AND ZEL_CzyCenaOdejmowanaPonizejCenySprzedazyArtykulu = 1 
			AND ZEL_CzyCenaOdejmowanaOdCenyArtykuluSprzedawanego = 0       

		CLOSE ZGM
		DEALLOCATE ZGM

		exec dbo.spTZM_ZapiszZmiane 'ZEL_ZestawyLinijki'
	end

	
    

END
";
            return dbStoredObject;
        }
    }
}
