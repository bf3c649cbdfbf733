/*
 * Rebuilds the rows of VFK_VtechFK for a date range from the result set of
 * spFKPrzygotujDaneUproszczone. CreateStoredObject returns a descriptor holding the procedure's
 * name, its type and its CREATE text. Run against the database, that text buffers the source rows
 * in a temp table, deletes the range's old rows and then inserts the buffered ones.
 */
using TortaDor;

namespace S4HdbProcedures
{
    /// <summary>
    /// The VTECH feed (PetlaMuchy, SqlKomendy.PrzygotujDaneVtech): the documents of @DataOd-@DataDo as
    /// spFKPrzygotujDaneUproszczone gives them (all stations and kinds, sent or not) written to VFK_VtechFK, replacing what
    /// that table held for those dates.
    /// </summary>
    public class spFKPrzygotujDaneVtech
    {
        /// <summary>
        /// Builds and fills a new descriptor on every call, so no state is shared between calls and
        /// the caller owns the object it gets back.
        /// </summary>
        public static DBStoredObject CreateStoredObject()
        {
            // The object starts empty, and only the name, type and text fields are set here.
            DBStoredObject dbObj = new DBStoredObject();

            // Must stay equal to the name in the CREATE PROCEDURE statement below, because the
            // descriptor and the text describe the same object.
            dbObj._Name = "spFKPrzygotujDaneVtech";

            dbObj._Typ = DBStoredObjectTypes.P;

            // INSERT ... EXEC fills #Dane by column position, not by name. Its column list must
            // therefore keep the order and compatible types of the result set that
            // spFKPrzygotujDaneUproszczone returns, and a column added or moved there makes this
            // insert fail or shift values. The DELETE bounds are inclusive at both ends and are
            // the same dates passed to the source. Rows are inserted in order of
            // UnikalnyIdentyfikator.
            dbObj._Text = @"CREATE PROCEDURE [dbo].[spFKPrzygotujDaneVtech]
    @DataOd datetime,
    @DataDo datetime
AS
BEGIN
    SET NOCOUNT ON

    CREATE TABLE #Dane (
        DORID tinyint, DORNazwa nvarchar(50), DOTID smallint, DOTNazwa nvarchar(50), UnikalnyIdentyfikator bigint, ID bigint,
        PelnyNrDokumentu nvarchar(50), NrDokumentu int, OpisDokumentu nvarchar(1000), DataDokumentu datetime, DataWplywu datetime,
        DataSprzedazy datetime, TerminPlatnosci datetime, LOKID int, LOKNazwa nvarchar(50), MAGID int, MAGNazwa nvarchar(50), MAGNr int,
        KONID int, KONNazwa nvarchar(200), KONUlica nvarchar(200), KONMiasto nvarchar(100), KONKodPocztowy nvarchar(50), KONNIP nvarchar(50),
        KOGID int, KOGNazwa nvarchar(50), KONCzyRolnik bit, KONSkrot nvarchar(20), SSPID int, SSPNazwa nvarchar(50), SSPNr int,
        FPLNazwa nvarchar(50), FPLNr tinyint, FPTID tinyint, FPTSkrot nvarchar(10), FPTNazwa nvarchar(50), DOGID smallint, DOGNazwa nvarchar(50),
        ZGZID int, ZGZNazwa nvarchar(50), ZDIID smallint, ZDINazwa nvarchar(50), OPRID int, OPRNazwisko nvarchar(200),
        VATSymbolA char(3), VATProcentA decimal(9, 3), KwotaNettoA decimal(19, 2), KwotaVATA decimal(19, 2), KwotaBruttoA decimal(19, 2),
        VATSymbolB char(3), VATProcentB decimal(9, 3), KwotaNettoB decimal(19, 2), KwotaVATB decimal(19, 2), KwotaBruttoB decimal(19, 2),
        VATSymbolC char(3), VATProcentC decimal(9, 3), KwotaNettoC decimal(19, 2), KwotaVATC decimal(19, 2), KwotaBruttoC decimal(19, 2),
        VATSymbolD char(3), VATProcentD decimal(9, 3), KwotaNettoD decimal(19, 2), KwotaVATD decimal(19, 2), KwotaBruttoD decimal(19, 2),
        VATSymbolE char(3), VATProcentE decimal(9, 3), KwotaNettoE decimal(19, 2), KwotaVATE decimal(19, 2), KwotaBruttoE decimal(19, 2),
        VATSymbolF char(3), VATProcentF decimal(9, 3), KwotaNettoF decimal(19, 2), KwotaVATF decimal(19, 2), KwotaBruttoF decimal(19, 2),
        VATSymbolG char(3), VATProcentG decimal(9, 3), KwotaNettoG decimal(19, 2), KwotaVATG decimal(19, 2), KwotaBruttoG decimal(19, 2),
        KwotaDokumentu decimal(19, 2), CzyFiskalny bit, UnikalnyIdentyfikatorFaktury bigint, NumerFaktury nvarchar(50), DataFaktury datetime,
        OLDDOTID int, DokumentKorygowany nvarchar(50), DataDokumentuKorygowanego datetime, UnikalnyIndentyfikatorDokumentuZwiazanego bigint,
        VATOkres int, VATPoprzednichOkresow bit, MAGIDZwiazany int, MAGNazwaZwiazany nvarchar(50), MAGNrZwiazany int,
        NumerKontaBankowego nvarchar(50), CzyMPP bit, KodyJPK nvarchar(100))

