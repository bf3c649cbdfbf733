using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraTab;
using Kontrolki;
using Kontrolki.Interfejsy;

namespace Bazowe.Narzedzia
{
    /// <summary>
    /// Walidacja kontrolek edycyjnych formularza i opis błędów, które zatrzymują zapis.
    /// </summary>
    public static class KontrolkiObslugaBledowHelper
    {
        /// <summary>
        /// Opis błędu: napis etykiety kontrolki (KontrolkaEtykiety), gdy jest, i treść błędu.
        /// </summary>
        public static string FormatujBlad(ValidationFailedEventArgs p_vfeaArgument)
        {
            Control ctrlEtykieta = null;
            if (p_vfeaArgument.InvalidControl != null && p_vfeaArgument.InvalidControl.GetType().GetProperty("KontrolkaEtykiety") != null)
            {
                ctrlEtykieta = p_vfeaArgument.InvalidControl.GetType().GetProperty("KontrolkaEtykiety").GetValue(p_vfeaArgument.InvalidControl, null) as Control;
            }
            if (ctrlEtykieta == null || string.IsNullOrEmpty(ctrlEtykieta.Text))
            {
                return p_vfeaArgument.ErrorText;
            }
            return ctrlEtykieta.Text.TrimEnd(':', ' ') + ": " + p_vfeaArgument.ErrorText;
        }

        /// <summary>
        /// Kontrolkom, które nie akceptują wartości pustej, ustawia regułę VRNiepusty.
        /// </summary>
        public static void UstawWalidacje(Control p_ctrlKontrolka, DXValidationProvider p_valProvider)
        {
            foreach (Control ctrl in p_ctrlKontrolka.Controls)
            {
                IWalidowalna walidowalna = ctrl as IWalidowalna;
                if (walidowalna != null && !walidowalna.CzyAkceptujeWartoscNull)
                {
                    walidowalna.UstawWalidator(p_valProvider, new VRNiepusty());
                }
                UstawWalidacje(ctrl, p_valProvider);
            }
        }

        /// <summary>
        /// Pierwsza błędna kontrolka z listy i zakładka, na której leży (null, gdy nie leży na zakładce).
        /// </summary>
        public static void WybierzPierwszaBlednaKontrolke(Form p_frmFormularz, List<Control> p_lctrlBledne, out XtraTabPage o_xtpZakladka, out Control o_ctrlKontrolka)
        {
            o_xtpZakladka = null;
            o_ctrlKontrolka = null;
            foreach (Control ctrl in p_lctrlBledne)
            {
                if (ctrl != null && p_frmFormularz.Contains(ctrl))
                {
                    o_ctrlKontrolka = ctrl;
                    break;
                }
            }
            for (Control ctrl = o_ctrlKontrolka; ctrl != null; ctrl = ctrl.Parent)
            {
                if (ctrl is XtraTabPage)
                {
                    o_xtpZakladka = (XtraTabPage)ctrl;
                    break;
                }
            }
        }

        /// <summary>
        /// Lista błędów do komunikatu, po jednym w wierszu.
        /// </summary>
        public static string UtworzListeBledow(List<string> p_lstrBledy)
        {
            return "- " + string.Join(Environment.NewLine + "- ", p_lstrBledy.ToArray());
        }
    }
}
