/*
 * Builds a DBView holding a schema-bound CREATE VIEW over KON_Kontrahenci that returns each KON_ID
 * with KON_NIP and KON_KodPocztowy stripped of hyphens. It attaches indexes for lookups on either
 * value.
 */
using System.Windows;

namespace GarleVia
{
    public class VKON_SzukanieNipowiKodowPocztowych
    {
        public static DBView CreateView()
        {
            var DBv = new DBView();

            DBv._Name = "VKON_SzukanieNipowiKodowPocztowych";
            // Hyphens are removed, NULL becomes an empty string and the result is cut to 50
            // characters, so '123-456-78-90' becomes '1234567890'. A row is kept when either
            // left-trimmed value is longer than 3 characters, so the other value may still be
            // empty.
            DBv._Text = @"




CREATE VIEW [dbo].[VKON_SzukanieNipowiKodowPocztowych]
WITH SCHEMABINDING 
AS
SELECT        KON_ID, LEFT(ISNULL(REPLACE(KON_NIP, '-', ''), ''), 50) AS KON_NIP, LEFT(ISNULL(REPLACE(KON_KodPocztowy, '-', ''), ''), 50) AS KON_KodPocztowy
FROM            dbo.KON_Kontrahenci
WHERE        (LEN(LTRIM(KON_NIP)) > 3) OR (LEN(LTRIM(KON_KodPocztowy)) > 3)




";
           
            var DBIndex = new DBIndex();

            #region ind VKON_IndexKodPocztowy

            DBIndex = new DBIndex();
            DBIndex._name = "IX_VKON_KodPocztowy";           
            DBIndex.AddField("KON_KodPocztowy");
            

            DBv.AddIndex(DBIndex);

            #endregion

             #region ind VKON_IndexNIP
            DBIndex = new DBIndex();
            DBIndex._name = "IX_VKON_NIP";
            
            DBIndex.AddField("KON_NIP");
            

            DBv.AddIndex(DBIndex);

            #endregion

             #region ind VKON_Main
             // SQL Server accepts the two nonclustered indexes above only once this unique
             // clustered index on KON_ID exists.
             DBIndex = new DBIndex();
            DBIndex._name = "IX_VKON_SNIKPMain";           
            DBIndex._is_unique = true;        
            DBIndex._is_clustered = true;
            DBIndex.AddField("KON_ID");

            DBv.AddIndex(DBIndex);

            #endregion


            return DBv;
        }
    }
}
