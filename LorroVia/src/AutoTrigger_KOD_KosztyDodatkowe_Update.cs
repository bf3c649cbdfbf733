/*
 * Produces the text of a trigger that intercepts updates of KOD_KosztyDodatkowe and performs them
 * row by row. For ordinary callers, it first checks the whole INSERTED set for a changed key,
 * missing required values, an empty name, and links to missing WAL_Waluty, KON_Kontrahenci,
 * ART_Artykuly or FPL_FormyPlatnosci rows, then loads station and table settings. A cursor then
 * compares each INSERTED row with the stored row, applies the headquarters rule, writes the row
 * and logs it through spLOG_ZapiszAuto. spTZM_ZapiszZmiane runs once after the loop.
 */
using TortaDor;

// ReSharper disable once CheckNamespace
namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF UPDATE trigger for KOD_KosztyDodatkowe. Because it replaces the
    /// update, rows reach the table only through the per-row UPDATE inside the cursor loop. When
    /// APP_NAME() is 'ZALTARENSerwis', 'ZALTARENSerwisApp' or 'SQLRemoting', validation, the
    /// headquarters check and logging are all skipped, but the row is still written and the change
    /// is still recorded.
    /// </summary>
    public class AutoTrigger_KOD_KosztyDodatkowe_Update
    {
        /// <summary>
        /// Returns the definition; nothing is executed here. The SQL text must remain a single
        /// CREATE TRIGGER batch whose name matches _Name.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Required columns are checked with IS NULL; only KOD_KwotaStala, KOD_WALIDStalej,
            // KOD_KONID, KOD_ARTID and KOD_FPLID may hold NULL. The empty-name check runs only
            // when KOD_Nazwa is in the SET list. It uses LEN, which ignores trailing spaces, so a
            // name of three spaces has LEN 0 and is rejected. Each link check runs only when its
            // column is in the SET list and accepts NULL. Setting KOD_ARTID to NULL therefore
            // passes, while an ART_ID absent from ART_Artykuly raises severity 16 and rolls the
            // statement back.
            DBStoredObject dso = new DBStoredObject();

            // _Name repeats the trigger name given in the SQL. In the change test, each nullable
            // column needs three clauses, because <> with a NULL side is unknown and would not
            // count as a change. Example: the stored KOD_KwotaStala is NULL and the new value is
            // 5.000000. The <> clause is unknown, but the 'is not null and old is null' clause is
            // true, so the row is marked changed. Setting 5.000000 back to NULL is caught by the
            // mirrored clause. Columns already checked for NULL are compared with a plain <>.
            dso._Name = "AutoTrigger_KOD_KosztyDodatkowe_Update";
            // TR marks the object as a trigger. With no matching station or metadata row, the
            // defaults (@runCzyCentrala 1, @runCzyWysylkaDwukierunkowa 1) keep the headquarters
            // rule inactive. Example of a block: the sales point has VSSP_CzyCentrala 0, the
            // metadata has two-way sending 0, non-deletable 0 and sending 1, the last activity was
            // yesterday, and KOD_Nazwa changed. Every condition holds, so the error is raised and
            // ROLLBACK TRAN also undoes rows written in earlier iterations.
            // @runCzyBylaZmianaIstotnychPol is never reset, so after one changed row, later rows
            // also count as changed.
            dso._Typ = DBStoredObjectTypes.TR;
            // The SQL writes each fetched row with its own UPDATE. That UPDATE's WHERE uses the
            // DELETED key when exactly one row was updated, and the fetched KOD_ID otherwise.
            // Because UPDATE(KOD_ID) is rejected for ordinary callers, both values are equal for
            // them, and a service caller changing a single row's key still finds the stored row
            // through DELETED. For ordinary callers, a log entry follows the UPDATE for every row,
            // whether or not any field changed. For a KOD_Nazwa of 'Transport', @strZapis is
            // 'Zmieniono [Transport] w tabeli [KOD_KosztyDodatkowe]', keyed by KOD_ID.
            dso._Text = @"
CREATE TRIGGER AutoTrigger_KOD_KosztyDodatkowe_Update
ON KOD_KosztyDodatkowe
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'KOD_KosztyDodatkowe'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'KOD_KosztyDodatkowe'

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
    IF UPDATE (KOD_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KOD_ID FROM INSERTED i WHERE i.KOD_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (KOD_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.KOD_ID FROM INSERTED i WHERE LEN(i.KOD_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.KOD_ID FROM INSERTED i WHERE i.KOD_CzyZaleznaOdTowaru IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy zależy od towaru ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KOD_ID FROM INSERTED i WHERE i.KOD_CzyDoliczacDoCenyTowaru IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy doliczać do ceny towaru ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KOD_ID FROM INSERTED i WHERE i.KOD_CzyFakturaVAT IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy wymagana faktura VAT ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KOD_ID FROM INSERTED i WHERE i.KOD_TerminPlatnosciDni IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Termin płatności dni do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KOD_ID FROM INSERTED i WHERE i.KOD_CzyZablokowany IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy zablokowany ? do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (KOD_WALIDStalej)
    BEGIN
        IF EXISTS(SELECT i.KOD_WALIDStalej FROM INSERTED i 
            WHERE KOD_WALIDStalej IS NOT NULL AND KOD_WALIDStalej NOT IN (SELECT WAL_ID FROM WAL_Waluty))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem WAL_Waluty.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (KOD_KONID)
    BEGIN
        IF EXISTS(SELECT i.KOD_KONID FROM INSERTED i 
            WHERE KOD_KONID IS NOT NULL AND KOD_KONID NOT IN (SELECT KON_ID FROM KON_Kontrahenci))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KON_Kontrahenci.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (KOD_ARTID)
    BEGIN
        IF EXISTS(SELECT i.KOD_ARTID FROM INSERTED i 
            WHERE KOD_ARTID IS NOT NULL AND KOD_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (KOD_FPLID)
    BEGIN
        IF EXISTS(SELECT i.KOD_FPLID FROM INSERTED i 
            WHERE KOD_FPLID IS NOT NULL AND KOD_FPLID NOT IN (SELECT FPL_ID FROM FPL_FormyPlatnosci))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem FPL_FormyPlatnosci.'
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
    WHERE TAM_TabelaNazwa = 'KOD_KosztyDodatkowe' 

END 

DECLARE 
    @KOD_ID int, 
    @KOD_Nazwa nvarchar(50), 
    @KOD_KwotaStala decimal(19, 6), 
    @KOD_WALIDStalej tinyint, 
    @KOD_CzyZaleznaOdTowaru bit, 
    @KOD_CzyDoliczacDoCenyTowaru bit, 
    @KOD_CzyFakturaVAT bit, 
    @KOD_KONID int, 
    @KOD_ARTID int, 
    @KOD_FPLID tinyint, 
    @KOD_TerminPlatnosciDni tinyint, 
    @KOD_CzyZablokowany bit 

DECLARE 
    @KOD_ID_old int, 
    @KOD_Nazwa_old nvarchar(50), 
    @KOD_KwotaStala_old decimal(19, 6), 
    @KOD_WALIDStalej_old tinyint, 
    @KOD_CzyZaleznaOdTowaru_old bit, 
    @KOD_CzyDoliczacDoCenyTowaru_old bit, 
    @KOD_CzyFakturaVAT_old bit, 
    @KOD_KONID_old int, 
    @KOD_ARTID_old int, 
    @KOD_FPLID_old tinyint, 
    @KOD_TerminPlatnosciDni_old tinyint, 
    @KOD_CzyZablokowany_old bit 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    KOD_ID, 
    KOD_Nazwa, 
    KOD_KwotaStala, 
    KOD_WALIDStalej, 
    KOD_CzyZaleznaOdTowaru, 
    KOD_CzyDoliczacDoCenyTowaru, 
    KOD_CzyFakturaVAT, 
    KOD_KONID, 
    KOD_ARTID, 
    KOD_FPLID, 
    KOD_TerminPlatnosciDni, 
    KOD_CzyZablokowany FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @KOD_ID, 
       @KOD_Nazwa, 
       @KOD_KwotaStala, 
       @KOD_WALIDStalej, 
       @KOD_CzyZaleznaOdTowaru, 
       @KOD_CzyDoliczacDoCenyTowaru, 
       @KOD_CzyFakturaVAT, 
       @KOD_KONID, 
       @KOD_ARTID, 
       @KOD_FPLID, 
       @KOD_TerminPlatnosciDni, 
       @KOD_CzyZablokowany 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @KOD_ID_old = KOD_ID , 
            @KOD_Nazwa_old = KOD_Nazwa , 
            @KOD_KwotaStala_old = KOD_KwotaStala , 
            @KOD_WALIDStalej_old = KOD_WALIDStalej , 
            @KOD_CzyZaleznaOdTowaru_old = KOD_CzyZaleznaOdTowaru , 
            @KOD_CzyDoliczacDoCenyTowaru_old = KOD_CzyDoliczacDoCenyTowaru , 
            @KOD_CzyFakturaVAT_old = KOD_CzyFakturaVAT , 
            @KOD_KONID_old = KOD_KONID , 
            @KOD_ARTID_old = KOD_ARTID , 
            @KOD_FPLID_old = KOD_FPLID , 
            @KOD_TerminPlatnosciDni_old = KOD_TerminPlatnosciDni , 
            @KOD_CzyZablokowany_old = KOD_CzyZablokowany  
        FROM KOD_KosztyDodatkowe
        WHERE KOD_ID = @KOD_ID

        if (
            @KOD_ID <> @KOD_ID_old or 
            @KOD_Nazwa <> @KOD_Nazwa_old or 
            (@KOD_KwotaStala <> @KOD_KwotaStala_old or (@KOD_KwotaStala is null and @KOD_KwotaStala_old is not null) or (@KOD_KwotaStala is not null and @KOD_KwotaStala_old is null)) or 
            (@KOD_WALIDStalej <> @KOD_WALIDStalej_old or (@KOD_WALIDStalej is null and @KOD_WALIDStalej_old is not null) or (@KOD_WALIDStalej is not null and @KOD_WALIDStalej_old is null)) or 
            @KOD_CzyZaleznaOdTowaru <> @KOD_CzyZaleznaOdTowaru_old or 
            @KOD_CzyDoliczacDoCenyTowaru <> @KOD_CzyDoliczacDoCenyTowaru_old or 
            @KOD_CzyFakturaVAT <> @KOD_CzyFakturaVAT_old or 
            (@KOD_KONID <> @KOD_KONID_old or (@KOD_KONID is null and @KOD_KONID_old is not null) or (@KOD_KONID is not null and @KOD_KONID_old is null)) or 
            (@KOD_ARTID <> @KOD_ARTID_old or (@KOD_ARTID is null and @KOD_ARTID_old is not null) or (@KOD_ARTID is not null and @KOD_ARTID_old is null)) or 
            (@KOD_FPLID <> @KOD_FPLID_old or (@KOD_FPLID is null and @KOD_FPLID_old is not null) or (@KOD_FPLID is not null and @KOD_FPLID_old is null)) or 
            @KOD_TerminPlatnosciDni <> @KOD_TerminPlatnosciDni_old or 
            @KOD_CzyZablokowany <> @KOD_CzyZablokowany_old 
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
    UPDATE KOD_KosztyDodatkowe with (ROWLOCK) SET 
       KOD_ID = @KOD_ID, 
       KOD_Nazwa = @KOD_Nazwa, 
       KOD_KwotaStala = @KOD_KwotaStala, 
       KOD_WALIDStalej = @KOD_WALIDStalej, 
       KOD_CzyZaleznaOdTowaru = @KOD_CzyZaleznaOdTowaru, 
       KOD_CzyDoliczacDoCenyTowaru = @KOD_CzyDoliczacDoCenyTowaru, 
       KOD_CzyFakturaVAT = @KOD_CzyFakturaVAT, 
       KOD_KONID = @KOD_KONID, 
       KOD_ARTID = @KOD_ARTID, 
       KOD_FPLID = @KOD_FPLID, 
       KOD_TerminPlatnosciDni = @KOD_TerminPlatnosciDni, 
       KOD_CzyZablokowany = @KOD_CzyZablokowany 
    WHERE KOD_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT KOD_ID FROM DELETED) ELSE @KOD_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @KOD_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @KOD_ID,
            @LOG_Tabela = 'KOD_KosztyDodatkowe',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'KOD_KosztyDodatkowe'

END
";

            // The cursor is LOCAL FAST_FORWARD, a single forward, read-only pass over INSERTED,
            // and the loop ends when @@FETCH_STATUS is non-zero. An UPDATE that matched no rows
            // and passed the checks still fires the trigger: the loop ends at once, nothing is
            // logged, and spTZM_ZapiszZmiane is still called with 'KOD_KosztyDodatkowe'. When the
            // headquarters rule fails inside the loop, RETURN leaves before CLOSE and DEALLOCATE,
            // and the LOCAL cursor is released when the trigger ends.
            return dso;
        }
    }
}
