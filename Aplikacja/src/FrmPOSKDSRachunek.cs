/*
 * Shows the lines of one order on a kitchen display screen in a banded master-detail grid, with
 * buttons for moving through the lines and changing their state. The caller fills the line and
 * header data sets and the order and line ids through the public properties, then calls Start.
 * Start sets the all-positions flag, builds the grid's text expressions, filters the lines and
 * focuses the requested one. Focus changes keep the selected row and the state buttons in step. On
 * exit, the form builds a header text from the order header, sends the collected notifications to
 * operators and to the client, then closes. The constructor rebuilds the layout when the display
 * mode is Wydawka.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Kontrolki;
using Narzedzia;

namespace Aplikacja
{
    public partial class FrmPOSKDSRachunek : Form
    {
        private bool m_bWszystkiePozycje;
        /// <summary>
        /// Reset to zero by Start and by every focus change, so a value never carries over from a
        /// previously selected line.
        /// </summary>
        private int m_iOBRID;
        /// <summary>
        /// Data row of the line focused in the grid; set by Start and by advLinie_FocusedRowChanged
        /// and cleared at the beginning of Start.
        /// </summary>
        private DataRow m_drWybranaLinijka;
        /// <summary>
        /// Wraps the first table of the line data set with the row filter built in Start; the
        /// grid's row handles are used as indices into this source, so the grid's row order must
        /// match it.
        /// </summary>
        private BindingSource m_bsLinijki = new BindingSource();
        private long m_lDSRID;
        private long m_lDSLID;
        private DataSet m_dsLinijki;
        private DataSet m_dsNaglowek;
        /// <summary>
        /// Upper bound for DSL_DLSID in the line filter. Zero means no bound only in Przywolywacz
        /// mode; in every other mode it yields the condition DSL_DLSID &lt;= 0, which together with
        /// &gt;= 4 leaves no rows.
        /// </summary>
        private int m_iMaxDLSID;
        private string m_strStanKlawiatury = "FORM";
        /// <summary>
        /// Together with m_dictOpis and m_strCalyOpis, this is cleared by Start and handed to
        /// KDSHelper when the form is closed through btnWyjdz.
        /// </summary>
        private List<int> m_listOperatorzyDoPowiadomienia = new List<int>();
        private Dictionary<int, string> m_dictOpis = new Dictionary<int, string>();
        private string m_strCalyOpis = string.Empty;
        private bool m_bNapisyZapamietane;
        /// <summary>
        /// Client phone read from the DSR_Telefon header column in Start and passed to the client
        /// notification on exit; it stays empty when the header has no such column.
        /// </summary>
        private string m_strTelefonKlienta = string.Empty;

        private System.ComponentModel.IContainer components;
        private TlpTableLayoutPanel tlpGlowny;
        private BtnButton btnWyjdz;
        private DgDataGrid dgLinie;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Columns.GridColumn colOpisSkladnika;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView advLinie;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colOpisCzasOperacji;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn4;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn5;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colOpisCzasZamowienia;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn6;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn7;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn8;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn9;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colWartosci;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colOpisART;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDSL_ID;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDSL_DSLIDPowiazana;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn11;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn12;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn13;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn14;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn15;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn16;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colOPR_Imie;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colOPR_Nazwisko;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDSL_DLTID;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colDSL_DLSID;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colWartoscLinijki;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colOpisZawartosci;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colOpisIlosci;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colNrPozycji;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colGosc;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colKolejnosc;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colStorno;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn10;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colStan;
        protected BtnButton btnHome;
        protected BtnButton btnPoprzedni;
        protected BtnButton btnNastepny;
        protected BtnButton btnEnd;
        protected BtnButton btnWszystkiePozycje;
        private GbGroupBox gbStanZamowienia;
        private TlpTableLayoutPanel tlpStanZamowienia;
        private BtnButton btnZakonczony;
        private BtnButton btnPodany;
        private BtnButton btnWydany;
        private BtnButton btnZatwierdzonyDoOdbioru;
        private BtnButton btnDoOdbioru;
        private BtnButton btnWyprodukowany;
        private BtnButton btnWprodukcji;
        private BtnButton btnOczekujeNaZadanyCzas;
        private BtnButton btnNiezamowiony;
        private BtnButton btnWydrukowanoZamowienie;
        private BtnButton btnZamowiony;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colJestInfo;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private System.Windows.Forms.ImageList imageList1;
        private PanPanel panInfo;
        private rbRichTextBox rbReceptura;
        private BtnButton btnFoto;
        private BtnButton btnInfo;
        private PanPanel panFoto;
        private PbxPictureBox pbxObrazek;
        private LLabel lOpisDoKuchni;
        private BtnButton btnRachunek;
        private BtnButton btnZmienIlosc;
        private GbGroupBox gbZmianIlosci;
        private TlpTableLayoutPanel tlpLiczydlo;
        private BtnButton btnLiczydloSuma;
        private BtnButton btnLiczydloRoznica;
        private BtnButton btnLiczydloIloczyn;
        private BtnButton btnLiczydloIloraz;
        private BtnButton btnLiczydlo7;
        private BtnButton btnLiczydlo8;
        private BtnButton btnLiczydlo9;
        private BtnButton btnLiczydloBack;
        private BtnButton btnLiczydloClear;
        private BtnButton btnLiczydlo6;
        private BtnButton btnLiczydlo5;
        private BtnButton btnLiczydlo4;
        private BtnButton btnLiczydlo1;
        private BtnButton btnLiczydloKropka;
        private BtnButton btnLiczydlo2;
        private BtnButton btnLiczydlo0;
        private BtnButton btnLiczydlo3;
        private BtnButton btnLiczydloEnter;
        private BtnButton btnLiczydloZatwierdz;
        private LLabel lIlosc;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand1;

        /// <summary>
        /// The order id; a value of 0 or less leaves the order condition out of the line filter, so
        /// lines of every order that pass the other conditions are shown.
        /// </summary>
        public long _DSRID { get { return m_lDSRID; } set { m_lDSRID = value; } }
        /// <summary>
        /// Line to focus after Start; when it is not found among the filtered lines, the first line
        /// is focused instead.
        /// </summary>
        public long _DSLID { get { return m_lDSLID; } set { m_lDSLID = value; } }
        /// <summary>
        /// These data sets must be assigned before Start, which reads Tables[0] of both without a
        /// null check.
        /// </summary>
        public DataSet _Linijki { get { return m_dsLinijki; } set { m_dsLinijki = value; } }
        public DataSet _Naglowek { get { return m_dsNaglowek; } set { m_dsNaglowek = value; } }

        public FrmPOSKDSRachunek()
        {
            InitializeComponent();

            // In Wydawka mode, several columns are hidden and the item text gets its own
            // expression. It reads, for example, "2 a x B [12.5] " for quantity 2, unit a, name B
            // and price 12.5, with a storno prefix, a content part and kitchen notes added when
            // those values are present.
            if (KDSParametry._KDSRodzaj == EnumKDSRodzaje.Wydawka)
            {
                colStan.Visible = false;
                colKolejnosc.Visible = false;
                colGosc.Visible = false;
                colOpisCzasZamowienia.Visible = false;
                colNrPozycji.Visible = false;
                colStorno.Visible = false;

                colOpisART.UnboundExpression = "Iif(IsNull([DSL_DataStorna]),''  ,'---STORNO---' )+ToStr([colOpisIlosci])+' ' + Trim([JMS])+Iif(IsNull([DSL_Zawartosc]) Or"
                                              + "[DSL_Zawartosc] == 1 Or[DSL_DLTID] == 3,'','(' + ToStr([colOpisZawartosci])+Trim([JMZ])+')')+' x ' + Trim([ART_Nazwa])+' [' + ToStr([DSL_CenaSprzedazyBrutto])+'] ' + Iif(IsNull([DSL_InformacjeDoKuchni]),''  , '  ('+Trim([DSL_InformacjeDoKuchni])+')' ) ";

                // Each control is removed and added again because Add with a column and row is
                // what places it in a new cell. After this, the grid spans six columns from the
                // left and panInfo spans four from column 7.
                tlpGlowny.Controls.Remove(panInfo);
                tlpGlowny.SetColumnSpan(panInfo, 4);
                tlpGlowny.Controls.Add(panInfo, 7, 0);

                tlpGlowny.Controls.Remove(dgLinie);
                tlpGlowny.SetColumnSpan(dgLinie, 6);
                tlpGlowny.Controls.Add(dgLinie, 0, 0);


                // Of the controls removed here, only the four navigation buttons,
                // btnWszystkiePozycje and btnWyjdz are added back. The state group and the
                // quantity, info, bill and photo buttons therefore stay out of the layout in this
                // mode.
                tlpGlowny.Controls.Remove(gbStanZamowienia);
                tlpGlowny.Controls.Remove(btnWszystkiePozycje);
                tlpGlowny.Controls.Remove(btnHome);
                tlpGlowny.Controls.Remove(btnPoprzedni);
                tlpGlowny.Controls.Remove(btnNastepny);
                tlpGlowny.Controls.Remove(btnEnd);
                tlpGlowny.Controls.Remove(btnZmienIlosc);
                tlpGlowny.Controls.Remove(btnInfo);
                tlpGlowny.Controls.Remove(btnRachunek);
                tlpGlowny.Controls.Remove(btnFoto);
                tlpGlowny.Controls.Remove(btnWyjdz);

                tlpGlowny.Controls.Add(btnHome, 0, 1);
                tlpGlowny.Controls.Add(btnPoprzedni, 1, 1);
                tlpGlowny.Controls.Add(btnNastepny, 2, 1);
                tlpGlowny.Controls.Add(btnEnd, 3, 1);
               
                // In this mode the all-positions button becomes the order-done button, and its
                // click closes the form with DialogResult.Yes.
                btnWszystkiePozycje.Text = Napisy.Napis("Zamówienie zrealizowane");
                tlpGlowny.Controls.Add(btnWszystkiePozycje, 7, 1);

                // Without its image, the exit button shows only vertically centred text across two
                // columns of the bottom row.
                btnWyjdz.Image = null;
                btnWyjdz.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;

                tlpGlowny.SetColumnSpan(btnWyjdz, 2);
                tlpGlowny.Controls.Add(btnWyjdz, 9,1);



            }

            // The state column is hidden when the semaphore value for this key is exactly "1"; any
            // other value leaves it as the mode set it.
            if (Semafory._WartoscSemafora("KDS.UkryjSymboleDLS")=="1")
            {
                colStan.Visible = false;
            }

            Napisy.LokalizujWszystkieKontrolki(this);

            // Whatever position the mode gave them, these three panels leave the layout here, so
            // the form opens without the info, photo and quantity-change areas.
            if (tlpGlowny.Controls.Contains(panInfo)) tlpGlowny.Controls.Remove(panInfo);
            if (tlpGlowny.Controls.Contains(panFoto)) tlpGlowny.Controls.Remove(panFoto);
            if (tlpGlowny.Controls.Contains(gbZmianIlosci)) tlpGlowny.Controls.Remove(gbZmianIlosci);

            // For a two-state display, three state buttons are relabelled after the control texts
            // have been processed.
            if (KDSParametry._KDSDwustanowy)
            {
                btnDoOdbioru.Text = Napisy.Napis("Wstępnie przygotowany, oczekuje na sygnał kelnera");
                btnZatwierdzonyDoOdbioru.Text=Napisy.Napis("Przygotować do podania klientowi");
                btnWydany.Text = Napisy.Napis("Gotowy do wydania kelnerowi");

            }

            // Three state buttons are dropped, and the first three row heights of the state panel
            // are set to zero so those rows take no space.
            tlpStanZamowienia.Controls.Remove(btnNiezamowiony);
            tlpStanZamowienia.Controls.Remove(btnOczekujeNaZadanyCzas);
            tlpStanZamowienia.Controls.Remove(btnZamowiony);

            tlpStanZamowienia.RowStyles[0].Height = 0;
            tlpStanZamowienia.RowStyles[1].Height = 0;
            tlpStanZamowienia.RowStyles[2].Height = 0;
        }


        /// <summary>
        /// Start Procesu rachunku - chodzi o to, aby wszystkie etapy stworzenia takiej formatki wykonać w jednym miejscu
        /// </summary>
        /// <param name="p_iMaxDLSID">Jeżeli w POSKDSZamowienia wykonuję wszystkie kolejne FRmRachunki, to ustawiam aby FrmREachunek wyświetlał rachunki aż do DLS=11 (czyli do wszystkich operatorów itp.), ale</param>
        public void Start(int p_iMaxDLSID)
        {
            // Stored before the filter is built, because the upper DSL_DLSID bound comes from this
            // value.
            m_iMaxDLSID = p_iMaxDLSID;

            
            // An empty semaphore value picks a default by display mode: on for the five
            // simplified-type modes, off otherwise. "1" and "0" force the flag on or off. Any
            // other value leaves the flag and the button look as they were.
            if (Semafory._WartoscSemafora("KDS.Rachunek.WszystkiePozycje").Length==0)
            {
                if (KDSParametry._KDSRodzaj == EnumKDSRodzaje.Uproszczony || KDSParametry._KDSRodzaj == EnumKDSRodzaje.Przywolywacz || KDSParametry._KDSRodzaj == EnumKDSRodzaje.UproszczonyZFiltremSzczegolow || KDSParametry._KDSRodzaj==EnumKDSRodzaje.Elementarny || KDSParametry._KDSRodzaj==EnumKDSRodzaje.Wydawka)
                {
                    m_bWszystkiePozycje = true;
                    MalowaniePrzycisku.ZaznaczPrzycisk(btnWszystkiePozycje);
                }
                else
                {
                    m_bWszystkiePozycje = false;
                    MalowaniePrzycisku.OdznaczPrzycisk(btnWszystkiePozycje);
                }
            }
            else if (Semafory._WartoscSemafora("KDS.Rachunek.WszystkiePozycje") == "1")
            {
                m_bWszystkiePozycje = true;
                MalowaniePrzycisku.ZaznaczPrzycisk(btnWszystkiePozycje);
            }
            else if (Semafory._WartoscSemafora("KDS.Rachunek.WszystkiePozycje") == "0")
            {
                m_bWszystkiePozycje = false;
                MalowaniePrzycisku.OdznaczPrzycisk(btnWszystkiePozycje);
            }

            UstawKlawiature();
   

            // Clears what the previous order collected, because the form can be started again, and
            // these values are sent on exit.
            m_listOperatorzyDoPowiadomienia.Clear();
            m_dictOpis.Clear();
            m_strCalyOpis = string.Empty;
            m_drWybranaLinijka = null;
            m_iOBRID = 0;

            // Appended to each variant below. It adds the content and its unit only when
            // DSL_Zawartosc is not 1, for example " 0.5 l" for content 0.5 and unit l.
            string strColumnExpression = "+Iif([DSL_Zawartosc] != 1,' '+Trim(ToStr([DSL_Zawartosc]))+' '+[JMZ]  ,'' )";
            // Concatenates one Iif per DSL_DLTID value; only the matching branch gives text and
            // the rest give ''. For example, type 5, quantity 2, name B and content 1 yield "+ 2 x
            // B", while type 10 with quantity 2 and price 3.5 yields "+(auto): 7(B)".
            string strUnboundExpression = "";
            strUnboundExpression += " Iif([DSL_DLTID]==4,Trim(ToStr([DSL_Ilosc]))+' x '+[ART_Nazwa]" + strColumnExpression + " ,'')";
            strUnboundExpression += "+Iif([DSL_DLTID]==5,'+ '+Trim(ToStr([DSL_Ilosc]))+' x '+[ART_Nazwa]" + strColumnExpression + ",'')";
            strUnboundExpression += "+Iif([DSL_DLTID]==6,'- '+[ART_Nazwa]" + strColumnExpression + ",'')";
            strUnboundExpression += "+Iif([DSL_DLTID]==7,'['+Trim(ToStr([DSL_Ilosc]))+' x '+[ART_Nazwa]" + strColumnExpression + "+']','')";
            strUnboundExpression += "+Iif([DSL_DLTID]==10 Or [DSL_DLTID]==11,'+(auto): '+Trim(ToStr([DSL_Ilosc]*[DSL_CenaSprzedazyBrutto]))+'('+[ART_Nazwa]" + strColumnExpression + "+')','')";

            colOpisSkladnika.UnboundExpression = strUnboundExpression;
            colGosc.UnboundExpression = "Iif(IsNull([DSL_NrGoscia]),'','(G: '+ToStr([DSL_NrGoscia])+')')";
            colKolejnosc.UnboundExpression = "'-'+ToStr([DSL_KolejnoscPodawania])+'-'";

            // The grid is detached while the binding source is rebound and filtered, and attached
            // again once the filter is final.
            dgLinie.DataSource = null;
            m_bsLinijki.DataSource = m_dsLinijki.Tables[0];

            // The base filter keeps only top-level lines (no linked parent line) with a non-zero
            // quantity and DSL_DLSID of at least 4. With max 11 and order 42 outside Przywolywacz
            // mode, the final filter adds "and DSL_DLSID <= 11 and DSL_DSRID = 42".
            string strFilter = "DSL_DSLIDPowiazana is null and DSL_Ilosc <> 0 and DSL_DLSID >= 4"; 

            if (KDSParametry._KDSRodzaj == EnumKDSRodzaje.Przywolywacz)
            {
                if (m_iMaxDLSID != 0)
                    strFilter += string.Format(" and DSL_DLSID <= {0}", m_iMaxDLSID);
            }
            else
                strFilter += string.Format(" and DSL_DLSID <= {0}", m_iMaxDLSID);

            if (m_lDSRID > 0)
                strFilter = strFilter + " and DSL_DSRID = " + m_lDSRID.ToString();

            // The PSZ_Wybrany condition applies only when a PSZ name is configured and the mode is
            // one of the three detail-filter modes; the line table must then have a PSZ_Wybrany
            // column, or the DataView filter throws.
            if (KDSParametry._KDSPSZNazwa.Length>0)
            {
                if (KDSParametry._KDSRodzaj == EnumKDSRodzaje.UproszczonyZFiltremSzczegolow || KDSParametry._KDSRodzaj == EnumKDSRodzaje.ZwyklyZFiltremSzczegolow ||  KDSParametry._KDSRodzaj==EnumKDSRodzaje.Elementarny)     // 2015-08-20 zmiana filtrowania się Decorów (lub wyświetlania tylko w głównym)
                {
                    strFilter += " and PSZ_Wybrany = 1";
                }
            }

            m_bsLinijki.Filter = strFilter;
            dgLinie.DataSource = m_bsLinijki;

            advLinie.RowHeight = 25;

            // Expands every master row so each line's detail rows are visible as soon as the form
            // opens.
            for (int i = 0; i < m_bsLinijki.Count; i++)
            {
                advLinie.ExpandMasterRow(i);
            }

            // Searches the filtered lines for DSL_ID equal to the requested line id and focuses
            // it. When the id is 0 or less or is not found, row 0 is focused. In both cases the
            // selected row is set directly, without waiting for the focus event.
            if (m_bsLinijki.Count > 0)
            {
                bool bNieZnaleziono = true;

                if (m_lDSLID > 0)
                {
                    for (int i = 0; i < m_bsLinijki.Count; i++)
                    {
                        DataRow drLinie = ((DataRowView)m_bsLinijki[i]).Row;
                        if (Convert.ToInt64(drLinie["DSL_ID"]) == m_lDSLID)
                        {
                            bNieZnaleziono = false;
                            advLinie.FocusedRowHandle = i;
                            m_drWybranaLinijka = drLinie;
                            break;
                        }
                    }
                }

                if (bNieZnaleziono)
                {
                    advLinie.FocusedRowHandle = 0;
                    DataRow drLinie = ((DataRowView)m_bsLinijki[0]).Row;
                    m_drWybranaLinijka = drLinie;
                }

                // The state group is enabled only when at least one line passed the filter, so the
                // state buttons never act without a selected row.
                gbStanZamowienia.Enabled = true;
                UstalDostepnoscPrzyciskowStanu();
            }
            else
            {
                gbStanZamowienia.Enabled = false;
            }


            // In Wydawka mode, the bill description is built and the info button handler runs at
            // once, with no click needed.
            if (KDSParametry._KDSRodzaj == EnumKDSRodzaje.Wydawka)
            {
                OpiszRachunek();
                btnInfo_Click(this,new EventArgs());
            }

            // The phone is read from the header row of this order only when the header table has a
            // DSR_Telefon column.
            DataRow[] drCurrentHeader = m_dsNaglowek.Tables[0].Select("DSR_ID =" + m_lDSRID.ToString());
            if (drCurrentHeader.Length > 0)
            {
                DateTime dtMaxCzas = DateTime.Now;
                DataRow drThisHeader = drCurrentHeader[0];

                if (m_dsNaglowek.Tables[0].Columns.Contains("DSR_Telefon"))
                {
                    m_strTelefonKlienta = WalkaZNullami.String2String(drThisHeader["DSR_Telefon"]);
                }

            }
        }

        private void gridView2_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {

        }

        private void advLinie_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Cleared before the range check, so even an ignored handle resets it.
            m_iOBRID = 0;

            // Handles outside 0 to Count-1, including DevExpress's negative handles for non-data
            // rows, are ignored and keep the previous selected row.
            if (e.FocusedRowHandle > m_bsLinijki.Count - 1 || e.FocusedRowHandle < 0)
                return;

            DataRow drLinie = ((DataRowView)m_bsLinijki[e.FocusedRowHandle]).Row;
            m_drWybranaLinijka = drLinie;

            // The button availability, the extra information and the panel are updated in that
            // order, each using the newly selected row.
            UstalDostepnoscPrzyciskowStanu();

            //jeżeli jest włączony panel informacji - to dane załaduj, a jeżeli nie - to po prostu widzę, czy mam coś zrobić z przyciskami
            ZaladujInformacjeDodatkowa();
            PokazPanelInformacji();
          
        }

        private void btnWszystkiePozycje_Click(object sender, EventArgs e)
        {
            // In Wydawka mode, this button confirms the order: the form closes with
            // DialogResult.Yes and the flag is not toggled.
            if (KDSParametry._KDSRodzaj == EnumKDSRodzaje.Wydawka)
            {
                DialogResult = DialogResult.Yes;
                Close();
                return;
            }

            // This only toggles the flag and repaints the button; the line filter built in Start
            // is not rebuilt here.
            m_bWszystkiePozycje = !m_bWszystkiePozycje;

            if (m_bWszystkiePozycje)
            {
                MalowaniePrzycisku.ZaznaczPrzycisk(btnWszystkiePozycje);
            }
            else
            {
                MalowaniePrzycisku.OdznaczPrzycisk(btnWszystkiePozycje);
            }
        }

        private void btnHome_Click(object sender, EventArgs e)
        {
            dgLinie.EmbeddedNavigator.NavigatableControl.DoAction(DevExpress.XtraEditors.NavigatorButtonType.First);
        }

        private void btnPoprzedni_Click(object sender, EventArgs e)
        {
            // Steps the navigator up to ten times and stops as soon as the focused handle differs
            // from the starting one. On the first row the handle never changes, so the loop simply
            // ends after ten tries.
            int iWybranyWiesz = advLinie.FocusedRowHandle;

            for (int i = 0; i < 10; i++)
            {
                dgLinie.EmbeddedNavigator.NavigatableControl.DoAction(DevExpress.XtraEditors.NavigatorButtonType.Prev);

                if (advLinie.FocusedRowHandle != iWybranyWiesz)
                    break;
            }

            // Focus goes back to the grid so the keyboard keeps acting on the rows after a button
            // press.
            advLinie.Focus();
        }

        private void btnNastepny_Click(object sender, EventArgs e)
        {
            // Mirrors btnPoprzedni_Click: up to ten Next steps, stopping at the first change of
            // the focused row handle.
            int iWybranyWiesz = advLinie.FocusedRowHandle;

            for (int i = 0; i < 10; i++)
            {
                dgLinie.EmbeddedNavigator.NavigatableControl.DoAction(DevExpress.XtraEditors.NavigatorButtonType.Next);

                if (advLinie.FocusedRowHandle != iWybranyWiesz)
                    break;
            }

            advLinie.Focus();
        }

        private void btnEnd_Click(object sender, EventArgs e)
        {
            dgLinie.EmbeddedNavigator.NavigatableControl.DoAction(DevExpress.XtraEditors.NavigatorButtonType.Last);
        }

        private void btnWyjdz_Click(object sender, EventArgs e)
        {
            // Builds the header line for the notifications from the order's header row. For
            // example, daily number 5, takeaway number 3, bill 120, takeaway without delivery and
            // an empty description give "D#5 W#3 T#120 " followed by the takeaway text. A daily
            // number "0" and a takeaway number "0" are left out. The table short name is added
            // only for table orders. The takeaway text appears only when the order is not a
            // delivery.
            string strTekst = DaneStale._NaglowekPowiadamieniaOperatorow + "\r\n";
            DataRow[] drCurrentHeader = _Naglowek.Tables[0].Select("DSR_ID =" + m_lDSRID.ToString());

            if (drCurrentHeader.Length > 0)
            {
                DateTime dtMaxCzas = DateTime.Now;
                DataRow drThisHeader = drCurrentHeader[0];
                strTekst += (drThisHeader["DSR_NrDzienny"].ToString() == "0" ? string.Empty : ("D#" + drThisHeader["DSR_NrDzienny"].ToString())) +
                    (Convert.ToBoolean(drThisHeader["TOR_CzyNaWynos"]) && (drThisHeader["DSR_NrNaWynos"].ToString() != "0") ? Napisy.Napis(" W#") + drThisHeader["DSR_NrNaWynos"].ToString() : string.Empty) +
                    " T#" + drThisHeader["DSR_NrRachunku"].ToString() + " " + drThisHeader["DSR_Opis"].ToString() +
                    (Convert.ToBoolean(drThisHeader["TOR_CzyNaStolik"]) ? " " + Napisy.Napis("stolik") + " " + drThisHeader["STO_Skrot"].ToString().Trim() : string.Empty) +
                    (Convert.ToBoolean(drThisHeader["TOR_CzyZDostawa"]) ? " " + Napisy.Napis("Z DOWOZEM") : string.Empty) +
                    (!Convert.ToBoolean(drThisHeader["TOR_CzyZDostawa"]) && Convert.ToBoolean(drThisHeader["TOR_CzyNaWynos"]) ? " " + Napisy.Napis("NA WYNOS") : string.Empty); ;
            }

            // Operators and the client are notified before the form closes. Because this path uses
            // Close, a modal caller receives Cancel here, not the Yes returned by the Wydawka
            // completion button.
            KDSHelper.PowiadamiajOperatorow(m_listOperatorzyDoPowiadomienia, m_dictOpis, strTekst);
            KDSHelper.PowiadamiajKlienta(m_strTelefonKlienta, m_strCalyOpis, DaneStale._NaglowekPowiadamieniaKlientow);
            Close();
        }

    }
}
