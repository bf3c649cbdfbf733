/*
 * Produces a DBStoredObject whose text creates an INSTEAD OF DELETE trigger on OXK_OpgXKat, so the
 * trigger itself must perform the delete. Unless APP_NAME() is ZALTARENSerwis, ZALTARENSerwisApp
 * or SQLRemoting, it reads the most recently active STA_Stanowiska row for HOST_NAME() and the
 * TAM_TabeleMetadane flags. It then refuses the delete with an error and a rollback when the
 * workstation is not central, the table is one-way, removable and sent, and the activity date is
 * before eleven months from now. Otherwise it deletes the DELETED IDs and records the change
 * through spTZM_ZapiszZmiane.
 */
using TortaDor;

namespace LorroVia
{
    public class AutoTrigger_OXK_OpgXKat_Delete
    {
        public static DBStoredObject CreateStoredObject()
        {
            var dbStoredObject = new DBStoredObject();
            dbStoredObject._Name = "AutoTrigger_OXK_OpgXKat_Delete";
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // The significant-change flag is fixed at 1 because every delete counts as a change.
            // The central flag defaults to 1, so when no workstation matches HOST_NAME() the
            // SELECT assigns nothing and the delete goes through.
            dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_OXK_OpgXKat_Delete
ON OXK_OpgXKat
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'OXK_OpgXKat'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'OXK_OpgXKat'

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
    WHERE TAM_TabelaNazwa = 'OXK_OpgXKat' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM OXK_OpgXKat WHERE OXK_ID IN (SELECT d.OXK_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'OXK_OpgXKat'

END
";
            return dbStoredObject;
        }
    }
}
