/*
 * Builds a descriptor holding the name, type and text of a SQL Server INSTEAD OF UPDATE trigger on
 * ZGW_ZywienieGrupyZywienioweWycena; the C# method only fills three fields. The SQL first runs
 * set-based checks over INSERTED and looks up the current workstation by HOST_NAME and the table's
 * row in TAM_TabeleMetadane, keeping the results in @run variables. A cursor over INSERTED then
 * compares each new row with the stored one, applies the head-office rule and writes the row.
 * After the loop dbo.spTZM_ZapiszZmiane is called once with the table name, and no per-row log
 * entry is written.
 */
using System.Data.SqlClient;

namespace LorroVia
{
	/// <summary>
	/// Wraps the SQL Server INSTEAD OF UPDATE trigger for ZGW_ZywienieGrupyZywienioweWycena as a
	/// stored object the installer can create.
	/// </summary>
	public class AutoTrigger_ZGW_ZywienieGrupyZywienioweWycena_Update
	{
        /// <summary>
        /// Builds a new descriptor on each call, so callers never share state between installs.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // In the trigger text ZGW_ZGZID must be non-NULL in every new row, checked even when
            // the column is not in the SET list, and must exist in ZGZ_ZywienieGrupyZywieniowe
            // when it is named there. ZGW_POSID1, ZGW_POSID2, ZGW_POSID3 and ZGW_ARTID may be
            // NULL, but when named in the SET list they must point at existing POS_Posilki or
            // ART_Artykuly rows. ZGW_Wspolczynnik and ZGW_Cena have no checks. IF UPDATE(column)
            // is true for any column named in SET, so even SET ZGW_ID = ZGW_ID is refused.
            TortaDor.DBStoredObject SO = new TortaDor.DBStoredObject();
            // The @run defaults (head office 1, bidirectional 1, changed 0) make the branch rule
            // pass, and each TOP 1 lookup assigns nothing when no row matches, so an unknown host
            // name or a missing metadata row keeps them. A NULL activity date becomes GETDATE(),
            // which is before now plus eleven months, so such a workstation still meets the date
            // test. In the loop the old values are read from the table itself, which still holds
            // them, by the new ID, which equals the old one since key changes are refused on that
            // path.
            SO._Name = "AutoTrigger_ZGW_ZywienieGrupyZywienioweWycena_Update";
            // @runCzyBylaZmianaIstotnychPol is set inside the loop but never cleared, so once one
            // row differs every later row is treated as changed. The write's WHERE picks DELETED's
            // ID when exactly one row was updated and the row's own ID otherwise; for a single-row
            // service update from ID 3 to 4 it matches row 3 and stores 4. With an empty INSERTED
            // the first FETCH ends the loop and only the closing call runs. The cursor is LOCAL,
            // so a RETURN inside the loop leaves it to be freed when the trigger ends.
            SO._Typ = TortaDor.DBStoredObjectTypes.TR;
            // Because the trigger is INSTEAD OF UPDATE, the original UPDATE never reaches the
            // table. The cursor loop's own UPDATE is the only write, so removing it silently
            // discards every change. Connections named ZALTARENSerwis, ZALTARENSerwisApp or
            // SQLRemoting skip all checks but still get that write. Any rule failure rolls back
            // the whole statement, not just the offending row. The branch check only blocks when
            // the workstation is not head office, the table is not bidirectional, not undeletable,
            // is sent, and a column really changed. A change to or from NULL also counts as a
            // change.
            SO._Text = @"
CREATE TRIGGER AutoTrigger_ZGW_ZywienieGrupyZywienioweWycena_Update
ON ZGW_ZywienieGrupyZywienioweWycena
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'ZGW_ZywienieGrupyZywienioweWycena'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'ZGW_ZywienieGrupyZywienioweWycena'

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
    IF UPDATE (ZGW_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.ZGW_ID FROM INSERTED i WHERE i.ZGW_ZGZID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <H> Grupa żywionych do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (ZGW_ZGZID)
    BEGIN
        IF EXISTS(SELECT i.ZGW_ZGZID FROM INSERTED i 
            WHERE ZGW_ZGZID IS NOT NULL AND ZGW_ZGZID NOT IN (SELECT ZGZ_ID FROM ZGZ_ZywienieGrupyZywieniowe))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ZGZ_ZywienieGrupyZywieniowe.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ZGW_POSID1)
    BEGIN
        IF EXISTS(SELECT i.ZGW_POSID1 FROM INSERTED i 
            WHERE ZGW_POSID1 IS NOT NULL AND ZGW_POSID1 NOT IN (SELECT POS_ID FROM POS_Posilki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem POS_Posilki.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ZGW_POSID2)
    BEGIN
        IF EXISTS(SELECT i.ZGW_POSID2 FROM INSERTED i 
            WHERE ZGW_POSID2 IS NOT NULL AND ZGW_POSID2 NOT IN (SELECT POS_ID FROM POS_Posilki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem POS_Posilki.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ZGW_POSID3)
    BEGIN
        IF EXISTS(SELECT i.ZGW_POSID3 FROM INSERTED i 
            WHERE ZGW_POSID3 IS NOT NULL AND ZGW_POSID3 NOT IN (SELECT POS_ID FROM POS_Posilki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem POS_Posilki.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (ZGW_ARTID)
    BEGIN
        IF EXISTS(SELECT i.ZGW_ARTID FROM INSERTED i 
            WHERE ZGW_ARTID IS NOT NULL AND ZGW_ARTID NOT IN (SELECT ART_ID FROM ART_Artykuly))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ART_Artykuly.'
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
    WHERE TAM_TabelaNazwa = 'ZGW_ZywienieGrupyZywienioweWycena' 

END 

DECLARE 
    @ZGW_ID int, 
    @ZGW_ZGZID int, 
    @ZGW_POSID1 tinyint, 
    @ZGW_POSID2 tinyint, 
    @ZGW_POSID3 tinyint, 
    @ZGW_Wspolczynnik decimal(9, 4), 
    @ZGW_Cena decimal(9, 2), 
    @ZGW_ARTID int 

DECLARE 
    @ZGW_ID_old int, 
    @ZGW_ZGZID_old int, 
    @ZGW_POSID1_old tinyint, 
    @ZGW_POSID2_old tinyint, 
    @ZGW_POSID3_old tinyint, 
    @ZGW_Wspolczynnik_old decimal(9, 4), 
    @ZGW_Cena_old decimal(9, 2), 
    @ZGW_ARTID_old int 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    ZGW_ID, 
    ZGW_ZGZID, 
    ZGW_POSID1, 
    ZGW_POSID2, 
    ZGW_POSID3, 
    ZGW_Wspolczynnik, 
    ZGW_Cena, 
    ZGW_ARTID FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @ZGW_ID, 
       @ZGW_ZGZID, 
       @ZGW_POSID1, 
       @ZGW_POSID2, 
       @ZGW_POSID3, 
       @ZGW_Wspolczynnik, 
       @ZGW_Cena, 
       @ZGW_ARTID 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @ZGW_ID_old = ZGW_ID , 
            @ZGW_ZGZID_old = ZGW_ZGZID , 
            @ZGW_POSID1_old = ZGW_POSID1 , 
            @ZGW_POSID2_old = ZGW_POSID2 , 
            @ZGW_POSID3_old = ZGW_POSID3 , 
            @ZGW_Wspolczynnik_old = ZGW_Wspolczynnik , 
            @ZGW_Cena_old = ZGW_Cena , 
            @ZGW_ARTID_old = ZGW_ARTID  
        FROM ZGW_ZywienieGrupyZywienioweWycena
        WHERE ZGW_ID = @ZGW_ID

        if (
            @ZGW_ID <> @ZGW_ID_old or 
            @ZGW_ZGZID <> @ZGW_ZGZID_old or 
            (@ZGW_POSID1 <> @ZGW_POSID1_old or (@ZGW_POSID1 is null and @ZGW_POSID1_old is not null) or (@ZGW_POSID1 is not null and @ZGW_POSID1_old is null)) or 
            (@ZGW_POSID2 <> @ZGW_POSID2_old or (@ZGW_POSID2 is null and @ZGW_POSID2_old is not null) or (@ZGW_POSID2 is not null and @ZGW_POSID2_old is null)) or 
            (@ZGW_POSID3 <> @ZGW_POSID3_old or (@ZGW_POSID3 is null and @ZGW_POSID3_old is not null) or (@ZGW_POSID3 is not null and @ZGW_POSID3_old is null)) or 
            (@ZGW_Wspolczynnik <> @ZGW_Wspolczynnik_old or (@ZGW_Wspolczynnik is null and @ZGW_Wspolczynnik_old is not null) or (@ZGW_Wspolczynnik is not null and @ZGW_Wspolczynnik_old is null)) or 
            (@ZGW_Cena <> @ZGW_Cena_old or (@ZGW_Cena is null and @ZGW_Cena_old is not null) or (@ZGW_Cena is not null and @ZGW_Cena_old is null)) or 
            (@ZGW_ARTID <> @ZGW_ARTID_old or (@ZGW_ARTID is null and @ZGW_ARTID_old is not null) or (@ZGW_ARTID is not null and @ZGW_ARTID_old is null)) 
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
    UPDATE ZGW_ZywienieGrupyZywienioweWycena with (ROWLOCK) SET 
       ZGW_ID = @ZGW_ID, 
       ZGW_ZGZID = @ZGW_ZGZID, 
       ZGW_POSID1 = @ZGW_POSID1, 
       ZGW_POSID2 = @ZGW_POSID2, 
       ZGW_POSID3 = @ZGW_POSID3, 
       ZGW_Wspolczynnik = @ZGW_Wspolczynnik, 
       ZGW_Cena = @ZGW_Cena, 
       ZGW_ARTID = @ZGW_ARTID 
    WHERE ZGW_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT ZGW_ID FROM DELETED) ELSE @ZGW_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'ZGW_ZywienieGrupyZywienioweWycena'

END
";
            // The caller receives the descriptor only; nothing here runs the SQL.
            return SO;
        }
    }
}
