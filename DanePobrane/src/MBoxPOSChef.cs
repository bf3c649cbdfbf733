/*
 * Shows a message to the user in one of two ways, picked by the current application kind: the
 * standard message box in Kontrolki.MBox, or the FrmPOSDialog form when the kind is POSCHEF. The
 * short overloads fill in defaults and all lead to the five-argument Show, which only displays a
 * message. The Show overload that takes a title and buttons also builds the POSChef dialog itself.
 * It turns the number of the button pressed into a DialogResult, so callers get the same kind of
 * answer in both modes.
 */
using System;

using System.Windows.Forms;

namespace DanePobrane
{
    public class MBoxPOSChef
    {
        public static bool CzyWylaczycOkno = false;

        /// <summary>
        /// Error has the same value as Stop in MessageBoxIcon, so in POSChef mode the switch below
        /// maps this message to the Stop icon.
        /// </summary>
        public static void PokazKomunikatBledu(String p_strKomunikat)
        {
            Show(p_strKomunikat, MessageBoxIcon.Error, true);
        }

        /// <summary>
        /// Asterisk has the same value as Information, so in POSChef mode this becomes the
        /// Information icon.
        /// </summary>
        public static void PokazKomunikatInformacji(String p_strKomunikat)
        {
            Show(p_strKomunikat, MessageBoxIcon.Asterisk, true);
        }

        /// <summary>
        /// Like the overloads below it, this passes defaults on: no icon, focus flag true, an empty
        /// table name and ID 0.
        /// </summary>
        public static void Show(String p_strKomunikat)
        {
            Show(p_strKomunikat, MessageBoxIcon.None, true);
        }

        public static void Show(String p_strKomunikat, MessageBoxIcon p_ikona)
        {
            Show(p_strKomunikat, p_ikona, true);
        }

