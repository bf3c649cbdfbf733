/*
 * Builds the definition of an INSTEAD OF UPDATE trigger on KOA_KontrahenciOperacjeAutomatyczne as
 * name, type and script text, and returns it without running anything. Unless the session's
 * APP_NAME() is one of the three service names, the script first rejects the whole statement on a
 * changed key, missing required fields, a non-positive or duplicate number, an empty name, or a
 * reference to a missing row. It then reads the station and table settings. A cursor then handles
 * each new row: it compares the row with the stored one, blocks significant changes at branch
 * stations, writes the row and logs it. One spTZM_ZapiszZmiane call closes the batch.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Automatyczny StoredProcedure
    /// AutoTrigger_KOA_KontrahenciOperacjeAutomatyczne_Update
    /// </summary>
    public class AutoTrigger_KOA_KontrahenciOperacjeAutomatyczne_Update
    {
        /// <summary>
        /// Definiuje DBStoredObject
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
			// Builds the INSTEAD OF UPDATE trigger for KOA_KontrahenciOperacjeAutomatyczne.
			// Because it replaces the update, the rows change only through the per-row UPDATE
			// inside the cursor loop. Any check that returns early leaves the table untouched and
			// rolls back the whole statement.
			var result = new DBStoredObject();
			// The name must match the CREATE TRIGGER name in the script text, since both identify
			// the same database object.
			result._Name = "AutoTrigger_KOA_KontrahenciOperacjeAutomatyczne_Update";
			// The type is StoredProcedure even though the text creates a trigger. Every trigger in
			// these files is registered the same way.
			result._Typ = DBStoredObjectTypes.TR;
			// Each checked column has its own block that exits on the first failure, so later
			// blocks never see bad input. If no STA_Stanowiska row matches HOST_NAME(),
			// @runCzyCentrala keeps its default of 1 and the branch-only block cannot fire. Inside
			// the loop, @runCzyBylaZmianaIstotnychPol is set but never reset, so once one row
			// differs, every later row also counts as changed. Nullable columns pair <> with IS
			// NULL tests because <> on a NULL yields unknown, not true. When DELETED holds exactly
			// one row, the UPDATE targets that row's old KOA_ID instead of the fetched one.
			result._Text =  @"
CREATE TRIGGER AutoTrigger_KOA_KontrahenciOperacjeAutomatyczne_Update
ON KOA_KontrahenciOperacjeAutomatyczne
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'KOA_KontrahenciOperacjeAutomatyczne'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'KOA_KontrahenciOperacjeAutomatyczne'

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
    IF UPDATE (KOA_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KOA_ID FROM INSERTED i WHERE i.KOA_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Numer do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (KOA_Nr)
    BEGIN
        IF EXISTS (SELECT i.KOA_ID FROM INSERTED i WHERE i.KOA_Nr<1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić niedodatniego numeru do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        IF EXISTS (SELECT i.KOA_ID FROM INSERTED i, KOA_KontrahenciOperacjeAutomatyczne x WHERE i.KOA_Nr = x.KOA_Nr and i.KOA_ID <> x.KOA_ID)
        BEGIN
            SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF EXISTS (SELECT i.KOA_ID FROM INSERTED i WHERE i.KOA_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (KOA_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.KOA_ID FROM INSERTED i WHERE LEN(i.KOA_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

    END

    IF EXISTS (SELECT i.KOA_ID FROM INSERTED i WHERE i.KOA_SSGID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Grupa stanowisk sprzedaży do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KOA_ID FROM INSERTED i WHERE i.KOA_KOGID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Grupa kontrahentów do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KOA_ID FROM INSERTED i WHERE i.KOA_DataStart IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Rozpocznij od do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KOA_ID FROM INSERTED i WHERE i.KOA_InterwalMiesiecy IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Interwał miesięcy do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KOA_ID FROM INSERTED i WHERE i.KOA_InterwalDni IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Interwał dni do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KOA_ID FROM INSERTED i WHERE i.KOA_CzyZablokowany IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Czy zablokowany do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (KOA_SSGID)
    BEGIN
        IF EXISTS(SELECT i.KOA_SSGID FROM INSERTED i 
            WHERE KOA_SSGID IS NOT NULL AND KOA_SSGID NOT IN (SELECT SSG_ID FROM SSG_StanowiskaSprzedazyGrupy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSG_StanowiskaSprzedazyGrupy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (KOA_KOGID)
    BEGIN
        IF EXISTS(SELECT i.KOA_KOGID FROM INSERTED i 
            WHERE KOA_KOGID IS NOT NULL AND KOA_KOGID NOT IN (SELECT KOG_ID FROM KOG_KontrahenciGrupy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KOG_KontrahenciGrupy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (KOA_ARTID)
    BEGIN
        IF EXISTS(SELECT i.KOA_ARTID FROM INSERTED i 
            WHERE KOA_ARTID IS NOT NULL AND KOA_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (KOA_KATID)
    BEGIN
        IF EXISTS(SELECT i.KOA_KATID FROM INSERTED i 
            WHERE KOA_KATID IS NOT NULL AND KOA_KATID NOT IN (SELECT KAT_ID FROM KAT_Kategorie))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KAT_Kategorie.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (KOA_KATIDZrodlo)
    BEGIN
        IF EXISTS(SELECT i.KOA_KATIDZrodlo FROM INSERTED i 
            WHERE KOA_KATIDZrodlo IS NOT NULL AND KOA_KATIDZrodlo NOT IN (SELECT KAT_ID FROM KAT_Kategorie))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KAT_Kategorie.'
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
    WHERE TAM_TabelaNazwa = 'KOA_KontrahenciOperacjeAutomatyczne' 

END 

DECLARE 
    @KOA_ID int, 
    @KOA_Nr int, 
    @KOA_Nazwa nvarchar(50), 
    @KOA_SSGID smallint, 
    @KOA_KOGID int, 
    @KOA_DataStart smalldatetime, 
    @KOA_InterwalMiesiecy smallint, 
    @KOA_InterwalDni smallint, 
    @KOA_KwotaDodawana decimal(9, 2), 
    @KOA_KwotaUstawiana decimal(9, 2), 
    @KOA_KosztujePunkty int, 
    @KOA_ARTID int, 
    @KOA_KATID int, 
    @KOA_KATIDZrodlo int, 
    @KOA_CzyZablokowany bit, 
    @KOA_DataOstatniegoUruchomienia smalldatetime 

DECLARE 
    @KOA_ID_old int, 
    @KOA_Nr_old int, 
    @KOA_Nazwa_old nvarchar(50), 
    @KOA_SSGID_old smallint, 
    @KOA_KOGID_old int, 
    @KOA_DataStart_old smalldatetime, 
    @KOA_InterwalMiesiecy_old smallint, 
    @KOA_InterwalDni_old smallint, 
    @KOA_KwotaDodawana_old decimal(9, 2), 
    @KOA_KwotaUstawiana_old decimal(9, 2), 
    @KOA_KosztujePunkty_old int, 
    @KOA_ARTID_old int, 
    @KOA_KATID_old int, 
    @KOA_KATIDZrodlo_old int, 
    @KOA_CzyZablokowany_old bit, 
    @KOA_DataOstatniegoUruchomienia_old smalldatetime 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    KOA_ID, 
    KOA_Nr, 
    KOA_Nazwa, 
    KOA_SSGID, 
    KOA_KOGID, 
    KOA_DataStart, 
    KOA_InterwalMiesiecy, 
    KOA_InterwalDni, 
    KOA_KwotaDodawana, 
    KOA_KwotaUstawiana, 
    KOA_KosztujePunkty, 
    KOA_ARTID, 
    KOA_KATID, 
    KOA_KATIDZrodlo, 
    KOA_CzyZablokowany, 
    KOA_DataOstatniegoUruchomienia FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @KOA_ID, 
       @KOA_Nr, 
       @KOA_Nazwa, 
       @KOA_SSGID, 
       @KOA_KOGID, 
       @KOA_DataStart, 
       @KOA_InterwalMiesiecy, 
       @KOA_InterwalDni, 
       @KOA_KwotaDodawana, 
       @KOA_KwotaUstawiana, 
       @KOA_KosztujePunkty, 
       @KOA_ARTID, 
       @KOA_KATID, 
       @KOA_KATIDZrodlo, 
       @KOA_CzyZablokowany, 
       @KOA_DataOstatniegoUruchomienia 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @KOA_ID_old = KOA_ID , 
            @KOA_Nr_old = KOA_Nr , 
            @KOA_Nazwa_old = KOA_Nazwa , 
            @KOA_SSGID_old = KOA_SSGID , 
            @KOA_KOGID_old = KOA_KOGID , 
            @KOA_DataStart_old = KOA_DataStart , 
            @KOA_InterwalMiesiecy_old = KOA_InterwalMiesiecy , 
            @KOA_InterwalDni_old = KOA_InterwalDni , 
            @KOA_KwotaDodawana_old = KOA_KwotaDodawana , 
            @KOA_KwotaUstawiana_old = KOA_KwotaUstawiana , 
            @KOA_KosztujePunkty_old = KOA_KosztujePunkty , 
            @KOA_ARTID_old = KOA_ARTID , 
            @KOA_KATID_old = KOA_KATID , 
            @KOA_KATIDZrodlo_old = KOA_KATIDZrodlo , 
            @KOA_CzyZablokowany_old = KOA_CzyZablokowany , 
            @KOA_DataOstatniegoUruchomienia_old = KOA_DataOstatniegoUruchomienia  
        FROM KOA_KontrahenciOperacjeAutomatyczne
        WHERE KOA_ID = @KOA_ID

        if (
            @KOA_ID <> @KOA_ID_old or 
            @KOA_Nr <> @KOA_Nr_old or 
            @KOA_Nazwa <> @KOA_Nazwa_old or 
            @KOA_SSGID <> @KOA_SSGID_old or 
            @KOA_KOGID <> @KOA_KOGID_old or 
            @KOA_DataStart <> @KOA_DataStart_old or 
            @KOA_InterwalMiesiecy <> @KOA_InterwalMiesiecy_old or 
            @KOA_InterwalDni <> @KOA_InterwalDni_old or 
            (@KOA_KwotaDodawana <> @KOA_KwotaDodawana_old or (@KOA_KwotaDodawana is null and @KOA_KwotaDodawana_old is not null) or (@KOA_KwotaDodawana is not null and @KOA_KwotaDodawana_old is null)) or 
            (@KOA_KwotaUstawiana <> @KOA_KwotaUstawiana_old or (@KOA_KwotaUstawiana is null and @KOA_KwotaUstawiana_old is not null) or (@KOA_KwotaUstawiana is not null and @KOA_KwotaUstawiana_old is null)) or 
            (@KOA_KosztujePunkty <> @KOA_KosztujePunkty_old or (@KOA_KosztujePunkty is null and @KOA_KosztujePunkty_old is not null) or (@KOA_KosztujePunkty is not null and @KOA_KosztujePunkty_old is null)) or 
            (@KOA_ARTID <> @KOA_ARTID_old or (@KOA_ARTID is null and @KOA_ARTID_old is not null) or (@KOA_ARTID is not null and @KOA_ARTID_old is null)) or 
            (@KOA_KATID <> @KOA_KATID_old or (@KOA_KATID is null and @KOA_KATID_old is not null) or (@KOA_KATID is not null and @KOA_KATID_old is null)) or 
            (@KOA_KATIDZrodlo <> @KOA_KATIDZrodlo_old or (@KOA_KATIDZrodlo is null and @KOA_KATIDZrodlo_old is not null) or (@KOA_KATIDZrodlo is not null and @KOA_KATIDZrodlo_old is null)) or 
            @KOA_CzyZablokowany <> @KOA_CzyZablokowany_old or 
            (@KOA_DataOstatniegoUruchomienia <> @KOA_DataOstatniegoUruchomienia_old or (@KOA_DataOstatniegoUruchomienia is null and @KOA_DataOstatniegoUruchomienia_old is not null) or (@KOA_DataOstatniegoUruchomienia is not null and @KOA_DataOstatniegoUruchomienia_old is null)) 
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
    UPDATE KOA_KontrahenciOperacjeAutomatyczne with (ROWLOCK) SET 
       KOA_ID = @KOA_ID, 
       KOA_Nr = @KOA_Nr, 
       KOA_Nazwa = @KOA_Nazwa, 
       KOA_SSGID = @KOA_SSGID, 
       KOA_KOGID = @KOA_KOGID, 
       KOA_DataStart = @KOA_DataStart, 
       KOA_InterwalMiesiecy = @KOA_InterwalMiesiecy, 
       KOA_InterwalDni = @KOA_InterwalDni, 
       KOA_KwotaDodawana = @KOA_KwotaDodawana, 
       KOA_KwotaUstawiana = @KOA_KwotaUstawiana, 
       KOA_KosztujePunkty = @KOA_KosztujePunkty, 
       KOA_ARTID = @KOA_ARTID, 
       KOA_KATID = @KOA_KATID, 
       KOA_KATIDZrodlo = @KOA_KATIDZrodlo, 
       KOA_CzyZablokowany = @KOA_CzyZablokowany, 
       KOA_DataOstatniegoUruchomienia = @KOA_DataOstatniegoUruchomienia 
    WHERE KOA_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT KOA_ID FROM DELETED) ELSE @KOA_ID END

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @KOA_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @KOA_ID,
            @LOG_Tabela = 'KOA_KontrahenciOperacjeAutomatyczne',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'KOA_KontrahenciOperacjeAutomatyczne'

END
";
			// Returning the object only hands over the name, type and script; creating the trigger
			// in a database depends on whatever consumes this DBStoredObject.
			return result;
		}
    }
}
