/*
 * Builds and returns a stored-object description whose text creates an INSTEAD OF UPDATE trigger
 * on OXR_OhnXRoz; the method itself only fills in the name, type and SQL text. Inside the trigger,
 * callers other than ZALTARENSerwis, ZALTARENSerwisApp and SQLRemoting first pass statement-wide
 * checks: no key change, no nulls in the four required fields, and existing parent rows for
 * changed links. Those callers then have their workstation and the table's metadata row looked up.
 * A cursor over INSERTED then compares each row with its stored version, may refuse the statement
 * at a branch, and writes the row back. spTZM_ZapiszZmiane is called once at the end.
 */
using TortaDor;

namespace LorroVia
{
    /// <summary>
    /// Same pattern as the OXT update trigger, with four required fields: offer, resource type,
    /// gross price and order. Only the offer and resource-type links are checked against their
    /// parent tables. Price and order may change freely once they are non-null.
    /// </summary>
    public class AutoTrigger_OXR_OhnXRoz_Update
    {
        /// <summary>
        /// Gross price is decimal(9,2), so at most 9999999.99 fits. The order column is a tinyint,
        /// which takes 0 to 255.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // Any difference in price or order sets the change flag. For example, changing the
            // price from 10.00 to 10.50 at a branch station is refused, just like relinking the
            // offer.
            var dbStoredObject = new DBStoredObject();
            // The name repeats the trigger name inside the CREATE TRIGGER text, so renaming one
            // without the other leaves the object's name and the created trigger out of step.
            dbStoredObject._Name = "AutoTrigger_OXR_OhnXRoz_Update";
            // The write-back targets DELETED's ID when the statement touched exactly one row, and
            // the cursor's @OXR_ID otherwise. For checked callers the two match, because any
            // OXR_ID update is refused first. A sync caller changing row 5 to ID 7 in a one-row
            // update hits WHERE OXR_ID = 5 and sets OXR_ID = 7. In a multi-row update it looks for
            // the new IDs instead.
            dbStoredObject._Typ = DBStoredObjectTypes.TR;
            // The rows are written back one at a time through the cursor. When a check fails,
            // ROLLBACK TRAN undoes rows already written in the same statement.
            dbStoredObject._Text = @"
CREATE TRIGGER AutoTrigger_OXR_OhnXRoz_Update
ON OXR_OhnXRoz
INSTEAD OF UPDATE
AS
BEGIN
SET NOCOUNT ON

DECLARE @Komunikat varchar(250)
SET @Komunikat = ''
DECLARE @NazwaTabeliMianownik varchar(50)
SET @NazwaTabeliMianownik = 'OXR_OhnXRoz'
DECLARE @NazwaTabeliDopelniacz varchar(50)
SET @NazwaTabeliDopelniacz = 'OXR_OhnXRoz'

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
    IF UPDATE (OXR_ID)
    BEGIN
        SET @Komunikat = 'Zakaz zmiany klucza w tabeli ' + @NazwaTabeliMianownik + '.' 
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OXR_ID FROM INSERTED i WHERE i.OXR_OHNID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Oferta hotelowa do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OXR_ID FROM INSERTED i WHERE i.OXR_ROZID IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Rodzaj zasobu do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OXR_ID FROM INSERTED i WHERE i.OXR_CenaBrutto IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Cena brutto do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF EXISTS (SELECT i.OXR_ID FROM INSERTED i WHERE i.OXR_Kolejnosc IS NULL)
    BEGIN
        SET @Komunikat = 'Nie można wprowadzić nieustalonej wartości pola Kolejność do tabeli ' + @NazwaTabeliMianownik + '.'
        RAISERROR(@Komunikat, 16, 1)
        ROLLBACK TRAN
        RETURN
    END

    IF UPDATE (OXR_OHNID)
    BEGIN
        IF EXISTS(SELECT i.OXR_OHNID FROM INSERTED i 
            WHERE OXR_OHNID IS NOT NULL AND OXR_OHNID NOT IN (SELECT OHN_ID FROM OHN_OfertyHoteloweNaglowki))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem OHN_OfertyHoteloweNaglowki.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END
    END

