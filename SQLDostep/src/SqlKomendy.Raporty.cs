using System;
using System.Data;
using Narzedzia;

namespace SQLDostep
{
    /// <summary>
    /// Komendy modułu raportów (ModulRaportow, 020): raporty (RAD_RaportyDevEx) i ich oznaczenia domyślny/ukryty
    /// w lokalach (LXR_LokXRad) i na stanowiskach sprzedaży (RXS_RadXSsp).
    /// </summary>
    public static partial class SqlKomendy
    {
        /// <summary>
        /// Czy jest raport o tej nazwie.
        /// </summary>
        public static bool CzyIstniejeRaport(SqlPolaczenie p_sqlPolaczenie, string p_strNazwa)
        {
            return WalkaZNullami.Int2Int(OdczytajWartosc(p_sqlPolaczenie,
                "select count(*) from RAD_RaportyDevEx with (nolock) where rtrim(RAD_Nazwa) = rtrim(@p0)", p_strNazwa ?? string.Empty)) > 0;
        }

        /// <summary>
        /// Raporty typu w każdym niezablokowanym lokalu (tabela "T"): LOK_ID, LOK_Nazwa, RAD_ID, RAD_Nazwa i oznaczenia
        /// RAD_CzyDomyslny, RAD_CzyUkryty lokalu jako liczby 1/0 (pola edycji tabeli przestawnej piszą 1 i 0).
        /// </summary>
        public static DataSet ListaRaportowTypuDlaLokali(SqlPolaczenie p_sqlPolaczenie, string p_strTypRaportu)
        {
            return OdczytajDS(p_sqlPolaczenie,
                @"select LOK_ID, LOK_Nazwa, RAD_ID, RAD_Nazwa,
                         convert(decimal(1, 0), isnull(LXR_CzyDomyslny, 0)) as RAD_CzyDomyslny, convert(decimal(1, 0), isnull(LXR_CzyUkryty, 0)) as RAD_CzyUkryty
                  from LOK_Lokale with (nolock)
                  cross join RAD_RaportyDevEx with (nolock)
                  left join LXR_LokXRad with (nolock) on LXR_LOKID = LOK_ID and LXR_RADID = RAD_ID
                  where isnull(LOK_CzyZablokowany, 0) = 0 and RAD_NazwaRaportu = @p0
                  order by LOK_Nazwa, RAD_Nazwa", p_strTypRaportu ?? string.Empty);
        }

        /// <summary>
        /// Raporty typu na każdym niezablokowanym stanowisku sprzedaży (tabela "T"): LOK_ID, LOK_Nazwa, SSP_ID, SSP_Nazwa,
        /// RAD_ID, RAD_Nazwa i oznaczenia stanowiska RAD_CzyDomyslny, RAD_CzyUkryty jako liczby 1/0.
        /// </summary>
        public static DataSet ListaRaportowTypuDlaSSP(SqlPolaczenie p_sqlPolaczenie, string p_strTypRaportu)
        {
            return OdczytajDS(p_sqlPolaczenie,
                @"select LOK_ID, LOK_Nazwa, SSP_ID, SSP_Nazwa, RAD_ID, RAD_Nazwa,
                         convert(decimal(1, 0), isnull(RXS_CzyDomyslny, 0)) as RAD_CzyDomyslny, convert(decimal(1, 0), isnull(RXS_CzyUkryty, 0)) as RAD_CzyUkryty
                  from SSP_StanowiskaSprzedazy with (nolock)
                  join SSG_StanowiskaSprzedazyGrupy with (nolock) on SSG_ID = SSP_SSGID
                  join LOK_Lokale with (nolock) on LOK_ID = SSG_LOKID
                  cross join RAD_RaportyDevEx with (nolock)
                  left join RXS_RadXSsp with (nolock) on RXS_SSPID = SSP_ID and RXS_RADID = RAD_ID
                  where isnull(SSP_CzyZablokowane, 0) = 0 and RAD_NazwaRaportu = @p0
                  order by LOK_Nazwa, SSP_Nazwa, RAD_Nazwa", p_strTypRaportu ?? string.Empty);
        }

        /// <summary>
        /// Zapisuje oznaczenia raportów w lokalach: zmiany to czwórki "LOK_ID|RAD_ID|domyślny|ukryty|" (separator
        /// DaneStale.Separator, flagi 1/0). Zwraca liczbę zapisanych zmian: 0 bez zmian, -1 przy błędzie.
        /// </summary>
        public static int EdytujRaportyLokalu(SqlPolaczenie p_sqlPolaczenie, string p_strZmiany)
        {
            return ZapiszOznaczeniaRaportow(p_sqlPolaczenie, p_strZmiany,
                @"update LXR_LokXRad with (rowlock) set LXR_CzyDomyslny = @p2, LXR_CzyUkryty = @p3 where LXR_LOKID = @p0 and LXR_RADID = @p1
                  if @@rowcount = 0
                  begin
                      declare @ID bigint
                      exec spPodajIDDlaTabeli 'LXR_LokXRad', @ID output
                      insert into LXR_LokXRad with (rowlock) (LXR_ID, LXR_LOKID, LXR_RADID, LXR_CzyDomyslny, LXR_CzyUkryty) values (@ID, @p0, @p1, @p2, @p3)
                  end");
        }

        /// <summary>
        /// Zapisuje oznaczenia raportów na stanowiskach sprzedaży: czwórki "SSP_ID|RAD_ID|domyślny|ukryty|".
        /// False przy błędzie.
        /// </summary>
        public static bool EdytujRaportyDlaSSP(SqlPolaczenie p_sqlPolaczenie, string p_strZmiany)
        {
            return ZapiszOznaczeniaRaportow(p_sqlPolaczenie, p_strZmiany,
                @"update RXS_RadXSsp with (rowlock) set RXS_CzyDomyslny = @p2, RXS_CzyUkryty = @p3 where RXS_SSPID = @p0 and RXS_RADID = @p1
                  if @@rowcount = 0
                  begin
                      declare @ID bigint
                      exec spPodajIDDlaTabeli 'RXS_RadXSsp', @ID output
                      insert into RXS_RadXSsp with (rowlock) (RXS_ID, RXS_SSPID, RXS_RADID, RXS_CzyDomyslny, RXS_CzyUkryty) values (@ID, @p0, @p1, @p2, @p3)
                  end") >= 0;
        }

        /// <summary>
        /// Zapis czwórek (miejsce, raport, domyślny, ukryty) komendą z parametrami @p0..@p3; liczba zapisanych, -1 przy błędzie.
        /// </summary>
        private static int ZapiszOznaczeniaRaportow(SqlPolaczenie p_sqlPolaczenie, string p_strZmiany, string p_strKomenda)
        {
            string[] aPola = (p_strZmiany ?? string.Empty).Split(new char[] { DaneStale.Separator }, StringSplitOptions.RemoveEmptyEntries);
            int iZapisane = 0;
            try
            {
                for (int i = 0; i + 3 < aPola.Length; i += 4)
                {
                    WykonajKomende(p_sqlPolaczenie, p_strKomenda,
                        Convert.ToInt32(aPola[i]), Convert.ToInt32(aPola[i + 1]), aPola[i + 2].Trim() == "1", aPola[i + 3].Trim() == "1");
                    iZapisane++;
                }
            }
            catch (SQLDostepException)
            {
                return -1;
            }
            catch (FormatException)
            {
                return -1;
            }
            return iZapisane;
        }
    }
}
