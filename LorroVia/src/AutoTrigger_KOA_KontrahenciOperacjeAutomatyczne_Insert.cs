/*
 * Builds and returns a descriptor holding a name, a type tag and the T-SQL text of an INSTEAD OF
 * INSERT trigger on KOA_KontrahenciOperacjeAutomatyczne. Inside the trigger, control runs in a
 * fixed order. Ordinary sessions first get batch-wide validation, then a lookup of the calling
 * workstation and of the table's metadata row. A cursor loop then writes the rows one at a time,
 * and a single change record is written at the end. The C# side keeps no state, and each call
 * fills a new object from constant strings.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Stateless holder whose only member is the static factory below, so nothing has to be created
    /// or disposed to use it.
    /// </summary>
    public class AutoTrigger_KOA_KontrahenciOperacjeAutomatyczne_Insert
    {
        /// <summary>
        /// Each call returns a new object, so separate callers never share the filled fields. The
        /// trigger text is a verbatim C# string: its line breaks pass into the script unchanged and
        /// SQL single quotes need no escaping, but a lone double quote typed into the SQL would end
        /// the string. The INSERT in the text lists its columns by name. A column added to the
        /// table is copied from the sent row only if it is added to both the column list and the
        /// SELECT list.
        /// </summary>
        public static DBStoredObject CreateStoredObject() {
        	DBStoredObject dbStoredObject = new DBStoredObject();
            // This name repeats the one in the CREATE TRIGGER statement below. Renaming one
            // without the other leaves the two strings out of step.
            dbStoredObject._Name = "AutoTrigger_KOA_KontrahenciOperacjeAutomatyczne_Insert";
            // In the text assigned next, the branch refusal depends on two lookups. The
            // workstation row is the most recently active STA_Stanowiska row whose computer name
            // equals HOST_NAME(), and a missing activity date counts as now. If no workstation
            // matches, @runCzyCentrala keeps its default 1. If no TAM_TabeleMetadane row names the
            // table, the two-way flag keeps its default 1. In either case the refusal cannot fire.
            // The date test passes for any activity earlier than eleven months from now, for
            // example an activity stamped today.
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // For sessions other than S4HSerwis, S4HSerwisApp and SQLRemoting, every check rejects
            // the whole batch if any single row fails. The checks are: KOA_ID not already stored;
            // KOA_Nr present, at least 1 and not used by an existing row; KOA_Nazwa non-null and
            // non-empty; KOA_SSGID, KOA_KOGID and KOA_DataStart present. The checks also require
            // each reference to exist when it is given: SSG, KOG, ART, and KAT for both KOA_KATID
            // and KOA_KATIDZrodlo. The changed-fields flag starts at 1, so any insert from a
            // branch workstation on a one-way, deletable, sent table is refused once, before the
            // loop. A NULL or non-positive KOA_ID gets a number from spPodajIDDlaTabeli. For
            // example, a row sent with KOA_ID = 0 is stored under the returned number. Each row is
            // matched back by its number in a numbered copy of INSERTED, so it is inserted once,
            // under its own ID. Because the trigger replaces the insert, this loop is the only
            // write. spTZM_ZapiszZmiane runs once at the end.
            dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_KOA_KontrahenciOperacjeAutomatyczne_Insert
ON KOA_KontrahenciOperacjeAutomatyczne
INSTEAD OF INSERT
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
set @runCzyBylaZmianaIstotnychPol  = 1
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF EXISTS (SELECT i.KOA_ID FROM INSERTED i, KOA_KontrahenciOperacjeAutomatyczne x WHERE i.KOA_ID = x.KOA_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KOA_ID FROM INSERTED i WHERE i.KOA_Nr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Numer.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KOA_ID FROM INSERTED i WHERE i.KOA_Nr< 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o niedodatnim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KOA_ID FROM INSERTED i, KOA_KontrahenciOperacjeAutomatyczne x WHERE i.KOA_Nr = x.KOA_Nr)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim numerze.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KOA_ID FROM INSERTED i WHERE i.KOA_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KOA_ID FROM INSERTED i WHERE LEN(i.KOA_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KOA_ID FROM INSERTED i WHERE i.KOA_SSGID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Grupa stanowisk sprzedaży.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KOA_ID FROM INSERTED i WHERE i.KOA_KOGID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Grupa kontrahentów.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KOA_ID FROM INSERTED i WHERE i.KOA_DataStart IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Rozpocznij od.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.KOA_SSGID FROM INSERTED i 
        WHERE KOA_SSGID IS NOT NULL AND KOA_SSGID NOT IN (SELECT SSG_ID FROM SSG_StanowiskaSprzedazyGrupy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSG_StanowiskaSprzedazyGrupy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.KOA_KOGID FROM INSERTED i 
        WHERE KOA_KOGID IS NOT NULL AND KOA_KOGID NOT IN (SELECT KOG_ID FROM KOG_KontrahenciGrupy))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KOG_KontrahenciGrupy.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.KOA_ARTID FROM INSERTED i 
        WHERE KOA_ARTID IS NOT NULL AND KOA_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.KOA_KATID FROM INSERTED i 
        WHERE KOA_KATID IS NOT NULL AND KOA_KATID NOT IN (SELECT KAT_ID FROM KAT_Kategorie))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KAT_Kategorie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.KOA_KATIDZrodlo FROM INSERTED i 
        WHERE KOA_KATIDZrodlo IS NOT NULL AND KOA_KATIDZrodlo NOT IN (SELECT KAT_ID FROM KAT_Kategorie))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem KAT_Kategorie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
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
    FROM dbo.TAM_TabeleMetadane 
    WHERE TAM_TabelaNazwa = 'KOA_KontrahenciOperacjeAutomatyczne' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #KOA_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, KOA_ID FROM #KOA_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'KOA_KontrahenciOperacjeAutomatyczne', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO KOA_KontrahenciOperacjeAutomatyczne with (ROWLOCK) (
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
       KOA_DataOstatniegoUruchomienia ) 
    SELECT
       @ustalony_id, 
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
       KOA_DataOstatniegoUruchomienia 
    FROM #KOA_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'KOA_KontrahenciOperacjeAutomatyczne'

END
";
			// Sessions named S4HSerwis, S4HSerwisApp or SQLRemoting skip every check and both
			// lookups and go straight to the copy loop. ROW_NUMBER over a constant order gives
			// arbitrary but distinct numbers. For example, two rows both sent with KOA_ID = 0
			// become rows 1 and 2; each calls spPodajIDDlaTabeli and is stored under its own
			// returned ID. KOA_Nr is tested for NULL separately from the < 1 test, because NULL <
			// 1 is unknown and would pass. Any refusal raises a severity-16 error and rolls back
			// the caller's transaction, so no row of the statement is kept.
			return dbStoredObject;
		}
    }
}
