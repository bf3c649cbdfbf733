/*
 * Builds a trigger definition that runs when a row with FRT_ID 4 is inserted into
 * dbo.FRT_FormyRabatowaniaTypy. It points each discount form named in
 * PAR_Parametry.PAR_NapiwkuFRBID at that type. CreateStoredObject returns it as a DBStoredObject
 * of type TR.
 */
using TortaDor;

namespace LorroVia
{
    public class Trigger_FRT_FormyRabatowaniaTypy_Insert
    {   
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject myDBStoredObject = new DBStoredObject();
            myDBStoredObject._Name = "Trigger_FRT_FormyRabatowaniaTypy_Insert";
            myDBStoredObject._Typ = DBStoredObjectTypes.TR;
            // Inserts from the three service application names skip the whole body. Otherwise
            // VSSP_CzyCentrala is read from the workstation that matches HOST_NAME and was active
            // most recently. If no workstation matches, the SELECT assigns nothing and the default
            // 1 stays, so the update still runs. With VSSP_CzyCentrala 0 nothing changes. Rows
            // with a null PAR_NapiwkuFRBID are excluded, so FRB rows are touched only when a
            // parameter names them.
            myDBStoredObject._Text = @"
CREATE TRIGGER [dbo].[Trigger_FRT_FormyRabatowaniaTypy_Insert]
ON [dbo].FRT_FormyRabatowaniaTypy
AFTER INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'FRT_FormyRabatowaniaTypy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'FRT_FormyRabatowaniaTypy'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime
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
        @runCzyCentrala = VSSP_CzyCentrala, 
        @runOPRID = STA_OPRIDOstatnioZalogowany, 
        @runSTAID = STA_ID, 
        @runDataAktywnosci = isnull(STA_DataOstatniejAktywnosci, getdate()) 
    FROM dbo.STA_Stanowiska with (NOLOCK) 
        JOIN VSSP_WidokStanowiskSprzedazy WITH (NOLOCK,NOEXPAND) ON STA_SSPID=VSSP_SSPID 
    WHERE STA_NazwaKomputera = HOST_NAME() 
    ORDER BY STA_DataOstatniejAktywnosci desc 

    if @runCzyCentrala = 1 
    BEGIN 
        if exists(select 1 from inserted where FRT_ID = 4)
        begin
            update FRB_FormyRabatowania set FRB_FRTID = 4 where FRB_ID in (select PAR_NapiwkuFRBID from PAR_Parametry where PAR_NapiwkuFRBID is not null)
        end
    END 
END 




END
";
            return myDBStoredObject;
        }
    }
}
