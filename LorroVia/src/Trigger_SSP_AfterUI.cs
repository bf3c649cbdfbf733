/*
 * Returns the definition of an AFTER INSERT/UPDATE trigger on SSP_StanowiskaSprzedazy that
 * validates sales stations and then calls spTAN_Buduj. Sessions whose APP_NAME() is S4HSerwis,
 * S4HSerwisApp or SQLRemoting skip the whole body. For other sessions the checks run in a fixed
 * order. The first one that fails raises a severity 16 error, rolls back the transaction and
 * returns, so later checks and the rebuild do not run.
 */
using System.Linq;

namespace LorroVia
{
    public class Trigger_SSP_AfterUI
    {
        /// <summary>
        /// The first check rejects any row whose SSP_SSSID points at a structure whose SSS_SSGID
        /// differs from the row's own SSP_SSGID. The seven register checks then require each VAT
        /// register reference to point at a register of one FVR_FVTID: purchase 2, sales 1, RR 3,
        /// proforma 4, natural persons 1, internal 5, margin 6.
        /// </summary>
        public static TortaDor.DBStoredObject CreateStoredObject()
        {
            // A NULL or dangling register reference passes every register check. With the left
            // joins FVR_FVTID comes back NULL, and NULL <> 2 is not true, so the row is filtered
            // out; the inner joins drop such rows outright. The error text names the first
            // offending station and the FVT_Nazwa of the register type it was given.
            TortaDor.DBStoredObject dbObj = new TortaDor.DBStoredObject();
            dbObj._Name = "Trigger_SSP_AfterUI";
            dbObj._Typ = TortaDor.DBStoredObjectTypes.TR;
            // The start-screen check pairs each inserted row with every row of the table, which
            // after the write already holds the new values, so two rows written in one batch can
            // clash with each other. It fails when two different SSP_IDs share SSP_EKRIDStartowy
            // and either row has automatic button layout on. NULL start screens never match.
            dbObj._Text = @"CREATE TRIGGER [dbo].[Trigger_SSP_AfterUI]
ON [dbo].[SSP_StanowiskaSprzedazy]
AFTER UPDATE, INSERT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @Komunikat varchar(250), @SSP_Nazwa nvarchar(50), @FVT_Nazwa nvarchar(50)
    SET @Komunikat = ''
    DECLARE @AppName NVARCHAR(50) 
    SET @AppName = APP_NAME() 
    IF(@AppName <> 'S4HSerwis' AND @AppName <> 'S4HSerwisApp' AND @AppName <> 'SQLRemoting') 
    BEGIN 
		IF EXISTS(SELECT SSP_ID FROM Inserted JOIN dbo.SSS_StanowiskaSprzedazyStruktura WITH (NOLOCK) ON SSP_SSSID=SSS_ID AND SSP_SSGID<>SSS_SSGID)
		BEGIN 
			RAISERROR('Nieprawidłowe przypisanie struktury do grup stanowisk sprzedaży', 16, 1)
			ROLLBACK TRAN
			RETURN
		END 	
	    --[SSP_FVRIDZakupu]
        if Exists (select SSP_ID from inserted 
        left outer join FVR_FakturyVATRejestry with (NOLOCK) on FVR_ID=SSP_FVRIDZakupu 
        where FVR_FVTID<>2)
	    BEGIN
            select top 1 
                @SSP_Nazwa = i.SSP_Nazwa,
                @FVT_Nazwa = FVT_Nazwa
            from INSERTED i
            left outer join FVR_FakturyVATRejestry with (NOLOCK) on FVR_ID = SSP_FVRIDZakupu
            left outer join FVT_FakturyVATRejestryTypy with (nolock) on FVT_ID = FVR_FVTID
            where FVR_FVTID<>2

            SET @Komunikat = 'Problem z przypisaniem rejestru faktur vat zakupu dla stanowiska [' + @SSP_Nazwa +'] - przypisano rejestr [ ' + @FVT_Nazwa + ']'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            
            RETURN
        END
       
        --[SSP_FVRIDSprzedazy]
	    if Exists (select SSP_ID from inserted 
        left outer join FVR_FakturyVATRejestry on FVR_ID=SSP_FVRIDSprzedazy 
        where FVR_FVTID<>1)
	    BEGIN
            select top 1 
                @SSP_Nazwa = i.SSP_Nazwa,
                @FVT_Nazwa = FVT_Nazwa
            from INSERTED i
            left outer join FVR_FakturyVATRejestry with (NOLOCK) on FVR_ID = SSP_FVRIDSprzedazy
            left outer join FVT_FakturyVATRejestryTypy with (nolock) on FVT_ID = FVR_FVTID
            where FVR_FVTID<>1

            SET @Komunikat = 'Problem z przypisaniem rejestru faktur vat sprzedaży dla stanowiska [' + @SSP_Nazwa +'] - przypisano rejestr [ ' + @FVT_Nazwa + ']'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            
            RETURN
        END
        
        --[SSP_FVRIDRR]
	    if Exists (select SSP_ID from inserted 
        left outer join FVR_FakturyVATRejestry on FVR_ID=SSP_FVRIDRR 
        where FVR_FVTID<>3)
	    BEGIN
            select top 1 
                @SSP_Nazwa = i.SSP_Nazwa,
                @FVT_Nazwa = FVT_Nazwa
            from INSERTED i
            left outer join FVR_FakturyVATRejestry with (NOLOCK) on FVR_ID = SSP_FVRIDRR
            left outer join FVT_FakturyVATRejestryTypy with (nolock) on FVT_ID = FVR_FVTID
            where FVR_FVTID<>3

            SET @Komunikat = 'Problem z przypisaniem rejestru faktur vat RR dla stanowiska [' + @SSP_Nazwa +'] - przypisano rejestr [ ' + @FVT_Nazwa + ']'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            
            RETURN
        END

        --[SSP_FVRIDProForma]
	    IF EXISTS(SELECT SSP_ID from INSERTED 
        JOIN FVR_FakturyVATRejestry WITH (NOLOCK) ON SSP_FVRIDProForma=FVR_ID
        where FVR_FVTID<>4)
        BEGIN
            select top 1 
                @SSP_Nazwa = i.SSP_Nazwa,
                @FVT_Nazwa = FVT_Nazwa
            from INSERTED i
            left outer join FVR_FakturyVATRejestry with (NOLOCK) on FVR_ID = SSP_FVRIDProForma
            left outer join FVT_FakturyVATRejestryTypy with (nolock) on FVT_ID = FVR_FVTID
            where FVR_FVTID<>4

            SET @Komunikat = 'Problem z przypisaniem rejestru faktur vat proforma dla stanowiska [' + @SSP_Nazwa +'] - przypisano rejestr [ ' + @FVT_Nazwa + ']'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            
            RETURN
        END

        --[SSP_FVRIDFizycznych]
	    if Exists (select SSP_ID from inserted 
        left outer join FVR_FakturyVATRejestry on FVR_ID=SSP_FVRIDFizycznych 
        where FVR_FVTID<>1)
	    BEGIN
            select top 1 
                @SSP_Nazwa = i.SSP_Nazwa,
                @FVT_Nazwa = FVT_Nazwa
            from INSERTED i
            left outer join FVR_FakturyVATRejestry with (NOLOCK) on FVR_ID = SSP_FVRIDFizycznych
            left outer join FVT_FakturyVATRejestryTypy with (nolock) on FVT_ID = FVR_FVTID
            where FVR_FVTID<>1

            SET @Komunikat = 'Problem z przypisaniem rejestru faktur vat dla osób fizycznych dla stanowiska [' + @SSP_Nazwa +'] - przypisano rejestr [ ' + @FVT_Nazwa + ']'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            
            RETURN
        END

        --[SSP_FVRIDWewnetrzna]
	    IF EXISTS(SELECT SSP_ID from INSERTED 
        JOIN FVR_FakturyVATRejestry WITH (NOLOCK) ON SSP_FVRIDWewnetrzna=FVR_ID
        where FVR_FVTID<>5)
        BEGIN
            select top 1 
                @SSP_Nazwa = i.SSP_Nazwa,
                @FVT_Nazwa = FVT_Nazwa
            from INSERTED i
            left outer join FVR_FakturyVATRejestry with (NOLOCK) on FVR_ID = SSP_FVRIDWewnetrzna
            left outer join FVT_FakturyVATRejestryTypy with (nolock) on FVT_ID = FVR_FVTID
            where FVR_FVTID<>5

            SET @Komunikat = 'Problem z przypisaniem rejestru faktur vat wewnętrznych dla stanowiska [' + @SSP_Nazwa +'] - przypisano rejestr [ ' + @FVT_Nazwa + ']'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            
            RETURN
        END

        --[SSP_FVRIDMarza]
	    IF EXISTS(SELECT SSP_ID from INSERTED 
        JOIN FVR_FakturyVATRejestry WITH (NOLOCK) ON SSP_FVRIDMarza=FVR_ID
        where FVR_FVTID<>6)
        BEGIN
            select top 1 
                @SSP_Nazwa = i.SSP_Nazwa,
                @FVT_Nazwa = FVT_Nazwa
            from INSERTED i
            left outer join FVR_FakturyVATRejestry with (NOLOCK) on FVR_ID = SSP_FVRIDMarza
            left outer join FVT_FakturyVATRejestryTypy with (nolock) on FVT_ID = FVR_FVTID
            where FVR_FVTID<>6

            SET @Komunikat = 'Problem z przypisaniem rejestru faktur vat marża dla stanowiska [' + @SSP_Nazwa +'] - przypisano rejestr [ ' + @FVT_Nazwa + ']'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            
            RETURN
        END

	    IF EXISTS (SELECT i.SSP_ID FROM INSERTED i, SSP_StanowiskaSprzedazy x WHERE 
	    (i.SSP_CzyAutomatyczneRozmieszczeniePrzyciskow = 1 OR x.SSP_CzyAutomatyczneRozmieszczeniePrzyciskow = 1)
	    AND x.SSP_EKRIDStartowy = i.SSP_EKRIDStartowy and i.SSP_ID <> x.SSP_ID)
        BEGIN
           SET @Komunikat = 'Istnieje już stanowisko o tym samym automatycznym ekranie startowym.'
            RAISERROR(@Komunikat, 16, 1)
            ROLLBACK TRAN
            RETURN
        END

        declare @SSP_ID_Wybrane int

        select top 1 @SSP_ID_Wybrane = SSP_ID from inserted 

        if exists (select 1 from INSERTED where SSP_ID <> @SSP_ID_Wybrane)
        begin
            exec spTAN_Buduj
        end
        else
        begin
            exec spTAN_Buduj @SSP_ID_Wybrane
        end

    end
END
";
            // Once all checks pass, spTAN_Buduj gets the station ID when every affected row has
            // the same SSP_ID, and no argument otherwise. Updating station 5 alone runs
            // spTAN_Buduj 5, while writing stations 5 and 7 together runs it with no argument.
            // With no affected rows the chosen ID stays NULL, and NULL is passed.
            return dbObj;
        }
    }
}
