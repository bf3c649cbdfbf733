/*
 * Builds the SQL Server trigger definitions for RXZ_RopXZab, RXP_RopXPos, RXL_RopXLok,
 * RXB_RopXRozXArt, ROZ_RodzajeZasobow, RNN_RezerwacjeNadrzedne and RMN_RaportyMakraNaglowki, one
 * class per trigger. Each class has a static CreateStoredObject that returns a new DBStoredObject
 * holding the trigger name, the TR type and the CREATE TRIGGER text. Nothing here touches the
 * database; the text is only handed back to the caller. The INSTEAD OF triggers share one pattern:
 * unless APP_NAME() is one of three service names they may reject the change, then they perform
 * the real insert or delete and call spTZM_ZapiszZmiane with the table name. The AFTER triggers
 * keep URE_UsunieteRekordy and KMR_KomunikacjaRekordy in step with deleted, inserted or updated
 * rows.
 */
using TortaDor;
namespace LorroVia
{
/// <summary>
/// INSTEAD OF INSERT trigger for RXZ_RopXZab: it validates the incoming rows, fixes an ID for each
/// one and inserts them one by one.
/// </summary>
public class AutoTrigger_RXZ_RopXZab_Insert {
/// <summary>
/// Each call allocates a new object and sets only literal values, so a caller that edits the result
/// does not change what later calls return.
/// </summary>
public static DBStoredObject CreateStoredObject() {
DBStoredObject dbObj = new DBStoredObject();
// _Name must match the trigger name in the CREATE TRIGGER statement of _Text, so a rename has to
// change both.
dbObj._Name = "AutoTrigger_RXZ_RopXZab_Insert";
dbObj._Typ	= DBStoredObjectTypes.TR;
// Checks run only when APP_NAME() is not ZALTARENSerwis, ZALTARENSerwisApp or SQLRemoting; those
// connections skip every check, including the central-only rule, and go straight to the insert
// loop. The order is: ID already in the table, null RXZ_ROPID, null RXZ_ZABID, RXZ_ROPID not in
// ROP_RodzajePobytu, RXZ_ZABID not in ZAB_Zabiegi. The first match raises severity 16, rolls back
// the whole transaction and returns, so no row of the statement is kept. The ID check looks only
// at rows already stored, not across rows of one statement.
dbObj._Text = @"
CREATE TRIGGER AutoTrigger_RXZ_RopXZab_Insert
ON RXZ_RopXZab
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RXZ_RopXZab'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RXZ_RopXZab'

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
    IF EXISTS (SELECT i.RXZ_ID FROM INSERTED i, RXZ_RopXZab x WHERE i.RXZ_ID = x.RXZ_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RXZ_ID FROM INSERTED i WHERE i.RXZ_ROPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola RXZ_ROPID.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RXZ_ID FROM INSERTED i WHERE i.RXZ_ZABID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola RXZ_ZABID.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.RXZ_ROPID FROM INSERTED i 
        WHERE RXZ_ROPID IS NOT NULL AND RXZ_ROPID NOT IN (SELECT ROP_ID FROM ROP_RodzajePobytu))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ROP_RodzajePobytu.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS(SELECT i.RXZ_ZABID FROM INSERTED i 
        WHERE RXZ_ZABID IS NOT NULL AND RXZ_ZABID NOT IN (SELECT ZAB_ID FROM ZAB_Zabiegi))
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZAB_Zabiegi.'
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
    WHERE TAM_TabelaNazwa = 'RXZ_RopXZab' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #RXZ_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, RXZ_ID FROM #RXZ_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'RXZ_RopXZab', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO RXZ_RopXZab with (ROWLOCK) (
       RXZ_ID, 
       RXZ_ROPID, 
       RXZ_ZABID, 
       RXZ_Ilosc ) 
    SELECT
       @ustalony_id, 
       RXZ_ROPID, 
       RXZ_ZABID, 
       RXZ_Ilosc 
    FROM #RXZ_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'RXZ_RopXZab'

END
";
// Once run, the trigger stores each accepted row under its own positive RXZ_ID or an ID from
// spPodajIDDlaTabeli. It calls spTZM_ZapiszZmiane once per statement, even when INSERTED was
// empty.
return dbObj;
}
}
/// <summary>
/// Fires after the rows are gone. URE rows use the full name 'RXZ_RopXZab', while KMR rows match on
/// the prefix 'RXZ'. Example: deleting IDs 5 and 7 when URE already lists 5 adds one URE row, for
/// 7, with URE_CzyWyslane 0, and removes the KMR entries for both.
/// </summary>
public class AutoTrigger_RXZ_RopXZab_Delete_Komunikacja {
public static DBStoredObject CreateStoredObject() {
DBStoredObject dbObj = new DBStoredObject();
dbObj._Name = "AutoTrigger_RXZ_RopXZab_Delete_Komunikacja";
dbObj._Typ	= DBStoredObjectTypes.TR;
// The KMR_KomunikacjaRekordy cleanup always runs. Only deleted IDs not already in
// URE_UsunieteRekordy are inserted.
dbObj._Text = @"
CREATE TRIGGER AutoTrigger_RXZ_RopXZab_Delete_Komunikacja 
    ON RXZ_RopXZab AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'RXZ_RopXZab', 
        RXZ_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'RXZ_RopXZab' and URE_TabelaID = RXZ_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'RXZ' AND KMR_TabelaID = RXZ_ID

END
";
return dbObj;
}
}
/// <summary>
/// INSTEAD OF DELETE trigger for RXP_RopXPos. After the central-only check it deletes by RXP_ID
/// itself. SQL Server does not fire an INSTEAD OF trigger again for a statement on the same table
/// issued inside it, so this inner DELETE is what removes the rows.
/// </summary>
public class AutoTrigger_RXP_RopXPos_Delete {
public static DBStoredObject CreateStoredObject() {
DBStoredObject dbObj = new DBStoredObject();
dbObj._Name = "AutoTrigger_RXP_RopXPos_Delete";
dbObj._Typ	= DBStoredObjectTypes.TR;
// The delete is rejected only when all of these hold: the workstation found by HOST_NAME() has
// VSSP_CzyCentrala 0; the TAM_TabeleMetadane row for RXP_RopXPos has two-way sending 0,
// not-deletable 0 and data sending 1; and the latest activity date is earlier than eleven months
// from now. Both the central flag and two-way sending start at 1, so a missing workstation or
// metadata row leaves the delete allowed. Example: a station that is not central, was active
// yesterday and has metadata 0/0/1 gets the error and a rollback.
dbObj._Text = @"
CREATE TRIGGER AutoTrigger_RXP_RopXPos_Delete
ON RXP_RopXPos
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RXP_RopXPos'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RXP_RopXPos'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime 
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
    WHERE TAM_TabelaNazwa = 'RXP_RopXPos' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM RXP_RopXPos WHERE RXP_ID IN (SELECT d.RXP_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'RXP_RopXPos'

END
";
return dbObj;
}
}
/// <summary>
/// AFTER UPDATE trigger that removes KMR_KomunikacjaRekordy entries named 'RXL' whose KMR_TabelaID
/// equals an updated RXL_ID. The match uses Inserted, the new values, so if an update changes
/// RXL_ID itself, the entry under the old ID is not matched.
/// </summary>
public class AutoTrigger_RXL_RopXLok_Update_Komunikacja {
public static DBStoredObject CreateStoredObject() {
DBStoredObject dbObj = new DBStoredObject();
dbObj._Name = "AutoTrigger_RXL_RopXLok_Update_Komunikacja";
dbObj._Typ	= DBStoredObjectTypes.TR;
dbObj._Text = @"
CREATE TRIGGER AutoTrigger_RXL_RopXLok_Update_Komunikacja 
    ON RXL_RopXLok AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'RXL' AND KMR_TabelaID = RXL_ID

END
";
return dbObj;
}
}
/// <summary>
/// Runs the same KMR_KomunikacjaRekordy cleanup as the update trigger, but for newly inserted
/// RXL_RopXLok rows, clearing any entry already keyed by an inserted RXL_ID.
/// </summary>
public class AutoTrigger_RXL_RopXLok_Insert_Komunikacja {
public static DBStoredObject CreateStoredObject() {
DBStoredObject dbObj = new DBStoredObject();
dbObj._Name = "AutoTrigger_RXL_RopXLok_Insert_Komunikacja";
dbObj._Typ	= DBStoredObjectTypes.TR;
dbObj._Text = @"CREATE TRIGGER AutoTrigger_RXL_RopXLok_Insert_Komunikacja 
    ON RXL_RopXLok AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'RXL' AND KMR_TabelaID = RXL_ID

END
";
return dbObj;
}
}
/// <summary>
/// The RXB_RopXRozXArt counterpart of the RXL update trigger: after an update it deletes KMR
/// entries named 'RXB' that match the new RXB_ID values.
/// </summary>
public class AutoTrigger_RXB_RopXRozXArt_Update_Komunikacja {
public static DBStoredObject CreateStoredObject() {
DBStoredObject dbObj = new DBStoredObject();
dbObj._Name = "AutoTrigger_RXB_RopXRozXArt_Update_Komunikacja";
dbObj._Typ	= DBStoredObjectTypes.TR;
dbObj._Text = @"
CREATE TRIGGER AutoTrigger_RXB_RopXRozXArt_Update_Komunikacja 
    ON RXB_RopXRozXArt AFTER UPDATE 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'RXB' AND KMR_TabelaID = RXB_ID

END
";
return dbObj;
}
}
/// <summary>
/// After an insert into RXB_RopXRozXArt it removes KMR entries named 'RXB' whose ID equals an
/// inserted RXB_ID.
/// </summary>
public class AutoTrigger_RXB_RopXRozXArt_Insert_Komunikacja {
public static DBStoredObject CreateStoredObject() {
DBStoredObject dbObj = new DBStoredObject();
dbObj._Name = "AutoTrigger_RXB_RopXRozXArt_Insert_Komunikacja";
dbObj._Typ	= DBStoredObjectTypes.TR;
dbObj._Text = @"CREATE TRIGGER AutoTrigger_RXB_RopXRozXArt_Insert_Komunikacja 
    ON RXB_RopXRozXArt AFTER INSERT 
AS
BEGIN

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN Inserted ON KMR_TabelaNazwa = 'RXB' AND KMR_TabelaID = RXB_ID

END
";
return dbObj;
}
}
/// <summary>
/// INSTEAD OF DELETE trigger for RXB_RopXRozXArt. It follows the RXP_RopXPos delete pattern: the
/// same central-only rule looks up the metadata row 'RXB_RopXRozXArt', then deletes by RXB_ID and
/// records the change.
/// </summary>
public class AutoTrigger_RXB_RopXRozXArt_Delete {
public static DBStoredObject CreateStoredObject() {
DBStoredObject dbObj = new DBStoredObject();
dbObj._Name = "AutoTrigger_RXB_RopXRozXArt_Delete";
dbObj._Typ	= DBStoredObjectTypes.TR;
// Both name variables in the text hold the same table name, so the error message shows
// 'RXB_RopXRozXArt' followed by the Polish text.
dbObj._Text = @"
CREATE TRIGGER AutoTrigger_RXB_RopXRozXArt_Delete
ON RXB_RopXRozXArt
INSTEAD OF DELETE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RXB_RopXRozXArt'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RXB_RopXRozXArt'

DECLARE @runOPRID int, @runSTAID int, @runCzyCentrala bit, @runCzyWysylkaDwukierunkowa bit, @runCzyBylaZmianaIstotnychPol bit, @runCzyTabelaNieusuwalna bit, @runCzyWysylacDane bit, @runDataAktywnosci smalldatetime 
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
    WHERE TAM_TabelaNazwa = 'RXB_RopXRozXArt' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1 and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 
DELETE FROM RXB_RopXRozXArt WHERE RXB_ID IN (SELECT d.RXB_ID FROM DELETED d)

exec dbo.spTZM_ZapiszZmiane 'RXB_RopXRozXArt'

END
";
return dbObj;
}
}
/// <summary>
/// Returns the AFTER DELETE trigger on ROZ_RodzajeZasobow. Only deleted IDs not already in
/// URE_UsunieteRekordy are inserted.
/// </summary>
public class AutoTrigger_ROZ_RodzajeZasobow_Delete_Komunikacja {
/// <summary>
/// URE rows here carry the full name 'ROZ_RodzajeZasobow', while KMR rows match on the prefix
/// 'ROZ'. Changing either literal changes which existing rows match. The KMR delete is outside the
/// IF, so with an empty DELETED it simply removes nothing.
/// </summary>
public static DBStoredObject CreateStoredObject() {
DBStoredObject dbObj = new DBStoredObject();
dbObj._Name = "AutoTrigger_ROZ_RodzajeZasobow_Delete_Komunikacja";
dbObj._Typ	= DBStoredObjectTypes.TR;
dbObj._Text = @"CREATE TRIGGER AutoTrigger_ROZ_RodzajeZasobow_Delete_Komunikacja 
    ON dbo.ROZ_RodzajeZasobow AFTER DELETE 
AS
BEGIN

IF EXISTS(SELECT 1 FROM DELETED)
    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'ROZ_RodzajeZasobow', 
        ROZ_ID, 
        0 
    FROM Deleted 
    WHERE NOT EXISTS(SELECT 1 FROM URE_UsunieteRekordy with (NOLOCK) WHERE URE_TabelaNazwa = 'ROZ_RodzajeZasobow' and URE_TabelaID = ROZ_ID)

    DELETE KMR_KomunikacjaRekordy with (ROWLOCK) 
    FROM KMR_KomunikacjaRekordy 
    JOIN DELETED ON KMR_TabelaNazwa = 'ROZ' AND KMR_TabelaID = ROZ_ID

END
";
return dbObj;
}
}
/// <summary>
/// AFTER DELETE trigger on RNN_RezerwacjeNadrzedne. Unlike the other delete triggers here, it does
/// not check for existing URE_UsunieteRekordy rows and does no KMR_KomunikacjaRekordy cleanup. Each
/// deleted row yields one URE row with URE_CzyWyslane 0.
/// </summary>
public class AutoTrigger_RNN_RezerwacjeNadrzedne_Delete_Komunikacja {
public static DBStoredObject CreateStoredObject() {
DBStoredObject dbObj = new DBStoredObject();
dbObj._Name = "AutoTrigger_RNN_RezerwacjeNadrzedne_Delete_Komunikacja";
dbObj._Typ	= DBStoredObjectTypes.TR;
dbObj._Text = @"CREATE TRIGGER AutoTrigger_RNN_RezerwacjeNadrzedne_Delete_Komunikacja 
    ON RNN_RezerwacjeNadrzedne AFTER DELETE 
AS
BEGIN

    INSERT INTO URE_UsunieteRekordy with (ROWLOCK) (
        URE_TabelaNazwa, 
        URE_TabelaID, 
        URE_CzyWyslane)
    SELECT 
        'RNN_RezerwacjeNadrzedne', 
        RNN_ID, 
        0 
    FROM Deleted 

END
";
return dbObj;
}
}
/// <summary>
/// INSTEAD OF INSERT trigger for RMN_RaportyMakraNaglowki. Outside the service applications it
/// rejects an ID that already exists, a null RMN_Nazwa, and a name with LEN below 1. LEN ignores
/// trailing spaces, so a name made only of spaces, such as '   ', has length 0 and is rejected.
/// </summary>
public class AutoTrigger_RMN_RaportyMakraNaglowki_Insert {
public static DBStoredObject CreateStoredObject() {
// The same central-only rule as the other INSTEAD OF triggers applies, using the metadata row
// 'RMN_RaportyMakraNaglowki'. If that row is missing, two-way sending keeps its starting value 1
// and the rule never blocks.
DBStoredObject dbObj = new DBStoredObject();
dbObj._Name = "AutoTrigger_RMN_RaportyMakraNaglowki_Insert";
dbObj._Typ	= DBStoredObjectTypes.TR;
// The rows are copied into #RMN_Dodane with ROW_NUMBER over no defined order, which gives each row
// a unique number from 1 to n; the cursor uses that number to select exactly one row at a time. A
// null, zero or negative RMN_ID is replaced by the output of spPodajIDDlaTabeli, and a positive
// one is kept. Example: rows with RMN_ID 0 and 15 are stored under a newly fixed ID and under 15.
// Only the listed columns are copied from the incoming row.
dbObj._Text = @"
CREATE TRIGGER AutoTrigger_RMN_RaportyMakraNaglowki_Insert
ON RMN_RaportyMakraNaglowki
INSTEAD OF INSERT
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'RMN_RaportyMakraNaglowki'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'RMN_RaportyMakraNaglowki'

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
    IF EXISTS (SELECT i.RMN_ID FROM INSERTED i, RMN_RaportyMakraNaglowki x WHERE i.RMN_ID = x.RMN_ID)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o takim samym ID jak ' + @NazwaTabeliMianownik + ' istniejący w bazie.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RMN_ID FROM INSERTED i WHERE i.RMN_Nazwa IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można dodać ' + @NazwaTabeliDopelniacz + ' o nieustalonej wartości pola Nazwa.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.RMN_ID FROM INSERTED i WHERE LEN(i.RMN_Nazwa) < 1)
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
    WHERE TAM_TabelaNazwa = 'RMN_RaportyMakraNaglowki' 

