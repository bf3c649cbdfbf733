/*
 * Pivot grid that prints itself through a preview window. Each call builds a new
 * PrintableComponentLink with its own PrintingSystem, sets the header lines and a three-part
 * footer, sets margins and orientation, and opens the preview. The single-string overload wraps
 * its text in a one-element array and delegates to the array overload.
 */
using System;
using System.Collections.Generic;
using DevExpress.Data;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraPrinting;
using System.Drawing;

namespace Kontrolki
{
    public class PgPivotGrid : PivotGridControl
    {

        public void Drukuj(bool CzyLandscape, string TrescNaglowka)
        {
            Drukuj(CzyLandscape, new String[] { TrescNaglowka });
        }

        public void Drukuj(bool CzyLandscape, string[] TrescNaglowka)
        {
            PrintableComponentLink myLink = new PrintableComponentLink();
            //Use a separate PrintingSystem, as well as the component itself, for each link.
            myLink.PrintingSystem = new PrintingSystem();



            // Header content is cleared first so only the caller's lines appear. A null or empty
            // array leaves the header blank.
            PageHeaderFooter phf = myLink.PageHeaderFooter as PageHeaderFooter;
            phf.Header.Content.Clear();

            if (TrescNaglowka != null && TrescNaglowka.Length > 0)
            {
                phf.Header.Content.AddRange(TrescNaglowka);
                phf.Header.LineAlignment = DevExpress.XtraPrinting.BrickAlignment.Center;
            }

            string strPusty = "";

            string strNazwaProduktu = "ZALTAREN ";
            string strNumerStrony = DevExpress.XtraPrinting.Localization.PreviewLocalizer.Active.GetLocalizedString(DevExpress.XtraPrinting.Localization.PreviewStringId.PageInfo_PageNofM);

            // Footer parts fill left, centre and right in order: a blank, the product name text,
            // and the localized page N of M pattern.
            phf.Footer.Content.AddRange(new string[] { strPusty, strNazwaProduktu, strNumerStrony });

            myLink.CustomPaperSize = new System.Drawing.Size(0, 0);
            myLink.Landscape = CzyLandscape;
            myLink.Margins.Bottom = 50;
            myLink.Margins.Top = 50;
            myLink.Margins.Left = 35;
            myLink.Margins.Right = 1;
            myLink.VerticalContentSplitting = VerticalContentSplitting.Smart;
            // Setting Component to this grid makes the link print the pivot grid itself;
            // ShowPreview then builds the document and opens it.
            myLink.Component = this;


            myLink.ShowPreview(DevExpress.LookAndFeel.UserLookAndFeel.Default);
        }

        

    }
}
