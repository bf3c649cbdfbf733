/*
 * Provides DevExpress-based WinForms controls: a panel that splits a list of controls across
 * stacked pages, a button with image scaling and Enter-to-Tab handling, and a combo box with
 * binding helpers. In the panel, DodajPanel appends a page and the fill methods place controls on
 * the last page, adding pages as each one fills. The Pokaz methods then switch which page is
 * visible, tracked by a 1-based page number. DodajKontrolki and PrzebudujPanelPozostawWidoczne
 * detach every child, clear all pages, refill them and restore the shown page. At least one
 * DodajPanel call must come before filling or showing, and the page type depends on m_bCzyTlp at
 * the moment each page is added.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Resources;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using DevExpress.XtraEditors;

using DevExpress.Utils;
using DevExpress.LookAndFeel;
using Kontrolki;
using Narzedzia;


namespace Aplikacja
{
    #region BlpButtonLayoutPanel

    /// <summary>
    /// Pages are children of this panel, docked to fill it, and only the page with number
    /// m_iWyswietlanyPanel is meant to be visible; page n lives at m_alListaPaneli[n - 1].
    /// </summary>
    public class BlpButtonLayoutPanel : PanPanel
    {
        #region Zmienne

        /// <summary>
        /// Chooses the page type and the layout path in DodajPanel, WypelnijPanel and
        /// WypelnijPanelZKlawiszamiNastepnyPoprzedni, which read the field directly; it changes
        /// only through the CzyTlp property.
        /// </summary>
        private bool m_bCzyTlp;
        /// <summary>
        /// Kept equal to m_alListaPaneli.Count by DodajPanel, UsunPanel and WyczyscListePaneli;
        /// code that edits the public list directly leaves this count unchanged.
        /// </summary>
        private int m_iIloscPaneli;
        /// <summary>
        /// Every list access subtracts one from this number, so 1 means index 0.
        /// </summary>
        private int m_iWyswietlanyPanel; // 1...

        // Parametry panelu
        private int m_iOdstepX;
        /// <summary>
        /// Together with m_iOdstepX, these hold the spacing from the last fill so that
        /// DodajKontrolki and PrzebudujPanelPozostawWidoczne can rebuild with the same gaps; before
        /// any fill both are 0.
        /// </summary>
        private int m_iOdstepY;

        #endregion

        #region Wlasnosci i zdarzenia

        /// <summary>
        /// Pages in the order they were added; the last entry is the page that the fill methods
        /// write into.
        /// </summary>
        public ArrayList m_alListaPaneli;  // Do obslugi wygody dostepu do paneli

        /// <summary>
        /// Raised with a new CancelEventArgs whenever any page is clicked; its Cancel flag is not
        /// read afterwards.
        /// </summary>
        public event OnClickPanelEventHandler ClickPanel;
        public delegate void OnClickPanelEventHandler(object sender, System.ComponentModel.CancelEventArgs cea);

        #endregion

        #region Konstruktor

        /// <summary>
        /// Starts with no pages, so DodajPanel must run before any fill or Pokaz call.
        /// </summary>
        public BlpButtonLayoutPanel()
        {
            m_alListaPaneli = new ArrayList();
            m_iIloscPaneli = 0;
            m_iWyswietlanyPanel = 1;
        }

        #endregion

        #region Wlasnosci

        public bool CzyTlp
        {
            // Each read checks for TLP.sem in the startup folder; once the file is seen, the flag
            // is latched true, and a later set to false is undone by the next read while the file
            // exists.
            get
            {
                // Traktcja prosto z komponentow orginalnych bo aplikacja nie moze uzywac zmiennych systemowych
                if (File.Exists(System.IO.Path.Combine(Katalogi.Startup, "TLP.sem")))
                {
                    m_bCzyTlp = true;
                }
                return m_bCzyTlp;
            }
            set
            {
                m_bCzyTlp = value;
            }
        }

        #endregion

        #region Zdarzenia
        #region Przyciski "nastepny" i "poprzedni"
        /// <summary>
        /// Wired by WypelnijPanelZKlawiszamiNastepnyPoprzedni to each "&gt;&gt;" button it creates.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            PokazNastepny();
        }

        /// <summary>
        /// Wired to each "&lt;&lt;" button created by the same method.
        /// </summary>
        private void btnPrev_Click(object sender, EventArgs e)
        {
            PokazPoprzedni();
        }
        #endregion

        /// <summary>
        /// DodajPanel subscribes this to every page's Click, so a click on any page surfaces as one
        /// ClickPanel event with this panel as sender.
        /// </summary>
        private void BlpButtonLayoutPanel_ClickPanel(object sender, EventArgs ea)
        {
            if (ClickPanel != null)
            {
                ClickPanel(this, new CancelEventArgs());
            }
        }
        #endregion

        #region Funkcje

        // Pomocnicze
        private Control PobierzOstatniPanel()
        {
            // Throws ArgumentOutOfRangeException when no page has been added.
            return (Control)m_alListaPaneli[m_alListaPaneli.Count - 1];
        }

        public int PobierzIloscPaneli()
        {
            return m_iIloscPaneli;
        }

        public int PobierzNumerWyswietlanegoPanela()
        {
            return m_iWyswietlanyPanel;
        }

        //
        // Nowy panel
        //
        public void DodajPanel()
        {
            // The flag is read at call time, so pages added before and after a change of m_bCzyTlp
            // can be of different types; TLP pages get no padding and grow by rows when cells run
            // out.
            if (m_bCzyTlp)
            {
                m_alListaPaneli.Add(new TlpTableLayoutPanel());
                ((TlpTableLayoutPanel)m_alListaPaneli[m_alListaPaneli.Count - 1]).Padding = new Padding(0);
                ((TlpTableLayoutPanel)m_alListaPaneli[m_alListaPaneli.Count - 1]).GrowStyle = TableLayoutPanelGrowStyle.AddRows;
            }
            else
            {
                m_alListaPaneli.Add(new BlpButtonLayoutPanel());
            }

            ((Control)m_alListaPaneli[m_alListaPaneli.Count - 1]).Enabled = true;
            ((Control)m_alListaPaneli[m_alListaPaneli.Count - 1]).BackColor = BackColor;
            ((Control)m_alListaPaneli[m_alListaPaneli.Count - 1]).Size = Size;
            ((Control)m_alListaPaneli[m_alListaPaneli.Count - 1]).Location = Location;
            ((Control)m_alListaPaneli[m_alListaPaneli.Count - 1]).Dock = DockStyle.Fill;

            // Each page copies this panel's colour and bounds but is docked to fill, so it always
            // covers the whole panel.
            Controls.Add((Control)m_alListaPaneli[m_alListaPaneli.Count - 1]);

            // The last entry in Controls is the page just added; UsunPanel later unsubscribes
            // through the same position, which relies on no other child being added after it.
            Controls[Controls.Count - 1].Click += new EventHandler(this.BlpButtonLayoutPanel_ClickPanel);

            m_iIloscPaneli += 1;
        }

        //
        // Usuwanie ostatniego panelu
        //
        public void UsunPanel()
        {
            // With no pages this does nothing.
            if (m_iIloscPaneli >= 1)
            {
                // If the page being removed is visible, page 1 is shown first and the page number
                // is reset, so the number never points past the shrunk list.
                if (((Control)m_alListaPaneli[m_alListaPaneli.Count - 1]).Visible)
                {
                    ((Control)m_alListaPaneli[0]).Visible = true;
                    ((Control)m_alListaPaneli[m_alListaPaneli.Count - 1]).Visible = false;
                    m_iWyswietlanyPanel = 1;
                }

                // Removing an equal delegate works because EventHandler equality compares target
                // and method.
                Controls[Controls.Count - 1].Click -= new EventHandler(this.BlpButtonLayoutPanel_ClickPanel);

                Controls.RemoveAt(Controls.Count - 1);
                m_alListaPaneli.RemoveAt(m_alListaPaneli.Count - 1);

                m_iIloscPaneli -= 1;
                return;
            }
        }

        //
        // Pokazanie panelu
        //
        public void PokazNastepny()
        {
            // Cycles forward and wraps: with 3 pages the shown number goes 1, 2, 3, 1. With one
            // page it only makes page 1 visible, and with no pages the index 0 access throws.
            if (m_iIloscPaneli > 1)
            {
                if (m_iWyswietlanyPanel < m_iIloscPaneli)
                {
                    ((Control)m_alListaPaneli[m_iWyswietlanyPanel]).Visible = true;
                    ((Control)m_alListaPaneli[m_iWyswietlanyPanel - 1]).Visible = false;
                    m_iWyswietlanyPanel += 1;
                }
                else
                {
                    ((Control)m_alListaPaneli[0]).Visible = true;
                    ((Control)m_alListaPaneli[m_iWyswietlanyPanel - 1]).Visible = false;
                    m_iWyswietlanyPanel = 1;
                }
            }
            else
            {
                ((Control)m_alListaPaneli[0]).Visible = true;
            }
        }

        //
        // Pokazanie panelu
        //
        public void PokazPoprzedni()
        {
            // Cycles backward and wraps: with 3 pages, going back from 1 shows page 3 and sets the
            // number to 3.
            if (m_iIloscPaneli > 1)
            {
                if (m_iWyswietlanyPanel > 1)
                {
                    ((Control)m_alListaPaneli[m_iWyswietlanyPanel - 2]).Visible = true;
                    ((Control)m_alListaPaneli[m_iWyswietlanyPanel - 1]).Visible = false;
                    m_iWyswietlanyPanel -= 1;
                }
                else
                {
                    ((Control)m_alListaPaneli[m_alListaPaneli.Count - 1]).Visible = true;
                    ((Control)m_alListaPaneli[m_iWyswietlanyPanel - 1]).Visible = false;
                    m_iWyswietlanyPanel = m_iIloscPaneli;
                }
            }
            else
            {
                ((Control)m_alListaPaneli[0]).Visible = true;
            }
        }

        /// <summary>
        /// No range check is made, so the number must be 1 to PobierzIloscPaneli(). BringToFront
        /// puts the page on top of its stacked siblings, and the old page is hidden only when it
        /// differs, so showing the current page keeps it visible.
        /// </summary>
        public void PokazPoNumerze(int p_iNumer)
        {
            ((Control)m_alListaPaneli[p_iNumer - 1]).Visible = true;
            ((Control)m_alListaPaneli[p_iNumer - 1]).BringToFront();
            if (p_iNumer != m_iWyswietlanyPanel)
            {
                ((Control)m_alListaPaneli[m_iWyswietlanyPanel - 1]).Visible = false;
            }
            m_iWyswietlanyPanel = p_iNumer;
        }

        /// <summary>
        /// Uses the same 1-based numbering as PokazPoNumerze.
        /// </summary>
        public Control PobierzPanelNr(int p_iNumer)
        {
            return (Control)m_alListaPaneli[p_iNumer - 1];
        }

        /// <summary>
        /// Appends to the last existing page rather than clearing first, and adds pages with
        /// DodajPanel as each one fills; the spacing is stored for later rebuilds.
        /// </summary>
        public void WypelnijPanel(int p_iOdstepX, int p_iOdstepY, List<Control> p_kontrolki)
        {
            m_iOdstepX = p_iOdstepX;
            m_iOdstepY = p_iOdstepY;

            if (m_bCzyTlp)
            {
                // Any exception in the grid path is swallowed, leaving the pages filled up to the
                // point of failure.
                try
                {
                    if (p_kontrolki.Count > 0)
                    {
                        // The grid size comes from the first control only, and every control is
                        // assumed to be that size. For example, a 300 x 500 panel with 70 x 120
                        // buttons gives floor(4.29) = 4 rows and floor(4.17) = 4 columns, so 16
                        // cells per page.
                        int iRozX = p_kontrolki[0].Width;
                        int iRozY = p_kontrolki[0].Height;
                        // Math.Max keeps at least one row or column even when a control is larger
                        // than the panel.
                        int iWiersze = Math.Max(1, (int)Math.Floor((decimal)base.Height / (decimal)iRozY));
                        int iKolumny = Math.Max(1, (int)Math.Floor((decimal)base.Width / (decimal)iRozX));

                        TlpTableLayoutPanel tlpTempTlp = (TlpTableLayoutPanel)PobierzOstatniPanel();
                        tlpTempTlp.RowCount = iWiersze;
                        tlpTempTlp.ColumnCount = iKolumny;

                        // Buffers one page of cells so that each page gets a single AddRange
                        // inside one Suspend/Resume layout pair.
                        Control[] kontrolkiTemp = new Control[iWiersze * iKolumny];
                        int iLicznik = 0;
                        int iIndeks = 0;

                        foreach (Control controlTemp in p_kontrolki)
                        {
                            controlTemp.Margin = new Padding(m_iOdstepX, m_iOdstepY, m_iOdstepX, m_iOdstepY);
                            iLicznik++;

                            // Panel pelny - przenosimy kontrolki i zakladamy kolejny
                            if (iLicznik - 1 > 0 && (iLicznik - 1) % (iWiersze * iKolumny) == 0)
                            {
                                tlpTempTlp.SuspendLayout();
                                tlpTempTlp.Controls.AddRange(kontrolkiTemp);
                                tlpTempTlp.ResumeLayout();

                                // m_bCzyTlp is still true here, so DodajPanel adds a
                                // TlpTableLayoutPanel and the cast on the next line holds.
                                DodajPanel();

                                tlpTempTlp = (TlpTableLayoutPanel)PobierzOstatniPanel();
                                tlpTempTlp.RowCount = iWiersze;
                                tlpTempTlp.ColumnCount = iKolumny;

                                kontrolkiTemp = new Control[iWiersze * iKolumny];
                                iIndeks = 0;
                            }

                            kontrolkiTemp[iIndeks] = controlTemp;
                            iIndeks++;
                        }

                        // Flushes the final, possibly partial, page; unused slots in the buffer
                        // are still empty.
                        if (iIndeks > 0)
                        {
                            tlpTempTlp.SuspendLayout();
                            tlpTempTlp.Controls.AddRange(kontrolkiTemp);
                            tlpTempTlp.ResumeLayout();
                        }
                    }
                }
                catch { }
            }
            else
            {
                // Flow layout with absolute positions: left to right with X spacing, wrapping to a
                // new row below the tallest control so far, and a new page when a row would run
                // past the bottom. For example, with width 300, 100-wide controls and spacing 10,
                // X goes 0, 110, then 220 + 100 > 300, so each row holds two.
                Point ptLokalizacja;
                int iMaksWys;

                ptLokalizacja = new Point(0, 0);
                iMaksWys = 0;

                // i advances only when a control is placed, so a wrap or page break retries the
                // same control.
                int i = 0;
                while (i < p_kontrolki.Count)
                {
                    // The X == 0 and Y == 0 clauses let a control larger than the panel still be
                    // placed at the start of a row or page, which keeps the loop from spinning
                    // forever.
                    if (ptLokalizacja.X + (p_kontrolki[i].Size.Width) <= base.Width || ptLokalizacja.X == 0)
                    {
                        if (ptLokalizacja.Y + (p_kontrolki[i].Size.Height) <= base.Height || ptLokalizacja.Y == 0)
                        {
                            p_kontrolki[i].Location = ptLokalizacja;
                            PobierzOstatniPanel().Controls.Add(p_kontrolki[i]);
                            ptLokalizacja.X += p_kontrolki[i].Width + p_iOdstepX;
                            if (p_kontrolki[i].Height >= iMaksWys)
                            {
                                iMaksWys = p_kontrolki[i].Height;
                            }
                            i++;
                        }
                        else
                        {
                            // A new page resets the position to the top-left corner, and the same
                            // control is tried again there.
                            DodajPanel();
                            ptLokalizacja = new Point(0, 0);
                        }
                    }
                    else
                    {
                        ptLokalizacja.X = 0;
                        // The next row starts below the tallest control of the finished row plus
                        // the Y spacing.
                        ptLokalizacja.Y += iMaksWys + p_iOdstepY;
                        iMaksWys = 0;
                    }
                }
            }

        }

        /// <summary>
        /// Procedura dodaje nowe kontrolki kontrolki do istniejących
        /// </summary>
        /// <param name="p_kontrolki">kontrolki które chcemy dopisać</param>
        public void DodajKontrolki(List<Control> p_kontrolki)
        {
            // Gathers every child of every page in page order and appends the new controls, then
            // rebuilds all pages from that combined list.
            int iWyswietlanyPanel = this.PobierzNumerWyswietlanegoPanela();
            List<Control> kontrolki = new List<Control>();

            for (int i = 1; i <= this.m_iIloscPaneli; i++)
            {
                foreach (Control controlTemp in ((Panel)this.m_alListaPaneli[i - 1]).Controls)
                {
                    kontrolki.Add(controlTemp);
                }
            }

            // Children are detached before WyczyscListePaneli runs because that method disposes
            // whatever is still inside each page; detaching keeps the gathered controls usable for
            // the refill.
            for (int i = this.m_iIloscPaneli; i > 0; i--)
            {
                while (((Panel)this.m_alListaPaneli[i - 1]).Controls.Count > 0)
                {
                    ((Panel)this.m_alListaPaneli[i - 1]).Controls.RemoveAt(0);
                }
            }

            for (int i = 0; i < p_kontrolki.Count; i++)
            {
                kontrolki.Add(p_kontrolki[i]);
            }

            this.WyczyscListePaneli();
            this.DodajPanel();
            // Refills with the non-TLP flow or TLP grid path only, so any ">>" and "<<" buttons
            // from an earlier fill are treated as ordinary controls.
            this.WypelnijPanel(this.m_iOdstepX, this.m_iOdstepY, kontrolki);
            kontrolki.Clear();

            // Pokazujemy panel, musi byc sprawdzany czy wiekszy niz ilosc ilosc istniejacych paneli
            if (iWyswietlanyPanel > this.PobierzIloscPaneli())
            {
                // Clamps the restored page: if page 3 of 3 was shown and the rebuild yields 2
                // pages, page 2 is shown.
                this.PokazPoNumerze(this.PobierzIloscPaneli());
            }
            else
            {
                this.PokazPoNumerze(iWyswietlanyPanel);
            }
        }

        /// <summary>
        /// Funkcja przebudowuje panel z istniejących kontrolek, pozostawiając wyświetlany panel
        /// </summary>
        public void PrzebudujPanelPozostawWidoczne()
        {
            // Same rebuild as DodajKontrolki without new controls, recomputing the pages from the
            // current Width and Height.
            int iWyswietlanyPanel = this.PobierzNumerWyswietlanegoPanela();
            List<Control> kontrolki = new List<Control>();

            for (int i = 1; i <= this.m_iIloscPaneli; i++)
            {
                foreach (Control controlTemp in ((Panel)this.m_alListaPaneli[i - 1]).Controls)
                {
                    kontrolki.Add(controlTemp);
                }
            }

            for (int i = this.m_iIloscPaneli; i > 0; i--)
            {
                while (((Panel)this.m_alListaPaneli[i - 1]).Controls.Count > 0)
                {
                    ((Panel)this.m_alListaPaneli[i - 1]).Controls.RemoveAt(0);
                }
            }

            // DodajPanel guarantees at least one page, so the clamp below always has a valid
            // target.
            this.WyczyscListePaneli();
            this.DodajPanel();
            this.WypelnijPanel(this.m_iOdstepX, this.m_iOdstepY, kontrolki);
            kontrolki.Clear();

            // Pokazujemy panel, musi byc sprawdzany czy wiekszy niz ilosc ilosc istniejacych paneli
            if (iWyswietlanyPanel > this.PobierzIloscPaneli())
            {
                this.PokazPoNumerze(this.PobierzIloscPaneli());
            }
            else
            {
                this.PokazPoNumerze(iWyswietlanyPanel);
            }
        }

        /// <summary>
        /// Like WypelnijPanel, but it also inserts "&gt;&gt;" and "&lt;&lt;" buttons at page breaks
        /// so the user can move between pages; layout is suspended for the whole fill.
        /// </summary>
        public void WypelnijPanelZKlawiszamiNastepnyPoprzedni(int iOdstepX, int iOdstepY, List<Control> kontrolki)
        {
            this.SuspendLayout();

            m_iOdstepX = iOdstepX;
            m_iOdstepY = iOdstepY;

            if (m_bCzyTlp)
            {
                // The grid size comes from the first control, so this path needs a non-empty list.
                int iRozX = kontrolki[0].Width;
                int iRozY = kontrolki[0].Height;
                int iHeight = base.Height;
                int iWidth = base.Width;

                int iIlePolWiersze = Math.Max(1, (int)Math.Floor((decimal)iHeight / (decimal)iRozY));
                int iIlePolKolumny = Math.Max(1, (int)Math.Floor((decimal)iWidth / (decimal)iRozX));

                List<Control> alTemp = new List<Control>();

                foreach (Control controlTemp in kontrolki)
                {
                    // Whenever the next free cell is the last one of a page, ">>" and then "<<" are
                    // inserted. With 16 cells, 15 controls and ">>" fill page 1, and "<<" opens
                    // page 2 when WypelnijPanel splits the list.
                    if ((alTemp.Count + 1) % (iIlePolWiersze * iIlePolKolumny) == 0)
                    {
                        Control btnTempNext;
                        Control btnTempPrev;

                        // The navigation buttons copy the current control's class by exact runtime
                        // type name; any other name, including a subclass of these, gets a
                        // BtnButton.
                        if (controlTemp.GetType().Name == "BtnButtonPOS")
                        {
                            btnTempNext = new BtnButtonPOS();
                            btnTempPrev = new BtnButtonPOS();
                        }
                        else
                        {
                            if (controlTemp.GetType().Name == "BtnDataButton")
                            {
                                btnTempNext = new BtnDataButton();
                                btnTempPrev = new BtnDataButton();
                            }
                            else
                            {
                                btnTempNext = new BtnButton();
                                btnTempPrev = new BtnButton();
                            }
                        }

                        // The navigation buttons take the current control's size and font so they
                        // fill a cell like their neighbours.
                        btnTempNext.Size = new System.Drawing.Size(controlTemp.Width, controlTemp.Height);
                        btnTempNext.Text = ">>";
                        btnTempNext.Visible = true;
                        btnTempNext.Font = controlTemp.Font;
                        btnTempNext.Click += new System.EventHandler(this.btnNext_Click);
                        alTemp.Add(btnTempNext);

                        btnTempPrev.Size = new System.Drawing.Size(controlTemp.Width, controlTemp.Height);
                        btnTempPrev.Text = "<<";
                        btnTempPrev.Visible = true;
                        btnTempPrev.Font = controlTemp.Font;
                        btnTempPrev.Click += new System.EventHandler(this.btnPrev_Click);
                        alTemp.Add(btnTempPrev);
                    }
                    // Continuing the 16-cell example: "<<" opens page 2 as its first cell, and the
                    // next insert comes when alTemp.Count is 31, so ">>" lands in page 2's last
                    // cell. Page 1 gets no "<<" and the last page no ">>".
                    alTemp.Add(controlTemp);
                }
                // WypelnijPanel splits the extended list into pages with the same cell count,
                // which lines the inserted buttons up with page edges.
                this.WypelnijPanel(iOdstepX, iOdstepY, alTemp);
            }
            else
            {
                int iRozX;
                int iRozY;
                int iHeight;
                int iWidth;

                Point poTemp = new System.Drawing.Point(0, 0);
                int iMaksWys = 0;

                int iLicznikWierszy = 0;
                bool bKontrolkaNaPanelu = false;

                Control panelTemp;

                // Read before the empty check, so even an empty list needs an existing page.
                panelTemp = PobierzOstatniPanel();

                if (kontrolki.Count > 0)
                {
                    // The type name and size of the first control are used for every control and
                    // for the navigation buttons.
                    String sTypObiektu = kontrolki[0].GetType().Name;
                    iRozX = kontrolki[0].Width;
                    iRozY = kontrolki[0].Height;
                    Color kolorTemp = kontrolki[0].BackColor;

                    iHeight = base.Height;
                    iWidth = base.Width;

                    // The index advances only when a control is placed; a wrap, page break or
                    // navigation insert repeats the loop for the same control.
                    while (iLicznikWierszy < kontrolki.Count)
                    {
                        Control controlTemp = kontrolki[iLicznikWierszy];
                        // A page break is made only when there is no room for two more items
                        // across and two more rows down, and more controls remain. Each page first
                        // takes at least one control. ">>" then takes the current spot and "<<"
                        // starts the new page.
                        if ((poTemp.X) + (2 * iRozX) + iOdstepX > iWidth && (poTemp.Y) + (2 * iRozY) + iOdstepY > iHeight && (iLicznikWierszy + 1) < kontrolki.Count && bKontrolkaNaPanelu)
                        {
                            // Tworzymy przyciski << >>
                            Control btnTempNext;
                            Control btnTempPrev;

                            if (sTypObiektu == "BtnButtonPOS")
                            {
                                btnTempNext = new BtnButtonPOS();
                                btnTempPrev = new BtnButtonPOS();
                            }
                            else
                            {
                                if (sTypObiektu == "BtnDataButton")
                                {
                                    btnTempNext = new BtnDataButton();
                                    btnTempPrev = new BtnDataButton();
                                }
                                else
                                {
                                    btnTempNext = new BtnButton();
                                    btnTempPrev = new BtnButton();
                                }
                            }

                            // >>
                            btnTempNext.Size = new System.Drawing.Size(iRozX, iRozY);
                            btnTempNext.Text = ">>";
                            btnTempNext.Visible = true;
                            // For example, on a 300 x 300 page with 100 x 100 controls and spacing
                            // 10, the test needs X > 90 and Y > 90. Three controls go to (0,0),
                            // (110,0) and (0,110), and ">>" then takes (110,110).
                            btnTempNext.Location = poTemp;
                            // bKontrolkaNaPanelu guarantees that at least one control was placed,
                            // so iLicznikWierszy - 1 is a valid index.
                            btnTempNext.Font = kontrolki[iLicznikWierszy - 1].Font; // wyrownujemy do czcionki na przyciskach...
                            btnTempNext.Click += new System.EventHandler(this.btnNext_Click);
                            panelTemp.Controls.Add(btnTempNext);
                            poTemp.X += iRozX + iOdstepX;
                            if (iRozY >= iMaksWys)
                            {
                                iMaksWys = iRozY;
                            }
                            // <<

                            btnTempPrev.Size = new System.Drawing.Size(iRozX, iRozY);
                            btnTempPrev.Text = "<<";
                            btnTempPrev.Visible = true;

                            // m_bCzyTlp is false on this path, so the new page is a nested
                            // BlpButtonLayoutPanel.
                            DodajPanel();

                            panelTemp = PobierzOstatniPanel();
                            poTemp = new System.Drawing.Point(0, 0);
                            // Reset so the "<<" button alone does not count as content; the next
                            // break needs at least one real control on this page.
                            bKontrolkaNaPanelu = false;

                            // "<<" always takes the top-left corner of each new page, and
                            // placement continues to its right.
                            btnTempPrev.Location = poTemp;
                            btnTempPrev.Font = kontrolki[iLicznikWierszy - 1].Font; // wyrownujemy do czcionki na przyciskach...
                            btnTempPrev.Click += new System.EventHandler(this.btnPrev_Click);
                            panelTemp.Controls.Add(btnTempPrev);
                            poTemp.X += iRozX + iOdstepX;
                            if (iRozY >= iMaksWys)
                            {
                                iMaksWys = iRozY;
                            }
                        }
                        else
                        {
                            // Same wrap and page rules as WypelnijPanel, but every step uses the
                            // first control's size instead of each control's own size.
                            if (poTemp.X + iRozX <= iWidth || poTemp.X == 0)
                            {
                                if ((poTemp.Y) + iRozY <= iHeight || poTemp.Y == 0)
                                {
                                    controlTemp.Location = poTemp;
                                    panelTemp.Controls.Add(controlTemp);
                                    bKontrolkaNaPanelu = true;
                                    poTemp.X += iRozX + iOdstepX;

                                    if (iRozY >= iMaksWys)
                                    {
                                        iMaksWys = iRozY;
                                    }

                                    iLicznikWierszy++;
                                }
                                else
                                {
                                    // A page break on this branch adds no navigation buttons; they
                                    // appear only when the two-across, two-down test above fires.
                                    DodajPanel();
                                    panelTemp = PobierzOstatniPanel();
                                    poTemp = new System.Drawing.Point(0, 0);
                                }
                            }
                            else
                            {
                                poTemp.X = 0;
                                poTemp.Y += iMaksWys + iOdstepY;
                                iMaksWys = 0;
                            }
                        }
                    }
                }
            }
            // Paired with the SuspendLayout at the start, so the panel lays out once after all
            // pages are built.
            this.ResumeLayout();
        }

        /// <summary>
        /// Hides and disposes every child of this panel along with all of their children, then
        /// resets the count and the page number. Children a caller wants to keep must be detached
        /// first. Exceptions are swallowed, and the final Clear removes whatever remains.
        /// </summary>
        public void WyczyscListePaneli()
        {
            try
            {
                while (base.Controls.Count > 0)
                {
                    Control controlTemp = base.Controls[0];
                    controlTemp.Visible = false;

                    while (controlTemp.Controls.Count > 0)
                    {
                        Control controlTemp2 = controlTemp.Controls[0];
                        controlTemp2.Visible = false;
                        controlTemp.Controls.Remove(controlTemp2);
                        controlTemp2.Dispose();
                    }

                    controlTemp.Controls.Clear();

                    base.Controls.Remove(controlTemp);
                    controlTemp.Dispose();
                }
            }
            catch { }
            
            base.Controls.Clear();

            m_alListaPaneli.Clear();
            m_iIloscPaneli = 0;
            m_iWyswietlanyPanel = 1;
        }

        #endregion
    }
    #endregion

    #region Button

    /// <summary>
    /// A SimpleButton that can scale an image to fill itself, can turn Enter into a Tab key press,
    /// and can make the text win over the image.
    /// </summary>
    [ToolboxBitmap(typeof(Button))]
    public class BtnButton : SimpleButton
    {
        /// <summary>
        /// Set by the constructor when the global DevExpress look is UltraFlat.
        /// </summary>
        protected bool m_bCzyUltraFlat;

        /// <summary>
        /// When true, a click that arrives while Return is down moves focus with Tab instead of
        /// raising Click.
        /// </summary>
        private bool m_bEnterMoveNextControl;
        /// <summary>
        /// Set in OnPreviewKeyDown and cleared in OnKeyUp, so it is true only between Return going
        /// down and the key coming up.
        /// </summary>
        private bool m_bEnterHit;

        /// <summary>
        /// Creates a new Width x Height bitmap and draws the image into it at Left, Top scaled to
        /// Width x Height. A non-zero offset shifts the picture and crops it: with Left 10 and
        /// Width 50, the image spans 10 to 60 and its right 10 pixels are cut. A null image gives
        /// null.
        /// </summary>
        private Image ResizeObrazek(Image img, int Left, int Top, int Width, int Height)
        {
            if (img == null) { return null; }
            System.Drawing.Bitmap new_image = new System.Drawing.Bitmap(Width, Height);
            Graphics g = Graphics.FromImage((Image)new_image);
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.DrawImage(img, Left, Top, Width, Height);
            g.Dispose();
            return (Image)(new_image);
        }

        /// <summary>
        /// Scales to the button's size at call time; later resizes do not rescale the image.
        /// </summary>
        public void UmiescObrazek(Image Obrazek)
        {
            this.Image = ResizeObrazek(Obrazek, 0, 0, this.Width, this.Height);
        }

        public void UmiescObrazek(Image Obrazek, int Left, int Top, int Width, int Height)
        {
            this.Image = ResizeObrazek(Obrazek, Left, Top, Width, Height);
        }

        /// <summary>
        /// Set to true here and in the constructor; when false, a non-empty Text blocks or clears
        /// the image.
        /// </summary>
        protected bool m_bCzyGrafikiNaPrzyciskach = true;

        public BtnButton()
        {
            if (UserLookAndFeel.Default.Style == DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat)
            {
                m_bCzyUltraFlat = true;
            }

            this.m_bCzyGrafikiNaPrzyciskach = true;

            // For the UltraFlat look, the button draws a flat black border and ignores any custom
            // back colour.
            if (m_bCzyUltraFlat)
            {
                this.Appearance.Options.UseBackColor = false;
                this.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
                this.Appearance.BorderColor = Color.Black;
            }
        }

        #region Wlasciwosci

        [DefaultValue(false)]
        public bool EnterMoveNextControl
        {
            get
            {
                return m_bEnterMoveNextControl;
            }

            set
            {
                m_bEnterMoveNextControl = value;
            }
        }

        #endregion

        #region Przeciazenia / Zdarzenia

        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            m_bEnterHit = e.KeyCode == Keys.Return;
            base.OnPreviewKeyDown(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            m_bEnterHit = false;
            base.OnKeyUp(e);
        }

        /// <summary>
        /// SendKeys "{TAB}" moves focus to the next control in tab order, and in that case
        /// base.OnClick is skipped, so Click handlers do not run.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            if (m_bEnterMoveNextControl && m_bEnterHit)
            {
                SendKeys.Send("{TAB}");
            }
            else
            {
                base.OnClick(e);
            }
        }

        public override Image Image
        {
            get
            {
                return base.Image;
            }
            set
            {
                // For example, with images disabled and Text "OK", the assignment is ignored; with
                // empty Text the image is kept.
                if (this.m_bCzyGrafikiNaPrzyciskach || this.Text.Length == 0)
                {
                    base.Image = value;
                }
            }
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                // Keeps the text-over-image rule when Text is set after Image.
                if (!this.m_bCzyGrafikiNaPrzyciskach && this.Text.Length > 0)
                {
                    base.Image = null;
                }
            }
        }

        #endregion
    }

    #endregion

    #region ComboBox

    /// <summary>
    /// A ComboBoxEdit with data-binding helpers, loading of items from a DataTable column, and
    /// optional Enter-to-Tab.
    /// </summary>
    [ToolboxBitmap(typeof(ComboBox))]
    public class CbeComboBoxEdit : ComboBoxEdit
    {
        #region Podpiecie zmiennych

        public void Podlacz(Object Obiekt, String NazwaPola)
        {
            // Clearing first leaves exactly one binding, so repeat calls rebind rather than stack
            // bindings.
            this.DataBindings.Clear();

            this.DataBindings.Add("EditValue", Obiekt, NazwaPola);
        }

        public void PodlaczIndex(Object Obiekt, String NazwaPola)
        {
            this.DataBindings.Clear();

            // Binds the selected position instead of the value, so the bound member must hold an
            // integer index.
            this.DataBindings.Add("SelectedIndex", Obiekt, NazwaPola);
        }

        #endregion

        #region Zmienne

        /// <summary>
        /// Defaults to true, so Enter moves focus unless this is turned off.
        /// </summary>
        private bool _enterPrzenosiFocus = true;

        #endregion

        #region Konstruktor

        public CbeComboBoxEdit()
            : base()
        {
        }

        #endregion

        #region Procedury

        public void PowiazZKolumnaDataSeta(DataTable Tabela, string NazwaPolaWyswietlanego)
        {
            // Items are replaced with the column's values as plain strings in row order; a DBNull
            // value becomes an empty string, and no link to the rows is kept.
            this.Properties.Items.Clear();
            foreach (DataRow row in Tabela.Rows)
            {
                this.Properties.Items.Add(row[NazwaPolaWyswietlanego].ToString());
            }
        }

        #endregion

        #region Wlasnosci

        public bool EnterPrzenosiFocus
        {
            get
            {
                return _enterPrzenosiFocus;
            }
            set
            {
                _enterPrzenosiFocus = value;
            }
        }

        #endregion

        #region Przeciazenia / Zdarzenia

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Tab is sent but the key still reaches base.OnKeyDown, so the editor also handles the
            // Return press.
            if (e.KeyCode == Keys.Return && EnterPrzenosiFocus)
            {
                SendKeys.Send("{TAB}");
            }

            base.OnKeyDown(e);
        }
        #endregion
    }

    #endregion

    // DgDataGrid stands in Kontrolki (Kontrolki/src/DgDataGrid.cs).
}