    if @runCzyCentrala = 0 and @runCzyWysylkaDwukierunkowa  = 0 and @runCzyTabelaNieusuwalna = 0 and @runCzyBylaZmianaIstotnychPol = 1 and @runCzyWysylacDane = 1  and @runDataAktywnosci < DATEADD(month,11, GETDATE())
    BEGIN 
        SET @Komunikat = @NazwaTabeliMianownik + ' można zmieniać tylko w centrali.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END 

END 

DECLARE @id BIGINT, @ustalony_id BIGINT, @nr_wiersza BIGINT 
SELECT ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) AS NrWiersza_Dodane, * INTO #RMN_Dodane FROM INSERTED 
DECLARE Dodane CURSOR LOCAL FAST_FORWARD FOR SELECT NrWiersza_Dodane, RMN_ID FROM #RMN_Dodane 
OPEN Dodane

WHILE 1=1
BEGIN
    FETCH NEXT FROM Dodane INTO @nr_wiersza, @id
    IF @@FETCH_STATUS <> 0
        BREAK

    SET @ustalony_id = NULL
    IF ISNULL(@id,0) <= 0
    BEGIN
        EXEC spPodajIDDlaTabeli 'RMN_RaportyMakraNaglowki', @ustalony_id OUTPUT 
    END
    ELSE
    BEGIN
        SET @ustalony_id = @id
    END

