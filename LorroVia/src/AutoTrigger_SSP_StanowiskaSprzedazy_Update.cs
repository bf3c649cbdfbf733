/*
 * Supplies the SQL text of a trigger that replaces every UPDATE on SSP_StanowiskaSprzedazy with
 * its own checks and row-by-row writes, packed into a stored-object record. The single method only
 * builds that record; the work happens when the database runs the trigger. Inside the trigger,
 * statement-wide checks run first. A cursor then walks INSERTED and, for each row, compares it
 * with its stored version, may refuse the change, writes the row and logs it. A
 * change-notification procedure for the table is called once at the end. The caller's application
 * name decides whether the checks and the logging run at all.
 */
namespace LorroVia
{
   /// <summary>
   /// Holds the definition of the INSTEAD OF UPDATE trigger for the sales-station table. It
   /// validates the changes, enforces head-office-only editing, writes each row and logs it.
   /// </summary>
   public class AutoTrigger_SSP_StanowiskaSprzedazy_Update
   {
        /// <summary>
        /// Builds the stored-object description of the update trigger on SSP_StanowiskaSprzedazy.
        /// It returns a new instance on every call and does not touch the database.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // Inside the trigger, APP_NAME() is read once into @AppName and tested against three
            // fixed names in three places: before the statement-wide checks, before the per-row
            // comparison and head-office test, and before logging. When the caller uses one of
            // those names, all three blocks are skipped. Only the cursor's UPDATE and the closing
            // spTZM_ZapiszZmiane call run. @runOPRID and @runSTAID are then never filled, and the
            // only place that uses them is the log call, which is skipped as well.
            TortaDor.DBStoredObject storedObject = new TortaDor.DBStoredObject();
            // This name must match the name in the CREATE TRIGGER text. If the two differ, the
            // stored object and the trigger actually created in the database refer to different
            // names.
            storedObject._Name = "AutoTrigger_SSP_StanowiskaSprzedazy_Update";
            // Marks the text as a trigger definition rather than another kind of stored object.
            storedObject._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Because the trigger is INSTEAD OF UPDATE, the caller's UPDATE never reaches the
            // table. The UPDATE inside the cursor loop is the only place rows are written, so
            // removing or skipping it silently discards every change.
            storedObject._Text =  @"
CREATE TRIGGER AutoTrigger_SSP_StanowiskaSprzedazy_Update
ON SSP_StanowiskaSprzedazy
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SSP_StanowiskaSprzedazy'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SSP_StanowiskaSprzedazy'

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
    IF UPDATE (SSP_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSP_ID FROM INSERTED i WHERE i.SSP_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Numer do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (SSP_Nr)
    BEGIN
        IF EXISTS (SELECT i.SSP_ID FROM INSERTED i WHERE i.SSP_Nr<1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić niedodatniego numeru do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.SSP_ID FROM INSERTED i, SSP_StanowiskaSprzedazy x WHERE i.SSP_Nr = x.SSP_Nr and i.SSP_ID <> x.SSP_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.SSP_ID FROM INSERTED i WHERE i.SSP_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Symbol do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (SSP_Skrot)
    BEGIN
        IF EXISTS (SELECT i.SSP_ID from inserted i where len(i.SSP_Skrot) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustego skrótu do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.SSP_ID FROM INSERTED i, SSP_StanowiskaSprzedazy x WHERE i.SSP_Skrot = x.SSP_Skrot and i.SSP_ID <> x.SSP_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.SSP_ID FROM INSERTED i WHERE i.SSP_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (SSP_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.SSP_ID FROM INSERTED i WHERE LEN(i.SSP_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.SSP_ID FROM INSERTED i, SSP_StanowiskaSprzedazy x WHERE i.SSP_Nazwa = x.SSP_Nazwa and i.SSP_ID <> x.SSP_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takiej nazwie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.SSP_ID FROM INSERTED i WHERE i.SSP_SSGID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Grupa stanowisk sprzedazy do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSP_ID FROM INSERTED i WHERE i.SSP_CENID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Cennik do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSP_ID FROM INSERTED i WHERE i.SSP_CzyZablokowane IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Zablokowana do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSP_ID FROM INSERTED i WHERE i.SSP_SSTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Typ stanowiska do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSP_ID FROM INSERTED i WHERE i.SSP_CzyAutomatyczneRozmieszczeniePrzyciskow IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Automatyczne rozmieszczenie przycisków do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSP_ID FROM INSERTED i WHERE i.SSP_CzyProgramowacGrupyTowarowe IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy programować grupy towarowe ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSP_ID FROM INSERTED i WHERE i.SSP_NumerWymuszanejDrukarkiFiskalnej IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Numer przypisanej drukarki fiskalnej do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSP_ID FROM INSERTED i WHERE i.SSP_CzyWymusicKomunikacje IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H> Pole wymuszenia komunikacji dla small do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSP_ID FROM INSERTED i WHERE i.SSP_CzyDomyslneDlaOperacjiZInnychLokali IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy stanowisko dla operacji z zewnątrz ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SSP_ID FROM INSERTED i WHERE i.SSP_CzyStanowiskoDlaOperacjiZALTARENBooking IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy stanowisko dla ZALTAREN booking ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (SSP_SSGID)
    BEGIN
        IF EXISTS(SELECT i.SSP_SSGID FROM INSERTED i 
            WHERE SSP_SSGID IS NOT NULL AND SSP_SSGID NOT IN (SELECT SSG_ID FROM SSG_StanowiskaSprzedazyGrupy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSG_StanowiskaSprzedazyGrupy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SSP_CENID)
    BEGIN
        IF EXISTS(SELECT i.SSP_CENID FROM INSERTED i 
            WHERE SSP_CENID IS NOT NULL AND SSP_CENID NOT IN (SELECT CEN_ID FROM CEN_Cenniki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem CEN_Cenniki.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SSP_FVRIDZakupu)
    BEGIN
        IF EXISTS(SELECT i.SSP_FVRIDZakupu FROM INSERTED i 
            WHERE SSP_FVRIDZakupu IS NOT NULL AND SSP_FVRIDZakupu NOT IN (SELECT FVR_ID FROM FVR_FakturyVATRejestry))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FVR_FakturyVATRejestry.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SSP_FVRIDSprzedazy)
    BEGIN
        IF EXISTS(SELECT i.SSP_FVRIDSprzedazy FROM INSERTED i 
            WHERE SSP_FVRIDSprzedazy IS NOT NULL AND SSP_FVRIDSprzedazy NOT IN (SELECT FVR_ID FROM FVR_FakturyVATRejestry))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FVR_FakturyVATRejestry.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SSP_EKRIDStartowy)
    BEGIN
        IF EXISTS(SELECT i.SSP_EKRIDStartowy FROM INSERTED i 
            WHERE SSP_EKRIDStartowy IS NOT NULL AND SSP_EKRIDStartowy NOT IN (SELECT EKR_ID FROM EKR_Ekrany))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem EKR_Ekrany.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SSP_SSPIDZwiazane)
    BEGIN
        IF EXISTS(SELECT i.SSP_SSPIDZwiazane FROM INSERTED i 
            WHERE SSP_SSPIDZwiazane IS NOT NULL AND SSP_SSPIDZwiazane NOT IN (SELECT SSP_ID FROM SSP_StanowiskaSprzedazy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSP_StanowiskaSprzedazy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SSP_SSTID)
    BEGIN
        IF EXISTS(SELECT i.SSP_SSTID FROM INSERTED i 
            WHERE SSP_SSTID IS NOT NULL AND SSP_SSTID NOT IN (SELECT SST_ID FROM SST_StanowiskaSprzedazyTypy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SST_StanowiskaSprzedazyTypy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SSP_FVRIDRR)
    BEGIN
        IF EXISTS(SELECT i.SSP_FVRIDRR FROM INSERTED i 
            WHERE SSP_FVRIDRR IS NOT NULL AND SSP_FVRIDRR NOT IN (SELECT FVR_ID FROM FVR_FakturyVATRejestry))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FVR_FakturyVATRejestry.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SSP_FVRIDProForma)
    BEGIN
        IF EXISTS(SELECT i.SSP_FVRIDProForma FROM INSERTED i 
            WHERE SSP_FVRIDProForma IS NOT NULL AND SSP_FVRIDProForma NOT IN (SELECT FVR_ID FROM FVR_FakturyVATRejestry))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FVR_FakturyVATRejestry.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SSP_LOKIDZamowien)
    BEGIN
        IF EXISTS(SELECT i.SSP_LOKIDZamowien FROM INSERTED i 
            WHERE SSP_LOKIDZamowien IS NOT NULL AND SSP_LOKIDZamowien NOT IN (SELECT LOK_ID FROM LOK_Lokale))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem LOK_Lokale.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SSP_FVRIDFizycznych)
    BEGIN
        IF EXISTS(SELECT i.SSP_FVRIDFizycznych FROM INSERTED i 
            WHERE SSP_FVRIDFizycznych IS NOT NULL AND SSP_FVRIDFizycznych NOT IN (SELECT FVR_ID FROM FVR_FakturyVATRejestry))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FVR_FakturyVATRejestry.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SSP_FVRIDWewnetrzna)
    BEGIN
        IF EXISTS(SELECT i.SSP_FVRIDWewnetrzna FROM INSERTED i 
            WHERE SSP_FVRIDWewnetrzna IS NOT NULL AND SSP_FVRIDWewnetrzna NOT IN (SELECT FVR_ID FROM FVR_FakturyVATRejestry))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FVR_FakturyVATRejestry.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SSP_FVRIDMarza)
    BEGIN
        IF EXISTS(SELECT i.SSP_FVRIDMarza FROM INSERTED i 
            WHERE SSP_FVRIDMarza IS NOT NULL AND SSP_FVRIDMarza NOT IN (SELECT FVR_ID FROM FVR_FakturyVATRejestry))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FVR_FakturyVATRejestry.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SSP_PANID)
    BEGIN
        IF EXISTS(SELECT i.SSP_PANID FROM INSERTED i 
            WHERE SSP_PANID IS NOT NULL AND SSP_PANID NOT IN (SELECT PAN_ID FROM PAN_Panstwa))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem PAN_Panstwa.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SSP_MENID)
    BEGIN
        IF EXISTS(SELECT i.SSP_MENID FROM INSERTED i 
            WHERE SSP_MENID IS NOT NULL AND SSP_MENID NOT IN (SELECT MEN_ID FROM MEN_Menu))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem MEN_Menu.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SSP_FVRIDZaliczkiFirmy)
    BEGIN
        IF EXISTS(SELECT i.SSP_FVRIDZaliczkiFirmy FROM INSERTED i 
            WHERE SSP_FVRIDZaliczkiFirmy IS NOT NULL AND SSP_FVRIDZaliczkiFirmy NOT IN (SELECT FVR_ID FROM FVR_FakturyVATRejestry))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FVR_FakturyVATRejestry.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SSP_FVRIDZaliczkiOsoby)
    BEGIN
        IF EXISTS(SELECT i.SSP_FVRIDZaliczkiOsoby FROM INSERTED i 
            WHERE SSP_FVRIDZaliczkiOsoby IS NOT NULL AND SSP_FVRIDZaliczkiOsoby NOT IN (SELECT FVR_ID FROM FVR_FakturyVATRejestry))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FVR_FakturyVATRejestry.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SSP_SSSID)
    BEGIN
        IF EXISTS(SELECT i.SSP_SSSID FROM INSERTED i 
            WHERE SSP_SSSID IS NOT NULL AND SSP_SSSID NOT IN (SELECT SSS_ID FROM SSS_StanowiskaSprzedazyStruktura))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSS_StanowiskaSprzedazyStruktura.'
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
    WHERE TAM_TabelaNazwa = 'SSP_StanowiskaSprzedazy' 