    IF UPDATE (OXR_ROZID)
    BEGIN
        IF EXISTS(SELECT i.OXR_ROZID FROM INSERTED i 
            WHERE OXR_ROZID IS NOT NULL AND OXR_ROZID NOT IN (SELECT ROZ_ID FROM ROZ_RodzajeZasobow))
        BEGIN
            SET @Komunikat = 'Nie można zmienić ' + @NazwaTabeliDopelniacz + '. Powiązanie z nieistniejącym obiektem ROZ_RodzajeZasobow.'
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
    WHERE TAM_TabelaNazwa = 'OXR_OhnXRoz' 

END 

DECLARE 
    @OXR_ID int, 
    @OXR_OHNID int, 
    @OXR_ROZID int, 
    @OXR_CenaBrutto decimal(9, 2), 
    @OXR_Kolejnosc tinyint 

DECLARE 
    @OXR_ID_old int, 
    @OXR_OHNID_old int, 
    @OXR_ROZID_old int, 
    @OXR_CenaBrutto_old decimal(9, 2), 
    @OXR_Kolejnosc_old tinyint 

DECLARE Zmienione CURSOR LOCAL FAST_FORWARD FOR SELECT 
    OXR_ID, 
    OXR_OHNID, 
    OXR_ROZID, 
    OXR_CenaBrutto, 
    OXR_Kolejnosc FROM INSERTED 
OPEN Zmienione

WHILE 1=1
BEGIN
    FETCH NEXT FROM Zmienione INTO 
       @OXR_ID, 
       @OXR_OHNID, 
       @OXR_ROZID, 
       @OXR_CenaBrutto, 
       @OXR_Kolejnosc 
    IF @@FETCH_STATUS <> 0
        BREAK

    IF(@AppName <> 'ZALTARENSerwis' AND @AppName <> 'ZALTARENSerwisApp' AND @AppName <> 'SQLRemoting')
    BEGIN

        SELECT
            @OXR_ID_old = OXR_ID , 
            @OXR_OHNID_old = OXR_OHNID , 
            @OXR_ROZID_old = OXR_ROZID , 
            @OXR_CenaBrutto_old = OXR_CenaBrutto , 
            @OXR_Kolejnosc_old = OXR_Kolejnosc  
        FROM OXR_OhnXRoz
        WHERE OXR_ID = @OXR_ID

        if (
            @OXR_ID <> @OXR_ID_old or 
            @OXR_OHNID <> @OXR_OHNID_old or 
            @OXR_ROZID <> @OXR_ROZID_old or 
            @OXR_CenaBrutto <> @OXR_CenaBrutto_old or 
            @OXR_Kolejnosc <> @OXR_Kolejnosc_old 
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
    UPDATE OXR_OhnXRoz with (ROWLOCK) SET 
       OXR_ID = @OXR_ID, 
       OXR_OHNID = @OXR_OHNID, 
       OXR_ROZID = @OXR_ROZID, 
       OXR_CenaBrutto = @OXR_CenaBrutto, 
       OXR_Kolejnosc = @OXR_Kolejnosc 
    WHERE OXR_ID = CASE WHEN (SELECT COUNT(*) FROM DELETED) = 1 THEN (SELECT OXR_ID FROM DELETED) ELSE @OXR_ID END

END

CLOSE Zmienione
DEALLOCATE Zmienione

exec dbo.spTZM_ZapiszZmiane 'OXR_OhnXRoz'

END
";
            // Sync callers never reach the old-row lookup or the branch block, so their rows are
            // written unchanged and spTZM_ZapiszZmiane still runs. If TAM_TabeleMetadane has no
            // 'OXR_OhnXRoz' row, two-way sending stays 1 and the branch block cannot fire.
            return dbStoredObject;
        }
    }
}
