/*
 * Lets the user pick a .lic file, read it into a PelnaLicencja, view its customer data and
 * function list in two grids, and save it to the database under a chosen locale. One DaneLicencji
 * object is shared: the constructor binds it to the grids, the file-picker handler fills it, and
 * the save handler reads it, doing nothing while its Numer is 0. Wynik tells the caller whether a
 * save succeeded. The exit and successful-save paths hide the form rather than close it. A
 * separate text box keeps an additional code and is shown only when the company NIP is in a
 * configured list.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Kontrolki;
using Narzedzia;
using Licencja;
using Zestawienia.DataSety;
using System.Data;
using Zasoby;

namespace DanePobrane
{
    public partial class FrmInstalacjaLicencji : FrmForm
    {

        /// <summary>
        /// Set false by Wyjdz and true only after the database save returns a positive result. Read
        /// it after the form is hidden.
        /// </summary>
        public bool Wynik;


        /// <summary>
        /// Holds the license read from file. Both grids are bound to what it returns, and the save
        /// handler reads Numer, WaznaDo and the serialized string from it.
        /// </summary>
        private PelnaLicencja DaneLicencji = new PelnaLicencja();


        /// <summary>
        /// Lookup source for the Funkcja column. Lokalizuj translates its names in place.
        /// </summary>
        private DSFukcjonalnosci dsFunkcje = FunkcjonalnosciLista.Generuj();

        public FrmInstalacjaLicencji()
        {
            InitializeComponent();

            // The grids are bound only here, to the objects returned by DaneKlienta and
            // ListaFunkcji.
            daneKlientaDataTableBindingSource.DataSource = DaneLicencji.DaneKlienta();
            funkcjonalnoscDataTableBindingSource.DataSource = DaneLicencji.ListaFunkcji();

            // Funkcja cells hold a Numer, and the lookup shows the matching Nazwa from the
            // function list instead.
            repositoryItemLookUpEdit1.DataSource = dsFunkcje.Funkcjonalnosci;
            repositoryItemLookUpEdit1.DisplayMember = "Nazwa";
            repositoryItemLookUpEdit1.ValueMember = "Numer";

            WskaznikHelpa = "Instalacja_licencji";

            // The additional-code label and text box stay visible only when the company NIP
            // appears in NipyWymagajaceDodatkowejKontroli.
            if (!Parametry.NipyWymagajaceDodatkowejKontroli.Contains(Parametry.FirmaNIP))
            {
                lLicencjaMusi.Visible = false;
                tbLicencjaMusi.Visible = false;
            }
        }


        protected override void Lokalizuj()
        {
            base.Lokalizuj();

            Text = Napisy.Napis("Pobranie licencji");
            btnWyjdz.Text = Napisy.Napis("Wyjdź");
            btnZapisz.Text = Napisy.Napis("Zapisz");
            btnDrukuj.Text = Napisy.Napis("Drukuj");
            btnSzukaj.Text = Napisy.Napis("Wskaż plik licencji");
            colIlosc.Caption = Napisy.Napis("Ilość");
            colFunkcja.Caption = Napisy.Napis("Funkcjonalność");
            colStatus.Caption =  Napisy.Napis("Status");
            colNazwa.Caption = Napisy.Napis("Nazwa");
            colKod.Caption = Napisy.Napis("Kod pocztowy");
            colMiasto.Caption = Napisy.Napis("Miasto");
            colNIP.Caption = Napisy.Napis("NIP");
            colNumer.Caption = Napisy.Napis("Numer licencji");
            colUlica.Caption = Napisy.Napis("Ulica");            
            colWaznoscUpgrade.Caption =  Napisy.Napis("Upgrade do dnia");            
            colWaznaDo.Caption =  Napisy.Napis("Ważna do dnia");
            colWydanaDnia.Caption = Napisy.Napis("Wydana dnia"); 
            colREGON.Caption = Napisy.Napis("REGON"); 
            colKRS.Caption = Napisy.Napis("KRS"); 
            colOsoba.Caption = Napisy.Napis("Osoba"); 
            colEmail.Caption = Napisy.Napis("Email"); 
            colTelefon.Caption = Napisy.Napis("Telefon"); 
            colOpis.Caption = Napisy.Napis("Opis"); 
            colPodpis.Caption = Napisy.Napis("Podpis");
            
            rbOpisPliku.EditValue = Napisy.Napis("Brak wskazanego pliku licencji");

            // The label text is the translated caption followed by a value read through
            // OdczytajLiczbeZKomputera.
            lLicencjaMusi.Text = Napisy.Napis("Licencja dodatkowa dla") + " " + LicencjaMuchyDlaDealerow.OdczytajLiczbeZKomputera();

            string liczba = string.Empty;
            // The text box is filled only when OdczytajLicencje reports success, so otherwise it
            // keeps its current text.
            if (LicencjaMuchyDlaDealerow.OdczytajLicencje(ref liczba))
                tbLicencjaMusi.Text = liczba;

            // Translating the lookup rows here makes the Funkcja column display localized names.
            foreach (DataRow dr in dsFunkcje.Tables[0].Rows)
            {
                dr["Nazwa"] = Napisy.Napis(dr["Nazwa"].ToString());
            }
        }

        private void btnWyjdz_Click(object sender, EventArgs e)
        {
            Wynik = false;
            Hide();
        }

        private void btnZapisz_Click(object sender, EventArgs e)
        {
            // A Numer of 0 means no license is loaded, so the click returns silently.
            if (DaneLicencji.Numer == 0)
                return;

            int licLok = Parametry.LOKID;
            // The locale prompt appears only when several locales exist and exactly one row
            // matches the current LOK_ID with LOK_CzyCentrala true. Example: three locales,
            // current LOKID 1 flagged as head office, user picks 5, so licLok becomes 5. In every
            // other case the current LOKID is used.
            if (DanePobraneKlasa.Lokale.LOK_Lokale.Count > 1)
            {
                DataRow[] drl = DanePobraneKlasa.Lokale.LOK_Lokale.Select("LOK_ID = " + Parametry.LOKID);

                if (drl.Length == 1 && Convert.ToBoolean(drl[0]["LOK_CzyCentrala"]))
                {
                    FrmWyborLokaluDoLicencji wyborLic = new FrmWyborLokaluDoLicencji();
                    // Cancelling returns without a message, but a confirmed dialog with nothing
                    // chosen (Wybrany 0) shows an error. The dialog is disposed on each exit path.
                    if (wyborLic.Pokaz() != DialogResult.OK)
                    {
                        wyborLic.Dispose();
                        return;
                    }

                    if (wyborLic.Wybrany == 0)
                    {
                        wyborLic.Dispose();
                        MBox.PokazKomunikatBledu(Napisy.Napis("Nie wybrano lokalu do instalacji"));
                        return;
                    }
                    else
                    {
                        licLok = wyborLic.Wybrany;                        
                    }

                    wyborLic.Dispose();
                }
            }

            string dane = DaneLicencji.ZapiszString();
            // The key is derived from the same four values sent to the stored procedure, so it is
            // tied to the target locale as well as to the license.
            string klucz = PelnaLicencja.PodajKlucz(DaneLicencji.Numer, licLok, DaneLicencji.WaznaDo, dane);

            int ret = SQLDostep.SqlKomendy.spLIC_ZapiszLicencje(new SqlPolaczenie(), DaneLicencji.Numer, licLok, DaneLicencji.WaznaDo, dane, klucz);

            // A result of 0 or less counts as failure. Both outcomes are written to the log with
            // the license number.
            if (ret > 0)
            {
                Wynik = true;
                SQLDostep.SqlKomendy.spLOG_Zapisz(
                    new SqlPolaczenie(),
                    ZalogowanyUzytkownik.IDPracownika,
                    (byte)LogowaneInformacje.TypModulu.Serwis,
                    (byte)LogowaneInformacje.KodOperacji.Edycja,
                    Parametry.STAID,
                    0,
                    "LIC_Licencje",
                    Napisy.Napis("Zapisano poprawnie licencję") + " " + Napisy.Napis("nr") + " " + SqlKonw.Lon(DaneLicencji.Numer)
                    );

                Hide();
            }
            else
            {
                SQLDostep.SqlKomendy.spLOG_Zapisz(
                    new SqlPolaczenie(),
                    ZalogowanyUzytkownik.IDPracownika,
                    (byte)LogowaneInformacje.TypModulu.Serwis,
                    (byte)LogowaneInformacje.KodOperacji.BladDodania,
                    Parametry.STAID,
                    0,
                    "LIC_Licencje",
                    Napisy.Napis("Błąd zapisu licencji") + " " + Napisy.Napis("nr") + " " + SqlKonw.Lon(DaneLicencji.Numer)
                    );

                MBox.PokazKomunikatBledu(Napisy.Napis("Błąd zapisu licencji"));
            }
        }

        private void btnButton1_Click(object sender, EventArgs e)
        {
            string SciezkaDoPlikow = DaneStale.DomyslnaSciezkaDoPlikow;

            // The folder of the last chosen license file is kept in a text file under the
            // application data directory. If reading it fails, the default path is used.
            string pathLicencja = System.IO.Path.Combine(Katalogi.DaneAplikacji, "OstatniaLokalizacjaLicencjiNaDysku.txt");

            if (File.Exists(pathLicencja))
            {
                try
                {
                    StreamReader sr = new StreamReader(pathLicencja);
                    SciezkaDoPlikow = sr.ReadToEnd();
                    sr.Close();
                }
                catch (Exception)
                {
                    SciezkaDoPlikow = DaneStale.DomyslnaSciezkaDoPlikow;
                }
            }

            OpenFileDialog od = new OpenFileDialog();
            
            od.InitialDirectory = SciezkaDoPlikow;
            od.RestoreDirectory = true;
            od.Filter = Napisy.Napis("Pliki licencji")+" (*.lic)|*.lic";
            DialogResult r = od.ShowDialog();
            if (r != DialogResult.OK)
                return;

            // Only the directory part is stored, for use as the next InitialDirectory.
            SciezkaDoPlikow = Path.GetDirectoryName(od.FileName);

            try
            {
                StreamWriter sw = new StreamWriter(pathLicencja);
                sw.Write(SciezkaDoPlikow);
                sw.Close();
            }
            catch (Exception)
            {
                SciezkaDoPlikow = DaneStale.DomyslnaSciezkaDoPlikow;
            }                
            

            //pokaż opis żeby zawsze taki sam wyglądał
            string plik = od.FileName;
            FileInfo fin = new FileInfo(plik);
            // On a read failure the error text from OpisBledu is shown and the description box
            // keeps its previous content.
            if (!DaneLicencji.Odczytaj(plik))
            {
                MBox.PokazKomunikatBledu(Napisy.Napis("Błąd odczytu licencji") + " " + DaneLicencji.OpisBledu);
                return;
            }

            // Only digits are compared, so "123-456-78-90" and "1234567890" match. A mismatch only
            // warns; the loaded license stays in DaneLicencji and can still be saved.
            if (lzstring.ZostawTylkoCyfry(DaneLicencji.NIP) != lzstring.ZostawTylkoCyfry(Parametry.FirmaNIP))
            {
                Kontrolki.MBox.Show(Napisy.Napis("Licencja dla klienta o numerze NIP") + " " + DaneLicencji.NIP + "\r\n" +
                    Napisy.Napis("Twój NIP") + " " + Parametry.FirmaNIP + "\r\n" + Napisy.Napis("Licencja nie będzie działać"),
                    Napisy.Napis("Uwaga licencja dla innego klienta"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


            // The description shows the full path, then the file's creation time on a new line.
            rbOpisPliku.Text = fin.FullName + "    " + Narzedzia.DaneStale.ENTER + '\n';
            rbOpisPliku.Text += Napisy.Napis("Z dnia") + " " + fin.CreationTime.ToString();

        }

        /// <summary>
        /// Gives the base form btnWyjdz as its closing button.
        /// </summary>
        protected override IButtonControl PrzyciskZamykajacyFormatke
        {
            get
            {
                return btnWyjdz;
            }
        }

        private void btnDrukuj_Click(object sender, EventArgs e)
        {
            // Prints the customer card and the function grid as two separate printouts, each with
            // its own title.
            dgDaneKlienta.Drukuj(false, Napisy.Napis("Instalacja licencji dane klienta"));
            dgModuly.Drukuj(false, Napisy.Napis("Instalacja licencji moduły"));
        }

        private void btnLicencjaDodatkowa_Click(object sender, EventArgs e)
        {
            // Stores the trimmed text box content without checking the result.
            LicencjaMuchyDlaDealerow.ZapiszLicencje(tbLicencjaMusi.Text.Trim());
        }
    }
}
