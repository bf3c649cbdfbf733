// Stand-in for DevExpress XtraPrinting (outside UI suite, not served here): only the members Back end calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace DevExpress.XtraPrinting
{
    /// <summary>Page settings of a printing system.</summary>
    public class XtraPageSettings
    {
        public bool Landscape { get; set; }
        public Margins Margins { get; set; } = new Margins(100, 100, 100, 100);
        public PaperKind PaperKind { get; set; } = PaperKind.A4;
        public void AssignDefaultPrinterSettings() { Landscape = false; Margins = new Margins(100, 100, 100, 100); }
    }

    /// <summary>Holds the page settings of the documents it prints.</summary>
    public class PrintingSystem : Component
    {
        public XtraPageSettings PageSettings { get; } = new XtraPageSettings();
        public bool ShowMarginsWarning { get; set; } = true;
        public bool ShowPrintStatusDialog { get; set; } = true;
    }

    /// <summary>Texts of a page header or footer: left, centre and right.</summary>
    public class PageArea
    {
        public List<string> Content { get; } = new List<string>();
        public BrickAlignment LineAlignment { get; set; }
        public Font Font { get; set; } = new Font(FontFamily.GenericSansSerif, 9f);
    }

    public class PageHeaderFooter
    {
        public PageArea Header { get; } = new PageArea();
        public PageArea Footer { get; } = new PageArea();
    }

    /// <summary>
    /// Prints a component with a page header and footer: a grid prints its rows, any other control a picture of itself.
    /// "[Page #]" and "[Pages #]" in the header/footer texts become the page number and count.
    /// </summary>
    public class PrintableComponentLink : Component
    {
        private PrintingSystem m_system;

        public PrintableComponentLink() { }
        public PrintableComponentLink(PrintingSystem ps) { PrintingSystem = ps; }

        public PrintingSystem PrintingSystem { get { if (m_system == null) m_system = new PrintingSystem(); return m_system; } set { m_system = value; } }
        public object PageHeaderFooter { get; set; } = new PageHeaderFooter();
        public object Component { get; set; }
        public bool Landscape { get; set; }
        public Margins Margins { get; set; } = new Margins(100, 100, 100, 100);
        public Size CustomPaperSize { get; set; }
        public PaperKind PaperKind { get; set; } = PaperKind.A4;
        public VerticalContentSplitting VerticalContentSplitting { get; set; }

        /// <summary>
        /// Here this does nothing, and pages are built only when ShowPreview or Print runs; in
        /// DevExpress, CreateDocument generates the document's pages.
        /// </summary>
        public void CreateDocument() { }

        public void ShowPreview() { ShowPreview(UserLookAndFeel.Default); }

        /// <summary>
        /// Here the lookAndFeel argument is ignored and a plain WinForms PrintPreviewDialog is
        /// shown; DevExpress shows its own preview form styled by that look and feel.
        /// </summary>
        public void ShowPreview(UserLookAndFeel lookAndFeel)
        {
            using (PrintDocument dokument = UtworzDokument())
            using (var podglad = new PrintPreviewDialog { Document = dokument, WindowState = FormWindowState.Maximized })
                podglad.ShowDialog();
        }

        public void ShowPreviewDialog() { ShowPreview(); }

        public void Print()
        {
            using (PrintDocument dokument = UtworzDokument()) dokument.Print();
        }

        private PrintDocument UtworzDokument()
        {
            var dokument = new PrintDocument();
            // Only Landscape and Margins reach the printed pages here, while PaperKind,
            // CustomPaperSize, VerticalContentSplitting and PrintingSystem.PageSettings are not
            // applied; DevExpress uses these settings to lay out the page.
            dokument.DefaultPageSettings.Landscape = Landscape;
            dokument.DefaultPageSettings.Margins = Margins;
            int iStrona = 0, iWiersz = 0, iStron = 1;
            Bitmap obraz = null;
            dokument.BeginPrint += (s, e) =>
            {
                iStrona = 0; iWiersz = 0;
                var kontrolka = Component as Control;
                if (!(Component is DevExpress.XtraGrid.GridControl) && kontrolka != null && kontrolka.Width > 0 && kontrolka.Height > 0)
                {
                    obraz = new Bitmap(kontrolka.Width, kontrolka.Height);
                    kontrolka.DrawToBitmap(obraz, new Rectangle(Point.Empty, kontrolka.Size));
                }
            };
            dokument.EndPrint += (s, e) => { if (obraz != null) obraz.Dispose(); obraz = null; };
            dokument.PrintPage += (s, e) =>
            {
                iStrona++;
                var phf = PageHeaderFooter as PageHeaderFooter ?? new PageHeaderFooter();
                Rectangle obszar = e.MarginBounds;
                int iNaglowek = RysujObszar(e.Graphics, phf.Header, new Rectangle(obszar.Left, obszar.Top, obszar.Width, 30), iStrona, iStron);
                int iStopka = 30;
                var tresc = new Rectangle(obszar.Left, obszar.Top + iNaglowek, obszar.Width, obszar.Height - iNaglowek - iStopka);
                var siatka = Component as DevExpress.XtraGrid.GridControl;
                if (siatka != null)
                {
                    var arg = new PrintPageEventArgs(e.Graphics, tresc, e.PageBounds, e.PageSettings);
                    iWiersz = siatka.WydrukujStrone(arg, iWiersz);
                    e.HasMorePages = arg.HasMorePages;
                }
                else if (obraz != null)
                {
                    float skala = Math.Min(1f, Math.Min((float)tresc.Width / obraz.Width, (float)tresc.Height / obraz.Height));
                    e.Graphics.DrawImage(obraz, tresc.Left, tresc.Top, obraz.Width * skala, obraz.Height * skala);
                }
                if (e.HasMorePages) iStron = Math.Max(iStron, iStrona + 1); else iStron = iStrona;
                RysujObszar(e.Graphics, phf.Footer, new Rectangle(obszar.Left, obszar.Bottom - iStopka, obszar.Width, iStopka), iStrona, iStron);
            };
            return dokument;
        }

        /// <summary>Draws up to three texts (left, centre, right); returns the height used.</summary>
        private static int RysujObszar(Graphics g, PageArea p_obszar, Rectangle p_prostokat, int p_iStrona, int p_iStron)
        {
            if (p_obszar.Content.Count == 0) return 0;
            StringAlignment[] wyrownania = { StringAlignment.Near, StringAlignment.Center, StringAlignment.Far };
            for (int i = 0; i < p_obszar.Content.Count && i < 3; i++)
            {
                string strTekst = (p_obszar.Content[i] ?? string.Empty).Replace("[Page #]", p_iStrona.ToString()).Replace("[Pages #]", p_iStron.ToString());
                var f = new StringFormat { Alignment = p_obszar.Content.Count == 1 ? StringAlignment.Center : wyrownania[i], LineAlignment = StringAlignment.Center };
                g.DrawString(strTekst, p_obszar.Font, Brushes.Black, p_prostokat, f);
            }
            return p_prostokat.Height;
        }
    }
}

namespace DevExpress.XtraPrinting.Localization
{
    public enum PreviewStringId { PageInfo_PageNofM, Pt_PageInfo, PageControl_PreviewTextPart, PageInfo_PageNumber, PageInfo_PageDate, PageForwardB }

    /// <summary>Texts of the print preview.</summary>
    public class PreviewLocalizer
    {
        private static PreviewLocalizer s_aktywny = new PreviewLocalizer();

        public static PreviewLocalizer Active { get { return s_aktywny; } set { s_aktywny = value ?? new PreviewLocalizer(); } }

        public virtual string GetLocalizedString(PreviewStringId id)
        {
            switch (id)
            {
                case PreviewStringId.PageInfo_PageNofM: return "Strona [Page #] z [Pages #]";
                case PreviewStringId.Pt_PageInfo: return "Strona [Page #]";
                case PreviewStringId.PageInfo_PageNumber: return "[Page #]";
                case PreviewStringId.PageInfo_PageDate: return DateTime.Now.ToShortDateString();
                case PreviewStringId.PageControl_PreviewTextPart: return "Strona [Page #] z [Pages #]";
                // Here any other identifier gives an empty string; the DevExpress localizer has a
                // built-in text for every identifier.
                default: return string.Empty;
            }
        }
    }
}
