/*
 * Splits a list of controls into pages and lets the user step between them: each page is a child
 * panel docked to fill this one, and switching pages means toggling page visibility. CzyTlp
 * chooses the page kind: TlpTableLayoutPanel grids filled in page-sized batches, or nested
 * BlpButtonLayoutPanel pages where controls are placed row by row at computed coordinates. Pages
 * sit in m_alListaPaneli and in this control's Controls in the same order, and m_iWyswietlanyPanel
 * holds the 1-based number of the shown page. A caller adds a first page with DodajPanel before
 * filling, because the fill methods write into the last page and add more as it runs out of room.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.Windows.Forms;
using System.Drawing;

namespace Kontrolki
{
    /// <summary>
    /// Panel rozkładający kontrolki na przełączane panele
    /// </summary>
    public class BlpButtonLayoutPanel : PanPanel
    {
        #region "Deklaracja zmiennych"

        /// <summary>
        /// Chooses the page kind for DodajPanel and the layout branch in both fill methods, so it
        /// must be set before the first page is added.
        /// </summary>
        private Boolean m_bCzyTlp;
        /// <summary>
        /// Page count, kept equal to m_alListaPaneli.Count by DodajPanel, UsunPanel and
        /// WyczyscListePaneli.
        /// </summary>
        private int m_iIloscPaneli;
        /// <summary>
        /// Pages in display order; element i is page number i + 1 for the 1-based numbers used by
        /// the navigation methods.
        /// </summary>
        public ArrayList m_alListaPaneli;
        /// <summary>
        /// 1-based number of the shown page; element m_iWyswietlanyPanel - 1 of m_alListaPaneli is
        /// the visible one.
        /// </summary>
        private int m_iWyswietlanyPanel;
        /// <summary>
        /// Horizontal gap stored by the fill methods and reused when DodajKontrolki or
        /// PrzebudujPanelPozostawWidoczne refill the pages.
        /// </summary>
        private int m_iOdstepX;
        /// <summary>
        /// Vertical gap, stored and reused the same way as m_iOdstepX.
        /// </summary>
        private int m_iOdstepY;

        /// <summary>
        /// Raised when any page added by DodajPanel is clicked.
        /// </summary>
        public event OnClickPanelEventHandler ClickPanel;

        public delegate void OnClickPanelEventHandler(object sender, System.ComponentModel.CancelEventArgs cea);
 
        #endregion

        #region "Konstruktor"

        public BlpButtonLayoutPanel()
        {
            m_alListaPaneli = new ArrayList();
            this.m_iIloscPaneli = 0;
            this.m_iWyswietlanyPanel = 1; //Ustawienie miejsca na 1 dla tablicy na 0
        }

        #endregion

        #region "Definicje właściwości"

        public Boolean CzyTlp
        {
            get
            {
                return this.m_bCzyTlp;
            }
            set
            {
                this.m_bCzyTlp = value;
            }
        }

        #endregion

        #region "Zdarzenia"

        /// <summary>
        /// Click handler of the "&gt;&gt;" buttons that WypelnijPanelZKlawiszamiNastepnyPoprzedni
        /// creates.
        /// </summary>
        private void btnNext_Click(System.Object sender, System.EventArgs e)
        {
            this.PokazNastepny();
        }

        /// <summary>
        /// Click handler of the "&lt;&lt;" buttons that WypelnijPanelZKlawiszamiNastepnyPoprzedni
        /// creates.
        /// </summary>
        private void btnPrev_Click(System.Object sender, System.EventArgs e)
        {
            this.PokazPoprzedni();
        }
           

        /// <summary>
        /// Attached to each page's Click; passes a new CancelEventArgs to ClickPanel subscribers,
        /// and its Cancel value is not read afterwards.
        /// </summary>
        private void BlpButtonLayoutPanel_ClickPanel(object sender, EventArgs ea)
        {
            if (ClickPanel != null)
            {
                ClickPanel(this, new System.ComponentModel.CancelEventArgs());
            }
        }

        #endregion

        #region "Metody"

        /// <summary>
        /// Returns the page the fill methods are currently writing into; with no pages the index is
        /// -1 and the ArrayList throws.
        /// </summary>
        private Control PobierzOstatniPanel()
        {
            return ((Control)m_alListaPaneli[m_alListaPaneli.Count - 1]);
        }

        /// <summary>
        /// Określa ilość wszystkich paneli
        /// </summary>
        /// <returns></returns>
        public int PobierzIloscPaneli()
        {
            return this.m_iIloscPaneli;
        }

        /// <summary>
        /// Określa numer aktualnie pokazywanego panela
        /// </summary>
        /// <returns></returns>
        public int PobierzNumerWyswietlanegoPanela()
        {
            return this.m_iWyswietlanyPanel;
        }

        /// <summary>
        /// Dodaje nowy panel i wczytuje go do kolekcji paneli wraz
        /// z ustawieniem odpowiednich właściwości
        /// </summary>
        public void DodajPanel()
        {
            //Dodaj nowy panel
            if (this.m_bCzyTlp)
            {
                // Grid page; AddRows lets the table add rows when more controls arrive than its
                // cells hold, instead of throwing.
                m_alListaPaneli.Add(new TlpTableLayoutPanel());
                ((TlpTableLayoutPanel)(m_alListaPaneli[m_alListaPaneli.Count - 1])).Padding = new Padding(0);
                ((TlpTableLayoutPanel)(m_alListaPaneli[m_alListaPaneli.Count - 1])).GrowStyle = TableLayoutPanelGrowStyle.AddRows;
            }
            else
            {
                // Coordinate page: a nested panel of this same class, borderless so pages show no
                // frame of their own.
                m_alListaPaneli.Add(new BlpButtonLayoutPanel());
                ((BlpButtonLayoutPanel)(m_alListaPaneli[m_alListaPaneli.Count - 1])).BorderStyle = BorderStyles.NoBorder;
            }

            ((Control)(m_alListaPaneli[m_alListaPaneli.Count - 1])).Enabled = true;
            ((Control)(m_alListaPaneli[m_alListaPaneli.Count - 1])).BackColor = this.BackColor;
            ((Control)(m_alListaPaneli[m_alListaPaneli.Count - 1])).Size = this.Size;
            ((Control)(m_alListaPaneli[m_alListaPaneli.Count - 1])).Location = this.Location;
            ((Control)(m_alListaPaneli[m_alListaPaneli.Count - 1])).Dock = DockStyle.Fill;

            //Dodaj utworzony panel do głównego
            base.Controls.Add(((Control)(m_alListaPaneli[m_alListaPaneli.Count - 1])));

            // The page just added is the last child, so its Click is hooked here and unhooked
            // again in UsunPanel.
            base.Controls[base.Controls.Count - 1].Click += new EventHandler(BlpButtonLayoutPanel_ClickPanel);

            //Zwiększ licznik paneli
            this.m_iIloscPaneli += 1;
        }

        /// <summary>
        /// Metoda służąca do usuwania jednego panelu i przywracania ewentualnego
        /// panelu pierwotnego
        /// </summary>
        public void UsunPanel()
        {
                //zachowaj stan pierwotny
            if (this.m_iIloscPaneli >= 1)
            {
                //Sprawdź czy widoczny jest jakiś dodany panel
                if (((Control)(m_alListaPaneli[m_alListaPaneli.Count - 1])).Visible == true)
                {
                    //Pokaż panel pierwotny i ukryj dodany
                    ((Control)(m_alListaPaneli[0])).Visible = true;
                    ((Control)(m_alListaPaneli[m_alListaPaneli.Count - 1])).Visible = false;
                    // The first page is shown again, so the shown number goes back to 1.
                    this.m_iWyswietlanyPanel = 1;
                }

                // A new delegate instance removes the earlier one because delegates compare equal
                // by target and method.
                base.Controls[base.Controls.Count - 1].Click -= new EventHandler(BlpButtonLayoutPanel_ClickPanel);
                
                //Zmniejsz licznik paneli
                base.Controls.RemoveAt(base.Controls.Count - 1);
                // The last child and the last list element are removed together, which keeps
                // Controls and m_alListaPaneli in the same order.
                m_alListaPaneli.RemoveAt(m_alListaPaneli.Count - 1);
                this.m_iIloscPaneli -= 1;
            }

         }

        /// <summary>
        /// Pokazuje na panelu pozycje ze zwiększonym o jeden wskaźnikiem
        /// </summary>
        public void PokazNastepny()
        {
            // With a single page there is nothing to step to, so that page is just made visible.
            if (this.m_iIloscPaneli > 1)
            {
                if (this.m_iWyswietlanyPanel < this.m_iIloscPaneli)
                {
                    ((Control)(m_alListaPaneli[this.m_iWyswietlanyPanel])).Visible = true;
                    ((Control)(m_alListaPaneli[this.m_iWyswietlanyPanel - 1])).Visible = false;
                    // Example with 3 pages showing page 1: element 1 is shown, element 0 hidden,
                    // and the number becomes 2.
                    this.m_iWyswietlanyPanel += 1;
                }
                else
                {
                    ((Control)(m_alListaPaneli[0])).Visible = true;
                    ((Control)(m_alListaPaneli[this.m_iWyswietlanyPanel - 1])).Visible = false;
                    // Wraps around: from page 3 of 3, element 0 is shown, element 2 hidden, and
                    // the number returns to 1.
                    this.m_iWyswietlanyPanel = 1;
                }
            }
            else
            {
                ((Control)(m_alListaPaneli[0])).Visible = true;
            }
        }

        /// <summary>
        /// Pokazuje na panelu pozycje ze zmniejszonym o jeden wskaźnikiem
        /// </summary>
        public void PokazPoprzedni()
        {
            // Mirror of PokazNastepny, stepping back and wrapping from the first page to the last.
            if (this.m_iIloscPaneli > 1)
            {
                if (this.m_iWyswietlanyPanel > 1)
                {
                    ((Control)(m_alListaPaneli[this.m_iWyswietlanyPanel - 2])).Visible = true;
                    ((Control)(m_alListaPaneli[this.m_iWyswietlanyPanel - 1])).Visible = false;
                    // Example showing page 2: element 0 is shown, element 1 hidden, and the number
                    // becomes 1.
                    this.m_iWyswietlanyPanel -= 1;
                }
                else
                {
                    ((Control)(m_alListaPaneli[m_alListaPaneli.Count - 1])).Visible = true;
                    ((Control)(m_alListaPaneli[this.m_iWyswietlanyPanel - 1])).Visible = false;
                    // Wraps around: from page 1 of 3, the last element is shown, element 0 hidden,
                    // and the number becomes 3.
                    this.m_iWyswietlanyPanel = this.m_iIloscPaneli;
                }
            }
            else
            {
                ((Control)(m_alListaPaneli[0])).Visible = true;
            }
        }

        /// <summary>
        /// Shows page p_iNumer (1-based) and hides the one shown before. BringToFront is needed
        /// because all pages fill the same area, so a visible page could still sit behind another
        /// visible one. If the number equals the current page, nothing is hidden.
        /// </summary>
        public void PokazPoNumerze(int p_iNumer)
        {
            
                ((Control)(m_alListaPaneli[p_iNumer - 1])).Visible = true;
                ((Control)(m_alListaPaneli[p_iNumer - 1])).BringToFront();
            

            if (p_iNumer != this.m_iWyswietlanyPanel)
            {
                ((Control)(m_alListaPaneli[this.m_iWyswietlanyPanel - 1])).Visible = false;
            }
            
            this.m_iWyswietlanyPanel = p_iNumer;
        }

        /// <summary>
        /// Pobiera panel wskazany za pomocą wspołrzędnej
        /// </summary>
        /// <param name="p_iNumer"></param>
        /// <returns></returns>
        public Control PobierzPanelNr(int p_iNumer)
        {
            // p_iNumer is 1-based, so 1 returns the first page.
            return (Control)(m_alListaPaneli[p_iNumer - 1]);
        }

        /// <summary>
        /// Wypełnia panel zdefiniowanymi kontrolkami
        /// </summary>
        /// <param name="p_iOdstepX"></param>
        /// <param name="p_iOdstepY"></param>
        /// <param name="p_kontrolki"></param>
        public void WypelnijPanel(int p_iOdstepX, int p_iOdstepY, List<Control> p_kontrolki)
        {
            // Spacing is stored so that later rebuilds refill with the same gaps.
            this.m_iOdstepX = p_iOdstepX;
            this.m_iOdstepY = p_iOdstepY;

            if (this.m_bCzyTlp)
            {
                try
                {
                    // An empty list leaves the current page untouched.
                    if (p_kontrolki.Count > 0)
                    {
                        int iKontrolkaSzerokosc = p_kontrolki[0].Width;
                        int iKontrolkaWysokosc = p_kontrolki[0].Height;
                        // Grid size is taken from the first control only. Example: a 300x200 panel
                        // with 60x50 controls gives Floor(200/50)=4 rows and Floor(300/60)=5
                        // columns, so 20 per page.
                        int iMaxWierszy = Math.Max(1, (int)Math.Floor((decimal)this.Height / (decimal)iKontrolkaWysokosc));
                        int iMaxKolumn = Math.Max(1, (int)Math.Floor((decimal)this.Width / (decimal)iKontrolkaSzerokosc));
                        
                        // Grid mode fills the last page, so a TlpTableLayoutPanel page must
                        // already exist, usually the one just added by DodajPanel.
                        TlpTableLayoutPanel tlpPanel = (TlpTableLayoutPanel)this.PobierzOstatniPanel();
                        
                        tlpPanel.RowCount = iMaxWierszy;
                        tlpPanel.ColumnCount = iMaxKolumn;

                        // Buffer for one page's cells; it is flushed into the page with AddRange
                        // once full and again after the loop.
                        Control[] tKontrolki = new Control[iMaxWierszy * iMaxKolumn];
                        Int32 iNumerKontrolki = 0;
                        Int32 iDodawarka = 0;

                        foreach (Control oKontrolka in p_kontrolki)
                        {
                            // The margin is set on all four sides, so neighbouring grid cells end
                            // up twice the gap apart.
                            oKontrolka.Margin = new Padding(this.m_iOdstepX, this.m_iOdstepY, this.m_iOdstepX, this.m_iOdstepY);
                            
                            // 1-based position of the current control in p_kontrolki.
                            iNumerKontrolki = iNumerKontrolki + 1;

                            // Starts a new page before every control whose position is one past a
                            // full page. Example with 20 cells: controls 1 to 20 go into the
                            // buffer, and at control 21 (21 - 1) % 20 == 0 flushes them and opens
                            // a second page.
                            if ((iNumerKontrolki - 1) > 0 && ((iNumerKontrolki - 1) % (iMaxWierszy * iMaxKolumn)) == 0)
                            {
                                tlpPanel.SuspendLayout();
                                // Adding the whole buffer between SuspendLayout and ResumeLayout
                                // makes the grid lay out once per page rather than once per
                                // control.
                                tlpPanel.Controls.AddRange(tKontrolki);
                                tlpPanel.ResumeLayout();
                                
                                this.DodajPanel();
                                
                                // The page DodajPanel just added becomes the new target.
                                tlpPanel = (TlpTableLayoutPanel)this.PobierzOstatniPanel();
                                tlpPanel.RowCount = iMaxWierszy;
                                tlpPanel.ColumnCount = iMaxKolumn;

                                tKontrolki = new Control[iMaxWierszy * iMaxKolumn];
                                // Index into the fresh buffer restarts at 0 for the new page.
                                iDodawarka = 0;
                            }
                            tKontrolki[iDodawarka] = oKontrolka;
                            iDodawarka = iDodawarka + 1;
                        }

                        //Dodaj kontrolki ostatniego panelu
                        tlpPanel.SuspendLayout();
                        // Flushes the final, possibly partial page.
                        tlpPanel.Controls.AddRange(tKontrolki);
                        tlpPanel.ResumeLayout();
                    }
                }
                catch
                {
                }
            }
            else
            {

                // Coordinate mode places controls left to right in rows, starting at the top-left
                // corner of the last page.
                Point dPolozenie = new Point(0, 0);
                // Tallest control in the current row, used to move down to the next row.
                int iMaxWierszWysokosc = 0;

                int i = 0;

                while (i < p_kontrolki.Count)
                {
                    // A control goes into the current row if it fits in the remaining width, or if
                    // the row is still empty (X == 0). The empty-row case lets a control wider
                    // than the panel take a row of its own, so the loop still moves forward.
                    if (dPolozenie.X + p_kontrolki[i].Size.Width <= this.Width || dPolozenie.X == 0)
                    {
                        // Same rule vertically: the row must fit in the remaining height, or be
                        // the first row of the page.
                        if (dPolozenie.Y + p_kontrolki[i].Size.Height <= this.Height || dPolozenie.Y == 0)
                        {
                            p_kontrolki[i].Location = dPolozenie;

                            this.PobierzOstatniPanel().Controls.Add(p_kontrolki[i]);

                            // Example: panel width 300, controls 100 wide, gap 10. X goes 0, then
                            // 110, then 220; at 220, 220 + 100 > 300, so the third control starts
                            // a new row and each row holds two.
                            dPolozenie.X = dPolozenie.X + p_kontrolki[i].Width + p_iOdstepX;

                            if (p_kontrolki[i].Height >= iMaxWierszWysokosc)
                            {
                                iMaxWierszWysokosc = p_kontrolki[i].Height;
                            }

                            // i advances only once a control is placed; the new-page and new-row
                            // branches retry the same control.
                            i++;
                        }
                        else
                        {
                            // The row does not fit below, so a new page is opened and placement
                            // restarts at its origin.
                            DodajPanel();
                            dPolozenie = new Point(0, 0);
                        }
                    }
                    else
                    {
                        dPolozenie.X = 0;
                        // Next row starts below the tallest control of the row just finished, plus
                        // the vertical gap.
                        dPolozenie.Y = dPolozenie.Y + iMaxWierszWysokosc + p_iOdstepY;
                        iMaxWierszWysokosc = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Metoda służąca do dodawania kontrolek do panelu przebudowywująca
        /// </summary>
        /// <param name="p_kontrolki"></param>
        public void DodajKontrolki(List<Control> p_kontrolki)
        {
            // Remembers the shown page so it can be shown again after the rebuild.
            int iWyswietlanyPanel = this.PobierzNumerWyswietlanegoPanela();
            List<Control> ListaKontrolekPosiadanychPoZmniejszeniu = new List<Control>();
            // Gathers every control from all pages in page order. This includes any ">>" and "<<"
            // buttons added earlier, which are then laid out again as ordinary controls.
            for (int i = 1; i <= this.m_iIloscPaneli; i++)
            {
                    //Dodaj kontrolki w panelu do obecnie znanych
                foreach (Control oKontrolka in (((Panel)(this.m_alListaPaneli[i - 1]))).Controls)
                {
                    // Each page is cast to Panel, so every page must derive from Panel.
                    ListaKontrolekPosiadanychPoZmniejszeniu.Add(oKontrolka);
                }
            }

                //Po dodaniu wszystkich kontrolek
                //Wyczyść wszystkie panele
            for (int i = 1; i <= this.m_iIloscPaneli; i++)
            {
                //Usuń kontrolki z panelu dlatego, iż posiadamy je pobrane
                while (((Panel)(this.m_alListaPaneli[i - 1])).Controls.Count > 0)
                {
                    ((Panel)(this.m_alListaPaneli[i - 1])).Controls.RemoveAt(0);
                }
            }

                //Dodaj nowe kontrolki do listy
            for (int i = 0; i < p_kontrolki.Count; i++)
            {
                // New controls go after the existing ones, so they land on the last pages.
                ListaKontrolekPosiadanychPoZmniejszeniu.Add(p_kontrolki[i]);
            }
            

            // Controls are detached from their pages above before this call, because
            // WyczyscListePaneli disposes each page's children along with the pages.
            WyczyscListePaneli();
            // WyczyscListePaneli leaves no pages, and WypelnijPanel writes into the last one, so
            // one empty page is added first.
            DodajPanel();

            //Uzupełnij panele
            WypelnijPanel(this.m_iOdstepX, this.m_iOdstepY, ListaKontrolekPosiadanychPoZmniejszeniu);
            // Only the local list is cleared; the controls stay on the pages they were placed on.
            ListaKontrolekPosiadanychPoZmniejszeniu.Clear();

            //Wyświetl ostatnie, jeśli ilość uległa zmniejszeniu
            //W innym wypadku przywróć stan przed przebudową
            if (iWyswietlanyPanel > this.PobierzIloscPaneli())
            {
                // Example: the user was on page 4 but the rebuild made only 3 pages, so page 3 is
                // shown.
                this.PokazPoNumerze(this.PobierzIloscPaneli());
            }
            else
            {
                this.PokazPoNumerze(iWyswietlanyPanel);
            }

        }

        /// <summary>
        /// Metoda służąca do przebudowywania panelu
        /// </summary>
        public void PrzebudujPanelPozostawWidoczne()
        {
            // Same rebuild as DodajKontrolki but with no new controls, for example to lay the
            // current controls out again at a new size.
            int iWyswietlanyPanel = this.PobierzNumerWyswietlanegoPanela();
            List<Control> ListaKontrolekPosiadanychPoZmniejszeniu = new List<Control>();
            for (int i = 1; i <= this.m_iIloscPaneli; i++)
            {
                //Dodaj kontrolki w panelu do obecnie znanych
                foreach (Control oKontrolka in (((Panel)(this.m_alListaPaneli[i - 1]))).Controls)
                {
                    ListaKontrolekPosiadanychPoZmniejszeniu.Add(oKontrolka);
                }
            }

            //Po dodaniu wszystkich kontrolek
            //Wyczyść wszystkie panele
            for (int i = 1; i <= this.m_iIloscPaneli; i++)
            {
                //Usuń kontrolki z panelu dlatego, iż posiadamy je pobrane
                while (((Panel)(this.m_alListaPaneli[i - 1])).Controls.Count > 0)
                {
                    ((Panel)(this.m_alListaPaneli[i - 1])).Controls.RemoveAt(0);
                }
            }

            // Runs after the controls are detached, so disposing the old pages does not dispose
            // them.
            WyczyscListePaneli();
            DodajPanel();

            //Uzupełnij panele
            WypelnijPanel(this.m_iOdstepX, this.m_iOdstepY, ListaKontrolekPosiadanychPoZmniejszeniu);
            ListaKontrolekPosiadanychPoZmniejszeniu.Clear();

            //Wyświetl ostatnie, jeśli ilość uległa zmniejszeniu
            //W innym wypadku przywróć stan przed przebudową
            if (iWyswietlanyPanel > this.PobierzIloscPaneli())
            {
                // Clamps to the new last page when the rebuild made fewer pages than the shown
                // number.
                this.PokazPoNumerze(this.PobierzIloscPaneli());
            }
            else
            {
                this.PokazPoNumerze(iWyswietlanyPanel);
            }

        }

        /// <summary>
        /// Wypełnia panel kontrolkami, dodając klawisze następny i poprzedni
        /// </summary>
        /// <param name="iOdstepX"></param>
        /// <param name="iOdstepY"></param>
        /// <param name="kontrolki"></param>
        public void WypelnijPanelZKlawiszamiNastepnyPoprzedni(int iOdstepX, int iOdstepY, List<Control> kontrolki)
        {
            // Layout is suspended for the whole fill and performed once by ResumeLayout at the
            // end.
            this.SuspendLayout();
            this.m_iOdstepX = iOdstepX;
            this.m_iOdstepY = iOdstepY;

            if (this.m_bCzyTlp)
            {
                // As in WypelnijPanel, the first control sets the cell size; here it is read
                // without a count check.
                int iKontrolkaSzerokosc = kontrolki[0].Width;
                int iKontrolkaWysokosc = kontrolki[0].Height;
                int iMaxWierszy = Math.Max(1, (int)Math.Floor((decimal)this.Height / (decimal)iKontrolkaWysokosc));
                int iMaxKolumn = Math.Max(1, (int)Math.Floor((decimal)this.Width / (decimal)iKontrolkaSzerokosc));

                List<Control> Lista = new List<Control>();

                // Builds a new list with navigation buttons inserted and then hands it to
                // WypelnijPanel. WypelnijPanel splits pages at the same page size, so each ">>"
                // lands in the last cell of a page and the "<<" after it in the first cell of the
                // next.
                foreach (Control oKontrolka in kontrolki)
                {
                    // Each time the next free slot is the last one of a page, a next/previous
                    // pair is inserted before that control. The pair takes two grid slots, so the
                    // next page receives fewer real controls.
                    if ((Lista.Count + 1) % (iMaxWierszy * iMaxKolumn) == 0)
                    {
                        Control oNext;
                        Control oPrev;

                        // Navigation buttons get the same class as the control they precede when
                        // it is BtnButtonPOS or BtnDataButton, and BtnButton otherwise, matched by
                        // type name.
                        switch (oKontrolka.GetType().Name)
                        {
                            case "BtnButtonPOS":
                                oNext = new BtnButtonPOS();
                                oPrev = new BtnButtonPOS();
                                break;
                            case "BtnDataButton":
                                oNext = new BtnDataButton();
                                oPrev = new BtnDataButton();
                                break;
                            default:
                                oNext = new BtnButton();
                                oPrev = new BtnButton();
                                break;
                        }

                        oNext.Size = new System.Drawing.Size(oKontrolka.Width, oKontrolka.Height);
                        oNext.Text = ">>";
                        oNext.Visible = true;
                        oNext.Font = oKontrolka.Font;
                        oNext.Click += btnNext_Click;
                        Lista.Add(oNext);
                        
                        oPrev.Size = new System.Drawing.Size(oKontrolka.Width, oKontrolka.Height);
                        oPrev.Text = "<<";
                        oPrev.Visible = true;
                        oPrev.Font = oKontrolka.Font;
                        oPrev.Click += btnPrev_Click;
                        Lista.Add(oPrev);
                    }
                    // The trigger fires before the current control is added, so a ">>" is always
                    // followed by a real control and the last page never ends on a lone pair.
                    Lista.Add(oKontrolka);
                }

                WypelnijPanel(iOdstepX, iOdstepY, Lista);
            }
            else
            {

                // Coordinate mode appends to the last existing page, so DodajPanel must have been
                // called first.
                Control oPanelOstatni = this.PobierzOstatniPanel();
                // False until a real control lands on the current page.
                bool bKontrolkaNaPanelu = false;
                Point dPolozenie = new Point(0, 0);
                int iMaxWierszWysokosc = 0;

                int i = 0;

                if (kontrolki.Count > 0)
                {
                    // Type name, width and height of the first control decide the kind and size of
                    // the navigation buttons and the grid step for every control.
                    string sTyp = kontrolki[0].GetType().Name;
                    int iKontrolkaSzerokosc = kontrolki[0].Width;
                    int iKontrolkaWysokosc = kontrolki[0].Height;
                    
                    while (i < kontrolki.Count)
                    {
                        Control oKontrolka = kontrolki[i];
                            // The next button is placed only when fewer than two control widths
                            // and two control heights remain (the last row is near full) and at
                            // least one control is still left after this one, so the last page
                            // gets no next button. Each page first takes at least one control.
                            if ((dPolozenie.X + (2 * iKontrolkaSzerokosc) + iOdstepX) > this.Width &&
                                (dPolozenie.Y + (2 * iKontrolkaWysokosc) + iOdstepY) > this.Height && ((i + 1) < kontrolki.Count) && bKontrolkaNaPanelu)
                            {
                                Control oNext;
                                Control oPrev;

                                switch (sTyp)
                                {
                                    case "BtnButtonPOS":
                                        oNext = new BtnButtonPOS();
                                        oPrev = new BtnButtonPOS();
                                        oNext.Anchor = (kontrolki[0] as BtnButtonPOS).Anchor;
                                        oPrev.Anchor = (kontrolki[0] as BtnButtonPOS).Anchor;
                                        break;
                                    case "BtnDataButton":
                                        oNext = new BtnDataButton();
                                        oPrev = new BtnDataButton();
                                        oNext.Anchor = (kontrolki[0] as BtnDataButton).Anchor;
                                        oPrev.Anchor = (kontrolki[0] as BtnDataButton).Anchor;
                                        break;
                                    default:
                                        oNext = new BtnButton();
                                        oPrev = new BtnButton();
                                        oNext.Anchor = (kontrolki[0] as BtnButton).Anchor;
                                        oPrev.Anchor = (kontrolki[0] as BtnButton).Anchor;
                                        break;
                                }

                                // ">>" takes the current free position on the old page, the same
                                // size as the controls.
                                oNext.Size = new System.Drawing.Size(iKontrolkaSzerokosc, iKontrolkaWysokosc);
                                oNext.Text = ">>";
                                oNext.Visible = true;
                                oNext.Location = dPolozenie;
                                // Takes the font of the previously placed control.
                                oNext.Font = kontrolki[i -1].Font;
                                oNext.Click += btnNext_Click;
                                // The ">>" stays on the page being left, and its click shows the
                                // next page.
                                oPanelOstatni.Controls.Add(oNext);

                                dPolozenie.X = dPolozenie.X + iKontrolkaSzerokosc + iOdstepX;

                                if (iKontrolkaWysokosc >= iMaxWierszWysokosc)
                                {
                                    iMaxWierszWysokosc = iKontrolkaWysokosc;
                                }
                                

                                oPrev.Size = new System.Drawing.Size(iKontrolkaSzerokosc, iKontrolkaWysokosc);
                                oPrev.Text = "<<";
                                oPrev.Visible = true;
                                // The new page is opened only after ">>" is placed, so ">>" stays
                                // on the old page and "<<" goes onto the new one.
                                DodajPanel();
                                oPanelOstatni = this.PobierzOstatniPanel();
                                // Position restarts at the new page's origin, where "<<" is
                                // placed.
                                dPolozenie = new Point(0, 0);
                                bKontrolkaNaPanelu = false;
                                oPrev.Location = dPolozenie;
                                oPrev.Font = kontrolki[i - 1].Font;
                                oPrev.Click += btnPrev_Click;
                                oPanelOstatni.Controls.Add(oPrev);

                                // Moves past "<<" so the next real control sits to its right. i
                                // was not advanced in this branch, so the same control is placed
                                // on the new page in the next pass.
                                dPolozenie.X = dPolozenie.X + iKontrolkaSzerokosc + iOdstepX;

                                if (iKontrolkaWysokosc >= iMaxWierszWysokosc)
                                {
                                    iMaxWierszWysokosc = iKontrolkaWysokosc;
                                }
                            }
                            else
                            {
                                // Same row and page rules as in WypelnijPanel, but every control
                                // is stepped by the first control's size rather than its own.
                                if (dPolozenie.X + iKontrolkaSzerokosc <= this.Width || dPolozenie.X == 0)
                                {
                                    if (dPolozenie.Y + iKontrolkaWysokosc <= this.Height || dPolozenie.Y == 0)
                                    {
                                        oKontrolka.Location = dPolozenie;
                                        oPanelOstatni.Controls.Add(oKontrolka);
                                        bKontrolkaNaPanelu = true;

                                        dPolozenie.X = dPolozenie.X + iKontrolkaSzerokosc + iOdstepX;

                                        if (iKontrolkaWysokosc >= iMaxWierszWysokosc)
                                        {
                                            iMaxWierszWysokosc = iKontrolkaWysokosc;
                                        }

                                        i++;
                                    }
                                    else
                                    {
                                        // Out of vertical room: a new page is opened without
                                        // navigation buttons, and the same control is retried on
                                        // it.
                                        DodajPanel();
                                        oPanelOstatni = this.PobierzOstatniPanel();
                                        dPolozenie = new Point(0, 0);
                                    }
                                }
                                else
                                {
                                    dPolozenie.X = 0;
                                    // Starts a new row below the tallest control of the finished
                                    // row, plus the vertical gap.
                                    dPolozenie.Y = dPolozenie.Y + iMaxWierszWysokosc + iOdstepY;
                                    iMaxWierszWysokosc = 0;
                                }
                            }
                    }


                }
            }
            // Performs the layout suspended at the start, including the case where an empty list
            // added nothing.
            this.ResumeLayout();
            
        }

        /// <summary>
        /// Metoda służąca do czyszczenia tablicy
        /// </summary>
        public void WyczyscListePaneli()
        {
            // Removes and disposes every page and every control on each page, hiding each one
            // before removal. Afterwards no pages remain, so DodajPanel is needed before any fill
            // or show call.
            try
            {
                while (base.Controls.Count > 0)
                {
                    Control oPanelGlowny = base.Controls[0];
                    oPanelGlowny.Visible = false;

                    while (oPanelGlowny.Controls.Count > 0)
                    {
                        Control oPanelWewnetrzny = oPanelGlowny.Controls[0];
                        oPanelWewnetrzny.Visible = false;

                        oPanelGlowny.Controls.Remove(oPanelWewnetrzny);
                        // Children of pages are disposed too; callers that want to keep controls
                        // must move them off the pages first, as DodajKontrolki does.
                        oPanelWewnetrzny.Dispose();
                    }

                    oPanelGlowny.Controls.Clear();
                    
                    // Removing the page from Controls shrinks the collection, so the outer loop
                    // ends once every page is gone.
                    base.Controls.Remove(oPanelGlowny);
                    oPanelGlowny.Dispose();
                }

            }
            catch 
            {

            }
            
            // If an exception stopped the loop above, it is discarded here, and any remaining
            // children are removed without being disposed.
            base.Controls.Clear();
            m_alListaPaneli.Clear();
            this.m_iIloscPaneli = 0;
            // Counters return to their constructor values: no pages, and page 1 as the shown
            // number.
            this.m_iWyswietlanyPanel = 1;

        }
        #endregion
        
        
    }
}
