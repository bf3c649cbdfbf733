/*
 * Runs a full-screen board of order numbers. A one-second timer polls a database change timestamp
 * and reloads bill headers and lines when that timestamp moves on. Lines in certain states become
 * two label grids: one for waiting orders, and one for called orders with one called number shown
 * enlarged. Each grid is rebuilt from a dictionary of labels keyed by the displayed text, plus a
 * queue that sets display order and is rotated on rebuilds so that entries beyond the visible
 * cells scroll into view. A picture box laid over the form cycles advert images from the database
 * through whatever width the lists leave free. Clicking a label, or typing its number and pressing
 * Enter, writes a new state for all lines of that bill and forces a reload; a context-menu design
 * mode edits colours, sides and grid sizes and saves them to an XML file that is read back on the
 * first visible tick.
 */
#region Using directives

using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Media;
using System.Windows.Forms;
using Kontrolki;
using Narzedzia;



#endregion

namespace Aplikacja
{
    /// <summary>
    /// All board state lives in fields of this form. The timer handler, clicks and key presses
    /// coordinate through m_bTrwaLadowanieDanych and m_bWstrzymujTickanie.
    /// </summary>
    public class FrmPrzywolywacz : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private SpSplitContainer spL1_Zrealizowane_Oczekujace;
        private SpSplitContainer spL2_OstatniWolany_PoprzedniWolani;
        private LLabel lOstatniWolany;
        private SpSplitContainer spL3_OpisOdbierz_OstatnioWolany;
        private LLabel lOpisWolane;
        private SpSplitContainer spL2_Reklama_Oczekujace;
        private PictureBox picReklama;
        private SpSplitContainer spL3_OpisOczekuja_Oczekujacy;
        private LLabel lOpisOczekuja;
        /// <summary>
        /// Grid limits, rows then columns, for the called list here and the waiting list below.
        /// WypelnijListy sizes cells from them, the design-mode buttons change them within 1 to
        /// 100, and they are saved in the G table of the layout file.
        /// </summary>
        private int m_iMaxIloscWierszyWolanych = 3;
        private int m_iMaxIloscKolumnWolanych = 3;
        private int m_iMaxIloscWierszyWOczekujacych = 4;
        private int m_iMaxIloscKolumnWOczekujacych = 2;
        /// <summary>
        /// Bounds, in points, for the font search in DostosowanyFont. Sizes are tried downward from
        /// the maximum, so a 300 to 20 range can cost up to 281 text measurements for one resize.
        /// </summary>
        private int m_iMinFontSize = 20;
        private int m_iMaxFontSize = 300;
        /// <summary>
        /// Caps each grid cell's height at this percentage of the enlarged label's height; with
        /// 100, no small cell is taller than the big number.
        /// </summary>
        private int m_iProcentWielkosciOstatniego = 100;
        /// <summary>
        /// Enlargement percentage that DostosowanyFont applies to the container size before testing
        /// whether text fits.
        /// </summary>
        private int m_iProcentPowiekszenia = 20;
        /// <summary>
        /// Number of trailing digits of the bill number used as the key. With 3, bill 1234 shows as
        /// 234 because the number is taken modulo 10 to this power.
        /// </summary>
        private int m_iIloscCyfr = 3;
        /// <summary>
        /// One-based index into Screen.AllScreens for the board and the bill dialog; 0 or an index
        /// past the screen count leaves placement alone.
        /// </summary>
        private int m_iEkran = 0;
        /// <summary>
        /// Colours for new waiting labels, new called labels, the enlarged label and the
        /// background; they are saved as ARGB integers in the C table.
        /// </summary>
        private Color m_colorOczekujace = Color.Red;
        private Color m_colorWolane = Color.Green;
        private Color m_colorOstatni = Color.Yellow;
        private Color m_colorBack = Color.Black;
        /// <summary>
        /// Caption texts without the count. WypelnijListy appends the count in parentheses to
        /// these, so the label texts themselves cannot serve as the base.
        /// </summary>
        private string m_strOpisW = string.Empty;
        private string m_strOpisO = string.Empty;
        private bool m_bSwapped = false;
        /// <summary>
        /// When true, the enlarged label moves on to the next called entry at every rebuild. When
        /// false, it stays on the first called entry found in the data and only the small grid
        /// scrolls.
        /// </summary>
        private bool m_bZmieniajWolanego = true;
        /// <summary>
        /// When true, overflow is not scrolled: the waiting queue is not moved on by one per
        /// rebuild, nor the called grid in pinned mode, so only what fits is shown.
        /// </summary>
        private bool m_bPokazujTylkoTyleIleSieZmiesci = false;
        /// <summary>
        /// Design mode shows the grid and close buttons, paints splitters in a visible colour,
        /// enables the colour and swap menu items and keeps the picture hidden.
        /// </summary>
        private bool m_bDesignMode = false;
        /// <summary>
        /// Re-entry guard for ZaladujDane; label_Click also waits for it to clear before reading
        /// the datasets.
        /// </summary>
        private bool m_bTrwaLadowanieDanych = false;
        /// <summary>
        /// While true, the timer handler does nothing. It is set around dialogs and database
        /// updates so that no reload rebuilds the labels underneath them.
        /// </summary>
        private bool m_bWstrzymujTickanie = false;
        /// <summary>
        /// Whether the picture box may be shown; Start turns it on and PPM sets it to the opposite
        /// of design mode.
        /// </summary>
        private bool m_bPictureMode = false;
        /// <summary>
        /// Set on the first visible tick so that the layout file is read once, after the form is
        /// shown.
        /// </summary>
        private bool m_bDesignOdczytany = false;
        /// <summary>
        /// Set by Start only when the sound file exists in the startup folder; every Play call is
        /// guarded by it.
        /// </summary>
        private bool m_bCzyBuczecNoweZamowienie = false;
        /// <summary>
        /// Chosen in Start from a semaphore value of 1. It selects the fn* table functions instead
        /// of the Summoner procedures for loading, and changes how PokazRachunek gets its data.
        /// </summary>
        private bool m_bSemaforOldQuery = false;
        /// <summary>
        /// Becomes true only after a successful read, so a failed read of the advert images is
        /// retried on the next tick.
        /// </summary>
        private bool m_bObrazkiBylyCzytane = false;

        /// <summary>
        /// One label per displayed key for each list. Each label's Tag holds the DSL_ID of the line
        /// that created it.
        /// </summary>
        private Dictionary<string, LLabel> m_dictOczekujace = new Dictionary<string, LLabel>();
        private Dictionary<string, LLabel> m_dictWolane = new Dictionary<string, LLabel>();
        /// <summary>
        /// Display order of the keys for each list. The queue is reordered on rebuilds so that
        /// entries beyond the visible cells come into view, and keys missing from the matching
        /// dictionary drop out of it.
        /// </summary>
        private Queue<string> m_queueOczekujace = new Queue<string>();
        private Queue<string> m_queueWolane = new Queue<string>();

        /// <summary>
        /// Times of the last finished load, of the last timer-driven load (which paces reloads by
        /// KDSParametry._KDSTick seconds) and of the last database semaphore timestamp seen.
        /// </summary>
        DateTime m_dtOstatnieZaladowanie = DateTime.Now;
        DateTime m_dtOstatnieLadowanieZTimera = DateTime.MinValue;
        DateTime m_dtOstatniCzasSemafora = DateTime.MinValue;
        /// <summary>
        /// Key that sat in the first waiting cell at the previous rebuild; the next rebuild turns
        /// the queue back to it before scrolling.
        /// </summary>
        private string m_strPierwszyWKolejceOczekujacych = string.Empty;
        /// <summary>
        /// Characters typed since the last Enter, matched against list keys by the key handler.
        /// </summary>
        private string m_strKeyboardText = string.Empty;
        /// <summary>
        /// Whether the next timer-driven load re-queries SQL. It starts true, is set whenever the
        /// semaphore timestamp advances, and is cleared by ZaladujDane.
        /// </summary>
        private bool m_bOdswiezaj = true;

        /// <summary>
        /// Cached bill headers (DSR) and lines (DSL). The list rebuild, the click and key handlers
        /// and the state update read the first table of each.
        /// </summary>
        DataSet m_dsDSR = new DataSet();
        DataSet m_dsDSL = new DataSet();
        /// <summary>
        /// Advert rows, read once. Each row's Obrazek column holds the image bytes and Czas the
        /// display time in seconds.
        /// </summary>
        DataSet m_dsObrazki = new DataSet();

        /// <summary>
        /// Index of the advert row shown last, -1 before the first; rotation wraps it to 0 after
        /// the last row.
        /// </summary>
        int m_iAktualnyObrazek = -1;
        /// <summary>
        /// Time after which the timer may change the picture. MaxValue stops rotation when there
        /// are no images; setting it to now forces re-placement on the next tick.
        /// </summary>
        DateTime m_dtPoraZmianicObrazek = DateTime.MinValue;

        SqlPolaczenie m_SqlPolaczenie = new SqlPolaczenie();
        /// <summary>
        /// Shown centred over the board with an error text while the semaphore query fails, and
        /// hidden again on the next successful poll.
        /// </summary>
        FrmSplashScreen m_frmSplashScreen = new FrmSplashScreen();

        /// <summary>
        /// Next time the monitor wake-up and screen saver check may run, which keeps that check to
        /// about once a minute.
        /// </summary>
        private DateTime m_dtMinutnik = DateTime.MinValue;
        private SoundPlayer m_playerNoweZamowienia = new SoundPlayer();

        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem backColorToolStripMenuItem;
        private ToolStripMenuItem designONOFFToolStripMenuItem;
        private ColorDialog colorDialog1;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem swapToolStripMenuItem;
        private BtnButton btnZamknij;
        private BtnButton btnWierszMinusW;
        private BtnButton btnWierszPlusW;
        private BtnButton btnKolumnaMinusW;
        private BtnButton btnKolumnaPlusW;
        private BtnButton btnWierszMinusO;
        private BtnButton btnWierszPlusO;
        private BtnButton btnKolumnaMinusO;
        private BtnButton btnKolumnaPlusO;
        private TTimer tTimer1;

        public FrmPrzywolywacz()
        {


            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // The colour and swap menu items only work in design mode, which starts off.
            this.backColorToolStripMenuItem.Enabled = false;
            this.swapToolStripMenuItem.Enabled = false;

            lOstatniWolany.ForeColor = m_colorOstatni;

            this.BackColor = m_colorBack;

            // Adding the picture box to the form's own controls takes it out of its split panel.
            // The timer can then place it in form coordinates across both lists.
            this.Controls.Add(picReklama);

            lOpisWolane.Text = Napisy.Napis("DO ODEBRANIA");
            lOpisOczekuja.Text = Napisy.Napis("OCZEKUJĄCE");

            // Captions stay hidden until the first visible tick has applied the saved layout.
            lOpisWolane.Visible = false;
            lOpisOczekuja.Visible = false;

            // The base captions are kept separately because WypelnijListy rewrites the label texts
            // with counts.
            m_strOpisW = lOpisWolane.Text;
            m_strOpisO = lOpisOczekuja.Text;

            int iSzerokoscEkranu = this.Width;
            
            // Initial proportions taken from the current width; with an 800-pixel-wide form the
            // first splitter lands at 266. Saved positions replace these once the layout file is
            // read.
            spL1_Zrealizowane_Oczekujace.SplitterPosition = iSzerokoscEkranu / 3;
            
            spL2_Reklama_Oczekujace.SplitterPosition = (spL2_Reklama_Oczekujace.Width / 2);

            
        }

        /// <summary>
        /// Arms the optional sound, chooses the query style, turns picture mode on and (re)starts
        /// the one-second timer that drives the board.
        /// </summary>
        internal void Start()
        {
            if (File.Exists(Path.Combine(Katalogi.Startup, @"NoweZamowienie.wav")))
            {
                m_bCzyBuczecNoweZamowienie = true;
                m_playerNoweZamowienia.SoundLocation = Path.Combine(Katalogi.Startup, @"NoweZamowienie.wav");
            }

            // A semaphore value of exactly 1 selects the fn* queries; any other value, including
            // an empty one, keeps the Summoner procedures.
            string strOldQuery = Semafory._WartoscSemafora("KDS.Summoner.OldQuery");
            if (strOldQuery == "1")
            {
                m_bSemaforOldQuery = true;
            }

            m_bPictureMode = true;

            // The timer ticks every second; reload pacing is handled inside the handler using
            // KDSParametry._KDSTick.
            tTimer1.Stop();
            tTimer1.Interval = 1000;
            tTimer1.Start();
        }

        /// <summary>
        /// Reads the advert images once per form. Errors are swallowed and leave the flag false, so
        /// the next tick tries again.
        /// </summary>
        private void PrzeczytajObrazki()
        {
            if (!m_bObrazkiBylyCzytane)
            {
                try
                {
                    m_dsObrazki = SqlKomendy.ListaObrazkowReklamowych(new SqlPolaczenie());
                    m_bObrazkiBylyCzytane = true;
                }
                catch (Exception)
                {
                }

            }

        }