    INSERT INTO RMN_RaportyMakraNaglowki with (ROWLOCK) (
       RMN_ID, 
       RMN_Nazwa, 
       RMN_CzyNaDrukarke, 
       RMN_CzyNaMailaPDF, 
       RMN_CzyNaMailaXLS, 
       RMN_CzyPakowac, 
       RMN_MailDoWysylki, 
       RMN_MailDoWysylkiFK, 
       RMN_CzyCenyPrzyNaglowkachZestawow, 
       RMN_CzyKosztyPrzyNaglowkachZestawow, 
       RMN_CzyPelneDane, 
       RMN_CzyVATZgodnyZDF ) 
    SELECT
       @ustalony_id, 
       RMN_Nazwa, 
       RMN_CzyNaDrukarke, 
       RMN_CzyNaMailaPDF, 
       RMN_CzyNaMailaXLS, 
       RMN_CzyPakowac, 
       RMN_MailDoWysylki, 
       RMN_MailDoWysylkiFK, 
       RMN_CzyCenyPrzyNaglowkachZestawow, 
       RMN_CzyKosztyPrzyNaglowkachZestawow, 
       RMN_CzyPelneDane, 
       RMN_CzyVATZgodnyZDF 
    FROM #RMN_Dodane 
    WHERE NrWiersza_Dodane = @nr_wiersza

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN
        DECLARE @strObiekt NVARCHAR(100)
        set @strObiekt = ''
    END
END

CLOSE Dodane
DEALLOCATE Dodane

exec dbo.spTZM_ZapiszZmiane 'RMN_RaportyMakraNaglowki'

END
";
return dbObj;
}
}
}
