/*
 * Builds the descriptor for an INSTEAD OF INSERT trigger on KRM_KierunkiRozchodowMagazynowych by
 * setting _Name, _Typ and the CREATE TRIGGER text; nothing runs against a database here. For
 * sessions whose APP_NAME() is none of three listed names, the trigger first validates the batch
 * and checks where the change may be made. It then inserts every row itself, logs each addition
 * through spLOG_ZapiszAuto, and finally calls spTZM_ZapiszZmiane for the table. Sessions with a
 * listed name skip validation and logging but still get the insert and the final call.
 */
using System.Linq;
using TortaDor;


namespace LorroVia
{
    /// <summary>
    /// Klasa do obslugi obiektu DBStoredObject
    /// </summary>
    public class AutoTrigger_KRM_KierunkiRozchodowMagazynowych_Insert
    {
        /// <summary>
        /// In the returned trigger, INSERTED is copied into #KRM_Dodane with a ROW_NUMBER so that a
        /// cursor can insert one row at a time with its own ID. For incoming KRM_ID values 0, NULL
        /// and 7, the first two each get an ID from spPodajIDDlaTabeli and 7 is kept. Only KRM_ID,
        /// KRM_Skrot, KRM_Nazwa and KRM_Opis are copied, and SQL Server does not fire this INSTEAD
        /// OF trigger again for the inner insert into its own table.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            var dbObj = new TortaDor.DBStoredObject();
            dbObj._Name = "AutoTrigger_KRM_KierunkiRozchodowMagazynowych_Insert";
            dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Validation stops at the first failure with RAISERROR severity 16, ROLLBACK and
            // RETURN. It checks in order for an incoming KRM_ID already in the table, a null or
            // empty KRM_Skrot, a KRM_Skrot already in the table, then a null or empty KRM_Nazwa.
            // The insert is also refused when the newest STA_Stanowiska row for HOST_NAME() is not
            // central, the TAM_TabeleMetadane flags show no two-way sending, a deletable table and
            // data sending, and the activity date lies before eleven months from now. With no
            // station row the date stays NULL, so that test is never true.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_KRM_KierunkiRozchodowMagazynowych_Insert
ON KRM_KierunkiRozchodowMagazynowych
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'KRM_KierunkiRozchodowMagazynowych'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'KRM_KierunkiRozchodowMagazynowych'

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
    IF EXISTS (SELECT i.KRM_ID FROM INSERTED i, KRM_KierunkiRozchodowMagazynowych x WHERE i.KRM_ID = x.KRM_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KRM_ID FROM INSERTED i WHERE i.KRM_Skrot IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Symbol.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KRM_ID from inserted i where len(i.KRM_Skrot) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustym skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KRM_ID FROM INSERTED i, KRM_KierunkiRozchodowMagazynowych x WHERE i.KRM_Skrot = x.KRM_Skrot)
    BEGIN
        SET @Komunikat = 'Istnieje juz ' + @NazwaTabeliMianownik + ' o takim skrócie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KRM_ID FROM INSERTED i WHERE i.KRM_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.KRM_ID FROM INSERTED i WHERE LEN(i.KRM_Nazwa) < 1)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o pustej nazwie.'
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
    WHERE TAM_TabelaNazwa = 'KRM_KierunkiRozchodowMagazynowych' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #KRM_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, KRM_ID FROM #KRM_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'KRM_KierunkiRozchodowMagazynowych', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO KRM_KierunkiRozchodowMagazynowych with (ROWLOCK) (
       KRM_ID, 
       KRM_Skrot, 
       KRM_Nazwa, 
       KRM_Opis ) 
    SELECT
       @ustalony_id, 
       KRM_Skrot, 
       KRM_Nazwa, 
       KRM_Opis 
    FROM #KRM_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
        SELECT
            @strObiekt = KRM_Nazwa
        FROM #KRM_Dodane 
        WHERE NrWiersza_Dodane = @nr_wiersza

        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Dodano [' +  @strObiekt + '] w tabeli [' + @NazwaTabeliMianownik + ']'
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 2,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ustalony_id,
            @LOG_Tabela = 'KRM_KierunkiRozchodowMagazynowych',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'KRM_KierunkiRozchodowMagazynowych'

END
";
            // The returned descriptor carries only these three fields. SET NOCOUNT ON inside the
            // text keeps the trigger's own row counts from reaching the client that issued the
            // insert.
            return dbObj;
        }

    }
}
