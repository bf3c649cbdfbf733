/*
 * Builds the DBStoredObject for an INSTEAD OF UPDATE trigger on SXW_StaXWag, so the trigger body
 * itself writes each accepted row. First it refuses any statement whose SET names SXW_ID. Next it
 * refuses a NULL in SXW_STAID, SXW_WAGID, SXW_WATID, SXW_NrPortu, SXW_MnoznikWazenia or
 * SXW_WartoscPustejWagi. Then it refuses an ID with no match in STA_Stanowiska, WAG_Wagi or
 * WAT_WagiTypy, checking each only when the SET names that column. After that it reads the station
 * and metadata once and walks INSERTED with a cursor, comparing and rewriting each row. It ends by
 * calling spTZM_ZapiszZmiane with the table name.
 */
namespace LorroVia
{
    using TortaDor;

    /// <summary>
    /// Each pass reads the row's prior values from SXW_StaXWag itself, because the INSTEAD OF
    /// trigger has not yet changed that row, then writes the INSERTED values back. When DELETED
    /// holds exactly one row, the final UPDATE targets that row's ID; otherwise it targets the
    /// cursor row's own ID. So a one-row update that sets SXW_ID from 5 to 9 writes to the row
    /// whose ID is 5. A refusal on any pass runs ROLLBACK TRAN, which also undoes rows written by
    /// earlier passes of the same statement.
    /// </summary>
    public class AutoTrigger_SXW_StaXWag_Update
    {
        /// <summary>
        /// Connections whose APP_NAME() is ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting skip
        /// every check and are never refused as a non-headquarters edit. An update from them with a
        /// null in a required column reaches the table unchecked.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The headquarters rule refuses a row only when the station is not headquarters, the
            // TAM_TabeleMetadane row has two-way sending, deletable and send-data set to 0, 0 and
            // 1, a compared column differs, and the activity date is earlier than eleven months
            // from now. The defaults make the first test false, so with no matching STA_Stanowiska
            // row for HOST_NAME() the update is allowed. The change flag is never reset inside the
            // loop, so once one row differs, every later row in the same statement is tested as
            // changed. A change to or from NULL also counts as a change.
            return new DBStoredObject { _Name = "AutoTrigger_SXW_StaXWag_Update", _Typ = DBStoredObjectTypes.TR, _Text=@"
CREATE TRIGGER AutoTrigger_SXW_StaXWag_Update
ON SXW_StaXWag
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SXW_StaXWag'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SXW_StaXWag'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime  
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 0
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF UPDATE (SXW_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXW_ID FROM INSERTED i WHERE i.SXW_STAID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Stanowisko do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXW_ID FROM INSERTED i WHERE i.SXW_WAGID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Waga do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXW_ID FROM INSERTED i WHERE i.SXW_WATID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Typ wagi do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXW_ID FROM INSERTED i WHERE i.SXW_NrPortu IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Port do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXW_ID FROM INSERTED i WHERE i.SXW_MnoznikWazenia IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Mnożnik do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXW_ID FROM INSERTED i WHERE i.SXW_WartoscPustejWagi IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Domyślna wartość do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (SXW_STAID)
    BEGIN
        IF EXISTS(SELECT i.SXW_STAID FROM INSERTED i 
            WHERE SXW_STAID IS NOT NULL AND SXW_STAID NOT IN (SELECT STA_ID FROM STA_Stanowiska))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem STA_Stanowiska.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SXW_WAGID)
    BEGIN
        IF EXISTS(SELECT i.SXW_WAGID FROM INSERTED i 
            WHERE SXW_WAGID IS NOT NULL AND SXW_WAGID NOT IN (SELECT WAG_ID FROM WAG_Wagi))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem WAG_Wagi.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SXW_WATID)
    BEGIN
        IF EXISTS(SELECT i.SXW_WATID FROM INSERTED i 
            WHERE SXW_WATID IS NOT NULL AND SXW_WATID NOT IN (SELECT WAT_ID FROM WAT_WagiTypy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem WAT_WagiTypy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END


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
    FROM dbo.TAM_TabeleMetadane with (NOLOCK)
    WHERE TAM_TabelaNazwa = 'SXW_StaXWag' 

END 

DECLARE 
    @SXW_ID int, 
    @SXW_STAID int, 
    @SXW_WAGID int, 
    @SXW_WATID tinyint, 
    @SXW_NrPortu int, 
    @SXW_AdresIP varchar(50), 
    @SXW_MnoznikWazenia decimal(9, 3), 
    @SXW_WartoscPustejWagi decimal(9, 3) 

DECLARE 
    @SXW_ID_old int, 
    @SXW_STAID_old int, 
    @SXW_WAGID_old int, 
    @SXW_WATID_old tinyint, 
    @SXW_NrPortu_old int, 
    @SXW_AdresIP_old varchar(50), 
    @SXW_MnoznikWazenia_old decimal(9, 3), 
    @SXW_WartoscPustejWagi_old decimal(9, 3) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    SXW_ID, 
    SXW_STAID, 
    SXW_WAGID, 
    SXW_WATID, 
    SXW_NrPortu, 
    SXW_AdresIP, 
    SXW_MnoznikWazenia, 
    SXW_WartoscPustejWagi FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @SXW_ID, 
       @SXW_STAID, 
       @SXW_WAGID, 
       @SXW_WATID, 
       @SXW_NrPortu, 
       @SXW_AdresIP, 
       @SXW_MnoznikWazenia, 
       @SXW_WartoscPustejWagi 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @SXW_ID_old = SXW_ID , 
            @SXW_STAID_old = SXW_STAID , 
            @SXW_WAGID_old = SXW_WAGID , 
            @SXW_WATID_old = SXW_WATID , 
            @SXW_NrPortu_old = SXW_NrPortu , 
            @SXW_AdresIP_old = SXW_AdresIP , 
            @SXW_MnoznikWazenia_old = SXW_MnoznikWazenia , 
            @SXW_WartoscPustejWagi_old = SXW_WartoscPustejWagi  
        FROM SXW_StaXWag
        WHERE SXW_ID = @SXW_ID

        if (
            @SXW_ID <> @SXW_ID_old or 
            @SXW_STAID <> @SXW_STAID_old or 
            @SXW_WAGID <> @SXW_WAGID_old or 
            @SXW_WATID <> @SXW_WATID_old or 
            @SXW_NrPortu <> @SXW_NrPortu_old or 
            (@SXW_AdresIP <> @SXW_AdresIP_old or (@SXW_AdresIP is null and @SXW_AdresIP_old is not null) or (@SXW_AdresIP is not null and @SXW_AdresIP_old is null)) or 
            @SXW_MnoznikWazenia <> @SXW_MnoznikWazenia_old or 
            @SXW_WartoscPustejWagi <> @SXW_WartoscPustejWagi_old 
        )
        BEGIN 
            set @runCzyBylaZmianaIstotnychPol = 1 
        END 

        if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1  and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
        BEGIN 
            SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END 
    END
    UPDATE SXW_StaXWag with (ROWLOCK) SET 
       SXW_ID = @SXW_ID, 
       SXW_STAID = @SXW_STAID, 
       SXW_WAGID = @SXW_WAGID, 
       SXW_WATID = @SXW_WATID, 
       SXW_NrPortu = @SXW_NrPortu, 
       SXW_AdresIP = @SXW_AdresIP, 
       SXW_MnoznikWazenia = @SXW_MnoznikWazenia, 
       SXW_WartoscPustejWagi = @SXW_WartoscPustejWagi 
    WHERE SXW_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT SXW_ID FROM DELETED) ELSE @SXW_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'SXW_StaXWag'

END
"};
        }
    }
}
