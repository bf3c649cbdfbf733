/*
 * Supplies a schema-bound view that joins each line of SCL_SchematyDekretacjiLinijki to its header
 * in SCN_SchematyDekretacjiNaglowki, returning line and header columns together. The method builds
 * sixteen indexes on that view and adds them in turn. These are fourteen single-column indexes,
 * one multi-column search index and one unique clustered index on SCL_ID, which is added last. SQL
 * Server accepts nonclustered indexes on a view only after its unique clustered index exists, so
 * whatever creates these indexes must create VSCH_IndexMain first.
 */
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace GarleVia
{
    public class VSCH_SchematyDekretacjiPelny
    {
        public static DBView CreateView()
        {
            DBView oView = new DBView();
           oView._Name = "VSCH_SchematyDekretacjiPelny";
            // The join is INNER, so a line without a matching header is left out of the view. A
            // line whose SCL_SCNID matches one header appears exactly once, carrying that header's
            // columns.
            oView._Text = @"CREATE VIEW dbo.VSCH_SchematyDekretacjiPelny
WITH SCHEMABINDING 
AS
SELECT        dbo.SCN_SchematyDekretacjiNaglowki.SCN_Nazwa, dbo.SCN_SchematyDekretacjiNaglowki.SCN_DORID, dbo.SCN_SchematyDekretacjiNaglowki.SCN_LOKID, dbo.SCN_SchematyDekretacjiNaglowki.SCN_MAGID, 
                         dbo.SCN_SchematyDekretacjiNaglowki.SCN_SSPID, dbo.SCN_SchematyDekretacjiNaglowki.SCN_KodDokumentu, dbo.SCN_SchematyDekretacjiNaglowki.SCN_RejestrDocelowy, 
                         dbo.SCN_SchematyDekretacjiNaglowki.SCN_Kategoria, dbo.SCL_SchematyDekretacjiLinijki.SCL_FPLID, dbo.SCL_SchematyDekretacjiLinijki.SCL_TWKID, dbo.SCL_SchematyDekretacjiLinijki.SCL_CzyZnakMinus, 
                         dbo.SCL_SchematyDekretacjiLinijki.SCL_CzyStronaWn, dbo.SCL_SchematyDekretacjiLinijki.SCL_CzyWartoscBezwzglednia, dbo.SCL_SchematyDekretacjiLinijki.SCL_CzyRozrachunek, 
                         dbo.SCL_SchematyDekretacjiLinijki.SCL_KsiegowanieRownolegleSymfonia, dbo.SCL_SchematyDekretacjiLinijki.SCL_Segment1, dbo.SCL_SchematyDekretacjiLinijki.SCL_Segment2, 
                         dbo.SCL_SchematyDekretacjiLinijki.SCL_Segment3, dbo.SCL_SchematyDekretacjiLinijki.SCL_Segment4, dbo.SCL_SchematyDekretacjiLinijki.SCL_Segment5, dbo.SCL_SchematyDekretacjiLinijki.SCL_Segment6, 
                         dbo.SCL_SchematyDekretacjiLinijki.SCL_SCZID1, dbo.SCL_SchematyDekretacjiLinijki.SCL_SCZID2, dbo.SCL_SchematyDekretacjiLinijki.SCL_SCZID3, dbo.SCL_SchematyDekretacjiLinijki.SCL_SCZID4, 
                         dbo.SCL_SchematyDekretacjiLinijki.SCL_SCZID5, dbo.SCL_SchematyDekretacjiLinijki.SCL_SCZID6, dbo.SCL_SchematyDekretacjiLinijki.SCL_ProcentWartosci, dbo.SCL_SchematyDekretacjiLinijki.SCL_Kategoria, 
                         dbo.SCL_SchematyDekretacjiLinijki.SCL_Opis, dbo.SCL_SchematyDekretacjiLinijki.SCL_ID, dbo.SCL_SchematyDekretacjiLinijki.SCL_Kolejnosc, dbo.SCL_SchematyDekretacjiLinijki.SCL_NrDF, 
                         dbo.SCN_SchematyDekretacjiNaglowki.SCN_CzyFakturyKosztowe, dbo.SCN_SchematyDekretacjiNaglowki.SCN_DOGID, dbo.SCN_SchematyDekretacjiNaglowki.SCN_RodzajZaliczki, 
                         dbo.SCN_SchematyDekretacjiNaglowki.SCN_CzyKsiegowanieRachunkami, dbo.SCN_SchematyDekretacjiNaglowki.SCN_RodzajFiskalizacji, dbo.SCN_SchematyDekretacjiNaglowki.SCN_ID, 
                         dbo.SCN_SchematyDekretacjiNaglowki.SCN_CzyWysylacParagonyDoFaktur, dbo.SCN_SchematyDekretacjiNaglowki.SCN_FVSID, dbo.SCN_SchematyDekretacjiNaglowki.SCN_WALID, 
                         dbo.SCN_SchematyDekretacjiNaglowki.SCN_FVRID
FROM            dbo.SCL_SchematyDekretacjiLinijki INNER JOIN
                         dbo.SCN_SchematyDekretacjiNaglowki ON dbo.SCL_SchematyDekretacjiLinijki.SCL_SCNID = dbo.SCN_SchematyDekretacjiNaglowki.SCN_ID
"; 
           DBIndex oIndex = new  DBIndex();
           oIndex = new  DBIndex();
           // Each index in this run covers one column, so a filter on that column alone can seek
           // instead of scanning the view.
           oIndex._name = "IX_VSCH_DOGID";
           oIndex.AddField("SCN_DOGID", false);
           oView.AddIndex(oIndex);

           oIndex = new  DBIndex();
           oIndex._name = "IX_VSCH_DORID";
           oIndex.AddField("SCN_DORID", false);
           oView.AddIndex(oIndex);

           oIndex = new  DBIndex();
           oIndex._name = "IX_VSCH_FPLID";
           oIndex.AddField("SCL_FPLID", false);
           oView.AddIndex(oIndex);

           oIndex = new  DBIndex();
           oIndex._name = "IX_VSCH_FVRID";
           oIndex.AddField("SCN_FVRID", false);
           oView.AddIndex(oIndex);

           oIndex = new  DBIndex();
           oIndex._name = "IX_VSCH_LOKID";
           oIndex.AddField("SCN_LOKID", false);
           oView.AddIndex(oIndex);

           oIndex = new  DBIndex();
           oIndex._name = "IX_VSCH_MAGID";
           oIndex.AddField("SCN_MAGID", false);
           oView.AddIndex(oIndex);

           oIndex = new  DBIndex();
           // This index covers the header id, so all lines that belong to one SCN_ID can be
           // fetched through a seek.
           oIndex._name = "IX_VSCH_SCNID";
           oIndex.AddField("SCN_ID", false);
           oView.AddIndex(oIndex);

           oIndex = new  DBIndex();
           // Six matching single-column indexes cover SCL_SCZID1 through SCL_SCZID6, one per
           // column, so a lookup on any one of them can seek.
           oIndex._name = "IX_VSCH_SCZID1";
           oIndex.AddField("SCL_SCZID1", false);
           oView.AddIndex(oIndex);

           oIndex = new  DBIndex();
           oIndex._name = "IX_VSCH_SCZID2";
           oIndex.AddField("SCL_SCZID2", false);
           oView.AddIndex(oIndex);

           oIndex = new  DBIndex();
           oIndex._name = "IX_VSCH_SCZID3";
           oIndex.AddField("SCL_SCZID3", false);
           oView.AddIndex(oIndex);

           oIndex = new  DBIndex();
           oIndex._name = "IX_VSCH_SCZID4";
           oIndex.AddField("SCL_SCZID4", false);
           oView.AddIndex(oIndex);

           oIndex = new  DBIndex();
           oIndex._name = "IX_VSCH_SCZID5";
           oIndex.AddField("SCL_SCZID5", false);
           oView.AddIndex(oIndex);

           oIndex = new  DBIndex();
           oIndex._name = "IX_VSCH_SCZID6";
           oIndex.AddField("SCL_SCZID6", false);
           oView.AddIndex(oIndex);

           oIndex = new  DBIndex();
           // Column order matters in this composite index. A search that filters on SCL_FPLID, or
           // on SCL_FPLID and SCL_TWKID, can seek on its leading columns. A filter on SCN_SSPID
           // alone cannot seek through it and relies on other indexes or scans instead.
           oIndex._name = "IX_VSCH_Szukanie";
           oIndex.AddField("SCL_FPLID", false);
           oIndex.AddField("SCL_TWKID", false);
           oIndex.AddField("SCN_CzyFakturyKosztowe", false);
           oIndex.AddField("SCN_DOGID", false);
           oIndex.AddField("SCN_DORID", false);
           oIndex.AddField("SCN_LOKID", false);
           oIndex.AddField("SCN_MAGID", false);
           oIndex.AddField("SCN_RodzajFiskalizacji", false);
           oIndex.AddField("SCN_RodzajZaliczki", false);
           oIndex.AddField("SCN_SSPID", false);
           oIndex.AddField("SCN_FVRID", false);
           oView.AddIndex(oIndex);

           oIndex = new  DBIndex();
           oIndex._name = "IX_VSCH_TWKID";
           // This index on SCL_TWKID alone serves searches that do not include the leading column
           // of IX_VSCH_Szukanie.
           oIndex.AddField("SCL_TWKID", false);
           oView.AddIndex(oIndex);

           oIndex = new  DBIndex();
           // The unique clustered index on SCL_ID requires each line id to appear once in the
           // view. That holds as long as every line matches at most one header row.
           oIndex._name = "VSCH_IndexMain";
           oIndex._is_unique = true;
           oIndex._is_clustered = true;
           oIndex.AddField("SCL_ID", false);
           oView.AddIndex(oIndex);


           
        return oView;
		
		}

    }
}
