/*
 * Produces the SQL text of a trigger that takes over every UPDATE on STO_Stoliki, as plain data;
 * nothing in the method runs it. The method fills a DBStoredObject with the trigger name, the TR
 * type and that text. Inside the text, control runs from the caller check through the column
 * checks and the station and metadata lookups. It then enters a cursor over INSERTED that compares
 * each row with its stored version, writes it back and logs it. The @run variables are set before
 * the cursor opens and are read on every row.
 */
using System.Linq;
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Builds the definition of an INSTEAD OF UPDATE trigger on STO_Stoliki. Only connections whose
    /// APP_NAME() is not S4HSerwis, S4HSerwisApp or SQLRemoting are validated, blocked or logged;
    /// those three pass every row straight through to the underlying UPDATE.
    /// </summary>
    public class AutoTrigger_STO_Stoliki_Update
    {
        /// <summary>
        /// Returns a fresh object each call; nothing here executes the SQL, so the text must be a
        /// complete CREATE TRIGGER batch on its own.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // In the text's cursor loop, the write is matched on the old key when DELETED holds
            // exactly one row, and on the new @STO_ID from INSERTED otherwise. A service caller
            // that changes key 5 to 7 in a one-row update therefore still targets row 5. In a
            // multi-row update the same change matches on 7 instead.
            TortaDor.DBStoredObject dbo = new TortaDor.DBStoredObject();
            // The name must match the name in the CREATE TRIGGER text, since the object is
            // identified by this field.
            dbo._Name = "AutoTrigger_STO_Stoliki_Update";
            // The TR type is paired with a text that begins with CREATE TRIGGER, as in the other
            // builders in this namespace. In the text, @runCzyBylaZmianaIstotnychPol starts at 0
            // once per statement and is never reset inside the loop, so after one changed row
            // every later row also counts as changed. STO_Nr, STO_Nazwa, STO_UKSID and STO_OGTID
            // are compared with explicit null tests. The other columns use plain <>, which is not
            // true when either side is NULL. If TAM_TabeleMetadane has no STO_Stoliki row, the
            // two-way default of 1 stays and the branch rule cannot fire.
            dbo._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Because the trigger replaces the UPDATE, the cursor loop in this text performs the
            // real write row by row. Any check added must RAISERROR and ROLLBACK before that loop,
            // otherwise the row is still written. Null checks on required fields run on every
            // update, not only when the column is in the SET list, while range and foreign key
            // checks run only when UPDATE() reports the column. The branch rule rejects a changed
            // row only when the station is not head office, the table is not two-way, not
            // undeletable, is sent, and the station's last activity is earlier than eleven months
            // from now. With no matching station row the defaults keep head office = 1, so the
            // rule never fires. Each written row is logged through spLOG_ZapiszAuto, and
            // spTZM_ZapiszZmiane is called once at the end for every caller, including the service
            // names. If STO_Nazwa is NULL the log text concatenation yields NULL.
            dbo._Text =
@"
CREATE TRIGGER AutoTrigger_STO_Stoliki_Update
ON STO_Stoliki
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'STO_Stoliki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'STO_Stoliki'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime  
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 0
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF UPDATE (STO_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (STO_Nr)
    BEGIN
        IF EXISTS (SELECT i.STO_ID FROM INSERTED i WHERE i.STO_Nr<1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić niedodatniego numeru do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.STO_ID FROM INSERTED i WHERE i.STO_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Symbol stolika do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (STO_Skrot)
    BEGIN
        IF EXISTS (SELECT i.STO_ID from inserted i where len(i.STO_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF UPDATE (STO_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.STO_ID FROM INSERTED i WHERE LEN(i.STO_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.STO_ID FROM INSERTED i WHERE i.STO_SSGID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Sala do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.STO_ID FROM INSERTED i WHERE i.STO_CzyZablokowany IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Zablokowany do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.STO_ID FROM INSERTED i WHERE i.STO_CzyUsuniety IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H> Usunięty do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.STO_ID FROM INSERTED i WHERE i.STO_Ksztalt IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kształt do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.STO_ID FROM INSERTED i WHERE i.STO_LiczbaMiejsc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Liczba miejsc do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.STO_ID FROM INSERTED i WHERE i.STO_X IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola X do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.STO_ID FROM INSERTED i WHERE i.STO_Y IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Y do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.STO_ID FROM INSERTED i WHERE i.STO_KAT IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola KAT do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.STO_ID FROM INSERTED i WHERE i.STO_Wysokosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Wysokość do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.STO_ID FROM INSERTED i WHERE i.STO_Szerokosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Szerokość do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.STO_ID FROM INSERTED i WHERE i.STO_Kolor IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kolor do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.STO_ID FROM INSERTED i WHERE i.STO_CzyRozmieszczenieReczne IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Rozmieszczenie ręczne do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.STO_ID FROM INSERTED i WHERE i.STO_Gora IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Góra do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.STO_ID FROM INSERTED i WHERE i.STO_Dol IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Dół do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.STO_ID FROM INSERTED i WHERE i.STO_Lewo IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Lewo do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.STO_ID FROM INSERTED i WHERE i.STO_Prawo IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Prawo do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.STO_ID FROM INSERTED i WHERE i.STO_KolorKrzeselek IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kolor krzesełek do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (STO_SSGID)
    BEGIN
        IF EXISTS(SELECT i.STO_SSGID FROM INSERTED i 
            WHERE STO_SSGID IS NOT NULL AND STO_SSGID NOT IN (SELECT SSG_ID FROM SSG_StanowiskaSprzedazyGrupy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSG_StanowiskaSprzedazyGrupy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (STO_UKSID)
    BEGIN
        IF EXISTS(SELECT i.STO_UKSID FROM INSERTED i 
            WHERE STO_UKSID IS NOT NULL AND STO_UKSID NOT IN (SELECT UKS_ID FROM UKS_UkladySali))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem UKS_UkladySali.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (STO_OGTID)
    BEGIN
        IF EXISTS(SELECT i.STO_OGTID FROM INSERTED i 
            WHERE STO_OGTID IS NOT NULL AND STO_OGTID NOT IN (SELECT OGT_ID FROM OGT_ObiektyGrafikaTypowe))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OGT_ObiektyGrafikaTypowe.'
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
    WHERE TAM_TabelaNazwa = 'STO_Stoliki' 

END 

DECLARE 
    @STO_ID int, 
    @STO_Nr smallint, 
    @STO_Skrot nvarchar(10), 
    @STO_Nazwa nvarchar(50), 
    @STO_SSGID smallint, 
    @STO_CzyZablokowany bit, 
    @STO_CzyUsuniety bit, 
    @STO_UKSID int, 
    @STO_Ksztalt tinyint, 
    @STO_LiczbaMiejsc int, 
    @STO_X int, 
    @STO_Y int, 
    @STO_KAT decimal(9, 3), 
    @STO_Wysokosc int, 
    @STO_Szerokosc int, 
    @STO_Kolor int, 
    @STO_OGTID int, 
    @STO_CzyRozmieszczenieReczne bit, 
    @STO_Gora int, 
    @STO_Dol int, 
    @STO_Lewo int, 
    @STO_Prawo int, 
    @STO_KolorKrzeselek int 

DECLARE 
    @STO_ID_old int, 
    @STO_Nr_old smallint, 
    @STO_Skrot_old nvarchar(10), 
    @STO_Nazwa_old nvarchar(50), 
    @STO_SSGID_old smallint, 
    @STO_CzyZablokowany_old bit, 
    @STO_CzyUsuniety_old bit, 
    @STO_UKSID_old int, 
    @STO_Ksztalt_old tinyint, 
    @STO_LiczbaMiejsc_old int, 
    @STO_X_old int, 
    @STO_Y_old int, 
    @STO_KAT_old decimal(9, 3), 
    @STO_Wysokosc_old int, 
    @STO_Szerokosc_old int, 
    @STO_Kolor_old int, 
    @STO_OGTID_old int, 
    @STO_CzyRozmieszczenieReczne_old bit, 
    @STO_Gora_old int, 
    @STO_Dol_old int, 
    @STO_Lewo_old int, 
    @STO_Prawo_old int, 
    @STO_KolorKrzeselek_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    STO_ID, 
    STO_Nr, 
    STO_Skrot, 
    STO_Nazwa, 
    STO_SSGID, 
    STO_CzyZablokowany, 
    STO_CzyUsuniety, 
    STO_UKSID, 
    STO_Ksztalt, 
    STO_LiczbaMiejsc, 
    STO_X, 
    STO_Y, 
    STO_KAT, 
    STO_Wysokosc, 
    STO_Szerokosc, 
    STO_Kolor, 
    STO_OGTID, 
    STO_CzyRozmieszczenieReczne, 
    STO_Gora, 
    STO_Dol, 
    STO_Lewo, 
    STO_Prawo, 
    STO_KolorKrzeselek FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @STO_ID, 
       @STO_Nr, 
       @STO_Skrot, 
       @STO_Nazwa, 
       @STO_SSGID, 
       @STO_CzyZablokowany, 
       @STO_CzyUsuniety, 
       @STO_UKSID, 
       @STO_Ksztalt, 
       @STO_LiczbaMiejsc, 
       @STO_X, 
       @STO_Y, 
       @STO_KAT, 
       @STO_Wysokosc, 
       @STO_Szerokosc, 
       @STO_Kolor, 
       @STO_OGTID, 
       @STO_CzyRozmieszczenieReczne, 
       @STO_Gora, 
       @STO_Dol, 
       @STO_Lewo, 
       @STO_Prawo, 
       @STO_KolorKrzeselek 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @STO_ID_old = STO_ID , 
            @STO_Nr_old = STO_Nr , 
            @STO_Skrot_old = STO_Skrot , 
            @STO_Nazwa_old = STO_Nazwa , 
            @STO_SSGID_old = STO_SSGID , 
            @STO_CzyZablokowany_old = STO_CzyZablokowany , 
            @STO_CzyUsuniety_old = STO_CzyUsuniety , 
            @STO_UKSID_old = STO_UKSID , 
            @STO_Ksztalt_old = STO_Ksztalt , 
            @STO_LiczbaMiejsc_old = STO_LiczbaMiejsc , 
            @STO_X_old = STO_X , 
            @STO_Y_old = STO_Y , 
            @STO_KAT_old = STO_KAT , 
            @STO_Wysokosc_old = STO_Wysokosc , 
            @STO_Szerokosc_old = STO_Szerokosc , 
            @STO_Kolor_old = STO_Kolor , 
            @STO_OGTID_old = STO_OGTID , 
            @STO_CzyRozmieszczenieReczne_old = STO_CzyRozmieszczenieReczne , 
            @STO_Gora_old = STO_Gora , 
            @STO_Dol_old = STO_Dol , 
            @STO_Lewo_old = STO_Lewo , 
            @STO_Prawo_old = STO_Prawo , 
            @STO_KolorKrzeselek_old = STO_KolorKrzeselek  
        FROM STO_Stoliki
        WHERE STO_ID = @STO_ID

        if (
            @STO_ID <> @STO_ID_old or 
            (@STO_Nr <> @STO_Nr_old or (@STO_Nr is null and @STO_Nr_old is not null) or (@STO_Nr is not null and @STO_Nr_old is null)) or 
            @STO_Skrot <> @STO_Skrot_old or 
            (@STO_Nazwa <> @STO_Nazwa_old or (@STO_Nazwa is null and @STO_Nazwa_old is not null) or (@STO_Nazwa is not null and @STO_Nazwa_old is null)) or 
            @STO_SSGID <> @STO_SSGID_old or 
            @STO_CzyZablokowany <> @STO_CzyZablokowany_old or 
            @STO_CzyUsuniety <> @STO_CzyUsuniety_old or 
            (@STO_UKSID <> @STO_UKSID_old or (@STO_UKSID is null and @STO_UKSID_old is not null) or (@STO_UKSID is not null and @STO_UKSID_old is null)) or 
            @STO_Ksztalt <> @STO_Ksztalt_old or 
            @STO_LiczbaMiejsc <> @STO_LiczbaMiejsc_old or 
            @STO_X <> @STO_X_old or 
            @STO_Y <> @STO_Y_old or 
            @STO_KAT <> @STO_KAT_old or 
            @STO_Wysokosc <> @STO_Wysokosc_old or 
            @STO_Szerokosc <> @STO_Szerokosc_old or 
            @STO_Kolor <> @STO_Kolor_old or 
            (@STO_OGTID <> @STO_OGTID_old or (@STO_OGTID is null and @STO_OGTID_old is not null) or (@STO_OGTID is not null and @STO_OGTID_old is null)) or 
            @STO_CzyRozmieszczenieReczne <> @STO_CzyRozmieszczenieReczne_old or 
            @STO_Gora <> @STO_Gora_old or 
            @STO_Dol <> @STO_Dol_old or 
            @STO_Lewo <> @STO_Lewo_old or 
            @STO_Prawo <> @STO_Prawo_old or 
            @STO_KolorKrzeselek <> @STO_KolorKrzeselek_old 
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
    UPDATE STO_Stoliki with (ROWLOCK) SET 
       STO_ID = @STO_ID, 
       STO_Nr = @STO_Nr, 
       STO_Skrot = @STO_Skrot, 
       STO_Nazwa = @STO_Nazwa, 
       STO_SSGID = @STO_SSGID, 
       STO_CzyZablokowany = @STO_CzyZablokowany, 
       STO_CzyUsuniety = @STO_CzyUsuniety, 
       STO_UKSID = @STO_UKSID, 
       STO_Ksztalt = @STO_Ksztalt, 
       STO_LiczbaMiejsc = @STO_LiczbaMiejsc, 
       STO_X = @STO_X, 
       STO_Y = @STO_Y, 
       STO_KAT = @STO_KAT, 
       STO_Wysokosc = @STO_Wysokosc, 
       STO_Szerokosc = @STO_Szerokosc, 
       STO_Kolor = @STO_Kolor, 
       STO_OGTID = @STO_OGTID, 
       STO_CzyRozmieszczenieReczne = @STO_CzyRozmieszczenieReczne, 
       STO_Gora = @STO_Gora, 
       STO_Dol = @STO_Dol, 
       STO_Lewo = @STO_Lewo, 
       STO_Prawo = @STO_Prawo, 
       STO_KolorKrzeselek = @STO_KolorKrzeselek 
    WHERE STO_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT STO_ID FROM DELETED) ELSE @STO_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @STO_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @STO_ID,
            @LOG_Tabela = 'STO_Stoliki',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'STO_Stoliki'

END
";
            // The caller receives the object with name, type and text set; no other fields are
            // filled here.
            return dbo;
        }
    }
}
