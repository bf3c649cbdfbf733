/*
 * Supplies a view definition as a name plus CREATE VIEW text, wrapped in a DBView, without running
 * any SQL. The view reads each header row of DSN_DokumentySprzedazyNaglowki and adds data from
 * related tables through left outer joins. It also computes two per-header aggregates over
 * DSL_DokumentySprzedazyLinijki. No index is attached, so the query runs whenever the view is
 * read.
 */
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace GarleVia
{
    public class VDOS_DokumentySprzedazy
    {
        public static DBView CreateView()
        {
            DBView oView = new DBView();
         // _Name repeats the name used in the CREATE VIEW statement below.
         oView._Name="VDOS_DokumentySprzedazy";
            // Every join is LEFT OUTER, so a header row still appears when it has no related row.
            // Columns from a missing table come back NULL, and so does the operator name built
            // with +. VDOS_IloscRachunkow is always the constant 0. VDOS_CzyRozchodowano takes the
            // MAX of the line flags converted to tinyint and then converts the result back to bit.
            // For example, lines flagged 0, 1 and 0 give 1, all-zero lines give 0, and a header
            // with no lines gives NULL. VDOS_FPLID is likewise the largest DSL_FPLID1 among the
            // header's lines.
            oView._Text = @"CREATE VIEW dbo.VDOS_DokumentySprzedazy
AS
SELECT        dbo.DSN_DokumentySprzedazyNaglowki.DSN_ID AS VDOS_DSNID, dbo.VDSW_DokumentySprzedazyWartosc.VDSW_Brutto AS VDOS_Wartoscbrutto, 0 AS VDOS_IloscRachunkow, 
                         dbo.VDSW_DokumentySprzedazyWartosc.VDSW_Netto AS VDOS_WartoscNetto, dbo.KDD_KontrahenciDoDokumentow.KDD_Nazwa1 AS VDOS_NazwaKontrahenta, 
                         dbo.KDD_KontrahenciDoDokumentow.KDD_Miasto AS VDOS_Miasto, dbo.FVN_FakturyVATNaglowki.FVN_ID AS VDOS_FVNID, dbo.DSN_DokumentySprzedazyNaglowki.DSN_PelnyNrDokumentu AS VDOS_PelnyNrDokumentu, 
                         dbo.DSN_DokumentySprzedazyNaglowki.DSN_SSPID AS VDOS_SSPID, dbo.OPR_Operatorzy.OPR_Imie + ' ' + dbo.OPR_Operatorzy.OPR_Nazwisko AS VDOS_NazwiskoImieOperatora, 
                         dbo.DSN_DokumentySprzedazyNaglowki.DSN_DataModyfikacji AS VDOS_DataModyfikacji, dbo.DSN_DokumentySprzedazyNaglowki.DSN_OpisDokumentu AS VDOS_OpisDokumentu, 
                         dbo.DSN_DokumentySprzedazyNaglowki.DSN_DataDokumentu AS VDOS_DataDokumentu, dbo.FVN_FakturyVATNaglowki.FVN_PelnyNrDokumentu AS VDOS_NumerFakturySprzedazy, 
                         dbo.DSN_DokumentySprzedazyNaglowki.DSN_CzyAnulowany AS VDOS_CzyAnulowany, dbo.DSN_DokumentySprzedazyNaglowki.DSN_SymbolImprezy AS VDOS_SymbolImprezy, 
                         dbo.FVN_FakturyVATNaglowki.FVN_DataDokumentu AS VDOS_DataFakturySprzedazy, dbo.DSN_DokumentySprzedazyNaglowki.DSN_KONID AS VDOS_KONID, 
                         dbo.DSN_DokumentySprzedazyNaglowki.DSN_DORID AS VDOS_DORID, dbo.OPR_Operatorzy.OPR_KolorNaEkranieRachunkow AS VOPR_KolorNaEkranieRachunkow, 
                         dbo.FVN_FakturyVATNaglowki.FVN_FPLID AS VDOS_FVNFPLID, CONVERT(bit,
                             (SELECT        MAX(CONVERT(tinyint, DSL_CzyRozchodowano)) AS CzyRozch
                               FROM            dbo.DSL_DokumentySprzedazyLinijki
                               WHERE        (DSL_DSNID = dbo.DSN_DokumentySprzedazyNaglowki.DSN_ID))) AS VDOS_CzyRozchodowano,
                             (SELECT        MAX(DSL_FPLID1) AS VDOS_FPLID
                               FROM            dbo.DSL_DokumentySprzedazyLinijki AS DSL_DokumentySprzedazyLinijki_1
                               WHERE        (DSL_DSNID = dbo.DSN_DokumentySprzedazyNaglowki.DSN_ID)) AS VDOS_FPLID, dbo.DSN_DokumentySprzedazyNaglowki.DSN_ZDIID AS VDOS_ZDIID, 
                         dbo.DSN_DokumentySprzedazyNaglowki.DSN_ZGZID AS VDOS_ZGZID, dbo.DSN_DokumentySprzedazyNaglowki.DSN_DataImprezy AS VDOS_DataImprezy, dbo.KDD_KontrahenciDoDokumentow.KDD_NIP AS VDOS_NIP
FROM            dbo.DSN_DokumentySprzedazyNaglowki LEFT OUTER JOIN
                         dbo.KDD_KontrahenciDoDokumentow ON dbo.DSN_DokumentySprzedazyNaglowki.DSN_KDDID = dbo.KDD_KontrahenciDoDokumentow.KDD_ID LEFT OUTER JOIN
                         dbo.FVN_FakturyVATNaglowki ON dbo.DSN_DokumentySprzedazyNaglowki.DSN_FVNID = dbo.FVN_FakturyVATNaglowki.FVN_ID LEFT OUTER JOIN
                         dbo.OPR_Operatorzy ON dbo.DSN_DokumentySprzedazyNaglowki.DSN_OPRID = dbo.OPR_Operatorzy.OPR_ID LEFT OUTER JOIN
                         dbo.VDSW_DokumentySprzedazyWartosc ON dbo.DSN_DokumentySprzedazyNaglowki.DSN_ID = dbo.VDSW_DokumentySprzedazyWartosc.VDSW_DSNID
";
           DBIndex oIndex = new  DBIndex();
           // No index is added, so the returned DBView carries only the name and the query text.
           return oView;
		
		}
    }
}
