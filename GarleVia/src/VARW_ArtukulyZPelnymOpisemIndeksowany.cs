/*
 * Builds the definition of an indexed view that joins ART_Artykuly with AXK_ArtXKat,
 * KAT_Kategorie, JEM_JednostkiMiary, JEK_JednostkiMiaryKopiaTabelaGenerowana, ARR_ArtykulyRodzaje
 * and KRM_KierunkiRozchodowMagazynowych into one wide row per article and category link. The view
 * text is stored verbatim in _Text, and seven indexes are attached, one of them the unique
 * clustered VARW_INDEXMAIN on ART_ID and KAT_ID. SQL Server allows indexes only on a view created
 * WITH SCHEMABINDING that uses two-part dbo. names, as this text does.
 */
using System.Data.SqlClient;

namespace GarleVia
{
    public class VARW_ArtukulyZPelnymOpisemIndeksowany
    {
        public static DBView CreateView()
        {
            DBView v_VARW = new DBView();
            v_VARW._Name = "VARW_ArtukulyZPelnymOpisemIndeksowany";
            // All six joins are INNER, so an ART_Artykuly row appears only when every joined table
            // has a match, and only for categories with KAT_KGRID = 1; an article linked to three
            // such categories yields three rows. CzySklepowy is 1 only when ART_CzyMagazynowany =
            // 1, ART_CzyZablokowanySprzedazowo = 0, ART_CzyUsuniety = 0 and ART_CzySprzedawany =
            // 1, so an article with ART_CzyUsuniety = 1 gets 0. The JEK_Nazwa value is aliased
            // JEM_IDSprzedazy and JEM_Nazwa is aliased JEM_IDZawartosci.
            v_VARW._Text = "CREATE VIEW dbo.VARW_ArtukulyZPelnymOpisemIndeksowany\r\nWITH SCHEMABINDING \r\nAS\r\nSELECT        dbo.KAT_Kategorie.KAT_ID, dbo.KAT_Kategorie.KAT_Nr, dbo.KAT_Kategorie.KAT_Skrot, dbo.KAT_Kategorie.KAT_Nazwa, dbo.KAT_Kategorie.KAT_KATIDNadrzednej, dbo.ART_Artykuly.ART_ID, dbo.ART_Artykuly.ART_Nr, \r\n                         dbo.ART_Artykuly.ART_Skrot, dbo.ART_Artykuly.ART_Nazwa, dbo.ART_Artykuly.ART_ARRID, dbo.ART_Artykuly.ART_KRMID, dbo.ART_Artykuly.ART_JEMIDZawartosci, dbo.ART_Artykuly.ART_JEMIDSprzedazy, \r\n                         dbo.ART_Artykuly.ART_OBRIDDuzy, dbo.ART_Artykuly.ART_OBRIDMaly, dbo.ART_Artykuly.ART_ATCID, dbo.ART_Artykuly.ART_Kolor, dbo.ART_Artykuly.ART_VATNr, dbo.ART_Artykuly.ART_PKWiU, \r\n                         dbo.ART_Artykuly.ART_CenaKatalogowa, dbo.ART_Artykuly.ART_MarzaProcent, dbo.ART_Artykuly.ART_MarzaKwota, dbo.ART_Artykuly.ART_PunktyPlus, dbo.ART_Artykuly.ART_PunktyMinus, \r\n                         dbo.ART_Artykuly.ART_ZaokraglenieDlaAsygnat, dbo.ART_Artykuly.ART_PrecyzjaSprzedazy, dbo.ART_Artykuly.ART_NrDF, dbo.ART_Artykuly.ART_CiezarWlasciwy, dbo.ART_Artykuly.ART_CzyPodlegaRozbiorowi, \r\n                         dbo.ART_Artykuly.ART_CzyProduktDotowany, dbo.ART_Artykuly.ART_CzySprzedazNaMinuty, dbo.ART_Artykuly.ART_CzySprzedawany, dbo.ART_Artykuly.ART_CzyMagazynowany, \r\n                         dbo.ART_Artykuly.ART_CzyZastrzezonyWSprzedazy, dbo.ART_Artykuly.ART_CzyZablokowanySprzedazowo, dbo.ART_Artykuly.ART_CzyZablokowanyMagazynowo, dbo.ART_Artykuly.ART_CzyUsuniety, \r\n                         dbo.ART_Artykuly.ART_CzyRozchodTylkoZWlasnegoStanu, dbo.ART_Artykuly.ART_Opis, dbo.ART_Artykuly.ART_CzyWazony, dbo.ART_Artykuly.ART_WAGID, \r\n                         dbo.JEK_JednostkiMiaryKopiaTabelaGenerowana.JEK_Nazwa AS JEM_IDSprzedazy, dbo.JEM_JednostkiMiary.JEM_Nazwa AS JEM_IDZawartosci, dbo.ARR_ArtykulyRodzaje.ARR_Skrot, dbo.ARR_ArtykulyRodzaje.ARR_Nazwa, \r\n                         dbo.KRM_KierunkiRozchodowMagazynowych.KRM_Skrot, dbo.KRM_KierunkiRozchodowMagazynowych.KRM_Nazwa, dbo.KRM_KierunkiRozchodowMagazynowych.KRM_Opis, dbo.KAT_Kategorie.KAT_ARTIDZastepczego, \r\n                         dbo.KAT_Kategorie.KAT_NumerExperta, dbo.ART_Artykuly.ART_ProcentUbytkow, dbo.ART_Artykuly.ART_CzyMaRecepture, dbo.ART_Artykuly.ART_VATNrZakupu, dbo.JEM_JednostkiMiary.JEM_Przelicznik100G, \r\n                         dbo.ART_Artykuly.ART_CzasWykonania, dbo.ART_Artykuly.ART_KONIDProducenta, dbo.ART_Artykuly.ART_Waga, dbo.KAT_Kategorie.KAT_CzyCechaP, dbo.KAT_Kategorie.KAT_CzyCechaR, dbo.KAT_Kategorie.KAT_CzyCechaK, \r\n                         dbo.KAT_Kategorie.KAT_CzyBlokowacRabat, CASE WHEN ART_CzyMagazynowany = 1 AND ART_CzyZablokowanySprzedazowo = 0 AND ART_CzyUsuniety = 0 AND \r\n                         ART_CzySprzedawany = 1 THEN 1 ELSE 0 END AS CzySklepowy, dbo.ART_Artykuly.ART_JEMIDAkcycowa, dbo.ART_Artykuly.ART_IloscJMAkcyzowych, dbo.ART_Artykuly.ART_CzasProdukcjiGodzin, \r\n                         dbo.ART_Artykuly.ART_DopuszczalnyCzasSkladowania, dbo.ART_Artykuly.ART_NazwaProcesuProdukcyjnego, dbo.ART_Artykuly.ART_IloscProdukowanaJednorazowo, dbo.ART_Artykuly.ART_IloscMinimalnaProdukcji, \r\n                         dbo.ART_Artykuly.ART_Pracochlonnosc, dbo.ART_Artykuly.ART_CzyPracochlonnoscStala, dbo.ART_Artykuly.ART_CenaMinimalna, dbo.ART_Artykuly.ART_KosztSzacunkowy, dbo.ART_Artykuly.ART_OgraniczenieSprzedazy, \r\n                         dbo.ART_Artykuly.ART_VATNrWynos, dbo.KAT_Kategorie.KAT_CzyNaWynosDlaSystemowZewnetrznych, dbo.KAT_Kategorie.KAT_CzyWymuszacOpisDoKuchni, dbo.JEM_JednostkiMiary.JEM_OpisDlaEDI, \r\n                         dbo.JEM_JednostkiMiary.JEM_JednostkaPodzielonaPrzez1000, dbo.ART_Artykuly.ART_MarzaMaksymalnaProcent, dbo.KAT_Kategorie.KAT_DomyslnaKolejnoscPodawania\r\nFROM            dbo.ART_Artykuly INNER JOIN\r\n                         dbo.AXK_ArtXKat ON dbo.ART_Artykuly.ART_ID = dbo.AXK_ArtXKat.AXK_ARTID INNER JOIN\r\n                         dbo.JEM_JednostkiMiary ON dbo.ART_Artykuly.ART_JEMIDZawartosci = dbo.JEM_JednostkiMiary.JEM_ID INNER JOIN\r\n                         dbo.JEK_JednostkiMiaryKopiaTabelaGenerowana ON dbo.ART_Artykuly.ART_JEMIDSprzedazy = dbo.JEK_JednostkiMiaryKopiaTabelaGenerowana.JEK_ID INNER JOIN\r\n                         dbo.KAT_Kategorie ON dbo.AXK_ArtXKat.AXK_KATID = dbo.KAT_Kategorie.KAT_ID AND dbo.KAT_Kategorie.KAT_KGRID = 1 INNER JOIN\r\n                         dbo.ARR_ArtykulyRodzaje ON dbo.ART_Artykuly.ART_ARRID = dbo.ARR_ArtykulyRodzaje.ARR_ID INNER JOIN\r\n                         dbo.KRM_KierunkiRozchodowMagazynowych ON dbo.ART_Artykuly.ART_KRMID = dbo.KRM_KierunkiRozchodowMagazynowych.KRM_ID\r\n";
            DBIndex v_indeks = new DBIndex();
            v_indeks = new DBIndex();
            v_indeks._name = "IX_VARW_ARRID";
            // Here AddField takes only a column name and a flag, unlike the four-argument form the
            // table builders use.
            v_indeks.AddField("ART_ARRID", false);
            v_VARW.AddIndex(v_indeks);
            v_indeks = new DBIndex();
            v_indeks._name = "IX_VARW_ARTID";
            // ART_ID alone is not unique in the view, because one article can appear under several
            // categories, so this index is non-unique.
            v_indeks.AddField("ART_ID", false);
            v_VARW.AddIndex(v_indeks);
            v_indeks = new DBIndex();
            v_indeks._name = "IX_VARW_ARTNR";
            v_indeks.AddField("ART_Nr", false);
            v_VARW.AddIndex(v_indeks);
            v_indeks = new DBIndex();
            v_indeks._name = "IX_VARW_JEMIDAKCYZOWA";
            // The column name ART_JEMIDAkcycowa must match the view's select list exactly as
            // spelled.
            v_indeks.AddField("ART_JEMIDAkcycowa", false);
            v_VARW.AddIndex(v_indeks);
            v_indeks = new DBIndex();
            v_indeks._name = "IX_VARW_KATID";
            v_indeks.AddField("KAT_ID", false);
            v_VARW.AddIndex(v_indeks);
            v_indeks = new DBIndex();
            v_indeks._name = "IX_VARW_SKROT";
            v_indeks.AddField("ART_Skrot", false);
            v_VARW.AddIndex(v_indeks);
            v_indeks = new DBIndex();
            // SQL Server builds no other index on a view until this unique clustered index exists,
            // so whatever creates the indexes must create it first, even though it is added last
            // here. Building it fails if any join yields more than one row for the same ART_ID and
            // KAT_ID pair, for example through duplicate AXK_ArtXKat links.
            v_indeks._name = "VARW_INDEXMAIN";
            v_indeks._is_unique = true;
            v_indeks._is_clustered = true;
            v_indeks.AddField("ART_ID", false);
            v_indeks.AddField("KAT_ID", false);
            v_VARW.AddIndex(v_indeks);
            return v_VARW;
        }
    }
}
