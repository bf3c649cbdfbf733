/*
 * Supplies, as a DBStoredObject, the SQL Server INSTEAD OF DELETE trigger for
 * SSS_StanowiskaSprzedazyStruktura. Because the trigger replaces the delete, rows leave the table
 * only through its own closing DELETE, and only after the checks pass. Connections not named
 * S4HSerwis, S4HSerwisApp or SQLRemoting are checked and get an audit entry per row; those three
 * skip both. Every path that reaches the end records the change through spTZM_ZapiszZmiane.
 */
namespace LorroVia
{
    using System.Windows.Forms;
    using TortaDor;

    /// <summary>
    /// Trigger do usuwania rekordow w tabeli SSS_StanowiskaSprzedazyStruktura. Pozwala na usuniecie rekordu z tabeli
    /// </summary>
    public class AutoTrigger_SSS_StanowiskaSprzedazyStruktura_Delete
    {
        private const string strSql = @"
CREATE TRIGGER AutoTrigger_SSS_StanowiskaSprzedazyStruktura_Delete
ON SSS_StanowiskaSprzedazyStruktura
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SSS_StanowiskaSprzedazyStruktura'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SSS_StanowiskaSprzedazyStruktura'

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
    WHERE TAM_TabelaNazwa = 'SSS_StanowiskaSprzedazyStruktura' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    IF EXISTS (SELECT d.SSS_ID FROM DELETED d WHERE SSS_ID = 1)
    BEGIN
        RAISERROR('Obiekt domyślny - nie można usunąć.', 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_SSP_StanowiskaSprzedazy_SSS_StanowiskaSprzedazyStruktura SSP_StanowiskaSprzedazy.SSP_SSSID -> SSS_ID
    IF EXISTS (SELECT x.SSP_SSSID FROM SSP_StanowiskaSprzedazy x JOIN DELETED d ON x.SSP_SSSID = d.SSS_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'SSS' AND KMR_TabelaID IN 
            (SELECT x.SSP_SSSID FROM SSP_StanowiskaSprzedazy x JOIN DELETED d ON x.SSP_SSSID = d.SSS_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą SSP_StanowiskaSprzedazy' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT SSS_ID, SSS_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'SSS_StanowiskaSprzedazyStruktura',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM SSS_StanowiskaSprzedazyStruktura WHERE SSS_ID IN (SELECT d.SSS_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'SSS_StanowiskaSprzedazyStruktura'

END
";



        /// <summary>
        /// Returns a fresh descriptor on each call. The name it sets equals the one inside the
        /// CREATE TRIGGER text.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            obj._Name = "AutoTrigger_SSS_StanowiskaSprzedazyStruktura_Delete";
            obj._Typ = DBStoredObjectTypes.TR;
            obj._Text = strSql;

            return obj;
        }

    }

}