END 

DECLARE 
    @SSP_ID int, 
    @SSP_Nr int, 
    @SSP_Skrot nchar(10), 
    @SSP_Nazwa nvarchar(50), 
    @SSP_SSGID smallint, 
    @SSP_CENID int, 
    @SSP_FVRIDZakupu int, 
    @SSP_FVRIDSprzedazy int, 
    @SSP_EKRIDStartowy int, 
    @SSP_SSPIDZwiazane int, 
    @SSP_CzyZablokowane bit, 
    @SSP_Opis nvarchar(1000), 
    @SSP_SSTID tinyint, 
    @SSP_OpisTypu varchar(50), 
    @SSP_OpisPolaczenia varchar(200), 
    @SSP_CzyAutomatyczneRozmieszczeniePrzyciskow bit, 
    @SSP_FVRIDRR int, 
    @SSP_FVRIDProForma int, 
    @SSP_LOKIDZamowien int, 
    @SSP_FVRIDFizycznych int, 
    @SSP_FVRIDWewnetrzna int, 
    @SSP_FVRIDMarza int, 
    @SSP_CzyProgramowacGrupyTowarowe bit, 
    @SSP_PANID smallint, 
    @SSP_NumerWymuszanejDrukarkiFiskalnej tinyint, 
    @SSP_MENID int, 
    @SSP_CzyWymusicKomunikacje bit, 
    @SSP_CzyDomyslneDlaOperacjiZInnychLokali bit, 
    @SSP_CzyStanowiskoDlaOperacjiZALTARENBooking bit, 
    @SSP_FVRIDZaliczkiFirmy int, 
    @SSP_FVRIDZaliczkiOsoby int, 
    @SSP_SSSID int 

