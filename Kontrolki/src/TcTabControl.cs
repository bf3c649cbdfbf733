/*
 * A tab control that always reports shortcut handling as enabled. Given a key event, it asks
 * KlawiszSkrotuHelper for a tab shortcut and selects the matching page. Page tooltips carry a hint
 * naming each page's CTRL+number shortcut, counted from 1, and they are rewritten whenever the
 * page collection changes.
 */
using System;
using DevExpress.XtraTab;
using System.ComponentModel;
using System.Windows.Forms;
using Kontrolki.Interfejsy;

namespace Kontrolki
{
    [System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.TabControl))]
    public class TcTabControl : XtraTabControl, IWspieraKlawiszeSkrotu
    {
        public TcTabControl()
            : base()
        {
        }

        #region Interfejsy.IWspieraKlawiszeSkrotu Members

        public bool ObslugaKlawiszySkrotuWlaczona()
        {
            return true;
        }

        public void ObsluzKlawiszSkrotu(KeyEventArgs e)
        {
            EnumKlawiszSkrotuTabControl KlawiszSkrotu = KlawiszSkrotuHelper.SprawdzKlawiszSkrotuTabControl(e);

            if (KlawiszSkrotu != EnumKlawiszSkrotuTabControl.Brak)
            {
                // The enum's integer value is used directly as a zero-based page index, so 2
                // selects the third page; a value not below TabPages.Count is ignored, and the key
                // stays unhandled.
                int nWybraneCyferki = (int)KlawiszSkrotu;

                if (nWybraneCyferki < TabPages.Count)
                {
                    SelectedTabPageIndex = nWybraneCyferki;
                    e.Handled = true;
                }
            }
        }

        #endregion

        protected override void OnTabPageAdded(XtraTabPage page)
        {
            base.OnTabPageAdded(page);
            // Appends the hint, with a leading space, to any existing tooltip, using the page's
            // 1-based position; e.g. the first page gets CTRL + 1.
            page.Tooltip += String.Format(" Naciśnij CTRL + {0} aby wybrać zakładkę.", TabPages.IndexOf(page) + 1);
        }

        protected override void OnTagPagesCollectionChanged(object sender, CollectionChangeEventArgs e)
        {
            base.OnTagPagesCollectionChanged(sender, e);
            for (int i = 0; i < TabPages.Count; i++)
            {
                // Overwrites every tooltip and drops earlier text, so the numbers stay in step
                // with page positions after a change to the collection.
                TabPages[i].Tooltip = String.Format("Naciśnij CTRL + {0} aby wybrać zakładkę.", i + 1);
            }
        }
    }
}
