/*
 * Builds the SQL text of an AFTER INSERT trigger on OPG_OperatorzyGrupy and returns it as a
 * trigger-type stored object. Unless the connection is named ZALTARENSerwis, ZALTARENSerwisApp or
 * SQLRemoting, the trigger reads the workstation for HOST_NAME() and the table metadata, and it
 * rolls back with severity 16 when the site is not central and two-way sending is off. Otherwise
 * it logs each inserted group, links that group to every OPU_OperatorzyUprawnienia row in
 * OXO_OpgXOpu, and then calls spTZM_ZapiszZmiane. For the three named connections the trigger does
 * nothing.
 */
using TortaDor;

namespace LorroVia
{
public class Trigger_OPG_OperatorzyGrupy_After_Insert
{
	/// <summary>
	/// Each call returns a new object with only its name, type and text set.
	/// </summary>
	public static DBStoredObject CreateStoredObject()
	{
DBStoredObject res = new DBStoredObject();
// Brak deklaracji tabel
res._Name = "Trigger_OPG_OperatorzyGrupy_After_Insert";
res._Typ = DBStoredObjectTypes.TR;
// If no workstation or metadata row matches, the defaults of 1 leave the check passing. @OXO is
// declared once for the batch, and DELETE does not reset its identity. With three permissions, the
// first group gets OXO_IDs -1 to -3 and the second gets -4 to -6.
res._Text = @"CREATE TRIGGER [dbo].[Trigger_OPG_OperatorzyGrupy_After_Insert]
ON [dbo].[OPG_OperatorzyGrupy]
AFTER INSERT
AS
BEGIN
    SET NOCOUNT ON

    DECLARE @Komunikat varchar(250)
    SET @Komunikat = ''
    DECLARE @NazwaTabeliMianownik varchar(50)
    SET @NazwaTabeliMianownik = 'OPG_OperatorzyGrupy'
    DECLARE @NazwaTabeliDopelniacz varchar(50)
    SET @NazwaTabeliDopelniacz = 'OPG_OperatorzyGrupy'

	DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit
	set @runCzyCentrala = 1
	set @runCzyWysylkaDwukierunkowa  = 1
	set @runCzyBylaZmianaIstotnychPol  = 1
	set @runCzyTabelaNieusuwalna  = 0
	set @runCzyWysylacDane  = 1

	DECLARE @AppName NVARCHAR(50)
    SET @AppName = APP_NAME()

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
	BEGIN
		SELECT TOP 1 
        @runCzyCentrala = LOK_CzyCentrala, 
        @runOPRID = STA_OPRIDOstatnioZalogowany, 
        @runSTAID = STA_ID 
		FROM dbo.STA_Stanowiska  
        JOIN SSP_StanowiskaSprzedazy on SSP_ID = STA_SSPID 
        JOIN SSG_StanowiskaSprzedazyGrupy on SSG_ID = SSP_SSGID 
        JOIN LOK_Lokale on LOK_ID = SSG_LOKID 
		WHERE STA_NazwaKomputera = HOST_NAME() 
		ORDER BY STA_DataOstatniejAktywnosci desc 

		SELECT TOP 1 
        @runCzyWysylkaDwukierunkowa  = TAM_CzyWysylkaDwukierunkowa 
        ,@runCzyTabelaNieusuwalna  = TAM_CzyTabelaNieusuwalna 
        ,@runCzyWysylacDane  = TAM_CzyWysylacDane
		FROM dbo.TAM_TabeleMetadane 
		WHERE TAM_TabelaNazwa = 'OPG_OperatorzyGrupy' 

		if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 
		BEGIN 
			SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
			RAISERROR(@Komunikat, 16, 1)
			ROLLBACK TRAN
			
			RETURN
		END 

        DECLARE @id INT
        DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT OPG_ID FROM INSERTED 
        OPEN Dodane

        WHILE 1=1
        BEGIN
            FETCH NEXT FROM Dodane INTO @id
            IF @@FETCH_STATUS <> 0
                BREAK

			exec dbo.spLOG_Zapisz 1, 2, 1, 1, @id, 'OPG_OperatorzyGrupy', @AppName       

			-- zaloz wszystkie uprawnienia
			DECLARE @OXO TABLE (ID int Identity(-1, -1), OPGID int, OPUID int )

			INSERT INTO @OXO (OPGID, OPUID )
			SELECT 	@id, OPU_ID
			FROM OPU_OperatorzyUprawnienia

			INSERT INTO OXO_OpgXOpu (OXO_ID, OXO_OPGID, OXO_OPUID, OXO_OMUID )
			SELECT ID, OPGID, OPUID, 1 /*brak*/
			FROM @OXO

			DELETE FROM @OXO

        END

        CLOSE Dodane
        DEALLOCATE Dodane

        exec dbo.spTZM_ZapiszZmiane 'OPG_OperatorzyGrupy'

    END

    

END
";
return res;
	}
}
}
