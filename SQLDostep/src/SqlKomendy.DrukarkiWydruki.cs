using System;
using System.Data;
using System.Data.SqlClient;
using Narzedzia;

namespace SQLDostep
{
    /// <summary>
    /// Komendy drukarek fiskalnych (DrukarkaFiskalna, 006) i wydruku rachunków (PrintSpooler, 026).
    /// Wartości idą jako parametry; błąd bazy daje wynik zastępczy opisany przy każdej komendzie.
    /// </summary>
    public static partial class SqlKomendy
    {
        #region Czas i stawki VAT
        /// <summary>
        /// Czas serwera SQL; bez połączenia czas lokalny
        /// </summary>
        public static DateTime CzasSQL(SqlPolaczenie p_sqlPolaczenie)
        {
            try
            {
                object Wynik = SqlExec.PobierzWartosc(p_sqlPolaczenie, new SqlCommand("select getdate()"));
                return Wynik is DateTime ? (DateTime)Wynik : DateTime.Now;
            }
            catch (Exception)
            {
                return DateTime.Now;
            }
        }

        /// <summary>
        /// Krajowe stawki VAT (VAT_PANID 1) okresu obowiązującego w podanym dniu (okres z najpóźniejszą
        /// datą początku nie późniejszą od dnia), po numerze stawki; null przy błędzie
        /// </summary>
        public static DataSet VAT_Okres_PobierzDlaDaty(SqlPolaczenie p_sqlPolaczenie, DateTime p_datData)
        {
            SqlCommand sqlKomenda = new SqlCommand(
                @"select VAT_ID, VAT_Okres, VAT_Nr, VAT_Symbol, VAT_Procent, VAT_DataOd, VAT_DataDo, VAT_CzyZwolniona, VAT_CzyNiePodlega, VAT_CzyStawkaDlaRolnika
                  from VAT_VAT with (nolock)
                  where VAT_PANID = 1
                    and VAT_Okres = (select top 1 VAT_Okres from VAT_VAT with (nolock) where VAT_PANID = 1 and VAT_DataOd <= @Data order by VAT_DataOd desc, VAT_Okres desc)
                  order by VAT_Nr");
            sqlKomenda.Parameters.Add("@Data", SqlDbType.DateTime).Value = p_datData;
            return DataSetDrukarki(p_sqlPolaczenie, sqlKomenda, "VAT_VAT");
        }
        #endregion

        #region Log i przywołanie kelnera
        /// <summary>
        /// Wpis do logu przez procedurę spLOG_Zapisz (parametry pozycyjnie: operator, moduł, typ
        /// zdarzenia, stanowisko, klucz, tabela, treść); błąd zapisu logu jest pomijany
        /// </summary>
        public static void spLOG_Zapisz(SqlPolaczenie p_sqlPolaczenie, int p_iOPRID, byte p_byModul, byte p_byTyp, int p_iSTAID, long p_lKlucz, string p_strTabela, string p_strZapis)
        {
            SqlCommand sqlKomenda = new SqlCommand("exec dbo.spLOG_Zapisz @OPRID, @Modul, @Typ, @STAID, @Klucz, @Tabela, @Zapis");
            sqlKomenda.Parameters.Add("@OPRID", SqlDbType.Int).Value = p_iOPRID;
            sqlKomenda.Parameters.Add("@Modul", SqlDbType.TinyInt).Value = p_byModul;
            sqlKomenda.Parameters.Add("@Typ", SqlDbType.TinyInt).Value = p_byTyp;
            sqlKomenda.Parameters.Add("@STAID", SqlDbType.Int).Value = p_iSTAID;
            sqlKomenda.Parameters.Add("@Klucz", SqlDbType.BigInt).Value = p_lKlucz;
            sqlKomenda.Parameters.Add("@Tabela", SqlDbType.NVarChar, 100).Value = (object)p_strTabela ?? DBNull.Value;
            sqlKomenda.Parameters.Add("@Zapis", SqlDbType.NVarChar, 1000).Value = (object)p_strZapis ?? DBNull.Value;
            try
            {
                SqlExec.Wykonaj(p_sqlPolaczenie, sqlKomenda, false);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Przywołanie kelnera z systemu przywoławczego: procedura spDSR_PrzywolajKelnera
        /// (stanowisko, operator, rachunek, numer przywołania, rodzaj); błąd jest pomijany, żeby
        /// odczyt systemu przywoławczego trwał dalej
        /// </summary>
        public static void spDSR_PrzywolajKelnera(SqlPolaczenie p_sqlPolaczenie, int p_iSTAID, int p_iOPRID, long p_lDSRID, int p_iNumer, byte p_byRodzaj)
        {
            SqlCommand sqlKomenda = new SqlCommand("exec dbo.spDSR_PrzywolajKelnera @STAID, @OPRID, @DSRID, @Numer, @Rodzaj");
            sqlKomenda.Parameters.Add("@STAID", SqlDbType.Int).Value = p_iSTAID;
            sqlKomenda.Parameters.Add("@OPRID", SqlDbType.Int).Value = p_iOPRID;
            sqlKomenda.Parameters.Add("@DSRID", SqlDbType.BigInt).Value = p_lDSRID;
            sqlKomenda.Parameters.Add("@Numer", SqlDbType.Int).Value = p_iNumer;
            sqlKomenda.Parameters.Add("@Rodzaj", SqlDbType.TinyInt).Value = p_byRodzaj;
            try
            {
                SqlExec.Wykonaj(p_sqlPolaczenie, sqlKomenda, false);
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region Kolejka rozkazów drukarek (DFN)
        /// <summary>
        /// Pierwszy niepobrany rozkaz dla tego komputera: kolumny ID i DFN_Rozkaz (JSON); null przy błędzie
        /// </summary>
        public static DataSet PobranieNaglowkaParagonu(SqlPolaczenie p_sqlPolaczenie)
        {
            SqlCommand sqlKomenda = new SqlCommand(
                @"select top 1 DFN_ID as ID, DFN_Rozkaz from DFN_DrukarkiFiskalneNaglowkiRozkazow with (nolock)
                  where DFN_CzyPobrany = 0 and upper(ltrim(rtrim(DFN_NazwaKomputera))) = @Komputer
                  order by DFN_ID");
            sqlKomenda.Parameters.Add("@Komputer", SqlDbType.NVarChar, 1000).Value = Environment.MachineName.Trim().ToUpper();
            return DataSetDrukarki(p_sqlPolaczenie, sqlKomenda, "DFN");
        }

        /// <summary>
        /// Oznacza rozkaz jako pobrany do lokalnej kolejki drukarki
        /// </summary>
        public static void ZapiszPobranieParagonu(SqlPolaczenie p_sqlPolaczenie, int p_iDFNID)
        {
            SqlCommand sqlKomenda = new SqlCommand(
                "update DFN_DrukarkiFiskalneNaglowkiRozkazow set DFN_CzyPobrany = 1, DFN_DataObslugi = getdate() where DFN_ID = @ID");
            sqlKomenda.Parameters.Add("@ID", SqlDbType.Int).Value = p_iDFNID;
            SqlExec.Wykonaj(p_sqlPolaczenie, sqlKomenda, false);
        }

        /// <summary>
        /// Liczba niepobranych rozkazów czekających na komputer; przy błędzie int.MaxValue
        /// (drukarka zdalna uznawana za zajętą)
        /// </summary>
        public static int IloscRozkazow(SqlPolaczenie p_sqlPolaczenie, string p_strNazwaKomputera)
        {
            SqlCommand sqlKomenda = new SqlCommand(
                @"select count(*) from DFN_DrukarkiFiskalneNaglowkiRozkazow with (nolock)
                  where DFN_CzyPobrany = 0 and upper(ltrim(rtrim(DFN_NazwaKomputera))) = @Komputer");
            sqlKomenda.Parameters.Add("@Komputer", SqlDbType.NVarChar, 1000).Value = (p_strNazwaKomputera ?? string.Empty).Trim().ToUpper();
            try
            {
                return Convert.ToInt32(SqlExec.PobierzWartosc(p_sqlPolaczenie, sqlKomenda));
            }
            catch (Exception)
            {
                return int.MaxValue;
            }
        }

        /// <summary>
        /// Zapisuje rozkaz (JSON) dla komputera. ID 0 dodaje nowy wiersz i zwraca jego ID;
        /// -10002 gdy identyczny rozkaz już czeka na ten komputer; wartość ujemna przy błędzie.
        /// </summary>
        public static int ZapiszRozkazDF(SqlPolaczenie p_sqlPolaczenie, int p_iDFNID, string p_strRozkaz, string p_strNazwaKomputera)
        {
            SqlCommand sqlKomenda = new SqlCommand(
                @"set xact_abort on
                  begin tran
                  declare @Wynik int
                  if @ID > 0
                  begin
                      update DFN_DrukarkiFiskalneNaglowkiRozkazow set DFN_Rozkaz = @Rozkaz, DFN_NazwaKomputera = @Komputer where DFN_ID = @ID
                      set @Wynik = case when @@rowcount > 0 then @ID else -1 end
                  end
                  else if exists (select 1 from DFN_DrukarkiFiskalneNaglowkiRozkazow with (updlock, holdlock)
                                  where DFN_CzyPobrany = 0 and DFN_NazwaKomputera = @Komputer and DFN_Rozkaz = @Rozkaz)
                      set @Wynik = -10002
                  else
                  begin
                      select @Wynik = isnull(max(DFN_ID), 0) + 1 from DFN_DrukarkiFiskalneNaglowkiRozkazow with (updlock, holdlock)
                      insert into DFN_DrukarkiFiskalneNaglowkiRozkazow (DFN_ID, DFN_Rozkaz, DFN_CzyPobrany, DFN_DataWystawienia, DFN_NazwaKomputera)
                      values (@Wynik, @Rozkaz, 0, getdate(), @Komputer)
                  end
                  commit tran
                  select @Wynik");
            sqlKomenda.Parameters.Add("@ID", SqlDbType.Int).Value = p_iDFNID;
            sqlKomenda.Parameters.Add("@Rozkaz", SqlDbType.NVarChar, -1).Value = p_strRozkaz ?? string.Empty;
            sqlKomenda.Parameters.Add("@Komputer", SqlDbType.NVarChar, 1000).Value = (p_strNazwaKomputera ?? string.Empty).Trim();
            try
            {
                return Convert.ToInt32(SqlExec.PobierzWartosc(p_sqlPolaczenie, sqlKomenda));
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Zapisuje wynik wydruku: rozkaz DFN (data i wynik z numerem i kodem kontrolnym),
        /// nagłówek paragonu PFN (status 2 - wydrukowany, numer) i numer paragonu fiskalnego
        /// rachunku DSR. Nieudany wydruk zapisuje się tylko w DFN. False przy błędzie bazy.
        /// </summary>
        public static bool ZapiszInformacjeOParagonie(SqlPolaczenie p_sqlPolaczenie, long p_lPFNID, int p_iDFNID, long p_lDSRID, long p_lFVNID, int p_iNumerParagonu,
            string p_strKodKontrolny, bool p_bCzyWydrukowany, string p_strListaDSLID, long p_lDSNID, int p_iOPRID)
        {
            SqlCommand sqlKomenda = new SqlCommand(
                @"set xact_abort on
                  begin tran
                  if @DFNID > 0
                      update DFN_DrukarkiFiskalneNaglowkiRozkazow set DFN_DataObslugi = getdate(), DFN_WynikObslugi = @Opis where DFN_ID = @DFNID
                  if @Wydrukowany = 1 and @PFNID > 0
                      update PFN_ParagonyFiskalneNaglowki set PFN_Status = 2, PFN_NumerParagonu = @Numer where PFN_ID = @PFNID
                  if @Wydrukowany = 1 and @DSRID > 0
                      update DSR_DokumentySprzedazyRachunki set DSR_NumerParagonuFiskalnego = @Numer where DSR_ID = @DSRID
                  commit tran");
            string strOpis = (p_bCzyWydrukowany ? "OK" : "Błąd") + " nr " + p_iNumerParagonu.ToString()
                + (string.IsNullOrEmpty(p_strKodKontrolny) ? string.Empty : " kod " + p_strKodKontrolny)
                + (p_lFVNID > 0 ? " FVN " + p_lFVNID.ToString() : string.Empty)
                + (p_lDSNID > 0 ? " DSN " + p_lDSNID.ToString() : string.Empty)
                + (p_iOPRID > 0 ? " OPR " + p_iOPRID.ToString() : string.Empty)
                + (string.IsNullOrEmpty(p_strListaDSLID) ? string.Empty : " DSL " + p_strListaDSLID);
            if (strOpis.Length > 1000) strOpis = strOpis.Substring(0, 1000);
            sqlKomenda.Parameters.Add("@DFNID", SqlDbType.Int).Value = p_iDFNID;
            sqlKomenda.Parameters.Add("@PFNID", SqlDbType.BigInt).Value = p_lPFNID;
            sqlKomenda.Parameters.Add("@DSRID", SqlDbType.BigInt).Value = p_lDSRID;
            sqlKomenda.Parameters.Add("@Numer", SqlDbType.Int).Value = p_iNumerParagonu;
            sqlKomenda.Parameters.Add("@Wydrukowany", SqlDbType.Bit).Value = p_bCzyWydrukowany;
            sqlKomenda.Parameters.Add("@Opis", SqlDbType.NVarChar, 1000).Value = strOpis;
            try
            {
                SqlExec.Wykonaj(p_sqlPolaczenie, sqlKomenda, false);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion

        #region Wydruk rachunku (PrintSpooler)
        /// <summary>
        /// Linijki rachunku do wydruku z funkcji fnDSL_LinijkiRachunkuDoWydruku (tabela o tej
        /// nazwie); null przy błędzie
        /// </summary>
        public static DataSet LinijkiRachunkuDoWydruku(SqlPolaczenie p_sqlPolaczenie, long p_lDSRID)
        {
            SqlCommand sqlKomenda = new SqlCommand("select * from dbo.fnDSL_LinijkiRachunkuDoWydruku(@DSRID)");
            sqlKomenda.Parameters.Add("@DSRID", SqlDbType.BigInt).Value = p_lDSRID;
            return DataSetDrukarki(p_sqlPolaczenie, sqlKomenda, "fnDSL_LinijkiRachunkuDoWydruku");
        }

        /// <summary>
        /// Nagłówek rachunku do wydruku z funkcji fnDSR_NaglowekRachunkuDoWydruku (tabela o tej
        /// nazwie); null przy błędzie
        /// </summary>
        public static DataSet NaglowekRachunkuDoWydruku(SqlPolaczenie p_sqlPolaczenie, long p_lDSRID)
        {
            SqlCommand sqlKomenda = new SqlCommand("select * from dbo.fnDSR_NaglowekRachunkuDoWydruku(@DSRID)");
            sqlKomenda.Parameters.Add("@DSRID", SqlDbType.BigInt).Value = p_lDSRID;
            return DataSetDrukarki(p_sqlPolaczenie, sqlKomenda, "fnDSR_NaglowekRachunkuDoWydruku");
        }

        /// <summary>
        /// Salda kontrahentów bez rachunku z funkcji fnKOS_ListaSaldBezRachunkuDSS (tabela KOS);
        /// null przy błędzie
        /// </summary>
        public static DataSet fnKOS_ListaSaldBezRachunkuDSS(SqlPolaczenie p_sqlPolaczenie, int p_iDSSID, int p_iKONID)
        {
            SqlCommand sqlKomenda = new SqlCommand("select * from dbo.fnKOS_ListaSaldBezRachunkuDSS(@DSSID, @KONID)");
            sqlKomenda.Parameters.Add("@DSSID", SqlDbType.Int).Value = p_iDSSID;
            sqlKomenda.Parameters.Add("@KONID", SqlDbType.Int).Value = p_iKONID;
            return DataSetDrukarki(p_sqlPolaczenie, sqlKomenda, "KOS");
        }
        #endregion

        #region Odczyt wyników
        /// <summary>
        /// Wynik zapytania jako DataSet z jedną tabelą o podanej nazwie; null przy błędzie
        /// (bez okna z komunikatem - komendy idą z wątków serwisów)
        /// </summary>
        private static DataSet DataSetDrukarki(SqlPolaczenie p_sqlPolaczenie, SqlCommand p_sqlKomenda, string p_strNazwaTabeli)
        {
            try
            {
                DataSet dsWynik = SqlExec.PobierzDataSet(p_sqlPolaczenie, p_sqlKomenda, false, false);
                if (dsWynik != null && dsWynik.Tables.Count > 0) dsWynik.Tables[0].TableName = p_strNazwaTabeli;
                return dsWynik;
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion
    }
}
