using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// Testy kontrolek 018 otwierają formatki WinForms i zmieniają statyczne ParametryKontrolek,
    /// więc biegną po kolei, w jednej kolekcji.
    /// </summary>
    [CollectionDefinition("Kontrolki018", DisableParallelization = true)]
    public class Kontrolki018Kolekcja { }

    internal static class Kontrolki018Pomoc
    {
        /// <summary>
        /// Pierwsza kontrolka typu T w drzewie kontrolek, spełniająca warunek.
        /// </summary>
        public static T Znajdz<T>(Control p_ctrlKorzen, Func<T, bool> p_warunek = null) where T : Control
        {
            foreach (Control ctrl in p_ctrlKorzen.Controls)
            {
                T t = ctrl as T;
                if (t != null && (p_warunek == null || p_warunek(t))) return t;
                T wglab = Znajdz(ctrl, p_warunek);
                if (wglab != null) return wglab;
            }
            return null;
        }

        /// <summary>
        /// Klika przycisk o podanym napisie (pierwszy widoczny w drzewie). Przyciski dotykowe nie
        /// biorą fokusu, więc kliknięcie idzie przez OnClick, nie PerformClick.
        /// </summary>
        public static void Kliknij(Control p_ctrlKorzen, string p_strNapis)
        {
            Button btn = Znajdz<Button>(p_ctrlKorzen, b => b.Text == p_strNapis && b.Visible);
            Assert.True(btn != null, "Brak przycisku " + p_strNapis);
            Kliknij(btn);
        }

        public static void Kliknij(Control p_ctrl)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(p_ctrl, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Pokazuje formatkę modalnie; po pokazaniu wykonuje p_akcja (klikanie), a gdy formatka
        /// nadal jest otwarta po akcji, zamyka ją, żeby test się nie zawiesił.
        /// </summary>
        public static DialogResult PokazIWykonaj(Form p_frm, Action<Form> p_akcja)
        {
            Exception blad = null;
            p_frm.Shown += delegate
            {
                try { p_akcja(p_frm); }
                catch (Exception ex) { blad = ex; }
                if (p_frm.Visible && (blad != null || p_frm.DialogResult == DialogResult.None))
                {
                    p_frm.BeginInvoke(new Action(() =>
                    {
                        p_frm.DialogResult = DialogResult.Abort;
                        p_frm.BeginInvoke(new Action(() => { if (p_frm.Visible) p_frm.Hide(); }));
                    }));
                }
            };
            // Bez menedżera okien (Xvfb) Mono nie zgłasza aktywacji okien; zamknięta formatka traci
            // aktywność tak, jak na pulpicie.
            p_frm.FormClosed += delegate
            {
                typeof(Form).GetMethod("OnDeactivate", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(p_frm, new object[] { EventArgs.Empty });
            };
            DialogResult wynik = p_frm.ShowDialog();
            if (blad != null) throw new Exception("Błąd w czasie pokazania formatki", blad);
            return wynik;
        }
    }
}
