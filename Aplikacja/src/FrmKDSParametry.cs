/*
 * Settings dialog for the KDS display, backed by the static members of KDSParametry. When the form
 * loads, it translates every caption through Napisy.Napis, rebuilds the three drop-down lists and
 * copies the stored values into the controls. Clicking save copies the controls back into
 * KDSParametry and calls Zapisz. The designer gives that button DialogResult.OK, so the dialog
 * closes as OK afterwards. The three colour buttons keep the chosen colour in their own BackColor,
 * which is read again only on save.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Narzedzia;

namespace Aplikacja
{
    public partial class FrmKDSParametry : System.Windows.Forms.Form
    {
        /// <summary>
        /// InitializeComponent sets the designer defaults, such as numTick 3 and the colours green,
        /// orange and red. Any control that the load step fails to reach keeps these values.
        /// </summary>
        public FrmKDSParametry()
        {
            InitializeComponent();
        }

        private void FrmKDSParametry_Load(object sender, EventArgs e)
        {
            this.Text = Napisy.Napis("Parametry");
            this.lRodzajKDS.Text = Napisy.Napis("Rodzaj KDS");
            // The designer list has four entries and is replaced here by seven. Load casts
            // _KDSRodzaj to int to get the index, and save casts the index back to EnumKDSRodzaje.
            // Position N therefore stands for enum value N, so reordering or inserting entries
            // changes what each stored value means.
            this.cbRodzajKDS.Items.Clear();
            this.cbRodzajKDS.Items.AddRange(new object[] {
                                                Napisy.Napis("Zwykły"),
                                                Napisy.Napis("Uproszczony"),
                                                Napisy.Napis("Przywolywacz"),
                                                Napisy.Napis("Z filtrem szczegółów"),
                                                Napisy.Napis("Uproszczony z filtrem szczegółów"),
                                                Napisy.Napis("Elementarny"),
                                                Napisy.Napis("Wydawka")
                                                                   });
            this.lDwustanowy.Text = Napisy.Napis("Czy powiadamianie o marche");
            this.lSSGNr.Text = Napisy.Napis("Grupa stanowisk sprzedaży z którą współpracuje");
            this.lPSZNazwa.Text = Napisy.Napis("Nazwa PSZ, z którym współpracuje");
            this.lTick.Text = Napisy.Napis("Jak często odczytywać dane z serwera [s]");
            this.lCzasAlertu.Text = Napisy.Napis("Jak długo prezentowana jest informacja o nowym zdarzeniu [s]");
            this.lUkryjDomyslneZestawu.Text = Napisy.Napis("Czy ukryć domyślne składniki zestawu");
            // The translated label and the translated remark in parentheses are joined with no
            // space between them.
            this.lMalyZnak.Text = Napisy.Napis("Wielkość małego znaku") + "(" + Napisy.Napis("składniki, komentarze") + ")";
            this.lSredniZnak.Text = Napisy.Napis("Wielkość średniego znaku") + "(" + Napisy.Napis("pozycje") + ")";
            this.lDuzyZnak.Text = Napisy.Napis("Wielkość dużego znaku") + "(" + Napisy.Napis("wykrzyknik, alert") + ")";
            this.lSortowanie.Text = Napisy.Napis("Sortowanie pozycji na rachunkach");
            this.lCzyUkrycSzczegoloweInformacjeNaglowka.Text = Napisy.Napis("Czy ukryć szczegółowe informacje nagłówka");
            this.lPokazujCzasKtoryUplynal.Text = Napisy.Napis("Pokazuj czas, który upłynął");
            this.lSredniCzasRealizacjiMinuty.Text = Napisy.Napis("Ilość minut dla których obliczany jest średni czas realizacji dla wydawki");
            this.lSredniCzasRealizacjiRachunki.Text = Napisy.Napis("Ilość rachunków dla których obliczany jest średni czas realizacji dla wydawki");
            this.lZnakNaglowka.Text = Napisy.Napis("Wielkość znaku nagłówka");
            this.lZnakSzczegolow.Text = Napisy.Napis("Wielkość znaku szczegółów");
            this.lZnakSubNaglowka.Text = Napisy.Napis("Wielkość znaku subnagłówka");
            this.lKolor1.Text = Napisy.Napis("Ustaw kolor 1 dla minut");
            this.lKolor2.Text = Napisy.Napis("Ustaw kolor 2 dla minut");
            this.lKolor3.Text = Napisy.Napis("Ustaw kolor 3 dla minut");
            // The position of each entry is what is stored in _KDSSortowanie, so the order of this
            // list is the stored meaning.
            this.cbSortowanie.Items.Clear();
            this.cbSortowanie.Items.AddRange(new object[] { Napisy.Napis("Kolejność podawania, Nr pozycji"),
                                                            Napisy.Napis("Najdroższe, Kolejność podawania, Nr pozycji"),
                                                            Napisy.Napis("Czas wykonania, Kolejność podawania, Nr pozycji")});
            this.lSortowanieDSR.Text = Napisy.Napis("Sortowanie rachunków");
            this.cbSortowanieDSR.Items.Clear();
            // A semaphore value of exactly "1" gives a ten-entry list, and any other value gives
            // two entries. The stored _KDSKolejnoscDSR is read against whichever list is built, so
            // the same number can mean a different order when the semaphore changes.
            if (Semafory._WartoscSemafora("KDS.Przesortowanie") == "1")
            {
                this.cbSortowanieDSR.Items.AddRange(new object[] { Napisy.Napis("wg czasu otwarcia od najmłodszych"),
                                                                Napisy.Napis("wg czasu otwarcia od najstarszych"),
                                                                Napisy.Napis("wg najmłodszej nieobsłużonej pozycji"),
                                                                Napisy.Napis("wg najstarszej nieobsłużonej pozycji"),
                                                                Napisy.Napis("wg czasu zamówienia od najmłodszych"),
                                                                Napisy.Napis("wg czasu zamówienia od najstarszych"),
                                                                Napisy.Napis("wg czasu przygotowania od najmłodszych"),
                                                                Napisy.Napis("wg czasu przygotowania od najstarszych"),
                                                                Napisy.Napis("wg czasu dostarczenie od najmłodszych"),
                                                                Napisy.Napis("wg czasu dostarczenie od najstarszych")});
            }
            else
            {
                this.cbSortowanieDSR.Items.AddRange(new object[] { Napisy.Napis("od najmłodszych do najstarszych"),
                                                                   Napisy.Napis("od najstarszych do najmłodszych ")});
            }
            this.btnCancel.Text = Napisy.Napis("Anuluj");
            this.btnSave.Text = Napisy.Napis("Zapisz");
            // Assigning NumericUpDown.Value outside Minimum..Maximum throws, and so does assigning
            // ComboBox.SelectedIndex beyond the item count. The first failure stops the sequence.
            // For example, a stored _KDSTick of 0 is below Minimum 1 and throws on the numTick
            // line. The alert time set just before it stays loaded, and every later control keeps
            // its designer default. The user then only sees a warning.
            try
            {
                this.numCzasAlertu.Value = KDSParametry._KDSCzasAlertu;
                this.numTick.Value = KDSParametry._KDSTick;
                this.chUkryjDomyslneZestawu.Checked = KDSParametry._KDSUkryjDomyslneZestawu;
                this.chUkryjSzczegoloweInformacjeNaglowka.Checked = KDSParametry._KDSUkryjSzczegoloweInformacjeNaglowka;
                this.chDwustanowy.Checked = KDSParametry._KDSDwustanowy;
                this.cbSortowanie.SelectedIndex = KDSParametry._KDSSortowanie;
                this.numMalyZnak.Value = KDSParametry._KDSMalyZnak;
                this.numSredniZnak.Value = KDSParametry._KDSSredniZnak;
                this.numDuzyZnak.Value = KDSParametry._KDSDuzyZnak;                                
                this.numZnakSzczegolow.Value = KDSParametry._KDSZnakSzczegolow;
                this.numZnakNaglowka.Value = KDSParametry._KDSZnakNaglowka;
                this.numZnakSubNaglowka.Value = KDSParametry._KDSZnakSubNaglowka;
                // Seven items allow indexes 0 to 6. A larger enum value throws and ends the
                // loading here.
                this.cbRodzajKDS.SelectedIndex = (int)KDSParametry._KDSRodzaj;                                                                          
                this.numSSGNr.Value = KDSParametry._KDSSSGNr;                
                this.tbPSZNazwa.Text = KDSParametry._KDSPSZNazwa;
                // A stored value of 5 with only the two-entry list is skipped rather than thrown.
                // The list stays with no selection, SelectedIndex -1, because it was just cleared.
                if (KDSParametry._KDSKolejnoscDSR < this.cbSortowanieDSR.Items.Count)
                    this.cbSortowanieDSR.SelectedIndex = KDSParametry._KDSKolejnoscDSR;
                this.chPokazujCzasKtoryUplynal.Checked = KDSParametry._KDSPokazujCzasKtoryUplynal;
                this.numSredniCzasRealizacjiMinuty.Value = KDSParametry._KDSSredniCzasWydawkiMinuty;
                this.numSredniCzasRealizacjiRachunki.Value = KDSParametry._KDSSredniCzasWydawkiRachunki;
                this.numKolor2.Value = KDSParametry._KDSKolor2Minut;
                this.numKolor3.Value = KDSParametry._KDSKolor3Minut;
                // FromArgb(int) unpacks alpha, red, green and blue from the value that save wrote
                // with ToArgb, so the colour makes the full round trip.
                this.btnKolor1.BackColor = Color.FromArgb(KDSParametry._KDSKolor1);
                this.btnKolor2.BackColor = Color.FromArgb(KDSParametry._KDSKolor2);
                this.btnKolor3.BackColor = Color.FromArgb(KDSParametry._KDSKolor3);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Napisy.Napis("Błąd odczytu konfiguracji") + "\r\n" + ex.Message, Napisy.Napis("Konfiguracja"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Writes every control back in the same order that the load step reads them, then persists
        /// the values.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // The decimal-to-int cast truncates. These controls have no decimal places, so nothing
            // is lost. The font sizes below keep their decimal type and so keep their single
            // decimal place.
            KDSParametry._KDSCzasAlertu = (int)this.numCzasAlertu.Value;
            KDSParametry._KDSTick = (int)this.numTick.Value;
            KDSParametry._KDSUkryjDomyslneZestawu = this.chUkryjDomyslneZestawu.Checked;
            KDSParametry._KDSUkryjSzczegoloweInformacjeNaglowka = this.chUkryjSzczegoloweInformacjeNaglowka.Checked;
            KDSParametry._KDSDwustanowy = this.chDwustanowy.Checked;
            KDSParametry._KDSSortowanie = this.cbSortowanie.SelectedIndex;
            KDSParametry._KDSMalyZnak = this.numMalyZnak.Value;
            KDSParametry._KDSSredniZnak = this.numSredniZnak.Value;
            KDSParametry._KDSDuzyZnak = this.numDuzyZnak.Value;           
            KDSParametry._KDSZnakSzczegolow = this.numZnakSzczegolow.Value;
            KDSParametry._KDSZnakNaglowka = this.numZnakNaglowka.Value;
            KDSParametry._KDSZnakSubNaglowka = this.numZnakSubNaglowka.Value;
            // When nothing is selected, SelectedIndex is -1, and the previous _KDSRodzaj is kept
            // rather than cast into an invalid enum value.
            if (this.cbRodzajKDS.SelectedIndex >= 0)
                KDSParametry._KDSRodzaj = (EnumKDSRodzaje)this.cbRodzajKDS.SelectedIndex;                                                   
            KDSParametry._KDSSSGNr = (int)this.numSSGNr.Value;                      
            // Leading and trailing spaces are stripped before the name is stored.
            KDSParametry._KDSPSZNazwa = this.tbPSZNazwa.Text.Trim();
            // This preserves the stored order when load left the list unselected, as described at
            // the guard there.
            if (this.cbSortowanieDSR.SelectedIndex >= 0)
                KDSParametry._KDSKolejnoscDSR = this.cbSortowanieDSR.SelectedIndex;
            KDSParametry._KDSPokazujCzasKtoryUplynal = this.chPokazujCzasKtoryUplynal.Checked;
            KDSParametry._KDSSredniCzasWydawkiMinuty = (int)this.numSredniCzasRealizacjiMinuty.Value;
            KDSParametry._KDSSredniCzasWydawkiRachunki = (int)this.numSredniCzasRealizacjiRachunki.Value;
            KDSParametry._KDSKolor2Minut = (int)this.numKolor2.Value;
            KDSParametry._KDSKolor3Minut = (int)this.numKolor3.Value;
            // ToArgb keeps the alpha channel, which FromArgb restores on the next load.
            KDSParametry._KDSKolor1 = this.btnKolor1.BackColor.ToArgb();
            KDSParametry._KDSKolor2 = this.btnKolor2.BackColor.ToArgb();
            KDSParametry._KDSKolor3 = this.btnKolor3.BackColor.ToArgb();
            // Zapisz runs only after every value has been assigned, so it works with the complete
            // new set.
            KDSParametry.Zapisz();
        }

        /// <summary>
        /// Shared handler for all three colour buttons. The sender is the button that was clicked,
        /// and its BackColor becomes the stored colour. Cancelling the colour dialog leaves the
        /// colour unchanged.
        /// </summary>
        private void btnKolor_Click(object sender, EventArgs e)
        {
            ColorDialog cd = new ColorDialog();
            if (cd.ShowDialog() == DialogResult.OK)
            {
                (sender as Button).BackColor = cd.Color;
            }
        }
    }
}
