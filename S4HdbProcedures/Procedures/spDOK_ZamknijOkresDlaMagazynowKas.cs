using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// Closes the period after the export to the accounting system (FrmExportFK, semaphore ZamknijOkresPoWysylceDoFK): the
    /// documents up to and including @Dzien of the warehouses (DMN) and sales stations (FVN, DKB, DSN) chosen are marked as
    /// sent (CzyWyslane), so an export without "all documents" leaves them out; @CzyZamknac 0 opens them again.
    /// Lists: ID|ID|… ('' for all).
    /// </summary>
    public class spDOK_ZamknijOkresDlaMagazynowKas
    {
        public static DBStoredObject CreateStoredObject()
        {
            DBStoredObject dbObj = new DBStoredObject();

            dbObj._Name = "spDOK_ZamknijOkresDlaMagazynowKas";

            dbObj._Typ = DBStoredObjectTypes.P;

            dbObj._Text = @"CREATE PROCEDURE [dbo].[spDOK_ZamknijOkresDlaMagazynowKas]
    @OPRID int,
    @Magazyny nvarchar(4000),
    @Kasy nvarchar(4000),
    @Dzien datetime,
    @CzyZamknac bit
AS
BEGIN
    SET NOCOUNT ON

    DECLARE @Koniec datetime
    SET @Koniec = DATEADD(day, 1, @Dzien)

    UPDATE DMN_DokumentyMagazynoweNaglowki SET DMN_CzyWyslane = @CzyZamknac
    WHERE DMN_DataDokumentu < @Koniec AND DMN_CzyWyslane <> @CzyZamknac
      AND (@Magazyny = '' OR '|' + @Magazyny LIKE '%|' + CAST(DMN_MAGID AS varchar(10)) + '|%')

    UPDATE FVN_FakturyVATNaglowki SET FVN_CzyWyslane = @CzyZamknac
    WHERE FVN_DataDokumentu < @Koniec AND FVN_CzyWyslane <> @CzyZamknac
      AND (@Kasy = '' OR '|' + @Kasy LIKE '%|' + CAST(FVN_SSPID AS varchar(10)) + '|%')

    UPDATE DKB_DokumentyKasowoBankowe SET DKB_CzyWyslane = @CzyZamknac
    WHERE DKB_DataDokumentu < @Koniec AND DKB_CzyWyslane <> @CzyZamknac
      AND (@Kasy = '' OR '|' + @Kasy LIKE '%|' + CAST(DKB_SSPID AS varchar(10)) + '|%')

    UPDATE DSN_DokumentySprzedazyNaglowki SET DSN_CzyWyslane = @CzyZamknac
    WHERE DSN_DataDokumentu < @Koniec AND DSN_CzyWyslane <> @CzyZamknac
      AND (@Kasy = '' OR '|' + @Kasy LIKE '%|' + CAST(DSN_SSPID AS varchar(10)) + '|%')
END
";

            return (dbObj);
        }
    }
}
