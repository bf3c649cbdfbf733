using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Automatyczny trigger, który nie ingeruje w żadne funkcje biznesowe.
    /// Stanowi zbiór podstawowych operacji przy aktualizowaniu danych 
    /// konkretnej tabeli: zmianie klucza głównego, weryfikacji powiązań z
    /// innymi tabelami, rozproszeniu informacji o zmianie aktualizacji
    /// danych na stanowiska położone odległe.
    /// </summary>
    public class AutoTrigger_SZL_SchematyZywieniaLinijki_Update
    {
        /// <summary>
        /// Builds the INSTEAD OF UPDATE trigger for SZL_SchematyZywieniaLinijki. When APP_NAME() is
        /// not 'ZALTARENSerwis', 'ZALTARENSerwisApp' or 'SQLRemoting', it rejects key changes, NULLs
        /// in SZN, ART, NrPozycji, ILosc, JMS and CzyBrutto, and links to missing SZN, ART or POS
        /// rows. It raises severity 16, rolls back and returns on the first failure. Connections
        /// with those three names skip every check and only get the row-by-row rewrite.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The site and metadata lookups in the trigger default to head office, two-way
            // sending, deletable and sending enabled. If no STA row matches HOST_NAME(), or no TAM
            // row names this table, those defaults remain and the head-office-only block cannot
            // trigger.
            DBStoredObject thisSO = new DBStoredObject();
            // The name repeats the one in CREATE TRIGGER inside _Text, so a rename has to change
            // both strings.
            thisSO._Name = "AutoTrigger_SZL_SchematyZywieniaLinijki_Update";
            thisSO._Typ = DBStoredObjectTypes.TR;
            // The change flag is set inside the cursor loop and never reset, so once one row
            // differs, every later row in the same statement is also treated as changed. A change
            // to or from NULL also counts as a change. The block applies only at a non-head-office
            // site, and only when the table is one-way, deletable and flagged for sending. Because
            // an INSTEAD OF trigger does not re-fire on its own table, the inner UPDATE writes
            // each row directly. spTZM_ZapiszZmiane runs once per statement, after the cursor, and
            // also runs when INSERTED is empty.
            thisSO._Text = @"
CREATE TRIGGER AutoTrigger_SZL_SchematyZywieniaLinijki_Update
ON SZL_SchematyZywieniaLinijki
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SZL_SchematyZywieniaLinijki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SZL_SchematyZywieniaLinijki'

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
    IF UPDATE (SZL_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SZL_ID FROM INSERTED i WHERE i.SZL_SZNID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Schemat żywienia do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SZL_ID FROM INSERTED i WHERE i.SZL_ARTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Artykuł do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SZL_ID FROM INSERTED i WHERE i.SZL_NrPozycji IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola LP do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SZL_ID FROM INSERTED i WHERE i.SZL_ILosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Ilość do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SZL_ID FROM INSERTED i WHERE i.SZL_JMS IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola JMS do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SZL_ID FROM INSERTED i WHERE i.SZL_CzyBrutto IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Licz od brutto do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (SZL_SZNID)
    BEGIN
        IF EXISTS(SELECT i.SZL_SZNID FROM INSERTED i 
            WHERE SZL_SZNID IS NOT NULL AND SZL_SZNID NOT IN (SELECT SZN_ID FROM SZN_SchematyZywieniaNaglowki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SZN_SchematyZywieniaNaglowki.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SZL_ARTID)
    BEGIN
        IF EXISTS(SELECT i.SZL_ARTID FROM INSERTED i 
            WHERE SZL_ARTID IS NOT NULL AND SZL_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SZL_POSID)
    BEGIN
        IF EXISTS(SELECT i.SZL_POSID FROM INSERTED i 
            WHERE SZL_POSID IS NOT NULL AND SZL_POSID NOT IN (SELECT POS_ID FROM POS_Posilki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem POS_Posilki.'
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
    WHERE TAM_TabelaNazwa = 'SZL_SchematyZywieniaLinijki' 

END 

DECLARE 
    @SZL_ID int, 
    @SZL_SZNID int, 
    @SZL_ARTID int, 
    @SZL_POSID tinyint, 
    @SZL_NrPozycji int, 
    @SZL_ILosc decimal(19, 6), 
    @SZL_JMS char(3), 
    @SZL_CenaNetto decimal(19, 6), 
    @SZL_CenaBrutto decimal(19, 6), 
    @SZL_CzyBrutto bit 

DECLARE 
    @SZL_ID_old int, 
    @SZL_SZNID_old int, 
    @SZL_ARTID_old int, 
    @SZL_POSID_old tinyint, 
    @SZL_NrPozycji_old int, 
    @SZL_ILosc_old decimal(19, 6), 
    @SZL_JMS_old char(3), 
    @SZL_CenaNetto_old decimal(19, 6), 
    @SZL_CenaBrutto_old decimal(19, 6), 
    @SZL_CzyBrutto_old bit 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    SZL_ID, 
    SZL_SZNID, 
    SZL_ARTID, 
    SZL_POSID, 
    SZL_NrPozycji, 
    SZL_ILosc, 
    SZL_JMS, 
    SZL_CenaNetto, 
    SZL_CenaBrutto, 
    SZL_CzyBrutto FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @SZL_ID, 
       @SZL_SZNID, 
       @SZL_ARTID, 
       @SZL_POSID, 
       @SZL_NrPozycji, 
       @SZL_ILosc, 
       @SZL_JMS, 
       @SZL_CenaNetto, 
       @SZL_CenaBrutto, 
       @SZL_CzyBrutto 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @SZL_ID_old = SZL_ID , 
            @SZL_SZNID_old = SZL_SZNID , 
            @SZL_ARTID_old = SZL_ARTID , 
            @SZL_POSID_old = SZL_POSID , 
            @SZL_NrPozycji_old = SZL_NrPozycji , 
            @SZL_ILosc_old = SZL_ILosc , 
            @SZL_JMS_old = SZL_JMS , 
            @SZL_CenaNetto_old = SZL_CenaNetto , 
            @SZL_CenaBrutto_old = SZL_CenaBrutto , 
            @SZL_CzyBrutto_old = SZL_CzyBrutto  
        FROM SZL_SchematyZywieniaLinijki
        WHERE SZL_ID = @SZL_ID

        if (
            @SZL_ID <> @SZL_ID_old or 
            @SZL_SZNID <> @SZL_SZNID_old or 
            @SZL_ARTID <> @SZL_ARTID_old or 
            (@SZL_POSID <> @SZL_POSID_old or (@SZL_POSID is null and @SZL_POSID_old is not null) or (@SZL_POSID is not null and @SZL_POSID_old is null)) or 
            @SZL_NrPozycji <> @SZL_NrPozycji_old or 
            @SZL_ILosc <> @SZL_ILosc_old or 
            @SZL_JMS <> @SZL_JMS_old or 
            (@SZL_CenaNetto <> @SZL_CenaNetto_old or (@SZL_CenaNetto is null and @SZL_CenaNetto_old is not null) or (@SZL_CenaNetto is not null and @SZL_CenaNetto_old is null)) or 
            (@SZL_CenaBrutto <> @SZL_CenaBrutto_old or (@SZL_CenaBrutto is null and @SZL_CenaBrutto_old is not null) or (@SZL_CenaBrutto is not null and @SZL_CenaBrutto_old is null)) or 
            @SZL_CzyBrutto <> @SZL_CzyBrutto_old 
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
    UPDATE SZL_SchematyZywieniaLinijki with (ROWLOCK) SET 
       SZL_ID = @SZL_ID, 
       SZL_SZNID = @SZL_SZNID, 
       SZL_ARTID = @SZL_ARTID, 
       SZL_POSID = @SZL_POSID, 
       SZL_NrPozycji = @SZL_NrPozycji, 
       SZL_ILosc = @SZL_ILosc, 
       SZL_JMS = @SZL_JMS, 
       SZL_CenaNetto = @SZL_CenaNetto, 
       SZL_CenaBrutto = @SZL_CenaBrutto, 
       SZL_CzyBrutto = @SZL_CzyBrutto 
    WHERE SZL_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT SZL_ID FROM DELETED) ELSE @SZL_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'SZL_SchematyZywieniaLinijki'

END
";
            // The caller receives a new DBStoredObject on every call.
            return thisSO;
        }
    }
}
