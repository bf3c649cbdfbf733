/*
 * Produces a DBStoredObject with the T-SQL of an AFTER INSERT, UPDATE trigger on
 * dbo.PAR_Parametry. Each firing stamps SEM_Semafor.SEM_ZmianaParametrow with the current time. It
 * then sets KON_CzyWysylac to 1 for any contractor referenced by one of four KON ID columns of the
 * changed rows, and writes one log entry per changed PAR_ID. It has no APP_NAME() filter, so it
 * runs for every application.
 */
using TortaDor;

namespace LorroVia
{
	public class Trigger_PAR_Parametry_After
	{
		public static DBStoredObject CreateStoredObject()
		{
			var o = new DBStoredObject();
			o._Name = "Trigger_PAR_Parametry_After";
			o._Typ = DBStoredObjectTypes.TR;
			// The semaphore UPDATE has no WHERE clause, so it touches every SEM_Semafor row. Each
			// EXISTS test reads with NOLOCK and only decides whether the matching UPDATE runs. The
			// UPDATE repeats the KON_CzyWysylac = 0 filter and skips NULL references. For example,
			// setting PAR_KONIDIncydentalnego to 42 flags contractor 42 only if its flag is still
			// 0. The log loop passes the PAR_ID and a message naming host_name() to
			// spLOG_ZapiszAuto.
			o._Text =
@"CREATE TRIGGER [dbo].[Trigger_PAR_Parametry_After]
ON dbo.PAR_Parametry
AFTER INSERT, UPDATE
AS
BEGIN
	SET NOCOUNT ON
	UPDATE dbo.SEM_Semafor SET SEM_ZmianaParametrow = GETDATE()

    if(exists (select 1 from KON_Kontrahenci with (nolock) where KON_ID IN (SELECT PAR_KONIDIncydentalnego FROM INSERTED where PAR_KONIDIncydentalnego is not null) AND KON_CzyWysylac = 0))
    begin
	    UPDATE KON_Kontrahenci WITH (ROWLOCK) SET KON_CzyWysylac = 1
	    WHERE KON_ID IN (SELECT PAR_KONIDIncydentalnego FROM INSERTED where PAR_KONIDIncydentalnego is not null) 
	    AND KON_CzyWysylac = 0
    end

    if(exists (select 1 from KON_Kontrahenci with (nolock) where KON_ID IN (SELECT PAR_KONIDWzorKontrahentaZewnetrznegoHotelu FROM INSERTED where PAR_KONIDWzorKontrahentaZewnetrznegoHotelu is not null) AND KON_CzyWysylac = 0))
    begin
	    UPDATE KON_Kontrahenci WITH (ROWLOCK) SET KON_CzyWysylac = 1
	    WHERE KON_ID IN (SELECT PAR_KONIDWzorKontrahentaZewnetrznegoHotelu FROM INSERTED where PAR_KONIDWzorKontrahentaZewnetrznegoHotelu is not null) 
	    AND KON_CzyWysylac = 0
    end

    if(exists (select 1 from KON_Kontrahenci with (nolock) where KON_ID IN (SELECT PAR_KONIDWzorzecDlaNowychKlientow FROM INSERTED where PAR_KONIDWzorzecDlaNowychKlientow is not null) AND KON_CzyWysylac = 0))
    begin
	    UPDATE KON_Kontrahenci WITH (ROWLOCK) SET KON_CzyWysylac = 1
	    WHERE KON_ID IN (SELECT PAR_KONIDWzorzecDlaNowychKlientow FROM INSERTED where PAR_KONIDWzorzecDlaNowychKlientow is not null) 
	    AND KON_CzyWysylac = 0
    end

    if(exists (select 1 from KON_Kontrahenci with (nolock) where KON_ID IN (SELECT PAR_KONIDZamowienProdukcji FROM INSERTED where PAR_KONIDZamowienProdukcji is not null) AND KON_CzyWysylac = 0))
    begin
	    UPDATE KON_Kontrahenci WITH (ROWLOCK) SET KON_CzyWysylac = 1
	    WHERE KON_ID IN (SELECT PAR_KONIDZamowienProdukcji FROM INSERTED where PAR_KONIDZamowienProdukcji is not null) 
	    AND KON_CzyWysylac = 0
    end


    declare @PAR_ID int, @strLog nvarchar(1000)
    DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT PAR_ID FROM INSERTED 
    OPEN Zmienione

    WHILE 1=1
    BEGIN
        FETCH NEXT FROM Zmienione INTO @PAR_ID

        IF @@FETCH_STATUS <> 0
            BREAK

        set @strLog = 'Parametr zmieniony przez host ' + host_name() 
        exec spLOG_ZapiszAuto 
	        0, 
	        16, 
	        1, 
	        0, 
	        @PAR_ID, 
	        'PAR', 
	        @strLog

    end

    close Zmienione
    deallocate Zmienione

END
";
			return o;
		}
	}
}
