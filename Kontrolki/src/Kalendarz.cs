/*
 * A SchedulerControl subclass whose Drukuj opens a print preview of the control itself. The header
 * shows the given text, and the footer shows the current date and time on the left and page info
 * on the right.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraScheduler;
using DevExpress.LookAndFeel;

namespace Kontrolki
{
    [System.Drawing.ToolboxBitmap(typeof(DevExpress.XtraScheduler.SchedulerControl))]
    public class Kalendarz : DevExpress.XtraScheduler.SchedulerControl
    {
        public Kalendarz()
            : base()
        {
        }

        public void Drukuj(bool CzyLandscape, string TrescNaglowka)
        {
            // The single text goes in as the second of two header entries, so it fills the centre
            // slot and the left slot stays empty.
            Drukuj(CzyLandscape, new string[] { "", TrescNaglowka });
        }
        public void Drukuj(bool CzyLandscape, string[] TrescNaglowka)
        {
            DevExpress.XtraPrinting.PrintableComponentLink link = new DevExpress.XtraPrinting.PrintableComponentLink();
            link.PrintingSystem = new DevExpress.XtraPrinting.PrintingSystem();
            DevExpress.XtraPrinting.PageHeaderFooter phFooter = link.PageHeaderFooter as DevExpress.XtraPrinting.PageHeaderFooter;
            phFooter.Header.Content.Clear();
            phFooter.Footer.Content.Clear();

            // A null or empty array leaves the header blank because its content was cleared above.
            if (TrescNaglowka != null && TrescNaglowka.Length > 0)
            {
                phFooter.Header.Content.AddRange(TrescNaglowka);
                phFooter.Header.LineAlignment = DevExpress.XtraPrinting.BrickAlignment.Center;
            }

            string page = DevExpress.XtraPrinting.Localization.PreviewLocalizer.Active.GetLocalizedString(DevExpress.XtraPrinting.Localization.PreviewStringId.Pt_PageInfo);
            // The "U" format writes the full date and time converted to universal time.
            string fechaFormateada = System.DateTime.Now.ToString("U");
            phFooter.Footer.Content.AddRange(new string[] { fechaFormateada, "", page });

            link.CustomPaperSize = new System.Drawing.Size(0, 0);
            link.Landscape = CzyLandscape;
            link.VerticalContentSplitting = DevExpress.XtraPrinting.VerticalContentSplitting.Smart;

            // A new PrintingSystem is created on each call, so every preview is built afresh from
            // the control as it is at that moment.
            link.Component = this;

            link.ShowPreview(UserLookAndFeel.Default);

        }
    }
}