DECLARE 
    @SSP_ID_old int, 
    @SSP_Nr_old int, 
    @SSP_Skrot_old nchar(10), 
    @SSP_Nazwa_old nvarchar(50), 
    @SSP_SSGID_old smallint, 
    @SSP_CENID_old int, 
    @SSP_FVRIDZakupu_old int, 
    @SSP_FVRIDSprzedazy_old int, 
    @SSP_EKRIDStartowy_old int, 
    @SSP_SSPIDZwiazane_old int, 
    @SSP_CzyZablokowane_old bit, 
    @SSP_Opis_old nvarchar(1000), 
    @SSP_SSTID_old tinyint, 
    @SSP_OpisTypu_old varchar(50), 
    @SSP_OpisPolaczenia_old varchar(200), 
    @SSP_CzyAutomatyczneRozmieszczeniePrzyciskow_old bit, 
    @SSP_FVRIDRR_old int, 
    @SSP_FVRIDProForma_old int, 
    @SSP_LOKIDZamowien_old int, 
    @SSP_FVRIDFizycznych_old int, 
    @SSP_FVRIDWewnetrzna_old int, 
    @SSP_FVRIDMarza_old int, 
    @SSP_CzyProgramowacGrupyTowarowe_old bit, 
    @SSP_PANID_old smallint, 
    @SSP_NumerWymuszanejDrukarkiFiskalnej_old tinyint, 
    @SSP_MENID_old int, 
    @SSP_CzyWymusicKomunikacje_old bit, 
    @SSP_CzyDomyslneDlaOperacjiZInnychLokali_old bit, 
    @SSP_CzyStanowiskoDlaOperacjiZALTARENBooking_old bit, 
    @SSP_FVRIDZaliczkiFirmy_old int, 
    @SSP_FVRIDZaliczkiOsoby_old int, 
    @SSP_SSSID_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    SSP_ID, 
    SSP_Nr, 
    SSP_Skrot, 
    SSP_Nazwa, 
    SSP_SSGID, 
    SSP_CENID, 
    SSP_FVRIDZakupu, 
    SSP_FVRIDSprzedazy, 
    SSP_EKRIDStartowy, 
    SSP_SSPIDZwiazane, 
    SSP_CzyZablokowane, 
    SSP_Opis, 
    SSP_SSTID, 
    SSP_OpisTypu, 
    SSP_OpisPolaczenia, 
    SSP_CzyAutomatyczneRozmieszczeniePrzyciskow, 
    SSP_FVRIDRR, 
    SSP_FVRIDProForma, 
    SSP_LOKIDZamowien, 
    SSP_FVRIDFizycznych, 
    SSP_FVRIDWewnetrzna, 
    SSP_FVRIDMarza, 
    SSP_CzyProgramowacGrupyTowarowe, 
    SSP_PANID, 
    SSP_NumerWymuszanejDrukarkiFiskalnej, 
    SSP_MENID, 
    SSP_CzyWymusicKomunikacje, 
    SSP_CzyDomyslneDlaOperacjiZInnychLokali, 
    SSP_CzyStanowiskoDlaOperacjiZALTARENBooking, 
    SSP_FVRIDZaliczkiFirmy, 
    SSP_FVRIDZaliczkiOsoby, 
    SSP_SSSID FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @SSP_ID, 
       @SSP_Nr, 
       @SSP_Skrot, 
       @SSP_Nazwa, 
       @SSP_SSGID, 
       @SSP_CENID, 
       @SSP_FVRIDZakupu, 
       @SSP_FVRIDSprzedazy, 
       @SSP_EKRIDStartowy, 
       @SSP_SSPIDZwiazane, 
       @SSP_CzyZablokowane, 
       @SSP_Opis, 
       @SSP_SSTID, 
       @SSP_OpisTypu, 
       @SSP_OpisPolaczenia, 
       @SSP_CzyAutomatyczneRozmieszczeniePrzyciskow, 
       @SSP_FVRIDRR, 
       @SSP_FVRIDProForma, 
       @SSP_LOKIDZamowien, 
       @SSP_FVRIDFizycznych, 
       @SSP_FVRIDWewnetrzna, 
       @SSP_FVRIDMarza, 
       @SSP_CzyProgramowacGrupyTowarowe, 
       @SSP_PANID, 
       @SSP_NumerWymuszanejDrukarkiFiskalnej, 
       @SSP_MENID, 
       @SSP_CzyWymusicKomunikacje, 
       @SSP_CzyDomyslneDlaOperacjiZInnychLokali, 
       @SSP_CzyStanowiskoDlaOperacjiZALTARENBooking, 
       @SSP_FVRIDZaliczkiFirmy, 
       @SSP_FVRIDZaliczkiOsoby, 
       @SSP_SSSID 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @SSP_ID_old = SSP_ID , 
            @SSP_Nr_old = SSP_Nr , 
            @SSP_Skrot_old = SSP_Skrot , 
            @SSP_Nazwa_old = SSP_Nazwa , 
            @SSP_SSGID_old = SSP_SSGID , 
            @SSP_CENID_old = SSP_CENID , 
            @SSP_FVRIDZakupu_old = SSP_FVRIDZakupu , 
            @SSP_FVRIDSprzedazy_old = SSP_FVRIDSprzedazy , 
            @SSP_EKRIDStartowy_old = SSP_EKRIDStartowy , 
            @SSP_SSPIDZwiazane_old = SSP_SSPIDZwiazane , 
            @SSP_CzyZablokowane_old = SSP_CzyZablokowane , 
            @SSP_Opis_old = SSP_Opis , 
            @SSP_SSTID_old = SSP_SSTID , 
            @SSP_OpisTypu_old = SSP_OpisTypu , 
            @SSP_OpisPolaczenia_old = SSP_OpisPolaczenia , 
            @SSP_CzyAutomatyczneRozmieszczeniePrzyciskow_old = SSP_CzyAutomatyczneRozmieszczeniePrzyciskow , 
            @SSP_FVRIDRR_old = SSP_FVRIDRR , 
            @SSP_FVRIDProForma_old = SSP_FVRIDProForma , 
            @SSP_LOKIDZamowien_old = SSP_LOKIDZamowien , 
            @SSP_FVRIDFizycznych_old = SSP_FVRIDFizycznych , 
            @SSP_FVRIDWewnetrzna_old = SSP_FVRIDWewnetrzna , 
            @SSP_FVRIDMarza_old = SSP_FVRIDMarza , 
            @SSP_CzyProgramowacGrupyTowarowe_old = SSP_CzyProgramowacGrupyTowarowe , 
            @SSP_PANID_old = SSP_PANID , 
            @SSP_NumerWymuszanejDrukarkiFiskalnej_old = SSP_NumerWymuszanejDrukarkiFiskalnej , 
            @SSP_MENID_old = SSP_MENID , 
            @SSP_CzyWymusicKomunikacje_old = SSP_CzyWymusicKomunikacje , 
            @SSP_CzyDomyslneDlaOperacjiZInnychLokali_old = SSP_CzyDomyslneDlaOperacjiZInnychLokali , 
            @SSP_CzyStanowiskoDlaOperacjiZALTARENBooking_old = SSP_CzyStanowiskoDlaOperacjiZALTARENBooking , 
            @SSP_FVRIDZaliczkiFirmy_old = SSP_FVRIDZaliczkiFirmy , 
            @SSP_FVRIDZaliczkiOsoby_old = SSP_FVRIDZaliczkiOsoby , 
            @SSP_SSSID_old = SSP_SSSID  
        FROM SSP_StanowiskaSprzedazy
        WHERE SSP_ID = @SSP_ID

        if (
            @SSP_ID <> @SSP_ID_old or 
            @SSP_Nr <> @SSP_Nr_old or 
            @SSP_Skrot <> @SSP_Skrot_old or 
            @SSP_Nazwa <> @SSP_Nazwa_old or 
            @SSP_SSGID <> @SSP_SSGID_old or 
            @SSP_CENID <> @SSP_CENID_old or 
            (@SSP_FVRIDZakupu <> @SSP_FVRIDZakupu_old or (@SSP_FVRIDZakupu is null and @SSP_FVRIDZakupu_old is not null) or (@SSP_FVRIDZakupu is not null and @SSP_FVRIDZakupu_old is null)) or 
            (@SSP_FVRIDSprzedazy <> @SSP_FVRIDSprzedazy_old or (@SSP_FVRIDSprzedazy is null and @SSP_FVRIDSprzedazy_old is not null) or (@SSP_FVRIDSprzedazy is not null and @SSP_FVRIDSprzedazy_old is null)) or 
            (@SSP_EKRIDStartowy <> @SSP_EKRIDStartowy_old or (@SSP_EKRIDStartowy is null and @SSP_EKRIDStartowy_old is not null) or (@SSP_EKRIDStartowy is not null and @SSP_EKRIDStartowy_old is null)) or 
            (@SSP_SSPIDZwiazane <> @SSP_SSPIDZwiazane_old or (@SSP_SSPIDZwiazane is null and @SSP_SSPIDZwiazane_old is not null) or (@SSP_SSPIDZwiazane is not null and @SSP_SSPIDZwiazane_old is null)) or 
            @SSP_CzyZablokowane <> @SSP_CzyZablokowane_old or 
            (@SSP_Opis <> @SSP_Opis_old or (@SSP_Opis is null and @SSP_Opis_old is not null) or (@SSP_Opis is not null and @SSP_Opis_old is null)) or 
            @SSP_SSTID <> @SSP_SSTID_old or 
            (@SSP_OpisTypu <> @SSP_OpisTypu_old or (@SSP_OpisTypu is null and @SSP_OpisTypu_old is not null) or (@SSP_OpisTypu is not null and @SSP_OpisTypu_old is null)) or 
            (@SSP_OpisPolaczenia <> @SSP_OpisPolaczenia_old or (@SSP_OpisPolaczenia is null and @SSP_OpisPolaczenia_old is not null) or (@SSP_OpisPolaczenia is not null and @SSP_OpisPolaczenia_old is null)) or 
            @SSP_CzyAutomatyczneRozmieszczeniePrzyciskow <> @SSP_CzyAutomatyczneRozmieszczeniePrzyciskow_old or 
            (@SSP_FVRIDRR <> @SSP_FVRIDRR_old or (@SSP_FVRIDRR is null and @SSP_FVRIDRR_old is not null) or (@SSP_FVRIDRR is not null and @SSP_FVRIDRR_old is null)) or 
            (@SSP_FVRIDProForma <> @SSP_FVRIDProForma_old or (@SSP_FVRIDProForma is null and @SSP_FVRIDProForma_old is not null) or (@SSP_FVRIDProForma is not null and @SSP_FVRIDProForma_old is null)) or 
            (@SSP_LOKIDZamowien <> @SSP_LOKIDZamowien_old or (@SSP_LOKIDZamowien is null and @SSP_LOKIDZamowien_old is not null) or (@SSP_LOKIDZamowien is not null and @SSP_LOKIDZamowien_old is null)) or 
            (@SSP_FVRIDFizycznych <> @SSP_FVRIDFizycznych_old or (@SSP_FVRIDFizycznych is null and @SSP_FVRIDFizycznych_old is not null) or (@SSP_FVRIDFizycznych is not null and @SSP_FVRIDFizycznych_old is null)) or 
            (@SSP_FVRIDWewnetrzna <> @SSP_FVRIDWewnetrzna_old or (@SSP_FVRIDWewnetrzna is null and @SSP_FVRIDWewnetrzna_old is not null) or (@SSP_FVRIDWewnetrzna is not null and @SSP_FVRIDWewnetrzna_old is null)) or 
            (@SSP_FVRIDMarza <> @SSP_FVRIDMarza_old or (@SSP_FVRIDMarza is null and @SSP_FVRIDMarza_old is not null) or (@SSP_FVRIDMarza is not null and @SSP_FVRIDMarza_old is null)) or 
            @SSP_CzyProgramowacGrupyTowarowe <> @SSP_CzyProgramowacGrupyTowarowe_old or 
            (@SSP_PANID <> @SSP_PANID_old or (@SSP_PANID is null and @SSP_PANID_old is not null) or (@SSP_PANID is not null and @SSP_PANID_old is null)) or 
            @SSP_NumerWymuszanejDrukarkiFiskalnej <> @SSP_NumerWymuszanejDrukarkiFiskalnej_old or 
            (@SSP_MENID <> @SSP_MENID_old or (@SSP_MENID is null and @SSP_MENID_old is not null) or (@SSP_MENID is not null and @SSP_MENID_old is null)) or 
            @SSP_CzyWymusicKomunikacje <> @SSP_CzyWymusicKomunikacje_old or 
            @SSP_CzyDomyslneDlaOperacjiZInnychLokali <> @SSP_CzyDomyslneDlaOperacjiZInnychLokali_old or 
            @SSP_CzyStanowiskoDlaOperacjiZALTARENBooking <> @SSP_CzyStanowiskoDlaOperacjiZALTARENBooking_old or 
            (@SSP_FVRIDZaliczkiFirmy <> @SSP_FVRIDZaliczkiFirmy_old or (@SSP_FVRIDZaliczkiFirmy is null and @SSP_FVRIDZaliczkiFirmy_old is not null) or (@SSP_FVRIDZaliczkiFirmy is not null and @SSP_FVRIDZaliczkiFirmy_old is null)) or 
            (@SSP_FVRIDZaliczkiOsoby <> @SSP_FVRIDZaliczkiOsoby_old or (@SSP_FVRIDZaliczkiOsoby is null and @SSP_FVRIDZaliczkiOsoby_old is not null) or (@SSP_FVRIDZaliczkiOsoby is not null and @SSP_FVRIDZaliczkiOsoby_old is null)) or 
            (@SSP_SSSID <> @SSP_SSSID_old or (@SSP_SSSID is null and @SSP_SSSID_old is not null) or (@SSP_SSSID is not null and @SSP_SSSID_old is null)) 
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
    UPDATE SSP_StanowiskaSprzedazy with (ROWLOCK) SET 
       SSP_ID = @SSP_ID, 
       SSP_Nr = @SSP_Nr, 
       SSP_Skrot = @SSP_Skrot, 
       SSP_Nazwa = @SSP_Nazwa, 
       SSP_SSGID = @SSP_SSGID, 
       SSP_CENID = @SSP_CENID, 
       SSP_FVRIDZakupu = @SSP_FVRIDZakupu, 
       SSP_FVRIDSprzedazy = @SSP_FVRIDSprzedazy, 
       SSP_EKRIDStartowy = @SSP_EKRIDStartowy, 
       SSP_SSPIDZwiazane = @SSP_SSPIDZwiazane, 
       SSP_CzyZablokowane = @SSP_CzyZablokowane, 
       SSP_Opis = @SSP_Opis, 
       SSP_SSTID = @SSP_SSTID, 
       SSP_OpisTypu = @SSP_OpisTypu, 
       SSP_OpisPolaczenia = @SSP_OpisPolaczenia, 
       SSP_CzyAutomatyczneRozmieszczeniePrzyciskow = @SSP_CzyAutomatyczneRozmieszczeniePrzyciskow, 
       SSP_FVRIDRR = @SSP_FVRIDRR, 
       SSP_FVRIDProForma = @SSP_FVRIDProForma, 
       SSP_LOKIDZamowien = @SSP_LOKIDZamowien, 
       SSP_FVRIDFizycznych = @SSP_FVRIDFizycznych, 
       SSP_FVRIDWewnetrzna = @SSP_FVRIDWewnetrzna, 
       SSP_FVRIDMarza = @SSP_FVRIDMarza, 
       SSP_CzyProgramowacGrupyTowarowe = @SSP_CzyProgramowacGrupyTowarowe, 
       SSP_PANID = @SSP_PANID, 
       SSP_NumerWymuszanejDrukarkiFiskalnej = @SSP_NumerWymuszanejDrukarkiFiskalnej, 
       SSP_MENID = @SSP_MENID, 
       SSP_CzyWymusicKomunikacje = @SSP_CzyWymusicKomunikacje, 
       SSP_CzyDomyslneDlaOperacjiZInnychLokali = @SSP_CzyDomyslneDlaOperacjiZInnychLokali, 
       SSP_CzyStanowiskoDlaOperacjiZALTARENBooking = @SSP_CzyStanowiskoDlaOperacjiZALTARENBooking, 
       SSP_FVRIDZaliczkiFirmy = @SSP_FVRIDZaliczkiFirmy, 
       SSP_FVRIDZaliczkiOsoby = @SSP_FVRIDZaliczkiOsoby, 
       SSP_SSSID = @SSP_SSSID 
    WHERE SSP_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT SSP_ID FROM DELETED) ELSE @SSP_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @SSP_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @SSP_ID,
            @LOG_Tabela = 'SSP_StanowiskaSprzedazy',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'SSP_StanowiskaSprzedazy'

END
";
            // The caller receives the name, type and SQL text. Executing the text is left to the
            // caller.
            return storedObject;
        }
        
    }
}
