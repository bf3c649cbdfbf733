/*
 * Builds a schemabound, indexed view over DMN_DokumentyMagazynoweNaglowki rows with DMN_DORID =
 * 15, pairing each DMN_ID with a number parsed from DMN_NumerDokumentuObcego. The view needs the
 * unique clustered index on DMN_ID before it can take any index. A second index on the parsed
 * DMN_IDWYSLANEGO serves lookups by that number.
 */
using System.Data.SqlClient;

namespace GarleVia
{
    public class VDMN_PowiazanieTransferow
    {
        public static DBView CreateView()
        {
            DBView v_VDMN = new DBView();
            v_VDMN._Name = "VDMN_PowiazanieTransferow";
            // The substring stops before the '|'; where isnumeric fails, for example on text or
            // with no '|', the value is 0, so many rows may share it.
            v_VDMN._Text = "\r\nCREATE VIEW [dbo].[VDMN_PowiazanieTransferow]\r\nwith schemabinding\r\nAS\r\n\r\nSELECT     DMN_ID, CASE WHEN isnumeric(substring(DMN_NumerDokumentuObcego, 0, charindex('|', DMN_NumerDokumentuObcego))) = 1 THEN CONVERT(bigint, \r\n                      substring(DMN_NumerDokumentuObcego, 0, charindex('|', DMN_NumerDokumentuObcego))) ELSE 0 END AS DMN_IDWYSLANEGO\r\nFROM         dbo.DMN_DokumentyMagazynoweNaglowki where DMN_DORID=15\r\n\r\n";
            DBIndex v_Indeks = new DBIndex();
            v_Indeks = new DBIndex();
            v_Indeks._name = "IX_VDMN_GLOWNY";
            v_Indeks._is_unique = true;
            v_Indeks._is_clustered = true;
            v_Indeks.AddField("DMN_ID", false);
            v_VDMN.AddIndex(v_Indeks);
            v_Indeks = new DBIndex();
            v_Indeks._name = "IX_VDMN_WYSLANY";
            v_Indeks.AddField("DMN_IDWYSLANEGO", false);
            v_VDMN.AddIndex(v_Indeks);

            return v_VDMN;
        }
    }
}
