/*
 * Static helpers that walk a WinForms control tree recursively, one parent at a time. They order
 * children by on-screen position to set tab order and initial focus, switch editors to read-only
 * depending on the open mode, pair editors with labels, and apply column metadata from the first
 * table of a DataSet. A control counts as an editor when reflection finds a KontrolkaEtykiety
 * property, and as a label when it is an LLabel. Pairing and metadata lookup both key on the part
 * of a control's Name from its first uppercase letter onward, so "lblNazwa" and "txtNazwa" both
 * yield "Nazwa".
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Bazowe
{
    /// <summary>
    /// Klasa zawierająca ułatwiające zarządzanie treścią na formularzach
    /// </summary>
    public class KontrolkiHelper
    {
        /// <summary>
        /// Ustaw przyciski na podaną właściwość włączenia czy wyłączenia
        /// </summary>
        /// <param name="przyciski">przyciski (czyli np. buttony, lookupedity)</param>
        /// <param name="enabled">włączony czy nie</param>
        public static void UstawPrzyciski(DevExpress.XtraEditors.Controls.EditorButtonCollection przyciski, bool enabled)
        {
            // A null collection leaves nothing to change.
            if (przyciski == null) 
                return;
            foreach (DevExpress.XtraEditors.Controls.EditorButton przycisk in przyciski)
                przycisk.Enabled = enabled;
        }

        /// <summary>
        /// Metoda sortująca kontrolki wg. ich pozycji zgodnie z
        /// kierunkiem czytania od góry do dołu i od lewej do prawej
        /// </summary>
        public static SortedList<int, System.Windows.Forms.Control> SortujKontrolki(System.Windows.Forms.Control p_cKontrolka)
        {
            // Only direct children are sorted. Callers recurse themselves when they need the
            // nested levels.
            SortedList<int, System.Windows.Forms.Control> tlKontrolki = new SortedList<int, System.Windows.Forms.Control>();
            int iKlucz;
            foreach (System.Windows.Forms.Control cKontrolka in p_cKontrolka.Controls)
            {
                // Top outweighs Left, so rows sort before columns; e.g. Top 20, Left 5 gives
                // 21*100000 + 6*10 = 2100060, which sorts ahead of Top 21, Left 0 at 2200010.
                iKlucz = (cKontrolka.Top + 1) * 100000 + (cKontrolka.Left + 1) * 10;
                // Controls at the same position get consecutive keys, which avoids the
                // duplicate-key exception from Add. Among such controls, Controls collection order
                // decides.
                while (tlKontrolki.ContainsKey(iKlucz))
                    iKlucz++;
                tlKontrolki.Add(iKlucz, cKontrolka);
            }

            return tlKontrolki;
        }

        /// <summary>
        /// Ustaw tab order na kontrolkach zgodnie z ich położeniem na formularzu
        /// </summary>
        /// <param name="p_cKontrolka">kontrolka formularz, głównym kontrolki</param>
        public static void UstawTabOrder(System.Windows.Forms.Control p_cKontrolka)
        {
            SortedList<int, System.Windows.Forms.Control> tlKontrolki = SortujKontrolki(p_cKontrolka);

            // TabIndex is relative to the parent, so each container level is numbered separately
            // from 0 to n-1.
            for (int i = 0; i < tlKontrolki.Count; i++)
                tlKontrolki[tlKontrolki.Keys[i]].TabIndex = i;

            // Recursion reaches every child. A control with an empty Controls collection ends that
            // branch.
            foreach (System.Windows.Forms.Control cKontrolka in p_cKontrolka.Controls)
                UstawTabOrder(cKontrolka);
        }

        /// <summary>
        /// Ustaw aktywną pierwszą kontrolkę, którą można wprowadzać wartość
        /// </summary>
        /// <param name="p_cKontrolka">kontrolka formularz, głównym kontrolki</param>
        /// <returns>czy udało się umieścić kursor na kontrolce</returns>
        public static bool UstawAktywnaKontrolke(System.Windows.Forms.Control p_cKontrolka)
        {
            SortedList<int, System.Windows.Forms.Control> tlKontrolki = SortujKontrolki(p_cKontrolka);

            // Direct children are tried first in reading order. Nested controls are only tried
            // when no direct child qualifies.
            for (int i = 0; i < tlKontrolki.Count; i++)
            {
                System.Windows.Forms.Control cKontrolka = tlKontrolki[tlKontrolki.Keys[i]];
                if (cKontrolka.Enabled && cKontrolka.CanFocus && cKontrolka.CanSelect)
                {
                    // The return value of Focus() is not checked; finding the first candidate is
                    // enough to report success.
                    cKontrolka.Focus();
                    return true;
                }
            }

            // Descent follows Controls collection order, not the sorted order. The first subtree
            // that focuses something stops the search.
            foreach (System.Windows.Forms.Control cKontrolka in p_cKontrolka.Controls)
                if (UstawAktywnaKontrolke(cKontrolka))
                    return true;

            // False means no control anywhere in this subtree passed the test.
            return false;
        }

        /// <summary>
        /// Ustaw kontrolki edycyjne (z KontrolkaEtykiety) na tylko do odczytu poza dodawaniem i edycją
        /// </summary>
        /// <param name="p_cKontrolka">kontrolka formularz, głównym kontrolki</param>
        /// <param name="p_eTrybOtwarcia">tryb otwarcia formularza</param>
        public static void UstawKontrolke(System.Windows.Forms.Control p_cKontrolka, EnumTrybOtwarcia p_eTrybOtwarcia)
        {
            // The mode is tested bitwise, so any mode containing the Dodawanie or Edycja flag
            // stays editable; every other mode becomes read-only.
            bool bTylkoOdczyt = (p_eTrybOtwarcia & (EnumTrybOtwarcia.Dodawanie | EnumTrybOtwarcia.Edycja)) == 0;
            foreach (System.Windows.Forms.Control cKontrolka in p_cKontrolka.Controls)
            {
                // Both conditions are required: the control must be a DevExpress BaseEdit and must
                // expose a KontrolkaEtykiety property.
                if (cKontrolka is DevExpress.XtraEditors.BaseEdit && cKontrolka.GetType().GetProperty("KontrolkaEtykiety") != null)
                    ((DevExpress.XtraEditors.BaseEdit)cKontrolka).Properties.ReadOnly = bTylkoOdczyt;
                // Recursion happens for every child whether or not that child itself was changed.
                UstawKontrolke(cKontrolka, p_eTrybOtwarcia);
            }
        }

        /// <summary>
        /// Metoda wyszukująca etykiety i umieszczająca ich nazwy jako klucze w słowniku
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, System.Windows.Forms.Control> WyszukajEtykiety(System.Windows.Forms.Control p_cKontrolka)
        {
            System.Collections.Generic.Dictionary<string, System.Windows.Forms.Control> tkEtykiety = new Dictionary<string, System.Windows.Forms.Control>();
            int iIndeksWielkiej;
            foreach (System.Windows.Forms.Control cKontrolka in p_cKontrolka.Controls)
            {
                // Only direct children are examined; SkojarzKontrolkiZEtykietami and
                // AktualizujKontrolkiMetadanymi do the recursion.
                if (cKontrolka is Kontrolki.LLabel)
                {
                    iIndeksWielkiej = -1;
                    for (int i = 0; i < cKontrolka.Name.Length; i++)
                    {
                        if (Char.IsUpper(cKontrolka.Name, i))
                        {
                            iIndeksWielkiej = i;
                            break;
                        }
                    }

                    // Names without any uppercase letter are skipped. Two labels under the same
                    // parent with the same suffix make Add throw ArgumentException.
                    if (iIndeksWielkiej > -1)
                        tkEtykiety.Add(cKontrolka.Name.Substring(iIndeksWielkiej), cKontrolka);
                }
            }
            return tkEtykiety;
        }

        /// <summary>
        /// Metoda umieszczająca w słowniku kontrolki edycyjne
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, System.Windows.Forms.Control> WyszukajKontrolkiEdycyjne(System.Windows.Forms.Control p_cKontrolka)
        {
            System.Collections.Generic.Dictionary<string, System.Windows.Forms.Control> tkKontrolkiEdycyjne = new Dictionary<string, System.Windows.Forms.Control>();
            int iIndeksWielkiej;
            foreach (System.Windows.Forms.Control cKontrolka in p_cKontrolka.Controls)
            {
                // Any control type with a KontrolkaEtykiety property qualifies here, not only
                // BaseEdit descendants.
                if (cKontrolka.GetType().GetProperty("KontrolkaEtykiety") != null)
                {
                    iIndeksWielkiej = -1;
                    for (int i = 0; i < cKontrolka.Name.Length; i++)
                    {
                        if (Char.IsUpper(cKontrolka.Name, i))
                        {
                            iIndeksWielkiej = i;
                            break;
                        }
                    }

                    // As with labels, names without an uppercase letter are ignored, and a
                    // repeated suffix under one parent throws on Add.
                    if (iIndeksWielkiej > -1)
                        tkKontrolkiEdycyjne.Add(cKontrolka.Name.Substring(iIndeksWielkiej), cKontrolka);
                }
            }
            return tkKontrolkiEdycyjne;
        }

        /// <summary>
        /// Metoda wiążąca kontrolki edycyjne z etykietami na podstawie części jej nazwy
        /// których kojarzeniem się zajmuje
        /// </summary>
        public static void SkojarzKontrolkiZEtykietami(System.Windows.Forms.Control p_cKontrolka)
        {
            // Both dictionaries hold only direct children, so an editor and its label are paired
            // only when they share the same parent control.
            System.Collections.Generic.Dictionary<string, System.Windows.Forms.Control> tkEtykiety = WyszukajEtykiety(p_cKontrolka);
            System.Collections.Generic.Dictionary<string, System.Windows.Forms.Control> tkKontrolkiEdycyjne = WyszukajKontrolkiEdycyjne(p_cKontrolka);

            System.Windows.Forms.Control c, cEtykieta;
            foreach (string sNazwa in tkKontrolkiEdycyjne.Keys)
            {
                c = tkKontrolkiEdycyjne[sNazwa];
                if (
                    c.GetType().GetProperty("KontrolkaEtykiety") != null
                    && tkEtykiety.TryGetValue(sNazwa, out cEtykieta)
                    )
                {
                    // The label is assigned through reflection, so the declared type of
                    // KontrolkaEtykiety must accept the LLabel found.
                    c.GetType().GetProperty("KontrolkaEtykiety").SetValue(c, cEtykieta, null);
                }
            }

            // Each child container is then paired on its own level.
            foreach (System.Windows.Forms.Control cKontrolka in p_cKontrolka.Controls)
                SkojarzKontrolkiZEtykietami(cKontrolka);
        }

        private static DataRow sdrWyszukajMetadane(
            string p_strNazwaPola
            , DataTable p_dtTabela
            )
        {
            // The match is exact and case-sensitive on the nazwa column. A DBNull in that column
            // makes the string cast throw.
            foreach (DataRow dr in p_dtTabela.Rows)
                if ((string)dr["nazwa"] == p_strNazwaPola)
                    return dr;

            // Null signals that the field has no metadata; callers then leave the control
            // unchanged.
            return null;
        }

        private static void sOdczytajDescription(
            DataRow p_drMetaDane,
            out string o_strOpis,
            out string o_strTooltip
            )
        {
            // Lowercase and uppercase <p> and <h> tags are stripped from the opispola text before
            // it is split.
            string strDescription = p_drMetaDane["opispola"].ToString();
            strDescription = strDescription
                .Replace("<p>", "")
                .Replace("<P>", "")
                .Replace("<h>", "")
                .Replace("<H>", "");

            // Because the test is > 0, a leading ';' falls to the else branch. For "Nazwa;pełna
            // nazwa", Opis is "Nazwa" and Tooltip is "Nazwa = pełna nazwa". Every later ';' is
            // removed as well.
            if (strDescription.IndexOf(';') > 0)
            {
                o_strOpis = strDescription.Substring(0, strDescription.IndexOf(';'));
                o_strTooltip = o_strOpis + " = " + strDescription.Substring(strDescription.IndexOf(';')).Replace(";", "");
            }
            else
            {
                o_strOpis = strDescription;
                o_strTooltip = strDescription;
            }

            // Both texts are passed through Napisy.Napis before being returned.
            o_strOpis = global::Narzedzia.Napisy.Napis(o_strOpis);
            o_strTooltip = global::Narzedzia.Napisy.Napis(o_strTooltip);
        }

        private static void sOdczytajCzyAkceptujeWartoscNull(
            DataRow p_drMetaDane,
            out bool o_bCzyAkceptujeWartoscNull
            )
        {
            // Only the exact text "YES" means nullable. Any other value, including DBNull, which
            // gives an empty string, yields false.
            o_bCzyAkceptujeWartoscNull = p_drMetaDane["czymozenull"].ToString() == "YES";
        }

        private static void sOdczytajTyp(
            DataRow p_drMetaDane,
            out string o_strTyp
            )
        {
            o_strTyp = p_drMetaDane["typ"].ToString();
        }

        private static void sOdczytajDlugoscTekstu(
            DataRow p_drMetaDane,
            out int o_iDlugoscTekstu
            )
        {
            // This is a direct unbox, so a DBNull or a non-int value in dlugosctekstu throws
            // InvalidCastException.
            o_iDlugoscTekstu = (int)p_drMetaDane["dlugosctekstu"];
        }

        /// <summary>
        /// Metoda wykonująca na podstawie uzyskanych metadanych na podstawie nazwy pola
        /// </summary>
        public static void AktualizujKontrolkiMetadanymi(System.Windows.Forms.Control p_cKontrolka, DataSet p_dsFormaty)
        {
            // Only Tables[0] of p_dsFormaty is consulted. Labels receive caption and tooltip, and
            // editors receive nullability and MaxLength.
            System.Collections.Generic.Dictionary<string, System.Windows.Forms.Control> tkEtykiety = WyszukajEtykiety(p_cKontrolka);
            System.Collections.Generic.Dictionary<string, System.Windows.Forms.Control> tkKontrolkiEdycyjne = WyszukajKontrolkiEdycyjne(p_cKontrolka);

            System.Windows.Forms.Control cEtykieta;
            DataRow dMetaDane;
            string strOpis, strTooltip;
            foreach (string sNazwa in tkEtykiety.Keys)
            {
                cEtykieta = tkEtykiety[sNazwa];
                dMetaDane = sdrWyszukajMetadane(sNazwa, p_dsFormaty.Tables[0]);
                if (dMetaDane != null)
                {
                    strOpis = "";
                    strTooltip = "";
                    sOdczytajDescription(dMetaDane, out strOpis, out strTooltip);

                    // An empty description keeps the text set in the designer.
                    if (!string.IsNullOrEmpty(strOpis))
                        cEtykieta.Text = strOpis;
                    // A tooltip is set only when Parametry.CzyPodpowiedziPol is on. The cast to
                    // BaseControl throws if the label type does not derive from it.
                    if (!string.IsNullOrEmpty(strTooltip))
                        if (global::Narzedzia.Parametry.CzyPodpowiedziPol)
                        {
                            ((DevExpress.XtraEditors.BaseControl)cEtykieta).ToolTip = strTooltip;
                            ((DevExpress.XtraEditors.BaseControl)cEtykieta).ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
                        }
                }
            }

            System.Windows.Forms.Control c;
            bool bCzyAkceptujeWartoscNull;
            string sTyp;
            int iDlugoscTekstu;
            foreach (string sNazwa in tkKontrolkiEdycyjne.Keys)
            {
                dMetaDane = sdrWyszukajMetadane(sNazwa, p_dsFormaty.Tables[0]);
                c = tkKontrolkiEdycyjne[sNazwa];
                if (dMetaDane != null)
                {
                    bCzyAkceptujeWartoscNull = true;
                    sOdczytajCzyAkceptujeWartoscNull(dMetaDane, out bCzyAkceptujeWartoscNull);
                    // Nullability is written only to editors that expose a CzyAkceptujeWartoscNull
                    // property; others are left unchanged.
                    if (c.GetType().GetProperty("CzyAkceptujeWartoscNull") != null)
                        c.GetType().GetProperty("CzyAkceptujeWartoscNull").SetValue(c, bCzyAkceptujeWartoscNull, null);

                    sTyp = "";
                    sOdczytajTyp(dMetaDane, out sTyp);
                    // This is a substring test, so "char", "varchar" and "nvarchar" all match.
                    if (sTyp.Contains("char"))
                    {
                        iDlugoscTekstu = 0;
                        sOdczytajDlugoscTekstu(dMetaDane, out iDlugoscTekstu);
                        // A length of zero or less leaves MaxLength untouched.
                        if (iDlugoscTekstu > 0)
                        {
                            // A matching char column with a positive length on an editor that is
                            // neither TextEdit nor MemoEdit throws, which aborts the rest of the
                            // update.
                            if (c is DevExpress.XtraEditors.TextEdit)
                                ((DevExpress.XtraEditors.TextEdit)c).Properties.MaxLength = iDlugoscTekstu;
                            else
                                if (c is DevExpress.XtraEditors.MemoEdit)
                                    ((DevExpress.XtraEditors.MemoEdit)c).Properties.MaxLength = iDlugoscTekstu;
                                else
                                    throw (new Exception(String.Format("Typ kontrolki: {0} nie wspierany", c.GetType())));
                        }
                    }
                }
            }

            // Nested containers are processed afterwards against the same metadata table.
            foreach (System.Windows.Forms.Control cKontrolka in p_cKontrolka.Controls)
                AktualizujKontrolkiMetadanymi(cKontrolka, p_dsFormaty);
        }
    }
}
