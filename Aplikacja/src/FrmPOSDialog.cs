/*
 * Shows a modal, always-on-top dialog with a message, an optional icon and up to six answer
 * buttons, then reports which answer was chosen. The constructors only store the message, the
 * button texts, the button images and the icon in fields. The Load handler turns them into the
 * visible form: it builds key shortcuts from the '&' markers, loads the icon, sizes the form from
 * the message's line count and the number of button rows, and places the rows from the bottom edge
 * up. A button click or a mapped key stores a number from 1 to 6 and closes the form, and the
 * caller reads m_Odpowiedz after ShowDialog returns. The static Show and ShowCourier methods wrap
 * a one-button dialog, and Show also sets CzyPokazuje while its dialog is open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Aplikacja.Properties;
using System.Windows.Forms;
using Kontrolki;
using Narzedzia;

namespace Aplikacja
{
    /// <summary>
    /// A modal dialog with a message, an icon and up to six answer buttons in rows of two. After it
    /// closes, the chosen answer (1–6) is read from m_Odpowiedz.
    /// </summary>
    public class FrmPOSDialog : Form
    {
        /// <summary>
        /// True while Show has its dialog open. Only Show sets and clears it.
        /// </summary>
        public static bool CzyPokazuje;
        /// <summary>
        /// Maps a pressed key to the 1-based number of the answer it picks.
        /// </summary>
        private SortedList<Keys, int> m_listShortcuts = new SortedList<Keys, int>();
        /// <summary>
        /// Optional images, one per button. Load copies an image onto its button only when it is
        /// non-null, so null leaves the button without a picture.
        /// </summary>
        private Image imgPrzycisk1;
        private Image imgPrzycisk2;
        private Image imgPrzycisk3;
        private Image imgPrzycisk4;
        private Image imgPrzycisk5;
        private Image imgPrzycisk6;

        /// <summary>
        /// Left at its default, MessageIcon.Nothing, when the parameterless constructor is used,
        /// because every other constructor sets it.
        /// </summary>
        private MessageIcon enumIkonka;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Message label. Load sets its text, its top and its height, and switches on HTML
        /// formatting only for "&lt;size=" messages.
        /// </summary>
        private LLabel lOpisKontrolki;
        private BtnButton btnOdpowiedz1;
        private BtnButton btnOdpowiedz2;
        private BtnButton btnOdpowiedz4;
        private BtnButton btnOdpowiedz3;
        /// <summary>
        /// Icon box. Load fills it from the resources according to enumIkonka and leaves it empty
        /// for MessageIcon.Nothing.
        /// </summary>
        private System.Windows.Forms.PictureBox pbxGrafika;
        private BtnButton btnOdpowiedz6;
        private BtnButton btnOdpowiedz5;
        /// <summary>
        /// Every text starts as string.Empty because Load reads Length on each one. An empty button
        /// text is how a constructor that takes fewer buttons keeps the remaining buttons hidden.
        /// </summary>
        private string strLabel = string.Empty;
        private string strPrzycisk1 = string.Empty;
        private string strPrzycisk2 = string.Empty;
        private string strPrzycisk3 = string.Empty;
        private string strPrzycisk4 = string.Empty;
        private string strPrzycisk5 = string.Empty;
        private string strPrzycisk6 = string.Empty;
        /// <summary>
        /// If the dialog closes without a button or a shortcut, the answer stays 1.
        /// </summary>
        private int iOdpowiedz = 1;

        /// <summary>
        /// Builds the controls only. All texts stay empty, so Load shows a single blank button 1
        /// and an empty label.
        /// </summary>
        public FrmPOSDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Message and icon only. Button 1 is still shown, blank and full-width, and with no
        /// '&amp;' texts there are no shortcuts, so Enter picks answer 1.
        /// </summary>
        public FrmPOSDialog(string p_strLabel, MessageIcon p_Ikona)
            : this()
        {
            this.strLabel = p_strLabel;
            this.enumIkonka = p_Ikona;
        }

        /// <summary>
        /// One answer. Load hides button 2 and widens button 1 to span the row.
        /// </summary>
        public FrmPOSDialog(string p_strLabel, string p_strPrzycisk1, MessageIcon p_Ikona)
            : this()
        {
            this.strLabel = p_strLabel;
            this.strPrzycisk1 = p_strPrzycisk1;
            this.enumIkonka = p_Ikona;
        }

        /// <summary>
        /// One answer with an image on its button.
        /// </summary>
        public FrmPOSDialog(string p_strLabel, string p_strPrzycisk1, Image p_imgPrzycisk1, MessageIcon p_Ikona)
            : this()
        {
            this.strLabel = p_strLabel;
            this.strPrzycisk1 = p_strPrzycisk1;
            this.imgPrzycisk1 = p_imgPrzycisk1;
            this.enumIkonka = p_Ikona;
        }

        /// <summary>
        /// Two answers side by side in a single row, so the height gets no extra rows.
        /// </summary>
        public FrmPOSDialog(string p_strLabel, string p_strPrzycisk1, string p_strPrzycisk2, MessageIcon p_Ikona)
            : this()
        {
            this.strLabel = p_strLabel;
            this.strPrzycisk1 = p_strPrzycisk1;
            this.strPrzycisk2 = p_strPrzycisk2;
            this.enumIkonka = p_Ikona;
        }

        /// <summary>
        /// Two answers, each with an optional image.
        /// </summary>
        public FrmPOSDialog(string p_strLabel, string p_strPrzycisk1, Image p_imgPrzycisk1, string p_strPrzycisk2, Image p_imgPrzycisk2, MessageIcon p_Ikona)
            : this()
        {
            this.strLabel = p_strLabel;
            this.strPrzycisk1 = p_strPrzycisk1;
            this.imgPrzycisk1 = p_imgPrzycisk1;
            this.strPrzycisk2 = p_strPrzycisk2;
            this.imgPrzycisk2 = p_imgPrzycisk2;
            this.enumIkonka = p_Ikona;
        }

        /// <summary>
        /// Three answers. Text 4 is empty, so Load widens button 3 across the second row.
        /// </summary>
        public FrmPOSDialog(string p_strLabel, string p_strPrzycisk1, string p_strPrzycisk2, string p_strPrzycisk3, MessageIcon p_Ikona)
            : this()
        {
            this.strLabel = p_strLabel;
            this.strPrzycisk1 = p_strPrzycisk1;
            this.strPrzycisk2 = p_strPrzycisk2;
            this.strPrzycisk3 = p_strPrzycisk3;
            this.enumIkonka = p_Ikona;
        }
        /// <summary>
        /// Three answers with images. The layout is the same as the three-text constructor.
        /// </summary>
        public FrmPOSDialog(string p_strLabel, string p_strPrzycisk1, Image p_imgPrzycisk1, string p_strPrzycisk2, Image p_imgPrzycisk2, string p_strPrzycisk3, Image p_imgPrzycisk3, MessageIcon p_Ikona)
            : this()
        {
            this.strLabel = p_strLabel;
            this.strPrzycisk1 = p_strPrzycisk1;
            this.imgPrzycisk1 = p_imgPrzycisk1;
            this.strPrzycisk2 = p_strPrzycisk2;
            this.imgPrzycisk2 = p_imgPrzycisk2;
            this.strPrzycisk3 = p_strPrzycisk3;
            this.imgPrzycisk3 = p_imgPrzycisk3;
            this.enumIkonka = p_Ikona;
        }

        /// <summary>
        /// Four answers in two full rows. The form grows by 120 px for the second row.
        /// </summary>
        public FrmPOSDialog(string p_strLabel, string p_strPrzycisk1, string p_strPrzycisk2, string p_strPrzycisk3, string p_strPrzycisk4, MessageIcon p_Ikona) : this()
        {
            this.strLabel = p_strLabel;
            this.strPrzycisk1 = p_strPrzycisk1;
            this.strPrzycisk2 = p_strPrzycisk2;
            this.strPrzycisk3 = p_strPrzycisk3;
            this.strPrzycisk4 = p_strPrzycisk4;
            this.enumIkonka = p_Ikona;
        }

        /// <summary>
        /// Four answers with images, in two full rows.
        /// </summary>
        public FrmPOSDialog(string p_strLabel, string p_strPrzycisk1, Image p_imgPrzycisk1, string p_strPrzycisk2, Image p_imgPrzycisk2, string p_strPrzycisk3, Image p_imgPrzycisk3, string p_strPrzycisk4, Image p_imgPrzycisk4, MessageIcon p_Ikona)
            : this()
        {
            this.strLabel = p_strLabel;
            this.strPrzycisk1 = p_strPrzycisk1;
            this.imgPrzycisk1 = p_imgPrzycisk1;
            this.strPrzycisk2 = p_strPrzycisk2;
            this.imgPrzycisk2 = p_imgPrzycisk2;
            this.strPrzycisk3 = p_strPrzycisk3;
            this.imgPrzycisk3 = p_imgPrzycisk3;
            this.strPrzycisk4 = p_strPrzycisk4;
            this.imgPrzycisk4 = p_imgPrzycisk4;
            this.enumIkonka = p_Ikona;
        }

        /// <summary>
        /// Five texts without images. Passing "" as the sixth text keeps button 6 hidden.
        /// </summary>
        public FrmPOSDialog(string p_strLabel, string p_strPrzycisk1, string p_strPrzycisk2, string p_strPrzycisk3, string p_strPrzycisk4, string p_strPrzycisk5, MessageIcon p_Ikona)
            : this(p_strLabel, p_strPrzycisk1, null, p_strPrzycisk2, null, p_strPrzycisk3, null, p_strPrzycisk4, null, p_strPrzycisk5, null, "", null, p_Ikona)
        {
            
        }
        /// <summary>
        /// Six texts without images, passed on to the fourteen-argument constructor with null
        /// images.
        /// </summary>
        public FrmPOSDialog(string p_strLabel, string p_strPrzycisk1, string p_strPrzycisk2, string p_strPrzycisk3, string p_strPrzycisk4, string p_strPrzycisk5, string p_strPrzycisk6, MessageIcon p_Ikona)
            : this(p_strLabel, p_strPrzycisk1, null, p_strPrzycisk2, null, p_strPrzycisk3, null, p_strPrzycisk4, null, p_strPrzycisk5, null,p_strPrzycisk6, null, p_Ikona)
        {

        }
        /// <summary>
        /// Five answers with images. The sixth text is "", so button 5 is widened across the third
        /// row.
        /// </summary>
        public FrmPOSDialog(string p_strLabel, string p_strPrzycisk1, Image p_imgPrzycisk1, string p_strPrzycisk2, Image p_imgPrzycisk2, string p_strPrzycisk3, Image p_imgPrzycisk3, string p_strPrzycisk4, Image p_imgPrzycisk4, string p_strPrzycisk5, Image p_imgPrzycisk5, MessageIcon p_Ikona)
            : this(p_strLabel, p_strPrzycisk1, p_imgPrzycisk1, p_strPrzycisk2, p_imgPrzycisk2, p_strPrzycisk3, p_imgPrzycisk3, p_strPrzycisk4, p_imgPrzycisk4, p_strPrzycisk5, p_imgPrzycisk5, "", null, p_Ikona)
        {
        }
        /// <summary>
        /// Sets every field. The five-text, six-text and five-image constructors end here, while
        /// the shorter ones set the same fields themselves. None of the texts may be null, since
        /// Load reads their Length.
        /// </summary>
        public FrmPOSDialog(string p_strLabel, string p_strPrzycisk1, Image p_imgPrzycisk1, string p_strPrzycisk2, Image p_imgPrzycisk2, string p_strPrzycisk3, Image p_imgPrzycisk3, string p_strPrzycisk4, Image p_imgPrzycisk4, string p_strPrzycisk5, Image p_imgPrzycisk5,string p_strPrzycisk6, Image p_imgPrzycisk6 , MessageIcon p_Ikona)
            : this()
        {
            this.strLabel = p_strLabel;
            this.strPrzycisk1 = p_strPrzycisk1;
            this.imgPrzycisk1 = p_imgPrzycisk1;
            this.strPrzycisk2 = p_strPrzycisk2;
            this.imgPrzycisk2 = p_imgPrzycisk2;
            this.strPrzycisk3 = p_strPrzycisk3;
            this.imgPrzycisk3 = p_imgPrzycisk3;
            this.strPrzycisk4 = p_strPrzycisk4;
            this.imgPrzycisk4 = p_imgPrzycisk4;
            this.strPrzycisk5 = p_strPrzycisk5;
            this.imgPrzycisk5 = p_imgPrzycisk5;
            this.strPrzycisk6 = p_strPrzycisk6;
            this.imgPrzycisk6 = p_imgPrzycisk6;
            this.enumIkonka = p_Ikona;
        }
        /// <summary>
        /// The answer number, 1 to 6, matching the button that was pressed, not its position on
        /// screen. A value written here before showing remains the result if the dialog closes
        /// without a click or a mapped key.
        /// </summary>
        public int m_Odpowiedz
        {
            get
            {
                return this.iOdpowiedz;
            }
            set
            {
                this.iOdpowiedz = value;
            }
        }

        /// <summary>
        /// Runs when the form loads, before it is first shown. All field-to-control work happens
        /// here, in this order: shortcuts, icon, label, height, visibility and widths, row
        /// positions, images.
        /// </summary>
        private void FrmPOSDialog_Load(object sender, EventArgs e)
        {
            // The loop counter i is the answer number stored in the shortcut list for that
            // button's key.
            for (int i = 1; i <= 6; i++)
            {
                // Reset on every pass, so a button without a text matches none of the '&' checks.
                string strTekst = string.Empty;
                switch (i)
                {
                    case 1: strTekst = this.strPrzycisk1; break;
                    case 2: strTekst = this.strPrzycisk2; break;
                    case 3: strTekst = this.strPrzycisk3; break;
                    case 4: strTekst = this.strPrzycisk4; break;
                    case 5: strTekst = this.strPrzycisk5; break;
                    case 6: strTekst = this.strPrzycisk6; break;
                }
                // A shortcut is the character after the last '&' in a button's text. A trailing
                // '&' makes Substring throw, and the empty catch leaves that button with no
                // shortcut.
                if (strTekst.Length != 0 && strTekst.Contains("&") && strTekst.LastIndexOf("&") + 1 <= strTekst.Length)
                {
                    // For example, "&1 Tak" gives key D1, so D1, NumPad1 and End all map to answer
                    // 1.
                    try
                    {
                        // The upper-cased character code is used as the Keys value, so '0'–'9' equal
                        // Keys.D0–D9 and 'A'–'Z' equal Keys.A–Z.
                        Keys key = (Keys)char.ToUpperInvariant(Convert.ToChar(strTekst.Substring(strTekst.LastIndexOf("&") + 1, 1)));
                        // Each digit also gets its numeric-keypad key and the key that keypad
                        // position sends with NumLock off: Insert, End, Down, Next, Left, Right,
                        // Home, Up and Prior.
                        if (key == Keys.D0)
                        {
                            this.m_listShortcuts.Add(Keys.NumPad0, i);
                            this.m_listShortcuts.Add(Keys.Insert, i);
                        }
                        if (key == Keys.D1)
                        {
                            this.m_listShortcuts.Add(Keys.NumPad1, i);
                            this.m_listShortcuts.Add(Keys.End, i);
                        }
                        if (key == Keys.D2)
                        {
                            this.m_listShortcuts.Add(Keys.NumPad2, i);
                            this.m_listShortcuts.Add(Keys.Down, i);
                        }
                        if (key == Keys.D3)
                        {
                            this.m_listShortcuts.Add(Keys.NumPad3, i);
                            this.m_listShortcuts.Add(Keys.Next, i);
                        }
                        if (key == Keys.D4)
                        {
                            this.m_listShortcuts.Add(Keys.NumPad4, i);
                            this.m_listShortcuts.Add(Keys.Left, i);
                        }
                        if (key == Keys.D5)
                        {
                            // Keypad 5 has no navigation twin here, so only D5 and NumPad5 are
                            // mapped.
                            this.m_listShortcuts.Add(Keys.NumPad5, i);
                        }
                        if (key == Keys.D6)
                        {
                            this.m_listShortcuts.Add(Keys.NumPad6, i);
                            this.m_listShortcuts.Add(Keys.Right, i);
                        }
                        if (key == Keys.D7)
                        {
                            this.m_listShortcuts.Add(Keys.NumPad7, i);
                            this.m_listShortcuts.Add(Keys.Home, i);
                        }
                        if (key == Keys.D8)
                        {
                            this.m_listShortcuts.Add(Keys.NumPad8, i);
                            this.m_listShortcuts.Add(Keys.Up, i);
                        }
                        if (key == Keys.D9)
                        {
                            this.m_listShortcuts.Add(Keys.NumPad9, i);
                            this.m_listShortcuts.Add(Keys.Prior, i);
                        }
                        // The keypad keys are added before the digit key. If two buttons use the
                        // same digit, Add throws on the first duplicate and the catch swallows it.
                        // The first button keeps all its keys and the later one gets none.
                        this.m_listShortcuts.Add(key, i);
                    }
                    catch
                    {
                    }
                }
            }
            // MessageIcon.Nothing matches no case, so the picture stays empty and the transparency
            // step below is skipped.
            switch (this.enumIkonka)
            {
                // The four icon cases each take a bitmap from the application resources.
                case MessageIcon.Exclamation:
                    this.pbxGrafika.Image = global::Aplikacja.Properties.Resources.exclamation;
                    break;

                case MessageIcon.Information:
                    this.pbxGrafika.Image = global::Aplikacja.Properties.Resources.information;
                    break;

                case MessageIcon.Question:
                    this.pbxGrafika.Image = global::Aplikacja.Properties.Resources.question;
                    break;

                case MessageIcon.Stop:
                    this.pbxGrafika.Image = global::Aplikacja.Properties.Resources.stop;
                    break;
            }
            // Light grey (204,204,204) pixels in the icon become transparent. The cast assumes
            // each resource image is a Bitmap.
            if (this.pbxGrafika.Image != null)
            {
                ((Bitmap)this.pbxGrafika.Image).MakeTransparent(Color.FromArgb(204, 204, 204));
            }
            // HTML formatting is switched on only when a "<size=" tag is present. Other tags
            // without it are shown as plain text.
            if (this.strLabel.Contains("<size="))
            {
                // A message without "<size=" keeps the label's default for AllowHtmlString.
                this.lOpisKontrolki.AllowHtmlString = true;
            }
            // The line count below is taken from this text after it is assigned.
            this.lOpisKontrolki.Text = this.strLabel;
            // The line count comes only from '\n'. Lines that wrap inside the label are not
            // counted.
            int iIleLinii = this.lOpisKontrolki.Text.Split(new string[] { "\n" }, StringSplitOptions.None).Length;
            // The width is fixed. The row layout assumes columns at x = 33 and x ≈ 267, each 200
            // px wide.
            this.Width = 500;
            // Up to 4 lines gives 300 px, and each extra line adds 25 px, capped at 800. For
            // example, 10 lines gives 300 + 25·6 = 450. The rows added below can push the height
            // past the cap.
            this.Height = Math.Min(800, 300 + Math.Max(0, 25 * (iIleLinii - 4)));
            // These checks look only at the texts, so rows are added even when button 1 is empty
            // and everything below is hidden. None of the texts may be null, since Length is read
            // on them.
            if (this.strPrzycisk3.Length > 0 || this.strPrzycisk4.Length > 0)
            {
                // The second row adds 120 px: a 100 px button plus a 20 px gap.
                Height = Height + 120;
            }
            // The third row adds 130 px. This check is independent of the one above, so texts 5
            // and 6 add height even when texts 3 and 4 are empty.
            if (this.strPrzycisk5.Length > 0 || this.strPrzycisk6.Length > 0)
            {
                Height = Height + 130;
            }
            // Text 1 decides everything. When it is empty, the else branch hides buttons 2 to 6
            // whatever their texts are.
            if (this.strPrzycisk1.Length > 0)
            {
                this.btnOdpowiedz1.Text = this.strPrzycisk1;
                this.btnOdpowiedz1.Visible = true;
                if (this.strPrzycisk2.Length > 0)
                {
                    this.btnOdpowiedz2.Text = this.strPrzycisk2;
                    this.btnOdpowiedz2.Visible = true;
                }
                else
                {
                    this.btnOdpowiedz2.Visible = false;
                    // A lone button spans the whole row, from x = 33 to the right edge of the
                    // right column (267 + 200 = 467), so the width is 434.
                    this.btnOdpowiedz1.Width = 434;
                }
                // Each left button is shown by its own text. Button 3 can appear even when button
                // 2 is hidden.
                if (this.strPrzycisk3.Length > 0)
                {
                    this.btnOdpowiedz3.Text = this.strPrzycisk3;
                    this.btnOdpowiedz3.Visible = true;
                }
                else
                {
                    this.btnOdpowiedz3.Visible = false;
                }
                // When text 4 is empty, button 3 is widened across the row. If text 3 is empty but
                // text 4 is not, button 4 stands alone in the right column and nothing is widened.
                if (this.strPrzycisk4.Length > 0)
                {
                    this.btnOdpowiedz4.Text = this.strPrzycisk4;
                    this.btnOdpowiedz4.Visible = true;
                }
                else
                {
                    this.btnOdpowiedz4.Visible = false;
                    this.btnOdpowiedz3.Width = 434;
                }
                if (this.strPrzycisk5.Length > 0)
                {
                    this.btnOdpowiedz5.Text = this.strPrzycisk5;
                    this.btnOdpowiedz5.Visible = true;
                }
                else
                {
                    this.btnOdpowiedz5.Visible = false;
                }
                // Same rule for the third row: a missing text 6 widens button 5 to 434.
                if (this.strPrzycisk6.Length > 0)
                {
                    this.btnOdpowiedz6.Text = this.strPrzycisk6;
                    this.btnOdpowiedz6.Visible = true;
                }
                else
                {
                    this.btnOdpowiedz6.Visible = false;
                    btnOdpowiedz5.Width = 434;
                }
            }
            else
            {
                // A blank, visible button 1 keeps a way to close the dialog by mouse when no
                // answer text is given.
                this.btnOdpowiedz1.Text = "";
                this.btnOdpowiedz1.Visible = true;
                this.btnOdpowiedz2.Visible = false;
                this.btnOdpowiedz3.Visible = false;
                this.btnOdpowiedz4.Visible = false;
                this.btnOdpowiedz5.Visible = false;
                this.btnOdpowiedz6.Visible = false;
            }
            // Overrides the designer's top of 10. The label heights below assume it starts at 20.
            this.lOpisKontrolki.Top = 20;
            // The top values are measured from the form's outer Height. The bottom row sits 30 px
            // above it and rows are 20 px apart. With 100 px buttons and Height 420, the row tops
            // are 290 and 170, and the label gets 420 − 280 = 140 px.
            if (this.btnOdpowiedz4.Visible || this.btnOdpowiedz3.Visible)
            {
                // Both columns are set together, so a hidden button also gets a position. Button 1
                // is placed above button 3 and button 2 above button 4.
                this.btnOdpowiedz4.Top = this.Height - this.btnOdpowiedz4.Height - 30;
                this.btnOdpowiedz3.Top = this.Height - this.btnOdpowiedz3.Height - 30;
                this.btnOdpowiedz2.Top = this.Height - this.btnOdpowiedz4.Height - this.btnOdpowiedz2.Height - 50;
                this.btnOdpowiedz1.Top = this.Height - this.btnOdpowiedz3.Height - this.btnOdpowiedz1.Height - 50;
                this.lOpisKontrolki.Height = this.Height - this.btnOdpowiedz1.Height - this.btnOdpowiedz3.Height - 80;
            }
            else
            {
                // One row only. With Height 300 the buttons sit at 170 and the label gets 300 −
                // 100 − 60 = 140 px.
                this.btnOdpowiedz2.Top = this.Height - this.btnOdpowiedz2.Height - 30;
                this.btnOdpowiedz1.Top = this.Height - this.btnOdpowiedz1.Height - 30;
                this.lOpisKontrolki.Height = this.Height - this.btnOdpowiedz1.Height - 60;
            }
            // This block runs after the two-row layout and overwrites the row 1 and row 2
            // positions, so the order matters. With six buttons and a short message, Height = 300
            // + 120 + 130 = 550. The row tops are then 420, 300 and 160, and the label height is
            // 130.
            if (this.btnOdpowiedz5.Visible || this.btnOdpowiedz6.Visible)
            {
                // The third row goes at the bottom, and rows one and two are pushed up by one
                // button height plus 20 px each.
                this.btnOdpowiedz6.Top = this.Height - this.btnOdpowiedz6.Height - 30;
                this.btnOdpowiedz5.Top = this.Height - this.btnOdpowiedz5.Height - 30;
                this.btnOdpowiedz4.Top = this.Height - this.btnOdpowiedz6.Height - this.btnOdpowiedz4.Height - 50;
                this.btnOdpowiedz3.Top = this.Height - this.btnOdpowiedz5.Height - this.btnOdpowiedz3.Height - 50;
                this.btnOdpowiedz2.Top = this.Height - this.btnOdpowiedz6.Height - this.btnOdpowiedz4.Height - this.btnOdpowiedz2.Height - 90;
                this.btnOdpowiedz1.Top = this.Height - this.btnOdpowiedz5.Height - this.btnOdpowiedz3.Height - this.btnOdpowiedz1.Height - 90;
                this.lOpisKontrolki.Height = this.Height - this.btnOdpowiedz1.Height - this.btnOdpowiedz3.Height - this.btnOdpowiedz5.Height - 120;
            }
            // Images are applied after sizing, and each image follows its button index even when
            // that button is hidden.
            if (this.imgPrzycisk1 != null)
            {
                this.btnOdpowiedz1.Image = this.imgPrzycisk1;
            }
            if (this.imgPrzycisk2 != null)
            {
                this.btnOdpowiedz2.Image = this.imgPrzycisk2;
            }
            if (this.imgPrzycisk3 != null)
            {
                this.btnOdpowiedz3.Image = this.imgPrzycisk3;
            }
            if (this.imgPrzycisk4 != null)
            {
                this.btnOdpowiedz4.Image = this.imgPrzycisk4;
            }
            if (this.imgPrzycisk5 != null)
            {
                this.btnOdpowiedz5.Image = this.imgPrzycisk5;
            }
            if (this.imgPrzycisk6 != null)
            {
                this.btnOdpowiedz6.Image = this.imgPrzycisk6;
            }
        }

        /// <summary>
        /// Close sets the answer first, and callers read m_Odpowiedz rather than the DialogResult.
        /// </summary>
        private void btnOdpowiedz1_Click(object sender, EventArgs e)
        {
            // Every button handler stores its own number and closes the form. None of them sets
            // DialogResult.
            this.iOdpowiedz = 1;
            base.Close();
        }

        /// <summary>
        /// Answer 2, the right button of the first row.
        /// </summary>
        private void btnOdpowiedz2_Click(object sender, EventArgs e)
        {
            this.iOdpowiedz = 2;
            base.Close();
        }

        /// <summary>
        /// Answer 3, the left button of the second row.
        /// </summary>
        private void btnOdpowiedz3_Click(object sender, EventArgs e)
        {
            this.iOdpowiedz = 3;
            base.Close();
        }

        /// <summary>
        /// Answer 4, the right button of the second row.
        /// </summary>
        private void btnOdpowiedz4_Click(object sender, EventArgs e)
        {
            this.iOdpowiedz = 4;
            base.Close();
        }

        /// <summary>
        /// Answer 5, the left button of the third row.
        /// </summary>
        private void btnOdpowiedz5_Click(object sender, EventArgs e)
        {
            this.iOdpowiedz = 5;
            base.Close();
        }

        /// <summary>
        /// Answer 6, the right button of the third row.
        /// </summary>
        private void btnOdpowiedz6_Click(object sender, EventArgs e)
        {
            this.iOdpowiedz = 6;
            base.Close();
        }

        /// <summary>
        /// Shows the message with one button whose text comes from Napisy.Napis. Nothing is
        /// returned, and with one button the answer would be 1 anyway.
        /// </summary>
        public static void Show(string p_strKomunikat, MessageIcon p_ikonka)
        {
            // Set before the dialog is built and cleared only after ShowDialog returns, so it
            // stays true for the whole modal loop.
            CzyPokazuje = true;
            FrmPOSDialog dlg = new FrmPOSDialog(p_strKomunikat, Napisy.Napis("Zatwierdź"), p_ikonka);
            // An empty setting centres the dialog on the screen. A value is matched only against
            // the uppercase mode names, e.g. "CENTERSCREEN". Any other non-empty value keeps the
            // designer's CenterParent.
            string pozcja = Semafory._WartoscSemafora("KDS.DialogStartPosition");
            if (pozcja.Length > 0)
            {
                if (pozcja == ("CenterScreen").ToUpper()) {
                    dlg.StartPosition = FormStartPosition.CenterScreen;
                }
                else if (pozcja == ("CenterParent").ToUpper()) {
                    dlg.StartPosition = FormStartPosition.CenterParent;
                }
                else if (pozcja == ("Manual").ToUpper()) {
                    dlg.StartPosition = FormStartPosition.Manual;
                }
                else if (pozcja == ("WindowsDefaultBounds").ToUpper()) {
                    dlg.StartPosition = FormStartPosition.WindowsDefaultBounds;
                }
                else if (pozcja == ("WindowsDefaultLocation").ToUpper()) {
                    dlg.StartPosition = FormStartPosition.WindowsDefaultLocation;
                }
            }
            else
            {
               // With no setting, this overrides the designer's CenterParent.
               dlg.StartPosition= FormStartPosition.CenterScreen;
            }
            // Blocks until a button, a mapped key or Enter closes the form.
            dlg.ShowDialog();
            CzyPokazuje = false;
        }

        /// <summary>
        /// This hides Form.Font instead of overriding it. Only a reference typed as FrmPOSDialog
        /// reaches the label's font. Through a Form reference, the form's own font is set.
        /// </summary>
        public System.Drawing.Font Font {
            // Reads and writes the label's font, so the button fonts are unaffected.
            get {
                return this.lOpisKontrolki.Font;
            }
            set
            {
                this.lOpisKontrolki.Font = value;
            }
        }

        /// <summary>
        /// Left-aligned monospaced text, for messages laid out in columns. Unlike Show, this leaves
        /// CzyPokazuje alone and keeps the CenterParent start position.
        /// </summary>
        public static void ShowCourier(string p_strKomunikat, MessageIcon p_ikonka)
        {
            // The same single-button dialog as Show.
            FrmPOSDialog dlg = new FrmPOSDialog(p_strKomunikat, Napisy.Napis("Zatwierdź"), p_ikonka);
            // Goes to the label through the hiding Font property, because dlg is typed
            // FrmPOSDialog.
            dlg.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            // Overrides the designer's centred alignment, which would break column-aligned text.
            dlg.lOpisKontrolki.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            dlg.ShowDialog();
        }

        /// <summary>
        /// With no shortcuts at all, Enter picks answer 1. Once any shortcut exists, Enter does
        /// nothing. KeyCode carries no modifiers, so Shift+1 also matches D1.
        /// </summary>
        private void FrmPOSDialog_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter counts only when the list is empty, which in practice means no button text
            // contains an '&'.
            if (this.m_listShortcuts.Count == 0)
            {
                if (e.KeyCode == Keys.Return)
                {
                    this.iOdpowiedz = 1;
                    base.Close();
                }
            }
            else if (this.m_listShortcuts.ContainsKey(e.KeyCode))
            {
                this.iOdpowiedz = this.m_listShortcuts[e.KeyCode];
                base.Close();
            }
        }

        /// <summary>
        /// Disposes the designer container, if there is one, and then the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Load later replaces the button tops, the label top and height, the form
        /// height and some button widths. The x positions, the 200×100 button size, TopMost, the
        /// fixed border and the hidden control box stay as set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.lOpisKontrolki = new LLabel();
            this.btnOdpowiedz1 = new BtnButton();
            this.btnOdpowiedz2 = new BtnButton();
            this.btnOdpowiedz4 = new BtnButton();
            this.btnOdpowiedz3 = new BtnButton();
            this.pbxGrafika = new System.Windows.Forms.PictureBox();
            this.btnOdpowiedz6 = new BtnButton();
            this.btnOdpowiedz5 = new BtnButton();
            ((System.ComponentModel.ISupportInitialize)(this.pbxGrafika)).BeginInit();
            this.SuspendLayout();
            // 
            // lOpisKontrolki
            // 
            this.lOpisKontrolki.Appearance.BackColor = Color.Transparent;
            this.lOpisKontrolki.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lOpisKontrolki.Appearance.Options.UseBackColor = true;
            this.lOpisKontrolki.Appearance.Options.UseFont = true;
            this.lOpisKontrolki.Appearance.Options.UseTextOptions = true;
            this.lOpisKontrolki.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lOpisKontrolki.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lOpisKontrolki.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lOpisKontrolki.Location = new System.Drawing.Point(79, 10);
            this.lOpisKontrolki.Name = "lOpisKontrolki";
            this.lOpisKontrolki.Size = new System.Drawing.Size(387, 100);
            this.lOpisKontrolki.TabIndex = 0;
            this.lOpisKontrolki.Text = "lLabel1";
            // 
            // btnOdpowiedz1
            // 
            this.btnOdpowiedz1.AllowFocus = false;
            this.btnOdpowiedz1.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnOdpowiedz1.Appearance.Options.UseFont = true;
            this.btnOdpowiedz1.Appearance.Options.UseTextOptions = true;
            this.btnOdpowiedz1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnOdpowiedz1.Location = new System.Drawing.Point(33, 130);
            this.btnOdpowiedz1.MinimumSize = new System.Drawing.Size(60, 60);
            this.btnOdpowiedz1.Name = "btnOdpowiedz1";
            this.btnOdpowiedz1.Size = new System.Drawing.Size(200, 100);
            this.btnOdpowiedz1.TabIndex = 1;
            this.btnOdpowiedz1.Text = "btnOdpowiedz1";
            this.btnOdpowiedz1.Visible = false;
            this.btnOdpowiedz1.Click += new System.EventHandler(this.btnOdpowiedz1_Click);
            // 
            // btnOdpowiedz2
            // 
            this.btnOdpowiedz2.AllowFocus = false;
            this.btnOdpowiedz2.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnOdpowiedz2.Appearance.Options.UseFont = true;
            this.btnOdpowiedz2.Appearance.Options.UseTextOptions = true;
            this.btnOdpowiedz2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnOdpowiedz2.Location = new System.Drawing.Point(267, 130);
            this.btnOdpowiedz2.MinimumSize = new System.Drawing.Size(60, 60);
            this.btnOdpowiedz2.Name = "btnOdpowiedz2";
            this.btnOdpowiedz2.Size = new System.Drawing.Size(200, 100);
            this.btnOdpowiedz2.TabIndex = 2;
            this.btnOdpowiedz2.Text = "btnOdpowiedz2";
            this.btnOdpowiedz2.Visible = false;
            this.btnOdpowiedz2.Click += new System.EventHandler(this.btnOdpowiedz2_Click);
            // 
            // btnOdpowiedz4
            // 
            this.btnOdpowiedz4.AllowFocus = false;
            this.btnOdpowiedz4.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnOdpowiedz4.Appearance.Options.UseFont = true;
            this.btnOdpowiedz4.Appearance.Options.UseTextOptions = true;
            this.btnOdpowiedz4.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnOdpowiedz4.Location = new System.Drawing.Point(266, 250);
            this.btnOdpowiedz4.MinimumSize = new System.Drawing.Size(60, 60);
            this.btnOdpowiedz4.Name = "btnOdpowiedz4";
            this.btnOdpowiedz4.Size = new System.Drawing.Size(200, 100);
            this.btnOdpowiedz4.TabIndex = 4;
            this.btnOdpowiedz4.Text = "btnOdpowiedz4";
            this.btnOdpowiedz4.Visible = false;
            this.btnOdpowiedz4.Click += new System.EventHandler(this.btnOdpowiedz4_Click);
            // 
            // btnOdpowiedz3
            // 
            this.btnOdpowiedz3.AllowFocus = false;
            this.btnOdpowiedz3.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnOdpowiedz3.Appearance.Options.UseFont = true;
            this.btnOdpowiedz3.Appearance.Options.UseTextOptions = true;
            this.btnOdpowiedz3.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnOdpowiedz3.Location = new System.Drawing.Point(33, 250);
            this.btnOdpowiedz3.MinimumSize = new System.Drawing.Size(60, 60);
            this.btnOdpowiedz3.Name = "btnOdpowiedz3";
            this.btnOdpowiedz3.Size = new System.Drawing.Size(200, 100);
            this.btnOdpowiedz3.TabIndex = 3;
            this.btnOdpowiedz3.Text = "btnOdpowiedz3";
            this.btnOdpowiedz3.Visible = false;
            this.btnOdpowiedz3.Click += new System.EventHandler(this.btnOdpowiedz3_Click);
            // 
            // pbxGrafika
            // 
            this.pbxGrafika.BackColor = Color.Transparent;
            this.pbxGrafika.Location = new System.Drawing.Point(7, 28);
            this.pbxGrafika.Name = "pbxGrafika";
            this.pbxGrafika.Size = new System.Drawing.Size(60, 60);
            this.pbxGrafika.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbxGrafika.TabIndex = 6;
            this.pbxGrafika.TabStop = false;
            // 
            // btnOdpowiedz6
            // 
            this.btnOdpowiedz6.AllowFocus = false;
            this.btnOdpowiedz6.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnOdpowiedz6.Appearance.Options.UseFont = true;
            this.btnOdpowiedz6.Appearance.Options.UseTextOptions = true;
            this.btnOdpowiedz6.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnOdpowiedz6.Location = new System.Drawing.Point(266, 370);
            this.btnOdpowiedz6.MinimumSize = new System.Drawing.Size(60, 60);
            this.btnOdpowiedz6.Name = "btnOdpowiedz6";
            this.btnOdpowiedz6.Size = new System.Drawing.Size(200, 100);
            this.btnOdpowiedz6.TabIndex = 8;
            this.btnOdpowiedz6.Text = "btnOdpowiedz6";
            this.btnOdpowiedz6.Visible = false;
            this.btnOdpowiedz6.Click += new System.EventHandler(this.btnOdpowiedz6_Click);
            // 
            // btnOdpowiedz5
            // 
            this.btnOdpowiedz5.AllowFocus = false;
            this.btnOdpowiedz5.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnOdpowiedz5.Appearance.Options.UseFont = true;
            this.btnOdpowiedz5.Appearance.Options.UseTextOptions = true;
            this.btnOdpowiedz5.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnOdpowiedz5.Location = new System.Drawing.Point(33, 370);
            this.btnOdpowiedz5.MinimumSize = new System.Drawing.Size(60, 60);
            this.btnOdpowiedz5.Name = "btnOdpowiedz5";
            this.btnOdpowiedz5.Size = new System.Drawing.Size(200, 100);
            this.btnOdpowiedz5.TabIndex = 7;
            this.btnOdpowiedz5.Text = "btnOdpowiedz5";
            this.btnOdpowiedz5.Visible = false;
            this.btnOdpowiedz5.Click += new System.EventHandler(this.btnOdpowiedz5_Click);
            // 
            // FrmPOSDialog
            // 
            this.ClientSize = new System.Drawing.Size(498, 494);
            this.ControlBox = false;
            this.Controls.Add(this.btnOdpowiedz6);
            this.Controls.Add(this.btnOdpowiedz5);
            this.Controls.Add(this.pbxGrafika);
            this.Controls.Add(this.btnOdpowiedz4);
            this.Controls.Add(this.btnOdpowiedz3);
            this.Controls.Add(this.btnOdpowiedz2);
            this.Controls.Add(this.btnOdpowiedz1);
            this.Controls.Add(this.lOpisKontrolki);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmPOSDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FrmPOSDialog_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPOSDialog_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pbxGrafika)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Nothing shows the dialog without an icon.
        /// </summary>
        public enum MessageIcon
        {
            /// <summary>
            /// Nothing is the first member and so the default, which is what enumIkonka holds after
            /// the parameterless constructor.
            /// </summary>
            Nothing,
            Stop,
            Question,
            Exclamation,
            Information
        }
    }
}
