/*
 * Builds a DBView whose SQL joins each ART_Artykuly row to its categories through AXK_ArtXKat. It
 * also joins each article to JEM_JednostkiMiary, JEK_JednostkiMiaryKopiaTabelaGenerowana,
 * ARR_ArtykulyRodzaje and KRM_KierunkiRozchodowMagazynowych, and two indexes are then attached to
 * the view. Because every join is INNER, an article with no category link, or with a missing row
 * in any joined table, does not appear. An article linked to several categories appears once per
 * category.
 */
namespace GarleVia
{
    public class VART_ArtykulyDoRaportu
    {
        public static GarleVia.DBView CreateView()
        {
            GarleVia.DBView view = new GarleVia.DBView();
            //
            // TABLE
            //
            view._Name = "VART_ArtykulyDoRaportu";
            // SQL Server allows a view to be indexed only when it uses WITH SCHEMABINDING, which
            // also blocks changes to the referenced columns while the view exists. The
            // ART_JEMIDZawartosci name comes from JEK_JednostkiMiaryKopiaTabelaGenerowana rather
            // than a second join to JEM_JednostkiMiary, because an indexed view cannot reference
            // the same table twice. The two names are aliased JEM_IDSprzedazy and
            // JEM_IDZawartosci.
            view._Text = @"CREATE VIEW dbo.VART_ArtykulyDoRaportu
WITH SCHEMABINDING 
AS
SELECT        dbo.KAT_Kategorie.KAT_ID, dbo.KAT_Kategorie.KAT_Nr, dbo.KAT_Kategorie.KAT_Skrot, dbo.KAT_Kategorie.KAT_Nazwa, dbo.KAT_Kategorie.KAT_KATIDNadrzednej, dbo.ART_Artykuly.ART_ID, dbo.ART_Artykuly.ART_Nr, 
                         dbo.ART_Artykuly.ART_Skrot, dbo.ART_Artykuly.ART_Nazwa, dbo.ART_Artykuly.ART_ARRID, dbo.ART_Artykuly.ART_KRMID, dbo.ART_Artykuly.ART_JEMIDZawartosci, dbo.ART_Artykuly.ART_JEMIDSprzedazy, 
                         dbo.ART_Artykuly.ART_OBRIDDuzy, dbo.ART_Artykuly.ART_OBRIDMaly, dbo.ART_Artykuly.ART_ATCID, dbo.ART_Artykuly.ART_Kolor, dbo.ART_Artykuly.ART_VATNr, dbo.ART_Artykuly.ART_PKWiU, 
                         dbo.ART_Artykuly.ART_CenaKatalogowa, dbo.ART_Artykuly.ART_MarzaProcent, dbo.ART_Artykuly.ART_MarzaKwota, dbo.ART_Artykuly.ART_PunktyPlus, dbo.ART_Artykuly.ART_PunktyMinus, 
                         dbo.ART_Artykuly.ART_ZaokraglenieDlaAsygnat, dbo.ART_Artykuly.ART_PrecyzjaSprzedazy, dbo.ART_Artykuly.ART_NrDF, dbo.ART_Artykuly.ART_CiezarWlasciwy, dbo.ART_Artykuly.ART_CzyPodlegaRozbiorowi, 
                         dbo.ART_Artykuly.ART_CzyProduktDotowany, dbo.ART_Artykuly.ART_CzySprzedazNaMinuty, dbo.ART_Artykuly.ART_CzySprzedawany, dbo.ART_Artykuly.ART_CzyMagazynowany, 
                         dbo.ART_Artykuly.ART_CzyZastrzezonyWSprzedazy, dbo.ART_Artykuly.ART_CzyZablokowanySprzedazowo, dbo.ART_Artykuly.ART_CzyZablokowanyMagazynowo, dbo.ART_Artykuly.ART_CzyUsuniety, 
                         dbo.ART_Artykuly.ART_CzyRozchodTylkoZWlasnegoStanu, dbo.ART_Artykuly.ART_Opis, dbo.ART_Artykuly.ART_CzyWazony, dbo.ART_Artykuly.ART_WAGID, dbo.JEM_JednostkiMiary.JEM_Nazwa AS JEM_IDSprzedazy, 
                         dbo.JEK_JednostkiMiaryKopiaTabelaGenerowana.JEK_Nazwa AS JEM_IDZawartosci, dbo.ARR_ArtykulyRodzaje.ARR_Skrot, dbo.ARR_ArtykulyRodzaje.ARR_Nazwa, dbo.KRM_KierunkiRozchodowMagazynowych.KRM_Skrot, 
                         dbo.KRM_KierunkiRozchodowMagazynowych.KRM_Nazwa, dbo.KRM_KierunkiRozchodowMagazynowych.KRM_Opis, dbo.KAT_Kategorie.KAT_ARTIDZastepczego, dbo.KAT_Kategorie.KAT_NumerExperta, 
                         dbo.ART_Artykuly.ART_ProcentUbytkow, dbo.ART_Artykuly.ART_CzyMaRecepture, dbo.KAT_Kategorie.KAT_KGRID, dbo.ART_Artykuly.ART_VATNrZakupu, dbo.ART_Artykuly.ART_KONIDProducenta, 
                         dbo.ART_Artykuly.ART_DopuszczalnyCzasSkladowania
FROM            dbo.ART_Artykuly INNER JOIN
                         dbo.AXK_ArtXKat ON dbo.ART_Artykuly.ART_ID = dbo.AXK_ArtXKat.AXK_ARTID INNER JOIN
                         dbo.JEM_JednostkiMiary ON dbo.ART_Artykuly.ART_JEMIDSprzedazy = dbo.JEM_JednostkiMiary.JEM_ID INNER JOIN
                         dbo.JEK_JednostkiMiaryKopiaTabelaGenerowana ON dbo.ART_Artykuly.ART_JEMIDZawartosci = dbo.JEK_JednostkiMiaryKopiaTabelaGenerowana.JEK_ID INNER JOIN
                         dbo.KAT_Kategorie ON dbo.AXK_ArtXKat.AXK_KATID = dbo.KAT_Kategorie.KAT_ID INNER JOIN
                         dbo.ARR_ArtykulyRodzaje ON dbo.ART_Artykuly.ART_ARRID = dbo.ARR_ArtykulyRodzaje.ARR_ID INNER JOIN
                         dbo.KRM_KierunkiRozchodowMagazynowych ON dbo.ART_Artykuly.ART_KRMID = dbo.KRM_KierunkiRozchodowMagazynowych.KRM_ID
";


            //
            // INDEKSY
            //
            GarleVia.DBIndex idx = new GarleVia.DBIndex();

            // IX_VART_ADR_ARRID sets neither the unique nor the clustered flag and covers
            // ART_ARRID for lookups by that column.
            idx = new GarleVia.DBIndex();
            idx._name = "IX_VART_ADR_ARRID";
            idx.AddField("ART_ARRID", false);
            view.AddIndex(idx);
            // VART_ADRINDEXMAIN is the unique clustered index. It uses ART_ID plus KAT_ID because
            // an article can repeat once per linked category, so ART_ID alone would not be unique.
            // SQL Server requires a view's unique clustered index to exist before any other index
            // on that view.
            idx = new GarleVia.DBIndex();
            idx._name = "VART_ADRINDEXMAIN";
            idx._is_unique = true;
            idx._is_clustered = true;
            idx.AddField("ART_ID", false);
            idx.AddField("KAT_ID", false);
            view.AddIndex(idx);

            return view;
        }
    }
}
