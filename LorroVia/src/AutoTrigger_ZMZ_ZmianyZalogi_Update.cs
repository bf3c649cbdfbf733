/*
 * Produces an INSTEAD OF UPDATE trigger for ZMZ_ZmianyZalogi as SQL text inside a DBStoredObject
 * typed DBStoredObjectTypes.TR. For ordinary clients the trigger rejects a key change and a NULL
 * ZMZ_Nazwa. It also rejects an empty name when ZMZ_Nazwa is in the SET list. It then reads
 * workstation and table metadata. A cursor over INSERTED compares each row with its stored
 * version, may refuse the change, writes the row and logs it. spTZM_ZapiszZmiane runs once after
 * the loop.
 */
using TortaDor;

namespace LorroVia
{
    /********************************************************************************
    ** Przeznaczenie:	Skrypt tablicy ZMZ_ZmianyZalogi             
    ** Tabela:        dbo.ZMZ_ZmianyZalogi                                                 
    ********************************************************************************/
    public class AutoTrigger_ZMZ_ZmianyZalogi_Update
    {
        /// <summary>
        /// Builds the INSTEAD OF UPDATE trigger for ZMZ_ZmianyZalogi. Connections whose APP_NAME()
        /// is 'ZALTARENSerwis', 'ZALTARENSerwisApp' or 'SQLRemoting' skip every check and the log
        /// entry, but their rows are still written and spTZM_ZapiszZmiane still runs.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject obj = new DBStoredObject();
            // Equals the trigger name in the CREATE TRIGGER statement of the text.
            obj._Name = "AutoTrigger_ZMZ_ZmianyZalogi_Update";
            obj._Typ = DBStoredObjectTypes.TR;
            // The cursor variables are tinyint, so keys passed to the UPDATE and to @LOG_Klucz
            // range from 0 to 255. LEN ignores trailing spaces, so a name made only of spaces
            // counts as empty and is refused. The workstation is the most recently active
            // STA_Stanowiska row whose STA_NazwaKomputera equals HOST_NAME(). If none matches,
            // @runCzyCentrala keeps its default of 1 and the central-only refusal cannot fire.
            // Once a changed row sets @runCzyBylaZmianaIstotnychPol, it stays set for every later
            // row in the statement. Renaming key 2 to Nocna logs 'Zmieniono [Nocna] w tabeli
            // [ZMZ_ZmianyZalogi]' with @LOG_Klucz 2.
            obj._Text = @"
CREATE TRIGGER AutoTrigger_ZMZ_ZmianyZalogi_Update
ON ZMZ_ZmianyZalogi
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZMZ_ZmianyZalogi'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZMZ_ZmianyZalogi'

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
    IF UPDATE (ZMZ_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZMZ_ID FROM INSERTED i WHERE i.ZMZ_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nazwa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ZMZ_Nazwa)
    BEGIN
        IF EXISTS (SELECT i.ZMZ_ID FROM INSERTED i WHERE LEN(i.ZMZ_Nazwa) < 1)
        BEGIN
            SET @Komunikat = 'Nie można wprowadzić pustej nazwy do tabeli ' + @NazwaTabeliMianownik + '.'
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
    WHERE TAM_TabelaNazwa = 'ZMZ_ZmianyZalogi' 

END 

DECLARE 
    @ZMZ_ID tinyint, 
    @ZMZ_Nazwa nvarchar(50) 

DECLARE 
    @ZMZ_ID_old tinyint, 
    @ZMZ_Nazwa_old nvarchar(50) 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    ZMZ_ID, 
    ZMZ_Nazwa FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @ZMZ_ID, 
       @ZMZ_Nazwa 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @ZMZ_ID_old = ZMZ_ID , 
            @ZMZ_Nazwa_old = ZMZ_Nazwa  
        FROM ZMZ_ZmianyZalogi
        WHERE ZMZ_ID = @ZMZ_ID

        if (
            @ZMZ_ID <> @ZMZ_ID_old or 
            @ZMZ_Nazwa <> @ZMZ_Nazwa_old 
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
    UPDATE ZMZ_ZmianyZalogi with (ROWLOCK) SET 
       ZMZ_ID = @ZMZ_ID, 
       ZMZ_Nazwa = @ZMZ_Nazwa 
    WHERE ZMZ_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT ZMZ_ID FROM DELETED) ELSE @ZMZ_ID END

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strZapis NVARCHAR(1000)
        SET @strZapis = 'Zmieniono [' + @ZMZ_Nazwa + '] w tabeli [' + @NazwaTabeliMianownik + ']' 
        EXEC dbo.spLOG_ZapiszAuto
            @LOG_OPRID = @runOPRID,
            @LOG_LOTID = 1,
            @LOG_LOPID = 1,
            @LOG_STAID = @runSTAID,
            @LOG_Klucz = @ZMZ_ID,
            @LOG_Tabela = 'ZMZ_ZmianyZalogi',
            @LOG_Zapis = @strZapis
    END
END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'ZMZ_ZmianyZalogi'

END
";
            // Only the definition is returned; the SQL is not run here.
            return obj;
        }
    }
}
