/*
 * Event handlers for a configuration dialog. The first part edits entries in a grid of
 * KonfiguracjaSerwera objects: each entry is copied field by field into a
 * FrmKonfiguracjaWysylkaDanych sub-dialog and copied back only when that dialog closes with OK.
 * The dictionary-data and transactional-data check boxes switch each other, so one is always the
 * opposite of the other, and each one enables its own group of controls. Combo-box buttons fill
 * server and database lists on demand through the shared sqlSerwer object. The remaining handlers
 * start or stop a Windows service, pick a folder, react to the station-type choice and set flags
 * when credentials are typed.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Kontrolki;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TorroVex
{
	public partial class FrmKonfiguracja : System.Windows.Forms.Form
	{
        /// <summary>
        /// inicjalizujemy okno dialogowe danymi z przekazanego obiektu konfiguracji serwera
        /// </summary>
        /// <param name="p_frmKonfiguracjaWysylkaDanych"></param>
        /// <param name="p_konfiguracjaSerwera"></param>
        private void mInicjalizujFrmKonfiguracjaWysylkaDanych(FrmKonfiguracjaWysylkaDanych p_frmKonfiguracjaWysylkaDanych, KonfiguracjaSerwera p_konfiguracjaSerwera)
        {
            // Copies every setting of the configuration into the dialog's properties. It must list
            // the same properties as mOdczytajFrmKonfiguracjaWysylkaDanych: a property copied in
            // only one of the two methods is lost or left stale after an edit.
            p_frmKonfiguracjaWysylkaDanych.Nazwa = p_konfiguracjaSerwera.Nazwa;
            p_frmKonfiguracjaWysylkaDanych.TypStanowiska = p_konfiguracjaSerwera.TypStanowiska;
            p_frmKonfiguracjaWysylkaDanych.NrStanowiska = p_konfiguracjaSerwera.NrStanowiska;

            p_frmKonfiguracjaWysylkaDanych.RodzajInterfejsu = p_konfiguracjaSerwera.RodzajInterfejsu;
            p_frmKonfiguracjaWysylkaDanych.Serwer = p_konfiguracjaSerwera.Serwer;
            p_frmKonfiguracjaWysylkaDanych.Uzytkownik = p_konfiguracjaSerwera.Uzytkownik;
            p_frmKonfiguracjaWysylkaDanych.Haslo = p_konfiguracjaSerwera.Haslo;
            p_frmKonfiguracjaWysylkaDanych.BazaDanych = p_konfiguracjaSerwera.BazaDanych;

            p_frmKonfiguracjaWysylkaDanych.Adres = p_konfiguracjaSerwera.Adres;
            p_frmKonfiguracjaWysylkaDanych.Port = p_konfiguracjaSerwera.Port;
            p_frmKonfiguracjaWysylkaDanych.Klucz = p_konfiguracjaSerwera.Klucz;

            p_frmKonfiguracjaWysylkaDanych.KatalogWymiany = p_konfiguracjaSerwera.KatalogWymiany;

            p_frmKonfiguracjaWysylkaDanych.SprawdzajZgodnoscBaz = p_konfiguracjaSerwera.SprawdzajZgodnoscBaz;
            p_frmKonfiguracjaWysylkaDanych.CzyZablokowany = p_konfiguracjaSerwera.CzyZablokowany;

            // There are twelve schedule slots. The unsuffixed property is slot 1, and each
            // numbered property maps to the property with the same number on the other object.
            p_frmKonfiguracjaWysylkaDanych.GodzinaKomunikacji = p_konfiguracjaSerwera.GodzinaKomunikacji;
            p_frmKonfiguracjaWysylkaDanych.GodzinaKomunikacji2 = p_konfiguracjaSerwera.GodzinaKomunikacji2;
            p_frmKonfiguracjaWysylkaDanych.GodzinaKomunikacji3 = p_konfiguracjaSerwera.GodzinaKomunikacji3;
            p_frmKonfiguracjaWysylkaDanych.GodzinaKomunikacji4 = p_konfiguracjaSerwera.GodzinaKomunikacji4;
            p_frmKonfiguracjaWysylkaDanych.GodzinaKomunikacji5 = p_konfiguracjaSerwera.GodzinaKomunikacji5;
            p_frmKonfiguracjaWysylkaDanych.GodzinaKomunikacji6 = p_konfiguracjaSerwera.GodzinaKomunikacji6;
            p_frmKonfiguracjaWysylkaDanych.GodzinaKomunikacji7 = p_konfiguracjaSerwera.GodzinaKomunikacji7;
            p_frmKonfiguracjaWysylkaDanych.GodzinaKomunikacji8 = p_konfiguracjaSerwera.GodzinaKomunikacji8;
            p_frmKonfiguracjaWysylkaDanych.GodzinaKomunikacji9 = p_konfiguracjaSerwera.GodzinaKomunikacji9;
            p_frmKonfiguracjaWysylkaDanych.GodzinaKomunikacji10 = p_konfiguracjaSerwera.GodzinaKomunikacji10;
            p_frmKonfiguracjaWysylkaDanych.GodzinaKomunikacji11 = p_konfiguracjaSerwera.GodzinaKomunikacji11;
            p_frmKonfiguracjaWysylkaDanych.GodzinaKomunikacji12 = p_konfiguracjaSerwera.GodzinaKomunikacji12;

            // The twelve frequency values follow the same numbering as the hours above, with the
            // unsuffixed name as the first slot.
            p_frmKonfiguracjaWysylkaDanych.CzestotliwoscKomunikacji = p_konfiguracjaSerwera.CzestotliwoscKomunikacji;
            p_frmKonfiguracjaWysylkaDanych.CzestotliwoscKomunikacji2 = p_konfiguracjaSerwera.CzestotliwoscKomunikacji2;
            p_frmKonfiguracjaWysylkaDanych.CzestotliwoscKomunikacji3 = p_konfiguracjaSerwera.CzestotliwoscKomunikacji3;
            p_frmKonfiguracjaWysylkaDanych.CzestotliwoscKomunikacji4 = p_konfiguracjaSerwera.CzestotliwoscKomunikacji4;
            p_frmKonfiguracjaWysylkaDanych.CzestotliwoscKomunikacji5 = p_konfiguracjaSerwera.CzestotliwoscKomunikacji5;
            p_frmKonfiguracjaWysylkaDanych.CzestotliwoscKomunikacji6 = p_konfiguracjaSerwera.CzestotliwoscKomunikacji6;
            p_frmKonfiguracjaWysylkaDanych.CzestotliwoscKomunikacji7 = p_konfiguracjaSerwera.CzestotliwoscKomunikacji7;
            p_frmKonfiguracjaWysylkaDanych.CzestotliwoscKomunikacji8 = p_konfiguracjaSerwera.CzestotliwoscKomunikacji8;
            p_frmKonfiguracjaWysylkaDanych.CzestotliwoscKomunikacji9 = p_konfiguracjaSerwera.CzestotliwoscKomunikacji9;
            p_frmKonfiguracjaWysylkaDanych.CzestotliwoscKomunikacji10 = p_konfiguracjaSerwera.CzestotliwoscKomunikacji10;
            p_frmKonfiguracjaWysylkaDanych.CzestotliwoscKomunikacji11 = p_konfiguracjaSerwera.CzestotliwoscKomunikacji11;
            p_frmKonfiguracjaWysylkaDanych.CzestotliwoscKomunikacji12 = p_konfiguracjaSerwera.CzestotliwoscKomunikacji12;
        }

        /// <summary>
        /// odczytujemy z otwożonego okna dane i wpisujemy je do parametru obiektu konfiguracji serwera
        /// </summary>
        /// <param name="p_frmKonfiguracjaWysylkaDanych"></param>
        /// <param name="p_konfiguracjaSerwera"></param>
        private void mOdczytajFrmKonfiguracjaWysylkaDanych(FrmKonfiguracjaWysylkaDanych p_frmKonfiguracjaWysylkaDanych, KonfiguracjaSerwera p_konfiguracjaSerwera)
        {
            // The reverse of mInicjalizujFrmKonfiguracjaWysylkaDanych, property by property. It is
            // called only after the dialog returns OK, so a cancelled edit writes nothing back
            // into the configuration object.
            p_konfiguracjaSerwera.Nazwa = p_frmKonfiguracjaWysylkaDanych.Nazwa;
            p_konfiguracjaSerwera.TypStanowiska = p_frmKonfiguracjaWysylkaDanych.TypStanowiska;
            p_konfiguracjaSerwera.NrStanowiska = p_frmKonfiguracjaWysylkaDanych.NrStanowiska;

            p_konfiguracjaSerwera.RodzajInterfejsu = p_frmKonfiguracjaWysylkaDanych.RodzajInterfejsu;
            p_konfiguracjaSerwera.Serwer = p_frmKonfiguracjaWysylkaDanych.Serwer;
            p_konfiguracjaSerwera.Uzytkownik = p_frmKonfiguracjaWysylkaDanych.Uzytkownik;
            p_konfiguracjaSerwera.Haslo = p_frmKonfiguracjaWysylkaDanych.Haslo;
            p_konfiguracjaSerwera.BazaDanych = p_frmKonfiguracjaWysylkaDanych.BazaDanych;

            p_konfiguracjaSerwera.Adres = p_frmKonfiguracjaWysylkaDanych.Adres;
            p_konfiguracjaSerwera.Port = p_frmKonfiguracjaWysylkaDanych.Port;
            p_konfiguracjaSerwera.Klucz = p_frmKonfiguracjaWysylkaDanych.Klucz;

            p_konfiguracjaSerwera.KatalogWymiany = p_frmKonfiguracjaWysylkaDanych.KatalogWymiany;

            p_konfiguracjaSerwera.SprawdzajZgodnoscBaz = p_frmKonfiguracjaWysylkaDanych.SprawdzajZgodnoscBaz;
            p_konfiguracjaSerwera.CzyZablokowany = p_frmKonfiguracjaWysylkaDanych.CzyZablokowany;

            p_konfiguracjaSerwera.GodzinaKomunikacji = p_frmKonfiguracjaWysylkaDanych.GodzinaKomunikacji;
            p_konfiguracjaSerwera.GodzinaKomunikacji2 = p_frmKonfiguracjaWysylkaDanych.GodzinaKomunikacji2;
            p_konfiguracjaSerwera.GodzinaKomunikacji3 = p_frmKonfiguracjaWysylkaDanych.GodzinaKomunikacji3;
            p_konfiguracjaSerwera.GodzinaKomunikacji4 = p_frmKonfiguracjaWysylkaDanych.GodzinaKomunikacji4;
            p_konfiguracjaSerwera.GodzinaKomunikacji5 = p_frmKonfiguracjaWysylkaDanych.GodzinaKomunikacji5;
            p_konfiguracjaSerwera.GodzinaKomunikacji6 = p_frmKonfiguracjaWysylkaDanych.GodzinaKomunikacji6;
            p_konfiguracjaSerwera.GodzinaKomunikacji7 = p_frmKonfiguracjaWysylkaDanych.GodzinaKomunikacji7;
            p_konfiguracjaSerwera.GodzinaKomunikacji8 = p_frmKonfiguracjaWysylkaDanych.GodzinaKomunikacji8;
            p_konfiguracjaSerwera.GodzinaKomunikacji9 = p_frmKonfiguracjaWysylkaDanych.GodzinaKomunikacji9;
            p_konfiguracjaSerwera.GodzinaKomunikacji10 = p_frmKonfiguracjaWysylkaDanych.GodzinaKomunikacji10;
            p_konfiguracjaSerwera.GodzinaKomunikacji11 = p_frmKonfiguracjaWysylkaDanych.GodzinaKomunikacji11;
            p_konfiguracjaSerwera.GodzinaKomunikacji12 = p_frmKonfiguracjaWysylkaDanych.GodzinaKomunikacji12;

            p_konfiguracjaSerwera.CzestotliwoscKomunikacji = p_frmKonfiguracjaWysylkaDanych.CzestotliwoscKomunikacji;
            p_konfiguracjaSerwera.CzestotliwoscKomunikacji2 = p_frmKonfiguracjaWysylkaDanych.CzestotliwoscKomunikacji2;
            p_konfiguracjaSerwera.CzestotliwoscKomunikacji3 = p_frmKonfiguracjaWysylkaDanych.CzestotliwoscKomunikacji3;
            p_konfiguracjaSerwera.CzestotliwoscKomunikacji4 = p_frmKonfiguracjaWysylkaDanych.CzestotliwoscKomunikacji4;
            p_konfiguracjaSerwera.CzestotliwoscKomunikacji5 = p_frmKonfiguracjaWysylkaDanych.CzestotliwoscKomunikacji5;
            p_konfiguracjaSerwera.CzestotliwoscKomunikacji6 = p_frmKonfiguracjaWysylkaDanych.CzestotliwoscKomunikacji6;
            p_konfiguracjaSerwera.CzestotliwoscKomunikacji7 = p_frmKonfiguracjaWysylkaDanych.CzestotliwoscKomunikacji7;
            p_konfiguracjaSerwera.CzestotliwoscKomunikacji8 = p_frmKonfiguracjaWysylkaDanych.CzestotliwoscKomunikacji8;
            p_konfiguracjaSerwera.CzestotliwoscKomunikacji9 = p_frmKonfiguracjaWysylkaDanych.CzestotliwoscKomunikacji9;
            p_konfiguracjaSerwera.CzestotliwoscKomunikacji10 = p_frmKonfiguracjaWysylkaDanych.CzestotliwoscKomunikacji10;
            p_konfiguracjaSerwera.CzestotliwoscKomunikacji11 = p_frmKonfiguracjaWysylkaDanych.CzestotliwoscKomunikacji11;
            p_konfiguracjaSerwera.CzestotliwoscKomunikacji12 = p_frmKonfiguracjaWysylkaDanych.CzestotliwoscKomunikacji12;
        }

        /// <summary>
        /// The edit sequence is: find the focused list entry, fill a new dialog from it, show it
        /// modally, then on OK write the values back and redraw the grid.
        /// </summary>
        private void btnWysylajDaneEdytuj_Click(object sender, System.EventArgs e)
        {
            // A negative handle means no data row is focused, so the button does nothing.
            if (gvWysylajDane.FocusedRowHandle >= 0) //jeżeli coś by wybrane w tabeli
            {
                // The focused row handle is mapped to its list index, so sorting, grouping or
                // filtering the grid does not change which entry is edited. The
                // DataSource must be a List<KonfiguracjaSerwera>, or the cast throws.
                KonfiguracjaSerwera konfiguracjaSerwera = ((List<KonfiguracjaSerwera>) ddWysylajDane.DataSource)[gvWysylajDane.GetDataSourceRowIndex(gvWysylajDane.FocusedRowHandle)];
                // The dialog is created with the form's language field m_strJezyk. A new instance
                // is made on each click, so nothing carries over from an earlier edit.
                FrmKonfiguracjaWysylkaDanych frmKonfiguracjaWysylkaDanych = new FrmKonfiguracjaWysylkaDanych(m_strJezyk);
				mInicjalizujFrmKonfiguracjaWysylkaDanych (frmKonfiguracjaWysylkaDanych,konfiguracjaSerwera);

                if (frmKonfiguracjaWysylkaDanych.ShowDialog() == DialogResult.OK)
                {
					mOdczytajFrmKonfiguracjaWysylkaDanych (frmKonfiguracjaWysylkaDanych,konfiguracjaSerwera);
                    // The list entry was changed in code, not through the grid, so the grid is
                    // told to re-read its data source to show the new values.
                    ddWysylajDane.RefreshDataSource();
                }
            }
        }

        /// <summary>
        /// Deletes the focused entry after a Yes/No confirmation. Answering No, or having no row
        /// focused, leaves the list unchanged.
        /// </summary>
        private void btnWysylajDaneUsun_Click(object sender, System.EventArgs e)
        {
            if (gvWysylajDane.FocusedRowHandle >= 0)
            {
                if (MessageBox.Show("Delete?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The row is deleted through the view, which removes it from the underlying
                    // list. The grid is refreshed afterwards so the display matches the list.
                    gvWysylajDane.DeleteRow(gvWysylajDane.FocusedRowHandle);
                    ddWysylajDane.RefreshDataSource();
                }
            }
        }

        //gdy zaznaczymy poprzez kliknięcie chWysylajDaneSlownikowe, ustawiamy enabled opcji wysyłania danych słownikowych
        //oraz odznaczamy chWysylajDaneTransakcyjne
        private void chWysylajDaneSlownikowe_CheckedChanged(object sender, System.EventArgs e)
        {
            // All four grid controls follow the dictionary-data box: when it is unchecked the list
            // cannot be viewed, added to, edited or emptied.
            ddWysylajDane.Enabled = chWysylajDaneSlownikowe.Checked;
            btnWysylajDaneDodaj.Enabled = chWysylajDaneSlownikowe.Checked;
            btnWysylajDaneEdytuj.Enabled = chWysylajDaneSlownikowe.Checked;
            btnWysylajDaneUsun.Enabled = chWysylajDaneSlownikowe.Checked;

            // Setting the other box runs its CheckedChanged handler, which sets this box to the
            // value it already holds. Provided the control raises CheckedChanged only on a real
            // change, the two handlers settle after one round and exactly one box stays checked.
            chWysylajDaneTransakcyjne.Checked = !chWysylajDaneSlownikowe.Checked;
        }

        //gdy zaznaczymy poprzez kliknięcie chWysylajDaneTransakcyjne, ustawiamy enabled opcji wysyłania danych transakcyjnych
        //oraz odznaczamy chWysylajDaneSlownikowe
        private void chWysylajDaneTransakcyjne_CheckedChanged(object sender, System.EventArgs e)
        {
            // The transactional settings follow the transactional box: the compatibility check,
            // the file and remoting panels, the SQL connection fields, and all twelve frequency
            // and hour editors.
            chSprawdzajZgodnoscBaz.Enabled = chWysylajDaneTransakcyjne.Checked;
            panInterfejsPlikowy.Enabled = chWysylajDaneTransakcyjne.Checked;
            panInterfejsRemoting.Enabled = chWysylajDaneTransakcyjne.Checked;
            cbeInterfejsSQLSerwer.Enabled = chWysylajDaneTransakcyjne.Checked;
            tbInterfejsSQLUzytkownik.Enabled = chWysylajDaneTransakcyjne.Checked;
            tbInterfejsSQLHaslo.Enabled = chWysylajDaneTransakcyjne.Checked;
            cbeInterfejsSQLBazaDanych.Enabled = chWysylajDaneTransakcyjne.Checked;
            numCzestotliwosc.Enabled = chWysylajDaneTransakcyjne.Checked;
            numCzestotliwosc2.Enabled = chWysylajDaneTransakcyjne.Checked;
            numCzestotliwosc3.Enabled = chWysylajDaneTransakcyjne.Checked;
            numCzestotliwosc4.Enabled = chWysylajDaneTransakcyjne.Checked;
            numCzestotliwosc5.Enabled = chWysylajDaneTransakcyjne.Checked;
            numCzestotliwosc6.Enabled = chWysylajDaneTransakcyjne.Checked;
            numCzestotliwosc7.Enabled = chWysylajDaneTransakcyjne.Checked;
            numCzestotliwosc8.Enabled = chWysylajDaneTransakcyjne.Checked;
            numCzestotliwosc9.Enabled = chWysylajDaneTransakcyjne.Checked;
            numCzestotliwosc10.Enabled = chWysylajDaneTransakcyjne.Checked;
            numCzestotliwosc11.Enabled = chWysylajDaneTransakcyjne.Checked;
            numCzestotliwosc12.Enabled = chWysylajDaneTransakcyjne.Checked;
            dtGodzina.Enabled = chWysylajDaneTransakcyjne.Checked;
            dtGodzina2.Enabled = chWysylajDaneTransakcyjne.Checked;
            dtGodzina3.Enabled = chWysylajDaneTransakcyjne.Checked;
            dtGodzina4.Enabled = chWysylajDaneTransakcyjne.Checked;
            dtGodzina5.Enabled = chWysylajDaneTransakcyjne.Checked;
            dtGodzina6.Enabled = chWysylajDaneTransakcyjne.Checked;
            dtGodzina7.Enabled = chWysylajDaneTransakcyjne.Checked;
            dtGodzina8.Enabled = chWysylajDaneTransakcyjne.Checked;
            dtGodzina9.Enabled = chWysylajDaneTransakcyjne.Checked;
            dtGodzina10.Enabled = chWysylajDaneTransakcyjne.Checked;
            dtGodzina11.Enabled = chWysylajDaneTransakcyjne.Checked;
            dtGodzina12.Enabled = chWysylajDaneTransakcyjne.Checked;

            // This mirrors the dictionary-data handler. Whichever box the user clicks, the other
            // is forced to the opposite state.
            chWysylajDaneSlownikowe.Checked = !chWysylajDaneTransakcyjne.Checked;
        }

        // określa z jakiej wartości ComboBoxa mamy wartość typu EnumTypStanowiska
        private EnumTypStanowiska metsPodajTypStanowiska(int p_iIndeks)
        {
             // The combo index is cast straight to the enum value, so the combo items must be in
             // the same order as the enum values. For example, index 0 gives the member whose
             // value is 0. An index with no matching member still casts without an error.
             return (EnumTypStanowiska)p_iIndeks;
		}

        // określa jaki mamy index ComboBoxa z obiektu EnumTypStanowiska
		private int miPodajIndeksStanowiska (EnumTypStanowiska p_etsTypStanowiska) 
		{
			// The inverse of metsPodajTypStanowiska. Converting a value one way and then back
			// returns the same number.
			return (int)p_etsTypStanowiska;
		}

        private void cbeBazaDanych_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The list is loaded only the first time the drop-down opens empty, or when the Redo
            // (refresh) button is pressed. Any other button press on a filled list keeps the items
            // already there.
            if (cbeBazaDanych.Properties.Items.Count == 0 || e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Redo) //jeżeli nie ma żadnego serwera albo kliknięto przycisk odświeżania
            {
                // A server name and a user name are required before connecting. The password may
                // be empty.
                if (this.Serwer.Length == 0 || this.Uzytkownik.Length == 0)
                {
                    MessageBox.Show("server/user?");
                    return;
                }

                // The list is cleared first so that a refresh replaces the items rather than
                // adding duplicates.
                cbeBazaDanych.Properties.Items.Clear();
                // The shared sqlSerwer object is also given the interface credentials by
                // cbeInterfejsSQLBazaDanych_ButtonPressed. That is why the main server, user and
                // password are set again right before each database load.
                sqlSerwer.UstawParametrySerwera(this.Serwer, this.Uzytkownik, this.Haslo);
                sqlSerwer.ZaladujListeBaz();
                for (int i = 0; i < sqlSerwer._BazySQL.Count; i++)
                {
                    // Entries are added here as strings, while the interface database handler adds
                    // the raw list elements.
                    cbeBazaDanych.Properties.Items.Add(sqlSerwer._BazySQL[i].ToString());
                }
            }
        }

        private void cbeSerwer_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Listing servers needs no credentials. The same empty-or-Redo rule as for the
            // database lists decides when the server list is reloaded.
            if (cbeSerwer.Properties.Items.Count == 0 || e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Redo) // jeżeli nie ma żadnego itema albo kliknięto przycisk odświeżania
            {
                cbeSerwer.Properties.Items.Clear();
                sqlSerwer.ZaladujListeSerwerow(); // załadujemy listę serwerów SQL
                for (int i = 0; i < sqlSerwer._PelneSerwerySQL.Count; i++)
                {
                    cbeSerwer.Properties.Items.Add(sqlSerwer._PelneSerwerySQL[i]); // i dodajemy te serwery do listy
                }
            }
        }

        private void cbeInterfejsSQLBazaDanych_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (cbeInterfejsSQLBazaDanych.Properties.Items.Count == 0 || e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Redo) //jeżeli nie ma żadnego serwera albo kliknięto przycisk odświeżania
            {
                // Same check as cbeBazaDanych_ButtonPressed, but it uses the separate server, user
                // and password of the SQL interface.
                if (this.WDTSerwer.Length == 0 || this.WDTUzytkownik.Length == 0)
                {
                    MessageBox.Show("Server/user?");
                    return;
                }

                cbeInterfejsSQLBazaDanych.Properties.Items.Clear();
                // This reconfigures the shared sqlSerwer with the interface credentials, replacing
                // whatever the main database handler set earlier.
                sqlSerwer.UstawParametrySerwera(this.WDTSerwer, this.WDTUzytkownik, this.WDTHaslo);
                sqlSerwer.ZaladujListeBaz();
                for (int i = 0; i < sqlSerwer._BazySQL.Count; i++)
                {
                    cbeInterfejsSQLBazaDanych.Properties.Items.Add(sqlSerwer._BazySQL[i]);
                }
            }
        }

        //zaladowanie do pozycji listy serwerów listy pełnych serwerów
        private void cbeInterfejsSQLSerwer_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)  
        {
            // Fills the interface server list in the same way as cbeSerwer_ButtonPressed, from the
            // same _PelneSerwerySQL collection.
            if (cbeInterfejsSQLSerwer.Properties.Items.Count == 0 || e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Redo) // jeżeli nie ma żadnego itema albo kliknięto przycisk odświeżania
            {
                cbeInterfejsSQLSerwer.Properties.Items.Clear();
                sqlSerwer.ZaladujListeSerwerow(); // załadujemy listę serwerów SQL
                for (int i = 0; i < sqlSerwer._PelneSerwerySQL.Count; i++)
                {
                    cbeInterfejsSQLSerwer.Properties.Items.Add(sqlSerwer._PelneSerwerySQL[i]); // i dodajemy te serwery do listy
                }
            }
        }

        private void btnInterfejsPlikowyKatalog_Click(object sender, System.EventArgs e)
        {
            // The folder browser opens at the path currently in the text box. The text box changes
            // only on OK, so cancelling keeps the old path.
            folderBrowserDialog1.SelectedPath = tbInterfejsPlikowyKatalog.Text;
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                tbInterfejsPlikowyKatalog.Text =folderBrowserDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// Sends a stop request only if the service is Running. Stop() returns without waiting for
        /// the service to finish stopping, and any exception from the controller is caught and
        /// ignored without a message.
        /// </summary>
        private void btnZatrzymajSerwis_Click(object sender, System.EventArgs e)
        {
            try
            {
                System.ServiceProcess.ServiceController sc1 = new System.ServiceProcess.ServiceController();
                sc1.ServiceName = "ZALTARENSerwis";
                if (sc1.Status == System.ServiceProcess.ServiceControllerStatus.Running)
                {
                    sc1.Stop();
                }
            }
            catch
            { }

        }

        /// <summary>
        /// Sends a start request only if the service is Stopped, so in states such as StopPending
        /// the button does nothing. As with stopping, exceptions are caught and ignored.
        /// </summary>
        private void btnUruchomSerwis_Click(object sender, System.EventArgs e)
        {
            try
            {
                System.ServiceProcess.ServiceController sc1 = new System.ServiceProcess.ServiceController();
                sc1.ServiceName = "ZALTARENSerwis";
                if (sc1.Status == System.ServiceProcess.ServiceControllerStatus.Stopped)
                {
                    sc1.Start();
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Station index 0 disables the ID field, sets the ID to 0 and clears the transactional
        /// box, which through its handler checks the dictionary box. For example, index 0 leaves ID
        /// 0 with only the dictionary controls enabled. Any other index enables the ID field and
        /// checks the transactional box.
        /// </summary>
        private void cbRodzajStanowiska_EditValueChanged(object sender, System.EventArgs e)
        {
            if (!Convert.IsDBNull(cbRodzajStanowiska.ItemIndex))
            {
                numIDStanowiska.Enabled = (Convert.ToInt32(cbRodzajStanowiska.ItemIndex) != 0);
                if (Convert.ToInt32(cbRodzajStanowiska.ItemIndex) == 0)
                {
                    numIDStanowiska.Value = 0;
                    chWysylajDaneTransakcyjne.Checked = false;
                }
                else
                    chWysylajDaneTransakcyjne.Checked = true;
            }

        }

        /// <summary>
        /// A key press in either the user box or the password box sets this same flag. Nothing in
        /// these handlers clears it.
        /// </summary>
        private void tbHaslo_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            m_bCzyWpisywalemH = true;
        }

        /// <summary>
        /// The SQL interface user and password boxes share this second flag, which is kept separate
        /// from the main credentials flag.
        /// </summary>
        private void tbInterfejsSQLHaslo_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            m_bCzyWpisywalemWDTH = true;
        }

        private void tbUzytkownik_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            m_bCzyWpisywalemH = true;
        }

        private void tbInterfejsSQLUzytkownik_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            m_bCzyWpisywalemWDTH = true;
        }

        /// <summary>
        /// The components container is disposed only during explicit disposal, not from a
        /// finalizer. The base form always disposes its own resources afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