    INSERT INTO #Dane EXEC dbo.spFKPrzygotujDaneUproszczone '', '', '', @DataOd, @DataDo, 1

    DELETE FROM VFK_VtechFK WHERE VFK_DataDokumentu >= @DataOd AND VFK_DataDokumentu <= @DataDo

    INSERT INTO VFK_VtechFK (VFK_DORID, VFK_DORNazwa, VFK_DOTID, VFK_DOTNazwa, VFK_UnikalnyIdentyfikator, VFK_IDDokumentu, VFK_PelnyNrDokumentu,
        VFK_NrDokumentu, VFK_OpisDokumentu, VFK_DataDokumentu, VFK_DataWplywu, VFK_DataSprzedazy, VFK_TerminPlatnosci, VFK_LOKID, VFK_LOKNazwa,
        VFK_MAGID, VFK_MAGNazwa, VFK_MAGNr, VFK_KONID, VFK_KONNazwa, VFK_KONUlica, VFK_KONMiasto, VFK_KONKodPocztowy, VFK_KONNIP, VFK_KOGID,
        VFK_KOGNazwa, VFK_KONCzyRolnik, VFK_KONSkrot, VFK_SSPID, VFK_SSPNazwa, VFK_SSPNr, VFK_FPLNazwa, VFK_FPLNr, VFK_FPTID, VFK_FPTSkrot,
        VFK_FPTNazwa, VFK_DOGID, VFK_DOGNazwa, VFK_ZGZID, VFK_ZGZNazwa, VFK_ZDIID, VFK_ZDINazwa, VFK_OPRID, VFK_OPRNazwisko,
        VFK_VATSymbolA, VFK_VATProcentA, VFK_KwotaNettoA, VFK_KwotaVATA, VFK_KwotaBruttoA, VFK_VATSymbolB, VFK_VATProcentB, VFK_KwotaNettoB,
        VFK_KwotaVATB, VFK_KwotaBruttoB, VFK_VATSymbolC, VFK_VATProcentC, VFK_KwotaNettoC, VFK_KwotaVATC, VFK_KwotaBruttoC, VFK_VATSymbolD,
        VFK_VATProcentD, VFK_KwotaNettoD, VFK_KwotaVATD, VFK_KwotaBruttoD, VFK_VATSymbolE, VFK_VATProcentE, VFK_KwotaNettoE, VFK_KwotaVATE,
        VFK_KwotaBruttoE, VFK_VATSymbolF, VFK_VATProcentF, VFK_KwotaNettoF, VFK_KwotaVATF, VFK_KwotaBruttoF)
    SELECT DORID, DORNazwa, DOTID, DOTNazwa, UnikalnyIdentyfikator, ID, PelnyNrDokumentu, NrDokumentu, OpisDokumentu, DataDokumentu, DataWplywu,
        DataSprzedazy, TerminPlatnosci, LOKID, LOKNazwa, MAGID, MAGNazwa, MAGNr, KONID, KONNazwa, KONUlica, KONMiasto, KONKodPocztowy, KONNIP,
        KOGID, KOGNazwa, KONCzyRolnik, KONSkrot, SSPID, SSPNazwa, SSPNr, FPLNazwa, FPLNr, FPTID, FPTSkrot, FPTNazwa, DOGID, DOGNazwa, ZGZID,
        ZGZNazwa, ZDIID, ZDINazwa, OPRID, OPRNazwisko, VATSymbolA, VATProcentA, KwotaNettoA, KwotaVATA, KwotaBruttoA, VATSymbolB, VATProcentB,
        KwotaNettoB, KwotaVATB, KwotaBruttoB, VATSymbolC, VATProcentC, KwotaNettoC, KwotaVATC, KwotaBruttoC, VATSymbolD, VATProcentD, KwotaNettoD,
        KwotaVATD, KwotaBruttoD, VATSymbolE, VATProcentE, KwotaNettoE, KwotaVATE, KwotaBruttoE, VATSymbolF, VATProcentF, KwotaNettoF, KwotaVATF,
        KwotaBruttoF
    FROM #Dane
    ORDER BY UnikalnyIdentyfikator

    DROP TABLE #Dane
END
";

            // Only columns up to VAT group F are copied. Group G, KwotaDokumentu and the invoice,
            // correction, VAT period, bank and JPK code columns are read into #Dane and then
            // dropped. The DELETE and INSERT are separate statements with no transaction around
            // them, so an error in the INSERT leaves the range without rows.
            return (dbObj);
        }
    }
}
