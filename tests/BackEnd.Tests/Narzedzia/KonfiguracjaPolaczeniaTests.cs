/*
 * Tests the static KonfiguracjaPolaczenia settings and the SqlPolaczenie connection: saving
 * configS4H.dat and reading it back, including a user name with ';'; the failing test connection
 * inside CzytajKonfiguracje and the dialogs it raises; the connection strings built from the
 * settings; and Open(false) against a UrzadzenieTestowe on a local port. Both tests that write the
 * file copy any existing configS4H.dat first and, in finally, call UsunPlik, clear the static
 * fields they set and restore the copy.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Narzedzia;
using Xunit;

namespace BackEnd.Tests
{
    public class KonfiguracjaPolaczeniaTests
    {
        // Settings saved to configS4H.dat are read back by CzytajKonfiguracje; its test connection to a server
        // that closes at once fails: the error box comes up, then the settings dialog shows what the file holds
        // (the test closes both, as a user would, and cancels).
        [Fact]
        public void ZapisujeUstawieniaIOdczytujeJePrzyNieudanymPolaczeniu()
        {
            string strPlik = Path.Combine(Katalogi.DaneAplikacji, "configS4H.dat");
            // ZapiszPlik is expected to write a second file under the LokalnyKatalog prefix as
            // well as the main one.
            string strPlikLokalny = Path.Combine(Katalogi.DaneAplikacji, Katalogi.LokalnyKatalog + "configS4H.dat");
            byte[] kopia = File.Exists(strPlik) ? File.ReadAllBytes(strPlik) : null;
            string strBledy = "", strWOknie = "";
            using (UrzadzenieTestowe serwer = new UrzadzenieTestowe(s => { }))
            {
                try
                {
                    // The "host,port" form sends the connection to the test device's port on the
                    // loopback address.
                    string strSerwer = "127.0.0.1," + serwer.Port;
                    KonfiguracjaPolaczenia.NrStanowiska = 7;
                    KonfiguracjaPolaczenia.Serwer = strSerwer;
                    KonfiguracjaPolaczenia.Uzytkownik = "sa";
                    KonfiguracjaPolaczenia.Haslo = "haslo1";
                    KonfiguracjaPolaczenia.BazaDanych = "BAZA1";
                    KonfiguracjaPolaczenia.ZapiszPlik();
                    Assert.True(File.Exists(strPlik));
                    Assert.True(File.Exists(strPlikLokalny));
                    // The saved file must not hold the database name as readable text.
                    Assert.DoesNotContain("BAZA1", File.ReadAllText(strPlik));

                    // Changing the values in memory after the save lets the asserts show that
                    // CzytajKonfiguracje takes BAZA1 and station 7 from the file, not INNA and 1.
                    KonfiguracjaPolaczenia.BazaDanych = "INNA";
                    KonfiguracjaPolaczenia.NrStanowiska = 1;
                    bool bWynik;
                    // CzytajKonfiguracje blocks in modal dialogs on this thread, so a WinForms
                    // timer ticking inside their message loops handles them: any visible form
                    // other than FrmOpcjeSerwera is logged by title and closed, and the options
                    // dialog has its values recorded before Anuluj is pressed.
                    using (Timer tmr = new Timer { Interval = 100 })
                    {
                        tmr.Tick += delegate
                        {
                            // ToList copies OpenForms first because closing a form changes that
                            // collection while it is being walked.
                            foreach (Form frm in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !f.InvokeRequired).ToList())
                            {
                                FrmOpcjeSerwera opcje = frm as FrmOpcjeSerwera;
                                if (opcje == null)
                                {
                                    strBledy += frm.Text + ";";
                                    frm.Close();
                                    continue;
                                }
                                strWOknie = opcje.Serwer + "|" + opcje.BazaDanych + "|" + opcje.NrStanowiska + "|" + opcje.Uzytkownik;
                                // Controls.Find searches nested controls too; Single needs exactly
                                // one Button named btnAnuluj.
                                opcje.Controls.Find("btnAnuluj", true).OfType<Button>().Single().PerformClick();
                            }
                        };
                        tmr.Start();
                        bWynik = KonfiguracjaPolaczenia.CzytajKonfiguracje();
                    }

                    Assert.False(bWynik);
                    // Exactly one other window, titled Błąd, must have come up, ahead of the
                    // options dialog.
                    Assert.Equal("Błąd;", strBledy);
                    Assert.Equal(strSerwer + "|BAZA1|7|sa", strWOknie);
                    // Cancelling the dialog gives false, yet the values read from the file stay in
                    // the static fields, the password included.
                    Assert.Equal("BAZA1", KonfiguracjaPolaczenia.BazaDanych);
                    Assert.Equal(7, KonfiguracjaPolaczenia.NrStanowiska);
                    Assert.Equal("haslo1", KonfiguracjaPolaczenia.Haslo);
                }
                finally
                {
                    KonfiguracjaPolaczenia.UsunPlik();
                    // The chained assignment clears all four string settings in one statement.
                    KonfiguracjaPolaczenia.Serwer = KonfiguracjaPolaczenia.Uzytkownik = KonfiguracjaPolaczenia.Haslo = KonfiguracjaPolaczenia.BazaDanych = "";
                    KonfiguracjaPolaczenia.NrStanowiska = 1;
                    if (kopia != null) File.WriteAllBytes(strPlik, kopia);
                }
            }
        }

        // A user name holding ';' is saved to configS4H.dat and read back whole, with the fields after it.
        [Fact]
        public void UzytkownikZeSrednikiemOdczytanyCaly()
        {
            string strPlik = Path.Combine(Katalogi.DaneAplikacji, "configS4H.dat");
            byte[] kopia = File.Exists(strPlik) ? File.ReadAllBytes(strPlik) : null;
            try
            {
                KonfiguracjaPolaczenia.Serwer = "SRV";
                // The ';' inside the user name must not split the saved record, so Haslo after it
                // still comes back as haslo1.
                KonfiguracjaPolaczenia.Uzytkownik = "domena;uzytkownik";
                KonfiguracjaPolaczenia.Haslo = "haslo1";
                KonfiguracjaPolaczenia.ZapiszPlik();
                // After the fields are cleared, the asserts expect the saved values back from the
                // file.
                KonfiguracjaPolaczenia.Serwer = KonfiguracjaPolaczenia.Uzytkownik = KonfiguracjaPolaczenia.Haslo = "";

                Assert.Equal("SRV", KonfiguracjaPolaczenia.Serwer);
                Assert.Equal("domena;uzytkownik", KonfiguracjaPolaczenia.Uzytkownik);
                Assert.Equal("haslo1", KonfiguracjaPolaczenia.Haslo);
            }
            finally
            {
                KonfiguracjaPolaczenia.UsunPlik();
                KonfiguracjaPolaczenia.Serwer = KonfiguracjaPolaczenia.Uzytkownik = KonfiguracjaPolaczenia.Haslo = "";
                if (kopia != null) File.WriteAllBytes(strPlik, kopia);
            }
        }

        // A password gives a SQL login; an empty one integrated security (the user field holds its value);
        // the full form adds application, workstation, timeout and lifetime.
        [Theory]
        [InlineData("h1", false, "Server=SRV; UID=sa; PWD=h1; Database=DB; Language=English;")]
        [InlineData("", false, "data source=SRV;database=DB;persist security info=True;Integrated Security=sa;Language=English;")]
        [InlineData("h1", true, "Server=SRV; UID=sa; PWD=h1; Database=DB; Language=English;Application Name=ZALTARENGastronomia; Workstation ID=STACJA; Connection Timeout=15; Connection Lifetime=0; ")]
        public void PodajeConnectionStringWedlugUstawien(string p_strHaslo, bool p_bPelne, string p_strOczekiwany)
        {
            // Arguments go server, password, user, database, full; with an empty password the user
            // value sa ends up under Integrated Security, as the second case shows.
            SqlPolaczenie polaczenie = new SqlPolaczenie("SRV", p_strHaslo, "sa", "DB", p_bPelne);
            // The station name appears as Workstation ID only in the full form.
            polaczenie.mNazwaStacji = "STACJA";

            Assert.Equal(p_strOczekiwany, polaczenie.PodajConnectionString());
        }

        // Open(false) hands the failure to the caller as the SqlException (no server answers here).
        [Fact]
        public void OpenBezObslugiPrzekazujeBladPolaczenia()
        {
            using (UrzadzenieTestowe serwer = new UrzadzenieTestowe(s => { }))
            {
                SqlPolaczenie polaczenie = new SqlPolaczenie("127.0.0.1," + serwer.Port, "h1", "sa", "DB", true);
                // A connect time of 3 keeps each failing Open short.
                polaczenie.mCzasPolaczenia = 3;

                Assert.Throws<SqlException>(() => polaczenie.Open(false));
                // After the failed Open the connection is left Closed, which lets it be opened
                // again.
                Assert.Equal(System.Data.ConnectionState.Closed, polaczenie.Connection.State);
            }
        }

        // A database changed while the connection is closed is the one the next Open asks for.
        [Fact]
        public void OpenPoZmianieBazyUzywaNowej()
        {
            using (UrzadzenieTestowe serwer = new UrzadzenieTestowe(s => { }))
            {
                SqlPolaczenie polaczenie = new SqlPolaczenie("127.0.0.1," + serwer.Port, "h1", "sa", "DB", true);
                polaczenie.mCzasPolaczenia = 3;
                Assert.Throws<SqlException>(() => polaczenie.Open(false));

                // The database is changed while the connection is closed after the first failure.
                polaczenie.mBazaDanych = "DB2";
                Assert.Throws<SqlException>(() => polaczenie.Open(false));
                // The connection string of the second Open holds DB2, so the next Open builds it
                // from the current fields.
                Assert.Contains("Database=DB2;", polaczenie.Connection.ConnectionString);
            }
        }
    }
}
