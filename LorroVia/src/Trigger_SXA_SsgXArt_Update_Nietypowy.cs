/*
 * Produces a DBStoredObject with the T-SQL of an INSTEAD OF UPDATE trigger on dbo.SXA_SsgXArt. For
 * applications other than the three listed names, it first rejects key changes and references to
 * missing SSG_StanowiskaSprzedazyGrupy or ART_Artykuly rows. It then applies every row of INSERTED
 * itself through a cursor, comparing each with the stored row before writing. At the end it calls
 * dbo.spTZM_ZapiszZmiane once, and only when a compared column changed. The three listed
 * applications skip both the checks and the comparison, so their updates never lead to that call.
 */
using TortaDor;

namespace LorroVia
{
	public class Trigger_SXA_SsgXArt_Update_Nietypowy
	{
		public static DBStoredObject CreateStoredObject()
		{
			var o = new DBStoredObject();
			o._Name = "Trigger_SXA_SsgXArt_Update_Nietypowy";
			o._Typ = DBStoredObjectTypes.TR;
			// UPDATE(SXA_ID) fails any statement naming SXA_ID in its SET list, even with an
			// unchanged value. The comparison reads the stored row before the write-back, so it
			// sees old values. For example, a one-row update changing only SXA_Ilosc from 1 to 2
			// leaves every compared column equal, so the flag stays 0 and no spTZM_ZapiszZmiane
			// call follows. When the statement touched exactly one row, the write-back finds it by
			// DELETED's SXA_ID; otherwise it uses the cursor's SXA_ID.
			o._Text =
@"

CREATE TRIGGER [dbo].[Trigger_SXA_SsgXArt_Update_Nietypowy]
ON [dbo].[SXA_SsgXArt]
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SXA_SsgXArt'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SXA_SsgXArt'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit  
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 0
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF UPDATE (SXA_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END
  
    IF UPDATE (SXA_SSGID)
    BEGIN
        IF EXISTS(SELECT i.SXA_SSGID FROM INSERTED i 
            WHERE SXA_SSGID IS NOT NULL AND SXA_SSGID NOT IN (SELECT SSG_ID FROM SSG_StanowiskaSprzedazyGrupy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSG_StanowiskaSprzedazyGrupy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SXA_ARTID)
    BEGIN
        IF EXISTS(SELECT i.SXA_ARTID FROM INSERTED i 
            WHERE SXA_ARTID IS NOT NULL AND SXA_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END
    
END 

DECLARE 
    @SXA_ID int, 
    @SXA_SSGID smallint, 
    @SXA_ARTID int, 
    @SXA_Ilosc decimal(9, 3), 
    @SXA_CzyWybrany bit 

DECLARE 
    @SXA_ID_old int, 
    @SXA_SSGID_old smallint, 
    @SXA_ARTID_old int, 
    @SXA_Ilosc_old decimal(9, 3), 
    @SXA_CzyWybrany_old bit 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    SXA_ID, 
    SXA_SSGID, 
    SXA_ARTID, 
    SXA_Ilosc, 
    SXA_CzyWybrany FROM INSERTED 
OPEN Zmienione

DECLARE @bCzyPowiadamiacOZmiane BIT

SET @bCzyPowiadamiacOZmiane = 0;

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @SXA_ID, 
       @SXA_SSGID, 
       @SXA_ARTID, 
       @SXA_Ilosc, 
       @SXA_CzyWybrany 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @SXA_ID_old = SXA_ID , 
            @SXA_SSGID_old = SXA_SSGID , 
            @SXA_ARTID_old = SXA_ARTID , 
            @SXA_Ilosc_old = SXA_Ilosc , 
            @SXA_CzyWybrany_old = SXA_CzyWybrany  
        FROM SXA_SsgXArt
        WHERE SXA_ID = @SXA_ID
        
        /* nietypowosc >>> */
        /* zmiana ilości nie powoduje powiadomienia */
        if (
            @SXA_ID <> @SXA_ID_old or 
            @SXA_SSGID <> @SXA_SSGID_old or 
            @SXA_ARTID <> @SXA_ARTID_old or 
            @SXA_CzyWybrany <> @SXA_CzyWybrany_old 
        )
        BEGIN 
            set @bCzyPowiadamiacOZmiane = 1 
        END 
        /* <<< nietypowosc */
        
    END
    UPDATE SXA_SsgXArt WITH (ROWLOCK) SET 
       SXA_ID = @SXA_ID, 
       SXA_SSGID = @SXA_SSGID, 
       SXA_ARTID = @SXA_ARTID, 
       SXA_Ilosc = @SXA_Ilosc, 
       SXA_CzyWybrany = @SXA_CzyWybrany 
    WHERE SXA_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT SXA_ID FROM DELETED) ELSE @SXA_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

IF(@bCzyPowiadamiacOZmiane = 1) -- nietypowość
begin
	exec dbo.spTZM_ZapiszZmiane 'SXA_SsgXArt'
END


END




";
			return o;
		}
	}
}
