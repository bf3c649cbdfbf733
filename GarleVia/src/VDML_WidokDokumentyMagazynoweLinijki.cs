/*
 * Describes the view VDML_WidokDokumentyMagazynoweLinijki. Its text joins
 * DML_DokumentyMagazynoweLinijki rows with their DMN_DokumentyMagazynoweNaglowki header and their
 * PTM_PartieTowarowMagazynowych batch. No index is added, so GetSQLCreateIndexForView on this view
 * returns an empty string.
 */
using System.Data.SqlClient;


namespace GarleVia
{
    public class VDML_WidokDokumentyMagazynoweLinijki
    {
        public static DBView CreateView()
        {
            DBView dbView = new DBView();
            
            // Must match the name inside the CREATE VIEW text, since any index SQL targets
            // [dbo].[_Name].
            dbView._Name = "VDML_WidokDokumentyMagazynoweLinijki";

            // Both joins are INNER, so a line without a matching header (DML_DMNID = DMN_ID) or
            // batch (DML_PTMID = PTM_ID) is dropped. Only lines with DML_CzyZmieniloStan = 1 are
            // kept. Most output columns are renamed with a VDML_ prefix, but the last four
            // (PTM_WALID, PTM_CenaWWalucie, PTM_PANID, DML_CzyZweryfikowanoKodPaskowy) keep their
            // source names. ISNULL turns a null DML_RENID into 0 in VDML_RENID. The view is not
            // schema-bound, so SQL Server cannot index it as written.
            dbView._Text = "CREATE VIEW dbo.VDML_WidokDokumentyMagazynoweLinijki\r\nAS\r\nSELECT        dbo.DML_DokumentyMagazynoweLinijki.DML_PTMID AS VDML_PTMID, dbo.DML_DokumentyMagazynoweLinijki.DML_IloscJMZ AS VDML_IloscJMZ, \r\n                         dbo.DML_DokumentyMagazynoweLinijki.DML_CzyUtworzeniePartii AS VDML_CzyUtworzeniePartii, dbo.DMN_DokumentyMagazynoweNaglowki.DMN_ID AS VDML_DMNID, \r\n                         dbo.DMN_DokumentyMagazynoweNaglowki.DMN_MAGID AS VDML_MAGID, dbo.DMN_DokumentyMagazynoweNaglowki.DMN_DataDokumentu AS VDML_DataDokumentu, \r\n                         dbo.PTM_PartieTowarowMagazynowych.PTM_ARTID AS VDML_ARTID, dbo.PTM_PartieTowarowMagazynowych.PTM_Zawartosc AS VDML_Zawartosc, \r\n                         dbo.PTM_PartieTowarowMagazynowych.PTM_JMZ AS VDML_JMZ, dbo.PTM_PartieTowarowMagazynowych.PTM_JMM AS VDML_JMM, \r\n                         dbo.PTM_PartieTowarowMagazynowych.PTM_CenaNettoJMM AS VDML_CenaNettoJMM, dbo.PTM_PartieTowarowMagazynowych.PTM_VATSymbol AS VDML_VATSymbol, \r\n                         dbo.PTM_PartieTowarowMagazynowych.PTM_VATProcent AS VDML_VATProcent, dbo.PTM_PartieTowarowMagazynowych.PTM_DataWaznosci AS VDML_DataWaznosci, \r\n                         dbo.DML_DokumentyMagazynoweLinijki.DML_ID AS VDML_DMLID, dbo.DML_DokumentyMagazynoweLinijki.DML_DMLIDZwiazany AS VDML_DMLIDZwiazany, \r\n                         dbo.DML_DokumentyMagazynoweLinijki.DML_DMLIDNadrzedny AS VDML_DMLIDNadrzedny, ISNULL(dbo.DML_DokumentyMagazynoweLinijki.DML_RENID, 0) AS VDML_RENID, \r\n                         dbo.DML_DokumentyMagazynoweLinijki.DML_DMLIDSkadZdjal AS VDML_DMLIDSkadZdjal, dbo.DML_DokumentyMagazynoweLinijki.DML_SNLID AS VDML_SNLID, \r\n                         dbo.DML_DokumentyMagazynoweLinijki.DML_CzyRozchodowana AS VDML_CzyRozchodowana, dbo.DML_DokumentyMagazynoweLinijki.DML_DSLID AS VDML_DSLID, \r\n                         dbo.DMN_DokumentyMagazynoweNaglowki.DMN_DORID AS VDML_DORID, dbo.DML_DokumentyMagazynoweLinijki.DML_IloscPrzyjeta AS VDML_IloscPrzyjeta, \r\n                         dbo.DMN_DokumentyMagazynoweNaglowki.DMN_MAGIDDoPobraniaSurowcow AS VDML_MAGIDDoPobraniaSurowcow, dbo.PTM_PartieTowarowMagazynowych.PTM_CechaP AS VDML_CechaP, \r\n                         dbo.PTM_PartieTowarowMagazynowych.PTM_CechaR AS VDML_CechaR, dbo.PTM_PartieTowarowMagazynowych.PTM_CechaK AS VDML_CechaK, dbo.PTM_PartieTowarowMagazynowych.PTM_WALID, \r\n                         dbo.PTM_PartieTowarowMagazynowych.PTM_CenaWWalucie, dbo.PTM_PartieTowarowMagazynowych.PTM_PANID, dbo.DML_DokumentyMagazynoweLinijki.DML_CzyZweryfikowanoKodPaskowy\r\nFROM            dbo.DML_DokumentyMagazynoweLinijki INNER JOIN\r\n                         dbo.DMN_DokumentyMagazynoweNaglowki ON dbo.DML_DokumentyMagazynoweLinijki.DML_DMNID = dbo.DMN_DokumentyMagazynoweNaglowki.DMN_ID INNER JOIN\r\n                         dbo.PTM_PartieTowarowMagazynowych ON dbo.DML_DokumentyMagazynoweLinijki.DML_PTMID = dbo.PTM_PartieTowarowMagazynowych.PTM_ID\r\nWHERE        (dbo.DML_DokumentyMagazynoweLinijki.DML_CzyZmieniloStan = 1)\r\n";
            //INDEKSY
            DBIndex dbIndex = new DBIndex();

            return(dbView);
        }
    }
}