        /// <summary>
        /// On each tick, while the form is visible and not paused, the handler reads the layout
        /// once, keeps the monitor awake, polls the database semaphore and loads when due, then
        /// rotates the advert picture.
        /// </summary>
        private void tTimer1_Tick(object sender, EventArgs e)
        {
            if (this.Visible && !m_bWstrzymujTickanie)
            {
                // Doing this here rather than in the constructor means the layout is applied once
                // the form is visible; the captions are shown only after that.
                if (!m_bDesignOdczytany)
                {
                    m_bDesignOdczytany = true;
                    OdczytajDesign();
                    lOpisWolane.Visible = true;
                    lOpisOczekuja.Visible = true;
                }

                PrzeczytajObrazki();

                DateTime currTime = DateTime.Now;

                if (m_dtMinutnik < currTime)
                {
                    SleepKiller.WakeUpMonitor(this.Handle);
                    // A running screen saver is only killed when another window is in front; the
                    // timeout is then set to its current value.
                    if (SleepKiller.GetScreenSaverActive() && SleepKiller.GetScreenSaverRunning() && SleepKiller.GetForegroundWindow() != this.Handle)
                    {
                        SleepKiller.KillScreenSaver();
                        SleepKiller.SetScreenSaverTimeout(SleepKiller.GetScreenSaverTimeout());
                    }
                    m_dtMinutnik = currTime.AddMinutes(1);
                }



                // The database is polled only when KDSParametry._KDSTick seconds have passed since
                // the last timer-driven load.
                if (currTime.Subtract(m_dtOstatnieLadowanieZTimera).TotalSeconds >= KDSParametry._KDSTick)
                {

                    DateTime dtSemafor = SqlKomendy.CzasSemafora(m_SqlPolaczenie);
                    // A MinValue from the semaphore query is treated as a lost connection. The
                    // error splash is centred over the board and no load happens, so the lists
                    // keep their last contents.
                    if (dtSemafor == DateTime.MinValue)
                    {
                        m_frmSplashScreen.SetTitle("🙈 🙉 🙊");
                        m_frmSplashScreen.SetText(Napisy.Napis("USZKODZONY") + "\r\n---------------------\r\n" + Napisy.Napis("PROBLEM Z POŁĄCZENIEM"));
                        m_frmSplashScreen.Location = new Point(this.Location.X + this.Width / 2 - m_frmSplashScreen.Width / 2, this.Location.Y + this.Height / 2 - m_frmSplashScreen.Height / 2);
                        m_frmSplashScreen.BringToFront();
                        m_frmSplashScreen.Show();
                        
                    }
                    else
                    {
                        m_frmSplashScreen.Hide();
                        // Only a newer semaphore timestamp sets the refresh flag. Otherwise
                        // ZaladujDane re-lays the lists from the cached datasets, which still
                        // scrolls overflowing entries by one.
                        if (dtSemafor > m_dtOstatniCzasSemafora)
                        {
                            m_dtOstatniCzasSemafora = dtSemafor;
                            m_bOdswiezaj = true;
                        }
                        m_dtOstatnieLadowanieZTimera = DateTime.Now;
                        ZaladujDane(m_bOdswiezaj, false);
                    }
                }

                if (DateTime.Now > m_dtPoraZmianicObrazek)
                {
                    if (m_bPictureMode)
                    {
                        if (m_dsObrazki != null && m_dsObrazki.Tables.Count > 0 && m_dsObrazki.Tables[0].Rows.Count > 0)
                        {

                            // At most one pass over the rows, starting after the row shown last
                            // and wrapping to 0. It returns as soon as one image is shown, and
                            // skips rows with a null image or bytes that fail to decode.
                            for (int i = 0; i < m_dsObrazki.Tables[0].Rows.Count; i++)
                            {

                                if (m_iAktualnyObrazek + 1 < m_dsObrazki.Tables[0].Rows.Count)
                                {
                                    m_iAktualnyObrazek += 1;
                                }
                                else
                                {
                                    m_iAktualnyObrazek = 0;
                                }

                                DataRow drRekord = m_dsObrazki.Tables[0].Rows[m_iAktualnyObrazek];
                                if (drRekord["Obrazek"] != System.DBNull.Value)
                                {
                                    try
                                    {
                                        System.Drawing.Image Obrazek = System.Drawing.Image.FromStream(new MemoryStream((byte[])drRekord["Obrazek"]));

                                        // Display time per row in seconds; zero or a negative
                                        // value falls back to the tick length.
                                        int iCzas = WalkaZNullami.Int2Int(drRekord["Czas"]);
                                        if (iCzas <= 0)
                                        {
                                            iCzas = KDSParametry._KDSTick;
                                        }

                                        bool bCanShow = false;
                                        // The box is undocked so it can be given explicit bounds
                                        // over the width the lists leave free, at the full form
                                        // height.
                                        picReklama.Dock = DockStyle.None;
                                        picReklama.Top = 0;
                                        picReklama.Height = this.Height;

                                        int iLeft = 0;
                                        int iWidth = this.Width;

                                        // When swapped, the waiting list is on the left. The
                                        // picture starts after it (container width minus its
                                        // splitter position), and the called side (its container
                                        // width minus its splitter position) is taken off the
                                        // right. Each side counts only when that list has content.
                                        if (m_bSwapped)
                                        {
                                            if (m_dictOczekujace.Count > 0)
                                            {
                                                iLeft = spL2_Reklama_Oczekujace.Width - spL2_Reklama_Oczekujace.SplitterPosition;
                                                iWidth = this.Width - iLeft;
                                            }

                                            if (m_dictWolane.Count > 0 || lOstatniWolany.Text != string.Empty)
                                            {
                                                iWidth -= spL1_Zrealizowane_Oczekujace.Width - spL1_Zrealizowane_Oczekujace.SplitterPosition;
                                            }
                                        }
                                        else
                                        {
                                            // In the normal arrangement, with called entries or a
                                            // last-called number the picture starts at the first
                                            // splitter. For example, width 1920 and splitter 640
                                            // give left 640 and width 1280; with waiting entries
                                            // the second splitter position, say 400, is
                                            // subtracted, leaving 880.
                                            if (m_dictWolane.Count > 0 || lOstatniWolany.Text != string.Empty)
                                            {
                                                iLeft = spL1_Zrealizowane_Oczekujace.SplitterPosition;
                                                iWidth = this.Width - iLeft;
                                            }

                                            if (m_dictOczekujace.Count > 0)
                                            {
                                                iWidth -= spL2_Reklama_Oczekujace.SplitterPosition;
                                            }

                                        }

                                        picReklama.Left = iLeft;
                                        picReklama.Width = iWidth;
                                        // The picture is shown only when it exceeds a third of the
                                        // form in both directions; in the example, 880 is over
                                        // 640, so it shows.
                                        if (
                                               (picReklama.Width) > this.Width / 3
                                            && picReklama.Height > this.Height / 3
                                           )
                                        {
                                            bCanShow = true;
                                        }

                                        if (bCanShow)
                                        {
                                            picReklama.SizeMode = PictureBoxSizeMode.Zoom;

                                            picReklama.Image = Obrazek;
                                            picReklama.BringToFront();
                                            // The next change comes after the row's own seconds,
                                            // and returning here ends the pass.
                                            m_dtPoraZmianicObrazek = DateTime.Now.AddSeconds(iCzas);
                                            return;
                                        }
                                        else
                                        {
                                            // Area too small: the box goes behind the lists and
                                            // the next attempt waits 60 seconds. The area does not
                                            // depend on the image, so the remaining rows of this
                                            // pass get the same result.
                                            picReklama.SendToBack();
                                            m_dtPoraZmianicObrazek = DateTime.Now.AddSeconds(60);
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        // Wyjątki obrazkowe są nieistotne
                                    }
                                }
                            }

                        }
                        else
                        {
                            // With no image rows, rotation stops until something sets the change
                            // time again, such as a list becoming empty or non-empty, or a toggle
                            // of design mode.
                            m_dtPoraZmianicObrazek = DateTime.MaxValue;
                        }
                    }
                    else
                    {
                        // Outside picture mode the box is kept behind the panels.
                        picReklama.SendToBack();
                    }
                }
            }
        }

        /// <summary>
        /// Loads or reuses the header and line datasets, then rebuilds both lists. p_bCzytajSQL
        /// re-queries. p_bCzyWymuszone, used after a user action, takes the current semaphore time
        /// and restarts the tick interval so the timer does not load again for the same change.
        /// </summary>
        private void ZaladujDane(bool p_bCzytajSQL, bool p_bCzyWymuszone)
        {
            SqlKomendy.CzasSQL(m_SqlPolaczenie);
            // Re-entry guard: a call arriving during a load returns at once.
            if (m_bTrwaLadowanieDanych)
            {
                return;
            }
            m_bTrwaLadowanieDanych = true;
            // The flag is cleared before loading, so a refresh request is used up even when the
            // query returns nothing.
            m_bOdswiezaj = false;

            if (p_bCzyWymuszone)
            {
                DateTime dtSemafor = SqlKomendy.CzasSemafora(m_SqlPolaczenie);
                if (dtSemafor > m_dtOstatniCzasSemafora)
                {
                    m_dtOstatniCzasSemafora = dtSemafor;
                }

                m_dtOstatnieLadowanieZTimera = DateTime.Now;
            }

            // Without a re-query, the datasets from the previous load are reused.
            if (p_bCzytajSQL)
            {
                if (m_bSemaforOldQuery)
                {
                    m_dsDSR = SqlKomendy.fnDSR_RachunkiDlaKDS(m_SqlPolaczenie
                        , 1
                        , KDSParametry._KDSSSGNr
                        , KDSParametry._KDSKolejnoscDSR
                        , 4
                        , 9);
                }
                else
                {
                    m_dsDSR = SqlKomendy.spDSR_Summoner(m_SqlPolaczenie);
                }
            }

            // Lines are read and lists rebuilt only when the headers came back with at least one
            // table; a null or empty result leaves the board as it was.
            if (m_dsDSR != null && m_dsDSR.Tables.Count > 0)
            {
                if (p_bCzytajSQL)
                {
                    if (m_bSemaforOldQuery)
                    {
                        m_dsDSL = SqlKomendy.fnDSL_LinijkiDlaKDS(m_SqlPolaczenie
                        , 1
                        , KDSParametry._KDSSSGNr
                        , KDSParametry._KDSPSZNazwa
                        , 4
                        , 9);
                    }
                    else
                    {
                        m_dsDSL = SqlKomendy.spDSL_Summoner(m_SqlPolaczenie);
                    }
                }


                if (m_dsDSL != null && m_dsDSL.Tables.Count > 0)
                {
                    WypelnijListy();
                }
            }
            m_dtOstatnieZaladowanie = DateTime.Now;
            m_bTrwaLadowanieDanych = false;
        }

        /// <summary>
        /// Rebuilds both boards from the cached datasets, mark-and-sweep style. The keys now shown
        /// are collected; each key found in the data is struck from that collection or created;
        /// whatever remains is removed. Both queues are then turned and the labels placed in
        /// column-major grids.
        /// </summary>
        private void WypelnijListy()
        {
            int iOldWolaneCount = m_dictWolane.Count;
            int iOldOczekujaceCount = m_dictOczekujace.Count;

            List<string> lstWolane = new List<string>();
            string strField = string.Empty;

            // Name of the header column whose value replaces the number, looked up under the newer
            // semaphore name first and then the older one; empty means plain numbers.
            strField = Semafory._WartoscSemafora("KDS.Summoner.Field");
            // obsługa starego semafora
            if (strField.Length == 0)
            {
                strField = Semafory._WartoscSemafora("SummonerField");
            }


            int iMaxSummonerField = 10;
            // A value such as Name:6 splits into column Name and a length limit of 6; without a
            // colon the limit stays 10. A failed parse sets the limit to 0, as TryParse does.
            if (strField.Contains(":"))
            {
                string strField1 = strField;
                strField = strField1.Substring(0, strField1.IndexOf(':'));
                int.TryParse(strField1.Substring(strField1.IndexOf(':')).Replace(":", string.Empty), out iMaxSummonerField);
            }


            string strPoprzedni = lOstatniWolany.Text;


            foreach (string wstrWe in m_dictWolane.Keys)
            {
                if (!lstWolane.Contains(wstrWe))
                {
                    lstWolane.Add(wstrWe);
                }
            }

            // The last-called text is also a removal candidate; if no called row matches it any
            // more, the sweep clears the label.
            if (strPoprzedni != string.Empty && !lstWolane.Contains(strPoprzedni))
            {
                lstWolane.Add(strPoprzedni);
            }

            List<string> lstOczekujace = new List<string>();
            foreach (string wstrWe in m_dictOczekujace.Keys)
            {
                if (!lstOczekujace.Contains(wstrWe))
                {
                    lstOczekujace.Add(wstrWe);
                }
            }

            // In pinned mode the label is emptied before the scan, so the first called row in data
            // order claims it.
            if (!m_bZmieniajWolanego)
            {
                lOstatniWolany.Text = string.Empty;
                lOstatniWolany.Tag = 0;
            }

            foreach (DataRow drRekord in m_dsDSL.Tables[0].Rows)
            {
                // Only lines without a reversal date whose PSZ_Wybrany is true count, and each
                // needs a header row with the matching DSR_ID.
                if (drRekord["DSL_DataStorna"] == System.DBNull.Value && Convert.ToBoolean(drRekord["PSZ_Wybrany"]))
                {
                    long lDSRID = WalkaZNullami.Long2Long(drRekord["DSL_DSRID"]);
                    DataRow[] drDSRLista = m_dsDSR.Tables[0].Select("DSR_ID=" + lDSRID.ToString());
                    if (drDSRLista.Length > 0)
                    {
                        string strWe;

                        // Key from the bill number: with 3 digits, bill 1234 gives 1234 mod 1000 =
                        // 234, printed as 234.
                        double iSummonerNumber = WalkaZNullami.Int2Int(drDSRLista[0]["DSR_NrRachunku"]) % Math.Pow(10, m_iIloscCyfr);
                        strWe = iSummonerNumber.ToString();
                        // With a column configured, the number gets a # prefix. A non-empty value
                        // other than 0 in that column replaces it entirely, cut to the length
                        // limit.
                        if (strField.Length > 0)
                        {
                            strWe = "#" + strWe;
                            string strSummoner = drDSRLista[0][strField].ToString();
                            if (strSummoner.Length > 0 && strSummoner != "0")
                            {
                                strWe = string.Format("{0}", strSummoner);
                                if (strWe.Length > iMaxSummonerField)
                                {
                                    strWe = strWe.Substring(0, iMaxSummonerField);
                                }
                            }

                        }

                        long lDSLID = WalkaZNullami.Long2Long(drRekord["DSL_ID"]);

                        // The line state picks the list: 3 to 8 waiting, 9 called; 10 to 12 and
                        // anything else are ignored. Several lines of one bill give the same key:
                        // the first either strikes it from the removal list or creates its label,
                        // and later ones find neither and do nothing.
                        switch (WalkaZNullami.Int2Int(drRekord["DSL_DLSID"]))
                        {
                            case 10:
                                break;
                            case 11:
                                break;
                            case 12:
                                break;
                            case 3:
                            case 4:
                            case 5:
                            case 6:
                            case 7:
                            case 8:
                                // A key still shown is struck so the sweep keeps it; otherwise a
                                // label is created unless one already exists.
                                if (lstOczekujace.Contains(strWe))
                                {
                                    lstOczekujace.Remove(strWe);
                                }
                                else
                                {
                                    if (!m_dictOczekujace.ContainsKey(strWe))
                                    {
                                        WpiszOczekujacy(strWe, lDSLID);
                                    }
                                }

                                break;
                            case 9:
                                // The first called line in this pass takes the enlarged label if
                                // that label is empty.
                                if (lOstatniWolany.Text.Length == 0)
                                {
                                    lOstatniWolany.Text = strWe;
                                    lOstatniWolany.Tag = lDSLID;

                                }
                                if (lstWolane.Contains(strWe))
                                {
                                    lstWolane.Remove(strWe);
                                }
                                else
                                {
                                    if (!m_dictWolane.ContainsKey(strWe))
                                    {
                                        WpiszWolany(strWe, lDSLID);
                                        

                                    }
                                }

                                break;
                            default:
                                break;
                        }
                    }
                }
            }


            // Sweep: whatever was not struck belongs to no qualifying line any more and is removed
            // together with its label.
            foreach (string strRekord in lstOczekujace)
            {
                if (m_dictOczekujace.ContainsKey(strRekord))
                {
                    UsunOczekujacy(strRekord, WalkaZNullami.Long2Long(m_dictOczekujace[strRekord].Tag));
                }
            }

            foreach (string strRekord in lstWolane)
            {
                if (m_dictWolane.ContainsKey(strRekord))
                {
                    UsunWolany(strRekord, WalkaZNullami.Long2Long(m_dictWolane[strRekord].Tag));
                }
                else if (lOstatniWolany.Text == strRekord)
                {
                    // A last-called text without its own dictionary entry is cleared here.
                    lOstatniWolany.Text = string.Empty;
                    this.Tag = 0;
                }
            }

            // DOPIERO TUTAJ DODAWANIE

            // ================== OCZEKUJĄCY===============
            spL3_OpisOczekuja_Oczekujacy.Panel2.SuspendLayout();

            // The grid panel is emptied and refilled each time; labels stay alive in the
            // dictionary and are only re-parented.
            spL3_OpisOczekuja_Oczekujacy.Panel2.Controls.Clear();

            // Grid size for the waiting list: rows up to the limit, and columns enough for the
            // rest up to their limit, each at least 1. For example, 11 entries with limits 4 and 2
            // give 4 rows, min(ceil(11/4), 2) = 2 columns and 8 visible cells.
            int iIloscWierszyOczekujacych = Math.Min(m_dictOczekujace.Count, m_iMaxIloscWierszyWOczekujacych);

            iIloscWierszyOczekujacych = iIloscWierszyOczekujacych > 0 ? iIloscWierszyOczekujacych : 1;

            int iWysokoscOczekujacych = spL3_OpisOczekuja_Oczekujacy.Panel2.Height / iIloscWierszyOczekujacych;

            // Cell height is capped relative to the enlarged label, as set by
            // m_iProcentWielkosciOstatniego.
            if (iWysokoscOczekujacych > lOstatniWolany.Height * m_iProcentWielkosciOstatniego / 100)
            {
                iWysokoscOczekujacych = lOstatniWolany.Height * m_iProcentWielkosciOstatniego / 100;
            }

            int iIloscKolumnOczekujacych = Math.Min((int)Math.Ceiling((decimal)m_dictOczekujace.Count / (decimal)iIloscWierszyOczekujacych), m_iMaxIloscKolumnWOczekujacych);

            iIloscKolumnOczekujacych = iIloscKolumnOczekujacych > 0 ? iIloscKolumnOczekujacych : 1;

            int iSzerokoscOczekujacych = spL3_OpisOczekuja_Oczekujacy.Panel2.Width / iIloscKolumnOczekujacych;

            // The rotation is bounded to at most count plus one steps, so a start key that has
            // since been removed cannot loop forever.
            int iMaxQueueCount = m_queueOczekujace.Count;

            string strPierwszy = m_strPierwszyWKolejceOczekujacych;
            // Bring back the key that was first on screen last time, so scrolling continues from
            // where it stopped.
            if (strPierwszy.Length > 0 && m_queueOczekujace.Count > 0)
            {
                string strItem = string.Empty;
                while (strPierwszy != m_queueOczekujace.Peek() && iMaxQueueCount-- >= 0)
                {
                    strItem = m_queueOczekujace.Dequeue();
                    m_queueOczekujace.Enqueue(strItem);
                }
            }

            // With more entries than cells, the head moves to the tail, so each rebuild scrolls by
            // one entry.
            if (m_dictOczekujace.Count > iIloscWierszyOczekujacych * iIloscKolumnOczekujacych && !m_bPokazujTylkoTyleIleSieZmiesci)
            {
                m_queueOczekujace.Enqueue(m_queueOczekujace.Dequeue());
            }

            int iIloscOczekujacych = 0;
            int iGoraOczekujacych = 0;
            int iLewoOczekujacych = 0;
            m_strPierwszyWKolejceOczekujacych = string.Empty;
            // Placement dequeues, places and re-enqueues, so the queue keeps its order; keys no
            // longer in the dictionary are not re-enqueued and drop out. Cells fill top to bottom,
            // and a new column starts after each row-count of entries: with 4 rows, the entry
            // after the 4th goes to the top of column 2.
            while (iIloscOczekujacych < iIloscWierszyOczekujacych * iIloscKolumnOczekujacych && iIloscOczekujacych < m_queueOczekujace.Count)
            {
                if ((m_queueOczekujace.Count == 0) || (iIloscOczekujacych >= m_queueOczekujace.Count))
                {
                    break;
                }
                string strWe = m_queueOczekujace.Dequeue();
                if (m_dictOczekujace.ContainsKey(strWe))
                {
                    iIloscOczekujacych += 1;
                    // Meeting the first placed key again means the queue has wrapped; it is put
                    // back and placement stops.
                    if (strWe != m_strPierwszyWKolejceOczekujacych)
                    {
                        LLabel labelz = m_dictOczekujace[strWe];

                        spL3_OpisOczekuja_Oczekujacy.Panel2.Controls.Add(labelz);

                        labelz.Height = iWysokoscOczekujacych;
                        labelz.Width = iSzerokoscOczekujacych;
                        labelz.Top = iGoraOczekujacych;
                        labelz.Left = iLewoOczekujacych;

                        if (iIloscKolumnOczekujacych > 1 && iIloscOczekujacych % iIloscWierszyOczekujacych == 0)
                        {
                            iGoraOczekujacych = 0;
                            iLewoOczekujacych += iSzerokoscOczekujacych;
                        }
                        else
                        {
                            iGoraOczekujacych += iWysokoscOczekujacych;
                        }


                        // The first placed key is remembered for the next rebuild.
                        if (m_strPierwszyWKolejceOczekujacych == string.Empty)
                        {
                            m_strPierwszyWKolejceOczekujacych = strWe;
                        }
                    }
                    else
                    {
                        m_queueOczekujace.Enqueue(strWe);
                        break;
                    }

                    m_queueOczekujace.Enqueue(strWe);
                }
            }

            spL3_OpisOczekuja_Oczekujacy.Panel2.ResumeLayout();
            // ====================== WOLANE ======================
            spL2_OstatniWolany_PoprzedniWolani.Panel2.SuspendLayout();

            spL2_OstatniWolany_PoprzedniWolani.Panel2.Controls.Clear();

            // The called grid excludes the entry shown enlarged, hence count minus one. For
            // example, 7 called entries with limits 3 and 3 give 3 rows and 2 columns for the
            // other 6.
            int iIloscWierszyWolanych = Math.Min(m_dictWolane.Count - 1, m_iMaxIloscWierszyWolanych);
            iIloscWierszyWolanych = iIloscWierszyWolanych > 0 ? iIloscWierszyWolanych : 1;

            int iWysokoscWolanych = spL2_OstatniWolany_PoprzedniWolani.Panel2.Height / iIloscWierszyWolanych;

            if (iWysokoscWolanych > lOstatniWolany.Height * m_iProcentWielkosciOstatniego / 100)
            {
                iWysokoscWolanych = lOstatniWolany.Height * m_iProcentWielkosciOstatniego / 100;
            }

            int iIloscKolumnWolanych = Math.Min((int)Math.Ceiling((decimal)((decimal)m_dictWolane.Count - 1) / (decimal)iIloscWierszyWolanych), m_iMaxIloscKolumnWolanych);

            iIloscKolumnWolanych = iIloscKolumnWolanych > 0 ? iIloscKolumnWolanych : 1;

            int iSzerokoscWolanych = spL2_OstatniWolany_PoprzedniWolani.Panel2.Width / iIloscKolumnWolanych;

            int iMaxQueueCountW = m_queueWolane.Count;

            int iMaxQueueCount2 = m_queueWolane.Count;
            // The enlarged label is cleared and refilled below from the queue head. Its previous
            // text is kept to detect a new number and to rotate around it.
            string strOstatniWolany = lOstatniWolany.Text;
            lOstatniWolany.Text = string.Empty;
            lOstatniWolany.Tag = 0;

            if (strOstatniWolany.Length > 0 && m_queueWolane.Count > 0)
            {
                string strItem = string.Empty;
                // Rolling mode: rotate until the previous enlarged key has just moved to the tail,
                // so the entry after it becomes the head and is enlarged next.
                if (m_bZmieniajWolanego)
                {
                    while (strOstatniWolany != strItem && iMaxQueueCountW-- >= 0)
                    {
                        strItem = m_queueWolane.Dequeue();
                        m_queueWolane.Enqueue(strItem);
                    }
                }
                else
                {
                    // Pinned mode rebuilds the queue with the previous enlarged key first, then
                    // the others. When they overflow the grid, the entry right after it is moved
                    // to the end, so only the small grid scrolls; with queue a, b, c, prev this
                    // gives prev, b, c, a.
                    Queue<string> pomQueue = new Queue<string>();
                    pomQueue.Enqueue(strOstatniWolany);

                    while (strOstatniWolany != strItem && iMaxQueueCountW-- >= 0)
                    {
                        strItem = m_queueWolane.Dequeue();
                        m_queueWolane.Enqueue(strItem);
                    }

                    strPierwszy = string.Empty;
                    if (m_queueWolane.Count > 1)
                    {
                        if (iMaxQueueCount2 - 1 > iIloscWierszyWolanych * iIloscKolumnWolanych && !m_bPokazujTylkoTyleIleSieZmiesci)
                        {
                            strPierwszy = m_queueWolane.Dequeue();
                        }

                        while (m_queueWolane.Count > 1)
                        {
                            pomQueue.Enqueue(m_queueWolane.Dequeue());
                        }

                        if (strPierwszy.Length > 0)
                        {
                            pomQueue.Enqueue(strPierwszy);
                        }
                    }
                    m_queueWolane.Clear();
                    while (pomQueue.Count > 0)
                    {
                        m_queueWolane.Enqueue(pomQueue.Dequeue());
                    }
                }
            }

            int iIloscWolanych = 0;
            int iGoraWolanych = 0;
            int iLewoWolanych = 0;

            // The first key still in the dictionary becomes the enlarged number, and a sound plays
            // when it differs from the previous one and sound is armed. The rest go into the grid
            // in the same column-major order.
            while (iIloscWolanych < iIloscWierszyWolanych * iIloscKolumnWolanych && iIloscWolanych < m_queueWolane.Count)
            {
                if (m_queueWolane.Count == 0)
                {
                    break;
                }
                string strWe = m_queueWolane.Dequeue();
                if (m_dictWolane.ContainsKey(strWe))
                {
                    if (lOstatniWolany.Text == string.Empty)
                    {
                        lOstatniWolany.Text = strWe;
                        lOstatniWolany.Tag = m_dictWolane[strWe].Tag;
                        if (strWe != strOstatniWolany && m_bCzyBuczecNoweZamowienie)
                        {
                            m_playerNoweZamowienia.Play();
                        }
                    }
                    else
                    {

                        iIloscWolanych += 1;
                        if (lOstatniWolany.Text != strWe)
                        {
                            LLabel labelz = m_dictWolane[strWe];

                            spL2_OstatniWolany_PoprzedniWolani.Panel2.Controls.Add(labelz);

                            labelz.Height = iWysokoscWolanych;
                            labelz.Width = iSzerokoscWolanych;
                            labelz.Top = iGoraWolanych;
                            labelz.Left = iLewoWolanych;

                            if (iIloscKolumnWolanych > 1 && iIloscWolanych % iIloscWierszyWolanych == 0)
                            {
                                iGoraWolanych = 0;
                                iLewoWolanych += iSzerokoscWolanych;
                            }
                            else
                            {
                                iGoraWolanych += iWysokoscWolanych;
                            }

                        }
                    }
                    m_queueWolane.Enqueue(strWe);
                }
            }

            // Turn the queue so the enlarged key is at its head again; the next rebuild rotates
            // from this starting point.
            if (lOstatniWolany.Text != string.Empty)
            {
                if (m_queueWolane.Count > 1)
                {
                    while (lOstatniWolany.Text != m_queueWolane.Peek() && iMaxQueueCount-- >= 0)
                    {
                        string strItem = m_queueWolane.Dequeue();
                        m_queueWolane.Enqueue(strItem);
                    }
                }
            }


            spL2_OstatniWolany_PoprzedniWolani.Panel2.ResumeLayout();
            // ====================== ETYKIETY ======================
            lOpisOczekuja.Text = m_strOpisO + " (" + m_dictOczekujace.Count.ToString() + ")";
            lOpisWolane.Text = m_strOpisW + " (" + m_dictWolane.Count.ToString() + ")";

            // A list becoming empty or non-empty changes the space left for the picture, so the
            // next tick re-places the picture at once.
            if ((iOldWolaneCount != m_dictWolane.Count && (m_dictWolane.Count == 0 || iOldWolaneCount == 0))
                || (iOldOczekujaceCount != m_dictOczekujace.Count && (m_dictOczekujace.Count == 0 || iOldOczekujaceCount == 0)))
            {
                m_dtPoraZmianicObrazek = DateTime.Now;
            }
        }


        /// <summary>
        /// Thin wrappers that pick add or remove for the waiting list.
        /// </summary>
        private void WpiszOczekujacy(string p_strWe, long p_lDSLID)
        {
            OperacjaNaOczekujacych(p_strWe, false, p_lDSLID);

        }

        private void UsunOczekujacy(string p_strWe, long p_lDSLID)
        {
            OperacjaNaOczekujacych(p_strWe, true, p_lDSLID);
        }

        /// <summary>
        /// Removes any existing label for the key from the dictionary and the queue, then, when
        /// adding, creates a fresh label and appends the key at the queue tail. Adding an existing
        /// key therefore replaces its label and moves the key to the end.
        /// </summary>
        private void OperacjaNaOczekujacych(string p_strWe, bool p_bCzyUsunac, long p_lDSLID)
        {
            if (m_dictOczekujace.ContainsKey(p_strWe))
            {
                LLabel labelStary = m_dictOczekujace[p_strWe];
                m_dictOczekujace.Remove(p_strWe);
                // Disposal is posted through BeginInvoke so that it runs after the current event
                // finishes; label_Click can reach this for the very label that was clicked.
                this.BeginInvoke(new MethodInvoker(labelStary.Dispose));
                // Rebuild the queue without the key, keeping the others in order.
                Queue<string> pomQ = new Queue<string>();
                while (m_queueOczekujace.Count > 0)
                {
                    string strItem = m_queueOczekujace.Dequeue();
                    if (strItem != p_strWe)
                    {
                        pomQ.Enqueue(strItem);
                    }
                }

                while (pomQ.Count > 0)
                {
                    m_queueOczekujace.Enqueue(pomQ.Dequeue());
                }
            }

            if (!p_bCzyUsunac)
            {
                LLabel label = new LLabel();
                label.Text = p_strWe;

                // This is only the starting font; label_Resize refits it whenever the grid sets
                // the label's size.
                label.Appearance.Font = new Font("Tahoma", 40F, System.Drawing.FontStyle.Bold, GraphicsUnit.Pixel, (byte)(1), true);
                label.Appearance.ForeColor = m_colorOczekujace;
                label.Appearance.Options.UseFont = true;
                label.Appearance.Options.UseForeColor = true;
                label.Appearance.Options.UseTextOptions = true;
                label.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                label.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
                label.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
                label.Dock = DockStyle.None;
                label.TabIndex = 0;
                // The Tag holds the DSL_ID, which label_Click and the key handler use to find the
                // bill.
                label.Tag = p_lDSLID;
                label.Resize += new EventHandler(label_Resize);
                label.MouseClick += new MouseEventHandler(label_Click);
                m_dictOczekujace.Add(p_strWe, label);
                m_queueOczekujace.Enqueue(p_strWe);
            }



        }

        /// <summary>
        /// Thin wrappers that pick add or remove for the called list.
        /// </summary>
        private void WpiszWolany(string p_strWe, long p_lDSLID)
        {
            OperacjeNaWolanych(p_strWe, false, p_lDSLID);
        }

        private void UsunWolany(string p_strWe, long p_lDSLID)
        {
            OperacjeNaWolanych(p_strWe, true, p_lDSLID);
        }

        /// <summary>
        /// Same steps as OperacjaNaOczekujacych for the called list, using the called colour.
        /// </summary>
        private void OperacjeNaWolanych(string p_strWe, bool p_bCzyUsunac, long p_lDSLID)
        {
            if (m_dictWolane.ContainsKey(p_strWe))
            {
                LLabel labelStary = m_dictWolane[p_strWe];
                m_dictWolane.Remove(p_strWe);
                this.BeginInvoke(new MethodInvoker(labelStary.Dispose));
                Queue<string> pomQ = new Queue<string>();
                while (m_queueWolane.Count > 0)
                {
                    string strItem = m_queueWolane.Dequeue();
                    if (strItem != p_strWe)
                    {
                        pomQ.Enqueue(strItem);
                    }
                }

                while (pomQ.Count > 0)
                {
                    m_queueWolane.Enqueue(pomQ.Dequeue());
                }
            }

            if (!p_bCzyUsunac)
            {
                LLabel label = new LLabel();
                label.Text = p_strWe;

                label.Appearance.Font = new Font("Tahoma", 40F, System.Drawing.FontStyle.Bold, GraphicsUnit.Pixel, (byte)(1), true);
                label.Appearance.ForeColor = m_colorWolane;
                label.Appearance.Options.UseFont = true;
                label.Appearance.Options.UseForeColor = true;
                label.Appearance.Options.UseTextOptions = true;
                label.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                label.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
                label.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
                label.Dock = DockStyle.None;
                label.TabIndex = 0;
                label.Tag = p_lDSLID;
                label.Resize += new EventHandler(label_Resize);
                label.MouseClick += new MouseEventHandler(label_Click);
                m_dictWolane.Add(p_strWe, label);
                m_queueWolane.Enqueue(p_strWe);
            }


        }

        /// <summary>
        /// Panel-level variant for the waiting list. It removes the key's label, evicts the first
        /// panel control when the panel is at its row-times-column limit, grows rows and then
        /// columns with the count, re-adds the dictionary with the new label last, and lays out
        /// every label column-major in dictionary enumeration order.
        /// </summary>
        private void Retired_OperacjaNaOczekujacych(string p_strWe, bool p_bCzyUsunac, long p_lDSLID)
        {
            spL3_OpisOczekuja_Oczekujacy.Panel2.SuspendLayout();
            if (m_dictOczekujace.ContainsKey(p_strWe))
            {
                spL3_OpisOczekuja_Oczekujacy.Panel2.Controls.Remove(m_dictOczekujace[p_strWe]);
                m_dictOczekujace.Remove(p_strWe);
            }

            // Count before adding, one less on removal, never below 0.
            int iOldCount = Math.Max(0, spL3_OpisOczekuja_Oczekujacy.Panel2.Controls.Count - (p_bCzyUsunac ? 1 : 0));

            if (iOldCount >= m_iMaxIloscWierszyWOczekujacych * m_iMaxIloscKolumnWOczekujacych)
            {
                if (m_dictOczekujace.ContainsKey(spL3_OpisOczekuja_Oczekujacy.Panel2.Controls[0].Text))
                {
                    m_dictOczekujace.Remove(spL3_OpisOczekuja_Oczekujacy.Panel2.Controls[0].Text);
                }

                spL3_OpisOczekuja_Oczekujacy.Panel2.Controls.Remove(spL3_OpisOczekuja_Oczekujacy.Panel2.Controls[0]);
            }

            // Rows grow first, then columns. With 5 existing labels and limits 4 and 2: rows =
            // min(6, 4) = 4 and columns = min(5 / 4 + 1, 2) = 2.
            int iIloscWierszyOczekujacych = Math.Min(iOldCount + 1, m_iMaxIloscWierszyWOczekujacych);

            int iWysokoscOczekujacych = spL3_OpisOczekuja_Oczekujacy.Panel2.Height / iIloscWierszyOczekujacych;

            int iIloscKolumnOczekujacych = Math.Min(iOldCount / m_iMaxIloscWierszyWOczekujacych + 1, m_iMaxIloscKolumnWOczekujacych);

            int iSzerokoscOczekujacych = spL3_OpisOczekuja_Oczekujacy.Panel2.Width / iIloscKolumnOczekujacych;

            int iMaxHeightLostatniWolany = lOstatniWolany.Height * m_iProcentWielkosciOstatniego / 100;

            if (iWysokoscOczekujacych > iMaxHeightLostatniWolany)
            {
                iWysokoscOczekujacych = iMaxHeightLostatniWolany;
            }

            // Copy, add, clear and copy back, so the new label ends up in the dictionary after the
            // existing ones.
            Dictionary<string, LLabel> dictOld = new Dictionary<string, LLabel>();

            foreach (KeyValuePair<string, LLabel> kvPair in m_dictOczekujace)
            {
                dictOld.Add(kvPair.Key, kvPair.Value);
            }

            if (!p_bCzyUsunac)
            {
                LLabel label = new LLabel();
                label.Text = p_strWe;

                label.Appearance.Font = new Font("Tahoma", 40F, System.Drawing.FontStyle.Bold, GraphicsUnit.Pixel, (byte)(1), true);
                label.Appearance.ForeColor = m_colorOczekujace;
                label.Appearance.Options.UseFont = true;
                label.Appearance.Options.UseForeColor = true;
                label.Appearance.Options.UseTextOptions = true;
                label.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                label.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
                label.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
                label.Dock = DockStyle.None;
                label.TabIndex = 0;
                label.Tag = p_lDSLID;
                label.Resize += new EventHandler(label_Resize);
                label.MouseClick += new MouseEventHandler(label_Click);

                spL3_OpisOczekuja_Oczekujacy.Panel2.Controls.Add(label);

                dictOld.Add(p_strWe, label);
            }

            m_dictOczekujace.Clear();

            foreach (KeyValuePair<string, LLabel> kvPair in dictOld)
            {
                m_dictOczekujace.Add(kvPair.Key, kvPair.Value);
            }

            int iIloscRekordow = 0;
            int iGora = 0;
            int iLewo = 0;

            foreach (KeyValuePair<string, LLabel> kvPair in m_dictOczekujace)
            {
                iIloscRekordow += 1;

                kvPair.Value.Height = iWysokoscOczekujacych;
                kvPair.Value.Width = iSzerokoscOczekujacych;
                kvPair.Value.Top = iGora;
                kvPair.Value.Left = iLewo;

                if (iIloscKolumnOczekujacych > 1 && iIloscRekordow % iIloscWierszyOczekujacych == 0)
                {
                    iGora = 0;
                    iLewo += iSzerokoscOczekujacych;
                }
                else
                {
                    iGora += iWysokoscOczekujacych;
                }
            }

            spL3_OpisOczekuja_Oczekujacy.Panel2.ResumeLayout();

        }

        /// <summary>
        /// Same panel-level variant for the called list, using the called limits and colour.
        /// </summary>
        private void Retired_OperacjeNaWolanych(string p_strWe, bool p_bCzyUsunac, long p_lDSLID)
        {
            spL2_OstatniWolany_PoprzedniWolani.Panel2.SuspendLayout();
            if (m_dictWolane.ContainsKey(p_strWe))
            {
                spL2_OstatniWolany_PoprzedniWolani.Panel2.Controls.Remove(m_dictWolane[p_strWe]);
                m_dictWolane.Remove(p_strWe);
            }

            int iOldCount = Math.Max(0, spL2_OstatniWolany_PoprzedniWolani.Panel2.Controls.Count - (p_bCzyUsunac ? 1 : 0));

            if (iOldCount >= m_iMaxIloscWierszyWolanych * m_iMaxIloscKolumnWolanych)
            {
                if (m_dictWolane.ContainsKey(spL2_OstatniWolany_PoprzedniWolani.Panel2.Controls[0].Text))
                {
                    m_dictWolane.Remove(spL2_OstatniWolany_PoprzedniWolani.Panel2.Controls[0].Text);
                }

                spL2_OstatniWolany_PoprzedniWolani.Panel2.Controls.Remove(spL2_OstatniWolany_PoprzedniWolani.Panel2.Controls[0]);
            }

            int iIloscWierszyWolanych = Math.Min(iOldCount + 1, m_iMaxIloscWierszyWolanych);

            int iWysokoscWolanych = spL2_OstatniWolany_PoprzedniWolani.Panel2.Height / iIloscWierszyWolanych;

            int iIloscKolumnWolanych = Math.Min(iOldCount / m_iMaxIloscWierszyWolanych + 1, m_iMaxIloscKolumnWolanych);

            int iSzerokoscWolanych = spL2_OstatniWolany_PoprzedniWolani.Panel2.Width / iIloscKolumnWolanych;


            int iMaxHeightLostatniWolany = lOstatniWolany.Height * m_iProcentWielkosciOstatniego / 100;

            if (iWysokoscWolanych > iMaxHeightLostatniWolany)
            {
                iWysokoscWolanych = iMaxHeightLostatniWolany;
            }

            Dictionary<string, LLabel> dictOld = new Dictionary<string, LLabel>();

            foreach (KeyValuePair<string, LLabel> kvPair in m_dictWolane)
            {
                dictOld.Add(kvPair.Key, kvPair.Value);
            }

            if (!p_bCzyUsunac)
            {
                LLabel label = new LLabel();
                label.Text = p_strWe;

                label.Appearance.Font = new Font("Tahoma", 40F, System.Drawing.FontStyle.Bold, GraphicsUnit.Pixel, (byte)(1), true);
                label.Appearance.ForeColor = m_colorWolane;
                label.Appearance.Options.UseFont = true;
                label.Appearance.Options.UseForeColor = true;
                label.Appearance.Options.UseTextOptions = true;
                label.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                label.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
                label.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
                label.Dock = DockStyle.None;
                label.TabIndex = 0;
                label.Tag = p_lDSLID;
                label.Resize += new EventHandler(label_Resize);
                label.MouseClick += new MouseEventHandler(label_Click);

                spL2_OstatniWolany_PoprzedniWolani.Panel2.Controls.Add(label);

                dictOld.Add(p_strWe, label);
            }

            m_dictWolane.Clear();

            foreach (KeyValuePair<string, LLabel> kvPair in dictOld)
            {
                m_dictWolane.Add(kvPair.Key, kvPair.Value);
            }

            int iIloscRekordow = 0;
            int iGora = 0;
            int iLewo = 0;

            foreach (KeyValuePair<string, LLabel> kvPair in m_dictWolane)
            {
                iIloscRekordow += 1;

                kvPair.Value.Height = iWysokoscWolanych;
                kvPair.Value.Width = iSzerokoscWolanych;
                kvPair.Value.Top = iGora;
                kvPair.Value.Left = iLewo;

                if (iIloscKolumnWolanych > 1 && iIloscRekordow % iIloscWierszyWolanych == 0)
                {
                    iGora = 0;
                    iLewo += iSzerokoscWolanych;
                }
                else
                {
                    iGora += iWysokoscWolanych;
                }
            }
            spL2_OstatniWolany_PoprzedniWolani.Panel2.ResumeLayout();
        }

        /// <summary>
        /// Panel-level variant for a new enlarged number. Any small label with that text leaves the
        /// panel and the dictionary, the previous enlarged number is added to the called list
        /// through WpiszWolany, and the enlarged label takes the new text and DSL_ID.
        /// </summary>
        private void Retired_WpiszOstatni(string p_strWe, long p_lDSLID)
        {
            spL2_OstatniWolany_PoprzedniWolani.SuspendLayout();

            string strPoprzedniWolany = lOstatniWolany.Text;

            if (strPoprzedniWolany != p_strWe)
            {
                foreach (Control cntrk in spL2_OstatniWolany_PoprzedniWolani.Panel2.Controls)
                {
                    if (cntrk.Text == p_strWe)
                    {
                        if (m_dictWolane.ContainsKey(cntrk.Text))
                        {
                            m_dictWolane.Remove(cntrk.Text);
                        }

                        spL2_OstatniWolany_PoprzedniWolani.Panel2.Controls.Remove(cntrk);
                    }
                }

                if (strPoprzedniWolany.Length > 0)
                {
                    WpiszWolany(strPoprzedniWolany, WalkaZNullami.Long2Long(lOstatniWolany.Tag));
                    m_queueWolane.Enqueue(strPoprzedniWolany);
                }

                lOstatniWolany.Text = p_strWe;
                lOstatniWolany.Tag = p_lDSLID;
            }

            spL2_OstatniWolany_PoprzedniWolani.ResumeLayout();
        }

        /// <summary>
        /// A left click on a label offers new states for the whole bill, applies the chosen one to
        /// the database and reloads. Ticks are paused throughout so that the labels are not rebuilt
        /// while the dialog is open.
        /// </summary>
        private void label_Click(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            m_bWstrzymujTickanie = true;

            // Waits for a running load to finish, sleeping 100 ms per check; with the counter
            // starting at 30 it gives up after 32 checks, about 3.2 seconds.
            int iTimeOut = 30;
            while (m_bTrwaLadowanieDanych)
            {
                System.Threading.Thread.Sleep(100);
                if (iTimeOut-- < 0)
                {
                    break;
                }
            }


            LLabel currLabel = (LLabel)sender;
            string currValue = currLabel.Text;

            // The list is told apart by the label's grandparent. Grid labels sit in a panel of a
            // split container, so Parent.Parent is that container; the enlarged label sits in
            // spL3_OpisOdbierz_OstatnioWolany.
            if (currLabel.Parent.Parent.Name == "spL3_OpisOczekuja_Oczekujacy")
            {
                long lDSLID = 0;
                long lDSRID = 0;
                
                // The Tag gives the DSL_ID, and the cached line row gives DSL_DSRID, the bill that
                // the chosen state applies to.
                if (currLabel.Tag != null && long.TryParse(currLabel.Tag.ToString(), out lDSLID))
                {
                    DataRow[] drDSLLista = m_dsDSL.Tables[0].Select("DSL_ID=" + lDSLID.ToString());
                    if (drDSLLista.Length > 0 && long.TryParse(drDSLLista[0]["DSL_DSRID"].ToString(), out lDSRID))
                        {
                            int iWybrana = 0;
                            
                            // With the details button hidden, the dialog has three buttons, so
                            // answer 3 means cancel. It is mapped to 4 so it falls into the cancel
                            // branch instead of the details branch.
                            if (Semafory._WartoscSemafora("KDS.UkryjPrzyciskSzczegolow") == "1")
                            {
                                FrmPOSDialog frmDlg = new FrmPOSDialog("---> " + currValue + " <---\r\n\r\n" + Napisy.Napis("Zmiana stanu zamówienia wszystkich pozycji")
                                , Napisy.Napis("Ustaw: WOŁAĆ KLIENTA")
                                , Napisy.Napis("Ustaw: WYDANO KLIENTOWI")
                                , Napisy.Napis("Anuluj")
                                , FrmPOSDialog.MessageIcon.Question);

                                frmDlg.ShowDialog();
                                iWybrana = frmDlg.m_Odpowiedz;

                                if (iWybrana == 3)
                                {
                                    iWybrana = 4;
                                }
                            }
                            else
                            {
                                FrmPOSDialog frmDlg = new FrmPOSDialog("---> " + currValue + " <---\r\n\r\n" + Napisy.Napis("Zmiana stanu zamówienia wszystkich pozycji")
                                , Napisy.Napis("Ustaw: WOŁAĆ KLIENTA")
                                , Napisy.Napis("Ustaw: WYDANO KLIENTOWI")
                                , Napisy.Napis("Pokaż szczegóły zamówienia")
                                , Napisy.Napis("Anuluj")
                                , FrmPOSDialog.MessageIcon.Question);

                                frmDlg.ShowDialog();
                                iWybrana = frmDlg.m_Odpowiedz;
                                frmDlg.Dispose();
                            }

                            // Waiting list: button 1 sets Wydany, 2 sets Podany and 3 shows the
                            // bill, each followed by a forced reload. Any other answer resumes
                            // ticking and returns.
                            if (iWybrana == 1)
                            {
                                UstawWszystkimLinijkomStanZamowienia(lDSRID, EnumStanZamowieniaLinijekSprzedazy.Wydany);
                                ZaladujDane(true, true);
                            }
                            else if (iWybrana == 2)
                            {
                                UstawWszystkimLinijkomStanZamowienia(lDSRID, EnumStanZamowieniaLinijekSprzedazy.Podany);
                                ZaladujDane(true, true);
                            }
                            else if (iWybrana == 3)
                            {
                                PokazRachunek(lDSRID, lDSLID);
                                ZaladujDane(true, true);
                            }
                            else
                            {
                                m_bWstrzymujTickanie = false;
                                return;
                            }
                        }
                }
                else
                {
                    // A Tag that does not parse as a number only moves the entry on screen, from
                    // waiting to called, without touching the database.
                    UsunOczekujacy(currValue, WalkaZNullami.Long2Long(currLabel.Tag));
                    WpiszWolany(currValue, WalkaZNullami.Long2Long(currLabel.Tag));
                }
            }
            else if (currLabel.Parent.Parent.Name == "spL2_OstatniWolany_PoprzedniWolani" || currLabel.Parent.Parent.Name == "spL3_OpisOdbierz_OstatnioWolany")
            {
                long lDSLID = 0;
                long lDSRID = 0;
                if (currLabel.Tag != null && long.TryParse(currLabel.Tag.ToString(), out lDSLID))
                {
                    DataRow[] drDSLLista = m_dsDSL.Tables[0].Select("DSL_ID=" + lDSLID.ToString());
                    if (drDSLLista.Length > 0 && long.TryParse(drDSLLista[0]["DSL_DSRID"].ToString(), out lDSRID))
                    {
                        int iWybrana = 0;
                        // The same three-button mapping of answer 3 to cancel applies for the
                        // called list.
                        if (Semafory._WartoscSemafora("KDS.UkryjPrzyciskSzczegolow") == "1")
                        {
                            FrmPOSDialog frmDlg = new FrmPOSDialog("---> " + currValue + " <---\r\n\r\n" + Napisy.Napis("Zmiana stanu zamówienia wszystkich pozycji")
                            , Napisy.Napis("Ustaw: OCZEKUJE NA ZAMÓWIENIE")
                            , Napisy.Napis("Ustaw: WYDANO KLIENTOWI")
                            , Napisy.Napis("Anuluj")
                            , FrmPOSDialog.MessageIcon.Question);

                            frmDlg.ShowDialog();
                            iWybrana = frmDlg.m_Odpowiedz;

                            if (iWybrana == 3)
                            {
                                iWybrana = 4;
                            }
                        }
                        else
                        {
                            FrmPOSDialog frmDlg = new FrmPOSDialog("---> " + currValue + " <---\r\n\r\n" + Napisy.Napis("Zmiana stanu zamówienia wszystkich pozycji")
                            , Napisy.Napis("Ustaw: OCZEKUJE NA ZAMÓWIENIE")
                            , Napisy.Napis("Ustaw: WYDANO KLIENTOWI")
                            , Napisy.Napis("Pokaż szczegóły zamówienia")
                            , Napisy.Napis("Anuluj")
                            , FrmPOSDialog.MessageIcon.Question);

                            frmDlg.ShowDialog();
                            iWybrana = frmDlg.m_Odpowiedz;
                            frmDlg.Dispose();
                        }

                        // Called list: button 1 sets ZatwierdzonyDoOdbioru, 2 sets Podany and 3
                        // shows the bill.
                        if (iWybrana == 1)
                        {
                            UstawWszystkimLinijkomStanZamowienia(lDSRID, EnumStanZamowieniaLinijekSprzedazy.ZatwierdzonyDoOdbioru);
                            ZaladujDane(true, true);
                        }
                        else if (iWybrana == 2)
                        {
                            UstawWszystkimLinijkomStanZamowienia(lDSRID, EnumStanZamowieniaLinijekSprzedazy.Podany);
                            ZaladujDane(true, true);
                        }
                        else if (iWybrana == 3)
                        {
                            PokazRachunek(lDSRID, lDSLID);
                            ZaladujDane(true, true);
                        }
                        else
                        {
                            m_bWstrzymujTickanie = false;
                            return;
                        }
                    }
                }
                else
                {
                    // With an unparsable Tag, the entry is only dropped from the called list on
                    // screen.
                    UsunWolany(currValue, WalkaZNullami.Long2Long(currLabel.Tag));
                }
            }
            m_bWstrzymujTickanie = false;
        }

        /// <summary>
        /// Writes one state to every qualifying line of a bill, with one database call per line,
        /// then may notify the customer.
        /// </summary>
        private void UstawWszystkimLinijkomStanZamowienia(long p_lDSRID, EnumStanZamowieniaLinijekSprzedazy p_stan)
        {
            m_bWstrzymujTickanie = true;
            string strTelefon = string.Empty;
            BindingSource bindinsource = new BindingSource();
            bindinsource.DataSource = m_dsDSL.Tables[0];
            // Qualifying lines are not linked to another line, have a non-zero quantity and a
            // state above 3 and at most 9. A CheckALL semaphore value of MY also requires
            // PSZ_Wybrany. A DSR id of 0 or less drops the bill condition, so every qualifying
            // cached line is changed.
            string strFilter = "DSL_DSLIDPowiazana is null and DSL_Ilosc <> 0 and DSL_DLSID > 3 and DSL_DLSID <= 9"
                + (Semafory._WartoscSemafora("KDS.Summoner.CheckALL") == "MY" ? " and PSZ_Wybrany " : string.Empty);
            if (p_lDSRID > 0)
            {
                strFilter += " and DSL_DSRID = " + p_lDSRID.ToString();
            }
            bindinsource.Filter = strFilter;

            // Rows come from the filtered BindingSource as DataRowView items, and the state is
            // passed as its byte value.
            for (int i = 0; i < bindinsource.Count; i++)
            {
                DataRow drRekord = ((DataRowView)bindinsource[i]).Row;
                byte byDLSID = WalkaZNullami.Byte2Byte(drRekord["DSL_DLSID"]);
                SqlKomendy.ZmienStanZamowienia(m_SqlPolaczenie, Convert.ToInt64(drRekord["DSL_ID"]), (byte)p_stan, 1);

                // For DoOdbioru, the names of articles whose line state was below 7 are gathered
                // into a text, one per line.
                if (p_stan == EnumStanZamowieniaLinijekSprzedazy.DoOdbioru)
                {
                    if (byDLSID < 7)
                    {
                      strTelefon = strTelefon + drRekord["ART_Nazwa"].ToString() + "\r\n";
                    }
                }
            }


            // For Podany, the bill's DSR_Telefon, when that column exists, is passed to
            // KDSHelper.PowiadamiajKlienta with the gathered text and the fixed header.
            if (p_stan == EnumStanZamowieniaLinijekSprzedazy.Podany)
            {
                DataRow[] drfilteredRows = m_dsDSR.Tables[0].Select("DSR_ID=" + p_lDSRID.ToString());
                if (drfilteredRows.Length > 0 && m_dsDSR.Tables[0].Columns.Contains("DSR_Telefon"))
                {
                    KDSHelper.PowiadamiajKlienta(WalkaZNullami.String2String(drfilteredRows[0]["DSR_Telefon"]), strTelefon, DaneStale._NaglowekPowiadamieniaKlientow);
                }
              
            }
            // Clears the pause even when called from label_Click, which clears it again
            // afterwards.
            m_bWstrzymujTickanie = false;
            
        }

        /// <summary>
        /// Shows the bill detail form modally with the bill and line ids, pausing ticks while it is
        /// open.
        /// </summary>
        private void PokazRachunek(long p_lDSRID, long p_lDSLID)
        {
            int iDLSIDMax = 0;
            // Semaphore limit passed to the form's Start; a missing or non-numeric value becomes
            // 0.
            if (!int.TryParse(Semafory._WartoscSemafora("KDS.Summoner.MaxDLSID4Bill"), out iDLSIDMax))
            {
                iDLSIDMax = 0;
            }

            m_bWstrzymujTickanie = true;
            FrmPOSKDSRachunek frmKDSShow = new FrmPOSKDSRachunek();
            frmKDSShow._DSRID = p_lDSRID;
            frmKDSShow._DSLID = p_lDSLID;

            // Old-query mode hands over the cached datasets. Otherwise the fn* functions are
            // queried here with the same arguments the old-query load uses, so the dialog gets
            // that data in both modes.
            if (m_bSemaforOldQuery)
            {
                frmKDSShow._Linijki = m_dsDSL;
                frmKDSShow._Naglowek = m_dsDSR;
            }
            else
            {
                DataSet ds = SqlKomendy.fnDSR_RachunkiDlaKDS(m_SqlPolaczenie
                        , 1
                        , KDSParametry._KDSSSGNr
                        , KDSParametry._KDSKolejnoscDSR
                        , 4
                        , 9);

                DataSet ds2 = SqlKomendy.fnDSL_LinijkiDlaKDS(m_SqlPolaczenie
                        , 1
                        , KDSParametry._KDSSSGNr
                        , KDSParametry._KDSPSZNazwa
                        , 4
                        , 9);

                frmKDSShow._Linijki = ds2;
                frmKDSShow._Naglowek = ds;
            }

            frmKDSShow.Start(iDLSIDMax);

            Screen[] screens = Screen.AllScreens;
            // Same screen placement as UstawEkran: normal state, manual position at the chosen
            // screen's origin, then maximized there.
            if (m_iEkran > 0 && m_iEkran <= screens.Length)
            {
                frmKDSShow.WindowState = FormWindowState.Normal;
                Screen ekran = screens[m_iEkran - 1];
                frmKDSShow.Left = ekran.Bounds.Width;
                frmKDSShow.Top = ekran.Bounds.Height;
                frmKDSShow.StartPosition = FormStartPosition.Manual;
                frmKDSShow.Location = ekran.Bounds.Location;
                Point p = new Point(ekran.Bounds.Location.X, ekran.Bounds.Location.Y);
                frmKDSShow.Location = p;
                frmKDSShow.WindowState = FormWindowState.Maximized;
            }

            frmKDSShow.ShowDialog();
            // In old-query mode the handed-over datasets are disposed here, and the caller then
            // reloads with a fresh query.
            if (m_bSemaforOldQuery)
            {
                frmKDSShow._Linijki.Dispose();
                frmKDSShow._Naglowek.Dispose();
                frmKDSShow.Dispose();
            }
            m_bWstrzymujTickanie = false;
        }

        /// <summary>
        /// Finds the largest size, from p_iMaxFontSize down to p_iMinFontSize, whose measured text
        /// fits strictly inside the container; if none fits, the minimum size is returned. Trial
        /// fonts that fail are disposed. The sizes are in points, which that Font constructor uses.
        /// </summary>
        private Font DostosowanyFont(Graphics p_Graphics, string p_strWe, Font p_fontObecny, int p_iContainerWidth, int p_iContainerHeight, int p_iMaxFontSize, int p_iMinFontSize)
        {
            p_iContainerWidth = (int)(p_iContainerWidth * (float)((100 + m_iProcentPowiekszenia) / 100));
            p_iContainerHeight = (int)(p_iContainerHeight * (float)((100 + m_iProcentPowiekszenia) / 100));
            Font fontTestowy = null;
            for (int iRozmiar = p_iMaxFontSize; iRozmiar >= p_iMinFontSize; iRozmiar--)
            {
                fontTestowy = new Font(p_fontObecny.Name, iRozmiar, p_fontObecny.Style);
                SizeF sizeStringu = p_Graphics.MeasureString(p_strWe, fontTestowy);
                int iStringWidth = (int)sizeStringu.Width;
                int iStringHeight = (int)sizeStringu.Height;
                if (p_iContainerWidth > iStringWidth && p_iContainerHeight > iStringHeight)
                {
                    return fontTestowy;
                }
                fontTestowy.Dispose();
            }

            return new Font(p_fontObecny.Name, p_iMinFontSize, p_fontObecny.Style);
        }

        /// <summary>
        /// In design mode, splitter bars are painted light coral so they can be seen and dragged;
        /// otherwise they are filled with the background colour.
        /// </summary>
        private void Splitter_Paint(object sender, PaintEventArgs e)
        {
            SpSplitContainer splitContainer = sender as SpSplitContainer;

            if (splitContainer != null)
            {
                if (m_bDesignMode)
                {
                    e.Graphics.FillRectangle(Brushes.LightCoral, splitContainer.SplitterBounds);
                }
                else
                {
                    Brush brush = new SolidBrush(this.BackColor);
                    e.Graphics.FillRectangle(brush, splitContainer.SplitterBounds);
                }
            }
        }

        /// <summary>
        /// Refits the font whenever the label is resized, which happens to each grid label when
        /// WypelnijListy sets its cell size.
        /// </summary>
        void label_Resize(object sender, EventArgs e)
        {
            LLabel label = (LLabel)sender;
            using (Graphics g = label.CreateGraphics())
            {
                label.Font = DostosowanyFont(g, label.Text, label.Font, label.Width, label.Height, m_iMaxFontSize, m_iMinFontSize);
            }
        }

        /// <summary>
        /// Text changes also trigger a refit, so a longer enlarged number, or a caption with a
        /// count, is measured again.
        /// </summary>
        void label_TextChanged(object sender, EventArgs e)
        {
            LLabel label = (LLabel)sender;
            using (Graphics g = label.CreateGraphics())
            {
                label.Font = DostosowanyFont(g, label.Text, label.Font, label.Width, label.Height, m_iMaxFontSize, m_iMinFontSize);
            }
        }

        /// <summary>
        /// Design-mode colour change. The control the context menu was opened on decides which
        /// colour is set; the new colour is applied to existing labels and kept for new ones.
        /// </summary>
        private void backColorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                Color pomColor = colorDialog1.Color;

                ToolStripItem tsi = sender as ToolStripItem;

                if (tsi != null)
                {
                    ContextMenuStrip cms = tsi.Owner as ContextMenuStrip;
                    if (cms != null)
                    {
                        // Waiting caption or container set the waiting colour; called caption or
                        // container set the called colour; the enlarged label sets its own colour;
                        // the picture or right-hand container sets the background.
                        string strCtrlName = cms.SourceControl.Name;
                        switch (strCtrlName)
                        {
                            case "lOpisOczekuja":
                            case "spL3_OpisOczekuja_Oczekujacy":
                                m_colorOczekujace = pomColor;
                                lOpisOczekuja.ForeColor = pomColor;
                                foreach (KeyValuePair<string, LLabel> kvPair in m_dictOczekujace)
                                {
                                    kvPair.Value.ForeColor = pomColor;
                                }
                                break;
                            case "lOpisWolane":
                            case "spL2_OstatniWolany_PoprzedniWolani":
                                m_colorWolane = pomColor;
                                lOpisWolane.ForeColor = pomColor;
                                foreach (KeyValuePair<string, LLabel> kvPair in m_dictWolane)
                                {
                                    kvPair.Value.ForeColor = pomColor;
                                }
                                break;
                            case "lOstatniWolany":
                                m_colorOstatni = pomColor;
                                lOstatniWolany.ForeColor = pomColor;

                                break;
                            case "picReklama":
                            case "spL2_Reklama_Oczekujace":
                                m_colorBack = pomColor;
                                this.BackColor = pomColor;
                                break;
                        }
                    }
                }
            }
        }

        private void designONOFFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PPM();
        }

        /// <summary>
        /// Toggles design mode. Leaving it saves the layout. Picture mode is set to the opposite of
        /// design mode, and resetting the change time makes the next tick apply that.
        /// </summary>
        private void PPM()
        {
            m_bDesignMode = !m_bDesignMode;
            backColorToolStripMenuItem.Enabled = m_bDesignMode;
            this.swapToolStripMenuItem.Enabled = m_bDesignMode;
            btnZamknij.Visible = m_bDesignMode;
            btnWierszMinusO.Visible = m_bDesignMode;
            btnWierszPlusO.Visible = m_bDesignMode;
            btnKolumnaMinusO.Visible = m_bDesignMode;
            btnKolumnaPlusO.Visible = m_bDesignMode;
            btnWierszMinusW.Visible = m_bDesignMode;
            btnWierszPlusW.Visible = m_bDesignMode;
            btnKolumnaMinusW.Visible = m_bDesignMode;
            btnKolumnaPlusW.Visible = m_bDesignMode;
            OpiszPrzyciski();
            if (!m_bDesignMode)
            {
                ZapiszDesign();
            }
            m_bPictureMode = !m_bDesignMode;
            m_dtPoraZmianicObrazek = DateTime.Now;
            this.Refresh();
        }

        private void btnZamknij_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnKolumnaMinusW_Click(object sender, EventArgs e)
        {
            // Column and row limits change by one, clamped to 1 and 100; the new value takes
            // effect at the next rebuild.
            m_iMaxIloscKolumnWolanych = Math.Max(1, m_iMaxIloscKolumnWolanych - 1);
            OpiszPrzyciski();
        }

        private void btnWierszMinusW_Click(object sender, EventArgs e)
        {
            m_iMaxIloscWierszyWolanych = Math.Max(1, m_iMaxIloscWierszyWolanych - 1);
            OpiszPrzyciski();
        }

        private void btnKolumnaPlusW_Click(object sender, EventArgs e)
        {
            m_iMaxIloscKolumnWolanych = Math.Min(100, m_iMaxIloscKolumnWolanych + 1);
            OpiszPrzyciski();
        }

        private void btnWierszPlusW_Click(object sender, EventArgs e)
        {
            m_iMaxIloscWierszyWolanych = Math.Min(100, m_iMaxIloscWierszyWolanych + 1);
            OpiszPrzyciski();
        }

        private void btnKolumnaMinusO_Click(object sender, EventArgs e)
        {
            m_iMaxIloscKolumnWOczekujacych = Math.Max(1, m_iMaxIloscKolumnWOczekujacych - 1);
            this.OpiszPrzyciski();
        }

        private void btnWierszMinusO_Click(object sender, EventArgs e)
        {
            m_iMaxIloscWierszyWOczekujacych = Math.Max(1, m_iMaxIloscWierszyWOczekujacych - 1);
            OpiszPrzyciski();
        }

        private void btnKolumnaPlusO_Click(object sender, EventArgs e)
        {
            m_iMaxIloscKolumnWOczekujacych = Math.Min(100, m_iMaxIloscKolumnWOczekujacych + 1);
            OpiszPrzyciski();
        }

        private void btnWierszPlusO_Click(object sender, EventArgs e)
        {
            m_iMaxIloscWierszyWOczekujacych = Math.Min(100, m_iMaxIloscWierszyWOczekujacych + 1);
            OpiszPrzyciski();
        }

        /// <summary>
        /// Button captions show the current value, for example 4R- and 4R+ for four rows.
        /// </summary>
        private void OpiszPrzyciski()
        {
            btnKolumnaMinusO.Text = m_iMaxIloscKolumnWOczekujacych.ToString() + @"C-";
            btnKolumnaPlusO.Text = m_iMaxIloscKolumnWOczekujacych.ToString() + @"C+";
            btnWierszMinusO.Text = m_iMaxIloscWierszyWOczekujacych.ToString() + @"R-";
            btnWierszPlusO.Text = m_iMaxIloscWierszyWOczekujacych.ToString() + @"R+";
            btnKolumnaMinusW.Text = m_iMaxIloscKolumnWolanych.ToString() + @"C-";
            btnKolumnaPlusW.Text = m_iMaxIloscKolumnWolanych.ToString() + @"C+";
            btnWierszMinusW.Text = m_iMaxIloscWierszyWolanych.ToString() + @"R-";
            btnWierszPlusW.Text = m_iMaxIloscWierszyWolanych.ToString() + @"R+";
        }

        private bool ZapiszDesign()
        {
            System.Diagnostics.Debug.Print("Zapis Designu");
            DataSet ds = new DataSet();

            ds.Tables.Add("I");
            ds.Tables["I"].Columns.Add("N", System.Type.GetType("System.String"));
            ds.Tables["I"].Columns.Add("V", System.Type.GetType("System.Int32"));

            ds.Tables.Add("S");
            ds.Tables["S"].Columns.Add("N", System.Type.GetType("System.String"));
            ds.Tables["S"].Columns.Add("V", System.Type.GetType("System.Int32"));

            ds.Tables.Add("G");
            ds.Tables["G"].Columns.Add("N", System.Type.GetType("System.String"));
            ds.Tables["G"].Columns.Add("V", System.Type.GetType("System.Int32"));

            ds.Tables.Add("P");
            ds.Tables["P"].Columns.Add("N", System.Type.GetType("System.String"));
            ds.Tables["P"].Columns.Add("V", System.Type.GetType("System.Int32"));

            ds.Tables.Add("C");
            ds.Tables["C"].Columns.Add("N", System.Type.GetType("System.String"));
            ds.Tables["C"].Columns.Add("V", System.Type.GetType("System.Int32"));

            ds.Tables.Add("T");
            ds.Tables["T"].Columns.Add("N", System.Type.GetType("System.String"));
            ds.Tables["T"].Columns.Add("V", System.Type.GetType("System.String"));

            ds = ZapiszInit(ds);

            ds = ZapiszSplittery(this, ds);

            ds = ZapiszGridy(ds);

            ds = ZapiszParametry(ds);

            ds = ZapiszKolory(ds);

            try
            {
                ds.WriteXml(Path.Combine(Katalogi.Startup, "KDSSummoner.xml"));
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The swap flag is stored as 1 or 0.
        /// </summary>
        private DataSet ZapiszInit(DataSet p_ds)
        {
            DataRow dr = p_ds.Tables["I"].NewRow();
            dr["N"] = "Swapped";
            dr["V"] = m_bSwapped ? "1" : "0";
            p_ds.Tables["I"].Rows.Add(dr);
            return p_ds;
        }

        /// <summary>
        /// Walks the whole control tree depth first and stores each SpSplitContainer's splitter
        /// position under its Name. OdczytajSplittery accepts only a single matching row, so these
        /// names must stay unique.
        /// </summary>
        private DataSet ZapiszSplittery(Control p_control, DataSet p_ds)
        {
            foreach (Control childControl in p_control.Controls)
            {
                System.Diagnostics.Debug.Print("Splitter " + childControl.Name);
                if (childControl is SpSplitContainer)
                {
                    DataRow dr = p_ds.Tables["S"].NewRow();
                    dr["N"] = childControl.Name;
                    dr["V"] = ((SpSplitContainer)childControl).SplitterPosition;

                    p_ds.Tables["S"].Rows.Add(dr);
                }

                if (childControl.Controls != null)
                {
                    p_ds = ZapiszSplittery(childControl, p_ds);
                }
            }
            return p_ds;
        }

        private DataSet ZapiszGridy(DataSet p_ds)
        {
            DataRow dr = p_ds.Tables["G"].NewRow();
            dr["N"] = "MaxIloscWierszyWolanych";
            dr["V"] = m_iMaxIloscWierszyWolanych;
            p_ds.Tables["G"].Rows.Add(dr);

            dr = p_ds.Tables["G"].NewRow();
            dr["N"] = "MaxIloscKolumnWolanych";
            dr["V"] = m_iMaxIloscKolumnWolanych;
            p_ds.Tables["G"].Rows.Add(dr);

            dr = p_ds.Tables["G"].NewRow();
            dr["N"] = "MaxIloscWierszyWOczekujacych";
            dr["V"] = m_iMaxIloscWierszyWOczekujacych;
            p_ds.Tables["G"].Rows.Add(dr);

            dr = p_ds.Tables["G"].NewRow();
            dr["N"] = "MaxIloscKolumnWOczekujacych";
            dr["V"] = m_iMaxIloscKolumnWOczekujacych;
            p_ds.Tables["G"].Rows.Add(dr);

            return p_ds;
        }

        /// <summary>
        /// Numbers go to P, with booleans written as 1 or 0. The caption bases, not the label texts
        /// with counts, go to T.
        /// </summary>
        private DataSet ZapiszParametry(DataSet p_ds)
        {
            DataRow dr = p_ds.Tables["P"].NewRow();
            dr["N"] = "MinFontSize";
            dr["V"] = m_iMinFontSize;
            p_ds.Tables["P"].Rows.Add(dr);

            dr = p_ds.Tables["P"].NewRow();
            dr["N"] = "MaxFontSize";
            dr["V"] = m_iMaxFontSize;
            p_ds.Tables["P"].Rows.Add(dr);

            dr = p_ds.Tables["P"].NewRow();
            dr["N"] = "ProcentWielkosciOstatniego";
            dr["V"] = m_iProcentWielkosciOstatniego;
            p_ds.Tables["P"].Rows.Add(dr);

            dr = p_ds.Tables["P"].NewRow();
            dr["N"] = "IloscCyfr";
            dr["V"] = m_iIloscCyfr;
            p_ds.Tables["P"].Rows.Add(dr);

            dr = p_ds.Tables["P"].NewRow();
            dr["N"] = "ProcentPowiekszenia";
            dr["V"] = m_iProcentPowiekszenia;
            p_ds.Tables["P"].Rows.Add(dr);

            dr = p_ds.Tables["P"].NewRow();
            dr["N"] = "ZmieniajWolanego";
            dr["V"] = m_bZmieniajWolanego ? 1 : 0;
            p_ds.Tables["P"].Rows.Add(dr);

            dr = p_ds.Tables["P"].NewRow();
            dr["N"] = "PokazujTylkoTyleIleSieZmiesci";
            dr["V"] = m_bPokazujTylkoTyleIleSieZmiesci ? 1 : 0;
            p_ds.Tables["P"].Rows.Add(dr);

            dr = p_ds.Tables["P"].NewRow();
            dr["N"] = "Ekran";
            dr["V"] = m_iEkran;
            p_ds.Tables["P"].Rows.Add(dr);



            dr = p_ds.Tables["T"].NewRow();
            dr["N"] = "OpisW";
            dr["V"] = m_strOpisW;
            p_ds.Tables["T"].Rows.Add(dr);

            dr = p_ds.Tables["T"].NewRow();
            dr["N"] = "OpisO";
            dr["V"] = m_strOpisO;
            p_ds.Tables["T"].Rows.Add(dr);

            return p_ds;
        }
        
        /// <summary>
        /// Colours are stored as ARGB integers and restored with Color.FromArgb.
        /// </summary>
        private DataSet ZapiszKolory(DataSet p_ds)
        {
            DataRow dr = p_ds.Tables["C"].NewRow();
            dr["N"] = "Oczekujace";
            dr["V"] = m_colorOczekujace.ToArgb();
            p_ds.Tables["C"].Rows.Add(dr);

            dr = p_ds.Tables["C"].NewRow();
            dr["N"] = "Wolane";
            dr["V"] = m_colorWolane.ToArgb();
            p_ds.Tables["C"].Rows.Add(dr);

            dr = p_ds.Tables["C"].NewRow();
            dr["N"] = "Ostatni";
            dr["V"] = m_colorOstatni.ToArgb();
            p_ds.Tables["C"].Rows.Add(dr);

            dr = p_ds.Tables["C"].NewRow();
            dr["N"] = "Back";
            dr["V"] = m_colorBack.ToArgb();
            p_ds.Tables["C"].Rows.Add(dr);

            return p_ds;
        }

        /// <summary>
        /// Maximizes the board, then applies the saved layout if the file exists. Sections run in a
        /// fixed order: the swap comes first so saved splitter positions meet the arrangement they
        /// were taken in, and screen placement comes last, once the screen index is known. Any
        /// exception skips the remaining sections and returns false, keeping what was already
        /// applied.
        /// </summary>
        private bool OdczytajDesign()
        {
            System.Diagnostics.Debug.Print("Odczyt Designu");
            this.WindowState = FormWindowState.Maximized;
            if (File.Exists(Path.Combine(Katalogi.Startup, "KDSSummoner.xml")))
            {
                try
                {
                    DataSet dsXml = new DataSet();

                    dsXml.ReadXml(Path.Combine(Katalogi.Startup, "KDSSummoner.xml"));

                    OdczytajInit(dsXml);

                    OdczytajSplittery(this, dsXml);

                    OdczytajGridy(dsXml);

                    OdczytajParametry(dsXml);

                    OdczytajKolory(dsXml);

                    UstawEkran();
                    
                }
                catch (Exception)
                {
                    return false;
                }
            }

            return true;
        }

        private void OdczytajInit(DataSet p_ds)
        {
            foreach (DataRow dr in p_ds.Tables["I"].Rows)
            {
                if (dr["N"].ToString() == "Swapped")
                {
                    m_bSwapped = (WalkaZNullami.Int2Int(dr["V"]) > 0);
                }
            }

            // Swap toggles the panels, so it runs once here, starting from the designer
            // arrangement.
            if (m_bSwapped)
            {
                Swap();
            }
        }

        private void OdczytajSplittery(Control p_control, DataSet p_ds)
        {
            foreach (Control childControl in p_control.Controls)
            {
                if (childControl is SpSplitContainer)
                {
                    // A position is applied only when exactly one row matches; a missing or
                    // duplicated name leaves it unchanged.
                    DataRow[] dr = p_ds.Tables["S"].Select("N='" + childControl.Name + "'");
                    if (dr.Length == 1)
                    {
                        ((SpSplitContainer)childControl).SplitterPosition = WalkaZNullami.Int2Int(dr[0]["V"]);
                    }
                }

                if (childControl.Controls != null)
                {
                    OdczytajSplittery(childControl, p_ds);
                }
            }
        }

        /// <summary>
        /// Unknown names are ignored; each known name overwrites its grid limit.
        /// </summary>
        private void OdczytajGridy(DataSet p_ds)
        {
            foreach (DataRow dr in p_ds.Tables["G"].Rows)
            {
                switch (dr["N"].ToString())
                {
                    case "MaxIloscWierszyWolanych":
                        this.m_iMaxIloscWierszyWolanych = Convert.ToInt32(dr["V"]);
                        break;
                    case "MaxIloscKolumnWolanych":
                        this.m_iMaxIloscKolumnWolanych = Convert.ToInt32(dr["V"]);
                        break;
                    case "MaxIloscWierszyWOczekujacych":
                        this.m_iMaxIloscWierszyWOczekujacych = Convert.ToInt32(dr["V"]);
                        break;
                    case "MaxIloscKolumnWOczekujacych":
                        this.m_iMaxIloscKolumnWOczekujacych = Convert.ToInt32(dr["V"]);
                        break;
                }

            }
        }

        /// <summary>
        /// Booleans are read as true for values above 0; the other values are taken as they are.
        /// </summary>
        private void OdczytajParametry(DataSet p_ds)
        {
            foreach (DataRow dr in p_ds.Tables["P"].Rows)
            {
                switch (dr["N"].ToString())
                {
                    case "MinFontSize":
                        this.m_iMinFontSize = Convert.ToInt32(dr["V"]);
                        break;
                    case "MaxFontSize":
                        this.m_iMaxFontSize = Convert.ToInt32(dr["V"]);
                        break;
                    case "ProcentWielkosciOstatniego":
                        this.m_iProcentWielkosciOstatniego = Convert.ToInt32(dr["V"]);
                        break;
                    case "ProcentPowiekszenia":
                        this.m_iProcentPowiekszenia = Convert.ToInt32(dr["V"]);
                        break;
                    case "IloscCyfr":
                        this.m_iIloscCyfr = Convert.ToInt32(dr["V"]);
                        break;
                    case "ZmieniajWolanego":
                        this.m_bZmieniajWolanego = (WalkaZNullami.Int2Int(dr["V"]) > 0);
                        break;
                    case "PokazujTylkoTyleIleSieZmiesci":
                        this.m_bPokazujTylkoTyleIleSieZmiesci = (WalkaZNullami.Int2Int(dr["V"]) > 0);
                        break;

                    case "Ekran":
                        this.m_iEkran = Convert.ToInt32(dr["V"]);
                        break;

                }
            }

            // Each caption text sets both the visible label and the base used for counts.
            foreach (DataRow dr in p_ds.Tables["T"].Rows)
            {
                switch (dr["N"].ToString())
                {
                    case "OpisW":
                        this.lOpisWolane.Text = WalkaZNullami.String2String(dr["V"]);
                        this.m_strOpisW = WalkaZNullami.String2String(dr["V"]);
                        break;
                    case "OpisO":
                        this.lOpisOczekuja.Text = WalkaZNullami.String2String(dr["V"]);
                        this.m_strOpisO = WalkaZNullami.String2String(dr["V"]);
                        break;
                }
            }

        }

        private void OdczytajKolory(DataSet p_ds)
        {
            foreach (DataRow dr in p_ds.Tables["C"].Rows)
            {
                switch (dr["N"].ToString())
                {
                    case "Oczekujace":
                        this.m_colorOczekujace = Color.FromArgb(Convert.ToInt32(dr["V"]));
                        lOpisOczekuja.ForeColor = m_colorOczekujace;
                        break;
                    case "Wolane":
                        this.m_colorWolane = Color.FromArgb(Convert.ToInt32(dr["V"]));
                        lOpisWolane.ForeColor = m_colorWolane;
                        break;
                    case "Ostatni":
                        this.m_colorOstatni = Color.FromArgb(Convert.ToInt32(dr["V"]));
                        lOstatniWolany.ForeColor = m_colorOstatni;
                        break;
                    case "Back":
                        this.m_colorBack = Color.FromArgb(Convert.ToInt32(dr["V"]));
                        this.BackColor = m_colorBack;
                        break;
                }
            }
        }

        /// <summary>
        /// Moves the board to the configured screen. The window is set to normal so it can be
        /// placed, positioned manually at the screen's origin, then maximized on that screen.
        /// </summary>
        private void UstawEkran()
        {
            Screen[] screens = Screen.AllScreens;
            if (m_iEkran > 0 && m_iEkran <= screens.Length)
            {
                this.WindowState = FormWindowState.Normal;
                Screen ekran = screens[m_iEkran - 1];
                this.Left = ekran.Bounds.Width;
                this.Top = ekran.Bounds.Height;
                this.StartPosition = FormStartPosition.Manual;
                this.Location = ekran.Bounds.Location;
                Point p = new Point(ekran.Bounds.Location.X, ekran.Bounds.Location.Y);
                this.Location = p;
                this.WindowState = FormWindowState.Maximized;
            }
        }

        private void FrmPrzywolywacz_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Keyboard path to the same state change as a click. Characters build up a buffer,
        /// Backspace drops the last one, and Enter looks the buffer up as a key: typing 2, 3, 4 and
        /// Enter finds key 234.
        /// </summary>
        private void FrmPrzywolywacz_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                LLabel label = null;
                EnumStanZamowieniaLinijekSprzedazy stanzamowienia = EnumStanZamowieniaLinijekSprzedazy.Zakonczony;
                // Waiting entries get Wydany and called entries get Podany. The called list is
                // searched second, so a key present in both is treated as called.
                foreach (KeyValuePair<string, LLabel> lbl in m_dictOczekujace)
                {
                    if (lbl.Key == m_strKeyboardText)
                    {
                        if (lbl.Value != null)
                        {
                            label = lbl.Value;
                            stanzamowienia = EnumStanZamowieniaLinijekSprzedazy.Wydany;
                            break;
                        }
                    }
                }

                foreach (KeyValuePair<string, LLabel> lbl in m_dictWolane)
                {
                    if (lbl.Key == m_strKeyboardText)
                    {
                        if (lbl.Value != null)
                        {
                            label = lbl.Value;
                            stanzamowienia = EnumStanZamowieniaLinijekSprzedazy.Podany;
                            break;
                        }
                    }
                }
                // The buffer is cleared on every Enter, whether or not it matched.
                m_strKeyboardText = string.Empty;

                long lDSLID = 0;
                long lDSRID = 0;
                // Same lookup as label_Click: Tag to DSL_ID, cached line to DSR_ID, then the state
                // change and a forced reload.
                if (label != null && label.Tag != null && long.TryParse(label.Tag.ToString(), out lDSLID))
                {
                    DataRow[] drDSLLista = m_dsDSL.Tables[0].Select("DSL_ID=" + lDSLID.ToString());
                    if (drDSLLista.Length > 0 && long.TryParse(drDSLLista[0]["DSL_DSRID"].ToString(), out lDSRID))
                    {
                        UstawWszystkimLinijkomStanZamowienia(lDSRID, stanzamowienia);
                        ZaladujDane(true, true);
                    }
                }


            }
            else if (e.KeyChar == 8)
            {
                // Character 8 is Backspace; an empty buffer stays empty.
                m_strKeyboardText = m_strKeyboardText.Substring(0, m_strKeyboardText.Length > 0 ? m_strKeyboardText.Length - 1 : 0);
            }
            else
                m_strKeyboardText += e.KeyChar.ToString();
        }

        private void FrmPrzywolywacz_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Swaps the panels and flips the flag that ZapiszInit saves.
        /// </summary>
        private void swapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Swap();
            m_bSwapped = !m_bSwapped;
        }

        /// <summary>
        /// Swaps both outer containers, exchanging the called side with the side that holds the
        /// picture and the waiting list.
        /// </summary>
        private void Swap()
        {
            spL1_Zrealizowane_Oczekujace.SwapPanels();
            spL2_Reklama_Oczekujace.SwapPanels();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPrzywolywacz));
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.backColorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.designONOFFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.swapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.spL1_Zrealizowane_Oczekujace = new Aplikacja.SpSplitContainer();
            this.spL2_OstatniWolany_PoprzedniWolani = new Aplikacja.SpSplitContainer();
            this.spL3_OpisOdbierz_OstatnioWolany = new Aplikacja.SpSplitContainer();
            this.btnWierszMinusW = new Aplikacja.BtnButton();
            this.btnWierszPlusW = new Aplikacja.BtnButton();
            this.btnKolumnaMinusW = new Aplikacja.BtnButton();
            this.btnKolumnaPlusW = new Aplikacja.BtnButton();
            this.lOpisWolane = new Kontrolki.LLabel();
            this.lOstatniWolany = new Kontrolki.LLabel();
            this.spL2_Reklama_Oczekujace = new Aplikacja.SpSplitContainer();
            this.picReklama = new System.Windows.Forms.PictureBox();
            this.spL3_OpisOczekuja_Oczekujacy = new Aplikacja.SpSplitContainer();
            this.btnWierszMinusO = new Aplikacja.BtnButton();
            this.btnZamknij = new Aplikacja.BtnButton();
            this.btnWierszPlusO = new Aplikacja.BtnButton();
            this.btnKolumnaMinusO = new Aplikacja.BtnButton();
            this.btnKolumnaPlusO = new Aplikacja.BtnButton();
            this.lOpisOczekuja = new Kontrolki.LLabel();
            this.tTimer1 = new Aplikacja.TTimer(this.components);
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spL1_Zrealizowane_Oczekujace)).BeginInit();
            this.spL1_Zrealizowane_Oczekujace.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spL2_OstatniWolany_PoprzedniWolani)).BeginInit();
            this.spL2_OstatniWolany_PoprzedniWolani.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spL3_OpisOdbierz_OstatnioWolany)).BeginInit();
            this.spL3_OpisOdbierz_OstatnioWolany.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spL2_Reklama_Oczekujace)).BeginInit();
            this.spL2_Reklama_Oczekujace.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picReklama)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spL3_OpisOczekuja_Oczekujacy)).BeginInit();
            this.spL3_OpisOczekuja_Oczekujacy.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.backColorToolStripMenuItem,
            this.designONOFFToolStripMenuItem,
            this.swapToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(158, 92);
            // 
            // backColorToolStripMenuItem
            // 
            this.backColorToolStripMenuItem.Name = "backColorToolStripMenuItem";
            this.backColorToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.backColorToolStripMenuItem.Text = "Color...";
            this.backColorToolStripMenuItem.Click += new System.EventHandler(this.backColorToolStripMenuItem_Click);
            // 
            // designONOFFToolStripMenuItem
            // 
            this.designONOFFToolStripMenuItem.Name = "designONOFFToolStripMenuItem";
            this.designONOFFToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.designONOFFToolStripMenuItem.Text = "Design ON/OFF";
            this.designONOFFToolStripMenuItem.Click += new System.EventHandler(this.designONOFFToolStripMenuItem_Click);
            // 
            // swapToolStripMenuItem
            // 
            this.swapToolStripMenuItem.Name = "swapToolStripMenuItem";
            this.swapToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.swapToolStripMenuItem.Text = "Swap";
            this.swapToolStripMenuItem.Click += new System.EventHandler(this.swapToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // spL1_Zrealizowane_Oczekujace
            // 
            this.spL1_Zrealizowane_Oczekujace.ContextMenuStrip = this.contextMenuStrip1;
            this.spL1_Zrealizowane_Oczekujace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spL1_Zrealizowane_Oczekujace.Location = new System.Drawing.Point(0, 0);
            this.spL1_Zrealizowane_Oczekujace.Name = "spL1_Zrealizowane_Oczekujace";
            this.spL1_Zrealizowane_Oczekujace.Panel1.Controls.Add(this.spL2_OstatniWolany_PoprzedniWolani);
            this.spL1_Zrealizowane_Oczekujace.Panel1.Text = "Panel1";
            this.spL1_Zrealizowane_Oczekujace.Panel2.Controls.Add(this.spL2_Reklama_Oczekujace);
            this.spL1_Zrealizowane_Oczekujace.Panel2.Text = "Panel2";
            this.spL1_Zrealizowane_Oczekujace.Size = new System.Drawing.Size(800, 600);
            this.spL1_Zrealizowane_Oczekujace.SplitterPosition = 165;
            this.spL1_Zrealizowane_Oczekujace.TabIndex = 0;
            this.spL1_Zrealizowane_Oczekujace.Text = "spL1_Zrealizowane_Oczekujace";
            this.spL1_Zrealizowane_Oczekujace.Paint += new System.Windows.Forms.PaintEventHandler(this.Splitter_Paint);
            this.spL1_Zrealizowane_Oczekujace.MouseClick += new System.Windows.Forms.MouseEventHandler(this.FrmPrzywolywacz_MouseClick);
            // 
            // spL2_OstatniWolany_PoprzedniWolani
            // 
            this.spL2_OstatniWolany_PoprzedniWolani.ContextMenuStrip = this.contextMenuStrip1;
            this.spL2_OstatniWolany_PoprzedniWolani.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spL2_OstatniWolany_PoprzedniWolani.Horizontal = false;
            this.spL2_OstatniWolany_PoprzedniWolani.Location = new System.Drawing.Point(0, 0);
            this.spL2_OstatniWolany_PoprzedniWolani.Name = "spL2_OstatniWolany_PoprzedniWolani";
            this.spL2_OstatniWolany_PoprzedniWolani.Panel1.Controls.Add(this.spL3_OpisOdbierz_OstatnioWolany);
            this.spL2_OstatniWolany_PoprzedniWolani.Panel1.Text = "Panel1";
            this.spL2_OstatniWolany_PoprzedniWolani.Panel2.Text = "Panel2";
            this.spL2_OstatniWolany_PoprzedniWolani.Panel2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.FrmPrzywolywacz_MouseClick);
            this.spL2_OstatniWolany_PoprzedniWolani.Size = new System.Drawing.Size(165, 600);
            this.spL2_OstatniWolany_PoprzedniWolani.SplitterPosition = 211;
            this.spL2_OstatniWolany_PoprzedniWolani.TabIndex = 0;
            this.spL2_OstatniWolany_PoprzedniWolani.Text = "spL2_OstatniWolany_PoprzedniWolani";
            this.spL2_OstatniWolany_PoprzedniWolani.Paint += new System.Windows.Forms.PaintEventHandler(this.Splitter_Paint);
            this.spL2_OstatniWolany_PoprzedniWolani.MouseClick += new System.Windows.Forms.MouseEventHandler(this.FrmPrzywolywacz_MouseClick);
            // 
            // spL3_OpisOdbierz_OstatnioWolany
            // 
            this.spL3_OpisOdbierz_OstatnioWolany.ContextMenuStrip = this.contextMenuStrip1;
            this.spL3_OpisOdbierz_OstatnioWolany.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spL3_OpisOdbierz_OstatnioWolany.Horizontal = false;
            this.spL3_OpisOdbierz_OstatnioWolany.Location = new System.Drawing.Point(0, 0);
            this.spL3_OpisOdbierz_OstatnioWolany.Name = "spL3_OpisOdbierz_OstatnioWolany";
            this.spL3_OpisOdbierz_OstatnioWolany.Panel1.Controls.Add(this.btnWierszMinusW);
            this.spL3_OpisOdbierz_OstatnioWolany.Panel1.Controls.Add(this.btnWierszPlusW);
            this.spL3_OpisOdbierz_OstatnioWolany.Panel1.Controls.Add(this.btnKolumnaMinusW);
            this.spL3_OpisOdbierz_OstatnioWolany.Panel1.Controls.Add(this.btnKolumnaPlusW);
            this.spL3_OpisOdbierz_OstatnioWolany.Panel1.Controls.Add(this.lOpisWolane);
            this.spL3_OpisOdbierz_OstatnioWolany.Panel1.Text = "Panel1";
            this.spL3_OpisOdbierz_OstatnioWolany.Panel2.Controls.Add(this.lOstatniWolany);
            this.spL3_OpisOdbierz_OstatnioWolany.Panel2.Text = "Panel2";
            this.spL3_OpisOdbierz_OstatnioWolany.Size = new System.Drawing.Size(165, 211);
            this.spL3_OpisOdbierz_OstatnioWolany.SplitterPosition = 43;
            this.spL3_OpisOdbierz_OstatnioWolany.TabIndex = 1;
            this.spL3_OpisOdbierz_OstatnioWolany.Text = "spL3_OpisOdbierz_OstatnioWolany";
            this.spL3_OpisOdbierz_OstatnioWolany.Paint += new System.Windows.Forms.PaintEventHandler(this.Splitter_Paint);
            this.spL3_OpisOdbierz_OstatnioWolany.MouseClick += new System.Windows.Forms.MouseEventHandler(this.FrmPrzywolywacz_MouseClick);
            // 
            // btnWierszMinusW
            // 
            this.btnWierszMinusW.AllowFocus = false;
            this.btnWierszMinusW.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.btnWierszMinusW.Location = new System.Drawing.Point(62, 0);
            this.btnWierszMinusW.Name = "btnWierszMinusW";
            this.btnWierszMinusW.Size = new System.Drawing.Size(30, 23);
            this.btnWierszMinusW.TabIndex = 10;
            this.btnWierszMinusW.Text = "R-";
            this.btnWierszMinusW.Visible = false;
            this.btnWierszMinusW.Click += new System.EventHandler(this.btnWierszMinusW_Click);
            // 
            // btnWierszPlusW
            // 
            this.btnWierszPlusW.AllowFocus = false;
            this.btnWierszPlusW.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.btnWierszPlusW.Location = new System.Drawing.Point(93, 0);
            this.btnWierszPlusW.Name = "btnWierszPlusW";
            this.btnWierszPlusW.Size = new System.Drawing.Size(30, 23);
            this.btnWierszPlusW.TabIndex = 9;
            this.btnWierszPlusW.Text = "R+";
            this.btnWierszPlusW.Visible = false;
            this.btnWierszPlusW.Click += new System.EventHandler(this.btnWierszPlusW_Click);
            // 
            // btnKolumnaMinusW
            // 
            this.btnKolumnaMinusW.AllowFocus = false;
            this.btnKolumnaMinusW.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.btnKolumnaMinusW.Location = new System.Drawing.Point(0, 0);
            this.btnKolumnaMinusW.Name = "btnKolumnaMinusW";
            this.btnKolumnaMinusW.Size = new System.Drawing.Size(30, 23);
            this.btnKolumnaMinusW.TabIndex = 8;
            this.btnKolumnaMinusW.Text = "C-";
            this.btnKolumnaMinusW.Visible = false;
            this.btnKolumnaMinusW.Click += new System.EventHandler(this.btnKolumnaMinusW_Click);
            // 
            // btnKolumnaPlusW
            // 
            this.btnKolumnaPlusW.AllowFocus = false;
            this.btnKolumnaPlusW.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.btnKolumnaPlusW.Location = new System.Drawing.Point(31, 0);
            this.btnKolumnaPlusW.Name = "btnKolumnaPlusW";
            this.btnKolumnaPlusW.Size = new System.Drawing.Size(30, 23);
            this.btnKolumnaPlusW.TabIndex = 7;
            this.btnKolumnaPlusW.Text = "C+";
            this.btnKolumnaPlusW.Visible = false;
            this.btnKolumnaPlusW.Click += new System.EventHandler(this.btnKolumnaPlusW_Click);
            // 
            // lOpisWolane
            // 
            this.lOpisWolane.Appearance.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(1)), true);
            this.lOpisWolane.Appearance.ForeColor = System.Drawing.Color.Green;
            this.lOpisWolane.Appearance.Options.UseFont = true;
            this.lOpisWolane.Appearance.Options.UseForeColor = true;
            this.lOpisWolane.Appearance.Options.UseTextOptions = true;
            this.lOpisWolane.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lOpisWolane.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lOpisWolane.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lOpisWolane.ContextMenuStrip = this.contextMenuStrip1;
            this.lOpisWolane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lOpisWolane.Location = new System.Drawing.Point(0, 0);
            this.lOpisWolane.Margin = new System.Windows.Forms.Padding(0);
            this.lOpisWolane.Name = "lOpisWolane";
            this.lOpisWolane.Size = new System.Drawing.Size(165, 43);
            this.lOpisWolane.TabIndex = 1;
            this.lOpisWolane.Text = "DO ODBIORU";
            this.lOpisWolane.TextChanged += new System.EventHandler(this.label_TextChanged);
            this.lOpisWolane.MouseClick += new System.Windows.Forms.MouseEventHandler(this.FrmPrzywolywacz_MouseClick);
            this.lOpisWolane.Resize += new System.EventHandler(this.label_Resize);
            // 
            // lOstatniWolany
            // 
            this.lOstatniWolany.Appearance.Font = new System.Drawing.Font("Tahoma", 40F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(1)), true);
            this.lOstatniWolany.Appearance.ForeColor = System.Drawing.Color.Green;
            this.lOstatniWolany.Appearance.Options.UseFont = true;
            this.lOstatniWolany.Appearance.Options.UseForeColor = true;
            this.lOstatniWolany.Appearance.Options.UseTextOptions = true;
            this.lOstatniWolany.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lOstatniWolany.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lOstatniWolany.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lOstatniWolany.ContextMenuStrip = this.contextMenuStrip1;
            this.lOstatniWolany.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lOstatniWolany.Location = new System.Drawing.Point(0, 0);
            this.lOstatniWolany.Margin = new System.Windows.Forms.Padding(0);
            this.lOstatniWolany.Name = "lOstatniWolany";
            this.lOstatniWolany.Size = new System.Drawing.Size(165, 162);
            this.lOstatniWolany.TabIndex = 0;
            this.lOstatniWolany.TextChanged += new System.EventHandler(this.label_TextChanged);
            this.lOstatniWolany.MouseClick += new System.Windows.Forms.MouseEventHandler(this.label_Click);
            this.lOstatniWolany.Resize += new System.EventHandler(this.label_Resize);
            // 
            // spL2_Reklama_Oczekujace
            // 
            this.spL2_Reklama_Oczekujace.ContextMenuStrip = this.contextMenuStrip1;
            this.spL2_Reklama_Oczekujace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spL2_Reklama_Oczekujace.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.spL2_Reklama_Oczekujace.Location = new System.Drawing.Point(0, 0);
            this.spL2_Reklama_Oczekujace.Name = "spL2_Reklama_Oczekujace";
            this.spL2_Reklama_Oczekujace.Panel1.Controls.Add(this.picReklama);
            this.spL2_Reklama_Oczekujace.Panel1.Text = "Panel1";
            this.spL2_Reklama_Oczekujace.Panel1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.FrmPrzywolywacz_MouseClick);
            this.spL2_Reklama_Oczekujace.Panel2.Controls.Add(this.spL3_OpisOczekuja_Oczekujacy);
            this.spL2_Reklama_Oczekujace.Panel2.Text = "Panel2";
            this.spL2_Reklama_Oczekujace.Size = new System.Drawing.Size(629, 600);
            this.spL2_Reklama_Oczekujace.SplitterPosition = 146;
            this.spL2_Reklama_Oczekujace.TabIndex = 0;
            this.spL2_Reklama_Oczekujace.Text = "spL2_Reklama_Oczekujace";
            this.spL2_Reklama_Oczekujace.Paint += new System.Windows.Forms.PaintEventHandler(this.Splitter_Paint);
            this.spL2_Reklama_Oczekujace.MouseClick += new System.Windows.Forms.MouseEventHandler(this.FrmPrzywolywacz_MouseClick);
            // 
            // picReklama
            // 
            this.picReklama.ContextMenuStrip = this.contextMenuStrip1;
            this.picReklama.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picReklama.ErrorImage = null;
            this.picReklama.Location = new System.Drawing.Point(0, 0);
            this.picReklama.Name = "picReklama";
            this.picReklama.Size = new System.Drawing.Size(477, 600);
            this.picReklama.TabIndex = 0;
            this.picReklama.TabStop = false;
            this.picReklama.MouseClick += new System.Windows.Forms.MouseEventHandler(this.FrmPrzywolywacz_MouseClick);
            // 
            // spL3_OpisOczekuja_Oczekujacy
            // 
            this.spL3_OpisOczekuja_Oczekujacy.ContextMenuStrip = this.contextMenuStrip1;
            this.spL3_OpisOczekuja_Oczekujacy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spL3_OpisOczekuja_Oczekujacy.Horizontal = false;
            this.spL3_OpisOczekuja_Oczekujacy.Location = new System.Drawing.Point(0, 0);
            this.spL3_OpisOczekuja_Oczekujacy.Name = "spL3_OpisOczekuja_Oczekujacy";
            this.spL3_OpisOczekuja_Oczekujacy.Panel1.Controls.Add(this.btnWierszMinusO);
            this.spL3_OpisOczekuja_Oczekujacy.Panel1.Controls.Add(this.btnZamknij);
            this.spL3_OpisOczekuja_Oczekujacy.Panel1.Controls.Add(this.btnWierszPlusO);
            this.spL3_OpisOczekuja_Oczekujacy.Panel1.Controls.Add(this.btnKolumnaMinusO);
            this.spL3_OpisOczekuja_Oczekujacy.Panel1.Controls.Add(this.btnKolumnaPlusO);
            this.spL3_OpisOczekuja_Oczekujacy.Panel1.Controls.Add(this.lOpisOczekuja);
            this.spL3_OpisOczekuja_Oczekujacy.Panel1.Text = "Panel1";
            this.spL3_OpisOczekuja_Oczekujacy.Panel2.Text = "Panel2";
            this.spL3_OpisOczekuja_Oczekujacy.Panel2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.FrmPrzywolywacz_MouseClick);
            this.spL3_OpisOczekuja_Oczekujacy.Size = new System.Drawing.Size(146, 600);
            this.spL3_OpisOczekuja_Oczekujacy.SplitterPosition = 43;
            this.spL3_OpisOczekuja_Oczekujacy.TabIndex = 2;
            this.spL3_OpisOczekuja_Oczekujacy.Text = "spSplitContainer1";
            this.spL3_OpisOczekuja_Oczekujacy.Paint += new System.Windows.Forms.PaintEventHandler(this.Splitter_Paint);
            this.spL3_OpisOczekuja_Oczekujacy.MouseClick += new System.Windows.Forms.MouseEventHandler(this.FrmPrzywolywacz_MouseClick);
            
            // 
            // btnWierszMinusO
            // 
            this.btnWierszMinusO.AllowFocus = false;
            this.btnWierszMinusO.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWierszMinusO.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.btnWierszMinusO.Location = new System.Drawing.Point(54, 3);
            this.btnWierszMinusO.Name = "btnWierszMinusO";
            this.btnWierszMinusO.Size = new System.Drawing.Size(30, 23);
            this.btnWierszMinusO.TabIndex = 6;
            this.btnWierszMinusO.Text = "R-";
            this.btnWierszMinusO.Visible = false;
            this.btnWierszMinusO.Click += new System.EventHandler(this.btnWierszMinusO_Click);
            // 
            // btnZamknij
            // 
            this.btnZamknij.AllowFocus = false;
            this.btnZamknij.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnZamknij.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.btnZamknij.Location = new System.Drawing.Point(116, 3);
            this.btnZamknij.Name = "btnZamknij";
            this.btnZamknij.Size = new System.Drawing.Size(30, 23);
            this.btnZamknij.TabIndex = 2;
            this.btnZamknij.Text = "X";
            this.btnZamknij.Visible = false;
            this.btnZamknij.Click += new System.EventHandler(this.btnZamknij_Click);
            // 
            // btnWierszPlusO
            // 
            this.btnWierszPlusO.AllowFocus = false;
            this.btnWierszPlusO.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWierszPlusO.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.btnWierszPlusO.Location = new System.Drawing.Point(85, 3);
            this.btnWierszPlusO.Name = "btnWierszPlusO";
            this.btnWierszPlusO.Size = new System.Drawing.Size(30, 23);
            this.btnWierszPlusO.TabIndex = 5;
            this.btnWierszPlusO.Text = "R+";
            this.btnWierszPlusO.Visible = false;
            this.btnWierszPlusO.Click += new System.EventHandler(this.btnWierszPlusO_Click);
            // 
            // btnKolumnaMinusO
            // 
            this.btnKolumnaMinusO.AllowFocus = false;
            this.btnKolumnaMinusO.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnKolumnaMinusO.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.btnKolumnaMinusO.Location = new System.Drawing.Point(-8, 3);
            this.btnKolumnaMinusO.Name = "btnKolumnaMinusO";
            this.btnKolumnaMinusO.Size = new System.Drawing.Size(30, 23);
            this.btnKolumnaMinusO.TabIndex = 4;
            this.btnKolumnaMinusO.Text = "C-";
            this.btnKolumnaMinusO.Visible = false;
            this.btnKolumnaMinusO.Click += new System.EventHandler(this.btnKolumnaMinusO_Click);
            // 
            // btnKolumnaPlusO
            // 
            this.btnKolumnaPlusO.AllowFocus = false;
            this.btnKolumnaPlusO.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnKolumnaPlusO.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.btnKolumnaPlusO.Location = new System.Drawing.Point(23, 3);
            this.btnKolumnaPlusO.Name = "btnKolumnaPlusO";
            this.btnKolumnaPlusO.Size = new System.Drawing.Size(30, 23);
            this.btnKolumnaPlusO.TabIndex = 3;
            this.btnKolumnaPlusO.Text = "C+";
            this.btnKolumnaPlusO.Visible = false;
            this.btnKolumnaPlusO.Click += new System.EventHandler(this.btnKolumnaPlusO_Click);
            // 
            // lOpisOczekuja
            // 
            this.lOpisOczekuja.Appearance.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(1)), true);
            this.lOpisOczekuja.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lOpisOczekuja.Appearance.Options.UseFont = true;
            this.lOpisOczekuja.Appearance.Options.UseForeColor = true;
            this.lOpisOczekuja.Appearance.Options.UseTextOptions = true;
            this.lOpisOczekuja.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lOpisOczekuja.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lOpisOczekuja.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lOpisOczekuja.ContextMenuStrip = this.contextMenuStrip1;
            this.lOpisOczekuja.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lOpisOczekuja.Location = new System.Drawing.Point(0, 0);
            this.lOpisOczekuja.Margin = new System.Windows.Forms.Padding(0);
            this.lOpisOczekuja.Name = "lOpisOczekuja";
            this.lOpisOczekuja.Size = new System.Drawing.Size(146, 43);
            this.lOpisOczekuja.TabIndex = 1;
            this.lOpisOczekuja.Text = "OCZEKUJĄCE";
            this.lOpisOczekuja.TextChanged += new System.EventHandler(this.label_TextChanged);
            this.lOpisOczekuja.MouseClick += new System.Windows.Forms.MouseEventHandler(this.FrmPrzywolywacz_MouseClick);
            this.lOpisOczekuja.Resize += new System.EventHandler(this.label_Resize);
            // 
            // tTimer1
            // 
            this.tTimer1.Tick += new System.EventHandler(this.tTimer1_Tick);
            // 
            // FrmPrzywolywacz
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.spL1_Zrealizowane_Oczekujace);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FrmPrzywolywacz";
            this.Text = "FrmPrzywolywacz";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FrmPrzywolywacz_Paint);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FrmPrzywolywacz_KeyPress);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.FrmPrzywolywacz_MouseClick);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spL1_Zrealizowane_Oczekujace)).EndInit();
            this.spL1_Zrealizowane_Oczekujace.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spL2_OstatniWolany_PoprzedniWolani)).EndInit();
            this.spL2_OstatniWolany_PoprzedniWolani.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spL3_OpisOdbierz_OstatnioWolany)).EndInit();
            this.spL3_OpisOdbierz_OstatnioWolany.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spL2_Reklama_Oczekujace)).EndInit();
            this.spL2_Reklama_Oczekujace.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picReklama)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spL3_OpisOczekuja_Oczekujacy)).EndInit();
            this.spL3_OpisOczekuja_Oczekujacy.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
