/*
 * Builds the descriptor for an INSTEAD OF UPDATE trigger on SXC_SspXCen whose SQL checks each edit
 * and then writes the rows itself, one at a time. Connections whose APP_NAME() is S4HSerwis,
 * S4HSerwisApp or SQLRemoting skip every check, and their rows are only written. For other
 * connections, the script first checks the whole statement. It then loads the workstation and
 * table metadata flags, and walks INSERTED with a cursor, comparing each row with the stored one
 * before writing it. After the loop, spTZM_ZapiszZmiane is called once with the table name.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Supplies the INSTEAD OF UPDATE trigger for SXC_SspXCen. It follows the same pattern as SXR
    /// but checks more fields.
    /// </summary>
    public class AutoTrigger_SXC_SspXCen_Update
    {
        /// <summary>
        /// Returns a new descriptor on every call and only carries the SQL as text; nothing runs
        /// against a database here. In the script, the checks that cover the whole statement come
        /// first. Any failure raises severity 16, rolls back the whole transaction and returns, so
        /// no row is written. The order is: a key change, then nulls in the SSP, CEN, start date,
        /// the eight day flags and both hour fields, then SSP and CEN links that point at no
        /// existing row. SXC_DataDo is the only column with no null check.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // UPDATE(SXC_ID) is true whenever SXC_ID appears in the SET list, even when the value
            // is unchanged or no row matches, so such a statement is always refused for
            // connections that are not service connections. The link checks run only when their
            // column is in the SET list, while the null checks look at every INSERTED row. The
            // workstation is found by HOST_NAME(), taking the most recently active one, and a
            // missing activity date counts as now. With no workstation or metadata row, the
            // defaults keep head office and two-way sending on, so the head-office-only rule
            // cannot fire.
            DBStoredObject _DBStoredObject = new DBStoredObject();
            // For each row, the old values are read from SXC_SspXCen itself, which in an INSTEAD
            // OF trigger still holds the row as it was before the update. SXC_DataDo counts a
            // change to or from NULL. For every other column, a NULL old value makes <> not true,
            // so no change is seen. Once any row sets the change flag, it stays set for every
            // later row in the same statement.
            _DBStoredObject._Name = @"AutoTrigger_SXC_SspXCen_Update";
            _DBStoredObject._Typ = DBStoredObjectTypes.TR;
            // A row is refused when the site is not head office, sending is not two-way, the table
            // may be deleted from, data is sent, the change flag is set and the activity date is
            // earlier than eleven months from now. For example, activity a year ago is earlier
            // than today plus 11 months, so the row is refused. Rows already written in earlier
            // passes of the loop are rolled back with it.
            _DBStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_SXC_SspXCen_Update
ON SXC_SspXCen
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'SXC_SspXCen'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'SXC_SspXCen'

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
    IF UPDATE (SXC_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXC_ID FROM INSERTED i WHERE i.SXC_SSPID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Stanowisko sprzedaży do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXC_ID FROM INSERTED i WHERE i.SXC_CENID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Cennik do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXC_ID FROM INSERTED i WHERE i.SXC_DataOd IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Od dnia do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXC_ID FROM INSERTED i WHERE i.SXC_CzyPn IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Pn. do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXC_ID FROM INSERTED i WHERE i.SXC_CzyWt IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Wt. do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXC_ID FROM INSERTED i WHERE i.SXC_CzySr IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Śr. do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXC_ID FROM INSERTED i WHERE i.SXC_CzyCz IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Cz. do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXC_ID FROM INSERTED i WHERE i.SXC_CzyPt IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Pt. do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXC_ID FROM INSERTED i WHERE i.SXC_CzySo IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola So. do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXC_ID FROM INSERTED i WHERE i.SXC_CzyNi IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Nd. do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXC_ID FROM INSERTED i WHERE i.SXC_CzySw IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Św. do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXC_ID FROM INSERTED i WHERE i.SXC_OdGodz IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <T>Od godziny do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.SXC_ID FROM INSERTED i WHERE i.SXC_DoGodz IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola <T>Do godziny do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (SXC_SSPID)
    BEGIN
        IF EXISTS(SELECT i.SXC_SSPID FROM INSERTED i 
            WHERE SXC_SSPID IS NOT NULL AND SXC_SSPID NOT IN (SELECT SSP_ID FROM SSP_StanowiskaSprzedazy))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem SSP_StanowiskaSprzedazy.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (SXC_CENID)
    BEGIN
        IF EXISTS(SELECT i.SXC_CENID FROM INSERTED i 
            WHERE SXC_CENID IS NOT NULL AND SXC_CENID NOT IN (SELECT CEN_ID FROM CEN_Cenniki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem CEN_Cenniki.'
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
    WHERE TAM_TabelaNazwa = 'SXC_SspXCen' 

END 

DECLARE 
    @SXC_ID int, 
    @SXC_SSPID int, 
    @SXC_CENID int, 
    @SXC_DataOd smalldatetime, 
    @SXC_DataDo smalldatetime, 
    @SXC_CzyPn bit, 
    @SXC_CzyWt bit, 
    @SXC_CzySr bit, 
    @SXC_CzyCz bit, 
    @SXC_CzyPt bit, 
    @SXC_CzySo bit, 
    @SXC_CzyNi bit, 
    @SXC_CzySw bit, 
    @SXC_OdGodz smallint, 
    @SXC_DoGodz smallint 

DECLARE 
    @SXC_ID_old int, 
    @SXC_SSPID_old int, 
    @SXC_CENID_old int, 
    @SXC_DataOd_old smalldatetime, 
    @SXC_DataDo_old smalldatetime, 
    @SXC_CzyPn_old bit, 
    @SXC_CzyWt_old bit, 
    @SXC_CzySr_old bit, 
    @SXC_CzyCz_old bit, 
    @SXC_CzyPt_old bit, 
    @SXC_CzySo_old bit, 
    @SXC_CzyNi_old bit, 
    @SXC_CzySw_old bit, 
    @SXC_OdGodz_old smallint, 
    @SXC_DoGodz_old smallint 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    SXC_ID, 
    SXC_SSPID, 
    SXC_CENID, 
    SXC_DataOd, 
    SXC_DataDo, 
    SXC_CzyPn, 
    SXC_CzyWt, 
    SXC_CzySr, 
    SXC_CzyCz, 
    SXC_CzyPt, 
    SXC_CzySo, 
    SXC_CzyNi, 
    SXC_CzySw, 
    SXC_OdGodz, 
    SXC_DoGodz FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @SXC_ID, 
       @SXC_SSPID, 
       @SXC_CENID, 
       @SXC_DataOd, 
       @SXC_DataDo, 
       @SXC_CzyPn, 
       @SXC_CzyWt, 
       @SXC_CzySr, 
       @SXC_CzyCz, 
       @SXC_CzyPt, 
       @SXC_CzySo, 
       @SXC_CzyNi, 
       @SXC_CzySw, 
       @SXC_OdGodz, 
       @SXC_DoGodz 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @SXC_ID_old = SXC_ID , 
            @SXC_SSPID_old = SXC_SSPID , 
            @SXC_CENID_old = SXC_CENID , 
            @SXC_DataOd_old = SXC_DataOd , 
            @SXC_DataDo_old = SXC_DataDo , 
            @SXC_CzyPn_old = SXC_CzyPn , 
            @SXC_CzyWt_old = SXC_CzyWt , 
            @SXC_CzySr_old = SXC_CzySr , 
            @SXC_CzyCz_old = SXC_CzyCz , 
            @SXC_CzyPt_old = SXC_CzyPt , 
            @SXC_CzySo_old = SXC_CzySo , 
            @SXC_CzyNi_old = SXC_CzyNi , 
            @SXC_CzySw_old = SXC_CzySw , 
            @SXC_OdGodz_old = SXC_OdGodz , 
            @SXC_DoGodz_old = SXC_DoGodz  
        FROM SXC_SspXCen
        WHERE SXC_ID = @SXC_ID

        if (
            @SXC_ID <> @SXC_ID_old or 
            @SXC_SSPID <> @SXC_SSPID_old or 
            @SXC_CENID <> @SXC_CENID_old or 
            @SXC_DataOd <> @SXC_DataOd_old or 
            (@SXC_DataDo <> @SXC_DataDo_old or (@SXC_DataDo is null and @SXC_DataDo_old is not null) or (@SXC_DataDo is not null and @SXC_DataDo_old is null)) or 
            @SXC_CzyPn <> @SXC_CzyPn_old or 
            @SXC_CzyWt <> @SXC_CzyWt_old or 
            @SXC_CzySr <> @SXC_CzySr_old or 
            @SXC_CzyCz <> @SXC_CzyCz_old or 
            @SXC_CzyPt <> @SXC_CzyPt_old or 
            @SXC_CzySo <> @SXC_CzySo_old or 
            @SXC_CzyNi <> @SXC_CzyNi_old or 
            @SXC_CzySw <> @SXC_CzySw_old or 
            @SXC_OdGodz <> @SXC_OdGodz_old or 
            @SXC_DoGodz <> @SXC_DoGodz_old 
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
    UPDATE SXC_SspXCen with (ROWLOCK) SET 
       SXC_ID = @SXC_ID, 
       SXC_SSPID = @SXC_SSPID, 
       SXC_CENID = @SXC_CENID, 
       SXC_DataOd = @SXC_DataOd, 
       SXC_DataDo = @SXC_DataDo, 
       SXC_CzyPn = @SXC_CzyPn, 
       SXC_CzyWt = @SXC_CzyWt, 
       SXC_CzySr = @SXC_CzySr, 
       SXC_CzyCz = @SXC_CzyCz, 
       SXC_CzyPt = @SXC_CzyPt, 
       SXC_CzySo = @SXC_CzySo, 
       SXC_CzyNi = @SXC_CzyNi, 
       SXC_CzySw = @SXC_CzySw, 
       SXC_OdGodz = @SXC_OdGodz, 
       SXC_DoGodz = @SXC_DoGodz 
    WHERE SXC_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT SXC_ID FROM DELETED) ELSE @SXC_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'SXC_SspXCen'

END
";
            // The write inside the loop targets the ID from DELETED when the statement touched
            // exactly one row, so a single-row key change by a service connection still finds the
            // stored row. With several rows, it matches by the ID in INSERTED. An update that
            // matches no rows and does not name SXC_ID opens an empty cursor, writes nothing, and
            // still calls spTZM_ZapiszZmiane.
            return _DBStoredObject;
        }
    }
}
