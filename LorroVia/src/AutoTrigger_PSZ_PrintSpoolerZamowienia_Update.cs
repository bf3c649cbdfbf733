/*
 * CreateStoredObject builds an unexecuted DBStoredObject of type TR whose _Text is the full script
 * for an INSTEAD OF UPDATE trigger on PSZ_PrintSpoolerZamowienia. When APP_NAME() is not one of
 * the three listed names, the trigger first rejects four kinds of update: a key change, NULLs in
 * required columns, an empty name, and a foreign key with no matching row. It then reads
 * workstation and TAM_TabeleMetadane flags. A cursor over INSERTED compares each row with its
 * stored version, may raise and roll back, writes the row with its own UPDATE and logs it.
 * spTZM_ZapiszZmiane runs once after the loop.
 */
using TortaDor;


namespace LorroVia
{
    /// <summary>
    /// Factory for the INSTEAD OF UPDATE trigger on PSZ_PrintSpoolerZamowienia. Because the trigger
    /// replaces the update, no row changes unless the trigger body issues its own UPDATE, so every
    /// rule here runs before anything is written.
    /// </summary>
    public class AutoTrigger_PSZ_PrintSpoolerZamowienia_Update 
    {
        /// <summary>
        /// For the three listed application names, every validation, the change comparison and
        /// logging are skipped, but the cursor UPDATE and the final spTZM_ZapiszZmiane still run.
        /// IF UPDATE(PSZ_ID) fires whenever PSZ_ID is in the SET list, even if its value is
        /// unchanged. Columns that can be NULL get explicit IS NULL pairs in the comparison,
        /// because NULL &lt;&gt; value is unknown, not true. The UPDATE's WHERE uses DELETED's id
        /// when exactly one row was updated. So for a listed application, changing PSZ_ID from 3 to
        /// 5 updates row 3 to id 5. With two or more rows, it matches on the new id.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The _Text below is the complete CREATE TRIGGER script; its name must match _Name.
            var storedObject = new DBStoredObject	
            {
                _Name = "AutoTrigger_PSZ_PrintSpoolerZamowienia_Update",
                _Typ = DBStoredObjectTypes.TR,
                _Text = @"
CREATE TRIGGER AutoTrigger_PSZ_PrintSpoolerZamowienia_Update
ON PSZ_PrintSpoolerZamowienia
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'PSZ_PrintSpoolerZamowienia'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'PSZ_PrintSpoolerZamowienia'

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
    IF UPDATE (PSZ_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PSZ_ID FROM INSERTED i WHERE i.PSZ_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (PSZ_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.PSZ_ID FROM INSERTED i WHERE LEN(i.PSZ_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.PSZ_ID FROM INSERTED i WHERE i.PSZ_PSTID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Typ do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PSZ_ID FROM INSERTED i WHERE i.PSZ_PSKID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kodowanie do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PSZ_ID FROM INSERTED i WHERE i.PSZ_Zasob IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Zasób/Numer drukarki ECR do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PSZ_ID FROM INSERTED i WHERE i.PSZ_CzyRazemZZestawamiWybieracSkladniki IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy zestawy razem ze składnikami do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PSZ_ID FROM INSERTED i WHERE i.PSZ_CzyZablokowany IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Zablokowany do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PSZ_ID FROM INSERTED i WHERE i.PSZ_CzyPrezentowacNaKDS IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy prezentować na KDS do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PSZ_ID FROM INSERTED i WHERE i.PSZ_CzyDlaRachunkowLokalnych IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy dla rachunków lokalnych do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PSZ_ID FROM INSERTED i WHERE i.PSZ_CzyDlaRachunkowNaWynos IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy dla rachunków na wynos do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PSZ_ID FROM INSERTED i WHERE i.PSZ_CzyDlaRachunkowZDostawa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy dla rachunków z dostawą do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PSZ_ID FROM INSERTED i WHERE i.PSZ_CzyStorna IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy drukować storna do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PSZ_ID FROM INSERTED i WHERE i.PSZ_CzyZwroty IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy drukować zwroty do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.PSZ_ID FROM INSERTED i WHERE i.PSZ_CzyZwykle IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy drukować zwyczajne do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (PSZ_PSTID)
    BEGIN
        IF EXISTS(SELECT i.PSZ_PSTID FROM INSERTED i 
            WHERE PSZ_PSTID IS NOT NULL AND PSZ_PSTID NOT IN (SELECT PST_ID FROM PST_PrintSpoolerTypy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem PST_PrintSpoolerTypy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (PSZ_PLKID)
    BEGIN
        IF EXISTS(SELECT i.PSZ_PLKID FROM INSERTED i 
            WHERE PSZ_PLKID IS NOT NULL AND PSZ_PLKID NOT IN (SELECT PLK_ID FROM PLK_Pliki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem PLK_Pliki.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (PSZ_PSKID)
    BEGIN
        IF EXISTS(SELECT i.PSZ_PSKID FROM INSERTED i 
            WHERE PSZ_PSKID IS NOT NULL AND PSZ_PSKID NOT IN (SELECT PSK_ID FROM PSK_PrintSpoolerKodowanieZnakow))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem PSK_PrintSpoolerKodowanieZnakow.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (PSZ_STAID)
    BEGIN
        IF EXISTS(SELECT i.PSZ_STAID FROM INSERTED i 
            WHERE PSZ_STAID IS NOT NULL AND PSZ_STAID NOT IN (SELECT STA_ID FROM STA_Stanowiska))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem STA_Stanowiska.'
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
    WHERE TAM_TabelaNazwa = 'PSZ_PrintSpoolerZamowienia' 

END 

DECLARE 
    @PSZ_ID tinyint, 
    @PSZ_Nazwa nvarchar(50), 
    @PSZ_PSTID tinyint, 
    @PSZ_PLKID int, 
    @PSZ_PSKID tinyint, 
    @PSZ_STAID int, 
    @PSZ_Zasob nvarchar(250), 
    @PSZ_NazwaKomputeraObslugujacego nvarchar(50), 
    @PSZ_CzyRazemZZestawamiWybieracSkladniki bit, 
    @PSZ_CzyZablokowany bit, 
    @PSZ_CzyPrezentowacNaKDS bit, 
    @PSZ_CzyDlaRachunkowLokalnych bit, 
    @PSZ_CzyDlaRachunkowNaStolik bit, 
    @PSZ_CzyDlaRachunkowNaWynos bit, 
    @PSZ_CzyDlaRachunkowZDostawa bit, 
    @PSZ_CzyStorna bit, 
    @PSZ_CzyZwroty bit, 
    @PSZ_CzyZwykle bit, 
    @PSZ_OdGodz smalldatetime, 
    @PSZ_DoGodz smalldatetime 

DECLARE 
    @PSZ_ID_old tinyint, 
    @PSZ_Nazwa_old nvarchar(50), 
    @PSZ_PSTID_old tinyint, 
    @PSZ_PLKID_old int, 
    @PSZ_PSKID_old tinyint, 
    @PSZ_STAID_old int, 
    @PSZ_Zasob_old nvarchar(250), 
    @PSZ_NazwaKomputeraObslugujacego_old nvarchar(50), 
    @PSZ_CzyRazemZZestawamiWybieracSkladniki_old bit, 
    @PSZ_CzyZablokowany_old bit, 
    @PSZ_CzyPrezentowacNaKDS_old bit, 
    @PSZ_CzyDlaRachunkowLokalnych_old bit, 
    @PSZ_CzyDlaRachunkowNaStolik_old bit, 
    @PSZ_CzyDlaRachunkowNaWynos_old bit, 
    @PSZ_CzyDlaRachunkowZDostawa_old bit, 
    @PSZ_CzyStorna_old bit, 
    @PSZ_CzyZwroty_old bit, 
    @PSZ_CzyZwykle_old bit, 
    @PSZ_OdGodz_old smalldatetime, 
    @PSZ_DoGodz_old smalldatetime 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    PSZ_ID, 
    PSZ_Nazwa, 
    PSZ_PSTID, 
    PSZ_PLKID, 
    PSZ_PSKID, 
    PSZ_STAID, 
    PSZ_Zasob, 
    PSZ_NazwaKomputeraObslugujacego, 
    PSZ_CzyRazemZZestawamiWybieracSkladniki, 
    PSZ_CzyZablokowany, 
    PSZ_CzyPrezentowacNaKDS, 
    PSZ_CzyDlaRachunkowLokalnych, 
    PSZ_CzyDlaRachunkowNaStolik, 
    PSZ_CzyDlaRachunkowNaWynos, 
    PSZ_CzyDlaRachunkowZDostawa, 
    PSZ_CzyStorna, 
    PSZ_CzyZwroty, 
    PSZ_CzyZwykle, 
    PSZ_OdGodz, 
    PSZ_DoGodz FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @PSZ_ID, 
       @PSZ_Nazwa, 
       @PSZ_PSTID, 
       @PSZ_PLKID, 
       @PSZ_PSKID, 
       @PSZ_STAID, 
       @PSZ_Zasob, 
       @PSZ_NazwaKomputeraObslugujacego, 
       @PSZ_CzyRazemZZestawamiWybieracSkladniki, 
       @PSZ_CzyZablokowany, 
       @PSZ_CzyPrezentowacNaKDS, 
       @PSZ_CzyDlaRachunkowLokalnych, 
       @PSZ_CzyDlaRachunkowNaStolik, 
       @PSZ_CzyDlaRachunkowNaWynos, 
       @PSZ_CzyDlaRachunkowZDostawa, 
       @PSZ_CzyStorna, 
       @PSZ_CzyZwroty, 
       @PSZ_CzyZwykle, 
       @PSZ_OdGodz, 
       @PSZ_DoGodz 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @PSZ_ID_old = PSZ_ID , 
            @PSZ_Nazwa_old = PSZ_Nazwa , 
            @PSZ_PSTID_old = PSZ_PSTID , 
            @PSZ_PLKID_old = PSZ_PLKID , 
            @PSZ_PSKID_old = PSZ_PSKID , 
            @PSZ_STAID_old = PSZ_STAID , 
            @PSZ_Zasob_old = PSZ_Zasob , 
            @PSZ_NazwaKomputeraObslugujacego_old = PSZ_NazwaKomputeraObslugujacego , 
            @PSZ_CzyRazemZZestawamiWybieracSkladniki_old = PSZ_CzyRazemZZestawamiWybieracSkladniki , 
            @PSZ_CzyZablokowany_old = PSZ_CzyZablokowany , 
            @PSZ_CzyPrezentowacNaKDS_old = PSZ_CzyPrezentowacNaKDS , 
            @PSZ_CzyDlaRachunkowLokalnych_old = PSZ_CzyDlaRachunkowLokalnych , 
            @PSZ_CzyDlaRachunkowNaStolik_old = PSZ_CzyDlaRachunkowNaStolik , 
            @PSZ_CzyDlaRachunkowNaWynos_old = PSZ_CzyDlaRachunkowNaWynos , 
            @PSZ_CzyDlaRachunkowZDostawa_old = PSZ_CzyDlaRachunkowZDostawa , 
            @PSZ_CzyStorna_old = PSZ_CzyStorna , 
            @PSZ_CzyZwroty_old = PSZ_CzyZwroty , 
            @PSZ_CzyZwykle_old = PSZ_CzyZwykle , 
            @PSZ_OdGodz_old = PSZ_OdGodz , 
            @PSZ_DoGodz_old = PSZ_DoGodz  
        FROM PSZ_PrintSpoolerZamowienia
        WHERE PSZ_ID = @PSZ_ID

        if (
            @PSZ_ID <> @PSZ_ID_old or 
            @PSZ_Nazwa <> @PSZ_Nazwa_old or 
            @PSZ_PSTID <> @PSZ_PSTID_old or 
            (@PSZ_PLKID <> @PSZ_PLKID_old or (@PSZ_PLKID is null and @PSZ_PLKID_old is not null) or (@PSZ_PLKID is not null and @PSZ_PLKID_old is null)) or 
            @PSZ_PSKID <> @PSZ_PSKID_old or 
            (@PSZ_STAID <> @PSZ_STAID_old or (@PSZ_STAID is null and @PSZ_STAID_old is not null) or (@PSZ_STAID is not null and @PSZ_STAID_old is null)) or 
            @PSZ_Zasob <> @PSZ_Zasob_old or 
            (@PSZ_NazwaKomputeraObslugujacego <> @PSZ_NazwaKomputeraObslugujacego_old or (@PSZ_NazwaKomputeraObslugujacego is null and @PSZ_NazwaKomputeraObslugujacego_old is not null) or (@PSZ_NazwaKomputeraObslugujacego is not null and @PSZ_NazwaKomputeraObslugujacego_old is null)) or 
            @PSZ_CzyRazemZZestawamiWybieracSkladniki <> @PSZ_CzyRazemZZestawamiWybieracSkladniki_old or 
            @PSZ_CzyZablokowany <> @PSZ_CzyZablokowany_old or 
            @PSZ_CzyPrezentowacNaKDS <> @PSZ_CzyPrezentowacNaKDS_old or 
            @PSZ_CzyDlaRachunkowLokalnych <> @PSZ_CzyDlaRachunkowLokalnych_old or 
            (@PSZ_CzyDlaRachunkowNaStolik <> @PSZ_CzyDlaRachunkowNaStolik_old or (@PSZ_CzyDlaRachunkowNaStolik is null and @PSZ_CzyDlaRachunkowNaStolik_old is not null) or (@PSZ_CzyDlaRachunkowNaStolik is not null and @PSZ_CzyDlaRachunkowNaStolik_old is null)) or 
            @PSZ_CzyDlaRachunkowNaWynos <> @PSZ_CzyDlaRachunkowNaWynos_old or 
            @PSZ_CzyDlaRachunkowZDostawa <> @PSZ_CzyDlaRachunkowZDostawa_old or 
            @PSZ_CzyStorna <> @PSZ_CzyStorna_old or 
            @PSZ_CzyZwroty <> @PSZ_CzyZwroty_old or 
            @PSZ_CzyZwykle <> @PSZ_CzyZwykle_old or 
            (@PSZ_OdGodz <> @PSZ_OdGodz_old or (@PSZ_OdGodz is null and @PSZ_OdGodz_old is not null) or (@PSZ_OdGodz is not null and @PSZ_OdGodz_old is null)) or 
            (@PSZ_DoGodz <> @PSZ_DoGodz_old or (@PSZ_DoGodz is null and @PSZ_DoGodz_old is not null) or (@PSZ_DoGodz is not null and @PSZ_DoGodz_old is null)) 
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
    UPDATE PSZ_PrintSpoolerZamowienia with (ROWLOCK) SET 
       PSZ_ID = @PSZ_ID, 
       PSZ_Nazwa = @PSZ_Nazwa, 
       PSZ_PSTID = @PSZ_PSTID, 
       PSZ_PLKID = @PSZ_PLKID, 
       PSZ_PSKID = @PSZ_PSKID, 
       PSZ_STAID = @PSZ_STAID, 
       PSZ_Zasob = @PSZ_Zasob, 
       PSZ_NazwaKomputeraObslugujacego = @PSZ_NazwaKomputeraObslugujacego, 
       PSZ_CzyRazemZZestawamiWybieracSkladniki = @PSZ_CzyRazemZZestawamiWybieracSkladniki, 
       PSZ_CzyZablokowany = @PSZ_CzyZablokowany, 
       PSZ_CzyPrezentowacNaKDS = @PSZ_CzyPrezentowacNaKDS, 
       PSZ_CzyDlaRachunkowLokalnych = @PSZ_CzyDlaRachunkowLokalnych, 
       PSZ_CzyDlaRachunkowNaStolik = @PSZ_CzyDlaRachunkowNaStolik, 
       PSZ_CzyDlaRachunkowNaWynos = @PSZ_CzyDlaRachunkowNaWynos, 
       PSZ_CzyDlaRachunkowZDostawa = @PSZ_CzyDlaRachunkowZDostawa, 
       PSZ_CzyStorna = @PSZ_CzyStorna, 
       PSZ_CzyZwroty = @PSZ_CzyZwroty, 
       PSZ_CzyZwykle = @PSZ_CzyZwykle, 
       PSZ_OdGodz = @PSZ_OdGodz, 
       PSZ_DoGodz = @PSZ_DoGodz 
    WHERE PSZ_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT PSZ_ID FROM DELETED) ELSE @PSZ_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @PSZ_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @PSZ_ID,
            @LOG_Tabela = 'PSZ_PrintSpoolerZamowienia',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'PSZ_PrintSpoolerZamowienia'

END
"
            };
            // The caller gets the object unexecuted; creating the trigger is left to whoever
            // deploys it.
            return storedObject;
        }
        // AutoTrigger_PSZ_PrintSpoolerZamowienia_Update
    }

}
