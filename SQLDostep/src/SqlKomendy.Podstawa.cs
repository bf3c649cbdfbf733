using System;
using System.Data;
using Narzedzia;

namespace SQLDostep
{
    /// <summary>
    /// Komendy procedury startowej (Podstawa, 024): skróty plików aplikacji w bazie (aktualizacja przy starcie),
    /// kontrola struktury bazy, przejście operatorów na nowy tryb logowania (OPR_CzyNowyTrybLogowania), naprawa
    /// powiązań artykułów z kategoriami podstawowymi i kontrola numeracji stawek VAT.
    /// Kategorie podstawowe to kategorie grupy koniecznej i rozdzielnej (KGR_CzyKonieczna, KGR_CzyRozdzielna):
    /// każdy artykuł ma należeć do dokładnie jednej z nich, bezpośrednio albo przez kategorię podrzędną.
    /// </summary>
    public static partial class SqlKomendy
    {
        #region Pliki aplikacji
        /// <summary>
        /// Pliki aplikacji w bazie (fnPLK_PobierzSkrotyPlikow): PLK_Nazwa, PLK_Hash, PLK_Wersja; null przy błędzie.
        /// </summary>
        public static DataSet PobierzSkrotyPlikow()
        {
            return OdczytajDS(new SqlPolaczenie(), "select * from dbo.fnPLK_PobierzSkrotyPlikow()");
        }
        #endregion