        public static void Show(String p_strKomunikat, MessageBoxIcon p_ikona, bool p_bCzyUstawionyFocus)
        {
            Show(p_strKomunikat, p_ikona, p_bCzyUstawionyFocus, string.Empty, 0);
        }
        /// <summary>
        /// Only displays the message and returns nothing, so it suits notices that need no answer;
        /// use the overload with buttons when the reply matters.
        /// </summary>
        public static void Show(String p_strKomunikat, MessageBoxIcon p_ikona, bool p_bCzyUstawionyFocus, String Tabela, long ID)
        {
            Kontrolki.EnumRodzajAplikacji CzyPOSChef = Kontrolki.EnumRodzajAplikacji.COM_GS;
            // A kind other than COM_GS set after switching overrides the base kind; COM_GS there
            // means no override, so RodzajAplikacji decides.
            if (Narzedzia.DaneStale.RodzajAplikacjiPoPrzelaczeniu != Kontrolki.EnumRodzajAplikacji.COM_GS)
            {
                CzyPOSChef = Narzedzia.DaneStale.RodzajAplikacjiPoPrzelaczeniu;
            }
            else
            {
                CzyPOSChef = Narzedzia.DaneStale.RodzajAplikacji;
            }

            if (CzyPOSChef != Kontrolki.EnumRodzajAplikacji.POSCHEF)
            {
                // On this path the focus flag, Tabela and ID are not used, and the box always gets
                // an empty title and a single OK button.
                Kontrolki.MBox.Show(p_strKomunikat,"", MessageBoxButtons.OK, p_ikona);
            }
            else
            {
                FrmPOSDialog.MessageIcon Ikona = FrmPOSDialog.MessageIcon.Nothing;
                // Aliases share values (Hand and Error equal Stop, Warning equals Exclamation), so
                // those icons land in these cases too; an icon that matches no case keeps Nothing.
                switch (p_ikona)
                {
                    case MessageBoxIcon.None :
                        Ikona = FrmPOSDialog.MessageIcon.Nothing;
                        break;

                    case MessageBoxIcon.Exclamation:
                        Ikona = FrmPOSDialog.MessageIcon.Exclamation;
                        break;

                    case MessageBoxIcon.Information:
                        Ikona = FrmPOSDialog.MessageIcon.Information;
                        break;

                    case MessageBoxIcon.Question:
                        Ikona = FrmPOSDialog.MessageIcon.Question;
                        break;

                    case MessageBoxIcon.Stop:
                        Ikona = FrmPOSDialog.MessageIcon.Stop;
                        break;
                }

                
                // Only the POSChef path forwards the focus flag, the table name and the ID.
                FrmPOSDialog.Show(p_strKomunikat, Ikona, p_bCzyUstawionyFocus,Tabela,ID);

            }
        }
        

//====================== MESSAGE BOX   ========================================================
		public static System.Windows.Forms.DialogResult Show(String p_strTekst, String p_strTytul,
			System.Windows.Forms.MessageBoxButtons p_buttons, System.Windows.Forms.MessageBoxIcon p_icon)
		{
			// Abort is the fallback result: it is returned when the POSChef dialog reports a
			// button number that the branch below does not map.
			System.Windows.Forms.DialogResult Wynik = System.Windows.Forms.DialogResult.Abort;
            

            Kontrolki.EnumRodzajAplikacji CzyPOSChef = Kontrolki.EnumRodzajAplikacji.COM_GS;
            if (Narzedzia.DaneStale.RodzajAplikacjiPoPrzelaczeniu != Kontrolki.EnumRodzajAplikacji.COM_GS)
            {
                CzyPOSChef = Narzedzia.DaneStale.RodzajAplikacjiPoPrzelaczeniu;
            }
            else
            {
                CzyPOSChef = Narzedzia.DaneStale.RodzajAplikacji;
            }
            
			if (CzyPOSChef != Kontrolki.EnumRodzajAplikacji.POSCHEF)
			{
            Wynik =
				Kontrolki.MBox.Show(p_strTekst, p_strTytul, p_buttons, p_icon);
			}
			else
			{
				FrmPOSDialog FormaDialog = null;
                int Odpowiedz = 0;

				String CalyTekst = p_strTekst;
				// With a title, the POSChef dialog shows it as the first line of the text, for
				// example "Error" plus "Save failed" gives "Error\r\nSave failed"; an empty title
				// adds nothing, and the title must not be null.
				if (p_strTytul.Length > 0)
				{
					CalyTekst = p_strTytul + "\r\n" + CalyTekst ;
				}

				FrmPOSDialog.MessageIcon Ikona = FrmPOSDialog.MessageIcon.Nothing;
				switch (p_icon)
				{
					case MessageBoxIcon.None :
						Ikona = FrmPOSDialog.MessageIcon.Nothing;
						break;

					case MessageBoxIcon.Exclamation:
						Ikona = FrmPOSDialog.MessageIcon.Exclamation;
						break;

					case MessageBoxIcon.Information:
						Ikona = FrmPOSDialog.MessageIcon.Information;
						break;

					case MessageBoxIcon.Question:
						Ikona = FrmPOSDialog.MessageIcon.Question;
						break;

					case MessageBoxIcon.Stop:
						Ikona = FrmPOSDialog.MessageIcon.Stop;
						break;
				}

				// The button labels come from Narzedzia.Napisy.Napis, and their order sets the
				// numbers that the dialog reports in _Odpowiedz.
				switch (p_buttons)
				{
					// tylko przycisk OK
					case MessageBoxButtons.OK:
						FormaDialog = new FrmPOSDialog(CalyTekst, Narzedzia.Napisy.Napis("OK"), Ikona);
						FormaDialog.ShowDialog();
						// With a single button the answer is not read, so OK is returned even if
						// the dialog was closed some other way.
						Wynik = DialogResult.OK;
						break;

					// przyciski yes i no
					case MessageBoxButtons.YesNo:
						FormaDialog = new FrmPOSDialog(CalyTekst, 
                            Narzedzia.Napisy.Napis("Tak"),
                            Narzedzia.Napisy.Napis("Nie"), Ikona);
						FormaDialog.ShowDialog();
                        // _Odpowiedz is the 1-based position of the button pressed, so 1 is the
                        // first label passed to the constructor.
                        Odpowiedz = FormaDialog._Odpowiedz;
						if (Odpowiedz == 1)
						{
							Wynik = DialogResult.Yes;
						}
						else if (Odpowiedz == 2)
						{
							Wynik = DialogResult.No;
						}
						break;

					// przyciski ok i cancel
					case MessageBoxButtons.OKCancel:
                        FormaDialog = new FrmPOSDialog(CalyTekst, Narzedzia.Napisy.Napis("OK"),
                            Narzedzia.Napisy.Napis("Anuluj"), Ikona);
						FormaDialog.ShowDialog();
                        Odpowiedz = FormaDialog._Odpowiedz;
						if (Odpowiedz == 1)
						{
							Wynik = DialogResult.OK;
						}
						else if (Odpowiedz == 2)
						{
							Wynik = DialogResult.Cancel;
						}
						break;

					// przyciski retry i cancel
					case MessageBoxButtons.RetryCancel:
                        FormaDialog = new FrmPOSDialog(CalyTekst, Narzedzia.Napisy.Napis("Ponów"),
                           Narzedzia.Napisy.Napis("Anuluj"), Ikona);
						FormaDialog.ShowDialog();
                        Odpowiedz = FormaDialog._Odpowiedz;
						if (Odpowiedz == 1)
						{
							Wynik = DialogResult.Retry;
						}
						else if (Odpowiedz == 2)
						{
							Wynik = DialogResult.Cancel;
						}
						break;

					// przyciski abort retry i cancel
					case MessageBoxButtons.AbortRetryIgnore:
                        FormaDialog = new FrmPOSDialog(CalyTekst, Narzedzia.Napisy.Napis("Przerwij"),
                           Narzedzia.Napisy.Napis("Ponów"), Narzedzia.Napisy.Napis("Ignoruj"), Ikona);
						FormaDialog.ShowDialog();
                        // For three buttons the number picks in label order: 1 gives Abort, 2
                        // gives Retry and 3 gives Ignore.
                        Odpowiedz = FormaDialog._Odpowiedz;
						if (Odpowiedz == 1)
						{
							Wynik = DialogResult.Abort;
						}
						else if (Odpowiedz == 2)
						{
							Wynik = DialogResult.Retry;
						}
						else if (Odpowiedz == 3)
						{
							Wynik = DialogResult.Ignore;
						}
						break;

					// przyciski yes, no i cancel
					case MessageBoxButtons.YesNoCancel:
                        FormaDialog = new FrmPOSDialog(CalyTekst, Narzedzia.Napisy.Napis("Tak"),
                            Narzedzia.Napisy.Napis("Nie"), Narzedzia.Napisy.Napis("Anuluj"), Ikona);
						FormaDialog.ShowDialog();
                        Odpowiedz = FormaDialog._Odpowiedz;
						if (Odpowiedz == 1)
						{
							Wynik = DialogResult.Yes;
						}
						else if (Odpowiedz == 2)
						{
							Wynik = DialogResult.No;
						}
						else if (Odpowiedz == 3)
						{
							Wynik = DialogResult.Cancel;
						}
						break;
				}

				// Runs only after ShowDialog returns, when the modal form has been closed, and
				// releases the form created in the matching case.
				FormaDialog.Dispose();
			}
			// In the standard box path this is whatever Kontrolki.MBox.Show returned.
			return Wynik;
		
		}
    }
}
