/*
 * Builds a trigger definition that adds one OXO_OpgXOpu row per operator group for each operator
 * permission newly inserted into dbo.OPU_OperatorzyUprawnienia. CreateStoredObject returns it as a
 * DBStoredObject of type TR.
 */
using TortaDor;

namespace LorroVia
{
    public class Trigger_OPU_AfterInsert
    {   
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject myDBStoredObject = new DBStoredObject();
            myDBStoredObject._Name = "Trigger_OPU_AfterInsert";
            myDBStoredObject._Typ = DBStoredObjectTypes.TR;
            // Inserts from the service applications skip the body. Rows are created only when the
            // workstation's location has LOK_CzyCentrala 1, or when no workstation matches, since
            // the default then stays 1. The cursor takes the inserted ids one at a time. The table
            // variable is batch-scoped, so it survives each turn of the loop. DELETE empties it
            // but does not reset the identity, so with three groups the first permission gets
            // OXO_ID -1 to -3 and the second gets -4 to -6. OXO_OMUID is 3 for group 1 or for a
            // permission in the fixed list, and 1 otherwise.
            myDBStoredObject._Text = @"CREATE TRIGGER [dbo].[Trigger_OPU_AfterInsert]
ON [dbo].[OPU_OperatorzyUprawnienia]
AFTER INSERT
AS
BEGIN
    SET NOCOUNT ON

	DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit
	set @runCzyCentrala = 1
	set @runCzyWysylkaDwukierunkowa  = 1
	set @runCzyBylaZmianaIstotnychPol  = 1
	set @runCzyTabelaNieusuwalna  = 0
	set @runCzyWysylacDane  = 1
	DECLARE @AppName NVARCHAR(50)
    
    SET @AppName = APP_NAME()
    IF (@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
	BEGIN
		SELECT TOP 1 
			@runCzyCentrala = LOK_CzyCentrala, 
			@runOPRID = STA_OPRIDOstatnioZalogowany, 
			@runSTAID = STA_ID 
		FROM dbo.STA_Stanowiska  WITH (NOLOCK)
			JOIN SSP_StanowiskaSprzedazy WITH (NOLOCK) ON SSP_ID = STA_SSPID 
			JOIN SSG_StanowiskaSprzedazyGrupy WITH (NOLOCK) ON SSG_ID = SSP_SSGID 
			JOIN LOK_Lokale WITH (NOLOCK) ON LOK_ID = SSG_LOKID 
		WHERE STA_NazwaKomputera = HOST_NAME() 
		ORDER BY STA_DataOstatniejAktywnosci desc 

        if @runCzyCentrala = 1
        begin
            DECLARE @id INT, @max_id INT, @ustalony_id INT 
            DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT OPU_ID FROM INSERTED 
            OPEN Dodane

            WHILE 1=1
            BEGIN
                FETCH NEXT FROM Dodane INTO @id
                IF @@FETCH_STATUS <> 0
                    BREAK

		        -- zaloz wszystkie uprawnienia
		        DECLARE @OXO TABLE ( ID int Identity(-1, -1), OPGID int, OPUID int )

                delete from @OXO

		        INSERT INTO @OXO (OPGID, OPUID )
		        SELECT OPG_ID, @id
		        FROM OPG_OperatorzyGrupy

			    INSERT INTO OXO_OpgXOpu WITH (ROWLOCK)(
				    OXO_ID, 
				    OXO_OPGID, 
				    OXO_OPUID, 
				    OXO_OMUID )
			    SELECT 
				    ID, 
				    OPGID, 
				    OPUID, 
				    CASE 
					    WHEN O.OPGID = 1 
						    OR O.OPUID in (219,265,3117,10006, 10086, 10088, 10089, 10091,108, 227, 10046,3155,10025,10049,10106,10107,10035,10036) 
					    then 3 /*posiada */ 
					    ELSE 1 /*brak*/ 
				    end
			    FROM
				    @OXO O
            end

            CLOSE Dodane
            DEALLOCATE Dodane
        END
    END
    

END";
            return myDBStoredObject;
        }
    }
}
