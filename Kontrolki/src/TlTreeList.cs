/*
 * DevExpress tree list that prints itself through a preview window. The string overload puts the
 * header text second, after an empty cell, and passes the array to the other overload. That
 * overload builds a fresh printing link, fills the header and footer, sets orientation and content
 * splitting, and shows the preview.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList;
using DevExpress.XtraPrinting.Localization;
using DevExpress.LookAndFeel;

namespace Kontrolki
{
    [ToolboxBitmap(typeof(TreeList))]
    public class TlTreeList : TreeList
    {
        public void Drukuj(bool CzyLandscape, string TrescNaglowka)
        {
            Drukuj(CzyLandscape, new string[] { "", TrescNaglowka });
        }

        public void Drukuj(bool CzyLandscape, string[] TrescNaglowka)
        {
            PrintableComponentLink link = new PrintableComponentLink();
            link.PrintingSystem = new PrintingSystem();
            link.PrintingSystem.ShowMarginsWarning = false;
            link.PrintingSystem.PageSettings.AssignDefaultPrinterSettings();

            PageHeaderFooter phf = link.PageHeaderFooter as PageHeaderFooter;
            phf.Header.Content.Clear();
            phf.Footer.Content.Clear();

            // A null or empty array leaves the header cleared, while the footer below is filled in
            // every case.
            if (TrescNaglowka != null && TrescNaglowka.Length > 0)
            {
                phf.Header.Content.AddRange(TrescNaglowka);
                phf.Header.LineAlignment = BrickAlignment.Center;
            }

            // The footer cells are the current time in universal full format ("U"), an empty
            // middle cell, and the localized page text from the preview localizer.
            phf.Footer.Content.AddRange(new string[] { System.DateTime.Now.ToString("U"), "", PreviewLocalizer.Active.GetLocalizedString(PreviewStringId.PageControl_PreviewTextPart) });

            link.CustomPaperSize = new Size(0, 0);
            link.Landscape = CzyLandscape;
            link.VerticalContentSplitting = VerticalContentSplitting.Smart;
            link.Component = this;
            link.ShowPreview(UserLookAndFeel.Default); // ShowPreview
        }

        public TlTreeList()
        {
        }
    }
}
