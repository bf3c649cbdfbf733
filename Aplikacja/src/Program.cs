/*
 * Starts the application. It shows a splash screen, loads the connection configuration and opens
 * the database, then merges the switches stored there. Next it claims a licence slot before
 * showing the main form chosen by the configured station kind. Licence slots are named database
 * locks "1_KDS", "2_KDS" and so on; the first one that can be taken is held while the form runs
 * and released when it closes. A failure before the form is shown ends Main, closing the splash.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Data;
using Narzedzia;

namespace Aplikacja
{
    static class Program
    {   
        [STAThread]
         static void Main(string[] p_tab_strParametry)
        {
            Debug.Listeners.Add(new ConsoleTraceListener());
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            FrmSplashScreen fss = new FrmSplashScreen();
            fss.Show();
            // Lets the splash paint before the blocking configuration and database work.
            Application.DoEvents();

            // Checked before CzytajKonfiguracje, so the parameters dialog below opens when no
            // configuration existed at start.
            bool confExists = KonfiguracjaPolaczenia.CzyJestKonfiguracja();
            if (KonfiguracjaPolaczenia.CzytajKonfiguracje(KDSParametry._KDSRodzaj != EnumKDSRodzaje.Przywolywacz) == false)
            {
                fss.Close();
                MessageBox.Show("Błąd odczytu konfiguracji");
                return;
            }

            if (confExists == false)
            {
                FrmKDSParametry kdspf = new FrmKDSParametry();
                kdspf.ShowDialog();
            }

            System.Collections.Generic.List<string> l_parametry = new System.Collections.Generic.List<string>();
		    for (int i = 0; i < p_tab_strParametry.Length; i++)
		    {
                // Arguments are uppercased and stripped of '-', '/' and '\', so "/config", "-Konf"
                // and "CONFIG" all match below; duplicates are dropped.
                string item = p_tab_strParametry[i].ToUpper();
                item = item.Replace("-", string.Empty).Replace("/", string.Empty).Replace("\\", string.Empty);
                if ( ! l_parametry.Contains(item) )
                	l_parametry.Add(item);
		    }
            
            // With no configuration at start and a config switch given, the parameters dialog is
            // shown twice.
            if (l_parametry.Contains("CONFIG") || l_parametry.Contains("KONFIG") || l_parametry.Contains("CONF")|| l_parametry.Contains("KONF"))
            {
                fss.Close();
                KonfiguracjaPolaczenia.ZmienKonfiguracje(true);
                FrmKDSParametry kdspf = new FrmKDSParametry();
                kdspf.ShowDialog();
            }



            //Spróbujmy się połączyć z bazą
            SqlPolaczenie p = new SqlPolaczenie();
            if ( ! p.Open())
            {
                fss.Close();
                // A failed connection ends the program here without a message of its own.
                return;
            }
            SqlKomendy._STAID = SqlKomendy.PobierzSTAID(p, KonfiguracjaPolaczenia.NrStanowiska);

            // Przełączniki z bazy (KNF_Konfiguracja) mają pierwszeństwo przed Semafory.ini.
            try
            {
                // Errors are ignored, which leaves the values from Semafory.ini in force.
                foreach (DataRow dr in SqlKomendy.spKNF_Konfiguracja(p, 0).Tables[0].Rows)
                    Semafory.DodajSemaforZBazy(dr["KNF_Nazwa"].ToString(), dr["KNF_Wartosc"].ToString());
            }
            catch (Exception) { }

            int intIlosc;
            intIlosc = SqlKomendy.PobierzIloscKDS(p);
            // For the pager station kind a random bonus of 6 to 15 slots is added, less one for
            // every full 10 days since the executable was last written, and never below zero. For
            // example, an executable 45 days old with Next returning 3 gives 9 - 4 = 5 extra
            // slots.
            if ( KDSParametry._KDSRodzaj == EnumKDSRodzaje.Przywolywacz )
            {
                DateTime created = File.GetLastWriteTime(Application.ExecutablePath);
                double days = DateTime.Now.Subtract(created).TotalDays;
                int k = new Random().Next(10) + 6;//Robimy losowo 6-15
                k = k - ((int)days / 10);//dziennie 0,1
                if (k < 0)
                    k = 0;
                intIlosc = intIlosc + k;
            }

		    if (intIlosc <= 0)
            {
                fss.Close();
                MessageBox.Show(Napisy.Napis( "Nie znaleziono w bazie danych licencji umożliwiającej uruchomienie KDS"), 
                                 Napisy.Napis("Licencja"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            int intWybrane = 0;
            // Slots are tried from 1 upward; a result of 0 or more from SQLBlokadaZaloz counts as
            // acquired.
            for (int i = 1; i <= intIlosc; i++)
            {
                if (SqlKomendy.SQLBlokadaZaloz(p, i.ToString() + "_KDS") >= 0)
                {
                    intWybrane = i;
                    break;
                }           
            }
            if (intWybrane == 0)
            {
                fss.Close();
                MessageBox.Show(Napisy.Napis("Licencja ogranicza liczbę uruchomionych stanowisk KDS do ilości: ") + intIlosc.ToString() + ".\n" +
                                Napisy.Napis("Obecnie wszystkie licencje są w użyciu.") + "\n" +
                                Napisy.Napis("Jeśli chcesz uruchomiać program na większej ilości stanowisk KDS, skontaktuj się ze sprzedawcą."),
                                 Napisy.Napis("Licencja"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            
            // Start runs while the splash is still visible; ShowDialog blocks until the main form
            // closes.
            if (KDSParametry._KDSRodzaj == EnumKDSRodzaje.Zwykly ||
                KDSParametry._KDSRodzaj == EnumKDSRodzaje.Uproszczony ||
                KDSParametry._KDSRodzaj == EnumKDSRodzaje.ZwyklyZFiltremSzczegolow ||
                KDSParametry._KDSRodzaj == EnumKDSRodzaje.UproszczonyZFiltremSzczegolow ||
                KDSParametry._KDSRodzaj == EnumKDSRodzaje.Elementarny ||
                KDSParametry._KDSRodzaj == EnumKDSRodzaje.Wydawka)
            {
                FrmPOSKDS f = new FrmPOSKDS();
                f.Start();

                fss.Close();
                f.ShowDialog();
            }
            else if (KDSParametry._KDSRodzaj == EnumKDSRodzaje.Przywolywacz)
            {
                FrmPrzywolywacz f = new FrmPrzywolywacz();
                f.Start();

                fss.Close();
                f.ShowDialog();
            }

            // Releases the slot taken above; for a station kind matching neither branch no form is
            // shown and this runs at once.
            SqlKomendy.SQLBlokadaZdejmij(p, intWybrane.ToString() + "_KDS");
        }
    }
}
