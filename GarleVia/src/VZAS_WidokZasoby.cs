/*
 * Returns a DBView with the SQL of a schema-bound view. The view puts each ZAS_Zasoby row beside
 * the columns of its ROZ_RodzajeZasobow row and the DIR_IloscMinut of that kind's
 * DIR_DlugoscInterwaluRezerwacji row. Only kinds with ROZ_CzyAktywny = 1 appear, and a unique
 * clustered index on ROZ_ID and ZAS_ID materializes the result.
 */
namespace GarleVia
{
    public class VZAS_WidokZasoby
    {
        public static DBView CreateView()
        {
            DBView _res = new DBView();
            _res._Name = "VZAS_WidokZasoby";
            // Both joins are inner, so a resource is left out when its kind has no DIR row, just
            // as when its kind is inactive. For example, a ZAS row whose kind has ROZ_CzyAktywny 0
            // is absent even if the DIR row exists. SCHEMABINDING needs the two-part dbo names and
            // blocks changes to the referenced columns while the view exists.
            _res._Text = @"

CREATE VIEW [dbo].[VZAS_WidokZasoby]
WITH SCHEMABINDING 
AS
SELECT        dbo.ROZ_RodzajeZasobow.ROZ_ID, dbo.ROZ_RodzajeZasobow.ROZ_Nr, dbo.ROZ_RodzajeZasobow.ROZ_Nazwa, dbo.ROZ_RodzajeZasobow.ROZ_CzyDozwolonaSprzedazDlaEndUsera, 
                         dbo.ROZ_RodzajeZasobow.ROZ_CzyNalezyWpisywacDaneOsob, dbo.ROZ_RodzajeZasobow.ROZ_CzyMoznaRezerwowacNaMiejsca, dbo.ROZ_RodzajeZasobow.ROZ_StandardowaIloscMiejsc, 
                         dbo.ROZ_RodzajeZasobow.ROZ_MaksymalnaIloscMiejsc, dbo.ROZ_RodzajeZasobow.ROZ_KolejnoscNaGrafiku, dbo.ROZ_RodzajeZasobow.ROZ_KolejnoscNaGrafikuHotel, dbo.ROZ_RodzajeZasobow.ROZ_DIRID, 
                         dbo.ROZ_RodzajeZasobow.ROZ_CzyRozliczacProporcjonalnie, dbo.ROZ_RodzajeZasobow.ROZ_CzasPrzygotowaniaMinut, dbo.ROZ_RodzajeZasobow.ROZ_CzasSprzataniaMinut, 
                         dbo.ROZ_RodzajeZasobow.ROZ_CzyCenaZaleznaOdDniaWykupienia, dbo.ROZ_RodzajeZasobow.ROZ_CzyPokojWHotelu, dbo.ROZ_RodzajeZasobow.ROZ_CzyAktywny, dbo.ROZ_RodzajeZasobow.ROZ_ARTIDCalosc, 
                         dbo.ROZ_RodzajeZasobow.ROZ_CzyWymagaObslugi, dbo.ROZ_RodzajeZasobow.ROZ_IloscOverBookingu, dbo.ROZ_RodzajeZasobow.ROZ_CzyKontrolowacGodzinyOtwarcia, dbo.ROZ_RodzajeZasobow.ROZ_CzasInterwalu, 
                         dbo.ZAS_Zasoby.ZAS_ID, dbo.ZAS_Zasoby.ZAS_Nr, dbo.ZAS_Zasoby.ZAS_Skrot, dbo.ZAS_Zasoby.ZAS_Nazwa, dbo.ZAS_Zasoby.ZAS_OPIS, dbo.ZAS_Zasoby.ZAS_ARTIDCalosc, dbo.ZAS_Zasoby.ZAS_ZSTID, 
                         dbo.ZAS_Zasoby.ZAS_Telefon, dbo.ZAS_Zasoby.ZAS_NrZamka, dbo.ZAS_Zasoby.ZAS_KodKarty, dbo.ZAS_Zasoby.ZAS_CzyPowtarzacInterwal, dbo.ZAS_Zasoby.ZAS_TARID, 
                         dbo.DIR_DlugoscInterwaluRezerwacji.DIR_IloscMinut, dbo.ZAS_Zasoby.ZAS_NumerPietra, dbo.ROZ_RodzajeZasobow.ROZ_CzyWymagaWskazaniaZabiegu, dbo.ZAS_Zasoby.ZAS_CzyPokazywacWKT1, 
                         dbo.ZAS_Zasoby.ZAS_CzyPosiadaWC, dbo.ROZ_RodzajeZasobow.ROZ_LOKID, dbo.ZAS_Zasoby.ZAS_KolejnoscNaGrafiku, dbo.ZAS_Zasoby.ZAS_Kolor, dbo.ROZ_RodzajeZasobow.ROZ_Kolor, 
                         dbo.ZAS_Zasoby.ZAS_CzyZablokowany, dbo.ZAS_Zasoby.ZAS_Ogrzewanie, dbo.ZAS_Zasoby.ZAS_StanOgrzewania, dbo.ZAS_Zasoby.ZAS_CzyGoscWPokoju, dbo.ZAS_Zasoby.ZAS_CzyOtwarteOkno, 
                         dbo.ZAS_Zasoby.ZAS_CzyUstawionoNiePrzeszkadzac, dbo.ZAS_Zasoby.ZAS_CzyUstawionoPosprzatacPokoj, dbo.ZAS_Zasoby.ZAS_TemperaturaUstawiona, dbo.ZAS_Zasoby.ZAS_ZmierzonaTemperaturaWPokoju, 
                         dbo.ZAS_Zasoby.ZAS_WymuszonyStanOgrzewania, dbo.ROZ_RodzajeZasobow.ROZ_CzyPokojWirtualny, dbo.ROZ_RodzajeZasobow.ROZ_CzyDostepneOnline, 
                         dbo.ROZ_RodzajeZasobow.ROZ_CzyBlokowacDostawkiDlaOnLine, dbo.ROZ_RodzajeZasobow.ROZ_SSPID,ZAS_KONID
FROM            dbo.ROZ_RodzajeZasobow INNER JOIN
                         dbo.ZAS_Zasoby ON dbo.ROZ_RodzajeZasobow.ROZ_ID = dbo.ZAS_Zasoby.ZAS_ROZID INNER JOIN
                         dbo.DIR_DlugoscInterwaluRezerwacji ON dbo.ROZ_RodzajeZasobow.ROZ_DIRID = dbo.DIR_DlugoscInterwaluRezerwacji.DIR_ID
WHERE        (dbo.ROZ_RodzajeZasobow.ROZ_CzyAktywny = 1)

";
            DBIndex _index;
            // SQL Server requires a unique clustered index before any other index on a view. The
            // key is the pair ROZ_ID, ZAS_ID, so creating the index fails if the join ever yields
            // the same pair twice.
            _index = new DBIndex();
            _index._name = "VZAS_IndexMain";
            _index._is_unique = true;
            _index._is_clustered = true;
            _index.AddField("ROZ_ID", false);
            _index.AddField("ZAS_ID", false);
            _res.AddIndex(_index);


            return _res;

        }
    }
}
