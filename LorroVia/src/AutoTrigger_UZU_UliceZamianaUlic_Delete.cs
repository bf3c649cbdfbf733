/*
 * Builds the definition of an INSTEAD OF DELETE trigger on UZU_UliceZamianaUlic that may refuse
 * the delete and otherwise carries it out itself. Unless APP_NAME() is one of three listed names,
 * it finds the calling workstation by HOST_NAME() (latest activity first) and the table's
 * TAM_TabeleMetadane row, and when the gate condition holds it raises an error, rolls back and
 * returns. Otherwise it deletes the rows listed in DELETED and calls spTZM_ZapiszZmiane with the
 * table name.
 */
using TortaDor;

    namespace LorroVia
    {

        public class AutoTrigger_UZU_UliceZamianaUlic_Delete
        {

            public static DBStoredObject CreateStoredObject()
            {
                DBStoredObject DBStoredObject = new DBStoredObject();
                DBStoredObject._Name = "AutoTrigger_UZU_UliceZamianaUlic_Delete";
                DBStoredObject._Typ = DBStoredObjectTypes.TR;
                // Starting values CzyCentrala 1 and two-way 1 keep the gate closed when no
                // workstation or metadata row matches. With VSSP_CzyCentrala 0, two-way 0,
                // non-deletable 0 and send 1, an activity date of yesterday is before GETDATE()
                // plus 11 months, so every term holds and the delete is refused.
                DBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_UZU_UliceZamianaUlic_Delete
ON UZU_UliceZamianaUlic
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'UZU_UliceZamianaUlic'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'UZU_UliceZamianaUlic'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime 
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 1
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    SELECT TOP 1 
        @runCzyCentrala = VSSP_CzyCentrala, 
        @runOPRID = STA_OPRIDOstatnioZalogowany, 
        @runSTAID = STA_ID, 
        @runDataAktywnosci = isnull(STA_DataOstatniejAktywnosci, getdate()) 
    FROM dbo.STA_Stanowiska with (NOLOCK) 
       JOIN VSSP_WidokStanowiskSprzedazy WITH (NOLOCK,NOEXPAND) ON STA_SSPID=VSSP_SSPID 
    WHERE STA_NazwaKomputera = HOST_NAME() 
    ORDER BY STA_DataOstatniejAktywnosci desc 

    SELECT TOP 1 
        @runCzyWysylkaDwukierunkowa  = TAM_CzyWysylkaDwukierunkowa 
        ,@runCzyTabelaNieusuwalna  = TAM_CzyTabelaNieusuwalna 
        ,@runCzyWysylacDane  = TAM_CzyWysylacDane
    FROM dbo.TAM_TabeleMetadane 
    WHERE TAM_TabelaNazwa = 'UZU_UliceZamianaUlic' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM UZU_UliceZamianaUlic WHERE UZU_ID IN (SELECT d.UZU_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'UZU_UliceZamianaUlic'

END
";
                // The trigger's own DELETE is what removes rows, since INSTEAD OF replaces the
                // original statement; that DELETE does not re-enter this trigger.
                return DBStoredObject;
            }
        }
    
}
