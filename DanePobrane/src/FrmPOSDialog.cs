/*
 * Shows a modal message box for a POS screen with a text, an icon and up to eight answer buttons,
 * and reports the chosen button through _Odpowiedz. The constructors only store texts, images and
 * the icon in fields and pick a start position. FrmPOSDialog_Load then turns those fields into
 * keyboard shortcuts, sizes the form, and shows and lays out the buttons row by row from the
 * bottom up. A button click, a shortcut key, the X label or the polled POSChef flag closes the
 * form. Clicks and the Shown event each write a database log entry tagged with TabelaDoZapisuWLogu
 * and IDDoZapisaniaDoLogu, so the caller must set those before showing the form; the static Show
 * helpers maintain the shared CzyPokazuje flag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using Narzedzia;

namespace DanePobrane
{
    public partial class FrmPOSDialog : Bazowe.FrmEkranPosowy
    {
        /// <summary>
        /// Time the form was shown, set in FrmPOSDialog_Shown. ZapiszDoLogu subtracts it from the
        /// click time to log how long the dialog was open. It stays DateTime.MinValue until Shown
        /// fires.
        /// </summary>
        DateTime m_dtPokazany = DateTime.MinValue;

        #region Deklaracja kontrolek

        private Kontrolki.LLabel lOpisKontrolki;
        private Kontrolki.BtnButton btnOdpowiedz1;
        private Kontrolki.BtnButton btnOdpowiedz2;
        private Kontrolki.BtnButton btnOdpowiedz4;
        private Kontrolki.BtnButton btnOdpowiedz3;
        private PictureBox pbxGrafika;
        private Kontrolki.BtnButton btnOdpowiedz6;
        private Kontrolki.BtnButton btnOdpowiedz5;
        /// <summary>
        /// Tiny 14x16 button that the Show helpers focus when the first answer button should not
        /// get the focus. timer1 hides it on its first tick.
        /// </summary>
        private Kontrolki.BtnButton btnFocus;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// One-shot timer that InitializeComponent enables with a 10 ms interval. timer1_Tick hides
        /// btnFocus and then disables the timer.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private Kontrolki.BtnButton btnOdpowiedz7;
        private Kontrolki.BtnButton btnOdpowiedz8;
        private Kontrolki.LLabel lExit;
        /// <summary>
        /// Maps a key to a 1-based button number (1..8). FrmPOSDialog_Load fills it once from the
        /// character after the last '&amp;' in each button text, and FrmPOSDialog_KeyDown reads it.
        /// A digit shortcut adds up to three keys for the same button.
        /// </summary>
        SortedList<Keys, int> m_listShortcuts = new SortedList<Keys, int>();
        /// <summary>
        /// Table name passed with every log entry of this dialog; an empty string is sent as null.
        /// Set it before the form is shown, because FrmPOSDialog_Shown already logs with it.
        /// </summary>
        public string TabelaDoZapisuWLogu = string.Empty;
        
        #endregion Deklaracja kontrolek

        #region Ukrywanie okna POSChef (timer)

        /// <summary>
        /// Polls MBoxPOSChef.CzyWylaczycOkno once a second (interval 1000, enabled in
        /// InitializeComponent), so code outside this form can close the dialog by setting that
        /// flag.
        /// </summary>
        private System.Windows.Forms.Timer ZegarGaszeniaNaEnter;
        /// <summary>
        /// Record ID passed with each log entry together with TabelaDoZapisuWLogu. It stays 0
        /// unless the caller sets it before showing the form.
        /// </summary>
        public long IDDoZapisaniaDoLogu;
        #endregion - Ukrywanie okna POSChef (timer)

        #region Właściwości

        /// <summary>
        /// Static flag shared by all instances. The Show helpers set it to true before ShowDialog
        /// and back to false after it returns, so other code can test whether such a dialog is
        /// open.
        /// </summary>
        public static bool CzyPokazuje =  false;

        /// <summary>
        /// Texts of the description label and the eight buttons. An empty string means the button
        /// is not shown and gets no shortcut. FrmPOSDialog_Load reads Length of each one, so none
        /// of them may be null.
        /// </summary>
        string strLabel = string.Empty, strPrzycisk1 = string.Empty, strPrzycisk2 = string.Empty, strPrzycisk3 = string.Empty, strPrzycisk4 = string.Empty;
        string strPrzycisk5 = string.Empty, strPrzycisk6 = string.Empty, strPrzycisk7 = string.Empty, strPrzycisk8 = string.Empty;
        
        /// <summary>
        /// 1-based number of the chosen button, exposed by _Odpowiedz. It starts at 1, so a dialog
        /// closed by the X label or by the POSChef timer, which leave it unchanged, still reports
        /// 1. Those paths are told apart by DialogResult.Abort.
        /// </summary>
        int m_iOdpowiedz = 1;

        /// <summary>
        /// Optional button images. A null image leaves that button's image as InitializeComponent
        /// set it.
        /// </summary>
        Image imgPrzycisk1 = null;
        Image imgPrzycisk2 = null;
        Image imgPrzycisk3 = null;
        Image imgPrzycisk4 = null;
        Image imgPrzycisk5 = null;
        Image imgPrzycisk6 = null;
        Image imgPrzycisk7 = null;
        Image imgPrzycisk8 = null;

        /// <summary>
        /// Icon chosen by the constructor. Its default is MessageIcon.Nothing, for which
        /// FrmPOSDialog_Load has no case, so the image InitializeComponent put into pbxGrafika
        /// stays.
        /// </summary>
        MessageIcon enumIkonka;

        #endregion Właściwości

        #region Konstruktor

        /// <summary>
        /// Creates the controls and chooses how the form will be positioned. Every other
        /// constructor runs this one first and then only stores its arguments.
        /// </summary>
        public FrmPOSDialog()
        {
            InitializeComponent();

            // With FDEID above zero, the form is centered by hand on the first entry of
            // Screen.AllScreens. It uses the size InitializeComponent gave the form, before Load
            // resizes it. Example: a 1920x1080 screen at the origin and a 500x600 form give Left
            // 960-250 = 710 and Top (1080-600)/2 = 240. Left ignores the screen's Bounds.Left,
            // while Top adds Bounds.Top.
            if (Parametry.FDEID > 0)
            {
                Screen[] screenArray = Screen.AllScreens;
                Screen currentScreen = screenArray[0];
                Left = currentScreen.Bounds.Width/2 - this.Width/2;
                Top = currentScreen.Bounds.Top + (currentScreen.Bounds.Height-this.Height)/2;
                StartPosition = FormStartPosition.Manual;
                Point p = new Point(Left, Top);
                Location = p;
            }
            else 
            {
                // Otherwise the DialogStartPosition semaphore picks the start position. A
                // non-empty value that matches none of the names leaves the CenterParent set by
                // InitializeComponent.
                if(Semafory._WartoscSemafora("DialogStartPosition").Length>0)
                {
                    string strWartoscSem = Semafory._WartoscSemafora("DialogStartPosition");

                    // The value is compared with the upper-cased name, so only an exact upper-case
                    // text such as CENTERSCREEN matches. Mixed case falls through every branch.
                    if (strWartoscSem == "CenterScreen".ToUpper())
                    {
                        StartPosition = FormStartPosition.CenterScreen;
                    }
                    else if (strWartoscSem == "CenterParent".ToUpper())
                    {
                        StartPosition = FormStartPosition.CenterParent;
                    }
                    else if (strWartoscSem == "Manual".ToUpper())
                    {
                        StartPosition = FormStartPosition.Manual;
                    }
                    else if (strWartoscSem == "WindowsDefaultBounds".ToUpper())
                    {
                        StartPosition = FormStartPosition.WindowsDefaultBounds;
                    }
                    else if (strWartoscSem == "WindowsDefaultLocation".ToUpper())
                    {
                        StartPosition = FormStartPosition.WindowsDefaultLocation;
                    }
                }
                else
                {
                    // With no semaphore value, the dialog is centered on the screen.
                    StartPosition = FormStartPosition.CenterScreen;
                }
            }
        }

        /// <summary>
        /// Message-only dialog. No button texts are stored, so FrmPOSDialog_Load shows button 1
        /// with an empty text.
        /// </summary>
        public FrmPOSDialog(string p_strLabel, MessageIcon p_Ikona)
            : this()
        {
            strLabel = p_strLabel;
            enumIkonka = p_Ikona;
        }



        /// <summary>
        /// One-button dialog. The remaining buttons keep their empty texts and stay hidden.
        /// </summary>
        public FrmPOSDialog(string p_strLabel, string p_strPrzycisk1, MessageIcon p_Ikona)
            : this()
        {
            strLabel = p_strLabel;
            strPrzycisk1 = p_strPrzycisk1;
            enumIkonka = p_Ikona;
        }

        public FrmPOSDialog(string p_strLabel, string p_strPrzycisk1, Image p_imgPrzycisk1, MessageIcon p_Ikona)
            : this()
        {
            strLabel = p_strLabel;
            strPrzycisk1 = p_strPrzycisk1;
            imgPrzycisk1 = p_imgPrzycisk1;
            enumIkonka = p_Ikona;
        }



        public FrmPOSDialog(string p_strLabel, string p_strPrzycisk1, string p_strPrzycisk2, MessageIcon p_Ikona)
            : this()
        {
            strLabel = p_strLabel;
            strPrzycisk1 = p_strPrzycisk1;
            strPrzycisk2 = p_strPrzycisk2;
            enumIkonka = p_Ikona;
        }

        /// <summary>
        /// Text and image pairs. Load attaches each image to its button only when the image is not
        /// null.
        /// </summary>
        public FrmPOSDialog(string p_strLabel, string p_strPrzycisk1, Image p_imgPrzycisk1, string p_strPrzycisk2, Image p_imgPrzycisk2, MessageIcon p_Ikona)
            : this()
        {
            strLabel = p_strLabel;

            strPrzycisk1 = p_strPrzycisk1;
            imgPrzycisk1 = p_imgPrzycisk1;

            strPrzycisk2 = p_strPrzycisk2;
            imgPrzycisk2 = p_imgPrzycisk2;

            enumIkonka = p_Ikona;
        }

        public FrmPOSDialog(string p_strLabel, string p_strPrzycisk1, string p_strPrzycisk2, string p_strPrzycisk3, MessageIcon p_Ikona)
            : this()
        {
            strLabel = p_strLabel;
            strPrzycisk1 = p_strPrzycisk1;
            strPrzycisk2 = p_strPrzycisk2;
            strPrzycisk3 = p_strPrzycisk3;
            enumIkonka = p_Ikona;
        }

        public FrmPOSDialog(string p_strLabel, string p_strPrzycisk1, Image p_imgPrzycisk1, string p_strPrzycisk2, Image p_imgPrzycisk2, string p_strPrzycisk3, Image p_imgPrzycisk3, MessageIcon p_Ikona)
            : this()
        {
            strLabel = p_strLabel;
            
            strPrzycisk1 = p_strPrzycisk1;
            imgPrzycisk1 = p_imgPrzycisk1;
            
            strPrzycisk2 = p_strPrzycisk2;
            imgPrzycisk2 = p_imgPrzycisk2;
            
            strPrzycisk3 = p_strPrzycisk3;
            imgPrzycisk3 = p_imgPrzycisk3;
            
            enumIkonka = p_Ikona;
        }



        public FrmPOSDialog(string p_strLabel, string p_strPrzycisk1, string p_strPrzycisk2, string p_strPrzycisk3, string p_strPrzycisk4, MessageIcon p_Ikona)
            : this()
        {
            strLabel = p_strLabel;
            strPrzycisk1 = p_strPrzycisk1;
            strPrzycisk2 = p_strPrzycisk2;
            strPrzycisk3 = p_strPrzycisk3;
            strPrzycisk4 = p_strPrzycisk4;
            enumIkonka = p_Ikona;
        }

        public FrmPOSDialog(string p_strLabel, string p_strPrzycisk1, Image p_imgPrzycisk1, string p_strPrzycisk2, Image p_imgPrzycisk2, string p_strPrzycisk3, Image p_imgPrzycisk3, string p_strPrzycisk4, Image p_imgPrzycisk4, MessageIcon p_Ikona)
            : this()
        {
            strLabel = p_strLabel;
            
            strPrzycisk1 = p_strPrzycisk1;
            imgPrzycisk1 = p_imgPrzycisk1;
            
            strPrzycisk2 = p_strPrzycisk2;
            imgPrzycisk2 = p_imgPrzycisk2;
            
            strPrzycisk3 = p_strPrzycisk3;
            imgPrzycisk3 = p_imgPrzycisk3;
            
            strPrzycisk4 = p_strPrzycisk4;
            imgPrzycisk4 = p_imgPrzycisk4;

            enumIkonka = p_Ikona;
        }



        /// <summary>
        /// Five texts without images. Forwards to the 18-argument constructor and fills the unused
        /// pairs with String.Empty and null, so those buttons stay hidden.
        /// </summary>
        public FrmPOSDialog(string p_strLabel, string p_strPrzycisk1, string p_strPrzycisk2, string p_strPrzycisk3, string p_strPrzycisk4, string p_strPrzycisk5, MessageIcon p_Ikona)
            : this(p_strLabel, p_strPrzycisk1, null, p_strPrzycisk2, null, p_strPrzycisk3, null, p_strPrzycisk4, null, p_strPrzycisk5, null, String.Empty, null, String.Empty, null, String.Empty, null, p_Ikona)
        { }

        public FrmPOSDialog(string p_strLabel, string p_strPrzycisk1, string p_strPrzycisk2, string p_strPrzycisk3, string p_strPrzycisk4, string p_strPrzycisk5, string p_strPrzycisk6, MessageIcon p_Ikona)
            : this(p_strLabel, p_strPrzycisk1, null, p_strPrzycisk2, null, p_strPrzycisk3, null, p_strPrzycisk4, null, p_strPrzycisk5, null, p_strPrzycisk6, null, String.Empty, null, String.Empty, null, p_Ikona)
        { }

        public FrmPOSDialog(string p_strLabel, string p_strPrzycisk1, Image p_imgPrzycisk1, string p_strPrzycisk2, Image p_imgPrzycisk2, string p_strPrzycisk3, Image p_imgPrzycisk3, string p_strPrzycisk4, Image p_imgPrzycisk4, string p_strPrzycisk5, Image p_imgPrzycisk5, MessageIcon p_Ikona)
            : this(p_strLabel, p_strPrzycisk1, p_imgPrzycisk1, p_strPrzycisk2, p_imgPrzycisk2, p_strPrzycisk3, p_imgPrzycisk3, p_strPrzycisk4, p_imgPrzycisk4, p_strPrzycisk5, p_imgPrzycisk5, String.Empty, null, String.Empty, null, String.Empty, null, p_Ikona)
        { }

        public FrmPOSDialog(string p_strLabel, string p_strPrzycisk1, Image p_imgPrzycisk1, string p_strPrzycisk2, Image p_imgPrzycisk2, string p_strPrzycisk3, Image p_imgPrzycisk3, string p_strPrzycisk4, Image p_imgPrzycisk4, string p_strPrzycisk5, Image p_imgPrzycisk5, string p_strPrzycisk6, Image p_imgPrzycisk6, MessageIcon p_Ikona)
            : this(p_strLabel, p_strPrzycisk1, p_imgPrzycisk1, p_strPrzycisk2, p_imgPrzycisk2, p_strPrzycisk3, p_imgPrzycisk3, p_strPrzycisk4, p_imgPrzycisk4, p_strPrzycisk5, p_imgPrzycisk5, p_strPrzycisk6, p_imgPrzycisk6, String.Empty, null, String.Empty, null, p_Ikona)
        { }

        /// <summary>
        /// Eight text and image pairs without the exit label. Forwards to the full constructor with
        /// p_bCzyExit false.
        /// </summary>
        public FrmPOSDialog(string p_strLabel, string p_strPrzycisk1, Image p_imgPrzycisk1, string p_strPrzycisk2, Image p_imgPrzycisk2, string p_strPrzycisk3, Image p_imgPrzycisk3, string p_strPrzycisk4, Image p_imgPrzycisk4, string p_strPrzycisk5, Image p_imgPrzycisk5, string p_strPrzycisk6, Image p_imgPrzycisk6, string p_strPrzycisk7, Image p_imgPrzycisk7, string p_strPrzycisk8, Image p_imgPrzycisk8, MessageIcon p_Ikona)
            : this(p_strLabel, p_strPrzycisk1, p_imgPrzycisk1, p_strPrzycisk2, p_imgPrzycisk2, p_strPrzycisk3, p_imgPrzycisk3, p_strPrzycisk4, p_imgPrzycisk4, p_strPrzycisk5, p_imgPrzycisk5, p_strPrzycisk6, p_imgPrzycisk6, p_strPrzycisk7, p_imgPrzycisk7, p_strPrzycisk8, p_imgPrzycisk8, p_Ikona,false)
        { }

        /// <summary>
        /// Full constructor that every overload with five to eight buttons ends in. It stores every
        /// pair and decides whether the red X label is visible.
        /// </summary>
        public FrmPOSDialog(string p_strLabel, string p_strPrzycisk1, Image p_imgPrzycisk1, string p_strPrzycisk2, Image p_imgPrzycisk2, string p_strPrzycisk3, Image p_imgPrzycisk3, string p_strPrzycisk4, Image p_imgPrzycisk4, string p_strPrzycisk5, Image p_imgPrzycisk5, string p_strPrzycisk6, Image p_imgPrzycisk6, string p_strPrzycisk7, Image p_imgPrzycisk7, string p_strPrzycisk8, Image p_imgPrzycisk8, MessageIcon p_Ikona,bool p_bCzyExit)
            : this() 
        {
            strLabel = p_strLabel;

            strPrzycisk1 = p_strPrzycisk1;
            imgPrzycisk1 = p_imgPrzycisk1;

            strPrzycisk2 = p_strPrzycisk2;
            imgPrzycisk2 = p_imgPrzycisk2;

            strPrzycisk3 = p_strPrzycisk3;
            imgPrzycisk3 = p_imgPrzycisk3;

            strPrzycisk4 = p_strPrzycisk4;
            imgPrzycisk4 = p_imgPrzycisk4;

            strPrzycisk5 = p_strPrzycisk5;
            imgPrzycisk5 = p_imgPrzycisk5;

            strPrzycisk6 = p_strPrzycisk6;
            imgPrzycisk6 = p_imgPrzycisk6;

            strPrzycisk7 = p_strPrzycisk7;
            imgPrzycisk7 = p_imgPrzycisk7;

            strPrzycisk8 = p_strPrzycisk8;
            imgPrzycisk8 = p_imgPrzycisk8;

            enumIkonka = p_Ikona;
            // InitializeComponent hides lExit. When it is shown, clicking it closes the dialog
            // with DialogResult.Abort through LExit_Click.
            lExit.Visible = p_bCzyExit;
        }

        #endregion Konstruktor

        #region Właściwości

        /// <summary>
        /// Number of the chosen button, 1 to 8, which the caller reads after ShowDialog returns.
        /// Button clicks and shortcuts set it before closing.
        /// </summary>
        public int _Odpowiedz
        {
            get { return m_iOdpowiedz; }
            set { m_iOdpowiedz = value; }
        }

        /// <summary>
        /// Runs once before the form is first shown and turns the stored fields into the visible
        /// dialog. The order is: the shortcut table, the icon, the label text and form height, the
        /// button texts and widths, the vertical layout, the images, and finally a move to the top
        /// of the screen if the form would reach past its bottom.
        /// </summary>
        private void FrmPOSDialog_Load(object sender, EventArgs e)
        {
            // Height of the primary screen. It caps the base height and is used again for the
            // final overflow check.
            int iWysokoscEkranu = Screen.PrimaryScreen.Bounds.Height;

            #region Wczytanie skrótów

            // i is stored as the shortcut's value, so it must stay 1-based to match PrzyciskNr and
            // _Odpowiedz.
            for (int i = 1; i <= 8; i++)
            {
                string strPrzycisk = string.Empty;

                switch (i)
                {
                    case 1:
                        strPrzycisk = strPrzycisk1;
                        break;
                    case 2:
                        strPrzycisk = strPrzycisk2;
                        break;
                    case 3:
                        strPrzycisk = strPrzycisk3;
                        break;
                    case 4:
                        strPrzycisk = strPrzycisk4;
                        break;
                    case 5:
                        strPrzycisk = strPrzycisk5;
                        break;
                    case 6:
                        strPrzycisk = strPrzycisk6;
                        break;
                    case 7:
                        strPrzycisk = strPrzycisk7;
                        break;
                    case 8:
                        strPrzycisk = strPrzycisk8;
                        break;
                }

                if (strPrzycisk.Length > 0)
                {
                    if (strPrzycisk.Contains("&"))
                    {
                        // LastIndexOf returns a position below Length, so this test passes
                        // whenever '&' is present. When '&' is the last character, the Substring
                        // below throws, and the catch skips that button without a shortcut.
                        if (strPrzycisk.LastIndexOf("&") + 1 <= strPrzycisk.Length)
                        {
                            try
                            {
                                // Takes the one character right after the last '&'. Example:
                                // "&Tak" gives "T" and so Keys.T; "Opcja &1" gives "1" and
                                // Keys.D1.
                                string strSkrot = strPrzycisk.Substring(strPrzycisk.LastIndexOf("&") + 1, 1);
                                // The upper-cased character code is used as a Keys value, so digits
                                // match D0..D9 and letters match Keys.A..Keys.Z.
                                System.Windows.Forms.Keys k = (Keys)char.ToUpperInvariant(Convert.ToChar(strSkrot));

                                // A digit shortcut also answers to the same digit on the numeric
                                // keypad. With NumLock on that is NumPad0..NumPad9; with NumLock
                                // off the keypad sends Insert, End, Down, PageDown, Left, Right,
                                // Home, Up and PageUp. The 5 key gets only NumPad5.
                                if (k == Keys.D0)
                                {
                                    m_listShortcuts.Add(Keys.NumPad0, i);
                                    m_listShortcuts.Add(Keys.Insert, i);
                                }
                                if (k == Keys.D1)
                                {
                                    m_listShortcuts.Add(Keys.NumPad1, i);
                                    m_listShortcuts.Add(Keys.End, i);
                                }
                                if (k == Keys.D2)
                                {
                                    m_listShortcuts.Add(Keys.NumPad2, i);
                                    m_listShortcuts.Add(Keys.Down, i);
                                }
                                if (k == Keys.D3)
                                {
                                    m_listShortcuts.Add(Keys.NumPad3, i);
                                    m_listShortcuts.Add(Keys.PageDown, i);
                                }
                                if (k == Keys.D4)
                                {
                                    m_listShortcuts.Add(Keys.NumPad4, i);
                                    m_listShortcuts.Add(Keys.Left, i);
                                }
                                if (k == Keys.D5)
                                {
                                    m_listShortcuts.Add(Keys.NumPad5, i);
                                }
                                if (k == Keys.D6)
                                {
                                    m_listShortcuts.Add(Keys.NumPad6, i);
                                    m_listShortcuts.Add(Keys.Right, i);
                                }
                                if (k == Keys.D7)
                                {
                                    m_listShortcuts.Add(Keys.NumPad7, i);
                                    m_listShortcuts.Add(Keys.Home, i);
                                }
                                if (k == Keys.D8)
                                {
                                    m_listShortcuts.Add(Keys.NumPad8, i);
                                    m_listShortcuts.Add(Keys.Up, i);
                                }
                                if (k == Keys.D9)
                                {
                                    m_listShortcuts.Add(Keys.NumPad9, i);
                                    m_listShortcuts.Add(Keys.PageUp, i);
                                }

                                // The key itself is added last. SortedList.Add throws on a key
                                // that is already present, for example when two buttons are both
                                // marked "&1". The catch then drops the rest of that button's
                                // entries, but entries already added for it in this pass remain.
                                m_listShortcuts.Add(k, i);
                            }
                            catch
                            { }
                        }
                    }
                }
            }

            #endregion Wczytanie skrótów

            // Replaces the designer's image for the four named icons. MessageIcon.Nothing matches
            // no case and keeps the current image.
            switch (enumIkonka)
            {
                case MessageIcon.Exclamation:

                    pbxGrafika.Image = Properties.Resources.exclamation;
                    break;

                case MessageIcon.Information:

                    pbxGrafika.Image = Properties.Resources.information;
                    break;

                case MessageIcon.Question:

                    pbxGrafika.Image = Properties.Resources.question;
                    break;

                case MessageIcon.Stop:

                    pbxGrafika.Image = Properties.Resources.stop;
                    break;
            }

            // Pixels of the gray RGB(204,204,204) become transparent so the form's background
            // shows through. The cast requires the resource image to be a Bitmap.
            if (pbxGrafika.Image != null)
            {
                ((Bitmap)pbxGrafika.Image).MakeTransparent(Color.FromArgb(204, 204, 204));
            }

            lOpisKontrolki.Text = strLabel;

            // The text is split on "\n" only, so "a\nb\nc" yields 3 lines. A line that wraps
            // because it is too long still counts as one.
            string[] s = new string[1];
            s[0] = "\n";

            int iLiczbaWierszy = lOpisKontrolki.Text.Split(s, StringSplitOptions.None).Length;

            this.Width = 500;
            // Base height is 300 pixels for up to four text lines plus 25 per extra line, capped
            // at the screen height. Example: 6 lines give 300 + 25*(6-4) = 350; 2 lines give 300,
            // because Max clamps the negative part to 0.
            this.Height = Math.Min(iWysokoscEkranu, 300 + Math.Max(0, 25 * (iLiczbaWierszy - 4)));

            // Each further row of buttons adds height: 120 for the second row and 130 each for the
            // third and fourth. These additions come after the cap, so the total may exceed the
            // screen height, which the check at the end of Load handles. Example: 6 lines and four
            // buttons give 350 + 120 = 470.
            if (strPrzycisk3.Length > 0 || strPrzycisk4.Length > 0)
            {
                this.Height += 120;
            }

            if (strPrzycisk5.Length > 0 || strPrzycisk6.Length > 0)
            {
                this.Height += 130;
            }

            if (strPrzycisk7.Length > 0 || strPrzycisk8.Length > 0)
            {
                this.Height += 130;
            }
            
            // Button 1 decides everything. If it has no text, no other button is shown, even when
            // that button's text is set.
            if (strPrzycisk1.Length > 0)
            {
                btnOdpowiedz1.Text = strPrzycisk1;
                btnOdpowiedz1.Visible = true;
                
                if (strPrzycisk2.Length > 0)
                {
                    btnOdpowiedz2.Text = strPrzycisk2;
                    btnOdpowiedz2.Visible = true;
                }
                else
                {
                    btnOdpowiedz2.Visible = false;
                    // Without a right-hand partner, the left button is widened to 434 pixels. It
                    // then spans both columns from x=33 to x=467, the right edge of the right
                    // column (267 + 200).
                    btnOdpowiedz1.Width = 434;
                }

                
                if (strPrzycisk3.Length > 0)
                {
                    btnOdpowiedz3.Text = strPrzycisk3;
                    btnOdpowiedz3.Visible = true;
                }
                else
                {
                    btnOdpowiedz3.Visible = false;
                }

                if (strPrzycisk4.Length > 0)
                {
                    btnOdpowiedz4.Text = strPrzycisk4;
                    btnOdpowiedz4.Visible = true;
                }
                else
                {
                    btnOdpowiedz4.Visible = false;
                    btnOdpowiedz3.Width = 434;
                }


                if (strPrzycisk5.Length > 0)
                {
                    btnOdpowiedz5.Text = strPrzycisk5;
                    btnOdpowiedz5.Visible = true;
                }
                else
                {
                    btnOdpowiedz5.Visible = false;
                }

                if (strPrzycisk6.Length > 0)
                {
                    btnOdpowiedz6.Text = strPrzycisk6;
                    btnOdpowiedz6.Visible = true;
                }
                else
                {
                    btnOdpowiedz6.Visible = false;
                    btnOdpowiedz5.Width = 434;
                }

                
                if (strPrzycisk7.Length > 0)
                {
                    btnOdpowiedz7.Text = strPrzycisk7;
                    btnOdpowiedz7.Visible = true;
                }
                else
                {
                    btnOdpowiedz7.Visible = false;
                }

                if (strPrzycisk8.Length > 0)
                {
                    btnOdpowiedz8.Text = strPrzycisk8;
                    btnOdpowiedz8.Visible = true;
                }
                else
                {
                    btnOdpowiedz8.Visible = false;
                    btnOdpowiedz7.Width = 434;
                }
            }

            else
            {
                // With no button texts at all, button 1 is still shown, empty, so the message can
                // be closed. Enter also closes it, because the shortcut table is empty.
                btnOdpowiedz1.Text = "";
                btnOdpowiedz1.Visible = true;
                btnOdpowiedz2.Visible = false;
                btnOdpowiedz3.Visible = false;
                btnOdpowiedz4.Visible = false;
                btnOdpowiedz5.Visible = false;
                btnOdpowiedz6.Visible = false;
                btnOdpowiedz7.Visible = false;
                btnOdpowiedz8.Visible = false;                
            }

            // The layout is computed from the bottom of the form up. The lowest visible row sits a
            // fixed margin above the bottom edge, each row above it is one button height plus a
            // gap higher, and the label takes the remaining height. The blocks run in order, and a
            // later block for more rows overwrites the Top values an earlier block set.
            lOpisKontrolki.Top = 20;

            // Two rows. Example: Height 470 and 100-pixel buttons put buttons 3 and 4 at
            // 470-100-30 = 340 and buttons 1 and 2 at 470-100-100-50 = 220. The label gets
            // 470-100-100-80 = 190 pixels.
            if (btnOdpowiedz4.Visible || btnOdpowiedz3.Visible)
            {
                btnOdpowiedz4.Top = this.Height - btnOdpowiedz4.Height - 30;
                btnOdpowiedz3.Top = this.Height - btnOdpowiedz3.Height - 30;

                btnOdpowiedz2.Top = this.Height - btnOdpowiedz4.Height - btnOdpowiedz2.Height - 50;
                btnOdpowiedz1.Top = this.Height - btnOdpowiedz3.Height - btnOdpowiedz1.Height - 50;
                lOpisKontrolki.Height = this.Height - btnOdpowiedz1.Height - btnOdpowiedz3.Height - 80;
            }

            else
            { 
                // One row only. Buttons 1 and 2 sit 30 pixels above the bottom, and the label
                // takes the rest minus 60.
                btnOdpowiedz2.Top = this.Height - btnOdpowiedz2.Height - 30;
                btnOdpowiedz1.Top = this.Height - btnOdpowiedz1.Height - 30;
                lOpisKontrolki.Height = this.Height - btnOdpowiedz1.Height - 60; 
            }

            // Three rows. The second row moves up by one button height and the first by two, using
            // margins of 30, 50 and 90, and the label's height leaves off 120.
            if (btnOdpowiedz5.Visible || btnOdpowiedz6.Visible)
            {
                btnOdpowiedz6.Top = this.Height - btnOdpowiedz6.Height - 30;
                btnOdpowiedz5.Top = this.Height - btnOdpowiedz5.Height - 30;

                btnOdpowiedz4.Top = this.Height - btnOdpowiedz6.Height - btnOdpowiedz4.Height - 50;

                btnOdpowiedz3.Top = this.Height - btnOdpowiedz5.Height - btnOdpowiedz3.Height - 50;

                btnOdpowiedz2.Top = this.Height - btnOdpowiedz6.Height - btnOdpowiedz4.Height - btnOdpowiedz2.Height - 90;

                btnOdpowiedz1.Top = this.Height - btnOdpowiedz5.Height - btnOdpowiedz3.Height - btnOdpowiedz1.Height - 90;
                lOpisKontrolki.Height = this.Height - btnOdpowiedz1.Height - btnOdpowiedz3.Height - btnOdpowiedz5.Height - 120; 
            }

            // Four rows use tighter margins of 20, 40, 60 and 80, with 100 left off the label, so
            // all four rows fit above the bottom edge.
            if (btnOdpowiedz7.Visible || btnOdpowiedz8.Visible)
            {
                btnOdpowiedz8.Top = this.Height - btnOdpowiedz8.Height - 20;
                btnOdpowiedz7.Top = this.Height - btnOdpowiedz7.Height - 20;

                btnOdpowiedz6.Top = this.Height - btnOdpowiedz8.Height - btnOdpowiedz6.Height - 40;

                btnOdpowiedz5.Top = this.Height - btnOdpowiedz7.Height - btnOdpowiedz5.Height - 40;

                btnOdpowiedz4.Top = this.Height - btnOdpowiedz8.Height - btnOdpowiedz6.Height - btnOdpowiedz4.Height - 60;

                btnOdpowiedz3.Top = this.Height - btnOdpowiedz7.Height - btnOdpowiedz5.Height - btnOdpowiedz3.Height - 60;

                btnOdpowiedz2.Top = this.Height - btnOdpowiedz8.Height - btnOdpowiedz6.Height - btnOdpowiedz4.Height - btnOdpowiedz2.Height - 80;

                btnOdpowiedz1.Top = this.Height - btnOdpowiedz7.Height - btnOdpowiedz5.Height - btnOdpowiedz3.Height - btnOdpowiedz1.Height - 80;
                lOpisKontrolki.Height = this.Height - btnOdpowiedz1.Height - btnOdpowiedz3.Height - btnOdpowiedz5.Height - btnOdpowiedz7.Height - 100; 
            }

            // Images are attached even to hidden buttons. A null image leaves the button as
            // InitializeComponent made it.
            if (imgPrzycisk1 != null)
            {
                btnOdpowiedz1.Image = imgPrzycisk1;
            }
            if (imgPrzycisk2 != null)
            {
                btnOdpowiedz2.Image = imgPrzycisk2;
            }
            if (imgPrzycisk3 != null)
            {
                btnOdpowiedz3.Image = imgPrzycisk3;
            }

            if (imgPrzycisk4 != null)
            {
                btnOdpowiedz4.Image = imgPrzycisk4;
            }

            if (imgPrzycisk5 != null)
            {
                btnOdpowiedz5.Image = imgPrzycisk5;
            }

            if (imgPrzycisk6 != null)
            {
                btnOdpowiedz6.Image = imgPrzycisk6;
            }

            if (imgPrzycisk7 != null)
            {
                btnOdpowiedz7.Image = imgPrzycisk7;
            }

            if (imgPrzycisk8 != null)
            {
                btnOdpowiedz8.Image = imgPrzycisk8;
            }

            // If the bottom edge would reach the primary screen's height, the form is switched to
            // manual placement and moved to y=0, keeping its x position.
            if (this.Top + this.Height >= iWysokoscEkranu)
            {
                this.StartPosition = FormStartPosition.Manual;
                this.Location = new Point(this.Location.X, 0);
            }

            

        }

        #endregion Właściwości

        /// <summary>
        /// Writes one log entry for the chosen answer. It holds the translated "Ekran" and "wybrano
        /// opcję" texts, the label text, the button text and, in brackets, the time since
        /// FrmPOSDialog_Shown as a TimeSpan such as 00:00:03.5000000. The user, station, record ID
        /// and table name come from the logged-in user, Parametry and this form's fields.
        /// </summary>
        void ZapiszDoLogu(string strOdpowiedz)
        {
            DateTime dtPrzed = DateTime.Now;
            TimeSpan tsOtwarcieOkienka = dtPrzed.Subtract(m_dtPokazany);

            
            SQLDostep.SqlKomendy.spLOG_Zapisz(new SqlPolaczenie(), ZalogowanyUzytkownik.IDPracownika, 255, 1, Parametry.STAID, IDDoZapisaniaDoLogu, TabelaDoZapisuWLogu.Length == 0 ? null : TabelaDoZapisuWLogu, Napisy.Napis("Ekran") + ": " + lOpisKontrolki.Text + ", " + Napisy.Napis("wybrano opcję") + ": " + strOdpowiedz + " [" + tsOtwarcieOkienka.ToString() + "]");
        }

        /// <summary>
        /// Click handler for button 1, and the pattern for all eight. The answer number is set
        /// first so the caller can read it after ShowDialog, then the button's text is logged, then
        /// the form closes.
        /// </summary>
        private void btnOdpowiedz1_Click(object sender, EventArgs e)
        {
            this.m_iOdpowiedz = 1;
            ZapiszDoLogu(this.btnOdpowiedz1.Text);
            this.Close();
        }

        private void btnOdpowiedz2_Click(object sender, EventArgs e)
        {
            this.m_iOdpowiedz = 2;
            ZapiszDoLogu(this.btnOdpowiedz2.Text);
            this.Close();
        }

        private void btnOdpowiedz3_Click(object sender, EventArgs e)
        {
            this.m_iOdpowiedz = 3;
            ZapiszDoLogu(this.btnOdpowiedz3.Text);
            this.Close();
        }

        private void btnOdpowiedz4_Click(object sender, EventArgs e)
        {
            this.m_iOdpowiedz = 4;
            ZapiszDoLogu(this.btnOdpowiedz4.Text);
            this.Close();
        }

        private void btnOdpowiedz5_Click(object sender, EventArgs e)
        {
            this.m_iOdpowiedz = 5;
            ZapiszDoLogu(this.btnOdpowiedz5.Text);
            this.Close();
        }

        private void btnOdpowiedz6_Click(object sender, EventArgs e)
        {
            this.m_iOdpowiedz = 6;
            ZapiszDoLogu(this.btnOdpowiedz6.Text);
            this.Close();
        }

        private void btnOdpowiedz7_Click(object sender, EventArgs e)
        {
            this.m_iOdpowiedz = 7;
            ZapiszDoLogu(this.btnOdpowiedz7.Text);
            this.Close();
        }

        private void btnOdpowiedz8_Click(object sender, EventArgs e)
        {
            this.m_iOdpowiedz = 8;
            ZapiszDoLogu(this.btnOdpowiedz8.Text);
            this.Close();
        }


        #region Show - wyświetlanie okna z komunikatem

        #region Pozostałe Show

        /// <summary>
        /// Shows a one-button message with the translated "Zatwierdź" caption and blocks until it
        /// is closed. The positioning below repeats what the constructor already did.
        /// p_bCzyUstawionyFocus chooses whether button 1 or the tiny btnFocus gets the focus
        /// request. The form is disposed after ShowDialog returns.
        /// </summary>
        public static void Show(string p_strKomunikat, MessageIcon p_ikonka, bool p_bCzyUstawionyFocus)
        {
            CzyPokazuje = true;

            FrmPOSDialog formKomunikat = new FrmPOSDialog(p_strKomunikat, Napisy.Napis("Zatwierdź"), p_ikonka);

            if (Parametry.FDEID  > 0)
            {
                Screen[] screenArray = Screen.AllScreens;
                Screen currentScreen = screenArray[0];
                formKomunikat.Left = currentScreen.Bounds.Width/2 - formKomunikat.Width/2;
                formKomunikat.Top = currentScreen.Bounds.Top + (currentScreen.Bounds.Height-formKomunikat.Height)/2;
                formKomunikat.StartPosition = FormStartPosition.Manual;
                Point p = new Point(formKomunikat.Left, formKomunikat.Top);
                formKomunikat.Location = p;
            }
            else 
            {
                string strStartPosition = Semafory._WartoscSemafora("DialogStartPosition");
                if (strStartPosition != string.Empty)
                {
                    if (strStartPosition == "CenterScreen".ToUpper())
                    {
                        formKomunikat.StartPosition = FormStartPosition.CenterScreen;
                    }
                    else if (strStartPosition == "CenterParent".ToUpper())
                    {
                        formKomunikat.StartPosition = FormStartPosition.CenterParent;
                    }
                    else if (strStartPosition == "Manual".ToUpper())
                    {
                        formKomunikat.StartPosition = FormStartPosition.Manual;
                    }
                    else if (strStartPosition == "WindowsDefaultBounds".ToUpper())
                    {
                        formKomunikat.StartPosition = FormStartPosition.WindowsDefaultBounds;
                    }
                    else if (strStartPosition == "WindowsDefaultLocation".ToUpper())
                    {
                        formKomunikat.StartPosition = FormStartPosition.WindowsDefaultLocation;
                    }
                }
                else
                {
                    formKomunikat.StartPosition = FormStartPosition.CenterScreen;
                }
            }

            

            if (p_bCzyUstawionyFocus == true)
            {
                formKomunikat.btnOdpowiedz1.Focus();
            }
            else
            {
                formKomunikat.btnFocus.Focus();
            }
            formKomunikat.ShowDialog();
            // CzyPokazuje is cleared as soon as the modal loop ends, before the form is disposed.
            CzyPokazuje = false;
            formKomunikat.Dispose();
        }

        /// <summary>
        /// Same as the overload above, but the log table and record ID are stored before
        /// ShowDialog, so both the Shown entry and the answer entry carry them.
        /// </summary>
        public static void Show(string p_strKomunikat, MessageIcon p_ikonka, bool p_bCzyUstawionyFocus, string TabelaDoZapisuDoLogu, long IDDoZapisuDoLogu)
        {
            CzyPokazuje = true;

            FrmPOSDialog formKomunikat = new FrmPOSDialog(p_strKomunikat, Napisy.Napis("Zatwierdź"), p_ikonka);
            formKomunikat.TabelaDoZapisuWLogu = TabelaDoZapisuDoLogu;
            formKomunikat.IDDoZapisaniaDoLogu = IDDoZapisuDoLogu;

            if (Parametry.FDEID > 0)
            {
                Screen[] screenArray = Screen.AllScreens;
                Screen currentScreen = screenArray[0];
                formKomunikat.Left = currentScreen.Bounds.Width/2 - formKomunikat.Width/2;
                formKomunikat.Top = currentScreen.Bounds.Top + (currentScreen.Bounds.Height - formKomunikat.Height) / 2;
                formKomunikat.StartPosition = FormStartPosition.Manual;
                Point p = new Point(formKomunikat.Left, formKomunikat.Top);
                formKomunikat.Location = p;
            }
            else 
            {
                string strStartPosition = Semafory._WartoscSemafora("DialogStartPosition");
                if (strStartPosition != string.Empty)
                {
                    if (strStartPosition == "CenterScreen".ToUpper())
                    {
                        formKomunikat.StartPosition = FormStartPosition.CenterScreen;
                    }
                    else if (strStartPosition == "CenterParent".ToUpper())
                    {
                        formKomunikat.StartPosition = FormStartPosition.CenterParent;
                    }
                    else if (strStartPosition == "Manual".ToUpper())
                    {
                        formKomunikat.StartPosition = FormStartPosition.Manual;
                    }
                    else if (strStartPosition == "WindowsDefaultBounds".ToUpper())
                    {
                        formKomunikat.StartPosition = FormStartPosition.WindowsDefaultBounds;
                    }
                    else if (strStartPosition == "WindowsDefaultLocation".ToUpper())
                    {
                        formKomunikat.StartPosition = FormStartPosition.WindowsDefaultLocation;
                    }
                }
                else
                {
                    formKomunikat.StartPosition = FormStartPosition.CenterScreen;
                }
            }

            

            if (p_bCzyUstawionyFocus == true)
            {
                formKomunikat.btnOdpowiedz1.Focus();
            }
            else
            {
                formKomunikat.btnFocus.Focus();
            }
            formKomunikat.ShowDialog();
            CzyPokazuje = false;
        }

        #endregion Pozostałe Show

        /// <summary>
        /// Short form that puts the focus on the confirmation button.
        /// </summary>
        public static void Show(string p_strKomunikat, MessageIcon p_ikonka)
        {
            Show(p_strKomunikat, p_ikonka, true);
        }

        /// <summary>
        /// Reads and replaces the description label's font, not the form's own font.
        /// </summary>
        public Font Font
        {
            get { return lOpisKontrolki.Font; }
            set { lOpisKontrolki.Font = value; }
        }

        /// <summary>
        /// Shows a message in bold Courier New aligned to the left, so text laid out with spaces
        /// keeps its columns. Positioning comes only from the constructor.
        /// </summary>
        public static void ShowCourier(string p_strKomunikat, MessageIcon p_ikonka)
        {
            FrmPOSDialog formKomunikat = new FrmPOSDialog(p_strKomunikat, Napisy.Napis("Zatwierdź"), p_ikonka);
            formKomunikat.Font = new Font("Courier New", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            formKomunikat.lOpisKontrolki.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            formKomunikat.ShowDialog();
        }

        #endregion Show - wyświetlanie okna z komunikatem

        /// <summary>
        /// When no button text holds a '&amp;' shortcut, Enter picks answer 1. Otherwise only keys
        /// in m_listShortcuts act, so Enter is ignored unless it was registered. Unlike a click, a
        /// shortcut closes the form without writing a log entry.
        /// </summary>
        private void FrmPOSDialog_KeyDown(object sender, KeyEventArgs e)
        {
            if (m_listShortcuts.Count == 0)
            {
                if (e.KeyCode == Keys.Enter)
                {
                    m_iOdpowiedz = 1;
                    this.Close();
                    return;
                }
            }

            if (m_listShortcuts.ContainsKey(e.KeyCode))
            {
                Kontrolki.BtnButton przycisk = PrzyciskNr(m_listShortcuts[e.KeyCode]);
                // A shortcut for a button that is hidden, or disabled through UstawDostepnosc,
                // does nothing, and the dialog stays open.
                if (!przycisk.Enabled || !przycisk.Visible)
                {
                    return;
                }

                m_iOdpowiedz = m_listShortcuts[e.KeyCode];
                this.Close();
                return;
            }
        }

        /// <summary>
        /// Returns the button for a 1-based number. Values outside 1..8 throw
        /// IndexOutOfRangeException, but m_listShortcuts only holds 1..8.
        /// </summary>
        private Kontrolki.BtnButton PrzyciskNr(int p_iNr)
        {
            Kontrolki.BtnButton[] przyciski = { btnOdpowiedz1, btnOdpowiedz2, btnOdpowiedz3, btnOdpowiedz4, btnOdpowiedz5, btnOdpowiedz6, btnOdpowiedz7, btnOdpowiedz8 };
            return przyciski[p_iNr - 1];
        }

        /// <summary>
        /// The first tick, about 10 ms after the timer starts, hides btnFocus and stops the timer,
        /// so this runs once per dialog.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            btnFocus.Visible = false;
            timer1.Enabled = false;
        }

        /// <summary>
        /// Returns the text passed to the constructor, not the label's current text.
        /// </summary>
        public string _Label
        {
            get { return strLabel; } 
        }

        /// <summary>
        /// Enables or disables one button by its 1-based number; other numbers are ignored. A
        /// disabled button also ignores its keyboard shortcut.
        /// </summary>
        public void UstawDostepnosc(int p_iNrPrzycisku, bool p_bEnabled)
        {
            switch (p_iNrPrzycisku)
            {
                case 1:
                    btnOdpowiedz1.Enabled = p_bEnabled;
                    break;
                case 2:
                    btnOdpowiedz2.Enabled = p_bEnabled;
                    break;
                case 3:
                    btnOdpowiedz3.Enabled = p_bEnabled;
                    break;
                case 4:
                    btnOdpowiedz4.Enabled = p_bEnabled;
                    break;
                case 5:
                    btnOdpowiedz5.Enabled = p_bEnabled;
                    break;
                case 6:
                    btnOdpowiedz6.Enabled = p_bEnabled;
                    break;
                case 7:
                    btnOdpowiedz7.Enabled = p_bEnabled;
                    break;
                case 8:
                    btnOdpowiedz8.Enabled = p_bEnabled;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Closes with DialogResult.Abort and leaves _Odpowiedz unchanged, so only DialogResult
        /// tells this apart from choosing button 1.
        /// </summary>
        private void LExit_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Abort;
            this.Close();
        }

        #region Ukrywanie okna POSChef (Timer)

        /// <summary>
        /// Runs every second. When the static flag is set, it is cleared first so it closes only
        /// one dialog. This dialog then closes with DialogResult.Abort, without changing _Odpowiedz
        /// or writing an answer log entry.
        /// </summary>
        private void ZegarGaszeniaNaEnter_Tick(object sender, EventArgs e)
        {
            if (MBoxPOSChef.CzyWylaczycOkno)
            {
                MBoxPOSChef.CzyWylaczycOkno = false;
                DialogResult = System.Windows.Forms.DialogResult.Abort;
                Close();
            }
        }

        #endregion - Ukrywanie okna POSChef (Timer)
       
       
        /// <summary>
        /// Records when the form appeared, for the elapsed time in ZapiszDoLogu, and writes a log
        /// entry with the label text marked (SHOW).
        /// </summary>
        private void FrmPOSDialog_Shown(object sender, EventArgs e)
        {
            m_dtPokazany = DateTime.Now;
            SQLDostep.SqlKomendy.spLOG_Zapisz(new SqlPolaczenie(), ZalogowanyUzytkownik.IDPracownika, 255, 1, Parametry.STAID, IDDoZapisaniaDoLogu, TabelaDoZapisuWLogu.Length == 0 ? null : TabelaDoZapisuWLogu, Napisy.Napis("Ekran") + ": " + lOpisKontrolki.Text + " (SHOW)");
        }

        #region Enum used for icons
        /// <summary>
        /// Enum used for simple functions. Defines what icon should be displayed on the MessageBox.
        /// </summary>
        public enum MessageIcon
        {
            /// <summary>
            /// Nothing
            /// </summary>
            Nothing,
            /// <summary>
            /// Stop
            /// </summary>
            Stop,
            /// <summary>
            /// Question
            /// </summary>
            Question,
            /// <summary>
            /// Exclamation
            /// </summary>
            Exclamation,
            /// <summary>
            /// Information
            /// </summary>
            Information,
        }
        #endregion
    }
}