        #region Struktura bazy
        /// <summary>
        /// Czy w bazie jest pole wyliczane stanu partii (DMP_DokumentyMagazynowePartie.DMP_Stan), którego wymaga
        /// baza w wersji od 20101224101057.
        /// </summary>
        public static bool CzyJestPoleComputed(SqlPolaczenie p_sqlPolaczenie)
        {
            return WalkaZNullami.Int2Int(OdczytajWartosc(p_sqlPolaczenie,
                @"select count(*) from sys.columns
                  where object_id = object_id('dbo.DMP_DokumentyMagazynowePartie') and name = 'DMP_Stan' and is_computed = 1")) > 0;
        }
        #endregion

        #region Tryb logowania
        /// <summary>
        /// Czy wszyscy operatorzy są w nowym trybie logowania (hasło, karta i PIN zapisane po konwersji).
        /// </summary>
        public static bool CzyNowyTrybLogowania(SqlPolaczenie p_sqlPolaczenie)
        {
            object oIlosc = OdczytajWartosc(p_sqlPolaczenie,
                "select count(*) from OPR_Operatorzy with (nolock) where isnull(OPR_CzyNowyTrybLogowania, 0) = 0");
            return oIlosc != DBNull.Value && WalkaZNullami.Int2Int(oIlosc) == 0;
        }

        /// <summary>
        /// Operatorzy w starym trybie logowania: OPR_ID, OPR_Haslo, OPR_Karta, OPR_Pin; null przy błędzie.
        /// </summary>
        public static DataSet OPR_ListaDoZmianyHasla(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                "select OPR_ID, OPR_Haslo, OPR_Karta, OPR_PIN as OPR_Pin from OPR_Operatorzy with (nolock) where isnull(OPR_CzyNowyTrybLogowania, 0) = 0 order by OPR_ID");
        }

        /// <summary>
        /// Zapisuje operatorowi hasło, kartę i PIN po konwersji i przełącza go na nowy tryb logowania.
        /// Pusta karta i PIN 0 zostają puste.
        /// </summary>
        public static bool UstawNowyTrybLogowania(SqlPolaczenie p_sqlPolaczenie, int p_iOPRID, string p_strHaslo, string p_strKarta, int p_iPIN)
        {
            try
            {
                return WykonajKomende(p_sqlPolaczenie,
                    @"update OPR_Operatorzy with (rowlock)
                      set OPR_Haslo = @p1, OPR_Karta = nullif(@p2, ''), OPR_PIN = nullif(@p3, 0), OPR_CzyNowyTrybLogowania = 1
                      where OPR_ID = @p0",
                    p_iOPRID, p_strHaslo ?? string.Empty, p_strKarta ?? string.Empty, p_iPIN) == 1;
            }
            catch (SQLDostepException)
            {
                return false;
            }
        }
        #endregion

        #region Kategorie podstawowe
        /// <summary>
        /// Przypisuje artykuły bez kategorii podstawowej (ani bezpośrednio, ani przez kategorię podrzędną) do
        /// pierwszej kategorii podstawowej; zwraca je: NazwaArtykulu, NazwaKategorii. Null przy błędzie.
        /// </summary>
        public static DataSet AXK_NaprawaPowiazan(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie,
                @"set nocount on
                  declare @KATID int, @NazwaKategorii nvarchar(50)
                  select top 1 @KATID = KAT_ID, @NazwaKategorii = KAT_Nazwa
                    from KAT_Kategorie join KGR_KategorieGrupy on KGR_ID = KAT_KGRID
                    where KGR_CzyKonieczna = 1 and KGR_CzyRozdzielna = 1
                    order by KGR_ID, KAT_Nr, KAT_ID

                  -- each link of an article climbs to the nearest basic category on its way up
                  declare @Przypisania table (ARTID int, KATID int, KATIDNadrzednej int, CzyPodstawowa bit)
                  insert into @Przypisania (ARTID, KATID, KATIDNadrzednej, CzyPodstawowa)
                    select AXK_ARTID, KAT_ID, KAT_KATIDNadrzednej, case when KGR_CzyKonieczna = 1 and KGR_CzyRozdzielna = 1 then 1 else 0 end
                    from AXK_ArtXKat join KAT_Kategorie on KAT_ID = AXK_KATID join KGR_KategorieGrupy on KGR_ID = KAT_KGRID
                  declare @Poziom int
                  set @Poziom = 0
                  while @Poziom < 32 and exists (select 1 from @Przypisania where CzyPodstawowa = 0 and KATIDNadrzednej is not null)
                  begin
                    update p set KATID = KAT_ID, KATIDNadrzednej = KAT_KATIDNadrzednej,
                                 CzyPodstawowa = case when KGR_CzyKonieczna = 1 and KGR_CzyRozdzielna = 1 then 1 else 0 end
                      from @Przypisania p join KAT_Kategorie on KAT_ID = p.KATIDNadrzednej join KGR_KategorieGrupy on KGR_ID = KAT_KGRID
                      where p.CzyPodstawowa = 0
                    set @Poziom = @Poziom + 1
                  end

                  declare @Naprawione table (ARTID int)
                  if @KATID is not null
                  begin
                    insert into @Naprawione (ARTID)
                      select ART_ID from ART_Artykuly
                      where isnull(ART_CzyUsuniety, 0) = 0
                        and not exists (select 1 from @Przypisania p where p.ARTID = ART_ID and p.CzyPodstawowa = 1)
                    insert into AXK_ArtXKat with (rowlock) (AXK_ID, AXK_ARTID, AXK_KATID)
                      select 0, ARTID, @KATID from @Naprawione
                  end

                  select ART_Nazwa as NazwaArtykulu, @NazwaKategorii as NazwaKategorii
                    from @Naprawione join ART_Artykuly on ART_ID = ARTID
                    order by ART_Nazwa");
        }

        /// <summary>
        /// Artykuły należące do kilku kategorii podstawowych (spAXK_ArtykulyWWieluPodstawowych): NazwaArtykulu.
        /// Null przy błędzie.
        /// </summary>
        public static DataSet spAXK_ArtykulyWWieluPodstawowych(SqlPolaczenie p_sqlPolaczenie)
        {
            return OdczytajDS(p_sqlPolaczenie, "exec spAXK_ArtykulyWWieluPodstawowych");
        }
        #endregion

        #region Stawki VAT
        /// <summary>
        /// Czy obowiązujące stawki VAT mają inne numery niż porządek z rozporządzenia MF z 29.04.2019:
        /// A (1) 23%, B (2) 8%, C (3) 5%, D (4) 0%, E (5) zwolniona.
        /// </summary>
        public static bool VAT_CzyKoniecznePrzenumerowanie(SqlPolaczenie p_sqlPolaczenie)
        {
            return WalkaZNullami.Int2Int(OdczytajWartosc(p_sqlPolaczenie,
                @"select count(*) from VAT_VAT with (nolock)
                  where VAT_DataOd <= getdate() and (VAT_DataDo is null or VAT_DataDo >= getdate())
                    and VAT_Nr <> case when VAT_CzyZwolniona = 1 then 5
                                       when VAT_CzyNiePodlega = 1 then VAT_Nr
                                       when VAT_Procent = 23 then 1
                                       when VAT_Procent = 8 then 2
                                       when VAT_Procent = 5 then 3
                                       when VAT_Procent = 0 then 4
                                       else VAT_Nr end")) > 0;
        }
        #endregion
    }
}
