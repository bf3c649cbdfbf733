/*
 * Generates the text of an INSTEAD OF DELETE trigger for ROP_RodzajePobytu and hands it back
 * inside a DBStoredObject, with name, type and script set. For connections other than the listed
 * service names, the script first loads workstation and TAM metadata values into the @run
 * variables, then runs a chain of guards in which any failure raises a severity 16 error, rolls
 * back the transaction and returns before any row is removed. Rows that pass are logged one by one
 * through a cursor calling spLOG_ZapiszAuto. The actual DELETE and the spTZM_ZapiszZmiane call run
 * for every connection, service ones included.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF DELETE trigger on ROP_RodzajePobytu, so a delete on that table runs
    /// this script in place of the plain delete, and rows are removed only by the explicit DELETE
    /// near its end.
    /// </summary>
    public class AutoTrigger_ROP_RodzajePobytu_Delete
    {
        /// <summary>
        /// Returns a trigger definition whose text is the full CREATE TRIGGER script; the trigger
        /// is created when this object is applied to the database.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The checks only run when APP_NAME() is not one of the three listed service names, so
            // sync and service connections skip the head-office check, the default-row block, the
            // reference checks and the deletion log.
            var so = new DBStoredObject();
			// This name must match the name in the CREATE TRIGGER text, since both identify the
			// same object.
			so._Name = "AutoTrigger_ROP_RodzajePobytu_Delete";
			// TR matches the CREATE TRIGGER text, as in the other trigger builders here. In the
			// head-office guard of that text, a missing STA_DataOstatniejAktywnosci becomes
			// getdate(), which is always earlier than DATEADD(month, 11, GETDATE()), so the date
			// test never blocks on a null. For example, with last activity today the test is today
			// < today plus 11 months, which is true, and the rejection then depends only on the
			// other flags.
			so._Typ = DBStoredObjectTypes.TR;
			// Rules kept by the script: rows are refused when the workstation is not head office
			// and the TAM metadata allows the table to be sent; ROP_ID 1 can never be deleted; any
			// row still referenced by one of the listed tables fails the whole statement; each
			// removed row is logged, and spTZM_ZapiszZmiane records the change afterwards. One
			// rejected row rolls back every row in the same statement. If the workstation or TAM
			// lookup finds no row, the preset defaults stay, and they let the delete through.
			so._Text = @"
CREATE TRIGGER AutoTrigger_ROP_RodzajePobytu_Delete
ON ROP_RodzajePobytu
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ROP_RodzajePobytu'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ROP_RodzajePobytu'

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
    WHERE TAM_TabelaNazwa = 'ROP_RodzajePobytu' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

    IF EXISTS (SELECT d.ROP_ID FROM DELETED d WHERE ROP_ID = 1)
    BEGIN
        RAISERROR('Obiekt domyślny - nie można usunąć.', 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_OHN_OfertyHoteloweNaglowki_ROP_RodzajePobytu OHN_OfertyHoteloweNaglowki.OHN_ROPID -> ROP_ID
    IF EXISTS (SELECT x.OHN_ROPID FROM OHN_OfertyHoteloweNaglowki x JOIN DELETED d ON x.OHN_ROPID = d.ROP_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ROP' AND KMR_TabelaID IN 
            (SELECT x.OHN_ROPID FROM OHN_OfertyHoteloweNaglowki x JOIN DELETED d ON x.OHN_ROPID = d.ROP_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą OHN_OfertyHoteloweNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_PXR_PodXRop_ROP_RodzajePobytu PXR_PodXRop.PXR_ROPID -> ROP_ID
    IF EXISTS (SELECT x.PXR_ROPID FROM PXR_PodXRop x JOIN DELETED d ON x.PXR_ROPID = d.ROP_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ROP' AND KMR_TabelaID IN 
            (SELECT x.PXR_ROPID FROM PXR_PodXRop x JOIN DELETED d ON x.PXR_ROPID = d.ROP_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą PXR_PodXRop' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RON_RezerwacjeOczekujaceNaglowki_ROP_RodzajePobytu RON_RezerwacjeOczekujaceNaglowki.RON_ROPID -> ROP_ID
    IF EXISTS (SELECT x.RON_ROPID FROM RON_RezerwacjeOczekujaceNaglowki x JOIN DELETED d ON x.RON_ROPID = d.ROP_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ROP' AND KMR_TabelaID IN 
            (SELECT x.RON_ROPID FROM RON_RezerwacjeOczekujaceNaglowki x JOIN DELETED d ON x.RON_ROPID = d.ROP_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RON_RezerwacjeOczekujaceNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_ROW_RodzajePobytuWkalkulowaneLimity_ROP_RodzajePobytu ROW_RodzajePobytuWkalkulowaneLimity.ROW_ROPID -> ROP_ID
    IF EXISTS (SELECT x.ROW_ROPID FROM ROW_RodzajePobytuWkalkulowaneLimity x JOIN DELETED d ON x.ROW_ROPID = d.ROP_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ROP' AND KMR_TabelaID IN 
            (SELECT x.ROW_ROPID FROM ROW_RodzajePobytuWkalkulowaneLimity x JOIN DELETED d ON x.ROW_ROPID = d.ROP_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą ROW_RodzajePobytuWkalkulowaneLimity' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RPC_RodzajePobytuCenniki_ROP_RodzajePobytu RPC_RodzajePobytuCenniki.RPC_ROPID -> ROP_ID
    IF EXISTS (SELECT x.RPC_ROPID FROM RPC_RodzajePobytuCenniki x JOIN DELETED d ON x.RPC_ROPID = d.ROP_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ROP' AND KMR_TabelaID IN 
            (SELECT x.RPC_ROPID FROM RPC_RodzajePobytuCenniki x JOIN DELETED d ON x.RPC_ROPID = d.ROP_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RPC_RodzajePobytuCenniki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RPM_RodzajePobytowMiedzynarodoweOpisy_ROP_RodzajePobytu RPM_RodzajePobytowMiedzynarodoweOpisy.RPM_ROPID -> ROP_ID
    IF EXISTS (SELECT x.RPM_ROPID FROM RPM_RodzajePobytowMiedzynarodoweOpisy x JOIN DELETED d ON x.RPM_ROPID = d.ROP_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ROP' AND KMR_TabelaID IN 
            (SELECT x.RPM_ROPID FROM RPM_RodzajePobytowMiedzynarodoweOpisy x JOIN DELETED d ON x.RPM_ROPID = d.ROP_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RPM_RodzajePobytowMiedzynarodoweOpisy' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RXL_RopXLok_ROP_RodzajePobytu RXL_RopXLok.RXL_ROPID -> ROP_ID
    IF EXISTS (SELECT x.RXL_ROPID FROM RXL_RopXLok x JOIN DELETED d ON x.RXL_ROPID = d.ROP_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ROP' AND KMR_TabelaID IN 
            (SELECT x.RXL_ROPID FROM RXL_RopXLok x JOIN DELETED d ON x.RXL_ROPID = d.ROP_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RXL_RopXLok' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RXP_RopXPos_ROP_RodzajePobytu RXP_RopXPos.RXP_ROPID -> ROP_ID
    IF EXISTS (SELECT x.RXP_ROPID FROM RXP_RopXPos x JOIN DELETED d ON x.RXP_ROPID = d.ROP_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ROP' AND KMR_TabelaID IN 
            (SELECT x.RXP_ROPID FROM RXP_RopXPos x JOIN DELETED d ON x.RXP_ROPID = d.ROP_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RXP_RopXPos' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RXP_RopXRozXArt_ROP_RodzajePobytu RXB_RopXRozXArt.RXB_ROPID -> ROP_ID
    IF EXISTS (SELECT x.RXB_ROPID FROM RXB_RopXRozXArt x JOIN DELETED d ON x.RXB_ROPID = d.ROP_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ROP' AND KMR_TabelaID IN 
            (SELECT x.RXB_ROPID FROM RXB_RopXRozXArt x JOIN DELETED d ON x.RXB_ROPID = d.ROP_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RXB_RopXRozXArt' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RXU_RopXUdh_ROP_RodzajePobytu RXU_RopXUdh.RXU_ROPID -> ROP_ID
    IF EXISTS (SELECT x.RXU_ROPID FROM RXU_RopXUdh x JOIN DELETED d ON x.RXU_ROPID = d.ROP_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ROP' AND KMR_TabelaID IN 
            (SELECT x.RXU_ROPID FROM RXU_RopXUdh x JOIN DELETED d ON x.RXU_ROPID = d.ROP_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RXU_RopXUdh' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RXZ_RopXZab_ROP_RodzajePobytu RXZ_RopXZab.RXZ_ROPID -> ROP_ID
    IF EXISTS (SELECT x.RXZ_ROPID FROM RXZ_RopXZab x JOIN DELETED d ON x.RXZ_ROPID = d.ROP_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ROP' AND KMR_TabelaID IN 
            (SELECT x.RXZ_ROPID FROM RXZ_RopXZab x JOIN DELETED d ON x.RXZ_ROPID = d.ROP_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RXZ_RopXZab' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RZM_RezerwacjeMeldunki_ROP_RodzajePobytu RZM_RezerwacjeMeldunki.RZM_ROPID -> ROP_ID
    IF EXISTS (SELECT x.RZM_ROPID FROM RZM_RezerwacjeMeldunki x JOIN DELETED d ON x.RZM_ROPID = d.ROP_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ROP' AND KMR_TabelaID IN 
            (SELECT x.RZM_ROPID FROM RZM_RezerwacjeMeldunki x JOIN DELETED d ON x.RZM_ROPID = d.ROP_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RZM_RezerwacjeMeldunki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    -- FK_RZN_RezerwacjeNaglowki_ROP_RodzajePobytu RZN_RezerwacjeNaglowki.RZN_ROPID -> ROP_ID
    IF EXISTS (SELECT x.RZN_ROPID FROM RZN_RezerwacjeNaglowki x JOIN DELETED d ON x.RZN_ROPID = d.ROP_ID)
    BEGIN
        DELETE FROM KMR_KomunikacjaRekordy with (ROWLOCK) WHERE KMR_TabelaNazwa = 'ROP' AND KMR_TabelaID IN 
            (SELECT x.RZN_ROPID FROM RZN_RezerwacjeNaglowki x JOIN DELETED d ON x.RZN_ROPID = d.ROP_ID)
        SET @Komunikat = 'Nie można usuwać ' + @NazwaTabeliDopelniacz + ' - powiązanie z tabelą RZN_RezerwacjeNaglowki' 
        RAISERROR(@komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

END 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    DECLARE @id bigint, @kolumna nvarchar(100) 
    DECLARE Usuniete CURSOR LOCAL FAST_FORWARD FOR SELECT ROP_ID, ROP_Nazwa FROM DELETED 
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
            @LOG_Tabela = 'ROP_RodzajePobytu',
            @LOG_Zapis = @strZapis
    END
END 

DELETE FROM ROP_RodzajePobytu WHERE ROP_ID IN (SELECT d.ROP_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'ROP_RodzajePobytu'

END
";
            // The caller receives a new object on every call, so changing one result does not
            // affect the next.
            return so;
        }
    }
}
