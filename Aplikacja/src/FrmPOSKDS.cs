/*
 * Shows a kitchen display for one station: open bills on the left grid and the focused bill's
 * lines on the right, and moves lines through order states. Start reads the semaphore time, loads
 * once and starts a one-second timer; each tick reloads only when at least _KDSTick seconds have
 * passed and the database semaphore time has moved past the last one seen. A load replaces both
 * DataSets, rebinds the BindingSources and puts focus back on the previously selected bill and
 * line by ID. Buttons change states through ZmienStan or change quantity, then reload through
 * ZaladujPoZmianie. m_bTrwaLadowanieDanych blocks nested loads and mutes the bill-focus handler
 * while grids are rebound.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Narzedzia;

namespace Aplikacja
{
    /// <summary>
    /// Ekran zamówień kuchni (KDS) dla wszystkich rodzajów stanowiska poza przywoływaczem: otwarte
    /// rachunki stanowiska (po lewej) i linijki wybranego rachunku (po prawej). Linijka przechodzi
    /// "w produkcję" (rodzaje zwykłe) i do stanu "gotowe", a na wydawce cały rachunek do stanu
    /// "wydane"; kelner, który zamówił gotową linijkę, dostaje powiadomienie. Dane są czytane na
    /// nowo, gdy przesunie się semafor SEM_ZmianaRachunkowPOSKDS (jak w przywoływaczu).
    /// </summary>
    public partial class FrmPOSKDS : Form
    {
        /// <summary>
        /// One connection for every query and update made from this form.
        /// </summary>
        private SqlPolaczenie m_SqlPolaczenie = new SqlPolaczenie();
        /// <summary>
        /// Null until the first successful load, then replaced whole on each load; PokazLinijki
        /// checks for null.
        /// </summary>
        private DataSet m_dsDSR;
        private DataSet m_dsDSL;
        /// <summary>
        /// m_bsDSL is narrowed to the focused bill by FiltrLinijek, so its Count is the number of
        /// lines shown.
        /// </summary>
        private BindingSource m_bsDSR = new BindingSource();
        private BindingSource m_bsDSL = new BindingSource();
        /// <summary>
        /// Starts at MinValue; the timer reloads only when the database returns a strictly later
        /// time.
        /// </summary>
        private DateTime m_dtOstatniCzasSemafora = DateTime.MinValue;
        /// <summary>
        /// Throttles database polling to _KDSTick seconds even though the timer fires every second.
        /// </summary>
        private DateTime m_dtOstatnieLadowanieZTimera = DateTime.MinValue;
        private bool m_bTrwaLadowanieDanych = false;

        public FrmPOSKDS()
        {
            InitializeComponent();
            // A missing or unreadable layout file is ignored so the form still opens with the
            // default columns.
            try
            {
                // Układ kolumn zapisany z menu siatki (ten sam plik co w historii rachunków).
                if (File.Exists("layoutDSR.xml")) gvDSR.RestoreLayoutFromXml("layoutDSR.xml");
                if (File.Exists("layoutDSL.xml")) gvDSL.RestoreLayoutFromXml("layoutDSL.xml");
            }
            catch (Exception) { }

            // Hidden for simplified kinds, where the done button finishes a line directly.
            btnWProdukcji.Visible = CzyEtapProdukcji(KDSParametry._KDSRodzaj);
            if (KDSParametry._KDSRodzaj == EnumKDSRodzaje.Wydawka)
                btnZrobione.Text = "Wydane";
            Napisy.LokalizujWszystkieKontrolki(this);
        }

        #region Rodzaj stanowiska

        /// <summary>
        /// Najwyższy stan linijki widoczny na stanowisku: kuchnia pokazuje zamówienia do
        /// wyprodukowanych, wydawka także gotowe do odbioru.
        /// </summary>
        internal static byte StanDo(EnumKDSRodzaje p_Rodzaj)
        {
            // Returned as byte because both load queries take the state limit as a byte.
            return p_Rodzaj == EnumKDSRodzaje.Wydawka ? (byte)EnumStanZamowieniaLinijekSprzedazy.ZatwierdzonyDoOdbioru : (byte)EnumStanZamowieniaLinijekSprzedazy.Wyprodukowany;
        }

        /// <summary>
        /// Stan, w który przechodzi linijka zrobiona na stanowisku: z kuchni do odbioru, z wydawki wydana.
        /// </summary>
        internal static EnumStanZamowieniaLinijekSprzedazy StanZrobione(EnumKDSRodzaje p_Rodzaj)
        {
            return p_Rodzaj == EnumKDSRodzaje.Wydawka ? EnumStanZamowieniaLinijekSprzedazy.Wydany : EnumStanZamowieniaLinijekSprzedazy.DoOdbioru;
        }

        /// <summary>
        /// Rodzaje zwykłe pokazują też etap "w produkcji"; uproszczone od razu kończą linijkę.
        /// </summary>
        internal static bool CzyEtapProdukcji(EnumKDSRodzaje p_Rodzaj)
        {
            return p_Rodzaj == EnumKDSRodzaje.Zwykly || p_Rodzaj == EnumKDSRodzaje.ZwyklyZFiltremSzczegolow;
        }

        /// <summary>
        /// Filtr linijek rachunku: pozycje główne, niestornowane, o niezerowej ilości; rodzaje
        /// z filtrem szczegółów (i elementarny) przy podanej nazwie PSZ - tylko pozycje tego PSZ.
        /// </summary>
        internal static string FiltrLinijek(EnumKDSRodzaje p_Rodzaj, string p_strPSZNazwa, long p_lDSRID)
        {
            // Builds a DataView filter, e.g. bill 42 gives "DSL_DSRID = 42 and ..."; the null
            // DSL_DSLIDPowiazana condition keeps only main positions.
            string strFiltr = "DSL_DSRID = " + p_lDSRID.ToString() + " and DSL_DSLIDPowiazana is null and DSL_DataStorna is null and DSL_Ilosc <> 0";
            // With an empty PSZ name no PSZ condition is added, so every line of the bill is
            // shown.
            if (p_strPSZNazwa.Length > 0 && (p_Rodzaj == EnumKDSRodzaje.ZwyklyZFiltremSzczegolow || p_Rodzaj == EnumKDSRodzaje.UproszczonyZFiltremSzczegolow || p_Rodzaj == EnumKDSRodzaje.Elementarny))
                strFiltr += " and PSZ_Wybrany = 1";
            return strFiltr;
        }

        #endregion

        public void Start()
        {
            // Read before the first load so the first tick does not reload the same data again.
            m_dtOstatniCzasSemafora = SqlKomendy.CzasSemafora(m_SqlPolaczenie);
            ZaladujDane();

            // Stopping first lets a repeated Start restart the timer cleanly.
            tTimer1.Stop();
            tTimer1.Interval = 1000;
            tTimer1.Start();
        }

        private void ZaladujDane()
        {
            // A load already under way makes any nested call return at once.
            if (m_bTrwaLadowanieDanych)
                return;
            m_bTrwaLadowanieDanych = true;
            try
            {
                // Both IDs are taken before rebinding, because replacing the data source changes
                // Current.
                long lDSRID = WybranyRachunek();
                long lDSLID = WybranaLinijkaID();
                byte byStanDo = StanDo(KDSParametry._KDSRodzaj);

                DataSet dsDSR = SqlKomendy.fnDSR_RachunkiDlaKDS(m_SqlPolaczenie, 1, KDSParametry._KDSSSGNr, KDSParametry._KDSKolejnoscDSR, 4, byStanDo);
                DataSet dsDSL = SqlKomendy.fnDSL_LinijkiDlaKDS(m_SqlPolaczenie, 1, KDSParametry._KDSSSGNr, KDSParametry._KDSPSZNazwa, 4, byStanDo);
                // Przy błędzie odczytu zostaje to, co już jest na ekranie.
                if (dsDSR == null || dsDSR.Tables.Count == 0 || dsDSL == null || dsDSL.Tables.Count == 0)
                    return;

                // Both sets are kept only after both reads succeeded, so the two grids always come
                // from the same load.
                m_dsDSR = dsDSR;
                m_dsDSL = dsDSL;
                // The empty filter keeps the lines grid blank until PokazLinijki sets the real
                // filter for the restored bill.
                m_bsDSL.Filter = "1 = 0";
                m_bsDSL.DataSource = m_dsDSL.Tables[0];
                dgDSL.DataSource = m_bsDSL;
                m_bsDSR.DataSource = m_dsDSR.Tables[0];
                dgDSR.DataSource = m_bsDSR;

                // Find returns -1 when the bill is gone, e.g. just released, and focus falls to
                // the first row; the focus handler is muted here, so the line focus is restored
                // below.
                int iWiersz = m_bsDSR.Find("DSR_ID", lDSRID);
                gvDSR.FocusedRowHandle = iWiersz >= 0 ? iWiersz : 0;
                PokazLinijki(lDSLID);

                // The average time label is used only on the release station and is queried on
                // every load.
                if (KDSParametry._KDSRodzaj == EnumKDSRodzaje.Wydawka)
                    PokazSredniCzas();
            }
            finally
            {
                // Cleared in finally, so an early return or exception never blocks later loads.
                m_bTrwaLadowanieDanych = false;
            }
        }

        /// <summary>
        /// Linijki wybranego rachunku; fokus wraca na linijkę p_lDSLID, jeśli jest.
        /// </summary>
        private void PokazLinijki(long p_lDSLID)
        {
            if (m_dsDSL == null)
                return;
            // With no focused bill WybranyRachunek gives 0 and the filter uses DSL_DSRID = 0.
            m_bsDSL.Filter = FiltrLinijek(KDSParametry._KDSRodzaj, KDSParametry._KDSPSZNazwa, WybranyRachunek());
            m_bsDSL.Sort = "DSL_KolejnoscPodawania, DSL_NrPozycji";
            // When called with 0 after a bill change, Find gives -1 and focus goes to the first
            // line.
            int iWiersz = m_bsDSL.Find("DSL_ID", p_lDSLID);
            // Focus is set only when the filter left at least one line.
            if (m_bsDSL.Count > 0)
                gvDSL.FocusedRowHandle = iWiersz >= 0 ? iWiersz : 0;
            OpiszWybrane();
        }

        /// <summary>
        /// Nagłówek: wybrany rachunek, ilość jego pozycji na stanowisku i wybrana pozycja z jej stanem.
        /// </summary>
        private void OpiszWybrane()
        {
            DataRow drDSR = m_bsDSR.Current == null ? null : ((DataRowView)m_bsDSR.Current).Row;
            if (drDSR == null)
            {
                lOpis.Text = Napisy.Napis("Brak zamówień");
                return;
            }
            // "D#" prefix only for a nonzero daily number and the table part only when
            // TOR_CzyNaStolik is true, e.g. daily 5 and bill 123 give "D#5 T#123 ..."; the count
            // needs the line filter to be set first.
            string strOpis = (WalkaZNullami.Int2Int(drDSR["DSR_NrDzienny"]) == 0 ? string.Empty : "D#" + drDSR["DSR_NrDzienny"].ToString() + " ")
                + "T#" + drDSR["DSR_NrRachunku"].ToString() + " " + drDSR["DSR_Opis"].ToString()
                + (Convert.ToBoolean(drDSR["TOR_CzyNaStolik"]) ? " " + Napisy.Napis("stolik") + " " + drDSR["STO_Skrot"].ToString().Trim() : string.Empty)
                + " - " + Napisy.Napis("pozycji") + ": " + m_bsDSL.Count.ToString();
            DataRow drDSL = WybranaLinijka();
            if (drDSL != null)
            {
                strOpis += " | " + KDSHelper.PrezentujIlosc(Convert.ToDecimal(drDSL["DSL_Ilosc"])) + " x " + drDSL["ART_Nazwa"].ToString().Trim()
                    + ": " + drDSL["DLS_StanZamowienia"].ToString().Trim();
                // Clamped to the control's Maximum of 9999, since a larger Value would throw.
                numIlosc.Value = Math.Min(numIlosc.Maximum, Convert.ToDecimal(drDSL["DSL_Ilosc"]));
            }
            lOpis.Text = strOpis;
        }

        private void PokazSredniCzas()
        {
            DataSet dsCzasy = SqlKomendy.fnDSZ_Czasy(m_SqlPolaczenie, KDSParametry._KDSSredniCzasWydawkiMinuty, KDSParametry._KDSSredniCzasWydawkiRachunki);
            double dSuma = 0;
            int iIlosc = 0;
            if (dsCzasy != null && dsCzasy.Tables.Count > 0)
            {
                foreach (DataRow dr in dsCzasy.Tables[0].Rows)
                {
                    // Minutes from CzasStart to CzasStop per row; rows of 10 and 15 minutes give
                    // 12.5, which Math.Round turns into 12.
                    dSuma += Convert.ToDateTime(dr["CzasStop"]).Subtract(Convert.ToDateTime(dr["CzasStart"])).TotalMinutes;
                    iIlosc++;
                }
            }
            // Shows "-" when the query failed or returned no rows, avoiding division by zero.
            lSredniCzas.Text = Napisy.Napis("Średni czas realizacji") + ": " + (iIlosc == 0 ? "-" : Math.Round(dSuma / iIlosc).ToString() + " min");
        }

        private long WybranyRachunek()
        {
            // 0 means no bill is focused; btnSzczegoly_Click treats it that way.
            return m_bsDSR.Current == null ? 0 : WalkaZNullami.Long2Long(((DataRowView)m_bsDSR.Current)["DSR_ID"]);
        }

        private DataRow WybranaLinijka()
        {
            return m_bsDSL.Current == null ? null : ((DataRowView)m_bsDSL.Current).Row;
        }

        private long WybranaLinijkaID()
        {
            return m_bsDSL.Current == null ? 0 : WalkaZNullami.Long2Long(((DataRowView)m_bsDSL.Current)["DSL_ID"]);
        }

        /// <summary>
        /// Po zmianie z tego stanowiska: semafor, który ona przesunęła, nie wywoła drugiego odczytu.
        /// </summary>
        private void ZaladujPoZmianie()
        {
            // Reading the semaphore first means the change just made here is not seen by the timer
            // as new.
            m_dtOstatniCzasSemafora = SqlKomendy.CzasSemafora(m_SqlPolaczenie);
            ZaladujDane();
        }

        /// <summary>
        /// Zmienia stan linijek w bazie (procedura zmienia też ich składniki) i czyta dane na nowo.
        /// Gotowe do odbioru idą do kelnera, który je zamówił, jako powiadomienie.
        /// </summary>
        private void ZmienStan(List<DataRow> p_listLinijki, EnumStanZamowieniaLinijekSprzedazy p_Stan)
        {
            // The list keeps operators in first-seen order; the dictionary gathers one text per
            // operator.
            List<int> listOperatorzy = new List<int>();
            Dictionary<int, string> dictOpis = new Dictionary<int, string>();
            foreach (DataRow drLinijka in p_listLinijki)
            {
                SqlKomendy.ZmienStanZamowienia(m_SqlPolaczenie, Convert.ToInt64(drLinijka["DSL_ID"]), (byte)p_Stan, 1);
                // Only the to-pickup state builds notifications; in-production and released do
                // not.
                if (p_Stan == EnumStanZamowieniaLinijekSprzedazy.DoOdbioru)
                {
                    int iOPRID = WalkaZNullami.Int2Int(drLinijka["DSL_OPRID"]);
                    if (!listOperatorzy.Contains(iOPRID))
                    {
                        listOperatorzy.Add(iOPRID);
                        dictOpis[iOPRID] = string.Empty;
                    }
                    // Each ready line adds "quantity x name" on its own line of that operator's
                    // text.
                    dictOpis[iOPRID] += KDSHelper.PrezentujIlosc(Convert.ToDecimal(drLinijka["DSL_Ilosc"])) + " x " + drLinijka["ART_Nazwa"].ToString().Trim() + "\r\n";
                }
            }
            KDSHelper.PowiadamiajOperatorow(listOperatorzy, dictOpis, DaneStale._NaglowekPowiadamieniaOperatorow);
            // One reload after all updates rather than one per line.
            ZaladujPoZmianie();
        }

        /// <summary>
        /// Wszystkie niewydane linijki rachunku (wydawka wydaje całe zamówienie).
        /// </summary>
        private List<DataRow> LinijkiRachunku(long p_lDSRID)
        {
            List<DataRow> listLinijki = new List<DataRow>();
            // Selects from the full table, not m_bsDSL, so the PSZ and nonzero-quantity conditions
            // of FiltrLinijek do not apply here.
            foreach (DataRow dr in m_dsDSL.Tables[0].Select("DSL_DSRID = " + p_lDSRID.ToString() + " and DSL_DSLIDPowiazana is null and DSL_DataStorna is null"))
                listLinijki.Add(dr);
            return listLinijki;
        }

        #region Zdarzenia

        private void gvDSR_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // During a load ZaladujDane restores line focus itself; otherwise 0 focuses the first
            // line of the new bill.
            if (!m_bTrwaLadowanieDanych)
                PokazLinijki(0);
        }

        private void gvDSL_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            OpiszWybrane();
        }

        private void btnWProdukcji_Click(object sender, EventArgs e)
        {
            DataRow drLinijka = WybranaLinijka();
            if (drLinijka != null)
                ZmienStan(new List<DataRow> { drLinijka }, EnumStanZamowieniaLinijekSprzedazy.Wprodukcji);
        }

        private void btnZrobione_Click(object sender, EventArgs e)
        {
            // On the release station the whole bill is released, whatever line is focused.
            if (KDSParametry._KDSRodzaj == EnumKDSRodzaje.Wydawka)
            {
                ZmienStan(LinijkiRachunku(WybranyRachunek()), StanZrobione(KDSParametry._KDSRodzaj));
                return;
            }
            DataRow drLinijka = WybranaLinijka();
            if (drLinijka != null)
                ZmienStan(new List<DataRow> { drLinijka }, StanZrobione(KDSParametry._KDSRodzaj));
        }

        private void btnZmienIlosc_Click(object sender, EventArgs e)
        {
            DataRow drLinijka = WybranaLinijka();
            if (drLinijka == null)
                return;
            // The spinner value becomes the new quantity; DSL_DLSID is passed as a byte.
            SqlKomendy.ZmienIloscWLinijce(m_SqlPolaczenie, Convert.ToInt64(drLinijka["DSL_ID"]), numIlosc.Value, 1, WalkaZNullami.Byte2Byte(drLinijka["DSL_DLSID"]));
            ZaladujPoZmianie();
        }

        private void btnSzczegoly_Click(object sender, EventArgs e)
        {
            long lDSRID = WybranyRachunek();
            // Nothing opens when no bill is focused.
            if (lDSRID == 0)
                return;
            FrmPOSKDSRachunek frmRachunek = new FrmPOSKDSRachunek();
            frmRachunek._DSRID = lDSRID;
            frmRachunek._DSLID = WybranaLinijkaID();
            // The dialog gets the currently loaded DataSets and the same state limit as this
            // screen.
            frmRachunek._Linijki = m_dsDSL;
            frmRachunek._Naglowek = m_dsDSR;
            frmRachunek.Start(StanDo(KDSParametry._KDSRodzaj));
            // Na wydawce "Zamówienie zrealizowane" zamyka szczegóły z odpowiedzią Yes.
            if (frmRachunek.ShowDialog() == DialogResult.Yes)
                ZmienStan(LinijkiRachunku(lDSRID), StanZrobione(KDSParametry._KDSRodzaj));
            else
                ZaladujPoZmianie();
            // A form shown with ShowDialog is not disposed when closed, so it is disposed here.
            frmRachunek.Dispose();
        }

        private void btnHistoria_Click(object sender, EventArgs e)
        {
            FrmRachunki frmHistoria = new FrmRachunki();
            frmHistoria.Start();
            frmHistoria.ShowDialog();
            frmHistoria.Dispose();
            // Reloads after the history dialog so changes made there show at once.
            ZaladujPoZmianie();
        }

        private void btnWyjdz_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void tsZapiszUkladDSR_Click(object sender, EventArgs e)
        {
            // The constructor restores this file the next time the form opens.
            gvDSR.SaveLayoutToXml("layoutDSR.xml");
        }

        private void tsZapiszUkladDSL_Click(object sender, EventArgs e)
        {
            gvDSL.SaveLayoutToXml("layoutDSL.xml");
        }

        /// <summary>
        /// Co _KDSTick sekund sprawdza semafor zmian rachunków; dane są czytane, gdy się przesunął.
        /// </summary>
        private void tTimer1_Tick(object sender, EventArgs e)
        {
            // Skips when hidden, loading, or too soon; with _KDSTick at 5 the database is checked
            // about every fifth tick.
            if (!Visible || m_bTrwaLadowanieDanych || DateTime.Now.Subtract(m_dtOstatnieLadowanieZTimera).TotalSeconds < KDSParametry._KDSTick)
                return;
            // Stamped before the query, so a slow or failing read still keeps the throttle.
            m_dtOstatnieLadowanieZTimera = DateTime.Now;
            DateTime dtSemafor = SqlKomendy.CzasSemafora(m_SqlPolaczenie);
            if (dtSemafor > m_dtOstatniCzasSemafora)
            {
                m_dtOstatniCzasSemafora = dtSemafor;
                ZaladujDane();
            }
        }

        #endregion
    }
}
