/*
 * Builds, in its one static method, a DBStoredObject that carries the name, the TR type and the
 * T-SQL text of an INSTEAD OF UPDATE trigger on BRA_Bramki. When APP_NAME() is not one of three
 * service names, the trigger first rejects the whole statement if BRA_ID is in the SET list, if a
 * required column is NULL, or if a link points to a missing BRT, STA or BRS row. When BRA_Nr or
 * BRA_Nazwa is set, it also rejects a number below 1, an empty name, or a value another row
 * already has. A cursor over INSERTED then writes each row; for those sessions it also compares
 * the row with the stored copy, may block the change away from head office, and logs it. The
 * trigger ends with spTZM_ZapiszZmiane; for the service names, rows are written as given, with no
 * checks or log.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Produces the definition of an INSTEAD OF UPDATE trigger on BRA_Bramki. The trigger validates
    /// the new rows and then writes them itself, row by row, so no UPDATE reaches the table unless
    /// it goes through this text.
    /// </summary>
    public class AutoTrigger_BRA_Bramki_Update
    {
        /// <summary>
        /// Builds a new DBStoredObject on each call. The name set here must match the name in the
        /// CREATE TRIGGER text.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // A new object is made on each call, so a caller that changes the returned fields does
            // not affect later calls; the method holds no static state and runs no SQL.
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_BRA_Bramki_Update";
            // TR is set on every trigger definition shown, both INSTEAD OF and AFTER, so it does
            // not tell the timing of the trigger.
            dbObj._Typ = DBStoredObjectTypes.TR;
            // In the cursor, @runCzyBylaZmianaIstotnychPol starts at 0 and becomes 1 at the first
            // row that differs from its stored copy; it is never reset, so later rows keep it.
            // Nullable columns get explicit NULL checks, because <> against NULL is not true: with
            // an old BRA_BRSIDSkad of 5 and a new one of NULL, <> yields unknown, but the 'new is
            // null and old is not null' branch flags the change. If HOST_NAME() matches no
            // STA_Stanowiska row, @runCzyCentrala keeps its default 1 and @runDataAktywnosci stays
            // NULL, so the head-office block cannot fire. The UPDATE targets DELETED's BRA_ID when
            // one row changed and @BRA_ID otherwise.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_BRA_Bramki_Update
ON BRA_Bramki
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'BRA_Bramki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'BRA_Bramki'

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
    IF UPDATE (BRA_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.BRA_ID FROM INSERTED i WHERE i.BRA_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Numer bramki do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (BRA_Nr)
    BEGIN
        IF EXISTS (SELECT i.BRA_ID FROM INSERTED i WHERE i.BRA_Nr<1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić niedodatniego numeru do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.BRA_ID FROM INSERTED i, BRA_Bramki x WHERE i.BRA_Nr = x.BRA_Nr and i.BRA_ID <> x.BRA_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.BRA_ID FROM INSERTED i WHERE i.BRA_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (BRA_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.BRA_ID FROM INSERTED i WHERE LEN(i.BRA_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.BRA_ID FROM INSERTED i, BRA_Bramki x WHERE i.BRA_Nazwa = x.BRA_Nazwa and i.BRA_ID <> x.BRA_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.BRA_ID FROM INSERTED i WHERE i.BRA_BRTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Typ bramki do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.BRA_ID FROM INSERTED i WHERE i.BRA_STAID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Stanowisko sterujace bramką do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.BRA_ID FROM INSERTED i WHERE i.BRA_BRSIDDokad IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Strefa dokąd wchodzimy do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.BRA_ID FROM INSERTED i WHERE i.BRA_IPWejscie IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola IP kontrolera wejściowego do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.BRA_ID FROM INSERTED i WHERE i.BRA_PortWejscie IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Port kontrolera wejścia do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.BRA_ID FROM INSERTED i WHERE i.BRA_Opis IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Opis do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.BRA_ID FROM INSERTED i WHERE i.BRA_CzyZablokowana IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy zablokowana ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (BRA_BRTID)
    BEGIN
        IF EXISTS(SELECT i.BRA_BRTID FROM INSERTED i 
            WHERE BRA_BRTID IS NOT NULL AND BRA_BRTID NOT IN (SELECT BRT_ID FROM BRT_BramkiTypy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem BRT_BramkiTypy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (BRA_STAID)
    BEGIN
        IF EXISTS(SELECT i.BRA_STAID FROM INSERTED i 
            WHERE BRA_STAID IS NOT NULL AND BRA_STAID NOT IN (SELECT STA_ID FROM STA_Stanowiska))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem STA_Stanowiska.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (BRA_BRSIDSkad)
    BEGIN
        IF EXISTS(SELECT i.BRA_BRSIDSkad FROM INSERTED i 
            WHERE BRA_BRSIDSkad IS NOT NULL AND BRA_BRSIDSkad NOT IN (SELECT BRS_ID FROM BRS_BramkiStrefy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem BRS_BramkiStrefy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (BRA_BRSIDDokad)
    BEGIN
        IF EXISTS(SELECT i.BRA_BRSIDDokad FROM INSERTED i 
            WHERE BRA_BRSIDDokad IS NOT NULL AND BRA_BRSIDDokad NOT IN (SELECT BRS_ID FROM BRS_BramkiStrefy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem BRS_BramkiStrefy.'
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
    WHERE TAM_TabelaNazwa = 'BRA_Bramki' 

END 

DECLARE 
    @BRA_ID int, 
    @BRA_Nr int, 
    @BRA_Nazwa nvarchar(50), 
    @BRA_BRTID int, 
    @BRA_STAID int, 
    @BRA_BRSIDSkad int, 
    @BRA_BRSIDDokad int, 
    @BRA_IPWejscie nvarchar(50), 
    @BRA_PortWejscie int, 
    @BRA_IPWyjscie nvarchar(50), 
    @BRA_PortWyjscie int, 
    @BRA_KomunikatBiletuWaznego nvarchar(50), 
    @BRA_KomunikatBiletuNiewaznego nvarchar(50), 
    @BRA_Opis nvarchar(1000), 
    @BRA_CzyZablokowana bit 

DECLARE 
    @BRA_ID_old int, 
    @BRA_Nr_old int, 
    @BRA_Nazwa_old nvarchar(50), 
    @BRA_BRTID_old int, 
    @BRA_STAID_old int, 
    @BRA_BRSIDSkad_old int, 
    @BRA_BRSIDDokad_old int, 
    @BRA_IPWejscie_old nvarchar(50), 
    @BRA_PortWejscie_old int, 
    @BRA_IPWyjscie_old nvarchar(50), 
    @BRA_PortWyjscie_old int, 
    @BRA_KomunikatBiletuWaznego_old nvarchar(50), 
    @BRA_KomunikatBiletuNiewaznego_old nvarchar(50), 
    @BRA_Opis_old nvarchar(1000), 
    @BRA_CzyZablokowana_old bit 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    BRA_ID, 
    BRA_Nr, 
    BRA_Nazwa, 
    BRA_BRTID, 
    BRA_STAID, 
    BRA_BRSIDSkad, 
    BRA_BRSIDDokad, 
    BRA_IPWejscie, 
    BRA_PortWejscie, 
    BRA_IPWyjscie, 
    BRA_PortWyjscie, 
    BRA_KomunikatBiletuWaznego, 
    BRA_KomunikatBiletuNiewaznego, 
    BRA_Opis, 
    BRA_CzyZablokowana FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @BRA_ID, 
       @BRA_Nr, 
       @BRA_Nazwa, 
       @BRA_BRTID, 
       @BRA_STAID, 
       @BRA_BRSIDSkad, 
       @BRA_BRSIDDokad, 
       @BRA_IPWejscie, 
       @BRA_PortWejscie, 
       @BRA_IPWyjscie, 
       @BRA_PortWyjscie, 
       @BRA_KomunikatBiletuWaznego, 
       @BRA_KomunikatBiletuNiewaznego, 
       @BRA_Opis, 
       @BRA_CzyZablokowana 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @BRA_ID_old = BRA_ID , 
            @BRA_Nr_old = BRA_Nr , 
            @BRA_Nazwa_old = BRA_Nazwa , 
            @BRA_BRTID_old = BRA_BRTID , 
            @BRA_STAID_old = BRA_STAID , 
            @BRA_BRSIDSkad_old = BRA_BRSIDSkad , 
            @BRA_BRSIDDokad_old = BRA_BRSIDDokad , 
            @BRA_IPWejscie_old = BRA_IPWejscie , 
            @BRA_PortWejscie_old = BRA_PortWejscie , 
            @BRA_IPWyjscie_old = BRA_IPWyjscie , 
            @BRA_PortWyjscie_old = BRA_PortWyjscie , 
            @BRA_KomunikatBiletuWaznego_old = BRA_KomunikatBiletuWaznego , 
            @BRA_KomunikatBiletuNiewaznego_old = BRA_KomunikatBiletuNiewaznego , 
            @BRA_Opis_old = BRA_Opis , 
            @BRA_CzyZablokowana_old = BRA_CzyZablokowana  
        FROM BRA_Bramki
        WHERE BRA_ID = @BRA_ID

        if (
            @BRA_ID <> @BRA_ID_old or 
            @BRA_Nr <> @BRA_Nr_old or 
            @BRA_Nazwa <> @BRA_Nazwa_old or 
            @BRA_BRTID <> @BRA_BRTID_old or 
            @BRA_STAID <> @BRA_STAID_old or 
            (@BRA_BRSIDSkad <> @BRA_BRSIDSkad_old or (@BRA_BRSIDSkad is null and @BRA_BRSIDSkad_old is not null) or (@BRA_BRSIDSkad is not null and @BRA_BRSIDSkad_old is null)) or 
            @BRA_BRSIDDokad <> @BRA_BRSIDDokad_old or 
            @BRA_IPWejscie <> @BRA_IPWejscie_old or 
            @BRA_PortWejscie <> @BRA_PortWejscie_old or 
            (@BRA_IPWyjscie <> @BRA_IPWyjscie_old or (@BRA_IPWyjscie is null and @BRA_IPWyjscie_old is not null) or (@BRA_IPWyjscie is not null and @BRA_IPWyjscie_old is null)) or 
            (@BRA_PortWyjscie <> @BRA_PortWyjscie_old or (@BRA_PortWyjscie is null and @BRA_PortWyjscie_old is not null) or (@BRA_PortWyjscie is not null and @BRA_PortWyjscie_old is null)) or 
            (@BRA_KomunikatBiletuWaznego <> @BRA_KomunikatBiletuWaznego_old or (@BRA_KomunikatBiletuWaznego is null and @BRA_KomunikatBiletuWaznego_old is not null) or (@BRA_KomunikatBiletuWaznego is not null and @BRA_KomunikatBiletuWaznego_old is null)) or 
            (@BRA_KomunikatBiletuNiewaznego <> @BRA_KomunikatBiletuNiewaznego_old or (@BRA_KomunikatBiletuNiewaznego is null and @BRA_KomunikatBiletuNiewaznego_old is not null) or (@BRA_KomunikatBiletuNiewaznego is not null and @BRA_KomunikatBiletuNiewaznego_old is null)) or 
            @BRA_Opis <> @BRA_Opis_old or 
            @BRA_CzyZablokowana <> @BRA_CzyZablokowana_old 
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
    UPDATE BRA_Bramki with (ROWLOCK) SET 
       BRA_ID = @BRA_ID, 
       BRA_Nr = @BRA_Nr, 
       BRA_Nazwa = @BRA_Nazwa, 
       BRA_BRTID = @BRA_BRTID, 
       BRA_STAID = @BRA_STAID, 
       BRA_BRSIDSkad = @BRA_BRSIDSkad, 
       BRA_BRSIDDokad = @BRA_BRSIDDokad, 
       BRA_IPWejscie = @BRA_IPWejscie, 
       BRA_PortWejscie = @BRA_PortWejscie, 
       BRA_IPWyjscie = @BRA_IPWyjscie, 
       BRA_PortWyjscie = @BRA_PortWyjscie, 
       BRA_KomunikatBiletuWaznego = @BRA_KomunikatBiletuWaznego, 
       BRA_KomunikatBiletuNiewaznego = @BRA_KomunikatBiletuNiewaznego, 
       BRA_Opis = @BRA_Opis, 
       BRA_CzyZablokowana = @BRA_CzyZablokowana 
    WHERE BRA_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT BRA_ID FROM DELETED) ELSE @BRA_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @BRA_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @BRA_ID,
            @LOG_Tabela = 'BRA_Bramki',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'BRA_Bramki'

END
";
            // The caller receives the object with name, type and text set. Nothing is executed
            // here.
            return dbObj;
        }
    }
}
