/*
 * Lets the user view the default and hidden flags of one report type per venue, or per sales
 * station when opened that way, and edit them after switching to modification mode. The data sits
 * in a pivot grid with venues in rows and reports in columns. The constructor loads the rows from
 * the database and binds them to the grid. Cell edits, the right-click menu and the four bulk
 * buttons all write through the grid's drill-down sources straight into the dataset rows. Save
 * sends only changed rows and then accepts them, and cancel rejects them. Each report shows two
 * adjacent data columns, Domyślny then Ukryty, and the cross-checks read the neighbour at column
 * index −1 or +1 on that basis.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DanePobrane;
using DevExpress.XtraPivotGrid;
using Kontrolki;
using Narzedzia;
using SQLDostep;

namespace ModulRaportow
{
    public partial class FrmRaportyDlaLokali : FrmForm

    {
        /// <summary>
        /// Chains to the main constructor with an empty report name in venue mode rather than
        /// sales-station mode.
        /// </summary>
        public FrmRaportyDlaLokali()
            : this(string.Empty, false)
        {
        }

        /// <summary>
        /// Used only for the initial load; Zapisz creates a new SqlPolaczenie for each save.
        /// </summary>
        private SqlPolaczenie Polaczenie = new SqlPolaczenie();
        /// <summary>
        /// Grid edits change these rows in place, so their RowState tells Zapisz what to send, and
        /// AcceptChanges or RejectChanges ends an edit session.
        /// </summary>
        private DataSet dsListaRaportow = new DataSet();
        private string strNazwaRaportu = string.Empty;
        /// <summary>
        /// Last mouse position over the grid, set by MouseMove; the context-menu actions hit-test
        /// this point to find the cell the menu was opened over.
        /// </summary>
        private Point PozycjaMyszki = new Point(0, 0);
        /// <summary>
        /// czy otworzono okno do przypisywania z poziomu stanowisk sprzedaży
        /// </summary>
        private bool m_PrzypisanieDoSSP = false;
        /// <summary>
        /// możliwe rodzaje aplikacji
        /// </summary>
        private EnumRodzajAplikacji m_enumRodzajAplikacji;
        /// <summary>
        /// Starts in browse mode; read through the enumStanFormatki property and also directly by
        /// the grid handlers.
        /// </summary>
        private EnumStanFormatki enumStan = EnumStanFormatki.enumPrzegladanie;

        /// <summary>
        /// Loads the assignments for the named report type, either per sales station or per venue,
        /// binds them to the grid and opens in browse mode. The sales-station field is visible only
        /// in sales-station mode, where it adds a second row level under the venue.
        /// </summary>
        public FrmRaportyDlaLokali(string p_strNazwaRaportu, 
            bool p_PrzypisanieDoSSP = false)
        {
            InitializeComponent();

            strNazwaRaportu = p_strNazwaRaportu;
            m_PrzypisanieDoSSP = p_PrzypisanieDoSSP;
            if (m_PrzypisanieDoSSP)
            {
                dsListaRaportow = SqlKomendy.ListaRaportowTypuDlaSSP(Polaczenie, strNazwaRaportu);
                fieldSSP.Visible = true;
            }
            else
            {
                dsListaRaportow = SqlKomendy.ListaRaportowTypuDlaLokali(Polaczenie, strNazwaRaportu);
                fieldSSP.Visible = false;
            }
            

            listaBindingSource.DataSource = dsListaRaportow;
            // The grid binds to the table named "T" in the loaded DataSet.
            listaBindingSource.DataMember = "T";

            // The check editor stores decimal 1 and 0, so cell values and EditValue are decimals.
            // EditValueChanged therefore casts EditValue to decimal, and the neighbour checks
            // compare Int2Int(...) with 1.
            repositoryItemCheckEdit1.ValueChecked = 1m;
            repositoryItemCheckEdit1.ValueUnchecked = 0m;

            // do logiki menu przy przelaczaniu na outleta
            // jezeli jakies ustawienie nalezy do innej aplikacji
            // niz przelaczone to trzeba zmienic
            if (DaneStale.RodzajAplikacjiPoPrzelaczeniu != 0)
            {
                // The resulting type matters only in UstawKontrolki, where Manager never gets the
                // all-venues menu items.
                m_enumRodzajAplikacji = DaneStale.RodzajAplikacjiPoPrzelaczeniu;
            }
            else
            {
                m_enumRodzajAplikacji = DaneStale.RodzajAplikacji;
            }            


            enumStanFormatki = EnumStanFormatki.enumPrzegladanie;
            // Applies browse-mode visibility before the form is shown.
            UstawKontrolki(enumStanFormatki);
        }
        
        /// <summary>
        /// The Ukryty and Domyślny captions are set through Napisy.Napis here. The handlers below
        /// identify the clicked field by comparing its caption with the same translated text, so
        /// these captions and those comparisons must stay in step.
        /// </summary>
        protected override void Lokalizuj()
        {
            base.Lokalizuj();
            Text = (m_PrzypisanieDoSSP)
                     ? Napisy.Napis("Raporty na stanowiskach sprzedaży")
                     : Napisy.Napis("Raporty w lokalach");
            fieldLokal.Caption = Napisy.Napis("Lokal");

            fieldRaport.Caption = Napisy.Napis("Raport");
            fieldCzyUkryty.Caption = Napisy.Napis("Ukryty");
            fieldCzyDomyslny.Caption = Napisy.Napis("Domyślny");

            btnZamknij.Text = Napisy.Napis("Zamknij");
            btnZapisz.Text = Napisy.Napis("Zapisz");
            btnDrukuj.Text = Napisy.Napis("Drukuj");
            btnAnuluj.Text = Napisy.Napis("Anuluj");
            btnModyfikuj.Text = Napisy.Napis("Modyfikuj");
            btnUstawDomyslne.Text = Napisy.Napis("Ustaw widoczne jako") + " " + Napisy.Napis("domyślne");
            btnUstawNiedomyslne.Text = Napisy.Napis("Ustaw widoczne jako") + " " + Napisy.Napis("niedomyślne");
            btnUstawUkryte.Text = Napisy.Napis("Ustaw widoczne jako") + " " + Napisy.Napis("ukryte");
            btnUstawNieukryte.Text = Napisy.Napis("Ustaw widoczne jako") + " " + Napisy.Napis("nieukryte");

            // Each menu item is translated from its designer text. The cast assumes every item in
            // the menu is a ToolStripMenuItem, which holds for the four added in the designer.
            foreach (ToolStripMenuItem item in MenuRaportow.Items)
            {
                item.Text = Napisy.Napis(item.Text);
            }
        }

        public EnumStanFormatki enumStanFormatki
        {
            get { return enumStan; }
            set { enumStan = value; }
        }

        /// <summary>
        /// Switches between browse and modify modes. The four bulk buttons, Anuluj and Zapisz show
        /// only while modifying, Zamknij and Modyfikuj only while browsing, and Drukuj is hidden in
        /// both modes. The shared check editor is read-only outside modification.
        /// </summary>
        private void UstawKontrolki(EnumStanFormatki enumStan)
        {
            btnUstawDomyslne.Visible = enumStan == EnumStanFormatki.enumModyfikacja;
            btnUstawNiedomyslne.Visible = enumStan == EnumStanFormatki.enumModyfikacja;
            btnUstawUkryte.Visible = enumStan == EnumStanFormatki.enumModyfikacja;
            btnUstawNieukryte.Visible = enumStan == EnumStanFormatki.enumModyfikacja;

            btnAnuluj.Visible = enumStan == EnumStanFormatki.enumModyfikacja;
            btnZapisz.Visible = enumStan == EnumStanFormatki.enumModyfikacja;
            btnZamknij.Visible = enumStan != EnumStanFormatki.enumModyfikacja;
            btnModyfikuj.Visible = enumStan != EnumStanFormatki.enumModyfikacja;
            btnDrukuj.Visible = false;

            repositoryItemCheckEdit1.ReadOnly = (enumStan != EnumStanFormatki.enumModyfikacja);




            ZaznaczDlaCalegoLokaluMenu.Visible =
                enumStan == EnumStanFormatki.enumModyfikacja; ;
            OdznaczDlaCałegoLokaluMenu.Visible =
                enumStan == EnumStanFormatki.enumModyfikacja; ;
            // The all-venues items also need a venue network, this venue being the central one,
            // and an application type other than Manager.
            ZaznaczDlaWszystkichLokaliMenuItem.Visible =
                enumStan == EnumStanFormatki.enumModyfikacja
                && DanePobraneKlasa._CzySiecLokali
                && DanePobraneKlasa._CzyLokalCentralny
                && m_enumRodzajAplikacji != EnumRodzajAplikacji.Manager;
            odznaczDlaWszystkichLokaliMenuItem.Visible =
                enumStan == EnumStanFormatki.enumModyfikacja
                && DanePobraneKlasa._CzySiecLokali
                && DanePobraneKlasa._CzyLokalCentralny
                && m_enumRodzajAplikacji != EnumRodzajAplikacji.Manager;

        }

        #region zdarzenia paska ze wszystkimi przyciskami

        private void btnZamknij_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Only a successful save accepts the changes and returns to browsing. On failure the form
        /// stays in modification mode with the edits kept, so they can be corrected or cancelled.
        /// </summary>
        private void btnZapisz_Click(object sender, EventArgs e)
        {
            if (Zapisz())
            {
                dsListaRaportow.AcceptChanges();
                enumStan = EnumStanFormatki.enumPrzegladanie;
                UstawKontrolki(enumStan);
            }
        }

        /// <summary>
        /// Collects each row whose state is not Unchanged into one delimited string with four
        /// values per row: the station or venue id, RAD_ID, the default flag and the hidden flag.
        /// Each value is followed by DaneStale.Separator, and the flags go through SqlKonw.Bol. Two
        /// changed rows give eight separator-terminated values. A changed row that is both default
        /// and hidden stops the save with an error before anything is sent.
        /// </summary>
        private bool Zapisz()
        {
            string strZmiany = string.Empty;


            StringBuilder sZmiany = new StringBuilder();

            // In sales-station mode rows are keyed by SSP_ID and the command returns a bool. In
            // venue mode they are keyed by LOK_ID and the command returns a number.
            if (m_PrzypisanieDoSSP)
            {
                
                foreach (DataRow row in dsListaRaportow.Tables[0].Rows)
                {                        
                    if (row.RowState != DataRowState.Unchanged)
                    {
                        //wykreci sie jezeli jest domyslny i ukryty bo raport ukryty nie moze byc domyslnym
                        if (Convert.ToBoolean(row["RAD_CzyDomyslny"]) && Convert.ToBoolean(row["RAD_CzyUkryty"]))
                        {
                            MBoxPOSChef.Show(Napisy.Napis("Nie można zaznaczyć jako domyślnego raportu ukrytego"), MessageBoxIcon.Error);
                            return false;
                        }
                        sZmiany.AppendFormat("{0}{1}", row["SSP_ID"].ToString(), DaneStale.Separator);
                        sZmiany.AppendFormat("{0}{1}", row["RAD_ID"].ToString(), DaneStale.Separator);
                        sZmiany.AppendFormat("{0}{1}", SqlKonw.Bol(Convert.ToBoolean(row["RAD_CzyDomyslny"])), DaneStale.Separator);
                        sZmiany.AppendFormat("{0}{1}", SqlKonw.Bol(Convert.ToBoolean(row["RAD_CzyUkryty"])), DaneStale.Separator);
                    }
                }
                // A false result shows an error and keeps the dataset changes for another try.
                if (!SqlKomendy.EdytujRaportyDlaSSP(new SqlPolaczenie(), sZmiany.ToString()))
                {                        
                    MBox.PokazKomunikatBledu("Bład zapisu raportów dla stanowisk sprzedaży");                        
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {


                foreach (DataRow row in dsListaRaportow.Tables[0].Rows)
                {
                    if (row.RowState != DataRowState.Unchanged)
                    {
                        //wykreci sie jezeli jest domyslny i ukryty bo raport ukryty nie moze byc domyslnym
                        if (Convert.ToBoolean(row["RAD_CzyDomyslny"]) && Convert.ToBoolean(row["RAD_CzyUkryty"]))
                        {
                            MBoxPOSChef.Show(Napisy.Napis("Nie można zaznaczyć jako domyślnego raportu ukrytego"), MessageBoxIcon.Error);
                            return false;
                        }
                        strZmiany = strZmiany + row["LOK_ID"] + DaneStale.Separator;
                        strZmiany = strZmiany + row["RAD_ID"] + DaneStale.Separator;
                        strZmiany = strZmiany + SqlKonw.Bol(Convert.ToBoolean(row["RAD_CzyDomyslny"])) + DaneStale.Separator;
                        strZmiany = strZmiany + SqlKonw.Bol(Convert.ToBoolean(row["RAD_CzyUkryty"])) + DaneStale.Separator;
                    }
                }

                // The venue save counts as successful only when the command returns more than
                // zero. No message is shown here when it fails.
                if (SqlKomendy.EdytujRaportyLokalu(new SqlPolaczenie(), strZmiany) > 0)
                {                        
                    return true;
                }
                else
                {
                    return false;
                }

            }
        }

        /// <summary>
        /// UstawKontrolki hides this button in both modes, so this handler runs only if that
        /// visibility is changed.
        /// </summary>
        private void btnDrukuj_Click(object sender, EventArgs e)
        {
            tabelaPrzestawnaZWidokami1.Drukuj(true, Napisy.Napis("Raporty dla lokali"));
        }

        /// <summary>
        /// Entering modification unlocks the check editor and shows the editing buttons and menu
        /// items.
        /// </summary>
        private void btnModyfikuj_Click(object sender, EventArgs e)
        {
            enumStanFormatki = EnumStanFormatki.enumModyfikacja;
            UstawKontrolki(enumStanFormatki);
        }

        private void btnAnuluj_Click(object sender, EventArgs e)
        {
            // Edited values are discarded from dsListaRaportow before the mode and controls change.
            dsListaRaportow.RejectChanges();
            // Redraws the grid so the reverted values appear.
            tabelaPrzestawnaZWidokami1.RefreshData();
            enumStanFormatki = EnumStanFormatki.enumPrzegladanie;
            UstawKontrolki(enumStanFormatki);
        }

        #endregion       

        #region ------------------- tabelaPrzestawnaZWidokami1_CustomCellEditForEditing ----------------------------------
        /// <summary>
        /// zaznaczanie lub odznaczanie kolumny ukryty lub domyślny dla lokalu wskazanego myszką lub dla wszystkich lokali
        /// </summary>
        /// <param name="CzyZaznaczenie"></param>
        /// <param name="DlaWszystkichLokali"></param>
        private void OperacjaNaDiagramie(bool CzyZaznaczenie, bool DlaWszystkichLokali)
        {
            // Hit-tests the point stored by MouseMove, so the target is the cell under the mouse
            // when the menu opened. Outside a data cell nothing happens.
            PivotGridHitInfo hti = tabelaPrzestawnaZWidokami1.CalcHitInfo(PozycjaMyszki);
            if (hti.CellInfo == null) return;

            // The clicked cell's first underlying row supplies the venue id. The loops below then
            // walk every grid row of the same column and change only rows of that venue, or every
            // row when DlaWszystkichLokali is set.
            PivotDrillDownDataSource ds = tabelaPrzestawnaZWidokami1.Cells.GetCellInfo(hti.CellInfo.ColumnIndex, hti.CellInfo.RowIndex).CreateDrillDownDataSource();
            if (ds != null && ds.RowCount > 0)
            {
                int iLOK_ID = (int)ds.GetValue(0, "LOK_ID");
                // Which flag changes depends on the clicked data field, found by its translated
                // caption; a cell of any other field changes nothing.
                if (hti.CellInfo.DataField.Caption == Napisy.Napis("Ukryty"))
                {

                    for (int i = 0; i < tabelaPrzestawnaZWidokami1.Cells.RowCount; i++)
                    {

                        PivotDrillDownDataSource ds1 = tabelaPrzestawnaZWidokami1.Cells.GetCellInfo(hti.CellInfo.ColumnIndex, i).CreateDrillDownDataSource();
                        if (ds1 != null && ds1.RowCount > 0)
                        {
                            object objRAD_CzyUkryty = ds1[0]["RAD_CzyUkryty"];
                            if (objRAD_CzyUkryty != null)
                            {
                                //blok się wykona jeśli zmiana dotyczy wszystkich lokali
                                //lub dotyczy lokalu, w którym jest zaznaczenie
                                if (DlaWszystkichLokali || (int)ds1.GetValue(0, "LOK_ID") == iLOK_ID)
                                {
                                    if (CzyZaznaczenie)
                                    {
                                        // Ukryty sits one column right of its report's Domyślny,
                                        // so column −1 is the same report's default flag. A
                                        // default report is skipped when hiding, because a default
                                        // report must stay visible.
                                        object obj = tabelaPrzestawnaZWidokami1.GetCellValue(hti.CellInfo.ColumnIndex - 1, i);
                                        if (WalkaZNullami.Int2Int(obj) == 1)
                                        {
                                            //raport domyślny jest zawsze widoczny więc 
                                            //nie będzie go można ukryć, więc go nie zaznaczamy
                                            continue;
                                        }
                                    }
                                    // true gdy użytkownik kliknął zaznacz, lub false 
                                    // gdy użytkownik kliknął odznacz
                                    ds1[0]["RAD_CzyUkryty"] = CzyZaznaczenie;
                                }
                            }
                        }
                    }
                }
                else if (hti.CellInfo.DataField.Caption == Napisy.Napis("Domyślny"))
                {

                    for (int i = 0; i < tabelaPrzestawnaZWidokami1.Cells.RowCount; i++)
                    {

                        PivotDrillDownDataSource ds1 = tabelaPrzestawnaZWidokami1.Cells.GetCellInfo(hti.CellInfo.ColumnIndex, i).CreateDrillDownDataSource();
                        if (ds1 != null && ds1.RowCount > 0)
                        {
                            object objRAD_CzyDomyslny = ds1[0]["RAD_CzyDomyslny"];
                            if (objRAD_CzyDomyslny != null)
                            {
                                if (DlaWszystkichLokali || (int)ds1.GetValue(0, "LOK_ID") == iLOK_ID)
                                {
                                    if (CzyZaznaczenie)
                                    {
                                        // Column +1 is the same report's hidden flag. A hidden
                                        // report is skipped, because a hidden report cannot become
                                        // default.
                                        object obj = tabelaPrzestawnaZWidokami1.GetCellValue(hti.CellInfo.ColumnIndex + 1, i);
                                        //sprawdzam czy raport nie jest blokowany
                                        if (WalkaZNullami.Int2Int(obj) == 1)
                                        {
                                            //raport ukryty nie może być domyślny, więc go nie zaznaczamy
                                            continue;
                                        }

                                        //czyszczenie wszelkich raportów w danej restauracji w kolumnie domyślny
                                        // bo domyślny jest tylko jeden w restauracji zawsze widoczny !!!!!!!!
                                        for (int k = 0; k < tabelaPrzestawnaZWidokami1.Cells.ColumnCount; k++)
                                        {
                                            // Before the new default is set, the default flag of
                                            // every report cell in this grid row is cleared to
                                            // keep a single default per row. For example, if
                                            // report A was default and B is being marked, A drops
                                            // to 0 and B is then set.
                                            PivotDrillDownDataSource ds3 = tabelaPrzestawnaZWidokami1.Cells.GetCellInfo(k, i).CreateDrillDownDataSource();
                                            if (ds3 != null && ds3.RowCount > 0)
                                            {
                                                object objDomyslnyWiersza = ds1[0]["RAD_CzyDomyslny"];
                                                if (objDomyslnyWiersza != null)
                                                {
                                                    ds3[0]["RAD_CzyDomyslny"] = 0;
                                                }

                                            }
                                        }
                                    }
                                    // true gdy użytkownik kliknął zaznacz, lub false 
                                    // gdy użytkownik kliknął odznacz
                                    ds1[0]["RAD_CzyDomyslny"] = CzyZaznaczenie;
                                }
                            }
                        }
                    }
                }
            }
            // Redraws so the values written into the dataset rows appear.
            tabelaPrzestawnaZWidokami1.RefreshData();
        }
        /// <summary>
        /// Copies a check edit made in a cell into the underlying dataset row, and ignores edits
        /// outside modification mode. When a Domyślny cell is checked (EditValue 1m), the default
        /// flag of every report in the same grid row is cleared first. Ticking report B where A was
        /// default therefore leaves only B default.
        /// </summary>
        private void tabelaPrzestawnaZWidokami1_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (enumStan != EnumStanFormatki.enumModyfikacja)
                return;
            
            PivotDrillDownDataSource ds1 = e.CreateDrillDownDataSource();
            if (e.DataField.Caption == Napisy.Napis("Ukryty"))
            {
                ds1.SetValue(0, "RAD_CzyUkryty", e.Editor.EditValue);
            }
            else
                if (e.DataField.Caption == Napisy.Napis("Domyślny"))
                {
                    //ustawienie tylko jednego raportu jako tego który ma być domyślny w restauracji
                    //wszelkie inne oznaczenia domyślnego dla raportów będą usunięte
                    //bo domyślny jest tylko jeden w restauracji zawsze widoczny
                    if ((decimal)e.Editor.EditValue > 0)
                    {
                        for (int k = 0; k < tabelaPrzestawnaZWidokami1.Cells.ColumnCount; k++)
                        {
                            PivotDrillDownDataSource ds3 = tabelaPrzestawnaZWidokami1.Cells.GetCellInfo(k, e.RowIndex).CreateDrillDownDataSource();
                            if (ds3 != null && ds3.RowCount > 0)
                            {
                                object objRAD_CzyDomyslny = ds3[0]["RAD_CzyDomyslny"];
                                if (objRAD_CzyDomyslny != null)
                                {
                                    ds3[0]["RAD_CzyDomyslny"] = 0;
                                }
                            }
                        }
                    }
                    // Written after the clearing loop, because the loop also clears this report's
                    // own flag.
                    ds1.SetValue(0, "RAD_CzyDomyslny", e.Editor.EditValue);
                }
        }

        /// <summary>
        /// Runs before a cell editor opens in modification mode and locks the check editor for
        /// forbidden combinations: hiding a default report, or making a hidden report default. The
        /// neighbour at column −1 or +1 is the same report's other flag.
        /// </summary>
        private void tabelaPrzestawnaZWidokami1_CustomCellEditForEditing(object sender, PivotCustomCellEditEventArgs e)
        {
            if (enumStan != EnumStanFormatki.enumModyfikacja)
                return;

            // The shared check edit is unlocked for each cell; a blocked cell locks it again below.
            repositoryItemCheckEdit1.ReadOnly = false;

            //sprawdza czy pole ma być edytowalne - czyli czy nie jest domyślne lub ukryte
            if (e.Value != null)
            {
                if (e.DataField.Caption == Napisy.Napis("Ukryty"))
                {
                    PivotDrillDownDataSource ds1 = e.CreateDrillDownDataSource();
                    object objRAD_CzyDomyslny =
                        tabelaPrzestawnaZWidokami1.GetCellValue(e.ColumnIndex - 1, e.RowIndex);

                    if (WalkaZNullami.Int2Int(objRAD_CzyDomyslny) == 1)
                    {
                        MBox.PokazKomunikatBledu(Napisy.Napis("Raport domyślny. Nie można go ukryć"));
                        // Locks the shared editor for this cell and explains why; the reset above
                        // unlocks it again when the next cell is edited.
                        e.RepositoryItem.ReadOnly = true;
                        return;
                    }
                }
                else
                    if (e.DataField.Caption == Napisy.Napis("Domyślny"))
                    {
                        object objRAD_CzyUkryty = tabelaPrzestawnaZWidokami1.GetCellValue(e.ColumnIndex + 1, e.RowIndex);
                        if (WalkaZNullami.Int2Int(objRAD_CzyUkryty) == 1)
                        {
                            MBox.PokazKomunikatBledu(Napisy.Napis("Raport zablokowany. Nie można go ustawić jako domyślny"));
                            e.RepositoryItem.ReadOnly = true;
                        }
                    }

            }
        }
        #endregion

        #region zdarzenia punktu menu
        /// <summary>
        /// m. in. pobranie pozycji myszy dla pivot grida po najechaniu na komórkę i kliknięciu PPM
        /// wtedy wiadomo, którą komórkę zaznaczać lub odznaczać
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabelaPrzestawnaZWidokami1_MouseMove(object sender, MouseEventArgs e)
        {
            // Kept in the grid's own coordinates from MouseEventArgs, which is what CalcHitInfo is
            // given later.
            PozycjaMyszki.X = e.X;
            PozycjaMyszki.Y = e.Y;
        }

        /// <summary>
        /// The four menu handlers differ only in whether they set or clear the flag and whether
        /// they cover just the clicked venue.
        /// </summary>
        private void ZaznaczDlaCałegoLokaluMenu_Click(object sender, EventArgs e)
        {
            OperacjaNaDiagramie(true, false);
        }

        private void OdznaczDlaCałegoLokaluMenu_Click(object sender, EventArgs e)
        {
            OperacjaNaDiagramie(false, false);
        }

        private void ZaznaczDlaWszystkichLokaliMenuItem_Click(object sender, EventArgs e)
        {
            OperacjaNaDiagramie(true, true);
        }

        private void OdznaczDlaWszystkichLokaliMenuItem_Click(object sender, EventArgs e)
        {
            OperacjaNaDiagramie(false, true);
        }

        #endregion

        #region przyciski menu

        #region wersja z warunkiem kolumny
        /// <summary>
        /// operacja na wszystkich komórkach w diagramie
        /// </summary>
        /// <param name="p_bUstawDomyslne"></param>
        /// <param name="p_bUstawNiedomyslne"></param>
        /// <param name="p_bUstawUkryte"></param>
        /// <param name="p_bUstawNieukryte"></param>
        private void OperacjaNaDiagramie(bool p_bUstawDomyslne, bool p_bUstawNiedomyslne, bool p_bUstawUkryte, bool p_bUstawNieukryte)
        {
            // Each report adds two data columns, so more than two columns means more than one
            // report is shown. Setting all of them default would give a row several defaults, so
            // the call is refused. For example, with reports A and B shown ColumnCount is 4 and
            // nothing changes.
            if ((p_bUstawDomyslne) && tabelaPrzestawnaZWidokami1.Cells.ColumnCount > 2)
            {
                MBoxPOSChef.Show(Napisy.Napis("Tylko jeden raport może być domyślny. Wybierz jedną kolumnę"), MessageBoxIcon.Error);
                return;
            }
            bool bWartosc = false;
            // The Domyślne and Ukryte buttons write true; the "nie" variants write false.
            if (p_bUstawDomyslne || p_bUstawUkryte)
            {
                bWartosc = true;
            }
            // OK in a warning dialog skips only the offending cell; Cancel stops both loops,
            // leaving cells already changed as they are.
            DialogResult dlgWynik = DialogResult.OK;
            for (int i = 0; i < tabelaPrzestawnaZWidokami1.Cells.RowCount; i++)
            {
                if (dlgWynik != DialogResult.OK)
                    break;

                for (int j = 0; j < tabelaPrzestawnaZWidokami1.Cells.ColumnCount; j++)
                {
                    if (dlgWynik != DialogResult.OK)
                        break;


                    // Every cell in the grid is visited, so the change covers all rows and reports
                    // the pivot currently shows, including both data columns of each report.
                    PivotDrillDownDataSource ds = tabelaPrzestawnaZWidokami1.Cells.GetCellInfo(j, i).CreateDrillDownDataSource();
                    if (ds != null && ds.RowCount > 0)
                    {
                        object objColumn = null;
                        if (p_bUstawDomyslne || p_bUstawNiedomyslne)
                        {
                            objColumn = ds[0]["RAD_CzyDomyslny"];
                        }
                        else if (p_bUstawNieukryte || p_bUstawUkryte)
                        {
                            objColumn = ds[0]["RAD_CzyUkryty"];
                        }
                        else
                        {
                            //nie ma warunku ustawień, więc nie mogło być wcześniejszej zmiany - kończymy
                            return;
                        }
                        if (objColumn != null)
                        {
                            //raport ukryty nie może być ustawiony jako domyślny
                            if (p_bUstawDomyslne && Convert.ToBoolean(ds[0]["RAD_CzyUkryty"]))
                            {
                                // A hidden report is left unchanged when setting defaults, and the
                                // dialog asks whether to go on.
                                dlgWynik = MBox.Show(Napisy.Napis("Raport domyślny nie może być ukryty"), string.Empty, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                                if (dlgWynik == DialogResult.OK)
                                {
                                    continue;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            //raport domyślny nie może być ukryty
                            if (p_bUstawUkryte && Convert.ToBoolean(ds[0]["RAD_CzyDomyslny"]))
                            {
                                // A default report is left unchanged when hiding, and the dialog
                                // asks whether to go on.
                                dlgWynik = MBox.Show(Napisy.Napis("Raport domyślny nie może być ukryty"), string.Empty, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                                if (dlgWynik == DialogResult.OK)
                                {
                                    continue;
                                }
                                else
                                {
                                    break;
                                }
                            }

                            if (p_bUstawDomyslne || p_bUstawNiedomyslne)
                            {
                                ds[0]["RAD_CzyDomyslny"] = bWartosc;
                            }
                            else if (p_bUstawNieukryte || p_bUstawUkryte)
                            {
                                ds[0]["RAD_CzyUkryty"] = bWartosc;
                            }
                        }
                    }
                }
            }
            // Redraws so the written flags appear.
            tabelaPrzestawnaZWidokami1.RefreshData();
        }
        #endregion

        /// <summary>
        /// Each bulk button passes exactly one true flag to the four-argument overload, which
        /// chooses both the column to change and the value to write.
        /// </summary>
        private void btnUstawDomyslne_Click(object sender, EventArgs e)
        {
            OperacjaNaDiagramie(true, false, false, false);
        }

        private void btnUstawNiedomyslne_Click(object sender, EventArgs e)
        {
            OperacjaNaDiagramie(false, true, false, false);
        }

        private void btnUstawUkryte_Click(object sender, EventArgs e)
        {
            OperacjaNaDiagramie(false, false, true, false);
        }

        private void btnUstawNieukryte_Click(object sender, EventArgs e)
        {
            OperacjaNaDiagramie(false, false, false, true);
        }

        #endregion        
    }
}
