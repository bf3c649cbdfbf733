/*
 * CreateStoredObject returns a DBStoredObject whose _Text holds an INSTEAD OF DELETE trigger on
 * ZGM_ZestawyGrupyModyfikacji. For sessions other than ZALTARENSerwis, ZALTARENSerwisApp and
 * SQLRemoting, the trigger first loads the workstation's operator, station and branch flag plus
 * the table's metadata flags, and may refuse the delete as a change allowed only at headquarters.
 * It then removes the rows and ends with spTZM_ZapiszZmiane. For those same sessions it also logs
 * each deleted row through spLOG_ZapiszAuto. That log step reuses @runOPRID and @runSTAID from the
 * first lookup, so both steps sit behind the same APP_NAME test.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF DELETE trigger for ZGM_ZestawyGrupyModyfikacji, which also handles two
    /// child tables.
    /// </summary>
    public class AutoTrigger_ZGM_ZestawyGrupyModyfikacji_Delete
    {
        /// <summary>
        /// If any ZEL_ZestawyLinijki row references a deleted ZGM_ID, the whole delete is refused.
        /// ZMN_ZestawyModyfikacjeNazwy children are deleted instead, before the parent rows.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // A fresh object is built on every call and nothing is cached. In the trigger text, a
            // delete that matches no rows still runs the branch check and spTZM_ZapiszZmiane. The
            // log cursor then ends on its first fetch, so no log entries are written.
            DBStoredObject oObj = new DBStoredObject();
            // This name matches the one after CREATE TRIGGER in _Text, so renaming the trigger
            // means changing both strings.
            oObj._Name = "AutoTrigger_ZGM_ZestawyGrupyModyfikacji_Delete";
            // Example of the ZEL refusal: deleting ZGM_IDs 5 and 7 when one ZEL_ZestawyLinijki row
            // has ZEL_ZGMID 7 raises the error and rolls back. Row 5 stays too, because the check
            // tests all of DELETED at once. A service session making the same delete skips that
            // check and goes straight on to the ZMN delete and the final DELETE.
            oObj._Typ = DBStoredObjectTypes.TR;
            // The ZEL check sits inside the APP_NAME block, so the service and remoting sessions
            // skip it and go on to the ZMN delete and the final delete. Deleting ZMN rows first
            // keeps the ZGM delete from hitting that reference. The KMR cleanup before the refusal
            // is undone by the ROLLBACK that follows it.
            oObj._Text = @"
CREATE TRIGGER AutoTrigger_ZGM_ZestawyGrupyModyfikacji_Delete
ON ZGM_ZestawyGrupyModyfikacji
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZGM_ZestawyGrupyModyfikacji'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZGM_ZestawyGrupyModyfikacji'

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
    WHERE TAM_TabelaNazwa = 'ZGM_ZestawyGrupyModyfikacji' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    -- FK_ZEL_ZestawyLinijki_ZGM_ZestawyGrupyModyfikacji ZEL_ZestawyLinijki.ZEL_ZGMID -> ZGM_ID
    IF EXISTS (SELECT x.ZEL_ZGMID FROM ZEL_ZestawyLinijki x JOIN DELETED d ON x.ZEL_ZGMID = d.ZGM_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ZGM' AND KMR_TabelaID IN 
            (SELECT x.ZEL_ZGMID FROM ZEL_ZestawyLinijki x JOIN DELETED d ON x.ZEL_ZGMID = d.ZGM_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ZEL_ZestawyLinijki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
-- FK_CD_ZMN_ZestawyModyfikacjeNazwy_ZGM_ZestawyGrupyModyfikacji ZMN_ZestawyModyfikacjeNazwy.ZMN_ZGMID -> ZGM_ID
IF EXISTS (SELECT x.ZMN_ZGMID FROM ZMN_ZestawyModyfikacjeNazwy x JOIN DELETED d ON x.ZMN_ZGMID = d.ZGM_ID)
    DELETE FROM ZMN_ZestawyModyfikacjeNazwy WHERE ZMN_ZGMID IN (SELECT d.ZGM_ID FROM DELETED d)

IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT ZGM_ID, ZGM_Nazwa FROM DELETED 
    OPEN Usuniete 
    WHILE 1=1
    BEGIN
        FETCH NEXT FROM Usuniete INTO @id, @kolumna 
        IF @@FETCH_STATUS <> 0
            BREAK

        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Usunieto [' +  @kolumna  + '] z tabeli [' + @NazwaTabeliMianownik + ']'
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 3,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @id,
            @LOG_Tabela = 'ZGM_ZestawyGrupyModyfikacji',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM ZGM_ZestawyGrupyModyfikacji WHERE ZGM_ID IN (SELECT d.ZGM_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'ZGM_ZestawyGrupyModyfikacji'

END
";
            // Nothing is executed here; the returned object only carries the name, type and SQL
            // text.
            return oObj;
        }
    }
}
