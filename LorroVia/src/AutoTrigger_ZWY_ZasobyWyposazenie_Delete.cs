/*
 * Builds an INSTEAD OF DELETE trigger for ZWY_ZasobyWyposazenie, so a DELETE on that table removes
 * nothing until the trigger text deletes the rows itself. Outside the service and remoting
 * sessions it loads the workstation and metadata flags, applies the head-office rule once for the
 * whole statement, and refuses the batch if any deleted row is still referenced from ZXW_ZasXZwy.
 * It then logs one entry per row. In every session the rows are then deleted and
 * spTZM_ZapiszZmiane is called.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Replaces DELETE on ZWY_ZasobyWyposazenie: checks the head-office rule and ZXW_ZasXZwy links,
    /// logs each removed row, then deletes the rows itself.
    /// </summary>
    public class AutoTrigger_ZWY_ZasobyWyposazenie_Delete
    {
        /// <summary>
        /// Returns a fresh DBStoredObject with the name, type TR and trigger text; creating the
        /// trigger is left to the caller.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject o = new DBStoredObject();
            o._Name = @"AutoTrigger_ZWY_ZasobyWyposazenie_Delete";
            // In the ZXW_ZasXZwy check, the KMR_KomunikacjaRekordy rows for the linked ZWY IDs are
            // deleted before ROLLBACK TRAN, and that rollback undoes the delete along with the
            // rest of the transaction. Unlike the ZGN update trigger, the significant-change flag
            // here starts at 1, so the head-office rule does not depend on which values the
            // deleted rows hold.
            o._Typ = DBStoredObjectTypes.TR;
            // The defaults (head office = 1, significant change = 1) mean a host with no
            // STA_Stanowiska row, or a table with no TAM_TabeleMetadane row, passes the
            // head-office check; the rule needs every flag to match and the last activity to be
            // earlier than eleven months from now.
            o._Text = @"
CREATE TRIGGER AutoTrigger_ZWY_ZasobyWyposazenie_Delete
ON ZWY_ZasobyWyposazenie
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZWY_ZasobyWyposazenie'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZWY_ZasobyWyposazenie'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime 
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 1
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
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
    WHERE TAM_TabelaNazwa = 'ZWY_ZasobyWyposazenie' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    -- FK_ZXW_ZasXZwy_ZWY_ZasobyWyposazenie ZXW_ZasXZwy.ZXW_ZWYID -> ZWY_ID
    IF EXISTS (SELECT x.ZXW_ZWYID FROM ZXW_ZasXZwy x JOIN DELETED d ON x.ZXW_ZWYID = d.ZWY_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ZWY' AND KMR_TabelaID IN 
            (SELECT x.ZXW_ZWYID FROM ZXW_ZasXZwy x JOIN DELETED d ON x.ZXW_ZWYID = d.ZWY_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ZXW_ZasXZwy' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT ZWY_ID, ZWY_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'ZWY_ZasobyWyposazenie',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM ZWY_ZasobyWyposazenie WHERE ZWY_ID IN (SELECT d.ZWY_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'ZWY_ZasobyWyposazenie'

END
";
            // Logging runs in its own cursor before the DELETE, with LOTID 3 and the row's
            // ZWY_Nazwa. The logged rows are then removed in one set-based DELETE keyed on
            // DELETED.ZWY_ID. A DELETE that matched no rows logs nothing and deletes nothing, but
            // still calls spTZM_ZapiszZmiane.
            return o;
        }
    }
}
