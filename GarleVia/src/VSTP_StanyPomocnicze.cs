/*
 * Builds a DBView holding the schema-bound CREATE VIEW text for VSTP_StanyPomocnicze and attaches
 * four indexes. The view sums DML_IloscJMZ and counts DML lines, grouped by DMN_MAGID, document
 * date, DML_PTMID and DML_DMLIDSkadZdjal.
 */
using System.Windows;

namespace GarleVia
{
    public class VSTP_StanyPomocnicze
    {
        public static DBView CreateView()
        {
            var DBv = new DBView();

            DBv._Name = "VSTP_StanyPomocnicze";
            // Only lines with DML_CzyZmieniloStan = 1 and DML_CzyUtworzeniePartii = 0 count. For
            // example, two such lines sharing MAGID, date, PTMID and DMLIDSkadZdjal with
            // quantities 4 and -1 give VSTP_Ilosc 3 and VSTP_IloscPozycji 2. SQL Server requires
            // COUNT_BIG(*) in a grouped indexed view.
            DBv._Text = @"

CREATE VIEW [dbo].[VSTP_StanyPomocnicze]
   WITH SCHEMABINDING
AS
SELECT     dbo.DMN_DokumentyMagazynoweNaglowki.DMN_MAGID AS VSTP_MAGID, 
                      dbo.DMN_DokumentyMagazynoweNaglowki.DMN_DataDokumentu AS VSTP_DataDokumentu, dbo.DML_DokumentyMagazynoweLinijki.DML_PTMID AS VSTP_PTMID, 
                      dbo.DML_DokumentyMagazynoweLinijki.DML_DMLIDSkadZdjal AS VSTP_DMLIDSkadZdjal, SUM(dbo.DML_DokumentyMagazynoweLinijki.DML_IloscJMZ) 
                      AS VSTP_Ilosc, COUNT_BIG(*) AS VSTP_IloscPozycji
FROM         dbo.DML_DokumentyMagazynoweLinijki INNER JOIN
                      dbo.DMN_DokumentyMagazynoweNaglowki ON dbo.DML_DokumentyMagazynoweLinijki.DML_DMNID = dbo.DMN_DokumentyMagazynoweNaglowki.DMN_ID
WHERE     (dbo.DML_DokumentyMagazynoweLinijki.DML_CzyZmieniloStan = 1) AND (dbo.DML_DokumentyMagazynoweLinijki.DML_CzyUtworzeniePartii = 0)
GROUP BY dbo.DMN_DokumentyMagazynoweNaglowki.DMN_MAGID, dbo.DMN_DokumentyMagazynoweNaglowki.DMN_DataDokumentu, 
                      dbo.DML_DokumentyMagazynoweLinijki.DML_PTMID, dbo.DML_DokumentyMagazynoweLinijki.DML_DMLIDSkadZdjal


";
           
            var DBIndex = new DBIndex();

            #region ind VSTAP_IndexMainData

            DBIndex = new DBIndex();
            DBIndex._name = "IX_VSTAP_DATA";           
            DBIndex.AddField("VSTP_DataDokumentu");


            DBv.AddIndex(DBIndex);

            #endregion

             #region ind IX_VSTAP_SkadZdjal

            DBIndex = new DBIndex();
            DBIndex._name = "IX_VSTAP_SkadZdjal";           
            DBIndex.AddField("VSTP_DMLIDSkadZdjal");
            

            DBv.AddIndex(DBIndex);

            #endregion

            #region ind VSTAP_PK

            DBIndex = new DBIndex();
            DBIndex._name = "IX_VSTP_MAGID";                      
            DBIndex.AddField("VSTP_MAGID");
            DBv.AddIndex(DBIndex);

            #endregion

             #region ind VSTP_IndexMain
            // The four key columns are exactly the GROUP BY columns, so every view row is unique
            // under this index. Leading with VSTP_DMLIDSkadZdjal stores rows ordered by that
            // column first. SQL Server builds the three nonclustered indexes only once this
            // clustered one exists.
            DBIndex = new DBIndex();
            DBIndex._name = "VSTP_IndexMain";           
            DBIndex._is_unique = true;                        
            DBIndex._is_clustered = true;
            DBIndex.AddField("VSTP_DMLIDSkadZdjal");
            DBIndex.AddField("VSTP_MAGID");
            DBIndex.AddField("VSTP_PTMID");
            DBIndex.AddField("VSTP_DataDokumentu");

            DBv.AddIndex(DBIndex);

            #endregion


            return DBv;
        }
    }
}
