using TortaDor;
namespace LorroVia
{
    /// <summary>
    /// Builds the INSTEAD OF INSERT trigger for IXU_IspXUdh. Because it replaces the insert, the
    /// row reaches the table only through the INSERT inside the trigger text.
    /// </summary>
    public class AutoTrigger_IXU_IspXUdh_Insert
    {
        /// <summary>
        /// Returns a new object with name, type Trigger and the CREATE TRIGGER script. Nothing is
        /// executed against a database here.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();
            dbObj._Name = "AutoTrigger_IXU_IspXUdh_Insert";
            dbObj._Typ = DBStoredObjectTypes.TR;
            // Sessions whose APP_NAME() is ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting skip
            // every check and go straight to the copy loop. The checks run in order: duplicate ID,
            // null ISP, null UDH, null external index, then missing parent rows, then the
            // headquarters rule. The first failure raises severity 16, rolls back the whole
            // statement and returns. The headquarters rule blocks only when all of these hold: the
            // workstation is not at headquarters, the table is one-way, the table is deletable, it
            // sends data, and the activity date is before now plus 11 months. If no STA row
            // matches HOST_NAME(), the defaults keep @runCzyCentrala = 1 and the insert is
            // allowed. The cursor handles rows one at a time. An ID that is null or <= 0 gets a
            // new value from spPodajIDDlaTabeli, and a positive ID is kept. Each row is matched
            // back by its number in a numbered copy of INSERTED, so it is inserted once, under its
            // own ID. spTZM_ZapiszZmiane runs once per statement, after the loop.
            dbObj._Text = @"
CREATE TRIGGER AutoTrigger_IXU_IspXUdh_Insert
ON IXU_IspXUdh
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'IXU_IspXUdh'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'IXU_IspXUdh'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa  bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime
set @runCzyCentrala = 1
set @runCzyWysylkaDwukierunkowa  = 1
set @runCzyBylaZmianaIstotnychPol  = 1
set @runCzyTabelaNieusuwalna  = 0
set @runCzyWysylacDane  = 1
DECLARE @AppName NVARCHAR(50) 
SET @AppName = APP_NAME() 
IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting') 
BEGIN 
    SET @AppName = @AppName 
    IF EXISTS (SELECT i.IXU_ID FROM INSERTED i, IXU_IspXUdh x WHERE i.IXU_ID = x.IXU_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.IXU_ID FROM INSERTED i WHERE i.IXU_ISPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Internetowy system rezerwacji.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.IXU_ID FROM INSERTED i WHERE i.IXU_UDHID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Usługa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.IXU_ID FROM INSERTED i WHERE i.IXU_IndeksZewnetrzny IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Indeks w zewnętrznym systemie internetowym.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.IXU_ISPID FROM INSERTED i 
        WHERE IXU_ISPID IS NOT NULL AND IXU_ISPID NOT IN (SELECT ISP_ID FROM ISP_InternetoweSystemyRezerwacjiPolaczenia))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ISP_InternetoweSystemyRezerwacjiPolaczenia.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.IXU_UDHID FROM INSERTED i 
        WHERE IXU_UDHID IS NOT NULL AND IXU_UDHID NOT IN (SELECT UDH_ID FROM UDH_UslugiDodatkoweHotel))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem UDH_UslugiDodatkoweHotel.'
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
    WHERE TAM_TabelaNazwa = 'IXU_IspXUdh' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #IXU_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, IXU_ID FROM #IXU_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'IXU_IspXUdh', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO IXU_IspXUdh with (ROWLOCK) (
       IXU_ID, 
       IXU_ISPID, 
       IXU_UDHID, 
       IXU_IndeksZewnetrzny ) 
    SELECT
       @ustalony_id, 
       IXU_ISPID, 
       IXU_UDHID, 
       IXU_IndeksZewnetrzny 
    FROM #IXU_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'IXU_IspXUdh'

END
";
            return dbObj;
        }
    }
}
