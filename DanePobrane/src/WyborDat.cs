/*
 * A WinForms user control for choosing a reporting period in one of three modes: a free from–to
 * date pair, a week or ten-day period picked from a generated list, or a month and year. The
 * constructor fills the week/decade, month and year lists and selects the entry that contains
 * today. It keeps the CzyStart flag set while it does so, so the change handlers raise no events
 * during setup. The radio buttons switch modes through UstawKontrolki. The date properties and the
 * SQL and description strings read whichever inputs belong to the checked mode.
 * ZmianaDatyPoczatkowej and ZmianaDatyKoncowej tell the host when the period may have changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using Narzedzia;
using Kontrolki;

namespace DanePobrane {
    public class WyborDat : UserControl {

        /// <summary>
        /// Default values for the two date boxes, yesterday and today, copied into them once in the
        /// constructor.
        /// </summary>
        private DateTime DataOd;
        private DateTime DataDo;
        /// <summary>
        /// True from the start of the constructor until its last line, so that the handlers ignore
        /// the value and check changes made while the lists are built and selected.
        /// </summary>
        private bool CzyStart;
        /// <summary>
        /// Table of generated week or decade rows, keyed by ID starting at 1; cbTydzien shows its
        /// OdDo column and stores the ID.
        /// </summary>
        private Zestawienia.DataSety.DSTygodnie Tygodnie;
        /// <summary>
        /// Running week number, written into each generated row; it restarts at 1 after a week that
        /// ends on 31 December.
        /// </summary>
        private int WybranyTydzien;
        private Zestawienia.DataSety.DSProsteWyswietlanieCombo Miesiac;
        private Zestawienia.DataSety.DSProsteWyswietlanieCombo Rok;

        /// <summary>
        /// Reads the start from the active mode: the 1st of the chosen month, the start of the
        /// chosen week row (today when no row matches the ID), or the start date box. The setter
        /// always writes the start date box, so in the other modes a read does not return the value
        /// just set.
        /// </summary>
        public DateTime _DataOd {
            get {
                if (rbMiesiac.Checked) {
                    return new DateTime((int)cbRok.Wartosc, (int)cbMiesiac.Wartosc, 1);
                } else if (rbTydzien.Checked) {
                    Zestawienia.DataSety.DSTygodnie.ListaRow ta = Tygodnie.Lista.FindByID((short)cbTydzien.Wartosc);
                    if (ta != null) {
                        return ta.DataPoczatku;
                    }
                    else {
                        return DateTime.Today;
                    }
                } else {
                    return dtDataOd.DateTime;
                }
            }
            set {
                dtDataOd.DateTime = value;
            }
        }

        public DateTime _DataDo {
            get {
                if (rbMiesiac.Checked) {
                    // Ostatni returns the last day with a trailing dot, such as "30.", so the dot
                    // is removed before conversion to get the day number.
                    return new DateTime((int)cbRok.Wartosc, (int)cbMiesiac.Wartosc, Convert.ToInt32(Ostatni((int)cbMiesiac.Wartosc, (int)cbRok.Wartosc).Replace(".", "")));
                } else if (rbTydzien.Checked) {
                    Zestawienia.DataSety.DSTygodnie.ListaRow ta = Tygodnie.Lista.FindByID((short)cbTydzien.Wartosc);
                    if (ta != null) {
                        return ta.DataKonca;
                    }
                    else {
                        return DateTime.Today;
                    }
                } else {
                    return dtDataDo.DateTime;
                }
            }

            set {
                dtDataDo.DateTime = value;
            }
        }

        public event EventHandler ZmianaDatyPoczatkowej;
        public event EventHandler ZmianaDatyKoncowej;

        /// <summary>
        /// Returns the same value as the _DataOd getter, as a read-only property.
        /// </summary>
        public DateTime PoczatekOkresu {
            get {
                if (rbMiesiac.Checked) {
                    return new DateTime((int)cbRok.Wartosc, (int)cbMiesiac.Wartosc, 1);
                } else if (rbTydzien.Checked) {
                    Zestawienia.DataSety.DSTygodnie.ListaRow ta = Tygodnie.Lista.FindByID((short)cbTydzien.Wartosc);
                    if (ta != null) {
                        return ta.DataPoczatku;
                    } else {
                        return DateTime.Today;
                    }
                } else {
                    return dtDataOd.DateTime;
                }
            }
        }

        public DateTime KoniecOkresu {
            get {
                if (rbMiesiac.Checked) {
                    // Uses the numeric last day directly, so a month of 2 in a leap year gives day
                    // 29.
                    return new DateTime((int)cbRok.Wartosc, (int)cbMiesiac.Wartosc, OstatniByte((int)cbMiesiac.Wartosc, (int)cbRok.Wartosc));
                } else if (rbTydzien.Checked) {
                    Zestawienia.DataSety.DSTygodnie.ListaRow ta = Tygodnie.Lista.FindByID((short)cbTydzien.Wartosc);
                    if (ta != null) {
                        return ta.DataKonca;
                    }
                    else {
                        return DateTime.Today;
                    }
                } else {
                    return dtDataDo.DateTime;
                }
            }
        }

        private bool _czyWidoczneGodziny;
        /// <summary>
        /// Switches both date boxes between the standard "g" mask (date with short time) and "d"
        /// (short date only).
        /// </summary>
        public bool CzyWidoczneGodziny {
            get {
                return _czyWidoczneGodziny;
            }

            set {
                _czyWidoczneGodziny = value;
                if (_czyWidoczneGodziny) {
                    dtDataOd.Properties.EditMask = "g";
                    dtDataDo.Properties.EditMask = "g";
                } else {
                    dtDataOd.Properties.EditMask = "d";
                    dtDataDo.Properties.EditMask = "d";
                }
            }
        }

        private bool _czyWidoczneTylkoMiesiace;
        /// <summary>
        /// When true, hides the date and week inputs and checks the month radio; checking it raises
        /// rbMiesiac_CheckedChanged, which then enables the month and year combos.
        /// </summary>
        public bool CzyWidoczneTylkoMiesice {
            get {
                return _czyWidoczneTylkoMiesiace;
            }
            set {
                _czyWidoczneTylkoMiesiace = value;
                rbDaty.Visible = !_czyWidoczneTylkoMiesiace;
                rbTydzien.Visible = !_czyWidoczneTylkoMiesiace;
                dtDataOd.Visible = !_czyWidoczneTylkoMiesiace;
                dtDataDo.Visible = !_czyWidoczneTylkoMiesiace;
                cbTydzien.Visible = !_czyWidoczneTylkoMiesiace;
                if (_czyWidoczneTylkoMiesiace) {
                    rbMiesiac.Checked = true;
                }
            }
        }

        /// <summary>
        /// Builds two single-quoted values separated by a comma, each produced by SqlKonw.Dat, for
        /// the start and end of the period. If week mode finds no row, it falls back to the date
        /// boxes.
        /// </summary>
        public string WybraneDaty {
            get {
                if (rbMiesiac.Checked) {
                    // Builds day-first strings such as "01.02.Y" and "29.02.Y" (for February of a
                    // leap year Y) from the zero-padded month and Ostatni. It parses them with the
                    // fr-FR culture so the day is read before the month.
                    return "'" + SqlKonw.Dat(DateTime.Parse("01." + KonwersjaMiesiac((int)cbMiesiac.Wartosc) + "." + cbRok.Wartosc.ToString().Trim(), System.Globalization.CultureInfo.CreateSpecificCulture("fr-FR"))) + "','" + SqlKonw.Dat(DateTime.Parse(Ostatni((int)cbMiesiac.Wartosc, (int)cbRok.Wartosc) + KonwersjaMiesiac((int)cbMiesiac.Wartosc) + "." + cbRok.Wartosc.ToString().Trim(), System.Globalization.CultureInfo.CreateSpecificCulture("fr-FR"))) + "'";
                }
                else if (rbTydzien.Checked) {
                    Zestawienia.DataSety.DSTygodnie.ListaRow ta = Tygodnie.Lista.FindByID((short)cbTydzien.Wartosc);
                    if (ta != null) {
                        return "'" + SqlKonw.Dat(ta.DataPoczatku) + "','" + SqlKonw.Dat(ta.DataKonca) + "'";
                    }
                }
                return "'" + SqlKonw.Dat(dtDataOd.DateTime) + "','" + SqlKonw.Dat(dtDataDo.DateTime) + "'";
            }
        }

        /// <summary>
        /// Human-readable label of the period: month and year names, the week row's OdDo text with
        /// a prefix, or "od dnia … do dnia …" with short dates as the fallback.
        /// </summary>
        public string OpisWybranychDat {
            get {
                if (rbMiesiac.Checked) {
                    return cbMiesiac.Text + " " + cbRok.Text;
                }
                else if (rbTydzien.Checked) {
                    Zestawienia.DataSety.DSTygodnie.ListaRow ta = Tygodnie.Lista.FindByID((short)cbTydzien.Wartosc);
                    if (ta != null) {
                        return ((Narzedzia.Parametry.CzyDekady ? Narzedzia.Napisy.Napis("") : Napisy.Napis("Tydzień")) + " " + ta.OdDo);
                    }
                }
                return (Napisy.Napis("od dnia") + " " + dtDataOd.DateTime.ToShortDateString() + " " + Napisy.Napis("do dnia") + " " + dtDataDo.DateTime.ToShortDateString());
            }
        }

        /// <summary>
        /// Pads a month number to two digits, so 3 becomes "03" and 11 stays "11".
        /// </summary>
        private string KonwersjaMiesiac(int Dana) {
            string opis = Dana.ToString().Trim();
            if (opis.Length < 2) {
                opis = "0" + opis;
            }
            return opis;
        }

        /// <summary>
        /// Returns the number of days in a month. February is 29 when the year divides by 4, except
        /// for century years not divisible by 400. Any month outside 1–12 keeps the default of 30.
        /// </summary>
        private byte OstatniByte(int Miesiac, int Rok) {
            byte a = 30;

            switch (Miesiac) {
                case 1:
                    a = 31;
                    break;
                case 2:
                    if (Rok % 4 == 0)
                        if ((Rok % 100 != 0) || (Rok % 400 == 0))
                            a = 29;
                        else
                            a = 28;
                    else
                        a = 28;
                    break;
                case 3:
                    a = 31;
                    break;
                case 4:
                    a = 30;
                    break;
                case 5:
                    a = 31;
                    break;
                case 6:
                    a = 30;
                    break;
                case 7:
                    a = 31;
                    break;
                case 8:
                    a = 31;
                    break;
                case 9:
                    a = 30;
                    break;
                case 10:
                    a = 31;
                    break;
                case 11:
                    a = 30;
                    break;
                case 12:
                    a = 31;
                    break;
            }

            return a;
        }

        /// <summary>
        /// Last day followed by a dot, such as "31.", for joining directly with a month and year in
        /// day.month.year strings.
        /// </summary>
        private string Ostatni(int Miesiac, int Rok) {

            return OstatniByte(Miesiac, Rok).ToString().Trim() + ".";
        }

        public WyborDat() {

            // Yesterday and today become the initial from–to range shown in date mode.
            DataOd = DateTime.Today.AddDays(-1);
            DataDo = DateTime.Today;
            CzyStart = true;

            Tygodnie = new Zestawienia.DataSety.DSTygodnie();

            Miesiac = new Zestawienia.DataSety.DSProsteWyswietlanieCombo();
            Rok = new Zestawienia.DataSety.DSProsteWyswietlanieCombo();

            // The radio labels are set after InitializeComponent, because the controls exist only
            // once it has run. Their texts come through Napisy.Napis.
            InitializeComponent();
            rbDaty.Text = Napisy.Napis("Daty od do");
            rbTydzien.Text = Parametry.CzyDekady ? Napisy.Napis("Dekada") : Napisy.Napis("Tydzień");
            rbMiesiac.Text = Napisy.Napis("Miesiac");
            dtDataOd.DateTime = DataOd;
            dtDataDo.DateTime = DataDo;

            // ZaznaczonyIndex ends as the ID of the generated row that contains today, or stays 1
            // if none does; BierzacyIndex supplies consecutive row IDs.
            short ZaznaczonyIndex = 1;
            short BierzacyIndex = 1;

            // The upper bound is exclusive, so for current year Y the list holds Y-5 through Y+1,
            // seven rows.
            for (short i = (short)DateTime.Today.AddYears(-5).Year; i < DateTime.Today.AddYears(+2).Year; i++) {
                Rok.ListaWartosci.AddListaWartosciRow(i, i.ToString().Trim(), false, 0);
            }

            // The month rows must exist before the decade loop, which looks up each month's name
            // here by ID.
            Miesiac.ListaWartosci.AddListaWartosciRow(1, Napisy.Napis("Styczeń"), false, 0);
            Miesiac.ListaWartosci.AddListaWartosciRow(2, Napisy.Napis("Luty"), false, 0);
            Miesiac.ListaWartosci.AddListaWartosciRow(3, Napisy.Napis("Marzec"), false, 0);
            Miesiac.ListaWartosci.AddListaWartosciRow(4, Napisy.Napis("Kwiecień"), false, 0);
            Miesiac.ListaWartosci.AddListaWartosciRow(5, Napisy.Napis("Maj"), false, 0);
            Miesiac.ListaWartosci.AddListaWartosciRow(6, Napisy.Napis("Czerwiec"), false, 0);
            Miesiac.ListaWartosci.AddListaWartosciRow(7, Napisy.Napis("Lipiec"), false, 0);
            Miesiac.ListaWartosci.AddListaWartosciRow(8, Napisy.Napis("Sierpień"), false, 0);
            Miesiac.ListaWartosci.AddListaWartosciRow(9, Napisy.Napis("Wrzesień"), false, 0);
            Miesiac.ListaWartosci.AddListaWartosciRow(10, Napisy.Napis("Październik"), false, 0);
            Miesiac.ListaWartosci.AddListaWartosciRow(11, Napisy.Napis("Listopad"), false, 0);
            Miesiac.ListaWartosci.AddListaWartosciRow(12, Napisy.Napis("Grudzień"), false, 0);

            // Generation starts on 1 January of the previous year, and both loops continue while
            // the year is at most next year, so three calendar years are covered.
            DateTime dt = DateTime.Parse("01.01." + (DateTime.Today.Year - 1).ToString().Trim());
            WybranyTydzien = 1;

            if (Parametry.CzyDekady) {
                string DekadaOpis = Napisy.Napis("dekada");

                while (dt.Year <= DateTime.Today.Year + 1) {

                    // Finds the translated month name for the decade labels by matching the row ID
                    // to the month number.
                    string MiesiacSlownie = "";
                    foreach (Zestawienia.DataSety.DSProsteWyswietlanieCombo.ListaWartosciRow row in Miesiac.ListaWartosci.Rows)
                        if (row.ID == dt.Month) {
                            MiesiacSlownie = row.OpisPola; break;
                        }
                    byte DzienUcieciaMiesieca = 0;

                    // Dekada 1

                    Tygodnie.Lista.AddListaRow(
                        BierzacyIndex
                        , (Int16)dt.Year
                        , (byte)WybranyTydzien
                        , dt.Year.ToString().Trim() + " " + MiesiacSlownie + " 1 " + DekadaOpis
                        , new DateTime(dt.Year, dt.Month, 1)
                        , new DateTime(dt.Year, dt.Month, 10));

                    // Today's date is compared with each decade's bounds so the combo can open on
                    // the current period.
                    if (DateTime.Today >= new DateTime(dt.Year, dt.Month, 1) && DateTime.Today <= new DateTime(dt.Year, dt.Month, 10))
                        ZaznaczonyIndex = BierzacyIndex;

                    BierzacyIndex++;

                    // Dekada 2

                    Tygodnie.Lista.AddListaRow(
                        BierzacyIndex
                        , (Int16)dt.Year
                        , (byte)WybranyTydzien
                        , dt.Year.ToString().Trim() + " " + MiesiacSlownie + " 2 " + DekadaOpis
                        , new DateTime(dt.Year, dt.Month, 11)
                        , new DateTime(dt.Year, dt.Month, 20));

                    if (DateTime.Today >= new DateTime(dt.Year, dt.Month, 11) && DateTime.Today <= new DateTime(dt.Year, dt.Month, 20))
                        ZaznaczonyIndex = BierzacyIndex;

                    BierzacyIndex++;


                    // Dekada 3
                    DzienUcieciaMiesieca = 31;
                    // The third decade runs from the 21st to the month's last day. February ends
                    // on the 29th in years that divide by 4 and on the 28th otherwise.
                    if (dt.Month == 4 || dt.Month == 6 || dt.Month == 9 || dt.Month == 11)
                        DzienUcieciaMiesieca = 30;
                    if (dt.Month == 2)
                        if (Math.Truncate((decimal)dt.Year / 4) == (decimal)dt.Year / 4)
                            DzienUcieciaMiesieca = 29;
                        else
                            DzienUcieciaMiesieca = 28;

                    Tygodnie.Lista.AddListaRow(
                        BierzacyIndex
                        , (Int16)dt.Year
                        , (byte)WybranyTydzien
                        , dt.Year.ToString().Trim() + " " + MiesiacSlownie + " 3 " + DekadaOpis
                        , new DateTime(dt.Year, dt.Month, 21)
                        , new DateTime(dt.Year, dt.Month, DzienUcieciaMiesieca));

                    if (DateTime.Today >= new DateTime(dt.Year, dt.Month, 21) && DateTime.Today <= new DateTime(dt.Year, dt.Month, DzienUcieciaMiesieca))
                        ZaznaczonyIndex = BierzacyIndex;

                    BierzacyIndex++;

                    // Each pass adds three rows for one month, then moves to the next month.
                    dt = dt.AddMonths(1);
                }
            } else {
                while (dt.Year <= DateTime.Today.Year + 1) {
                    DateTime SzukanaData = dt;

                    // Walks forward to the next Sunday, but stops if it crosses into the next
                    // year. Weeks therefore end on Sunday and never span a year boundary.
                    while (SzukanaData.DayOfWeek != DayOfWeek.Sunday && SzukanaData.Year == dt.Year) {
                        SzukanaData = SzukanaData.AddDays(1);
                    }

                    // When the walk stepped into January, stepping back one day makes the week end
                    // on 31 December. For example, a week starting Monday 30 December ends on
                    // Tuesday 31 December.
                    if (SzukanaData.Year != dt.Year) {
                        SzukanaData = SzukanaData.AddDays(-1);
                    }

                    // Row label has the form "[ week/year ] start - end". It uses the first ten
                    // characters of each date's default string.
                    Tygodnie.Lista.AddListaRow(BierzacyIndex, (short)dt.Year, (byte)WybranyTydzien, "[ " + WybranyTydzien.ToString().Trim() + "/" + dt.Year.ToString().Trim() + " ] " + dt.ToString().Substring(0, 10) + " - " + SzukanaData.ToString().Substring(0, 10), dt, SzukanaData);

                    if (DateTime.Today >= dt && DateTime.Today <= SzukanaData) {
                        ZaznaczonyIndex = BierzacyIndex;
                    }

                    BierzacyIndex++;

                    // A week ending on 31 December resets numbering, so the week starting 1
                    // January is number 1 again.
                    if (SzukanaData.Month == 12 && SzukanaData.Day == 31) {
                        WybranyTydzien = 1;
                    }
                    else {
                        WybranyTydzien++;
                    }
                    // The next week starts the day after this one ends, so every day falls in
                    // exactly one row.
                    dt = SzukanaData.AddDays(1);

                }
            }

            #region Ustawienie wartości na combo

            // Binds the week combo to the generated table, displaying OdDo and storing ID, then
            // selects the row that contains today.
            cbTydzien.PowiazZKolumnaDataSeta(Tygodnie.Lista, "OdDo", "ID", 100, "");

            cbTydzien.Wartosc = ZaznaczonyIndex;
            cbTydzien.ItemIndex = ZaznaczonyIndex;


            cbMiesiac.PowiazZKolumnaDataSeta(Miesiac.ListaWartosci, "OpisPola", "ID", 100, "");
            cbRok.PowiazZKolumnaDataSeta(Rok.ListaWartosci, "OpisPola", "ID", 100, "");


            cbTydzien.ItemIndex = ZaznaczonyIndex;
            cbTydzien.Wartosc = ZaznaczonyIndex;

            // Preselects the current month and year; CzyStart is still true, so these changes
            // raise no events.
            cbMiesiac.ItemIndex = DateTime.Today.Month;
            cbMiesiac.Wartosc = DateTime.Today.Month;

            cbRok.ItemIndex = 6;
            cbRok.Wartosc = DateTime.Today.Year;

            #endregion

            // Applies the date-mode enabled state, matching the rbDaty radio that the designer
            // leaves checked.
            UstawKontrolki(1);

            CzyStart = false;
        }

        #region EventHandler

        /// <summary>
        /// A mode change may change both ends of the period, so both events are raised once setup
        /// is finished.
        /// </summary>
        private void rbDaty_CheckedChanged(object sender, EventArgs e) {
            UstawKontrolki(1);

            if (ZmianaDatyPoczatkowej != null && !CzyStart) {
                ZmianaDatyPoczatkowej(this, EventArgs.Empty);
            }
            if (ZmianaDatyKoncowej != null && !CzyStart) {
                ZmianaDatyKoncowej(this, EventArgs.Empty);
            }
        }
        private void rbTydzien_CheckedChanged(object sender, EventArgs e) {
            UstawKontrolki(2);

            if (ZmianaDatyPoczatkowej != null && !CzyStart) {
                ZmianaDatyPoczatkowej(this, EventArgs.Empty);
            }
            if (ZmianaDatyKoncowej != null && !CzyStart) {
                ZmianaDatyKoncowej(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Called with 1, 2 or 3 for dates, week or month. It acts only when that radio is checked,
        /// because CheckedChanged fires both for the radio being cleared and for the one being set.
        /// It clears the other two radios and enables only the inputs of the chosen mode.
        /// </summary>
        private void UstawKontrolki(byte Kliknieto) {

            switch (Kliknieto) {

                case 1:
                    #region rbDaty
                    if (rbDaty.Checked) {
                        rbTydzien.Checked = false;
                        rbMiesiac.Checked = false;
                        cbTydzien.Enabled = false;
                        cbMiesiac.Enabled = false;
                        cbRok.Enabled = false;
                        dtDataDo.Enabled = true;
                        dtDataOd.Enabled = true;
                    }
                    #endregion
                    break;
                case 2:
                    #region rbTydzien
                    if (rbTydzien.Checked) {
                        rbDaty.Checked = false;
                        rbMiesiac.Checked = false;
                        cbTydzien.Enabled = true;
                        cbMiesiac.Enabled = false;
                        cbRok.Enabled = false;
                        dtDataDo.Enabled = false;
                        dtDataOd.Enabled = false;
                    }
                    #endregion
                    break;
                case 3:
                    #region rbMiesiac
                    if (rbMiesiac.Checked) {
                        rbTydzien.Checked = false;
                        rbDaty.Checked = false;
                        cbTydzien.Enabled = false;
                        cbMiesiac.Enabled = true;
                        cbRok.Enabled = true;
                        dtDataDo.Enabled = false;
                        dtDataOd.Enabled = false;
                    }
                    #endregion
                    break;
            }
        }

        private void rbMiesiac_CheckedChanged(object sender, EventArgs e) {
            UstawKontrolki(3);
            if (ZmianaDatyPoczatkowej != null && !CzyStart) {
                ZmianaDatyPoczatkowej(this, EventArgs.Empty);
            }
            if (ZmianaDatyKoncowej != null && !CzyStart) {
                ZmianaDatyKoncowej(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Editing the start box raises the start event only in date mode. The end event is raised
        /// in every mode once setup is done.
        /// </summary>
        private void dtDataOd_DateTimeChanged(object sender, EventArgs e) {
            if (ZmianaDatyPoczatkowej != null && rbDaty.Checked && !CzyStart) {
                ZmianaDatyPoczatkowej(this, EventArgs.Empty);
            }
            if (ZmianaDatyKoncowej != null && !CzyStart) {
                ZmianaDatyKoncowej(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Editing the end box follows the same rule as the start box: the start event only in date
        /// mode, the end event always after setup.
        /// </summary>
        private void dtDataDo_DateTimeChanged(object sender, EventArgs e) {
            if (ZmianaDatyPoczatkowej != null && rbDaty.Checked && !CzyStart) {
                ZmianaDatyPoczatkowej(this, EventArgs.Empty);
            }
            if (ZmianaDatyKoncowej != null && !CzyStart) {
                ZmianaDatyKoncowej(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// A new week selection raises the start event only in week mode; the end event is raised
        /// regardless of mode.
        /// </summary>
        private void cbTydzien_EditValueChanged(object sender, EventArgs e) {
            if (ZmianaDatyPoczatkowej != null && rbTydzien.Checked && !CzyStart) {
                ZmianaDatyPoczatkowej(this, EventArgs.Empty);
            }
            if (ZmianaDatyKoncowej != null && !CzyStart) {
                ZmianaDatyKoncowej(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// A new month raises the start event only in month mode; the end event is raised
        /// regardless of mode.
        /// </summary>
        private void cbMiesiac_EditValueChanged(object sender, EventArgs e) {
            if (ZmianaDatyPoczatkowej != null && rbMiesiac.Checked && !CzyStart) {
                ZmianaDatyPoczatkowej(this, EventArgs.Empty);
            }
            if (ZmianaDatyKoncowej != null && !CzyStart) {
                ZmianaDatyKoncowej(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// A new year raises the start event only in month mode; the end event is raised regardless
        /// of mode.
        /// </summary>
        private void cbRok_EditValueChanged(object sender, EventArgs e) {
            if (ZmianaDatyPoczatkowej != null && rbMiesiac.Checked && !CzyStart) {
                ZmianaDatyPoczatkowej(this, EventArgs.Empty);
            }
            if (ZmianaDatyKoncowej != null && !CzyStart) {
                ZmianaDatyKoncowej(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Keeps the range from being reversed. If the start moves past the end, the end is pulled
        /// up to match; for example, an end of the 5th becomes the 10th when the start is set to
        /// the 10th.
        /// </summary>
        private void dtDataOd_EditValueChanged(object sender, EventArgs e) {
            if (dtDataDo.DateTime < dtDataOd.DateTime) {
                dtDataDo.DateTime = dtDataOd.DateTime;
            }
        }

        #endregion


        #region Kod generowany przez projektanta składników

        /// <summary> 
        /// Wymagana zmienna projektanta.
        /// </summary>
        private IContainer components = null;

        #region Kod generowany przez projektanta składników

        /// <summary> 
        /// Wymagana metoda obsługi projektanta — nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent() {
            this.tlpPanelGlowny = new Kontrolki.TlpTableLayoutPanel();
            this.rbDaty = new Kontrolki.RbRadioButton();
            this.rbTydzien = new Kontrolki.RbRadioButton();
            this.rbMiesiac = new Kontrolki.RbRadioButton();
            this.cbMiesiac = new Kontrolki.CbComboBox();
            this.cbRok = new Kontrolki.CbComboBox();
            this.cbTydzien = new Kontrolki.CbComboBox();
            this.dtDataDo = new Kontrolki.DtDateBox();
            this.dtDataOd = new Kontrolki.DtDateBox();
            this.tlpPanelGlowny.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbMiesiac.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRok.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTydzien.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDataDo.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDataDo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDataOd.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDataOd.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpPanelGlowny
            // 
            this.tlpPanelGlowny.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Inset;
            this.tlpPanelGlowny.ColumnCount = 8;
            this.tlpPanelGlowny.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.73469F));
            this.tlpPanelGlowny.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.73469F));
            this.tlpPanelGlowny.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.73469F));
            this.tlpPanelGlowny.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.73469F));
            this.tlpPanelGlowny.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.44898F));
            this.tlpPanelGlowny.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.73469F));
            this.tlpPanelGlowny.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 11.73469F));
            this.tlpPanelGlowny.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 7.142857F));
            this.tlpPanelGlowny.Controls.Add(this.rbTydzien, 3, 0);
            this.tlpPanelGlowny.Controls.Add(this.rbMiesiac, 5, 0);
            this.tlpPanelGlowny.Controls.Add(this.cbMiesiac, 6, 0);
            this.tlpPanelGlowny.Controls.Add(this.cbRok, 7, 0);
            this.tlpPanelGlowny.Controls.Add(this.cbTydzien, 4, 0);
            this.tlpPanelGlowny.Controls.Add(this.rbDaty, 0, 0);
            this.tlpPanelGlowny.Controls.Add(this.dtDataDo, 2, 0);
            this.tlpPanelGlowny.Controls.Add(this.dtDataOd, 1, 0);
            this.tlpPanelGlowny.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpPanelGlowny.Location = new System.Drawing.Point(0, 0);
            this.tlpPanelGlowny.Name = "tlpPanelGlowny";
            this.tlpPanelGlowny.RowCount = 1;
            this.tlpPanelGlowny.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpPanelGlowny.Size = new System.Drawing.Size(1000, 30);
            this.tlpPanelGlowny.TabIndex = 0;
            // 
            // rbDaty
            // 
            this.rbDaty.AutoSize = true;
            this.rbDaty.Checked = true;
            this.rbDaty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbDaty.Location = new System.Drawing.Point(5, 5);
            this.rbDaty.Name = "rbDaty";
            this.rbDaty.Size = new System.Drawing.Size(109, 20);
            this.rbDaty.TabIndex = 0;
            this.rbDaty.TabStop = true;
            this.rbDaty.Text = "Daty od do";
            this.rbDaty.UseVisualStyleBackColor = true;
            this.rbDaty.CheckedChanged += new System.EventHandler(this.rbDaty_CheckedChanged);
            // 
            // rbTydzien
            // 
            this.rbTydzien.AutoSize = true;
            this.rbTydzien.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbTydzien.Location = new System.Drawing.Point(356, 5);
            this.rbTydzien.Name = "rbTydzien";
            this.rbTydzien.Size = new System.Drawing.Size(109, 20);
            this.rbTydzien.TabIndex = 1;
            this.rbTydzien.Text = "Tydzień";
            this.rbTydzien.UseVisualStyleBackColor = true;
            this.rbTydzien.CheckedChanged += new System.EventHandler(this.rbTydzien_CheckedChanged);
            // 
            // rbMiesiac
            // 
            this.rbMiesiac.AutoSize = true;
            this.rbMiesiac.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbMiesiac.Location = new System.Drawing.Point(695, 5);
            this.rbMiesiac.Name = "rbMiesiac";
            this.rbMiesiac.Size = new System.Drawing.Size(109, 20);
            this.rbMiesiac.TabIndex = 2;
            this.rbMiesiac.Text = "Miesiac";
            this.rbMiesiac.UseVisualStyleBackColor = true;
            this.rbMiesiac.CheckedChanged += new System.EventHandler(this.rbMiesiac_CheckedChanged);
            // 
            // cbMiesiac
            // 
            this.cbMiesiac.CzyAkceptujeWartoscNull = true;
            this.cbMiesiac.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbMiesiac.EditValue = 0;
            this.cbMiesiac.EnterMoveNextControl = true;
            this.cbMiesiac.KontrolkaEtykiety = null;
            this.cbMiesiac.Location = new System.Drawing.Point(812, 5);
            this.cbMiesiac.Name = "cbMiesiac";
            this.cbMiesiac.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbMiesiac.Properties.NullText = "";
            this.cbMiesiac.Size = new System.Drawing.Size(109, 20);
            this.cbMiesiac.SzerokoscPola = 0;
            this.cbMiesiac.TabIndex = 6;
            this.cbMiesiac.Wartosc = 0;
            this.cbMiesiac.EditValueChanged += new System.EventHandler(this.cbMiesiac_EditValueChanged);
            // 
            // cbRok
            // 
            this.cbRok.CzyAkceptujeWartoscNull = true;
            this.cbRok.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbRok.EditValue = 0;
            this.cbRok.EnterMoveNextControl = true;
            this.cbRok.KontrolkaEtykiety = null;
            this.cbRok.Location = new System.Drawing.Point(929, 5);
            this.cbRok.Name = "cbRok";
            this.cbRok.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbRok.Properties.NullText = "";
            this.cbRok.Size = new System.Drawing.Size(66, 20);
            this.cbRok.SzerokoscPola = 0;
            this.cbRok.TabIndex = 7;
            this.cbRok.Wartosc = 0;
            this.cbRok.EditValueChanged += new System.EventHandler(this.cbRok_EditValueChanged);
            // 
            // cbTydzien
            // 
            this.cbTydzien.CzyAkceptujeWartoscNull = true;
            this.cbTydzien.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbTydzien.EditValue = 0;
            this.cbTydzien.EnterMoveNextControl = true;
            this.cbTydzien.KontrolkaEtykiety = null;
            this.cbTydzien.Location = new System.Drawing.Point(473, 5);
            this.cbTydzien.Name = "cbTydzien";
            this.cbTydzien.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.cbTydzien.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbTydzien.Properties.HeaderClickMode = DevExpress.XtraEditors.Controls.HeaderClickMode.AutoSearch;
            this.cbTydzien.Properties.NullText = "";
            this.cbTydzien.Size = new System.Drawing.Size(214, 20);
            this.cbTydzien.SzerokoscPola = 0;
            this.cbTydzien.TabIndex = 5;
            this.cbTydzien.Wartosc = 0;
            this.cbTydzien.EditValueChanged += new System.EventHandler(this.cbTydzien_EditValueChanged);
            // 
            // dtDataDo
            // 
            this.dtDataDo.CzyAkceptujeWartoscNull = true;
            this.dtDataDo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtDataDo.EditValue = new System.DateTime(2009, 6, 24, 0, 0, 0, 0);
            this.dtDataDo.EnterMoveNextControl = true;
            this.dtDataDo.KontrolkaEtykiety = null;
            this.dtDataDo.Location = new System.Drawing.Point(239, 5);
            this.dtDataDo.Name = "dtDataDo";
            this.dtDataDo.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.dtDataDo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtDataDo.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.Optimistic;
            this.dtDataDo.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtDataDo.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtDataDo.Size = new System.Drawing.Size(109, 20);
            this.dtDataDo.TabIndex = 12;
            this.dtDataDo.DateTimeChanged += new System.EventHandler(this.dtDataDo_DateTimeChanged);
            // 
            // dtDataOd
            // 
            this.dtDataOd.CzyAkceptujeWartoscNull = true;
            this.dtDataOd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtDataOd.EditValue = new System.DateTime(2009, 6, 3, 0, 0, 0, 0);
            this.dtDataOd.EnterMoveNextControl = true;
            this.dtDataOd.KontrolkaEtykiety = null;
            this.dtDataOd.Location = new System.Drawing.Point(122, 5);
            this.dtDataOd.Name = "dtDataOd";
            this.dtDataOd.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.dtDataOd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtDataOd.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.Optimistic;
            this.dtDataOd.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtDataOd.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtDataOd.Size = new System.Drawing.Size(109, 20);
            this.dtDataOd.TabIndex = 10;
            this.dtDataOd.DateTimeChanged += new System.EventHandler(this.dtDataOd_DateTimeChanged);
            this.dtDataOd.EditValueChanged += new System.EventHandler(this.dtDataOd_EditValueChanged);
            // 
            // WyborDat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpPanelGlowny);
            this.Name = "WyborDat";
            this.Size = new System.Drawing.Size(1000, 30);
            this.tlpPanelGlowny.ResumeLayout(false);
            this.tlpPanelGlowny.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbMiesiac.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRok.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTydzien.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDataDo.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDataDo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDataOd.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtDataOd.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary> 
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing) {
            // Disposes the designer container only on an explicit Dispose, not from a finalizer,
            // then lets the base control release its own resources.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Kontrolki

        /// <summary>
        /// Child controls created and laid out in InitializeComponent; the properties and handlers
        /// above read and switch them by mode.
        /// </summary>
        private TlpTableLayoutPanel tlpPanelGlowny;
        private RbRadioButton rbDaty;
        private RbRadioButton rbTydzien;
        private RbRadioButton rbMiesiac;
        private CbComboBox cbTydzien;
        private CbComboBox cbMiesiac;
        private CbComboBox cbRok;
        private DtDateBox dtDataOd;
        private DtDateBox dtDataDo;

        #endregion

    }
}
